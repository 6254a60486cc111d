/*
 * Accumulates per-interval call statistics for one DNIS device. It takes input from three sources:
 * single ACD or SMDR records, linked Call objects, and ConvMetadata conversation events (through
 * the ConvMetadata overrides). Each crediting path tries the outcomes in a fixed order: answered
 * ACD, answered non-ACD, abandoned, requeued, interflowed, unavailable. The first outcome that
 * matches is the only one credited. Counters change only through property setters, and every
 * setter marks the interval Dirty. Flush writes the interval to the device's VoiceDeviceStatStream
 * and clears Dirty only after that write succeeds. Short-call and service-level classification
 * always compares times against the ShortACDTalk, ShortAbdn and ServiceLevel values of the DNIS
 * held in m_DNIS.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.ExtensionMethods ;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Devices;
using static jaltaRen.BAL.DataAnalysis.Devices.Global;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;

namespace jaltaRen.BAL.DataAnalysis.Statistics.DNIS
{
    /// <summary>
    /// One instance holds the totals of a single DNIS for a single interval, located by the DateKey
    /// and TimeKey taken from the interval start in the constructor.
    /// </summary>
    public class DNISIntervalData : IntervalData
    {
        /// <summary>
        /// Supplies the ShortACDTalk, ShortAbdn and ServiceLevel thresholds; both SMDR crediting
        /// methods return false at once when it is null.
        /// </summary>
        protected jaltaRen.BAL.DataAnalysis.Devices.DNISDigits m_DNIS;

        /// <summary>
        /// Filled once by the constructor from the interval start through the DimDateKey and
        /// DimTimeKey extension methods.
        /// </summary>
        public int DateKey { get; set; }
        public int TimeKey { get; set; }

        public override DataTypes Type { get { return DataTypes.DNISByPeriodInterval; } }
        #region Data members
        private int m_ACDCount;
        private int m_NonACDCount;
        private int m_AbandonCount;
        private int m_InterflowCount;
        private int m_RequeueCount;
        private int m_UnavailableCount;
        private int m_AnsBy1Count;
        private int m_AnsBy2Count;
        private int m_AnsBy3Count;
        private int m_AnsBy4Count;
        private int m_NonACDTalk;
        private int m_TotalTalk;
        private int m_TotalTTAbd;
        private int m_NonACDTTAns;
        private int m_TotalTTInt;
        private int m_TotalTTAns;
        private int m_ServiceCount;
        private int m_ShortAbandonCount;
        private int m_ShortTalkCount;
        /// <summary>
        /// High-water marks that CreditIntervalACD only ever raises; they are never lowered within
        /// the interval.
        /// </summary>
        private int m_MaxCW;
        private int m_MaxLW;
        private int m_MinAgents;
        private int m_MaxAgents;
        private int m_Occupancy;
        private int m_MKBCount;
        private int m_MKBDuration;
        private int m_terminatingAutoAtt;
        private int m_terminatingVoiceMail;
        private int m_terminatingAgent;
        private int m_terminatingExtension;
        private int m_IVROffered;
        private int m_IVRTerminated;
        private int m_IVRTalk;
        #endregion
        #region Methods
        #region Public

        /// <summary>
        /// Like every counter property below, the setter sets Dirty, so the ++ and += used by the
        /// credit methods are enough to make Flush write the interval.
        /// </summary>
        public int NonACDCount
        {
            get
            {
                return this.m_NonACDCount;
            }

            set
            {
                this.m_NonACDCount = value;
                this.Dirty = true;
            }
        }

        public int ACDCount
        {
            get
            {
                return this.m_ACDCount;
            }

            set
            {
                this.m_ACDCount = value;
                this.Dirty = true;
            }
        }

        public int ShortACDCount
        {
            get
            {
                return 0;
            }

            set
            { }
        }

        /// <summary>
        /// Computed rather than stored, so it has no setter. It counts answered ACD calls, abandons
        /// above the short threshold and interflows, but not short abandons, non-ACD calls,
        /// requeues or unavailable calls; e.g. 10 ACD + 2 abandons + 1 interflow gives 13.
        /// </summary>
        public int Offered
        {
            get
            {
                return this.m_ACDCount
                    + this.m_AbandonCount
                    + this.m_InterflowCount;
            } 
        }

        public int AbandonCount
        {
            get
            {
                return this.m_AbandonCount;
            }

            set
            {
                this.m_AbandonCount = value;
                this.Dirty = true;
            }
        }

        public int ShortAbandonCount
        {
            get
            {
                return this.m_ShortAbandonCount;
            }

            set
            {
                this.m_ShortAbandonCount = value;
                this.Dirty = true;
            }
        }

        public int InterflowCount
        {
            get
            {
                return this.m_InterflowCount;
            }

            set
            {
                this.m_InterflowCount = value;
                this.Dirty = true;
            }
        }

        public int RequeueCount
        {
            get
            {
                return this.m_RequeueCount;
            }

            set
            {
                this.m_RequeueCount = value;
                this.Dirty = true;
            }
        }

        public int MKBCount
        {
            get
            {
                return this.m_MKBCount;
            }

            set
            {
                this.m_MKBCount = value;
                this.Dirty = true;
            }
        }

        public int MKBDuration
        {
            get
            {
                return this.m_MKBDuration;
            }

            set
            {
                this.m_MKBDuration = value;
                this.Dirty = true;
            }
        }

        public int AnsBy1Count
        {
            get
            {
                return this.m_AnsBy1Count;
            }

            set
            {
                this.m_AnsBy1Count = value;
                this.Dirty = true;
            }
        }

        public int AnsBy2Count
        {
            get
            {
                return this.m_AnsBy2Count;
            }

            set
            {
                this.m_AnsBy2Count = value;
                this.Dirty = true;
            }
        }

        public int AnsBy3Count
        {
            get
            {
                return this.m_AnsBy3Count;
            }

            set
            {
                this.m_AnsBy3Count = value;
                this.Dirty = true;
            }
        }

        public int AnsBy4Count
        {
            get
            {
                return this.m_AnsBy4Count;
            }

            set
            {
                this.m_AnsBy4Count = value;
                this.Dirty = true;
            }
        }

        public int NonACDTalk
        {
            get
            {
                return this.m_NonACDTalk;
            }

            set
            {
                this.m_NonACDTalk = value;
                this.Dirty = true;
            }
        }

        public int TotalTalk
        {
            get
            {
                return this.m_TotalTalk;
            }

            set
            {
                this.m_TotalTalk = value;
                this.Dirty = true;
            }
        }

        public int TotalTTAns
        {
            get
            {
                return this.m_TotalTTAns;
            }

            set
            {
                this.m_TotalTTAns = value;
                this.Dirty = true;
            }
        }

        public int NonACDTTAns
        {
            get
            {
                return this.m_NonACDTTAns;
            }

            set
            {
                this.m_NonACDTTAns = value;
                this.Dirty = true;
            }
        }

        /// <summary>
        /// Total wait of abandons that passed the short-abandon threshold; short abandons add
        /// nothing here.
        /// </summary>
        public int TotalTTAbd
        {
            get
            {
                return this.m_TotalTTAbd;
            }

            set
            {
                this.m_TotalTTAbd = value;
                this.Dirty = true;
            }
        }

        public int TotalTTInt
        {
            get
            {
                return this.m_TotalTTInt;
            }

            set
            {
                this.m_TotalTTInt = value;
                this.Dirty = true;
            }
        }

        /// <summary>
        /// Raised from several paths: answers with a time to answer below ServiceLevel, non-short
        /// abandons below ServiceLevel, and interflows below ServiceLevel.
        /// </summary>
        public int ServiceCount
        {
            get
            {
                return this.m_ServiceCount;
            }

            set
            {
                this.m_ServiceCount = value;
                this.Dirty = true;
            }
        }

        /// <summary>
        /// Only raised by CreditIntervalACD when a queue event reports more calls waiting than the
        /// stored value.
        /// </summary>
        public int MaxCW
        {
            get
            {
                return this.m_MaxCW;
            }

            set
            {
                this.m_MaxCW = value;
                this.Dirty = true;
            }
        }

        public int MaxLW
        {
            get
            {
                return this.m_MaxLW;
            }

            set
            {
                this.m_MaxLW = value;
                this.Dirty = true;
            }
        }

        public int MinAgents
        {
            get
            {
                return this.m_MinAgents;
            }

            set
            {
                this.m_MinAgents = value;
                this.Dirty = true;
            }
        }

        public int MaxAgents
        {
            get
            {
                return this.m_MaxAgents;
            }

            set
            {
                this.m_MaxAgents = value;
                this.Dirty = true;
            }
        }

        public int Occupancy
        {
            get
            {
                return this.m_Occupancy;
            }

            set
            {
                this.m_Occupancy = value;
                this.Dirty = true;
            }
        }

        public int ShortTalkCount
        {
            get
            {
                return this.m_ShortTalkCount;
            }

            set
            {
                this.m_ShortTalkCount = value;
                this.Dirty = true;
            }
        }

        public int UnavailableCount
        {
            get
            {
                return this.m_UnavailableCount;
            }

            set
            {
                this.m_UnavailableCount = value;
                this.Dirty = true;
            }
        }

        public int TerminatingAutoAtt
        {
            get
            {
                return this.m_terminatingAutoAtt;
            }

            set
            {
                this.m_terminatingAutoAtt = value;
                this.Dirty = true;
            }
        }

        public int TerminatingVoiceMail
        {
            get
            {
                return this.m_terminatingVoiceMail;
            }

            set
            {
                this.m_terminatingVoiceMail = value;
                this.Dirty = true;
            }
        }

        public int TerminatingAgent
        {
            get
            {
                return this.m_terminatingAgent;
            }

            set
            {
                this.m_terminatingAgent = value;
                this.Dirty = true;
            }
        }

        public int TerminatingExtension
        {
            get
            {
                return this.m_terminatingExtension;
            }

            set
            {
                this.m_terminatingExtension = value;
                this.Dirty = true;
            }
        }

        public int IVROffered
        {
            get
            {
                return this.m_IVROffered;
            }

            set
            {
                this.m_IVROffered = value;
                this.Dirty = true;
            }
        }

        public int IVRTerminated
        {
            get
            {
                return this.m_IVRTerminated;
            }

            set
            {
                this.m_IVRTerminated = value;
                this.Dirty = true;
            }
        }

        public int IVRTalk
        {
            get
            {
                return this.m_IVRTalk;
            }

            set
            {
                this.m_IVRTalk = value;
                this.Dirty = true;
            }
        }

        /// <summary>
        /// Hands date and dnis to the base class and keeps the typed StatsDNIS so the thresholds
        /// can be read without a cast.
        /// </summary>
        public DNISIntervalData(StatsDNIS dnis, DateTime date) : base (date, dnis)
        {
            this.m_DNIS = dnis;
            this.DateKey = date.DimDateKey();
            this.TimeKey = date.DimTimeKey();
        }

        /// <summary>
        /// Sends ACD records to the high-water-mark update and SMDR records to the full SMDR
        /// crediting; any other record type credits nothing and returns false.
        /// </summary>
        public override bool CreditInterval(IRecord record)
        {
            bool bRtn = false;

            if (RecordHelper.IsACD(record))
            {
                bRtn = this.CreditIntervalACD(record as IACDRecord);
            }
            else if (RecordHelper.IsSMDR(record))
            {
                bRtn = this.CreditIntervalSMDR(record);
            }

            return bRtn;
        }

        /// <summary>
        /// Credits a linked call through its CoreRecord; a call with no DNIS or no core record is
        /// rejected before any counter changes.
        /// </summary>
        public override bool CreditInterval(Call call)
        {
            if (m_DNIS == null || call.CoreRecord == null)
            {
                return false; //We will never be able to credit this call without Device or Record                
            }
            return CreditIntervalSMDR(call);
        }

        /// <summary>
        /// Stops with false when the base flush fails. Otherwise it writes only when Dirty and
        /// returns true even if that write failed.
        /// </summary>
        public override bool Flush()
        {
            if (!base.Flush())
                return false;

            if (this.Dirty)
            {
                // Dirty is cleared only on a successful update, so a failed write leaves the data
                // pending for the next Flush.
                if (this.Device.StatisticManager.VoiceDeviceStatStream.UpdateDNISByPeriodStats(this))
                {
                    this.Dirty = false;
                }
            }
            return true;
        }
        #endregion

        #region Protected
        /// <summary>
        /// Looks only at queue events and raises each of MaxCW, MaxLW and MaxAgents when the event
        /// exceeds it. Example: MaxCW 3 and an event with 5 waiting sets it to 5 and returns true;
        /// a later event with 2 changes nothing. It returns true only when at least one value rose.
        /// </summary>
        protected bool CreditIntervalACD(IACDRecord record)
        {
            bool bRtn = false;

            if (record.Parser.IsQueueEvent)
            {
                if (MaxCW < record.Parser.CallsWaiting)
                {
                    MaxCW = record.Parser.CallsWaiting;
                    bRtn = true;
                }

                if (MaxLW < record.Parser.LongestWaiting)
                {
                    MaxLW = record.Parser.LongestWaiting;
                    bRtn = true;
                }

                if (MaxAgents < record.Parser.AgentsAvail)
                {
                    MaxAgents = record.Parser.AgentsAvail;
                    bRtn = true;
                }
            }

            return bRtn;
        }

        /// <summary>
        /// Each Credit* call on the record decides whether its outcome applies to this Device and
        /// fills PegCount, ACDTime and TTA through ref. Only the answered-ACD, answered-non-ACD and
        /// abandoned branches set bCheckIfCost, so only those outcomes are costed at the end.
        /// </summary>
        protected virtual bool CreditIntervalSMDR(IRecord record)
        {
            if (m_DNIS == null)
                return false;

            // Both casts must succeed, because the suppression flags and IsDnisCrossIPTrunk are
            // read from the concrete SMDRRecord while the crediting calls go through the
            // interface.
            ISMDRRecord castedSMDR = RecordHelper.SMDRCast(record);
            SMDRRecord smdrRecord = castedSMDR as SMDRRecord;
            if (castedSMDR == null || smdrRecord == null)
                return false;

            int ACDTime = 0;
            int TTA = 0;
            bool PegCount = false;
            bool bRtn = false;
            bool bCheckIfCost = false;


            // The branches form an else-if chain, so a record is credited for at most one outcome
            // even if several Credit* calls would match.
            if (castedSMDR.CreditAnswerACD(Device, ref PegCount, ref ACDTime, ref TTA))
            {
                // With duplicate removal on, CheckForDuplicatePeg can only clear PegCount, so a
                // record whose dialed queue and answering party sit on different media is not
                // counted again here.
                if (GlobalStats.StatisticGlobal.Settings.RemoveDuplicateDNISfields)
                    CheckForDuplicatePeg(castedSMDR, ref PegCount);

                if (PegCount)
                {
                    ACDCount++;
                    // Marks the buffered call as peg-counted for this device. It passes the
                    // IQ-DNIS flag only when Device is a VoiceDNIS; otherwise the flag stays
                    // false.
                    if (castedSMDR.ReorderBufferCall != null)
                    {
                        bool IsCreditingAsIQDNIS = false;
                        VoiceDNIS voiceDnis = Device as VoiceDNIS;
                        if (voiceDnis != null)
                            IsCreditingAsIQDNIS = voiceDnis.IsCreditingAsIQDNIS;

                        castedSMDR.ReorderBufferCall.SetDnisPegCounted(Device, null, IsCreditingAsIQDNIS, true);
                    }

                    // Short talk means strictly below the threshold; e.g. with ShortACDTalk 10, a
                    // 7 s talk counts as short and a 10 s talk does not.
                    if (ACDTime < m_DNIS.ShortACDTalk)
                        ShortTalkCount++;
                }

                if (!smdrRecord.DNISSuppressDuration) // only ignore calls that were started on a Restartable DNIS
                {
                    // With duplicate removal on, a record whose peg was dropped adds no duration.
                    // With it off, durations are added whether or not the call was pegged. A TTA
                    // of zero or less is never added.
                    if (PegCount || !GlobalStats.StatisticGlobal.Settings.RemoveDuplicateDNISfields)
                    {
                        TotalTalk += ACDTime;
                        if (0 < TTA)
                            TotalTTAns += TTA;
                    }
                }

                if (PegCount)
                {
                    // The window is 0 <= TTA < ServiceLevel; e.g. with ServiceLevel 20, TTA 15
                    // counts, while 20 and any negative TTA do not.
                    if (0 <= TTA && TTA < m_DNIS.ServiceLevel)
                        ServiceCount++;

                    // AnsBy values other than 1 to 4 increment no AnsBy counter on this path.
                    switch (castedSMDR.AnsBy)
                    {
                        case 1:
                            AnsBy1Count++;
                            break;
                        case 2:
                            AnsBy2Count++;
                            break;
                        case 3:
                            AnsBy3Count++;
                            break;
                        case 4:
                            AnsBy4Count++;
                            break;
                    }
                }

                bRtn = bCheckIfCost = true;
            }
            else if (castedSMDR.CreditAnswerNonACD(Device, ref PegCount, ref ACDTime, ref TTA))
            {
                // Voice-mail calls to an auto-attendant or VM-access extension are credited as IVR
                // traffic and not as non-ACD. IVRTerminated counts pegged IVR calls that were not
                // transferred. IVRTalk is added even when the call is not pegged.
                if (castedSMDR.IsVWMCall && castedSMDR.CalledExtn != null && (castedSMDR.CalledExtn.ExtensionType == Configuration.BusinessObjects.ExtensionType.Autoatt || castedSMDR.CalledExtn.ExtensionType == Configuration.BusinessObjects.ExtensionType.VMAccess))
                {
                    if (PegCount)
                    {
                        IVROffered++;

                        if (!castedSMDR.IsTransferedCall)
                        {
                            IVRTerminated++;
                        }
                    }
                    IVRTalk += ACDTime;
                }
                else
                {                    
                    // A non-ACD peg also requires that neither the non-ACD suppression flag nor
                    // the cross-IP-trunk test applies.
                    if (PegCount && !smdrRecord.DNISSuppressNonACDCount && !smdrRecord.IsDnisCrossIPTrunk())
                    {
                        this.NonACDCount++;
                        if (castedSMDR.ReorderBufferCall != null)
                            castedSMDR.ReorderBufferCall.SetDnisPegCounted(Device, null, false, false);
                    }

                    if (!smdrRecord.DNISSuppressDuration) // only ignore calls that were started on a Restartable DNIS
                    {
                        // Without a reorder-buffer call the duration is only logged and never
                        // added.
                        if (smdrRecord.ReorderBufferCall == null)
                        {
                            Logger.Log(Level.Warning, "VoiceDNISIntervalData.CreditIntervalSMDR(IRecord record) castedSMDR.ReorderBufferCall is null! smdr:{0}", smdrRecord.Parser.Record.Trim());
                        }
                        else if (smdrRecord.ReorderBufferCall.IsIgnoringACDDNISSegmentDuration)
                        {
                            TotalTalk += ACDTime;
                            TotalTTAns += TTA;
                        }
                        else if (!smdrRecord.DNISSuppressNonACDCount)
                        {
                            NonACDTalk += ACDTime;
                            NonACDTTAns += TTA;
                        }
                    }
                }
                
                bRtn = bCheckIfCost = true;
            }
            else if (castedSMDR.CreditACDAbandonned(Device, ref PegCount, ref ACDTime))
            {
                // With duplicate removal on and no called party, the abandon is pegged only if the
                // dialed queue exists and is on the same media server as the record.
                if (GlobalStats.StatisticGlobal.Settings.RemoveDuplicateDNISfields && castedSMDR.CalledParty == null)//If no called party
                {
                    if (castedSMDR.DigitsDialedQueue == null || castedSMDR.DigitsDialedQueue.MediaServer != castedSMDR.Media)
                        PegCount = false;
                }

                if (PegCount)
                {
                    // Example with ShortAbdn 5 and ServiceLevel 20: a 3 s wait is only a short
                    // abandon; a 12 s wait adds an abandon, 12 to TotalTTAbd and one ServiceCount;
                    // a 25 s wait adds an abandon and 25 s with no service credit.
                    if (ACDTime < m_DNIS.ShortAbdn)
                    {
                        this.ShortAbandonCount++;
                    }
                    else
                    {
                        this.AbandonCount++;

                        TotalTTAbd += ACDTime;

                        if (ACDTime < m_DNIS.ServiceLevel)
                            this.ServiceCount++;
                    }
                }

                bRtn = bCheckIfCost = true;
            }
            else if (castedSMDR.CreditRequeued(Device, ref PegCount))
            {
                // A requeue is counted, and the method returns true, only when it is pegged; an
                // unpegged match still ends the chain.
                if (PegCount)
                {
                    this.RequeueCount++;
                    bRtn = true;
                }
            }
            else if (castedSMDR.CreditInterflowed(Device, ref PegCount, ref ACDTime))
            {
                // Interflows are counted whether or not PegCount is set.
                this.InterflowCount++;

                // External ring-group overflows use the parser's TimeToAnswerSecs; internal ones
                // and non-ring-group calls use ACDTime. Any other ring-group overflow keeps 0,
                // which adds no time and counts toward ServiceCount whenever ServiceLevel is above
                // 0.
                int adjACDTime = 0;
                if (castedSMDR.IsExternalRingGroupOverflowCall)
                {
                    adjACDTime = castedSMDR.Parser.TimeToAnswerSecs;
                }
                else if (castedSMDR.IsInternalRingGroupOverflowCall || !castedSMDR.IsRingGroupOverflowCall)
                {
                    adjACDTime = ACDTime;
                }

                TotalTTInt += adjACDTime;

                if (adjACDTime < m_DNIS.ServiceLevel)
                    this.ServiceCount++;

                bRtn = true;
            }
            else if (castedSMDR.CreditUnavailable(Device, ref PegCount, ref ACDTime))
            {
                // Counted regardless of PegCount and never costed.
                this.UnavailableCount++;
                bRtn = true;
            }
            else if (castedSMDR.IsAbandonedCall)
            {
                CheckForACDAbandonedPreviousRecord(castedSMDR);
            }

            // Costing receives the final PegCount and ACDTime, so a peg cleared by the duplicate
            // checks is also passed on as not pegged.
            if (bCheckIfCost)
                CostInterval(record as CostedRecord, PegCount, ACDTime);

            return bRtn;
        }

        /// <summary>
        /// Clears PegCount in any of three cases: the agent's media differs from the dialed
        /// queue's; the called party's media differs from the dialed queue's; or there is a called
        /// party but no dialed queue, no queue reporting in the digits, and the call is non-ACD. It
        /// never sets PegCount to true.
        /// </summary>
        private void CheckForDuplicatePeg(ISMDRRecord SMDRRecord, ref bool PegCount)
        {
            if ((SMDRRecord.CalledAgent != null && SMDRRecord.DigitsDialedQueue != null && SMDRRecord.DigitsDialedQueue.GetMediaID() != SMDRRecord.CalledAgent.GetMediaID()) ||
                (SMDRRecord.CalledParty != null && SMDRRecord.DigitsDialedQueue != null && SMDRRecord.DigitsDialedQueue.GetMediaID() != SMDRRecord.CalledParty.GetMediaID()) ||
                (SMDRRecord.CalledParty != null && SMDRRecord.DigitsDialedQueue == null && !SMDRRecord.Parser.DoesDigitsDialedContainQueueReporting && SMDRRecord.IsNonACDCall))
            {
                PegCount = false;//not an ACD,Non-ACD or Abandoned Call on the DNIS.                        
            }
        }

        /// <summary>
        /// Walks back along the PreviousRecord chain, and SeenHash ends the walk if a record
        /// repeats. Every earlier ACD-abandoned record with no DNIS digits qualifies when its UTC
        /// generation time minus this record's is under 5 seconds. Each qualifying record adds one
        /// abandon, with no time and no service credit.
        /// </summary>
        private void CheckForACDAbandonedPreviousRecord(ISMDRRecord SMDRRecord)
        {
            HashSet<ISMDRRecord> SeenHash = new HashSet<ISMDRRecord>();

            ISMDRRecord VaSMDRPrevious = SMDRRecord.PreviousRecord;
            while (VaSMDRPrevious != null && !SeenHash.Contains(VaSMDRPrevious))
            {
                if (VaSMDRPrevious.IsACDAbandonedCall)
                {
                    if ((VaSMDRPrevious.RecordGenerated.ToUniversalTime() - SMDRRecord.RecordGenerated.ToUniversalTime()).TotalSeconds < 5 &&
                        VaSMDRPrevious.DNISDigits == null)
                    {
                        this.AbandonCount++; //No DNIS dialed on prev. short ACD Abandon 
                    }
                }
                SeenHash.Add(VaSMDRPrevious);
                VaSMDRPrevious = VaSMDRPrevious.PreviousRecord;
            }
        }

        /// <summary>
        /// Uses the same outcome order as the record path but takes call.Duration as the talk and
        /// abandon time. It applies no duplicate-removal or duration-suppression checks and counts
        /// requeues without a peg. Afterwards it credits the terminating-destination counters.
        /// </summary>
        protected bool CreditIntervalSMDR(Call call)
        {
            if (m_DNIS == null)
                return false;

            int ACDTime = 0;
            int TTA = 0;
            bool PegCount = false;
            bool bRtn = false;
            bool bCheckIfCost = false;

            if (call.CoreRecord.CreditAnswerACD(Device, ref PegCount, ref ACDTime, ref TTA))
            {
                if (PegCount)
                {    
                    ACDCount++;
                    if (call.CoreRecord.ReorderBufferCall != null)
                        call.CoreRecord.ReorderBufferCall.SetDnisPegCounted(Device, null, false, false);

                    if (ACDTime < m_DNIS.ShortACDTalk)
                        ShortTalkCount++ ;
                }

                // Answered talk time is added for every matched call, pegged or not, using the
                // whole call duration rather than ACDTime.
                TotalTalk += call.Duration;
                if (0 < TTA)
                    TotalTTAns += TTA;

                if (PegCount)
                {
                    if (0 <= TTA && TTA < m_DNIS.ServiceLevel)
                        ServiceCount++;

                    switch (call.CoreRecord.AnsBy)
                    {
                        case 1:
                            AnsBy1Count++;
                            break;
                        case 2:
                            AnsBy2Count++;
                            break;
                        case 3:
                            AnsBy3Count++;
                            break;
                        case 4:
                            AnsBy4Count++;
                            break;
                    }
                }

                bRtn = bCheckIfCost = true;
            }
            else if (call.CoreRecord.CreditAnswerNonACD(Device, ref PegCount, ref ACDTime, ref TTA))
            {
                if (PegCount)
                {
                    this.NonACDCount++;

                    if (call.CoreRecord.ReorderBufferCall != null)
                        call.CoreRecord.ReorderBufferCall.SetDnisPegCounted(Device, null, false, false);
                }

                NonACDTalk += call.Duration; 
                NonACDTTAns += TTA;

                bRtn = bCheckIfCost = true;
            }
            else if (call.CoreRecord.CreditACDAbandonned(Device, ref PegCount, ref ACDTime))
            {
                // The short-abandon decision uses ACDTime, but the abandon time and the
                // service-level check both use call.Duration.
                if (ACDTime < m_DNIS.ShortAbdn)
                {
                    this.ShortAbandonCount++ ;
                }
                else
                {
                    this.AbandonCount++ ;

                    TotalTTAbd += call.Duration;

                    if (call.Duration < m_DNIS.ServiceLevel)
                        this.ServiceCount++;
                }

                bRtn = bCheckIfCost = true;
            }
            else if (call.CoreRecord.CreditRequeued(Device, ref PegCount))
            {
                this.RequeueCount++;
                bRtn = true;
            }
            else if (call.CoreRecord.CreditInterflowed(Device, ref PegCount, ref ACDTime))
            {
                this.InterflowCount++;

                int adjACDTime = 0;
                if (call.CoreRecord.IsExternalRingGroupOverflowCall)
                {
                    adjACDTime = call.CoreRecord.Parser.TimeToAnswerSecs;
                }
                else if (call.CoreRecord.IsInternalRingGroupOverflowCall || !call.CoreRecord.IsRingGroupOverflowCall)
                {
                    adjACDTime = ACDTime;
                }

                TotalTTInt += adjACDTime;

                if (adjACDTime < m_DNIS.ServiceLevel)
                    this.ServiceCount++;

                bRtn = true;
            }
            else if (call.CoreRecord.CreditUnavailable(Device, ref PegCount, ref ACDTime))
            {
                this.UnavailableCount++;
                bRtn = true;
            }

            if (bCheckIfCost)
                CostInterval(call.CoreRecord as CostedRecord, PegCount, ACDTime);

            // Each terminating flag is checked on its own, so one call can raise several of these
            // counters. Each is skipped when the core record credits as an ACD abandon on this
            // device. These calls run after costing, so the PegCount and ACDTime they overwrite no
            // longer matter.
            if (call.IsTerminatingAgent)
            {
                if (!call.CoreRecord.CreditACDAbandonned(Device, ref PegCount, ref ACDTime))
                    TerminatingAgent++;
            }

            if (call.IsTerminatingAutoAtt)
            {
                if (!call.CoreRecord.CreditACDAbandonned(Device, ref PegCount, ref ACDTime))
                    TerminatingAutoAtt++;
            }

            if (call.IsTerminatingExtension)
            {
                if (!call.CoreRecord.CreditACDAbandonned(Device, ref PegCount, ref ACDTime))
                    TerminatingExtension++;
            }

            if (call.IsTerminatingVoiceMail)
            {
                if (!call.CoreRecord.CreditACDAbandonned(Device, ref PegCount, ref ACDTime))
                    TerminatingVoiceMail++;
            }


            return bRtn;
        }

        /// <summary>
        /// Credits IVR usage first and then the answered ACD segments of the queue this device maps
        /// to. A missing Device is logged as an error, and a missing queue is logged as a warning.
        /// Either one returns false, but IVR counters already raised stay raised.
        /// </summary>
        protected override bool CreditACD(ConvMetadata call)
        {
            bool bRtn = false;
            if (this.Device == null)
            {
                Logger.Log(Level.Error, "DNISIntervalData::CreditACD - Device is null for DNIS Interval. Cannot credit.");
                return false;
            }

            if(call.CallEnteredIVR.ContainsKey(m_DNIS.ID))
            {
                IVROffered++; 
                int talkTime = 0;

                // IVR time is exit minus entry, replaced by termination minus entry when a
                // termination exists. Example: entry 10:00:00, exit 10:00:30, termination 10:00:45
                // gives 45 s and one IVRTerminated.
                if (call.CallExitedIVR.ContainsKey(m_DNIS.ID))
                    talkTime = (int)(call.CallExitedIVR[m_DNIS.ID] - call.CallEnteredIVR[m_DNIS.ID]).TotalSeconds;

                if (call.CallTerminatedIVR.ContainsKey(m_DNIS.ID))
                {
                    IVRTerminated++;
                    talkTime = (int)(call.CallTerminatedIVR[m_DNIS.ID] - call.CallEnteredIVR[m_DNIS.ID]).TotalSeconds;
                }

                IVRTalk += talkTime;
            }

            Queue queue = call.GetQueueForDevice(this.Device);
            if(queue==null)
            {
                Logger.Log(Level.Warning, "DNISIntervalData::CreditACD - Queue is null for DNIS interval. DNIS[{0}-{1}]", this.Device.ID, this.Device.Name);
                return false;
            }

            List<CallSegmentInfo> ACDList;
            if (call.IsACDConvForDevice(queue, out ACDList))
            {
                foreach (CallSegmentInfo Info in ACDList)
                {
                    if (Info.isAcd)
                    {
                        // Zero-length ACD segments are dropped only on ContactCenterExpress nodes;
                        // on any other node type every ACD segment is counted.
                        if(Info.acdTime>0 ||
                            queue.MediaServer.NodeType != NodeTypes.ContactCenterExpress)
                        {
                            ACDCount++;
                            TotalTalk += Info.acdTime;

                            if (Info.acdTime < m_DNIS.ShortACDTalk)
                                ShortTalkCount++;

                            // A negative time to answer adds neither answer time nor service
                            // credit.
                            if (Info.timeToAnswer >= 0)
                            {
                                this.TotalTTAns += Info.timeToAnswer;

                                if (Info.timeToAnswer < m_DNIS.ServiceLevel)
                                    this.ServiceCount++;
                            }

                            // Index 0 is only logged at verbose level. Indexes 1 to 3 map to their
                            // own counters, and 4 or anything higher all go to AnsBy4Count.
                            switch (Info.agentGroupIndex)
                            {
                                case 0:
                                    if (Logger.ShouldLog(Level.Verbose))
                                    {
                                        Logger.Log(Level.Verbose, "DNISIntervalData::CreditACD - No agent group number provided for call segment. DNIS[{0}-{1}]", this.Device.ID, this.Device.Name);
                                    }
                                    break;
                                case 1:
                                    AnsBy1Count++;
                                    break;
                                case 2:
                                    AnsBy2Count++;
                                    break;
                                case 3:
                                    AnsBy3Count++;
                                    break;
                                case 4:
                                    AnsBy4Count++;
                                    break;
                                default:
                                    AnsBy4Count++;
                                    break;
                            }

                            bRtn = true;
                        }
                    }
                }
            }

            return bRtn;
        }
        /// <summary>
        /// Counts each non-ACD segment for this device with a positive non-ACD time; zero-length
        /// segments add nothing.
        /// </summary>
        protected override bool CreditNonACD(ConvMetadata call)
        {
            bool bRtn = false;
            List<CallSegmentInfo> nonACDList;
            if (call.IsNonACDConvForDevice(this.Device, out nonACDList))
            {
                foreach (CallSegmentInfo Info in nonACDList)
                {
                    if (Info.nonAcdTime > 0)
                    {
                        NonACDCount++;
                        NonACDTalk += Info.nonAcdTime;
                        NonACDTTAns += Info.timeToAnswer;
                        bRtn = true;
                    }
                }
            }
            return bRtn;
        }
        /// <summary>
        /// Applies the same short-abandon and service-level rules as the SMDR path, using each
        /// dequeued entry's time queued. Returns true if any entry was found, even when all were
        /// short.
        /// </summary>
        protected override bool CreditAbandoned(ConvMetadata call)
        {
            bool bRtn = false;
            Queue queue = call.GetQueueForDevice(this.Device);
            List<ConvMetadata.DequeuedUnansweredData> abandoned;
            if (queue != null && call.IsAbandonedForQueue(queue, out abandoned) && abandoned != null)
            {
                foreach(ConvMetadata.DequeuedUnansweredData unanswered in abandoned)
                {
                    if (unanswered.mTimeQueued < m_DNIS.ShortAbdn)
                    {
                        this.ShortAbandonCount++;
                    }
                    else
                    {
                        this.AbandonCount++;
                        this.TotalTTAbd += unanswered.mTimeQueued;

                        if (unanswered.mTimeQueued < m_DNIS.ServiceLevel)
                            this.ServiceCount++;
                    }
                    bRtn = true;
                }
            }
            return bRtn;
        }
        /// <summary>
        /// Adds the requeue count reported for this device's queue, so one conversation can add
        /// more than one.
        /// </summary>
        protected override bool CreditRequeued(ConvMetadata call)
        {
            bool bRtn = false;
            int requeuedCount;
            if (call.IsRequeuedDevice(call.GetQueueForDevice(this.Device), out requeuedCount))
            {
                this.RequeueCount += requeuedCount;
                bRtn = true;
            }
            return bRtn;
        }
        /// <summary>
        /// Checks every queue linked to this device for interflow. Each interflowed entry is
        /// logged, counted, and its queued time added, and it earns service credit when that time
        /// is below ServiceLevel. No short threshold applies here.
        /// </summary>
        protected override bool CreditInterflowed(ConvMetadata call)
        {
            bool bRtn = false;
            List<ConvMetadata.DequeuedUnansweredData> interflowed;

            HashSet<Queue> queues = call.GetQueueForInterflowDevice(this.Device);

            if (queues == null)
                return bRtn;

            if (queues != null)
            {
                foreach (jaltaRen.BAL.DataAnalysis.Devices.Queue queue in queues)
                {
                    if (call.IsInterflowForQueue(queue, out interflowed) && interflowed != null)
                    {
                        foreach (ConvMetadata.DequeuedUnansweredData unanswered in interflowed)
                        {
                            Logger.Log(Level.Info, "DNISIntervalData Period Queue->{0} Duration->{1} : {2}", queue.ID, unanswered.mTimeQueued, call);
                            this.InterflowCount++;
                            this.TotalTTInt += unanswered.mTimeQueued;

                            if (unanswered.mTimeQueued < m_DNIS.ServiceLevel)
                                this.ServiceCount++;
                            bRtn = true;
                        }
                    }
                }
            }

            return bRtn;
        }
        /// <summary>
        /// Adds one per unavailable entry; an empty or missing list credits nothing and returns
        /// false.
        /// </summary>
        protected override bool CreditUnavailable(ConvMetadata call)
        {
            bool bRtn = false;
            List<ConvMetadata.DequeuedUnansweredData> unavailables;
            if (call.IsUnavailbleForQueue(call.GetQueueForDevice(this.Device), out unavailables) && unavailables != null && unavailables.Count > 0)
            {
                if (Logger.ShouldLog(Level.Verbose))
                {
                    Logger.Log(Level.Verbose, "Crediting unavailable.");
                }
                this.UnavailableCount += unavailables.Count;
                bRtn = true;
            }
            return bRtn;
        }
        #endregion
        #endregion

 
    }
}
