/*
 * Email fetch kinds, most of them draft variants; FailedSendDraft is zero.
 */
namespace Elderix.DralelioConfig.Models
{
    public enum GetEmailType
    {
        FailedSendDraft = 0,
        BounceDetectedDraft,
        ForwardDraft,
        NewDraft,
        ReplyDraft,
        Worktimer,
        Preview,
        PreviewQueueDraft
    }
}
