/*
 * Lazily instantiates the UI_ChooseKits prefab under this object and forwards every UIBase call to
 * it. Each call except Show is guarded against a missing instance. Show always clears willDestroy,
 * so Hide destroys the UI only if that flag is set after Show.
 */
using UnityEngine;

public class UI_ChooseKits_Creator : MonoInstance<UI_ChooseKits_Creator>, UIBase
{
    public UICreator creator = new UICreator();

    public void Show()
    {
        gameObject.active = true;

        creator.willDestroy = false;
        if (MonoInstance<UI_ChooseKits>.instance == null)
        {
            // Show dereferences the instance right after this, so it relies on the created prefab
            // setting MonoInstance<UI_ChooseKits>.instance.
            creator.createUI(transform, "UIPrefab/UI_ChooseKits");
        }

        MonoInstance<UI_ChooseKits>.instance.Show(this);
    }

    public void Hide()
    {
        // The Android feature view is hidden even when no panel instance exists.
        AndroidUnityInteract.hideFeatureView();
        if (MonoInstance<UI_ChooseKits>.instance != null)
        {
            MonoInstance<UI_ChooseKits>.instance.Hide();
        }

        if (creator.willDestroy)
        {
            creator.destroyUI();
        }
        gameObject.active = false;
    }

    public void EnableButtons()
    {
        if (MonoInstance<UI_ChooseKits>.instance != null)
        {
            MonoInstance<UI_ChooseKits>.instance.EnableButtons();
        }
    }

    public void DisableButtons()
    {
        if (MonoInstance<UI_ChooseKits>.instance != null)
        {
            MonoInstance<UI_ChooseKits>.instance.DisableButtons();
        }
    }

    public bool IsShowing()
    {
        if (MonoInstance<UI_ChooseKits>.instance != null)
        {
            return MonoInstance<UI_ChooseKits>.instance.IsShowing();
        }
        return false;
    }
}
