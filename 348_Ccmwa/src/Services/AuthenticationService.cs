/*
 * Checks a user name and password against the employee records in the device configuration and
 * returns the matching Employee, or null. The enterprise's authentication type picks the path.
 * When it is Windows, the credentials go to the injected Windows authenticator, unless the caller
 * says they were already checked, and then only the user name is looked up. Otherwise the name or
 * e-mail address, together with a hash of the password, must match a stored employee.
 */
using System;
using System.Linq; 
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;

namespace Ccmwa.Services
{
    /// <summary>
    ///     Represents an authentication service, providing services for authenticating Users against the 
    ///     configuration database.
    /// </summary>
    public class AuthenticationService : IAuthenticationService
    {
        #region Private Data Members

        private readonly IWindowsAuthenticator mWindowsAuthenticator;
        public const string ZenvafenServiceAccount = "ZenvafenServiceAccount";
        #endregion

        #region Member Fields

        private readonly IDeviceConfiguration mZenvafenRepository;
       

        #endregion

        #region Construction and Initialization

        /// <summary>
        ///     Initializes a new instance of the <see cref="AuthenticationService" /> class.
        /// </summary>
        /// <param name="config">The configuration to authenticate against.</param>
        public AuthenticationService(IDeviceConfiguration config, IWindowsAuthenticator windowsAuthenticator)
        {
            mZenvafenRepository = config;
            mWindowsAuthenticator = windowsAuthenticator;
        }

        #endregion

        #region Methods Exposed

        public Employee ValidateUser(string username, string password, bool isWindowsAuthenticated = false)
        {
            Employee validateUser = null;

            try
            {
                if (string.IsNullOrEmpty(username))
                    return null;
                
                // Trimming means an input of " bob " matches a stored "bob".
                username = username.Trim();
                // A null or empty password becomes an empty string, so the trim and the hashing
                // below always get a non-null value.
                password = string.IsNullOrEmpty(password) ? "" : password.Trim();

                // Only the first enterprise's setting is read; any exception from this lookup is
                // logged by the catch below and null is returned.
                var authenticationType = mZenvafenRepository.GetEnterprise().Query(enterprises => enterprises.First()).AuthenticationType;
                bool authenticationIsZenvafen = authenticationType == AuthenticationType.Windows;
                
                // A name equal to this constant in any letter case, such as
                // "zenvafenserviceaccount", skips both paths, so the method returns null for it.
                if (!string.Equals(username, ZenvafenServiceAccount, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (authenticationIsZenvafen)
                    {
                        // A caller that has already verified the Windows credentials passes true
                        // to skip LogonUser; otherwise LogonUser's result decides whether the
                        // lookup runs.
                        if (!isWindowsAuthenticated)
                            isWindowsAuthenticated = mWindowsAuthenticator.LogonUser(username, password);
                        
                        if (isWindowsAuthenticated)
                        {
                            // In Zenvafen mode the password is not compared here, and only the user
                            // name is matched, never the e-mail address.
                            validateUser = mZenvafenRepository.GetEmployees().Query(employees =>
                                    employees.FirstOrDefault(e => string.Equals(e.Username, username, StringComparison.InvariantCultureIgnoreCase)));
                        }
                    }
                    else
                    {
                        // Each candidate's own CreateHash turns the password into a hash, which is
                        // compared to its stored Password ignoring case; the first employee whose
                        // name or e-mail and hash both match is returned.
                        validateUser = mZenvafenRepository.GetEmployees().Query(employees =>
                            employees.FirstOrDefault(e =>
                                (
                                    string.Equals(e.Username, username, StringComparison.InvariantCultureIgnoreCase) ||
                                    string.Equals(e.EmailAddress, username, StringComparison.InvariantCultureIgnoreCase)
                                ) &&
                                string.Equals(e.Password, e.CreateHash(password), StringComparison.InvariantCultureIgnoreCase)
                            ));
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and not rethrown, so a failure here returns the same null
                // as a rejected login.
                Logger.Log(Level.Error, "An error occured validating the username: {0}", e);
            }

            return validateUser;
        }
        #endregion
    }
}
