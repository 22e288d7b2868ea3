using UnityEngine;

/// <summary>
/// The "football" scene and the match controls prefab, built as code the way the scene would be:
/// a pitch with a red and a blue team of CenterBacks (the user controls blue0), the ball, the
/// camera, the fade, the audio, the match controls and the loading overlay.
/// </summary>
public static class FootballScene
{
	public const int PlayersPerTeam = 4;
	
	// The ball's start for the next build of the scene.
	public static Vector3 BallStart = new Vector3(0, SoccerBall.Radius, 0);
	public static Vector3 BallVelocity = Vector3.zero;
	
	public static void Register()
	{
		Host.RegisterScene("football", Build);
		Host.RegisterPrefab("UIPrefab/UI_DoubleTouch", BuildDoubleTouch);
	}
	
	/// <summary>
	/// Sets the ball's start, and moves the ball of the running match there at once.
	/// </summary>
	public static void SetBall(Vector3 pos, Vector3 vel)
	{
		BallStart = pos;
		BallVelocity = vel;
		if (SoccerPitch.GetInstance() != null)
		{
			SoccerPitch.GetInstance().Ball().SetPosition(pos);
			SoccerPitch.GetInstance().Ball().SetVelocity(vel);
		}
	}
	
	static void Build()
	{
		Scenes.LoadingOverlay();
		// The controls' creator comes first: the pitch shows the controls in its Awake.
		new GameObject("UI_DoubleTouch_Creator").AddComponent<UI_DoubleTouch_Creator>();
		
		GameObject go = new GameObject("SoccerPitch");
		SoccerPitch pitch = go.AddComponent<SoccerPitch>();
		go.AddComponent<Test>();
		
		go = new GameObject("SoccerBall");
		go.transform.position = BallStart;
		pitch.ball = go.AddComponent<SoccerBall>();
		go.AddComponent<Rigidbody>().velocity = BallVelocity;
		go.AddComponent<SphereCollider>().radius = SoccerBall.Radius;
		
		pitch.redPlayers = new Player[PlayersPerTeam];
		pitch.bluePlayers = new Player[PlayersPerTeam];
		for (int i = 0; i < PlayersPerTeam; i++)
		{
			float x = -15f + 10f * i;
			pitch.bluePlayers[i] = MakePlayer("blue" + i, new Vector3(x, 0, -10f), x);
			pitch.redPlayers[i] = MakePlayer("red" + i, new Vector3(x, 0, 10f), x + 2.5f);
		}
		pitch.userPlayer = pitch.bluePlayers[0];
		
		go = new GameObject("MainCamera");
		Camera cam = go.AddComponent<Camera>();
		go.AddComponent<MainCamera>();
		
		GoalCorners corners = new GameObject("GoalCorners").AddComponent<GoalCorners>();
		corners.renderCam = cam;
		corners.transLeftTop = Point(corners.transform, "LeftTop", new Vector3(-3.66f, 2.44f, 52.5f));
		corners.transLeftDown = Point(corners.transform, "LeftDown", new Vector3(-3.66f, 0, 52.5f));
		corners.transRightTop = Point(corners.transform, "RightTop", new Vector3(3.66f, 2.44f, 52.5f));
		corners.transRightDown = Point(corners.transform, "RightDown", new Vector3(3.66f, 0, 52.5f));
		
		go = new GameObject("BlackBackground");
		BlackBackground black = go.AddComponent<BlackBackground>();
		black.blackBackground = Texture(go.transform, "blackBackground", new Vector3(0.5f, 0.5f, 5), 0);
		black.blackBackground.transform.localScale = new Vector3(1, 1, 1);
		black.blackBackground.guiTexture.color = new Color(0, 0, 0, 0);
		black.blackBackground.active = false;
		
		go = new GameObject("FootballAudioControl");
		FootballAudioControl audio = go.AddComponent<FootballAudioControl>();
		foreach (System.Reflection.FieldInfo f in typeof(FootballAudioControl).GetFields())
		{
			if (f.FieldType == typeof(AudioSource))
			{
				f.SetValue(audio, go.AddComponent<AudioSource>());
			}
		}
		
		new GameObject("GamePlayingUIControl").AddComponent<GamePlayingUIControl>();
		new GameObject("FrameRate").AddComponent<CalculateFrameRadio>();
		UI_GameOver_Test over = new GameObject("UI_GameOver_Test").AddComponent<UI_GameOver_Test>();
		over.bt_Exit = Scenes.Button(over.transform, "Exit", 0.94f, 0.92f, 0.1f, 0.1f);
	}
	
