/*
 * Flattens one costed call record into keys, identifiers and measures that trace how the call was
 * costed. Both record constructors first call Init, which resets the fields to neutral defaults,
 * and then ExtractCostingTraceInfo. That method branches on direction: inbound calls take
 * called-side devices and the calling trunk, while outbound or internal calls take calling-side
 * devices and the called trunk. If an outbound IP-trunk call has no calling extension to credit,
 * ExtractCAInfoForExternalOutboundCallNotCreditedDevices searches earlier linked records and then
 * the ANI. Timing, cost and routing values common to all calls are filled last. Each public
 * property is a plain accessor that consumers may read or overwrite.
 */
namespace jaltaRen.BAL.DataAnalysis.CallAccounting
{
    using System;
    using System.Collections.Generic;
    using jaltaRen.BAL;
    using jaltaRen.BAL.DataAnalysis.DataExport;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.BAL.DataAnalysis.Statistics;
    using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
    using jaltaRen.BAL.DataAnalysis.Statistics.Extension;

    public class CostingTraceData
    {
        protected string accountCodeID;
        protected System.Guid accountCodePkey;
        protected string agentID;
        protected System.Guid agentPkey;
        protected string aniID;
        protected System.Guid aniPkey;
        protected string answeringAgentGroupID;
        protected System.Guid answeringAgentGroupPkey;
        protected string associatedCallID;
        protected jaltaRen.BAL.DataAnalysis.CallAccounting.CallDirection callDirection;
        /// <summary>
        /// Holds an int: the hash code of an SMDRCallTypes value, or the result of
        /// StatStreamHelper.CalcCallType for non-internal records.
        /// </summary>
        protected int callType;
        protected string callerID;
        protected string callID;
        /// <summary>
        /// Init sets this to '\0' when no sequence character has been read.
        /// </summary>
        protected char callIDSeq;
        protected System.Guid callCostingType;
        protected System.Guid callCostingTypeOld;
        protected System.DateTime callStartTime;
        protected System.Guid carrierCallRate;
        protected System.Guid carrierPkey;
        protected string digitsDialed;
        protected System.DayOfWeek dayOfWeek;
        protected string dnisID;
        protected System.Guid dnisPkey;
        protected int duration;
        protected string employeeID;
        protected System.Guid employeePkey;
        protected string extensionID;
        protected System.Guid extensionPkey;
        /// <summary>
        /// Zero-based 15-minute slot of the day in which the record time falls.
        /// </summary>
        protected int interval;
        /// <summary>
        /// Record time truncated down to the start of its 15-minute slot.
        /// </summary>
        protected System.DateTime intervalTime;
        protected string location;
        protected jaltaRen.BAL.DataAnalysis.CallAccounting.CostingTollFraudType tollFraudType;
        protected System.Guid mediaPkey;
        protected System.Data.SqlTypes.SqlMoney numberOfCostUnits;
        protected bool pegCount;
        protected string phoneNumberID;
        protected System.Guid phoneNumberPkey;
        protected string queueID;
        protected System.Guid queuePkey;
        protected string routingDigits;
        /// <summary>
        /// Several branches may write this; the last write wins.
        /// </summary>
        protected System.Data.SqlTypes.SqlMoney subscriberCost;
        protected System.Guid subscriberPkey;
        protected System.Guid subscriberPlan;
        protected string subscriberID;
        protected System.Guid subscriberCallCostingType;
        protected System.Guid subscriberCallRate;
        protected jaltaRen.BAL.DeviceTypes thirdPartyDeviceType;
        protected string thirdPartyID;
        protected System.Guid thirdPartyPkey;
        protected int timeToAnswer;
        protected jaltaRen.BAL.DataAnalysis.CallAccounting.TransConfFlag transferConf;
        protected string trunkID;
        protected System.Guid trunkPkey;

        /// <summary>
        /// Leaves every value at its Init default, for callers that fill the properties themselves.
        /// </summary>
        public CostingTraceData()
        {
            this.Init();
        }

        /// <summary>
        /// Init runs first so that any value no branch sets stays at its neutral default. When
        /// getInternalCalledInformation is true, an internal call is traced from the called side;
        /// otherwise it is traced from the calling side. The flag is also passed to the
        /// call-direction and location helpers.
        /// </summary>
        public CostingTraceData(CostedRecord costRecord, bool getInternalCalledInformation)
        {
            this.Init();
            this.ExtractCostingTraceInfo(costRecord, getInternalCalledInformation);
        }

        /// <summary>
        /// Traces internal calls from the calling side.
        /// </summary>
        public CostingTraceData(CostedRecord costRecord) : this(costRecord, false)
        {
        }

