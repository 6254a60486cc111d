/*
 * Carries the inputs of one authentication request: the credentials, client id and secret, auth
 * mode flags, the server address and SSL choice, and optional version and identifier values. The
 * derived flags are computed from the client id on each read. LoginService uses them to pick the
 * request body and the upload method.
 */
using jaltaRen.CustomControls.CommonLogin.Interfaces;
using jaltaRen.Common;
using jaltaRen.Security;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Framework.Common.WebClient;
using System;

namespace jaltaRen.CustomControls.CommonLogin.Models
{
    public class AuthenticationCommandParametersModel : IAuthenticationCommandParametersModel
    {
        public string UsernameParameter { get; set; }

        public string PasswordParameter { get; set; }

        public IWebClientUploader WebClientUpload { get; set; }

        public string ClientSecretParameter { get; set; }

        public string ClientIdParameter { get; set; }

        public string CloudLinkClientIdParameter { get; set; }

        public bool IsWindowsAuth { get; set; }

        public bool IsCloudLinkAuth { get; set; }

        public AuthenticationType AuthenticationType { get; set; }

        public string EnterpriseIp { get; set; }

        public bool UseSSL { get; set; }

        /// <summary>
        /// True only when the client id is the contact-center value, Windows auth is on, and the
        /// username equals the current NT account. In that case LoginService sends client
        /// credentials and passes the username to the uploader.
        /// </summary>
        public bool ShouldUseImpersonation
        {
            get
            {
                return this.IsCCC
                    &&
                    (this.IsWindowsAuth &&
                    string.Equals(this.UsernameParameter, NTAccountManager.GetCurrentUser()));
            }
        }

        public bool IsWebClient
        {
            get
            {
                // Uses ordinal, case-sensitive comparison, so "employeeportal" does not match.
                return this.ClientIdParameter == "ZENVAFENWeb" ||
                    this.ClientIdParameter == "EmployeePortal";
            }
            
        }
        public bool IsCCC
        {
            get { return this.ClientIdParameter == "ContactCenterClient"; }
        }

        public string ProductVersion { get; set; }

        public ServiceIdentifier Identifier { get; set; }
    }
}
