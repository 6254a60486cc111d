/*
 * Authentication toward Dralelio: async calls that get, fetch and refresh ProxyToken values and
 * query the jaltaRen AuthenticationType, plus synchronous state and feature checks.
 */
using CloudLinkProxy.Models;
using System.Threading.Tasks;

namespace CloudLinkProxy.Services.ContactCenterServices.DralelioAuth
{
    public interface IDralelioAuthService
    {
        bool IsAuthenticated();

        Task<ProxyToken> Authenticate();

        Task<ProxyToken> GetClientToken();

        Task<ProxyToken> RefreshToken(ProxyToken token);

        Task<jaltaRen.Common.AuthenticationType> GetAuthenticationType();

        bool IsCloudLinkAuthentication();

        bool IsMultimediaFeaturesEnabled();
    }
}
