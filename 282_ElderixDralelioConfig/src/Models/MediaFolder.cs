/*
 * Media folders; Unknown is zero, so an unset value reads Unknown.
 */
namespace Elderix.DralelioConfig.Models
{
    public enum MediaFolder
    {
        Unknown = 0, Queued, SystemInbox, FailedRoute, Inbox, Handled, Junk, NoReply, Sent, Failed, Outbox,
        Inbound
    }
}
