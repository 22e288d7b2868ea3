/*
 * Defines the centre-back's match-phase states, each a lazily created singleton that delegates its
 * work to a matching Common state. On Enter, a state makes sure the player's sub state machine
 * exists, points it at the Common state and runs that state's Enter. Execute then forwards each
 * tick to the sub machine's Update, and Exit runs the current sub-state's Exit. The sub machine
 * lives on the player's base data, so every wrapper here reuses the same machine and only swaps
 * its current state. A few wrappers first set stand positions or pick a server or non-server
 * variant, and one handles a message itself.
 */
using UnityEngine;
using LitJson;

namespace CenterBackStates
{
	/// <summary>
	/// Wrapper that hands the centre-back over to CommonLoseScores. Besides its singleton
	/// reference, the class holds no data of its own.
	/// </summary>
	internal class LoseScores : State<CenterBack> {
		/// <summary>
		/// One instance serves every CenterBack. This works because Enter, Execute and Exit read
		/// and write only the player passed in, never a field of the state.
		/// </summary>
		static LoseScores instance;
		
		/// <summary>
		/// Private, so GetInstance is the only source of instances.
		/// </summary>
		LoseScores() {
		}
		
		/// <summary>
		/// Creates the instance on the first call and returns that same object on every later call.
		/// </summary>
		public static LoseScores GetInstance() {
			if (instance == null) {
				instance = new LoseScores();
			}
			
			return instance;
		}
		
		public override void Enter(CenterBack player) {
			// The sub machine is created once per player and then reused by every wrapper in this
			// file. The player is passed as its owner, so CenterBack must be usable as a
			// MyPlayerBase.
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}
			
