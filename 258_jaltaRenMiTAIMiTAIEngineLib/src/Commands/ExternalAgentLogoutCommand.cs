/*
 * Logs an agent out through the adaptor's external hotdesk user logout, sending the agent's DN and
 * monitor handle. Validation rejects a missing device and a disconnected PBX but does not check
 * monitoring.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    public class ExternalAgentLogoutCommand : MitaiCommand
    {
        public ExternalAgentLogoutCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice agent,
            MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = agent;
        }

        public bool IsHotdesking { get; set; }

        public override string ToString()
        {
            return string.Format("{0} {1}", base.ToString(), GetDeviceDescription(TargetDevice)
                );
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

        /// <summary>
        /// Always delegates to the one private logout method; no branch is taken.
        /// </summary>
        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            return ExecuteExternalAgentLogout();
        }

        private MITAI_RETURN_CODE ExecuteExternalAgentLogout()
        {
            // Passes the device's monitor handle as the last argument, where
            // ExternalHotdskUserLogoutCommand passes 0.
            return Adaptor.PF_SXExternalHotDskUsrLogout(TargetDevice.Pbx.PbxHandle, TargetDevice.DN,
                TargetDevice.MonitorHandle);
        }
    }
}
