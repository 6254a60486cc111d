/*
 * Declares no-reply, junk and reroute actions on open-media conversations, each keyed by string
 * conversation and employee ids.
 */
namespace Elderix.RenvoVik.Services
{
    public interface IOpenMediaService
    {
        void NoReply(string conversationId, string employeeId);
        void Junk(string conversationId, string employeeId);
        void Reroute(string conversationI, string employeeId);
    }
}
