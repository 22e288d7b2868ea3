using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The match scene as the start builds it (FootballScene through the loading scene), driven by the
/// start's commands; then the rules the match rests on.
/// </summary>
public class MatchTests : System.IDisposable
{
	// Statics that outlive a test: put back what the tests set.
	public void Dispose()
	{
		FootballScene.BallStart = new Vector3(0, SoccerBall.Radius, 0);
		FootballScene.BallVelocity = Vector3.zero;
		GameLoadingControl.loadingWhichScene = LoadGameScene.Loading_UI;
		SoccerPitchData.lastTouchTheSoccerTeam = team_color.red;
		Host.ScreenHeight = 480;
		SoccerPitch.enablePlayingBack = false;
		SoccerPitch.isPlayingBack = false;
	}

	/// <summary>The match as the kits screen's Play starts it: the loading scene with Loading_Playing.</summary>
	static SoccerPitch StartMatch()
	{
		FootballScene.BallStart = new Vector3(0, SoccerBall.Radius, 0);
		FootballScene.BallVelocity = Vector3.zero;
		GameLoadingControl.loadingWhichScene = LoadGameScene.Loading_Playing;
		Game.Start();
		GameLoadingControl.loadingWhichScene = LoadGameScene.Loading_UI;
		return SoccerPitch.GetInstance();
	}

	static Player User(SoccerPitch p)
	{
		return p.m_dSoccerPitchData.m_pMyControlPlayer.m_dMyControlePlayerData.controlPlayer;
	}

	static string UserState(SoccerPitch p)
	{
		return p.m_dSoccerPitchData.m_pMyControlPlayer.GetFSM().GetCurrentState().GetType().Name;
	}

	static string Phase(Player body)
	{
		State<CenterBack> s = ((CenterBack)body.m_player).GetFSM().GetCurrentState();
		return s == null ? null : s.GetType().Name;
	}

	/// <summary>The ball sent off the given team's player with the start's ball command, then a second.</summary>
	static string Send(team_color lastTouch, string ball)
	{
		SoccerPitchData.lastTouchTheSoccerTeam = lastTouch;
		Game.Run("ball " + ball);
		return Game.Run("frames 30");
	}

	static void Near(Vector3 expected, Vector3 actual, float tolerance)
	{
		Assert.True((expected - actual).magnitude < tolerance, "expected " + expected + ", got " + actual);
	}

	static void Labels(string dump, bool attack)
	{
		Assert.Equal(attack, dump.Contains("nameShoot: Shoot") && dump.Contains("namePass: Pass"));
		Assert.Equal(!attack, dump.Contains("nameSlide: Slide") && dump.Contains("nameSwitch: Switch"));
	}

	// ---- the user ----

	[Fact]
	public void StickMovesTheUserItsWayReleaseStopsHimLabelsFollowControl()
	{
		SoccerPitch p = StartMatch();
		Labels(Host.Dump(), true);
		Vector3 start = User(p).Pos();
		// Stick up and right, held 31 frames (Moved + 30 Stationary) at 6 m/s.
		Game.Run("drag 100 100 200 200 30");
		Vector3 moved = User(p).Pos() - start;
		float run = 31 * 6f / 30f / Mathf.Sqrt(2);
		Near(new Vector3(-run, 0, run), moved, 0.3f);
		Vector3 released = User(p).Pos();
		Game.Run("frames 30");
		Assert.Equal(released, User(p).Pos());

		// Over the touch line off a blue player: red's throw-in, red has the ball.
		Labels(Send(team_color.blue, "30 0.11 0 20 0 0"), false);
	}

