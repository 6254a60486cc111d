/*
 * Starts a monitor on one device and can retry on a timer. ExecuteInternal calls the device's
 * StartMonitor under a lock on the device and treats an already-monitored reply as success. When a
 * device manager is set, it also attaches the subscriber and registers the handle with the
 * manager. StartLostMonitor, called through the base class, posts an alarm. While the retry count
 * is below the configured maximum, it also arms a one-shot timer whose callback queues a new
 * StartMonitorCommand on the engine with the count raised by one. SetPhoneMonitorCommand also runs
 * this command inline for prime and line appearance devices.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.MiTAI.MiTAIEngineLib.Properties;
using System.Threading;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    public class StartMonitorCommand : MitaiCommand
    {
        private MiTAIEventCallback subscriberToAdd;
        private IMitaiDeviceManager deviceManager;
        /// <summary>
        /// Holds only the device's own entry (DN, 0), added at construction. It becomes the
        /// LineInfo of a successful return.
        /// </summary>
        private readonly List<KeyValuePair<string, int>> activeLineInfoCollection = new List<KeyValuePair<string, int>>();
        /// <summary>
        /// One-shot retry timer. It is non-null while a retry is pending, which stops a second
        /// retry from being scheduled.
        /// </summary>
        private Timer pendingExecuteTimer = null;

        public StartMonitorCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice agent, MiTAIEventCallback subscriberToAdd, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = agent;
            SubscriberToAdd = subscriberToAdd;
            // Reads TargetDevice.DN, so the device passed in must not be null, even though
            // validation checks it later.
            activeLineInfoCollection.Add(new KeyValuePair<string, int>(TargetDevice.DN, 0));
        }

        public override string ToString()
        {
            return string.Format("{0} on {1}", base.ToString(), GetDeviceDescription(TargetDevice));
        }

        protected override MiTAIEngine.MiTAIReturn PerformValidationInternal()
        {
            // Checks run in order: missing device or empty DN, then disconnected PBX, then the
            // monitor limit. The limit is checked only when a device manager has been set.
            if (!IsDeviceValid)
            {
                return GenerateInvalidDeviceReturn();
            }
            else if (IsDevicePbxDisconnected(TargetDevice))
            {
                return GenerateUnconnectedPbxReturn(TargetDevice.Pbx);
            }
            else if (DeviceManager != null && DeviceManager.MonitorCountLimitReached)
            {
                return GenerateMaxMonitorsReachedReturn();
            }

            return null;
        }

        protected override void GenerateCommandReturn(MITAI_RETURN_CODE returnCode)
        {
            // Keeps any return already assigned rather than replacing it.
            if(CommandReturn != null) { return; }

            var monitorReturn = new MiTAIEngine.QueueMonitorReturn(ClientCommandTag, (int)returnCode);

            if (returnCode == MITAI_RETURN_CODE.SX_OK)
            {
                monitorReturn.LineInfo = activeLineInfoCollection.ToArray();
            }

            CommandReturn = monitorReturn;
        }

        protected MiTAIEngine.MiTAIReturn GenerateMaxMonitorsReachedReturn()
        {
            return new MiTAIEngine.MiTAIReturn(ClientCommandTag, (int)MITAI_RETURN_CODE.PF_SXERR_MAX_MONITORS_SET,
                                               TargetDevice.Pbx.Address);
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            MITAI_RETURN_CODE returnCode;

            lock (TargetDevice)
            {
                // The earlier state tells two cases apart. An already-monitored reply for a device
                // not thought monitored is logged as info. A successful re-set while a monitor was
                // thought active is logged as a possibly uncleared monitor.
                var wasMonitored = TargetDevice.IsMonitored;
                returnCode = TargetDevice.StartMonitor();

                if (returnCode == MITAI_RETURN_CODE.SXERR_DEVICE_ALREADY_MONITORED)
                {
                    if (!wasMonitored)
                    {
                        Logger.Log(Level.INFO, new Token(typeof(StartMonitorCommand)), "Received Device Already Monitored notification when attempting to start a monitor on {0}; MiTAI provided handle {1}",
                            TargetDevice, TargetDevice.MonitorHandle);
                    }
                }
                else if (wasMonitored && returnCode == MITAI_RETURN_CODE.SX_OK)
                {
                    Logger.Log(Level.INFO, new Token(typeof(StartMonitorCommand)), "Monitor re-set on " + TargetDevice + " but no error was generated; this indicates that a previous monitor was not properly cleared, but device monitoring should be unaffected");
                }

                // Both success codes post the StartMitaiMonitorFailed alarm with false, the
                // opposite flag to the true that StartLostMonitor posts.
                if (returnCode == MITAI_RETURN_CODE.SX_OK || returnCode == MITAI_RETURN_CODE.SXERR_DEVICE_ALREADY_MONITORED)
                {
                    Logger.Log(Level.DEBUG, new Token(typeof(StartMonitorCommand)), "Monitor set on " + TargetDevice.DN + " HMON is [" + TargetDevice.MonitorHandle + "]");
                    AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.StartMitaiMonitorFailed, GetDeviceDescription(TargetDevice), false);
                }
            }

            // Follow-up depends on IsMonitored after the call, not on the return code. A monitored
            // device gets the subscriber attached once, its handle registered and NeedsMonitor
            // set. An unmonitored device with a nonzero QuestionableMonitorHandle still has that
            // handle registered.
            if (TargetDevice.IsMonitored)
            {
                TargetDevice.EventCallback -= SubscriberToAdd;
                TargetDevice.EventCallback += SubscriberToAdd;

                if (DeviceManager != null)
                {
                    DeviceManager.SetMonitorHandle(TargetDevice);
                }

                TargetDevice.NeedsMonitor = true;
            }
            else if (TargetDevice.QuestionableMonitorHandle != 0 && DeviceManager != null)
            {
                DeviceManager.SetMonitorHandle(TargetDevice);
            }

            // Callers see SXERR_DEVICE_ALREADY_MONITORED as SX_OK, so SetPhoneMonitorCommand goes
            // on to its line monitors for an already-monitored prime.
            if (returnCode == MITAI_RETURN_CODE.SXERR_DEVICE_ALREADY_MONITORED)
            {
                returnCode = MITAI_RETURN_CODE.SX_OK;
                Logger.Log(Level.WARN, string.Format("{0} We already have a Monitor set on [{1}]  , but we will return an SX_OK instead of SXERR_DEVICE_ALREADY_MONITORED.", this, TargetDevice.DN));
            }
            return returnCode;
        }

        protected override void  StartLostMonitor()
        {
            AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.StartMitaiMonitorFailed, GetDeviceDescription(TargetDevice), true);

            // With a maximum of 3, commands at attempts 0, 1 and 2 may each schedule one more
            // command. A command at attempt 3 only posts the alarm.
            if (StartMonitorRetryAttempts < Settings.Default.StartMonitorMaxRetryAttempts)
            {
                ScheduleStartMonitorCommand();
            }
        }

        private void ScheduleStartMonitorCommand()
        {
            // Only one retry per command instance can be pending at a time.
            if (this.pendingExecuteTimer != null)
            {
                return;
            }

            Logger.Log(Level.WARN, LoggingToken,
                       "{0} - Starting StartMonitorCommand Timer - Waiting up to [{1}] ms.",
                       this,
                       Settings.Default.StartMonitorRetryDelay);

            // The due time is the configured delay and the period is Timeout.Infinite, so the
            // callback fires once, on a thread-pool thread.
            this.pendingExecuteTimer = new Timer(OnStartMonitorRetryTimerElapsed, null, 
                                                 TimeSpan.FromMilliseconds(Settings.Default.StartMonitorRetryDelay), 
                                                 TimeSpan.FromMilliseconds(Timeout.Infinite));
        }

        private void OnStartMonitorRetryTimerElapsed(object obj)
        {
            Logger.Log(Level.WARN, LoggingToken,
                       "{0} - StartMonitorCommand Timer has elapsed. Starting StartMonitorCommand on {1}.",
                       this,
                       GetDeviceDescription(TargetDevice));

            if (MitaiEngine != null)
            {
                // The retry gets no callback, an empty tag, no subscriber and no device manager.
                // It therefore skips the monitor-limit check and registers no handle with a
                // manager.
                var command = new StartMonitorCommand(null, Guid.Empty, TargetDevice, null, MitaiEngine);
                command.StartMonitorRetryAttempts = StartMonitorRetryAttempts + 1;
                MitaiEngine.AddCommandToQueue(command);
            }
            // Clearing the field lets this instance schedule another retry if StartLostMonitor
            // runs on it again.
            this.pendingExecuteTimer = null;
        }

        protected override void LogExecutionResult(MITAI_RETURN_CODE returnCode)
        {
            // Both codes get their own messages in place of the base class logging.
            if (returnCode == MITAI_RETURN_CODE.PF_SXERR_MAX_MONITORS_SET)
            {
                LogMaxMonitorsReached();
                return;
            }

            if (returnCode == MITAI_RETURN_CODE.SXERR_SERVER_UNAVAILABLE)
            {
                LogNonResilientDevice();
                return;
            }

            base.LogExecutionResult(returnCode);
        }

        private void LogMaxMonitorsReached()
        {
            Logger.Log(Level.DEBUG, new Token(typeof(StartMonitorCommand)),
                       "Maximum monitor count of {0} reached, unable to set monitor on {1}",
                       DeviceManager.MaxNumberOfMonitors,
                       TargetDevice);
        }

        private void LogNonResilientDevice()
        {
            Logger.Log(Level.INFO, new Token(typeof(StartMonitorCommand)), "Device " + TargetDevice.DN + " is configured as non-resilient on primary node which is down, delaying monitor set");
        }

        protected override void LogValidationProblem(MITAI_RETURN_CODE returnCode)
        {
            // A max-monitors failure found in validation is logged the same way as one returned
            // from execution.
            if (returnCode == MITAI_RETURN_CODE.PF_SXERR_MAX_MONITORS_SET)
            {
                LogMaxMonitorsReached();
                return;
            }

            base.LogValidationProblem(returnCode);
        }

        /// <summary>
        /// A device counts as valid only when it exists and has a non-empty DN.
        /// </summary>
        private bool IsDeviceValid { get { return TargetDevice != null && !String.IsNullOrEmpty(TargetDevice.DN); } }
        
        public MiTAIEventCallback SubscriberToAdd
        {
            get { return subscriberToAdd; }
            set { subscriberToAdd = value; }
        }

        public IMitaiDeviceManager DeviceManager
        {
            get { return deviceManager; }
            set { deviceManager = value; }
        }

        /// <summary>
        /// Number of retries that led to this command: 0 for one created directly. It is set only
        /// when OnStartMonitorRetryTimerElapsed builds the next command.
        /// </summary>
        public int StartMonitorRetryAttempts { get; private set; }
    }
}
