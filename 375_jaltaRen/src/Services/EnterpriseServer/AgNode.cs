/*
 * Node that takes conversation events and either processes them at once or queues them for Pulse,
 * which drains the queue one event per step. Each processed event passes a two-stage prefilter and
 * may have its device ids rewritten for agents who are logged out. It is then handed to FileRecord
 * and, when licensed, fed to the analysis engine. At midnight the node moves its media server to a
 * new day and restarts logged-in agents. For ApplicationGateway nodes, a background thread started
 * from Pulse publishes exit messages for IVR endpoints whose calls have gone.
 */
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.IVR;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream;
using jaltaRen.Services.EnterpriseServer.Properties;
using jaltaRen.Services.EnterpriseServer.RealTime;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using global::Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.Server.Messaging;

namespace jaltaRen.Services.EnterpriseServer
{
    internal class AgNode : Node
    {
        public AgNode(DSYourSite dsYourSite, Guid pkey, EnterpriseServer enterpriseServer)
            : base(dsYourSite, pkey, enterpriseServer)
        {
            // The prefilter chain and the queue are built here because OnNewRecordReceived and
            // Pulse both use them from the first event on.
            CreatePrefilterSystem();
            mConvEventQueue = new ConcurrentQueue<ConversationEvent>();
            Logger.Log(Level.Info, "{0} - MediaPkey: [{1}] Events will be processed on MAIN Thread ...", this, pkey);
        }

        private void CreatePrefilterSystem()
        {
            // Two-stage chain: RequiredEventTypesFilter runs first and hands on to
            // AdjacentIdenticalFilter, and a null NextFilter ends the chain. ProcessConvEvent
            // drops any event for which DoFilter returns true.
            mPrefilterSystem = new RequiredEventTypesFilter();
            mPrefilterSystem.NextFilter = new AdjacentIdenticalFilter();
            mPrefilterSystem.NextFilter.NextFilter = null;
        }
        /// <summary>
        /// Moves the media to a new day and restarts the logged in agents
        /// </summary>
        public override void ProcessAtMidnight()
        {
            // Base midnight work runs first; the media server and agents are handled only when a
            // matching media server is found.
            base.ProcessAtMidnight();

            IStatisticsMedia mediaServer = GetCorrespondingMediaServer();
            if (mediaServer != null)
            {
                Logger.Log(Level.Info, "{0} media {1} is moving to a new day {2} based on Enterprise Server system time",
                           Type, Id, CurrentDay.ToString("yyyy/MM/dd"));

                mediaServer.ACDDateChanged();

                // force all online agents to get a new stats snapshot
                if (mediaServer is VoiceMediaServer vserver)
                {
                    // Only logged-in agents of a VoiceMediaServer are restarted; other media
                    // servers only get ACDDateChanged.
                    foreach (Agent agent in vserver.Agents.Values)
                    {
                        if (agent.LoggedIn)
                        {
                            // do this differently depending on whether the agent is 24 hour enabled or not
                            //  24 hour enabled should send a new logout event to restart the agent
                            //  non 24 hour enabled should force a logout in the call manager in order to restart the agent in RealtimeStats
                            if (vserver.Is24HourEnabled)
                            {
                                // The synthetic event names the agent by its employee's SIP
                                // address, both in DeviceIds and in ConnectionID, with empty call
                                // ids and an Undefined direction.
                                DeviceId deviceId = new DeviceId(DeviceType.SipAddress, agent.Employee.SipAddress);
                                List<DeviceId> devices = new List<DeviceId>();
                                devices.Add(deviceId);
                                // It goes through OnNewRecordReceived like a real event, so it is
                                // processed at once or queued for Pulse, depending on the filer
                                // state.
                                ConversationEvent logoutEvent = new ConversationEvent
                                {
                                    CallLinkageData = new ConversationLinkageData
                                    {
                                        GlobalCallId = string.Empty
                                    },
                                    ConnectionID = new ConnectionId
                                    {
                                        DeviceId = deviceId.Id,
                                        CallId = string.Empty
                                    },
                                    DeviceIds = devices,
                                    EventType = EventType.DeviceBackInService,
                                    Cause = EventCause.ACDAgentDaily_Logout,
                                    Time = DateTime.UtcNow,
                                    CallDirection = CallDirection.Undefined,
                                    FreeSwitchOriginatingCallid = string.Empty,
                                    IsCallback = false
                                };
                                // send synthetic logout for AutomaticLogoutService
                                OnNewRecordReceived(logoutEvent);
                            }
                            else
                            {
                                // send synthetic RealTime logout for VCE since it's not listening to announced events via the CallManger
                                MyEnterpriseServer.RealtimeServer.EnterpriseRTMsgMgr.OnDeviceCtrl(
                                    new DeviceCtrlMsg(agent.PKey, string.Empty, string.Empty, DeviceCtrlActionType.LogoutAll, null),
                                    0, string.Empty, "24HourDisabledLogout");
                            }
                        }
                    }
                }
            }
        }

