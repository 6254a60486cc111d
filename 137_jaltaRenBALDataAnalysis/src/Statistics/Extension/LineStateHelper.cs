/*
 * Classifies LineStates values through extension-method predicates, from single-state checks to
 * grouped families such as talk, hold and ACD. It also turns line states into display names and
 * converts them to and from AgentStates. The methods keep no state; their only side effect is an
 * ERROR log when a switch meets a value it does not map.
 */
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;


namespace jaltaRen.BAL.DataAnalysis.Statistics.Extension
{
    public static class LineStateHelper
    {
        /// <summary>
        /// True for every value except NotKnown, including Idle and Unknown.
        /// </summary>
        public static bool IsActive(this LineStates lineState)
        {
            return lineState != LineStates.NotKnown;
        }

        public static bool IsIdle(this LineStates lineState)
        {
            return lineState == LineStates.Idle;
        }

        public static bool IsRinging(this LineStates lineState)
        {
            return LineStates.Ringing == lineState;
        }

        public static bool IsRingingNonACD(this LineStates lineState)
        {
            return LineStates.NonACDRinging == lineState;
        }

        public static bool IsACD(this LineStates lineState)
        {
            return LineStates.ACD == lineState;
        }


        /// <summary>
        /// Covers an ACD call in talk or on hold. IsACDState adds Ringing to this set, and IsAnyACD
        /// adds both Ringing and Worktimer.
        /// </summary>
        public static bool IsActiveACDState(this LineStates lineState)
        {
            return LineStates.ACD == lineState || LineStates.ACDHold == lineState;
        }

        public static bool IsACDHold(this LineStates lineState)
        {
            return LineStates.ACDHold == lineState;
        }

        public static bool IsNonACD(this LineStates lineState)
        {
            return LineStates.NonACD == lineState;
        }

        public static bool IsNonACDHold(this LineStates lineState)
        {
            return LineStates.NonACDHold == lineState;
        }

        public static bool IsOutbound(this LineStates lineState)
        {
            return LineStates.Outbound == lineState;
        }

        public static bool IsOutboundHold(this LineStates lineState)
        {
            return LineStates.OutboundHold == lineState;
        }


        /// <summary>
        /// Ringing here is the ACD ringing state. NonACDRinging is not part of IsACDState,
        /// IsNonACDState, IsHoldState, IsTalkState or IsAnyACD.
        /// </summary>
        public static bool IsACDState(this LineStates lineState)
        {
            return LineStates.Ringing == lineState || LineStates.ACD == lineState || LineStates.ACDHold == lineState;
        }

        public static bool IsNonACDState(this LineStates lineState)
        {
            return LineStates.NonACD == lineState || LineStates.NonACDHold == lineState;
        }
        public static bool IsOutboundState(this LineStates lineState)
        {
            return LineStates.Outbound == lineState || LineStates.OutboundHold == lineState;
        }
        /// <summary>
        /// The same three states that LineInfo.IsTalkState combines from its single-state
        /// properties.
        /// </summary>
        public static bool IsTalkState(this LineStates lineState)
        {
            return LineStates.ACD == lineState || LineStates.NonACD == lineState || LineStates.Outbound == lineState;
        }

        /// <summary>
        /// The same three states as IsOnHold. LineInfo.Hold uses this check to log and ignore a
        /// hold request on a line that is already held.
        /// </summary>
        public static bool IsHoldState(this LineStates lineState)
        {
            return (LineStates.ACDHold == lineState ||
                LineStates.NonACDHold == lineState ||
                LineStates.OutboundHold == lineState);
        }

        public static bool IsWorktimer(this LineStates lineState)
        {
            return LineStates.Worktimer == lineState;
        }

        public static bool IsOffHook(this LineStates lineState)
        {
            return LineStates.OffHook == lineState;
        }

        /// <summary>
        /// Extends IsActiveACDState with Ringing and Worktimer, so a line in the work timer counts
        /// here even though no call is up.
        /// </summary>
        public static bool IsAnyACD(this LineStates lineState)
        {
            return IsActiveACDState(lineState) ||
                lineState == LineStates.Ringing ||
                lineState == LineStates.Worktimer;
        }

