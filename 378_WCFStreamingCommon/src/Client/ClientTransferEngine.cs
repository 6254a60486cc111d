/*
 * Drives the client side of an update: Run or UpdateOnDemand opens the service client and asks for
 * manifests. For each manifest, UpdateNeeded checks the manifests stored under the install
 * directory, DownloadUpdate streams the payload to disk with resume and hash checks, and
 * ApplyUpdate runs the manifest's activation processors. Manifests are kept on disk as
 * binary-serialized files. A copy saved with a ".downloaded" suffix and Apply set marks an update
 * that is downloaded but not yet applied; after applying, it is rewritten under its plain name
 * with Apply cleared. Progress is reported through three events raised synchronously on the
 * calling thread.
 */
using System;
using System.IO;
using WCFStreamingCommon.Messages;
using Microsoft.ApplicationBlocks.Updater;
using Microsoft.ApplicationBlocks.Updater.Utilities;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;
using System.ServiceModel;
using System.Threading;
using WCFStreamingCommon.EventArgs;
using System.Linq;

namespace WCFStreamingCommon.Client
{
    public class ClientTransferEngine
    {
        /// <summary>
        /// Folder, relative to Common.InstallDir, that holds the stored manifests and one subfolder
        /// per application's downloads; paths built from manifest and response values are checked
        /// against it through GetPathWithin.
        /// </summary>
        private const string ApplicationPath = "Websites\\ZENVAFENWeb\\applications";

        #region Events

        public delegate void FileTransferUpdateHandler(object sender, FileTransferUpdateEventArgs e);

        /// <summary>
        /// Raised from SaveFile on the first chunk of a transfer and afterwards whenever the
        /// whole-number percentage changes.
        /// </summary>
        public event FileTransferUpdateHandler FileTransferUpdateEvent;

        public delegate void FileTransferStartedHandler(object sender, FileTransferStartedEventArgs e);

        /// <summary>
        /// Raised just before streaming begins, with the local file path.
        /// </summary>
        public event FileTransferStartedHandler FileTransferStartedEvent;

        public delegate void FileTransferCompleteHandler(object sender, FileTransferCompleteEventArgs e);

        /// <summary>
        /// Raised after SaveFile returns and the file has been hashed; Success carries the
        /// verification result, so it also fires when the check fails.
        /// </summary>
        public event FileTransferCompleteHandler FileTransferCompletedEvent;

        #endregion

        #region Private Functions

        /// <summary>
        /// Runs the activation processors of the stored manifest named manifestFilename and marks
        /// it applied. The pending ".downloaded" copy is read in preference to the plain one.
        /// Processors are created, initialised and executed one after another in manifest order,
        /// and the first failure returns false with the manifest files left as they were, so the
        /// update stays pending. A manifest whose Apply is already false is left alone and gives
        /// false. On success Apply is cleared, the file that was read is deleted and the manifest
        /// is written back under the plain name, which later makes UpdateNeeded report no update.
        /// </summary>
        private static bool ApplyUpdate(string manifestFilename)
        {
            var result = false;

            try
            {
                Manifest manifest = null;
                // The name is checked so that a value such as "..\x" cannot point outside the
                // applications folder; that case throws, lands in the outer catch and gives false.
                var manifestFilepath = GetPathWithin(Path.Combine(Common.InstallDir, ApplicationPath), manifestFilename);

                if (File.Exists(manifestFilepath + ".downloaded"))
                {
                    Logger.Log(Level.Debug, "loading download manifest");
                    manifest = ReadManifest(manifestFilepath + ".downloaded");
                }
                else if (File.Exists(manifestFilepath))
                {
                    Logger.Log(Level.Debug, "loading finalized manifest");
                    manifest = ReadManifest(manifestFilepath);
                }
                else
                {
                    Logger.Log(Level.Info, "No manifest file was found!");
                    return false;
                }

                // ReadManifest returns null for an unreadable file; the access here then throws
                // and the outer catch turns it into a false result.
                if (manifest.Apply)
                {
                    var task = new UpdaterTask(manifest);
                    var processors = new IActivationProcessor[manifest.ActivationProcessors.Count];

                    for (var i = 0; i < processors.Length; i++)
                    {
                        // ProcessorFactory resolves the type name stored in the manifest; a
                        // failure there is outside the inner try and ends in the outer catch.
                        processors[i] = ProcessorFactory.Create(manifest.ActivationProcessors[i].TypeName);
                        try
                        {
                            processors[i].Init(manifest.ActivationProcessors[i], task);
                            processors[i].PrepareExecution();
                            processors[i].Execute();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.Fatal, "Exception caught while applying update: {0}", ex);
                            return false;
                        }
                    }
                    // result is set before the clean-up, so a failure while deleting below is
                    // logged by the outer catch but the method still returns true; a failed write
                    // is only logged inside WriteManifest.
                    result = true;
                    manifest.Apply = false;
                    // Attributes are reset first because File.Delete fails on read-only files.
                    if (File.Exists(manifestFilepath + ".downloaded"))
                    {
                        File.SetAttributes(manifestFilepath + ".downloaded", FileAttributes.Normal);
                        File.Delete(manifestFilepath + ".downloaded");
                    }
                    else if (File.Exists(manifestFilepath))
                    {
                        File.SetAttributes(manifestFilepath, FileAttributes.Normal);
                        File.Delete(manifestFilepath);
                    }

                    // Writes to the plain name even when the ".downloaded" copy was read, so the
                    // pending copy is replaced by a finalized one.
                    WriteManifest(manifest, manifestFilepath);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Fatal, "Exception caught while attempting to Activate update: {0}", ex);
            }

