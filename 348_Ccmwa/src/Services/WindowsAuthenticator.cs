/*
 * Checks a user name and password by delegating to NTAccountManager.AreCredentialsValid, returning
 * its result.
 */
using jaltaRen.Security;

namespace Ccmwa.Services
{
	public class WindowsAuthenticator : IWindowsAuthenticator
	{
		public bool LogonUser(string userName, string password)
		{
			return NTAccountManager.AreCredentialsValid(userName, password);
		}
	}
}
