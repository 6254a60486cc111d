/*
 * Keeps a username, password and their authentication type together.
 */
using jaltaRen.Common;

namespace DraleLio.Installer.Core.Pages
{
    internal struct CredsInfoStruct
    {
        public AuthenticationType AuthType;
        public string Password;
        public string Username;
    }
}
