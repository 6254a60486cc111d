using System;
using System.IO;
using UsageStatisticsUploader.ViewModels;
using Xunit;

namespace jaltaRen.Tests.Tools
{
    // 290's uploader keeps the chosen archive after an upload with errors, so the user may browse
    // to the same archive again; picking it again keeps it selected.
    public class UsageStatisticsUploaderTests
    {
        [Fact]
        public void PickingTheSameArchiveAgainKeepsIt()
        {
            string archive = Path.Combine(Path.GetTempPath(), "usage-" + Guid.NewGuid().ToString("N") + ".zip");
            File.WriteAllBytes(archive, new byte[] { 80, 75, 5, 6, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0 });
            try
            {
                var viewModel = new UploadArchiveViewModel();
                viewModel.ArchiveLocation = archive;

                viewModel.ArchiveLocation = archive;

                Assert.Equal(archive, viewModel.ArchiveLocation);
            }
            finally
            {
                File.Delete(archive);
            }
        }
    }
}
