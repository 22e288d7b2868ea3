using UnityEngine;
using MyControlPlayerStates;

/// <summary>
/// The referee: a ball that leaves the pitch is out of play until the restart's taker kicks it.
/// Over a touch line it is a throw-in for the team that did not touch it last; over a goal line a
/// corner if the defending team touched it last, else a goal kick. Between the posts under the bar
/// it is a goal: the team that conceded kicks off from the centre spot (no score is kept).
/// </summary>
public partial class SoccerPitch
{
	// The goal mouth at each end: the posts at x = +-3.66, the bar at 2.44.
	static float GoalHalfWidth = 3.66f;
	static float GoalHeight = 2.44f;
	
	// True from the ball leaving the pitch until the taker's Msg_HasKickedOff.
	public bool m_bOutOfPlay;
	private Vector3 m_vBallLastPos;
	
	void Referee()
	{
		Vector3 ballPos = ball.GetPosition();
		Vector3 lastPos = m_vBallLastPos;
		m_vBallLastPos = ballPos;
		bool overGoalLine = ballPos.z < GameRegion.pitchLeftBottom.z || ballPos.z > GameRegion.pitchRightTop.z;
		if(m_bOutOfPlay || (!overGoalLine && ballPos.x >= GameRegion.pitchLeftBottom.x && ballPos.x <= GameRegion.pitchRightTop.x))
		{
			return;
		}
		m_bOutOfPlay = true;
		SoccerBallData.m_vOutPos = ballPos;
		float lineZ = ballPos.z < 0 ? GameRegion.pitchLeftBottom.z : GameRegion.pitchRightTop.z;
		bool goal = overGoalLine && VectorCal.LineIntersection3D(new Vector3(-GoalHalfWidth, 0, lineZ), new Vector3(GoalHalfWidth, GoalHeight, lineZ), ballPos, lastPos);
		
		SoccerTeam lastTouch = SoccerPitchData.lastTouchTheSoccerTeam == team_color.red ? GetRedTeam() : GetBlueTeam();
		SoccerTeam other = lastTouch == GetRedTeam() ? GetBlueTeam() : GetRedTeam();
		// The left region defends z < 0.
		SoccerTeam defending = (lineZ < 0) == (GetRedTeam().m_dSoccerTeamData.m_pTeamRegion == team_region.left) ? GetRedTeam() : GetBlueTeam();
		SoccerTeam serveTeam = other;
		State<CenterBack> phase;
		Vector3 spot;
		CameraState cornerCamera = CameraState.follow_ball;
		if(goal)
		{
			// The scorers wait in OppoentKickOut.
			serveTeam = defending;
			phase = CenterBackStates.GameMiddleReserve.GetInstance();
			spot = new Vector3(0, SoccerBall.Radius, 0);
		}
		else if(!overGoalLine)
		{
			phase = CenterBackStates.GameEdgeReserve.GetInstance();
			spot = new Vector3(ballPos.x < 0 ? GameRegion.pitchLeftBottom.x : GameRegion.pitchRightTop.x, SoccerBall.Radius, ballPos.z);
		}
		else if(lastTouch == defending)
		{
			// "Top" is x < 0, "Right" is z > 0.
			phase = CenterBackStates.GameCornerReserve.GetInstance();
			if(ballPos.x < 0)
			{
				spot = lineZ > 0 ? GameRegion.cornerServeBallPosRightTop : GameRegion.cornerServeBallPosLeftTop;
				cornerCamera = lineZ > 0 ? CameraState.corner_serve_right_top : CameraState.corner_serve_left_top;
			}
			else
			{
				spot = lineZ > 0 ? GameRegion.cornerServeBallPosRightDown : GameRegion.cornerServeBallPosLeftDown;
				cornerCamera = lineZ > 0 ? CameraState.corner_serve_right_down : CameraState.corner_serve_left_down;
			}
		}
		else
		{
			// From the front edge of the goal area.
			serveTeam = defending;
			phase = CenterBackStates.GameGoalReserve.GetInstance();
			spot = new Vector3(0, SoccerBall.Radius, lineZ - Mathf.Sign(lineZ) * 5.5f);
		}
		
		// The user takes his own team's corner; every other restart is taken by an AI player.
		MyControlPlayer user = m_dSoccerPitchData.m_pMyControlPlayer;
		MyPlayerBase userPlayer = user.m_dMyControlePlayerData.controlPlayer.m_player;
		bool userCorner = phase == CenterBackStates.GameCornerReserve.GetInstance() && serveTeam == userPlayer.Team();
		MyPlayerBase taker = userCorner ? userPlayer : GetNearestAIPlayer(serveTeam, spot, null);
		m_dSoccerPitchData.m_pServeTeam = serveTeam;
		serveTeam.m_dSoccerTeamData.m_pServer = taker;
		ball.SetPosition(spot);
		SetControlTeam(serveTeam.Color(), taker);
		FootballAudioControl.GetInstance().PlaySound(AudioType.Whistle_Shoot);
		foreach(CenterBack player in AllPlayers())
		{
			if(player != userPlayer)
			{
				player.GetFSM().ChangeState(goal && player.Team() != serveTeam ? CenterBackStates.OppoentKickOut.GetInstance() : phase);
			}
		}
		if(phase == CenterBackStates.GameCornerReserve.GetInstance())
		{
			MainCamera.GetInstance().SetCurrentState(cornerCamera);
			if(userCorner)
			{
				user.GetFSM().ChangeState(GameCornerServe.GetInstance());
			}
			else
			{
				user.GetFSM().ChangeState(GameCornerWaitingKickOff.GetInstance());
			}
		}
	}
	
	/// <summary>
	/// The player of that team nearest to pos, leaving out except and the body the user controls.
	/// </summary>
	public CenterBack GetNearestAIPlayer(SoccerTeam team, Vector3 pos, MyPlayerBase except)
	{
		CenterBack nearest = null;
		foreach(CenterBack player in team.m_dSoccerTeamData.m_pPlayers)
		{
			if(player != except && player.m_dMyPlayerBaseData.m_pPlayer != m_dSoccerPitchData.m_pMyControlPlayer.m_dMyControlePlayerData.controlPlayer
				&& (nearest == null || (player.Pos() - pos).sqrMagnitude < (nearest.Pos() - pos).sqrMagnitude))
			{
				nearest = player;
			}
		}
		return nearest;
	}
}

/// <summary>
/// The pitch as a receiver of messages: the taker's Msg_HasKickedOff puts the ball back in play
/// and is passed on to the user.
/// </summary>
public class SoccerPitchEntity : BaseGameEntity
{
	private SoccerPitch m_pPitch;
	
	public SoccerPitchEntity(SoccerPitch pitch)
	{
		m_pPitch = pitch;
	}
	
	public override bool HandleMessage(Telegram telegram)
	{
		if(telegram.msg != MessageType.Msg_HasKickedOff)
		{
			return false;
		}
		// Nobody serves any more, so the taker stands like the others from now on.
		m_pPitch.m_bOutOfPlay = false;
		m_pPitch.m_dSoccerPitchData.m_pServeTeam = null;
		MainCamera.GetInstance().SetCurrentState(CameraState.follow_ball);
		MessageDispatcher.GetInstance().DispatchMsg(telegram.sender, m_pPitch.m_dSoccerPitchData.m_pMyControlPlayer.ID(), MessageType.Msg_HasKickedOff);
		return true;
	}
}
