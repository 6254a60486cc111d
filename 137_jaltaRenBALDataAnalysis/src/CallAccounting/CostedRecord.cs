/*
 * Wraps one SMDR record with its costing results and decides which extension or agent the call is
 * charged to. The constructor links the wrapper back onto the record, zeroes every cost field,
 * clears the carrier and rate keys, and then resolves the costing devices. It picks them from the
 * call direction, the peg counts, account code validity and earlier records in the chain.
 * ShouldCostRecord combines those devices with agent, license and trunk checks to decide whether
 * the call is costed. Cost, billed seconds and the type fields start at their defaults and are
 * only set through the public setters.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace jaltaRen.BAL.DataAnalysis.CallAccounting
{
    public class CostedRecord : IRecord
    {
        private readonly ISMDRRecord m_Record;
        private CostingCallType m_CostingCallType;
        private CostingTollFraudType m_CostingTollFraudType;
        private double m_Cost;
        private double m_CalledSubscriberCost;
        private double m_CallingSubscriberCost;
        private double m_SubscriberCost;
        private int m_BilledSeconds;
        private Guid m_CarrierPkey;
        /// <summary>
        /// Generated once per instance and returned as InstanceID, so it identifies this wrapper
        /// rather than anything in the record's content.
        /// </summary>
        private Guid guid = Guid.NewGuid();
        
        #region Properties

        public CostedRecord(ISMDRRecord record)
        {
            m_Record = record;
            // The back-reference lets code that holds only the SMDR record reach its costing
            // wrapper.
            m_Record.CostedRecord = this;
            IsWritten = false;
            m_BilledSeconds = 0;
            m_Cost = 0;
            m_CalledSubscriberCost = 0;
            m_CallingSubscriberCost = 0;
            m_SubscriberCost = 0;
            m_CostingCallType = CostingCallType.NoCallCostingType;
            m_CostingTollFraudType = CostingTollFraudType.NoTollFraud;
            m_CarrierPkey = Guid.Empty;
            CarrierCallRatePKey = Guid.Empty;
            SubscriberCallRatePKey = Guid.Empty;
            // Runs last because it reads Record, which depends on m_Record being assigned above;
            // it is the only place Extension and Agent are set.
            SetCostingDevices();
        }
        
        public double Cost
        {
            get { return m_Cost; }
            set { m_Cost = value; }
        }

        public double CalledSubscriberCost
        {
            get { return m_CalledSubscriberCost; }
            set { m_CalledSubscriberCost = value; }
        }

        public double CallingSubscriberCost
        {
            get { return m_CallingSubscriberCost; }
            set { m_CallingSubscriberCost = value; }
        }

        public double SubscriberCost
        {
            get { return m_SubscriberCost; }
            set { m_SubscriberCost = value; }
        }

        public bool IsWritten { get; set; }

        public int BilledSeconds
        {
            get { return m_BilledSeconds; }
            set { m_BilledSeconds = value; }
        }

        public CostingCallType CostedCallType
        {
            get { return m_CostingCallType; }
            set { m_CostingCallType = value; }
        }

        public CostingTollFraudType TollFraudType
        {
            get { return m_CostingTollFraudType; }
            set { m_CostingTollFraudType = value; }
        }

        public CallType SubscriberCallCostingType { get; set; }

        public Guid CarrierPKey
        {
            get { return m_CarrierPkey; }
            set { m_CarrierPkey = value; }
        }

        public Guid CarrierCallRatePKey { get; set; }

        public Guid SubscriberCallRatePKey { get; set; }

        public ISMDRRecord Record
        {
            get { return m_Record; }
        }
       
        public MediaServer Media
        {
            get { return m_Record.Media; }
        }

        public RecordTypes RecordType
        {
            get { return RecordTypes.CostedRecord; }
        }

        public void ResetRecord()
        {
        }

        /// <summary>
        /// Returns true without doing any work of its own.
        /// </summary>
        public bool ProcessRecord()
        {
            return true;
        }

        public CallType CallType { get; set; }

        /// <summary>
        /// Extension and Agent stay null when no rule in SetCostingDevices matches.
        /// </summary>
        public Extn Extension { get; private set; }

        public Agent Agent { get; private set; }


        public bool ShouldCostRecord
        {
            get
            {
                // True if any one condition holds; for example, a trunk-to-trunk call with no
                // extension or agent is still costed.
                return IsExtensionCosted || IsHotdeskingAgentCosted || IsAssocExtnCosted || IsTrunkToTrunkCall;
            }
        }
        #endregion

        /// <summary>
        /// Rules run in order and each later match overwrites Extension and Agent, so the outbound
        /// history walk at the end has the final say.
        /// </summary>
        private void SetCostingDevices()
        {
            if (Record == null)
            {
                return;
            }

            // determine primary costing extension
            if (Record.Parser.IsInboundCall && !Record.IsInternalCall)
            {
                // An external inbound call is charged to the called party only when its peg count
                // is set or the account code is valid; otherwise both stay null.
                if (Record.CalledPegCount || Record.Parser.IsAccCodeValid)
                {
                    
                    Extension = Record.CalledExtn;
                    Agent = Record.CalledAgent;
                    Trunk trunk = Record.CalledTrunk;
                    // Falls back to the third party only when the called party resolves to no
                    // extension, agent or trunk; a called trunk blocks the fallback.
                    if (Extension == null && Agent == null &&trunk == null)
                    {
                        Extension = Record.ThirdExtn;
                        Agent = Record.ThirdAgent;
                    }
                }
            }
            else if (Record.IsOutboundCall || Record.IsInternalCall)
            {
                // Outbound and internal calls are charged to the calling party under the same peg
                // count or account code condition.
                if (Record.CallingPegCount || Record.Parser.IsAccCodeValid)
                {
                    Extension = Record.CallingExtn;
                    Agent = Record.CallingAgent;
                }
            }
            // Use third party for outbound transfers
            if (Record.IsOutboundCall && !Record.IsInternalCall && Record.IsForwardedCall && Record.ThirdExtn != null )
            {
                // For a forwarded outbound external call with a known third extension, this
                // overrides the calling party set just above.
                if (Record.CallingPegCount || Record.Parser.IsAccCodeValid)
                {
                    Extension = Record.ThirdExtn;
                    Agent = Record.ThirdAgent;
                }
            }

            if (Record.IsOutboundCall)
            {
                // The visited set ends the walk if the PreviousRecord chain loops back on itself,
                // which would otherwise never terminate.
                HashSet<ISMDRRecord> recordsProcessed = new HashSet<ISMDRRecord>();
                for (ISMDRRecord lastRecord = Record.PreviousRecord; lastRecord != null && !recordsProcessed.Contains(lastRecord); lastRecord = lastRecord.PreviousRecord)
                {
                    // Only an earlier record whose called party is this record's caller can change
                    // the choice.
                    if (lastRecord.CalledParty == Record.CallingParty)
                    {
                        if (lastRecord.Parser.IsThirdPartyTrunk || lastRecord.ThirdParty == Record.CalledParty)
                        {
                            // Restores the calling extension and agent, undoing a third-party
                            // choice from the forwarded-call rule.
                            Extension = Record.CallingExtn;
                            Agent = Record.CallingAgent;
                        }

                        // For internal calls, a matching third party on the earlier record also
                        // restores the calling party.
                        if (Record.IsInternalCall && lastRecord.ThirdParty == Record.ThirdParty)
                        {
                            Extension = Record.CallingExtn;
                            Agent = Record.CallingAgent;
                        }
                    }
                    recordsProcessed.Add(lastRecord);
                }
            }
        }

        private bool IsExtensionCosted
        {
            get { return Extension != null && Extension.IsCosted; }
        }

        private bool IsHotdeskingAgentCosted
        {
            // A hotdesking agent makes the record costed whether or not any extension is costed.
            get { return Agent != null && Agent.IsHotdesking; }
        }

        private bool IsAssocExtnCosted
        {
            // The agent's associated extension counts only when it is costed and the license
            // includes the CC starter pack.
            get { return Agent != null && Agent.AssocExtn != null && Agent.AssocExtn.IsCosted && Global.License.HasCCStarterPack; }
        }
        
        private bool IsTrunkToTrunkCall
        {
            // Requires both the called and calling parties to be trunks.
            get { return Record != null && Record.Parser.IsCalledPartyTrunk && Record.Parser.IsCallingPartyTrunk; }
        }

        #region IRecordPKey Members
        /// <summary>
        /// Unique identifier of the record.
        /// </summary>
        public Guid InstanceID
        {
            get { return guid; }
        }
        /// <summary>
        /// Returns persistent caller identification, if any
        /// </summary>
        public string GetCallerIdentification()
        {
            string valueToReturn = null;
            // Without a CallID no lookup is attempted and null is returned.
            if (!string.IsNullOrEmpty(Record.Parser.CallID))
            {
                // Only a voice media server carries a statistics manager; any other media type
                // yields null.
                VoiceMediaServer vms = Record.Media as VoiceMediaServer;
                if (vms != null)
                {
                    StatisticMgr statMgr = vms.StatisticManager;
                    if (statMgr != null && statMgr.CallInfoManager != null)
                    {
                        CallLifeCycle.CallInfo callInfo = statMgr.CallInfoManager.GetCallInfo(Record.Parser.CallID, Record.Parser.AssocCallID);
                        // A null or empty CallerIdentification is skipped.
                        if (callInfo != null && !string.IsNullOrEmpty(callInfo.CallerIdentification))
                        {
                            // Truncated to 50 characters, so a 60-character identification returns
                            // its first 50.
                            if (callInfo.CallerIdentification.Length > 50)
                            {
                                valueToReturn = callInfo.CallerIdentification.Substring(0, 50);
                            }
                            else
                            {
                                valueToReturn = callInfo.CallerIdentification;
                            }
                        }
                    }
                }
            }
            return valueToReturn;
        }
        #endregion IRecordPKey Members
    }
}
