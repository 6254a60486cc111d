using System;
using System.IO;
using DeploymentVerificationLibrary;
using Xunit;

namespace jaltaRen.Tests.Installer
{
    /// <summary>
    /// 155's manifest, as the installer's deployment verification task creates it: the scanned
    /// folder's manifest is written to the "locationofmanifest" the task is given.
    /// </summary>
    public class DeploymentVerificationTests
    {
        [Fact]
        public void A_manifest_given_a_bare_file_name_is_written_to_the_current_directory()
        {
            string folder = Path.Combine(Path.GetTempPath(), "manifest-" + Guid.NewGuid().ToString("N"));
            string name = "manifest-" + Guid.NewGuid().ToString("N") + ".xml";
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllText(Path.Combine(folder, "app.config"), "<configuration />");
                Manifest manifest = new ManifestCreator().CreateManifest(new[] { folder });

                new ManifestSerializer().Serialize(manifest, name);

                Assert.Single(new ManifestSerializer().DeSerialize(Path.Combine(Environment.CurrentDirectory, name)).GetAllFiles());
            }
            finally
            {
                File.Delete(name);
                Directory.Delete(folder, true);
            }
        }
    }
}
