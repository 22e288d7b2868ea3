/*
 * On each collision, records this player's team color as the last team to touch, and stops a
 * center back running to receive a goal kick.
 */
using UnityEngine;

public class PlayerCollider : MonoBehaviour {

	public Player Myself;
	public PlayerCollider()
    {
	}
	
	void OnCollisionEnter (Collision collision) 
	{
		SoccerPitchData.lastTouchTheSoccerTeam = Myself.m_player.Team().Color();
		// A goal kick's receiver stops when the ball reaches him.
		if(((CenterBack)Myself.m_player).GetFSM().GetCurrentState() == CenterBackStates.GameGoalRunToReceiveBall.GetInstance())
		{
			MessageDispatcher.GetInstance().DispatchMsg(Myself.m_player.ID(), Myself.m_player.ID(), MessageType.Msg_GameGoalStopRun);
		}
	}
	
}
