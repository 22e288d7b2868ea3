/*
 * Every test drives the real start: Game.Start resets Host, writes the given PlayerPrefs text
 * (tab-separated key and value, one per line) to a new temp file and runs the loading scene until
 * it settles, and Game.Run executes one text command and returns the screen dump that the
 * assertions search. The helpers build commands (Send), flush and read the prefs file (Saved) or
 * feed raw touches (Swipe). Statics such as PlayerPrefs, the TV-mode flag and the loading target
 * outlive a test, so the tests that set them put them back in finally blocks. The last group calls
 * the timer, geometry, data and button classes directly after Host.Reset.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The menus, the saved game and the start, through the start's scenes and commands; then the
/// rules they rest on.
/// </summary>
public class UiTests
{
	// A saved game past its first start, with the store tutorial seen.
	const string Played = "IsFirstTimeStartGame\t0\nTutorialStoreHasShown\t1\n";

	// Club results written by hand: the player's club is team 2 (Castleton), two rounds played.
	const string Results = Played + "MyClubTeamNumber\t2\nClubModePlayedSumNumber\t2\n" +
		"Club_We_Score_My\t0,3,1\nClub_We_Score_Opp\t0,1,2\n" +
		"club_mode_current_ranking\t2,0,1\nclub_mode_team_current_ranking\t1,2,0\nclub_mode_team_last_ranking\t0,2,1\n" +
		"club_mode_W\t1,0,2\nclub_mode_D\t0,1,0\nclub_mode_L\t1,1,0\nclub_mode_GF\t3,2,5\nclub_mode_GA\t2,4,1\n";

	/// <summary>
	/// The first name is the UI_Manage message that hides a screen and the second the one that
	/// shows a screen; tests pass NULL as the first when there is nothing to hide.
	/// </summary>
	static string Send(string hide, string show)
	{
		// The two names are prefixed here, so "Hide_Store" becomes UMM_Hide_Store.
		return Game.Run("send UMM_" + hide + " UMM_" + show);
	}

	static string Saved()
	{
		// Quit comes first so that the file holds what the game saved; the returned text can be
		// passed straight back to Game.Start to simulate a restart.
		Game.Run("quit");
		return File.ReadAllText(Host.PlayerPrefsPath);
	}

	static int Count(string text, string part)
	{
		// Split yields one more piece than there are non-overlapping matches, so "x\nRank:
		// 1\nRank: 2" splits into three pieces and counts 2.
		return text.Split(part).Length - 1;
	}

	// A touch from p, moved by dy (up when positive) in n steps and released there, a frame each, with no settle.
	static void Swipe(Vector2 p, float dy, int n)
	{
		// Each Program.Touch call is one frame, so the list can be measured while it is still
		// moving, before any settling frames run.
		Program.Touch(TouchPhase.Began, p, Vector2.zero);
		for (int i = 0; i < n; i++)
		{
			// For example, with dy 120 and n 4, each Moved step adds 30 px, and the touch ends 120
			// px above where it began.
			p.y += dy / n;
			Program.Touch(TouchPhase.Moved, p, new Vector2(0, dy / n));
		}
		Program.Touch(TouchPhase.Ended, p, Vector2.zero);
	}

	// ---- screen plumbing ----

	[Fact]
	public void MainMenuOpensAfterTheFadeAndTheExitDialogGivesItsButtonsBack()
	{
		string menu = Game.Start();
		Assert.Contains("League: [League]", menu);
		Assert.DoesNotContain("LoadingBackground", menu);
		Assert.DoesNotContain("FreeCoins", menu);	// no device: no ad is ready

		// Escape on the main menu opens the exit dialog.
		string exit = Game.Run("key Escape");
		Assert.Contains("ExitNo: [ExitNo]", exit);
		Assert.Equal(exit, Game.Run("tap League"));	// the menu's buttons are off under the dialog

		// Escape closes it, and No; the menu's buttons are back each time.
		foreach (string close in new[] { "key Escape", "tap ExitNo" })
		{
			Assert.DoesNotContain("ExitNo", Game.Run(close));
			Assert.Contains("ExitNo", Game.Run("key Escape"));
			Game.Run(close);
			// The tap leaves the menu, which is why League is gone, and it stores the club mode as
			// the current mode.
			Assert.DoesNotContain("League", Game.Run("tap League"));
			Assert.Equal((int)GameMode.GM_Club, PlayerPrefs.GetInt("CurrentSelectWhichGameMode", -1));
			// Clearing the stored mode means the next pass only sees GM_Club if its own tap stored
			// it again.
			PlayerPrefs.SetInt("CurrentSelectWhichGameMode", -1);
			Assert.Contains("League", Send("NULL", "Show_UIMainMenu"));
			// Reopening the dialog gives the next pass the same starting point as the first pass
			// had after the Escape above.
			Game.Run("key Escape");
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ScreenChangeGoesThroughTheFade()
	{
		Game.Start();
		UI_MainMenu menu = MonoInstance<UI_MainMenu>.instance;
		// The message is sent directly rather than as a command, so the first frame of the fade
		// can be inspected before the screens swap.
		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_UIMainMenu, UI_Manage_Message.UMM_Show_Fixtures);
		Host.RunFrames(1);
		Assert.Contains("LoadingBackground", Host.Dump());
		Assert.Contains("League", Host.Dump());
		// While the fade overlay is up, the menu's buttons are disabled, even though the menu is
		// still drawn.
		Assert.Equal(ButtonState.Disable, menu.bt_League.buttonState);

		// Fade in, then the swap under the overlay.
		int frames = 1;
		// The frame counter starts at 1 to include the frame already run; its bound stops the loop
		// at 100 frames if the title never appears.
		while (!Host.Dump().Contains("FixturesTitle") && frames++ < 100)
		{
			Host.RunFrames(1);
		}
		Assert.InRange(frames, 20, 40);
		Assert.Contains("LoadingBackground", Host.Dump());
		Assert.DoesNotContain("League", Host.Dump());

		// Back to the menu: shown before the fade-out ends, its buttons only after it.
		UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Hide_Fixtures, UI_Manage_Message.UMM_Show_UIMainMenu);
		// The same counter keeps running, so the bounds of 200 and 300 cap the total across all
		// three waits.
		while (!Host.Dump().Contains("League") && frames++ < 200)
		{
			Host.RunFrames(1);
		}
		// The menu is already back on screen but its button stays disabled until the overlay has
		// gone.
		Assert.Equal(ButtonState.Disable, menu.bt_League.buttonState);
		while (Host.Dump().Contains("LoadingBackground") && frames++ < 300)
		{
			Host.RunFrames(1);
		}
		Assert.Equal(ButtonState.Normal, menu.bt_League.buttonState);
		Assert.DoesNotContain("FixturesTitle", Host.Dump());
	}

	[Fact]
	public void ClubPromptShowsAndItsButtonsHideIt()
	{
		Game.Start(Played);
		Assert.Contains("HintsCancel", Send("Hide_UIMainMenu", "Show_Club_HintsShouldTraning"));
		// Hide and Show are called on the creator directly, and one frame afterwards the dump
		// shows the result.
		UI_Club_HintsShouldTraning_Creator creator = UI_Manage.GetInstance().uiClubHintsShouldTraningCreator;
		creator.Hide();
		Assert.DoesNotContain("HintsCancel", Game.Run("frames 1"));
		creator.Show();
		Assert.Contains("HintsCancel", Game.Run("frames 1"));
		Assert.DoesNotContain("HintsCancel", Game.Run("tap HintsCancel"));

		Assert.Contains("HintsStore", Send("NULL", "Show_Club_HintsShouldTraning"));
		string store = Game.Run("tap HintsStore");
		Assert.DoesNotContain("HintsStore", store);
		Assert.Contains("CardSkill0: Pace", store);
		// The store records which screen opened it; the hint's store button marks it as opened
		// from the career screen.
		Assert.Equal(WhichUIShowStore.UI_Career, UI_Store.whichCall);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void WorldCupChoosesTheTeamAgainAfterACupAndSplitsTheGroupsOnce()
	{
		// A saved World Cup that has reached game over makes the tap start a new team choice, with
		// the flag set to 1 and no group split; in the second start, with no progress saved, the
		// tap splits the groups and stores the country mode.
		Game.Start(Played + "IsFirstTimeChooseWorldCup\t0\nWorldCupCountryCurrentProgress\t" + (int)WorldCupProgress.Progress_GameOver + "\n");
		Game.Run("tap WorldCup");
		Assert.Equal(1, PlayerPrefs.GetInt("IsFirstTimeChooseWorldCup", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("WorldCupHasSplitGroup", 0));

		Game.Start(Played + "IsFirstTimeChooseWorldCup\t0\n");
		Game.Run("tap WorldCup");
		Assert.Equal(0, PlayerPrefs.GetInt("IsFirstTimeChooseWorldCup", -1));
		Assert.Equal(1, PlayerPrefs.GetInt("WorldCupHasSplitGroup", -1));
		Assert.Equal((int)GameMode.GM_Country, PlayerPrefs.GetInt("CurrentSelectWhichGameMode", -1));
	}

	// ---- saved data ----

	[Fact]
	public void FirstStartSavesItsValuesAndSpentCoinsSurviveARestart()
	{
		// Empty prefs make this a first start, and the first Saved call shows the defaults that
		// were written.
		Game.Start();
		string first = Saved();
		foreach (string line in new[] { "MySumCoins\t500", "MySumPoints\t5", "SettingSFX\t1", "SettingTutorials\t1",
			"TutorialStoreHasShown\t0", "TutorialCareerHasShown\t0", "IsFirstTimeStartGame\t0" })
		{
			Assert.Contains(line + "\n", first);
		}

		// The store tutorial flag is set so the store opens straight onto its tabs.
		Game.Start(first.Replace("TutorialStoreHasShown\t0", "TutorialStoreHasShown\t1"));
		Send("Hide_UIMainMenu", "Show_Store");
		Game.Run("tap TabTraining");
		// The first card is paid in coins: 500 drops to 450.
		Assert.Contains("MyCoins: 450", Game.Run("tap BuyCard0"));
		Game.Run("tap BuyCard2");
		// The third card costs two points: two buys take 5 down to 1.
		Assert.Contains("MyPoints: 1", Game.Run("tap BuyCard2"));
		// Short of points: no charge, the points tab opens.
		string shortOf = Game.Run("tap BuyCard2");
		Assert.Contains("MyPoints: 1", shortOf);
		Assert.Contains("PointsAmount0", shortOf);
		// A scroll that begins on a card and ends on it, the list held past its end, buys nothing.
		Game.Run("tap TabTraining");
		// Four upward drags of 280 px each scroll the training list to its end, so that BuyCard12
		// is on screen.
		for (int i = 0; i < 4; i++)
		{
			Game.Run("drag 400 70 400 350");
		}
		Vector2 card;
		// Centre returns the screen position of the named button, which is where the swipe starts.
		Program.Centre("BuyCard12", out card);
		// The swipe pushes the list past its end and releases on the same card it started on.
		Swipe(card, 120, 4);
		Assert.InRange(Host.Find("TrainingList").transform.position.y, 0.9f, 1.2f);	// gliding back

		// Restarting from the saved text must give back the same coins and points.
		Game.Start(Saved());
		Assert.Contains("MyCoins: 450\nMyPoints: 1\n", Send("Hide_UIMainMenu", "Show_Store"));
		// Bought counts by card: card 0 once and card 2 twice, as bought above.
		Assert.Contains("My_Buyed_Capicity_Card\t1,0,2,0,", Saved());
	}

	[Fact]
	public void HandWrittenResultsShowInTheFixtures()
	{
		// ClubModePlayedSumNumber 2 means rounds 1 and 2 have scores and round 3 shows dashes;
		// round r reads index r of the score arrays.
		Game.Start(Results);
		string fixtures = Send("Hide_UIMainMenu", "Show_Fixtures");
		// In round 1 we are at home: index 1 gives our 3 and their 1, so the score reads 3-1.
		Assert.Contains("Round: 1\nHome: Castleton\nAway: Ashford\nHomeFlag: [Castleton]\nAwayFlag: [Ashford]\nHomeScore: 3\nAwayScore: 1\n", fixtures);
		// In round 2 we are away, so the home score is the opponent's 2 (index 2) and the away
		// score is our 1.
		Assert.Contains("Round: 2\nHome: Brookvale\nAway: Castleton\nHomeFlag: [Brookvale]\nAwayFlag: [Castleton]\nHomeScore: 2\nAwayScore: 1\n", fixtures);
		Assert.Contains("Round: 3\nHome: Castleton\nAway: Dunmore\nHomeFlag: [Castleton]\nAwayFlag: [Dunmore]\nHomeScore: -\nAwayScore: -\n", fixtures);
		Assert.DoesNotContain("Round", Game.Run("tap FixturesBack"));
	}

	[Fact]
	public void FixturesScrollWithinTheirBounds()
	{
		Game.Start();
		Send("Hide_UIMainMenu", "Show_Fixtures");
		Transform list = Host.Find("FixtureList").transform;
		Game.Run("drag 400 100 400 400");
		// A drag of 300 px on the 480 px screen is 0.625 of its height, and 0.625 × 3 = 1.875.
		Assert.Equal(1.875f, list.position.y, 3);	// 3 x the drag's share of the screen
		Swipe(new Vector2(400, 100), 300, 1);
		Assert.InRange(list.position.y, 3f, 3.7f);	// past the last row it glides back
		Game.Run("frames 60");
		// Once the glide has settled, the list rests at its end, at 2.76.
		Assert.Equal(2.76f, list.position.y, 3);
		Game.Run("drag 400 400 400 100");
		// Two drags of 300 px down move the list by more than 2.76, and it stops at its top, 0.
		Game.Run("drag 400 400 400 100");
		Assert.Equal(0f, list.position.y, 3);
	}

	// ---- screens ----

	[Fact]
	public void StandingsShowTheSavedTable()
	{
		Game.Start(Results);
		string table = Send("Hide_UIMainMenu", "Show_Standing");
		Assert.Equal(32, Count(table, "\nRank: "));
		// Each team's row reads its team index in the W, D, L, GF and GA arrays. Castleton (team
		// 2) has 2 wins, GF 5 and GA 1, so GD is 4 and Pts 6 at three points a win. Its last rank
		// index was 1, so it moved up from rank 2 to rank 1.
		Assert.Contains("RowBack: [RowBack]\nMyTeamBack: [MyTeamBack]\nRank: 1\nArrowUp: [ArrowUp]\nRankChange: 1\nFlag: [Castleton]\nClub: Castleton\nW: 2\nD: 0\nL: 0\nGD: 4\nPts: 6\n", table);
		// Ashford (team 0) has W 1, D 0, L 1 and goals 3-2, giving GD 1 and Pts 3; its last rank
		// was 1, so it fell one place.
		Assert.Contains("\nRank: 2\nArrowDown: [ArrowDown]\nRankChange: 1\nFlag: [Ashford]\nClub: Ashford\nW: 1\nD: 0\nL: 1\nGD: 1\nPts: 3\n", table);
		// Brookvale (team 1) keeps rank 3, so its change is blank; its 1 draw gives Pts 1, and
		// goals 2-4 give GD -2.
		Assert.Contains("RowBack: [RowBack]\nRank: 3\nRankChange: \nFlag: [Brookvale]\nClub: Brookvale\nW: 0\nD: 1\nL: 1\nGD: -2\nPts: 1\n", table);
		Assert.Contains("Rank: 32\nRankChange: \nFlag: [Harrowgate]", table);
		Transform list = Host.Find("StandingList").transform;
		Swipe(new Vector2(400, 300), -100, 1);
		Assert.InRange(list.position.y, -0.6f, -0.1f);	// past the first row it glides back
		Game.Run("frames 60");
		Assert.Equal(0f, list.position.y, 3);
		Assert.DoesNotContain("Rank", Game.Run("tap StandingBack"));
	}

	[Fact]
	public void StorePacksShowAmountsAndPricesAndABuyStaysUnpaid()
	{
		// The saved strings goolStr2 and pointStr5 replace the prices shown for those two packs,
		// while the other packs keep their default prices.
		Game.Start(Played + "MySumCoins\t700\nMySumPoints\t7\ngoolStr2\tEUR 9\npointStr5\tEUR 90\n");
		Send("Hide_UIMainMenu", "Show_Store");
		string gold = Game.Run("tap TabGold");
		Assert.Equal(6, Count(gold, "GoldAmount"));
		Assert.Contains("GoldAmount0: 1000\nBuyGold0: [BuyGold0]\nGoldPrice0: $1.99\n", gold);
		Assert.Contains("GoldAmount2: 6000\nBuyGold2: [BuyGold2]\nGoldPrice2: EUR 9\n", gold);
		// Tapping buy changes neither balance; only the host callbacks below add anything.
		Assert.Contains("MyCoins: 700\nMyPoints: 7\n", Game.Run("tap BuyGold3"));

		string points = Game.Run("tap TabPoints");
		Assert.Equal(6, Count(points, "PointsAmount"));
		Assert.DoesNotContain("GoldAmount", points);
		Assert.Contains("PointsAmount1: 26\nBuyPoints1: [BuyPoints1]\nPointsPrice1: $4.99\n", points);
		Assert.Contains("PointsAmount5: 700\nBuyPoints5: [BuyPoints5]\nPointsPrice5: EUR 90\n", points);
		Assert.Contains("MyCoins: 700\nMyPoints: 7\n", Game.Run("tap BuyPoints5"));

		// Only the host's calls pay: a bought points pack, a watched ad.
		BillingManager.instance.onPurcaseSuccess("football_points_2");
		// The pack football_points_2 adds 26 points, the amount shown for pack index 1: 7 + 26 =
		// 33.
		Assert.Contains("MyCoins: 700\nMyPoints: 33\n", Game.Run("frames 1"));
		BillingManager.instance.onPurcaseSuccess("football_gold_1");
		AndroidUnityInteract.PlayUnityAds(MoneyType.Points);
		BillingManager.instance.UnityPlayerdFinished();
		// The gold pack adds 1000 coins, and the finished ad paid in points adds one point: 33
		// becomes 34.
		Assert.Contains("MyCoins: 1700\nMyPoints: 34\n", Game.Run("frames 1"));
		Assert.False(AndroidUnityInteract.IsUnityAdsReady());
		BillingManager.instance.UnityAdsReady();
		Assert.True(AndroidUnityInteract.IsUnityAdsReady());
		// The ready flag is static, and the main menu test expects no ad to be ready, so it is
		// cleared here.
		BillingManager.isUnityAdsReady = false;
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void StoreTutorialShowsOnTheFirstVisitOnly()
	{
		Game.Start();
		string first = Send("Hide_UIMainMenu", "Show_Store");
		Assert.Contains("TutorialLine1: Choose a category.", first);
		Assert.Contains("GoldAmount0", first);
		string second = Game.Run("tap TabPoints");	// the touch moves the tutorial on; the tab stays off
		Assert.Contains("TutorialLine1: Purchase an item.", second);
		Assert.DoesNotContain("PointsAmount0", second);
		// The third tap closes the tutorial and the fourth opens the tab.
		Assert.DoesNotContain("TutorialLine1", Game.Run("tap TabPoints"));
		Assert.Contains("PointsAmount0", Game.Run("tap TabPoints"));

		Send("Hide_Store", "Show_UIMainMenu");
		string again = Send("Hide_UIMainMenu", "Show_Store");
		Assert.Contains("StoreBack", again);
		Assert.DoesNotContain("TutorialLine1", again);
		// The shown flag is saved, so the tutorial is skipped on later starts too.
		Assert.Contains("TutorialStoreHasShown\t1\n", Saved());
	}

	[Fact]
	public void KitsSlideAndPlayLoadsTheMatch()
	{
		Game.Start();
		Send("Hide_UIMainMenu", "Show_ChooseKits");
		Transform left = Host.Find("KitLeft").transform, right = Host.Find("KitRight").transform;
		Assert.Equal(0.3f, left.position.x, 3);
		Assert.Equal(0.5f, right.position.x, 3);
		Game.Run("tap KitsLeft");
		Assert.Equal(0.5f, left.position.x, 3);
		Assert.Equal(0.7f, right.position.x, 3);
		Game.Run("tap KitsRight");
		Assert.Equal(0.3f, left.position.x, 3);
		Assert.Equal(0.5f, right.position.x, 3);
		// The finally block puts back Loading_UI in the static scene target, so later Game.Start
		// calls in the same process load the menu rather than whatever Play left there.
		try
		{
			// The match screen's dump starts with a frame rate that is neither empty nor zero-led,
			// followed by the Exit button, and includes the A button.
			Assert.Matches("FrameRate: [1-9][0-9]*\nExit: \\[Exit\\](.|\n)*btButtonA", Game.Run("tap Play"));
			Assert.NotNull(SoccerPitch.GetInstance());
			Game.Run("tap Exit");
			Assert.True(Host.QuitRequested);
		}
		finally
		{
			GameLoadingControl.loadingWhichScene = LoadGameScene.Loading_UI;
		}
	}

	[Fact]
	public void TvModeMovesAHighlightAndAClicks()
	{
		// The TV-mode flag and the joystick click are statics, so the finally block clears them
		// whatever the outcome.
		Game.Start(Played);
		AndroidUnityInteract.IsTVModeGame = true;
		try
		{
			Send("Hide_UIMainMenu", "Show_UIMainMenu");
			Transform highlight = Host.Find("MainMenuHighlight").transform;
			Assert.Equal(Host.Find("League").transform.position, highlight.position);
			Game.Run("key RightArrow");
			Assert.Equal(Host.Find("WorldCup").transform.position, highlight.position);
			Game.Run("key DownArrow");
			Assert.Equal(Host.Find("Friendly").transform.position, highlight.position);
			// From Friendly, UpArrow goes back to WorldCup; the click then stores the country
			// mode, as the World Cup test expects.
			Game.Run("key UpArrow");
			Assert.DoesNotContain("League", Game.Run("key JoystickButton0"));
			Assert.Equal((int)GameMode.GM_Country, PlayerPrefs.GetInt("CurrentSelectWhichGameMode", -1));
			// A training card, drawn by the list camera: the highlight lies on it as seen on screen.
			Send("Hide_UIMainMenu", "Show_Store");
			Game.Run("key JoystickButton0");
			for (int i = 0; i < 3; i++) Game.Run("key RightArrow");	// past the three tabs
			Vector3 h = Host.Find("StoreHighlight").transform.position;
			// The highlight's position is a fraction of the screen, so it is scaled to pixels
			// before the card's own hit test.
			Assert.True(Host.Find("BuyCard0").GetComponent<MyButton>().IsPosIn(new Vector2(h.x * Screen.width, h.y * Screen.height)));
		}
		finally
		{
			AndroidUnityInteract.IsTVModeGame = false;
			InputJoystickPool.ButtonJoystickAClicked = false;
		}
	}

	// ---- the start ----

	[Fact]
	public void StartReadsCommandsAndPrintsTheDump()
	{
		Host.Reset();
		string prefs = Path.GetTempFileName();
		TextReader stdin = Console.In;
		TextWriter stdout = Console.Out;
		StringWriter output = new StringWriter();
		// The script tests an empty line, an unknown command, a tap on a missing object and a bad
		// argument, then quit; the Escape after quit must never be echoed.
		Console.SetIn(new StringReader("key Escape\n\nfly away\ntap Nowhere\nframes x\nquit\nkey Escape\n"));
		Console.SetOut(output);
		try
		{
			Program.Main(new[] { "prefs=" + prefs });
		}
		finally
		{
			Console.SetIn(stdin);
			Console.SetOut(stdout);
		}
		string text = output.ToString();
		// Text before the first menu dump is skipped; the dump itself begins with the League
		// button.
		Assert.StartsWith("League: [League]\n", text.Substring(text.IndexOf("League")));
		Assert.Contains("> key Escape\nExitBack: [ExitBack]\n", text);
		Assert.Contains("> fly away\nunknown command: fly\n", text);
		Assert.Contains("> tap Nowhere\nno object with a GUITexture named Nowhere\n", text);
		Assert.Contains("> frames x\nbad command: frames x", text);
		Assert.Equal(1, Count(text, "> key Escape"));	// nothing is read after quit
		// The prefs file named in the prefs= argument receives the first-start coins.
		Assert.Contains("MySumCoins\t500\n", File.ReadAllText(prefs));
	}

	// ---- the rules ----

	[Fact]
	public void LineInterCircleMeasuresTheDistanceToTheLine()
	{
		Vector3 a = Vector3.zero, b = new Vector3(10, 0, 0);
		// The line runs along x. With the same last argument, a point 1 off the line counts as a
		// hit and a point 3 off it does not.
		Assert.True(VectorCal.LineInterCircle(a, b, new Vector3(5, 0, 1), 4));
		Assert.False(VectorCal.LineInterCircle(a, b, new Vector3(5, 0, 3), 4));
	}

	[Fact]
	public void TimersEndAfterTheirPeriodOnTheirOwnClock()
	{
		Host.Reset();
		FlexibleRealTimeController real = new FlexibleRealTimeController();
		FlexibleTimeController game = new FlexibleTimeController();
		// At 30 frames a second, 29 frames (0.967 s) are short of one second and 31 frames (1.033
		// s) pass it.
		real.ResetPeriodTime(1);
		game.ResetPeriodTime(1);
		Time.timeScale = 0.5f;
		Host.RunFrames(29);
		Assert.False(real.IsTimeEnd());
		Host.RunFrames(2);
		Assert.True(real.IsTimeEnd());
		// At timeScale 0.5, 31 frames are only about 0.52 s of game time; 62 frames are needed to
		// reach 1.03 s.
		Assert.False(game.IsTimeEnd());	// half a second of game time
		Host.RunFrames(31);
		Assert.True(game.IsTimeEnd());

		// Re-enabling restarts the period from now, so it takes another 31 frames to end.
		real.ReEnableRegulator();
		Assert.False(real.IsTimeEnd());
		Host.RunFrames(31);
		Assert.True(real.IsTimeEnd());
		real.DisableRegulator();
		game.DisableRegulator();
		Host.RunFrames(90);
		Assert.False(real.IsTimeEnd());
		Assert.False(game.IsTimeEnd());
		Time.timeScale = 1;

		// Nine whole frames end on the ninth, however long the game has run.
		Host.RunFrames(700);
		// A period of 0.3 s is nine frames of 1/30 s, and the test checks that it still ends
		// exactly on the ninth frame after 700 frames of running.
		game.ResetPeriodTime(0.3f);
		Host.RunFrames(8);
		Assert.False(game.IsTimeEnd());
		Host.RunFrames(1);
		Assert.True(game.IsTimeEnd());
	}

	[Fact]
	public void GameDataTablesHaveDefaultsAndRoundTrip()
	{
		Host.Reset();
		Host.PlayerPrefsPath = null;
		PlayerPrefs.SetInt("MyClubTeamNumber", 3);
		// The player's team 3 comes first, then the other teams in order, so from index 4 on each
		// entry equals its index.
		Assert.Equal(new[] { 3, 0, 1, 2, 4, 5 }, GameData.Club_Team_Group[..6]);
		Assert.Equal(31, GameData.Club_Team_Group[31]);
		GameData.ReadClubWeIsHomeField();
		Assert.Equal(new[] { false, true, false, true }, GameData.Club_We_Is_Home_Field[..4]);
		GameData.ReadClubModeCurrentRanking();
		Assert.Equal(17, GameData.club_mode_current_ranking[17]);
		Assert.True(GameData.ReadSettingSFX());
		Assert.Equal(GameData.My_Sum_Coins_Default_Value, GameData.ReadMySumCoins());

		PlayerPrefs.SetString("Club_We_Score_My", "0,4,2");
		GameData.ReadClubWeScoreMy();
		// A saved list shorter than the table fills only its own entries; the rest stay 0, and the
		// length stays 32.
		Assert.Equal(new[] { 0, 4, 2, 0 }, GameData.Club_We_Score_My[..4]);
		Assert.Equal(32, GameData.Club_We_Score_My.Length);

		GameData.My_Buyed_Capicity_Card[17] = 3;
		GameData.SaveMyBuyedCapicityCard();
		// Nulling the array before reading back proves that the read rebuilds all 18 entries from
		// the saved text.
		GameData.My_Buyed_Capicity_Card = null;
		GameData.ReadMyBuyedCapicityCard();
		Assert.Equal(3, GameData.My_Buyed_Capicity_Card[17]);
		Assert.Equal(18, GameData.My_Buyed_Capicity_Card.Length);
	}

	[Fact]
	public void ButtonClicksOnlyWhenEnabledAndTouchedInsideFromStartToEnd()
	{
		Host.Reset();
		GameObject go = new GameObject("Button");
		go.transform.position = new Vector3(0.5f, 0.5f, 0);
		go.transform.localScale = new Vector3(0.2f, 0.2f, 1);
		MyButton button = go.AddComponent<MyButton>();
		button.MainGUITexture = go.AddComponent<GUITexture>();
		Vector2 inside = new Vector2(400, 240), outside = new Vector2(100, 100);
		Func<Vector2, Vector2, bool> tap = (from, to) =>
		{
			// The click flag is reset before each attempt, so a stale click from an earlier
			// attempt cannot pass the check.
			button.isClick = false;
			Host.AddTouch(TouchPhase.Began, from, Vector2.zero);
			Host.RunFrames(1);
			Host.AddTouch(TouchPhase.Ended, to, Vector2.zero);
			Host.RunFrames(1);
			return button.isClick;
		};
		Assert.True(tap(inside, inside));
		Assert.False(tap(inside, outside));
		Assert.False(tap(outside, inside));
		button.buttonState = ButtonState.Disable;
		// A disabled button ignores a tap even when it starts and ends inside it.
		Assert.False(tap(inside, inside));
	}
}
