namespace jaltaRen.Services.EnterpriseServer.MCC
{
    /// <summary>
    /// Codes sent as the action of a collector device-control message for a native (offboard)
    /// device: deviceOAIDECLINEQ declines the queued call offered to the agent's device. The
    /// values continue past DeviceCtrlActionType's, which shares that field.
    /// </summary>
    public enum AUDIT_LOG : short
    {
        deviceOAIDECLINEQ = 82,
    }
}
