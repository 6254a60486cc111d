using System;
using System.Linq;

using Elderix.PlatformGateway.Messaging;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.AccountCode
{
    /// <summary>
    ///     Class that tracks call stats for incoming call accounts
    /// </summary>
    public class VoiceAccCode : AccCode
    {
        #region Constructors

        /// <summary>
        ///     Constructor for the class.
        /// </summary>
        /// <param name="pKey">
        ///     Unique object identifier.
        /// </param>
        /// <param name="iD">
        ///     The device ID
        /// </param>
        /// <param name="name">
        ///     The name of the object.
        /// </param>
        /// <param name="deviceMgr">
        ///     The statistic manager owning the object.
        /// </param>
        /// <param name="sitepkey">
        ///     The key of the site.
        /// </param>
        public VoiceAccCode(Guid pKey, string iD, string name, StatisticMgr deviceMgr, Guid? sitepkey) : this(pKey, iD, name, deviceMgr, false, sitepkey)
        {
        }

        /// <summary>
        ///     Constructor for the class.
        /// </summary>
        /// <param name="pKey">
        ///     Unique object identifier.
        /// </param>
        /// <param name="iD">
        ///     The device ID
        /// </param>
        /// <param name="name">
        ///     The name of the object.
        /// </param>
        /// <param name="deviceMgr">
        ///     The statistic manager owning the object.
        /// </param>
        /// <param name="isClassificationCode">
        ///     Passed on to the base account code.
        /// </param>
        /// <param name="sitepkey">
        ///     The key of the site.
        /// </param>
        public VoiceAccCode(Guid pKey, string iD, string name, StatisticMgr deviceMgr, bool isClassificationCode, Guid? sitepkey) : base(pKey, iD, name, deviceMgr, isClassificationCode, sitepkey)
        {
            // The interval manager must exist before Flush or any credit call, as neither checks
            // it for null.
            IntervalData = new VoiceAccCodeIntervalDataMgr(this);
            // This field follows the isClassificationCode value passed to the base.
            m_isClassificationCode = isClassificationCode;
        }
        #endregion Constructors    


        /// <summary>
        /// Returning true marks this device as credited by conversation events, not only by
        /// records.
        /// </summary>
        public override bool IsCredittingEventBased
        {
            get
            {
                return true;
            }
        }
        public VoiceAccCodeIntervalDataMgr IntervalData { get; private set; }

        #region Flush

        /// <summary>
        ///     Method that flushes the changed information to statistics
        /// </summary>
        /// <returns>
        ///     True on success
        /// </returns>
        public override bool Flush()
        {
            if (!(base.Flush()))
            {
                return false;
            }

            // Without a statistic manager there is no SMDR time to bin against, so the flush
            // reports failure.
            if (StatisticManager == null)
                return false;

            IntervalData.Flush(StatisticManager.GetSMDRTimeByMedia(GetMediaID()));

            return true;
        }                         

        #endregion Flush

        #region EventAffectsMe
      
        public override bool EventAffectsMe(ConvEvent cEvent, ref bool joinConv, ref bool leaveConv)
        {
            bool credit = false;
            // If the base class already claims the event, this returns false, and joinConv and
            // leaveConv keep whatever the base set.
            if (base.EventAffectsMe(cEvent, ref joinConv, ref leaveConv) == true)
                return credit;

            // Only application-level events credit an account code.
            if (cEvent.EventType == EventType.ApplicationLevelEvent)
            {
                credit = true;
            }

            return credit;
        }

        #endregion EventAffectsMe

        #region Credit

        /// <summary>
        ///     Method that provides the call record for incoming call stats
        /// </summary>
        /// <param name="record">
        ///     Record to apply to stats
        /// </param>
        /// <returns>
        ///     success
        /// </returns>
        public override bool CreditDevice(IRecord record)
        {
            if (!(base.CreditDevice(record)))
            {
                return false;
            }

            // Checked in order ACD, SMDR, then classification code, so a record matching several
            // types takes the first branch only.
            if (RecordHelper.IsACD(record))
            {
                CreditACD(record as IACDRecord);
            }

            else if (RecordHelper.IsSMDR(record))
            {
                CreditSMDR(record);
            }

            else if (record is ClassificationCodeRecord)
            {
                CreditClassificationCodeRecord(record);
            }

            else
            {
                Logger.Log(Level.Warning, "Unknown Record Type: " + record.RecordType.ToString());
            }
            // Unknown types are logged as warnings but still return true.
            return (true);
        }

        public override void CreditConversation(ConvMetadata convMetadata)
        {
            this.IntervalData.CreditConversation(convMetadata);
        }

        #endregion Credit

        public override void CreditConvEvent(ConvEvent cEvent)
        {
            if (cEvent.EventType == EventType.ApplicationLevelEvent && cEvent.ConversationMetadata != null)
            {
                Employee emp = cEvent.PrimaryDevice as Employee;
                if (emp != null)
                {
                    Agent agent = null;
                    // An agent is picked only for calls from a telephone access number, and then
                    // it is the first SIP agent, so other sources set no entry.
                    if (cEvent.ConversationMetadata.OriginatingMedia.NodeType == NodeTypes.TelephoneAccessNumber)
                    {
                        agent = emp.SIPAgents.Values.FirstOrDefault();
                    }
                    if (agent != null)
                    {
                        // Stamps the account-code entry with the event time, so the entry reflects
                        // when the code was applied.
                        cEvent.ConversationMetadata.SetNewAccountCodeEntry(this, agent, cEvent.EventTime);
                    }
                }
            }
        }
        #region AccountCode

        /// <summary>
        ///     "Credit for a classification code record."
        /// </summary>
        /// <param name="record">
        ///     "Classification Code Record to credit for."
        /// </param>
        private void CreditClassificationCodeRecord(IRecord record)
        {
            var classificationCodeRecord = record as ClassificationCodeRecord;

            if (classificationCodeRecord == null)
            {
                Logger.Log(Level.Warning, "null record passed");
                return;
            }

            IntervalData.CreditInterval(classificationCodeRecord);
        }
        #endregion AccountCode

        #region ACD

        /// <summary>
        ///     Method that provides the call record for ACD call stats
        /// </summary>
        /// <param name="acdRecord">
        ///     Record to apply to stats
        /// </param>
        private void CreditACD(IACDRecord acdRecord)
        {
            // ACD records only get a null check here, and nothing is credited.
            if (acdRecord == null)
            {
                Logger.Log(Level.Warning, "null record passed");
                return;
            }                    
        }

        #endregion ACD

        #region SMDR

        /// <summary>
        ///     Method that provides the call record for Non ACD call stats
        /// </summary>
        /// <param name="record">
        ///     Record to apply to stats
        /// </param>
        private void CreditSMDR(IRecord record)
        {
            // Classification codes take no SMDR credit, as they are counted from their own
            // records.
            if (!IsClassificationCode)
            {
                IntervalData.CreditInterval(record);
            }
        }

        #endregion SMDR
    }
}
