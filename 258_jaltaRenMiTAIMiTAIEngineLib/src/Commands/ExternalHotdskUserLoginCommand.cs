/*
 * Logs a hotdesking user in through the adaptor's external hotdesk login, sending the user's DN
 * and a PIN. Validation rejects a missing device or a disconnected PBX. It also turns a null PIN
 * into an empty string before execution.
 */
using System;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
    // This command may be used in a variety of ways
    // by a variety of clients. 
    public class ExternalHotdskUserLoginCommand : MitaiCommand
    {
        private string pin;

        public ExternalHotdskUserLoginCommand(Delegate completionCallback, Guid clientCommandTag,
            MitaiDevice hotdeskingUser, string pin, MiTAIEngine engine)
            : base(completionCallback, clientCommandTag, engine)
        {
            TargetDevice = hotdeskingUser;
            Pin = pin;
        }

        public string Pin
        {
            get { return pin; }
            set { pin = value; }
        }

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

            // Validation writes to Pin, so once it has run, ExecuteInternal sends a string rather
            // than null even when no PIN was given.
            if (Pin == null)
                Pin = string.Empty;

            //We are ok 

            return null;
        }

        protected override MITAI_RETURN_CODE ExecuteInternal()
        {
            // Pin is the last argument, after the user DN and a constant 0.
            return Adaptor.PF_SXExternalHotDskUsrLogin(TargetDevice.Pbx.PbxHandle, TargetDevice.DN, (uint) 0, Pin);
        }
    }
}