        public IStatisticsMedia GetCorrespondingMediaServer()
        {
            // Looks the media server up by this node's Id. The result can be null, and both
            // callers here check for that.
            return MyEnterpriseServer.BALStateMachine.GetMediaServer(Id);
        }

        /// <summary>
        /// True while a filer is registered for the ConversationEvent stream, which
        /// AdjustDataFilers sets up.
        /// </summary>
        public override bool IsFilingInRealtime { get { return (GetFiler(StreamTypes.ConversationEvent) != null); } }

        /// <summary>
        /// ProcessConvEvent sets LastRefreshTime from each event's Time, so the current day follows
        /// event time rather than the clock.
        /// </summary>
        public override DateTime CurrentDay { get { return LastRefreshTime.Date; } }

        public override void OnNewRecordReceived(ConversationEvent cEvent)
        {
            // When the filer is filing buffered records, the event is processed inline on the
            // caller's thread. Otherwise it waits in mConvEventQueue until Pulse drains it.
            RecordFiler filer = GetFiler(StreamTypes.ConversationEvent);

            if (filer.IsFilingBufferedRecords)
            {
                ProcessConvEvent(cEvent);
            }
            else
            {
                mConvEventQueue.Enqueue(cEvent);
            }
        }
        public override void SendSyncDBMsg()
        {
            // No Database
        }
        public override void QueryAllQueueStatus()
        {
            // Nothing to do here.
        }

        public override void Pulse()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // The count is taken once, so events enqueued during this pulse wait for the next one.
            // Example: three queued events at entry give three base.Pulse calls and three
            // dequeues. An empty queue runs neither base.Pulse nor the status check.
            int numOfEventsInQ = mConvEventQueue.Count;
            for (int j = 0; j < numOfEventsInQ; j++)
            {
                base.Pulse();

                // A ServerStatusChanged event keyed by this node's IpAddress is made when nothing
                // has been processed yet or the last event is five or more minutes old. For
                // example, a last event 6 minutes ago qualifies. Processing that event moves
                // LastRefreshTime, which stops the repeats.
                if ((LastRefreshTime == DateTime.MinValue) ||
                    (((DateTime)DateTime.UtcNow).Subtract(LastRefreshTime.ToUniversalTime()) >= TimeSpan.FromMinutes(5)))
                {
                    ConversationEvent newNode = new ConversationEvent()
                    {
                        EventType = EventType.ServerStatusChanged,
                        Cause = EventCause.NormalCall,
                        ConnectionID = new ConnectionId()
                        {
                            CallId = String.Empty,
                            DeviceId = IpAddress
                        },
                        Time = DateTime.UtcNow
                    };

                    OnNewRecordReceived(newNode);
                }

                ConversationEvent cEvent;
                if (mConvEventQueue.TryDequeue(out cEvent))
                {
                    ProcessConvEvent(cEvent);
                }
            }
            sw.Stop();
            // Logs when one pulse runs longer than the configured threshold in milliseconds,
            // together with the count taken at entry.
            if (sw.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
            {
                Logger.Log(Level.Warning, "AgNode:Pulse() took [{0}]. Number of events processed: [{1}]", sw.Elapsed, numOfEventsInQ);
            }

            // The auditor thread is started once, on the first Pulse of an ApplicationGateway
            // node. The field stays set afterwards, so a thread that has ended is not started
            // again.
            if ((mIVREndpointMonitorAuditorThread == null) && (Type == NodeTypes.ApplicationGateway))
            {
                mIVREndpointMonitorAuditorThread = new Thread(IVREndpointMonitorAuditorThreadFunc);
                mIVREndpointMonitorAuditorThread.Name = "mIVREndpointMonitorAuditor";
                mIVREndpointMonitorAuditorThread.Priority = ThreadPriority.Normal;
                mIVREndpointMonitorAuditorThread.Start();
            }
        }

