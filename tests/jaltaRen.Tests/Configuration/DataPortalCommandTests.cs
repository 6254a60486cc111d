using System.Net.NetworkInformation;
using Csla;
using jaltaRen.Configuration.BusinessObjects.Commands;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>A command of the configuration business objects (352) run through the data portal.</summary>
    public class DataPortalCommandTests
    {
        [Fact]
        public void Ping_command_runs_its_DataPortal_Execute_through_the_portal_and_comes_back_with_the_status()
        {
            var command = new PingCommand("127.0.0.1") { IPStatus = IPStatus.Unknown };

            PingCommand result = DataPortal.Execute(command);

            Assert.Equal(IPStatus.Success, result.IPStatus);
        }
    }
}