	[Fact]
	public void BlueCornerTakenWithAThenHeadedByTheReceiver()
	{
		SoccerPitch p = StartMatch();
		// Through red0 (at z = 10) and over red's goal line wide of the post.
		Send(team_color.blue, "-15 0.11 5 0 0 25");
		Game.Run("frames 40");
		Assert.Equal("GameCornerServe", UserState(p));
		Assert.Equal("blue0", User(p).name);
		Near(GameRegion.cornerServeBallPosRightTop, SoccerBall.Pos(), 0.01f);

		// A (well inside the 7 s): fade, run-up and kick within the tap's two seconds.
		Game.Run("tap btButtonA");
		Assert.NotEqual(Vector3.zero, p.Ball().GetVelocity());
		Assert.Equal(team_color.blue, SoccerPitchData.lastTouchTheSoccerTeam);
		MyPlayerBase receiver = p.GetBlueTeam().m_dSoccerTeamData.m_pReceiver;
		Assert.NotNull(receiver);

		Game.Run("frames 200");
		Assert.Same(receiver.m_dMyPlayerBaseData.m_pPlayer, User(p));
		Assert.Equal(new List<bool> { true }, SaveDataRelativeToBody.boolData);
	}

	// ---- the referee ----

	[Fact]
	public void TouchLine_ThrowInForTheTeamThatDidNotTouchLast_TakenByAnAIPlayer()
	{
		SoccerPitch p = StartMatch();
		Send(team_color.blue, "30 0.11 -5 20 0 0");
		SoccerTeam red = p.GetRedTeam();
		Assert.True(p.m_bOutOfPlay);
		Assert.Same(red, p.m_dSoccerPitchData.m_pServeTeam);
		Assert.Same(p.redPlayers[3].m_player, red.m_dSoccerTeamData.m_pServer);
		Near(new Vector3(34, SoccerBall.Radius, -5), SoccerBall.Pos(), 0.01f);
		Assert.Equal(Vector3.zero, p.Ball().GetVelocity());
		Assert.Equal("GameEdgeReserve", Phase(p.redPlayers[0]));
		Assert.True(FootballAudioControl.GetInstance().Whistle_Shoot.isPlaying);
		Assert.Equal("RunWithoutBall", UserState(p));

		// The taker runs to the ball, passes, and play resumes.
		Game.Run("frames 200");
		Assert.False(p.m_bOutOfPlay);
		Assert.Null(p.m_dSoccerPitchData.m_pServeTeam);
		Assert.Equal(team_color.red, SoccerPitchData.lastTouchTheSoccerTeam);
		Assert.NotEqual(Vector3.zero, p.Ball().GetVelocity());

		// Off red near the user (blue0): blue's throw-in, taken by the nearest AI player, not the user.
		string dump = Send(team_color.red, "-30 0.11 -10 -20 0 0");
		Assert.Same(p.GetBlueTeam(), p.m_dSoccerPitchData.m_pServeTeam);
		Assert.Same(p.bluePlayers[1].m_player, p.GetBlueTeam().m_dSoccerTeamData.m_pServer);
		Assert.Equal("RunWithoutBall", UserState(p));
		Labels(dump, true);
	}

	[Fact]
	public void GoalLine_GoalKickWhenTheAttackersTouchedLast_CornerWhenTheDefenders()
	{
		SoccerPitch p = StartMatch();
		// Blue attacks z > 0: over red's line off blue is red's goal kick from the goal area.
		Send(team_color.blue, "20 0.11 40 0 0 20");
		Assert.Same(p.GetRedTeam(), p.m_dSoccerPitchData.m_pServeTeam);
		Near(new Vector3(0, SoccerBall.Radius, 47), SoccerBall.Pos(), 0.01f);
		Assert.Equal("GameGoalReserve", Phase(p.redPlayers[0]));
		Assert.Equal("RunWithoutBall", UserState(p));
		Game.Run("frames 300");
		Assert.False(p.m_bOutOfPlay);
		// The pass's receiver runs to receive it; the ball reaching him while he runs stops him.
		Player receiver = p.GetRedTeam().m_dSoccerTeamData.m_pReceiver.m_dMyPlayerBaseData.m_pPlayer;
		Assert.Equal("GameGoalRunToReceiveBall", Phase(receiver));
		receiver.SetCurrentRunMode(run_mode.Seek, receiver.Pos() + new Vector3(10, 0, 0));
		Host.RunFrames(5);
		p.Ball().SetPosition(receiver.Pos());
		Host.RunFrames(1);
		Vector3 stopped = receiver.Pos();
		Host.RunFrames(30);
		Assert.Equal(stopped, receiver.Pos());

		// Over blue's own line off blue: red's corner; the user waits until red's taker kicks.
		Send(team_color.blue, "20 0.11 -40 0 0 -20");
		Assert.Same(p.GetRedTeam(), p.m_dSoccerPitchData.m_pServeTeam);
		Near(GameRegion.cornerServeBallPosLeftDown, SoccerBall.Pos(), 0.01f);
		// Frame by frame: the wait ends in the frame of the kick, and not before.
		for (int i = 0; i < 600 && UserState(p) == "GameCornerWaitingKickOff"; i++)
		{
			Assert.Equal(Vector3.zero, p.Ball().GetVelocity());
			Host.RunFrames(1);
		}
		Assert.Equal("RunWithoutBall", UserState(p));
		Assert.False(p.m_bOutOfPlay);
		Assert.NotEqual(Vector3.zero, p.Ball().GetVelocity());
	}

