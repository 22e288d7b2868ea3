/*
 * Hands every builder to the host under a scene name or a Resources path, and registers the club
 * flag textures and the football scene as well. The host runs a scene builder on LoadScene and a
 * prefab builder each time the game instantiates that prefab, so each call must make a fresh
 * object tree. Obj places a child, Tex gives it a GUITexture sized by its localScale, and Button
 * and Ijc build on Tex, so every screen is made from the same few pieces. The one state kept
 * between calls is the training card counter. RegisterAll must run before the first LoadScene, as
 * Program does, because the host looks scene names up in a dictionary and an unregistered name
 * throws.
 */
using UnityEngine;

/// <summary>
/// The scenes and prefabs of the game, built as code the way Unity would load them: each builder
/// makes the GameObjects, adds the components of src/ and fills their fields. Positions are
/// viewport units (of the screen, or of the list camera for list items); buttons do not overlap.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Registering a prefab path again replaces its builder and drops any copy the host has already
	/// loaded, so the next load runs the new builder.
	/// </summary>
	public static void RegisterAll()
	{
		Host.RegisterScene("GameLoading", BuildGameLoading);
		Host.RegisterScene("UIScene", BuildUIScene);
		Host.RegisterPrefab("UIPrefab/UI_MainMenu", BuildMainMenu);
		Host.RegisterPrefab("UIPrefab/UI_Fixture", BuildFixture);
		Host.RegisterPrefab("UIPrefab/UI_FixtureItem", BuildFixtureItem);
		Host.RegisterPrefab("UIPrefab/UI_Standing", BuildStanding);
		Host.RegisterPrefab("UIPrefab/UI_StandingItem", BuildStandingItem);
		Host.RegisterPrefab("UIPrefab/UI_Store", BuildStore);
		Host.RegisterPrefab("UIPrefab/UI_Store_PlayerTrainingItem", BuildTrainingItem);
		Host.RegisterPrefab("UIPrefab/UI_ChooseKits", BuildChooseKits);
		Host.RegisterPrefab("UIPrefab/UI_Club_HintsShouldTraning", BuildClubHints);
		// Each flag texture is named by the part of its path after the last slash, which is the
		// name the text dump prints for a flag.
		foreach (string club in ResourcesName.ClubFlagString)
		{
			Host.RegisterTexture(ResourcesName.ClubFlagDir + club);
		}
		FootballScene.Register();
	}

	// ---- helpers ----

	static GameObject Obj(Transform parent, string name, float x, float y)
	{
		// With a null parent the object stays at the root, and its local position is also its
		// world position.
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			// The object is parented before it is placed, so the position given is taken relative
			// to the parent.
			go.transform.parent = parent;
		}
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>A GUITexture w x h in viewport units centred on (x, y); its texture is named as the object.</summary>
	static GUITexture Tex(Transform parent, string name, float x, float y, float w, float h)
	{
		// The stub GUITexture takes the x and y of the position as the viewport point of the
		// rect's centre. For example, League is 0.3 x 0.14 at (0.3, 0.62). On an 800 x 480 screen
		// its rect starts at (120, 264) and is 240 x 67.2 pixels, so Program taps it at (240,
		// 297.6).
		GUITexture t = Obj(parent, name, x, y).AddComponent<GUITexture>();
		t.transform.localScale = new Vector3(w, h, 1);
		// The dump prints a GUITexture by its texture's name, so naming the texture after the
		// object makes each screen readable as text.
		t.texture = Blank(name);
		return t;
	}

	static Texture2D Blank(string name)
	{
		Texture2D t = new Texture2D(64, 64);
		t.name = name;
		return t;
	}

	static GUIText Text(Transform parent, string name, float x, float y, string text)
	{
		GUIText t = Obj(parent, name, x, y).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	public static MyButton Button(Transform parent, string name, float x, float y, float w, float h)
	{
		GUITexture t = Tex(parent, name, x, y, w, h);
		// Program.Centre finds a button by its object name through Host.Find. That search returns
		// the newest active match, so button names are kept distinct within a screen.
		MyButton b = t.gameObject.AddComponent<MyButton>();
		b.MainGUITexture = t;
		return b;
	}

	static T Ijc<T>(Transform parent, string name, params MyButton[] buttons) where T : UI_InputJoystickController
	{
		// The highlight gets its own 0.2 x 0.1 texture at the origin. The buttons are stored in
		// the order given, and a call that passes none stores an empty array, not null.
		T c = Tex(parent, name, 0, 0, 0.2f, 0.1f).gameObject.AddComponent<T>();
		c.buttons = buttons;
		return c;
	}

	static AnimationClip Clip(float length)
	{
		AnimationClip c = new AnimationClip();
		// A length set here replaces the 1 s the stub gives a clip that is created on demand.
		c.length = length;
		return c;
	}

	// ---- scenes ----

	/// <summary>A UI_Manage with the full-screen fade overlay (every scene has one).</summary>
	public static UI_Manage LoadingOverlay()
	{
		UI_Manage manage = new GameObject("UI_Manage").AddComponent<UI_Manage>();
		UI_GameLoading loading = Obj(manage.transform, "UI_GameLoading", 0, 0).AddComponent<UI_GameLoading>();
		// A 1 x 1 scale centred at (0.5, 0.5) covers the whole viewport.
		loading.LoadingBackground = Tex(loading.transform, "LoadingBackground", 0.5f, 0.5f, 1, 1);
		Animation anim = loading.LoadingBackground.gameObject.AddComponent<Animation>();
		anim.AddClip(Clip(0.5f), "UI_TextureAppear");
		anim.AddClip(Clip(0.5f), "UI_TextureDisappear");
		// The overlay's UI_Manage is also the one BuildUIScene goes on to fill, so it is returned
		// to the caller.
		manage.uiGameLoading = loading;
		return manage;
	}

	static void BuildGameLoading()
	{
		// The service objects are made before the loading control, and all of them are woken
		// together when this builder returns.
		new GameObject("AndroidUnityInteract").AddComponent<AndroidUnityInteract>();
		new GameObject("BillingManager").AddComponent<BillingManager>();
		new GameObject("SystemStartSetUp").AddComponent<SystemStartSetUp>();
		GameLoadingControl control = new GameObject("GameLoadingControl").AddComponent<GameLoadingControl>();
		control.LoadingRenderCamera = new GameObject("LoadingCamera").AddComponent<Camera>();
		control.LoadingSpiraling = Obj(null, "LoadingSpiraling", 0, 0);
		control.LoadingSpiraling.transform.position = new Vector3(0, 0, 5);
		LoadingOverlay();
	}

	static void BuildUIScene()
	{
		Camera cam = new GameObject("CameraLayer2").AddComponent<Camera>();
		// This one camera is tagged and then handed to both the standings creator and the store
		// creator as their render camera.
		cam.tag = "CameraLayer2";
		UI_Manage m = LoadingOverlay();
		Transform t = m.transform;
		// The manager is told which screen to show first; the main menu prefab is only built when
		// that screen is created.
		m.firstShowUI = UI_Manage_Message.UMM_Show_UIMainMenu;
		m.uiMainMenuCreator = Obj(t, "UI_MainMenu_Creator", 0, 0).AddComponent<UI_MainMenu_Creator>();
		m.uiFixtureCreator = Obj(t, "UI_Fixture_Creator", 0, 0).AddComponent<UI_Fixture_Creator>();
		m.uiStandingCreator = Obj(t, "UI_Standing_Creator", 0, 0).AddComponent<UI_Standing_Creator>();
		m.uiStandingCreator.renderCamera = cam;
		m.uiStoreCreator = Obj(t, "UI_Store_Creator", 0, 0).AddComponent<UI_Store_Creator>();
		m.uiStoreCreator.creator = new UICreator();
		m.uiStoreCreator.renderCameraLayer2 = cam;
		m.uiClubHintsShouldTraningCreator = Obj(t, "UI_Club_HintsShouldTraning_Creator", 0, 0).AddComponent<UI_Club_HintsShouldTraning_Creator>();
		m.uiChooseKitsCreator = Obj(t, "UI_ChooseKits_Creator", 0, 0).AddComponent<UI_ChooseKits_Creator>();

		// The money bar: coins and points with their add buttons, top right.
		UI_GameMoneyShow money = Obj(t, "UI_GameMoneyShow", 0, 0).AddComponent<UI_GameMoneyShow>();
		// The two amounts sit at x 0.64 and 0.84, each followed by its add button 0.1 to the
		// right.
		money.textMoney = Text(money.transform, "MyCoins", 0.64f, 0.95f, "");
		money.textPoint = Text(money.transform, "MyPoints", 0.84f, 0.95f, "");
		money.bt_MoneyAdd = Button(money.transform, "AddCoins", 0.74f, 0.95f, 0.05f, 0.07f);
		money.bt_PointAdd = Button(money.transform, "AddPoints", 0.94f, 0.95f, 0.05f, 0.07f);
		// These two fields point at the same GameObjects as the add buttons, not at separate
		// objects.
		money.AddCoins = money.bt_MoneyAdd.gameObject;
		money.AddPoints = money.bt_PointAdd.gameObject;
		m.uiGameMoneyShow = money;

		// The exit dialog, in its two layouts (with and without the small exit ad).
		UI_ExitTheGame exit = Obj(t, "UI_ExitTheGame", 0, 0).AddComponent<UI_ExitTheGame>();
		// The two layouts sit under separate parents, so one of them can be switched on or off as
		// a whole.
		Transform ad = Obj(exit.transform, "ShowingSmallExit", 0, 0).transform;
		exit.ShowingSmallExit = ad.gameObject;
		exit.ShowingSmallExitGUI = new GUITexture[] { Tex(ad, "ExitAdBack", 0.5f, 0.5f, 0.6f, 0.6f) };
		exit.btMoreGame_Showing = Button(ad, "ExitAdMoreGame", 0.5f, 0.35f, 0.15f, 0.1f);
		exit.btYes_Showing = Button(ad, "ExitAdYes", 0.3f, 0.35f, 0.15f, 0.1f);
		exit.btNo_Showing = Button(ad, "ExitAdNo", 0.7f, 0.35f, 0.15f, 0.1f);
		Transform plain = Obj(exit.transform, "NotShowingSmallExit", 0, 0).transform;
		exit.NotShowingSmallExit = plain.gameObject;
		exit.NotShowingSmallExitGUI = new GUITexture[] { Tex(plain, "ExitBack", 0.5f, 0.5f, 0.6f, 0.4f) };
		exit.btMoreGame_NotShowing = Button(plain, "ExitMoreGame", 0.5f, 0.4f, 0.15f, 0.1f);
		exit.btYes_NotShowing = Button(plain, "ExitYes", 0.3f, 0.4f, 0.15f, 0.1f);
		exit.btNo_NotShowing = Button(plain, "ExitNo", 0.7f, 0.4f, 0.15f, 0.1f);
		// The dialog is switched off before the builder returns. The host wakes only the pending
		// components of active objects, so the dialog's Awake waits until the game activates it.
		// Until then Host.Find skips its buttons and the dump leaves them out.
		exit.gameObject.SetActiveRecursively(false);
		m.ui_ExitTheGame = exit;

		// The tutorial overlay: four dark pieces round the clear area, four lines, the pointers.
		UI_Tutorial tutorial = Obj(t, "UI_Tutorial", 0, 0).AddComponent<UI_Tutorial>();
		Transform tt = tutorial.transform;
		tutorial.guiBack = new GUITexture[4];
		for (int i = 0; i < 4; i++)
		{
			// The four backs start at zero scale, so each rect is 0 x 0 pixels and covers nothing
			// until it is given a size.
			tutorial.guiBack[i] = Tex(tt, "TutorialBack" + i, 0, 0, 0, 0);
		}
		tutorial.objectText = Obj(tt, "TutorialText", 0, 0);
		tutorial.textLines = new GUIText[4];
		for (int i = 0; i < 4; i++)
		{
			tutorial.textLines[i] = Text(tutorial.objectText.transform, "TutorialLine" + (i + 1), 0, -0.06f * i, "");
		}
		tutorial.guiFinger = Tex(tt, "Finger", 0, 0, 0.06f, 0.1f);
		tutorial.guiCircle = Tex(tt, "Circle", 0, 0, 0.1f, 0.15f);
		tutorial.guiBlueFrame = Tex(tt, "BlueFrame", 0, 0, 0, 0);
		tutorial.guiArrowCurve = Tex(tt, "ArrowCurve", 0, 0, 0.08f, 0.1f);
		tutorial.guiArrowStraight = Tex(tt, "ArrowStraight", 0, 0, 0.08f, 0.1f);
		// It is switched off for the same reason as the exit dialog, and its Awake is held back in
		// the same way.
		tutorial.gameObject.SetActiveRecursively(false);
		m.uiTutorial = tutorial;
	}

	// ---- screens ----

	static GameObject BuildMainMenu()
	{
		GameObject root = new GameObject("UI_MainMenu");
		UI_MainMenu ui = root.AddComponent<UI_MainMenu>();
		Transform bt = Obj(root.transform, "Buttons", 0, 0).transform;
		ui.bt_League = Button(bt, "League", 0.3f, 0.62f, 0.3f, 0.14f);
		ui.bt_WorldCup = Button(bt, "WorldCup", 0.7f, 0.62f, 0.3f, 0.14f);
		ui.bt_Friendiy = Button(bt, "Friendly", 0.3f, 0.42f, 0.3f, 0.14f);
		ui.bt_Options = Button(bt, "Options", 0.7f, 0.42f, 0.3f, 0.14f);
		ui.bt_MoreGames = Button(bt, "MoreGames", 0.5f, 0.22f, 0.2f, 0.1f);
		// The dot is a child of the MoreGames button, so it is placed relative to that button.
		ui.objectMoreGamePoint = Tex(ui.bt_MoreGames.transform, "MoreGamePoint", 0.09f, 0.04f, 0.02f, 0.03f).gameObject;
		// This plain texture has the same centre and size as the MoreGames button but carries no
		// MyButton.
		Tex(Obj(root.transform, "Textures", 0, 0).transform, "GUI_MoreGame", 0.5f, 0.22f, 0.2f, 0.1f);
		ui.objectUnitAds = Obj(root.transform, "ButtonMovie", 0, 0);
		// The FreeCoins button and MovieBack share one rect; only the first of the two is a
		// button.
		ui.bt_Rate = Button(ui.objectUnitAds.transform, "FreeCoins", 0.9f, 0.22f, 0.12f, 0.12f);
		ui.MovieBack = Tex(ui.objectUnitAds.transform, "MovieBack", 0.9f, 0.22f, 0.12f, 0.12f);
		ui.MovieGold = Tex(ui.objectUnitAds.transform, "MovieGold", 0.9f, 0.3f, 0.06f, 0.04f);
		// Each array holds two looks, index 0 named Ready and index 1 named NotReady.
		ui.MovieBackTextures = new Texture[] { Blank("MovieBackReady"), Blank("MovieBackNotReady") };
		ui.MovieGoldTextures = new Texture[] { Blank("MovieGoldReady"), Blank("MovieGoldNotReady") };
		ui.LimitedBuyObjects = Obj(root.transform, "LimitedTimeBuy", 0, 0);
		ui.bt_LimitedBuy = Button(ui.LimitedBuyObjects.transform, "LimitedBuy", 0.1f, 0.22f, 0.12f, 0.12f);
		// Five buttons are passed to the highlight; MoreGames and FreeCoins are not among them.
		ui.uiMainMenuIJC = Ijc<UI_MainMenu_InputJoystickController>(root.transform, "MainMenuHighlight",
			ui.bt_League, ui.bt_WorldCup, ui.bt_Friendiy, ui.bt_Options, ui.bt_LimitedBuy);
		return root;
	}

	static GameObject BuildFixture()
	{
		GameObject root = new GameObject("UI_Fixture");
		UI_Fixture ui = root.AddComponent<UI_Fixture>();
		Text(root.transform, "FixturesTitle", 0.5f, 0.94f, "Fixtures");
		ui.uiFixtureList = Obj(root.transform, "FixtureList", 0, 0).AddComponent<UI_FixtureItemList>();
		ui.bt_Back = Button(root.transform, "FixturesBack", 0.08f, 0.06f, 0.12f, 0.09f);
		// The fixtures highlight knows only the Back button.
		ui.uiFixtureIJC = Ijc<UI_Fixture_IJC>(root.transform, "FixturesHighlight", ui.bt_Back);
		return root;
	}

	// A fixture card of the list camera's 4 x 2 visible grid: round, the two clubs, flags, score.
	static GameObject BuildFixtureItem()
	{
		GameObject root = new GameObject("FixtureItem");
		UI_FixtureItem item = root.AddComponent<UI_FixtureItem>();
		Transform t = root.transform;
		// In list camera units the card is 0.24 wide centred on 0.125, so it spans 0.005 to 0.245.
		// Four such cards fit in a row of 0.25 steps.
		item.mainChildTexture = Tex(t, "FixtureBack", 0.125f, 0.72f, 0.24f, 0.4f);
		item.objectBackGround = item.mainChildTexture.gameObject;
		item.guiRoundNumber = Text(t, "Round", 0.125f, 0.88f, "");
		item.guiTextName1 = Text(t, "Home", 0.06f, 0.8f, "");
		item.guiTextName2 = Text(t, "Away", 0.19f, 0.8f, "");
		// The home column is at x 0.06 and the away column at 0.19; each shows its name, flag and
		// score from top to bottom.
		item.guiTeamFlag1 = Tex(t, "HomeFlag", 0.06f, 0.7f, 0.05f, 0.08f);
		item.guiTeamFlag2 = Tex(t, "AwayFlag", 0.19f, 0.7f, 0.05f, 0.08f);
		item.guiTextScore1 = Text(t, "HomeScore", 0.06f, 0.6f, "");
		item.guiTextScore2 = Text(t, "AwayScore", 0.19f, 0.6f, "");
		return root;
	}

	static GameObject BuildStanding()
	{
		GameObject root = new GameObject("UI_Standing");
		UI_Standing ui = root.AddComponent<UI_Standing>();
		Text(root.transform, "StandingTitle", 0.5f, 0.94f, "Standings");
		// The header is fixed text on the screen, not part of any row.
		Text(root.transform, "StandingHeader", 0.5f, 0.83f, "#  Club  W  D  L  GD  Pts");
		ui.uiStandingItemList = Obj(root.transform, "StandingList", 0, 0).AddComponent<UI_StandingItemList>();
		// Unlike the other screens, the standings get no highlight controller.
		ui.bt_Back = Button(root.transform, "StandingBack", 0.08f, 0.06f, 0.12f, 0.09f);
		return root;
	}

	// A table row: rank, change arrow, flag, club, W D L GD Pts, zebra and own-team backs.
	static GameObject BuildStandingItem()
	{
		GameObject root = new GameObject("StandingItem");
		UI_StandingItem item = root.AddComponent<UI_StandingItem>();
		Transform t = root.transform;
		float y = 0.9f;
		// The plain back and the own-team back share one full-width rect at y 0.9.
		item.objectBackground = Tex(t, "RowBack", 0.5f, y, 1, 0.17f).gameObject;
		item.objectMyTeamBack = Tex(t, "MyTeamBack", 0.5f, y, 1, 0.17f).gameObject;
		item.textRanking = Text(t, "Rank", 0.04f, y, "");
		// The up and down arrows share one spot.
		item.objectUp = Tex(t, "ArrowUp", 0.09f, y, 0.02f, 0.06f).gameObject;
		item.objectDown = Tex(t, "ArrowDown", 0.09f, y, 0.02f, 0.06f).gameObject;
		item.textRankingLittle = Text(t, "RankChange", 0.12f, y, "");
		item.guiTeamFlag = Tex(t, "Flag", 0.18f, y, 0.05f, 0.12f);
		item.textTeamName = Text(t, "Club", 0.3f, y, "");
		item.textW = Text(t, "W", 0.55f, y, "");
		item.textD = Text(t, "D", 0.62f, y, "");
		item.textL = Text(t, "L", 0.69f, y, "");
		item.textGD = Text(t, "GD", 0.78f, y, "");
		item.textPoints = Text(t, "Pts", 0.9f, y, "");
		return root;
	}

	static GameObject BuildStore()
	{
		GameObject root = new GameObject("UI_Store");
		UI_Store ui = root.AddComponent<UI_Store>();
		Transform t = root.transform;
		ui.bt_Back = Button(t, "StoreBack", 0.08f, 0.06f, 0.12f, 0.09f);
		// The tabs are 0.17 wide at x 0.11, 0.29 and 0.47, which leaves gaps of 0.01 between them.
		// Each tab's pair of looks is written straight into the store's field.
		ui.bt_Training = Tab(t, "TabTraining", 0.11f, out ui.guiTraining);
		ui.bt_Gold = Tab(t, "TabGold", 0.29f, out ui.guiGold);
		ui.bt_Points = Tab(t, "TabPoints", 0.47f, out ui.guiPoints);

		ui.uiStoreTrainingList = Obj(t, "TrainingList", 0, 0).AddComponent<UI_Store_TrainingList>();
		// Index 0 of this array is the coin icon and index 1 the point icon.
		ui.uiStoreTrainingList.CapacityTypeTexture = new Texture[] { Blank("Coin"), Blank("Point") };
		string[] skills = { "Pace", "Shooting", "Passing", "Defending", "Physical", "GK" };
		ui.uiStoreTrainingList.CapacityBackground = new Texture[6];
		// The six skill backgrounds are made in the order of the skills array, and each takes its
		// skill's name.
		for (int i = 0; i < 6; i++)
		{
			ui.uiStoreTrainingList.CapacityBackground[i] = Blank(skills[i]);
		}
		// Packs takes only UI_Store_Gold or a type derived from it, so this call also needs
		// UI_Store_Points to derive from UI_Store_Gold.
		ui.uiStoreGold = Packs<UI_Store_Gold>(t, "Gold");
		ui.uiStorePoints = Packs<UI_Store_Points>(t, "Points");
		// No buttons are passed, so the store highlight gets an empty array.
		ui.uiStoreIJC = Ijc<UI_Store_IJC>(t, "StoreHighlight");
		return root;
	}

	// A store tab: its button, and the selected [0] / unselected [1] looks over it.
	static MyButton Tab(Transform parent, string name, float x, out GUITexture[] looks)
	{
		MyButton b = Button(parent, name, x, 0.856f, 0.17f, 0.065f);
		looks = new GUITexture[] { Tex(b.transform, name + "Selected", 0, 0, 0.17f, 0.065f), Tex(b.transform, name + "NotSelected", 0, 0, 0.17f, 0.065f) };
		return b;
	}

	// Six packs in a 3 x 2 grid: amount above, buy button, price below.
	static T Packs<T>(Transform parent, string name) where T : UI_Store_Gold
	{
		// The pack holder sits at the origin, so the grid positions below are viewport points.
		T tab = Obj(parent, name + "Packs", 0, 0).AddComponent<T>();
		tab.bt_Buy = new MyButton[6];
		tab.textAmount = new GUIText[6];
		tab.textPrice = new GUIText[6];
		for (int i = 0; i < 6; i++)
		{
			// i runs over three columns and two rows. For i = 4, x = 0.2 + 0.3 * 1 = 0.5 and y =
			// 0.64 - 0.3 * 1 = 0.34, so the amount is at 0.42 and the price at 0.26.
			float x = 0.2f + 0.3f * (i % 3), y = 0.64f - 0.3f * (i / 3);
			tab.textAmount[i] = Text(tab.transform, name + "Amount" + i, x, y + 0.08f, "");
			tab.bt_Buy[i] = Button(tab.transform, "Buy" + name + i, x, y, 0.2f, 0.07f);
			tab.textPrice[i] = Text(tab.transform, name + "Price" + i, x, y - 0.08f, "");
		}
		return tab;
	}

	// The store list makes its 18 cards in order, so the n-th one made is card n % 18.
	static int trainingItems;

	// A training card of the list camera's 2-column grid: skill, +N, cost with coin/point icon, buy.
	static GameObject BuildTrainingItem()
	{
		// The counter is static, so it is never reset, not even by Host.Reset. The 20th card built
		// finds the counter at 19 and becomes card 1 again. When the store opens a second time its
		// card names repeat, and Host.Find returns the newest card.
		int n = trainingItems++ % 18;
		GameObject root = new GameObject("TrainingCard" + n);
		UI_Store_TrainingItem item = root.AddComponent<UI_Store_TrainingItem>();
		Transform t = root.transform;
		// The card is 0.46 wide centred on 0.24, so it spans 0.01 to 0.47, about half the list
		// viewport, which gives the two columns.
		item.capacityBackground = Tex(t, "CardBack" + n, 0.24f, 0, 0.46f, 0.18f);
		item.guiTextCapacityName = Text(t, "CardSkill" + n, 0.08f, 0.04f, "");
		item.guiTextCapacityADD = Text(t, "CardAdd" + n, 0.08f, -0.04f, "");
		item.guiTextCost = Text(t, "CardCost" + n, 0.26f, 0, "");
		item.capacityType = Tex(t, "CardCurrency" + n, 0.32f, 0, 0.03f, 0.06f);
		item.bt_Buy = Button(t, "BuyCard" + n, 0.41f, 0, 0.1f, 0.12f);
		return root;
	}

	static GameObject BuildChooseKits()
	{
		GameObject root = new GameObject("UI_ChooseKits");
		UI_ChooseKits ui = root.AddComponent<UI_ChooseKits>();
		Transform t = root.transform;
		Text(t, "KitsTitle", 0.5f, 0.94f, "Choose Kits");
		UI_ChooseKitsChangeClothes clothes = Obj(t, "Kits", 0, 0).AddComponent<UI_ChooseKitsChangeClothes>();
		// The minimum and middle x positions match where KitLeft (0.3) and KitRight (0.5) are
		// placed below.
		clothes.MinXPos = 0.3f;
		clothes.MiddleXPos = 0.5f;
		clothes.MaxXPos = 0.7f;
		clothes.MoveSpeed = 0.02f;
		clothes.ZLayerMin = 1;
		clothes.ZLayerMax = 2;
		// Sized in pixels: the centre look (right kit) is larger than the side look (left kit).
		clothes.LeftClothes = Tex(clothes.transform, "KitLeft", 0.3f, 0.55f, 0, 0);
		// With a zero scale, the inset alone gives the rect. On an 800 x 480 screen KitLeft starts
		// at (240 - 50, 264 - 60) = (190, 204) and is 100 x 120 pixels, centred on its point.
		clothes.LeftClothes.pixelInset = new Rect(-50, -60, 100, 120);
		clothes.RightClothes = Tex(clothes.transform, "KitRight", 0.5f, 0.55f, 0, 0);
		clothes.RightClothes.pixelInset = new Rect(-80, -100, 160, 200);
		ui.uiChooseKitsChangeClothes = clothes;
		ui.bt_Left = Button(t, "KitsLeft", 0.08f, 0.55f, 0.08f, 0.14f);
		ui.bt_Right = Button(t, "KitsRight", 0.92f, 0.55f, 0.08f, 0.14f);
		ui.bt_Back = Button(t, "KitsBack", 0.08f, 0.06f, 0.12f, 0.09f);
		ui.bt_Play = Button(t, "Play", 0.88f, 0.08f, 0.16f, 0.11f);
		return root;
	}

	static GameObject BuildClubHints()
	{
		GameObject root = new GameObject("UI_Club_HintsShouldTraning");
		UI_Club_HintsShouldTraning ui = root.AddComponent<UI_Club_HintsShouldTraning>();
		Transform t = root.transform;
		Tex(t, "HintsBack", 0.5f, 0.5f, 0.7f, 0.5f);
		// The back spans x 0.15 to 0.85 and y 0.25 to 0.75, so Cancel at (0.8, 0.7) sits inside
		// its top right corner.
		ui.bt_Cancel = Button(t, "HintsCancel", 0.8f, 0.7f, 0.08f, 0.1f);
		ui.bt_Store = Button(t, "HintsStore", 0.35f, 0.38f, 0.2f, 0.1f);
		ui.bt_Transfer = Button(t, "HintsTransfer", 0.65f, 0.38f, 0.2f, 0.1f);
		ui.uiClubHintsShouldTrainingIJC = Ijc<UI_ClubHintsShouldTraining_IJC>(t, "HintsHighlight", ui.bt_Cancel, ui.bt_Store, ui.bt_Transfer);
		return root;
	}
}
