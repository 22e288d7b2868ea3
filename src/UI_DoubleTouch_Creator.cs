/*
 * Lazily instantiates the UI_DoubleTouch prefab under this object and forwards every call to it,
 * including the per-frame MyUpdate and the joystick positioning methods. Each forward except Show
 * checks for a null instance, so calls before creation or after destruction do nothing. Show
 * resets willDestroy, so Hide destroys the UI only if the flag is set after Show.
 */
using UnityEngine;

public class UI_DoubleTouch_Creator : MonoInstance<UI_DoubleTouch_Creator>,UIBase {
    
    public UICreator creator = new UICreator();
    
    public void Show() {
        gameObject.active = true;
        creator.willDestroy = false;
        if( MonoInstance<UI_DoubleTouch>.instance == null ) {
            creator.createUI(transform,"UIPrefab/UI_DoubleTouch");
        }
        // Relies on createUI having registered the new instance, since it is dereferenced
        // unguarded.
        MonoInstance<UI_DoubleTouch>.instance.Show(this);      
    }

    public void Hide() {
        if( MonoInstance<UI_DoubleTouch>.instance != null ) {
            MonoInstance<UI_DoubleTouch>.instance.Hide();
        }
        if( creator.willDestroy ) {
            creator.destroyUI();
        }
        gameObject.active = false ;
    }

    public void EnableButtons() {
        if( MonoInstance<UI_DoubleTouch>.instance != null ) {
            MonoInstance<UI_DoubleTouch>.instance.EnableButtons();
        }
    }

    public void DisableButtons() {
        if( MonoInstance<UI_DoubleTouch>.instance != null ) {
            MonoInstance<UI_DoubleTouch>.instance.DisableButtons();
        }   
    }
	
	/// <summary>
	/// In these files this is the only route by which UI_DoubleTouch.MyUpdate runs, so the owner
	/// must call it each frame for the buttons and labels to update.
	/// </summary>
	public void MyUpdate()
	{
		 if( MonoInstance<UI_DoubleTouch>.instance != null ) {
            MonoInstance<UI_DoubleTouch>.instance.MyUpdate();
        }
	}

    public bool IsShowing()
    {
        if (MonoInstance<UI_DoubleTouch>.instance != null)
        {
            return MonoInstance<UI_DoubleTouch>.instance.IsShowing();
        }
        return false;
	}
    
    /// <summary>
    /// Takes the joystick centre and forwards it to the instance unchanged.
    /// </summary>
    public void SetRockStartPosition(Vector2 relativityPosition)
    {
        if (MonoInstance<UI_DoubleTouch>.instance != null)
        {
            MonoInstance<UI_DoubleTouch>.instance.SetRockStartPosition(relativityPosition);
        }
    }
    
    public void InitRockPosition() {
        if( MonoInstance<UI_DoubleTouch>.instance != null ) {
            MonoInstance<UI_DoubleTouch>.instance.InitRockPosition();
        }
    }
    
    /// <summary>
    /// Passes the knob position, drag distance and out-of-radius flag through unchanged.
    /// </summary>
    public void SetRockPosition(Vector2 relPos , Vector2 relDistance, bool rockOut) {
        if( MonoInstance<UI_DoubleTouch>.instance != null ) {
            MonoInstance<UI_DoubleTouch>.instance.SetRockPosition(relPos,relDistance,rockOut);
        }
    }
}