        /// <summary>
        /// Unknown, NotKnown and any other unlisted value log an error and yield "Unknown". OffHook
        /// is rendered as "Offhook".
        /// </summary>
        public static string StateToString(this LineStates lineState)
        {
            string result;

            switch (lineState)
            {
                case LineStates.Idle:
                    result = "Idle";
                    break;
                case LineStates.Ringing:
                    result = "Ringing";
                    break;
                case LineStates.ACD:
                    result = "ACD";
                    break;
                case LineStates.ACDHold:
                    result = "ACDHold";
                    break;
                case LineStates.NonACD:
                    result = "NonACD";
                    break;
                case LineStates.NonACDHold:
                    result = "NonACDHold";
                    break;
                case LineStates.Outbound:
                    result = "Outbound";
                    break;
                case LineStates.OutboundHold:
                    result = "OutboundHold";
                    break;
                case LineStates.Worktimer:
                    result = "Worktimer";
                    break;
                case LineStates.OffHook:
                    result = "Offhook";
                    break;
                case LineStates.NonACDRinging:
                    result = "NonACDRinging";
                    break;
                default:
                    Logger.Log(Level.ERROR, "Unknown Line State: " + lineState.ToString());
                    result = "Unknown";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Maps each line state to the agent state of the same name, with NonACDRinging becoming
        /// RingingNonACD. Unmapped values such as Unknown or NotKnown log an error and return
        /// AgentStates.Unknown.
        /// </summary>
        public static AgentStates GetAgentStateForLineState(this LineStates lineState)
        {
            AgentStates state = AgentStates.Unknown;

            switch (lineState)
            {
                case LineStates.Ringing:
                    state = AgentStates.Ringing;
                    break;
                case LineStates.ACD:
                    state = AgentStates.ACD;
                    break;
                case LineStates.ACDHold:
                    state = AgentStates.ACDHold;
                    break;
                case LineStates.NonACD:
                    state = AgentStates.NonACD;
                    break;
                case LineStates.NonACDHold:
                    state = AgentStates.NonACDHold;
                    break;
                case LineStates.Outbound:
                    state = AgentStates.Outbound;
                    break;
                case LineStates.OutboundHold:
                    state = AgentStates.OutboundHold;
                    break;
                case LineStates.Worktimer:
                    state = AgentStates.Worktimer;
                    break;
                case LineStates.Idle:
                    state = AgentStates.Idle;
                    break;
                case LineStates.OffHook:
                    state = AgentStates.OffHook;
                    break;
                case LineStates.NonACDRinging:
                       state = AgentStates.RingingNonACD;
                       break;
                default:
                    Logger.Log(Level.ERROR, "Unknown agent state [{0}]. Check if Agent state is valid. returning Idle Line", lineState);
                    break;
            }

            return state;
        }

        /// <summary>
        /// Not an extension method. Unlisted agent states, RingingNonACD among them, log an error
        /// and fall back to Idle. So a round trip from NonACDRinging goes through RingingNonACD and
        /// comes back as Idle, not the starting state.
        /// </summary>
        public static LineStates GetLineStateForAgentState(AgentStates agentState)
        {
            LineStates state = LineStates.Idle;

            switch (agentState)
            {
                case AgentStates.Ringing:
                    state = LineStates.Ringing;
                    break;
                case AgentStates.ACD:
                    state = LineStates.ACD;
                    break;
                case AgentStates.ACDHold:
                    state = LineStates.ACDHold;
                    break;
                case AgentStates.NonACD:
                    state = LineStates.NonACD;
                    break;
                case AgentStates.NonACDHold:
                    state = LineStates.NonACDHold;
                    break;
                case AgentStates.Outbound:
                    state = LineStates.Outbound;
                    break;
                case AgentStates.OutboundHold:
                    state = LineStates.OutboundHold;
                    break;
                case AgentStates.Worktimer:
                    state = LineStates.Worktimer;
                    break;
                case AgentStates.Idle:
                    state = LineStates.Idle;
                    break;
                case AgentStates.OffHook:
                    state = LineStates.OffHook;
                    break;
                default:
                    Logger.Log(Level.ERROR, "Unknown agent state [{0}]. Check if Agent state is valid. returning Idle Line", agentState);
                    break;
            }

            return state;
        }

        /// <summary>
        /// A plain static twin of IsHoldState, visible only inside the assembly.
        /// </summary>
        internal static bool IsOnHold(LineStates currentLineState)
        {
            switch (currentLineState)
            {
                case LineStates.ACDHold:
                case LineStates.NonACDHold:
                case LineStates.OutboundHold:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// NotKnown loses to everything: a NotKnown state2 gives true and a NotKnown state1 gives
        /// false, and because state2 is checked first, two NotKnown values give true. Otherwise the
        /// enum values are compared, giving true when state1's value is less than or equal to
        /// state2's, so equal states also give true.
        /// </summary>
        public static bool IsState1Greater(LineStates state1, LineStates state2)
        {
            var isState1Greater = false;

            if (state2 == LineStates.NotKnown)
            {
                isState1Greater = true;
            }
            else if (state1 == LineStates.NotKnown)
            {
                isState1Greater = false;
            }
            else
            {
                isState1Greater = state1 <= state2;
            }

            return isState1Greater;
        }
    }
}