	[Fact]
	public void GoalMouth_BetweenThePostsUnderTheBarIsAKickOff_OverTheBarAGoalKick()
	{
		SoccerPitch p = StartMatch();
		Send(team_color.blue, "0 1 45 0 0 20");
		Assert.Equal("GameMiddleReserve", Phase(p.redPlayers[0]));

		p = StartMatch();
		Send(team_color.blue, "0 4 45 0 0 20");
		Assert.Same(p.GetRedTeam(), p.m_dSoccerPitchData.m_pServeTeam);
	}

	[Fact]
	public void Goal_TheConcedingTeamKicksOffFromTheCentre_ThenPlayGoesOn()
	{
		SoccerPitch p = StartMatch();
		Send(team_color.blue, "0 1 45 0 0 20");
		Assert.Same(p.GetRedTeam(), p.m_dSoccerPitchData.m_pServeTeam);
		Near(new Vector3(0, SoccerBall.Radius, 0), SoccerBall.Pos(), 0.01f);
		Assert.Equal("OppoentKickOut", Phase(p.bluePlayers[1]));
		Assert.True(FootballAudioControl.GetInstance().Whistle_Shoot.isPlaying);
		Game.Run("frames 120");
		Assert.False(p.m_bOutOfPlay);
		Assert.Equal(team_color.red, SoccerPitchData.lastTouchTheSoccerTeam);
		Assert.NotEqual(Vector3.zero, p.Ball().GetVelocity());
		Send(team_color.red, "30 0.11 -5 20 0 0");
		Assert.Same(p.GetBlueTeam(), p.m_dSoccerPitchData.m_pServeTeam);
	}

	// ---- the rules under them ----

	class Rec<T> : State<T>
	{
		public static List<string> log = new List<string>();
		public static StateMachine<T> fsm;
		public string name;
		public bool handles;

		string Current()
		{
			return ((Rec<T>)fsm.GetCurrentState()).name;
		}

		public override void Enter(T owner) { log.Add(name + ".enter, current " + Current()); }
		public override void Execute(T owner) { log.Add(name + ".execute " + owner); }
		public override void Exit(T owner) { log.Add(name + ".exit, current " + Current()); }
		public override bool OnMessage(T owner, Telegram telegram) { log.Add(name + "." + telegram.msg + " " + owner); return handles; }
	}

	[Fact]
	public void StateMachine_ChangeStateExitsThenEnters_UpdateGlobalFirst_MessagesCurrentThenGlobal()
	{
		StateMachine<string> fsm = Rec<string>.fsm = new StateMachine<string>("me");
		List<string> log = Rec<string>.log;
		Rec<string> a = new Rec<string> { name = "a" }, b = new Rec<string> { name = "b", handles = true };
		Rec<string> g = new Rec<string> { name = "g", handles = true };
		fsm.ChangeState(a);
		fsm.ChangeState(b);
		Assert.Equal(new[] { "a.enter, current a", "a.exit, current a", "b.enter, current b" }, log);

		log.Clear();
		fsm.SetGlobalState(g);
		fsm.Update();
		Assert.True(fsm.HandleMessage(new Telegram(1, 2, MessageType.Msg_ClickedA)));
		fsm.SetCurrentState(a);
		Assert.True(fsm.HandleMessage(new Telegram(1, 2, MessageType.Msg_ClickedB)));
		fsm.SetGlobalState(null);
		Assert.False(fsm.HandleMessage(new Telegram(1, 2, MessageType.Msg_HasShoot)));
		Assert.Equal(new[] { "g.execute me", "b.execute me", "b.Msg_ClickedA me", "a.Msg_ClickedB me", "g.Msg_ClickedB me",
			"a.Msg_HasShoot me" }, log);
	}

