/// <summary>
/// Enums of the screens, with the values this program uses.
/// </summary>
public enum UI_Manage_Message
{
	/// <summary>
	/// The default of UI_Manage's hidden screen before any switch; GetUI finds no screen for it, so
	/// nothing is hidden or disabled.
	/// </summary>
	UMM_NULL,
	/// <summary>
	/// HandleMessage acts on these two and the two Tutorial messages at once and returns, without
	/// the fade through the loading overlay.
	/// </summary>
	UMM_Show_GameLoadingDirectly,
	UMM_Hide_GameLoadingSlowly,
	UMM_Show_UIMainMenu,
	UMM_Hide_UIMainMenu,
	UMM_Show_Fixtures,
	UMM_Hide_Fixtures,
	UMM_Show_Standing,
	UMM_Hide_Standing,
	UMM_Show_Store,
	UMM_Hide_Store,
	UMM_Show_Club_HintsShouldTraning,
	UMM_Hide_Club_HintsShouldTraning,
	UMM_Show_ChooseKits,
	UMM_Hide_ChooseKits,
	UMM_Show_Tutorial,
	UMM_Hide_Tutorial,
	UMM_Show_UICareer,
	UMM_Show_UIChooseClub,
	UMM_Show_UIChooseCountry,
	UMM_Show_GroupStage,
	UMM_Show_GroupStageAll,
	UMM_Show_SelectTeams,
	UMM_Show_Options,
	UMM_Show_Transfers,
	UMM_Show_Training,
	UMM_Show_UITeamManagement,
	UMM_Show_LimitedTimeBuy,
	UMM_Show_LoginAward,
}

public enum UsingUILevel { Low, High }

/// <summary>
/// Disable keeps a button from taking the TV highlight, as UI_InputJoystickController.CanSelect
/// checks.
/// </summary>
public enum ButtonState { Normal, Disable }

public enum MoneyType { Golds, Points }

public enum GameLoadingState { Waiting, Showing, Hiding }

public enum LoadGameScene { Loading_UI, Loading_Playing }

public enum ShowState { appear, disappear, appearToDisappear, disappearToAppear }

public enum MoveState { Move_Stop, Move_Left, Move_Right }

public enum ShowWhichSide { Left, Right }

public enum MoveTopDownState { Move_Top, Move_Down }

/// <summary>
/// UI_Store_IJC lists the buy buttons by this; any value but Training and Gold takes the point
/// packs.
/// </summary>
public enum StoreShowWhich { Training, Gold, Points }

public enum WhichUIShowStore { UI_MainMenu, UI_Career, UI_Transfers, UI_TeamManagement, UI_Tranning }

public enum TutorialStage
{
	TutorialStageNULL,
	TutorialStage0_1,
	TutorialStage1,
	TutorialStage1_2,
	TutorialStage2,
	TutorialStage2_3,
}

public enum UITurialShowMode { ShowOneArea }

public enum WhichCallTransfer { Career }

public enum WhichCallMe { UI_MainMenu }

public enum GameMode { GM_Club, GM_Country, GM_QuickPlay }

public enum WorldCupProgress { Progress_1, Progress_32, Progress_GameOver }

/// <summary>
/// ShowNull leaves both ranking arrows of a UI_StandingItem hidden.
/// </summary>
public enum ShowRankingUpDown { ShowNull, ShowUp, ShowDown }
