/*
 * Why a work item was updated; RecordingStateChanged implicitly equals 1.
 */
namespace jaltaRen.Server.Messaging
{
    public enum WorkItemUpdatedReason
    {
        Unknown = 0,
        RecordingStateChanged,
        ConversationActionType = 2,
    }
}
