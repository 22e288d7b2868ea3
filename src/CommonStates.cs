using UnityEngine;

/// <summary>
/// The common sub-states that the CenterBack phase states delegate to. Each is a single lazily
/// created instance shared by every player; per-player data lives on the player. This base is
/// what most of them do: run to the destination (standPos) and, once there, stand facing the ball.
/// </summary>
internal class CommonRunToStandPos : State<MyPlayerBase> {
	protected virtual Vector3 Destination(MyPlayerBase player) {
		return player.m_dMyPlayerBaseData.standPos;
	}

	public override void Enter(MyPlayerBase player) {
		player.m_dMyPlayerBaseData.m_pPlayer.SetCurrentRunMode(run_mode.Seek, Destination(player));
	}

	/// <summary>
	/// Seek turns to Idle on arrival; from then on the player only turns to follow the ball.
	/// </summary>
	public override void Execute(MyPlayerBase player) {
		if (player.m_dMyPlayerBaseData.m_pPlayer.IfArriveDestination()) {
			player.m_dMyPlayerBaseData.m_pPlayer.RotateToBall();
		}
	}

	public override void Exit(MyPlayerBase player) {
	}

	public override bool OnMessage(MyPlayerBase player, Telegram telegram) {
		return false;
	}
}

/// <summary>
/// A restart taken by an AI player. The taker (CenterBack.GetIsServer) runs to the ball, waits a
/// moment there, passes to the nearest teammate and tells the pitch entity it has kicked off; the
/// pitch then clears the serving team, so the taker stands like the others from the next frame.
/// The others take their side's spot, as GameEdgeReserve places them, and stand there.
/// </summary>
internal class CommonReserve : CommonRunToStandPos {
	const float WaitTime = 1f;

	protected override Vector3 Destination(MyPlayerBase player) {
		CenterBack centerBack = (CenterBack)player;
		if (centerBack.GetIsServer()) {
			return SoccerBall.Pos();
		}

		bool isLeft = player.Team().m_dSoccerTeamData.m_pTeamRegion == team_region.left;
		if (player.Team().GetIsServeTeam()) {
			if (isLeft) {
				centerBack.SetAttackRightStandPos();
			} else {
				centerBack.SetAttackLeftStandPos();
			}
		} else {
			if (isLeft) {
				centerBack.SetDefendLeftStandPos();
			} else {
				centerBack.SetDefendRightStandPos();
			}
		}
		return player.m_dMyPlayerBaseData.standPos;
	}

	public override void Enter(MyPlayerBase player) {
		base.Enter(player);
		player.m_dMyPlayerBaseData.commonTimeRegulator.ResetPeriodTime(WaitTime);
	}

	public override void Execute(MyPlayerBase player) {
		if (!((CenterBack)player).GetIsServer()) {
			base.Execute(player);
			return;
		}

		// The wait only starts once the taker is at the ball.
		Player body = player.m_dMyPlayerBaseData.m_pPlayer;
		if (!body.IfArriveDestination()) {
			player.m_dMyPlayerBaseData.commonTimeRegulator.ResetPeriodTime(WaitTime);
			return;
		}
		body.RotateToBall();
		if (player.m_dMyPlayerBaseData.commonTimeRegulator.IsTimeEnd()) {
			MyPlayerBase receiver = player.Pitch().GetNearestAIPlayer(player.Team(), SoccerBall.Pos(), player);
			body.HitBall(player.Team().GetSpeedToReceiverWhenCornerServe(SoccerBall.Pos(), receiver.Pos(), player));
			player.Team().SetReceiver(receiver);
			TellReceiver(player, receiver);
			MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.Pitch().m_dSoccerPitchData.pitchEntity.ID(), MessageType.Msg_HasKickedOff);
		}
	}

	protected virtual void TellReceiver(MyPlayerBase player, MyPlayerBase receiver) {
		MessageDispatcher.GetInstance().DispatchMsg(player.ID(), receiver.ID(), MessageType.Msg_GameCorenerReceiveBall);
	}
}

/// <summary>
/// Runs to where the ball will come down to the ground, as predicted on entry, and stands there.
/// </summary>
internal class CommonRunToReceive : CommonRunToStandPos {
	protected override Vector3 Destination(MyPlayerBase player) {
		Vector3 landPos = SoccerBall.Pos();
		float landTime = 0;
		player.Pitch().Ball().getBallFlyingPosition(SoccerBall.Radius, false, ref landPos, ref landTime);
		landPos.y = 0;
		return landPos;
	}
}

