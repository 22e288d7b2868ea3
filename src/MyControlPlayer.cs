using UnityEngine;
using MyControlPlayerStates;

public class MyControlPlayerData
{
	// The body the user controls now, and the ball.
	public Player controlPlayer;
	public SoccerBall ball;
	
	public FlexibleTimeController commonTimeRegulator;
	public FlexibleTimeController commonUpdateTimeRegulator;
	
	// Corner serve.
	public bool isServer;
	public bool isLeft;
	public bool clickedAorB;
	public goalReserveState currentServeState;
	public Vector3 standPos;
	public Vector3 ballTempPos;
	public Vector3 ballOffset;
	public Vector3 endPos;
	public Vector3 hitDir;
	public Vector3 speed;
	public MyPlayerBase receiver;
	
	// Receiving the corner with the head.
	public CatchBallCommonStates currentCatchBallCommonStates;
	public WitchSide useWitchSide;
	public float desAngle;
	public animation_type aniType;
	public float animationReachTime;
	public float animationAfterTime;
	public Vector3 AniOffset;
	public Transform HeadPoint;
	public bool CanReachHighest;
	public Vector3 ballReachPos;
	public float ballReachTime;
	public Vector3 runToDesination;
	
	// Limits of the last lunge toward the ball.
	public float MaxXZoffset = 1.0f;
	public float MinYoffset = -0.5f;
	public float MaxYoffset = 0.8f;
}

/// <summary>
/// The user: drives whichever body it controls through its own state machine. While a body is
/// controlled, its AI is not updated.
/// </summary>
public class MyControlPlayer : BaseGameEntity
{
	public MyControlPlayerData m_dMyControlePlayerData = new MyControlPlayerData();
	private StateMachine<MyControlPlayer> m_pStateMachine;
	
	public MyControlPlayer(SoccerBall ball)
	{
		m_dMyControlePlayerData.ball = ball;
		m_pStateMachine = new StateMachine<MyControlPlayer>(this);
	}
	
	public StateMachine<MyControlPlayer> GetFSM()
	{
		return m_pStateMachine;
	}
	
	public void SetControlPlayer(Player player, State<MyControlPlayer> state)
	{
		m_dMyControlePlayerData.controlPlayer = player;
		m_pStateMachine.ChangeState(state);
	}
	
	public override bool HandleMessage(Telegram telegram)
	{
		if(m_pStateMachine.HandleMessage(telegram))
		{
			return true;
		}
		if(telegram.msg == MessageType.Msg_ReturnCommonState)
		{
			m_pStateMachine.ChangeState(RunWithoutBall.GetInstance());
			return true;
		}
		return false;
	}
}

namespace MyControlPlayerStates
{
	/// <summary>
	/// Open play: the controlled body runs with the joystick and stands when it is let go.
	/// </summary>
	internal class RunWithoutBall : State<MyControlPlayer>
	{
		static RunWithoutBall instance;
		
		private RunWithoutBall() { }
		public static RunWithoutBall GetInstance()
		{
			if (instance == null)
			{
				instance = new RunWithoutBall();
			}
			return instance;
		}
		
		public override void Enter(MyControlPlayer player)
		{
			player.m_dMyControlePlayerData.controlPlayer.SetCurrentRunMode(run_mode.RockControl, Vector3.zero);
		}
		
		public override void Execute(MyControlPlayer player)
		{
			if (PlayerData.rockPara.isRocking)
			{
				player.m_dMyControlePlayerData.controlPlayer.RotateToTheRotation();
			}
		}
		
		public override void Exit(MyControlPlayer player)
		{
		}
		
		public override bool OnMessage(MyControlPlayer player, Telegram telegram)
		{
			switch (telegram.msg)
			{
				case MessageType.Msg_FirstTouchRock:
					player.m_dMyControlePlayerData.controlPlayer.SetCurrentRunMode(run_mode.RockControl, Vector3.zero);
					return true;
				case MessageType.Msg_EndTouchRock:
					player.m_dMyControlePlayerData.controlPlayer.SetCurrentRunMode(run_mode.Idle, Vector3.zero);
					return true;
				default:
					return false;
			}
		}
	}
}
