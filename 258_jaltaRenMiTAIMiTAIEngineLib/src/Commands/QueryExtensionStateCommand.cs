using System;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    /// <summary>
    /// Reads an extension's feature state (agent, DND, make busy, auto answer, message waiting,
    /// hot desk user) and returns it as an ExtnFeatureStateReturn.
    /// </summary>
    public class QueryExtensionStateCommand : MitaiCommand
    {
        private string agentDn = string.Empty;
        private int isDnd;
        private int isMakeBusy;
        private int isAutoAnswer;
        private int hasMessageWaiting;
        private string hotDeskUserDn = string.Empty;
        private string registrationDn = string.Empty;

        public QueryExtensionStateCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice device, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = device;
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
            return Adaptor.PF_SXQueryDNStatusAllAgent(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, ref agentDn, ref isDnd,
                ref isMakeBusy, ref isAutoAnswer, ref hasMessageWaiting, ref hotDeskUserDn, ref registrationDn);
        }

        protected override void GenerateCommandReturn(MITAI_RETURN_CODE returnCode)
        {
            CommandReturn = new MiTAIEngine.ExtnFeatureStateReturn(ClientCommandTag, (int)returnCode, TargetDevice.DN,
                isDnd != 0, agentDn, isMakeBusy != 0, isAutoAnswer != 0, hasMessageWaiting != 0, hotDeskUserDn, registrationDn);
        }
    }
}
