/*
 * Creates the Cloudlink daemon for a list of servers, with settable registration, configuration
 * and failure flags reported by GetCurrentStatus.
 */
using CloudLinkProxy.Models;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ProxyServices
{
    public interface IDaemonCreationService
    {
        bool ProcessFailed { get; set; }

        bool IsCloudlinkDaemonRegistered { get; set; }

        bool IsCloudlinkDaemonConfigured { get; set; }

        Task CreateDaemonAsync(string[] servers);

        DaemonCreationStatusModel GetCurrentStatus();
    }
}
