/*
 * Three singleton states run the player-controlled side of a corner kick through a MyControlPlayer
 * state machine. GameCornerServe places the ball and the kicker using the serve team's region, the
 * x sign of the ball's out position and the kicker's CornerFoot. It then steps through
 * beforeShoot, wait, isRunning and afterHit on the shared commonTimeRegulator and kicks toward a
 * receiver chosen from the camera-to-ball direction. When the after-hit timer ends, it dispatches
 * Msg_HasKickedOff and passes control to the receiver in CommonGameCornerServeReceiveBall, which
 * runs under the ball's predicted flight, times a header and strikes the ball if the head point is
 * close enough. GameCornerWaitingKickOff keeps a stick-driven player near the pitch until
 * Msg_HasKickedOff switches it to RunWithoutBall. The states keep per-player values in
 * m_dMyControlePlayerData, and their own fields playerPos and waitTime are written and read within
 * a single call, so one shared instance can serve any MyControlPlayer.
 */
using UnityEngine;


namespace MyControlPlayerStates
{
    /// <summary>
    /// Serving state for the controlled corner taker. Enter does the one-time placement, Execute
    /// advances a small phase machine held in currentServeState, and OnMessage turns an A or B
    /// click into an early start.
    /// </summary>
    internal class GameCornerServe : State<MyControlPlayer>
    {
        //A class to implement singleton pattern。
        static GameCornerServe instance;

        /// <summary>
        /// The private constructor makes GetInstance the only way to obtain the state.
        /// </summary>
        private GameCornerServe() { }
        /// <summary>
        /// Creates the single instance on the first call and returns that same object on every
        /// later call.
        /// </summary>
        public static GameCornerServe GetInstance()
        {
            if (instance == null)
            {
                instance = new GameCornerServe();
            }
            return instance;
        }