            return result;
        }

        /// <summary>
        /// Joins relativePath onto baseDirectory and throws UnauthorizedAccessException unless the
        /// normalized result equals the normalized base or lies inside it. A separator is appended
        /// to both before the ordinal, case-insensitive prefix test, so a sibling such as
        /// "C:\apps2" does not pass for base "C:\apps". For example, base "C:\apps" with "x\y"
        /// gives "C:\apps\x\y\", which passes, while "..\z" gives "C:\z\" and throws. An absolute
        /// relativePath replaces the base in Path.Combine and is caught by the same test. The
        /// combined path is returned unnormalized.
        /// </summary>
        private static string GetPathWithin(string baseDirectory, string relativePath)
        {
            var basePath = Path.GetFullPath(baseDirectory).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var combinedPath = Path.Combine(baseDirectory, relativePath);
            var fullPath = Path.GetFullPath(combinedPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException(string.Format("The path {0} is outside of {1}.", relativePath, baseDirectory));
            }
            return combinedPath;
        }

        /// <summary>
        /// Reads the XML ".meta" sidecar that WriteMetadata leaves next to a partial download.
        /// </summary>
        private static FileMetaData ReadMetadata(string filename)
        {
            var xmlSerializer = new XmlSerializer(typeof(FileMetaData));
            using (TextReader reader = new StreamReader(filename))
            {
                return xmlSerializer.Deserialize(reader) as FileMetaData;
            }
        }

