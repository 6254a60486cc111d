/*
 * Holds one time bin of account code statistics as four pairs of counters: total, ACD, non-ACD and
 * outbound, each with a call count and a duration. SMDR and classification code records enter
 * through CreditInterval, which sends each to a private handler. Each handler first checks that
 * the record names this device and returns without crediting if not. Linked conversations go to
 * the base CreditConversation, and the protected overrides credit ACD, non-ACD and outbound
 * conversations. Every setter marks the bin Dirty, and Flush writes the bin only while it is
 * dirty.
 */
using System.Collections.Generic;
using System.Linq;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.CallControl.Events;
namespace jaltaRen.BAL.DataAnalysis.Statistics.AccountCode
{
    /// <summary>
    ///     "Interval class for the Account Code."
    /// </summary>
    public class VoiceAccCodeInterval : IntervalData
    {
        #region Properties

        #region Fields

        /// <summary>
        /// These counters start at zero. The code below changes them only through their properties,
        /// so every change also sets Dirty.
        /// </summary>
        private int m_AccountCodeCount;
        private int m_AccountCodeDuration;
        private int m_AccountCodeACDCount;
        private int m_AccountCodeACDDuration;
        private int m_AccountCodeNonACDCount;
        private int m_AccountCodeNonACDDuration;
        private int m_AccountCodeOutboundCount;
        private int m_AccountCodeOutboundDuration;

        #endregion Fields

        #region Type
        /// <summary>
        ///     Gets the stat type from the custom Stats class.
        /// </summary>
        public override DataTypes Type 
        { 
            get { return DataTypes.AgentByPeriodInterval; } 
        } 
        #endregion Type

        #region AccountCodeCount
        /// <summary>
        ///     "The total incoming account code call count."
        /// </summary>
        public int AccountCodeCount
        {
            get { return m_AccountCodeCount; }
            // The setter sets Dirty on every assignment, even when the value is unchanged. Each +=
            // below therefore marks the bin for the next Flush.
            set
            {
                m_AccountCodeCount = value;
                this.Dirty = true;
            }
        }
        #endregion AccountCodeCount

        #region AccountCodeDuration
        /// <summary>
        ///     "The total incoming account code call duration."
        /// </summary>
        public int AccountCodeDuration
        {
            get { return m_AccountCodeDuration; }
            set
            {
                m_AccountCodeDuration = value;
                this.Dirty = true;
            }
        }
        #endregion AccountCodeDuration

        #region AccountCodeACDCount
        /// <summary>
        ///     "The total incoming account code ACD call count."
        /// </summary>
        public int AccountCodeACDCount
        {
            get { return m_AccountCodeACDCount; }
            set
            {
                m_AccountCodeACDCount = value;
                this.Dirty = true;
            }
        }
        #endregion AccountCodeACDCount

        #region AccountCodeACDDuration
        /// <summary>
        ///     "The total incoming account code ACD call duration."
        /// </summary>
        public int AccountCodeACDDuration
        {
            get { return m_AccountCodeACDDuration; }
            set
            {
                m_AccountCodeACDDuration = value;
                this.Dirty = true;
            }
        }
        #endregion AccountCodeACDDuration

        #region AccountCodeNonACDCount
        /// <summary>
        ///     "The total incoming account code Non ACD call count."
        /// </summary>
        public int AccountCodeNonACDCount
        {
            get { return m_AccountCodeNonACDCount; }
            set
            {
                m_AccountCodeNonACDCount = value;
                this.Dirty = true;
            }
        }
        #endregion AccountCodeNonACDCount

        #region AccountCodeNonACDDuration
        /// <summary>
        ///     "The total incoming account code Non ACD call duration."
        /// </summary>
        public int AccountCodeNonACDDuration
        {
            get { return m_AccountCodeNonACDDuration; }
            set
            {
                m_AccountCodeNonACDDuration = value;
                this.Dirty = true;
            }
        }
        #endregion AccountCodeNonACDDuration

        #region AccountCodeOutboundCount
        /// <summary>
        ///     "The total incoming account code Outbound call count."
        /// </summary>
        public int AccountCodeOutboundCount
        {
            get { return m_AccountCodeOutboundCount; }
            set
            {
                m_AccountCodeOutboundCount = value;
                this.Dirty = true;
            }
        }
        #endregion AccountCodeOutboundCount

        #region AccountCodeOutboundDuration
        /// <summary>
        ///     "The total incoming account code Outbound call duration."
        /// </summary>
        public int AccountCodeOutboundDuration
        {
            get { return m_AccountCodeOutboundDuration; }
            set
            {
                m_AccountCodeOutboundDuration = value;
                this.Dirty = true;
            }
        }
        #endregion AccountCodeOutboundDuration