        /// <summary>
        /// Tries to credit a calling extension, agent and employee to an outbound call that lacks
        /// them. Any device found is written through PopulateCAInfoForCallingDevices, and the agent
        /// and employee are returned through the out parameters, which start as null. The method
        /// first picks the media server whose system id is embedded in the call id. It then walks
        /// back through the linked previous records and finally falls back to the ANI.
        /// </summary>
        private void ExtractCAInfoForExternalOutboundCallNotCreditedDevices(ISMDRRecord record, out Agent callingAgent, out Employee callingEmployee)
        {
            // Set once a device has been credited; when set, it blocks the ANI fallback.
            bool flag = false;
            MediaServer server = null;
            Guid? pKey = null;
            callingEmployee = null;
            callingAgent = null;
            string iD = null;
            StatisticMgr deviceManager = record.Media.DeviceManager;
            string associatedCallID = null;
            // Prefers the associated call id over the call id. When both are empty, server and iD
            // stay null, so the chain and ANI lookups are not tied to one server.
            if (!string.IsNullOrEmpty(record.Parser.AssocCallID))
            {
                associatedCallID = record.Parser.AssocCallID;
            }
            else if (!string.IsNullOrEmpty(record.Parser.CallID))
            {
                associatedCallID = record.Parser.CallID;
            }
            if (!string.IsNullOrEmpty(associatedCallID))
            {
                // Reads the system id starting at position 1 with the length of this record's
                // SysID. Example: call id "A12xyz" with a two-character SysID gives "12".
                string sysId = associatedCallID.Substring(1, record.Parser.SysID.Length);
                if (deviceManager.MediaBySysId.ContainsKey(sysId))
                {
                    server = deviceManager.MediaBySysId[sysId];
                    if (server != null)
                    {
                        iD = server.ID;
                    }
                }
            }
            // Visited records are remembered, so a cycle in the previous-record links ends the
            // walk instead of looping forever.
            HashSet<ISMDRRecord> set = new HashSet<ISMDRRecord>();
            ISMDRRecord previousRecord = record.PreviousRecord;
            while ((previousRecord != null) && !set.Contains(previousRecord))
            {
                // A previous record qualifies when it is outbound and meets one of three
                // conditions. It starts the chain; or it follows exactly one non-outbound record
                // that starts the chain; or it is an external outbound call whose record two back
                // is an ACD call with transfer/conference flag 'X' or 'T', and its non-null
                // calling party equals that ACD call's called party.
                if (previousRecord.IsOutboundCall && ((previousRecord.PreviousRecord == null) || (((previousRecord.PreviousRecord.PreviousRecord == null) && !previousRecord.PreviousRecord.IsOutboundCall) || (previousRecord.IsExternalOutboundCall && (previousRecord.PreviousRecord.PreviousRecord != null) && previousRecord.PreviousRecord.PreviousRecord.IsACDCall && ((previousRecord.PreviousRecord.PreviousRecord.Parser.TransConfFlag == 'X') || (previousRecord.PreviousRecord.PreviousRecord.Parser.TransConfFlag == 'T')) && ((previousRecord.CallingParty != null) && (previousRecord.CallingParty == previousRecord.PreviousRecord.PreviousRecord.CalledParty))))))
                {
                    Extn callingExtn = previousRecord.CallingExtn;
                    callingAgent = previousRecord.CallingAgent as VoiceAgent;
                    // Devices are credited only when this record is on the server chosen above, or
                    // when no server was found.
                    if (((callingExtn != null) || (callingAgent != null)) && ((server == null) || (previousRecord.Media == server)))
                    {
                        this.PopulateCAInfoForCallingDevices(callingExtn, callingAgent, previousRecord.CallingEmployee);
                        callingEmployee = previousRecord.CallingEmployee;
                        flag = true;
                    }
                    // The first qualifying record ends the walk either way. If it has an account
                    // code, that code sets the account-code fields and may swap in the employee
                    // named by the code.
                    AccCode accountCode = previousRecord.AccountCode;
                    if (accountCode == null)
                    {
                        break;
                    }
                    this.AccountCodePkey = accountCode.PKey;
                    this.accountCodeID = accountCode.ID;
                    if (!string.IsNullOrEmpty(accountCode.EmployeeID))
                    {
                        callingEmployee = deviceManager.GetEmployee(accountCode.EmployeeID);
                    }
                    // Passing only the employee rewrites the employee fields and keeps any
                    // extension and agent already written.
                    this.PopulateCAInfoForCallingDevices(null, null, callingEmployee);
                    break;
                }
                set.Add(previousRecord);
                previousRecord = previousRecord.PreviousRecord;
            }
            // Runs only when the chain credited nothing. The ANI is looked up first as an
            // extension and then as an agent reporting DN, on the chosen server or, if none was
            // found, on this record's own media.
            string aNIID = StatStreamHelper.GetANIID(record);
            if (!string.IsNullOrEmpty(aNIID) && !flag)
            {
                string extnOrAgentID = aNIID;
                if (string.IsNullOrEmpty(iD))
                {
                    iD = record.Media.ID;
                }
                VoiceExtn extn = deviceManager.GetExtn(iD, extnOrAgentID) as VoiceExtn;
                if (extn != null)
                {
                    flag = true;
                    callingAgent = extn.AssocAgent;
                    // The employee key comes from whichever device matched: the extension here,
                    // the agent below.
                    if (extn.EmployeePKey.HasValue)
                    {
                        pKey = extn.EmployeePKey;
                    }
                }
                else
                {
                    callingAgent = deviceManager.GetAgentByReportingDN(iD, extnOrAgentID) as VoiceAgent;
                    if (callingAgent != null)
                    {
                        flag = true;
                        extn = callingAgent.AssocExtn as VoiceExtn;
                        if (callingAgent.EmployeePKey.HasValue)
                        {
                            pKey = callingAgent.EmployeePKey;
                        }
                    }
                }
                if (flag)
                {
                    // pKey stays null when the matched device has no employee key.
                    callingEmployee = deviceManager.GetEmployee(pKey);
                    this.PopulateCAInfoForCallingDevices(extn, callingAgent, callingEmployee);
                }
            }
        }

