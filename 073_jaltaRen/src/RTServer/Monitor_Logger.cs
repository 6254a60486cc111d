using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.RTServer
{
    /// <summary>
    /// Logging tokens of the monitor traffic: lines logged under MonitorTrace can be redirected to
    /// their own file (the token AgentInbox logs its monitor trace under).
    /// </summary>
    public static class Monitor_Logger
    {
        public static readonly Token MonitorTrace = new Token("MonitorTrace");
    }
}
