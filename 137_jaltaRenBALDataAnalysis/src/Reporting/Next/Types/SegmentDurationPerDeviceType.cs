/*
 * Nine internal device-state buckets for segment durations, valued from 0 (Trunk) to 8
 * (AgentWrapup).
 */
namespace jaltaRen.BAL.DataAnalysis.Reporting.Next.Types
{
    enum SegmentDurationPerDeviceType
    {
        Trunk,
        Ivr,
        Queue,
        AgentRinging,
        AgentAcd,
        AgentNonAcd,
        AgentOut,
        AgentHold,
        AgentWrapup
    }
}
