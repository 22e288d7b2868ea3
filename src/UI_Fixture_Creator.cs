/*
 * Puts a UI_Fixture behind the UIBase calls. Show creates the UI_Fixture prefab under this
 * transform through UICreator when no instance exists and then forwards to it. The other methods
 * forward only when an instance exists.
 */
using UnityEngine;

public class UI_Fixture_Creator : MonoInstance<UI_Fixture_Creator> ,UIBase
{

	public UICreator creator = new UICreator();
	
	public void Show()
	{
		this.gameObject.active = true;
		// Cleared on each Show, so Hide keeps the created UI unless willDestroy is set to true in
		// the meantime.
		creator.willDestroy = false;
		if(MonoInstance<UI_Fixture>.instance == null)
		{
			creator.createUI(this.transform,"UIPrefab/UI_Fixture");		
		}
		MonoInstance<UI_Fixture>.instance.Show(this);
		
	}
	
	public void Hide()
	{
		if(MonoInstance<UI_Fixture>.instance != null)
		{
			
			MonoInstance<UI_Fixture>.instance.Hide();			
		}
		if(creator.willDestroy)
		{
			creator.destroyUI();
		}
		this.gameObject.active = false;
		
	}
	
	public void EnableButtons()
	{
		if(MonoInstance<UI_Fixture>.instance != null)
		{
			MonoInstance<UI_Fixture>.instance.EnableButtons();
		}
	}
	
	public void DisableButtons()
	{
		if(MonoInstance<UI_Fixture>.instance != null)
		{
			MonoInstance<UI_Fixture>.instance.DisableButtons();
		}
	}
	
	public bool IsShowing()
	{
		if(MonoInstance<UI_Fixture>.instance != null)
		{
			return MonoInstance<UI_Fixture>.instance.IsShowing();
		}
		// With no fixture instance, the fixture counts as not showing.
		return false;
	}
	

	
	
	
}
