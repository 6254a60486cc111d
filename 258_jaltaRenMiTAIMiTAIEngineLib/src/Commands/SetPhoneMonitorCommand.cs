/*
 * Sets up monitoring for a phone and its line appearances, and reports which lines ended up
 * monitored. ExecuteInternal first runs a StartMonitorCommand on the prime device. Only if that
 * returns SX_OK does it ask the adaptor to translate the prime DN into a line count, read each
 * line's DN and ID by index, and start a StartMonitorCommand for each qualifying line appearance.
 * Each success is recorded in two lists: one feeds the LineInfo array of the command return, and
 * the other names the devices whose monitors are removed if any step throws. Monitor setup runs
 * under a lock on the target device; the rollback runs after that lock is released.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.MiTAI.MiTAIEngineLib.Properties;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    public class SetPhoneMonitorCommand : MitaiCommand
    {
        /// <summary>
        /// Line ID that marks the prime line itself. AddPrimeLine reports the prime DN under it,
        /// and StartLineMonitor never starts a separate monitor for a line carrying it.
        /// </summary>
        private const int PRIME_ID = 0;

        private IMitaiDeviceManager deviceManager;
        private MiTAIEventCallback subscriberToAdd;

        /// <summary>
        /// Lines reported in the command return on success: the prime entry first, then each line
        /// appearance whose monitor started with SX_OK, in translate order.
        /// </summary>
        private readonly List<KeyValuePair<string, int>> activeLineInfoCollection = new List<KeyValuePair<string, int>>();
        /// <summary>
        /// Line appearance devices whose monitors started successfully. If execution throws,
        /// RollbackMonitors removes their monitors after removing the prime's.
        /// </summary>
        private readonly List<MitaiDevice> monitorRollbackList = new List<MitaiDevice>();

        public SetPhoneMonitorCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice device, IMitaiDeviceManager deviceManager, MiTAIEventCallback subscriberToAdd, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = device;
            DeviceManager = deviceManager;
            SubscriberToAdd = subscriberToAdd;
        }

        public IMitaiDeviceManager DeviceManager
        {
            get { return deviceManager; }
            set { deviceManager = value; }
        }

        public MiTAIEventCallback SubscriberToAdd
        {
            get { return subscriberToAdd; }
            set { subscriberToAdd = value; }
        }
        
        public override string ToString()
        {
            return string.Format("{0} on {1}", base.ToString(), GetDeviceDescription(TargetDevice));
        }

        protected override MiTAIEngine.MiTAIReturn PerformValidationInternal()
        {
            // Fails when the device manager or target device is missing, or when the device's PBX
            // is disconnected. Whether the device is already monitored is not checked here.
            if (DeviceManager == null
                || TargetDevice == null)
            {
                return GenerateInvalidDeviceReturn();
            }

            if (IsDevicePbxDisconnected(TargetDevice))
            {
                return GenerateUnconnectedPbxReturn(TargetDevice.Pbx);
            }

            return null;
        }

        protected override void GenerateCommandReturn(MITAI_RETURN_CODE returnCode)
        {
            // Keeps any return already assigned rather than replacing it.
            if (CommandReturn != null) { return; }

            var monitorReturn = new MiTAIEngine.PhoneMonitorReturn(ClientCommandTag, (int)returnCode);

            // LineInfo is filled only on SX_OK. For example, a prime 2000 whose lines ("2001", 1)
            // and ("2002", 2) both started gives three entries, led by ("2000", 0).
            if (returnCode == MITAI_RETURN_CODE.SX_OK)
            {
                monitorReturn.LineInfo = activeLineInfoCollection.ToArray();
            }

            CommandReturn = monitorReturn;
        }

        private KeyValuePair<string, int>[] TranslatePhoneLineInformation()
        {
            // The translate call yields how many line entries the adaptor holds for the prime DN;
            // each entry is then read by index.
            int totalHandlesToCreate = SetupDangerousSharedMemoryAndGetPrimeLineCount();

            var lineInfoArray = new KeyValuePair<string, int>[totalHandlesToCreate];

            // Indexes run from 0 to count minus 1, so a count of 3 reads entries 0, 1 and 2. A
            // count of 0 yields an empty array, which leaves only the prime entry to report.
            for (var i = 0; i != totalHandlesToCreate; i++)
            {
                lineInfoArray[i] = GetLineInfo(i);
                ValidateLine(lineInfoArray, i);
            }
            return lineInfoArray;
        }

        private void ValidateLine(KeyValuePair<string, int>[] lineInfoArray, int i)
        {
            // Only logs a warning for a line DN longer than seven characters. The entry is kept
            // and still goes through StartLineMonitor.
            if (lineInfoArray[i].Key.Length > 7)
            {
                Logger.Log(Level.WARN, new Token(typeof(SetPhoneMonitorCommand)),
                           "Line appearance DN may be invalid - Prime:[{0}] Line:[{1}] Button:[{2}] LineAppearanceCount:[{3}] index:[{4}]",
                           TargetDevice.DN,
                           lineInfoArray[i].Key,
                           lineInfoArray[i].Value,
                           lineInfoArray.Length,
                           i);
            }
        }

        private KeyValuePair<string, int> GetLineInfo(int i)
        {
            string lineDN = string.Empty;
            int lineId = 0;
            // This call takes no DN, so it reads entry i of the translation that the earlier
            // PF_SXTranslateAll call made for the prime. That call must therefore come first.
            Adaptor.PF_SXTranslateAllGetLineInfo(TargetDevice.Pbx.PbxHandle, i, ref lineDN, ref lineId);
            
                var kvp = new KeyValuePair<string, int>(lineDN, lineId);
                return kvp;
        }
        
        private int SetupDangerousSharedMemoryAndGetPrimeLineCount()
        {
            int totalHandlesToCreate = 0;
            // On a failed translate, the error is logged and the count is returned as the adaptor
            // left it, starting from 0. The one case that throws instead reaches ExecuteInternal's
            // catch and rolls back the prime monitor.
            var translateStatus = Adaptor.PF_SXTranslateAll(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, ref totalHandlesToCreate);
            if (translateStatus != MITAI_RETURN_CODE.SX_OK)
            {
                if (TargetDevice.DN == "1")
                    throw new MitaiException(string.Format("Failed to translate line information - DN:[{0}] ReturnCode:[{1}]", TargetDevice.DN, translateStatus), translateStatus);
                Logger.Log(Level.ERROR,"Failed to translate line information - DN:[{0}] ReturnCode:[{1}]", TargetDevice.DN, translateStatus);
            }

            return totalHandlesToCreate;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            try
            {
                // Locks the device object so this setup does not interleave with other code that
                // locks the same device. StartMonitorCommand.ExecuteInternal locks it again on
                // this thread, which works because Monitor locks are reentrant.
                lock (TargetDevice)
                {
                    MITAI_RETURN_CODE retVal = StartPrimeDeviceMonitor();

                    // StartMonitorCommand also returns SX_OK when the device was already
                    // monitored, so that case still leads to line setup. Any other code is
                    // returned with no line work done.
                    if (retVal == MITAI_RETURN_CODE.SX_OK)
                    {
                        StartLineMonitors();

                        // Set once every line has been attempted, even if some line monitors
                        // failed; failed lines are simply absent from LineInfo.
                        TargetDevice.SecondaryMonitorsSet = true;
                    }
                    
                    return retVal;
                }
            }
            catch (Exception)
            {
                // Removes the prime monitor and every recorded line monitor, then rethrows the
                // original exception.
                RollbackMonitors();
                throw;
            }
        }

        private void RollbackMonitors()
        {
            RollbackMonitor(TargetDevice);

            for (int i = 0; i < monitorRollbackList.Count; i++)
            {
                MitaiDevice phone = monitorRollbackList[i];
                RollbackMonitor(phone);
            }
        }

        private void RollbackMonitor(MitaiDevice monitorableDevice)
        {
            // Devices not currently monitored are skipped. For example, a prime whose start failed
            // needs no removal.
            if (!monitorableDevice.IsMonitored)
            {
                return;
            }

            // The removal runs synchronously through Execute, with no callback, an empty tag and
            // no client subscriber.
            var rollbackCommand = new RemoveMonitorCommand(null, Guid.Empty, monitorableDevice, null, DeviceManager, MitaiEngine);
            rollbackCommand.Execute();
            CheckForFatalError(rollbackCommand);
        }

        private MITAI_RETURN_CODE StartPrimeDeviceMonitor()
        {
            // Runs the prime's StartMonitorCommand inline with a new tag and no subscriber; this
            // command's own subscriber is attached below instead.
            var cmd = new StartMonitorCommand(null, Guid.NewGuid(), TargetDevice, null, MitaiEngine);
            cmd.DeviceManager = DeviceManager;
            var cmdReturn = cmd.Execute();
            CheckForFatalError(cmd);

            LogMonitorSet(TargetDevice, MethodBase.GetCurrentMethod());
            // The handle is logged and registered with the device manager whatever code came back.
            // Only the caller acts on the code.
            DeviceManager.SetMonitorHandle(TargetDevice);
            
            // Removing before adding keeps the subscriber attached exactly once, even when the
            // device already carried it from an earlier request.
            TargetDevice.EventCallback -= SubscriberToAdd;
            TargetDevice.EventCallback += SubscriberToAdd;
            
            return (MITAI_RETURN_CODE)cmdReturn.ReturnCode;
        }
        
        private void StartLineMonitors()
        {
            KeyValuePair<string, int>[] lineInfoArray = TranslatePhoneLineInformation();

            if (lineInfoArray == null)
            {
                return;
            }

            // Added before the loop so the prime entry leads LineInfo, ahead of every line
            // appearance.
            AddPrimeLine();

            for (int i = 0; i != lineInfoArray.Length; i++)
            {
                KeyValuePair<string, int> lineInfo = lineInfoArray[i];
                StartLineMonitor(lineInfo);
            }
        }

        private void StartLineMonitor(KeyValuePair<string, int> lineInfo)
        {
            // Only entries whose DN differs from the prime and whose ID is not 0 get their own
            // monitor. The prime's own entry (prime DN, ID 0) falls through silently, and the two
            // mismatched combinations are logged and skipped below.
            if (lineInfo.Key != TargetDevice.DN && lineInfo.Value != PRIME_ID)
            {
                MitaiLineAppearanceDevice lineAppearance = GetLineAppearance(TargetDevice.DN, lineInfo.Key);
                var cmd = new StartMonitorCommand(null, Guid.Empty, lineAppearance, null, MitaiEngine);
                cmd.DeviceManager = DeviceManager;
                MiTAIEngine.MiTAIReturn cmdReturn = cmd.Execute();
                LogMonitorSet(lineAppearance, MethodBase.GetCurrentMethod());

                // in case executed vi queue, fail after command cannot execute
                CheckForFatalError(cmd);
                
                // A failed line monitor does not fail the command. The line is just not recorded,
                // so it is neither reported nor rolled back.
                if (cmdReturn.ReturnCode == (int)MITAI_RETURN_CODE.SX_OK)
                {
                    monitorRollbackList.Add(lineAppearance);
                    activeLineInfoCollection.Add(lineInfo);

                    lineAppearance.EventCallback += SubscriberToAdd;
                    DeviceManager.SetMonitorHandle(lineAppearance);
                }

                return;
            }

            if (lineInfo.Key == TargetDevice.DN && lineInfo.Value != 0)
                Logger.Log(Level.WARN, new Token(typeof (SetPhoneMonitorCommand)),
                    "Bypassing line: Driver translate returned prime DN on non-zero line ID - ICP:[{0}] DN:[{1}-{2}] Line ID:[{3}]",
                    TargetDevice.Pbx.Address, TargetDevice.DN, lineInfo.Key, lineInfo.Value);
            else if (lineInfo.Key != TargetDevice.DN && lineInfo.Value == 0)
                Logger.Log(Level.WARN, new Token(typeof (SetPhoneMonitorCommand)),
                    "Bypassing line: Driver translate returned non prime DN on line ID 0 - ICP:[{0}] DN:[{1}-{2}]",
                    TargetDevice.Pbx.Address, TargetDevice.DN, lineInfo.Key);
        }

        private static void LogMonitorSet(MitaiDevice device, MethodBase method)
        {
            Logger.Log(Level.INFO, new Token(method.DeclaringType.FullName), "Started monitor on " + device.Key + ": " + device.MonitorHandle);
        }

        private void AddPrimeLine()
        {
            activeLineInfoCollection.Add(new KeyValuePair<string, int>(TargetDevice.DN, PRIME_ID));
        }

        private MitaiLineAppearanceDevice GetLineAppearance(string primeDN, string lineDN)
        {
            // Reuses the line appearance the device manager already tracks for this prime and line
            // DN. Otherwise it creates one with the prime as parent and registers it, so later
            // requests get the same object.
            MitaiLineAppearanceDevice lineAppearance = DeviceManager.GetLineAppearance(primeDN, lineDN);

            if (lineAppearance == null)
            {
                lineAppearance = new MitaiLineAppearanceDevice(lineDN, TargetDevice.Pbx, TargetDevice);
                DeviceManager.AddLineAppearance(lineAppearance);
            }

            return lineAppearance;
        }
    }
}
