/*
 * Logs a hotdesking user out through the adaptor's external hotdesk logout. It runs after
 * validation has rejected a missing device or a disconnected PBX.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    public class ExternalHotdskUserLogoutCommand : MitaiCommand
    {
        public ExternalHotdskUserLogoutCommand(Delegate completionCallback, Guid clientCommandTag,
            MitaiDevice hotdeskingUser, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = hotdeskingUser;
        }

        /// <summary>
        /// Describes only the user device; no PIN or extension is part of this logout.
        /// </summary>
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

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            // Passes 0 where ExternalAgentLogoutCommand passes the device's monitor handle. In
            // line with this, validation never checks that the device is monitored.
            return Adaptor.PF_SXExternalHotDskUsrLogout(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, 0);
        }
    }
}
