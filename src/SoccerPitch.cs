using UnityEngine;
using System.Collections.Generic;
using MyControlPlayerStates;

public class SoccerPitchData
{
	public static int Max_Frame_Skip = 1;
	public static team_color lastTouchTheSoccerTeam;
	
	public InputEntity inputEntity;
	public SoccerTeam m_pRedTeam;
	public SoccerTeam m_pBlueTeam;
	public SoccerTeam m_pServeTeam;
	public SoccerTeam m_pControlTeam;
	public MyControlPlayer m_pMyControlPlayer;
	public SoccerPitchEntity pitchEntity;
}

/// <summary>
/// The match: holds the teams, the ball and the user, and runs one frame of them in order: the
/// controls, the input, the user's state machine, every AI player not controlled, the referee.
/// </summary>
public partial class SoccerPitch : MonoBehaviour
{
	// Set by SystemStartSetUp.
	public static bool enablePlayingBack;
	public static bool ShowBackNumber;
	public static bool UseRigidbody;
	public static bool ShowShadow;
	public static bool usingSingerSurface;
	public static float FollowBallCameraFieldOfView = 38;
	
	public static bool isPlayingBack;
	
	private static SoccerPitch instance;
	
	public SoccerPitchData m_dSoccerPitchData = new SoccerPitchData();
	
	// Set by the scene: the bodies of each team, the one the user starts with, the ball.
	public Player[] redPlayers;
	public Player[] bluePlayers;
	public Player userPlayer;
	public SoccerBall ball;
	
	private Vector2 m_vRockStartPos;
	
	public static SoccerPitch GetInstance()
	{
		return instance;
	}
	
	void Awake()
	{
		instance = this;
		// A match records afresh; a replay reads the recorded header results from their start.
		if(!isPlayingBack)
		{
			Test.testInputLitJson.Clear();
			Test.testBallLitJson.Clear();
			SaveDataRelativeToBody.boolData.Clear();
		}
		SaveDataRelativeToBody.currentBoolIndex = 0;
		PlayerData.rockPara = new RockPara();
		m_dSoccerPitchData.inputEntity = new InputEntity();
		m_dSoccerPitchData.m_pRedTeam = new SoccerTeam(this, team_color.red, team_region.right, redPlayers);
		m_dSoccerPitchData.m_pBlueTeam = new SoccerTeam(this, team_color.blue, team_region.left, bluePlayers);
		m_dSoccerPitchData.m_pMyControlPlayer = new MyControlPlayer(ball);
		m_dSoccerPitchData.pitchEntity = new SoccerPitchEntity(this);
		SetControlTeam(team_color.blue, userPlayer.m_player);
		m_dSoccerPitchData.m_pMyControlPlayer.SetControlPlayer(userPlayer, RunWithoutBall.GetInstance());
		// The controls are made here so that they start with the scene.
		MonoInstance<UI_DoubleTouch_Creator>.instance.Show();
	}
	
	void Start()
	{
		FootballAudioControl.GetInstance().PlaySound(AudioType.Acclaim_Audience);
	}
	
	void Update()
	{
		MonoInstance<UI_DoubleTouch_Creator>.instance.MyUpdate();
		if(isPlayingBack)
		{
			Test.GetInstance().GetInputPoolSaveData().ResumeInputPool();
			Test.GetInstance().GetBallPos(ball);
		}
		else
		{
			m_dSoccerPitchData.inputEntity.MyUpdate();
		}
		if(enablePlayingBack && !isPlayingBack)
		{
			Test.testInputLitJson.Add(new InputSaveDataJson());
			Test.testBallLitJson.Add(new BallPos(ball.GetPosition(), ball.GetVelocity()));
		}
		HandleInput();
		
		MyControlPlayer controlPlayer = m_dSoccerPitchData.m_pMyControlPlayer;
		controlPlayer.GetFSM().Update();
		foreach(CenterBack player in AllPlayers())
		{
			if(player != controlPlayer.m_dMyControlePlayerData.controlPlayer.m_player)
			{
				player.GetFSM().Update();
			}
		}
		Referee();
	}
	
	/// <summary>
	/// InputPool to the joystick graphics, PlayerData.rockPara and messages to the user.
	/// </summary>
	private void HandleInput()
	{
		UI_DoubleTouch_Creator controls = MonoInstance<UI_DoubleTouch_Creator>.instance;
		int user = m_dSoccerPitchData.m_pMyControlPlayer.ID();
		if(InputPool.isFirstTouchTheRock)
		{
			m_vRockStartPos = InputPool.relativityPositionFirstTouchTheRock;
			controls.SetRockStartPosition(m_vRockStartPos);
			PlayerData.rockPara.isRocking = true;
			PlayerData.rockPara.direction = Vector2.zero;
			MessageDispatcher.GetInstance().DispatchMsg(user, user, MessageType.Msg_FirstTouchRock);
		}
		if(InputPool.isMoveTouchTheRock && PlayerData.rockPara.isRocking)
		{
			// In units of the screen width on both axes, as the joystick's radius is.
			Vector2 distance = InputPool.relativityPositionMoveTouchTheRock - m_vRockStartPos;
			distance.y /= GlobalDefine.widthHeightRadio;
			controls.SetRockPosition(InputPool.relativityPositionMoveTouchTheRock, distance, distance.sqrMagnitude > GlobalDefine.rockButtonRadioWidthSqr);
			PlayerData.rockPara.direction = distance.normalized;
		}
		if(InputPool.isEndTouchTheRock)
		{
			controls.InitRockPosition();
			PlayerData.rockPara.isRocking = false;
			MessageDispatcher.GetInstance().DispatchMsg(user, user, MessageType.Msg_EndTouchRock);
		}
		if(InputPool.isButtonAClicked)
		{
			MessageDispatcher.GetInstance().DispatchMsg(user, user, MessageType.Msg_ClickedA);
		}
		if(InputPool.isButtonBClicked)
		{
			MessageDispatcher.GetInstance().DispatchMsg(user, user, MessageType.Msg_ClickedB);
		}
		InputPool.Clear();
	}
	
	/// <summary>
	/// Every player of both teams, red first.
	/// </summary>
	public IEnumerable<CenterBack> AllPlayers()
	{
		foreach(SoccerTeam team in new SoccerTeam[] { m_dSoccerPitchData.m_pRedTeam, m_dSoccerPitchData.m_pBlueTeam })
		{
			foreach(CenterBack player in team.m_dSoccerTeamData.m_pPlayers)
			{
				yield return player;
			}
		}
	}
	
	public SoccerTeam GetBlueTeam()
	{
		return m_dSoccerPitchData.m_pBlueTeam;
	}
	
	public SoccerTeam GetRedTeam()
	{
		return m_dSoccerPitchData.m_pRedTeam;
	}
	
	public SoccerBall Ball()
	{
		return ball;
	}
	
	/// <summary>
	/// Gives the ball to that team, with player as its controlling player.
	/// </summary>
	public void SetControlTeam(team_color color, MyPlayerBase player)
	{
		m_dSoccerPitchData.m_pControlTeam = color == team_color.red ? m_dSoccerPitchData.m_pRedTeam : m_dSoccerPitchData.m_pBlueTeam;
		m_dSoccerPitchData.m_pControlTeam.SetControllingPlayer(player);
	}
}
