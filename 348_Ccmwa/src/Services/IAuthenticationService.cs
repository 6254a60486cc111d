/*
 * Validates credentials and returns the matching Employee; the Windows authentication flag
 * defaults to false.
 */
using jaltaRen.Configuration.BusinessObjects;

namespace Ccmwa.Services
{
    public interface IAuthenticationService
    {
        Employee ValidateUser(string username, string password, bool isWindowsAuthenticated = false);
    }
}
