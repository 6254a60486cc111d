// Stand-in for Microsoft.ApplicationBlocks.Updater: the updater of one application. It checks a
// manifest URL for a manifest not yet applied, downloads the manifest's files into
// <BasePath>\downloader\<application id>\<manifest id>, and activates them: checks each file's hash,
// runs the manifest's activation processors in order and commits the manifest.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Microsoft.ApplicationBlocks.Updater.Configuration;
using Microsoft.ApplicationBlocks.Updater.Utilities;

namespace Microsoft.ApplicationBlocks.Updater
{
    public class ManifestEventArgs : EventArgs
    {
        public ManifestEventArgs(Manifest manifest)
        {
            Manifest = manifest;
        }

        public Manifest Manifest { get; private set; }
    }

    public class ManifestErrorEventArgs : ManifestEventArgs
    {
        public ManifestErrorEventArgs(Manifest manifest, Exception exception) : base(manifest)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }

    public class DownloadStartedEventArgs : ManifestEventArgs
    {
        public DownloadStartedEventArgs(Manifest manifest) : base(manifest) { }
    }

    public class DownloadProgressEventArgs : ManifestEventArgs
    {
        public DownloadProgressEventArgs(Manifest manifest, int filesTotal, int filesTransferred) : base(manifest)
        {
            FilesTotal = filesTotal;
            FilesTransferred = filesTransferred;
        }

        public int FilesTotal { get; private set; }
        public int FilesTransferred { get; private set; }
    }

    public class ActivationCompleteEventArgs : ManifestEventArgs
    {
        public ActivationCompleteEventArgs(Manifest manifest, bool success) : base(manifest)
        {
            Success = success;
        }

        public bool Success { get; private set; }
    }

    public class PendingUpdatesDetectedEventArgs : EventArgs
    {
        public PendingUpdatesDetectedEventArgs(Manifest[] manifests)
        {
            Manifests = manifests;
        }

        public Manifest[] Manifests { get; private set; }
    }

    /// <summary>Thrown on activation when a downloaded file does not match its manifest hash.</summary>
    [Serializable]
    public class ValidateHashException : Exception
    {
        public ValidateHashException(string message) : base(message) { }
    }

    public class ApplicationUpdaterManager
    {
        private static readonly ManifestManager sManifestManager = new ManifestManager();
        private static readonly Dictionary<string, ApplicationUpdaterManager> sUpdaters = new Dictionary<string, ApplicationUpdaterManager>(StringComparer.OrdinalIgnoreCase);

        private readonly string mApplicationId;
        private readonly List<Manifest> mPending = new List<Manifest>();

        public event EventHandler<PendingUpdatesDetectedEventArgs> PendingUpdatesDetected;
        public event EventHandler<DownloadStartedEventArgs> DownloadStarted;
        public event EventHandler<DownloadProgressEventArgs> DownloadProgress;
        public event EventHandler<ManifestErrorEventArgs> DownloadError;
        public event EventHandler<ManifestEventArgs> DownloadCompleted;
        public event EventHandler<ManifestEventArgs> ActivationInitializing;
        public event EventHandler<ManifestEventArgs> ActivationInitializationAborted;
        public event EventHandler<ManifestEventArgs> ActivationStarted;
        public event EventHandler<ManifestErrorEventArgs> ActivationError;
        public event EventHandler<ActivationCompleteEventArgs> ActivationCompleted;

        private ApplicationUpdaterManager(string applicationId)
        {
            mApplicationId = applicationId;
        }

        public static ManifestManager ManifestManager
        {
            get { return sManifestManager; }
        }

        public static ApplicationUpdaterManager GetUpdater(string applicationId)
        {
            lock (sUpdaters)
            {
                ApplicationUpdaterManager updater;
                if (!sUpdaters.TryGetValue(applicationId, out updater))
                {
                    updater = new ApplicationUpdaterManager(applicationId);
                    sUpdaters[applicationId] = updater;
                }
                return updater;
            }
        }