        /// <summary>
        /// Fills the fields in three stages: direction-specific devices, then phone number and
        /// third party, then the timing, cost and routing values common to all calls. Later
        /// assignments overwrite earlier ones, so the order of the steps decides which source wins.
        /// </summary>
        private void ExtractCostingTraceInfo(CostedRecord costRecord, bool getInternalCalledInformation)
        {
            ISMDRRecord record = costRecord.Record;
            // Inbound branch. It handles inbound calls unless the call is internal and only the
            // calling-side view was asked for; such internal calls drop to the outbound/internal
            // branch.
            if (record.Parser.IsInboundCall && (!record.IsInternalCall || (record.IsInternalCall && getInternalCalledInformation)))
            {
                if (record.CalledExtn != null)
                {
                    this.ExtensionPkey = record.CalledExtn.PKey;
                    this.ExtensionID = record.CalledExtn.ID;
                }
                if (record.CalledAgent != null)
                {
                    this.AgentPkey = record.CalledAgent.PKey;
                    this.AgentID = record.CalledAgent.ID;
                }
                if (record.CalledEmployee != null)
                {
                    this.EmployeePkey = record.CalledEmployee.PKey;
                    this.EmployeeID = record.CalledEmployee.ID;
                    Employee calledEmployee = record.CalledEmployee;
                    // Employee and subscriber both write the called cost. The subscriber block
                    // runs second, so its plan key wins when both have a plan.
                    this.SubscriberCost = new System.Data.SqlTypes.SqlMoney(costRecord.CalledSubscriberCost);
                    if ((calledEmployee != null) && (calledEmployee.SubscriberPlan != null))
                    {
                        this.SubscriberPlan = calledEmployee.SubscriberPlan.PKey;
                    }
                }
                if (record.CalledSubscriber != null)
                {
                    this.SubscriberPkey = record.CalledSubscriber.PKey;
                    this.SubscriberID = record.CalledSubscriber.ID;
                    Subscriber calledSubscriber = record.CalledSubscriber;
                    this.SubscriberCost = new System.Data.SqlTypes.SqlMoney(costRecord.CalledSubscriberCost);
                    if ((calledSubscriber != null) && (calledSubscriber.SubscriberPlan != null))
                    {
                        this.SubscriberPlan = calledSubscriber.SubscriberPlan.PKey;
                    }
                }
                // An internal call seen from the called side that is a supervised transfer from a
                // trunk is pegged. A call between two IP trunks arriving on an intra-switch trunk
                // is not pegged. Otherwise the record's CalledPegCount decides.
                if ((record.IsInternalCall && getInternalCalledInformation) && record.IsInternalCallForSupervisedTransferringToCalledPartyFromTrunk)
                {
                    this.PegCount = true;
                }
                else if ((record.Parser.IsCalledPartyIPTrunk && record.Parser.IsCallingPartyIPTrunk) && ((record.CallingTrunk != null) && record.CallingTrunk.IsIntraSwitch))
                {
                    this.pegCount = false;
                }
                else
                {
                    this.PegCount = record.CalledPegCount;
                }
                if (record.CallingTrunk != null)
                {
                    this.TrunkPkey = record.CallingTrunk.PKey;
                    this.TrunkID = record.CallingTrunk.ID;
                }
                if (record.DigitsDialedQueue != null)
                {
                    this.QueuePkey = record.DigitsDialedQueue.PKey;
                    this.QueueID = record.DigitsDialedQueue.ID;
                }
                if (record.AnsweringAgentGrp != null)
                {
                    this.AnsweringAgentGroupPkey = record.AnsweringAgentGrp.PKey;
                    this.AnsweringAgentGroupID = record.AnsweringAgentGrp.ID;
                }
                // A resolved DNIS supplies both key and id. Failing that, valid raw parser digits
                // supply only the id, and the key stays empty. The account code below follows the
                // same pattern.
                if (record.DNISDigits != null)
                {
                    this.DNISPkey = record.DNISDigits.PKey;
                    this.DNISID = record.DNISDigits.ID;
                }
                else if (record.Parser.IsDNISDigitsValid)
                {
                    this.DNISID = record.Parser.DNISDigits;
                }
                if (record.AccountCode != null)
                {
                    this.AccountCodePkey = record.AccountCode.PKey;
                    this.AccountCodeID = record.AccountCode.ID;
                }
                else if (record.Parser.IsAccCodeValid)
                {
                    this.AccountCodeID = record.Parser.AccCode;
                }
                // For an internal call whose valid account code was entered by the caller, the
                // code is cleared from the called-side view.
                if ((record.IsInternalCall && record.Parser.IsAccCodeValid) && record.IsAccountCodeEnteredByCaller)
                {
                    this.AccountCodePkey = Guid.Empty;
                    this.AccountCodeID = null;
                }
                this.ANIID = StatStreamHelper.GetANIID(record);
                if (record.ANIDigits != null)
                {
                    this.ANIPkey = record.ANIDigits.PKey;
                }
            }
            else if (record.IsOutboundCall || record.IsInternalCall)
            {
                Agent callingAgent = null;
                Employee callingEmployee = null;
                // Extension sources, in order: the calling extension; then the forwarded third
                // extension, for forwarded non-internal calls; then the chain/ANI search, for
                // outbound calls from an IP trunk leaving through a trunk that is not
                // intra-switch.
                if (record.CallingExtn != null)
                {
                    this.ExtensionPkey = record.CallingExtn.PKey;
                    this.ExtensionID = record.CallingExtn.ID;
                    // The employee found through the extension is only a fallback, used below when
                    // the record has no calling employee.
                    Employee employee3 = record.Media.DeviceManager.GetEmployee(record.CallingExtn.EmployeePKey);
                    if (employee3 != null)
                    {
                        callingEmployee = employee3;
                    }
                }
                else if ((record.IsForwardedCall && (record.ThirdExtn != null)) && !record.IsInternalCall)
                {
                    this.ExtensionPkey = record.ThirdExtn.PKey;
                    this.ExtensionID = record.ThirdExtn.ID;
                    if (record.ThirdAgent != null)
                    {
                        this.AgentPkey = record.ThirdAgent.PKey;
                        this.AgentID = record.ThirdAgent.ID;
                    }
                    if (record.ThirdEmployee != null)
                    {
                        this.EmployeePkey = record.ThirdEmployee.PKey;
                        this.EmployeeID = record.ThirdEmployee.ID;
                    }
                }
                else if ((record.IsOutboundCall && record.Parser.IsCallingPartyIPTrunk) && (record.Parser.IsCalledPartyTrunk && record.CalledTrunk != null && !record.CalledTrunk.IsIntraSwitch))
                {
                    this.ExtractCAInfoForExternalOutboundCallNotCreditedDevices(record, out callingAgent, out callingEmployee);
                }
                // The record's own calling agent and employee take precedence over those found by
                // the extension or the search. They also overwrite third-party agent and employee
                // values set above.
                if ((record.CallingAgent != null) || (callingAgent != null))
                {
                    Agent agent = record.CallingAgent ?? callingAgent;
                    this.AgentPkey = agent.PKey;
                    this.AgentID = agent.ID;
                }
                if ((record.CallingEmployee != null) || (callingEmployee != null))
                {
                    this.SubscriberCost = new System.Data.SqlTypes.SqlMoney(costRecord.CallingSubscriberCost);
                    Employee employee6 = record.CallingEmployee ?? callingEmployee;
                    this.EmployeePkey = employee6.PKey;
                    this.EmployeeID = employee6.ID;
                    if (employee6.SubscriberPlan != null)
                    {
                        this.SubscriberPlan = employee6.SubscriberPlan.PKey;
                    }
                }
                // A calling subscriber writes the same calling cost again and, when it has a plan,
                // replaces the employee's plan key.
                if (record.CallingSubscriber != null)
                {
                    this.SubscriberPkey = record.CallingSubscriber.PKey;
                    this.SubscriberID = record.CallingSubscriber.ID;
                    this.SubscriberCost = new System.Data.SqlTypes.SqlMoney(costRecord.CallingSubscriberCost);
                    if (record.CallingSubscriber.SubscriberPlan != null)
                    {
                        this.SubscriberPlan = record.CallingSubscriber.SubscriberPlan.PKey;
                    }
                }
                // The calling-side peg count comes straight from the record, with no special
                // cases.
                this.PegCount = record.CallingPegCount;
                if (record.CalledTrunk != null)
                {
                    this.TrunkPkey = record.CalledTrunk.PKey;
                    this.TrunkID = record.CalledTrunk.ID;
                }
                if (record.AccountCode != null)
                {
                    this.AccountCodePkey = record.AccountCode.PKey;
                    this.AccountCodeID = record.AccountCode.ID;
                }
                else if (record.Parser.IsAccCodeValid)
                {
                    this.AccountCodeID = record.Parser.AccCode;
                }
                // Mirrors the inbound rule: for an internal call whose account code was entered by
                // the called party, the code is cleared from the calling-side view.
                if ((record.IsInternalCall && record.Parser.IsAccCodeValid) && record.IsAccountCodeEnteredByCalled)
                {
                    this.AccountCodePkey = Guid.Empty;
                    this.AccountCodeID = null;
                }
            }
            // Phone number and third-party values are filled for every record, including records
            // that match neither branch.
            if (record.PhoneNumber != null)
            {
                this.PhoneNumberPkey = record.PhoneNumber.PKey;
                this.PhoneNumberID = record.PhoneNumber.ID;
            }
            if (record.ThirdParty != null)
            {
                this.ThirdPartyPkey = record.ThirdParty.PKey;
                this.ThirdPartyID = record.ThirdParty.ID;
                this.ThridPartyDeviceType = record.ThirdParty.Type;
            }
            else if (record.Parser.IsThirdPartyValid)
            {
                this.ThirdPartyID = record.Parser.ThirdParty;
                this.ThridPartyDeviceType = DeviceTypes.DT_NONE;
            }
            this.MediaPkey = costRecord.Media.PKey;
            // Truncates the record time to its 15-minute slot and drops seconds; for example,
            // 10:37:42 gives 10:30:00.
            this.IntervalTime = new DateTime(record.Parser.RecordTime.Year, record.Parser.RecordTime.Month, record.Parser.RecordTime.Day, record.Parser.RecordTime.Hour, record.Parser.RecordTime.Minute - (record.Parser.RecordTime.Minute % 15), 0);
            this.Duration = StatStreamHelper.RoundCallDurationUpToWholeMinutes(record.Parser.CallDurationTotalSecs, record);
            this.TimeToAnswer = record.Parser.TimeToAnswerSecs;
            this.DigitsDialed = record.Parser.DigitsDialed;
            this.RoutingDigits = record.OutboundPulsedDigitsDialed;
            this.CallID = record.Parser.CallID;
            this.CallIDSeq = record.Parser.CallIDSeq;
            this.AssociatedCallID = record.Parser.AssocCallID;
            this.TransferConf = (TransConfFlag) StatStreamHelper.CalcTransConf(record);
            // Internal calls are always typed as InternalOutbound; other calls get their type from
            // the helper.
            this.CallType = record.IsInternalCall ? SMDRCallTypes.InternalOutbound.GetHashCode() : StatStreamHelper.CalcCallType(record);
            // Cost units are converted to SqlMoney by parsing the cost's string form.
            this.NumberOfCostUnits = System.Data.SqlTypes.SqlMoney.Parse(costRecord.Cost.ToString());
            this.CarrierPkey = costRecord.CarrierPKey;
            this.TollFraudType = costRecord.TollFraudType;
            // Taken from the truncated time, which always keeps the record's date, so the day
            // matches the record.
            this.DayOfWeekID = this.IntervalTime.DayOfWeek;
            // Whole seconds of the day divided by 900. For example, 10:37:42 is 38262 seconds,
            // giving slot 42, which starts at 10:30.
            this.Interval = ((int) record.Parser.RecordTime.TimeOfDay.TotalSeconds) / 900;
            this.CallStartTime = record.Parser.RecordTime;
            this.CallDir = StatStreamHelper.CalcCallDirection(record, getInternalCalledInformation);
            // The call-type and subscriber call-costing-type keys stay empty when the costed
            // record has none.
            if (costRecord != null)
            {
                if (costRecord.CallType != null)
                {
                    this.CallCostingType = costRecord.CallType.PKey;
                }
                if (costRecord.SubscriberCallCostingType != null)
                {
                    this.SubscriberCallCostingType = costRecord.SubscriberCallCostingType.PKey;
                }
                this.SubscriberCallRate = costRecord.SubscriberCallRatePKey;
                this.CarrierCallRate = costRecord.CarrierCallRatePKey;
                this.Location = StatStreamHelper.DetermineLocation(costRecord.Record, getInternalCalledInformation);
            }
            // Caller identification is taken from the costed record only when the parser has a
            // call id.
            if (!string.IsNullOrEmpty(record.Parser.CallID))
            {
                this.CallerID = costRecord.GetCallerIdentification();
            }
            // For answered calls whose ANI is flagged as hidden in reports, a fixed mask replaces
            // the caller id. This runs after the lookup above, so the mask wins.
            if ((record.IsAnsweredACDCall || record.IsAnsweredNonACDCall) && StatStreamHelper.IsHideInReportNumber(this.ANIID, record))
            {
                this.CallerID = "XXXXXXXXXXXXXXXXXXXXXXXXXXX";
            }
            // An internal call with no dialed digits uses the called extension id for both dialed
            // and routing digits.
            if ((record.IsInternalCall && string.IsNullOrEmpty(this.DigitsDialed)) && (record.CalledExtn != null))
            {
                this.RoutingDigits = this.DigitsDialed = record.CalledExtn.ID;
            }
        }

