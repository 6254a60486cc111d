using System;
using System.Collections.Generic;
using Elderix.DraleLio.Reporting;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts
{
    /// <summary>
    /// This class handles processing the various events for a queue facts interaction.  
    /// These events come in from DraleLio but this class translates/processes them so they can be
    /// written to the database.  
    /// Each interaction does not map one->one from DraleLio, hence the need for translation.  
    /// </summary>
    public class MiTAIQueueFacts : QueueFacts
    {
        #region Constructors
        /// <summary>
        /// Constructors
        /// </summary>
        /// <param name="dralelioEvt"></param>
        /// <param name="InteractionID"></param>
        public MiTAIQueueFacts(IDralelioRawReportingEvent dralelioEvt, Guid InteractionID) : base(dralelioEvt, InteractionID)
        {
            this.IsRingGroup = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="QueueID"></param>
        /// <param name="NodeID"></param>
        /// <param name="InteractionID"></param>
        /// <param name="EventTime"></param>
        public MiTAIQueueFacts(string QueueID, int NodeID, Guid InteractionID, DateTime EventTime) : base(QueueID, NodeID, InteractionID, EventTime)
        {
            this.IsRingGroup = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="queueID"></param>
        /// <param name="nodeID"></param>
        /// <param name="InteractionID"></param>
        /// <param name="dateKey"></param>
        /// <param name="timeKey"></param>
        public MiTAIQueueFacts(string queueID, int nodeID, Guid InteractionID, int dateKey, int timeKey) : base(queueID, nodeID, InteractionID, dateKey, timeKey)
        {
            NodeID = nodeID;
            QueueID = queueID;
            InteractionKey = InteractionID;
            // Each instance gets a fresh key, which is what MergeQueueFacts collects in
            // PreMergedQueueInteraction to drop the merged copies.
            QueueInteractionKey = Guid.NewGuid();
            DateKey = dateKey;
            TimeKey = timeKey;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Determines if the interaction was routed to a Ring Group 
        /// </summary>
        public bool IsRingGroup { get; private set; }

        /// <summary>
        /// Holds the CallID of the DraleLio event so that it can be updated on the fly once it is received
        /// </summary>
        public string CallID { get; private set; }
        #endregion

        /// <summary>
        /// A list of interactions IDs that will be merged after all pre-processing is complete
        /// This list is used to remove these interactions from the interactions list before writing to DB
        /// </summary>
        public List<Guid> PreMergedQueueInteraction = new List<Guid>();

        /// <summary>
        /// The ring algorithm the interaction is associated with.
        /// </summary>
        private RingAlgorithm RingGroupAlgorithm = RingAlgorithm.None;

        private string mTransferGlobalCallID = string.Empty;
        /// <summary>
        /// Accumulates TimeToAbandon from each earlier abandon that turned into a requeue.
        /// </summary>
        private int mRequeueTime = 0;

        #region Methods

        /// <summary>
        /// Enables the queue interaction to handle DraleLio events for processing.  
        /// </summary>
        /// <param name="dralelioEvt"></param>
        public override void DispatchDraleLioEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            try
            {
                //Set the CallID from the DraleLio event
                if (string.IsNullOrEmpty(this.CallID))
                {
                    // Only the first event's CallID is kept; later events with another CallID do
                    // not replace it.
                    this.CallID = dralelioEvt.CallID;
                }

                switch (dralelioEvt.Type)
                {
                    case EventType.TSCallAnswered:
                        ProcessCallAnswered(dralelioEvt);
                        break;
                    case EventType.TSCallDisconnected:
                        ProcessCallDisconnected(dralelioEvt);
                        break;
                    case EventType.TSCallDistributed:
                        ProcessCallDistributed(dralelioEvt);
                        break;
                    case EventType.TSCallDiverted:
                        ProcessCallDivertedEvent(dralelioEvt);
                        break;
                    case EventType.TSCallIsWaiting:
                        ProcessCallIsWaiting(dralelioEvt);
                        break;
                    case EventType.TSCallOverflowed:
                        ProcessCallOverflowed(dralelioEvt);
                        break;
                    case EventType.TSCallReceived:
                        ProcessCallReceivedEvent(dralelioEvt);
                        break;
                    case EventType.TSCallTransferred:
                        ProcessCallTransferredEvent(dralelioEvt);
                        break;
                    case EventType.TSCallWaitingPartyDisconnected:
                        ProcessCallWaitingPartyDisconnected(dralelioEvt);
                        break;
                    case EventType.TSPartyCallDelivered:
                        ProcessPathCallDelivered(dralelioEvt);
                        break;
                }

                // The base class runs after the specific handler, so it sees the counts and times
                // already updated for this event.
                base.DispatchDraleLioEvent(dralelioEvt);
            }
            catch(Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Processes the DraleLio TSCallAnswered event
        /// </summary>
        /// <param name="dralelioEvt"></param>
        public void ProcessCallAnswered(IDralelioRawReportingEvent dralelioEvt)
        {
            // Only the first answer counts; repeated answer events never reset TimeToAnswer.
            if (this.AnswerCount == 0)
            {
                this.AnswerCount = 1;
                // Measured from the path request start, e.g. waiting at 10:00:05 and answered at
                // 10:00:35 gives 30. If no start was recorded, the start is DateTime.MinValue and
                // the result is not a real wait time.
                this.TimeToAnswer = (int)(dralelioEvt.EventTime - this.mPathRequestTime).TotalSeconds;
            }
        }

        /// <summary>
        /// Processes the DraleLio TSCallDisconnected event.  
        /// </summary>
        /// <param name="dralelioEvt"></param>
        public void ProcessCallDisconnected(IDralelioRawReportingEvent dralelioEvt)
        {
            //If this is a ring all member and the member is not set, this event is due to the ring all member 
            //being disconnected as a result of not answering the call.  In such a case, a requeue of the call occurs. 
            //Thus we need to increment the requeue count.  When the call is actually answered 
            //the requeue count will be set to zero and the answer count incremented for the event 
            //which keeps track of whether the call was requeued because of the ring all memory timeout.  
            if (RingGroupAlgorithm != RingAlgorithm.PrimaryOnlyOverflow && string.IsNullOrEmpty(dralelioEvt.GroupMember))
            {
                //If the answer count is zero, the call was not picked up.  
                //Thus we need to count this disconnect since the call will be requeued.
                //if the call is answering (disconnect occure after the call is picked up) we
                //don't need to do anything with the stat to keep track of requeues.  
                if (this.AnswerCount <= 0)
                {
                    // An unanswered ring group member dropping off counts as a requeue, not an
                    // abandon, and TimeToAbandon keeps the latest drop time.
                    this.RequeueCount++;
                    this.TimeToAbandon = (int)(dralelioEvt.EventTime - this.mPathRequestTime).TotalSeconds;
                }
            }
            //Else the interaction was abandoned while being routed by the queue.   
            else
            {
                // Any answer is cleared and the call counts as abandoned once; AbandonCount is set
                // to 1, never incremented.
                this.AnswerCount = 0;
                this.AbandonCount = 1;
                this.TimeToAbandon = (int)(dralelioEvt.EventTime - this.mPathRequestTime).TotalSeconds;
                this.AnsweringAgentGroup = null;
            }
        }

        /// <summary>
        /// Processes the DraleLio TSCallDistributed event
        /// </summary>
        /// <param name="dralelioEvt"></param>
        public void ProcessCallDistributed(IDralelioRawReportingEvent dralelioEvt)
        {
            //Sets the time the interaction started attempting to be routed by the queue
            var pathDelivered = this.mPathRequestTime == DateTime.MinValue;

            // Only the first distribution sets the start time, so redistributions do not shorten
            // measured waits.
            if (pathDelivered)
            {
                this.mPathRequestTime = dralelioEvt.EventTime;
            }
        }

        /// <summary>
        /// Processes the DraleLio TSCallDiverted event.  Calls diverted to the queue itself are ignored.  
        /// </summary>
        /// <param name="dralelioEvt"></param>
        public void ProcessCallDivertedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // A divert whose destination is the queue itself is not an interflow.
            if (this.QueueID != dralelioEvt.DestinationDeviceNumber)
            {
                // The call has been distributed to an agent.  Remove the answer. 
                if (this.AnswerCount != 0)
                {
                    // Never decremented below zero.
                    this.AnswerCount--;
                }

                this.InterflowCount++;
                this.InterflowDestination = dralelioEvt.DestinationDeviceNumber;

                // Without a known start time TimeToInterflow keeps its previous value instead of
                // being computed from DateTime.MinValue.
                if (this.mPathRequestTime != DateTime.MinValue)
                {
                    this.TimeToInterflow = (int)(dralelioEvt.EventTime - this.mPathRequestTime).TotalSeconds;
                }
                
                //If the ring group algorithm is set, we need to clear the agent group answered 
                //because the call was not answered by the ring group in this case.  
                if (!string.IsNullOrEmpty(this.AnsweringAgentGroup))
                {
                    this.AnsweringAgentGroup = null;
                }
            }
        }

        /// <summary>
        /// Process the DraleLio TSCallIsWaiting event.  
        /// </summary>
        /// <param name="dralelioEvt"></param>
        public void ProcessCallIsWaiting(IDralelioRawReportingEvent dralelioEvt)
        {
            // Unlike the other handlers this always overwrites the start time, so each new waiting
            // event restarts the wait measurement.
            this.mPathRequestTime = dralelioEvt.EventTime;
        }

        /// <summary>
        /// Processes the DraleLio TSCallOverflowed event.  
        /// </summary>
        /// <param name="dralelioEvt"></param>
        public void ProcessCallOverflowed(IDralelioRawReportingEvent dralelioEvt)
        {
            this.AnswerCount = 0;
            this.TimeToAnswer = 0;
            this.InterflowCount = 1;
            this.InterflowDestination = dralelioEvt.OverFlowDestination;
            // If no start time is known yet, the overflow time is used, which makes
            // TimeToInterflow zero.
            this.mPathRequestTime = this.mPathRequestTime == DateTime.MinValue ? dralelioEvt.EventTime : this.mPathRequestTime;
            this.TimeToInterflow = (int)(dralelioEvt.EventTime - this.mPathRequestTime).TotalSeconds;
            // Cleared to an empty string here, while the abandon paths clear it to null.
            this.AnsweringAgentGroup = string.Empty;
        }

        /// <summary>
        /// Processes the DraleLio TSCallReceived event.  
        /// </summary>
        /// <param name="dralelioEvt"></param>
        public void ProcessCallReceivedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            //Handle the events where the interaction was picked up by an agent
            if (dralelioEvt.Cause == CallControl.Events.CauseValues.TSEC_NEW_CALL)
            {
                if (dralelioEvt.GroupNumber == this.QueueID)
                {
                    if (this.AbandonCount > 0)
                    {
                        // A new call back into the same queue after an abandon turns that abandon
                        // into a requeue; the abandoned wait is added to mRequeueTime, e.g.
                        // earlier requeue time 20 plus an abandon of 15 gives 35.
                        this.AnswerCount = 0;
                        this.RequeueCount++;
                        this.mRequeueTime += this.TimeToAbandon;
                        this.TimeToAbandon = this.mRequeueTime;
                        this.AbandonCount = 0;
                    }
                }
            }
            //Handle the events where the interaction is still queued 
            else if (dralelioEvt.Cause == CallControl.Events.CauseValues.TSEC_NEW_EXTERNAL_CALL)
            {
                //Sets the time the queue started trying to route the interaction.  
                if (this.mPathRequestTime == DateTime.MinValue)
                {
                    // Only the first external arrival sets the start time.
                    this.mPathRequestTime = dralelioEvt.EventTime;
                }
            }
        }

        /// <summary>
        /// Processes the DraleLio TSCallTransferred event.  
        /// </summary>
        /// <param name="dralelioEvt"></param>
        public void ProcessCallTransferredEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            this.mTransferGlobalCallID = dralelioEvt.GlobalCallID;
        }

        /// <summary>
        /// Process the DraleLio TSCallWaitingPartyDisconnected event.  
        /// </summary>
        /// <param name="dralelioEvt"></param>
        public void ProcessCallWaitingPartyDisconnected(IDralelioRawReportingEvent dralelioEvt)
        {
            this.AnswerCount = 0;
            this.AbandonCount = 1;
            this.TimeToAbandon = (int)(dralelioEvt.EventTime - this.mPathRequestTime).TotalSeconds;
            this.AnsweringAgentGroup = null;
        }

        /// <summary>
        /// Processes the DraleLio TSPartyCallDelivered event.  This is used to determine the start time of the path request.  
        /// </summary>
        /// <param name="dralelioEvt"></param>
        public void ProcessPathCallDelivered(IDralelioRawReportingEvent dralelioEvt)
        {
            if (this.mPathRequestTime == DateTime.MinValue)
            {
                this.mPathRequestTime = dralelioEvt.EventTime;
            }

            // Each delivered path records its agent group in the next free AgentGroup slot.
            HandleAgentGroupOverflow(dralelioEvt);
        }

        /// <summary>
        /// Sets the transfer in from extension
        /// </summary>
        /// <param name="callerNumber"></param>
        public void SetIsTransferFromExtension(string callerNumber)
        {
            if (!string.IsNullOrEmpty(callerNumber))
            {
                this.TransferInCount = 1;
                this.TransferInFromDevice = callerNumber;
                // A transfer in from an extension is first marked blind; SetIsConferenced and
                // UpdateTransferInType may change this later.
                this.TransferInIsBlindTransfer = 1;
            }
        }

        /// <summary>
        /// Sets the interaction is conferenced
        /// </summary>
        public void SetIsConferenced()
        {
            // Conference marking applies only after a transfer in was recorded.
            if (this.TransferInCount > 0)
            {
                this.TransferInIsConference = 1;
                this.TransferInIsBlindTransfer = 0;
                this.TransferInIsConsultationOnly = 0;
                this.TransferInIsSupervisedTransfer = 0;
            }
        }

        /// <summary>
        /// Sets the interaction is a ring group
        /// </summary>
        /// <param name="value"></param>
        public void SetIsRingGroup(bool value, RingAlgorithm ringGroupType)
        {
            this.IsRingGroup = value;
            this.RingGroupAlgorithm = ringGroupType;
        }

        /// <summary>
        /// Determines if the link is associated with the expected Ring Group Type
        /// </summary>
        /// <param name="expectedType"></param>
        /// <returns></returns>
        public bool IsRingGroupType(RingAlgorithm expectedType)
        {
            return this.RingGroupAlgorithm == expectedType;
        }

        public void UpdateTransferInType(bool isSupervised)
        {
            // Passing false leaves the transfer type flags unchanged.
            if (isSupervised)
            {
                this.TransferInIsBlindTransfer = 0;
                this.TransferInIsSupervisedTransfer = 0;
                this.TransferInIsConsultationOnly = 1;
            }
        }

        public string GetTransferGlobalCallID()
        {
            return this.mTransferGlobalCallID;
        }

        /// <summary>
        /// This merges queue links that are part of a ring group in which overflow is continuous
        /// as opposed to ring all.  Overflow continuous allows the call to be routed based
        /// on time periods.  
        /// </summary>
        /// <param name="allQueueFacts"></param>
        /// <returns></returns>
        public static Dictionary<string, QueueFacts> MergeQueueFacts(Dictionary<string, Dictionary<string, QueueFacts>> allQueueFacts)
        {
            Dictionary<string, QueueFacts> consolidatedReport = new Dictionary<string, QueueFacts>();

            try
            {
                MiTAIQueueFacts queueFactToUpdate = null;

                // The outer key is compared with consolidatedReport, which is keyed by QueueID, so
                // an earlier record for the same queue is extended instead of replaced.
                foreach (var devices in allQueueFacts)
                {
                    //Find the queue fact the primary device has updating (i.e. agent group 1)
                    if (consolidatedReport.ContainsKey(devices.Key))
                    {
                        queueFactToUpdate = consolidatedReport[devices.Key] as MiTAIQueueFacts;
                    }

                    //Get each of the QueueFacts on the device
                    foreach (var report in devices.Value)
                    {
                        MiTAIQueueFacts value = report.Value as MiTAIQueueFacts;

                        //Perform the legacy logic if the queue fact was created on the primary 
                        if (queueFactToUpdate == null)
                        {
                            // The first record seen for a key becomes the merge target and is
                            // stored as-is.
                            queueFactToUpdate = value;
                        }
                        else
                        {
                            // Some ring groups will have two QueueFacts in the same ring...the highest priority and lowest priority.  
                            // The clean up of multiple queue facts when ring all with all member answer needs to remove these as well and 
                            // count it as just one QueueFact.   
                            if (!queueFactToUpdate.PreMergedQueueInteraction.Contains(value.QueueInteractionKey))
                            {
                                // Keys are added once only, so the same record met twice is not
                                // listed twice for removal.
                                queueFactToUpdate.PreMergedQueueInteraction.Add(value.QueueInteractionKey);
                            }

                            //If the abandon count is greater than zero and the requeue count is less than or equals to zero
                            //then the interaction was abandoned.  Assign the abandon count.
                            if (value.AbandonCount > 0 && value.RequeueCount <= 0)
                            {
                                // The abandon is taken only when the merged record does not
                                // already show one, keeping it at the first nonzero value.
                                queueFactToUpdate.AbandonCount = queueFactToUpdate.AbandonCount > 0 ? queueFactToUpdate.AbandonCount : value.AbandonCount;
                            }
                       
                            //If there are recversions, there will also be an abandon count.  We need to add up all the time to abandon
                            //to determine the total abandon time across all recersions 
                            queueFactToUpdate.TimeToAbandon += value.TimeToAbandon;

                            //If there was a requeue, update the requeue count.  
                            if (value.RequeueCount > 0)
                            {
                                // Requeues add up across records, while answer, interflow and
                                // unavailable keep the first record that set them.
                                queueFactToUpdate.RequeueCount += value.RequeueCount;
                            }
                        
                            //If the answer count is greater than zero, we have an answered interaction.  
                            //Assign the answer count and time to answer.  
                            if (value.AnswerCount > 0 && queueFactToUpdate.AnswerCount <= 0)
                            {
                                queueFactToUpdate.AnswerCount = value.AnswerCount;
                                queueFactToUpdate.TimeToAnswer += value.TimeToAnswer;
                            }

                            if (value.InterflowCount > 0 && queueFactToUpdate.InterflowCount <= 0)
                            {
                                queueFactToUpdate.InterflowCount = value.InterflowCount;
                                queueFactToUpdate.TimeToInterflow = value.TimeToInterflow;
                                queueFactToUpdate.InterflowDestination = value.InterflowDestination;
                            }

                            //If the unavailable count was set 
                            if (value.UnavailableCount > 0 && queueFactToUpdate.UnavailableCount <= 0)
                            {
                                queueFactToUpdate.UnavailableCount = value.UnavailableCount;
                                queueFactToUpdate.UnavailableDestination = value.UnavailableDestination;
                            }

                            //Update the rest of the report.
                            queueFactToUpdate.DateKey = queueFactToUpdate.DateKey > value.DateKey ? value.DateKey : queueFactToUpdate.DateKey;

                            queueFactToUpdate.TimeKey = queueFactToUpdate.TimeKey > value.TimeKey ? value.TimeKey : queueFactToUpdate.TimeKey;

                            queueFactToUpdate.GlobalCallID = string.IsNullOrEmpty(queueFactToUpdate.GlobalCallID) ? value.GlobalCallID : queueFactToUpdate.GlobalCallID;

                            queueFactToUpdate.IsRingGroup = true;

                            queueFactToUpdate.Junk = queueFactToUpdate.Junk == 0 ? value.Junk : queueFactToUpdate.Junk;

                            // Keeps the earliest path start among the merged records.
                            queueFactToUpdate.mPathRequestTime = queueFactToUpdate.mPathRequestTime > value.mPathRequestTime ? value.mPathRequestTime : queueFactToUpdate.mPathRequestTime;

                            // Agent groups, their offer times, the answering group, callback count
                            // and ring algorithm are taken from the last merged record,
                            // overwriting earlier values.
                            queueFactToUpdate.AgentGroup1 = value.AgentGroup1;

                            queueFactToUpdate.AgentGroup2 = value.AgentGroup2;

                            queueFactToUpdate.AgentGroup3 = value.AgentGroup3;

                            queueFactToUpdate.AgentGroup4 = value.AgentGroup4;

                            queueFactToUpdate.AnsweringAgentGroup = value.AnsweringAgentGroup;

                            queueFactToUpdate.CallbackCount = value.CallbackCount;

                            queueFactToUpdate.NoReply = queueFactToUpdate.NoReply == 0 ? value.NoReply : queueFactToUpdate.NoReply;
                            queueFactToUpdate.OfferedToAgentGroup1TimeStamp = value.OfferedToAgentGroup1TimeStamp;

                            queueFactToUpdate.OfferedToAgentGroup2TimeStamp = value.OfferedToAgentGroup2TimeStamp;

                            queueFactToUpdate.OfferedToAgentGroup3TimeStamp = value.OfferedToAgentGroup3TimeStamp;

                            queueFactToUpdate.OfferedToAgentGroup4TimeStamp = value.OfferedToAgentGroup4TimeStamp;

                            queueFactToUpdate.RingGroupAlgorithm = value.RingGroupAlgorithm;

                            queueFactToUpdate.TransferInCount = queueFactToUpdate.TransferInCount < value.TransferInCount ? value.TransferInCount : queueFactToUpdate.TransferInCount;

                            queueFactToUpdate.TransferInFromDevice = string.IsNullOrEmpty(queueFactToUpdate.TransferInFromDevice) ? value.TransferInFromDevice : queueFactToUpdate.TransferInFromDevice;

                            queueFactToUpdate.TransferInFromQueue = string.IsNullOrEmpty(queueFactToUpdate.TransferInFromQueue) ? value.TransferInFromQueue : queueFactToUpdate.TransferInFromQueue;

                            // Each transfer flag that differs takes the value from the later
                            // record, so the last record decides the flags.
                            queueFactToUpdate.TransferInIsBlindTransfer = queueFactToUpdate.TransferInIsBlindTransfer != value.TransferInIsBlindTransfer ? value.TransferInIsBlindTransfer : queueFactToUpdate.TransferInIsBlindTransfer;

                            queueFactToUpdate.TransferInIsConference = queueFactToUpdate.TransferInIsConference != value.TransferInIsConference ? value.TransferInIsConference : queueFactToUpdate.TransferInIsConference;

                            queueFactToUpdate.TransferInIsConsultationOnly = queueFactToUpdate.TransferInIsConsultationOnly != value.TransferInIsConsultationOnly ? value.TransferInIsConsultationOnly : queueFactToUpdate.TransferInIsConsultationOnly;

                            queueFactToUpdate.TransferInIsSupervisedTransfer = queueFactToUpdate.TransferInIsSupervisedTransfer != value.TransferInIsSupervisedTransfer ? value.TransferInIsSupervisedTransfer : queueFactToUpdate.TransferInIsSupervisedTransfer;
                        }

                        //finally, assign to the merged reports list.
                        if (consolidatedReport.ContainsKey(queueFactToUpdate.QueueID))
                        {
                            consolidatedReport[queueFactToUpdate.QueueID] = queueFactToUpdate;
                        }
                        else
                        {
                            consolidatedReport.Add(queueFactToUpdate.QueueID, queueFactToUpdate);
                        }
                    }

                    //Cleanup 
                    queueFactToUpdate = null;
                }
            }
            catch (Exception ex)
            {
                // On failure the records merged so far are still returned.
                Logger.Log(Level.Error, string.Format("QueueFacts.MergeQueueFacts {0}", ex.ToString()));
            }

           return consolidatedReport;
        }

        private List<string> GetAnswerByAgentGroups()
        {
            var groups = new List<string>();

            if (!string.IsNullOrEmpty(this.AgentGroup1))
            {
                groups.Add(this.AgentGroup1);
            }

            if (!string.IsNullOrEmpty(this.AgentGroup2))
            {
                groups.Add(this.AgentGroup2);
            }

            if (!string.IsNullOrEmpty(this.AgentGroup3))
            {
                groups.Add(this.AgentGroup3);
            }

            if (!string.IsNullOrEmpty(this.AgentGroup4))
            {
                groups.Add(this.AgentGroup4);
            }

            return groups;
        }
        private void HandleAgentGroupOverflow(IDralelioRawReportingEvent dralelioEvt)
        {
            // The number of filled slots picks the next slot, so groups fill AgentGroup1 to
            // AgentGroup4 in the order they are first offered.
            var alreadyRungAgentGroups = GetAnswerByAgentGroups();

            //The queue has the capability to overflow only 1 time per call from one agent group to the other (well technically two times to agent groups 3 and 4).  
            //Thus we need to update the four overflow variables to determine which groups were offered, when the group was offered and which agent group 
            //answered the call.

            //If the agent group is already set, do not reset it because is could be reset if the overflow
            //conditions are met a second time.  

            bool groupAlreadyExists = alreadyRungAgentGroups.Contains(dralelioEvt.AcdAgentGroupNumber);

            // A group offered again keeps its first offer time.
            if (!groupAlreadyExists)
            {
                switch (alreadyRungAgentGroups.Count)
                {
                    case 0:
                        this.AgentGroup1 = dralelioEvt.AcdAgentGroupNumber;
                        this.OfferedToAgentGroup1TimeStamp = dralelioEvt.EventTime;
                        break;

                    case 1:
                        this.AgentGroup2 = dralelioEvt.AcdAgentGroupNumber;
                        this.OfferedToAgentGroup2TimeStamp = dralelioEvt.EventTime;
                        break;

                    case 2:
                        this.AgentGroup3 = dralelioEvt.AcdAgentGroupNumber;
                        this.OfferedToAgentGroup3TimeStamp = dralelioEvt.EventTime;
                        break;

                    case 3:
                        this.AgentGroup4 = dralelioEvt.AcdAgentGroupNumber;
                        this.OfferedToAgentGroup4TimeStamp = dralelioEvt.EventTime;
                        break;

                    // A fifth distinct group is not recorded.
                    default:
                        break;

                }
            }
        }

        #endregion
    }
}
