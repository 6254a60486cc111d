/*
 * Keeps live queue figures: longest wait and messages waiting from queue message-waiting events,
 * plus agent state lists from agent state changes. Credit copies LW and CW from the parser and
 * sets Dirty only when a value actually changes. CreditAgentData filters agents and then uses the
 * static CreditMCCAgentData. That method takes any QueueNowData, updates its availability list,
 * then moves the agent between state lists using the current and previous overriding states.
 */
using ALVOTORecord = jaltaRen.BAL.DataAnalysis.Engine.ALVOTORecord;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData
{
    public class MCCQueueNowData : QueueNowData                      
    {
        public MCCQueueNowData(Queue queue)
            : base(queue)
        {
        }
        /// <summary>
        /// Returns true for every MCC ALVOTORecord, including records that are not message-waiting
        /// events and change nothing.
        /// </summary>
        public override bool Credit(IRecord record)
        {
            if (!RecordHelper.IsMCC(record))
                return false;

            ALVOTORecord MCCRecord = record as ALVOTORecord;

            if (MCCRecord == null)
                return false;

            if (MCCRecord.Parser.IsQueueMessageWaitingEvent)
            {
                if (LW != MCCRecord.Parser.LongestWaiting)
                {
                    LW = MCCRecord.Parser.LongestWaiting;
                    Dirty = true;
                }
                if (CW != MCCRecord.Parser.MessagesWaiting)
                {
                    CW = MCCRecord.Parser.MessagesWaiting;
                    Dirty = true;
                }
            }
            return true;
        }

        public override bool CreditAgentData(AgentStateChangedEventArgs e)
        {
            MCCAgent agent = e.Agent as MCCAgent;
            // Agents created from the stream are ignored and return false.
            if (agent == null || agent.IsCreatedFromStream)
                return false;
            
            // Logged-out agents are processed even when not present in this queue.
            if (IsPresent(agent) || !agent.LoggedIn)
            {
                CreditMCCAgentData(agent, this);
            }
            return true;
        }

        public static void CreditMCCAgentData(MCCAgent agent, QueueNowData queueNowData)
        {
            queueNowData.UpdateDeviceAvailableList(agent);
            AgentStates state = agent.GetOverridingState();
            AgentStates oldState = agent.PreviousOveridingState;
            queueNowData.UpdateStateLists(agent, state, oldState);
        }
    }
}