        /// <summary>
        /// Resets the traced values to neutral defaults. Keys become empty Guids, ids and strings
        /// null, counts and money zero, times MinValue, and enums their Unknown or none values;
        /// dayOfWeek defaults to Sunday and tollFraudType to NoTollFraud.
        /// </summary>
        private void Init()
        {
            this.agentPkey = Guid.Empty;
            this.agentID = null;
            this.extensionPkey = Guid.Empty;
            this.extensionID = null;
            this.employeePkey = Guid.Empty;
            this.employeeID = null;
            this.trunkPkey = Guid.Empty;
            this.trunkID = null;
            this.queuePkey = Guid.Empty;
            this.queueID = null;
            this.answeringAgentGroupPkey = Guid.Empty;
            this.answeringAgentGroupID = null;
            this.dnisPkey = Guid.Empty;
            this.dnisID = null;
            this.accountCodePkey = Guid.Empty;
            this.accountCodeID = null;
            this.aniPkey = Guid.Empty;
            this.aniID = null;
            this.subscriberPkey = Guid.Empty;
            this.subscriberID = null;
            this.subscriberCost = System.Data.SqlTypes.SqlMoney.Zero;
            this.subscriberPlan = Guid.Empty;
            this.phoneNumberPkey = Guid.Empty;
            this.phoneNumberID = null;
            this.mediaPkey = Guid.Empty;
            this.intervalTime = DateTime.MinValue;
            this.duration = 0;
            this.timeToAnswer = 0;
            this.digitsDialed = null;
            this.routingDigits = null;
            this.callID = null;
            this.callIDSeq = '\0';
            this.associatedCallID = null;
            this.transferConf = TransConfFlag.Unknown;
            this.callType = SMDRCallTypes.Unknown.GetHashCode();
            this.callCostingTypeOld = Guid.Empty;
            this.numberOfCostUnits = System.Data.SqlTypes.SqlMoney.Zero;
            this.carrierPkey = Guid.Empty;
            this.tollFraudType = CostingTollFraudType.NoTollFraud;
            this.dayOfWeek = DayOfWeek.Sunday;
            this.interval = 0;
            this.callStartTime = DateTime.MinValue;
            this.thirdPartyID = null;
            this.thirdPartyPkey = Guid.Empty;
            this.thirdPartyDeviceType = DeviceTypes.DT_NONE;
            this.callCostingType = Guid.Empty;
            this.callDirection = CallDirection.Unknown;
            this.pegCount = false;
            this.subscriberCallCostingType = Guid.Empty;
            this.subscriberCallRate = Guid.Empty;
            this.carrierCallRate = Guid.Empty;
            this.callerID = null;
            this.location = null;
        }

