/*
 * Accumulates one reporting period's statistics for a single queue device. It credits each call
 * either from linked conversations, through the protected Credit* overrides reached from
 * CreditConversation, or from raw records, through CreditInterval, which dispatches SMDR records
 * to CreditIntervalSMDR. Live samples feed peak values through CreditQueueEventStats and
 * CreditMinMaxAgentStats. Every counting property setter marks the object Dirty, and Flush then
 * pushes it to the device's statistic stream. Plus and the + operator merge periods, the copy
 * constructor clones one, ResetStats clears one, and GetDataFromPreviousPeriod carries the last
 * sampled queue levels into a new period.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Realtime;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
    public class QueueByPeriodData : IntervalData
    {
        #region Members

        #region Keys

        /// <summary>
        /// Set once by the public constructor from the period date through DimDateKey and
        /// DimTimeKey. ResetStats leaves DateKey and TimeKey unchanged.
        /// </summary>
        public int DateKey { get; set; }
        public int TimeKey { get; set; }
        #endregion

        #region Additional Queue Statistics
        /// <summary>
        /// Holds the constructor's device cast with 'as', so it is null when that device is not a
        /// Devices.Queue. Most conversation-based credit methods read thresholds such as ShortAbdn,
        /// ServiceLevel and ShortACDTalk from it. CreditConversation(call) returns false when it is
        /// null.
        /// </summary>
        protected Devices.Queue m_Queue = null;
        protected int m_Occupancy = 0;
        protected int m_UnavailableCount = 0;
        /// <summary>
        /// Raised by CreditTransferredOut from the call's per-queue transfer counts. It is also
        /// raised in the SMDR transfer and conference branch when the third party is a logged-in
        /// agent with an employee ID.
        /// </summary>
        protected int m_TransferredToAgentACDCount;
        /// <summary>
        /// Becomes true on the first CreditQueueEventStats call and is copied by the copy
        /// constructor. ResetStats does not touch it.
        /// </summary>
        protected bool m_QueueEventStatsUpdated = false;
        /// <summary>
        /// Time of day of the record most recently credited, with no date part. It is set from the
        /// offered time in CreditConversation and from the parser's clock fields in
        /// CreditIntervalSMDR. FallsOnInterval reads it.
        /// </summary>
        protected TimeSpan m_TimeOfRecord;
        #endregion

        #region ACD ANI statistics
        protected int m_InternalACDCount = 0;    // Inbound Device ANIed (the receiving end of an internal call)
        protected int m_InternalACDDuration = 0;     // Talktime for Inbound Device ANIed (receiving end of local call)
        protected int m_ExternalACDCount = 0;        // Outbound ANI calls that hit a queue
        protected int m_ExternalACDDuration = 0;     // TalkTime for Outbound ANI calls
        #endregion

        #region ACD EVENT statistics
        /// <summary>
        /// The six agent-event fields in this group are only assigned through their properties.
        /// They are copied, reset and summed with the rest of the fields, and RecoverState restores
        /// the work-timer duration.
        /// </summary>
        protected int m_AnsACDByAgentCount = 0;   // Answered ACD by Agent on Queue
        protected int m_AnsACDByAgentDuration = 0;    // TalkTime for Answered ACD by Agent on Queue
        protected int m_HoldACDByAgentCount = 0;  // Held ACD Calls by Agent on Queue
        protected int m_HoldACDByAgentDuration = 0;   // TalkTime for Held ACD by Agent on Queue
        protected int m_WorkTimerByAgentCount = 0;    // Work Timer started by Agent Count
        protected int m_WorkTimerByAgentDuration = 0;     // Total Duration of Work Timer
        #endregion

        #region Event based, record based hybrids
        /// <summary>
        /// Non-short abandons only. Calls queued for less than the queue's ShortAbdn go to
        /// m_ShortAbandonCount instead, and only this field feeds Offered.
        /// </summary>
        protected int m_AbandonCount = 0;
        protected int m_ShortAbandonCount = 0;
        protected int m_InterflowCount = 0;
        protected int m_InterflowDuration = 0;
        protected int m_RequeueCount = 0;
        protected int m_MKBCount = 0;    // Make Busy Count
        protected int m_MKBDuration = 0;   // Make Busy time
        protected int m_DNDCount = 0;    // Do Not Disturb Count
        protected int m_DNDDuration = 0;   // Do Not Disturb Duration
        /// <summary>
        /// Answer buckets. The conversation path picks the bucket from the segment's
        /// agentGroupIndex, and any index above 4 also lands in bucket 4. The SMDR path uses
        /// smdr.AnsBy, where values outside 1 to 4 count nowhere.
        /// </summary>
        protected int m_AnsBy1Count = 0;
        protected int m_AnsBy2Count = 0;
        protected int m_AnsBy3Count = 0;
        protected int m_AnsBy4Count = 0;

        /// <summary>
        /// Summed seconds: time to answer for answered calls, time queued for abandoned calls, and
        /// time queued for interflowed calls.
        /// </summary>
        protected int m_TotalTTAns = 0;
        protected int m_TotalTTAbd = 0;
        protected int m_TotalTTInt = 0;
        /// <summary>
        /// Counts calls that finished under the queue's ServiceLevel. This covers answered calls by
        /// time to answer, and non-short abandons and interflows by time queued. The comparison is
        /// always strictly less than.
        /// </summary>
        protected int m_ServiceCount = 0;

        protected int m_MaxCW = 0;    // CW = Calls Waiting -- 1 seconds samples
        protected int m_MaxLW = 0;    // LW = Longest Waiting -- 1 second samples
        /// <summary>
        /// -1 marks "no sample yet". The MinAgents getter reports it as 0, CreditMinMaxAgentStats
        /// lets the next sample replace it, and Plus skips a side that still holds it.
        /// </summary>
        protected int m_MinAgents = -1;
        protected int m_MaxAgents = 0;

        protected int m_ShortTalkCount = 0;
        #endregion

        #region Non Elderix Servers

        protected int m_TransferredToNotAgentCount;
        protected int m_TransferredToAgentACDCountViaACDRT;
        protected int m_TransferredToAgentACDDuration;
        protected int m_TransferredToAgentHoldACDByAgentCount;
        protected int m_TransferredToAgentHoldACDByAgentDuration;
        protected int m_AnsweredByNotAnAgentInDB;
        protected int m_NumberOfExtensionAnsweredDIDCalls;
        protected int m_TotalDurationSecsExtensionAnsweredDIDCalls;
        protected int m_NumberOfExtensionExternalOutboundCalls;
        protected int m_TotalDurationSecsExtensionExternalOutboundCalls;

        /// <summary>
        /// Carry of seconds built up by SMDR requeue and unavailable records. It can be added to
        /// the next interflow's duration and is zeroed after an answered, abandoned or interflowed
        /// record.
        /// </summary>
        protected int m_LastTimeTo = 0;
        /// <summary>
        /// The last sampled queue levels. Their setters do not mark Dirty.
        /// GetDataFromPreviousPeriod copies them forward and uses them to seed the next period's
        /// peaks. -1 marks "agents available never sampled".
        /// </summary>
        protected int m_LastAgentsAvailable = -1;
        protected int m_LastCallsWaiting = 0;
        protected int m_LastLongestWaiting = 0;
        #endregion

        #region Elderix OINO Callback Queues
        /// <summary>
        /// Callback counters. Most of them are raised only by CreditInterval(VWMQueue), one record
        /// flag each. CallbackTotalTalkTime also grows from ACD talk time on callback calls.
        /// </summary>
        protected int m_callbackAnswered;
        protected int m_callbackHandled;
        protected int m_callbackAbandoned;
        protected int m_callbackRequeued;
        protected int m_callbackTotalTalkTime;
        protected int m_callbackOffered;
        protected int m_callbackShortAbandoned;
        protected int m_callbackMaxRetriesExceeded;
        protected int m_callbackRejected;
        protected int m_callbackNew;
        #endregion

        #endregion Members

        #region Properties

        #region Additional Queue Statistics

        /// <summary>
        /// Like every counting property below it, the setter stores the value and sets Dirty, which
        /// makes the next Flush send this period to the stream. Writing the backing field directly
        /// skips that.
        /// </summary>
        public int Occupancy
        {
            get { return m_Occupancy; }
            set
            {
                m_Occupancy = value;
                this.Dirty = true;
            }
        }

        /// <summary>
        /// Calls that reached the queue. For 10 internal ACD, 5 external ACD, 3 abandons and 2
        /// interflows it gives 20. Short abandons, requeues and unavailable calls are not included.
        /// RecoverState uses it as the base for converting ServiceCount back from a percentage.
        /// </summary>
        public virtual int Offered
        {
            get { return this.m_InternalACDCount + this.m_ExternalACDCount + m_AbandonCount + m_InterflowCount; }
        }

        /// <summary>
        /// Answered ACD calls from both domains. GetAnswerPercentages divides by this value.
        /// </summary>
        public int ACDCount
        {
            get { return this.m_InternalACDCount + this.m_ExternalACDCount; }
        }
        #endregion

        #region ACD ANI Statistics
        public int InternalACDCount
        {
            get { return m_InternalACDCount; }
            set
            {
                m_InternalACDCount = value;
                this.Dirty = true;
            }
        }
        public int InternalACDDuration
        {
            get { return m_InternalACDDuration; }
            set
            {
                m_InternalACDDuration = value;
                this.Dirty = true;
            }
        }
        public int ExternalACDCount
        {
            get { return m_ExternalACDCount; }
            set
            {
                m_ExternalACDCount = value;
                this.Dirty = true;
            }
        }
        public int ExternalACDDuration
        {
            get { return m_ExternalACDDuration; }
            set
            {
                m_ExternalACDDuration = value;
                this.Dirty = true;
            }
        }
        #endregion

        #region Event based, record based hybrids
        public int AbandonCount
        {
            get { return m_AbandonCount; }
            set
            {
                m_AbandonCount = value;
                this.Dirty = true;
            }
        }
        public int ShortAbandonCount
        {
            get { return m_ShortAbandonCount; }
            set
            {
                m_ShortAbandonCount = value;
                this.Dirty = true;
            }
        }
        public int InterflowCount
        {
            get { return m_InterflowCount; }
            set
            {
                m_InterflowCount = value;
                this.Dirty = true;
            }
        }
        public int InterflowDuration
        {
            get { return m_InterflowDuration; }
            set
            {
                m_InterflowDuration = value;
                this.Dirty = true;
            }
        }

        public int ShortTalkCount
        {
            get { return m_ShortTalkCount; }
            set
            {
                m_ShortTalkCount = value;
                this.Dirty = true;
            }
        }

        public int UnavailableCount
        {
            get { return m_UnavailableCount; }
            set
            {
                m_UnavailableCount = value;
                this.Dirty = true;
            }
        }

        /// <summary>
        /// Derived on each read from the two ACD talk durations, and never stored.
        /// </summary>
        public int TotalTalk
        {
            get { return this.InternalACDDuration + this.ExternalACDDuration; }
        }
        public int TotalTTAns
        {
            get { return m_TotalTTAns; }
            set
            {
                m_TotalTTAns = value;
                this.Dirty = true;
            }
        }
        public int TotalTTAbd
        {
            get { return m_TotalTTAbd; }
            set
            {
                m_TotalTTAbd = value;
                this.Dirty = true;
            }
        }
        public int TotalTTInt
        {
            get { return m_TotalTTInt; }
            set
            {
                m_TotalTTInt = value;
                this.Dirty = true;
            }
        }
        public int ServiceCount
        {
            get { return m_ServiceCount; }
            set
            {
                m_ServiceCount = value;
                this.Dirty = true;
            }
        }

        public int TransferredToNotAgentCount
        {
            get { return m_TransferredToNotAgentCount; }
            set
            {
                m_TransferredToNotAgentCount = value;
                this.Dirty = true;
            }
        }

        public int TransferredToAgentACDCount
        {
            get { return m_TransferredToAgentACDCount; }
            set
            {
                m_TransferredToAgentACDCount = value;
                this.Dirty = true;
            }
        }

        public int TransferredToAgentACDDuration
        {
            get { return m_TransferredToAgentACDDuration; }
            set
            {
                m_TransferredToAgentACDDuration = value;
                this.Dirty = true;
            }
        }

        public int NumberOfExtensionExternalOutboundCalls
        {
            get { return m_NumberOfExtensionExternalOutboundCalls; }
            set
            {
                m_NumberOfExtensionExternalOutboundCalls = value;
                this.Dirty = true;
            }
        }

        public int TotalDurationSecsExtensionExternalOutboundCalls
        {
            get { return m_TotalDurationSecsExtensionExternalOutboundCalls; }
            set
            {
                m_TotalDurationSecsExtensionExternalOutboundCalls = value;
                this.Dirty = true;
            }
        }

        public int DNDCount
        {
            get { return m_DNDCount; }
            set
            {
                m_DNDCount = value;
                this.Dirty = true;
            }
        }
        public int DNDDuration
        {
            get { return m_DNDDuration; }
            set
            {
                m_DNDDuration = value;
                this.Dirty = true;
            }
        }
        #endregion

        #region IIntervalData
        ///<summary>
        ///Interface <see cref="jaltaRen.BAL.DataAnalysis.Interfaces.IIntervalData"/><c>jaltaRen.BAL.DataAnalysis.Interfaces.IIntervalData.Type</c>
        ///</summary>
        ///<value><see cref="jaltaRen.BAL.DataAnalysis.Interfaces.DataTypes"/></value>
        public override Interfaces.DataTypes Type { get { return Interfaces.DataTypes.QueueInterval; } }
        #endregion

        #region ACD Event Statistics
        /// <summary>
        /// Read-only. CreditQueueEventStats is the only code here that sets it.
        /// </summary>
        public bool QueueEventStatsUpdated
        {
            get { return m_QueueEventStatsUpdated; }
        }
        public int AnsACDByAgentCount
        {
            get { return m_AnsACDByAgentCount; }
            set
            {
                m_AnsACDByAgentCount = value;
                this.Dirty = true;
            }
        }
        public int AnsACDByAgentDuration
        {
            get { return m_AnsACDByAgentDuration; }
            set
            {
                m_AnsACDByAgentDuration = value;
                this.Dirty = true;
            }
        }
        public int HoldACDByAgentCount
        {
            get { return m_HoldACDByAgentCount; }
            set
            {
                m_HoldACDByAgentCount = value;
                this.Dirty = true;
            }
        }
        public int HoldACDByAgentDuration
        {
            get { return m_HoldACDByAgentDuration; }
            set
            {
                m_HoldACDByAgentDuration = value;
                this.Dirty = true;
            }
        }
        public int WkTimerByAgentCount
        {
            get { return m_WorkTimerByAgentCount; }
            set
            {
                m_WorkTimerByAgentCount = value;
                this.Dirty = true;
            }
        }
        public int WkTimerByAgentDuration
        {
            get { return m_WorkTimerByAgentDuration; }
            set
            {
                m_WorkTimerByAgentDuration = value;
                this.Dirty = true;
            }
        }
        public int RequeueCount
        {
            get { return m_RequeueCount; }
            set
            {
                m_RequeueCount = value;
                this.Dirty = true;
            }
        }
        public int MKBCount
        {
            get { return m_MKBCount; }
            set
            {
                m_MKBCount = value;
                this.Dirty = true;
            }
        }
        public int MKBDuration
        {
            get { return m_MKBDuration; }
            set
            {
                m_MKBDuration = value;
                this.Dirty = true;
            }
        }
        #endregion

        #region Queue Service Stats
        public int AnsBy1Count
        {
            get { return m_AnsBy1Count; }
            set
            {
                m_AnsBy1Count = value;
                this.Dirty = true;
            }
        }
        public int AnsBy2Count
        {
            get { return m_AnsBy2Count; }
            set
            {
                m_AnsBy2Count = value;
                this.Dirty = true;
            }
        }
        public int AnsBy3Count
        {
            get { return m_AnsBy3Count; }
            set
            {
                m_AnsBy3Count = value;
                this.Dirty = true;
            }
        }
        public int AnsBy4Count
        {
            get { return m_AnsBy4Count; }
            set
            {
                m_AnsBy4Count = value;
                this.Dirty = true;
            }
        }

        public int MaxCW
        {
            get { return m_MaxCW; }
            set
            {
                m_MaxCW = value;
                this.Dirty = true;
            }
        }
        public int MaxLW
        {
            get { return m_MaxLW; }
            set
            {
                m_MaxLW = value;
                this.Dirty = true;
            }
        }
        /// <summary>
        /// A raw -1 reads as 0, so callers always see a non-negative value. Code that must tell
        /// "unset" from 0 has to test m_MinAgents directly, as CreditMinMaxAgentStats does.
        /// </summary>
        public int MinAgents
        {
            get { return m_MinAgents >= 0 ? m_MinAgents : 0; }
            set
            {
                m_MinAgents = value;
                this.Dirty = true;
            }
        }
        /// <summary>
        /// Clamped the same way. GetDataFromPreviousPeriod can store -1 here when the previous
        /// period never sampled agents.
        /// </summary>
        public int MaxAgents
        {
            get { return m_MaxAgents >= 0 ? m_MaxAgents : 0; }
            set
            {
                m_MaxAgents = value;
                this.Dirty = true;
            }
        }
        #endregion

        #region NonElderixMediaServers
        public int TransferredToAgentACDCountViaACDRT
        {
            get { return m_TransferredToAgentACDCountViaACDRT; }
            set
            {
                m_TransferredToAgentACDCountViaACDRT = value;
                this.Dirty = true;
            }
        }
        public int TransferredToAgentHoldACDByAgentCount
        {
            get { return m_TransferredToAgentHoldACDByAgentCount; }
            set
            {
                m_TransferredToAgentHoldACDByAgentCount = value;
                this.Dirty = true;
            }
        }
        public int TransferredToAgentHoldACDByAgentDuration
        {
            get { return m_TransferredToAgentHoldACDByAgentDuration; }
            set
            {
                m_TransferredToAgentHoldACDByAgentDuration = value;
                this.Dirty = true;
            }
        }
        public int AnsweredByNotAnAgentInDB
        {
            get { return m_AnsweredByNotAnAgentInDB; }
            set
            {
                m_AnsweredByNotAnAgentInDB = value;
                this.Dirty = true;
            }
        }

        public int NumberOfExtensionAnsweredDIDCalls
        {
            get { return m_NumberOfExtensionAnsweredDIDCalls; }
            set
            {
                m_NumberOfExtensionAnsweredDIDCalls = value;
                this.Dirty = true;
            }
        }

        public int TotalDurationSecsExtensionAnsweredDIDCalls
        {
            get { return m_TotalDurationSecsExtensionAnsweredDIDCalls; }
            set
            {
                m_TotalDurationSecsExtensionAnsweredDIDCalls = value;
                this.Dirty = true;
            }
        }
        #endregion

        #region Elderix OINO Callback Queues
        
        /// <summary>
        /// Set to true by every CreditInterval(VWMQueue) call, OR-combined in Plus, and cleared by
        /// ResetStats.
        /// </summary>
        public bool CallbackQueuePegged { get; set; }

        public int CallbackAnswered
        {
            get { return m_callbackAnswered; }
            set
            {
                m_callbackAnswered = value;
                this.Dirty = true;
            }
        }

        public int CallbackAbandoned
        {
            get { return m_callbackAbandoned; }
            set
            {
                m_callbackAbandoned = value;
                this.Dirty = true;
            }
        }

        public int CallbackRequeued
        {
            get { return m_callbackRequeued; }
            set
            {
                m_callbackRequeued = value;
                this.Dirty = true;
            }
        }

        public int CallbackTotalTalkTime
        {
            get { return m_callbackTotalTalkTime; }
            set
            {
                m_callbackTotalTalkTime = value;
                this.Dirty = true;
            }
        }

        public int CallbackOffered
        {
            get { return m_callbackOffered; }
            set
            {
                m_callbackOffered = value;
                this.Dirty = true;
            }
        }

        public int CallbackShortAbandon
        {
            get { return m_callbackShortAbandoned; }
            set
            {
                m_callbackShortAbandoned = value;
                this.Dirty = true;
            }
        }

        public int CallbackHandled
        {
            get { return m_callbackHandled; }
            set
            {
                m_callbackHandled = value;
                this.Dirty = true;
            }
        }

        public int CallbackNew
        {
            get { return m_callbackNew; }
            set
            {
                m_callbackNew = value;
                this.Dirty = true;
            }
        }

        public int CallbackMaxRetriesExceeded
        {
            get { return m_callbackMaxRetriesExceeded; }
            set
            {
                m_callbackMaxRetriesExceeded = value;
                this.Dirty = true;
            }
        }

        public int CallbackRejected
        {
            get { return m_callbackRejected; }
            set
            {
                m_callbackRejected = value;
                this.Dirty = true;
            }
        }
        #endregion
        #endregion Properties

        /// <summary>
        /// Splits answered calls into whole percentages across the four buckets with integer
        /// division. Example: ACDCount 3, AnsBy1 2, AnsBy2 1, AnsBy4 0 give 66, 33 and 0, a total
        /// of 99. The missing 1 cannot go to bucket 4, which is empty, so it goes to bucket 1,
        /// making 67.
        /// </summary>
        public virtual void GetAnswerPercentages(out int ans1Perc, out int ans2Perc, out int ans3Perc, out int ans4Perc)
        {
            // Guards the division below. With no answered calls every percentage is 0.
            if (this.ACDCount == 0)
            {
                ans1Perc = ans2Perc = ans3Perc = ans4Perc = 0;
                return;
            }
            ans1Perc = (this.AnsBy1Count * 100) / this.ACDCount;
            ans2Perc = (this.AnsBy2Count * 100) / this.ACDCount;
            ans3Perc = (this.AnsBy3Count * 100) / this.ACDCount;
            // Bucket 4 is never computed from its own count. It only receives what buckets 1 to 3
            // leave short of 100. For example, ACDCount 10, AnsBy1 5 and AnsBy4 5 give 50 and then
            // 50.
            ans4Perc = 0;
            int anstotal = ans1Perc + ans2Perc + ans3Perc;
            if (anstotal < 100)
            {
                int ans4tmp = 100 - anstotal;
                // The remainder goes to bucket 4 when it has calls, otherwise to the first of
                // buckets 1 to 3 that has any. If none has calls the remainder is dropped and
                // every percentage stays 0.
                if (this.AnsBy4Count > 0)
                {
                    ans4Perc = ans4tmp;
                }
                else if (this.AnsBy1Count > 0)
                {
                    ans1Perc += ans4tmp;
                }
                else if (this.AnsBy2Count > 0)
                {
                    ans2Perc += ans4tmp;
                }
                else if (this.AnsBy3Count > 0)
                {
                    ans3Perc += ans4tmp;
                }
            }
        }

        /// <summary>
        /// These setters do not mark Dirty, so recording a sample alone does not trigger a Flush
        /// update.
        /// </summary>
        public int LastAgentsAvailable
        {
            get { return m_LastAgentsAvailable; }
            set { m_LastAgentsAvailable = value; }
        }
        public int LastCallsWaiting
        {
            get { return m_LastCallsWaiting; }
            set { m_LastCallsWaiting = value; }
        }
        public int LastLongestWaiting
        {
            get { return m_LastLongestWaiting; }
            set { m_LastLongestWaiting = value; }
        }

        public TimeSpan TimeOfRecord
        {
            get { return m_TimeOfRecord; }
            set { m_TimeOfRecord = value; }
        }

        /// <summary>
        /// True when the record time sits exactly on a quarter-hour: 10:45:00 is true, while
        /// 10:45:01 and 10:50:00 are false. The hour is not checked. After ResetStats the zero
        /// TimeOfRecord reads as 00:00:00, so this stays true until a record time is set.
        /// </summary>
        public bool FallsOnInterval
        {
            get { return TimeOfRecord.Seconds == 0 && TimeOfRecord.Minutes % 15 == 0; }
        }

        /// <summary>
        /// Kept so the copy constructor can hand the base class the same date this object was built
        /// with.
        /// </summary>
        protected DateTime ConstructionDate { get; set; }

        #region Constructors

        /// <summary>
        /// The base receives the device unchanged, while m_Queue keeps the typed view. m_Queue
        /// stays null for a device that is not a queue.
        /// </summary>
        public QueueByPeriodData(Devices.Device queue, DateTime date)
            : base(date, queue)
        {
            m_Queue = queue as Devices.Queue;
            ConstructionDate = date;
            DateKey = date.DimDateKey();
            TimeKey = date.DimTimeKey();
        }
        #region "Copy" Constructor

        /// <summary>
        /// Create an object of statistics from another separte object
        /// </summary>
        /// <param name="cloneMe"></param>
        protected QueueByPeriodData(QueueByPeriodData cloneMe)
            : base(cloneMe.ConstructionDate, cloneMe.m_Queue)
        {
            // Copies field by field. Occupancy, ShortTalkCount and CallbackTotalTalkTime go
            // through their properties, so the clone ends up marked Dirty. The Last* samples,
            // TimeOfRecord and m_LastTimeTo keep their defaults, and DateKey and TimeKey are not
            // set here.
            this.m_Queue = cloneMe.m_Queue;
            this.Occupancy = cloneMe.Occupancy;
            this.m_UnavailableCount = cloneMe.m_UnavailableCount;

            this.m_QueueEventStatsUpdated = cloneMe.m_QueueEventStatsUpdated;

            this.m_InternalACDCount = cloneMe.m_InternalACDCount;
            this.m_InternalACDDuration = cloneMe.m_InternalACDDuration;
            this.m_ExternalACDCount = cloneMe.m_ExternalACDCount;
            this.m_ExternalACDDuration = cloneMe.m_ExternalACDDuration;

            this.m_AnsACDByAgentCount = cloneMe.m_AnsACDByAgentCount;
            this.m_AnsACDByAgentDuration = cloneMe.m_AnsACDByAgentDuration;
            this.m_HoldACDByAgentCount = cloneMe.m_HoldACDByAgentCount;
            this.m_HoldACDByAgentDuration = cloneMe.m_HoldACDByAgentDuration;
            this.m_WorkTimerByAgentCount = cloneMe.m_WorkTimerByAgentCount;
            this.m_WorkTimerByAgentDuration = cloneMe.m_WorkTimerByAgentDuration;

            this.m_AbandonCount = cloneMe.m_AbandonCount;
            this.m_ShortAbandonCount = cloneMe.m_ShortAbandonCount;
            this.m_InterflowCount = cloneMe.m_InterflowCount;
            this.m_RequeueCount = cloneMe.m_RequeueCount;
            this.m_MKBCount = cloneMe.m_MKBCount;
            this.m_MKBDuration = cloneMe.m_MKBDuration;
            this.m_DNDCount = cloneMe.m_DNDCount;
            this.m_DNDDuration = cloneMe.m_DNDDuration;

            this.m_AnsBy1Count = cloneMe.m_AnsBy1Count;
            this.m_AnsBy2Count = cloneMe.m_AnsBy2Count;
            this.m_AnsBy3Count = cloneMe.m_AnsBy3Count;
            this.m_AnsBy4Count = cloneMe.m_AnsBy4Count;

            this.m_TotalTTAns = cloneMe.m_TotalTTAns;
            this.m_TotalTTAbd = cloneMe.m_TotalTTAbd;
            this.m_TotalTTInt = cloneMe.m_TotalTTInt;
            this.m_ServiceCount = cloneMe.m_ServiceCount;

            this.m_MaxCW = cloneMe.m_MaxCW;
            this.m_MaxLW = cloneMe.m_MaxLW;
            this.m_MinAgents = cloneMe.m_MinAgents;
            this.m_MaxAgents = cloneMe.m_MaxAgents;

            this.ShortTalkCount = cloneMe.ShortTalkCount;

            this.m_TransferredToNotAgentCount = cloneMe.m_TransferredToNotAgentCount;
            this.m_TransferredToAgentACDCount = cloneMe.m_TransferredToAgentACDCount;

            this.m_TransferredToAgentACDCountViaACDRT = cloneMe.m_TransferredToAgentACDCountViaACDRT;
            this.m_TransferredToAgentACDDuration = cloneMe.m_TransferredToAgentACDDuration;
            this.m_TransferredToAgentHoldACDByAgentCount = cloneMe.m_TransferredToAgentHoldACDByAgentCount;
            this.m_TransferredToAgentHoldACDByAgentDuration = cloneMe.m_TransferredToAgentHoldACDByAgentDuration;
            this.m_AnsweredByNotAnAgentInDB = cloneMe.m_AnsweredByNotAnAgentInDB;
            this.m_NumberOfExtensionAnsweredDIDCalls = cloneMe.m_NumberOfExtensionAnsweredDIDCalls;
            this.m_TotalDurationSecsExtensionAnsweredDIDCalls = cloneMe.m_TotalDurationSecsExtensionAnsweredDIDCalls;
            this.m_NumberOfExtensionExternalOutboundCalls = cloneMe.m_NumberOfExtensionExternalOutboundCalls;
            this.m_TotalDurationSecsExtensionExternalOutboundCalls = cloneMe.m_TotalDurationSecsExtensionExternalOutboundCalls;

            this.CallbackQueuePegged = cloneMe.CallbackQueuePegged;
            this.m_callbackAnswered = cloneMe.m_callbackAnswered;
            this.m_callbackAbandoned = cloneMe.m_callbackAbandoned;
            this.m_callbackRequeued = cloneMe.m_callbackRequeued;
            this.CallbackTotalTalkTime = cloneMe.CallbackTotalTalkTime;
            this.m_callbackOffered = cloneMe.m_callbackOffered;
            this.m_callbackShortAbandoned = cloneMe.m_callbackShortAbandoned;
            // CallbackNew and CallbackHandled are not copied here.
            this.m_callbackMaxRetriesExceeded = cloneMe.m_callbackMaxRetriesExceeded;
            this.m_callbackRejected = cloneMe.m_callbackRejected;
        }

        #endregion
        #endregion


        #region IReset
        ///<summary>
        ///Interface <see cref="IReset"/>method: <c>IReset.ResetStats()</c>
        ///</summary>
        public virtual void ResetStats()
        {
            // Returns every counter to its starting value for a fresh period. Occupancy,
            // ShortTalkCount and CallbackTotalTalkTime are reset through their setters, so the
            // object becomes Dirty and the zeros are sent on the next Flush.
            this.Occupancy = 0;
            m_UnavailableCount = 0;

            m_InternalACDCount = 0;
            m_InternalACDDuration = 0;
            m_ExternalACDCount = 0;
            m_ExternalACDDuration = 0;

            m_AnsACDByAgentCount = 0;
            m_AnsACDByAgentDuration = 0;
            m_HoldACDByAgentCount = 0;
            m_HoldACDByAgentDuration = 0;
            m_WorkTimerByAgentCount = 0;
            m_WorkTimerByAgentDuration = 0;

            m_AbandonCount = 0;
            m_ShortAbandonCount = 0;
            m_InterflowCount = 0;
            m_InterflowDuration = 0;
            m_RequeueCount = 0;
            m_MKBCount = 0;
            m_MKBDuration = 0;
            m_DNDCount = 0;
            m_DNDDuration = 0;

            m_AnsBy1Count = 0;
            m_AnsBy2Count = 0;
            m_AnsBy3Count = 0;
            m_AnsBy4Count = 0;

            m_TotalTTAns = 0;
            m_TotalTTAbd = 0;
            m_TotalTTInt = 0;

            m_ServiceCount = 0;

            m_MaxCW = 0;
            m_MaxLW = 0;
            // Restores the -1 "unset" marker rather than 0, so the first agent sample after a
            // reset becomes the minimum.
            m_MinAgents = -1;
            m_MaxAgents = 0;

            ShortTalkCount = 0;

            this.m_TransferredToNotAgentCount = 0;
            this.m_TransferredToAgentACDCount = 0;
            this.m_TransferredToAgentACDCountViaACDRT = 0;
            this.m_TransferredToAgentACDDuration = 0;
            this.m_TransferredToAgentHoldACDByAgentCount = 0;
            this.m_TransferredToAgentHoldACDByAgentDuration = 0;
            this.m_AnsweredByNotAnAgentInDB = 0;
            this.m_NumberOfExtensionAnsweredDIDCalls = 0;
            this.m_TotalDurationSecsExtensionAnsweredDIDCalls = 0;
            this.m_NumberOfExtensionExternalOutboundCalls = 0;
            this.m_TotalDurationSecsExtensionExternalOutboundCalls = 0;

            // -1 again means "never sampled", which GetDataFromPreviousPeriod copies forward as
            // is.
            this.m_LastAgentsAvailable = -1;
            this.m_LastCallsWaiting = 0;
            this.m_LastLongestWaiting = 0;

            // A zero TimeSpan, so FallsOnInterval reads true until a record time is set.
            this.m_TimeOfRecord = new TimeSpan();

            this.CallbackQueuePegged = false;
            this.m_callbackAnswered = 0;
            this.m_callbackAbandoned = 0;
            this.m_callbackRequeued = 0 ;
            this.CallbackTotalTalkTime = 0;
            this.m_callbackOffered = 0;
            this.m_callbackShortAbandoned = 0;
            this.m_callbackMaxRetriesExceeded = 0;
            this.m_callbackRejected = 0;
            this.m_callbackHandled = 0;
            this.m_callbackNew = 0;
            // Wraps the counter before it overflows. At long.MaxValue it is set to -1, so the
            // increment below yields 0 and not long.MinValue.
            if (long.MaxValue == this.rtDirtyCount)
            {
                this.m_rtDirtyCount = -1L;
            }
            // An atomic increment of the base class's counter, so a concurrent increment is not
            // lost.
            System.Threading.Interlocked.Increment(ref this.m_rtDirtyCount);
        }
        #endregion

        #region IFlusher

        ///<summary>
        ///Interface <see cref="IFlusher"/>method: <c>IFlusher.Flush()</c>
        ///</summary>
        public override bool Flush()
        {
            // The base flush must succeed first; if it does not, nothing is sent and false is
            // returned.
            if (!base.Flush())
                return false;
            // Dirty is cleared only when the stream accepts the update, so a rejected update is
            // sent again on the next Flush. The method still returns true in that case.
            if (this.Dirty && this.Device.StatisticManager.VoiceDeviceStatStream.UpdateQueueByPeriodStats(this))
                this.Dirty = false;
            return true;
        }
        #endregion IFlusher

        #region ICreditor

        /// <summary>
        /// Tidies the record's callback flags in place, then adds each flag to its counter as 0 or
        /// 1. The flags are changed on the caller's record object itself. CallbackAbandoned and
        /// CallbackTotalTalkTime are not changed here, and the method always returns true.
        /// </summary>
        public bool CreditInterval(VWMQueue record)
        {
            // Fix for Elderix Queueing Contacts while Polling, This is because we increment offered, but dont record it in queue mon, which seems to be the cause of the issue.
            // setting new to true and requeud to false allows us to record offered in q mon 
            if (record.Answered || record.Handled)
            {
                // Reached only when exactly one of Answered and Handled is set: the outer test
                // needs at least one, this test needs at least one to be false.
                if (!record.Answered || !record.Handled)
                {
                    // Example: Answered true, Handled false, Offered true, and all other flags
                    // false. IsNew becomes true, the next two rules do not match, and Answered,
                    // Offered and New each go up by 1.
                    if (!record.Requeued && !record.Rejected && !record.IsNew)
                    {
                        Logger.Log(Framework.Common.Logging.Level.DEBUG, "Pegging Callback Queue to be marked as new: {0}", record.ToString());
                        record.IsNew = true;
                    }
                }
            }
            // A record that is offered and new is counted as new, never as requeued.
            if ( record.Offered && record.Requeued && record.IsNew)
            {
                record.Requeued = false;
            }
            // A Callback has to be in certain state to be pegged to the requeued stat, offered and not new should never be set to offered the first time
            if (record.Offered && record.Handled && !record.Requeued && !record.IsNew)
            {
                record.Requeued = true;
            }
            // Marks the period as holding callback data even when every flag below adds 0.
            this.CallbackQueuePegged = true;
            // Convert.ToInt32 on a bool yields 1 for true and 0 for false, so each line below adds
            // at most one.
            this.CallbackShortAbandon += Convert.ToInt32(record.ShortAbandoned);
            this.CallbackHandled += Convert.ToInt32 (record.Handled);
            this.CallbackAnswered += Convert.ToInt32(record.Answered);

            this.CallbackMaxRetriesExceeded += Convert.ToInt32(record.MaxRetriesExceeded);
            this.CallbackOffered += Convert.ToInt32(record.Offered);
            this.CallbackRequeued += Convert.ToInt32(record.Requeued);
            this.CallbackRejected += Convert.ToInt32(record.Rejected);
            this.CallbackNew += Convert.ToInt32(record.IsNew);

            return true;
        }

        /// <summary>
        /// Hold the queue event stats away until the period flushes.  This is done so that we can reset the period incase of disconnect
        /// </summary>
        /// <param name="lw"></param>
        /// <param name="cw"></param>
        public bool CreditQueueEventStats(int cw, int lw, int minAgents, int maxAgents)
        {
            // cw and lw are stored as the last sample and raise the MaxCW and MaxLW peaks.
            // minAgents is stored only as LastAgentsAvailable. The return value is true only when
            // a peak rose.
            bool bUpdate = false;
            m_QueueEventStatsUpdated = true;
            this.LastAgentsAvailable = minAgents;
            this.LastCallsWaiting = cw;
            this.LastLongestWaiting = lw;
            if (this.FallsOnInterval)
            {
                // On a quarter-hour boundary the peaks restart from this sample. Example: MaxCW 4
                // and a sample of cw 2 at 10:30:00 leave MaxCW at 2, and the method returns true.
                // The reset marks Dirty even when no peak rises afterwards.
                this.MaxCW = 0;
                this.MaxLW = 0;
            }

            // Strictly greater samples only, so a repeat of the current peak returns false.
            if (this.MaxCW < cw)
            {
                this.MaxCW = cw;
                bUpdate = true;
            }
            if (this.MaxLW < lw)
            {
                this.MaxLW = lw;
                bUpdate = true;
            }
            return bUpdate;
        }

        /// <summary>
        /// Widens the min/max range of available agents by one sample. From MaxAgents 0 and
        /// m_MinAgents -1, a sample of 3 sets both to 3 and returns true. A later 5 raises only the
        /// maximum. Dirty is set on every call, and LastAgentsAvailable always takes the sample.
        /// </summary>
        public bool CreditMinMaxAgentStats(int availableAgents)
        {
            bool bUpdate = false;
            if (this.MaxAgents < availableAgents)
            {
                this.MaxAgents = availableAgents;
                bUpdate = true;
            }
            // The getter reports an unset minimum as 0, which is smaller than any positive sample,
            // so the raw field is also checked to let the first sample through.
            if (this.MinAgents > availableAgents || m_MinAgents < 0)
            {
                this.MinAgents = availableAgents;
                bUpdate = true;
            }
            this.LastAgentsAvailable = availableAgents;
            this.Dirty = true;
            return bUpdate;
        }

        ///<summary>
        ///Interface <see cref="jaltaRen.BAL.DataAnalysis.Interfaces.ICreditor"/><c>jaltaRen.BAL.DataAnalysis.Interfaces.ICreditor.CreditInterval(jaltaRen.BAL.DataAnalysis.Interfaces.IRecord)</c>
        ///</summary>
        public override bool CreditInterval(Interfaces.IRecord record)
        {
            // The record path needs the queue's QueueNow object. When the device is not a queue,
            // or it has no QueueNow, an error is logged and false is returned without crediting
            // anything.
            Devices.Queue queue = this.Device as Devices.Queue;
            bool bLinked = false;
            StatsQueueNowData queueNow = null;
            if(queue != null)
                queueNow = queue.QueueNow;
            if (queueNow == null)
            {
                Framework.Common.Logging.Logger.Log(Level.ERROR, "QueueNow in queue should not be null");
                return false;
            }

            // The result means the record was linked. CreditIntervalACD receives the QueueNow data
            // and CreditIntervalSMDR receives the queue.
            if (record.IsACD())
            {
                //Congratulations you are an agent split ACD Record
                bLinked = CreditIntervalACD(queueNow, record as Interfaces.IACDRecord);
            }
            else if (record.IsSMDR())
            {
                bLinked = CreditIntervalSMDR(queue, record);
            }
            else if (record is ClassificationCodeRecord)
            {
                // Classification code records are recognised but never credited to a queue period,
                // so they always report not linked.
                bLinked = false;
            }
            else
            {
                Framework.Common.Logging.Logger.Log(Level.DEBUG, "Unknown record type");
                bLinked = false;
            }
            return bLinked;
        }


        public bool CreditConversation(ConvMetadata linkedCall, Devices.Queue queue)
        {
            Devices.Queue qTemp = null;
            Devices.Device vTemp = null;
            bool swapped = false;

            // Points this object at the given queue for one crediting pass, saving the current
            // values so they can be put back afterwards.
            if (this.m_Queue != queue)
            {
                swapped = true;
                qTemp = this.m_Queue;
            }
            if (this.Device != queue && Device != null)
            {
                swapped = true;
                vTemp = this.Device;
            }


            // Both references must point at the target queue, because the crediting code reads
            // m_Queue in some places and Device in others.
            m_Queue = queue;
            this.Device = queue;
            
            bool bResult = this.CreditConversation(linkedCall);

            // The saved values are restored only when they were not null. If either field was null
            // before the call, it keeps the passed queue afterwards.
            if (swapped && qTemp != null)
            {
                m_Queue = qTemp ;
            }
            if (swapped && vTemp != null)
            {
                Device = vTemp;
            }

            return bResult;
        }
        ///<summary>
        ///Interface <see cref="jaltaRen.BAL.DataAnalysis.Interfaces.ICreditor"/><c>jaltaRen.BAL.DataAnalysis.Interfaces.ICreditor.CreditConversation(jaltaRen.BAL.DataAnalysis.CallRecordLinking.ConvMetadata)</c>
        ///</summary>
        public override bool CreditConversation(ConvMetadata call)
        {
            // Every conversation credit method below reads thresholds from m_Queue, so without it
            // nothing is credited and false is returned.
            if (this.m_Queue == null)
            {
                Logger.Log(Level.WARNING, "Queue is null for period data object.");
                return false;
            }

            //  First record in the conversation is assumed to be the caller into the device, so the time
            //  should be in the end of the call segment list.

            DateTime time = call.GetTimeOfferedTodevice(this.Device);
            // Keeps only hours, minutes and whole seconds of the offered time. FallsOnInterval and
            // CreditQueueEventStats later rely on this value.
            this.TimeOfRecord = new TimeSpan(time.Hour, time.Minute, time.Second);

            return base.CreditConversation(call);

        }
        #region Interval Conversation Based Crediting
        protected override bool CreditACD(ConvMetadata call)
        {
            // answerflag turns true once a segment qualifies to be counted. From then on the block
            // that adds counts is skipped for the remaining segments.
            bool bResult = false;
            bool answerflag = false;

            List<CallSegmentInfo> matchingSegments;

            if (call.IsACDConvForDevice(this.m_Queue, out matchingSegments))
            {
                foreach (CallSegmentInfo segment in matchingSegments)
                {
                    // Zero-talk segments are skipped on the node type named here; on any other
                    // node type they are counted. The same test repeats below for the counts.
                    if (segment.acdTime > 0 || this.m_Queue.MediaServer.NodeType != NodeTypes.MicrosoftTAPIwithICS)
                    {
                        switch (segment.domain)
                        {
                            case CallControl.Events.DeviceDomain.Outside:
                                this.ExternalACDDuration += segment.acdTime;
                                break;
                            case CallControl.Events.DeviceDomain.Inside:
                                this.InternalACDDuration += segment.acdTime;
                                break;
                            case CallControl.Events.DeviceDomain.ANI:
                                if (Logger.ShouldLog(Framework.Common.Logging.Level.DIAGNOSTIC))
                                {
                                    Logger.Log(Framework.Common.Logging.Level.DIAGNOSTIC, "Queue totals cannot process ANI domain calls.");
                                }
                                break;
                        }
                        // Callback conversations also add their ACD talk time to the callback talk
                        // total.
                        if (call.IsVWMCallback)
                        {
                            this.CallbackTotalTalkTime += segment.acdTime;
                        }
                    }

                    // Time to answer is added for every matching segment, not only the counted
                    // one. A conversation with two matching segments therefore adds both waits.
                    if (segment.timeToAnswer >= 0)
                    {
                        this.TotalTTAns += segment.timeToAnswer;
                    }

                    // Counts, answer buckets and service level are taken from the first segment
                    // that is counted. Later segments add only durations, so one answered call is
                    // counted once.
                    if (answerflag == false)
                    {
                        // On the node type named here, a first segment with zero talk leaves the
                        // flag false, so a later segment with talk can still supply the counts.
                        answerflag = (segment.acdTime > 0 || this.m_Queue.MediaServer.NodeType != NodeTypes.MicrosoftTAPIwithICS) ? true : answerflag ;

                        // These two counters are not totalled against all other records anywhere - They are used specifically for RT reporting to flag shortcall for the reports
                        //  This allows for this event to be counted even in the case of pegging the status within calls answering delay from this Queue and another one straight after.
                        if (segment.acdTime < this.m_Queue.ShortACDTalk)
                        {
                            if ((this.m_Queue.MediaServer.NodeType != NodeTypes.MicrosoftTAPIwithICS
                                && segment.acdTime >= 0)
                                || (this.m_Queue.MediaServer.NodeType == NodeTypes.MicrosoftTAPIwithICS
                                && segment.acdTime > 0))
                            {
                                this.ShortTalkCount++;
                            }
                        }
                        if (segment.acdTime > 0 || this.m_Queue.MediaServer.NodeType != NodeTypes.MicrosoftTAPIwithICS)
                        {
                            switch (segment.domain)
                            {
                                case CallControl.Events.DeviceDomain.Outside:
                                    ExternalACDCount++;
                                    break;
                                case CallControl.Events.DeviceDomain.Inside:
                                    InternalACDCount++;
                                    break;
                                case CallControl.Events.DeviceDomain.ANI:
                                    if (Logger.ShouldLog(Framework.Common.Logging.Level.DIAGNOSTIC))
                                    {
                                        Logger.Log(Framework.Common.Logging.Level.DIAGNOSTIC, "Queue totals cannot process ANI domain calls.");
                                    }
                                    break;
                            }
                            // Index 0 only logs. Indexes 1 to 4 raise their own bucket, and
                            // anything larger is counted in bucket 4.
                            switch (segment.agentGroupIndex)
                            {
                                case 0:
                                    if (Logger.ShouldLog(Framework.Common.Logging.Level.DIAGNOSTIC))
                                    {
                                        Logger.Log(Framework.Common.Logging.Level.DIAGNOSTIC, "No agent group number provided for call segment.");
                                    }
                                    break;
                                case 1: AnsBy1Count++; break;
                                case 2: AnsBy2Count++; break;
                                case 3: AnsBy3Count++; break;
                                case 4: AnsBy4Count++; break;
                                default: AnsBy4Count++; break;
                            }
                            // With ServiceLevel 20, an answer after 19 seconds is in service and
                            // one after 20 seconds is not. A negative time to answer is never
                            // counted.
                            if (    segment.timeToAnswer >= 0
                                &&  segment.timeToAnswer < this.m_Queue.ServiceLevel)
                            {
                                this.ServiceCount++;
                            }
                        }
                    }
                }

                // True for any ACD conversation on this queue, even when no segment passed the
                // talk-time test.
                bResult = true;
            }
            return bResult;
        }

        protected override bool CreditAbandoned(ConvMetadata call)
        {
            //Assumptions : CreditVMFlags returns prior to this function are valid - also without any conflicts.
            bool bResult = false;
            // Filled by IsAbandonedForQueue with each period the call spent queued here before
            // leaving unanswered. One conversation can produce several abandons.
            List<ConvMetadata.DequeuedUnansweredData> unansweredList;

            if (call.IsAbandonedForQueue(m_Queue, out unansweredList))
            {
                if (unansweredList != null)
                {
                    foreach (ConvMetadata.DequeuedUnansweredData unansweredData in unansweredList)
                    {
                        // A short wait from an inside caller is dropped entirely when the global
                        // ignore setting is on. It is neither counted nor marks the result true.
                        if (unansweredData.mTimeQueued < m_Queue.ShortAbdn)
                        {
                            if (   call.ANIDomain.Equals(CallControl.Events.DeviceDomain.Inside)
                                && Statistics.GlobalStats.StatisticGlobal.Settings.IgnoreInternalShortAbandonRecords)
                            {
                                if (Logger.ShouldLog(Level.DIAGNOSTIC))
                                {
                                    Logger.Log(Level.DIAGNOSTIC, "Ignoring internal short abandon.");
                                }
                                continue;
                            }
                        }
                        Logger.Log(Level.DEBUG, "Crediting abandon for Queue->{0} Duration->{1}", m_Queue, unansweredData.mTimeQueued);

                        // Example with ShortAbdn 5 and ServiceLevel 20: a 3-second wait counts as
                        // a short abandon, 12 seconds as an abandon that also counts toward
                        // service, and 30 seconds as an abandon only.
                        if (unansweredData.mTimeQueued < m_Queue.ShortAbdn)
                        {
                            ShortAbandonCount++;
                        }
                        else
                        {
                            this.AbandonCount++;
                            this.TotalTTAbd += unansweredData.mTimeQueued;
                            if (unansweredData.mTimeQueued < this.m_Queue.ServiceLevel)
                            {
                                this.ServiceCount++;
                            }
                        }

                        bResult = true;
                    }
                }
            }
            else if (call.IsFinished && !call.IsEstablished && call.IsACD && call.FutureQueueKey == this.Device.PKey)
            {
                // Fallback for a finished call that was never established and whose future queue
                // is this device. The abandon time is its total time in the queue state.
                int abandonTime = call.GetStateDuration(this.Device, AgentStates.INQUEUE);

                // This applies only when no ACD talk time was credited to the device and some
                // queue time exists. Otherwise nothing is counted and the result stays false.
                if (call.GetTotalACDCallDuration(Device) <= 0 && abandonTime > 0)
                {
                    if (abandonTime < m_Queue.ShortAbdn)
                    {
                        // The same inside-caller rule as above: a skipped short abandon leaves the
                        // result false.
                        if (!call.ANIDomain.Equals(CallControl.Events.DeviceDomain.Inside) ||
                            !Statistics.GlobalStats.StatisticGlobal.Settings.IgnoreInternalShortAbandonRecords)
                        {
                            ShortAbandonCount++;
                            bResult = true;
                        }
                    }
                    else
                    {
                        AbandonCount++;
                        TotalTTAbd += abandonTime;
                        if (abandonTime < m_Queue.ServiceLevel)
                            ServiceCount++;
                        bResult = true;
                    }
                }
            }
            return bResult;
        }

        protected override bool CreditRequeued(ConvMetadata call)
        {
            bool bResult = false;
            int requeueCount;
            // The conversation reports how many times the call was requeued here, so one call can
            // add more than one.
            if (call.IsRequeuedDevice(m_Queue, out requeueCount))
            {
                RequeueCount += requeueCount;
                bResult = true;
            }
            return bResult;
        }

        protected override bool CreditInterflowed(ConvMetadata call)
        {
            bool bResult = false;
            List<ConvMetadata.DequeuedUnansweredData> unansweredList;

            if (call.IsInterflowForQueue(m_Queue, out unansweredList) && unansweredList != null)
            {
                foreach (ConvMetadata.DequeuedUnansweredData unansweredData in unansweredList)
                {
                    Logger.Log(Level.DEBUG, "Interflow Queue->{0} Duration->{1} : {2}", m_Queue, unansweredData.mTimeQueued, call);

                    InterflowCount++;
                    // The same queued seconds go into both InterflowDuration and TotalTTInt.
                    // Interflows under the ServiceLevel also count toward ServiceCount.
                    InterflowDuration += unansweredData.mTimeQueued;
                    TotalTTInt += unansweredData.mTimeQueued;
                    if (unansweredData.mTimeQueued < this.m_Queue.ServiceLevel)
                        this.ServiceCount++;
                    bResult = true;
                }
            }
            return bResult;
        }

        protected override bool CreditTransferredOut(ConvMetadata call)
        {
            bool bResult = false;
            Devices.Queue q = this.Device as Devices.Queue;
            // The counts are looked up by this.Device, not m_Queue, in the call's dictionary of
            // queue transfer counts.
            if (call.CreditQueueTransferOutCounts != null
                && call.CreditQueueTransferOutCounts.ContainsKey(q))
            {
                this.TransferredToAgentACDCount += call.CreditQueueTransferOutCounts[q].TransferToAgent;
                this.TransferredToNotAgentCount += call.CreditQueueTransferOutCounts[q].TransferToNotAgent;
                bResult = true;
            }

            return bResult;
        }
        protected override bool CreditAnswerOutbound(ConvMetadata call)
        {
            bool bResult = false;
            CallControl.Events.DeviceDomain domain;
            int duration;

            if (call.IsOutboundCallForDevice(this.Device, out duration, out domain))
            {
                // Only outbound calls to the outside domain add to the counters, but any outbound
                // call for this device returns true.
                if (domain == CallControl.Events.DeviceDomain.Outside)
                {
                    NumberOfExtensionExternalOutboundCalls++;
                    TotalDurationSecsExtensionExternalOutboundCalls += duration;
                }

                bResult = true;
            }

            return bResult;
        }

        protected override bool CreditUnavailable(ConvMetadata call)
        {
            bool bResult = false;
            List<ConvMetadata.DequeuedUnansweredData> unavailList;

            // Adds one per unavailable entry, so a call found unavailable twice adds 2.
            if (call.IsUnavailbleForQueue(m_Queue, out unavailList)
                && unavailList != null && unavailList.Count > 0)
            {
                if (Logger.ShouldLog(Framework.Common.Logging.Level.DIAGNOSTIC))
                {
                    Logger.Log(Framework.Common.Logging.Level.DIAGNOSTIC, "Crediting unavailable for queue {0} on call {1}.", m_Queue, call);
                }
                // UnavailableCount counts these occurrences but is not part of Offered.
                UnavailableCount += unavailList.Count;
                bResult = true;
             }

            return bResult;
        }

        #endregion 
        #region Interval Record Based Crediting
        protected  virtual bool CreditIntervalACD(Statistics.Queues.StatsQueueNowData queueNow, Interfaces.IACDRecord record)
        {
            // The base version returns false for every ACD record; a derived class has to override
            // it to credit them.
            return false; //returning true means record has been linked and can be deleted.
        }

        protected virtual bool CreditIntervalSMDR(Devices.Queue queue, Interfaces.IRecord record)
        {
            if (queue == null) return false;
            // Queues credited from events take their statistics from conversations, so their SMDR
            // records are not credited here.
            if (queue.IsCredittingEventBased) return false;

            Interfaces.ISMDRRecord smdr = Interfaces.RecordHelper.SMDRCast(record);

            if (smdr == null) return false;

            // Taken from the record's own clock, with no date part, just as the conversation path
            // takes the offered time.
            TimeOfRecord = new TimeSpan(smdr.Parser.Hours, smdr.Parser.Minutes, smdr.Parser.Seconds);

            int callDuration = 0;
            int timeToAnswer = 0;
            bool bfound = false;
            bool credit = false;
            bool returnValue = false;

            // The record is tested against answered, abandoned, requeued, interflowed,
            // unavailable, external outbound and routed ACD, in that order, and only the first
            // match is credited. bfound, callDuration and timeToAnswer are filled through ref by
            // whichever test runs.
            bool answered = smdr.CreditAnswerACD(queue, ref bfound, ref callDuration, ref timeToAnswer);
            if (!smdr.Parser.DoesDigitsDialedContainQueueReporting
                && smdr.CalledAgent == null
                && smdr.CalledParty is VoiceExtn
                && smdr.PreviousRecord != null
                && smdr.PreviousRecord.IsTransferedCall)
            {
                // This zero applies when a transferred call reaches a plain extension with no
                // agent and the dialled digits carry no queue reporting. Counts still apply, but
                // no talk time is added below.
                callDuration = 0;
            }

            if (answered)
            {
                // bfound controls the counts: ACD count, short talk, service level and answer
                // bucket. Talk durations are added whenever QueuePegDuration is set, whether
                // bfound is true or not.
                if (bfound)
                {
                    if (smdr.IsInternalCall)
                        InternalACDCount++;
                    else
                        ExternalACDCount++;

                    // Short talk requires that the credited duration equals the whole call
                    // duration and that it is under ShortACDTalk. A zero from the transfer rule
                    // above only counts when the whole call is also zero.
                    if (callDuration == smdr.Parser.CallDurationTotalSecs
                        && callDuration < queue.ShortACDTalk)
                        ShortTalkCount++;

                    if (!smdr.Parser.IsCalledPartyIPTrunk)
                    {
                        CreditCallsAnsweredByNotAnAgentInDB(queue, smdr, bfound);
                    }

                    // With this setting on, seconds queued on the previous record are added to the
                    // wait. Example: 8 seconds plus 15 earlier gives 23, which is outside a
                    // ServiceLevel of 20.
                    if (GlobalStats.StatisticGlobal.Settings.EnableServiceLevelAffectedByTotalTimeInQueue)
                    {
                        int previousQueueTime = 0;
                        Queues.VoiceQueue.CheckForPreviousQueuedDuration(smdr.PreviousRecord, ref previousQueueTime);
                        timeToAnswer += previousQueueTime;
                    }
                }
                if (smdr.QueuePegDuration)
                {
                    if (smdr.IsInternalCall)
                        InternalACDDuration += callDuration;
                    else
                        ExternalACDDuration += callDuration;
                }
                if (smdr.IsVWMCallback)
                {
                    this.CallbackTotalTalkTime += callDuration;
                }
                // Only positive waits are summed. A zero adds nothing either way, and negative
                // values are skipped.
                if (0 < timeToAnswer)
                    TotalTTAns += timeToAnswer;

                if (  bfound
                    && 0 <= timeToAnswer
                    && timeToAnswer < queue.ServiceLevel)
                    ServiceCount++;

                // Values of AnsBy outside 1 to 4 raise no bucket.
                if (bfound)
                {
                    switch (smdr.AnsBy)
                    {
                        case 1: AnsBy1Count++; break;
                        case 2: AnsBy2Count++; break;
                        case 3: AnsBy3Count++; break;
                        case 4: AnsBy4Count++; break;
                        default: break;
                    }
                }
                // An answered call ends the carry built up by earlier requeue and unavailable
                // records.
                m_LastTimeTo = 0;

                if (smdr.IsTransferedConferencedCall)
                {
                    Devices.Agent tagent = smdr.ThirdAgent as Agents.VoiceAgent;

                    // The third party counts as not an agent when it is missing, created from the
                    // stream, has no employee ID, or was not logged in when the record was
                    // generated. ThirdPegCount and ThirdPegDuration then decide whether its count
                    // and duration apply.
                    if (tagent == null || tagent.IsCreatedFromStream || string.IsNullOrEmpty(tagent.EmployeeID) || !tagent.IsLoggedIn(smdr.Parser.RecordGenerated))
                    {
                        if (smdr.ThirdPegCount)
                        {
                            this.TransferredToNotAgentCount++;
                        }
                    }
                    else
                    {
                        if (smdr.ThirdPegCount)
                        {
                            this.TransferredToAgentACDCount++;
                        }
                        if (smdr.ThirdPegDuration)
                        {
                            this.TransferredToAgentACDDuration += smdr.Parser.CallDurationTotalSecs;
                        }
                    }
                }

                // credit is set only on this answered branch, so only answered records are costed.
                returnValue = true;
                credit = true; //credit costs
            }
            else if (smdr.CreditAbandonned(queue, ref bfound, ref callDuration))
            {
                // Abandoned branch. When the ignore setting is on and the third extension is of
                // the HPiQ type, nothing is counted and the record returns false.
                int queueTime = 0;
                // Dont want this pegged for HPiQ Reports to avoid duplicate Offered Counts.

                bool process = true;
                if (GlobalStats.StatisticGlobal.Settings.IgnoreAbandonedHPiQPegs)
                {
                    if (smdr.ThirdExtn != null && smdr.ThirdExtn.ExtensionType == ExtensionType.HPiQ) process = false;
                }
                if (process)
                {
                    // With the setting on, earlier queued time is added to the abandon duration
                    // before the short, abandon and service tests.
                    if (GlobalStats.StatisticGlobal.Settings.EnableServiceLevelAffectedByTotalTimeInQueue)
                    {
                        Queues.VoiceQueue.CheckForPreviousQueuedDuration(smdr.PreviousRecord, ref queueTime);
                        callDuration += queueTime;
                    }


                    if (callDuration < queue.ShortAbdn)
                        ShortAbandonCount++;
                    else
                    {
                        // Abandons under ServiceLevel count toward ServiceCount only when bfound
                        // is set.
                        AbandonCount++;
                        TotalTTAbd += callDuration;
                        if (bfound && callDuration < queue.ServiceLevel)
                            ServiceCount++;
                    }
                    m_LastTimeTo = 0;
                    
                    returnValue = true;
                }
            }
            else if (smdr.CreditRequeued(queue, ref bfound, ref callDuration))
            {
                if (bfound)
                {
                    // Requeue counts and the internal-call time to answer need bfound. The carry
                    // below grows either way.
                    RequeueCount++;
                    returnValue = true;
                    if (smdr.IsInternalCall)
                    {
                        TotalTTAns += callDuration;
                    }
                }
                // These seconds stay in the carry until an interflow uses them or an answered,
                // abandoned or interflowed record clears them.
                m_LastTimeTo += callDuration;
            }
            else if (smdr.CreditInterflowed(queue, ref bfound, ref callDuration))
            {
                // Counted whether bfound is set or not. InterflowDuration is not changed on this
                // branch, only TotalTTInt.
                InterflowCount++; 
                int duration = 0;
                // An external ring-group overflow uses the record's time to answer. An internal
                // ring-group overflow, or a call that is not a ring-group overflow, uses
                // callDuration. Any other case uses 0.
                if (smdr.IsExternalRingGroupOverflowCall)
                {
                    duration = smdr.Parser.TimeToAnswerSecs;
                }
                else if ( smdr.IsInternalRingGroupOverflowCall || !smdr.IsRingGroupOverflowCall )
                {
                    duration = callDuration;
                }
                // Example: a 12-second carry from an earlier requeue plus a callDuration of 10
                // gives 22 when the setting is on.
                if (GlobalStats.StatisticGlobal.Settings.EnableServiceLevelAffectedByTotalTimeInQueue)
                {
                    duration += m_LastTimeTo;
                }
                TotalTTInt += duration;
                if (bfound && duration < queue.ServiceLevel)
                    ServiceCount++;
                m_LastTimeTo = 0;
                returnValue = true;
            }
            else if (smdr.CreditUnavailable(queue, ref bfound, ref callDuration))
            {
                UnavailableCount++;
                returnValue = true;
                // Unavailable records also feed the carry that a later interflow can use.
                m_LastTimeTo += callDuration;
            }
            else if (smdr.IsExternalOutboundCall)
            {
                // Reads the media server's CreditNonAnsweredOutboundCalls option. If the server is
                // not found, only answered outbound calls are counted.
                Devices.MediaServer mServer  = queue.DeviceManager.GetMedia(queue.MediaServer.ID);
                bool   outboundMonitor = false;
                if (mServer != null)
                {
                    outboundMonitor = mServer.CreditNonAnsweredOutboundCalls;
                }

                if ((smdr.IsAnsweredExternalOutboundCall || outboundMonitor)
                    && smdr.CallingPegCount)
                {
                    NumberOfExtensionExternalOutboundCalls++;
                }
                
                // The duration is added for every external outbound record, even when the count
                // above does not go up. This branch leaves the return value false.
                TotalDurationSecsExtensionExternalOutboundCalls += smdr.Parser.CallDurationTotalSecs;
            }
            else if (smdr.IsAnsweredACDCall && smdr.Parser.RouteOptFlag == 'R'
                && smdr.CalledAgent != null
                && smdr.CalledAgent.MediaServer != this.Device.MediaServer)
            {
                // You are responsible for being queued for more than 0 seconds where the record is being intercepted, otherwise handled by servicelevel adjusted above
                if (smdr.IsInternalCall)
                    InternalACDDuration += smdr.Parser.CallDurationTotalSecs;                // TalkTime for Inbound Device ANIed (receiving end of local call)
                else
                    ExternalACDDuration += smdr.Parser.CallDurationTotalSecs;              // TalkTime for Inbound Device ANIed (receiving end of external call)
                
                // Branch for an answered ACD record with route flag 'R' whose agent is on another
                // media server. Only durations are credited; no counts are added and the record
                // returns false.
                if (smdr.IsVWMCallback)
                {
                    CallbackTotalTalkTime += smdr.Parser.CallDurationTotalSecs;
                }
            }
            else
            {
                // When nothing above matched, the record can still count as answered by someone
                // who is not an agent in the database.
                CreditCallsAnsweredByNotAnAgentInDB(queue, smdr , bfound);
            }

            if (credit)
            {
                // The costed record and callDuration are passed on. If the record is not a
                // CostedRecord, CostInterval receives null.
                CostInterval(record as CallAccounting.CostedRecord, bfound, callDuration);
            }
            return returnValue;
        }
        private void CreditCallsAnsweredByNotAnAgentInDB(Devices.Queue queue, Interfaces.ISMDRRecord record, bool pegCount)
        {
            // This aspect of the count was added to check the configured agents test for new hires.  They dont really exist - so there are counts not being recovered against other time specfic totals.
            if (record.IsAnsweredACDCall && pegCount)
            {
                // Counts only answered ACD calls with pegCount set. The called party is checked as
                // a voice agent.
                Devices.Agent calledAgent = record.CalledAgent as Agents.VoiceAgent;

                // Any one of these counts the call: the called party is not an agent, was created
                // from the stream, is missing from this queue's agent dictionary, or has no
                // employee ID.
                if (   calledAgent == null 
                    || calledAgent.IsCreatedFromStream
                    || ! queue.Agents.ContainsKey(calledAgent.MakeKey())
                    || string.IsNullOrEmpty(calledAgent.EmployeeID))
                {
                    AnsweredByNotAnAgentInDB++;
                }
            }
        }
        #endregion
        #endregion Additional Queue Adders

        #region "Add" Operator
        /// <summary>
        /// Adds one statistics object to another and returns the sum as a new object.
        /// </summary>
        /// <param name="c1"></param>
        /// <param name="c2"></param>
        /// <returns></returns>
        public static QueueByPeriodData operator +(QueueByPeriodData c1, QueueByPeriodData c2)
        {
            // Both operands are required. The result is a new period built from c1's queue and
            // interval time, so neither operand is changed.
            if (c1 == null) throw new ArgumentNullException("c1");
            if (c2 == null) throw new ArgumentNullException("c2");

            QueueByPeriodData total = new QueueByPeriodData(c1.m_Queue, c1.IntervalTime);

            Plus(c1, c2, total);

            return total;
        }
        ///<summary>
        ///Interface <see cref="IPlus"/><c>IPlus.Plus(IPlus , IPlus , IPlus )</c>
        ///</summary>
        public static void Plus(QueueByPeriodData c1, QueueByPeriodData c2, QueueByPeriodData result)
        {
            // Additive counters are summed. The Last* samples, TimeOfRecord and m_LastTimeTo are
            // not set here, so a new total keeps its constructor defaults for them. The
            // property-based assignments mark result Dirty.
            result.Occupancy = c1.Occupancy + c2.Occupancy;
            result.m_UnavailableCount = c1.m_UnavailableCount + c2.m_UnavailableCount;

            result.m_InternalACDCount = c1.m_InternalACDCount + c2.m_InternalACDCount;
            result.m_InternalACDDuration = c1.m_InternalACDDuration + c2.m_InternalACDDuration;
            result.m_ExternalACDCount = c1.m_ExternalACDCount + c2.m_ExternalACDCount;
            result.m_ExternalACDDuration = c1.m_ExternalACDDuration + c2.m_ExternalACDDuration;

            result.m_AnsACDByAgentCount = c1.m_AnsACDByAgentCount + c2.m_AnsACDByAgentCount;
            result.m_AnsACDByAgentDuration = c1.m_AnsACDByAgentDuration + c2.m_AnsACDByAgentDuration;
            result.m_HoldACDByAgentCount = c1.m_HoldACDByAgentCount + c2.m_HoldACDByAgentCount;
            result.m_HoldACDByAgentDuration = c1.m_HoldACDByAgentDuration + c2.m_HoldACDByAgentDuration;
            result.m_WorkTimerByAgentCount = c1.m_WorkTimerByAgentCount + c2.m_WorkTimerByAgentCount;
            result.m_WorkTimerByAgentDuration = c1.m_WorkTimerByAgentDuration + c2.m_WorkTimerByAgentDuration;

            result.m_AbandonCount = c1.m_AbandonCount + c2.m_AbandonCount;
            result.m_ShortAbandonCount = c1.m_ShortAbandonCount + c2.m_ShortAbandonCount;
            result.m_InterflowCount = c1.m_InterflowCount + c2.m_InterflowCount;
            result.m_InterflowDuration = c1.m_InterflowDuration + c2.m_InterflowDuration;
            result.m_RequeueCount = c1.m_RequeueCount + c2.m_RequeueCount;
            result.m_MKBCount = c1.m_MKBCount + c2.m_MKBCount;
            result.m_MKBDuration = c1.m_MKBDuration + c2.m_MKBDuration;
            result.m_DNDCount = c1.m_DNDCount + c2.m_DNDCount;
            result.m_DNDDuration = c1.m_DNDDuration + c2.m_DNDDuration;

            result.m_AnsBy1Count = c1.m_AnsBy1Count + c2.m_AnsBy1Count;
            result.m_AnsBy2Count = c1.m_AnsBy2Count + c2.m_AnsBy2Count;
            result.m_AnsBy3Count = c1.m_AnsBy3Count + c2.m_AnsBy3Count;
            result.m_AnsBy4Count = c1.m_AnsBy4Count + c2.m_AnsBy4Count;

            result.m_TotalTTAns = c1.m_TotalTTAns + c2.m_TotalTTAns;
            result.m_TotalTTAbd = c1.m_TotalTTAbd + c2.m_TotalTTAbd;
            result.m_TotalTTInt = c1.m_TotalTTInt + c2.m_TotalTTInt;
            result.m_ServiceCount = c1.m_ServiceCount + c2.m_ServiceCount;

            // Peak values take the larger of the two sides. Two intervals with MaxCW 3 and 5
            // give 5.
            result.m_MaxCW = System.Math.Max(c1.m_MaxCW, c2.m_MaxCW);
            result.m_MaxLW = System.Math.Max(c1.m_MaxLW, c2.m_MaxLW);
            // An unset MinAgents is -1. An unset side is skipped, otherwise the smaller is kept.
            result.m_MinAgents = c1.m_MinAgents < 0 ? c2.m_MinAgents : (c2.m_MinAgents < 0 ? c1.m_MinAgents : System.Math.Min(c1.m_MinAgents, c2.m_MinAgents));
            result.m_MaxAgents = System.Math.Max(c1.m_MaxAgents, c2.m_MaxAgents);

            result.ShortTalkCount = c1.ShortTalkCount + c2.ShortTalkCount;

            result.m_TransferredToNotAgentCount = c1.m_TransferredToNotAgentCount + c2.m_TransferredToNotAgentCount;
            result.m_TransferredToAgentACDCount = c1.m_TransferredToAgentACDCount + c2.m_TransferredToAgentACDCount;

            result.m_TransferredToAgentACDCountViaACDRT = c1.m_TransferredToAgentACDCountViaACDRT + c2.m_TransferredToAgentACDCountViaACDRT;
            result.m_TransferredToAgentACDDuration = c1.m_TransferredToAgentACDDuration + c2.m_TransferredToAgentACDDuration;
            result.m_TransferredToAgentHoldACDByAgentCount = c1.m_TransferredToAgentHoldACDByAgentCount + c2.m_TransferredToAgentHoldACDByAgentCount;
            result.m_TransferredToAgentHoldACDByAgentDuration = c1.m_TransferredToAgentHoldACDByAgentDuration + c2.m_TransferredToAgentHoldACDByAgentDuration;
            result.m_AnsweredByNotAnAgentInDB = c1.m_AnsweredByNotAnAgentInDB + c2.m_AnsweredByNotAnAgentInDB;
            result.m_NumberOfExtensionAnsweredDIDCalls = c1.m_NumberOfExtensionAnsweredDIDCalls + c2.m_NumberOfExtensionAnsweredDIDCalls;
            result.m_TotalDurationSecsExtensionAnsweredDIDCalls = c1.m_TotalDurationSecsExtensionAnsweredDIDCalls + c2.m_TotalDurationSecsExtensionAnsweredDIDCalls;
            result.m_NumberOfExtensionExternalOutboundCalls = c1.m_NumberOfExtensionExternalOutboundCalls + c2.m_NumberOfExtensionExternalOutboundCalls;
            result.m_TotalDurationSecsExtensionExternalOutboundCalls = c1.m_TotalDurationSecsExtensionExternalOutboundCalls + c2.m_TotalDurationSecsExtensionExternalOutboundCalls;
            result.CallbackQueuePegged = c1.CallbackQueuePegged || c2.CallbackQueuePegged;
            result.m_callbackAnswered = c1.m_callbackAnswered + c2.m_callbackAnswered;
            result.m_callbackAbandoned = c1.m_callbackAbandoned + c2.m_callbackAbandoned;
            result.m_callbackRequeued = c1.m_callbackRequeued + c2.m_callbackRequeued;
            result.CallbackTotalTalkTime = c1.CallbackTotalTalkTime + c2.CallbackTotalTalkTime;
            result.m_callbackOffered = c1.m_callbackOffered + c2.m_callbackOffered;
            result.m_callbackShortAbandoned = c1.m_callbackShortAbandoned + c2.m_callbackShortAbandoned;
            result.m_callbackMaxRetriesExceeded = c1.m_callbackMaxRetriesExceeded + c2.m_callbackMaxRetriesExceeded;
            result.m_callbackRejected = c1.m_callbackRejected + c2.m_callbackRejected;
            result.m_callbackHandled = c1.m_callbackHandled + c2.m_callbackHandled;
            result.m_callbackNew = c1.m_callbackNew + c2.m_callbackNew;
        }

        /// <summary>
        /// This function is called when getting data from the previous period.  Important for
        /// ACTR's Available Agents/Calls in Queue.  This function allows for extending actr values
        /// past the interval they are last existing in.
        /// </summary>
        /// <param name="previousPeriod">Previous period, should be the same type as this object</param>
        /// <param name="startOfPeriod">True if the new period has started, false if this is an ongoing update</param>
        public override void GetDataFromPreviousPeriod(IntervalData previousPeriod, bool startOfPeriod, bool addingMonitors)
        {
            // The base class handles its part first. Anything other than a QueueByPeriodData
            // previous period contributes nothing more.
            base.GetDataFromPreviousPeriod(previousPeriod, startOfPeriod, addingMonitors);
            if (previousPeriod is QueueByPeriodData)
            {
                QueueByPeriodData queuePeriodData = previousPeriod as QueueByPeriodData;

                //Get data effected by time
                int lastAgentsAvail = queuePeriodData.LastAgentsAvailable;
                // This runs whatever the value of startOfPeriod. Example: a previous period last
                // sampled 4 agents available and 2 calls waiting, so this period starts with
                // MinAgents and MaxAgents at 4 and MaxCW at 2. Later samples only widen the range.
                int lastCallsWaiting = queuePeriodData.LastCallsWaiting;
                int lastLongestWaiting = queuePeriodData.LastLongestWaiting;
                // If the previous period never sampled agents, -1 is copied, which leaves
                // MinAgents unset and MaxAgents reading as 0.
                this.LastAgentsAvailable = lastAgentsAvail;
                this.MinAgents = lastAgentsAvail;
                this.MaxAgents = lastAgentsAvail;
                this.LastCallsWaiting = lastCallsWaiting;
                this.MaxCW = lastCallsWaiting;
                this.LastLongestWaiting = lastLongestWaiting;
                this.MaxLW = lastLongestWaiting;
            }
        }
        #endregion

        #region Recover State using RT packets
        public override void RecoverState(BaseStateData data)
        {
            QueueByPeriodStateData state = data as QueueByPeriodStateData;
            // Fills the counters from a saved state packet. Durations stored as TimeSpan become
            // whole seconds, with fractions dropped.
            this.InternalACDCount = state.InternalACDCount;                // Inbound Device ANIed (the receiving end of an internal call)
            this.ExternalACDCount = state.ExternalACDCount;                // Outbound ANI calls that hit a queue
            this.AbandonCount = state.AbandonCount;
            this.InterflowCount = state.InterflowCount;
            this.TotalTTAbd = (int)state.TotalTTAbd.TotalSeconds;
            this.AbandonCount = state.AbandonCount;

            this.TotalTTAns = (int)state.TotalTTAns.TotalSeconds;
            this.TotalTTInt = (int)state.TotalTTInt.TotalSeconds;
            this.InterflowCount = state.InterflowCount;
            this.RequeueCount = state.RequeueCount;
            // The packet holds service as a percentage, which is turned back into a count from
            // Offered. Example: 80 with 25 offered gives 20. This line must come after the
            // internal, external, abandon and interflow counts, because Offered is built from
            // them.
            this.ServiceCount = ((int)state.ServiceCount * this.Offered) / 100;
            this.ShortAbandonCount = state.ShortAbandonCount;
            this.AbandonCount = state.AbandonCount;
            this.AnsBy1Count = state.AnswerBy1Count;
            this.AnsBy2Count = state.AnswerBy2Count;
            this.AnsBy3Count = state.AnswerBy3Count;
            this.AnsBy4Count = state.AnswerBy4Count;
            this.InternalACDDuration = state.InternalACDDuration;                // Talktime for Inbound Device ANIed (receiving end of local call)
            this.ExternalACDDuration = state.ExternalACDDuration;                // TalkTime for Outbound ANI calls
            this.WkTimerByAgentDuration = (int)state.TotalWorktimer.TotalSeconds;
            this.MKBDuration = (int)state.TotalMakeBusy.TotalSeconds;
            this.Occupancy = (int)state.TotalOccupancy.TotalSeconds;
        }
        #endregion
    }
}
