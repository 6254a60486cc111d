using Xunit;

namespace jaltaRen.Tests.Framework.Settings
{
    using Client = jaltaRen.BAL.Settings.Client;

    // The login dialogs keep the last user and culture in the client's registry key
    // (under Mono the registry is file-backed) and read them back on the next start.
    public class ClientSettingsTests
    {
        [Fact]
        public void LoginSettingsAreReadBackAndAnEmptyCultureFallsBackToEnglish()
        {
            string user = Client.Username, culture = Client.LastLoginCulture;
            bool remember = Client.RememberCredentials;
            try
            {
                Client.Username = "agent7";
                Client.RememberCredentials = true;
                Client.LastLoginCulture = "fr-CA";
                Assert.Equal("agent7", Client.Username);
                Assert.True(Client.RememberCredentials);
                Assert.Equal("fr-CA", Client.LastLoginCulture);

                // On a client machine (not a server) an unset culture reads as en-US.
                Client.LastLoginCulture = "";
                Assert.Equal("en-US", Client.LastLoginCulture);
            }
            finally
            {
                Client.Username = user;
                Client.RememberCredentials = remember;
                Client.LastLoginCulture = culture;
            }
        }
    }
}
