/*
 * Logs an agent in on a given extension through the adaptor. Validation returns the invalid-device
 * result for both a missing device and a null or empty extension DN, then rejects a disconnected
 * PBX.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    public class AgentLoginCommand : MitaiCommand
    {
        private string extensionDN;

        public AgentLoginCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice agent,
            string extensionDN, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = agent;
            ExtensionDN = extensionDN;
        }

        public string ExtensionDN
        {
            get { return extensionDN; }
            set { extensionDN = value; }
        }

        public override string ToString()
        {
            // Reads as the agent description followed by the extension being logged onto.
            return string.Format("{0} {1} on {2}", base.ToString(), GetDeviceDescription(TargetDevice), ExtensionDN);
        }

        protected override MiTAIEngine.MiTAIReturn PerformValidationInternal()
        {
            //Ensure that the device is valid
            if (TargetDevice == null || string.IsNullOrEmpty(extensionDN))
                return GenerateInvalidDeviceReturn();

            if (IsDevicePbxDisconnected(TargetDevice))
                return GenerateUnconnectedPbxReturn(TargetDevice.Pbx);

            //We are ok 
            return null;
        }

        //Executes the AgentLogin command on the device. 
        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            // The extension DN goes before the agent's DN in the adaptor call. The device is not
            // required to be monitored, and no monitor handle is passed.
            return Adaptor.PF_SXAgentLogin(TargetDevice.Pbx.PbxHandle, extensionDN, (uint) 0, TargetDevice.DN);
        }
    }
}
