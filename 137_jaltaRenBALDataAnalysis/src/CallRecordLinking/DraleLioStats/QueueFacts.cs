using System;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.Interfaces;
using Elderix.DraleLio.Reporting;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats
{
    /// <summary>
    /// Accumulates one queue's statistics for one interaction from raw reporting events fed in
    /// order through DispatchDraleLioEvent. Counts are flags set to 1 except RequeueCount, which
    /// accumulates. The "Time to" values are whole seconds measured from mPathRequestTime.
    /// </summary>
    public class QueueFacts : IQueueFacts
    {
        // The table StatisticWriterStream writes these facts to.
        public const string SchemaName = "QueueFacts";
        #region Members
        //NilOrNull = MinValue
        protected DateTime mPathRequestTime = System.DateTime.MinValue;
        #endregion

        #region Constructor
        public QueueFacts()
        {
            // Init resets every field first, so the constructors below only overwrite the identity
            // and key fields.
            Init();
        }

        public QueueFacts(IDralelioRawReportingEvent dralelioEvt, Guid interactionID)
            : this()
        {
            NodeID = dralelioEvt.NodeID;
            // The queue DN is preferred. The monitored DN is used when the event carries no queue
            // DN.
            if (!string.IsNullOrEmpty(dralelioEvt.QueueDN))
            {
                QueueID = dralelioEvt.QueueDN;
            }
            else
            {
                QueueID = dralelioEvt.MonitoredDN;
            }
            InteractionKey = interactionID;
            // Each QueueFacts gets its own key, so two records for the same queue and interaction
            // still differ.
            QueueInteractionKey = Guid.NewGuid();
            // Date and time keys come from the first event's time, for example 2023-04-05 13:07:09
            // gives 20230405 and 130709.
            DateKey = ElderixCreditingHelper.CalculateDateKey(dralelioEvt.EventTime);
            TimeKey = ElderixCreditingHelper.CalculateTimeKey(dralelioEvt.EventTime);
        }

        public QueueFacts(string queueID, int nodeID, Guid InteractionID, DateTime eventTime)
            : this()
        {
            NodeID = nodeID;
            QueueID = queueID;
            InteractionKey = InteractionID;
            QueueInteractionKey = Guid.NewGuid();
            DateKey = ElderixCreditingHelper.CalculateDateKey(eventTime);
            TimeKey = ElderixCreditingHelper.CalculateTimeKey(eventTime);
        }

        public QueueFacts(string queueID, int nodeID, Guid InteractionID, int dateKey, int timeKey)
            : this()
        {
            NodeID = nodeID;
            QueueID = queueID;
            InteractionKey = InteractionID;
            QueueInteractionKey = Guid.NewGuid();
            DateKey = dateKey;
            TimeKey = timeKey;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Exceptions are caught and logged, so one bad event never stops the caller from
        /// processing the rest. Event types listed without a handler, and any type not listed, are
        /// ignored.
        /// </summary>
        public virtual void DispatchDraleLioEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            EventType curType;
            try
            {
                curType = dralelioEvt.Type;
                switch (curType)
                {
                    case EventType.CallClearedEvent:
                        ProcessCallClearedEvent(dralelioEvt);
                        break;
                    case EventType.CallDeliveredEvent:
                        ProcessCallDeliveredEvent(dralelioEvt);
                        break;
                    case EventType.CallEstablishedEvent:
                        ProcessCallEstablishedEvent(dralelioEvt);
                        break;
                    case EventType.PathCallAbandoned:
                        ProcessPathCallAbandoned(dralelioEvt);
                        break;
                    case EventType.PathCallDelivered:
                        ProcessPathCallDelivered(dralelioEvt);
                        break;
                    case EventType.PathCallQueued:
                        ProcessPathCallQueued(dralelioEvt);
                        break;
                    case EventType.PathCallRedirected:
                        ProcessPathCallRedirected(dralelioEvt);
                        break;
                    case EventType.PathInterflowRerouted:
                        ProcessPathInterflowRerouted(dralelioEvt);
                        break;
                    case EventType.PathRequestDisconnectedEvent:
                        ProcessPathRequestDisconnectedEvent(dralelioEvt);
                        break;
                    case EventType.PathRequestEvent:
                        ProcessPathRequestEvent(dralelioEvt);
                        break;
                    case EventType.PathRequestReroutedEvent:
                        ProcessPathRequestReroutedEvent(dralelioEvt);
                        break;
                    case EventType.PathRequeueRequestEvent:
                        ProcessPathRequeueRequestEvent(dralelioEvt);
                        break;
                    case EventType.CallDivertedEvent:
                    case EventType.PathCallFailed:
                    case EventType.PathCallOverflowed:
                    case EventType.PathInterflowDisconnected:
                    case EventType.PathRADStarted:
                    case EventType.PathRequeueRequestDisconnectedEvent:
                    case EventType.PathRequeueRequestRerouted:
                        break;
                }
            }
            catch (Exception ex)
            {
                // The log text says DeviceFacts although the method belongs to QueueFacts. Null
                // checks keep the message buildable when the event itself is null.
                ElderixCreditingHelper.LogMessage(Level.Critical, string.Format("DeviceFacts.DispatchDraleLioEvent queue = {0} event dn = {1} event type = {2} event cause = {3} Exception {4} ", 
                    QueueID, (dralelioEvt != null) ? dralelioEvt.MonitoredDN : "EmptyEvent",
                    (dralelioEvt != null) ? dralelioEvt.Type.ToString():"EmptyEvent",
                    (dralelioEvt != null) ? dralelioEvt.Cause.ToString(): "EmptyEvent",
                    ex.ToString()));
            }
        }

        /// <summary>
        /// A clear counts as an abandon only when nothing was answered or interflowed and the clear
        /// was not a post-answer redirect. A TimeToAnswer of 0 alone is not enough, because an
        /// answer in under a second also yields 0, so AnswerCount is checked too.
        /// </summary>
        public void ProcessCallClearedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // call cleared event for a queue
            // essentially means the call has been dropped
            if (TimeToAnswer == 0 && AnswerCount == 0 && InterflowCount == 0
                && dralelioEvt.Cause != EventCause.POST_ANS_REDIRECT)
            {
                AbandonCount = 1;
                if (mPathRequestTime != DateTime.MinValue)
                {
                    TimeToAbandon = (int)(dralelioEvt.EventTime - mPathRequestTime).TotalSeconds;
                }
                // Null is used here, while the requeue handler uses an empty string. Consumers of
                // AnsweringAgentGroup may see either value.
                AnsweringAgentGroup = null;
            }
        }

        public void ProcessCallDeliveredEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // A primary call ID marks this delivery as part of a transfer. It is recorded as blind
            // until an established event shows a consultation.
            if (!string.IsNullOrEmpty(dralelioEvt.PrimaryCallID))
            {
                TransferInCount = 1;
                TransferInIsBlindTransfer = 1;
                TransferInFromDevice = dralelioEvt.MonitoredDN;
            }
        }

        public void ProcessCallEstablishedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // Call Established Event
            // agent answered, or might be someone's cellphone

            if (AnswerCount == 0 && InterflowCount <= 0)
            {
                AnswerCount = 1;
                TimeToAnswer = (int)(dralelioEvt.EventTime - mPathRequestTime).TotalSeconds;
            }

            // A transferred-in call becomes supervised when it connects back to the transferring
            // device or the cause is a new consultation. The two flags are kept mutually
            // exclusive.
            if (TransferInCount > 0)
            {
                if (dralelioEvt.ConnectedNumber == TransferInFromDevice || dralelioEvt.Cause == EventCause.CONF_NEW_CONSULT)
                {
                    TransferInIsBlindTransfer = 0;
                    TransferInIsSupervisedTransfer = 1;
                }
            }
        }

        /// <summary>
        /// Unlike a call clear, this sets an abandon unconditionally, even after an answer.
        /// </summary>
        public void ProcessPathCallAbandoned(IDralelioRawReportingEvent dralelioEvt)
        {
            // path call abandon
            // part 1 of combined abandon records
            AbandonCount = 1;

            // Time to Abandon: time of this event minus the time of the path request
            TimeToAbandon = (int)(dralelioEvt.EventTime - mPathRequestTime).TotalSeconds;
            // required for Combined Abandon Report
            AnsweringAgentGroup = null;
        }

        public void ProcessPathCallDelivered(IDralelioRawReportingEvent dralelioEvt)
        {
            AnsweringAgentGroup = dralelioEvt.AcdAgentGroupNumber;
        }

        /// <summary>
        /// The first four distinct agent groups are kept in offer order. A repeat of a known group
        /// keeps its first timestamp. A fifth distinct group is dropped.
        /// </summary>
        public void ProcessPathCallQueued(IDralelioRawReportingEvent dralelioEvt)
        {
            // Queued Event - means call entered a Queue/Hunt Group.
            // Event has information about the Queue and the call
            if (string.IsNullOrEmpty(AgentGroup1) || AgentGroup1 == dralelioEvt.AcdAgentGroupNumber)
            {
                AgentGroup1 = dralelioEvt.AcdAgentGroupNumber;
                OfferedToAgentGroup1TimeStamp = OfferedToAgentGroup1TimeStamp == DateTime.MinValue ? dralelioEvt.EventTime : OfferedToAgentGroup1TimeStamp;
            }
            else if (string.IsNullOrEmpty(AgentGroup2) || AgentGroup2 == dralelioEvt.AcdAgentGroupNumber)
            {
                AgentGroup2 = dralelioEvt.AcdAgentGroupNumber;
                OfferedToAgentGroup2TimeStamp = OfferedToAgentGroup2TimeStamp == DateTime.MinValue ? dralelioEvt.EventTime : OfferedToAgentGroup2TimeStamp;
            }
            else if (string.IsNullOrEmpty(AgentGroup3) || AgentGroup3 == dralelioEvt.AcdAgentGroupNumber)
            {
                AgentGroup3 = dralelioEvt.AcdAgentGroupNumber;
                OfferedToAgentGroup3TimeStamp = OfferedToAgentGroup3TimeStamp == DateTime.MinValue ? dralelioEvt.EventTime : OfferedToAgentGroup3TimeStamp;
            }
            else if (string.IsNullOrEmpty(AgentGroup4) || AgentGroup4 == dralelioEvt.AcdAgentGroupNumber)
            {
                AgentGroup4 = dralelioEvt.AcdAgentGroupNumber;
                OfferedToAgentGroup4TimeStamp = OfferedToAgentGroup4TimeStamp == DateTime.MinValue ? dralelioEvt.EventTime : OfferedToAgentGroup4TimeStamp;
            }
            // If no PathRequest was seen, the first queued event starts the timing instead.
            if (mPathRequestTime == System.DateTime.MinValue)
            {
                mPathRequestTime = dralelioEvt.EventTime;
            }
        }

        public void ProcessPathCallQueuedFailed(IDralelioRawReportingEvent dralelioEvt)
        {

        }

        public void ProcessPathCallQueuedOverflowed(IDralelioRawReportingEvent dralelioEvt)
        {

        }

        public void ProcessPathCallRedirected(IDralelioRawReportingEvent dralelioEvt)
        {
            // Interflow event - indicates the call has been rerouted off this Queue.
            // Event has info indicating the time, the call, and the destination Device the
            // call was sent to.
            InterflowCount = 1;
            // Without a known start time, TimeToInterflow stays 0 rather than becoming a huge
            // value.
            if (mPathRequestTime != DateTime.MinValue)
            {
                TimeToInterflow = (int)(dralelioEvt.EventTime - mPathRequestTime).TotalSeconds;
            }

            //from the data dictionary for the event: with an event cause of CALL_REDIRECTED
            //and an event type of Path Call Redirected, then the redirected number and 
            //queue exit device number are the same and are valid.
            InterflowDestination = dralelioEvt.QueueExitDeviceNumber;
        }

        public void ProcessPathInterflowDisconnected(IDralelioRawReportingEvent dralelioEvt)
        {

        }

        /// <summary>
        /// Same as a redirect, but the destination is taken from the interflow number field.
        /// </summary>
        public void ProcessPathInterflowRerouted(IDralelioRawReportingEvent dralelioEvt)
        {
            // Interflow event - indicates the call has been rerouted off this Queue.
            // Event has info indicating the time, the call, and the destination Device the
            // call was sent to.
            InterflowCount = 1;
            if (mPathRequestTime != DateTime.MinValue)
            {
                TimeToInterflow = (int)(dralelioEvt.EventTime - mPathRequestTime).TotalSeconds;
            }

            InterflowDestination = dralelioEvt.QueueInterflowNumber;
        }

        public void ProcessPathRADStarted(IDralelioRawReportingEvent dralelioEvt)
        {

        }

        public void ProcessPathRequestDisconnectedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            UnavailableCount = 1;
        }

        public void ProcessPathRequestEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // New call arrives to a Hunt Node -> Queue Group.
            // Event has information about the Queue, call
            mPathRequestTime = dralelioEvt.EventTime;
            // The node from the path request replaces the one set at construction.
            if (dralelioEvt.NodeID != NodeID)
            {
                NodeID = dralelioEvt.NodeID;
            }
        }

        public void ProcessPathRequestReroutedEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // This is caused when the Queue Device/Hunt Group Destination is unavailable,
            // when the call is processed by the Hunt Group.
            // Event has information to reflect what Device the call is being sent to.
            UnavailableCount = 1;
            UnavailableDestination = dralelioEvt.QueueUnavailableAnswerPointNumber;
        }

        public void ProcessPathRequeueRequestDisconnectedEvent(IDralelioRawReportingEvent dralelioEvt)
        {

        }

        /// <summary>
        /// The counter increments on every requeue. An earlier abandon is cancelled, since a
        /// requeued call is still being handled. The answering group is cleared until the next
        /// delivery sets it.
        /// </summary>
        public void ProcessPathRequeueRequestEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // requeue, back onto the queue
            if (mPathRequestTime == System.DateTime.MinValue)
            {
                mPathRequestTime = dralelioEvt.EventTime;
            }
            RequeueCount++;
            AnsweringAgentGroup = "";
            // RequeueCount is always above 0 here, so only AbandonCount decides this test.
            if (AbandonCount > 0 && RequeueCount > 0)
            {
                AbandonCount = 0;
                TimeToAbandon = 0;
            }
        }

        public void ProcessPathRequeueRequestRerouted(IDralelioRawReportingEvent dralelioEvt)
        {
        }

        // Queue level properties
        protected void Init()
        {
            // Strings start empty rather than null, and timestamps start at MinValue, which the
            // handlers treat as unset.
            GlobalCallID = string.Empty;
            InteractionKey = Guid.Empty;
            QueueInteractionKey = Guid.Empty;
            NodeID = 0;
            QueueID = string.Empty;
            TimeToAnswer = 0;
            AnswerCount = 0;
            RequeueCount = 0;
            // counts on this queue
            AbandonCount = 0;
            TimeToAbandon = 0;
            // counts on this queue
            InterflowCount = 0;
            TimeToInterflow = 0;
            InterflowDestination = string.Empty;
            UnavailableCount = 0;
            UnavailableDestination = string.Empty;
            CallbackCount = 0;
            // track the group that answered the call
            // for a combined abandon report
            AnsweringAgentGroup = string.Empty;

            AgentGroup1 = string.Empty;
            OfferedToAgentGroup1TimeStamp = System.DateTime.MinValue;
            AgentGroup2 = string.Empty;
            OfferedToAgentGroup2TimeStamp = System.DateTime.MinValue;
            AgentGroup3 = string.Empty;
            OfferedToAgentGroup3TimeStamp = System.DateTime.MinValue;
            AgentGroup4 = string.Empty;
            OfferedToAgentGroup4TimeStamp = System.DateTime.MinValue;

            TransferInFromQueue = string.Empty;
            TransferInFromDevice = string.Empty;
            TransferInCount = 0;
            TransferInIsBlindTransfer = 0;
            TransferInIsSupervisedTransfer = 0;
            TransferInIsConsultationOnly = 0;
            TransferInIsConference = 0;
            Junk = 0;
            NoReply = 0;
            DateKey = 0;
            TimeKey = 0;
        }
        #endregion

        #region Properties
        // this is the Call Identity
        public string GlobalCallID { get; protected set; }
        public Guid QueueInteractionKey { get; protected set; }
        public Guid InteractionKey { get; protected set; }
        public int NodeID { get; protected set; }
        public string QueueID { get; protected set; }

        // Any time on this queue/Hunt Group
        public int TimeToAnswer { get; protected set; }
        public int AnswerCount { get; protected set; }  // 1 if the call is answered - else 0
        public int RequeueCount { get; protected set; }

        // Any time originally queued on this queue/Hunt Group
        public int AbandonCount { get; protected set; } // 1 if the call is abandoned - else 0
        public int TimeToAbandon { get; protected set; }

        public int InterflowCount { get; protected set; } // 1 if the call is Interflowed - else 0
        public int TimeToInterflow { get; protected set; }
        public string InterflowDestination { get; protected set; }

        public int UnavailableCount { get; protected set; }
        public string UnavailableDestination { get; protected set; } // Same as Interflow

        //used for Answered Callback Request (not implemented)
        public int CallbackCount { get; protected set; }

        //used for abandons - which ag was last offered this call
        public string AnsweringAgentGroup { get; protected set; }

        public string AgentGroup1 { get; protected set; }
        public DateTime OfferedToAgentGroup1TimeStamp { get; protected set; }
        public string AgentGroup2 { get; protected set; }
        public DateTime OfferedToAgentGroup2TimeStamp { get; protected set; }
        public string AgentGroup3 { get; protected set; }
        public DateTime OfferedToAgentGroup3TimeStamp { get; protected set; }
        public string AgentGroup4 { get; protected set; }
        public DateTime OfferedToAgentGroup4TimeStamp { get; protected set; }

        public string TransferInFromQueue { get; protected set; }
        public string TransferInFromDevice { get; protected set; }
        public int TransferInCount { get; protected set; }
        public int TransferInIsBlindTransfer { get; protected set; }
        public int TransferInIsSupervisedTransfer { get; protected set; }
        public int TransferInIsConsultationOnly { get; protected set; }
        public int TransferInIsConference { get; protected set; }
        public int DateKey { get; protected set; }
        public int TimeKey { get; protected set; }
        public int Junk { get; protected set; }
        public int NoReply { get; protected set; }
		#endregion
	}
}
