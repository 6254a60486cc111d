using System.Linq;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Properties;

namespace jaltaRen.BAL.DataAnalysis.Devices;

/// <summary>
/// Maps agent call states to availability categories and ranks states against each other so that
/// concurrent calls on one agent resolve to a single reported state.
/// </summary>
public static class AgentStateHelper {
    #region StateMgr Helpers

    /// <summary>
    /// ACD ringing, talking and hold count as Available, while non-ACD and direct calls count as
    /// Busy. Any state not listed, including Unknown and LoggedOutFromQueue, yields NoState.
    /// </summary>
    static public AgentAvailableState ToAvailableState(this AgentStates state) {
        switch (state) {
            case AgentStates.ACD:
            case AgentStates.ACDHold:
            case AgentStates.Ringing:
            case AgentStates.ReservationHeldLocally:
                return AgentAvailableState.Available;
            case AgentStates.NonACD:
            case AgentStates.NonACDHold:
            case AgentStates.TalkingDirect:
            case AgentStates.HoldDirect:
            case AgentStates.RingingLocal:
            case AgentStates.RingingNonACD:
                return AgentAvailableState.Busy;
            case AgentStates.DND:
            case AgentStates.MKB:
                return AgentAvailableState.Unavailable;
            case AgentStates.Worktimer:
                // Wrap-up time is reported as Unavailable or Available depending on a
                // configuration setting, so the same state can be categorised differently per
                // installation.
                if (Properties.Settings.Default.IsWorktimerPeggedAsUnavailable)
                    return AgentAvailableState.Unavailable;
                else
                    return AgentAvailableState.Available;
            case AgentStates.Idle:
            case AgentStates.ReservationHeld:
                return AgentAvailableState.Idle;
            default:
                return AgentAvailableState.NoState;
        }
    }

    /// <summary>
    /// Determines if one state overrides another.
    /// </summary>
    static public bool IsOverridingState(AgentStates oldState, AgentStates newState) {
        // A strict comparison means equal weights never override, so the existing state is kept on
        // a tie.
        return GetStateWeight(newState) > GetStateWeight(oldState);
    }

    /// <summary>
    /// Only hold states have a talking counterpart; any other input, including a talking state,
    /// returns Unknown.
    /// </summary>
    static public AgentStates DetermineTalkState(this AgentStates holdState) {
        AgentStates result = AgentStates.Unknown;

        switch (holdState) {
            case AgentStates.ACDHold:
                result = AgentStates.ACD;
                break;
            case AgentStates.HoldDirect:
                result = AgentStates.TalkingDirect;
                break;
            case AgentStates.NonACDHold:
                result = AgentStates.NonACD;
                break;
        }

        return result;
    }

    /// <summary>
    /// Utility to determine if two states represent the "Out of Out Hold" state.
    /// </summary>
    static public bool IsOutAndOutHold(AgentStates state1, AgentStates state2) {
        // The order of the arguments does not matter: either the first is talking and the second
        // on hold, or the reverse.
        AgentStates destinationState = AgentStates.Unknown;
        AgentStates outboundState = AgentStates.Unknown;

        if ((IsTalkState(state1)) &&
            (IsHoldState(state2))) {
            destinationState = DetermineTalkState(state2);
            outboundState = state1;
        }

        if ((IsHoldState(state1)) &&
            (IsTalkState(state2))) {
            destinationState = DetermineTalkState(state1);
            outboundState = state2;
        }

        // This is true only when a direct talk is paired with a direct hold. ACD or non-ACD pairs
        // never match, even if talk and hold are of the same kind.
        if ((outboundState == AgentStates.TalkingDirect) &&
            (outboundState == destinationState))
            return (true);

        return (false);
    }

    /// <summary>
    /// Given two states, returns the state weigted as more crucial.
    /// </summary>
    /// <param name="state1">a state</param>
    /// <param name="state2">the other state</param>
    /// <returns>returns the overriding state from the parameters.</returns>
    static public AgentStates GetOverridingState(AgentStates state1, AgentStates state2) {
        // On equal weight the first argument wins, so GetOverridingState(Idle, Idle) returns
        // state1.
        return IsOverridingState(state1, state2) ? state2 : state1;
    }

