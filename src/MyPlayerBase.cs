/*
 * Holds the logic side of each player, linked both ways to its Player body in the constructor,
 * together with its team. CenterBack runs a phase state machine and keeps a stand spot copied from
 * one of the body's four scene spots. Each message goes first to the phase machine, then to the
 * optional sub-machine, and only then is a corner-receive message handled by switching phase.
 */
using UnityEngine;

public class PlayerCustom
{
	public WitchSide CornerFoot;
}

public class MyPlayerBaseData
{
	/// <summary>
	/// Optional; HandleMessage checks it for null before passing a message to it.
	/// </summary>
	public StateMachine<MyPlayerBase> m_pSubMathchine;
	public Player m_pPlayer;
	public PlayerCustom m_pPlayerCustom = new PlayerCustom();
	public Vector3 standPos;
	public FlexibleTimeController commonTimeRegulator;
}

/// <summary>
/// The logic of a player; its body is the Player component.
/// </summary>
public abstract class MyPlayerBase : BaseGameEntity
{
	public MyPlayerBaseData m_dMyPlayerBaseData = new MyPlayerBaseData();
	private SoccerTeam m_pTeam;
	
	protected MyPlayerBase(SoccerTeam team, Player body)
	{
		m_pTeam = team;
		m_dMyPlayerBaseData.m_pPlayer = body;
		// Links the body back to this logic, so Player.HitBall can reach the team's colour.
		body.m_player = this;
	}
	
	public SoccerTeam Team()
	{
		return m_pTeam;
	}
	
	public SoccerPitch Pitch()
	{
		return m_pTeam.Pitch();
	}
	
	public Vector3 Pos()
	{
		return m_dMyPlayerBaseData.m_pPlayer.Pos();
	}
}

/// <summary>
/// Every AI player of this program. Its phase machine runs CenterBackStates.
/// </summary>
public class CenterBack : MyPlayerBase
{
	private StateMachine<CenterBack> m_pStateMachine;
	
	public CenterBack(SoccerTeam team, Player body) : base(team, body)
	{
		m_pStateMachine = new StateMachine<CenterBack>(this);
	}
	
	public StateMachine<CenterBack> GetFSM()
	{
		return m_pStateMachine;
	}
	
	public bool GetIsServer()
	{
		// True only when Team().GetIsServeTeam() holds and the team's m_pServer is this player, as
		// the Referee sets it for the restart's taker.
		return Team().GetIsServeTeam() && Team().m_dSoccerTeamData.m_pServer == this;
	}
	
	public void SetAttackLeftStandPos()
	{
		m_dMyPlayerBaseData.standPos = m_dMyPlayerBaseData.m_pPlayer.attackLeftPos;
	}
	
	public void SetAttackRightStandPos()
	{
		m_dMyPlayerBaseData.standPos = m_dMyPlayerBaseData.m_pPlayer.attackRightPos;
	}
	
	public void SetDefendLeftStandPos()
	{
		m_dMyPlayerBaseData.standPos = m_dMyPlayerBaseData.m_pPlayer.defendLeftPos;
	}
	
	public void SetDefendRightStandPos()
	{
		m_dMyPlayerBaseData.standPos = m_dMyPlayerBaseData.m_pPlayer.defendRightPos;
	}
	
	public override bool HandleMessage(Telegram telegram)
	{
		if(m_pStateMachine.HandleMessage(telegram))
		{
			return true;
		}
		if(m_dMyPlayerBaseData.m_pSubMathchine != null && m_dMyPlayerBaseData.m_pSubMathchine.HandleMessage(telegram))
		{
			return true;
		}
		// Neither machine took the message, so it is handled here by changing phase.
		if(telegram.msg == MessageType.Msg_GameCorenerReceiveBall)
		{
			m_pStateMachine.ChangeState(CenterBackStates.GameCornerServeReceiveBall.GetInstance());
			return true;
		}
		return false;
	}
}
