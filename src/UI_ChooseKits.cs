using UnityEngine;

/// <summary>
/// Kit choice before a match: left and right slide the two kits, Back returns to team selection,
/// Play loads the match through the loading scene.
/// </summary>
public class UI_ChooseKits : MonoInstance<UI_ChooseKits>, UIBase
{
	public UI_ChooseKitsChangeClothes uiChooseKitsChangeClothes;

	public MyButton bt_Left;
	public MyButton bt_Right;
	public MyButton bt_Back;
	public MyButton bt_Play;

	private bool bt_Enable = true;
	private bool hasShownClothes;

	public void Show(UI_ChooseKits_Creator _uiParent)
	{
		gameObject.SetActiveRecursively(true);
		// Once per prefab, while the right kit still has the centre look (see
		// UI_ChooseKitsChangeClothes.Show); a later Show keeps the kit chosen.
		if(!hasShownClothes)
		{
			hasShownClothes = true;
			uiChooseKitsChangeClothes.Show(ShowWhichSide.Right);
		}
	}

	void Update()
	{
		if(!bt_Enable)
		{
			return;
		}

		if(bt_Back.isClick || Input.GetKeyDown(KeyCode.Escape))
		{
			bt_Back.isClick = false;
			UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_ChooseKits, UI_Manage_Message.UMM_Show_SelectTeams);
		}

		if(bt_Left.isClick)
		{
			bt_Left.isClick = false;
			uiChooseKitsChangeClothes.ClickedLeftButton();
		}

		if(bt_Right.isClick)
		{
			bt_Right.isClick = false;
			uiChooseKitsChangeClothes.ClickedRightButton();
		}

		if(bt_Play.isClick)
		{
			bt_Play.isClick = false;
			DisableButtons();
			GameLoadingControl.loadingWhichScene = LoadGameScene.Loading_Playing;
			Application.LoadLevelAsync("GameLoading");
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
