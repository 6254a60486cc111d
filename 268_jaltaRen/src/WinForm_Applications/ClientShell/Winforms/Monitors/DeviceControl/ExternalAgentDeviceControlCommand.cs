/*
 * Wraps the external agent and external hot desk user login and logout requests as commands. Each
 * passes its device id with an empty extension to the base, and its Execute makes one matching
 * call on the device control client from RealTimeFactory, with no dialog, confirmation or
 * pending-request check. Only the hot desk login carries extra data, the PIN given at
 * construction.
 */
using jaltaRen.RTClient;
using jaltaRen.Application.Data.RealTime;
using System;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    public class ExternalAgentLoginDeviceControlCommand : AgentDeviceControlCommand
    {
        /// <summary>
        /// The base gets an empty extension because Execute sends only the device id.
        /// </summary>
        public ExternalAgentLoginDeviceControlCommand(Guid aDeviceId)
            : base(aDeviceId, "")
        {
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            RealTimeFactory.GetDeviceControlClient().ExternalAgentLogin(mDeviceId);
        }
    }

    public class ExternalAgentLogoutDeviceControlCommand : AgentDeviceControlCommand
    {
        public ExternalAgentLogoutDeviceControlCommand(Guid aDeviceId)
            : base(aDeviceId, "")
        {
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            RealTimeFactory.GetDeviceControlClient().ExternalAgentLogout(mDeviceId);
        }
    }

    public class ExternalHotDskUsrLoginDeviceControlCommand : AgentDeviceControlCommand
    {
        /// <summary>
        /// PIN passed unchanged to ExternalHotDskUsrLogin; it is set once, in the constructor.
        /// </summary>
        protected string mPin;

        public ExternalHotDskUsrLoginDeviceControlCommand(Guid aDeviceId, string aPin)
            : base(aDeviceId, "")
        {
            mPin = aPin;
        }

        public override void Execute()
        {
            RealTimeFactory.GetDeviceControlClient().ExternalHotDskUsrLogin(mDeviceId, mPin);
        }
    }

    public class ExternalHotDskUsrLogoutDeviceControlCommand : AgentDeviceControlCommand
    {
        public ExternalHotDskUsrLogoutDeviceControlCommand(Guid aDeviceId)
            : base(aDeviceId, "")
        {
        }

        public override void Execute()
        {
            RealTimeFactory.GetDeviceControlClient().ExternalHotDskUsrLogout(mDeviceId);
        }
    }

}
