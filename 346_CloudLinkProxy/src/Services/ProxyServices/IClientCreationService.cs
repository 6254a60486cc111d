/*
 * Tracks Cloudlink client creation from an authorization code through settable step and failure
 * flags, summarised by GetCurrentStatus as a ClientCreationStatusModel.
 */
using CloudLinkProxy.Models;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ProxyServices
{
    public interface IClientCreationService
    {
        bool ProcessFailed { get; set; }

        bool IsCloudlinkAuthenticated { get; set; }

        bool IsCloudlinkClientCreated { get; set; }

        bool IsCloudlinkClientRegistered { get; set; }

        Task CreateClientAsync(string authorizationCode);

        ClientCreationStatusModel GetCurrentStatus();
    }
}
