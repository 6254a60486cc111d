using jaltaRen.UC.PowerShellWrapper;
using jaltaRen.UC.PowerShellWrapper.Lync;
using Xunit;

namespace jaltaRen.Tests.Libraries
{
    /// <summary>
    /// The SIP broadcaster's registration of itself as a Lync server application (LyncRegistrar over
    /// 318's ServerApplication). No PowerShell engine or Lync server can be had here, so each command
    /// ends in an error record: the registration reports its failure, with the command it sent.
    /// </summary>
    public class LyncServerApplicationTests
    {
        [Fact]
        public void RegisterWithNoLyncServerReportsTheFailureAndStaysUnregistered()
        {
            var lApplication = new ServerApplication("fe01.example.local");
            lApplication.Name = lApplication.Name + ServerApplication.SERVICENAME + "fe01";
            lApplication.Uri = "urn:application:o'neil";
            LyncEventArgs lRegistered = null;
            lApplication.OnRegister += (s, e) => lRegistered = e;

            lApplication.Register();

            Assert.NotNull(lRegistered);
            Assert.False(lRegistered.CommandSuccess);
            Assert.Equal("New-CsServerApplication -Uri 'urn:application:o''neil' -Identity 'Service:Registrar:/Elderix-fe01' -Critical $False -Enabled $True", lRegistered.PSCommand);
            Assert.False(lApplication.Registered);
            Assert.False(PowerShellBase.IsLync);
        }

        [Fact]
        public void SaveWhoseRegistrationFailsReportsTheUpdateAsFailed()
        {
            var lApplication = new ServerApplication("fe01.example.local");
            lApplication.Name = lApplication.Name + ServerApplication.SERVICENAME + "fe01";
            LyncEventArgs lUpdated = null;
            lApplication.OnUpdate += (s, e) => lUpdated = e;

            lApplication.Save();

            Assert.NotNull(lUpdated);
            Assert.False(lUpdated.CommandSuccess);
            Assert.NotNull(lUpdated.PSException);
            Assert.False(lApplication.Registered);
        }
    }
}
