using System.Collections;
using System.Management.Automation;
using jaltaRen.UC.PowerShellWrapper.Lync;
using Xunit;

namespace jaltaRen.Tests.Libraries
{
    /// <summary>
    /// 318's listings of Lync users and trusted application endpoints (LyncPool's GetCsUsers and
    /// GetTrustedApplicationEndpoints). No Lync server can be had here: the user query fails, and
    /// the endpoint rows are handed to the listing as Get-CsTrustedApplicationEndpoint gives them.
    /// </summary>
    public class LyncListingTests
    {
        [Fact]
        public void UsersQueryThatFailsIsReportedNotListedAsNoUsers()
        {
            var lUsers = new CsUser();

            Assert.Throws<CmdletInvocationException>(() => lUsers.GetCsUsers("pool01.example.local"));
        }

        [Fact]
        public void EndpointWithoutLineUriIsListed()
        {
            var lRow = new Hashtable
            {
                { "SipAddress", "sip:queue1@example.local" },
                { "Identity", "CN={7f0c},CN=Application Contacts,CN=RTC Service,CN=Services,CN=Configuration,DC=example,DC=local" },
                { "RegistrarPool", "pool01.example.local" },
                { "HomeServer", "CN=Lc Services,CN=Microsoft,CN=1:1,CN=Pools,CN=RTC Service,CN=Services,CN=Configuration,DC=example,DC=local" },
                { "OwnerUrn", "urn:application:jaltaren.ucmaconnector" },
                { "DisplayName", "Queue 1" },
                { "DisplayNumber", null },
                { "LineURI", null },
                { "EnterpriseVoiceEnabled", true },
                { "Enabled", true },
                { "EnabledForFederation", false },
            };

            var lEndpoints = new EndpointRows(new PSObject(lRow)).GetTrustedApplicationEndpoints("urn:application:jaltaren.ucmaconnector");

            var lEndpoint = Assert.Single(lEndpoints);
            Assert.Equal("sip:queue1@example.local", lEndpoint.SipAddress);
            Assert.Equal("Queue 1", lEndpoint.DisplayName);
            Assert.Equal(string.Empty, lEndpoint.LineURI);
            Assert.True(lEndpoint.Enabled);
        }

        /// <summary>Answers every command with the given rows, as the Lync cmdlet would.</summary>
        private class EndpointRows : TrustedApplicationEndpoint
        {
            private readonly PSObject[] mRows;

            public EndpointRows(params PSObject[] rows) { mRows = rows; }

            protected override bool ExecutePowerShellCommand(string psCommand)
            {
                psScriptResult.Clear();
                psScriptResult.AddRange(mRows);
                return true;
            }
        }
    }
}
