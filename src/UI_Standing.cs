/*
 * UI_Manage drives this screen through UIBase: DisableButtons stops Update's input before a
 * switch, and EnableButtons restarts it once the fade ends. Show hands the render camera on to the
 * row list.
 */
using UnityEngine;

/// <summary>
/// League table with a back button that returns to the career screen.
/// </summary>
public class UI_Standing : MonoInstance<UI_Standing>, UIBase
{
	public UI_StandingItemList uiStandingItemList;

	public MyButton bt_Back;

	private bool bt_Enable = true;

	public void Show(UI_Standing_Creator _uiParent, Camera renderCamera)
	{
		gameObject.SetActiveRecursively(true);
		uiStandingItemList.Show(this, renderCamera);
	}

	void Update()
	{
		if(!bt_Enable)
		{
			return;
		}

		// Escape counts as Back; clearing isClick keeps one click from being read again on the
		// next frame.
		if(bt_Back.isClick || Input.GetKeyDown(KeyCode.Escape))
		{
			bt_Back.isClick = false;
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_Standing, UI_Manage_Message.UMM_Show_UICareer);
		}
	}

	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}

	public void EnableButtons()
	{
		bt_Enable = true;
	}

	public void DisableButtons()
	{
		bt_Enable = false;
	}

	public bool IsShowing()
	{
		return gameObject.active;
	}
}