        /// <summary>The manifest at the URL when it is for this application and not applied yet;
        /// else none. A server that can't be reached throws its WebException.</summary>
        public Manifest[] CheckForUpdates(Uri manifestUri)
        {
            Manifest manifest = sManifestManager.GetManifest(manifestUri.ToString());
            if (string.IsNullOrEmpty(manifest.Application.ApplicationId))
            {
                manifest.Application.ApplicationId = mApplicationId;
            }
            if (!string.Equals(manifest.Application.ApplicationId, mApplicationId, StringComparison.OrdinalIgnoreCase)
                || sManifestManager.IsCommitted(manifest))
            {
                return new Manifest[0];
            }
            Manifest[] found = { manifest };
            Raise(PendingUpdatesDetected, new PendingUpdatesDetectedEventArgs(found));
            return found;
        }

        public void CancelPendingUpdates()
        {
            lock (mPending)
            {
                mPending.Clear();
            }
        }

        /// <summary>Activates the manifests that were downloaded and not activated yet.</summary>
        public void ResumePendingUpdates()
        {
            Manifest[] pending;
            lock (mPending)
            {
                pending = mPending.ToArray();
            }
            Activate(pending);
        }

        public void Download(Manifest[] manifests, TimeSpan timeout)
        {
            foreach (Manifest manifest in manifests)
            {
                if (!manifest.Apply)
                {
                    continue;
                }
                Raise(DownloadStarted, new DownloadStartedEventArgs(manifest));
                try
                {
                    string folder = new UpdaterTask(manifest).DownloadFilesBase;
                    Directory.CreateDirectory(folder);
                    int done = 0;
                    foreach (FileManifest file in manifest.Files)
                    {
                        Uri source = new Uri(new Uri(manifest.Files.Base.EndsWith("/") ? manifest.Files.Base : manifest.Files.Base + "/"), file.Source);
                        string target = Path.Combine(folder, file.Source);
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        using (TimedWebClient client = new TimedWebClient(timeout))
                        {
                            client.DownloadFile(source, target);
                        }
                        Raise(DownloadProgress, new DownloadProgressEventArgs(manifest, manifest.Files.Count, ++done));
                    }
                    lock (mPending)
                    {
                        mPending.Remove(manifest);
                        mPending.Add(manifest);
                    }
                    Raise(DownloadCompleted, new ManifestEventArgs(manifest));
                }
                catch (Exception ex)
                {
                    Raise(DownloadError, new ManifestErrorEventArgs(manifest, ex));
                }
            }
        }

        public void Activate(Manifest[] manifests)
        {
            foreach (Manifest manifest in manifests)
            {
                if (!manifest.Apply)
                {
                    continue;
                }
                Raise(ActivationInitializing, new ManifestEventArgs(manifest));
                Raise(ActivationStarted, new ManifestEventArgs(manifest));
                try
                {
                    UpdaterTask task = new UpdaterTask(manifest);
                    foreach (FileManifest file in manifest.Files)
                    {
                        string downloaded = Path.Combine(task.DownloadFilesBase, file.Source);
                        if (file.Hash != null && file.Hash != FileHash.Compute(downloaded))
                        {
                            throw new ValidateHashException("The hash of " + file.Source + " does not match manifest " + manifest.ManifestId + ".");
                        }
                    }
                    foreach (ActivationProcessorData data in manifest.ActivationProcessors)
                    {
                        IActivationProcessor processor = ProcessorFactory.Create(data.TypeName);
                        processor.Init(data, task);
                        processor.PrepareExecution();
                        processor.Execute();
                    }
                    sManifestManager.CommitUpdate(manifest);
                    lock (mPending)
                    {
                        mPending.Remove(manifest);
                    }
                    Raise(ActivationCompleted, new ActivationCompleteEventArgs(manifest, true));
                }
                catch (Exception ex)
                {
                    Raise(ActivationError, new ManifestErrorEventArgs(manifest, ex));
                    Raise(ActivationCompleted, new ActivationCompleteEventArgs(manifest, false));
                }
            }
        }

        private void Raise<T>(EventHandler<T> handler, T args) where T : EventArgs
        {
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private class TimedWebClient : WebClient
        {
            private readonly TimeSpan mTimeout;

            public TimedWebClient(TimeSpan timeout)
            {
                mTimeout = timeout;
            }

            protected override WebRequest GetWebRequest(Uri address)
            {
                WebRequest request = base.GetWebRequest(address);
                if (mTimeout > TimeSpan.Zero && mTimeout.TotalMilliseconds < int.MaxValue)
                {
                    request.Timeout = (int)mTimeout.TotalMilliseconds;
                }
                return request;
            }
        }
    }
}
