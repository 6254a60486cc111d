/*
 * Asks for help by reusing the silent-monitor request with its level fixed at
 * SilentMonitorLevel.RequestHelp. Callers cannot pick another level here, and the base sets the
 * event time to DateTimeOffset.Now.
 */
using System;
using jaltaRen.Common;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Performs a request help call
    /// </summary>
    [Serializable]
    public class PerformRequestHelp : BaseSilentMonitor
    {
        public PerformRequestHelp(string messageId, Guid agentId,
            string supervisorDialable, int supervisorNodeId,
            string conversationId)
            : base(messageId, agentId, supervisorDialable,
                   supervisorNodeId, conversationId, SilentMonitorLevel.RequestHelp)
        {
        }
    }
}
