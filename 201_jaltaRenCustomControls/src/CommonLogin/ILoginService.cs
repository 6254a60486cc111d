/*
 * Contract for signing in against an authentication server. AuthenticateUser returns the server's
 * tokens, and GetAuthServerResponse sends the given content to a path and returns the raw web
 * response.
 */
using jaltaRen.CustomControls.CommonLogin.Interfaces;
using System.Threading.Tasks;
using jaltaRen.Framework.Common.WebClient;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Common;
using jaltaRen.CustomControls.Properties;
using jaltaRen.Configuration;

namespace jaltaRen.CustomControls.CommonLogin
{
    public interface ILoginService
    {
        Task<IAuthServerTokensModel> AuthenticateUser(IAuthenticationCommandParametersModel parameters);
        Task<IWebClientResponse> GetAuthServerResponse(IAuthenticationCommandParametersModel parameters, string path, string authServerContent);
    }
}
