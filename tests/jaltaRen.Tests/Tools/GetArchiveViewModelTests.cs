using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using Settings = jaltaRen.BAL.Settings.Common;
using UsageStatisticsUploader.ViewModels;
using Xunit;

namespace jaltaRen.Tests.Tools
{
    /// <summary>
    /// 290's usage archive: after the archive is built and saved, the packaged usage files move to
    /// the Sent folder. A usage file written after the build is not in the archive, so it stays
    /// where it is for the next archive.
    /// </summary>
    public class GetArchiveViewModelTests
    {
        static void RunStep(GetArchiveViewModel model, string method)
        {
            var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            try
            {
                typeof(GetArchiveViewModel).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(model, new object[] { worker, new DoWorkEventArgs(null) });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        static string Folder(string property)
        {
            return (string)typeof(GetArchiveViewModel).GetProperty(property, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        [Fact]
        public void AUsageFileWrittenAfterTheBuildIsNotMovedToSent()
        {
            string previousDataDir = Settings.DataDir;
            string dataDir = Path.Combine(Path.GetTempPath(), "usage-" + Guid.NewGuid().ToString("N"));
            Settings.DataDir = dataDir;
            try
            {
                var model = new GetArchiveViewModel();
                string usage = Folder("Directory");
                string sent = Folder("SentDirectory");
                File.WriteAllText(Path.Combine(usage, "usage1.zip"), "first");

                RunStep(model, "GetWorkerDoWork");
                File.WriteAllText(Path.Combine(usage, "usage2.zip"), "second");
                RunStep(model, "MoveFilesWorkerDoWork");

                Assert.True(File.Exists(Path.Combine(sent, "usage1.zip")));
                Assert.False(File.Exists(Path.Combine(usage, "usage1.zip")));
                Assert.True(File.Exists(Path.Combine(usage, "usage2.zip")));
                Assert.False(File.Exists(Path.Combine(sent, "usage2.zip")));
            }
            finally
            {
                Settings.DataDir = previousDataDir;
                File.Delete(Path.Combine(Path.GetTempPath(), "UsageSummary.zip"));
                if (Directory.Exists(dataDir))
                    Directory.Delete(dataDir, true);
            }
        }
    }
}
