/// <summary>
/// Creates the store screen on demand and forwards calls to it. Show activates this object, clears
/// creator.willDestroy, builds UIPrefab/UI_Store under this transform if no UI_Store instance
/// exists, and shows it with renderCameraLayer2. Hide hides the store, destroys it only when
/// willDestroy is set, and then deactivates this object.
/// </summary>
public class UI_Store_Creator : MonoInstance<UI_Store_Creator> , UIBase {
	public UICreator creator;
	public UnityEngine.Camera renderCameraLayer2;
	
	public void Show () {
		this.gameObject.active = true;
		creator.willDestroy = false;
		if(MonoInstance<UI_Store>.instance == null){
			creator.createUI(transform, "UIPrefab/UI_Store");
		}
		MonoInstance<UI_Store>.instance.Show(this , renderCameraLayer2);
	}
	
	public void Hide () {
		if(MonoInstance<UI_Store>.instance != null){
			MonoInstance<UI_Store>.instance.Hide();
		}
		if(creator.willDestroy){
			creator.destroyUI();
		}
		this.gameObject.active = false;
	}
	
	public void EnableButtons () {
		if(MonoInstance<UI_Store>.instance != null){
			MonoInstance<UI_Store>.instance.EnableButtons();
		}
	}
	
	public void DisableButtons () {
		if(MonoInstance<UI_Store>.instance != null){
			MonoInstance<UI_Store>.instance.DisableButtons();
		}
	}
	
	public bool IsShowing () {
		if(MonoInstance<UI_Store>.instance != null){
			return MonoInstance<UI_Store>.instance.IsShowing();
		}
		return false;
	}
}
