/*
 * Decides whether a converged agent may be offered new work and reports when its work timer began.
 * Routing is refused while a ring is pending or while the overriding state is ACD, non-ACD or
 * outbound to a queue, or worktimer; otherwise the inherited rule decides.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    class AgnAgentNow : AgentNowData
    {
        public AgnAgentNow(ConvAgent device)
            : base(device)
        {
            // Keeps a ConvAgent-typed reference so the getters can reach IsPendingRinging and
            // WorkTimerStartTime.
            MyConvAgent = device;
        }


        public ConvAgent MyConvAgent
        {
            get;
            set;
        }

        public override bool RoutingAllowed
        {
            get
            {
                // Checked first, so a pending ring blocks routing whatever the agent state is.
                if (MyConvAgent.IsPendingRinging)
                {
                    // The guard skips building the format arguments when verbose logging is off.
                    if(Logger.ShouldLog(Level.Verbose))
                        Logger.Log(Level.Verbose, new Token("RoutingAllowed"), "RoutingAllowed: Agent [{0} {1}] | ID [{2}] | Pending Ringing [True] | Return Value [False]", MyConvAgent.Name, MyConvAgent.MediaServer.NodeType.ToString(), MyConvAgent.ToString());
                    return false;
                }

                // Avaya IP Office neither provides prefix nor does it guarantee that agents will do logon/logoff orderly
                // hence we need to get overriding state
                AgentStates state = MyAgent.GetOverridingState();

                // Any one of the four checks being true blocks routing; a worktimer state alone
                // returns false.
                if (AgentStateHelper.IsACDToQueue(state) || 
                    AgentStateHelper.IsNonACDToQueue(state) ||
                    AgentStateHelper.IsOutboundToQueue(state) ||
                    AgentStateHelper.IsWorktimer(state))
                {
                    if (Logger.ShouldLog(Level.Verbose))
                        Logger.Log(Level.Verbose, new Token("RoutingAllowed"), "RoutingAllowed: Agent [{0} {1}] | ID [{2}] | IsAcd [{3}] | IsNonAcd [{4}] | IsOutbound [{5}] | IsWorktimer [{6}] | Return Value [False]"
                            , MyConvAgent.Name, MyConvAgent.MediaServer.NodeType.ToString(), MyConvAgent.ToString(), AgentStateHelper.IsACDToQueue(state), AgentStateHelper.IsNonACDToQueue(state), AgentStateHelper.IsOutboundToQueue(state), AgentStateHelper.IsWorktimer(state));
                    return false;
                }

                // Reached only when neither earlier check blocked routing.
                return base.RoutingAllowed;
            }
        }

        public override DateTime OldestWorktimer
        {
            get
            {
                // Reads the agent's own work timer start instead of the inherited value.
                return MyConvAgent.WorkTimerStartTime;
            }
        }
    }
}
