/// <summary>
/// Enums of the match, with the values this program uses.
/// </summary>
public enum MessageType
{
	/// <summary>
	/// HandleInput sends it from the user to itself when button A is clicked; Msg_ClickedB works
	/// the same way for B.
	/// </summary>
	Msg_ClickedA,
	Msg_ClickedB,
	Msg_FirstTouchRock,
	Msg_EndTouchRock,
	Msg_HasKickedOff,
	Msg_HasShoot,
	Msg_GameCorenerReceiveBall,
	Msg_GameGoalStopRun,
	/// <summary>
	/// Unless the user's current state handles it, MyControlPlayer falls back to RunWithoutBall.
	/// </summary>
	Msg_ReturnCommonState,
}

public enum MessageSendTarget { Mst_AllPlayers }

public enum CameraState
{
	follow_ball,
	/// <summary>
	/// Top is x &lt; 0 and right is z &gt; 0.
	/// </summary>
	corner_serve_left_top,
	corner_serve_left_down,
	corner_serve_right_top,
	corner_serve_right_down,
}

public enum CameraRunState { following, standing }

/// <summary>
/// The left region defends the goal line at z &lt; 0.
/// </summary>
public enum team_region { left, right }

public enum team_color { red, blue }

public enum WitchSide { left, right }

/// <summary>
/// Each name is played as a clip name by AnimationCtrl.
/// </summary>
public enum animation_type
{
	Serve_cornerBall_L,
	Serve_cornerBall_R,
	HeadKick_touQiuLeft,
	HeadKick_touQiuRight,
}

public enum run_mode { Idle, Seek, AppointVel, RockControl }

public enum goalReserveState { beforeShoot, wait, isRunning, afterHit }

public enum CatchBallCommonStates
{
	initState,
	runToDestination,
	waitBallArrive,
	playAnimaition,
	playRestAnimation,
	finishCatchBall,
}

public enum AudioType
{
	Button_Menu,
	Button_Back,
	Acclaim_Regretful,
	Acclaim_Audience,
	Acclaim_GetGoal,
	Acclaim_WinGame,
	Ball_Shoot,
	Ball_Touch,
	Whistle_Long,
	Whistle_Shoot,
}
