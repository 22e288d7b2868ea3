/*
 * Lazily creates the main menu prefab under this object and forwards show, hide and button calls
 * to UI_MainMenu.instance. A missing instance makes those calls do nothing and IsShowing return
 * false.
 */
using UnityEngine;
using LitJson;

public class UI_MainMenu_Creator : MonoInstance<UI_MainMenu_Creator>, UIBase
{
    public UICreator creator = new UICreator();
	public UI_MainMenu_Creator() :
        base()
    {
	}
    
	public void	Show()
    {
        this.gameObject.active = true;
        // Show clears willDestroy, so Hide destroys the UI only if something sets it after Show.
        creator.willDestroy = false;
        // Creates the prefab only when no instance exists; the next line relies on that creation
        // setting instance.
        if (UI_MainMenu.instance == null)
            creator.createUI(transform, "UIPrefab/UI_MainMenu");
        UI_MainMenu.instance.Show(this);
	}

	public void	Hide()
    {
        if (UI_MainMenu.instance != null)
            UI_MainMenu.instance.Hide();
		if(creator.willDestroy)
			creator.destroyUI();
        this.gameObject.active = false;
    }

    public void EnableButtons()
    {
        if (UI_MainMenu.instance != null)
            UI_MainMenu.instance.EnableButtons();
    }

    public void DisableButtons()
    {
        if (UI_MainMenu.instance != null)
            UI_MainMenu.instance.DisableButtons();
    }

    public bool IsShowing()
    {
        if (UI_MainMenu.instance != null)
            return UI_MainMenu.instance.IsShowing();
        return false;
    }

    public void DisableLimitedBuyButton()
    {
        if (UI_MainMenu.instance == null)
            return;
        UI_MainMenu.instance.ShowLimitedTimeBuy(false);
    }
}
