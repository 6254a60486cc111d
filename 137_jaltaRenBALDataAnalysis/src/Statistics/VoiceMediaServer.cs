/*
 * Turns the ACD, SMDR and MiTAI call-control records of one voice node into statistics by
 * crediting them to agents, extensions, queues, queue groups, trunks and employees. CreditDevice
 * routes each record to CreditACD or CreditSMDR. CreditACD sends VWM records to the CreditVWM
 * overloads, advances the node's ACD clock, detects a new statistics day and passes MiTAI events
 * to ProcessMitaiEvent, which then refreshes caller-ID and call-accounting monitor values on the
 * live extension, agent and employee objects. CreditSMDR tracks the SMDR clock and can park an
 * agent's intra-switch outbound call until it is matched against that agent's trunk transfers,
 * keeping that state in the device manager's per-agent pairs. Record counters and audit timestamps
 * shared by these paths drive periodic audits and are cleared by ResetStats. The constructor
 * subscribes to a static replay event, so UnregisterAllRecordsReceivedGlobalEvent must run if the
 * instance is dropped before that event fires.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using Elderix.DraleLio.Reporting;
using jaltaRen.Messaging;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;
using jaltaRen.BAL.DataAnalysis.CallAccounting;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Replay;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces.CallControl.CallControlEvents.Formatters;
using jaltaRen.CallControl.Events;
using jaltaRen.CallControl.Events.Formatters;
using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.BusinessObjects;
using EventType = jaltaRen.CallControl.Events.EventType;
using GatewayEventType = Elderix.PlatformGateway.Messaging.EventType;
using jaltaRen.BAL.DataAnalysis.Properties;
using Trunk = jaltaRen.BAL.DataAnalysis.Devices.Trunk;
using Employee = jaltaRen.BAL.DataAnalysis.Devices.Employee;


namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    public class VoiceMediaServer : MediaServer, IStatisticsMedia
    {
        /// <summary>
        /// Counts ACD and SMDR records seen since the last audit reset. CreditACD and CreditSMDR
        /// increment it, and it goes back to zero when AuditAfterSoManyRecords reaches 1000, on an
        /// ACD day change, and in ResetStats.
        /// </summary>
        protected int m_RecordsProcessedSinceLastAudit;
        /// <summary>
        /// Index of the 15-minute slot of ACDTime in which the last full audit ran, computed as
        /// seconds since midnight divided by 900, so it stays between 0 and 95.
        /// </summary>
        protected int m_LastAuditedInterval;
        /// <summary>
        /// ACDTime at which the lighter queue, queue-group and extension audit last ran. It starts
        /// at MinValue, so the first qualifying audit check always runs it.
        /// </summary>
        protected DateTime m_LastQueueAuditTime;
        /// <summary>
        /// Last ACD record handed to CreditACD, kept even when that record is later skipped. The
        /// next call reads its time to know which day the previous record belonged to.
        /// </summary>
        protected IACDRecord m_CurrentACDRecord;
        /// <summary>
        /// ACDTime at which RaiseSMDRTimeRollbackForMediaAlarm last posted its alarm; stays
        /// MinValue until the alarm is posted.
        /// </summary>
        protected DateTime m_LastSMDRRollbackAlarmRaised;
        /// <summary>
        /// ACDTime at which CheckSysIdAgainstConfig last posted a SysID mismatch alarm; stays
        /// MinValue until a mismatch is seen.
        /// </summary>
        protected DateTime m_LastSysIDConfigAlarmRaised;
        /// <summary>
        /// Filled by LoadPhoneRegionalSettings during Load and read when the outbound dialing
        /// prefix is stripped from caller numbers; null before Load has run.
        /// </summary>
        protected TelephoneRegionalSettings m_PhoneRegionalSettings;
        /// <summary>
        /// Keys requested from the conversation tracker when caller info is looked up;
        /// GetCallTrackingInfo reads the returned dictionary with these same four keys.
        /// </summary>
        protected string[] m_mitaiCallerInfoKeys = { "PFCALLERNAME", "PFANI", "PFDNIS", "PFVERIFIEDCOLLECTEDDIGITS" };
        /// <summary>
        /// ACDTime of the last adherence engine pulse, used by PulseTime to pulse the engine at
        /// most once per 5 seconds of ACD time.
        /// </summary>
        protected DateTime m_lastAdherenceEnginePulseDT = DateTime.MinValue;
        /// <summary>
        /// True only while ForceACDDateChanged is running ACDDateChanged, so devices reading
        /// ForceACDDateChange during that call see the forced change.
        /// </summary>
        private bool m_ForceACDDateChange = false;
        /// <summary>
        /// Set by LoadPresenceSupported from the node type and, for ICP nodes, from the configured
        /// PBX version.
        /// </summary>
        private bool m_PresenceSupported;
        /// <summary>
        /// Read from the node's MiTAI attribute row in the constructor; stays false when that row
        /// is not found exactly once.
        /// </summary>
        private bool m_UsesHotDeskingAgents;
        /// <summary>
        /// Raised by RaiseEventOnLoginFailureDueToLicenses for agent logins, with a flag telling
        /// whether the login was refused for lack of licences.
        /// </summary>
        public event ACDLicenseLoginAlarmEventHandler ACDLicenseLoginAlarm;
        
        public DateTime LastSMDRRollbackAlarmRaised
        {
            get { return m_LastSMDRRollbackAlarmRaised; }
        }

        public DateTime LastSysIDConfigAlarmRaised
        {
            get { return m_LastSysIDConfigAlarmRaised; }
        }

        public IACDRecord CurrentACDRecord
        {
            get { return m_CurrentACDRecord; }
        }

        public int RecordsProcessedSinceLastAudit
        {
            get { return m_RecordsProcessedSinceLastAudit; }
            set { m_RecordsProcessedSinceLastAudit = value; }
        }

        public TelephoneRegionalSettings PhoneRegionalSettings
        {
            get { return m_PhoneRegionalSettings; }
        }

        /// <summary>
        /// The relative ACD stream time used as the current time when no call tracking is available.
        /// </summary>
        public DateTime RelativeACDTime
        {
            get { return this.m_relativeACDTime; }
            set { this.m_relativeACDTime = value; }
        }

        /// <summary>
        /// This property indicates if we are forcing ACD Date changes independently of the day end mark
        /// </summary>
        public bool ForceACDDateChange
        {
            get { return m_ForceACDDateChange; }
        }

        /// <summary>
        /// Returns whether or not this media supports presence events
        /// </summary>
        public override bool SupportsPresence
        {
            get { return m_PresenceSupported; }
        }

        /// <summary>
        /// Tracks whether MiTAI comms to the controller are up. It starts true and only
        /// SetCommsControllerState changes it, which also copies the value to every statistics
        /// queue's in-service flag.
        /// </summary>
        private bool m_MitaiCommsControllerUp = true;
        /// <summary>
        /// Silent monitor feature access code from the node configuration row; stays empty when the
        /// row is missing or its column is null.
        /// </summary>
        private string m_SilentMonitorFeatureAccessCode = string.Empty;
        public string SilentMonitorFeatureAccessCode 
        { 
            get { return m_SilentMonitorFeatureAccessCode; }
        }

        public bool UsesHotDeskingAgents 
        {
            get { return m_UsesHotDeskingAgents; }
        }

        /// <summary>
        /// Clears the audit counters and alarm timestamps, then registers on the static replay
        /// completion event. That registration keeps this instance reachable from the static event
        /// until it is removed. The silent monitor code and hot-desking flag are read here, before
        /// Load runs.
        /// </summary>
        public VoiceMediaServer(Guid pKey, string iD, string name, StatisticMgr deviceMgr) : base(pKey, iD, name, deviceMgr) 
        {
            m_RecordsProcessedSinceLastAudit = 0;
            m_LastAuditedInterval = 0;
            m_LastQueueAuditTime = DateTime.MinValue;
            m_LastSMDRRollbackAlarmRaised = DateTime.MinValue;
            m_LastSysIDConfigAlarmRaised = DateTime.MinValue;
            // Static event, so every VoiceMediaServer built adds its own handler; the handler
            // removes itself after it runs once.
            jaltaRen.BAL.DataAnalysis.Replay.Replay.AllRecordsReceivedGlobal += new jaltaRen.BAL.DataAnalysis.Replay.Replay.AllRecordsReceivedDelegate(Replay_AllRecordsReceivedGlobal);
            LoadSilentMonitorFAC();
            LoadUsesHotDeskingAgentsValue();
        }

        /// <summary>
        /// Runs when a replay has delivered all its records. Outbound SMDR records still parked for
        /// trunk-transfer matching can no longer be paired, so those belonging to this media server
        /// are credited as they are and their pair is emptied.
        /// </summary>
        void Replay_AllRecordsReceivedGlobal(jaltaRen.BAL.DataAnalysis.Replay.Replay instance)
        {
            StatisticMgr mgr = DeviceManager;

            if (mgr != null)
            {
                // The per-agent pairs are shared across media servers in the device manager, so
                // each entry is checked for ownership before it is touched.
                foreach (KeyValuePair<string, DeviceMgr.AgentsLastTXAndIntraSwitchOutboundCallsPair> pair in mgr.AgentsLastTXAndIntraSwitchOutboundCalls)
                {
                    // Only a parked record whose SysID maps to this media server is flushed here;
                    // parked records of other media servers are left for their own handlers.
                    if (pair.Value.OBRecord != null && mgr.MediaBySysId[pair.Value.OBRecord.Parser.SysID] == this)
                    {
                        creditDevices(pair.Value.OBRecord);
                        pair.Value.OBRecord = null;
                        // The transfer list is cleared together with the parked record, so a later
                        // replay starts the agent with no pending transfers.
                        pair.Value.TXRecords.Clear();
                    }
                }
            }

            // Removing the handler here makes the flush run once per instance, for the first
            // replay that completes after construction.
            UnregisterAllRecordsReceivedGlobalEvent();
        }

        /// <summary>
        /// This is required because, if a replay is deleted we need to remove the EventHandler
        /// that was registered on this object in the constructor.
        /// </summary>
        public void UnregisterAllRecordsReceivedGlobalEvent()
        {
            // A new delegate built from the same method and the same target compares equal to the
            // one added in the constructor, so this removes that registration.
            jaltaRen.BAL.DataAnalysis.Replay.Replay.AllRecordsReceivedGlobal -= new jaltaRen.BAL.DataAnalysis.Replay.Replay.AllRecordsReceivedDelegate(Replay_AllRecordsReceivedGlobal);
        }

        /// <summary>
        /// Credits ACD records through CreditACD and SMDR records through CreditSMDR unless the
        /// rebuilding-MCC-state mode is on, in which case nothing is credited and a warning is
        /// logged. The conversation tracker is then asked to finish calls, and the method always
        /// returns true.
        /// </summary>
        public override bool CreditDevice(IRecord record)
        {
            if (!GlobalStats.StatisticGlobal.Settings.RebuildingMccStateMode)
            {
                // A record that is neither ACD nor SMDR is not credited here but still reaches the
                // call-finishing step below.
                if (RecordHelper.IsACD(record))
                    CreditACD(record as IACDRecord);
                else if (RecordHelper.IsSMDR(record))
                    CreditSMDR(record);
            }
            else
            {
                if (Logger.ShouldLog(Level.Warning))
                    Logger.Log(Level.Warning, "Tried to credit record on media server {0} while in \"RebuildingMccStateMode\". This could hinder performance.", ID);
            }

            bool conversationEventProcessed = false;

            // Only SX2K ACD records whose media is a VWM node count as conversation events; every
            // other record, including SMDR, triggers ProcessCallsToFinish when call tracking
            // exists.
            if (record is SX2KACDRecord)
            {
                SX2KACDRecord sx2kacdRecord = record as SX2KACDRecord;
                conversationEventProcessed = sx2kacdRecord.Media != null && MediaTypeHelper.IsVWMMedia(sx2kacdRecord.Media.NodeType);
            }

            //conversation events don't need notification of record processing.  Only here for backwards compatibility for non conversation based records.
            if (StatisticManager.CallTracking != null && conversationEventProcessed == false)
                StatisticManager.CallTracking.ProcessCallsToFinish(false);

            return true;
        }

        /// <summary>
        /// Only application-session gateway events affect this media server. Start and stop
        /// requests ask to join the conversation and return true with leaveConv left as the caller
        /// passed it. Session ended, session started and resilient device in service ask to leave.
        /// Every other type returns false with both flags cleared.
        /// </summary>
        public override bool EventAffectsMe(ConvEvent cEvent, ref bool joinConv, ref bool leaveConv)
        {
            joinConv = false;

            switch (cEvent.EventType)
            {
                case GatewayEventType.ApplicationSessionEnded:
                case GatewayEventType.ApplicationSessionStarted:
                case GatewayEventType.ResilientDeviceInService:
                    leaveConv = true;
                    return true;

                case GatewayEventType.ApplicationSessionStartRequested:
                case GatewayEventType.ApplicationSessionStopRequested:
                    joinConv = true;
                    return true;

                default:
                    leaveConv = false;
                    return false;
            }
        }

        /// <summary>
        /// Kills the tracked conversation for an ApplicationSessionEnded event whose GlobalCallId
        /// does not parse as an integer. For example, a GlobalCallId of 4711 parses and is ignored,
        /// while a non-numeric value ends the conversation. All other events are ignored.
        /// </summary>
        public override void CreditConvEvent(ConvEvent cEvent)
        {
            int id;
            if (cEvent.EventType == GatewayEventType.ApplicationSessionEnded && !int.TryParse(cEvent.GlobalCallId, out id))
            {
                //Kill Application Sessions transaction
                StatisticManager.CallTracking.KillConversation(cEvent);
                return;
            }
        }

        /// <summary>
        /// Propagates a new ACD day to this server's agents first, then to every queue group in the
        /// device manager (each told which media changed), then to queues, agent groups and
        /// extensions.
        /// </summary>
        public override void ACDDateChanged()
        {
            ACDDateChanged(Agents);
            foreach (jaltaRen.BAL.DataAnalysis.Devices.QueueGrp qgrp in DeviceManager.QueueGrps.Values)
            {
                qgrp.ACDDateChanged(this);
            }

            ACDDateChanged(Queues);
            ACDDateChanged(AgentGroups);
            ACDDateChanged(Extns);
        }

        /// <summary>
        /// Runs a day change outside the normal day-end detection. The flag is set only for the
        /// duration of ACDDateChanged, so devices can tell a forced change from a detected one.
        /// After that, in 24-hour mode when not replaying live, extensions and agents that are in
        /// make-busy or do-not-disturb have their statistics reset.
        /// </summary>
        public void ForceACDDateChanged()
        {
            m_ForceACDDateChange = true;
            ACDDateChanged();
            m_ForceACDDateChange = false;
            if (Is24HourEnabled && Global.IsRunningInLiveRealtimeMode == false)
            {
                StatisticMgr m = new StatisticMgr();
                // The Where and ToDictionary calls build a new dictionary holding only the MKB or
                // DND devices under their original keys, and ResetStats is applied to that subset.
                m.ResetStats(Extns.Where(x => (x.Value.IsMKB == true || x.Value.IsDND == true)).ToDictionary(x => x.Key, x => x.Value));
                m.ResetStats(Agents.Where(x => (x.Value.IsMKB == true || x.Value.IsDND == true)).ToDictionary(x => x.Key, x => x.Value));
            }
        }

       

        /// <summary>
        /// Advances the ACD clock between records, but only after a record has set it, since
        /// ACDTime stays MinValue after ResetStats. For example, with a last pulse at 09:59:58 and
        /// ACDTime moving to 10:00:03, the 5-second mark is reached, so the adherence engine is
        /// pulsed and the pulse time moves to 10:00:03.
        /// </summary>
        public override void PulseTime(double seconds)
        {
            if (ACDTime != DateTime.MinValue)
            {
               ACDTime = ACDTime.AddSeconds(seconds);

                StatisticMgr mgr = StatisticManager;
                // CompareTo returns zero or more when ACDTime is at or past last pulse plus 5
                // seconds; with the initial MinValue the first advanced time always pulses.
                if (ACDTime.CompareTo(m_lastAdherenceEnginePulseDT.AddSeconds(5)) >= 0)
                {
                    m_lastAdherenceEnginePulseDT = ACDTime;

                    mgr.PulseAdherenceEngine(PKey, ACDTime);
                }
            }

            // Offboard media can have their audit checks triggered by time pulses as well as by
            // credited records, since their record flow alone may not reach the thresholds.
            if (MediaTypeHelper.IsOffboardMedia(NodeType))
                AuditAfterSoManyRecords();

            base.PulseTime(seconds);
        }

        /// <summary>
        /// Acts only when the requested state differs from the stored one, so repeated failure or
        /// restore events do not log again or rewrite queue flags. On a change it logs the device
        /// and event that caused it and sets every statistics queue in or out of service to match.
        /// </summary>
        public void SetCommsControllerState(bool state, string device, string evt)
        {
            if (m_MitaiCommsControllerUp != state)
            {
                m_MitaiCommsControllerUp = state;
                if (m_MitaiCommsControllerUp)
                {
                    if (Logger.ShouldLog(Level.Informational))
                        Logger.Log(Level.Informational, "Node [{0}-{1}], Device[{2}] received an {3} event. ControllerComms seems to be restored. Setting all queues to InService ...", this.ID, this.Name, device, evt);
                }
                else
                {
                    if (Logger.ShouldLog(Level.Warning))
                        Logger.Log(Level.Warning, "Node [{0}-{1}], Device[{2}] received an {3} event with cause [ControllerCommsFailed]. Setting all queues to OutOfService ...", this.ID, this.Name, device, evt);
                }

                // OfType skips queue entries that are not StatisticsQueue instances, leaving their
                // service state untouched.
                foreach (StatisticsQueue q in this.Queues.Values.OfType<StatisticsQueue>())
                {
                    q.QueueNow.InService = m_MitaiCommsControllerUp;
                }
            }
        }

        public bool MitaiCommsControllerUp
        {
            get { return m_MitaiCommsControllerUp; }
        }

        /// <summary>
        /// The result of base.Load is returned, but the node-specific loads below run even when
        /// that result is false.
        /// </summary>
        public override bool Load()
        {
            bool result = base.Load();

            // Presence support reads m_NodeType, so it is loaded after the base class has loaded
            // the node.
            LoadPresenceSupported();
            LoadPhoneRegionalSettings();

            // Life-cycle reporting needs the statistic manager and its enterprise; if either is
            // null the flag keeps its previous value.
            LoadCallTrackingProperty();
            // Read again here so a configuration change made after construction is picked up when
            // the server is reloaded.
            LoadSilentMonitorFAC();

            return result;
        }
        
        /// <summary>
        /// Puts both clocks back to MinValue so the next record sets them afresh; until then
        /// PulseTime does not move ACDTime and the audit counters and timers start again from zero.
        /// </summary>
        public override void ResetStats()
        {
            ACDTime = DateTime.MinValue;
            SMDRTime = DateTime.MinValue;

            m_RecordsProcessedSinceLastAudit = 0;
            m_LastAuditedInterval = 0;
            m_LastQueueAuditTime = DateTime.MinValue;
            m_lastAdherenceEnginePulseDT = DateTime.MinValue;
        }


        /// <summary>
        /// Copies the node's silent monitor code when the node row exists and the column is not
        /// null. Any exception is logged and swallowed, leaving the previous value in place.
        /// </summary>
        private void LoadSilentMonitorFAC()
        {
            try
            {
                DSYourSite.tblEnterpriseConfig_NodeRow nodeRow = Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(PKey);
                if (nodeRow != null && !nodeRow.IsSilentMonitorNull())
                {
                    m_SilentMonitorFeatureAccessCode = nodeRow.SilentMonitor;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Reads the hot-desking flag from the MiTAI attribute table. The value is changed only
        /// when exactly one row matches this node's key; no row or several rows leave it as it was.
        /// </summary>
        private void LoadUsesHotDeskingAgentsValue()
        {
            DataRow[] rows = Global.YoursiteDS.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Select(String.Format("FKNode='{0}'", this.PKey));
            if (rows.Length == 1)
            {
                DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow row = rows[0] as DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow;
                if (row != null)
                {
                    m_UsesHotDeskingAgents = row.HasACDHotDesking;
                }
            }
        }

        /// <summary>
        /// This gets the event that corresponds, in link details, to this call established event (if there is one)
        /// </summary>
        /// <param name="evt">The call established that we are looking for</param>
        /// <param name="eventType">The type of event we are looking at</param>
        /// <returns>Call established related event</returns>
        private BaseEvent GetCallEstablishedCorrespondingEvent(CallEstablishedEvent evt, EventType eventType)
        {
            // Without a statistic manager or call tracking there is no linked call to search, so
            // no corresponding event can be found.
            if (this.StatisticManager == null || this.StatisticManager.CallTracking == null)
                return null;

            BaseEvent baseEvt;
            ConversationTracker convtracker = this.StatisticManager.CallTracking;
            if (convtracker == null)
                return null;

            LinkedCall call = null;
            // The linked call is found by the first call ID of the global call ID when one is
            // present, otherwise by the local call ID; a call that is not a LinkedCall is treated
            // as not found.
            if (evt.GlobalCallId != null)
            {
                call = convtracker.GetCallInfo(evt.GlobalCallId.GetFirstCallID()) as LinkedCall;
            }
            else if (evt.CallID != null)
            {
                call = convtracker.GetCallInfo(evt.CallID.ID) as LinkedCall;
            }

            if (call == null)
                return null;

            int index;
            switch (eventType)
            {
                case EventType.CallDeliveredEvent:
                    // Picks the latest delivered event on the same DN whose called device is the
                    // device the established event connected to.
                    index = call.CallDeliveredEvents.FindLastIndex(item => (item.DN == evt.DN) && (item.CalledDevice.Dn == evt.ConnectedDevice.Dn));
                    baseEvt = (index > -1) ? call.CallDeliveredEvents[index] as BaseEvent : null;
                    break;
                case EventType.CallReceivedEvent:
                    // Picks the latest received event on the same DN whose calling device is the
                    // connected device of the established event.
                    index = call.CallReceivedEvents.FindLastIndex(item => (item.DN == evt.DN) && (item.CallingDevice.Dn == evt.ConnectedDevice.Dn));
                    baseEvt = (index > -1) ? call.CallReceivedEvents[index] as BaseEvent : null;
                    break;
                default:
                    // For other event types, picks the latest call event of that type on the same
                    // DN, reading the base event wrapped in each MiTAI event data entry.
                    index = call.Events.FindLastIndex(kvp => (kvp as MiTAICallEventData).BaseEvent.EventType == eventType && (kvp as MiTAICallEventData).BaseEvent.DN == evt.DN);
                    baseEvt = (index > -1) ? (call.Events[index] as MiTAICallEventData).BaseEvent : null;
                    break;
            }

            return baseEvt;
        }

        private bool CanCreditACD(IACDRecord ACDRecord)
        {
            bool result = true;

            if (ACDRecord != null)
            {
                IACDFunctionCode iACDParser = ACDRecord.Parser;
                if (iACDParser != null)
                {
                    if (iACDParser.IsAgentRingingEvent || iACDParser.IsAgentStopRingingEvent)
                        result = CalcRinging;

                    // The line filter runs only if the ringing check left the result true, and
                    // queue, MKB and date events are exempt because they are not tied to an agent
                    // line.
                    if (result && !(iACDParser.IsQueueEvent || iACDParser.IsAgentSetMKBEvent || iACDParser.IsDateEvent) && IgnoreSecondaryLineActivity)
                    {
                        result = (ACDRecord.Parser.Line == 0 || ACDRecord.Parser.Line == -1);

                        var iMiTAIParser = iACDParser as IMiTAIFunctionCode;
                        if (iMiTAIParser != null)
                        {
                            // MiTAI MKB and DND request records override the line rule, so these
                            // state changes are credited whatever line they arrive on.
                            if (iMiTAIParser.IsMiTAIAgentSetMKBReqEvent || iMiTAIParser.IsMiTAIAgentSetDNDReqEvent)
                                result = true;
                        }
                    }

                    // An idle record arriving while the agent's overriding state is a work timer
                    // is dropped when the global setting asks to ignore such idles, so the idle
                    // does not end the work time early.
                    if (result && iACDParser.IsAgentIdleEvent)
                    {
                        VoiceAgent agent = ACDRecord.Agent as VoiceAgent;
                        if (agent != null && AgentStateHelper.IsWorktimer(agent.GetOverridingState()))
                            result = !GlobalStats.StatisticGlobal.Settings.IgnoreIdleRecordIfWorkTimeEventInEffect;
                    }
                }
            }
            else result = false;

            return result;
        }


        /// <summary>
        /// Decides whether an SMDR record should be credited; null and informational records never
        /// are. An outbound call with a blank duration follows CreditNonAnsweredOutboundCalls. A
        /// call placed by the same party that is the valid called hot-desk user is skipped.
        /// </summary>
        internal bool CanCreditSMDR(ISMDRRecord SMDRRecord)
        {
            bool result = true;

            if (SMDRRecord != null)
            {
                // The branches are tested in order and the first match decides, so a
                // blank-duration outbound call is never checked against the hot-desk rule.
                if (SMDRRecord.IsInformationalRecord)
                    result = false;
                else if (SMDRRecord.IsOutboundCall && SMDRRecord.Parser.IsCallDurationBlank)
                    result = CreditNonAnsweredOutboundCalls;
                else if (SMDRRecord.Parser != null && SMDRRecord.Parser.IsCalledHotDeskUserValid && SMDRRecord.Parser.CallingParty == SMDRRecord.Parser.CalledHotDeskUser)
                {
                    result = false;
                }
            }
            else result = false;

            return result;
        }

        /// <summary>
        /// This function returns true if we should credit the SMDR record in the call life cycle.
        /// </summary>
        /// <param name="smdrRecord">The record we would like to credit in the life cycle</param>
        /// <returns>True / false whether or not to credit this calls / smdr record in the call life cycle</returns>
        internal bool ShouldCreditSMDRForConference(ISMDRRecord smdrRecord)
        {
            bool result = false;

            //Not a conference call
            //or process conference records is off in the registry.
            if ((!smdrRecord.IsConferencedCall || !GlobalStats.StatisticGlobal.Settings.ProcessConferenceRecordsInLifeCycle))
                result = true;

            return result;
        }


        /// <summary>
        /// Finds the extension by node ID and DN and copies the VWM phone state, call flow name,
        /// ANI, DTMF, redirection and DNIS to its live data. When no extension is found, only a
        /// warning is logged.
        /// </summary>
        void CreditVWM(VWMPhone request)
        {
            request.Extn = DeviceManager.GetExtn(request.NodeID.ToString(), request.DN);
           
            if (request.Extn != null)
            {
                request.Extn.ExtensionNow.ExecutingCallflowName = request.WorkFlowName;
                //Clear activity name so that any stale activity name info is not carried over when changing phone state
                request.Extn.ExtensionNow.ExecutingActivityName = string.Empty;
                request.Extn.ExtensionNow.HuntGroupDialable = request.HuntGroupDialable;
                request.Extn.ExtensionNow.PhoneDisplay = request.PhoneDisplay;
                // The phone state is stored as its enum name string.
                request.Extn.ExtensionNow.PhoneState = request.PhoneState.ToString();
                request.Extn.ExtensionNow.ANI = request.Ani;
                request.Extn.ExtensionNow.DTMF = request.Dtmf;
                request.Extn.ExtensionNow.Redirection = request.Redirection;
                request.Extn.ExtensionNow.DNIS = request.Dnis;
               }
            else
            {
                if (Logger.ShouldLog(Level.Warning))
                    Logger.Log(Level.Warning, String.Format("Unable to credit VWM Phone; failed to locate voice extension {0} on node {1}", request.DN, request.NodeID.ToString()));
            }
        }

        /// <summary>
        /// Forwards a VWM condition to the device statistics stream only when its activity and
        /// branch pair is listed as reportable in the configuration; otherwise it is logged at
        /// debug level and dropped.
        /// </summary>
        void CreditVWM(VWMCondition request)
        {
            //Create conditionBranch object used to lookup the report trace info.
            string conditionBranch = request.ConditionActivitySystemName + "." + request.BranchSystemName;

            if (DeviceManager.VWMReportableConditions.Contains(conditionBranch))
                StatisticManager.VoiceDeviceStatStream.UpdateVWMConditionReportingTrace(request);
            else
            {
                if (Logger.ShouldLog(Level.Debug))
                    Logger.Log(Level.Debug, string.Format("Unable to update VWM Condition Trace; due to the ConditionBranches relationships are not found in config. workflow \"{0}\"; condition \"{1}\"; branch \"{2}\"", request.WorkflowName, request.ConditionActivitySystemName, request.BranchSystemName));
            }
       }


        /// <summary>
        /// Resolves the callback queue by node ID and queue DN when a DN is given, otherwise by the
        /// queue reference key when that is not empty. The request is credited to the queue, or a
        /// warning is logged when no queue is found.
        /// </summary>
        void CreditVWM(VWMQueue request)
        {
            if (!string.IsNullOrEmpty(request.QueueDN))
                request.CallbackQueue = DeviceManager.GetQueue(request.NodeId.ToString(), request.QueueDN);
            else if (request.QueueRefId != Guid.Empty)
                request.CallbackQueue = DeviceManager.GetDeviceByPkey(request.QueueRefId) as jaltaRen.BAL.DataAnalysis.Devices.Queue;

            if (request.CallbackQueue != null)
            {
                request.CallbackQueue.CreditDevice(request);
            }
            else
            {
                if (Logger.ShouldLog(Level.Warning))
                    Logger.Log(Level.Warning, String.Format("Unable to credit VWM Queue; failed to locate voice queue {0} on node {1}", request.QueueDN, request.NodeId.ToString()));
            }
        }
       
        /// <summary>
        /// Fills the parent and child keys of a VWM port trace before sending it to the statistics
        /// stream. With neither hunt group nor device ID, the parent is the media server and the
        /// child is the endpoint key. A hunt group DN makes the hunt group the parent and the
        /// extension the child. A device ID alone pairs the media server with the extension.
        /// </summary>
        void CreditVWM(VWMPort request)
        {
            if (string.IsNullOrEmpty(request.HuntGroupDN) && string.IsNullOrEmpty(request.DeviceID))
            {
                request.Parent = this.DeviceManager.GetMedia(request.NodeId.ToString()).GetPKeySafe();
                request.Child = request.EndPointPkey;
            }
            else if (!string.IsNullOrEmpty(request.HuntGroupDN))
            {
                request.Parent = DeviceManager.GetHuntGroup(request.NodeId.ToString(), request.HuntGroupDN).GetPKeySafe();
                request.Child = DeviceManager.GetExtn(request.NodeId.ToString(), request.DeviceID).GetPKeySafe();
            }
            else
            {
                request.Parent = DeviceManager.GetMedia(request.NodeId.ToString()).GetPKeySafe();
                request.Child = DeviceManager.GetExtn(request.NodeId.ToString(), request.DeviceID).GetPKeySafe();
            }

            // The trace is always written, then the same request goes to life-cycle reporting only
            // when a call info manager exists and life-cycle reporting is on.
            StatisticManager.VoiceDeviceStatStream.UpdateVWMPortReportingTrace(request);

            //Credit VWM to life-cycle reporting
            StatisticMgr mgr = this.StatisticManager;
            if (mgr != null && mgr.CallInfoManager != null && mgr.CallInfoManager.IsLifeCycleReportingOn)
                mgr.CallInfoManager.CreditVWM(request);
        }
        
        /// <summary>
        /// Credits a VWM agent event only when both the agent and a callback queue can be resolved;
        /// otherwise it returns without crediting or logging. A null request is logged as an error.
        /// </summary>
        void CreditVWM(VWMAgent request)
        {
            if (request != null)
            {
                // The agent is looked up by reporting DN first; if none is found, the agent
                // associated with the extension at that DN is used.
                request.Agent = this.DeviceManager.GetAgentByReportingDN(request.NodeId.ToString(), request.AgentDN);

                if (request.Agent == null)
                {
                    VoiceExtn e = DeviceManager.GetExtn(request.NodeId.ToString(), request.AgentDN) as VoiceExtn;
                    if (e != null)
                        request.Agent = e.AssocAgent;
                }

                string mediaServerId = null;
                string queueId = null;
                Guid queueIdAsGuid;

                // A callback destination that parses as a GUID is a queue key; any other value is
                // taken as a queue ID on the request's device node. For example, a GUID string
                // resolves through the device's key, while 4001 is used directly as the queue ID.
                if (request.CallbackDestination != null && Guid.TryParse(request.CallbackDestination, out queueIdAsGuid))
                {
                    jaltaRen.BAL.DataAnalysis.Devices.Queue vq = DeviceManager.GetDeviceByPkey(queueIdAsGuid) as jaltaRen.BAL.DataAnalysis.Devices.Queue; 
                    if (vq != null)
                    {
                        queueId = vq.ID;
                        mediaServerId = vq.MediaServer.ID;
                    }
                }
                else if (request.CallbackDestination != null)
                {
                    queueId = request.CallbackDestination;
                    mediaServerId = request.DeviceNodeId.ToString();
                }

                // If we don't find the queue in the callback destination, attempt to find it using the DeviceRefId
                if (String.IsNullOrEmpty(queueId))
                {
                    jaltaRen.BAL.DataAnalysis.Devices.Queue fq = DeviceManager.GetDeviceByPkey(request.DeviceRefId) as jaltaRen.BAL.DataAnalysis.Devices.Queue; 
                    if (fq != null)
                    {
                        queueId = fq.ID;
                        mediaServerId = fq.MediaServer.ID;
                    }
                }

                if (mediaServerId != null && queueId != null)
                {
                    // The queue is resolved again by media server ID and queue ID, so a
                    // destination naming an unknown queue leaves CallbackQueue null and nothing is
                    // credited.
                    request.CallbackQueue = this.DeviceManager.GetQueue(mediaServerId, queueId);
                    if (request.Agent != null && request.CallbackQueue != null)
                    {
                        request.Agent.CreditVWM(request);
                        return;
                    }
                }
            }
            else
            {
                Logger.Log(Level.Error, "VoiceMediaServer.CreditVWM:: Agent - Request is NULL");
            }
        }
        
        /// <summary>
        /// Dispatches a VWM payload by its runtime type to the matching overload; a type that
        /// VWM.ToEnum does not map to one of the five known messages is logged as an error and not
        /// credited.
        /// </summary>
        public void CreditVWM(object vwmData)
        {
            switch (VWM.ToEnum(vwmData.GetType())) {
                case VWM.VWMMessages.VWMPort:
                    this.CreditVWM(vwmData as VWMPort);
                    break;
                case VWM.VWMMessages.VWMCondition:
                    this.CreditVWM(vwmData as VWMCondition);
                    break;
                case VWM.VWMMessages.VWMQueue:
                    this.CreditVWM(vwmData as VWMQueue);
                    break;
                case VWM.VWMMessages.VWMAgent:
                    this.CreditVWM(vwmData as VWMAgent);
                    break;
                case VWM.VWMMessages.VWMPhone:
                    this.CreditVWM(vwmData as VWMPhone);
                    break;
                default:
                    Logger.Log(Level.Error, "VoiceMediaServer.CreditVWM::Provided VWM record did not resolve to a known message type this indicates a software error and should be reported immediately to jaltaRen");
                    break;
            }
        }

        /// <summary>
        /// Main ACD path. It stores the record as current, counts it, diverts VWM data, updates the
        /// ACD clock and day, runs alarm checks and MiTAI processing, credits the devices when
        /// allowed, and finally hands the record to the call info manager.
        /// </summary>
        private void CreditACD(IACDRecord record)
        {
            // The previous record and its time are captured before m_CurrentACDRecord is
            // overwritten, because the day-change test compares the new time with the old one.
            IACDRecord prevRecord = m_CurrentACDRecord;
            // The previous record's own time is preferred; when there is no previous record or its
            // time is unset, the media's current ACDTime is used instead.
            DateTime curDate = m_CurrentACDRecord != null && m_CurrentACDRecord.ACDTime != DateTime.MinValue ? m_CurrentACDRecord.ACDTime : ACDTime;

            m_CurrentACDRecord = record;
            // The audit counter is bumped for every record, including VWM records and those that
            // failed parsing.
            m_RecordsProcessedSinceLastAudit++;

            // VWM records are only passed on to CreditVWM; they never move the clock or reach the
            // device crediting below.
            if (record.Parser.IsVWMEvent)
            {
                //Credit VWM data to interested parties
                SX2KACDParser temp = record.Parser as SX2KACDParser;
                if (temp != null && temp.VWMData != null)
                {
                    CreditVWM(temp.VWMData);
                }

                return;
            }

            // Records that failed parsing stop here, after being counted and stored as current.
            if (record.LastError != ACDRecordReturnCodes.Success)
                return;

            IACDFunctionCode acdCode = record.Parser;
            IMiTAIFunctionCode mitaiCode = record.Parser as IMiTAIFunctionCode;


            // Without a function-code parser none of the later steps can classify the record, so
            // it is dropped with an error log.
            if (acdCode == null)
            {
                Logger.Log(Level.Error, "Provided ACD record did not implement IACDFunctionCode; this indicates a software error and should be reported immediately to jaltaRen");
                return;
            }

            // Only update the ACDtime for valid 'time type' event types
            ActivateFeatureEvent MKBDNDEvent = GetAgentMKBDNDEvent(record);
            // The clock moves for events carrying a valid time, for MKB or DND feature events, and
            // for date events when the clock is unset or the date record's day differs from the
            // previous day. For example, a date event on the same day as the previous record does
            // not move the clock.
            bool updateTime = acdCode.IsEventWithValidDateTime || MKBDNDEvent != null ||
                (acdCode.IsDateEvent && (ACDTime == DateTime.MinValue || record.ACDTime.Day != curDate.Day));

            if (updateTime)
            {
                // If the time is being rewound, still process the event, but log it
                if (record.ACDTime < ACDTime)
                {
                    // The jitter thresholds are configurable through the JitterMillisecondsAllowed and JitterMillisecondsWarning settings.
                    TimeSpan ts = ACDTime - record.ACDTime;
                    if (ts.TotalMilliseconds > time_jitter_allowed)
                    {
                        Level level = Level.Debug;
                        if (ts.TotalMilliseconds > time_jitter_warning)
                            level = Level.Informational;

                        if(Logger.ShouldLog(level))
                            Logger.Log(level, "Record '{0}' is a valid time type. However its time '{1}' is before the current time '{2}'.Which is an delta of {3}ms. Using record time despite this.", record, record.ACDTime, ACDTime, (record.ACDTime - ACDTime).TotalMilliseconds);
                    }
                }

                // The clock takes the record's time even when this moves it backwards.
                ACDTime = record.ACDTime;
                // For MKB or DND events the clock is rebuilt from the event's own hour, minute and
                // second on a date chosen to match the device's media. The date comes from the
                // record unless the agent or extension sits on another secondary media server
                // whose date is ahead. If the event is at 23h and that media is already in hour 0,
                // the day before is used.
                if (MKBDNDEvent != null)
                {
                    //We need to determine the date this change existed on
                    DateTime mKBDateTime = record.ACDTime;
                    DateTime eventDateTime = mKBDateTime.Date;
                    
                    // The agent is searched on this media by reporting DN, while the extension is
                    // searched on any media server.
                    VoiceAgent mKBAgent = DeviceManager.GetAgentByReportingDN(this.ID, MKBDNDEvent.DN) as VoiceAgent;
                    VoiceExtn mKBExtn = DeviceManager.GetExtnAnyMediaServer(this.ID, MKBDNDEvent.DN) as VoiceExtn;

                    // If the agent or extn is on a secondary media server, we need to use the secondary's date
                    MediaServer compareMedia = mKBAgent != null && mKBAgent.IsOnSecondaryMedia ? mKBAgent.SecondaryMediaServer :
                                                mKBExtn != null && mKBExtn.IsOnSecondaryMedia ? mKBExtn.SecondaryMediaServer : null;

                    // The secondary's date is used only when it is ahead of this media's date. For
                    // example, this media on the 14th, the secondary at 00:02 on the 15th and an
                    // event at 23:59:10 give 23:59:10 on the 14th.
                    if (compareMedia != null && this != compareMedia)
                    {
                        if (ACDTime.Date < compareMedia.ACDTime.Date)
                        {
                            eventDateTime = compareMedia.ACDTime.Date;

                            // If the secondary media day flowed before this one we need to use its date 
                            if (MKBDNDEvent.EventTime.Hour == 23 && compareMedia.ACDTime.Hour == 0)
                            {
                                eventDateTime = eventDateTime.AddDays(-1);
                            }
                        }
                    }

                    // Only the date part of eventDateTime is kept; hours, minutes and seconds come
                    // from the feature event.
                    eventDateTime = new DateTime(eventDateTime.Year, eventDateTime.Month, eventDateTime.Day, MKBDNDEvent.EventTime.Hour, MKBDNDEvent.EventTime.Minute, MKBDNDEvent.EventTime.Second);

                    // In live mode the rebuilt time can only move the clock forward; in replay it
                    // always replaces the clock.
                    if (Global.IsRunningInLiveRealtimeMode)
                    {
                        if (ACDTime < eventDateTime)
                        {
                            ACDTime = eventDateTime;
                        }
                    }
                    else
                    {
                        ACDTime = eventDateTime;
                    }
                }

                // Outside live mode, or when no daily reset time is set, a new day starts whenever
                // the calendar date differs from the previous record's. In live mode with a reset
                // time, a new day starts only when the clock crosses that time of day.
                if (!Global.IsRunningInLiveRealtimeMode || GlobalStats.StatisticGlobal.Settings.DailyResetTimeOfDay == TimeSpan.Zero)
                {
                    if (curDate.Year != ACDTime.Year || curDate.Month != ACDTime.Month || curDate.Day != ACDTime.Day)
                    {
                        // The nested conditionals print empty text when the current or previous
                        // record, or its parser, is missing.
                        if (Logger.ShouldLog(Level.Informational))
                            Logger.Log(Level.Informational, "Statistics moving to new day for media {0}, based on current record: {1}, previous record: {2}, previous time: {3}", ID, record.Parser != null ? record.Parser.Record : string.Empty, prevRecord != null ? prevRecord.Parser != null ? prevRecord.Parser.Record : string.Empty : string.Empty, curDate.ToString("s"));

                        // In this branch the reset-time log can appear only in replay with a
                        // non-zero reset time, since live mode with such a setting takes the other
                        // branch.
                        if (GlobalStats.StatisticGlobal.Settings.DailyResetTimeOfDay != TimeSpan.Zero)
                        {
                            if (Logger.ShouldLog(Level.Informational))
                                Logger.Log(Level.Informational, "Statistics moving to new day, based on registry value [{0}] setting: {1}", "DailyResetTimeOfDay", GlobalStats.StatisticGlobal.Settings.DailyResetTimeOfDay);
                        }

                        // The audit counter restarts with the day, so the first audit of the day
                        // happens after 1000 further records.
                        m_RecordsProcessedSinceLastAudit = 0;
                        ACDDateChanged();
                    }
                }
                else
                {
                    // With a reset time of 06:00, a previous time of 05:59:50 and a new time of
                    // 06:00:02 start a new day; two times both after 06:00 do not.
                    if (this.ACDTime.TimeOfDay >= GlobalStats.StatisticGlobal.Settings.DailyResetTimeOfDay && curDate.TimeOfDay < GlobalStats.StatisticGlobal.Settings.DailyResetTimeOfDay)
                    {
                        if (Logger.ShouldLog(Level.Informational))
                            Logger.Log(Level.Informational, "Statistics moving to new day for media {0}, based on current record: {1}, previous record: {2}, previous time: {3}", ID, record.Parser != null ? record.Parser.Record : string.Empty, prevRecord != null ? prevRecord.Parser != null ? prevRecord.Parser.Record : string.Empty : string.Empty, curDate.ToString("s"));

                        if (GlobalStats.StatisticGlobal.Settings.DailyResetTimeOfDay != TimeSpan.Zero)
                        {
                            if (Logger.ShouldLog(Level.Informational))
                                Logger.Log(Level.Informational, "Statistics moving to new day, based on registry value [{0}] setting: {1}", "DailyResetTimeOfDay", GlobalStats.StatisticGlobal.Settings.DailyResetTimeOfDay);
                        }

                        m_RecordsProcessedSinceLastAudit = 0;
                        ACDDateChanged();
                    }
                }
            }


            // These alarm checks run for every successfully parsed non-VWM record, before and
            // regardless of the crediting decision.
            CheckAcdRecordForMissingDevices(record);
            CheckAcdRecordFor2ndLineAppearance(record);

            // MiTAI stream events and extension call classification codes are processed as
            // call-control events; classification codes may become synthetic account-code events
            // there.
            if ((mitaiCode != null && mitaiCode.IsPFMiTAIStreamEvent) || acdCode.IsExtnCallClassificationCode)
            {
                ProcessMitaiEvent(record);
            }

            // Any agent login record is reported to listeners as a login without a licence
            // violation.
            if (acdCode.IsAgentLoginEvent)
            {
                VoiceAgent agent = StatisticManager.GetAgentByReportingDN(ID, record.Agent.ID) as VoiceAgent;
                RaiseEventOnLoginFailureDueToLicenses(agent, false);
            }

            if (acdCode.IsClientCallDetailEvent || acdCode.IsClientCallAnnotationEvent)
            {
                if (StatisticManager.CallTracking != null)
                {
                    // Client detail times combine the record's date with the parser's hour, minute
                    // and second fields.
                    DateTime detailEventDateTime = new DateTime(record.ACDTime.Year, record.ACDTime.Month,
                            record.ACDTime.Day, record.Parser.Hours, record.Parser.Minutes,
                            record.Parser.Seconds);
                    if (acdCode.IsClientCallDetailEvent)
                    {
                        StatisticManager.CallTracking.AddClientCallDetails(detailEventDateTime,
                            PKey, record.Parser.Extn, record.Parser.CallID,
                            record.Parser.GlobalCallID, record.Parser.CallInfo);
                    }
                    else
                    {
                        StatisticManager.CallTracking.AddCallAnnotation(record);
                    }
                }
            }

            // Crediting order is agent, extension, queue, then every queue group named by the
            // queue that the device manager can resolve; groups not found are skipped.
            if (CanCreditACD(record))
            {
                if (record.Agent != null)
                    record.Agent.CreditDevice(record);

                if (record.Extn != null)
                    record.Extn.CreditDevice(record);

                if (record.Queue != null)
                {
                    record.Queue.CreditDevice(record);
                    var queue = record.Queue;
                    if (queue != null && queue.QueueGroups.Length > 0)
                    {
                        var mgr = this.DeviceManager;
                        foreach (string grp in queue.QueueGroups)
                        {
                            var queuegrp = mgr.GetQueueGrp(grp);
                            if (queuegrp != null)
                            {
                                queuegrp.CreditDevice(record);
                            }
                        }
                    }
                }

                // Audits are checked only after records that were actually credited.
                AuditAfterSoManyRecords();
            }
            else if (!CalcRinging)
            {
                if (acdCode.IsAgentRingingEvent || acdCode.IsAgentStopRingingEvent)
                {
                    VoiceAgent agent = record.Agent as VoiceAgent;
                    if (agent != null) 
                        agent.ShiftStats.CreditACD(record);
                }
            }

            // Credit record the option call info manager if enabled
            var mgr1 = StatisticManager;
            if (mgr1 != null && mgr1.CallInfoManager != null)
                mgr1.CallInfoManager.ProcessRecord(record);
        }

        /// <summary>
        /// Main SMDR path. It counts the record, tracks the SMDR date, registers the SysID, runs
        /// live alarm checks, then credits devices directly or through the trunk-transfer matching,
        /// and finally hands the record to the call info manager.
        /// </summary>
        private void CreditSMDR(IRecord record)
        {
            // Records that do not cast to an SMDR record are ignored without being counted.
            ISMDRRecord SMDRRecord = RecordHelper.SMDRCast(record);

            if (SMDRRecord == null)
                return;

            // special exception to connect speed call record to miTAI conf detail record - #2490
            if (SMDRRecord.Parser != null &&
                SMDRRecord.IsSpeedCall &&
                SMDRRecord.Parser.CallDurationTotalSecs == 0 &&
                SMDRRecord.CallingParty != null &&
                SMDRRecord.CallingParty is VoiceExtn &&
                (SMDRRecord.CallingParty as VoiceExtn).ExtensionType == ExtensionType.pfTYPE_STATION_SINGLE &&
                SMDRRecord.DigitsDialedQueue != null &&
                SMDRRecord.IsACDCall &&
                SMDRRecord.IsAnsweredACDCall &&
                SMDRRecord.IsInternalCall &&
                SMDRRecord.Parser.TransConfFlag == 'T' &&
                !SMDRRecord.Parser.IsThirdPartyValid &&
                SMDRRecord.CallID == "")
            {
                return;
            }
            // Counted whether or not the record parsed successfully.
            m_RecordsProcessedSinceLastAudit++;
            if (SMDRRecordReturnCodes.Success == SMDRRecord.LastError)
            {
                // Compares the calendar date of the new record-generated time with the previous
                // SMDR time. The first record after ResetStats always counts as a day change,
                // because SMDRTime is then MinValue.
                DateTime oldSMDRTime = SMDRTime;
                SMDRTime = SMDRRecord.Parser.RecordGenerated;
                if (oldSMDRTime.Year != SMDRTime.Year || oldSMDRTime.Month != SMDRTime.Month || oldSMDRTime.Day != SMDRTime.Day)
                    SMDRDateChangedForMedia();

                // When devices are looked up by SysID, the device manager records and checks that
                // this SysID belongs to this media server.
                if (GlobalStats.StatisticGlobal.Settings.UseSysIdToLookupDevices)
                    DeviceManager.PopulateValidateSysID(SMDRRecord.Parser.SysID, this);

                // Multimedia nodes are not compared against the configured SysID.
                if (SMDRRecord.Media.NodeType != NodeTypes.pfTYPE_MULTIMEDIA_NODE)
                    CheckSysIdAgainstConfig(SMDRRecord.Parser.SysID);

                // Missing-device, 24-hour and uncosted-extension alarms are checked only in live
                // mode.
                if (Global.IsRunningInLiveRealtimeMode)
                {
                    SmdrAlarmChecks(SMDRRecord);
                }

                if (CanCreditSMDR(SMDRRecord) && ShouldCreditSMDRForConference(SMDRRecord))
                {
                    StatisticMgr m = DeviceManager;

                    // The first media server to credit a SysID claims it; later records with the
                    // same SysID do not replace the entry.
                    if (m != null && !m.MediaBySysId.ContainsKey(SMDRRecord.Parser.SysID))
                        m.MediaBySysId.Add(SMDRRecord.Parser.SysID, this);

                    // Trunk-transfer suppression is kept per agent as a pair holding a list of
                    // that agent's transfers to a trunk and one parked intra-switch outbound call.
                    // An outbound call whose time window overlaps a stored transfer is neutered
                    // before crediting and that transfer is removed from the list. An outbound
                    // call with no overlap stays parked until the next record for the agent or the
                    // end of a replay.
                    if (GlobalStats.StatisticGlobal.Settings.TrunkTransferSuppressOutboundCallsByAgent && AgentMakesIntraSwitchOutboundCallWithNonZeroDuration(SMDRRecord) && m != null)
                    {
                        DeviceMgr.AgentsLastTXAndIntraSwitchOutboundCallsPair agentLastTXAndIntraSwitchOutboundCallsPair;
                        if (m.AgentsLastTXAndIntraSwitchOutboundCalls.TryGetValue(SMDRRecord.CallingAgent.ID, out agentLastTXAndIntraSwitchOutboundCallsPair))
                        {
                            // With no pending transfers, the new outbound call is parked; a call
                            // already parked is credited first, since nothing can match it now.
                            if (agentLastTXAndIntraSwitchOutboundCallsPair.TXRecords.Count == 0)
                            {
                                if (agentLastTXAndIntraSwitchOutboundCallsPair.OBRecord == null)
                                {
                                    agentLastTXAndIntraSwitchOutboundCallsPair.OBRecord = SMDRRecord;
                                }
                                else
                                {
                                    creditDevices(agentLastTXAndIntraSwitchOutboundCallsPair.OBRecord);
                                    agentLastTXAndIntraSwitchOutboundCallsPair.OBRecord = SMDRRecord;
                                }
                            }
                            else
                            {
                                int i;

                                if (agentLastTXAndIntraSwitchOutboundCallsPair.OBRecord == null)
                                {
                                    // No call is parked yet, so the new call is matched directly
                                    // against the pending transfers.
                                    if (CurrentWithinPreviousList(agentLastTXAndIntraSwitchOutboundCallsPair.TXRecords, SMDRRecord, out i))
                                    {
                                        //no credit
                                        (SMDRRecord as SX2KSMDRRecord).Neuter();

                                        creditDevices(SMDRRecord);

                                        //remove from the transfer records
                                        agentLastTXAndIntraSwitchOutboundCallsPair.TXRecords.RemoveAt(i);
                                    }
                                    else
                                    {
                                        agentLastTXAndIntraSwitchOutboundCallsPair.OBRecord = SMDRRecord;
                                    }
                                }
                                else
                                {
                                    // A parked call is settled before the new one: matched against
                                    // the transfers and neutered if it overlaps, then credited in
                                    // any case, and the slot is emptied.
                                    if (CurrentWithinPreviousList(agentLastTXAndIntraSwitchOutboundCallsPair.TXRecords, agentLastTXAndIntraSwitchOutboundCallsPair.OBRecord, out i))
                                    {
                                        (agentLastTXAndIntraSwitchOutboundCallsPair.OBRecord as SX2KSMDRRecord).Neuter();
                                        agentLastTXAndIntraSwitchOutboundCallsPair.TXRecords.RemoveAt(i);
                                    }

                                    creditDevices(agentLastTXAndIntraSwitchOutboundCallsPair.OBRecord);

                                    agentLastTXAndIntraSwitchOutboundCallsPair.OBRecord = null;

                                    // The new call then gets the same treatment: neutered and
                                    // credited on an overlap, otherwise parked.
                                    if (CurrentWithinPreviousList(agentLastTXAndIntraSwitchOutboundCallsPair.TXRecords, SMDRRecord, out i))
                                    {
                                        (SMDRRecord as SX2KSMDRRecord).Neuter();

                                        //credit
                                        creditDevices(SMDRRecord);

                                        agentLastTXAndIntraSwitchOutboundCallsPair.TXRecords.RemoveAt(i);
                                    }
                                    else
                                    {
                                        agentLastTXAndIntraSwitchOutboundCallsPair.OBRecord = SMDRRecord;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The first qualifying outbound call for an agent creates that agent's
                            // pair, so it is not credited until later settled.
                            m.AgentsLastTXAndIntraSwitchOutboundCalls.Add(SMDRRecord.CallingAgent.ID, new DeviceMgr.AgentsLastTXAndIntraSwitchOutboundCallsPair(null, SMDRRecord));
                        }
                    }
                    else if (GlobalStats.StatisticGlobal.Settings.TrunkTransferSuppressOutboundCallsByAgent && AgentTransfersCallToTrunk(SMDRRecord) && m != null)
                    {
                        creditDevices(SMDRRecord);

                        DeviceMgr.AgentsLastTXAndIntraSwitchOutboundCallsPair agentLastTXAndIntraSwitchOutboundCallsPair;
                        if (m.AgentsLastTXAndIntraSwitchOutboundCalls.TryGetValue(SMDRRecord.CalledAgent.ID, out agentLastTXAndIntraSwitchOutboundCallsPair))
                        {
                            agentLastTXAndIntraSwitchOutboundCallsPair.AddTX(SMDRRecord);

                            int i;
                            // A parked outbound call that overlaps the new transfer is neutered,
                            // credited and released at once, and the matching transfer entry is
                            // removed.
                            if (agentLastTXAndIntraSwitchOutboundCallsPair.OBRecord != null && CurrentWithinPreviousList(agentLastTXAndIntraSwitchOutboundCallsPair.TXRecords, agentLastTXAndIntraSwitchOutboundCallsPair.OBRecord, out i))
                            {
                                (agentLastTXAndIntraSwitchOutboundCallsPair.OBRecord as SX2KSMDRRecord).Neuter();
                                creditDevices(agentLastTXAndIntraSwitchOutboundCallsPair.OBRecord);
                                agentLastTXAndIntraSwitchOutboundCallsPair.OBRecord = null;
                                agentLastTXAndIntraSwitchOutboundCallsPair.TXRecords.RemoveAt(i);
                            }
                        }
                        else
                        {
                            // The first transfer for an agent creates that agent's pair with this
                            // record.
                            m.AgentsLastTXAndIntraSwitchOutboundCalls.Add(SMDRRecord.CalledAgent.ID, new DeviceMgr.AgentsLastTXAndIntraSwitchOutboundCallsPair(SMDRRecord, null));
                        }
                    }
                    else
                        creditDevices(SMDRRecord);
                }

                // Credit record the option call info manager if enabled
                var mgr1 = StatisticManager;
                // Every successfully parsed SMDR record reaches the call info manager, including
                // records that were not credited or were parked.
                if (mgr1 != null && mgr1.CallInfoManager != null)
                    mgr1.CallInfoManager.ProcessRecord(record);
            }
        }

        /// <summary>
        /// Runs the live-mode SMDR alarm checks. The 24-hour check runs only when this media is not
        /// in 24-hour mode, and the uncosted-extension check only when it is licensed for call
        /// accounting.
        /// </summary>
        private void SmdrAlarmChecks(ISMDRRecord SMDRRecord)
        {
            CheckSmdrRecordForMissingDevices(SMDRRecord);

            if (!Is24HourEnabled)
            {
                CheckSmdrRecordForAgentOn24HourMedia(SMDRRecord);
            }

            if (IsLicensedForCallAccounting)
            {
                CheckUncostedExtensionsWithOutboundActivity(SMDRRecord);
            }
        }

        /// <summary>
        /// Collects the called, calling and third agent IDs and posts one 24-hour call centre
        /// alarm, for the first of them that is an agent of this media server.
        /// </summary>
        private void CheckSmdrRecordForAgentOn24HourMedia(ISMDRRecord SMDRRecord)
        {
            if (ShouldRaise24HourAlarm(SMDRRecord))
            {
                List<String> agents = new List<string>();

                if (SMDRRecord.CalledAgent != null)
                {
                    agents.Add(SMDRRecord.CalledAgent.ID);
                }

                if (SMDRRecord.CallingAgent != null)
                {
                    agents.Add(SMDRRecord.CallingAgent.ID);
                }

                if (SMDRRecord.ThirdAgent != null)
                {
                    agents.Add(SMDRRecord.ThirdAgent.ID);
                }

                foreach (string agentID in agents)
                {
                    if (Agents.ContainsKey(agentID))
                    {
                        Raise24HourCallCentreAlarm(SMDRRecord, agentID);
                        // The loop stops after the first alarm, so one record posts at most one
                        // alarm.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether an SMDR call crossed the daily reset point, judged by day-of-month and
        /// time of day of its start and generated times.
        /// </summary>
        private bool ShouldRaise24HourAlarm(ISMDRRecord SMDRRecord)
        {
            bool result = false;
            TimeSpan dayEndTime = GlobalStats.StatisticGlobal.Settings.DailyResetTimeOfDay;
            DateTime callStartTime = SMDRRecord.RecordStarted;
            DateTime recordGeneratedTime = SMDRRecord.RecordGenerated;

            // With no reset time, any call whose start and end fall on different days crosses
            // midnight and qualifies.
            if (dayEndTime == TimeSpan.Zero && callStartTime.Day != recordGeneratedTime.Day)
            {
                result = true;
            }
            // If the call occured within the day-end window
            else if (callStartTime.Day == recordGeneratedTime.Day)
            {
                // Same-day case: with a reset time of 06:00, a call from 05:50 to 06:10 qualifies,
                // while one from 06:10 to 07:00 does not.
                if (callStartTime.TimeOfDay < dayEndTime && recordGeneratedTime.TimeOfDay > dayEndTime)
                {
                    result = true;
                }
            }

            // If the call overlapped the day-end window
            else if (callStartTime.Day != recordGeneratedTime.Day)
            {
                // Day End Window
                if (callStartTime.TimeOfDay < dayEndTime || recordGeneratedTime.TimeOfDay > dayEndTime)
                {
                    result = true;
                }
                // 24 hour call
                else if ((recordGeneratedTime - callStartTime).TotalHours > 24)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Raises an alarm for an outbound call from a real extension that is not costed. The
        /// called party must not be X9999 and the calling extension must not be the ghost ID. The
        /// matching extension must also be uncosted, not a port, not historical, valid, real-time,
        /// and on a media licensed for call accounting.
        /// </summary>
        private void CheckUncostedExtensionsWithOutboundActivity(ISMDRRecord record)
        {
            if (record.IsOutboundCall && record.CalledParty != null && record.CalledParty.ID != "X9999" &&
                 record.CallingExtn != null && record.CallingExtn.ID != GHOST_ID)
            {
                // The extension is taken from the device manager's full extension map by ID.
                Extn recordExtension = (DeviceManager.Extns.Where(e => e.Value.ID == record.CallingExtn.ID).First().Value);

                if (recordExtension != null && !recordExtension.IsCosted && !string.IsNullOrEmpty(recordExtension.ID) && recordExtension.ExtensionType.IsPort() == false
                    && !recordExtension.IsHistorical && recordExtension.IsValid && recordExtension.IsRealTime && recordExtension.MediaServer.IsLicensedForCallAccounting)
                {
                    RaiseUncostedExtensionOutboundCallActivity(record.CallingExtn.ID);
                }
            }
        }

        /// <summary>
        /// Posts the outbound-activity alarm every time it is called, but the extension is added to
        /// the raised-alarm list only once.
        /// </summary>
        private void RaiseUncostedExtensionOutboundCallActivity(string extensionID)
        {
            if (Logger.ShouldLog(Level.Debug))
                Logger.Log(Level.Debug, "MediaServer {0} - RaiseUncostedExtensionOutboundCallActivity - Raising alarm for {1}", ID, extensionID);

            string alarmMessage = string.Format("MediaServer - {0} : Extension - {1}", this.ID, extensionID);
            AsyncAlarmClient.PostMediaServerAlarm(AlarmIdentifiers.MonitorExtensionOutboundCallActivity, PKey, true, extensionID, alarmMessage);

            if (!RaisedAlarmListContains(AlarmIdentifiers.MonitorExtensionOutboundCallActivity, extensionID))
            {
                m_RaisedAlarmList.Add(Tuple.Create(AlarmIdentifiers.MonitorExtensionOutboundCallActivity, extensionID));
            }
        }

        /// <summary>
        /// Linear scan of the raised-alarm list for an exact alarm and text pair.
        /// </summary>
        private bool RaisedAlarmListContains(Guid alarm, string alarmMessage)
        {
            return (m_RaisedAlarmList.Where(item => item.Item1 == alarm && item.Item2 == alarmMessage)).Count() > 0;
        }

        /// <summary>
        /// Two calls overlap when either one starts inside the other's start-to-generated window,
        /// ends included. For example, a previous call from 10:00 to 10:05 and a current call
        /// starting at 10:05 overlap.
        /// </summary>
        bool CurrentWithinPrevious(ISMDRRecord current, ISMDRRecord previous)
        {
            return ((current.Parser.RecordStarted >= previous.Parser.RecordStarted && current.Parser.RecordStarted <= previous.Parser.RecordGenerated)
                || (previous.Parser.RecordStarted >= current.Parser.RecordStarted && previous.Parser.RecordStarted <= current.Parser.RecordGenerated));
        }

        /// <summary>
        /// Returns the index of the first stored record overlapping the given one, or -1 and false
        /// when none does, including for an empty list.
        /// </summary>
        bool CurrentWithinPreviousList(List<ISMDRRecord> records, ISMDRRecord previous, out int index)
        {
            index = 0;

            while (index < records.Count)
            {
                if (CurrentWithinPrevious(records[index], previous))
                    return true;
                index++;
            }

            index = -1;

            return false;
        }

        public static bool AgentMakesIntraSwitchOutboundCall(ISMDRRecord SMDRRecord)
        {
            return SMDRRecord.CallingAgent != null && SMDRRecord.IsIntraSwitchOutboundCall && SMDRRecord.CallingAgent is VoiceAgent;
        }

        /// <summary>
        /// Zero-duration outbound calls do not qualify, so they skip parking and are credited
        /// directly.
        /// </summary>
        bool AgentMakesIntraSwitchOutboundCallWithNonZeroDuration(ISMDRRecord SMDRRecord)
        {
            return AgentMakesIntraSwitchOutboundCall(SMDRRecord) && SMDRRecord.Parser.CallDurationTotalSecs > 0;
        }

        /// <summary>
        /// An agent transfers a call to a trunk when the transfer or conference flag is T or X, a
        /// third trunk is present, and the called agent is a voice agent.
        /// </summary>
        public static bool AgentTransfersCallToTrunk(ISMDRRecord SMDRRecord)
        {
            char flag = SMDRRecord.Parser.TransConfFlag;

            if (SMDRRecord.CalledAgent != null && (flag == 'T' || flag == 'X') && SMDRRecord.ThirdTrunk != null)
            {
                return SMDRRecord.CalledAgent is VoiceAgent;
            }
            return false;
        }

        /// <summary>
        /// Credits each device returned by GetUniqueDevicesToCredit once, then marks the record. A
        /// record reached again through parking, flushing or matching is not credited twice.
        /// </summary>
        void creditDevices(ISMDRRecord SMDRRecord)
        {
            if (SMDRRecord.IsCredited)
                return;

            foreach (Device device in SMDRRecord.GetUniqueDevicesToCredit())
            {
                device.CreditDevice(SMDRRecord);
            }

            SMDRRecord.IsCredited = true;
        }

        /// <summary>
        /// Tells every device in the given map that the ACD day has changed.
        /// </summary>
        static void ACDDateChanged(IDictionary ht)
        {
            foreach (Device device in ht.Values)
            {
                device.ACDDateChanged();
            }
        }

        /// <summary>
        /// SMDR day changes reach only the DNIS entries of this media server.
        /// </summary>
        void SMDRDateChangedForMedia()
        {
            SMDRDateChangedForMedia(DNISs);
        }

        static void SMDRDateChangedForMedia(Dictionary<string, DNISDigits> dict)
        {
            foreach (DNISDigits device in dict.Values)
            {
                device.SMDRDateChanged();
            }
        }

        /// <summary>
        /// Audits every queue group that holds a non-historical queue of this media server; a group
        /// is audited once for each such queue.
        /// </summary>
        void AuditQueueGroups()
        {
            foreach (QueueGrp qgrp in DeviceManager.QueueGrps.Values)
            {
                foreach (jaltaRen.BAL.DataAnalysis.Devices.Queue q in qgrp.Queues.Values)
                {
                    //kick all the queues on this currently processing media server
                    if (q.MediaServer == this && q.IsHistorical == false)
                    {
                        qgrp.AuditDevice();
                    }
                }
            }
        }

        // This method gets the caller info from the conversation tracking structures if they exist
        // (mitaiCallerInfoKeys is used to obtain the keys)
        private void GetCallTrackingInfo(Guid mediaPkey, string mitaiCallID, ref string callerName, 
                                         ref string callerNumber, ref string dialedDigits, ref string collectedDigits, string globalCallId = null)
        {
            // Looks caller information up in the conversation tracker by media key and global call
            // ID, and fills the four values by key. When there is no tracker or no information,
            // the ref values keep what the caller passed.
            ConversationTracker callTracker = this.StatisticManager.CallTracking;

            if (null != callTracker)
            {
                 Dictionary<string, string> linkedCallerInfo = callTracker.GetCallInfo(mediaPkey, globalCallId, m_mitaiCallerInfoKeys);

                if (null != linkedCallerInfo)
                 {
                     callerName = linkedCallerInfo["PFCALLERNAME"];
                     callerNumber = linkedCallerInfo["PFANI"];
                     dialedDigits = linkedCallerInfo["PFDNIS"];
                     collectedDigits = linkedCallerInfo["PFVERIFIEDCOLLECTEDDIGITS"];
                 }
            }
        }

        // This method gets the caller info from the conversation tracking structures if they exist
        // (mitaiCallerInfoKeys is used to obtain the keys)
        private void GetCallTrackingInfo(Guid mediaPkey, string mitaiCallID,
                                         ref string callerNumber, ref string dialedDigits, string globalCallId = null)
        {
            // Same lookup keyed by the MiTAI call ID instead of the global call ID, returning only
            // the caller number and dialed digits.
            ConversationTracker callTracker = this.StatisticManager.CallTracking;

            if (null != callTracker)
            {
                Dictionary<string, string> linkedCallerInfo = callTracker.GetCallInfo(mediaPkey, mitaiCallID.ToString(), m_mitaiCallerInfoKeys);

                if (null != linkedCallerInfo)
                {
                    callerNumber = linkedCallerInfo["PFANI"];
                    dialedDigits = linkedCallerInfo["PFDNIS"];
                }
            }
        }

        /// <summary>
        /// Prefers the work-timer global call ID of the agent associated with the extension, then
        /// that of the agent itself; returns null when neither is available.
        /// </summary>
        private MiTAIGlobalCallId GetCurrentGlobalCallID(VoiceExtn extn, VoiceAgent agent)
        {
            MiTAIGlobalCallId currentGlobalCallID = null;

            if (extn != null && extn.AssocAgent != null)
            {
                currentGlobalCallID = extn.AssocAgent.CurrentWorktimerGcid;
            }
            else if (agent != null)
            {
                currentGlobalCallID = agent.CurrentWorktimerGcid;
            }

            return currentGlobalCallID;
        }

        /// <summary>
        /// Builds a synthetic call-control event from an extension call classification record that
        /// carries an account code, but only when data analytics is on. The agent ID, or else the
        /// extension ID, is the classification owner. The event gets the current work-timer global
        /// call ID.
        /// </summary>
        private BaseCallControlEvent DralelioRawReportingAccountCodeTranslator(IACDRecord record)
        {
            BaseCallControlEvent evt = null;

            if (record.AccountCode != null && this.IsDataAnalyticsEnabled() && record.Parser.IsExtnCallClassificationCode)
            {
                VoiceExtn localExtn = record.Extn as VoiceExtn;
                VoiceAgent localAgent = record.Agent as VoiceAgent;
                string classificationOwner = (localAgent != null) ? localAgent.ID : localExtn.ID;

                MiTAIGlobalCallId gcid = this.GetCurrentGlobalCallID(localExtn, localAgent);

                // The server time is read from the raw record; a default value means it was not
                // found, and the record's ACD time is used instead.
                DateTime serverTime = PipeDelimitedFormatter.ExtractClassCodeServerTime(record.Parser.Record);
                if (serverTime == default(DateTime))
                    serverTime = record.ACDTime;

                string raw = string.Format("--y{0}.000 0 0|{1}.000|12|1|49|{2}-|0|3022|394|2|0|{3}|0|",
                    record.ACDTime.ToString("ddMMyyyy HH:mm:ss"),
                    serverTime.ToString("HH:mm:ss"),
                    classificationOwner,
                    record.AccountCode.ID);

                evt = PipeDelimitedFormatter.Deserialize(raw, -1);
                evt.GlobalCallId = gcid;
                // The raw text is kept on the event so it is available when feature events are
                // stored for analytics.
                evt.RawData = raw; // raw event data added for IsDataAnalyticsKeepFeatureEvents
            }

            return evt;
        }


        /// <summary>
        /// Processes one MiTAI call-control event. It fixes its time and global call ID, adds it to
        /// call tracking, updates caller ID and call accounting, credits the queue, extension and
        /// agent involved, watches the controller comms state, and stores analytics events when
        /// enabled.
        /// </summary>
        private void ProcessMitaiEvent(IACDRecord record)
        {
            if (!GlobalStats.StatisticGlobal.Settings.ProcessMitaiEvents)
                return;

            BaseCallControlEvent evt = record.MiTaiCallControlEvent;
            // A record without a parsed MiTAI event continues only if it is a classification code
            // that can be turned into a synthetic account-code event.
            if (evt == null)
            {
                if (!record.Parser.IsExtnCallClassificationCode)
                    return;

                evt = DralelioRawReportingAccountCodeTranslator(record);
                if (evt == null)
                    return;
            }
            else if (evt.RawData.EndsWith("|") == false)
            {
                if (Logger.ShouldLog(Level.Warning))
                    Logger.Log(Level.Warning, "Received malformed mitai record.  Ignoring: {0}", evt.RawData);
                return;
            }

            // An event time whose date is the minimum date carries only a time of day, so it is
            // placed on the record's date. For example, 14:03:22.500 with no date becomes
            // 14:03:22.500 on the record's day.
            if (evt.EventTime.Day == DateTime.MinValue.Day && evt.EventTime.Month == DateTime.MinValue.Month && evt.EventTime.Year == DateTime.MinValue.Year)
            {
                evt.EventTime = new DateTime(record.ACDTime.Year, record.ACDTime.Month, record.ACDTime.Day, evt.EventTime.Hour, evt.EventTime.Minute, evt.EventTime.Second, evt.EventTime.Millisecond);
            }

            //bad data - Logged GC 21889
            if (evt.EventType == EventType.CallTransferredEvent)
            {
                // Transfer events with cause 217 are dropped before any device sees them.
                if (((CallTransferredEvent)evt).EventCause.ToString() == "217")
                {
                    if (Logger.ShouldLog(Level.Debug))
                        Logger.Log(Level.Debug, "Received mitai record CallTransferredEvent with EventCause: 217. Ignoring: {0}", evt.RawData);

                    return;
                }
            }

            StatisticMgr mgr = this.StatisticManager;
            // The extension is searched on any media server, while the agent is searched on this
            // one by reporting DN.
            VoiceExtn extn = mgr.GetExtnAnyMediaServer(this.ID, evt.DN) as VoiceExtn;
            VoiceAgent agent = mgr.GetAgentByReportingDN(this.ID, evt.DN) as VoiceAgent;

            // Get the GlobalCallId of the record being notified
            if (evt.EventType == EventType.GroupPresenceFeatureEvent || evt.EventType == EventType.ACDAgentFeatureEvent)
            {
                if (extn != null && extn.AssocAgent != null) // Presence event to agent dn
                {
                    evt.GlobalCallId = extn.AssocAgent.CurrentWorktimerGcid;
                }
                else if (agent != null)
                {
                    if (agent.CurrentWorktimerGcid != null) // Normal Presence event to agent
                    {
                        evt.GlobalCallId = agent.CurrentWorktimerGcid;
                    }
                    else if (agent.AssocExtn != null) // Presence event to hotdesk id
                    {
                        evt.GlobalCallId = agent.AssocExtn.LastGlobalCallId;
                    }
                    else if (Logger.ShouldLog(Level.Debug))
                    {
                        Logger.Log(Level.Debug, String.Format("VoiceMediaServer.ProcessMitaiEvent Failed to determine GlobalCallid for {0} {1}",
                        evt.EventType, evt.DN));
                    }
                }
            }

            // Only events with a global call ID are added to conversation tracking.
            if (StatisticManager.CallTracking != null && evt.GlobalCallId != null)
                StatisticManager.CallTracking.AddRecord(record.Media as VoiceMediaServer, evt);

            CallReceivedEvent cre = evt as CallReceivedEvent;
            // A received event for an unretrieved voicemail call marks the tracked call as a help
            // request. ProcessCallerId, called next, reads that flag for night and supervise
            // delivered events.
            if (cre != null && cre.EventCause == CallReceivedCause.VMUnretrievedCall
                && StatisticManager.CallTracking != null && cre.GlobalCallId != null)
            {
                var vmCall = StatisticManager.CallTracking.GetCall(cre.GlobalCallId);
                if (vmCall != null)
                    vmCall.IsMitaiRequestHelpCall = true;
            }

            ProcessCallerId(evt);

            if (IsLicensedForCallAccounting == true)
                ProcessCallAccountingMonitoring(evt);

            // A queue at the event's DN is credited with the event, followed by every resolvable
            // queue group of that queue.
            StatisticsQueue q = mgr.GetQueue(this.ID, evt.DN) as StatisticsQueue;
            if (q != null)
            {
                q.CreditDevice(evt);
                foreach (string grp in q.QueueGroups)
                {
                    var queuegrp = DeviceManager.GetQueueGrp(grp);
                    if (queuegrp != null)
                    {
                        queuegrp.CreditDevice(evt);
                    }
                }
            }

            // Extensions with an empty key are not credited. The associated agent receives only
            // in-service, out-of-service and work-timer-resumed events through this path.
            if (extn != null && extn.PKey != Guid.Empty)
            {
                extn.CreditDevice(evt);

                if (extn.AssocAgent != null && ShouldSendCallControlEventToAgent(evt))
                    extn.AssocAgent.CreditDevice(evt);
            }

            if (agent != null)
            {
                // The agent at the event DN is credited directly with every event.
                agent.CreditDevice(evt);
                // When a call clears, the linked call is searched for a night call received by
                // this agent, or a hunt-group option presentation when a messaging port was on the
                // call. If the agent never established the call between that receipt and the
                // clear, and the clear cause is the normal work-timer state, an abandon is
                // credited to the agent's queue.
                if (evt.EventType == EventType.CallClearedEvent)
                {
                    if (evt.GlobalCallId != null && agent.StatisticManager.CallTracking != null)
                    {
                        var call = agent.StatisticManager.CallTracking.GetCallById(evt.GlobalCallId.GetFirstCallID()) as LinkedCall;
                        if (call != null)
                        {
                            //Check if this agent's extn is to be notified of a CAPTH event
                            var callReceived = call.CallReceivedEvents.FirstOrDefault(c => c.DN == agent.ID && c.EventCause == jaltaRen.CallControl.Events.CallReceivedCause.NightCall);

                            //Only check for HuntGroupOptionPresent if it is a messaging port (the call is a deferred one).
                            if (callReceived == null)
                            {
                                bool isMessagingCall = false;
                                foreach (CallDeliveredEvent del in call.CallDeliveredEvents)
                                {
                                    // Only a call delivered to a messaging port opens the
                                    // hunt-group option check, so ordinary hunt-group
                                    // presentations are not treated this way.
                                    if (DeviceManager.IsMessagingPort(del.CalledDevice.Dn))
                                    {
                                        isMessagingCall = true;
                                        break; 
                                    }
                                }

                                if (isMessagingCall)
                                    callReceived = call.CallReceivedEvents.FirstOrDefault(c => c.DN == agent.ID && c.EventCause == jaltaRen.CallControl.Events.CallReceivedCause.HuntGroupOptionPresent);
                            }

                            if (callReceived != null)
                            {
                                //check whether the call was established for the agent between the received event and this event.
                                bool Accept = call.Events.Any(e =>
                                {
                                    MiTAICallEventData data = e as MiTAICallEventData;
                                    if (data != null)
                                    {
                                        BaseEvent baseEvent = data.BaseEvent;
                                        return baseEvent != null && baseEvent.EventType == EventType.CallEstablishedEvent && baseEvent.DN == agent.ID && baseEvent.EventTime >= callReceived.EventTime && baseEvent.EventTime <= evt.EventTime;
                                    }
                                    return false;
                                });
                                CallClearedEvent clearedEvent = evt as CallClearedEvent;
                                if (!Accept && agent.AssocQueue != null && clearedEvent != null && clearedEvent.EventCause == CallClearedCause.NormalWorktimerState)
                                {
                                    // The synthetic abandon uses the queue's ID as DN, the
                                    // clearing event's time and global call ID, and call ID 0.
                                    PathCallAbandoned hop = new PathCallAbandoned();
                                    hop.EventType = jaltaRen.CallControl.Events.EventType.Abandoned;
                                    hop.DN = agent.AssocQueue.ID;
                                    hop.EventTime = evt.EventTime;
                                    hop.GlobalCallId = evt.GlobalCallId;
                                    hop.Cause = PathEventCause.CaptnXVMRTMSG10;
                                    hop.CallID = new CallID(0);
                                    agent.AssocQueue.CreditDevice(hop);
                                }
                            }
                        }
                    }
                }
 
                // The agent's associated extension is also credited for received, queued and
                // established events, and for delivered events that are not part of a transfer.
                if (ShouldCreditAssociatedExtension(evt, agent))
                    ((VoiceExtn)agent.AssocExtn).CreditDevice(evt);

                // EventTime for the second segment of the call to calculate accurate extn cost for Call Detail reports.
                if (evt.EventType == EventType.UserID)
                {
                    // Bug fix: GC 19456 UserIdChangeEvent Timestamp Problem.
                    DateTime loginTime = (evt.EventTime < agent.LastLoginTime) ? evt.EventTime : agent.LastLoginTime;
                    VoiceAgentShift shift = agent.GetShiftByTime(loginTime) as VoiceAgentShift;
                    if (shift != null)
                        shift.UpdateExtnByMiTAIEvt(evt as UserIDFeatureEvent);
                }
            }
            else if (evt is GroupPresenceFeatureEvent)
            {
                // A presence event with no agent at the DN reaches the agent associated with the
                // local extension, but not when that agent is hot-desking.
                VoiceExtn extnLocal = mgr.GetExtn(this.ID, evt.DN) as VoiceExtn;

                if (extnLocal != null)
                {
                    if (extnLocal.AssocAgent != null)
                    {
                        if (extnLocal.AssocAgent.IsHotdesking == false)
                            extnLocal.AssocAgent.CreditDevice(evt);
                    }
                }
            }

            // A login refused for lack of ACD licences is reported to listeners as a licence
            // violation; the agent may be null.
            ACDAgentFeatureEvent loginFailuresDueToLicenseViolation = evt as ACDAgentFeatureEvent;
            if (loginFailuresDueToLicenseViolation != null && loginFailuresDueToLicenseViolation.FeatureType == jaltaRen.CallControl.Events.AgentFeatureType.ACD2LoginNoLicensesFeature)
            {
                RaiseEventOnLoginFailureDueToLicenses(agent, true);
            }


            // Runs for every event, so controller comms failures and restores are seen whichever
            // device reports them.
            CheckAndCreditMitaiCommsControllerStatus(evt);

            //Data Analytics
            if (this.IsDataAnalyticsEnabled() && evt.EventClass == jaltaRen.CallControl.Events.EventClass.CallControl && this.IsDataAnalyticsKeepFeatureEvents())
            {
                //in case NodeID was not set earlier
                if (evt.NodeID < 0)
                {
                    // TryParse stores 0 in NodeID when the media server ID is not an integer.
                    int.TryParse(this.MediaServer.ID, out evt.NodeID);
                }
                DralelioRawReportingEvent rawDralelioEvent = (DralelioRawReportingEvent)MiTaiToDralelioReportingEventTranslator.ToDralelioRawReportingEvent(evt);

                // On-demand summarizing uses the bulk insert path; otherwise each event is
                // inserted on its own.
                if(Global.IsOnDemandSummarizeMode)
                {
                    StatisticManager.CallTracking.DralelioStatStream.BulkInsertDralelioRawReportingEventStats(rawDralelioEvent);
                }
                else
                {
                    StatisticManager.CallTracking.DralelioStatStream.InsertDralelioRawReportingEvent(rawDralelioEvent);
                }
            }
        }

        private bool IsDataAnalyticsEnabled()
        {
            return Global.EnableDataAnalytics;
        }

        private bool IsDataAnalyticsKeepFeatureEvents()
        {
            return Global.EnableDataAnalyticsKeepFeatureEvents;
        }

        /// <summary>
        /// Switches the controller comms state only on transitions: a comms-failed cause while up,
        /// or a restored cause while down. Out-of-service, in-service and resilient device events
        /// are handled the same way.
        /// </summary>
        private void CheckAndCreditMitaiCommsControllerStatus(BaseCallControlEvent evt)
        {
            switch (evt.EventType)
            {
                case EventType.OutOfServiceEvent:
                    if (((OutOfServiceEvent)evt).EventCause == OutServiceCause.ControllerCommsFailed && m_MitaiCommsControllerUp == true)
                        SetCommsControllerState(false, evt.DN, evt.ToString());
                    break;

                case EventType.InServiceEvent:
                    if (((InServiceEvent)evt).EventCause == InServiceCause.ControllerCommsRestored && m_MitaiCommsControllerUp == false)
                        SetCommsControllerState(true, evt.DN, evt.ToString());
                    break;

                case EventType.ResilientDeviceInService:
                    ResilientDeviceEvent resilientEvent = evt as ResilientDeviceEvent;
                    if (resilientEvent.EventCause == ResilientDeviceCause.ControllerCommsFailed)
                    {
                        if (m_MitaiCommsControllerUp == true)
                            SetCommsControllerState(false, evt.DN, evt.ToString());
                    }
                    else if (resilientEvent.EventCause == ResilientDeviceCause.ControllerCommsRestored && m_MitaiCommsControllerUp == false)
                    {
                        SetCommsControllerState(true, evt.DN, evt.ToString());
                    }
                    break;
            }
        }

        private void RaiseEventOnLoginFailureDueToLicenses(Agent agent, bool licenseViolation)
        {
            // Raise an Event for Enterprise Srv which handles / propagates alarms to Monitoring and Reporting servers
            if (ACDLicenseLoginAlarm != null)
            {
                ACDLicenseLoginAlarm(this, new AgentLoginLicensedEventArgs(agent, licenseViolation));
            }
        }

        /// <summary>
        /// Requires a logged-in agent whose associated extension is a voice extension; then
        /// received, queued and established events qualify, and delivered events only outside a
        /// transfer.
        /// </summary>
        private bool ShouldCreditAssociatedExtension(BaseCallControlEvent evt, VoiceAgent agent)
        {
            if (agent.LoggedIn && agent.AssocExtn is VoiceExtn &&
                ((evt.EventType == EventType.CallReceivedEvent || evt.EventType == EventType.CallQueuedEvent || evt.EventType == EventType.CallEstablishedEvent) ||
                    (evt.EventType == EventType.CallDeliveredEvent && IsCallDeliveredEventInTransferScenario(evt, agent))))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A delivered event counts here only when its cause is not an agent transfer and the call
        /// shows no supervised transfer. Without call tracking, every call is treated as
        /// supervised, so the result is false.
        /// </summary>
        private bool IsCallDeliveredEventInTransferScenario(BaseCallControlEvent evt, VoiceAgent agent)
        {
            Func<bool> isSupervisedTransfer = () =>
            {
                if (StatisticManager.CallTracking != null)
                {
                    ConvMetadata call = StatisticManager.CallTracking.GetCall(evt.GlobalCallId.GlobalCallId);
                    // A supervised transfer is recognised by an originated event on the call with
                    // the SuperviseLast cause.
                    return call != null && call.Events != null && call.Events.Any(ev =>
                                               ev.BaseEvent is CallOriginatedEvent &&
                                               ((CallOriginatedEvent)ev.BaseEvent).EventCause == CallOriginatedCause.SuperviseLast);
                }
                return true;
            };

            // The && short-circuits, so the call tracking lookup runs only for delivered events
            // whose cause is not an agent transfer.
            return (evt is CallDeliveredEvent && ((CallDeliveredEvent)evt).EventCause != CallDeliveredCause.AgentTransferCall && !isSupervisedTransfer());
        }
        
        private static bool ShouldSendCallControlEventToAgent(BaseCallControlEvent evt)
        {
            return evt.EventType == EventType.InServiceEvent || evt.EventType == EventType.OutOfServiceEvent || evt.EventType == EventType.WorkTimerResumed;
        }

        /// <summary>
        /// Works out caller name, number, dialed and collected digits for an event and stores them
        /// on the live objects through SetCallerIdValues. Event types handled here also drive the
        /// forced extension state change made there; types not listed store nothing.
        /// </summary>
        private void ProcessCallerId(BaseEvent evt)
        {
            string cidDN = evt.DN;
            string cidCallerName = null;
            string cidCallerNumber = null;
            string cidDialedDigits = null;
            string cidCollectedDigits = null;
            bool setCallInfo = true;


            switch (evt.EventType)
            {
                case EventType.CallReceivedEvent:
                    CallReceivedEvent crEvt = evt as CallReceivedEvent;
                    if (crEvt != null)
                    {
                        // We need to access the call info linking data to retrieve the caller info for this call,
                        // unless the call was presented by a hunt group option or a night call.
                        bool useCallLinkerCallerInfo = crEvt.EventCause != jaltaRen.CallControl.Events.CallReceivedCause.HuntGroupOptionPresent
							              && crEvt.EventCause != jaltaRen.CallControl.Events.CallReceivedCause.NightCall;

                        ExtractCallInfoFromDevice(((CallReceivedEvent) evt).CallingDevice, ref cidCallerName,
                            ref cidCallerNumber, ref cidDialedDigits, ref cidCollectedDigits,
                            useCallLinkerCallerInfo, GetGlobalCallId(evt));                       
                    }
                    break;

                case EventType.CallEstablishedEvent:
                    CallEstablishedEvent establishedEvent = (CallEstablishedEvent)evt;
                    // Only established events with these four causes update caller data, and they
                    // read it from the connected device; other established events leave it as it
                    // is.
                    if ((establishedEvent.EventCause == CallEstablishedCause.InAnotherApplication) ||
                        (establishedEvent.EventCause == CallEstablishedCause.Supervisory) ||
                        (establishedEvent.EventCause == CallEstablishedCause.LayoutCompleted) ||
                        (establishedEvent.EventCause == CallEstablishedCause.Nightchg))
                    {
                        ExtractCallInfoFromDevice(((CallEstablishedEvent)evt).ConnectedDevice, ref cidCallerName,
                            ref cidCallerNumber, ref cidDialedDigits, ref cidCollectedDigits, false, GetGlobalCallId(evt));                         
                    }
                    else
                        setCallInfo = false;
                    break;

                case EventType.CallDeliveredEvent:
                    CallDeliveredEvent callDelivered = (CallDeliveredEvent)evt;

                    ConvMetadata call = GetLinkedCall(callDelivered);

                    // Night call and supervise notified events clear the caller ID data,
                    // unless the call is a help request call.
                    if (((callDelivered.EventCause == CallDeliveredCause.Night) || (callDelivered.EventCause == CallDeliveredCause.SuperviseNotified))
                        && (call == null || call.IsMitaiRequestHelpCall == false))
                    {
                        cidCallerName = string.Empty;
                        cidCallerNumber = string.Empty;
                    }
                    else
                    {
                        cidCallerName = callDelivered.CalledDevice.Name;

                        cidCallerNumber = callDelivered.CalledDevice.Dn;

                        if (String.IsNullOrEmpty(cidCallerNumber))
                            cidCallerNumber = callDelivered.CalledDevice.DialedDigits;
                    }
                    break;

                case EventType.CallRetrievedEvent:
                    // The cast is checked before extraction but not before the cause test below.
                    CallRetrievedEvent callRetrieved = evt as CallRetrievedEvent;

                    // Handle Phone2Phone linked call data
                    if (callRetrieved != null)
                        ExtractCallInfoFromDevice(callRetrieved.ConnectedDevice, ref cidCallerName,
                                                  ref cidCallerNumber, ref cidDialedDigits, ref cidCollectedDigits,
                                                  false, GetGlobalCallId(evt));

                    // Agent retrieves carry empty caller information; clear it out so that the
                    // latest actual call data is kept on the stat objects.
                    if (callRetrieved.EventCause == CallRetreivedCause.AgentSameLine ||
                        callRetrieved.EventCause == CallRetreivedCause.AgentDiffLine)
                    {
                        if (cidCallerName == string.Empty) cidCallerName = null;
                        if (cidCallerNumber == string.Empty) cidCallerNumber = null;
                        if (cidDialedDigits == string.Empty) cidDialedDigits = null;
                        if (cidCollectedDigits == string.Empty) cidCollectedDigits = null;
                    }


                    break;

                case EventType.ForwardFeatureEvent:
                    // Forwarding events other than call forwarding, and activated features other
                    // than make busy, leave caller data unchanged.
                    if (((ForwardFeatureEvent)evt).FeatureType != CallForwardFeatureType.CallForwarding)
                        setCallInfo = false;
                    break;

                case EventType.ActivateFeatureEvent:
                    if (((ActivateFeatureEvent)evt).FeatureType != ActivateFeatureType.MakeBusyFeature)
                        setCallInfo = false;
                    break;

                case EventType.UserID:
                    setCallInfo = false;
                    break;

                case EventType.CallClearedEvent:
                case EventType.CallOriginatedEvent:
                case EventType.DeviceRemoved:
                case EventType.CallQueuedEvent:
                case EventType.CallTransferredEvent:
                case EventType.DeviceDroppedEvent:
                case EventType.InServiceEvent:
                case EventType.OutOfServiceEvent:
                    // A dropped route point end call keeps the current caller data. A local logout
                    // during a work timer takes it from the other device instead of clearing it.
                    if (evt.EventType == EventType.DeviceDroppedEvent)
                    {
                        //do not clear CID for RoutePointEndCall
                        DeviceDroppedEvent deviceDroppedEvent = (DeviceDroppedEvent)evt;
                        if (deviceDroppedEvent.EventCause == jaltaRen.CallControl.Events.DeviceDroppedCause.RphEC)
                        {
                            break;
                        }
                        else if (deviceDroppedEvent.EventCause == jaltaRen.CallControl.Events.DeviceDroppedCause.NormalLogoutWorktimer
                            && deviceDroppedEvent.EventState == jaltaRen.CallControl.Events.EventState.Local)
                        {
                            ExtractCallInfoFromDevice(deviceDroppedEvent.OtherDevice, ref cidCallerName, ref cidCallerNumber, ref cidDialedDigits, ref cidCollectedDigits, false, GetGlobalCallId(evt));
                            break;
                        }
                    }

                    {
                        bool clearCidData = true;
                        
                        // Among these events all clear the caller data, except queued events whose
                        // cause is not a wait timeout.
                        if (evt.EventType == EventType.CallQueuedEvent && ((CallQueuedEvent)evt).EventCause != CallQueuedCause.CppWaitTimeout)
                            clearCidData = false;
                    
                        if (clearCidData)
                            ClearCallerIdValues(ref cidCallerName, ref cidCallerNumber, ref cidCollectedDigits, ref cidDialedDigits);
                    }
                    break;

                // Held and conferenced events pass all four values as null but still reach
                // SetCallerIdValues, so they can drive the forced extension state change.
                case EventType.CallHeldEvent:
                case EventType.CallConferencedEvent:
                    break;

                default:
                    setCallInfo = false;
                    break;
            }

            // Update the stat object with the current call data
            if (setCallInfo)
                SetCallerIdValues(evt, cidDN, cidCallerName, cidCallerNumber, cidDialedDigits, cidCollectedDigits);
        }

        /// <summary>
        /// Returns the first call ID inside the event's global call ID, or null when the event has
        /// no global call ID.
        /// </summary>
        private static string GetGlobalCallId(BaseEvent evt)
        {
            ICallIdEvent gcidEvt = evt as ICallIdEvent;

            if (gcidEvt == null || gcidEvt.GlobalCallId == null)
                return null;
            return gcidEvt.GlobalCallId.GetFirstCallID();
        }

        /// <summary>
        /// Fetches tracked caller info and then, when linker data is not wanted, replaces name,
        /// number and dialed digits with the device's own values. When linker data is used, missing
        /// name and number become empty and missing dialed digits fall back to the device.
        /// Collected digits always come from the tracker, or empty.
        /// </summary>
        private void ExtractCallInfoFromDevice(BaseDevice device, ref string cidCallerName, ref string cidCallerNumber, ref string cidDialedDigits, ref string cidCollectedDigits, bool useCallLinkerData, string globalCallId = null)
        {
            // A device with no call reference is looked up with an empty call ID.
            GetCallTrackingInfo(this.PKey, (device.CallReferenceID == null) ? String.Empty : device.CallReferenceID.ID, ref cidCallerName, ref cidCallerNumber, ref cidDialedDigits, ref cidCollectedDigits, globalCallId);
            cidCallerName       = (!useCallLinkerData) ? device.Name                                      : cidCallerName ?? string.Empty;
            cidCallerNumber     = (!useCallLinkerData) ? device.Dn                                        : cidCallerNumber ?? string.Empty;
            cidDialedDigits     = (!useCallLinkerData) ? device.DialedDigits                             : cidDialedDigits ?? device.DialedDigits;
            cidCollectedDigits  = cidCollectedDigits ?? string.Empty;
        }

        private void ClearCallerIdValues(ref string cidCallerName, ref string cidCallerNumber, ref string cidCollectedDigits, ref string cidDialedDigits)
        {
            cidCallerName       = String.Empty;
            cidCallerNumber     = String.Empty;
            cidCollectedDigits  = String.Empty;
            cidDialedDigits     = String.Empty;
        }

        /// <summary>
        /// Finds the number that decides the call's rate for delivered, received and established
        /// events, then hands it to SetCallAccountingMonitorValues. Cleared and originated events
        /// pass an empty number; other types do nothing.
        /// </summary>
        private void ProcessCallAccountingMonitoring(BaseEvent evt)
        {
            string cidCallerNumber = string.Empty;
            string dialedDigits = string.Empty;
            bool setCallInfo = true;

            switch (evt.EventType)
            {
                case EventType.CallDeliveredEvent:
                    CallDeliveredEvent deliveredEvent = (CallDeliveredEvent)evt;
                    GetCallTrackingInfo(this.PKey, deliveredEvent.CalledDevice.CallReferenceID.ID, ref cidCallerNumber,ref dialedDigits);
                    // The tracker lookup is made, but for delivered calls the number is always
                    // replaced by the called device's dialed digits.
                    cidCallerNumber = deliveredEvent.CalledDevice.DialedDigits;

                    break;

                case EventType.CallReceivedEvent:
                    CallReceivedEvent receivedEvent = (CallReceivedEvent)evt;
                    GetCallTrackingInfo(this.PKey, receivedEvent.CallingDevice.CallReferenceID.ID, ref cidCallerNumber, ref dialedDigits);

                    // The tracked caller number wins for received calls, with the calling device's
                    // DN as fallback.
                    if (cidCallerNumber == null)
                        cidCallerNumber = receivedEvent.CallingDevice.Dn;

                    break;

                case EventType.CallClearedEvent:
                case EventType.CallOriginatedEvent:
                    break;

                case EventType.CallEstablishedEvent:
                    CallEstablishedEvent establishedEvent = evt as CallEstablishedEvent;
                    // An established event is costed as the call start it belongs to: the matching
                    // received event first, else the matching delivered event. When neither is
                    // found nothing is stored.
                    BaseEvent relatedCallStartEvent = GetCallEstablishedCorrespondingEvent(establishedEvent, EventType.CallReceivedEvent);

                    if (relatedCallStartEvent == null)
                        relatedCallStartEvent = GetCallEstablishedCorrespondingEvent(establishedEvent, EventType.CallDeliveredEvent);

                    if (relatedCallStartEvent is CallReceivedEvent)
                    {
                        CallReceivedEvent relatedCallReceivedStartEvent = relatedCallStartEvent as CallReceivedEvent;

                        GetCallTrackingInfo(this.PKey, relatedCallReceivedStartEvent.CallingDevice.CallReferenceID.ID, ref cidCallerNumber,ref dialedDigits);

                        if (cidCallerNumber == null)
                            cidCallerNumber = relatedCallReceivedStartEvent.CallingDevice.Dn;

                        // The start event replaces the established one, so the monitor values are
                        // set using the start event's type and DN.
                        evt = relatedCallStartEvent;
                    }

                    else if (relatedCallStartEvent is CallDeliveredEvent)
                    {
                        CallDeliveredEvent relatedCallDeliveredStartEvent = relatedCallStartEvent as CallDeliveredEvent;

                        GetCallTrackingInfo(this.PKey, relatedCallDeliveredStartEvent.CalledDevice.CallReferenceID.ID, ref cidCallerNumber, ref dialedDigits);

                        cidCallerNumber = relatedCallDeliveredStartEvent.CalledDevice.DialedDigits;
                        evt = relatedCallStartEvent;
                    }

                    else
                        setCallInfo = false;
                    break;

                default:
                    setCallInfo = false;
                    break;
            }

            if (setCallInfo)
                SetCallAccountingMonitorValues(evt, evt.DN, cidCallerNumber);
        }

        /// <summary>
        /// Stores caller-ID values on the extension, its associated agent and the employee. On the
        /// way it strips the outbound dialing prefix and may force an extension state change for
        /// idle-state events. Forwarding and waiting-call states replace or clear the values.
        /// </summary>
        private void SetCallerIdValues(BaseEvent evt, string cidDN, string cidCallerName, string cidCallerNumber, string cidDialedDigits, string cidCollectedDigits)
        {
            Guid? employeePkey;
            employeePkey = null;

            // SL-6464 : Strip the regions local prefixes off the CID
            if (evt.EventType == EventType.CallDeliveredEvent &&
                PhoneRegionalSettings != null && !string.IsNullOrEmpty(PhoneRegionalSettings.OutboundDialingPrefix) && PhoneRegionalSettings.LocalNumberMinLength != 32767 &&
                cidCallerNumber != null &&
                cidCallerNumber.Length > PhoneRegionalSettings.LocalNumberMinLength &&
                cidCallerNumber.StartsWith(PhoneRegionalSettings.OutboundDialingPrefix))
            {
                cidCallerNumber = cidCallerNumber.Substring(PhoneRegionalSettings.OutboundDialingPrefix.Length, cidCallerNumber.Length - PhoneRegionalSettings.OutboundDialingPrefix.Length);
            }

            VoiceAgent agent = DeviceManager.GetAgentByReportingDN(this.ID, cidDN) as VoiceAgent;
            // The extension is the agent's associated extension when the DN belongs to an agent,
            // otherwise the extension at that DN on this media server.
            VoiceExtn extn = (agent != null && agent.AssocExtn != null) ? (agent.AssocExtn as VoiceExtn) : (DeviceManager.GetExtn(this.ID, cidDN) as VoiceExtn);
            
            if (extn != null)
            {
                employeePkey = extn.EmployeePKey;
                ExtnNow extnNow = extn.ExtensionNow;

                // The state is read before any forced change, so the forwarding check below can
                // compare the old state with the new one.
                AgentStates extnNowState = (extnNow != null ? extnNow.EventState : AgentStates.Undefined);

                LineInfo overridingLine = extn.GetOverridingLine();

                // We wish to force updates to the extn object if it is "idle" so that it's correctly updated with the new caller Id in the database.
                bool forceStateChangeOnIdleExtn = false;

                // An overriding line that is not on an ACD call or an ACD hold always gets a
                // forced state change.
                if (overridingLine != null && overridingLine.CurrentLineState != LineStates.ACDHold && overridingLine.CurrentLineState != LineStates.ACD)
                {
                    forceStateChangeOnIdleExtn = true;
                }
                else
                {
                    //We always want to update the extension state for
                    //events that are known to be idle state events.
                    if (evt is DeviceDroppedEvent
                        || evt is CallReceivedEvent
                        || evt is CallConferencedEvent
                        || evt is CallHeldEvent
                        || evt is CallRetrievedEvent)
                    {
                        // Perform custom processing for identified events
                        if (evt is CallHeldEvent)
                        {
                            // Only when the extension was on an ACD line
                            if (overridingLine != null && overridingLine.CurrentLineState == LineStates.ACD)
                            {
                                forceStateChangeOnIdleExtn = true;
                            }
                        }
                        else if (evt is CallRetrievedEvent)
                        {
                            CallRetrievedEvent ec = (evt as CallRetrievedEvent);
                            try
                            {
                                ConvMetadata call = GetLinkedCall(ec);
                                KeyValuePair<string, string> initiator = new KeyValuePair<string, string>();
                                // The most recent transfer initiator is taken as the last entry of
                                // the call's transfer-initiator dictionary.
                                Dictionary<string, string> holdInitiators = call.TransferInitiators;
                                int numberOfHolds = 0;
                                if ( holdInitiators != null && holdInitiators.Count > 0)
                                {
                                    numberOfHolds = System.Convert.ToInt32(holdInitiators.Count);
                                    initiator = holdInitiators.ElementAt(numberOfHolds-1); //obtain most recent transfer initiator
                                }
                                
                                // A retrieve onto a different line is forced only when the
                                // extension's agent started the hold.
                                if (ec.EventCause != CallRetreivedCause.AgentSameLine)
                                {
                                    // Retrieving from hold is accurate when the agent initiated the hold.
                                    if (extn.AssocAgent != null && (initiator.Key == extn.AssocAgent.ID))
                                    {
                                        forceStateChangeOnIdleExtn = true;
                                    }
                                }
                                else
                                {
                                    // something retrieved to the agent that was not initiated by the agent i.e supervised transfer.
                                    if (extn.AssocAgent != null && (initiator.Key != extn.AssocAgent.ID))
                                    {
                                        // A same-line retrieve started by someone else is forced
                                        // after a single hold. With several holds it is forced
                                        // when the latest held device is this agent and the agent
                                        // also initiated a hold, or when neither holds.
                                        if (numberOfHolds == 1) // This is a single step transfer.
                                        {
                                            forceStateChangeOnIdleExtn = true;
                                        }
                                        else if ( holdInitiators !=null && numberOfHolds > 0)
                                        {
                                            var holdPair = call.HoldInitiatorHeldDevicePair.ElementAt(numberOfHolds-1);  //most recent device put on hold by most recent agent (of this call)

                                            if (holdPair.Value == extn.AssocAgent.ID && holdInitiators.ContainsKey(extn.AssocAgent.ID))
                                            {
                                                forceStateChangeOnIdleExtn = true;
                                            }
                                            else if (holdPair.Value != extn.AssocAgent.ID && !holdInitiators.ContainsKey(extn.AssocAgent.ID))
                                            {
                                                forceStateChangeOnIdleExtn = true;
                                            }
                                            else
                                            {
                                                forceStateChangeOnIdleExtn = false;
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                Logger.Log(Level.Error, "Error Caught in CallRetrievedEvent : " + e.ToString());
                            }
                        }
                        else // defaults
                        {
                            forceStateChangeOnIdleExtn = true;
                        }
                    }
                    else
                    {
                        forceStateChangeOnIdleExtn = false;
                    }
                }
                if (forceStateChangeOnIdleExtn)
                {
                    ForceExtensionStateChange(extn, evt);
                }

                if (extnNow != null)
                {
                    // In a forwarding work timer the caller values are cleared and the caller
                    // number becomes the forwarding destination. When forwarding is now off but
                    // the earlier state was forwarding, the values are just cleared.
                    if (extnNow.EventState == AgentStates.ForwardWorkTimer) //ForwardWorkTimer
                    {
                        ClearCallerIdValues(ref cidCallerName, ref cidCallerNumber, ref cidCollectedDigits, ref cidDialedDigits);
                        cidCallerNumber = extn.CallForwardingDestination;
                    }
                    else if (extn.IsCallForwardingEnabled == false && extnNowState == AgentStates.ForwardWorkTimer)
                    {
                        ClearCallerIdValues(ref cidCallerName, ref cidCallerNumber, ref cidCollectedDigits, ref cidDialedDigits);
                    }

                    // In a waiting-calls state the caller values are cleared before being stored.
                    if (extnNow.EventState == AgentStates.WaitingCalls) //WaitingCallsWorkTimer - handles off-hours(24hr), as well as on-hours
                    {
                        ClearCallerIdValues(ref cidCallerName, ref cidCallerNumber, ref cidCollectedDigits, ref cidDialedDigits);
                    }

                    extnNow.SetCallerIdValues(cidCallerName, cidCallerNumber, cidCollectedDigits, cidDialedDigits);
                }

                // The agent and employee key are switched to the extension's associated agent, so
                // the employee found below is the agent's when one is associated.
                agent = extn.AssocAgent;
                if (agent != null)
                {
                    employeePkey = agent.EmployeePKey;

                    AgentNowData agentNow = agent.AgentNow;
                    if (agentNow != null)
                    {
                        bool updateCallerIdOnAgentNow = true;
                        // For a dropped device the agent's values are updated only when the agent
                        // is idle, or for a local logout during a work timer.
                        if (evt.EventType == EventType.DeviceDroppedEvent)
                        {
                            updateCallerIdOnAgentNow = (agentNow.EventState == AgentStates.Idle);
                            DeviceDroppedEvent deviceDroppedEvent = (DeviceDroppedEvent)evt;
                            if (deviceDroppedEvent.EventCause == DeviceDroppedCause.NormalLogoutWorktimer && deviceDroppedEvent.EventState == jaltaRen.CallControl.Events.EventState.Local
                                && agentNow.EventState != AgentStates.Idle)
                            {
                                updateCallerIdOnAgentNow = true;
                            }
                        }

                        if (updateCallerIdOnAgentNow)
                        {
                            agentNow.SetCallerIdValues(cidCallerName, cidCallerNumber, cidCollectedDigits, cidDialedDigits);
                        }
                    }
                }
            }

            // The employee comes from the extension or, when present, its associated agent; with
            // no extension the key stays null.
            Employee employee = DeviceManager.GetEmployee(employeePkey);
            if (employee != null)
            {
                StatsEmployee.EmployeeNow empNow = employee.EmployeeNow;
                if (empNow != null)
                {
                    empNow.SetCallerIdValues(cidCallerName, cidCallerNumber, cidCollectedDigits, cidDialedDigits);
                }
            }
        }

        /// <summary>
        /// This emulates a voice state change 
        /// </summary>
        /// <param name="extension"></param>
        /// <param name="callControlEvent"></param>
        private void ForceExtensionStateChange(VoiceExtn extension, BaseEvent callControlEvent)
        {
            // Turns a call-control event into the state change the extension would get from an ACD
            // record. The extension's MiTAI time is set first, then the event type decides the
            // change. Extensions without a configured agent logged in get further idle, hold and
            // forwarding handling in the second switch.
            if (extension != null)
            {
                // SL-6446: Set the ACD time for the extension to that of this events time for accuracy.
                extension.SetMitaiTime(callControlEvent.EventTime);

                ExtnNow extnNow = extension.ExtensionNow;
                bool isRingGroupExtn = extension.IsRingGroupExtn;

                if (extnNow != null)
                {
                    AgentStates state;
                    switch (callControlEvent.EventType)
                    {
                        case EventType.InServiceEvent:
                            // An in-service event idles the extension only when its state is
                            // undefined or it is out of service.
                            if (extnNow.EventState == AgentStates.Undefined || !extnNow.InService)
                                extension.Idle(callControlEvent.EventTime, extension.GetOverridingLine());

                            break;
                        case EventType.OutOfServiceEvent:
                            // Out of service forces the agent's overriding state when a configured
                            // agent is logged in, otherwise the local state; with a logged-in
                            // agent but no associated agent it forces undefined.
                            state = AgentStates.Undefined;
                            if (extension.HasConfiguredAgentLoggedIn)
                            {
                                if (extension.AssocAgent != null)
                                    state = extension.AssocAgent.GetOverridingState();
                            }
                            else
                                state = AgentStates.Local;

                            extnNow.ForceState(state);

                            break;

                        case EventType.CallDeliveredEvent:
                            // These call delivered events are informative and need to be accounted for
                            CallDeliveredCause cause = ((callControlEvent as CallDeliveredEvent).EventCause);
                            // Only night deliveries, and agent transfers to a hot-desking agent's
                            // extension, are credited from delivered events.
                            if (cause == CallDeliveredCause.Night ||
                                // In the hotdesk case the user is present at the switch so the call should be credited to the hotdesk
                                ((extension.AssocAgent != null && extension.AssocAgent.IsHotdesking) && cause == CallDeliveredCause.AgentTransferCall))
                            {
                                extension.CreditDevice(callControlEvent);
                            }
                            break;

                        case EventType.CallConferencedEvent:
                            CallConferencedEvent conferenceEvent = (callControlEvent as CallConferencedEvent);
                            if (conferenceEvent != null)
                            {
                                // Retrieved-from-hold and whisper legs are credited only while the
                                // associated agent is dialing or conferencing.
                                if (conferenceEvent.EventCause == CallConferencedCause.RetrievedFromHold || conferenceEvent.EventCause == CallConferencedCause.WhisperToAgentLeg)
                                {
                                    if (extension.AssocAgent == null)
                                        break;

                                    switch (extension.AssocAgent.GetOverridingState())
                                    {
                                        case AgentStates.TalkingICDial:
                                        case AgentStates.TalkingPLDial:
                                        case AgentStates.Conferencing:
                                            extension.CreditDevice(callControlEvent);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            break;

                        case EventType.CallHeldEvent:
                            LineInfo overridingLine = extension.GetOverridingLine();
                            if (overridingLine == null)
                                break;
                            // A hold is placed on the overriding line; with no overriding line
                            // nothing happens.
                            extension.Hold(callControlEvent.EventTime, overridingLine);
                            break;

                        case EventType.CallReceivedEvent:
                            CallReceivedEvent callReceivedEvent = callControlEvent as CallReceivedEvent;
                            if (callReceivedEvent != null)
                            {
                                // Check for "Recall" on hold transfers to not count the time the recall to the extn was on hold
                                if (extension.HasConfiguredAgentLoggedIn && extension.HasReceivedACD && extension.AssocQueue != null
                                    && extension.GetCurrentQueue() != null && callReceivedEvent.EventCause == CallReceivedCause.RecallingAgent)
                                {
                                    LineInfo line = extension.GetOverridingLine();
                                    if (line != null)
                                    {
                                        if (extension.IsHeld(line) == true)
                                        {
                                            // If this is a transfer recall
                                            extension.IsRecallReceived = true;
                                            line.RingingACD(callReceivedEvent.EventTime, extension.AssocQueue);
                                        }
                                    }
                                }
                            }

                            break;

                        case EventType.CallEstablishedEvent:
                            // After a recall, the established event answers the ringing line as
                            // ACD for the queue that the linked call holds for this device. The
                            // recall flag is cleared in every case.
                            if (extension.IsRecallReceived == true)
                            {
                                CallEstablishedEvent establishedEvent = (CallEstablishedEvent)callControlEvent;
                                ConvMetadata linkedCall = GetLinkedCall(establishedEvent);

                                if (linkedCall != null && extension.HasConfiguredAgentLoggedIn && extension.HasReceivedACD &&
                                    extension.AssocQueue != null && linkedCall.GetQueueForDevice(extension) != null)
                                {
                                    LineInfo line = extension.GetOverridingLine();

                                    if (line == null) //SL-16056 Prevent "Object reference not set to an instance of an object" exception
                                        break;

                                    if (line.IsRinging)
                                        line.AnswerACD(establishedEvent.EventTime, linkedCall.GetQueueForDevice(extension));
                                }

                                extension.IsRecallReceived = false;
                            }
                            break;

                        case EventType.CallRetrievedEvent:
                            CallRetrievedEvent callRetrieved = (CallRetrievedEvent)callControlEvent;
                            // A local same-line retrieve takes the extension out of hold.
                            if (callRetrieved.EventCause == CallRetreivedCause.AgentSameLine && callRetrieved.EventState.Equals(EventState.Local))
                            {
                                // This applies to supervisor or monitor where supervisor presses page button
                                extension.RetrieveHold(callRetrieved.EventTime, extension.GetOverridingLine());
                            }
                            break;

                        case EventType.CallClearedEvent:
                            extension.CreditDevice(callControlEvent);
                            break;

                        case EventType.CallOriginatedEvent:
                            extension.CreditDevice(callControlEvent);
                            break;

                        case EventType.DeviceDroppedEvent:
                            extension.CreditDevice(callControlEvent);
                            break;
                        default:
                            break;
                    }
                }


                // For extensions without a configured agent logged in: cleared and originated
                // calls retrieve a held line or go idle, and wait-timeout queue events set
                // waiting-call. Activated features are credited, forwarding is recorded, and drops
                // other than route-point and work-timer logout causes idle the extension.
                if (extnNow != null && extension.HasConfiguredAgentLoggedIn == false) // Bug fix for RIR GC 462997
                {
                    switch (callControlEvent.EventType)
                    {
                        case EventType.CallClearedEvent:
                        case EventType.CallOriginatedEvent:

                            if (extension.IsHeld(extension.GetOverridingLine()))
                                extension.RetrieveHold(callControlEvent.EventTime, extension.GetOverridingLine());
                            else
                            {
                                if (extension.GetOverridingState() != AgentStates.Idle)
                                    extension.Idle(callControlEvent.EventTime, extension.GetOverridingLine());

                                extnNow.ForceState(AgentStates.Idle);
                            }
                            break;

                        case EventType.CallQueuedEvent:
                            // A call queued on a wait timeout places the extension in the waiting call state
                            if (((CallQueuedEvent)callControlEvent).EventCause == CallQueuedCause.CppWaitTimeout)
                                extnNow.ForceState(AgentStates.WaitingCall);
                            break;

                        case EventType.ActivateFeatureEvent:
                            ActivateFeatureEvent featureEvent = (ActivateFeatureEvent)callControlEvent;
                            if ((featureEvent.State == FeatureState.Activated || featureEvent.State == FeatureState.RequestCompleted))
                            {
                                extension.CreditDevice(callControlEvent);
                            }
                            break;

                        case EventType.ForwardFeatureEvent:
                            ForwardFeatureEvent forwardEvent = (ForwardFeatureEvent)callControlEvent;
                            FeatureState state = forwardEvent.State;

                            if (state == FeatureState.Activated || state == FeatureState.RequestCompleted)
                            {
                                extnNow.CreditCallForwarding(forwardEvent.State == FeatureState.Activated, forwardEvent.ForwardDestination);
                            }
                            break;

                        case EventType.DeviceDroppedEvent:
                            DeviceDroppedEvent deviceDroppedEvent = callControlEvent as DeviceDroppedEvent;
                            if (deviceDroppedEvent.EventCause != jaltaRen.CallControl.Events.DeviceDroppedCause.RphEC && deviceDroppedEvent.EventCause != jaltaRen.CallControl.Events.DeviceDroppedCause.RphQC
                                && deviceDroppedEvent.EventCause != jaltaRen.CallControl.Events.DeviceDroppedCause.NormalLogoutWorktimer)
                            {
                                extension.Idle(callControlEvent.EventTime, extension.GetOverridingLine());
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// ICP nodes support presence only for a PBX version whose major part is 10 or higher, and
        /// PBX ACD nodes always do; all other node types do not.
        /// </summary>
        void LoadPresenceSupported()
        {
            switch (m_NodeType)
            {
                case NodeTypes.pfTYPE_ICP_NODE:
                    m_PresenceSupported = GetPbxVersionSupportsPresence();
                    break;
                case NodeTypes.pfTYPE_PBXACD_NODE:
                    m_PresenceSupported = true;
                    break;
                default:
                    m_PresenceSupported = false;
                    break;
            }
        }

        /// <summary>
        /// Reads the PBX version from the single MiTAI attribute row of this node; with no row,
        /// several rows or a null version it returns false. For example, 10.1 has major 10 and
        /// returns true, while 9.0 returns false.
        /// </summary>
        bool GetPbxVersionSupportsPresence()
        {
            DataRow[] rows = Global.YoursiteDS.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI.Select(String.Format("FKNode='{0}'", this.PKey));
            string pbxVersion = null;

            if (rows.Length == 1)
            {
                DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow row = rows[0] as DSYourSite.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow;
                if (row != null)
                    pbxVersion = row.IsPbxVersionNull() ? null : row.PbxVersion;
            }

            return !String.IsNullOrEmpty(pbxVersion) && VerifyVersion(pbxVersion, 10);
        }

        /// <summary>
        /// Returns whether the major part of the parsed version is at least the given minimum;
        /// argument, format and overflow errors from parsing give false.
        /// </summary>
        protected static bool VerifyVersion(string pbxVersion, int minimumMajorVersion)
        {
            try
            {
                return MixmlUtility.ToVersion(pbxVersion).Major >= minimumMajorVersion;
            }
            catch (ArgumentException)
            {
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }

            return false;
        }

        /// <summary>
        /// Life-cycle reporting is on for this media only when the enterprise enables it and the
        /// node is not switched off in configuration.
        /// </summary>
        void LoadCallTrackingProperty()
        {
            if (this.StatisticManager != null && this.StatisticManager.Enterprise != null)
            {
                m_LifeCycleReportingEnabled = this.StatisticManager.Enterprise.IsLifeCycleReportsOn && this.IsLifeCycleReportsOnForThisMedia();
            }
        }

        /// <summary>
        /// Reads the LifecycleReporting/Nodes section and looks up this server by name. Only a
        /// value of off, in any letter case, disables it; a missing section, missing entry or read
        /// error leaves it on.
        /// </summary>
        private bool IsLifeCycleReportsOnForThisMedia()
        {
            string value = null;

            try
            {
                NameValueCollection nodes = (NameValueCollection) ConfigurationManager.GetSection("LifecycleReporting/Nodes");
                if (nodes != null)
                {
                    value = nodes[this.Name];
                }
            }
            catch(Exception ex)
            {
                if (Logger.ShouldLog(Level.Debug) && Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, ex);
                }
            }
            return value == null || ! value.Equals("off", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// This function locates if there are any mitai events which contain information about MKB / DND activation
        /// for an extension.
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        ActivateFeatureEvent GetAgentMKBDNDEvent(IACDRecord record)
        {
            if (record != null)
            {
                if (record.MiTaiCallControlEvent != null)
                {
                    BaseCallControlEvent evt = record.MiTaiCallControlEvent;

                    // Handle MKB / DND notifications
                    if (evt.EventType == EventType.ActivateFeatureEvent)
                    {
                        ActivateFeatureEvent featureEvt = evt as ActivateFeatureEvent;

                        if (featureEvt != null)
                        {
                            if (featureEvt.FeatureType == jaltaRen.CallControl.Events.ActivateFeatureType.MakeBusyFeature ||
                                featureEvt.FeatureType == jaltaRen.CallControl.Events.ActivateFeatureType.DNDFeature)
                            {
                                return featureEvt;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// This function loads the telephony regional settings parameters that are useful for
        /// defining when and how calls are to be identified.
        /// </summary>
        protected void LoadPhoneRegionalSettings()
        {
            DSYourSite.tblEnterpriseConfig_NodeRow row = Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(PKey);
            m_PhoneRegionalSettings = new TelephoneRegionalSettings();

            if (row != null)
            {
                try
                {
                    // Minimum and maximum digits are cast to Int16.
                    if (row.IsMinimumDigitsNull() == false)
                        m_PhoneRegionalSettings.LocalNumberMinLength = (Int16)row.MinimumDigits;

                    if (row.IsMaximumDigitsNull() == false)
                        m_PhoneRegionalSettings.LocalNumberMaxLength = (Int16)row.MaximumDigits;

                    if (row.IsPostfixDigitsNull() == false)
                        m_PhoneRegionalSettings.DialOutPostfix = row.PostfixDigits;

                    if (row.IsPrefixDigitsNull() == false)
                        m_PhoneRegionalSettings.DialOutPrefix = row.PrefixDigits;

                    if (row.IsOutboundDialingPrefixNull() == false)
                        m_PhoneRegionalSettings.OutboundDialingPrefix = row.OutboundDialingPrefix;
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Audits only in live mode with auditing enabled. Every 1000 records the counter is reset
        /// and a full audit runs if the 15-minute slot changed. Otherwise all queues, queue groups
        /// and extensions, plus agents on offboard media, are audited once per minute of ACD time.
        /// </summary>
        void AuditAfterSoManyRecords()
        {
            if (!Global.IsRunningInLiveRealtimeMode)
            {
                return;
            }

            if (!GlobalStats.StatisticGlobal.Settings.PerformStatAuditing)
            {
                return;
            }

            if (m_RecordsProcessedSinceLastAudit >= 1000)
            {
                if (Logger.ShouldLog(Level.Debug))
                    Logger.Log(Level.Debug, "VoiceMediaServer - CreditACD - 1000 Records processed on media {0} at {1}", this.ID, ACDTime);

                m_RecordsProcessedSinceLastAudit = 0;
                // For example, 10:37 is 38220 seconds, and 38220 / 900 truncates to slot 42.
                int currentInterval = (int)(ACDTime.TimeOfDay.TotalSeconds / 900);


                // Any change of slot, including the drop back to low numbers after midnight,
                // allows a new full audit. The day-change path resets only the record count.
                if (m_LastAuditedInterval != currentInterval)
                {
                    if (Logger.ShouldLog(Level.Debug))
                        Logger.Log(Level.Debug, "VoiceMediaServer - CreditACD - Auditing triggered on media {0} lastAudit interval: {1} , currentInterval {2}", this.ID, m_LastAuditedInterval, currentInterval);

                    m_LastAuditedInterval = currentInterval;
                    AuditDevices();
                }
            }
            else if ((ACDTime - m_LastQueueAuditTime).TotalMinutes >= 1)
            {
                m_LastQueueAuditTime = ACDTime;
                AuditDevices(Queues);
                AuditQueueGroups();
                AuditDevices(Extns);

                if (MediaTypeHelper.IsOffboardMedia(NodeType))
                    AuditDevices(Agents);
            }
        }

        /// <summary>
        /// Sets the current rate, toll-fraud flag and time on the costed extension, its agent and
        /// the employee. The rate comes from the trunk's carrier plan: outbound tree or internal
        /// rate for delivered calls, DNIS rate for received calls. Trunk DNs and delivered calls
        /// that cannot be costed are skipped.
        /// </summary>
        private void SetCallAccountingMonitorValues(BaseEvent evt, string cidDN, string cidCallerNumber)
        {
            if (evt == null)
                throw new ArgumentNullException("evt");

            // A call is internal when the delivered call's called device, or the received call's
            // calling device, is in the local domain.
            bool isInternalCall = false;
            switch (evt.EventType)
            {
                case EventType.CallDeliveredEvent:
                    if (((CallDeliveredEvent)evt).CalledDevice.DeviceDomain == DeviceDomain.Local)
                        isInternalCall = true;
                    break;

                case EventType.CallReceivedEvent:
                    if (((CallReceivedEvent)evt).CallingDevice.DeviceDomain == DeviceDomain.Local)
                        isInternalCall = true;
                    break;
            }


            if (evt.EventType == EventType.CallDeliveredEvent)
            {
                // Stripping the dialing prefix turns an internal delivered call into an external
                // one when the remaining number is at least the local minimum length.
                if (PhoneRegionalSettings != null &&
                !string.IsNullOrEmpty(PhoneRegionalSettings.OutboundDialingPrefix) &&
                PhoneRegionalSettings.LocalNumberMinLength != 32767 &&
                    cidCallerNumber != null && (cidCallerNumber.Length > PhoneRegionalSettings.LocalNumberMinLength) &&
                    (cidCallerNumber.StartsWith(PhoneRegionalSettings.OutboundDialingPrefix)))
                {
                    cidCallerNumber = cidCallerNumber.Substring(PhoneRegionalSettings.OutboundDialingPrefix.Length,
                        (cidCallerNumber.Length - PhoneRegionalSettings.OutboundDialingPrefix.Length));

                    if (isInternalCall)
                    {
                        if (cidCallerNumber.Length >= PhoneRegionalSettings.LocalNumberMinLength)
                            isInternalCall = false;
                    }
                }
                else if (isInternalCall == false)
                {
                    // no point in having the stat object properly determine carrier plans.
                    return;
                }
            }

            VoiceAgent agent = DeviceManager.GetAgentByReportingDN(this.ID, cidDN) as VoiceAgent;
            VoiceExtn extn = (agent != null && agent.AssocExtn != null) ? (agent.AssocExtn as VoiceExtn) : (DeviceManager.GetExtn(this.ID, cidDN) as VoiceExtn);
            Guid? employeePkey = null;
            bool isTollFraud = false;

            DateTime currentTime = DateTime.MinValue;
            CarrierPlan plan = null;
            Rate rate = null;
            Guid rateKey = Guid.Empty;
            DigitPattern match = null;

            // Fix for SL-13611 - Trunk level stat objects shouldn't be getting CAT updates (as they don't always accurately represent duration)
            VoiceTrunk trunk = DeviceManager.GetTrunk(this.ID, cidDN) as VoiceTrunk;
            if (trunk != null)
                return;

            switch (evt.EventType)
            {
                case EventType.CallDeliveredEvent:
                    // When the trunk gives no plan, the default carrier plan is used; a start
                    // event with no plan at all is logged and skipped.
                    plan = GetCarrierPlan(evt as CallDeliveredEvent) ?? DefaultCarrierPlan;
                    break;

                case EventType.CallReceivedEvent:
                    plan = GetCarrierPlan(evt as CallReceivedEvent) ?? DefaultCarrierPlan;
                    break;
            }

            if (plan == null && (evt.EventType == EventType.CallDeliveredEvent || evt.EventType == EventType.CallReceivedEvent))
            {
                if (Logger.ShouldLog(Level.Debug))
                    Logger.Log(Level.Debug, "Call Accounting Monitor - Carrier Plan Null For mediaServer: " + this.ID);

                return;
            }

            if (plan != null)
            {
                if (evt.EventType == EventType.CallDeliveredEvent)
                {
                    // Internal delivered calls use the internal root rate. External ones start
                    // from the outbound root rate, replaced by the outbound tree's match for the
                    // number when one is found.
                    if (isInternalCall)
                        rate = plan.InternalPatternRoot.Rate;
                    else
                    {
                        rate = plan.OutboundPatternRoot.Rate;
                        match = plan.OutboundTree.Traverse(cidCallerNumber);
                        if (match != null)
                            rate = match.Rate;
                    }
                }
                else if (evt.EventType == EventType.CallReceivedEvent)
                {
                    CallReceivedEvent callReceivedEvent = (CallReceivedEvent)evt;
                    if (!isInternalCall)
                    {
                        // External received calls look up DNIS by dialed digits, then through the
                        // tracked call's DNIS. A DNIS rate found this way replaces the rate and
                        // clears any match.
                        DNISDigits dnis = this.DeviceManager.GetDNIS(this.ID, callReceivedEvent.DialedDigits);
                        // If we cannot find it from the DN, check if there is a conversation tracker..
                        if (dnis == null)
                            dnis = this.GetDnisByGlobalCallId(GetGlobalCallId(callReceivedEvent));

                        if (dnis != null) //check of availability of dnis
                        {
                            Rate rateFromDnis = plan.GetDNISRate(dnis);
                            if (rateFromDnis != null)
                            {
                                rate = rateFromDnis;
                                match = null;
                            }
                        }
                        else if (Logger.ShouldLog(Level.Debug))
                        {
                            Logger.Log(Level.Debug, "Call Accounting Monitor - Can not obtain the DNIS numbers for record:{0}{1}", Environment.NewLine, evt.RawData);
                        }
                    }

                }
                else
                {
                    return;
                }
            }
            
            // Toll fraud is taken from the matched outbound pattern, and is forced off for cleared
            // and originated events.
            if (match != null)
                isTollFraud = match.IsTollFraud;

            if (match != null)
            {
                if (evt.EventType == EventType.CallClearedEvent || evt.EventType == EventType.CallOriginatedEvent)
                    isTollFraud = false;
            }

            // The conversation tracker's time is used when tracking exists, otherwise the relative
            // ACD time.
            ConversationTracker callTracker = this.StatisticManager.CallTracking;
            if (callTracker != null)
                currentTime = callTracker.CurrentTime;
            else
                currentTime = this.m_relativeACDTime;

            // External start events with no rate are logged and skipped; internal calls and other
            // events continue with an empty rate key.
            if (rate != null)
                rateKey = rate.ID;
            else if (!isInternalCall)
            {
                if (evt.EventType == EventType.CallDeliveredEvent || evt.EventType == EventType.CallReceivedEvent)
                {
                    if (Logger.ShouldLog(Level.Debug))
                        Logger.Log(Level.Debug, "Call Accounting Monitor - Cannot obtain rate for call on {0} for dialed digits : {1} ", currentTime, cidCallerNumber);

                    return;
                }
            }

            // Only costed extensions and their agents are updated, but the employee lookup below
            // still runs with a null key when the extension is not costed.
            if (extn != null && extn.IsCosted == true)
            {
                employeePkey = extn.EmployeePKey;

                ExtnNow extnNow = extn.ExtensionNow;

                if (extnNow != null)
                    extnNow.SetCallAccountingMonitorValues(currentTime, isTollFraud, rateKey);

                agent = extn.AssocAgent;
                if (agent != null)
                {
                    employeePkey = agent.EmployeePKey;

                    AgentNowData agentNow = agent.AgentNow;
                    if (agentNow != null)
                        agentNow.SetCallAccountingMonitorValues(currentTime, isTollFraud, rateKey);
                }
            }

            Employee employee = DeviceManager.GetEmployee(employeePkey);
            if (employee != null)
            {
                StatsEmployee.EmployeeNow empNow = employee.EmployeeNow;
                if (empNow != null)
                    empNow.SetCallAccountingMonitorValues(currentTime, isTollFraud, rateKey);
            }
        }

        /// <summary>
        /// Finds the outbound trunk from the called external device's trunk number and returns the
        /// first carrier plan among its trunk groups. This happens only when every group has
        /// costing enabled; otherwise it returns null.
        /// </summary>
        CarrierPlan GetCarrierPlan(CallDeliveredEvent evt)
        {
            if (evt == null)
                throw new ArgumentNullException("evt");

            VoiceTrunk trunk = null;
            if (evt.CalledDevice != null && evt.CalledDevice.DeviceDomain == DeviceDomain.External)
                trunk = DeviceManager.GetTrunk(this.ID, ((ExternalDevice)evt.CalledDevice).TrunkNumber) as VoiceTrunk;

            if (trunk == null)
            {
                if (Logger.ShouldLog(Level.Debug))
                    Logger.Log(Level.Debug, "Call Accounting Monitor - Couldn't get the Trunk for the Outbound call: " + evt.RawData);
            }
            else if (IsCostingEnabled(trunk) && trunk.TrunkGroups != null)
            {
                foreach (TrunkGrp tGrp in trunk.TrunkGroups)
                {
                    if (tGrp.CarrierPlan != null)
                    {
                        return tGrp.CarrierPlan;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns true if all the trunkGrps of this trunk have costing enabled.
        /// </summary>
        /// <param name="trunk">The trunk to determine if costing is enabled on.</param>
        /// <returns>True is the trunk is costed, false otherwise</returns>
        public bool IsCostingEnabled(Trunk trunk)
        {
            for (int i = 0; i < trunk.TrunkGroups.Count; ++i)
            {
                if (!trunk.TrunkGroups[i].IsCostingEnabled)
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Like the delivered version but for the calling external device; intra-switch trunks
        /// return null so the default plan is used.
        /// </summary>
        CarrierPlan GetCarrierPlan(CallReceivedEvent evt)
        {
            if (evt == null)
                throw new ArgumentNullException("evt");

            VoiceTrunk trunk = null;
            if (evt.CallingDevice != null && evt.CallingDevice.DeviceDomain == DeviceDomain.External)
                trunk = DeviceManager.GetTrunk(this.ID, ((ExternalDevice)evt.CallingDevice).TrunkNumber) as VoiceTrunk;

            if (trunk != null && trunk.IsIntraSwitch == true)
                return null;
            
            if (trunk == null)
            {
                if (Logger.ShouldLog(Level.Debug))
                    Logger.Log(Level.Debug, "Call Accounting Monitor - Couldn't get the Trunk for the Inbound call: {0}", evt.RawData);
            }
			else if (IsCostingEnabled(trunk) && trunk.TrunkGroups != null)
            {
                foreach (TrunkGrp tGrp in trunk.TrunkGroups)
                {
                    if (tGrp.CarrierPlan != null)
                    {
                        return tGrp.CarrierPlan;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Reads the DNIS of the tracked call and finds its DNIS device on this media; returns null
        /// when tracking, the call or its DNIS is missing.
        /// </summary>
        private DNISDigits GetDnisByGlobalCallId(string globalCallId)
        {
            ConversationTracker callTracker = this.StatisticManager.CallTracking;

            if (callTracker == null)
                return null;

            ConvMetadata call = callTracker.GetCall(globalCallId);
            string dnis = (call != null) ? call.PFDNIS : null;

            if (string.IsNullOrEmpty(dnis))
                return null;

            return this.StatisticManager.GetDNIS(this.ID, dnis) as DNISDigits;
        }

        /// <summary>
        /// This function checks the SysID of a record against what we have in the config.
        /// If a mismatch is found an alarm is raised 
        /// </summary>
        /// <param name="smdrRecordSysId"></param>
        private void CheckSysIdAgainstConfig(string smdrRecordSysId)
        {
            // Skipped in on-demand summarize mode. A non-empty record SysID that differs
            // numerically from the configured one posts a mismatch alarm and records the time.
            if(Global.IsOnDemandSummarizeMode)
            {
                return;
            }

            if (!string.IsNullOrEmpty(smdrRecordSysId) && Convert.ToInt32(smdrRecordSysId) != GetSysIDFromConfig())
            {
                if (Logger.ShouldLog(Level.Debug))
                    Logger.Log(Level.Debug, "VoiceMediaServer - CheckSysIdAgainstConfig - mismatch for sysIds {0},{1}", smdrRecordSysId, GetSysIDFromConfig());

                AsyncAlarmClient.PostMediaServerAlarm(AlarmIdentifiers.SysIDConfigMismatch, PKey, true, String.Empty, String.Empty);
                m_LastSysIDConfigAlarmRaised = TimeData.ACDTime;
            }
        }

        /// <summary>
        /// This raises a specific kind of media server alarm
        /// stating that an SMDR rollback has been seen on a media
        /// </summary>
        /// <param name="drift">The rollback time difference</param>
        /// <param name="smdrRecord">The SMDR record that caused the alarm</param>
        public void RaiseSMDRTimeRollbackForMediaAlarm(TimeSpan drift, string smdrRecord)
        {
            // Only the enterprise service posts this alarm. The message lists the media, the
            // configured rollback threshold, the rollback size and the raw record, and the posting
            // time is kept for LastSMDRRollbackAlarmRaised.
            if (!Global.RunningInEnterpriseService)
            {
                return;
            }

            if (Logger.ShouldLog(Level.Debug))
                Logger.Log(Level.Debug, "VoiceMediaServer ID: '{0}' - RaiseSMDRTimeRollbackForMediaAlarm - setting the SMDRTimeRollback alarm - rollback: '{1}' for SMDR: '{2}'", this.ID, drift.ToString(), smdrRecord);

            StringBuilder alarmMessageBuilder = new StringBuilder();
            alarmMessageBuilder.AppendLine(string.Format("VoiceMediaServer Name: '{0}'  ID: '{1}'", Name, ID));
            alarmMessageBuilder.AppendLine(string.Format("SmdrRollbackThreshold (Seconds): {0}", GlobalStats.StatisticGlobal.Settings.SmdrRollbackThreshold));
            alarmMessageBuilder.AppendLine(string.Format("Rollback: '{0}'  (TotalSeconds): {1}", drift.ToString(), drift.TotalSeconds));
            alarmMessageBuilder.AppendLine(smdrRecord);

            AsyncAlarmClient.PostMediaServerAlarm(AlarmIdentifiers.SMDRTimeRollback, PKey, true, null, alarmMessageBuilder.ToString());
            m_LastSMDRRollbackAlarmRaised = TimeData.ACDTime;
        }
        
        /// <summary>
        /// This function checks that all devices referenced by the SMDR record are valid.
        /// If one is missing, an alarm is raised.
        /// </summary>
        /// <param name="record">The record to examine</param>
        private void CheckSmdrRecordForMissingDevices(ISMDRRecord record)
        {
            // Flags parties of an SMDR record for a missing-device alarm and then updates the
            // alarms; skipped in on-demand summarize mode.
            if (Global.IsOnDemandSummarizeMode)
            {
                return;
            }

            bool historicalAlarmRaised = false;
            bool confExists = false;
            bool agentHistorical = false;
            bool dummyVariable = false; //Historical alarms are never raised for SMDR records.

            #region SMDR parser
            // Each next lookup runs only if the previous one set its flag, and the called party is
            // flagged only when all four lookups set it; trunk and queue parties are not checked.
            if (!String.IsNullOrEmpty(record.Parser.CalledParty) && !record.Parser.IsCalledPartyTrunk && !record.Parser.IsCalledPartyQueue)
            {
                CheckAgentExistenceInDSYoursite(record.Parser.CalledParty, out confExists, out agentHistorical);
                if (confExists)
                {
                    CheckExtnExistenceInDSYoursite(record.Parser.CalledParty, out confExists, out agentHistorical);
                    if (confExists)
                    {
                        CheckHuntGroupExistenceInDSYoursite(record.Parser.CalledParty, out confExists, out agentHistorical);
                        if (confExists)
                        {
                            CheckRingGroupExistenceInDSYoursite(record.Parser.CalledParty, out confExists, out agentHistorical);
                            if (confExists)
                            {
                                MissingDevicesInUse[DeviceTypes.VoiceExtension][record.Parser.CalledParty] = AlarmState.RaiseMe;
                                historicalAlarmRaised = true;
                            }
                        }
                    }
                }
            }

            // The calling party goes through the agent and extension lookups only.
            if (!String.IsNullOrEmpty(record.Parser.CallingParty) && !record.Parser.IsCallingPartyTrunk)
            {
                CheckAgentExistenceInDSYoursite(record.Parser.CallingParty, out confExists, out agentHistorical);
                if (confExists)
                {
                    CheckExtnExistenceInDSYoursite(record.Parser.CallingParty, out confExists, out agentHistorical);
                    if (confExists)
                    {
                        MissingDevicesInUse[DeviceTypes.VoiceExtension][record.Parser.CallingParty] = AlarmState.RaiseMe;
                        historicalAlarmRaised = true;
                    }
                }
            }

            // Third parties that are trunks or start with P are not checked.
            if (!String.IsNullOrEmpty(record.Parser.ThirdParty) && !record.Parser.IsThirdPartyTrunk && !record.Parser.ThirdParty.StartsWith("P"))
            {
                CheckAgentExistenceInDSYoursite(record.Parser.ThirdParty, out confExists, out agentHistorical);
                if (confExists)
                {
                    CheckExtnExistenceInDSYoursite(record.Parser.ThirdParty, out confExists, out agentHistorical);
                    if (confExists)
                    {
                        CheckHuntGroupExistenceInDSYoursite(record.Parser.ThirdParty, out confExists, out agentHistorical);
                        if (confExists)
                        {
                            CheckRingGroupExistenceInDSYoursite(record.Parser.ThirdParty, out confExists, out agentHistorical);
                            if (confExists)
                            {
                                MissingDevicesInUse[DeviceTypes.VoiceExtension][record.Parser.ThirdParty] = AlarmState.RaiseMe;
                                historicalAlarmRaised = true;
                            }
                        }
                    }
                }
            }

            if (!String.IsNullOrEmpty(record.Parser.AccCode))
            {
                CheckAccountCodeExistenceInDSYoursite(record.Parser.AccCode, out confExists, out agentHistorical);
                if (confExists)
                {
                    MissingDevicesInUse[DeviceTypes.AccountCode][record.Parser.AccCode] = AlarmState.RaiseMe;
                    historicalAlarmRaised = true;
                }
            }

            // DNIS digits longer than seven characters are not checked.
            if (!String.IsNullOrEmpty(record.Parser.DNISDigits) && record.Parser.DNISDigits.Length <= 7)
            {
                CheckDNISExistenceInDSYoursite(record.Parser.DNISDigits, out confExists, out agentHistorical);
                if (confExists)
                {
                    MissingDevicesInUse[DeviceTypes.DNIS][record.Parser.DNISDigits] = AlarmState.RaiseMe;
                    historicalAlarmRaised = true;
                }
            }

            if (record.CallingParty != null)
            {
                // Dialed digits starting with P are checked as queues, except when the calling
                // party is trunk 9999.
                if (!(record.CallingParty is VoiceTrunk) || !record.CallingParty.ID.Equals("9999"))
                {
                    foreach (string digit in record.Parser.DigitsDialedParsed)
                    {
                        if (digit.StartsWith("P"))
                        {
                            CheckQueueExistenceInDSYoursite(digit, out confExists, out agentHistorical);
                            if (confExists)
                            {
                                MissingDevicesInUse[DeviceTypes.HuntGroup][digit] = AlarmState.RaiseMe;
                                historicalAlarmRaised = true;
                            }
                        }
                    }
                }
            }
            // The historical flag for SMDR records is always false.
            UpdateDevicesAlarms(true, false, historicalAlarmRaised, dummyVariable);
            #endregion
        }

        private void CheckAcdRecordForMissingDevices(IACDRecord record)
        {
            // Same checks for ACD records: agent, extension, queue, MKB reason code and account
            // code. Ghost IDs are not checked, and in on-demand summarize mode nothing is done.
            if (Global.IsOnDemandSummarizeMode)
            {
                return;
            }

            bool historicalAlarmRaised = false;
            bool confExists = false;
            bool agentHistorical = false;
            bool voiceAgentStillInUse = false;

            #region SMDR parser
            if (record.Agent != null && record.Agent.ID != GHOST_ID)
            {
                CheckAgentExistenceInDSYoursite(record.Agent.ID, out voiceAgentStillInUse, out agentHistorical);
                if (voiceAgentStillInUse)
                {
                    MissingDevicesInUse[DeviceTypes.Agent][record.Agent.ID] = AlarmState.RaiseMe;
                    historicalAlarmRaised = true;

                    // As stated in GC JIRA SL-1542 - determination: OPS import will treat historical as active agent, so clear the alarm when this happens
                    // otherwise it will just remain posted - should not occur under any other circumstances
                    if (HistoricalDevicesInUse[DeviceTypes.Agent].ContainsKey(record.Agent.ID))
                    {
                        HistoricalDevicesInUse[DeviceTypes.Agent][record.Agent.ID] = AlarmState.ClearMe;
                        agentHistorical = false;
                    }
                }

                // An agent reported historical is flagged in the historical set, and that is
                // passed on as the last argument to UpdateDevicesAlarms.
                if (agentHistorical)
                {
                    HistoricalDevicesInUse[DeviceTypes.Agent][record.Agent.ID] = AlarmState.RaiseMe;
                    confExists = true;
                }
            }

            if (record.Extn != null && record.Extn.ID != GHOST_ID)
            {
                CheckExtnExistenceInDSYoursite(record.Extn.ID, out voiceAgentStillInUse, out agentHistorical);
                if (voiceAgentStillInUse)
                {
                    MissingDevicesInUse[DeviceTypes.VoiceExtension][record.Extn.ID] = AlarmState.RaiseMe;
                    historicalAlarmRaised = true;
                }
            }

            if (record.Queue != null && record.Queue.ID != GHOST_ID)
            {
                CheckQueueExistenceInDSYoursite(record.Queue.ID, out voiceAgentStillInUse, out agentHistorical);
                if (voiceAgentStillInUse)
                {
                    MissingDevicesInUse[DeviceTypes.HuntGroup][record.Queue.ID] = AlarmState.RaiseMe;
                    historicalAlarmRaised = true;
                }
            }

            // An MKB record with no matching reason code is flagged under its line number as the
            // code key.
            if (record.Parser != null &&
                record.Parser.IsAgentSetMKBEvent && record.MKBCode == null)
            {
                voiceAgentStillInUse = true;
                MissingDevicesInUse[DeviceTypes.MakeBusyReasonCode][record.Parser.Line.ToString()] = AlarmState.RaiseMe;
                historicalAlarmRaised = true;
            }

            if (!String.IsNullOrEmpty(record.Parser.AccountCode) && record.Parser.AccountCode != GHOST_ID)
            {
                CheckAccountCodeExistenceInDSYoursite(record.Parser.AccountCode, out voiceAgentStillInUse, out agentHistorical);
                if (voiceAgentStillInUse)
                {
                    MissingDevicesInUse[DeviceTypes.AccountCode][record.Parser.AccountCode] = AlarmState.RaiseMe;
                    historicalAlarmRaised = true;
                }
            }

            UpdateDevicesAlarms(true, true, historicalAlarmRaised, confExists);
            #endregion
        }

        // SL-2549
        private void CheckAcdRecordFor2ndLineAppearance(IACDRecord record)
        {
            // Posts the second-line alarm for a record on a secondary line unless the node is set
            // to ignore agent secondary lines.
            if (DoesRecordContainSecondLine(record))
            {
                if (this.IsIgnoreSecondLineEnabled() == false)
                {
                    RaiseSecondLineAlarm(record);
                }
            }
        }

        private bool IsIgnoreSecondLineEnabled()
        {
            // Filters node rows by NodeID equal to this server's ID, inserted into the filter
            // unquoted; true if any matching row ignores all agent secondary lines.
            string selectMediaServerString = string.Format(@"NodeID = {0}", ID);
            DataRow[] rows = Global.YoursiteDS.tblEnterpriseConfig_Node.Select(selectMediaServerString);
            bool isIgnoreSecondLineEnabled = false;
            foreach (DataRow row in rows)
            {
                DSYourSite.tblEnterpriseConfig_NodeRow currentRow = row as DSYourSite.tblEnterpriseConfig_NodeRow;
                if (currentRow.IgnoreAllAgentSecondaryLines)
                {
                    isIgnoreSecondLineEnabled = true;
                    break;
                }
            }

            return isIgnoreSecondLineEnabled;
        }

        private void RaiseSecondLineAlarm(IACDRecord record)
        {
            // The alarm text is the agent field of the record, while the raised-alarm list keeps
            // one entry with empty text whichever agent caused it.
            string alarmMessage =  record.Parser.Agent;

            if (Logger.ShouldLog(Level.Debug))
                Logger.Log(Level.Debug, "MediaServer {0} - CheckAcdRecordFor2ndLineAppearance - setting second line alarm : {1}", ID, alarmMessage);

            AsyncAlarmClient.PostMediaServerAlarm(AlarmIdentifiers.MonitorIgnoreSecondLineNotEnabled, PKey, true, null, alarmMessage);

            if (!RaisedAlarmListContains(AlarmIdentifiers.MonitorIgnoreSecondLineNotEnabled, String.Empty))
            {
                m_RaisedAlarmList.Add(Tuple.Create(AlarmIdentifiers.MonitorIgnoreSecondLineNotEnabled, String.Empty));
            }
        }

        private void Raise24HourCallCentreAlarm(ISMDRRecord record, string agent)
        {
            if (Logger.ShouldLog(Level.Debug))
                Logger.Log(Level.Debug, "MediaServer {0} - Raise24HourCallCentreAlarm - setting 24 Hour call centre alarm.", ID);

            // The alarm text names the media server and agent, but the raised-alarm list holds a
            // single empty-text entry for this alarm.
            string alarmMessage = string.Format("MediaServer - {0} : Agent - {1}", ID, agent);

            AsyncAlarmClient.PostMediaServerAlarm(AlarmIdentifiers.Monitor24HourCallCentre, PKey, true, null, alarmMessage);

            if (!RaisedAlarmListContains(AlarmIdentifiers.Monitor24HourCallCentre, String.Empty))
            {
                m_RaisedAlarmList.Add(Tuple.Create(AlarmIdentifiers.Monitor24HourCallCentre, String.Empty));
            }
        }

        static bool DoesRecordContainSecondLine(IACDRecord record)
        {
            // Only outbound, ACD-answer and non-ACD-answer events of an extension are checked for
            // a secondary line.
            bool isOutboundAlerting = (record.Parser.IsAgentOutboundEvent || record.Parser.IsAgentAnsACDEvent || record.Parser.IsAgentAnsNonACDEvent);
            // Secondary line means line is not 0 or -1 on outbound or answer events for an
            // extension. Line -1 is treated as primary, as in crediting.
            return (record.Extn != null && record.Parser.Line != 0 && record.Parser.Line != -1 && isOutboundAlerting);
        }

        internal void RaiseResiliencyInEffectAlarm(string deviceID)
        {
            // Posts the resiliency-in-effect alarm for this media server; the device ID appears
            // only in the debug log.
            string alarmMessage = string.Format("MediaServer - {0} : Resiliency In Effect", this.ID);
            AsyncAlarmClient.PostMediaServerAlarm(AlarmIdentifiers.ResiliencyInEffect, this.PKey, true, string.Empty, alarmMessage);

            if (Logger.ShouldLog(Level.Debug))
                Logger.Log(Level.Debug, "MediaServer {0} - RaiseResiliencyInEffect for Device {1}", this.ID, deviceID);
        }

        internal void ClearResiliencyInEffectAlarm(string deviceID)
        {
            // Posts the same alarm identifier with the raised flag false; the device ID appears
            // only in the debug log.
            string alarmMessage = string.Format("MediaServer - {0} : RemoveResiliencyInEffect", this.ID);
            AsyncAlarmClient.PostMediaServerAlarm(AlarmIdentifiers.ResiliencyInEffect, MediaServer.PKey, false, string.Empty, alarmMessage);

            if (Logger.ShouldLog(Level.Debug))
                Logger.Log(Level.Debug, "MediaServer {0} - RemoveResiliencyInEffect for device {1}", this.ID, deviceID);
        }

        /// <summary>
        /// Both jitter thresholds are read once from settings when the type is first used, so later
        /// setting changes need a restart to apply.
        /// </summary>
        private static int time_jitter_allowed = jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.JitterMillisecondsAllowed;
        private static int time_jitter_warning = jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.JitterMillisecondsWarning;
    }
}