/// <summary>
/// Stops where the player is and plays one clip.
/// </summary>
internal class CommonStandStill : CommonRunToStandPos {
	string m_sClip;

	protected CommonStandStill(string clip) {
		m_sClip = clip;
	}

	public override void Enter(MyPlayerBase player) {
		player.m_dMyPlayerBaseData.m_pPlayer.SetCurrentRunMode(run_mode.Idle, Vector3.zero);
		player.m_dMyPlayerBaseData.m_pPlayer.animationCtrl.charactorHolder.animation.Play(m_sClip);
	}

	public override void Execute(MyPlayerBase player) {
	}
}

internal class CommonGameEdgeReserve : CommonReserve {
	static CommonGameEdgeReserve instance;
	CommonGameEdgeReserve() {
	}
	public static CommonGameEdgeReserve GetInstance() {
		return instance ?? (instance = new CommonGameEdgeReserve());
	}
}

internal class CommonGameMiddleReserve : CommonReserve {
	static CommonGameMiddleReserve instance;
	CommonGameMiddleReserve() {
	}
	public static CommonGameMiddleReserve GetInstance() {
		return instance ?? (instance = new CommonGameMiddleReserve());
	}
}

internal class CommonGameCornerReserve : CommonReserve {
	static CommonGameCornerReserve instance;
	CommonGameCornerReserve() {
	}
	public static CommonGameCornerReserve GetInstance() {
		return instance ?? (instance = new CommonGameCornerReserve());
	}
}

/// <summary>
/// Every player of a goal kick enters this one; only the server takes it.
/// </summary>
internal class CommonGameGoalReserve : CommonReserve {
	static CommonGameGoalReserve instance;
	CommonGameGoalReserve() {
	}
	public static CommonGameGoalReserve GetInstance() {
		return instance ?? (instance = new CommonGameGoalReserve());
	}

	// The receiver runs in GameGoalRunToReceiveBall; PlayerCollider stops him when the ball reaches him.
	protected override void TellReceiver(MyPlayerBase player, MyPlayerBase receiver) {
		((CenterBack)receiver).GetFSM().ChangeState(CenterBackStates.GameGoalRunToReceiveBall.GetInstance());
	}
}

/// <summary>
/// The NotReserve states are entered by the players that are not the server, so they only stand.
/// </summary>
internal class CommonGameEdgeNotReserve : CommonReserve {
	static CommonGameEdgeNotReserve instance;
	CommonGameEdgeNotReserve() {
	}
	public static CommonGameEdgeNotReserve GetInstance() {
		return instance ?? (instance = new CommonGameEdgeNotReserve());
	}
}

internal class CommonGameMiddleNotReserve : CommonReserve {
	static CommonGameMiddleNotReserve instance;
	CommonGameMiddleNotReserve() {
	}
	public static CommonGameMiddleNotReserve GetInstance() {
		return instance ?? (instance = new CommonGameMiddleNotReserve());
	}
}

internal class CommonGameCornerNotReserve : CommonReserve {
	static CommonGameCornerNotReserve instance;
	CommonGameCornerNotReserve() {
	}
	public static CommonGameCornerNotReserve GetInstance() {
		return instance ?? (instance = new CommonGameCornerNotReserve());
	}
}

internal class CommonGameGoalServeRunToReceiveBall : CommonRunToReceive {
	static CommonGameGoalServeRunToReceiveBall instance;
	CommonGameGoalServeRunToReceiveBall() {
	}
	public static CommonGameGoalServeRunToReceiveBall GetInstance() {
		return instance ?? (instance = new CommonGameGoalServeRunToReceiveBall());
	}
}

internal class CommonGoalServeRunToReceiveBall : CommonRunToReceive {
	static CommonGoalServeRunToReceiveBall instance;
	CommonGoalServeRunToReceiveBall() {
	}
	public static CommonGoalServeRunToReceiveBall GetInstance() {
		return instance ?? (instance = new CommonGoalServeRunToReceiveBall());
	}
}

/// <summary>
/// The AI side of a corner's receiver; MyControlPlayerStates has the user's state of this name.
/// </summary>
internal class CommonGameCornerServeReceiveBall : CommonRunToReceive {
	static CommonGameCornerServeReceiveBall instance;
	CommonGameCornerServeReceiveBall() {
	}
	public static CommonGameCornerServeReceiveBall GetInstance() {
		return instance ?? (instance = new CommonGameCornerServeReceiveBall());
	}
}