        /// <summary>
        /// Copies the key and id of each non-null device into the extension, agent and employee
        /// fields. A null argument leaves that device's fields untouched, so callers can update one
        /// device at a time.
        /// </summary>
        private void PopulateCAInfoForCallingDevices(Extn callingExtension, Agent callingAgent, Employee callingEmployee)
        {
            if (callingExtension != null)
            {
                this.ExtensionPkey = callingExtension.PKey;
                this.ExtensionID = callingExtension.ID;
            }
            if (callingAgent != null)
            {
                this.AgentPkey = callingAgent.PKey;
                this.AgentID = callingAgent.ID;
            }
            if (callingEmployee != null)
            {
                this.EmployeePkey = callingEmployee.PKey;
                this.EmployeeID = callingEmployee.ID;
            }
        }

        public string AccountCodeID
        {
            get
            {
                return this.accountCodeID;
            }
            set
            {
                this.accountCodeID = value;
            }
        }

        public Guid AccountCodePkey
        {
            get
            {
                return this.accountCodePkey;
            }
            set
            {
                this.accountCodePkey = value;
            }
        }

        public string AgentID
        {
            get
            {
                return this.agentID;
            }
            set
            {
                this.agentID = value;
            }
        }

        public Guid AgentPkey
        {
            get
            {
                return this.agentPkey;
            }
            set
            {
                this.agentPkey = value;
            }
        }

