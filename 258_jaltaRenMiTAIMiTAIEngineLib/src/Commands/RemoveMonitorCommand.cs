using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// The counterpart of StartMonitorCommand: takes the subscriber off the device and stops the
    /// device's monitor once no subscriber is left, or at once when ForceRemoveMonitor is set.
    /// </summary>
    public class RemoveMonitorCommand : MitaiCommand
    {
        public RemoveMonitorCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice device,
            MiTAIEventCallback subscriberToRemove, IMitaiDeviceManager deviceManager, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = device;
            SubscriberToRemove = subscriberToRemove;
            DeviceManager = deviceManager;
        }

        public MiTAIEventCallback SubscriberToRemove { get; set; }

        public IMitaiDeviceManager DeviceManager { get; set; }

        public bool ForceRemoveMonitor { get; set; }

        public override string ToString()
        {
            return string.Format("{0} on {1}", base.ToString(), GetDeviceDescription(TargetDevice));
        }

        protected override MiTAIEngine.MiTAIReturn PerformValidationInternal()
        {
            if (TargetDevice == null)
            {
                return GenerateInvalidDeviceReturn();
            }
            if (IsDevicePbxDisconnected(TargetDevice))
            {
                return GenerateUnconnectedPbxReturn(TargetDevice.Pbx);
            }
            if (!TargetDevice.IsMonitored && !ForceRemoveMonitor)
            {
                return GenerateDeviceNotMonitoredResponse();
            }
            return null;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            lock (TargetDevice)
            {
                if (SubscriberToRemove != null)
                {
                    TargetDevice.EventCallback -= SubscriberToRemove;
                }
                if (TargetDevice.SubscriberCount > 0 && !ForceRemoveMonitor)
                {
                    return MITAI_RETURN_CODE.SX_OK;
                }

                uint handle = TargetDevice.MonitorHandle;
                MITAI_RETURN_CODE returnCode = TargetDevice.RemoveMonitor();
                TargetDevice.NeedsMonitor = false;
                if (DeviceManager != null && handle != 0)
                {
                    DeviceManager.RemoveMonitorHandle(handle);
                }
                return returnCode;
            }
        }

        protected override void GenerateCommandReturn(MITAI_RETURN_CODE returnCode)
        {
            if (CommandReturn != null) { return; }
            CommandReturn = new MiTAIEngine.RemoveMonitorReturn(ClientCommandTag, (int)returnCode) { DN = TargetDevice.DN };
        }
    }
}