        /// <summary>
        /// Runs for every controlled player entering the state. The camera is set for all of them,
        /// but placement and timers are set only when the player's team is the serve team.
        /// </summary>
        public override void Enter(MyControlPlayer player)
        {
            // The camera is chosen from the pitch's serve team, not from the controlled player's
            // own team, so both sides get the same corner view. A region other than left or right
            // leaves the camera state unchanged.
            switch (player.m_dMyControlePlayerData.controlPlayer.m_player.Pitch().m_dSoccerPitchData.m_pServeTeam.m_dSoccerTeamData.m_pTeamRegion)
            {
                case team_region.left:
                    // The sign of the out position's x picks between the top and down cameras. For
                    // example, a left serve team with m_vOutPos.x = -3 gets
                    // corner_serve_right_top. An x of exactly 0 takes the down branch.
                    if (SoccerBallData.m_vOutPos.x < 0)
                    {
                        MainCamera.GetInstance().SetCurrentState(CameraState.corner_serve_right_top);
                    }
                    else
                    {
                        MainCamera.GetInstance().SetCurrentState(CameraState.corner_serve_right_down);
                    }
                    break;
                case team_region.right:
                    if (SoccerBallData.m_vOutPos.x < 0)
                    {
                        MainCamera.GetInstance().SetCurrentState(CameraState.corner_serve_left_top);
                    }
                    else
                    {
                        MainCamera.GetInstance().SetCurrentState(CameraState.corner_serve_left_down);
                    }
                    break;
            }

            // isServer is cached here because Execute checks only this flag. A non-serving player
            // therefore leaves Enter after setting the camera, and its Execute does nothing.
            player.m_dMyControlePlayerData.isServer = player.m_dMyControlePlayerData.controlPlayer.m_player.Team().GetIsServeTeam();
            if (player.m_dMyControlePlayerData.isServer)
            {
                switch (player.m_dMyControlePlayerData.controlPlayer.m_player.Team().m_dSoccerTeamData.m_pTeamRegion)
                {
                    case team_region.left:
                        if (SoccerBallData.m_vOutPos.x < 0)
                        {
                            // For each corner, CornerFoot selects one of two stand positions
                            // around the same ball spot. isLeft records which one was chosen, and
                            // later code uses it to pick the ball offset, the kick animation and
                            // the timings.
                            switch (player.m_dMyControlePlayerData.controlPlayer.m_player.m_dMyPlayerBaseData.m_pPlayerCustom.CornerFoot)
                            {
                                case WitchSide.left:
                                    player.m_dMyControlePlayerData.standPos = GameRegion.cornerServeLPlayerRightTop_StartPos;
                                    player.m_dMyControlePlayerData.ballTempPos = GameRegion.cornerServeBallPosRightTop;
                                    player.m_dMyControlePlayerData.isLeft = true;
                                    break;
                                case WitchSide.right:
                                    player.m_dMyControlePlayerData.standPos = GameRegion.cornerServeRPlayerRightTop_StartPos;
                                    player.m_dMyControlePlayerData.ballTempPos = GameRegion.cornerServeBallPosRightTop;
                                    player.m_dMyControlePlayerData.isLeft = false;
                                    break;
                            }
                        }
                        else
                        {
                            // Same selection as the branch above, for the out position with x >= 0
                            // (the down corner on this side).
                            switch (player.m_dMyControlePlayerData.controlPlayer.m_player.m_dMyPlayerBaseData.m_pPlayerCustom.CornerFoot)
                            {
                                case WitchSide.left:
                                    player.m_dMyControlePlayerData.standPos = GameRegion.cornerServeLPlayerRightDown_StartPos;
                                    player.m_dMyControlePlayerData.ballTempPos = GameRegion.cornerServeBallPosRightDown;
                                    player.m_dMyControlePlayerData.isLeft = true;
                                    break;
                                case WitchSide.right:
                                    player.m_dMyControlePlayerData.standPos = GameRegion.cornerServeRPlayerRightDown_StartPos;
                                    player.m_dMyControlePlayerData.ballTempPos = GameRegion.cornerServeBallPosRightDown;
                                    player.m_dMyControlePlayerData.isLeft = false;
                                    break;
                            }
                        }
                        break;
                    case team_region.right:
                        if (SoccerBallData.m_vOutPos.x < 0)
                        {
                            // Mirror of the left-region branches: a right serve team uses the
                            // LeftTop and LeftDown positions.
                            switch (player.m_dMyControlePlayerData.controlPlayer.m_player.m_dMyPlayerBaseData.m_pPlayerCustom.CornerFoot)
                            {
                                case WitchSide.left:
                                    player.m_dMyControlePlayerData.standPos = GameRegion.cornerServeLPlayerLeftTop_StartPos;
                                    player.m_dMyControlePlayerData.ballTempPos = GameRegion.cornerServeBallPosLeftTop;
                                    player.m_dMyControlePlayerData.isLeft = true;
                                    break;
                                case WitchSide.right:
                                    player.m_dMyControlePlayerData.standPos = GameRegion.cornerServeRPlayerLeftTop_StartPos;
                                    player.m_dMyControlePlayerData.ballTempPos = GameRegion.cornerServeBallPosLeftTop;
                                    player.m_dMyControlePlayerData.isLeft = false;
                                    break;
                            }
                        }
                        else
                        {
                            switch (player.m_dMyControlePlayerData.controlPlayer.m_player.m_dMyPlayerBaseData.m_pPlayerCustom.CornerFoot)
                            {
                                case WitchSide.left:
                                    player.m_dMyControlePlayerData.standPos = GameRegion.cornerServeLPlayerLeftDown_StartPos;
                                    player.m_dMyControlePlayerData.ballTempPos = GameRegion.cornerServeBallPosLeftDown;
                                    player.m_dMyControlePlayerData.isLeft = true;
                                    break;
                                case WitchSide.right:
                                    player.m_dMyControlePlayerData.standPos = GameRegion.cornerServeRPlayerLeftDown_StartPos;
                                    player.m_dMyControlePlayerData.ballTempPos = GameRegion.cornerServeBallPosLeftDown;
                                    player.m_dMyControlePlayerData.isLeft = false;
                                    break;
                            }
                        }
                        break;
                }
                // ballOffset follows the foot chosen above. It is used for endPos here and added
                // to the receiver's position when the kick is aimed.
                if (player.m_dMyControlePlayerData.isLeft)
                {
                    player.m_dMyControlePlayerData.ballOffset = AnimationPara.CornerBallLOffset;
                }
				else 
				{
					player.m_dMyControlePlayerData.ballOffset = AnimationPara.CornerBallROffset;
				}
                // The ball is placed before the kicker turns toward it. The rotation set by
                // SetRotationToBall is what Angle() returns on the next line, so these calls must
                // stay before endPos is computed.
                SoccerPitch.GetInstance().Ball().SetPosition(player.m_dMyControlePlayerData.ballTempPos);
                player.m_dMyControlePlayerData.controlPlayer.SetPosition(player.m_dMyControlePlayerData.standPos);
                player.m_dMyControlePlayerData.controlPlayer.SetRotationToBall();
                // endPos is the ball spot minus ballOffset rotated by the kicker's current angle.
                // It is where the run-up should end when the foot meets the ball.
                player.m_dMyControlePlayerData.endPos = player.m_dMyControlePlayerData.ballTempPos - VectorCal.TurnVec3WithAngle(player.m_dMyControlePlayerData.ballOffset, (player.m_dMyControlePlayerData.controlPlayer.Angle()), 2);
                // The height is zeroed so the run-up velocity derived from endPos stays on the
                // ground.
                player.m_dMyControlePlayerData.endPos.y = 0;
                player.m_dMyControlePlayerData.currentServeState = goalReserveState.beforeShoot;
                // Starts the beforeShoot countdown of 7. The kick sequence begins when this runs
                // out or when a click arrives, whichever comes first.
                player.m_dMyControlePlayerData.commonTimeRegulator.ResetPeriodTime(7);
                // Clearing the flag stops a click received before this corner from skipping the
                // countdown.
                player.m_dMyControlePlayerData.clickedAorB = false;
            }
        }
        /// <summary>
        /// Advances the serve one phase at a time, each phase waiting on commonTimeRegulator. The
        /// order is beforeShoot, then wait, isRunning and afterHit. Non-serving players do nothing
        /// here.
        /// </summary>
        public override void Execute(MyControlPlayer player)
        {
            if (player.m_dMyControlePlayerData.isServer)
            {
                switch (player.m_dMyControlePlayerData.currentServeState)
                {
                    case goalReserveState.beforeShoot:
                        // Either the timeout or an A/B click (set by OnMessage) ends the aiming
                        // phase.
                        if (player.m_dMyControlePlayerData.commonTimeRegulator.IsTimeEnd() || player.m_dMyControlePlayerData.clickedAorB)
                        {
                            // The kick direction is taken from the camera toward the ball before
                            // the camera is switched to follow_ball on the lines below, so it
                            // reflects the corner view the user was looking at.
                            player.m_dMyControlePlayerData.hitDir = SoccerBall.Pos() - MainCamera.GetInstance().gameObject.transform.position;
                            player.m_dMyControlePlayerData.hitDir = player.m_dMyControlePlayerData.hitDir.normalized;
                            // y is forced to 0.5 after normalising, so the vector is no longer
                            // unit length. For example, (0.6, 0, 0.8) becomes (0.6, 0.5, 0.8). It
                            // is used only to choose the receiver.
                            player.m_dMyControlePlayerData.hitDir.y = 0.5f;
                            MainCamera.GetInstance().SetCurrentState(CameraState.follow_ball);
                            BlackBackground.GetInstance().ShowBackground(ShowState.appearToDisappear, 1);
                            // Waits 1.0 while the background shows and the camera changes, before
                            // the run-up starts.
                            player.m_dMyControlePlayerData.commonTimeRegulator.ResetPeriodTime(1.0f);
                            player.m_dMyControlePlayerData.currentServeState = goalReserveState.wait;
                        }
                        break;
                    // When the wait ends, the matching kick animation starts and the run-up
                    // velocity is set so the kicker covers standPos to endPos in exactly the
                    // animation's reach time.
                    case goalReserveState.wait:
                        if (player.m_dMyControlePlayerData.commonTimeRegulator.IsTimeEnd())
                        {
                            if (player.m_dMyControlePlayerData.isLeft)
                            {
                                player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(animation_type.Serve_cornerBall_L);
                                player.m_dMyControlePlayerData.commonTimeRegulator.ResetPeriodTime(AnimationPara.CornerBallLReachTime);
                                // For example, a run-up of 3 units with CornerBallLReachTime = 0.6
                                // gives a speed of 5 per unit time along that vector. The timer is
                                // reset to the same reach time, so isRunning fires when the foot
                                // should meet the ball.
                                player.m_dMyControlePlayerData.speed = (player.m_dMyControlePlayerData.endPos - player.m_dMyControlePlayerData.standPos) / AnimationPara.CornerBallLReachTime;
                            }
                            else
                            {
                                player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(animation_type.Serve_cornerBall_R);
                                player.m_dMyControlePlayerData.commonTimeRegulator.ResetPeriodTime(AnimationPara.CornerBallRReachTime);
                                player.m_dMyControlePlayerData.speed = (player.m_dMyControlePlayerData.endPos - player.m_dMyControlePlayerData.standPos) / AnimationPara.CornerBallRReachTime;
                            }




                            player.m_dMyControlePlayerData.currentServeState = goalReserveState.isRunning;
                            // The run mode is switched to AppointVel before SetVelocity so the
                            // velocity set next is the one that moves the player.
                            player.m_dMyControlePlayerData.controlPlayer.SetCurrentRunMode(run_mode.AppointVel, Vector3.zero);
                            player.m_dMyControlePlayerData.controlPlayer.SetVelocity(player.m_dMyControlePlayerData.speed);
                        }
                        break;
                    case goalReserveState.isRunning:
                        // End of the run-up: the kicker stops, the receiver is chosen from hitDir,
                        // and the ball is hit toward the receiver's position shifted by the
                        // kicker's ballOffset.
                        if (player.m_dMyControlePlayerData.commonTimeRegulator.IsTimeEnd())
                        {
                            player.m_dMyControlePlayerData.controlPlayer.SetVelocity(Vector3.zero);
                            player.m_dMyControlePlayerData.currentServeState = goalReserveState.afterHit;
                            player.m_dMyControlePlayerData.receiver = player.m_dMyControlePlayerData.controlPlayer.m_player.Team().GetReceiverWhenControlledCornerServe(player.m_dMyControlePlayerData.controlPlayer.m_player, player.m_dMyControlePlayerData.hitDir);
                            Vector3 desPos = player.m_dMyControlePlayerData.receiver.Pos() + player.m_dMyControlePlayerData.ballOffset;
                            // The team computes the ball speed needed to carry the ball from its
                            // current position to desPos.
                            Vector3 speed = player.m_dMyControlePlayerData.controlPlayer.m_player.Team().GetSpeedToReceiverWhenCornerServe(SoccerBall.Pos(), desPos, player.m_dMyControlePlayerData.controlPlayer.m_player);
                            player.m_dMyControlePlayerData.controlPlayer.HitBall(speed);

                            // The follow-through timer again depends on which foot kicked.
                            if (player.m_dMyControlePlayerData.isLeft)
                            {
                                player.m_dMyControlePlayerData.commonTimeRegulator.ResetPeriodTime(AnimationPara.CornerBallLOverTime);
                            }
                            else
                            {
                                player.m_dMyControlePlayerData.commonTimeRegulator.ResetPeriodTime(AnimationPara.CornerBallROverTime);
                            }
                            // The team records the receiver before the message is sent, so the
                            // receiver's handler can find itself set as receiver.
                            player.m_dMyControlePlayerData.controlPlayer.m_player.Team().SetReceiver(player.m_dMyControlePlayerData.receiver);
                            // Sent from this MyControlPlayer's ID to the receiver's ID.
                            MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.m_dMyControlePlayerData.receiver.ID(), MessageType.Msg_GameCorenerReceiveBall);
                        }
                        break;
                    case goalReserveState.afterHit:
                        // When the follow-through ends, the kicker goes idle, the pitch entity is
                        // told the kick-off happened, and control moves to the receiver in
                        // CommonGameCornerServeReceiveBall.
                        if (player.m_dMyControlePlayerData.commonTimeRegulator.IsTimeEnd())
                        {
                            player.m_dMyControlePlayerData.controlPlayer.animationCtrl.charactorHolder.animation.Play("idle");
                            MessageDispatcher.GetInstance().DispatchMsg(player.m_dMyControlePlayerData.controlPlayer.m_player.ID(),
                                player.m_dMyControlePlayerData.controlPlayer.m_player.Pitch().m_dSoccerPitchData.pitchEntity.ID(),
                                MessageType.Msg_HasKickedOff
                            );
                            // SetControlPlayer may change controlPlayer, so the receiver is read
                            // from m_dMyControlePlayerData before and by this call.
                            player.SetControlPlayer(player.m_dMyControlePlayerData.receiver.m_dMyPlayerBaseData.m_pPlayer, CommonGameCornerServeReceiveBall.GetInstance());
                            player.m_dMyControlePlayerData.controlPlayer.m_player.Team().SetControllingPlayer(player.m_dMyControlePlayerData.receiver);
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Nothing is undone on exit. The camera, timers and flags keep what the last phase set.
        /// </summary>
        public override void Exit(MyControlPlayer player)
        {

        }

        /// <summary>
        /// A and B clicks are handled the same way: they only set clickedAorB, which Execute reads
        /// in beforeShoot. Any other message returns false, meaning not handled here.
        /// </summary>
        public override bool OnMessage(MyControlPlayer fieldPlayer, Telegram telegram)
        {
            switch (telegram.msg)
            {
                case MessageType.Msg_ClickedA:
                case MessageType.Msg_ClickedB:
                    fieldPlayer.m_dMyControlePlayerData.clickedAorB = true;
                    return true;
                default:
                    {
                        return false;
                    }
            }
        }
    }





    /// <summary>
    /// State for a controlled player waiting for the corner to be taken. It rotates with stick
    /// input, keeps the position near the pitch, and leaves on Msg_HasKickedOff.
    /// </summary>
    internal class GameCornerWaitingKickOff : State<MyControlPlayer>
    {
        /// <summary>
        /// Scratch copy of the position, rewritten on every Execute call.
        /// </summary>
        Vector3 playerPos;

        //A class to implement singleton pattern。
        static GameCornerWaitingKickOff instance;

        private GameCornerWaitingKickOff() { }
        public static GameCornerWaitingKickOff GetInstance()
        {
            if (instance == null)
            {
                instance = new GameCornerWaitingKickOff();
            }
            return instance;
        }




        /// <summary>
        /// Passes through Idle and then sets RockControl, so the player enters under stick control.
        /// </summary>
        public override void Enter(MyControlPlayer player)
        {
            player.m_dMyControlePlayerData.controlPlayer.SetCurrentRunMode(run_mode.Idle, Vector3.zero);
            player.m_dMyControlePlayerData.controlPlayer.SetCurrentRunMode(run_mode.RockControl, Vector3.zero);
        }

        public override void Execute(MyControlPlayer player)
        {
            // The player turns only while the stick is being used.
            if (PlayerData.rockPara.isRocking)
            {
                player.m_dMyControlePlayerData.controlPlayer.RotateToTheRotation();
            }

            // Clamps x and z to one unit beyond the pitch corners and leaves y as it is. For
            // example, with pitchLeftBottom.z = -30, a player at z = -32 is moved to -31. The
            // position is written back every frame, even when no clamp applied.
            playerPos = player.m_dMyControlePlayerData.controlPlayer.Pos();
            if (playerPos.z < (GameRegion.pitchLeftBottom.z - 1))
            {
                playerPos.z = (GameRegion.pitchLeftBottom.z - 1);
            }
            else if (playerPos.z > (GameRegion.pitchRightTop.z + 1))
            {
                playerPos.z = (GameRegion.pitchRightTop.z + 1);
            }
            if (playerPos.x < (GameRegion.pitchLeftBottom.x - 1))
            {
                playerPos.x = (GameRegion.pitchLeftBottom.x - 1);
            }
            else if (playerPos.x > (GameRegion.pitchRightTop.x + 1))
            {
                playerPos.x = (GameRegion.pitchRightTop.x + 1);
            }
            player.m_dMyControlePlayerData.controlPlayer.SetPosition(playerPos);
        }
        /// <summary>
        /// Leaves the player in RockControl and turned toward the ball for whatever state comes
        /// next.
        /// </summary>
        public override void Exit(MyControlPlayer player)
        {
            player.m_dMyControlePlayerData.controlPlayer.SetCurrentRunMode(run_mode.RockControl,  Vector3.zero);
            player.m_dMyControlePlayerData.controlPlayer.RotateToBall();
        }

        /// <summary>
        /// Msg_HasKickedOff ends the wait. Touch-start and touch-end messages switch between
        /// RockControl and Idle, so the player stands still while the stick is untouched.
        /// </summary>
        public override bool OnMessage(MyControlPlayer player, Telegram telegram)
        {
            switch (telegram.msg)
            {
                case MessageType.Msg_HasKickedOff:
                    player.GetFSM().ChangeState(RunWithoutBall.GetInstance());
                    return true;
                case MessageType.Msg_FirstTouchRock:
                    player.m_dMyControlePlayerData.controlPlayer.SetCurrentRunMode(run_mode.RockControl, Vector3.zero);
                    return true;
                case MessageType.Msg_EndTouchRock:
                    player.m_dMyControlePlayerData.controlPlayer.SetCurrentRunMode(run_mode.Idle, Vector3.zero);
                    return true;
                default:
                    {
                        return false;
                    }
            }
        }
    }



    /// <summary>
    ///普通的接球处理
    /// </summary>
    internal class CommonGameCornerServeReceiveBall : State<MyControlPlayer>
    {
        //A class to implement singleton pattern。
        static CommonGameCornerServeReceiveBall instance;
        /// <summary>
        /// Scratch time, recomputed in each phase before it is used.
        /// </summary>
        float waitTime;

        /// <summary>
        /// The private constructor makes GetInstance the only way to obtain the state.
        /// </summary>
        private CommonGameCornerServeReceiveBall() { }
        public static CommonGameCornerServeReceiveBall GetInstance()
        {
            if (instance == null)
            {
                instance = new CommonGameCornerServeReceiveBall();
            }
            return instance;
        }

        /// <summary>
        /// Resets the catch phase to initState and sets a 0.5 period for re-predicting the ball
        /// while waiting. It then picks the heading side and target angle from the player's team
        /// region and the ball's x sign.
        /// </summary>
        public override void Enter(MyControlPlayer player)
        {
            player.m_dMyControlePlayerData.currentCatchBallCommonStates = CatchBallCommonStates.initState;
            player.m_dMyControlePlayerData.commonUpdateTimeRegulator.ResetPeriodTime(0.5f);

            switch (player.m_dMyControlePlayerData.controlPlayer.m_player.Team().m_dSoccerTeamData.m_pTeamRegion)
            {
                case team_region.left:
                    // For example, a left team with the ball at x = -5 heads with the right side
                    // at desAngle 270. A ball at x = 0 takes the else branch.
                    if (player.m_dMyControlePlayerData.ball.GetPosition().x < 0)
                    {
                        player.m_dMyControlePlayerData.useWitchSide = WitchSide.right;
                        player.m_dMyControlePlayerData.desAngle = 270;
                    }
                    else
                    {
                        player.m_dMyControlePlayerData.useWitchSide = WitchSide.left;
                        player.m_dMyControlePlayerData.desAngle = 90;
                    }
                    break;
                case team_region.right:
                    if (player.m_dMyControlePlayerData.ball.GetPosition().x < 0)
                    {
                        player.m_dMyControlePlayerData.useWitchSide = WitchSide.left;
                        player.m_dMyControlePlayerData.desAngle = 270;
                    }
                    else
                    {
                        player.m_dMyControlePlayerData.useWitchSide = WitchSide.right;
                        player.m_dMyControlePlayerData.desAngle = 90;
                    }
                    break;
            }

            // The side selects the header animation, its reach and follow-through times, the ball
            // offset from the body, and the head transform used for the contact test.
            switch (player.m_dMyControlePlayerData.useWitchSide)
            {
                case WitchSide.left:
                    player.m_dMyControlePlayerData.aniType = animation_type.HeadKick_touQiuLeft;
                    player.m_dMyControlePlayerData.animationReachTime = AnimationPara.TouQiuLeftReachTime;
                    player.m_dMyControlePlayerData.animationAfterTime = AnimationPara.TouQiuLeftOverTime;
                    player.m_dMyControlePlayerData.AniOffset = AnimationPara.TouQiuLeftBallOffset;
                    player.m_dMyControlePlayerData.HeadPoint = player.m_dMyControlePlayerData.controlPlayer.headLeftPoint;
                    break;
                case WitchSide.right:
                    player.m_dMyControlePlayerData.aniType = animation_type.HeadKick_touQiuRight;
                    player.m_dMyControlePlayerData.animationReachTime = AnimationPara.TouQiuRightReachTime;
                    player.m_dMyControlePlayerData.animationAfterTime = AnimationPara.TouQiuRightOverTime;
                    player.m_dMyControlePlayerData.AniOffset = AnimationPara.TouQiuRightBallOffset;
                    player.m_dMyControlePlayerData.HeadPoint = player.m_dMyControlePlayerData.controlPlayer.headRightPoint;
                    break;
            }
        }
        /// <summary>
        /// Phase machine kept in currentCatchBallCommonStates: initState, runToDestination,
        /// waitBallArrive, playAnimaition, playRestAnimation, finishCatchBall. Each phase
        /// re-predicts the ball and rearms commonTimeRegulator.
        /// </summary>
        public override void Execute(MyControlPlayer player)
        {
            switch (player.m_dMyControlePlayerData.currentCatchBallCommonStates)
            {
                case CatchBallCommonStates.initState:
                    // Predicts where and when the ball will pass the head height AniOffset.y,
                    // filling ballReachPos and ballReachTime by ref. The returned bool says
                    // whether such a point exists.
                    player.m_dMyControlePlayerData.CanReachHighest = player.m_dMyControlePlayerData.ball.getBallFlyingPosition(player.m_dMyControlePlayerData.AniOffset.y, false, ref player.m_dMyControlePlayerData.ballReachPos, ref player.m_dMyControlePlayerData.ballReachTime);


                    // If the ball never reaches that height, a Msg_ReturnCommonState is sent to
                    // this player and the phase stays initState. This state's OnMessage handles no
                    // messages, so this state does not act on it itself.
                    if (!player.m_dMyControlePlayerData.CanReachHighest)
                    {
                        MessageDispatcher.GetInstance().DispatchMsg(player.ID(), player.ID(), MessageType.Msg_ReturnCommonState);
                        return;
                    }

                    // The run target is the reach point minus the head offset turned to desAngle,
                    // at ground level. Standing there facing desAngle puts the head under the
                    // ball's path.
                    Vector3 offset = VectorCal.TurnVec3WithAngle(player.m_dMyControlePlayerData.AniOffset, player.m_dMyControlePlayerData.desAngle, 2);
                    player.m_dMyControlePlayerData.runToDesination = player.m_dMyControlePlayerData.ballReachPos - offset;
                    player.m_dMyControlePlayerData.runToDesination.y = 0;
                    player.m_dMyControlePlayerData.controlPlayer.SetCurrentRunMode(run_mode.Seek, player.m_dMyControlePlayerData.runToDesination);
                    // The timer fires 0.1 before the animation would need to start. For example, a
                    // ball arriving in 2.0 with a reach time of 0.5 gives 1.4.
                    waitTime = player.m_dMyControlePlayerData.ballReachTime - player.m_dMyControlePlayerData.animationReachTime - 0.1f;
                    player.m_dMyControlePlayerData.commonTimeRegulator.ResetPeriodTime(waitTime);
                    player.m_dMyControlePlayerData.currentCatchBallCommonStates = CatchBallCommonStates.runToDestination;
                    break;
                case CatchBallCommonStates.runToDestination:
                    // On arrival, the player stops, faces desAngle, and re-predicts the ball with
                    // a tighter 0.04 margin before waiting for it.
                    if (player.m_dMyControlePlayerData.controlPlayer.IfArriveDestination())
                    {
                        player.m_dMyControlePlayerData.controlPlayer.SetCurrentRunMode(run_mode.Idle, Vector3.zero);

                        player.m_dMyControlePlayerData.controlPlayer.SetRotation(player.m_dMyControlePlayerData.desAngle);
                        player.m_dMyControlePlayerData.ball.getBallFlyingPosition(player.m_dMyControlePlayerData.AniOffset.y, false, ref player.m_dMyControlePlayerData.ballReachPos, ref player.m_dMyControlePlayerData.ballReachTime);

                        waitTime = player.m_dMyControlePlayerData.ballReachTime - player.m_dMyControlePlayerData.animationReachTime - 0.04f;
                        player.m_dMyControlePlayerData.currentCatchBallCommonStates = CatchBallCommonStates.waitBallArrive;
                        player.m_dMyControlePlayerData.commonTimeRegulator.ResetPeriodTime(waitTime);
                    }
                    else
                    {
                        // Not yet arrived. When the timer runs out, the prediction is refreshed.
                        // While time remains, the player keeps running. Otherwise the player stops
                        // where it is, faces desAngle, and moves on to wait, where the lunge
                        // corrects the remaining gap.
                        if (player.m_dMyControlePlayerData.commonTimeRegulator.IsTimeEnd())
                        {
                            player.m_dMyControlePlayerData.ball.getBallFlyingPosition(player.m_dMyControlePlayerData.AniOffset.y, false, ref player.m_dMyControlePlayerData.ballReachPos, ref player.m_dMyControlePlayerData.ballReachTime);

                            waitTime = player.m_dMyControlePlayerData.ballReachTime - player.m_dMyControlePlayerData.animationReachTime - 0.04f;
                            if (waitTime > 0)
                            {
                                player.m_dMyControlePlayerData.commonTimeRegulator.ResetPeriodTime(waitTime);
                            }
                            else
                            {
                                player.m_dMyControlePlayerData.controlPlayer.SetCurrentRunMode(run_mode.Idle, Vector3.zero);

                                player.m_dMyControlePlayerData.controlPlayer.SetRotation(player.m_dMyControlePlayerData.desAngle);

                                player.m_dMyControlePlayerData.commonTimeRegulator.ResetPeriodTime(waitTime);
                                player.m_dMyControlePlayerData.currentCatchBallCommonStates = CatchBallCommonStates.waitBallArrive;
                            }
                        }
                    }
                    break;
                case CatchBallCommonStates.waitBallArrive:
                    // When the timer ends, the prediction is refreshed again, and the header
                    // starts only once the remaining time is no longer positive.
                    if (player.m_dMyControlePlayerData.commonTimeRegulator.IsTimeEnd())
                    {
                        player.m_dMyControlePlayerData.ball.getBallFlyingPosition(player.m_dMyControlePlayerData.AniOffset.y, false, ref player.m_dMyControlePlayerData.ballReachPos, ref player.m_dMyControlePlayerData.ballReachTime);

                        waitTime = player.m_dMyControlePlayerData.ballReachTime - player.m_dMyControlePlayerData.animationReachTime - 0.04f;
                        if (waitTime > 0)
                        {
                            player.m_dMyControlePlayerData.commonTimeRegulator.ResetPeriodTime(waitTime);
                        }
                        else
                        {
                            // The ball's position after the animation's reach time is compared
                            // with where the head would be: the player's position plus AniOffset
                            // turned by the current angle.
                            player.m_dMyControlePlayerData.ballReachPos = player.m_dMyControlePlayerData.ball.GetBallFuturePosition(player.m_dMyControlePlayerData.animationReachTime);
                            Vector3 fieldPlayerOffset = player.m_dMyControlePlayerData.controlPlayer.Pos() + VectorCal.TurnVec3WithAngle(player.m_dMyControlePlayerData.AniOffset, player.m_dMyControlePlayerData.controlPlayer.Angle(), 2);

                            // ballOffset is reused here as the lunge vector. Its horizontal part
                            // is capped at MaxXZoffset, keeping direction. For example, a gap of
                            // (3, 0, 4) with a cap of 2 becomes (1.2, 0, 1.6). Its vertical part
                            // is clamped to MinYoffset..MaxYoffset.
                            player.m_dMyControlePlayerData.ballOffset = player.m_dMyControlePlayerData.ballReachPos - fieldPlayerOffset;
                            player.m_dMyControlePlayerData.ballOffset.y = 0;
                            float XZoffset = Mathf.Clamp(player.m_dMyControlePlayerData.ballOffset.magnitude, 0, player.m_dMyControlePlayerData.MaxXZoffset);
                            player.m_dMyControlePlayerData.ballOffset = player.m_dMyControlePlayerData.ballOffset.normalized * XZoffset;
                            player.m_dMyControlePlayerData.ballOffset.y = Mathf.Clamp(player.m_dMyControlePlayerData.ballReachPos.y - (
                                fieldPlayerOffset.y
                                ), player.m_dMyControlePlayerData.MinYoffset, player.m_dMyControlePlayerData.MaxYoffset);  //用指定的速度来达到指定的位置

                            player.m_dMyControlePlayerData.controlPlayer.animationCtrl.PlayAnimation(player.m_dMyControlePlayerData.aniType);
                            player.m_dMyControlePlayerData.controlPlayer.SetCurrentRunMode(run_mode.AppointVel, Vector3.zero);
                            // Dividing by the reach time makes the body travel the whole lunge
                            // vector during the animation, so the head arrives with the ball.
                            player.m_dMyControlePlayerData.controlPlayer.SetVelocity(player.m_dMyControlePlayerData.ballOffset / player.m_dMyControlePlayerData.animationReachTime);
                            player.m_dMyControlePlayerData.commonTimeRegulator.ResetPeriodTime(player.m_dMyControlePlayerData.animationReachTime);
                            player.m_dMyControlePlayerData.currentCatchBallCommonStates = CatchBallCommonStates.playAnimaition;
                        }
                    }
                    else
                    {
                        // Between timer ends, commonUpdateTimeRegulator limits how often the
                        // prediction and the wait timer are refreshed, allowing for the ball's
                        // path changing mid-flight.
                        if (player.m_dMyControlePlayerData.commonUpdateTimeRegulator.IsTimeEnd())
                        {
                            player.m_dMyControlePlayerData.commonUpdateTimeRegulator.ReEnableRegulator();
                            player.m_dMyControlePlayerData.ball.getBallFlyingPosition(player.m_dMyControlePlayerData.AniOffset.y, false, ref player.m_dMyControlePlayerData.ballReachPos, ref player.m_dMyControlePlayerData.ballReachTime);

                            waitTime = player.m_dMyControlePlayerData.ballReachTime - player.m_dMyControlePlayerData.animationReachTime - 0.04f;
                            player.m_dMyControlePlayerData.commonTimeRegulator.ResetPeriodTime(waitTime);
                        }
                    }
                    break;
                case CatchBallCommonStates.playAnimaition:
                    // At the moment of contact, the header succeeds if the head point is within
                    // the squared distance ParamLoader.TouQiuWithHeadSqr of the ball.
                    if (player.m_dMyControlePlayerData.commonTimeRegulator.IsTimeEnd())
                    {
                        bool ifCanCatch;
                        // During live play the result is stored. During playback the stored result
                        // is read instead, so a replay takes the same branch without recomputing
                        // the distance.
                        if (!SoccerPitch.isPlayingBack)
                        {
                            ifCanCatch = (player.m_dMyControlePlayerData.HeadPoint.position - player.m_dMyControlePlayerData.ball.GetPosition()).sqrMagnitude < ParamLoader.TouQiuWithHeadSqr;
                            //记录结果走的分支
                            SaveDataRelativeToBody.AddBoolDataRelativeToBody(ifCanCatch);
                        }
                        else
                        {
                            ifCanCatch = SaveDataRelativeToBody.GetBoolDataRelativeToBody();
                        }
                        if (ifCanCatch)
                        {
                            // On success, the ball is headed with a speed from the player's
                            // capacity, this team becomes the controlling team, and all players
                            // are told a shot was made.
                            Vector3 shootDir = PlayerCapacitySteeringClass.GetHeadHitSpeed(player.m_dMyControlePlayerData.controlPlayer.m_player, player.m_dMyControlePlayerData.ball.GetPosition(), player.m_dMyControlePlayerData.ball.GetVelocity());
                            player.m_dMyControlePlayerData.controlPlayer.HitBall(shootDir);
                            SoccerPitch.GetInstance().SetControlTeam(player.m_dMyControlePlayerData.controlPlayer.m_player.Team().Color(), player.m_dMyControlePlayerData.controlPlayer.m_player);
                            MessageDispatcher.GetInstance().DispatchMsg(MessageSendTarget.Mst_AllPlayers,
                                player.m_dMyControlePlayerData.controlPlayer.m_player.ID(), MessageType.Msg_HasShoot);
                        }
                        player.m_dMyControlePlayerData.ballOffset.x = 0;
                        player.m_dMyControlePlayerData.ballOffset.z = 0;
                        // Whether or not contact happened, the player is given a downward velocity
                        // to come back from the lunge while the follow-through plays.
                        player.m_dMyControlePlayerData.controlPlayer.SetVelocity(new Vector3(0, -5f, 0));
                        player.m_dMyControlePlayerData.commonTimeRegulator.ResetPeriodTime(player.m_dMyControlePlayerData.animationAfterTime);
                        player.m_dMyControlePlayerData.currentCatchBallCommonStates = CatchBallCommonStates.playRestAnimation;
                    }
                    break;
                case CatchBallCommonStates.playRestAnimation:
                    // The player is kept from sinking below the ground during the descent. At the
                    // end of the follow-through, y is forced to 0 and movement stops.
                    if (player.m_dMyControlePlayerData.controlPlayer.Pos().y < 0)
                    {
                        player.m_dMyControlePlayerData.controlPlayer.SetPosition(new Vector3(player.m_dMyControlePlayerData.controlPlayer.Pos().x, 0, player.m_dMyControlePlayerData.controlPlayer.Pos().z));
                        player.m_dMyControlePlayerData.controlPlayer.SetVelocity(Vector3.zero);
                    }
                    if (player.m_dMyControlePlayerData.commonTimeRegulator.IsTimeEnd())
                    {
                        player.m_dMyControlePlayerData.currentCatchBallCommonStates = CatchBallCommonStates.finishCatchBall;
                        player.m_dMyControlePlayerData.controlPlayer.SetPosition(new Vector3(player.m_dMyControlePlayerData.controlPlayer.Pos().x, 0, player.m_dMyControlePlayerData.controlPlayer.Pos().z));
                        player.m_dMyControlePlayerData.controlPlayer.SetVelocity(Vector3.zero);
                    }
                    break;
                case CatchBallCommonStates.finishCatchBall:
                    // The change to RunWithoutBall happens on the Execute after finishCatchBall is
                    // set, one update later.
                    player.GetFSM().ChangeState(RunWithoutBall.GetInstance());
                    break;
            }
        }
        public override void Exit(MyControlPlayer player)
        {
        }

        /// <summary>
        /// No message is handled in this state, so every telegram returns false.
        /// </summary>
        public override bool OnMessage(MyControlPlayer fieldPlayer, Telegram telegram)
        {
            return false;
        }
    }

}
