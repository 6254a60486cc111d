/*
 * Byte codes that the message class writes as the second comma-separated field of each outgoing
 * line.
 */
namespace jaltaRen.WFM.Controller.QuaneFen.RealTime
{
    internal enum FunctionCode : byte
    {
        ApplicationOnline = 0x00,
        ApplicationOffline = 0x01,
        AgentLogin = 0x02,
        AgentLogout = 0x03,
        KeepAlive = 0x04,
        AgentLogin_Queued = 0x05,
        AgentLogout_Queued = 0x06
    }
}
