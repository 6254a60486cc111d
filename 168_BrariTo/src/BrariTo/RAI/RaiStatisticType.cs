/*
 * Statistics GetStatistic can request, together with a RaiStatisticUnit and an extent.
 */
namespace BrariTo.RAI
{
    public enum RaiStatisticType
    {
        /// <summary>
        /// Values count up from zero, so MaxBuffersInUse is 19 and inserting a member renumbers
        /// later ones.
        /// </summary>
        CallsRecorded = 0,
        PacketsCaptured,
        PacketsProcessed,
        UnarchivedData,
        CallsDeleted,
        RejectedReplays,
        RejectedCalls,
        DataAchived,
        NoAccessCalls,
        OldCallsDeleted,
        CallsCompressed,
        NoDSPToCompress,
        RODDiscarded,
        PreventArchiveCalls,
        PacketsDropped,
        NASBacklog,
        DataToNAS,
        BlacklistedCalls,
        MaxCallsInProgress,
        MaxBuffersInUse
    }
}