        public string ANIID
        {
            get
            {
                return this.aniID;
            }
            set
            {
                this.aniID = value;
            }
        }

        public Guid ANIPkey
        {
            get
            {
                return this.aniPkey;
            }
            set
            {
                this.aniPkey = value;
            }
        }

        public string AnsweringAgentGroupID
        {
            get
            {
                return this.answeringAgentGroupID;
            }
            set
            {
                this.answeringAgentGroupID = value;
            }
        }

        public Guid AnsweringAgentGroupPkey
        {
            get
            {
                return this.answeringAgentGroupPkey;
            }
            set
            {
                this.answeringAgentGroupPkey = value;
            }
        }

        public string AssociatedCallID
        {
            get
            {
                return this.associatedCallID;
            }
            set
            {
                this.associatedCallID = value;
            }
        }

        /// <summary>
        /// Computed by StatStreamHelper.CalcCallDirection, which also receives the called-side
        /// flag.
        /// </summary>
        public CallDirection CallDir
        {
            get
            {
                return this.callDirection;
            }
            set
            {
                this.callDirection = value;
            }
        }

        /// <summary>
        /// An int, not an enum; see the field for where each value comes from.
        /// </summary>
        public int CallType
        {
            get
            {
                return this.callType;
            }
            set
            {
                this.callType = value;
            }
        }

