/*
 * Fronts the standings screen. Show activates this object, clears creator.willDestroy, builds the
 * UIPrefab/UI_Standing prefab under this transform only if no UI_Standing instance exists, then
 * passes itself and renderCamera to it. Hide, the button toggles and IsShowing forward to that
 * instance only while it exists. Hide destroys the built UI only if willDestroy has since been
 * set.
 */
using UnityEngine;

public class UI_Standing_Creator : MonoInstance<UI_Standing_Creator> , UIBase {
	public UICreator creator = new UICreator();
	
	public Camera renderCamera;

	// Use this for initialization
	public void Show () {
		this.gameObject.active = true;
		creator.willDestroy = false;
		if(MonoInstance<UI_Standing>.instance == null){
			creator.createUI(this.transform , "UIPrefab/UI_Standing");
		}
		MonoInstance<UI_Standing>.instance.Show(this , renderCamera);
	}
	
	public void Hide () {
		if(MonoInstance<UI_Standing>.instance != null){
			MonoInstance<UI_Standing>.instance.Hide();
		}
		if(creator.willDestroy){
			creator.destroyUI();
		}
		this.gameObject.active = false;
	}
	
	public void EnableButtons () {
		if(MonoInstance<UI_Standing>.instance != null){
			MonoInstance<UI_Standing>.instance.EnableButtons();
		}
	}
	
	public void DisableButtons () {
		if(MonoInstance<UI_Standing>.instance != null){
			MonoInstance<UI_Standing>.instance.DisableButtons();
		}
	}
	
	public bool IsShowing () {
		if(MonoInstance<UI_Standing>.instance != null){
			return MonoInstance<UI_Standing>.instance.IsShowing();
		}
		return false;
	}
}
