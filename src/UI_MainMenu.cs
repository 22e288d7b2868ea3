/*
 * Runs the main menu: Show decides which optional parts are visible (limited-time offer,
 * more-games marker, TV joystick controller), and Update polls button clicks only after a chain of
 * gates. The gates run in a fixed order: launch wait, small full-screen view, pending enable, the
 * once-per-run login award check, the bt_Enable flag, and the first limited-offer trigger. Each of
 * these returns early when it acts, so at most one acts per frame. Click handlers clear the
 * button's isClick flag first and mostly route to another screen through UI_Manage messages.
 * EnableButtons and DisableButtons set bt_Enable, which gates input, and reset every click flag.
 */
using System;
using UnityEngine;
using LitJson;

public class UI_MainMenu : MonoInstance<UI_MainMenu>, UIBase
{
    /// <summary>
    /// Input gate read in Update; only EnableButtons sets it true and DisableButtons sets it false,
    /// so no click is handled between a DisableButtons call and the next EnableButtons.
    /// </summary>
    private bool bt_Enable;
    public MyButton bt_League;
    public MyButton bt_WorldCup;
	public MyButton bt_MoreGames;
    public MyButton bt_Friendiy;
    public MyButton bt_Rate;
    public MyButton bt_Options;
    public MyButton bt_LimitedBuy;
    public UI_MainMenu_InputJoystickController uiMainMenuIJC;
    public GameObject objectUnitAds;
    public GUITexture MovieBack;
    public GUITexture MovieGold;
  
    public Texture[] MovieBackTextures;
    public Texture[] MovieGoldTextures;
    public GameObject LimitedBuyObjects;
    public GameObject objectMoreGamePoint;
    /// <summary>
    /// Static, so it keeps its value across menu instances; true only when Start consumed the daily
    /// first-start flag, and then Update skips the login award check.
    /// </summary>
    private static bool IsFirstTimeStartGame = false;

    /// <summary>
    /// Static, so the login award check in Update runs once per process run rather than once per
    /// menu visit.
    /// </summary>
    private static bool IsFirstTimeLogin = true;
    
	/// <summary>
	/// Selects the time source in GetCurrentDayTime; the day numbers it yields are compared with
	/// the saved last award time, so both sides must come from the same source.
	/// </summary>
	private static bool UsingServeTime = true;
	private static long ServeTimeDayDivisor = 24 * 3600L;								//一天幾秒
	/// <summary>
	/// DateTime ticks are 100 ns, so 10,000,000 ticks per second times 86,400 seconds per day.
	/// </summary>
	private static long NativeTimeDayDivisor = 24 * 3600L * 10000000L;	//一天幾 cpu tick

    /// <summary>
    /// False lets Update run the first limited-offer check; Update sets it true after one check
    /// whether or not the offer was shown, and Show reloads it from GameData.
    /// </summary>
    private bool hasShownLimitedTimeBuy;
    private bool ShouldEnableButton;
    private float time;
    private FlexibleRealTimeController m_TimeRegulator;

  

    public void Show(UI_MainMenu_Creator _uiParent)
    {
        // Restarts the one-second period after which Update refreshes the ad button through
        // SetMovieState.
        m_TimeRegulator.ResetPeriodTime(1.0f);
        gameObject.SetActiveRecursively(true);
        
        bt_MoreGames.gameObject.SetActiveRecursively(false);
        bt_Friendiy.transform.parent.parent.Find("Textures/GUI_MoreGame").gameObject.SetActiveRecursively(false);
        bt_Friendiy.transform.parent.parent.Find("ButtonMovie").gameObject.SetActiveRecursively(false);
        hasShownLimitedTimeBuy = GameData.ReadLimitedTimeHasShown();
        // Offer rules: cancelled means hidden; already shown means visible for under 4 days from
        // the saved time, then hidden and saved as cancelled; never shown means hidden until
        // Update triggers it.
        if (GameData.ReadLimitedTimeHasCancel() == true)
        {
            ShowLimitedTimeBuy(false);
        }
        else if (hasShownLimitedTimeBuy == true)
        {
            DateTime savedTime = ReadAndSaveSystemTime.GetSavedSystemTime();
            // Example: saved 3.5 days ago gives 3.5 < 4, so the offer stays; at 4.0 days or more
            // it is cancelled for good.
            double days = (DateTime.Now - savedTime).TotalDays;
            if (days < 4)
            {
                ShowLimitedTimeBuy(true);
            }
            else
            {
                ShowLimitedTimeBuy(false);
                GameData.SaveLimitedTimeHasCancel(true);
            }
        }
        else
        {
            ShowLimitedTimeBuy(false);
        }

        objectMoreGamePoint.SetActiveRecursively(false);
        // The marker needs all three: more games never tapped, a play count of at least 2, and not
        // TV mode.
        if (GameData.ReadHasTouchedMoreGame() == false && GameData.ReadHasPlayedGameTimesForMoreGame() > 1 && AndroidUnityInteract.IsTVModeGame == false)
        {
            objectMoreGamePoint.SetActiveRecursively(true);
        }
        // In TV mode the joystick controller builds its navigation around this menu; otherwise it
        // is deactivated.
        if (AndroidUnityInteract.IsTVModeGame == true)
        {
            uiMainMenuIJC.CreateButtonRelative(this);
        }
        else
        {
            uiMainMenuIJC.SetGameobjectActive(false);
        }
    }