        /// <summary>
        /// Either the costed record's caller identification or the fixed mask for hidden numbers;
        /// null when the parser has no call id.
        /// </summary>
        public string CallerID
        {
            get
            {
                return this.callerID;
            }
            set
            {
                this.callerID = value;
            }
        }

        public string CallID
        {
            get
            {
                return this.callID;
            }
            set
            {
                this.callID = value;
            }
        }

        public char CallIDSeq
        {
            get
            {
                return this.callIDSeq;
            }
            set
            {
                this.callIDSeq = value;
            }
        }

        public Guid CallCostingType
        {
            get
            {
                return this.callCostingType;
            }
            set
            {
                this.callCostingType = value;
            }
        }

        public DateTime CallStartTime
        {
            get
            {
                return this.callStartTime;
            }
            set
            {
                this.callStartTime = value;
            }
        }

        public Guid CarrierCallRate
        {
            get
            {
                return this.carrierCallRate;
            }
            set
            {
                this.carrierCallRate = value;
            }
        }

        public Guid CarrierPkey
        {
            get
            {
                return this.carrierPkey;
            }
            set
            {
                this.carrierPkey = value;
            }
        }

        public Guid SubscriberCallCostingType
        {
            get
            {
                return this.subscriberCallCostingType;
            }
            set
            {
                this.subscriberCallCostingType = value;
            }
        }

        public Guid SubscriberCallRate
        {
            get
            {
                return this.subscriberCallRate;
            }
            set
            {
                this.subscriberCallRate = value;
            }
        }

        public string DigitsDialed
        {
            get
            {
                return this.digitsDialed;
            }
            set
            {
                this.digitsDialed = value;
            }
        }

        public DayOfWeek DayOfWeekID
        {
            get
            {
                return this.dayOfWeek;
            }
            set
            {
                this.dayOfWeek = value;
            }
        }

        public string DNISID
        {
            get
            {
                return this.dnisID;
            }
            set
            {
                this.dnisID = value;
            }
        }

        public Guid DNISPkey
        {
            get
            {
                return this.dnisPkey;
            }
            set
            {
                this.dnisPkey = value;
            }
        }

        /// <summary>
        /// Set from StatStreamHelper.RoundCallDurationUpToWholeMinutes applied to the parser's
        /// total call seconds.
        /// </summary>
        public int Duration
        {
            get
            {
                return this.duration;
            }
            set
            {
                this.duration = value;
            }
        }

        public string EmployeeID
        {
            get
            {
                return this.employeeID;
            }
            set
            {
                this.employeeID = value;
            }
        }

        public Guid EmployeePkey
        {
            get
            {
                return this.employeePkey;
            }
            set
            {
                this.employeePkey = value;
            }
        }

        public string ExtensionID
        {
            get
            {
                return this.extensionID;
            }
            set
            {
                this.extensionID = value;
            }
        }