	static Player MakePlayer(string name, Vector3 pos, float x)
	{
		GameObject go = new GameObject(name);
		go.transform.position = pos;
		Player player = go.AddComponent<Player>();
		player.attackLeftPos = new Vector3(x, 0, -38f);
		player.attackRightPos = new Vector3(x, 0, 38f);
		player.defendLeftPos = new Vector3(x, 0, -45f);
		player.defendRightPos = new Vector3(x, 0, 45f);
		SphereCollider body = go.AddComponent<SphereCollider>();
		body.radius = 0.9f;
		body.center = new Vector3(0, 0.9f, 0);
		go.AddComponent<PlayerCollider>().Myself = player;
		// The head meets the ball above the body's axis, whichever way it faces.
		player.headLeftPoint = Point(go.transform, "headLeftPoint", AnimationPara.TouQiuLeftBallOffset);
		player.headRightPoint = Point(go.transform, "headRightPoint", AnimationPara.TouQiuRightBallOffset);
		player.animationCtrl.charactorHolder = Point(go.transform, "charactorHolder", Vector3.zero).gameObject;
		player.animationCtrl.charactorHolder.AddComponent<Animation>();
		return player;
	}
	
	static Transform Point(Transform parent, string name, Vector3 local)
	{
		Transform t = new GameObject(name).transform;
		t.parent = parent;
		t.localPosition = local;
		return t;
	}
	
	/// <summary>
	/// A GUITexture placed by its lower left corner, size pixels square (or sized by its scale when 0).
	/// </summary>
	static GameObject Texture(Transform parent, string name, Vector3 pos, int size)
	{
		GameObject go = Point(parent, name, pos).gameObject;
		go.transform.localScale = Vector3.zero;
		GUITexture tex = go.AddComponent<GUITexture>();
		tex.texture = new Texture2D(size, size);
		tex.texture.name = name;
		tex.pixelInset = new Rect(0, 0, size, size);
		return go;
	}
	
	static GameObject Label(Transform parent, string name, string text)
	{
		GameObject go = Point(parent, name, Vector3.zero).gameObject;
		go.AddComponent<GUIText>().text = text;
		return go;
	}
	
	/// <summary>
	/// The match controls: joystick (rockBack, rockButton) on the left, A (Shoot / Slide) and B
	/// (Pass / Switch) on the right.
	/// </summary>
	static GameObject BuildDoubleTouch()
	{
		GameObject root = new GameObject("UI_DoubleTouch");
		UI_DoubleTouch ui = root.AddComponent<UI_DoubleTouch>();
		ui.rockBack = Texture(root.transform, "rockBack", new Vector3(0, 0, 1), 160);
		ui.rockBackScale = ui.rockBack.AddComponent<GUITextureScaleQuare>();
		ui.rockButton = Texture(root.transform, "rockButton", new Vector3(0, 0, 2), 64);
		ui.rockButtonScale = ui.rockButton.AddComponent<GUITextureScaleQuare>();
		
		GameObject a = Texture(root.transform, "btButtonA", new Vector3(0.9f, 0.2f, 1), 0);
		a.transform.localScale = new Vector3(0.12f, 0.2f, 1);
		ui.btButtonA = a.AddComponent<MyButtonForCalTime>();
		ui.btButtonA.MainGUITexture = a.guiTexture;
		GameObject b = Texture(root.transform, "btButtonB", new Vector3(0.75f, 0.12f, 1), 0);
		b.transform.localScale = new Vector3(0.12f, 0.2f, 1);
		ui.btButtonB = b.AddComponent<MyButtonLogicUpdate>();
		ui.btButtonB.MainGUITexture = b.guiTexture;
		
		ui.nameShoot = Label(a.transform, "nameShoot", "Shoot");
		ui.nameSlide = Label(a.transform, "nameSlide", "Slide");
		ui.namePass = Label(b.transform, "namePass", "Pass");
		ui.nameSwitch = Label(b.transform, "nameSwitch", "Switch");
		ui.objectIJC = Point(root.transform, "objectIJC", Vector3.zero).gameObject;
		return root;
	}
}