    // Use this for initialization
    void Start()
    {
        Debug.Log("ShowStaetawer");
        AndroidUnityInteract.disableFeatureScreen("XX");
        time = Time.realtimeSinceStartup;
        if (AndroidUnityInteract.isWaittingLaunch == true)
            AndroidUnityInteract.launchWaitTime = AndroidUnityInteract.FAKE_LOADING_TIME - AndroidUnityInteract.GetCurrentRunTime();
        // Consumes the saved daily flag, so only the first menu start after it was set marks
        // IsFirstTimeStartGame.
        if (GameData.ReadIsFirstTimeStartGameForEveryDayLogin() == true)
        {
            IsFirstTimeStartGame = true;
            GameData.SaveIsFirstTimeStartGameForEveryDayLogin(false);
        }
        else
        {
            IsFirstTimeStartGame = false;
        }

        // Buttons start disabled and stay so until something calls EnableButtons.
        DisableButtons();
    }

    // Update is called once per frame
    void Update()
    {
        objectMoreGamePoint.SetActiveRecursively(false);


        // While waiting for launch nothing else in Update runs; once the wait elapses, the small
        // full-screen view replaces the fake loading and the flag is cleared.
        if (AndroidUnityInteract.isWaittingLaunch == true)
        {
            if (Time.realtimeSinceStartup - time > AndroidUnityInteract.launchWaitTime)
            {
                AndroidUnityInteract.showFullScreenSmall();
                AndroidUnityInteract.disableFakeLoading();
                time = Time.realtimeSinceStartup;
                AndroidUnityInteract.isWaittingLaunch = false;
            }
            return;
        }
        // While that view is up, Escape closes it and all other menu input is ignored.
        if (AndroidUnityInteract.isFullScreenSmallShowing())
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                AndroidUnityInteract.hideFullScreenSmall();
            }
            return;
        }

        if (ShouldEnableButton == true)
        {
            EnableButtons();
            ShouldEnableButton = false;
        }

        // Compares day numbers once per run: last award on day 19000 and today 19001 gives 19001 >
        // 19000, so buttons are disabled and the award screen opens on top of the menu.
        if (IsFirstTimeLogin == true && IsFirstTimeStartGame == false)
        {
            long LastAwardTime = GameData.ReadAwardLastLoginTime();
            long CurrentDayTime = GetCurrentDayTime();
            if (CurrentDayTime > LastAwardTime)
            {
                DisableButtons();
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_NULL, UI_Manage_Message.UMM_Show_LoginAward);
            }
            IsFirstTimeLogin = false;
            return;
        }


        if (bt_Enable == false)
        {
            return;
        }

        if (AndroidUnityInteract.IsTVModeGame == true)
        {
            uiMainMenuIJC.MyUpdate();
        }

        // Triggers the offer once club mode has been played at least once; the shown flag and
        // timestamp saved here feed the 4-day window checked in Show.
        if (hasShownLimitedTimeBuy == false)
        {
            int clubModePlayedSumNumber = GameData.ReadClubModePlayedSumNumber();
            if (clubModePlayedSumNumber >= 1)
            {
                AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.LTO_show, 0);
                ShowLimitedTimeBuy(true);
                GameData.SaveLimitedTimeHasShown(true);
                ReadAndSaveSystemTime.SetSavedSystemTime(DateTime.Now);
                DisableButtons();
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_NULL, UI_Manage_Message.UMM_Show_LimitedTimeBuy);
            }
            hasShownLimitedTimeBuy = true;
            return;
        }


        if (bt_Enable == false)
        {
            return;
        }



        // Escape quits at once in TV mode; otherwise it opens the exit prompt with menu buttons
        // disabled.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (AndroidUnityInteract.IsTVModeGame == true)
            {
                Application.Quit();
            }
            else
            {
                DisableButtons();
                UI_Manage.GetInstance().ui_ExitTheGame.show();
            }
        }
        if (bt_League.isClick == true)
        {
            bt_League.isClick = false;
            // The mode is saved before routing; first-time league players go to club selection,
            // others to the career screen.
            GameData.SaveCurrentSelectWhichGameMode(GameMode.GM_Club);
            if (GameData.ReadIsFirstTimeChooseLeague() == true)
            {
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_UIMainMenu, UI_Manage_Message.UMM_Show_UIChooseClub);
            }
            else
            {
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_UIMainMenu, UI_Manage_Message.UMM_Show_UICareer);
            }
            return;
        }
        if (bt_WorldCup.isClick == true)
        {
            bt_WorldCup.isClick = false;

            // Runs before ReadIsFirstTimeChooseWorldCup below, so for a finished or stage-1 cup
            // the reset is already visible to that check.
            switch (GameData.ReadWorldCupCountryCurrentProgress())
            {
                case WorldCupProgress.Progress_GameOver:
                case WorldCupProgress.Progress_1:
                    GameData.ResetFirstTimeChooserWorldCupTeam();
                    break;
                default:
                    break;
            }
            GameData.SaveCurrentSelectWhichGameMode(GameMode.GM_Country);

            if (GameData.ReadIsFirstTimeChooseWorldCup() == true)
            {
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_UIMainMenu, UI_Manage_Message.UMM_Show_UIChooseCountry);
            }
            else if (GameData.ReadWorldCupHasSplitGroup() == false)
            {
                GameData.ReSplitGroupWorldCup();
                GameData.SaveWorldCupHasSplitGroup(true);
                UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_UIMainMenu, UI_Manage_Message.UMM_Show_GroupStage);
            }
            else
            {
                switch (GameData.ReadWorldCupCountryCurrentProgress())
                {
                    case WorldCupProgress.Progress_GameOver:
                    case WorldCupProgress.Progress_1:
                        GameData.ReSplitGroupWorldCup();
                        GameData.SaveWorldCupHasSplitGroup(true);
                        UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_UIMainMenu, UI_Manage_Message.UMM_Show_GroupStage);
                        break;
                    case WorldCupProgress.Progress_32:
                        UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_UIMainMenu, UI_Manage_Message.UMM_Show_GroupStage);
                        break;
                    default:
                        UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_UIMainMenu, UI_Manage_Message.UMM_Show_GroupStageAll);
                        break;
                }

            }

            return;
        }
        if (bt_MoreGames.isClick == true)
        {
            bt_MoreGames.isClick = false;
            if (AndroidUnityInteract.IsTVModeGame == false)
            {
                AndroidUnityInteract.showMoreGames();
                // The touch is saved under the same play-count condition that shows the marker in
                // Show.
                if (GameData.ReadHasPlayedGameTimesForMoreGame() > 1)
                {
                    GameData.SaveHasTouchedMoreGame(true);
                    objectMoreGamePoint.SetActiveRecursively(false);
                }

            }
            return;
        }

        if (bt_Friendiy.isClick == true)
        {
            bt_Friendiy.isClick = false;
            AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.friendly_enter, 0);
            GameData.SaveCurrentSelectWhichGameMode(GameMode.GM_QuickPlay);
            UI_SelectTeams.shouldRangeNumber = true;
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_UIMainMenu, UI_Manage_Message.UMM_Show_SelectTeams);
            return;
        }
        if (bt_Rate.isClick == true)
        {
            bt_Rate.isClick = false;
            // Plays a Unity ad with gold as the reward type.
            AndroidUnityInteract.PlayUnityAds(MoneyType.Golds);
			return;
        }
        // Sits after the early-returning handlers, so the ad state is refreshed only on frames
        // where none of them fired.
        if (m_TimeRegulator.IsTimeEnd() == true)
        {
            m_TimeRegulator.ReEnableRegulator();
            SetMovieState();
        }
        if (bt_Options.isClick == true)
        {
            bt_Options.isClick = false;
            // Stores the caller in UI_Options.whichCallMe before the options screen is shown.
            UI_Options.whichCallMe = WhichCallMe.UI_MainMenu;
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_UIMainMenu, UI_Manage_Message.UMM_Show_Options);
            return;
        }
        if (bt_LimitedBuy.isClick == true)
        {
            bt_LimitedBuy.isClick = false;
            // UMM_NULL hides nothing, so the offer opens over the menu with its buttons disabled.
            DisableButtons();
            UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_NULL, UI_Manage_Message.UMM_Show_LimitedTimeBuy);
            return;
        }

    }

    


    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Clears every click flag so a press made while disabled is not acted on. bt_Rate gets its
    /// state from SetMovieState, which reflects whether an ad is ready, rather than being forced to
    /// Normal.
    /// </summary>
    public void EnableButtons()
    {
        bt_Enable = true;
        bt_LimitedBuy.isClick = false;
        bt_League.isClick = false;
        bt_WorldCup.isClick = false;
		bt_MoreGames.isClick = false;
        bt_Friendiy.isClick = false;
        bt_Rate.isClick = false;
        bt_Options.isClick = false;

        bt_LimitedBuy.buttonState = ButtonState.Normal;
        bt_League.buttonState = ButtonState.Normal;
        bt_WorldCup.buttonState = ButtonState.Normal;
        bt_MoreGames.buttonState = ButtonState.Normal;
        bt_Friendiy.buttonState = ButtonState.Normal;
        SetMovieState();
        bt_Options.buttonState = ButtonState.Normal;
        bt_MoreGames.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Unlike EnableButtons, this forces bt_Rate to Disable as well.
    /// </summary>
    public void DisableButtons()
    {
        bt_Enable = false;
        bt_LimitedBuy.isClick = false;
        bt_League.isClick = false;
        bt_WorldCup.isClick = false;
		bt_MoreGames.isClick = false;
        bt_Friendiy.isClick = false;
        bt_Rate.isClick = false;
        bt_Options.isClick = false;
        bt_LimitedBuy.buttonState = ButtonState.Disable;
        bt_League.buttonState = ButtonState.Disable;
        bt_WorldCup.buttonState = ButtonState.Disable;
        bt_MoreGames.buttonState = ButtonState.Disable;
        bt_Friendiy.buttonState = ButtonState.Disable;
        bt_Rate.buttonState = ButtonState.Disable;
        bt_Options.buttonState = ButtonState.Disable;
        bt_MoreGames.gameObject.SetActiveRecursively(false);
    }

    void SetMovieState()
    {
        // Without ad support the ad object is hidden and the regulator stopped, so Update stops
        // refreshing it.
        if (AndroidUnityInteract.CanShowAdsVersion() == false)
        {
            objectUnitAds.SetActiveRecursively(false);
            m_TimeRegulator.DisableRegulator();
            return;
        }
        // Texture index 0 means an ad is ready and index 1 means it is not, so both arrays need at
        // least two entries.
        if (AndroidUnityInteract.IsUnityAdsReady() == true)
        {
            bt_Rate.buttonState = ButtonState.Normal;
            MovieBack.texture = MovieBackTextures[0];
            MovieGold.texture = MovieGoldTextures[0];
        }
        else
        {
            bt_Rate.buttonState = ButtonState.Disable;
            MovieBack.texture = MovieBackTextures[1];
            MovieGold.texture = MovieGoldTextures[1];
        }
    }

    public void ShowLimitedTimeBuy(bool show)
    {
        // The click flag is cleared in both branches, so a click pending when visibility changes
        // is dropped.
        uiMainMenuIJC.SetLimtiedTimeBuyEnable(show);
        if (show == true)
        {
            bt_LimitedBuy.isClick = false;
            LimitedBuyObjects.SetActiveRecursively(true);
        }
        else
        {
            bt_LimitedBuy.isClick = false;
            LimitedBuyObjects.SetActiveRecursively(false);
        }
    }

    public bool IsShowing()
    {
        // Reads the object's own active flag.
        return gameObject.active;
    }

    /// <summary>
    /// Returns a whole-day number by integer division, e.g. 172,800 server seconds gives day 2;
    /// both branches floor toward the start of the day.
    /// </summary>
    public static long GetCurrentDayTime()
    {
        if (UsingServeTime)
            return AndroidUnityInteract.GetServeTime() / ServeTimeDayDivisor;
        else
            return DateTime.Now.Ticks / NativeTimeDayDivisor;
    }
}