        /// <summary>
        /// Binary-serializes a manifest and overwrites any existing file; errors are logged and
        /// swallowed, so callers get no sign of a failed write.
        /// </summary>
        private static void WriteManifest(Manifest manifest, string filename)
        {
            try
            {
                using (Stream stream = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.Read))
                {
                    var binSerializer = new BinaryFormatter();
                    binSerializer.Serialize(stream, manifest);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Fatal, "Exception writting manifest to disk: {0}", ex);
            }
        }

        /// <summary>
        /// Returns null when the file cannot be opened or does not deserialize to a Manifest, which
        /// lets UpdateNeeded try every file in the folder and skip the ones that are not manifests.
        /// </summary>
        private static Manifest ReadManifest(string filename)
        {
            Manifest manifest = null;

            try
            {
                Logger.Log(Level.Debug, "Attempting to read from manifest file located: {0}", filename);

                using (Stream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    var binSerializer = new BinaryFormatter();
                    manifest = binSerializer.Deserialize(stream) as Manifest;
                }
            }
            catch (Exception)
            {
                Logger.Log(Level.Debug, "Couldn't read the manifest {0}", filename);
            }

            return manifest;
        }

        /// <summary>
        /// Writes the response metadata to "&lt;LocalFileName&gt;.meta", so the caller must set
        /// LocalFileName first. DownloadUpdate takes the presence of this sidecar as the sign that
        /// a local file is a partial download that can be resumed.
        /// </summary>
        private static void WriteMetadata(FileDownloadResponse response)
        {
            var xmlSerializer = new XmlSerializer(typeof(FileMetaData));
            using (TextWriter metaWriter = new StreamWriter(response.FileMetaData.LocalFileName + ".meta"))
            {
                xmlSerializer.Serialize(metaWriter, response.FileMetaData);
            }
        }

        /// <summary>
        /// SHA-1 over the whole file contents.
        /// </summary>
        private static byte[] GenerateHash(string filename)
        {
            byte[] hashValue;
            using (var sha = new SHA1Managed())
            {
                using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    hashValue = sha.ComputeHash(stream);
                }
            }
            return hashValue;
        }

        /// <summary>
        /// Compares the local file's hash with the expected one byte by byte over the local hash
        /// length. Any differing byte makes the result false, and every byte is still visited.
        /// </summary>
        private static bool VerifyDownload(byte[] hashValue, string localFilename)
        {
            Logger.Log(Level.Info, "Checking for valid download...");

            var downloadedFileHash = GenerateHash(localFilename);
            var result = true;

            for (var i = 0; i < downloadedFileHash.Length; i++)
            {
                if (downloadedFileHash[i] != hashValue[i])
                {
                    result = false;
                }
            }

            if (result)
            {
                Logger.Log(Level.Info, "File verified.  Successful download.");
            }
            else
            {
                Logger.Log(Level.Info, "File verification failed!");
            }
            return result;
        }

        /// <summary>
        /// Last percentage reported, kept on the instance across calls; it only limits how often
        /// the update event fires.
        /// </summary>
        private int mDownloadPercentage = 0;
        /// <summary>
        /// Copies the response stream to localFilePath in 64 KiB chunks until Read returns 0. An
        /// offset of 0 creates or truncates the file, and any other offset appends, continuing a
        /// partial download. offset also seeds idx, so progress counts the bytes already on disk,
        /// while bytesDownloaded and the rate count only this call.
        /// </summary>
        private void SaveFile(Stream stream, string localFilePath, long offset, long fileSize)
        {
            var idx = offset;
            var startTime = DateTime.Now;
            long bytesDownloaded = 0;
            // Pause in milliseconds used by the throttle below; it moves in steps of 200 and, once
            // lowered, stays at or above 200.
            var throttleDelay = 1000;
            using (FileStream localFile = new FileStream(localFilePath, (offset == 0) ? FileMode.Create : FileMode.Append))
            {
                var buffer = new Byte[65536];
                var bytesRead = stream.Read(buffer, 0, 65536);
                while (bytesRead > 0)
                {
                    // Percentage of the bytes written before this chunk, rounded by
                    // Convert.ToInt32: with fileSize 1,000,000 and idx 655,360 the value is
                    // 65.536, giving 66.
                    var pct = Convert.ToInt32((Convert.ToDouble(idx) / Convert.ToDouble(fileSize) * 100));
                    // Reports on the first chunk even when the percentage equals the one stored
                    // from a previous transfer, and after that only on changes.
                    if (idx == offset || pct != mDownloadPercentage)
                    {
                        if (FileTransferUpdateEvent != null)
                        {
                            FileTransferUpdateEvent(this, new FileTransferUpdateEventArgs { Filename = localFilePath, PercentageComplete = pct });
                        }
                        mDownloadPercentage = pct;

                        TimeSpan span = DateTime.Now - startTime;
                        // Average rate in thousands of bytes per second since the start; zero when
                        // no time has passed yet.
                        var kbps = (span.TotalSeconds == 0) ? 0 : (bytesDownloaded / 1000d) / span.TotalSeconds;

                        Logger.Log(Level.Debug, "{0}% complete -> {1:0.00} kbps ({2})", mDownloadPercentage, kbps, throttleDelay);
                    }
                    localFile.Write(buffer, 0, bytesRead);
                    bytesDownloaded += bytesRead;

                    // A ThrottleSpeed of 0 turns throttling off. Otherwise the average rate since
                    // the start is compared with the limit after each chunk. Above the limit the
                    // loop sleeps and the next pause grows by 200 ms; below it the pause shrinks
                    // by 200 ms, down to 200. Starting at 1000, three fast chunks sleep 1000, 1200
                    // and 1400 ms, and a slow one then lowers the next pause from 1600 to 1400. A
                    // zero elapsed time makes the double division infinite, which counts as too
                    // fast.
                    if (WCFStreamingCommon.Properties.Settings.Default.ThrottleSpeed != 0)
                    {
                        TimeSpan span = DateTime.Now - startTime;
                        if ((bytesDownloaded / 1000d) / span.TotalSeconds > WCFStreamingCommon.Properties.Settings.Default.ThrottleSpeed)
                        {
                            Thread.Sleep(throttleDelay);
                            throttleDelay += 200;
                        }
                        else
                        {
                            if (throttleDelay > 200)
                            {
                                throttleDelay -= 200;
                            }
                        }
                    }
                    idx += bytesRead;
                    bytesRead = stream.Read(buffer, 0, 65536);
                }
                localFile.Close();
            }

            Logger.Log(Level.Info, "");
            Logger.Log(Level.Info, "{0}kb downloaded in {1}seconds.  ({2} kbps)", bytesDownloaded, (DateTime.Now - startTime).TotalSeconds, ((bytesDownloaded / 1000d) / (DateTime.Now - startTime).TotalSeconds));
            Logger.Log(Level.Info, "File transfer complete.");
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Reports true unless a stored manifest with the same ManifestId has Apply false, which
        /// means it was already applied. Every top-level file in the applications folder is tried
        /// as a manifest, including the ".downloaded" copies. A pending copy with Apply true keeps
        /// the answer true, so that update goes through download and apply again. Once any match
        /// sets false, later files cannot turn it back. The folder is created when missing so that
        /// the scan can run.
        /// </summary>
        public bool UpdateNeeded(Manifest manifest)
        {
            Logger.Log(Level.Info, "Checking if update is needed for: " + manifest.Description);
            var result = true;

            var appFolder = Path.Combine(Common.InstallDir, ApplicationPath);

            if (!Directory.Exists(appFolder))
            {
                Directory.CreateDirectory(appFolder);
            }

            Logger.Log(Level.Debug, "Checking for applied manifests in: " + appFolder);

            var manifestFileNames = Directory.GetFiles(appFolder, "*.*", SearchOption.TopDirectoryOnly);
            foreach (var manifestFile in manifestFileNames)
            {
                var localManifest = ReadManifest(manifestFile);

                if (localManifest != null && localManifest.ManifestId == manifest.ManifestId)
                {
                    if (!localManifest.Apply)
                    {
                        result = false;
                        Logger.Log(Level.Info, "Matching manifest found. Apply set to false.");
                    }
                    else
                    {
                        Logger.Log(Level.Info, "Matching manifest found. Apply is required.");
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Moves the previous update aside inside the application's subfolder, named by the last
        /// '/'-separated segment of manifest.Files.Base ("apps/app1" gives "app1"). The old
        /// manifest at oldFilename is copied to "&lt;ManifestId&gt;.xml", still binary-serialized,
        /// and the original is deleted. Then the file at metaData.LocalFileName, which must exist,
        /// is moved to "&lt;ManifestId&gt;.zip", after any earlier file of that name is removed,
        /// because File.Move does not overwrite. Without a readable old manifest nothing is
        /// touched.
        /// </summary>
        public static void BackupLastUpdate(Manifest manifest, FileMetaData metaData, string oldFilename)
        {
            var manifestFileName = GetPathWithin(Path.Combine(Common.InstallDir, ApplicationPath), Path.Combine(manifest.Files.Base.Split('/')[manifest.Files.Base.Split('/').Length - 1], oldFilename));
            Logger.Log(Level.Debug, string.Format("preping {0} for backup...", manifestFileName));

            var oldManifest = ReadManifest(manifestFileName);
            if (oldManifest == null)
            {
                Logger.Log(Level.Warn, "No readable manifest found at {0}.  Skipping backup.", manifestFileName);
                return;
            }
            string backupManifestLocation = GetPathWithin(Path.Combine(Common.InstallDir, ApplicationPath), Path.Combine(manifest.Files.Base.Split('/')[manifest.Files.Base.Split('/').Length - 1], oldManifest.ManifestId + ".xml"));
            Logger.Log(Level.Info, "backing up manifest to: " + backupManifestLocation);
            WriteManifest(oldManifest, backupManifestLocation);
            File.SetAttributes(manifestFileName, FileAttributes.Normal);
            File.Delete(manifestFileName);

            var backupPayloadFilename = GetPathWithin(Path.Combine(Common.InstallDir, ApplicationPath), Path.Combine(manifest.Files.Base.Split('/')[manifest.Files.Base.Split('/').Length - 1], oldManifest.ManifestId + ".zip"));
            if (File.Exists(backupPayloadFilename))
            {
                Logger.Log(Level.Info, "Duplicate applied update found.  Delete the duplicate");
                File.SetAttributes(backupPayloadFilename, FileAttributes.Normal);
                File.Delete(backupPayloadFilename);
            }

            File.Move(metaData.LocalFileName, backupPayloadFilename);
        }

        /// <summary>
        /// Fetches the first file of the manifest into a subfolder of the applications folder,
        /// resuming where possible, and loops until a download verifies or a fatal error occurs. A
        /// manifest with no files counts as done at once, and only Files[0] is ever transferred. On
        /// success the manifest is changed in place, with Base pointing at the local folder and
        /// Apply set, and it is saved as "&lt;ManifestFileName&gt;.downloaded" for ApplyUpdate.
        /// Timeouts while streaming, server hash faults and failures of the DownloadFile call
        /// itself are logged and retried straight away; other streaming errors end the loop with
        /// false.
        /// </summary>
        public bool DownloadUpdate(Manifest manifest, WCFStreamingServiceClient client)
        {
            var result = false;
            var fatalError = false;
            try
            {
                do
                {
                    var localMetaData = new FileMetaData();

                    if (manifest.Files.Count == 0)
                    {
                        result = true;
                    }
                    else
                    {
                        // The subfolder is the second-to-last '/'-separated segment of Base:
                        // "apps/app1/" splits into "apps", "app1" and "", giving "app1". A path
                        // that escapes the folder throws here, outside the inner try, and the
                        // outer catch returns false.
                        var targetDirectory = GetPathWithin(Path.Combine(Common.InstallDir, ApplicationPath), manifest.Files.Base.Split('/')[manifest.Files.Base.Split('/').Length - 2]);
                        if (!Directory.Exists(targetDirectory))
                        {
                            Directory.CreateDirectory(targetDirectory);
                        }

                        var localFileName = GetPathWithin(targetDirectory, manifest.Files[0].Source);
                        localMetaData.LocalFileName = localFileName;
                        if (File.Exists(localMetaData.LocalFileName + ".meta"))
                        {
                            // The sidecar restores what the server sent last time, including the
                            // hash; the local name is set again so that the computed path wins
                            // over the stored one.
                            localMetaData = ReadMetadata(localMetaData.LocalFileName + ".meta");
                            localMetaData.LocalFileName = localFileName;
                        }

                        // A file with a sidecar is a partial download and resumes at its current
                        // length; a file without one is taken as left over from an earlier update
                        // and deleted.
                        if (File.Exists(localMetaData.LocalFileName))
                        {
                            if (File.Exists(localMetaData.LocalFileName + ".meta"))
                            {
                                Logger.Log(Level.Info, "Partial file detected.  Attempting to resume.");
                                localMetaData.FileOffset = new FileInfo(localMetaData.LocalFileName).Length;
                            }
                            else
                            {
                                Logger.Log(Level.Info, "New update detected.  clearing for new update");
                                File.Delete(localMetaData.LocalFileName);
                                localMetaData.FileOffset = 0;
                            }
                        }
                        else
                        {
                            localMetaData.FileOffset = 0;
                        }

                        Logger.Log(Level.Info, string.Format("Building metadata request for application {0} ({1}) download to {2} from position {3}.", manifest.Description, manifest.Application.ApplicationId, localMetaData.LocalFileName, localMetaData.FileOffset));

                        var request = new FileDownloadRequest();
                        request.ApplicationId = Guid.Parse(manifest.Application.ApplicationId);
                        // The offset and saved hash go to the server, which may reply with a
                        // HashDoNotMatch fault when the partial file does not fit; that fault is
                        // handled below by deleting the file so that the next pass starts from
                        // zero.
                        request.MetaData = localMetaData;
                        request.MetaData.HashValue = localMetaData.HashValue;
                        request.Type = (CheckForUpdateType)Enum.Parse(typeof(CheckForUpdateType), Updater.UpdaterType);
                        try
                        {
                            var downloadResponse = client.DownloadFile(request);
                            // Disposing the response stream closes the streamed transfer however
                            // this block is left; using also accepts a null stream.
                            using (downloadResponse.FileByteStream)
                            {
                            Logger.Log(Level.Info, "Response received from server.");

                            // An offset equal to the server length means the file is already
                            // whole; a matching hash then returns true without rewriting the
                            // manifest or setting Apply, and otherwise the local file is deleted.
                            if (localMetaData.FileOffset == downloadResponse.FileMetaData.FileLength)
                            {
                                Logger.Log(Level.Info, "File has already been downloaded.");
                                if (VerifyDownload(downloadResponse.FileMetaData.HashValue, localMetaData.LocalFileName))
                                {
                                    Logger.Log(Level.Info, "Nothing to download.");
                                    return true;
                                }

                                Logger.Log(Level.Warn, "File out of sync.  Re-downloading update.");
                                File.SetAttributes(localMetaData.LocalFileName, FileAttributes.Normal);
                                File.Delete(localMetaData.LocalFileName);
                            }

                            // The sidecar is written before streaming starts so that an
                            // interrupted transfer can be resumed on the next pass or run.
                            downloadResponse.FileMetaData.LocalFileName = localMetaData.LocalFileName;
                            WriteMetadata(downloadResponse);

                            if (downloadResponse.FileByteStream != null)
                            {
                                Logger.Log(Level.Info, "Downloading file now...");
                                try
                                {
                                    if (FileTransferStartedEvent != null)
                                    {
                                        FileTransferStartedEvent(this, new FileTransferStartedEventArgs { Filename = downloadResponse.FileMetaData.LocalFileName });
                                    }
                                    SaveFile(downloadResponse.FileByteStream, localMetaData.LocalFileName, localMetaData.FileOffset, downloadResponse.FileMetaData.FileLength);
                                    result = VerifyDownload(downloadResponse.FileMetaData.HashValue, localMetaData.LocalFileName);
                                    if (FileTransferCompletedEvent != null)
                                    {
                                        FileTransferCompletedEvent(this, new FileTransferCompleteEventArgs { Filename = downloadResponse.FileMetaData.LocalFileName, Success = result });
                                    }

                                    // The sidecar is removed only after verification, and the
                                    // manifest is saved as a pending ".downloaded" copy that
                                    // ApplyUpdate reads before the plain one.
                                    if (result)
                                    {
                                        manifest.Files.Base = targetDirectory;
                                        manifest.Apply = true;
                                        if (File.Exists(localMetaData.LocalFileName + ".meta"))
                                        {
                                            File.SetAttributes(localMetaData.LocalFileName + ".meta", FileAttributes.Normal);
                                            File.Delete(localMetaData.LocalFileName + ".meta");
                                        }
                                        var downloadManifestFilePath = GetPathWithin(Path.Combine(Common.InstallDir, ApplicationPath), downloadResponse.ManifestFileName + ".downloaded");
                                        WriteManifest(manifest, downloadManifestFilePath);
                                        return true;
                                    }
                                }
                                catch (IOException ex)
                                {
                                    // A CommunicationException inside the IOException is treated
                                    // as a timeout: the loop goes round again and resumes from the
                                    // bytes already written, since the sidecar is kept.
                                    if (ex.InnerException is CommunicationException)
                                    {
                                        Logger.Log(Level.Warn, "The connection to the server has timed out.  Will retry shortly...");
                                    }
                                    else
                                    {
                                        Logger.Log(Level.Fatal, "We caught an IO Exception: {0}", ex);
                                        fatalError = true;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log(Level.Fatal, "Something unexpected happened while saving file: {0}", ex);
                                    fatalError = true;
                                }
                            }
                            }
                        }
                        catch (FaultException<WCFStreamingCommon.Faults.HashDoNotMatchFaultException> ex)
                        {
                            Logger.Log(Level.Debug, ex.ToString());
                            Logger.Log(Level.Warn, "Deleting mismatched file, starting from scratch.");

                            // Only the payload is deleted; the sidecar stays, but with no file
                            // present the next pass requests from offset 0.
                            File.SetAttributes(localMetaData.LocalFileName, FileAttributes.Normal);
                            File.Delete(localMetaData.LocalFileName);
                        }
                        catch (Exception ex)
                        {
                            // Errors while calling the server are not fatal, so the loop repeats
                            // the request at once.
                            Logger.Log(Level.Fatal, "Exception caught while attempting to contact the server: {0}", ex);
                        }
                    }
                } while (!result && !fatalError);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Fatal, "Exception caught in DownloadUpdate: {0}", ex);
                return false;
            }

            return result;
        }

        /// <summary>
        /// Runs the check, download and apply sequence for one application id. Nothing here catches
        /// errors, so a malformed id, an unknown UpdaterType name or a failed call reaches the
        /// caller. ApplyUpdate looks for the manifest named in the GetManifest response, so it
        /// finds the pending copy only when that name matches the ManifestFileName that
        /// DownloadUpdate received.
        /// </summary>
        public void UpdateOnDemand(WCFStreamingServiceClient client, string applicationID)
        {
            Logger.Log(Level.Info, "Attempting to open connection to server");
            client.Open();

            Logger.Log(Level.Info, "Attempting to fetch manifest for application: " + applicationID);
            var type = (CheckForUpdateType)Enum.Parse(typeof(CheckForUpdateType), Updater.UpdaterType);
            var response = client.GetManifest(new GetManifestRequest { ApplicationId = new Guid(applicationID), Type = type });
            Logger.Log(Level.Info, "Got the manifest for: " + response.Manifest.Description);

            if (UpdateNeeded(response.Manifest))
            {
                Logger.Log(Level.Info, "An update has been found for " + response.Manifest.Description);
                Logger.Log(Level.Info, "Attempting to download the update...");
                if (DownloadUpdate(response.Manifest, client))
                {
                    Logger.Log(Level.Info, "Update downloaded.  Preparing to apply update.");
                    if (ApplyUpdate(response.ManifestFilename))
                    {
                        Logger.Log(Level.Info, "Manifest has been applied successfully");
                    }
                    else
                    {
                        Logger.Log(Level.Fatal, "Couldn't apply update");
                    }
                }
            }
        }

        /// <summary>
        /// Goes through every application the server lists and runs the same check, download and
        /// apply sequence for each, one after another. In Server mode it only opens the connection.
        /// An exception from GetManifest or a malformed application id leaves the method and skips
        /// the remaining applications.
        /// </summary>
        public void Run(WCFStreamingServiceClient client)
        {
            Logger.Log(Level.Info, "Attempting to open connection to server");
            client.Open();

            // UpdaterType is a configured name parsed into CheckForUpdateType; Enum.Parse throws
            // for a name that is not a member.
            var type = (CheckForUpdateType)Enum.Parse(typeof(CheckForUpdateType), Updater.UpdaterType);
            Logger.Log(Level.Info, "This updater is running in the mode: " + type.ToString());

            if (type != CheckForUpdateType.Server)
            {
                Logger.Log(Level.Info, "Attempting to get application list");

                var response = client.GetApplicationList(new GetApplicationListRequest { Type = type });

                Logger.Log(Level.Info, string.Format("Application list received.  There are {0} applications.", response.ApplicationList.Count()));

                foreach (var application in response.ApplicationList)
                {
                    Logger.Log(Level.Info, "************************************************************************************************");
                    Logger.Log(Level.Info, "* Attempting to get manifest for: " + application.Name);
                    Logger.Log(Level.Info, "************************************************************************************************");

                    var request = new GetManifestRequest();
                    request.ApplicationId = Guid.Parse(application.Id);
                    request.Type = (CheckForUpdateType)Enum.Parse(typeof(CheckForUpdateType), Updater.UpdaterType);

                    Logger.Log(Level.Info, "Sending GetManifest request.");

                    var manifestResponse = client.GetManifest(request);

                    Logger.Log(Level.Info, "Received GetManifestResponse");

                    Logger.Log(Level.Info, "Manifest received for: " + application.Name);

                    if (UpdateNeeded(manifestResponse.Manifest))
                    {
                        Logger.Log(Level.Info, "Attempting to Download update for: " + application.Name);

                        if (DownloadUpdate(manifestResponse.Manifest, client))
                        {
                            Logger.Log(Level.Info, "Update downloaded.  Preparing to apply update.");
                            if (ApplyUpdate(manifestResponse.ManifestFilename))
                            {
                                Logger.Log(Level.Info, "Manifest has been applied successfully");
                            }
                            else
                            {
                                Logger.Log(Level.Fatal, "Couldn't apply update");
                            }
                        }
                    }
                }
            }
        }

        #endregion

    }
}