    /// <summary>
    /// Determines the weight of one state against an other.
    /// </summary>
    static private int GetStateWeight(AgentStates state) {
        // A higher number means a more dominant state. For example, RingingACD (14) beats
        // TalkingACD (13), so a new ACD ring replaces an ongoing ACD talk. Reordering these values
        // changes which state every agent reports.
        switch (state) {
            case AgentStates.ReservationHeld:
                return 18;
            case AgentStates.ReservationHeldLocally:
                return 17;
            case AgentStates.RingingLocal:
                return 16;
            case AgentStates.RingingRemote:
                return 15;
            case AgentStates.Ringing:
                return 14;
            case AgentStates.ACD:
                return 13;
            case AgentStates.ACDHold:
                return 12;
            case AgentStates.RingingNonACD:
                return 11;
            case AgentStates.NonACD:
                return 10;
            case AgentStates.NonACDHold:
                return 9;
            case AgentStates.TalkingDirect:
                return 8;
            case AgentStates.HoldDirect:
                return 7;
            case AgentStates.Worktimer:
                return 6;
            case AgentStates.MKB:
                return 5;
            case AgentStates.DND:
                return 4;
            case AgentStates.Idle:
                return 3;
            case AgentStates.LoggedOut:
                return 2;
            case AgentStates.Unknown:
                return 1;
            // Unlisted states get 0, so they never override any listed state.
            default:
                return 0;
        }
    }
    #endregion
    #region General Testers
    /// <summary>
    /// Test if a state is logged out
    /// </summary>
    static public bool IsLoggedOutToQueue(this AgentStates state) {
        // Unknown is treated as logged out, so an agent with no reported state counts as not
        // logged in.
        return ((state == AgentStates.Unknown) || (AgentStates.LoggedOut == state));
    }

    /// <summary>
    /// Test if a state is idle
    /// </summary>
    static public bool IsIdle(this AgentStates state) {
        return (AgentStates.Idle == state);
    }

    /// <summary>
    /// Test if a state is ACD
    /// </summary>
    static public bool IsACDToQueue(this AgentStates state) {
        return (AgentStates.Ringing == state || AgentStates.ACD == state || AgentStates.ACDHold == state);
    }

    /// <summary>
    /// Test if a state is Non-ACD (Silent mon or whispering)
    /// </summary>
    static public bool IsNonACDToQueue(this AgentStates state) {
        return (AgentStates.RingingNonACD == state || AgentStates.NonACD == state || AgentStates.NonACDHold == state);
    }

    /// <summary>
    /// Test if a state is Outbound
    /// </summary>
    static public bool IsOutboundToQueue(this AgentStates state) {
        return (AgentStates.HoldDirect == state || AgentStates.TalkingDirect == state);
    }

    /// <summary>
    /// Test if a state is DND
    /// </summary>
    static public bool IsDND(this AgentStates state) {
        return (AgentStates.DND == state);
    }

    /// <summary>
    /// Test if a state is MKB
    /// </summary>
    static public bool IsMKB(this AgentStates state) {
        return (AgentStates.MKB == state);
    }

    /// <summary>
    /// Test if a agent is in wrap up
    /// </summary>
    static public bool IsWorktimer(this AgentStates state) {
        return (AgentStates.Worktimer == state);
    }

    /// <summary>
    /// Determines which agent state determine occupancy
    /// </summary>
    static public bool IsQueueOccupancyState(this AgentStates state) {
        // RingingACD counts toward occupancy, but RingingNonACD, RingingLocal, Idle and the
        // reservation states do not.
        return (AgentStates.ACD == state ||
            AgentStates.ACDHold == state ||
            AgentStates.DND == state ||
            AgentStates.MKB == state ||
            AgentStates.NonACD == state ||
            AgentStates.NonACDHold == state ||
            AgentStates.TalkingDirect == state ||
            AgentStates.HoldDirect == state ||
            AgentStates.Ringing == state ||
            AgentStates.Worktimer == state);
    }

    /// <summary>
    /// Determines if agent is in a hold state.
    /// </summary>
    static public bool IsHoldState(this AgentStates state) {
        return (AgentStates.ACDHold == state ||
            AgentStates.NonACDHold == state ||
            AgentStates.HoldDirect == state);
    }

    /// <summary>
    /// Determines if agent is in a talk state.
    /// </summary>
    static public bool IsTalkState(this AgentStates state) {
        return (AgentStates.ACD == state ||
            AgentStates.NonACD == state ||
            AgentStates.TalkingDirect == state);
    }

    /// <summary>
    /// Determines if agent is in Ringing state.
    /// </summary>
    static public bool IsRinging(this AgentStates state) {
        // Only ACD ringing is tested here; local, remote and non-ACD ringing return false.
        return AgentStates.Ringing == state;
    }
    #endregion
}