	class Ear : BaseGameEntity
	{
		public List<Telegram> got = new List<Telegram>();
		public override bool HandleMessage(Telegram telegram) { got.Add(telegram); return true; }
	}

	[Fact]
	public void MessageDispatcher_DeliversToTheReceiversID_AllPlayersReachesEveryPlayer()
	{
		Ear a = new Ear(), b = new Ear();
		MessageDispatcher.GetInstance().DispatchMsg(a.ID(), b.ID(), MessageType.Msg_HasKickedOff);
		MessageDispatcher.GetInstance().DispatchMsg(a.ID(), -1, MessageType.Msg_HasKickedOff);
		Assert.Empty(a.got);
		Telegram t = Assert.Single(b.got);
		Assert.Equal(new[] { a.ID(), b.ID() }, new[] { t.sender, t.receiver });
		Assert.Equal(MessageType.Msg_HasKickedOff, t.msg);

		SoccerPitch p = StartMatch();
		Rec<CenterBack>.log.Clear();
		Rec<CenterBack> rec = new Rec<CenterBack> { handles = true, name = "rec" };
		List<string> expected = new List<string>();
		foreach (Player body in new List<Player>(p.redPlayers) { p.bluePlayers[0], p.bluePlayers[1], p.bluePlayers[2], p.bluePlayers[3] })
		{
			((CenterBack)body.m_player).GetFSM().SetCurrentState(rec);
			expected.Add("rec.Msg_HasShoot " + body.m_player);
		}
		MessageDispatcher.GetInstance().DispatchMsg(MessageSendTarget.Mst_AllPlayers, a.ID(), MessageType.Msg_HasShoot);
		Rec<CenterBack>.log.Sort();
		expected.Sort();
		Assert.Equal(expected, Rec<CenterBack>.log);
		Assert.Empty(a.got);
	}

	[Fact]
	public void Ball_FlightPredictionsAgreeWithItsOwnMotion()
	{
		SoccerPitch p = StartMatch();
		SoccerBall ball = p.Ball();
		ball.SetPosition(new Vector3(0, SoccerBall.Radius, -30));
		ball.SetVelocity(new Vector3(3, 9, 6));
		Vector3 future = ball.GetBallFuturePosition(1);
		Vector3 up = Vector3.zero, down = Vector3.zero, pos = Vector3.zero;
		float tUp = 0, tDown = 0, t = 0;
		Assert.True(ball.getBallFlyingPosition(1.8f, true, ref up, ref tUp));
		Assert.True(ball.getBallFlyingPosition(1.8f, false, ref down, ref tDown));
		Assert.False(ball.getBallFlyingPosition(5f, false, ref pos, ref t));
		Assert.True(tUp < tDown);

		Host.RunFrames(30);
		Near(future, ball.GetPosition(), 0.001f);
		// Past the rising point the arc still comes down where and when it said.
		Assert.False(ball.getBallFlyingPosition(1.8f, true, ref pos, ref t));
		Assert.True(ball.getBallFlyingPosition(1.8f, false, ref pos, ref t));
		Near(down, pos, 0.001f);
		Assert.Equal(tDown - 1, t, 3);
	}

	[Fact]
	public void Ball_FuturePositionAgreesWithItsMotionAcrossBouncesAndRoll()
	{
		SoccerPitch p = StartMatch();
		SoccerBall ball = p.Ball();
		ball.SetPosition(new Vector3(0, SoccerBall.Radius, -30));
		ball.SetVelocity(new Vector3(3, 9, 6));
		Vector3 future = ball.GetBallFuturePosition(6);
		Host.RunFrames(180);
		Near(future, ball.GetPosition(), 0.05f);
	}

