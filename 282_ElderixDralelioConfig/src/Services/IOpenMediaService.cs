/*
 * Declares NoReply and Junk with the same signatures they have in IEmailService.
 */
namespace Elderix.DralelioConfig.Services
{
    public interface IOpenMediaService
    {
        void NoReply(string conversationId, string employeeId);
        void Junk(string conversationId, string employeeId);
    }
}
