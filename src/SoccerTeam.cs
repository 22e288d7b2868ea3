using UnityEngine;
using System.Collections.Generic;

public class SoccerTeamData
{
	// left defends z < 0 and attacks z > 0.
	public team_region m_pTeamRegion;
	public team_color m_pColor;
	public List<CenterBack> m_pPlayers = new List<CenterBack>();
	// The taker of the current restart.
	public MyPlayerBase m_pServer;
	public MyPlayerBase m_pReceiver;
	public MyPlayerBase m_pControllingPlayer;
}

/// <summary>
/// One side: a CenterBack for each body the scene gives it.
/// </summary>
public class SoccerTeam
{
	public static float PassSpeed = 12f;
	
	public SoccerTeamData m_dSoccerTeamData = new SoccerTeamData();
	private SoccerPitch m_pPitch;
	
	public SoccerTeam(SoccerPitch pitch, team_color color, team_region region, Player[] bodies)
	{
		m_pPitch = pitch;
		m_dSoccerTeamData.m_pColor = color;
		m_dSoccerTeamData.m_pTeamRegion = region;
		foreach(Player body in bodies)
		{
			m_dSoccerTeamData.m_pPlayers.Add(new CenterBack(this, body));
		}
	}
	
	public SoccerPitch Pitch()
	{
		return m_pPitch;
	}
	
	public team_color Color()
	{
		return m_dSoccerTeamData.m_pColor;
	}
	
	public bool GetIsServeTeam()
	{
		return m_pPitch.m_dSoccerPitchData.m_pServeTeam == this;
	}
	
	public bool InControl()
	{
		return m_pPitch.m_dSoccerPitchData.m_pControlTeam == this;
	}
	
	public void SetReceiver(MyPlayerBase player)
	{
		m_dSoccerTeamData.m_pReceiver = player;
	}
	
	public void SetControllingPlayer(MyPlayerBase player)
	{
		m_dSoccerTeamData.m_pControllingPlayer = player;
	}
	
	/// <summary>
	/// The teammate whose direction from the ball is nearest to dir.
	/// </summary>
	public MyPlayerBase GetReceiverWhenControlledCornerServe(MyPlayerBase taker, Vector3 dir)
	{
		dir.y = 0;
		MyPlayerBase receiver = null;
		float best = float.MinValue;
		foreach(CenterBack player in m_dSoccerTeamData.m_pPlayers)
		{
			Vector3 toPlayer = player.Pos() - SoccerBall.Pos();
			toPlayer.y = 0;
			float dot = Vector3.Dot(toPlayer.normalized, dir.normalized);
			if(player != taker && dot > best)
			{
				best = dot;
				receiver = player;
			}
		}
		return receiver;
	}
	
	/// <summary>
	/// The launch velocity that lands the ball at to, flying level at PassSpeed.
	/// </summary>
	public Vector3 GetSpeedToReceiverWhenCornerServe(Vector3 from, Vector3 to, MyPlayerBase kicker)
	{
		Vector3 flat = to - from;
		flat.y = 0;
		float time = Mathf.Max(flat.magnitude / PassSpeed, 0.1f);
		Vector3 speed = flat / time;
		speed.y = (to.y - from.y) / time + 0.5f * SoccerBall.Gravity * time;
		return speed;
	}
}
