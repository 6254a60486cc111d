/*
 * Logs an agent out of an extension, using either the traditional agent logout or the hotdesking
 * user logout depending on the IsHotdesking flag. Validation first rejects a missing device or an
 * empty extension DN with the invalid-device result, then a disconnected PBX. The device need not
 * be monitored, though its monitor handle is still passed.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    public class AgentLogoutCommand : MitaiCommand
    {
        private string extensionDN;

        public AgentLogoutCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice agent,
            string extensionDN, bool isHotdesking, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = agent;
            ExtensionDN = extensionDN;
            IsHotdesking = isHotdesking;
        }

        /// <summary>
        /// Read at execution time, so changing it after construction switches which adaptor logout
        /// is used.
        /// </summary>
        public bool IsHotdesking { get; set; }

        public string ExtensionDN
        {
            get { return extensionDN; }
            set { extensionDN = value; }
        }

        public override string ToString()
        {
            return string.Format("{0} {1} from {2}", base.ToString(), GetDeviceDescription(TargetDevice),
                ExtensionDN);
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

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            // Both branches pass the same arguments: PBX handle, extension DN, monitor handle and
            // agent DN. Only the adaptor entry point differs.
            if (!IsHotdesking)
                return ExecuteTraditionalAgentLogout();
            return ExecuteHotdeskingAgentLogout();
        }

        private MITAI_RETURN_CODE ExecuteHotdeskingAgentLogout()
        {
            return Adaptor.PF_SXHotDskUsrLogout(TargetDevice.Pbx.PbxHandle, extensionDN, TargetDevice.MonitorHandle,
                TargetDevice.DN);
        }

        private MITAI_RETURN_CODE ExecuteTraditionalAgentLogout()
        {
            return Adaptor.PF_SXAgentLogout(TargetDevice.Pbx.PbxHandle, extensionDN, TargetDevice.MonitorHandle,
                TargetDevice.DN);
        }
    }
}
