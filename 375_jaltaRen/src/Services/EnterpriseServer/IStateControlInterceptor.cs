namespace jaltaRen.Services.EnterpriseServer {
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.RTStream;

    /// <summary>
    /// This interface is for the custom implementations of agent statecontrol calls. This interface will allow the custom 
    /// code to intercept the default agent state control messages being issued by the MiAIEngine. It is upto the custom code
    /// to forward the action to the device if required
    /// </summary>
    public interface IStateControlInterceptor {
        /// <summary>
        /// This method should the implementation for this interface to react when the agent state control messages are being
        /// issued. 
        /// </summary>
        /// <param name="device">The device for which the state control message is to be issued</param>
        /// <param name="msg">The state control chunk</param>
        /// <param name="clientHandle">The handle of the client who issued the state control message</param>
        /// <param name="clientMachineIP">The ip address of the client</param>
        /// <param name="clientUserName">The username of the client</param>
        /// <returns>True if the statecontrol needs to be submitted to miai, false if not
        /// </returns>
        bool Intercept(Device device, DeviceCtrlMsg msg, long clientHandle, string clientMachineIP, string clientUserName);
    }
}
