/*
 * Declares callback shapes for asynchronous device commands. Some delegates take a device key with
 * login, group or extension data and return a DeviceCtrlMsg. Other handlers are given the finished
 * command, or a response with its return code.
 */
using System;
using jaltaRen.RTStream;
using jaltaRen.Lookup;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.AsyncCommandsWithResult
{
    public delegate void InvalidPasswordHandler(AsyncLoginWithResult command);

    #region async test hotdesker blank PIN

    public delegate DeviceCtrlMsg TestHotDeskBlankPinDelegate(Guid devicePkey);
    public delegate void TestFinishedHandler(AsyncTestHotDeskBlankPINResult command);

    #endregion

    #region async login

    public delegate DeviceCtrlMsg AgentExternalLoginDelegate(Guid pkey, string loginPin);
    public delegate DeviceCtrlMsg AgentJoinLeaveDelegate(Guid pkey, string extension, string[] groups, string invokerDN);
    public delegate DeviceCtrlMsg AgentLoginDelegate(Guid pkey, string extn, string loginPin, string[] groups);
    /// <summary>
    /// Takes both an employee key and an agent key, unlike the other login delegates, which take
    /// one key.
    /// </summary>
    public delegate DeviceCtrlMsg EmployeeLoginDelegate(Guid employeePkey, Guid agentPkey, string extn, string loginPin);

    #endregion

    public delegate void ResponseReceivedType(DeviceCtrlMsg args, Object returnCode);
}
