/*
 * Lazily creates the UI_Club_HintsShouldTraning prefab under this object and forwards show, hide,
 * button and showing queries to its instance. Each call except Show is guarded, so calls made
 * before creation are ignored.
 */
using UnityEngine;

public class UI_Club_HintsShouldTraning_Creator : MonoInstance<UI_Club_HintsShouldTraning_Creator>,UIBase {
    
    public UICreator creator = new UICreator(); 
    
    public void Show() {
        gameObject.active = true ;
       
        creator.willDestroy = false;
        // Show dereferences the instance right after this, so it relies on the created prefab
        // registering itself as the instance.
        if( MonoInstance<UI_Club_HintsShouldTraning>.instance == null ) {
            creator.createUI(transform,"UIPrefab/UI_Club_HintsShouldTraning");
        }
        
        MonoInstance<UI_Club_HintsShouldTraning>.instance.Show();
    }

    public void Hide() {
        
        if( MonoInstance<UI_Club_HintsShouldTraning>.instance != null ) {
            MonoInstance<UI_Club_HintsShouldTraning>.instance.Hide();
        }
        
        // Show always resets willDestroy to false, so the UI is destroyed here only if the flag
        // was set after the last Show.
        if( creator.willDestroy ) {
            creator.destroyUI();
        }
        // The creator object is deactivated after its child panel has been hidden.
        gameObject.active = false ;
    }

    public void EnableButtons()
    {
        if (MonoInstance<UI_Club_HintsShouldTraning>.instance != null)
        {
            MonoInstance<UI_Club_HintsShouldTraning>.instance.EnableButtons();
        }
    }

    public void DisableButtons()
    {
        if (MonoInstance<UI_Club_HintsShouldTraning>.instance != null)
        {
            MonoInstance<UI_Club_HintsShouldTraning>.instance.DisableButtons();
        }
    }

    public bool IsShowing()
    {
         if(MonoInstance<UI_Club_HintsShouldTraning>.instance != null) {
            return MonoInstance<UI_Club_HintsShouldTraning>.instance.IsShowing();
        }
        return false ;
    }
    
}
