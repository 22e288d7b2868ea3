using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The pitch: 68 x 105, x across, z along. "Top" is x &lt; 0, "Right" is z &gt; 0.
/// </summary>
public class GameRegion
{
	public static Vector3 pitchLeftBottom = new Vector3(-34f, 0, -52.5f);
	public static Vector3 pitchRightTop = new Vector3(34f, 0, 52.5f);
	
	public static Vector3 cornerServeBallPosRightTop = new Vector3(-33.5f, 0.11f, 52f);
	public static Vector3 cornerServeBallPosRightDown = new Vector3(33.5f, 0.11f, 52f);
	public static Vector3 cornerServeBallPosLeftTop = new Vector3(-33.5f, 0.11f, -52f);
	public static Vector3 cornerServeBallPosLeftDown = new Vector3(33.5f, 0.11f, -52f);
	
	// Run-up spots of a left-footed (L) and right-footed (R) taker.
	public static Vector3 cornerServeLPlayerRightTop_StartPos = new Vector3(-36f, 0, 53f);
	public static Vector3 cornerServeRPlayerRightTop_StartPos = new Vector3(-34.5f, 0, 54.5f);
	public static Vector3 cornerServeLPlayerRightDown_StartPos = new Vector3(36f, 0, 53f);
	public static Vector3 cornerServeRPlayerRightDown_StartPos = new Vector3(34.5f, 0, 54.5f);
	public static Vector3 cornerServeLPlayerLeftTop_StartPos = new Vector3(-36f, 0, -53f);
	public static Vector3 cornerServeRPlayerLeftTop_StartPos = new Vector3(-34.5f, 0, -54.5f);
	public static Vector3 cornerServeLPlayerLeftDown_StartPos = new Vector3(36f, 0, -53f);
	public static Vector3 cornerServeRPlayerLeftDown_StartPos = new Vector3(34.5f, 0, -54.5f);
}

/// <summary>
/// Where the ball is, relative to the body facing +z, when a clip meets it, and the clips' times.
/// </summary>
public class AnimationPara
{
	public static Vector3 CornerBallLOffset = new Vector3(-0.2f, 0.11f, 0.5f);
	public static Vector3 CornerBallROffset = new Vector3(0.2f, 0.11f, 0.5f);
	public static float CornerBallLReachTime = 0.6f;
	public static float CornerBallRReachTime = 0.6f;
	public static float CornerBallLOverTime = 0.8f;
	public static float CornerBallROverTime = 0.8f;
	
	// Above the body's axis, so the head points need not turn with the body.
	public static Vector3 TouQiuLeftBallOffset = new Vector3(0, 1.8f, 0);
	public static Vector3 TouQiuRightBallOffset = new Vector3(0, 1.8f, 0);
	public static float TouQiuLeftReachTime = 0.3f;
	public static float TouQiuRightReachTime = 0.3f;
	public static float TouQiuLeftOverTime = 0.6f;
	public static float TouQiuRightOverTime = 0.6f;
}

public class ParamLoader
{
	// A header meets the ball when the head is within 1 of it.
	public static float TouQiuWithHeadSqr = 1.0f;
}

public class PlayerCapacitySteeringClass
{
	/// <summary>
	/// A header toward the middle of the goal that the player's team attacks.
	/// </summary>
	public static Vector3 GetHeadHitSpeed(MyPlayerBase player, Vector3 ballPos, Vector3 ballVel)
	{
		float goalZ = player.Team().m_dSoccerTeamData.m_pTeamRegion == team_region.left ? GameRegion.pitchRightTop.z : GameRegion.pitchLeftBottom.z;
		return player.Team().GetSpeedToReceiverWhenCornerServe(ballPos, new Vector3(0, 1.2f, goalZ), player);
	}
}

public class RockPara
{
	public bool isRocking;
	// The stick's direction on the screen (x right, y up), unit length or zero.
	public Vector2 direction;
}

public class PlayerData
{
	public static RockPara rockPara = new RockPara();
}

/// <summary>
/// Results decided in live play, kept in order so a replay reads them back the same way.
/// </summary>
public class SaveDataRelativeToBody
{
	public static List<bool> boolData = new List<bool>();
	public static int currentBoolIndex = 0;
	
	public static void AddBoolDataRelativeToBody(bool data)
	{
		boolData.Add(data);
	}
	
	public static bool GetBoolDataRelativeToBody()
	{
		return boolData[currentBoolIndex++];
	}
}
