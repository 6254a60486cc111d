/*
 * Enumerates engine kinds and request and lifecycle outcomes used to label MRCP statistics.
 */
using System.Collections.Concurrent;

namespace Elderix.MRCP
{
    public enum MrcpStatsRequestTypes
    {
        Recognizer,
        Synthesiser
    }
    public enum MrcpStatsRequests
    {
        Requested,
        Failed,
        Denied,
        Timeout,
        Completed,
        Stopped,
        StopRequested,
        StartInputTimersRequested,
        InputTimersStarted,
        CreateSession,
        SessionForcedTerminated,
        CreateChannel,
        CreateChannelFailed
    }
}