	[Fact]
	public void Team_CornerServeSpeedLandsOnTheTarget_ReceiverIsTheTeammateNearestTheDirection()
	{
		SoccerPitch p = StartMatch();
		SoccerTeam blue = p.GetBlueTeam();
		Vector3 from = new Vector3(0, SoccerBall.Radius, -20), to = new Vector3(0, 1.2f, -8);
		p.Ball().SetPosition(from);
		p.Ball().SetVelocity(blue.GetSpeedToReceiverWhenCornerServe(from, to, p.bluePlayers[0].m_player));
		Host.RunFrames(30);
		Near(to, SoccerBall.Pos(), 0.01f);
		// A pass to where the ball already is still has a flight time.
		Vector3 still = blue.GetSpeedToReceiverWhenCornerServe(from, from, p.bluePlayers[0].m_player);
		Assert.False(float.IsNaN(still.x) || float.IsNaN(still.y) || float.IsInfinity(still.y));

		Vector3 corner = GameRegion.cornerServeBallPosRightTop;
		p.Ball().SetPosition(corner);
		Vector3 dir = new Vector3(1, 0.5f, -0.3f);
		Vector3 flat = new Vector3(1, 0, -0.3f).normalized * 20;
		// The taker stands on the direction itself and is left out; blue2 is 10 degrees off it.
		p.bluePlayers[0].SetPosition(corner + flat);
		p.bluePlayers[1].SetPosition(corner + Quaternion.Euler(0, 30, 0) * flat);
		p.bluePlayers[2].SetPosition(corner + Quaternion.Euler(0, -10, 0) * flat * 0.5f);
		p.bluePlayers[3].SetPosition(corner + Quaternion.Euler(0, 45, 0) * flat);
		Assert.Same(p.bluePlayers[2].m_player, blue.GetReceiverWhenControlledCornerServe(p.bluePlayers[0].m_player, dir));
	}

	[Fact]
	public void Replay_TheStartSavesTheMatchAsJsonAndPlaysItFromItsFirstFrame_NotTheLiveTouches()
	{
		// At 720 px high the match records; a drag and a headed corner.
		Host.ScreenHeight = 720;
		SoccerPitch p = StartMatch();
		Game.Run("drag 100 100 200 200 30");
		Send(team_color.blue, "-15 0.11 5 0 0 25");
		Game.Run("frames 40");
		Game.Run("tap btButtonA");
		Game.Run("frames 200");
		Vector3 recordedUser = User(p).Pos(), recordedBall = SoccerBall.Pos();
		int frames = Test.testInputLitJson.Count;
		Assert.Equal(new List<bool> { true }, SaveDataRelativeToBody.boolData);

		Game.Run("replay");
		Assert.StartsWith("[{\"hasTouched\":", PlayerPrefs.GetString("JsonInputTxtName"));
		p = SoccerPitch.GetInstance();
		// The live stick goes the other way; the recorded one is played, nothing is recorded.
		Game.Run("drag 200 200 100 100 30");
		Game.Run("frames " + (frames - 60 - 93));
		Assert.Equal(frames, Test.currentInputListIndex);
		Assert.Equal(frames, Test.testInputLitJson.Count);
		Assert.Equal(recordedUser, User(p).Pos());
		Assert.Equal(recordedBall, SoccerBall.Pos());
		Assert.Equal(1, SaveDataRelativeToBody.currentBoolIndex);
	}

	/// <summary>The stick is the touch that began in the left half, wherever it goes.</summary>
	[Fact]
	public void Stick_ReleasedPastTheScreenMiddle_StopsTheUser()
	{
		SoccerPitch p = StartMatch();
		Host.AddTouch(TouchPhase.Began, new Vector2(300, 240), Vector2.zero);
		Host.RunFrames(1);
		for (int i = 0; i < 10; i++)
		{
			Host.AddTouch(TouchPhase.Moved, new Vector2(380, 240), new Vector2(8, 0));
			Host.RunFrames(1);
		}
		Host.AddTouch(TouchPhase.Moved, new Vector2(450, 240), new Vector2(70, 0));
		Host.RunFrames(1);
		Host.AddTouch(TouchPhase.Ended, new Vector2(450, 240), Vector2.zero);
		Host.RunFrames(1);
		Vector3 released = User(p).Pos();
		Host.RunFrames(30);
		Assert.Equal(released, User(p).Pos());
	}
}
