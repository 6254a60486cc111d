/*
 * Writes login and logout messages to the framework logger under an AuthenticationLogger token,
 * and hands the logged text back to the caller.
 */
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.EnterpriseServices.Management
{
    using jaltaRen.Configuration.EnterpriseServices.Management.Messages;

    class AuthenticationLogger
    {
        public static string LogLoginRequest(Level aLevel, string aLoginMessage)
        {
            Logger.Log(aLevel, new Token(typeof(AuthenticationLogger)), aLoginMessage);

            return aLoginMessage;
        }

        public static string LogLogoutRequest(LogoutRequest aLogoutRequest)
        {
            var value = string.Empty;

            // Logs only when the logout identity's endpoint identifier is non-null; otherwise
            // nothing is written and an empty string is returned.
            if (aLogoutRequest.Identity.EndPoint.Identifier != null)
            {
                value = string.Format("Logout - {0}", aLogoutRequest.Identity.EndPoint.Identifier);
                Logger.Log(Level.Debug, new Token(typeof (AuthenticationLogger)), value);
            }

            return value;
        }
    }
}
