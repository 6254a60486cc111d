/*
 * Accumulates per-interval call statistics for one DNIS: ACD and non-ACD answers, abandons,
 * requeues, interflows, unavailable calls, IVR activity, terminating destinations and queue peaks.
 * Records enter through the two CreditInterval overloads. ACD records only update the queue
 * maxima, while SMDR records and Call objects are classified by trying the record's Credit
 * predicates in a fixed order and crediting the first one that matches. Every counter setter marks
 * the interval dirty, and Flush writes the interval through the statistic manager's voice stream,
 * clearing the flag only when that write succeeds.
 */
using System;

using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Engine;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DNIS
{
    using System;

    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Sequencer;
    using jaltaRen.BAL.DataAnalysis;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.CallAccounting;
    using jaltaRen.BAL.DataAnalysis.Engine;

    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.Common.ExtensionMethods;
    using jaltaRen.Configuration.BusinessObjects;

    public class VoiceDNISIntervalData : IntervalData
    {
        /// <summary>
        /// The DNIS whose ShortACDTalk, ShortAbdn and ServiceLevel thresholds classify calls; both
        /// SMDR paths return false while it is null.
        /// </summary>
        private DNISDigits m_DNIS = null;

        private int m_ACDCount = 0;
        private int m_NonACDCount = 0;
        private int m_AbandonCount = 0;
        private int m_InterflowCount = 0;
        private int m_RequeueCount = 0;
        private int m_UnavailableCount = 0;
        private int m_AnsBy1Count = 0;
        private int m_AnsBy2Count = 0;
        private int m_AnsBy3Count = 0;
        private int m_AnsBy4Count = 0;

        private int m_NonACDTalk = 0;
        private int m_TotalTalk = 0;

        private int m_TotalTTAbd = 0;
        private int m_NonACDTTAns = 0;
        private int m_TotalTTInt = 0;
        private int m_TotalTTAns = 0;

        private int m_ServiceCount = 0;

        private int m_ShortAbandonCount = 0;
        private int m_ShortTalkCount = 0;

        private int m_MaxCW = 0;
        private int m_MaxLW = 0;
        private int m_MinAgents = 0;
        private int m_MaxAgents = 0;
        private int m_Occupancy = 0;

        private int m_MKBCount = 0;
        private int m_MKBDuration = 0;

        private int m_terminatingAutoAtt = 0;
        private int m_terminatingVoiceMail = 0;
        private int m_terminatingAgent = 0;
        private int m_terminatingExtension = 0;

        private int m_IVROffered = 0;
        private int m_IVRTerminated = 0;
        private int m_IVRTalk = 0;

        #region Properties

        /// <summary>
        /// Both keys are filled from the interval date in the constructor, and unlike the counters
        /// they do not mark the interval dirty when set.
        /// </summary>
        public int DateKey { get; set; } //YYYYMMDD;
        public int TimeKey { get; set; } //HH24MI;

        public override DataTypes Type
        {
            get { return DataTypes.DNISByPeriodInterval; }
        }

        public int NonACDCount
        {
            get { return m_NonACDCount; }
            set { m_NonACDCount = value; this.Dirty = true; }
        }

        public int ACDCount
        {
            get { return this.m_ACDCount; }
            set { this.m_ACDCount = value; this.Dirty = true; }
        }

        /// <summary>
        /// Always reads 0 and discards assigned values, so nothing is stored or counted for it.
        /// </summary>
        public int ShortACDCount
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Example: 10 ACD answers, 3 abandons and 2 interflows give Offered 15; non-ACD,
        /// short-abandoned, requeued and unavailable calls are not included.
        /// </summary>
        public int Offered //this is a virtual numer, as such it does not get updated. It calculated on demand
        {
            get { return ACDCount + AbandonCount + InterflowCount; }
        }

        public int AbandonCount
        {
            get { return this.m_AbandonCount; }
            set { this.m_AbandonCount = value; this.Dirty = true; }
        }

        public int ShortAbandonCount
        {
            get { return this.m_ShortAbandonCount; }
            set { this.m_ShortAbandonCount = value; this.Dirty = true; }
        }

        public int InterflowCount
        {
            get { return m_InterflowCount; }
            set { m_InterflowCount = value; this.Dirty = true; }
        }

        public int RequeueCount
        {
            get { return m_RequeueCount; }
            set { m_RequeueCount = value; this.Dirty = true; }
        }

        public int MKBCount
        {
            get { return m_MKBCount; }
            set { m_MKBCount = value; this.Dirty = true; }
        }

        public int MKBDuration
        {
            get { return m_MKBDuration; }
            set { m_MKBDuration = value; this.Dirty = true; }
        }

        public int AnsBy1Count
        {
            get { return m_AnsBy1Count; }
            set { m_AnsBy1Count = value; this.Dirty = true; }
        }

        public int AnsBy2Count
        {
            get { return m_AnsBy2Count; }
            set { m_AnsBy2Count = value; this.Dirty = true; }
        }

        public int AnsBy3Count
        {
            get { return m_AnsBy3Count; }
            set { m_AnsBy3Count = value; this.Dirty = true; }
        }

        public int AnsBy4Count
        {
            get { return m_AnsBy4Count; }
            set { m_AnsBy4Count = value; this.Dirty = true; }
        }

        public int NonACDTalk
        {
            get { return m_NonACDTalk; }
            set { m_NonACDTalk = value; this.Dirty = true; }
        }

        public int TotalTalk
        {
            get { return m_TotalTalk; }
            set { m_TotalTalk = value; this.Dirty = true; }
        }

        public int TotalTTAns
        {
            get { return m_TotalTTAns; }
            set { m_TotalTTAns = value; this.Dirty = true; }
        }

        public int NonACDTTAns
        {
            get { return m_NonACDTTAns; }
            set { m_NonACDTTAns = value; this.Dirty = true; }
        }

        public int TotalTTAbd
        {
            get { return m_TotalTTAbd; }
            set { m_TotalTTAbd = value; this.Dirty = true; }
        }

        public int TotalTTInt
        {
            get { return m_TotalTTInt; }
            set { m_TotalTTInt = value; this.Dirty = true; }
        }

        public int ServiceCount
        {
            get { return m_ServiceCount; }
            set { m_ServiceCount = value; this.Dirty = true; }
        }

        public int MaxCW
        {
            get { return m_MaxCW; }
            set { m_MaxCW = value; this.Dirty = true; }
        }

        public int MaxLW
        {
            get { return m_MaxLW; }
            set { m_MaxLW = value; this.Dirty = true; }
        }

        public int MinAgents
        {
            get { return m_MinAgents; }
            set { m_MinAgents = value; this.Dirty = true; }
        }

        public int MaxAgents
        {
            get { return m_MaxAgents; }
            set { m_MaxAgents = value; this.Dirty = true; }
        }

        public int Occupancy
        {
            get { return m_Occupancy; }
            set { m_Occupancy = value; this.Dirty = true; }
        }

        public int ShortTalkCount
        {
            get { return this.m_ShortTalkCount; }
            set { this.m_ShortTalkCount = value; this.Dirty = true; }
        }

        public int UnavailableCount
        {
            get { return this.m_UnavailableCount; }
            set { this.m_UnavailableCount = value; this.Dirty = true; }
        }

        public int TerminatingAutoAtt
        {
            get { return m_terminatingAutoAtt; }
            set { m_terminatingAutoAtt = value; this.Dirty = true; }
        }

        public int TerminatingVoiceMail
        {
            get { return m_terminatingVoiceMail; }
            set { m_terminatingVoiceMail = value; this.Dirty = true; }
        }

        public int TerminatingAgent
        {
            get { return m_terminatingAgent; }
            set { m_terminatingAgent = value; this.Dirty = true; }
        }

        public int TerminatingExtension
        {
            get { return m_terminatingExtension; }
            set { m_terminatingExtension = value; this.Dirty = true; }
        }

        public int IVROffered
        {
            get { return m_IVROffered; }
            set { m_IVROffered = value; this.Dirty = true; }
        }

        public int IVRTerminated
        {
            get { return m_IVRTerminated; }
            set { m_IVRTerminated = value; this.Dirty = true; }
        }

        public int IVRTalk
        {
            get { return m_IVRTalk; }
            set { m_IVRTalk = value; this.Dirty = true; }
        }

        #endregion

        /// <summary>
        /// Keeps the DNIS for threshold lookups and derives DateKey and TimeKey from the same date
        /// that is given to the base interval.
        /// </summary>
        public VoiceDNISIntervalData(VoiceDNIS dnis, DateTime date)
            : base(date, dnis)
        {
            m_DNIS = dnis;

            this.DateKey = date.DimDateKey();
            this.TimeKey = date.DimTimeKey();
        }

        /// <summary>
        /// Routes by record kind: ACD records go to the queue-peak update and SMDR records to the
        /// SMDR classifier, while any other record returns false and changes nothing.
        /// </summary>
        public override bool CreditInterval(IRecord record)
        {
            bool retval = false;

            if (record.IsACD())
            {
                retval = CreditIntervalACD(record as IACDRecord);
            }
            else if (record.IsSMDR())
            {
                retval = CreditIntervalSMDR(record);
            }

            return retval;
        }

        /// <summary>
        /// Returns false without crediting when there is no DNIS or the call has no core record;
        /// otherwise the Call overload of CreditIntervalSMDR is chosen, because the argument's type
        /// is Call.
        /// </summary>
        public override bool CreditInterval(Call call)
        {

            if ((null == m_DNIS) || (null == call.CoreRecord))
                return false;

            return CreditIntervalSMDR(call);
        }

        /// <summary>
        /// Stops if the base flush fails. The dirty flag is cleared only when
        /// UpdateDNISByPeriodStats reports success, so an unsaved interval stays dirty for the next
        /// flush, yet the method still returns true.
        /// </summary>
        public override bool Flush()
        {
            if (false == base.Flush()) return false;

            if (this.Dirty &&
                    this.Device.StatisticManager.VoiceDeviceStatStream.UpdateDNISByPeriodStats(this))
                this.Dirty = false;

            return true;
        }

        /// <summary>
        /// Only queue events change anything: MaxCW, MaxLW and MaxAgents are each raised to the
        /// record's value when that value is larger, so they hold the peaks within the interval.
        /// Returns true if any peak moved; MinAgents is not updated here.
        /// </summary>
        protected bool CreditIntervalACD(IACDRecord record)
        {
            bool retval = false;

            IACDFunctionCode fc = record.Parser;

            if (fc.IsQueueEvent)
            {
                if (MaxCW < record.Parser.CallsWaiting)
                {
                    MaxCW = record.Parser.CallsWaiting;
                    retval = true;
                }

                if (MaxLW < record.Parser.LongestWaiting)
                {
                    MaxLW = record.Parser.LongestWaiting;
                    retval = true;
                }

                if (MaxAgents < record.Parser.AgentsAvail)
                {
                    MaxAgents = record.Parser.AgentsAvail;
                    retval = true;
                }
            }

            return retval;
        }

        /// <summary>
        /// Classifies one SMDR record against this DNIS by trying CreditAnswerACD,
        /// CreditAnswerNonACD, CreditACDAbandonned, CreditRequeued, CreditInterflowed and
        /// CreditUnavailable in that order, crediting only the first that returns true. The ref
        /// arguments carry the success flag, the seconds and the time to answer out of the
        /// predicate that matched. Returns true when a branch matched; the answered and abandoned
        /// branches also cost the interval.
        /// </summary>
        protected virtual bool CreditIntervalSMDR(IRecord record)
        {
            if (null == m_DNIS) return false;

            ISMDRRecord SMDRRecord = record.SMDRCast();

            // Both views are needed, because only the concrete SMDRRecord carries the DNIS
            // suppression flags and the null check requires both.
            SMDRRecord d = SMDRRecord as SMDRRecord;
            if ((null == SMDRRecord) || (null == d))
                return false;

            int actualOrRingingSeconds = 0;
            int talkMarkTS = 0;
            bool isSuccessful = false;
            bool isProcessed = false;
            bool isCosted = false;

            if (SMDRRecord.CreditAnswerACD(this.Device, ref isSuccessful, ref actualOrRingingSeconds, ref talkMarkTS))
            {
                if (isSuccessful)
                {
                    //Add ACD counter
                    ACDCount++;

                    // Records on the reorder-buffer call that it was pegged for this device's ID.
                    if (null != SMDRRecord.ReorderBufferCall)
                        SMDRRecord.ReorderBufferCall.SetDnisPegCounted(Device.ID);

                    // Example: with ShortACDTalk 10, an answer lasting 7 seconds counts as short
                    // talk and one lasting 10 seconds does not.
                    if (actualOrRingingSeconds < m_DNIS.ShortACDTalk)
                        ShortTalkCount++;
                }

                // DNISSuppressDuration keeps the answer count but leaves this record's seconds out
                // of TotalTalk and TotalTTAns.
                if (!d.DNISSuppressDuration)
                {
                    TotalTalk += actualOrRingingSeconds;

                    // Only a positive time to answer is added.
                    if (0 < talkMarkTS) TotalTTAns += talkMarkTS;
                }

                if (isSuccessful)
                {

                    // Example: with ServiceLevel 20, answers after 0 to 19 seconds count toward
                    // service, and a negative talkMarkTS never counts.
                    if ((0 <= talkMarkTS) && (talkMarkTS < m_DNIS.ServiceLevel))
                        ServiceCount++;

                    // AnsBy values outside 1 to 4 land in no bucket.
                    switch (SMDRRecord.AnsBy)
                    {
                        case 1: AnsBy1Count++; break;
                        case 2: AnsBy2Count++; break;
                        case 3: AnsBy3Count++; break;
                        case 4: AnsBy4Count++; break;
                    }
                }

                // Setting both flags reports the record as processed and makes the costing step
                // below run.
                isCosted = isProcessed = true;
            }
            else if (SMDRRecord.CreditAnswerNonACD(this.Device, ref isSuccessful, ref actualOrRingingSeconds, ref talkMarkTS))
            {
                bool mediaIQ = false;

                // Scans the media servers and stops at the first IQ media server that has a port
                // matching the called party, or at the first server when the record is a VWM call;
                // if there are no media servers, mediaIQ stays false even for a VWM call.
                foreach (MediaServer mediaConn in Device.DeviceManager.Media.Values)
                {
                    if ((MediaTypeHelper.IsIQMedia(mediaConn.NodeType) && (null != Device.DeviceManager.GetIQPort(mediaConn.ID, SMDRRecord.Parser.CalledParty))) || SMDRRecord.IsVWMCall)
                    {
                        mediaIQ = true;
                        break;
                    }
                }

                // The IVR branch also requires the called extension to be of type iQueue or
                // VWMailBox; any other case falls through to the non-ACD counters.
                if (mediaIQ && (null != SMDRRecord.CalledExtn) && ((ExtensionType.iQueue == SMDRRecord.CalledExtn.ExtensionType) ||
                        (ExtensionType.VWMailBox == SMDRRecord.CalledExtn.ExtensionType)))
                {
                    if (isSuccessful)
                    {
                        IVROffered++;

                        // A successful IVR call counts as terminated only when it was not
                        // transferred, while its seconds are added to IVRTalk whether or not it
                        // succeeded.
                        if (false == SMDRRecord.IsTransferedCall)
                            IVRTerminated++;
                    }

                    IVRTalk += actualOrRingingSeconds;
                }
                else
                {
                    //Add NonACD counter
                    if (isSuccessful && !d.DNISSuppressNonACDCount)
                    {
                        // Counted only for successful calls whose record does not set
                        // DNISSuppressNonACDCount.
                        NonACDCount++;

                        if (null != SMDRRecord.ReorderBufferCall)
                            SMDRRecord.ReorderBufferCall.SetDnisPegCounted(Device.ID);
                    }

                    if (!d.DNISSuppressDuration)
                    {
                        //When this SMDRRecord is segmeneted that is, it was part of a multi segmented
                        //call (N:1:N) then this call must have an instance of ReorderBufferCall
                        //if it doesnt then this Call was not segmeneted
                        //if so check to see if it is a part of a segmented call that is ignoring ACDDNIS segment durations
                        //This is for the case where a call is being transfered/conferenced to a Group
                        //on of the segments of this call is to the DNIS we are credting now
                        //instead of taking the total duration of the call for the current segment we will take the total duration

                        if (null == d.ReorderBufferCall)
                        {
                            // Without a reorder-buffer call the warning is logged, and the seconds
                            // are added to neither the ACD totals nor the non-ACD totals.
                            Logger.Log(Level.Warning, "VoiceDNISIntervalData.CreditIntervalSMDR(IRecord record) castedSMDR.ReorderBufferCall is null! smdr:{0}",
                                    d.Parser.Record.Trim());
                        }
                        else if (d.ReorderBufferCall.IsIgnoringACDDNISSegmentDuration)
                        {
                            // Segments flagged to ignore ACD DNIS segment durations put their time
                            // into the ACD totals instead of the non-ACD ones.
                            TotalTalk += actualOrRingingSeconds;
                            TotalTTAns += talkMarkTS;
                        }
                        else
                        {
                            NonACDTalk += actualOrRingingSeconds;
                            NonACDTTAns += talkMarkTS;
                        }
                    }
                }

                isCosted = isProcessed = true;
            }
            else if (SMDRRecord.CreditACDAbandonned(this.Device, ref isSuccessful, ref actualOrRingingSeconds))
            {
                //abandon logic
                if (actualOrRingingSeconds < m_DNIS.ShortAbdn)
                {
                    // Example: with ShortAbdn 5, an abandon after 3 seconds is short and adds no
                    // time. One after 12 seconds counts as an abandon, adds 12 to TotalTTAbd and,
                    // with ServiceLevel 20, also adds to ServiceCount.
                    ShortAbandonCount++;
                }
                else
                {
                    AbandonCount++;
                    TotalTTAbd += actualOrRingingSeconds;

                    if (actualOrRingingSeconds < m_DNIS.ServiceLevel)
                        ServiceCount++;
                }

                isCosted = isProcessed = true;
            }
            else if (SMDRRecord.CreditRequeued(this.Device, ref isSuccessful))
            {
                // This branch and the ones after it set only isProcessed, so the records they
                // credit are not costed.
                RequeueCount++;

                isProcessed = true;
            }
            else if (SMDRRecord.CreditInterflowed(this.Device, ref isSuccessful, ref actualOrRingingSeconds))
            {
                InterflowCount++;

                // The time to interflow depends on the overflow kind: external ring-group
                // overflows use the parser's TimeToAnswerSecs, internal or non-ring-group
                // interflows use the seconds from CreditInterflowed, and any other case adds 0.
                int ttint = 0;
                if (SMDRRecord.IsExternalRingGroupOverflowCall)
                {
                    ttint = SMDRRecord.Parser.TimeToAnswerSecs;
                }
                else if (SMDRRecord.IsInternalRingGroupOverflowCall || (false == SMDRRecord.IsRingGroupOverflowCall))
                {
                    ttint = actualOrRingingSeconds;
                }

                TotalTTInt += ttint;

                // Because ttint can be 0, any interflow that adds no time still counts toward
                // ServiceCount whenever ServiceLevel is positive.
                if (ttint < m_DNIS.ServiceLevel)
                    ServiceCount++;

                isProcessed = true;
            }
            else if (SMDRRecord.CreditUnavailable(this.Device, ref isSuccessful, ref actualOrRingingSeconds))
            {
                UnavailableCount++;

                isProcessed = true;
            }
            else if (SMDRRecord.IsAbandonedCall)
            {
                // An abandoned call that matched no branch is checked against the earlier records
                // in its chain; isProcessed stays false, so the method returns false even if
                // abandons are added.
                this.CheckForACDAbandonedPreviousRecord(SMDRRecord);
            }

            //Cost the interval for this device based on the outcome conditions
            if (isCosted)
                CostInterval(record as CostedRecord, isSuccessful, actualOrRingingSeconds);

            return isProcessed;
        }

        /// <summary>
        /// Walks the whole PreviousRecord chain and adds one abandon for each earlier ACD-abandoned
        /// record without DNISDigits that was generated less than 5 seconds before this record.
        /// Example: a previous record at 10:00:00 and this one at 10:00:03 give a delta of 3 and
        /// count, while 10:00:06 gives 6 and does not; a negative delta also counts.
        /// </summary>
        private void CheckForACDAbandonedPreviousRecord(ISMDRRecord SMDRRecord)
        {
            ISMDRRecord workingSMDRRecord = SMDRRecord.PreviousRecord;

            while (null != workingSMDRRecord)
            {

                if (workingSMDRRecord.IsACDAbandonedCall)
                {
                    //now check the datetime stamp
                    DateTime prevRecordDt = workingSMDRRecord.RecordGenerated;

                    // Both stamps are converted to UTC so that local-time offsets do not distort
                    // the gap. The gap is measured from the earlier record to this one.
                    double delta = SMDRRecord.RecordGenerated.ToUniversalTime().Subtract(prevRecordDt.ToUniversalTime()).TotalSeconds;

                    //if there is a search key, It must have already been counted by the ReportingCallAttribute class
                    if ((delta < 5) && (null == workingSMDRRecord.DNISDigits))
                        AbandonCount++;
                }

                // The loop ends only at a record that has no previous record.
                workingSMDRRecord = workingSMDRRecord.PreviousRecord;
            }

            return;
        }

        /// <summary>
        /// Uses the same branch order as the record-based path, but the durations come from
        /// call.Duration, and no suppression flags or IVR split apply. After costing, the call adds
        /// one to each terminating-destination counter it is flagged for, unless it is an ACD
        /// abandon on this device.
        /// </summary>
        protected bool CreditIntervalSMDR(Call call)
        {
            if (null == m_DNIS) return false;

            //we dont need to validate since the list of calls are sorted by time
            int ringingSeconds = 0;
            int talkMarkTS = 0;
            bool isSuccessful = false;
            bool isProcessed = false;
            bool isCosted = false;

            if (call.CoreRecord.CreditAnswerACD(this.Device, ref isSuccessful, ref ringingSeconds, ref talkMarkTS))
            {
                if (isSuccessful)
                {
                    //Add ACD counter
                    ACDCount++;

                    if (null != call.CoreRecord.ReorderBufferCall)
                        call.CoreRecord.ReorderBufferCall.SetDnisPegCounted(Device.ID);

                    // Short talk is still judged on ringingSeconds from the predicate, while
                    // TotalTalk takes call.Duration.
                    if (ringingSeconds < m_DNIS.ShortACDTalk)
                        ShortTalkCount++;
                }

                //Add ACD durations
                TotalTalk += call.Duration;

                if (0 < talkMarkTS)
                    TotalTTAns += talkMarkTS;

                if (isSuccessful)
                {

                    if ((0 <= talkMarkTS) && (talkMarkTS < m_DNIS.ServiceLevel))
                        ServiceCount++;

                    switch (call.CoreRecord.AnsBy)
                    {
                        case 1: AnsBy1Count++; break;
                        case 2: AnsBy2Count++; break;
                        case 3: AnsBy3Count++; break;
                        case 4: AnsBy4Count++; break;
                    }
                }

                isCosted = isProcessed = true;
            }
            else if (call.CoreRecord.CreditAnswerNonACD(this.Device, ref isSuccessful, ref ringingSeconds, ref talkMarkTS))
            {
                if (isSuccessful)
                {
                    //Add NonACD counter
                    NonACDCount++;

                    if (null != call.CoreRecord.ReorderBufferCall)
                        call.CoreRecord.ReorderBufferCall.SetDnisPegCounted(Device.ID);
                }

                // Unlike the ACD branch, talkMarkTS is added here without a check that it is
                // positive.
                NonACDTalk += call.Duration;
                NonACDTTAns += talkMarkTS;

                isCosted = isProcessed = true;
            }
            else if (call.CoreRecord.CreditACDAbandonned(this.Device, ref isSuccessful, ref ringingSeconds))
            {
                // The short-abandon test uses ringingSeconds, but the abandon time and the service
                // check use call.Duration.
                if (ringingSeconds < m_DNIS.ShortAbdn)
                {
                    ShortAbandonCount++;
                }
                else
                {
                    AbandonCount++;
                    TotalTTAbd += call.Duration;

                    if (call.Duration < m_DNIS.ServiceLevel)
                        ServiceCount++;
                }

                isCosted = isProcessed = true;

            }
            else if (call.CoreRecord.CreditRequeued(this.Device, ref isSuccessful))
            {
                RequeueCount++;

                isProcessed = true;
            }
            else if (call.CoreRecord.CreditInterflowed(this.Device, ref isSuccessful, ref ringingSeconds))
            {
                InterflowCount++;

                int ttint = 0;
                // Same time-to-interflow choice as the record-based path, with 0 added for
                // ring-group overflows that are neither external nor internal.
                if (call.CoreRecord.IsExternalRingGroupOverflowCall)
                {
                    ttint = call.CoreRecord.Parser.TimeToAnswerSecs;
                }
                else if (call.CoreRecord.IsInternalRingGroupOverflowCall || (false == call.CoreRecord.IsRingGroupOverflowCall))
                {
                    ttint = ringingSeconds;
                }

                TotalTTInt += ttint;

                if (ttint < m_DNIS.ServiceLevel)
                    ServiceCount++;

                isProcessed = true;
            }
            else if (call.CoreRecord.CreditUnavailable(this.Device, ref isSuccessful, ref ringingSeconds))
            {
                UnavailableCount++;

                isProcessed = true;
            }

            //Cost the interval for this device based on the outcome conditions
            if (isCosted)
                CostInterval(call.CoreRecord as CostedRecord, isSuccessful, ringingSeconds);

            // Each terminating check calls CreditACDAbandonned again, which rewrites isSuccessful
            // and ringingSeconds after costing has already used them. A call flagged for several
            // destinations is counted in each of them.
            if (call.IsTerminatingAgent && (false == call.CoreRecord.CreditACDAbandonned(this.Device, ref isSuccessful, ref ringingSeconds)))
            {
                TerminatingAgent++;
            }

            if (call.IsTerminatingAutoAtt && (false == call.CoreRecord.CreditACDAbandonned(this.Device, ref isSuccessful, ref ringingSeconds)))
            {
                TerminatingAutoAtt++;
            }

            if (call.IsTerminatingExtension && (false == call.CoreRecord.CreditACDAbandonned(this.Device, ref isSuccessful, ref ringingSeconds)))
            {
                TerminatingExtension++;
            }

            if (call.IsTerminatingVoiceMail && (false == call.CoreRecord.CreditACDAbandonned(this.Device, ref isSuccessful, ref ringingSeconds)))
            {
                TerminatingVoiceMail++;
            }

            return isProcessed;
        }
    }
}
