using System;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    // Agent logins without an extension or a phone
    // This command may be used in a variety of ways
    // by a variety of clients. 
    public class ExternalAgentLoginCommand : MitaiCommand
    {
        /// <summary>
        /// Logs in an agent given only by its DN, with no extension.
        /// </summary>
        public ExternalAgentLoginCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice agent,
            MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = agent;
        }

        public override string ToString()
        {
            return string.Format("{0} {1}", base.ToString(), GetDeviceDescription(TargetDevice));
        }

        protected override MiTAIEngine.MiTAIReturn PerformValidationInternal()
        {
            //Ensure that the device is valid
            if (TargetDevice == null)
                return GenerateInvalidDeviceReturn();

            if (IsDevicePbxDisconnected(TargetDevice))
                return GenerateUnconnectedPbxReturn(TargetDevice.Pbx);

            //We are ok 
            return null;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            // Passes a fixed zero for the numeric argument.
            return Adaptor.PF_SXExternalAgentLogin(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, (uint) 0);
        }
    }
}
