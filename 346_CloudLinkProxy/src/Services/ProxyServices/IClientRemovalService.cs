/*
 * Removes the Cloudlink client for a user name, with one settable flag per step from closing
 * queues to stopping alarms, plus completion, failure and an error message.
 */
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ProxyServices
{
    public interface IClientRemovalService
    {
        bool QueuesClosed { get; set; }

        bool ServicesStopped { get; set; }

        bool ChatsEnded { get; set; }

        bool SubscriptionsDeleted { get; set; }

        bool ClientSecretDeleted { get; set; }

        bool AlarmsStopped { get; set; }

        bool ProcessComplete { get; set; }

        bool ProcessFailed { get; set; }

        string ErrorMessage { get; set; }

        Task RemoveClientAsync(string userName);

        ClientRemovalStatus GetCurrentStatus();

    }
}
