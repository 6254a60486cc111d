using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DraleLio.Installer.Core.Utilities.Packaging;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.DraleLioSetup;
using Xunit;

namespace jaltaRen.Tests.Installer
{
    /// <summary>
    /// 314 DraleLio.RedistPacker's work: its tray worker's PackageCCPTask and PackageRSPTask take the
    /// installer's own files from the PFInstaller folder of the install folder through
    /// PackagingUtility, leaving out archives, deploy files, logs and every pack's manifest but
    /// their own, and add their pack's deploy file. (The tasks read the installer's GlobalData
    /// first, whose WPF commands Mono can't load, so PackagingUtility is driven here.)
    /// </summary>
    public class RedistPackerTests : IDisposable
    {
        private readonly string mInstallDir = Path.Combine(Path.GetTempPath(), "redist-" + Guid.NewGuid().ToString("N"));

        public RedistPackerTests()
        {
            string installer = Path.Combine(mInstallDir, "PFInstaller");
            Directory.CreateDirectory(installer);
            foreach (var name in new[] { "setup.exe", "DraleLio.Installer.Core.dll", "9.1 rsp.7z", "Enterprise Server.deploy", "install.log",
                                         "9.1RemoteServerPackManifest.xml", "9.1ClientComponentPackManifest.xml", "9.1EnterpriseServerManifest.xml" })
            {
                File.WriteAllText(Path.Combine(installer, name), name);
            }
            SettingsCommonWrapper.SetOverride(new Dictionary<string, object> { { "InstallDir", mInstallDir } });
        }

        public void Dispose()
        {
            SettingsCommonWrapper.SetOverride(null);
            Directory.Delete(mInstallDir, true);
        }

        private static string[] Packed(DeploymentType pack)
        {
            var files = new Dictionary<string, string>();
            new PackagingUtility().AppendPFInstallerFileDictionary(files, pack);
            return files.Values.Select(Path.GetFileName).OrderBy(name => name).ToArray();
        }

        [Fact]
        public void EachPackTakesTheInstallersFilesWithOnlyItsOwnManifest()
        {
            Assert.Equal(new[] { "9.1RemoteServerPackManifest.xml", "DraleLio.Installer.Core.dll", "PFInstaller\\Supplemental\\Remote Server Pack.deploy", "setup.exe" }
                             .Select(Path.GetFileName).OrderBy(name => name),
                         Packed(DeploymentType.Remote));
            Assert.Equal(new[] { "DraleLio.Installer.Core.dll", "setup.exe" }, Packed(DeploymentType.Full));
        }
    }
}
