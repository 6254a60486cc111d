using System;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;

namespace Ignite.Extensibility.Services
{
    /// <summary>
    /// Gets the authentication details. We only return if they are valid for this SDK because we do not want
    /// users manually creating them and potentially writing to them.
    /// </summary>
    public class AuthenticationDetails : IAuthenticationDetails
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string ServerAddress { get; set; }
        public bool RememberMe { get; set; }
        public bool IsUsingWindowsAuth { get; set; }
        public bool IsUsingSSL { get; set; }
        public DateTime SignInTime { get; set; }
        public bool IsSignedIn { get; set; }
        public bool IsValid { get; set; }
        public Guid LoggedInEmployeeId { get; set; }

        public AuthenticationDetails()
        {
            // IsValid stays false if reading the shared Authentication instance fails.
            IsValid = false;

            // Only ServerAddress and IsValid are filled in. The other properties keep their
            // default values.
            try
            {
                // Get the authentication details
                var authentication = Authentication.Instance;

                // Set the server address
                ServerAddress = authentication.ServerAddress;

                // Determine if this is valid or not
                IsValid = authentication != null && (!string.IsNullOrEmpty(authentication.ServerAddress));
            }
            catch (Exception ex)
            {
                // Log any exception and handle
                Logger.Log(this, Level.Error, "Error getting authentication: {0}", ex);
            }
        }
    }
}
