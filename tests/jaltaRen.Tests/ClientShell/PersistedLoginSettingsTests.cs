using jaltaRen.Configuration.BusinessObjects.Login;
using jaltaRen.Security.Cryptography;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    using Client = jaltaRen.BAL.Settings.Client;
    using Common = jaltaRen.BAL.Settings.Common;

    // The shell's start loads the login it persisted (EntryPoint: PersistedLoginSettings.Load()):
    // the stored password is decrypted under the stored user name; one that does not decrypt under
    // that name (the name was changed) loads as no password, the user name still given.
    public class PersistedLoginSettingsTests
    {
        [Fact]
        public void TheRememberedLoginLoadsWithItsPasswordOnlyUnderTheNameItWasStoredWith()
        {
            string user = Client.Username, password = Client.Password, address = Common.EnterpriseIPAddress;
            bool remember = Client.RememberCredentials;
            try
            {
                // No enterprise server configured: Load asks none whether it uses Windows logins.
                Common.EnterpriseIPAddress = "";
                Client.RememberCredentials = true;
                Client.Username = "agent7";
                Client.Password = new CryptoProvider("agent7").Encrypt("s3cret!");

                var loaded = PersistedLoginSettings.Load();
                Assert.True(loaded.RememberCredentials);
                Assert.Equal("agent7", loaded.UserName);
                Assert.Equal("s3cret!", loaded.Password);

                Client.Username = "agent8";
                loaded = PersistedLoginSettings.Load();
                Assert.Equal("agent8", loaded.UserName);
                Assert.Equal("", loaded.Password);
            }
            finally
            {
                Client.Username = user;
                Client.Password = password;
                Client.RememberCredentials = remember;
                Common.EnterpriseIPAddress = address;
            }
        }
    }
}