        public override void SetAlarmFromCollector(uint collectorAlarm)
        {
            // Clearing earlier collector alarms first leaves only the newly reported one set
            // before the flags are pushed.
            ResetCollectorAlarms();
            Alarms.Set(collectorAlarm);
            AlarmWrapper.UpdateAlarms(Pkey, Alarms.AlarmFlags);
        }

        protected override void LoadConfig(DSYourSite dsYourSite)
        {
            // No extended config
        }

        protected override void SetSimulationConfigStrings()
        {
            // No extended config
        }

        protected override void AdjustDataFilers()
        {
            // Filing stops before the existing entry is replaced; a fresh ConversationEventFiler
            // always takes the ConversationEvent slot.
            if (m_dataFilers.ContainsKey(StreamTypes.ConversationEvent))
            {
                StopFiling();
            }
            ConversationEventFiler convEventFiler = new ConversationEventFiler(this);
            m_dataFilers[StreamTypes.ConversationEvent] = convEventFiler;
        }

        private void IVREndpointMonitorAuditorThreadFunc()
        {
            try
            {
                // Runs until the enterprise server stops, one pass every 2.5 seconds. An exception
                // leaves the loop, and the thread ends after logging it.
                if (Type == NodeTypes.ApplicationGateway)
                {
                    while (MyEnterpriseServer.IsRunning)
                    {
                        // The setting is read on every pass, so a change takes effect without a
                        // restart. Zero or less skips the audit for that pass.
                        int minutesTilStalledVCEEndpointEntryEvent = Settings.Default.AuditIVREndpointCallsStuckForXMinutes;
                        if (minutesTilStalledVCEEndpointEntryEvent > 0)
                        {
                            IStatisticsMedia media = GetCorrespondingMediaServer();
                            if ((media != null) && (media is MediaServer))
                            {
                                // Only MediaServer instances carry the IVR call data provider used
                                // here.
                                IVRCallDataProvider ivrCallDataProvider = ((MediaServer) media).IvrCallDataProvider;
                                if (ivrCallDataProvider != null)
                                {
                                    // First loop: Send OneTimeEndpoints Exit messages
                                    List<Tuple<string, string>> stalledEndpoints = ivrCallDataProvider.GetPotentialStalledEndpointMonitorItems(minutesTilStalledVCEEndpointEntryEvent);

                                    // Each tuple holds a call id in Item1 and an endpoint in
                                    // Item2, as returned by the provider for the configured minute
                                    // count.
                                    foreach (Tuple<string, string> endpointEntry in stalledEndpoints)
                                    {
                                        // Second Loop: look to see if call is gone then publish right away (don't wait until FMH times out)
                                        bool activeCallLegsExist = MyEnterpriseServer.NodeMgr.PlatformConnection.CallLegExists(endpointEntry.Item1);

                                        // An exit message is published only when the platform
                                        // connection has no call leg for that call id. Calls that
                                        // still have legs are left alone on this pass.
                                        if (!activeCallLegsExist)
                                        {
                                            Logger.Log(Level.Info,
                                                "IVREndpointMonitorAuditorThreadFunc - Media: [{0}] - Publishing MassTransit IVREnteredExitMessage on CallID: [{1}] - EndPoint: [{2}]",
                                                Name, endpointEntry.Item1, endpointEntry.Item2);
                                            // Timed out content message
                                            MyEnterpriseServer.ServiceBus.Publish(
                                                new IVREnteredExitMessage(
                                                    endpointEntry.Item1, endpointEntry.Item2, Id,
                                                    false, true, false, DateTimeOffset.Now, false)
                                            );
                                        }
                                    }
                                }
                            }
                        }

                        Thread.Sleep(2500);
                    }

                    Logger.Log(Level.Info, "IVREndpointMonitorAuditorThreadFunc - Media: [{0}] - Stopping mIVREndpointMonitorAuditorThread...", Name);
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        private void ProcessConvEvent(ConversationEvent cEvent)
        {
            try
            {
                // LastRefreshTime moves before filtering, so even events that the prefilter drops
                // count as activity for the five-minute status check in Pulse.
                LastRefreshTime = cEvent.Time;

                if ((mPrefilterSystem != null) && mPrefilterSystem.DoFilter(cEvent))
                {
                    if (Logger.ShouldLog(Level.Debug))
                    {
                        Logger.Log(Level.Debug, "Pre-Filtering out event {0}", cEvent.ToStringShort());
                    }
                }
                else
                {
                    // Device ids are rewritten in place before filing, so FileRecord and the
                    // ConvEvent built below both see the rewritten values.
                    ProcessEventsForLoggedOutAgent(cEvent);

                    FileRecord(cEvent);

                    if (Licensed)
                    {
                        // When licensed, the event is wrapped and fed to the analysis engine, and
                        // then an overload check runs for the employee it affects, if any.
                        ConvEvent record = new ConvEvent(cEvent, MyEnterpriseServer.BALStateMachine.DeviceMgrAccessors, Id.ToString());
                        MyEnterpriseServer.EventDataFeeder.NewEvent(record);
                        
                        Employee affectedEmployee = null;
                        // The affected employee is the primary device for pending-ringing or
                        // Established events. For an OriginatorStatusChanged event reporting
                        // InService, it is the employee of the agent on the ACDGroup device. Other
                        // events leave it null and skip the check.
                        if (record.IsPendingRinging || record.EventType == EventType.Established)
                        {
                            affectedEmployee = record.PrimaryDevice as Employee;
                        }
                        else if (record.EventType == EventType.OriginatorStatusChanged && record.DeviceState == DeviceState.InService)
                        {
                            string agentId = record.GetDeviceIdByType(DeviceType.ACDGroup).Id;
                            Agent agent = record.GetDeviceByType(DeviceType.ACDGroup) as Agent;
                            if (agent != null)
                            {
                                affectedEmployee = agent.Employee;
                            }
                        }

                        if (affectedEmployee != null)
                        {
                            Utility.OverloadedAgentCheck(MyEnterpriseServer, affectedEmployee, null);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged per event, so one failing event does not stop the dequeue loop
                // in Pulse.
                Logger.Log(e);
            }
        }

        private void ProcessEventsForLoggedOutAgent(ConversationEvent cEvent)
        {
            try
            {
                // Nothing changes when the setting to monitor non-ACD SIP calls while agents are
                // logged out is on.
                if (!Settings.Default.MonitorNonAcdSipCallsWhileAgentLoggedOut)
                {
                    // Listed event types pass through untouched; every other type is checked
                    // against the employees it affects.
                    switch (cEvent.EventType)
                    {
                        // Valid event types for Logged Out Agents
                        case EventType.Tone:
                        case EventType.HeartBeat:
                        case EventType.AccessDigits:
                        case EventType.ThirdPartyTerminalConsult:
                        case EventType.ThirdPartyTerminalConvert:
                        case EventType.DeviceBackInService:
                        case EventType.RouteRequest:
                        case EventType.DeliveredGuidance:
                        case EventType.RouteUsed:
                        case EventType.RoutedCall:
                        case EventType.AbortCollected:
                        case EventType.RouteRetryAttempt:
                        case EventType.PhysicalDeviceActive:
                        case EventType.MakeConferenceStart:
                        case EventType.RouteException:
                        case EventType.EarlyAnnouncementStarted:
                        case EventType.ServerStatusChanged:
                        case EventType.TransferStart:
                        case EventType.MediaServerSelected:
                        case EventType.ConferenceStart:
                        case EventType.TransferComplete:
                        case EventType.ConferenceComplete:
                        case EventType.TerminalInterrupted:
                        case EventType.AgentConfirmationChanged:
                            return;

                        // All others valid?
                        default:
                            // Rewrites are logged at Info when the non-ACD trace setting is on or
                            // trace logging is already enabled, and at Trace otherwise.
                            var level = Settings.Default.EnableNonAcdSipCallsTraceInfoLogging || Logger.ShouldLog(Level.Trace) ? Level.Info : Level.Trace;
                        
                            // This record is built before any rewrite, so AffectedDevices and
                            // PrimaryDevice reflect the original ids.
                            ConvEvent record = new ConvEvent(cEvent, MyEnterpriseServer.BALStateMachine.DeviceMgrAccessors, Id.ToString());

                            foreach (Device affectedDevice in record.AffectedDevices)
                            {
                                if (affectedDevice is Employee)
                                {
                                    Employee employee = affectedDevice as Employee;

                                    // Only employees with no voice agent, or with a logged-out
                                    // one, have their ids replaced.
                                    if ((employee.ActiveVoiceAgent == null) || (!employee.ActiveVoiceAgent.LoggedIn))
                                    {
                                        if (cEvent.DeviceIds != null)
                                        {
                                            cEvent.DeviceIds.ForEach(device =>
                                            {
                                                // A DeviceIds entry that matches the employee's
                                                // LineUri or PKey gets an empty pkey and the id
                                                // "Name [ID]". For example, an employee named Front
                                                // Desk with ID 42 becomes "Front Desk [42]".
                                                if (device.Id == employee.LineUri || device.DevicePkey == employee.PKey)
                                                {
                                                    string requiredSipAddress = string.Format("{0} [{1}]", employee.Name, employee.ID);

                                                    if (Logger.ShouldLog(level))
                                                    {
                                                        Logger.Log(this, level, "ProcessEventsForLoggedOutAgent  - Event Changed - Type: [{0}] - Setting Device - DevicePkey: [{1}] to Guid.Empty - DeviceId [{2}] to [{3}] for Employee: [{4}]",
                                                            cEvent.EventType, device.DevicePkey, device.Id, requiredSipAddress, employee.ID);
                                                    }

                                                    device.DevicePkey = Guid.Empty;
                                                    device.Id = requiredSipAddress;
                                                }

                                                // This ConnectionID check sits inside the per-entry
                                                // callback, so it runs once for each DeviceIds
                                                // entry, not once per employee.
                                                if (cEvent.ConnectionID != null)
                                                {
                                                    if ((record.PrimaryDevice != null) && (record.PrimaryDevice is Employee) && ((record.PrimaryDevice as Employee).ID == employee.ID))
                                                    {
                                                        // this sets the non ACD end of the call to be the original UCIC extension instead of the client login username
                                                        if (cEvent.ConnectionID.DevicePkey == employee.PKey || cEvent.ConnectionID.DeviceId == employee.SipAddress)
                                                        {
                                                            string requiredSipAddress = string.Format("{0} [{1}]", employee.Name, employee.ID);

                                                            if (Logger.ShouldLog(level))
                                                            {
                                                                Logger.Log(this, level, "ProcessEventsForLoggedOutAgent - Event Changed - Type: [{0}] - Setting ConnectionID - DevicePkey: [{1}] to Guid.Empty - DeviceId [{2}] to [{3}] for Employee: [{4}]",
                                                                    cEvent.EventType, cEvent.ConnectionID.DevicePkey, cEvent.ConnectionID.DeviceId, requiredSipAddress, employee.ID);
                                                            }

                                                            cEvent.ConnectionID.DevicePkey = Guid.Empty;
                                                            cEvent.ConnectionID.DeviceId = requiredSipAddress;
                                                        }
                                                        else
                                                        {
                                                            if (Logger.ShouldLog(level))
                                                            {
                                                                Logger.Log(this, level, "ProcessEventsForLoggedOutAgent - Event NOT Changed - Type: [{0}] - DevicePkey: [{1}] - EmployeePkey: [{2}] - DeviceId: [{3}] - EmployeeSipAddress: [{4}]",
                                                                    cEvent.EventType, cEvent.ConnectionID.DevicePkey, employee.PKey, cEvent.ConnectionID.DeviceId, employee.SipAddress);
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (Logger.ShouldLog(level))
                                                    {
                                                        Logger.Log(this, level, "ProcessEventsForLoggedOutAgent - Event NOT Changed - Type: [{0}] - EmployeeID: [{1}] - ConnectionID is NULL", cEvent.EventType, employee.ID);
                                                    }
                                                }
                                            });
                                        }
                                    }
                                    else
                                    {
                                        if (Logger.ShouldLog(level))
                                        {
                                            Logger.Log(this, level, "ProcessEventsForLoggedOutAgent - Event NOT Changed - Type: [{0}] - {1}", cEvent.EventType,
                                                        (employee.ActiveVoiceAgent != null) ? string.Format("Employee: [{0}] - LoggedIn: [{1}]", employee.ID, employee.ActiveVoiceAgent.LoggedIn) : "Employee.ActiveVoiceAgent is NULL");
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
        }

        #region Fields
        /// <summary>
        /// Null until the first Pulse of an ApplicationGateway node starts the auditor.
        /// </summary>
        private Thread mIVREndpointMonitorAuditorThread;

        // Add "Pre-Filtering" implementation
        private readonly ConcurrentQueue<ConversationEvent> mConvEventQueue;
        /// <summary>
        /// Head of the prefilter chain built in the constructor. Events for which it returns true
        /// are dropped before filing.
        /// </summary>
        private PreFilter mPrefilterSystem;
        #endregion
    }
}
