/*
 * Gathers queue statistics for one multimedia contact: time to answer, abandon, interflow and
 * no-reply, requeue and transfer-in counts, and which agent group was offered and which answered.
 * DispatchDraleLioEvent switches on the event type. mPathRequestTime marks when the current wait
 * began and is the base for each time-to value. mFirstTimeAnswered lets only the first answer set
 * AnswerCount and clear that mark. mLastTimeTransferred is set by an outgoing transfer and stops
 * later ringing from rewriting the agent-group slots. Diversions are ignored and other unhandled
 * types go to the base dispatch.
 */
using Elderix.DraleLio.Reporting;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.Framework.Common.Logging;
using System;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts
{
    class MCCQueueFacts : QueueFacts
    {
        /// <summary>
        /// When set, a release with the No_Agent cause also counts as an abandon.
        /// </summary>
        public bool IsChatQueue = false;
        DateTime mFirstTimeAnswered = DateTime.MinValue;
        DateTime mLastTimeTransferred = DateTime.MinValue;

        public MCCQueueFacts(IDralelioRawReportingEvent dralelioEvt, Guid InteractionID)
            : base(dralelioEvt, InteractionID)
        {
        }

        public MCCQueueFacts(string activeDN, IDralelioRawReportingEvent dralelioEvt, Guid InteractionID)
            : base(dralelioEvt, InteractionID)
        {
            QueueID = activeDN;
        }

        public override void DispatchDraleLioEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                switch (dralelioEvt.Type)
                {
                    case CallControl.Events.EventType.EV_OFFERED:
                        // An offer with any cause other than CAUSE_NEG overwrites the wait mark,
                        // so each such offer restarts the time to answer.
                        if ((int)dralelioEvt.Cause != (int)CallControl.Events.DiversionCause.CAUSE_NEG)
                            mPathRequestTime = dralelioEvt.EventTime;
                        
                        // An offer whose handle status says the call is ringing after a requeue
                        // counts as a requeue.
                        if (dralelioEvt.CaseHandleStatus == MCCHandledStatus.Ringing_Agent_ReQueued.ToString())
                            RequeueCount++;
                        
                        break;
                        
                    case CallControl.Events.EventType.EV_DECLINE:

                        RequeueCount++;
                        break;

                    case CallControl.Events.EventType.EV_RINGING:

                        //If the time we last transferred the call (other than from an Orchestration node) is less
                        //than min value then we don't want to reset the agent group nor
                        //the request path start time because the original call was in the queue before the transfer
                        //and we are running a report for time in queue.
                        if (mLastTimeTransferred == DateTime.MinValue)
                        {
                            //If the acdagentnumber is null the use the group number, the acd number is going to come from
                            //coded call activity reports.
                            string agentGroup = dralelioEvt.AcdAgentGroupNumber != null ? dralelioEvt.AcdAgentGroupNumber : dralelioEvt.GroupNumber;
                            string routingNodeId = dralelioEvt.GroupNumber ?? string.Empty;
                            // GroupNumber picks the routing slot from 1 to 4. Each slot keeps its
                            // first offer time, except unknown nodes, which overwrite slot 1 every
                            // time. A null GroupNumber is treated as an unknown node.
                            if(routingNodeId.Equals("1"))
                            {
                                AgentGroup1 = agentGroup;
                                OfferedToAgentGroup1TimeStamp = OfferedToAgentGroup1TimeStamp == DateTime.MinValue ? dralelioEvt.EventTime : OfferedToAgentGroup1TimeStamp;
                            }
                            else if(routingNodeId.Equals("2"))
                            {
                                AgentGroup2 = agentGroup;
                                OfferedToAgentGroup2TimeStamp = OfferedToAgentGroup2TimeStamp == DateTime.MinValue ? dralelioEvt.EventTime : OfferedToAgentGroup2TimeStamp;
                            }
                            else if(routingNodeId.Equals("3"))
                            {
                                AgentGroup3 = agentGroup;
                                OfferedToAgentGroup3TimeStamp = OfferedToAgentGroup3TimeStamp == DateTime.MinValue ? dralelioEvt.EventTime : OfferedToAgentGroup3TimeStamp;
                            }
                            else if(routingNodeId.Equals("4"))
                            {
                                AgentGroup4 = agentGroup;
                                OfferedToAgentGroup4TimeStamp = OfferedToAgentGroup4TimeStamp == DateTime.MinValue ? dralelioEvt.EventTime : OfferedToAgentGroup4TimeStamp;
                            }
                            else
                            {
                                AgentGroup1 = agentGroup;
                                OfferedToAgentGroup1TimeStamp = dralelioEvt.EventTime;
                            }
                        }

                        // Ringing sets the wait mark only when no offer or earlier ringing has set
                        // it.
                        if (mPathRequestTime == DateTime.MinValue)
                            mPathRequestTime = dralelioEvt.EventTime;
                        

                        break;

                    case CallControl.Events.EventType.CallEstablishedEvent:
                        // The answering group is the highest-numbered slot that holds a group, so
                        // with slots 1 and 3 filled it is slot 3.
                        if(!string.IsNullOrEmpty(AgentGroup4))
                            AnsweringAgentGroup = AgentGroup4;
                        else if(!string.IsNullOrEmpty(AgentGroup3))
                            AnsweringAgentGroup = AgentGroup3;
                        else if(!string.IsNullOrEmpty(AgentGroup2))
                            AnsweringAgentGroup = AgentGroup2;
                        else
                            AnsweringAgentGroup = AgentGroup1;

                        if (mFirstTimeAnswered == DateTime.MinValue)
                        {
                            AnswerCount = 1;
                            mFirstTimeAnswered = dralelioEvt.EventTime;

                            // The first answer adds the wait in seconds, so an offer at :00 and an
                            // answer at :25 adds 25, and then clears the mark.
                            TimeToAnswer = TimeToAnswer + (int)(dralelioEvt.EventTime - mPathRequestTime).TotalSeconds;
                            mPathRequestTime = DateTime.MinValue;
                        }
                        
                        //If this is for a requeue the figure out the time to answer in seconds
                        //and add it to the existing time.
                        if (RequeueCount > 0 && mPathRequestTime != DateTime.MinValue)
                        {
                            // The first answer clears the mark, so this adds time only after a
                            // later offer has reset the mark following a requeue.
                            TimeToAnswer = TimeToAnswer + (int)(dralelioEvt.EventTime - mPathRequestTime).TotalSeconds;
                        }
                        break;

                    case CallControl.Events.EventType.Transfered:

                        
                        if((int)dralelioEvt.Cause == (int)CallControl.Events.TransferedCause.CAUSE_REQUEUE)
                        {
                            // The requeue cause counts only when both the monitored DN and the
                            // called number are this queue.
                            if (IsTransferRequeue(dralelioEvt))
                                RequeueCount++;
                        }
                        else if (IsTransferIn(dralelioEvt))
                        {
                            // A transfer in is set as a flag rather than counted, and it is
                            // recorded as blind.
                            TransferInCount = 1;
                            TransferInFromDevice = dralelioEvt.MonitoredDN;
                            TransferInFromQueue = dralelioEvt.QueueDN;
                            TransferInIsBlindTransfer = 1;
                        }
                        else
                        {
                            // Any other transfer is taken as outgoing, and its time freezes the
                            // agent-group slots against later ringing.
                            mLastTimeTransferred = dralelioEvt.EventTime;
                        }
                        break;

                    

                    case CallControl.Events.EventType.EV_RELEASED:

                        // TIMEOUT and TOO_MANY_DIVERSIONS count as a no-reply and set AnswerCount
                        // to 1. The time to answer is assigned, not added, and only when the
                        // contact was never answered.
                        if((int)dralelioEvt.Cause == (int)CallControl.Events.FailureCause.TIMEOUT || (int)dralelioEvt.Cause == (int)CallControl.Events.FailureCause.TOO_MANY_DIVERSIONS)
                        {
                            NoReply++;
                            AnswerCount = 1;
                            Junk = (int)dralelioEvt.Cause == (int)CallControl.Events.FailureCause.TOO_MANY_DIVERSIONS ? 1 : 0;

                            if (mFirstTimeAnswered == DateTime.MinValue)
                            {
                                TimeToAnswer = (int)(dralelioEvt.EventTime - mPathRequestTime).TotalSeconds;
                            }
                        }

                        // An abandon comes from the Abandoned handle status, or, for a chat queue,
                        // from a No_Agent release. The time to abandon is set only while a wait
                        // mark exists.
                        if (dralelioEvt.CaseHandleStatus == MCCHandledStatus.Abandoned.ToString() || ((int)dralelioEvt.Cause == (int)CallControl.Events.ReleasedCause.No_Agent && IsChatQueue))
                        {
                            AbandonCount = 1;

                            if (mPathRequestTime != DateTime.MinValue)
                                TimeToAbandon = (int)(dralelioEvt.EventTime - mPathRequestTime).TotalSeconds;                            
                        }

                        break;

                    case CallControl.Events.EventType.EV_INTERFLOW:

                        // Interflow is a flag. Its time is measured from the wait mark when one is
                        // set, and the destination is the event's ToDevice.
                        InterflowCount = 1;

                        if (mPathRequestTime != DateTime.MinValue)
                        {
                            TimeToInterflow = (int)(dralelioEvt.EventTime - mPathRequestTime).TotalSeconds;
                        }

                        InterflowDestination = dralelioEvt.ToDevice;

                        break;

                    case CallControl.Events.EventType.CallDivertedEvent:

                        // Diversions are taken here so that the base dispatch never sees them.
                        break;

                    default:
                        base.DispatchDraleLioEvent(dralelioEvt);
                        break;
                }
            }
            catch (Exception except)
            {
                ElderixCreditingHelper.LogMessage(Level.Error, string.Format("MCCQueueFacts.DispatchDraleLioEvent device {0} eventdn {1} eventtype {2} eventcause {3} exception {4}", 
                    QueueID, dralelioEvt != null ? dralelioEvt.MonitoredDN : "EmptyEvent", dralelioEvt != null ? dralelioEvt.Type.ToString() : "EmptyEventType", dralelioEvt != null ? dralelioEvt.Cause.ToString() : "EmptyEventCause", except.ToString()));
            }
        }

        bool IsTransferIn(IDralelioRawReportingEvent dralelioEvt)
        {
            bool result = false;
            
            // A transfer in is reported by another monitored DN, with this queue as the called
            // number.
            if (dralelioEvt.Type == CallControl.Events.EventType.Transfered)
                if (QueueID != dralelioEvt.MonitoredDN && QueueID == dralelioEvt.CalledNumber)
                    result = true;

            return result;
        }

        bool IsTransferRequeue(IDralelioRawReportingEvent dralelioEvt)
        {
            bool result = false;

            // The opposite of the transfer-in test: both the monitored DN and the called number
            // must be this queue.
            if ((int)dralelioEvt.Cause == (int)CallControl.Events.TransferedCause.CAUSE_REQUEUE)
                if (dralelioEvt.MonitoredDN == QueueID && dralelioEvt.CalledNumber == QueueID)
                    result = true;

            return result;
        }

        
    }
}
