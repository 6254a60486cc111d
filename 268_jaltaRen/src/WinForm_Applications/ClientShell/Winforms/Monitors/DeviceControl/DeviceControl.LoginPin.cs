using System;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.PINLogin;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// The device control helpers' login PIN: a hot desking agent logs in with a PIN (the login
    /// commands test a blank one first), except when the locked employee is a supervisor (as the
    /// softphone asks for no PIN then); the PIN sent is the one that the profile keeps.
    /// </summary>
    public static partial class DeviceControl
    {
        public static bool ShouldUseLoginPin(Guid aAgentId)
        {
            var lAgent = Configuration.App.Configuration.GetApplicationData().tblConfig_Agent.FindByPkey(aAgentId);
            return lAgent != null && !lAgent.IsIsHotDeskingNull() && lAgent.IsHotDesking
                   && !LoginPinState.isEmployeeSupervisor();
        }

        /// <summary>The PIN saved in the current profile, or LoginPinState.UNSAVED_PIN.</summary>
        public static string GetLoginPinFromProfile()
        {
            return new LoginPinState().LoginPin;
        }
    }
}
