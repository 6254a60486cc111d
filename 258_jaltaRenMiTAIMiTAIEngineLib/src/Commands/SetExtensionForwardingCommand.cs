using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Writes an extension's five forwarding settings, the counterpart of
    /// QueryExtensionForwardingStateCommand.
    /// </summary>
    public class SetExtensionForwardingCommand : MitaiCommand
    {
        private readonly bool noAnswerExternalEnabled;
        private readonly string noAnswerExternalDestination;
        private readonly bool noAnswerInternalEnabled;
        private readonly string noAnswerInternalDestination;
        private readonly bool busyExternalEnabled;
        private readonly string busyExternalDestination;
        private readonly bool busyInternalEnabled;
        private readonly string busyInternalDestination;
        private readonly bool alwaysEnabled;
        private readonly string alwaysDestination;

        public SetExtensionForwardingCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice device,
            bool noAnswerExternalEnabled, string noAnswerExternalDestination,
            bool noAnswerInternalEnabled, string noAnswerInternalDestination,
            bool busyExternalEnabled, string busyExternalDestination,
            bool busyInternalEnabled, string busyInternalDestination,
            bool alwaysEnabled, string alwaysDestination, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = device;
            this.noAnswerExternalEnabled = noAnswerExternalEnabled;
            this.noAnswerExternalDestination = noAnswerExternalDestination;
            this.noAnswerInternalEnabled = noAnswerInternalEnabled;
            this.noAnswerInternalDestination = noAnswerInternalDestination;
            this.busyExternalEnabled = busyExternalEnabled;
            this.busyExternalDestination = busyExternalDestination;
            this.busyInternalEnabled = busyInternalEnabled;
            this.busyInternalDestination = busyInternalDestination;
            this.alwaysEnabled = alwaysEnabled;
            this.alwaysDestination = alwaysDestination;
        }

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
            return null;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            return Adaptor.PF_SXAlterForwardingInfo(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, TargetDevice.MonitorHandle,
                noAnswerExternalDestination, noAnswerExternalEnabled, noAnswerInternalDestination, noAnswerInternalEnabled,
                busyExternalDestination, busyExternalEnabled, busyInternalDestination, busyInternalEnabled,
                alwaysDestination, alwaysEnabled);
        }
    }
}
