using UnityEngine;

/// <summary>
/// Switches the screens of its scene behind the loading overlay: HandleMessage disables the
/// screen being left and fades in, HideAndLoadUI swaps the screens and fades out, EnableShowUI
/// gives the shown screen its buttons. Screens of the larger game that this scene does not hold
/// show nothing.
/// </summary>
public class UI_Manage : MonoBehaviour
{
	private static UI_Manage instance;
	
	public static UsingUILevel uiUsingUILevel;
	
	// The screen shown when the opening fade-in ends.
	public UI_Manage_Message firstShowUI;
	
	public UI_GameLoading uiGameLoading;
	public UI_GameMoneyShow uiGameMoneyShow;
	public UI_ExitTheGame ui_ExitTheGame;
	public UI_Tutorial uiTutorial;
	
	public UI_MainMenu_Creator uiMainMenuCreator;
	public UI_Fixture_Creator uiFixtureCreator;
	public UI_Standing_Creator uiStandingCreator;
	public UI_Store_Creator uiStoreCreator;
	public UI_Club_HintsShouldTraning_Creator uiClubHintsShouldTraningCreator;
	public UI_ChooseKits_Creator uiChooseKitsCreator;
	
	private UI_Manage_Message m_HideUI = UI_Manage_Message.UMM_NULL;
	private UI_Manage_Message m_ShowUI;
	private bool m_bTutorialShowing;
	
	public static UI_Manage GetInstance()
	{
		return instance;
	}
	
	void Awake()
	{
		instance = this;
		m_ShowUI = firstShowUI;
	}
	
	void Update()
	{
		if(AndroidUnityInteract.IsTVModeGame)
		{
			InputJoystickPool.ButtonJoystickAClicked = Input.GetKeyDown(KeyCode.JoystickButton0);
			InputJoystickPool.ButtonJoystickBClicked = Input.GetKeyDown(KeyCode.JoystickButton1);
		}
	}
	
	public void HandleMessage(UI_Manage_Message hideUI, UI_Manage_Message showUI)
	{
		switch(showUI)
		{
		case UI_Manage_Message.UMM_Show_GameLoadingDirectly:
			uiGameLoading.SetShowing();
			return;
		case UI_Manage_Message.UMM_Show_Tutorial:
			m_bTutorialShowing = true;
			uiTutorial.Show();
			return;
		}
		
		switch(hideUI)
		{
		case UI_Manage_Message.UMM_Hide_GameLoadingSlowly:
			uiGameLoading.Hide();
			return;
		case UI_Manage_Message.UMM_Hide_Tutorial:
			m_bTutorialShowing = false;
			uiTutorial.Hide();
			return;
		}
		
		UIBase ui = GetUI(hideUI);
		if(ui != null)
		{
			ui.DisableButtons();
		}
		m_HideUI = hideUI;
		m_ShowUI = showUI;
		uiGameLoading.Show();
	}
	
	/// <summary>
	/// Called by UI_GameLoading when its fade-in ends.
	/// </summary>
	public void HideAndLoadUI()
	{
		// These screens build their rows (or their TV layer) when made, so a visit left is destroyed
		// and the next one rebuilds it.
		switch(m_HideUI)
		{
		case UI_Manage_Message.UMM_Hide_Fixtures:
			uiFixtureCreator.creator.willDestroy = true;
			break;
		case UI_Manage_Message.UMM_Hide_Standing:
			uiStandingCreator.creator.willDestroy = true;
			break;
		case UI_Manage_Message.UMM_Hide_Store:
			uiStoreCreator.creator.willDestroy = true;
			break;
		case UI_Manage_Message.UMM_Hide_Club_HintsShouldTraning:
			uiClubHintsShouldTraningCreator.creator.willDestroy = true;
			break;
		}
		UIBase ui = GetUI(m_HideUI);
		if(ui != null)
		{
			ui.Hide();
		}
		switch(m_ShowUI)
		{
		case UI_Manage_Message.UMM_Show_UIMainMenu:
			uiMainMenuCreator.Show();
			break;
		case UI_Manage_Message.UMM_Show_Fixtures:
			uiFixtureCreator.Show();
			break;
		case UI_Manage_Message.UMM_Show_Standing:
			uiStandingCreator.Show();
			break;
		case UI_Manage_Message.UMM_Show_Store:
			uiStoreCreator.Show();
			break;
		case UI_Manage_Message.UMM_Show_Club_HintsShouldTraning:
			uiClubHintsShouldTraningCreator.Show();
			break;
		case UI_Manage_Message.UMM_Show_ChooseKits:
			uiChooseKitsCreator.Show();
			break;
		}
		uiGameLoading.Hide();
	}
	
	/// <summary>
	/// Called by UI_GameLoading when its fade-out ends. A tutorial over the screen keeps its
	/// buttons off; the tutorial's owner turns them on.
	/// </summary>
	public void EnableShowUI()
	{
		UIBase ui = GetUI(m_ShowUI);
		if(ui != null && !m_bTutorialShowing)
		{
			ui.EnableButtons();
		}
	}
	
	private UIBase GetUI(UI_Manage_Message message)
	{
		switch(message)
		{
		case UI_Manage_Message.UMM_Show_UIMainMenu:
		case UI_Manage_Message.UMM_Hide_UIMainMenu:
			return uiMainMenuCreator;
		case UI_Manage_Message.UMM_Show_Fixtures:
		case UI_Manage_Message.UMM_Hide_Fixtures:
			return uiFixtureCreator;
		case UI_Manage_Message.UMM_Show_Standing:
		case UI_Manage_Message.UMM_Hide_Standing:
			return uiStandingCreator;
		case UI_Manage_Message.UMM_Show_Store:
		case UI_Manage_Message.UMM_Hide_Store:
			return uiStoreCreator;
		case UI_Manage_Message.UMM_Show_Club_HintsShouldTraning:
		case UI_Manage_Message.UMM_Hide_Club_HintsShouldTraning:
			return uiClubHintsShouldTraningCreator;
		case UI_Manage_Message.UMM_Show_ChooseKits:
		case UI_Manage_Message.UMM_Hide_ChooseKits:
			return uiChooseKitsCreator;
		}
		return null;
	}
}