        #endregion Properties

        #region Constructors

        /// <summary>
        ///     "Constructor for the class."
        /// </summary>
        /// <param name="accountCode">
        ///     "Account Code device to hold interval for."
        /// </param>
        /// <param name="time">
        ///     "Anchor time for the interval."
        /// </param>
        public VoiceAccCodeInterval(AccCode accountCode, System.DateTime time) : base(time, accountCode)
        {
            // All eight counters start at zero, so a new bin created for a time adds from nothing.
            m_AccountCodeCount = 0;
            m_AccountCodeDuration = 0;

            m_AccountCodeACDCount = 0;
            m_AccountCodeACDDuration = 0;

            m_AccountCodeNonACDCount = 0;
            m_AccountCodeNonACDDuration = 0;

            m_AccountCodeOutboundCount = 0;
            m_AccountCodeOutboundDuration = 0;

        }
        #endregion Constructors

        #region CreditInterval

        /// <summary>
        ///     "Credits the device with the record information on an interval basis."
        /// </summary>
        /// <param name="record">
        ///     "Call record to apply."
        /// </param>
        /// <returns>
        ///     "Indicates whether method succeeded."
        /// </returns>
        public override bool CreditInterval(IRecord record)
        {
            #region Is SMDR Call record

            // SMDR is tested first, so a record that passes IsSMDR never reaches the
            // classification code branch.
            if (RecordHelper.IsSMDR(record))
            {
                CreditSMDR(record);
            }
            #endregion Is SMDR Call record
           
            #region Is AccountCode Record
            
            else if (record is ClassificationCodeRecord)
            {
                CreditClassificationCode(record);
            }
            #endregion Is AccountCode Record

            // The result is false whichever branch runs, including when a handler added to the
            // counters.
            return false;
        }

        public override bool CreditConversation(ConvMetadata call)
        {
            // Passes the conversation to the base unchanged; any crediting comes from the base and
            // the protected overrides below.
            return base.CreditConversation(call);
        }

        #endregion CreditInterval

        #region Flush

        /// <summary>
        ///     "Flushes modified binned interval stats to the Database."
        /// </summary>
        /// <returns>
        ///     "A bool indicating success/failure."
        /// </returns>
        public override bool Flush()
        {
            // If the base flush fails, this bin is not written and Dirty stays as it was.
            if (!(base.Flush()))
                return false;

            if( this.Dirty )
            {
                // Dirty is cleared only when UpdateAccountCodeByPeriodStats returns true. After a
                // failed write the bin stays dirty and is written again on the next Flush.
                if (this.Device.StatisticManager.VoiceDeviceStatStream.UpdateAccountCodeByPeriodStats(this))
                {
                    this.Dirty = false;
                }
            }
            return true;
        }
        #endregion Flush

        protected override bool CreditACD(jaltaRen.BAL.DataAnalysis.CallRecordLinking.ConvMetadata call)
        {
            bool retVal = false;
            DeviceDomain callDomain;
                int newStartPort; int duration = 0;
            AccCode accountCode = Device as AccCode;
            IEnumerable<Queue> queuesForAccCodeCollection = null;
            var accCodes = call.GetEntriesForDevice(accountCode, null, null);
            // For a classification code, each queue is visited once. Otherwise, a queue shared by
            // several entries is visited once per entry. Example: entries with queues A, A and B
            // give A, B for a classification code, but A, A, B for a plain account code.
            if (accountCode.IsClassificationCode)
            {
                queuesForAccCodeCollection = accCodes.Keys.ToList().Select(x => x.Queue).Distinct();
            }
            else
            {
                queuesForAccCodeCollection = accCodes.Keys.ToList().Select(x => x.Queue);
            }
            foreach (Queue queue in queuesForAccCodeCollection)
            {
                // The agent argument is null. The method returns true if at least one queue passes
                // this check.
                if (call.ShouldCreditAccCodeAgentQueue(accountCode, null, queue, out callDomain, out duration, out newStartPort))
                {
                    this.AccountCodeACDCount += duration;
                    this.AccountCodeACDDuration += newStartPort;
                    this.AccountCodeCount += duration;
                    this.AccountCodeDuration += newStartPort;
                    retVal = true;

                }
            }

            return retVal;
        }

