/*
 * Two contracts for the login flow. ILoginModel is the bindable state of a login screen and raises
 * notifications before and after property changes. IAuthenticationCommandParametersModel is the
 * smaller set of credentials, client identifiers, server address and transport options passed to
 * ILoginService calls.
 */
using System;
using System.ComponentModel;
using jaltaRen.Framework.Common.WebClient;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;

namespace jaltaRen.CustomControls.CommonLogin.Interfaces
{
    public interface ILoginModel
    {
        string ProductVersion { get; set; }
        string CurrentYear { get; }
        string AuthenticationToken { get; set; }
        string AuthenticatedUserName { get; set; }
        string EnterpriseIP { get; set; }
        bool UseSSL { get; set; }
        bool RememberCredentials { get; set; }
        DateTime AuthTokenExpiration { get; set; }
        string RefreshToken { get; set; }
        IAuthServerTokensModel AuthServerResponse { get; set; }
        bool IsWindowsAuth { get; set; }

        /// <summary>
        /// The two CloudLink flags are separate settable properties, and the interface does not
        /// keep one the inverse of the other, so each implementation must keep them consistent.
        /// </summary>
        bool IsCloudLinkAuth { get; set; }
        bool IsNotCloudLinkAuth { get; set; }

        bool ShouldDisplayRememberMe { get; }

        event PropertyChangedEventHandler PropertyChanged;
        event PropertyChangingEventHandler PropertyChanging;
    }

    /// <summary>
    /// No need to sent the whole login web content model. This avoids the ciruclar reference back to the
    /// host application.
    /// </summary>
    public interface IAuthenticationCommandParametersModel
    {
        string UsernameParameter { get; set; }
        string PasswordParameter { get; set; }

        IWebClientUploader WebClientUpload { get; set; }
        string ClientSecretParameter { get; set; }
        string ClientIdParameter { get; set; }
        string CloudLinkClientIdParameter { get; set; }
        
        bool IsWindowsAuth { get; set; }
        bool IsCloudLinkAuth { get; set; }
        jaltaRen.Common.AuthenticationType AuthenticationType { get; set; }
        /// <summary>
        /// The ip to embed in the request.
        /// </summary>
        string EnterpriseIp { get; set; }
        bool UseSSL { get; set; }

        /// <summary>
        /// These two are get-only, so an implementation works them out from its other settings and
        /// callers cannot set them.
        /// </summary>
        bool ShouldUseImpersonation { get; }
        bool IsWebClient { get; }

        string ProductVersion { get; set; }

        ServiceIdentifier Identifier { get; set; }

    }
}