			// Replacing the current sub-state is what switches behaviour between phases. If the
			// outgoing state was one of these wrappers, its Exit has already run the old
			// sub-state's Exit.
			player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonLoseScores.GetInstance());
			// The new sub-state's Enter is called directly with this player, so its setup runs
			// before the first Execute tick reaches Update.
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}
		
		/// <summary>
		/// Enter must have run for this player first. If the sub machine were still null, Update
		/// would throw a NullReferenceException.
		/// </summary>
		public override void Execute(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}
		
		/// <summary>
		/// Only the sub-state's Exit runs here. The sub machine and its current state stay in place
		/// until the next wrapper's Enter replaces the state.
		/// </summary>
		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}
		
		/// <summary>
		/// Returning false reports the telegram as not handled. This wrapper does not pass it on to
		/// the sub machine.
		/// </summary>
		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram) {
			return false;
		}
	}
	
	/// <summary>
	/// Same delegation as LoseScores, with CommonKickOut as the sub-state.
	/// </summary>
	internal class KickOut : State<CenterBack> {
		static KickOut instance;

		KickOut() {
		}

		public static KickOut GetInstance() {
			if (instance == null) {
				instance = new KickOut();
			}

			return instance;
		}

		public override void Enter(CenterBack player) {
			// Also creates the sub machine if it is missing, so entering KickOut first for a
			// player works without any earlier state having run.
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}

			player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonKickOut.GetInstance());
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}

		public override void Execute(CenterBack player) {
			// Each tick runs whatever the sub machine currently holds, which may have moved on
			// from CommonKickOut if that state changed it.
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}

		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}

		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram) {
			return false;
		}
	}
	
	/// <summary>
	/// Pairs with CommonOppoentKickOut the same way KickOut pairs with CommonKickOut; both names
	/// are used as spelled.
	/// </summary>
	internal class OppoentKickOut : State<CenterBack> {
		static OppoentKickOut instance;

		OppoentKickOut() {
		}

		public static OppoentKickOut GetInstance() {
			if (instance == null) {
				instance = new OppoentKickOut();
			}

			return instance;
		}

		public override void Enter(CenterBack player) {
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}

			player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonOppoentKickOut.GetInstance());
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}

		public override void Execute(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}

		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}

		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram) {
			return false;
		}
	}
	
	/// <summary>
	/// Unlike most wrappers here, this one also places the player before delegating, and then
	/// chooses between two Common states.
	/// </summary>
	internal class GameEdgeReserve : State<CenterBack> {
		static GameEdgeReserve instance;

		GameEdgeReserve() {
		}

		public static GameEdgeReserve GetInstance() {
			if (instance == null) {
				instance = new GameEdgeReserve();
			}

			return instance;
		}

		public override void Enter(CenterBack player) {
			
			// The stand position is set before the sub machine is touched, so the Common state's
			// Enter runs with the new position already applied.
			if (player.Team().GetIsServeTeam()) {
				// For the serving team, the side is the opposite of the team's region: left region
				// gives SetAttackRightStandPos and right region gives SetAttackLeftStandPos. A
				// region value that is neither left nor right matches no case and leaves the
				// position unchanged.
				switch(player.Team().m_dSoccerTeamData.m_pTeamRegion) {
				case team_region.left:
					player.SetAttackRightStandPos();
					break;
				case team_region.right:
					player.SetAttackLeftStandPos();
					break;
				}
			} else {
				// For the other team, the side matches the region: left gives
				// SetDefendLeftStandPos and right gives SetDefendRightStandPos. Again, any other
				// region sets nothing.
				switch(player.Team().m_dSoccerTeamData.m_pTeamRegion) {
				case team_region.left:
					player.SetDefendLeftStandPos();
					break;
					
				case team_region.right:
					player.SetDefendRightStandPos();
					break;
				}
			}

			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}
			
			// The team-level serve check above chose the position, but this player-level check
			// chooses the sub-state. The server gets CommonGameEdgeReserve and every other
			// centre-back gets CommonGameEdgeNotReserve. For example, a centre-back on the serving
			// team who is not the server gets an attack position plus the NotReserve state.
			if (player.GetIsServer()) {
				player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonGameEdgeReserve.GetInstance());
			} else {
				player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonGameEdgeNotReserve.GetInstance());
			}

			// Runs the Enter of whichever of the two sub-states was chosen above.
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}
		
		public override void Execute(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}

		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}

		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram) {
			return false;
		}
	}
	
	/// <summary>
	/// Like GameEdgeReserve, it splits on GetIsServer, but it sets no stand position of its own.
	/// </summary>
	internal class GameMiddleReserve : State<CenterBack> {
		static GameMiddleReserve instance;
		
		GameMiddleReserve() {
		}
		
		public static GameMiddleReserve GetInstance() {
			if (instance == null) {
				instance = new GameMiddleReserve();
			}
			
			return instance;
		}
		
		public override void Enter(CenterBack player) {
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}
			
			// The server gets CommonGameMiddleReserve; any other centre-back gets
			// CommonGameMiddleNotReserve.
			if (player.GetIsServer()) {
				player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonGameMiddleReserve.GetInstance());
			} else {
				player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonGameMiddleNotReserve.GetInstance());
			}
			
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}
		public override void Execute(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}
		
		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}
		
		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram) {
			return false;
		}
	}
	
	/// <summary>
	/// Same server split as GameMiddleReserve, using the corner pair of Common states.
	/// </summary>
	internal class GameCornerReserve : State<CenterBack> {
		static GameCornerReserve instance;

		GameCornerReserve() {
		}

		public static GameCornerReserve GetInstance() {
			if (instance == null) {
				instance = new GameCornerReserve();
			}

			return instance;
		}

		public override void Enter(CenterBack player) {
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}

			// The server gets CommonGameCornerReserve; any other centre-back gets
			// CommonGameCornerNotReserve.
			if (player.GetIsServer()) {
				player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonGameCornerReserve.GetInstance());
			} else {
				player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonGameCornerNotReserve.GetInstance());
			}
			
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}

		public override void Execute(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}

		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}

		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram) {
			return false;
		}
	}
	
	/// <summary>
	/// Has no server split: every centre-back gets CommonGameGoalReserve, unlike the edge, middle
	/// and corner wrappers.
	/// </summary>
	internal class GameGoalReserve : State<CenterBack> {
		static GameGoalReserve instance;
		
		GameGoalReserve() {
		}
		
		public static GameGoalReserve GetInstance() {
			if (instance == null) {
				instance = new GameGoalReserve();
			}
			
			return instance;
		}
		
		public override void Enter(CenterBack player) {
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}

			player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonGameGoalReserve.GetInstance());
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}
		
		public override void Execute(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}
		
		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}
		
		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram) {
			return false;
		}
	}

	
	/// <summary>
	/// The only wrapper here that also changes the sub machine's global state.
	/// </summary>
	internal class GameGoalReturnBack : State<CenterBack> {
		static GameGoalReturnBack instance;

		GameGoalReturnBack() {
		}
		
		public static GameGoalReturnBack GetInstance() {
			if (instance == null) {
				instance = new GameGoalReturnBack();
			}
			
			return instance;
		}

		public override void Enter(CenterBack player) {
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}

			// The sub-state is CommonGameGoalServeReturnBack, even though the wrapper's name
			// leaves out "Serve".
			player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonGameGoalServeReturnBack.GetInstance());
			// The global state is cleared before the new sub-state's Enter, so that Enter and the
			// following Updates see a sub machine with no global state. No wrapper in this file
			// sets one back.
			player.m_dMyPlayerBaseData.m_pSubMathchine.SetGlobalState(null);
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}

		public override void Execute(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}

		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}

		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram) {
			return false;
		}
	}
	
	/// <summary>
	/// Delegates to CommonGameGoalServeRunToReceiveBall. It is the only wrapper here whose
	/// OnMessage handles a telegram.
	/// </summary>
	internal class GameGoalRunToReceiveBall : State<CenterBack> {
		static GameGoalRunToReceiveBall instance;
		
		GameGoalRunToReceiveBall() {
		}
		
		public static GameGoalRunToReceiveBall GetInstance() {
			if (instance == null) {
				instance = new GameGoalRunToReceiveBall();
			}
			
			return instance;
		}
		public override void Enter(CenterBack player) {
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}
			
			// The sub-state keeps running until a message or the owning machine changes state.
			// Stopping the run on Msg_GameGoalStopRun does not replace it.
			player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonGameGoalServeRunToReceiveBall.GetInstance());
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}
		
		public override void Execute(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}
		
		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}
		
		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram) {
			// Dispatches on the message type. Only one type is acted on; the empty default leaves
			// the rest to the return false at the end.
			switch (telegram.msg) {
			// On this message the player is put into run_mode.Idle with a zero vector, and true
			// marks the telegram as handled. The current sub-state stays
			// CommonGameGoalServeRunToReceiveBall.
			case MessageType.Msg_GameGoalStopRun: {
				fieldPlayer.m_dMyPlayerBaseData.m_pPlayer.SetCurrentRunMode(run_mode.Idle, Vector3.zero);
				
				return true;
			} break;
			default: {
			} break;
			}
			
			// Any other message type is reported as not handled.
			return false;
		}
	}

	
	/// <summary>
	/// Delegates to CommonGameCornerServeReceiveBall with no server split, unlike
	/// GameCornerReserve.
	/// </summary>
	internal class GameCornerServeReceiveBall : State<CenterBack> {
		static GameCornerServeReceiveBall instance;

		GameCornerServeReceiveBall() {
		}

		public static GameCornerServeReceiveBall GetInstance() {
			if (instance == null) {
				instance = new GameCornerServeReceiveBall();
			}

			return instance;
		}

		public override void Enter(CenterBack player) {
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}

			player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonGameCornerServeReceiveBall.GetInstance());
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}

		public override void Execute(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}

		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}

		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram) {
			return false;
		}
	}
	
	/// <summary>
	/// Delegates to CommonGoalKeeperGetTheBall; the centre-back reuses the Common state unchanged.
	/// </summary>
	internal class GoalKeeperGetTheBall : State<CenterBack> {
		static GoalKeeperGetTheBall instance;
		
		GoalKeeperGetTheBall() {
		}
		
		public static GoalKeeperGetTheBall GetInstance() {
			if (instance == null) {
				instance = new GoalKeeperGetTheBall();
			}
			
			return instance;
		}
		
		public override void Enter(CenterBack player) {
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}
			
			player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonGoalKeeperGetTheBall.GetInstance());
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}
		
		public override void Execute(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}
		
		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}
		
		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram) {
			return false;
		}
	}
	
	
	/// <summary>
	/// Uses CommonGoalServeRunToReceiveBall and, unlike GameGoalRunToReceiveBall, handles no
	/// message itself.
	/// </summary>
	internal class GoalServeRunToReceiveBall : State<CenterBack> {
		static GoalServeRunToReceiveBall instance;

		GoalServeRunToReceiveBall() {
		}

		public static GoalServeRunToReceiveBall GetInstance() {
			if (instance == null) {
				instance = new GoalServeRunToReceiveBall();
			}

			return instance;
		}

		public override void Enter(CenterBack player) {
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}
			
			player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonGoalServeRunToReceiveBall.GetInstance());
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}

		public override void Execute(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}

		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}

		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram) {
			return false;
		}
	}
	
	
	/// <summary>
	/// Delegates to CommonHasOffside.
	/// </summary>
	internal class HasOffside : State<CenterBack> {
		static HasOffside instance;

		HasOffside() {
		}

		public static HasOffside GetInstance() {
			if (instance == null) {
				instance = new HasOffside();
			}

			return instance;
		}

		public override void Enter(CenterBack player) {
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}

			player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonHasOffside.GetInstance());
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}

		public override void Execute(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}

		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}

		/// <summary>
		/// The parameter is named player here rather than fieldPlayer, with the same meaning; the
		/// telegram is still reported as not handled.
		/// </summary>
		public override bool OnMessage(CenterBack player, Telegram telegram) {
			return false;
		}
	}
	
	
	/// <summary>
	/// Delegates to CommonGameIndirectFreeKick; the direct free kick below has its own, separate
	/// Common state.
	/// </summary>
	internal class GameIndirectFreeKick : State<CenterBack> {
		static GameIndirectFreeKick instance;

		GameIndirectFreeKick() {
		}

		public static GameIndirectFreeKick GetInstance() {
			if (instance == null) {
				instance = new GameIndirectFreeKick();
			}

			return instance;
		}

		public override void Enter(CenterBack player) {
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}

			player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonGameIndirectFreeKick.GetInstance());
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}

		public override void Execute(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}

		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}

		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram) {
			return false;
		}
	}
	
	/// <summary>
	/// Delegates to CommonGameDirectFreeKick.
	/// </summary>
	internal class GameDirectFreeKick : State<CenterBack> {
		static GameDirectFreeKick instance;
		
		GameDirectFreeKick() {
		}
		
		public static GameDirectFreeKick GetInstance() {
			if (instance == null) {
				instance = new GameDirectFreeKick();
			}
			
			return instance;
		}
		
		public override void Enter(CenterBack player) {
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}
			
			player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonGameDirectFreeKick.GetInstance());
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}
		
		public override void Execute(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}
		
		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}
		
		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram) {
			return false;
		}
	}
	

	/// <summary>
	/// Delegates to CommonGamePenalties, which is separate from the CommonGamePenaltyShootout used
	/// by GamePenaltyShootout.
	/// </summary>
	internal class GamePenalties : State<CenterBack> {
		static GamePenalties instance;

		GamePenalties() {
		}

		public static GamePenalties GetInstance() {
			if (instance == null) {
				instance = new GamePenalties();
			}

			return instance;
		}

		public override void Enter(CenterBack player) {
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}

			player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonGamePenalties.GetInstance());
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}

		public override void Execute(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}

		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}

		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram) {
			return false;
		}
	}
	
	/// <summary>
	/// Delegates to CommonReadyToShoot.
	/// </summary>
	internal class ReadyToShoot : State<CenterBack> {
		static ReadyToShoot instance;

		ReadyToShoot() {
		}

		public static ReadyToShoot GetInstance() {
			if (instance == null) {
				instance = new ReadyToShoot();
			}

			return instance;
		}

		public override void Enter(CenterBack player) {
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}

			player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonReadyToShoot.GetInstance());
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}

		public override void Execute(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}

		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}

		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram) {
			return false;
		}
	}
	
	/// <summary>
	/// Delegates to CommonReadyToPass.
	/// </summary>
	internal class ReadyToPass : State<CenterBack> {
		static ReadyToPass instance;

		ReadyToPass() {
		}

		public static ReadyToPass GetInstance() {
			if (instance == null) {
				instance = new ReadyToPass();
			}

			return instance;
		}

		public override void Enter(CenterBack player) {
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}

			player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonReadyToPass.GetInstance());
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}

		public override void Execute(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}

		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}

		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram) {
			return false;
		}
	}
	
	/// <summary>
	/// Maps to CommonSlidingDropDown, whose name leaves out the "Ball" in this wrapper's name.
	/// </summary>
	internal class SlidingBallDropDown : State<CenterBack> {
		static SlidingBallDropDown instance;

		SlidingBallDropDown() {
		}

		public static SlidingBallDropDown GetInstance() {
			if (instance == null) {
				instance = new SlidingBallDropDown();
			}

			return instance;
		}

		public override void Enter(CenterBack player) {
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}

			player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonSlidingDropDown.GetInstance());
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}

		public override void Execute(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}

		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}

		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram) {
			return false;
		}
	}
	
	/// <summary>
	/// Delegates to CommonSlidingFouled.
	/// </summary>
	internal class SlidingFouled : State<CenterBack> {
		static SlidingFouled instance;

		SlidingFouled() {
		}

		public static SlidingFouled GetInstance() {
			if (instance == null) {
				instance = new SlidingFouled();
			}

			return instance;
		}

		public override void Enter(CenterBack player) {
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}

			player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonSlidingFouled.GetInstance());
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}

		public override void Execute(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}

		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}

		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram) {
			return false;
		}
	}

	/// <summary>
	/// Declares no constructor, so unlike the other states here it keeps the default public one.
	/// GetInstance still returns one shared instance.
	/// </summary>
	internal class GameOver : State<CenterBack>
	{
		static GameOver instance;
		
		public static GameOver GetInstance()
		{
			if (instance == null)
			{
				instance = new GameOver();
			}
			
			return instance;
		}
		
		public override void Enter(CenterBack player)
		{
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null)
			{
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}
			
			// Delegates to CommonGameOver. Execute keeps calling Update on it each tick until the
			// owning machine leaves this state.
			player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonGameOver.GetInstance());
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}
		
		public override void Execute(CenterBack player)
		{
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}
		
		public override void Exit(CenterBack player)
		{
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}
		
		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram)
		{
			return false;
		}
	}
	

	/// <summary>
	/// Delegates to CommonGamePenaltyShootout.
	/// </summary>
	internal class GamePenaltyShootout : State<CenterBack> {
		static GamePenaltyShootout instance;
		
		GamePenaltyShootout() {
		}
		
		public static GamePenaltyShootout GetInstance() {
			if (instance == null) {
				instance = new GamePenaltyShootout();
			}
			
			return instance;
		}
		
		public override void Enter(CenterBack player) {
			if (player.m_dMyPlayerBaseData.m_pSubMathchine == null) {
				player.m_dMyPlayerBaseData.m_pSubMathchine = new StateMachine<MyPlayerBase>(player);
			}
			
			player.m_dMyPlayerBaseData.m_pSubMathchine.SetCurrentState(CommonGamePenaltyShootout.GetInstance());
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Enter(player);
		}
		
		public override void Execute(CenterBack player) {
			// As in every wrapper here, this relies on the sub machine created in Enter, or by an
			// earlier state, being present on the player.
			player.m_dMyPlayerBaseData.m_pSubMathchine.Update();
		}
		
		public override void Exit(CenterBack player) {
			player.m_dMyPlayerBaseData.m_pSubMathchine.GetCurrentState().Exit(player);
		}
		
		public override bool OnMessage(CenterBack fieldPlayer, Telegram telegram) {
			return false;
		}
	}
	
}