        protected override bool CreditNonACD(jaltaRen.BAL.DataAnalysis.CallRecordLinking.ConvMetadata call)
        {
            bool retVal = false;
            DeviceDomain callDomain;
            int duration, firstPortUsed;

            // Only a conversation that IsNonACDConvForDevice accepts for this device is credited.
            // The count rises by one per conversation, whichever duration is used.
            if (call.IsNonACDConvForDevice(this.Device, out callDomain, out duration, out firstPortUsed))
            {
                AccCode accCodeDevice = Device as AccCode;
                // A classification code takes the total non-ACD duration of the receiving agent
                // instead of the duration returned by the check above.
                if (accCodeDevice != null && accCodeDevice.IsClassificationCode)
                {
                    int TotalNonACDCallDurationForClassificationCode = call.GetTotalNonACDCallDuration(call.GetReceivingAgent());
                    AccountCodeNonACDDuration += TotalNonACDCallDurationForClassificationCode;
                    AccountCodeDuration += TotalNonACDCallDurationForClassificationCode;
                }
                else
                {
                    this.AccountCodeNonACDDuration += duration;
                    this.AccountCodeDuration += duration;
                }
                this.AccountCodeNonACDCount++;
                this.AccountCodeCount++;

                retVal = true;

            }

            return retVal;
        }

        protected override bool CreditAnswerOutbound(jaltaRen.BAL.DataAnalysis.CallRecordLinking.ConvMetadata call)
        {
            bool retVal = false;
            DeviceDomain callDomain;
            int duration;

            // An outbound conversation adds to both the outbound pair and the totals: one call
            // plus its duration each.
            if (call.IsOutboundCallForDevice(this.Device, out duration, out callDomain))
            {
                this.AccountCodeOutboundCount++;
                this.AccountCodeOutboundDuration += duration;
                this.AccountCodeCount++;
                this.AccountCodeDuration += duration;

                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        ///     "Credits an SMDR record that belongs to this account code."
        /// </summary>
        /// <param name="record">
        ///     "Call record to apply."
        /// </param>
        private void CreditSMDR(IRecord record)
        {
            // Only records whose AccountCode is this device are credited; records for other
            // account codes return here.
            var smdrRecord = RecordHelper.SMDRCast(record);

            if (smdrRecord.AccountCode != Device)
                return;

            int duration = 0;
            bool isAcdCall = false;
            bool isNonAcdCall = false;
            bool isOutboundCall = false;

            // The three checks run in order: ACD, then non-ACD, then outbound. The first that
            // returns true is the only one applied. In that branch, its count rises only if its
            // flag was set, but its duration is added either way.
            if (smdrRecord.CreditAnswerACD(Device, ref isAcdCall, ref duration))
            {
                if (isAcdCall)
                    this.AccountCodeACDCount++;
                this.AccountCodeACDDuration += duration;
            }
            else if (smdrRecord.CreditAnswerNonACD(Device, ref isNonAcdCall, ref duration))
            {
                if (isNonAcdCall)
                    this.AccountCodeNonACDCount++;
                this.AccountCodeNonACDDuration += duration;
            }
            else if (smdrRecord.CreditAnswerOutbound(Device, Device.MediaServer, ref isOutboundCall, ref duration))
            {
                if (isOutboundCall)
                    this.AccountCodeOutboundCount++;
                this.AccountCodeOutboundDuration += duration;
            }

            // The total count follows the same flags. The total duration is always added; it stays
            // zero when no check matched. Example: an ACD answer with isAcdCall true and duration
            // 120 adds 1 and 120 to both the ACD pair and the total pair.
            if (isAcdCall || isNonAcdCall || isOutboundCall)
                this.AccountCodeCount++;
            this.AccountCodeDuration += duration;
        }

        /// <summary>
        ///     "Credits a classification code record that belongs to this account code."
        /// </summary>
        /// <param name="record">
        ///     "Classification code record to apply."
        /// </param>
        private void CreditClassificationCode(IRecord record)
        {
            var classificationCodeRecord = record as ClassificationCodeRecord;

            // Records naming a different classification code are ignored.
            if (classificationCodeRecord.ClassificationCode != Device)
                return;

            // The totals are always credited. Then exactly one of outbound, ACD or non-ACD gets
            // the same duration.
            this.AccountCodeCount++;
            this.AccountCodeDuration += classificationCodeRecord.DurationInSeconds;

            // Outbound is checked before ACD. A 60-second record flagged both outbound and ACD
            // adds 1 and 60 to outbound only, and the ACD counters stay unchanged.
            if (classificationCodeRecord.IsOutboundCall)
            {
                this.AccountCodeOutboundCount++;
                this.AccountCodeOutboundDuration += classificationCodeRecord.DurationInSeconds;
                return;
            }

            if (classificationCodeRecord.IsACDCall)
            {
                this.AccountCodeACDCount++;
                this.AccountCodeACDDuration += classificationCodeRecord.DurationInSeconds;
                return;
            }

            // A record that is neither outbound nor ACD falls through to the non-ACD counters.
            this.AccountCodeNonACDCount++;
            this.AccountCodeNonACDDuration += classificationCodeRecord.DurationInSeconds;
        }
    }
}
