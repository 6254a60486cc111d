/*
 * Removes the daemon for a user name and a server list, exposing a configuration-deleted flag,
 * completion, failure and an error message.
 */
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ProxyServices
{
    public interface IDaemonRemovalService
    {
        bool DaemonConfigurationDeleted { get; set; }

        bool ProcessComplete { get; set; }

        bool ProcessFailed { get; set; }

        string ErrorMessage { get; set; }

        Task RemoveDaemonAsync(string userName, string[] servers);

        DaemonRemovalStatus GetCurrentStatus();

    }
}
