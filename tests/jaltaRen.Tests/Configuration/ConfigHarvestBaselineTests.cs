using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// ConfigHarvest.exe /mode=1 (166's Harvester) run as the upgrade runs it, with its machine settings
    /// (ZENVAFEN\Common InstallDir) in a private Mono registry: each .config file's settings are kept
    /// under the file's path below the install folder.
    /// </summary>
    public class ConfigHarvestBaselineTests
    {
        [Fact]
        public void The_baseline_keeps_a_config_files_path_below_the_ZENVAFEN_folder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "harvest-" + Guid.NewGuid().ToString("N"));
            string install = Path.Combine(dir, "ZENVAFEN");
            string common = Path.Combine(dir, "LocalMachine", "software", "jaltaren software inc", "zenvafen", "common");
            Directory.CreateDirectory(common);
            Directory.CreateDirectory(Path.Combine(install, "Agent"));
            File.WriteAllText(Path.Combine(common, "values.xml"), "<values>\n<value name=\"InstallDir\"\ntype=\"string\">" + install + "</value>\n</values>\n");
            File.WriteAllText(Path.Combine(install, "Agent", "Agent.exe.config"), "<configuration><appSettings><add key=\"ServerName\" value=\"127.0.0.1\" /></appSettings></configuration>");
            string baseline = Path.Combine(dir, "BaselineConfig.xml");
            try
            {
                // tests/jaltaRen.Tests/bin/<Configuration>/net48 -> projects/ConfigHarvest/bin/<Configuration>/net48
                var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
                string exe = Path.Combine(bin.Parent.Parent.Parent.Parent.Parent.FullName, "projects", "ConfigHarvest", "bin", bin.Parent.Name, bin.Name, "ConfigHarvest.exe");
                var start = new ProcessStartInfo("mono", "\"" + exe + "\" /mode=1 /baseline=\"" + baseline + "\" /silent") { UseShellExecute = false, WorkingDirectory = dir };
                start.EnvironmentVariables["MONO_REGISTRY_PATH"] = dir;
                using (var harvest = Process.Start(start))
                {
                    Assert.True(harvest.WaitForExit(60000));
                    Assert.Equal(0, harvest.ExitCode);
                }

                var setting = XDocument.Load(baseline).Descendants("ConfigSetting").Single(s => (string)s.Attribute("Name") == "ServerName");
                Assert.Equal(Path.Combine("Agent", "Agent.exe.config"), (string)setting.Attribute("ConfigFilePath"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
