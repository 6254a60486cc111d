// Stand-in for Microsoft.ApplicationBlocks.Updater: the activation tasks of a manifest. Each task
// names a processor type that does one step of installing the downloaded files.
using System;
using System.IO;
using Microsoft.ApplicationBlocks.Updater.Configuration;

namespace Microsoft.ApplicationBlocks.Updater
{
    /// <summary>The update being activated: its manifest and the folder its files were downloaded to.</summary>
    public class UpdaterTask
    {
        public UpdaterTask(Manifest manifest)
        {
            Manifest = manifest;
            DownloadFilesBase = Path.Combine(new UpdaterConfigurationView().BasePath, "downloader",
                ManifestManager.SafeName(manifest.Application.ApplicationId), manifest.ManifestId.ToString("B"));
        }

        public Manifest Manifest { get; private set; }
        public string DownloadFilesBase { get; private set; }
    }

    public interface IActivationProcessor
    {
        void Init(ActivationProcessorData configuration, UpdaterTask task);
        void PrepareExecution();
        void Execute();
    }
}