        public Guid ExtensionPkey
        {
            get
            {
                return this.extensionPkey;
            }
            set
            {
                this.extensionPkey = value;
            }
        }

        /// <summary>
        /// Ranges from 0 to 95. IntervalTime holds the start time of the same slot.
        /// </summary>
        public int Interval
        {
            get
            {
                return this.interval;
            }
            set
            {
                this.interval = value;
            }
        }

        public DateTime IntervalTime
        {
            get
            {
                return this.intervalTime;
            }
            set
            {
                this.intervalTime = value;
            }
        }

        /// <summary>
        /// Set only through StatStreamHelper.DetermineLocation, using the same called-side flag as
        /// the direction.
        /// </summary>
        public string Location
        {
            get
            {
                return this.location;
            }
            set
            {
                this.location = value;
            }
        }

        public Guid MediaPkey
        {
            get
            {
                return this.mediaPkey;
            }
            set
            {
                this.mediaPkey = value;
            }
        }

        public System.Data.SqlTypes.SqlMoney NumberOfCostUnits
        {
            get
            {
                return this.numberOfCostUnits;
            }
            set
            {
                this.numberOfCostUnits = value;
            }
        }

        /// <summary>
        /// Defaults to false. Inbound records use the rules for called-side pegging, and outbound
        /// or internal records copy CallingPegCount.
        /// </summary>
        public bool PegCount
        {
            get
            {
                return this.pegCount;
            }
            set
            {
                this.pegCount = value;
            }
        }

        public string PhoneNumberID
        {
            get
            {
                return this.phoneNumberID;
            }
            set
            {
                this.phoneNumberID = value;
            }
        }

        public Guid PhoneNumberPkey
        {
            get
            {
                return this.phoneNumberPkey;
            }
            set
            {
                this.phoneNumberPkey = value;
            }
        }

        public string QueueID
        {
            get
            {
                return this.queueID;
            }
            set
            {
                this.queueID = value;
            }
        }

        public Guid QueuePkey
        {
            get
            {
                return this.queuePkey;
            }
            set
            {
                this.queuePkey = value;
            }
        }

        /// <summary>
        /// Outbound pulsed digits from the record, or the called extension id for internal calls
        /// with no dialed digits.
        /// </summary>
        public string RoutingDigits
        {
            get
            {
                return this.routingDigits;
            }
            set
            {
                this.routingDigits = value;
            }
        }

        public CostingTollFraudType TollFraudType
        {
            get
            {
                return this.tollFraudType;
            }
            set
            {
                this.tollFraudType = value;
            }
        }

        /// <summary>
        /// Stays zero unless an employee or subscriber was found. It holds the called cost for
        /// inbound records and the calling cost for outbound or internal records.
        /// </summary>
        public System.Data.SqlTypes.SqlMoney SubscriberCost
        {
            get
            {
                return this.subscriberCost;
            }
            set
            {
                this.subscriberCost = value;
            }
        }

        public Guid SubscriberPkey
        {
            get
            {
                return this.subscriberPkey;
            }
            set
            {
                this.subscriberPkey = value;
            }
        }

        /// <summary>
        /// When both are found, the subscriber's plan key overrides the employee's.
        /// </summary>
        public Guid SubscriberPlan
        {
            get
            {
                return this.subscriberPlan;
            }
            set
            {
                this.subscriberPlan = value;
            }
        }

        public string SubscriberID
        {
            get
            {
                return this.subscriberID;
            }
            set
            {
                this.subscriberID = value;
            }
        }

        public string ThirdPartyID
        {
            get
            {
                return this.thirdPartyID;
            }
            set
            {
                this.thirdPartyID = value;
            }
        }

        public Guid ThirdPartyPkey
        {
            get
            {
                return this.thirdPartyPkey;
            }
            set
            {
                this.thirdPartyPkey = value;
            }
        }

        /// <summary>
        /// DT_NONE when no third party exists or it was not resolved to a device.
        /// </summary>
        public DeviceTypes ThridPartyDeviceType
        {
            get
            {
                return this.thirdPartyDeviceType;
            }
            set
            {
                this.thirdPartyDeviceType = value;
            }
        }

        public int TimeToAnswer
        {
            get
            {
                return this.timeToAnswer;
            }
            set
            {
                this.timeToAnswer = value;
            }
        }

        public TransConfFlag TransferConf
        {
            get
            {
                return this.transferConf;
            }
            set
            {
                this.transferConf = value;
            }
        }

        public string TrunkID
        {
            get
            {
                return this.trunkID;
            }
            set
            {
                this.trunkID = value;
            }
        }

        public Guid TrunkPkey
        {
            get
            {
                return this.trunkPkey;
            }
            set
            {
                this.trunkPkey = value;
            }
        }
    }
}
