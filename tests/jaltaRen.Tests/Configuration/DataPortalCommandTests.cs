using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using Csla;
using jaltaRen.BAL.Settings;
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

        [Fact]
        public void A_ping_that_cannot_be_sent_comes_back_Unknown_not_Success()
        {
            PingCommand result = DataPortal.Execute(new PingCommand(null));

            Assert.Equal(IPStatus.Unknown, result.IPStatus);
        }

        [Fact]
        public void Deleting_the_sync_stamps_of_PC1_keeps_those_of_PC10()
        {
            string dir = Path.Combine(Path.GetTempPath(), "stamps-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            SettingsCommonWrapper.SetOverride(new Dictionary<string, object> { { "InstallDir", dir } });
            try
            {
                File.WriteAllText(Path.Combine(dir, "PC1_Media_LastSyncDateTimeStamp.txt"), "");
                File.WriteAllText(Path.Combine(dir, "PC10_Media_LastSyncDateTimeStamp.txt"), "");

                DataPortal.Execute(new DeleteSyncDateTimeStampsForComputer("PC1"));

                Assert.Equal(new[] { "PC10_Media_LastSyncDateTimeStamp.txt" },
                             Array.ConvertAll(Directory.GetFiles(dir), Path.GetFileName));
            }
            finally
            {
                SettingsCommonWrapper.SetOverride(null);
                Directory.Delete(dir, true);
            }
        }
    }
}
