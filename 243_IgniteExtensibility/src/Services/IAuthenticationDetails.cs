/*
 * Mutable sign-in record holding credentials, server address, connection options, sign-in time and
 * state, validity, and the signed-in employee Guid.
 */
using System;

namespace Ignite.Extensibility.Services
{
    public interface IAuthenticationDetails
    {
        string Username { get; set; }

        string Password { get; set; }

        string ServerAddress { get; set; }

        bool RememberMe { get; set; }

        bool IsUsingWindowsAuth { get; set; }

        bool IsUsingSSL { get; set; }

        DateTime SignInTime { get; set; }

        bool IsSignedIn { get; set; }

        bool IsValid { get; set; }

        Guid LoggedInEmployeeId { get; set; }
    }
}
