/*
 * Declares how the proxy obtains and keeps CloudLink tokens: client credential, authorization
 * code, guest and user grants, plus refresh, renew, set and clear. Grants return GetTokenResponse,
 * reached through the static using of CloudlinkAuthService, and IsAuthenticated is the only
 * synchronous member.
 */
using System;
using System.Threading.Tasks;
using CloudLinkProxy.Models;
using static CloudLinkProxy.Services.CloudlinkServices.Auth.CloudlinkAuthService;
namespace CloudLinkProxy.Services.CloudlinkServices.Auth
{
    public interface ICloudlinkAuthService
    {
        bool IsAuthenticated();
        Task<GetTokenResponse> Authenticate();
        Task<GetTokenResponse> GetClientToken();
        Task<GetTokenResponse> GetClientToken(string clientId, string clientSecret);
        Task<GetTokenResponse> GetAuthCodeToken(string authorizationCode);
        Task<GetTokenResponse> GetGuestToken(Guid deviceId, string name);
        Task<GetTokenResponse> GetUserToken(string username, string cloudlinkId);
        Task<GetTokenResponse> RefreshToken(ProxyToken token);
        Task<GetTokenResponse> RenewToken(ProxyToken token);
        Task<ProxyToken> SetToken(ProxyToken aToken);
        Task ClearToken();
    }
}