internal class CommonSlidingDropDown : CommonStandStill {
	static CommonSlidingDropDown instance;
	CommonSlidingDropDown() : base("SlidingDropDown") {
	}
	public static CommonSlidingDropDown GetInstance() {
		return instance ?? (instance = new CommonSlidingDropDown());
	}
}

internal class CommonSlidingFouled : CommonStandStill {
	static CommonSlidingFouled instance;
	CommonSlidingFouled() : base("SlidingFouled") {
	}
	public static CommonSlidingFouled GetInstance() {
		return instance ?? (instance = new CommonSlidingFouled());
	}
}

internal class CommonGameOver : CommonStandStill {
	static CommonGameOver instance;
	CommonGameOver() : base("idle") {
	}
	public static CommonGameOver GetInstance() {
		return instance ?? (instance = new CommonGameOver());
	}
}

internal class CommonLoseScores : CommonRunToStandPos {
	static CommonLoseScores instance;
	CommonLoseScores() {
	}
	public static CommonLoseScores GetInstance() {
		return instance ?? (instance = new CommonLoseScores());
	}
}

internal class CommonKickOut : CommonRunToStandPos {
	static CommonKickOut instance;
	CommonKickOut() {
	}
	public static CommonKickOut GetInstance() {
		return instance ?? (instance = new CommonKickOut());
	}
}

/// <summary>
/// The scorers wait for the kick-off on their defending spots, as the NotReserve states place them.
/// </summary>
internal class CommonOppoentKickOut : CommonReserve {
	static CommonOppoentKickOut instance;
	CommonOppoentKickOut() {
	}
	public static CommonOppoentKickOut GetInstance() {
		return instance ?? (instance = new CommonOppoentKickOut());
	}
}

internal class CommonGameGoalServeReturnBack : CommonRunToStandPos {
	static CommonGameGoalServeReturnBack instance;
	CommonGameGoalServeReturnBack() {
	}
	public static CommonGameGoalServeReturnBack GetInstance() {
		return instance ?? (instance = new CommonGameGoalServeReturnBack());
	}
}

internal class CommonGoalKeeperGetTheBall : CommonRunToStandPos {
	static CommonGoalKeeperGetTheBall instance;
	CommonGoalKeeperGetTheBall() {
	}
	public static CommonGoalKeeperGetTheBall GetInstance() {
		return instance ?? (instance = new CommonGoalKeeperGetTheBall());
	}
}

internal class CommonHasOffside : CommonRunToStandPos {
	static CommonHasOffside instance;
	CommonHasOffside() {
	}
	public static CommonHasOffside GetInstance() {
		return instance ?? (instance = new CommonHasOffside());
	}
}

internal class CommonGameIndirectFreeKick : CommonRunToStandPos {
	static CommonGameIndirectFreeKick instance;
	CommonGameIndirectFreeKick() {
	}
	public static CommonGameIndirectFreeKick GetInstance() {
		return instance ?? (instance = new CommonGameIndirectFreeKick());
	}
}

internal class CommonGameDirectFreeKick : CommonRunToStandPos {
	static CommonGameDirectFreeKick instance;
	CommonGameDirectFreeKick() {
	}
	public static CommonGameDirectFreeKick GetInstance() {
		return instance ?? (instance = new CommonGameDirectFreeKick());
	}
}

internal class CommonGamePenalties : CommonRunToStandPos {
	static CommonGamePenalties instance;
	CommonGamePenalties() {
	}
	public static CommonGamePenalties GetInstance() {
		return instance ?? (instance = new CommonGamePenalties());
	}
}

internal class CommonReadyToShoot : CommonRunToStandPos {
	static CommonReadyToShoot instance;
	CommonReadyToShoot() {
	}
	public static CommonReadyToShoot GetInstance() {
		return instance ?? (instance = new CommonReadyToShoot());
	}
}

internal class CommonReadyToPass : CommonRunToStandPos {
	static CommonReadyToPass instance;
	CommonReadyToPass() {
	}
	public static CommonReadyToPass GetInstance() {
		return instance ?? (instance = new CommonReadyToPass());
	}
}

internal class CommonGamePenaltyShootout : CommonRunToStandPos {
	static CommonGamePenaltyShootout instance;
	CommonGamePenaltyShootout() {
	}
	public static CommonGamePenaltyShootout GetInstance() {
		return instance ?? (instance = new CommonGamePenaltyShootout());
	}
}
