/*
 * Runs the background update service. A main loop thread wakes once per release interval and
 * checks the server-side switches: the auto-update config file, the manual block list and a
 * self-block that follows repeated hash failures. It then starts a worker thread that checks,
 * downloads and activates each configured application's manifests through
 * ApplicationUpdaterManager. An on-demand path does the same for one application after pausing the
 * loop, and both paths take a named mutex per application ID so they do not handle the same
 * application at once. Around each run, PreTasks and PostTasks classes are loaded by reflection
 * from a task assembly that is downloaded once and cached under the downloader folder. A
 * manual-reset ShutdownEvent is the shared stop signal: Pause and Stop set it and join the main
 * thread, while Start resets it and spawns a new one.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security;
using System.Security.AccessControl;
using System.ServiceProcess;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using jaltaRen.BAL.Settings;
using jaltaRen.ZENVAFEN;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.Framework.Common.ServiceProcess;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.ContactCenterManagement.Diagnostics;
using jaltaRen.Installations.Properties;
using Microsoft.ApplicationBlocks.Updater;
using Microsoft.ApplicationBlocks.Updater.Configuration;
using Microsoft.Win32;
using jaltaRen.Updater;
using EnterpriseConfigService = jaltaRen.Configuration.EnterpriseServices.Client.Configuration.EnterpriseConfigService;

namespace jaltaRen.Installations
{
    /// <summary>
    /// Handles creating a background thread that checks for updates.
    /// </summary>
    public class UpdaterEngine
    {
        /// <summary>
        /// Random object for use anytime
        /// </summary>
        private Random mRandom = new Random(DateTime.Now.Millisecond);

        #region Constants

        /// <summary>
        /// Identifier for the ccmupdater service itself.
        /// </summary>
        private const String cUpdaterServiceIdentifier = "UpdaterService";

        /// <summary>
        /// Identifier for the CCC RD software.
        /// </summary>
        private const String cCCCAppName = "Contact Center Client";

        /// <summary>
        /// Relative path from the install directory to the CCC application
        /// </summary>
        private const String cCCCFilePath = @"Applications\ContactCenterClient\ContactCenterClient.exe";

        /// <summary>
        /// Registry key for accessing the common 32bit Wow6432Node for accessing the InstallDir entry.
        /// </summary>
        private const String cCommon32BitRegKey = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";

        /// <summary>
        /// Identifier for the updater service's display service
        /// </summary>
        private const String cUpdaterServiceDisplayName = "MiContact Center Updater";

        /// <summary>
        /// The name of the tasks assembly
        /// </summary>
        private const String cUpdaterTasksAssemblyName = "jaltaRen.Updater.Tasks.dll";

        /// <summary>
        /// The location of the updater tasks assembly
        /// </summary>
        private const String cUpdaterTasksAssLocation = "http://localhost/ccmweb/applications/jaltaRen.Updater.Tasks.dll";

        #endregion Constants

        #region Class Variables

        /// <summary>
        /// Configuration service shortcut
        /// </summary>
        private EnterpriseConfigService mConfigSvc;

        /// <summary>
        /// A counter for the index of the applications array.
        /// </summary>
        private int mCounter;

        /// <summary>
        /// Download Completed Event Happened
        /// </summary>
        private bool mDownloadCompleted = false;

        /// <summary>
        /// Truw if the setup was done already
        /// </summary>
        private bool mIsSetup = false;

        /// <summary>
        /// Licensing service shortcut
        /// </summary>
        private LicensingService mLicenseService;

        /// <summary>
        /// A reference to the thread in which the main update loop runs.
        /// </summary>
        private Thread mMainThread;

        /// <summary>
        /// A reference to the thread in which the update updating routine runs.
        /// </summary>
        private Thread mUpdateThread;

        private readonly Uri mNamedPipesBaseAddress = new Uri("net.pipe://localhost/");
        private readonly Uri mTcpBaseAddress = new Uri("net.tcp://localhost:7002/");

        /// <summary>
        /// Test for a match.
        /// </summary>
        private bool mManifestsMatch;

        /// <summary>
        /// Indicates that we are updating a ProxyUpdater.
        /// </summary>
        private bool mProxyUpdaterMode;

        /// <summary>
        /// indicates a request from OS to stop service
        /// </summary>
        private bool mStopWasCalled;

        /// <summary>
        /// Process shortcut
        /// </summary>
        private ProcessControllerService mProcessService;

        /// <summary>
        /// Frequency with which to download updates. This primarily is to spread 
        /// the calls out over a period of time vs thundering to the server all at one time.
        /// </summary>
        private Int32 mUpdateIntervalMs;

        /// <summary>
        /// Reference to the updater itself
        /// </summary>
        private ApplicationUpdaterManager mUpdater;

        /// <summary>
        /// Indication if the updates downloaded.
        /// </summary>
        private Boolean mUpdatesInstalled;

        /// <summary>
        /// Notification of shutdown event
        /// </summary>
        private ManualResetEvent mShutdownEvent;

        /// <summary>
        /// Defined in Install.bat. Used for finding the preactivation and corresponding waiters folders.
        /// </summary>
        private const string mUpdaterServiceApplicationId = "{627ce24a-399a-4141-a86e-d7877a5aaaa7}";

        private bool mWasDeniedDownload = false;
        private int mDeniedDownloadStreak = 0;
        private Dictionary<string, EventWaitHandle> mUpdateFinishedWaitHandles = new Dictionary<string, EventWaitHandle>();

        #endregion Class Variables

        #region Interface

        /// <summary>
        /// Configuration service shortcut
        /// </summary>
        public EnterpriseConfigService ConfigService
        {
            // Created on first access and reused afterwards; HookRemoteEvents and
            // UnhookRemoteEvents both go through this property, so they subscribe and unsubscribe
            // on the same service instance.
            get { return mConfigSvc ?? (mConfigSvc = ServiceFactory.Configuration.CreateEnterpriseConfigService()); }
        }

        /// <summary>
        /// Process controller service shortcut
        /// </summary>
        public ProcessControllerService ProcessService
        {
            // Lazily created like ConfigService. The RestartProcess handler is added and removed
            // on this one instance, so replacing the field between hook and unhook would leave a
            // handler attached to the old instance.
            get { return mProcessService ?? (mProcessService = ServiceFactory.Management.CreateProcessControllerService()); }
        }

        /// <summary>
        /// Licensing service shortcut
        /// </summary>
        public LicensingService LicenseService
        {
            // Lazily created on first read and cached in mLicenseService for the life of this
            // engine.
            get { return mLicenseService ?? (mLicenseService = ServiceFactory.Management.CreateLicensingService()); }
        }

        /// <summary>
        /// Notification of shutdown event
        /// </summary>
        public ManualResetEvent ShutdownEvent
        {
            // Manual-reset and initially unsignaled. Once Pause or Stop sets it, it stays signaled
            // until Start resets it, so every WaitOne(0) check in the update paths sees the stop
            // request.
            get { return mShutdownEvent ?? (mShutdownEvent = new ManualResetEvent(false)); }
        }

        /// <summary>
        /// Local path to the updater tasks assembly file.
        /// Will live in the downloader directory.
        /// </summary>
        public static string UpdaterTasksAssemblyLocalPath
        {
            get
            {
                // Builds the path under the updater's configured BasePath:
                // BasePath\downloader\jaltaRen.Updater.Tasks.dll. A new UpdaterConfigurationView
                // is read on each call, so the result follows any change to that base path.
                return Path.Combine(new UpdaterConfigurationView().BasePath, "downloader", cUpdaterTasksAssemblyName);
            }
        }

        #endregion Interface

        /// <summary>
        /// Indicates if Updater Service needs to be updated
        /// </summary>
        public event EventHandler ServiceShutdownRequested;
        #region Downloaders

        /// <summary>
        /// Updates one application immediately, outside the periodic cycle. It pauses the main
        /// loop, runs the pre-tasks, checks and downloads that application's manifests, and then
        /// restarts the loop in the finally block. A named event per application is reset at the
        /// start and set at the end, so other processes can wait for completion.
        /// </summary>
        public void UpdateApplicationOnDemand(string applicationId)
        {
            // WaitOne(0) only tests the event without blocking. When shutdown is already signaled,
            // the request is refused but the finished handle is still set, so a process waiting on
            // it is released instead of hanging.
            if (ShutdownEvent.WaitOne(0))
            {
                Logger.Log(Level.Msg, string.Format("Rejected OnDemand update request from {0}, because service is shutting down.", applicationId));
                SetUpdateFinishedWaitHandle(applicationId);
                return;
            }

            Mutex applicationSyncMutex = null;
            try
            {
                ResetUpdateFinishedWaitHandle(applicationId);
                Logger.Log(Level.Msg, "Received request to update application with ID {0}. Checking if this application is already being updated at this moment.", applicationId);

                bool isNew;
                // Same name format as the mutex taken in RunUpdateProcedures, so a periodic update
                // and an on-demand update of the same application exclude each other.
                string waitForMutexName = string.Format(CultureInfo.InvariantCulture, @"WaitApplication_{0}", applicationId);
                // With initiallyOwned true, the caller owns the mutex only when isNew is true. If
                // the name already exists, ownership is not granted, and the code must wait for
                // the current holder.
                applicationSyncMutex = new Mutex(true, waitForMutexName, out isNew);
                if (!isNew)
                {
                    Logger.Log(Level.Msg, "This application is currently being updated. Waiting for update to finish.");
                    try
                    {
                        // Waits up to 300000 ms, which is five minutes, for the other holder to
                        // release. On success the mutex is owned and must be released straight
                        // away, because this call only wanted to know that the other update had
                        // finished.
                        if (applicationSyncMutex.WaitOne(300000))
                        {
                            Logger.Log(Level.Msg, "Update was finished for the application. Returning.");
                            applicationSyncMutex.ReleaseMutex();
                        }
                        else
                        {
                            // On timeout the mutex was never acquired, so it is only closed below
                            // and not released.
                            Logger.Log(Level.Warn, "Update was not finished in the specified timeout. Probably the application we're trying to update is currently running. Returning.");
                        }
                    }
                    catch (AbandonedMutexException exception)
                    {
                        Logger.Log(Level.Error, "Mutex for this application's update was abandoned. Exception: {0}", exception);
                    }

                    // Closing and nulling the reference here keeps the finally block from calling
                    // ReleaseMutex on a mutex this thread does not own.
                    applicationSyncMutex.Close();
                    applicationSyncMutex = null;
                    return;
                }
                
                Logger.Log(Level.Msg, "Changing mode to on demand for " + applicationId);
                //Stop is not needed here, since this stops everything including propagateduser, only applications inside ApplicationList of settings.settings needs to be killed by us.
                Pause();
                // Pre-tasks run after Pause, so they do not overlap with the main loop's own
                // cycle.
                RunPreTasks();


                var settings = new Settings();
                // Looks the ID up in the settings application list with a case-sensitive string
                // comparison. When no entry matches, the error branch below logs it and nothing is
                // downloaded.
                Application applicationToUpdate = settings.ApplicationList.Cast<Application>().FirstOrDefault(app => app.Id.Equals(applicationId));
                if (applicationToUpdate != null)
                {

                    Logger.Log(Level.Msg, "Querying for {0} update...", applicationToUpdate.Name);

                    var myUpdaterManager = ApplicationUpdaterManager.GetUpdater(applicationToUpdate.Id);
                    // Drops any pending update state for this application before the fresh check,
                    // so only the manifests returned below are downloaded.
                    myUpdaterManager.CancelPendingUpdates();

                    var manifests = myUpdaterManager.CheckForUpdates(applicationToUpdate.ManifestUri);

                    // The block flags are evaluated after CheckForUpdates has already contacted
                    // the server. A self-block from repeated hash failures or a server-side block
                    // stops the download at this point.
                    if (mIsUpdaterBlockingItself || CheckIfManuallyBlocked())
                    {
                        Logger.Log(Level.Msg, "No manifests retrieved from server because client is blocked.");
                    }
                    else if (manifests.Length > 0 && CheckUpdaterEnabled())
                    {
                        var testManifestGuid = Settings.GetInitialManifestId(applicationToUpdate.ManifestUri.ToString());
                        Logger.Log(Level.Msg, manifests.First().ManifestId + " server Manifest, " + testManifestGuid + " initial manifest");
                        // Only the first manifest's ID is compared. A match with the initial
                        // manifest recorded for this manifest URI means the server has nothing
                        // beyond the installed baseline.
                        if (manifests.First().ManifestId == testManifestGuid)
                        {
                            Logger.Log(Level.Msg, "server manifest matches the initial manifest.  No update found for {0}", applicationToUpdate.Name);
                        }
                        else
                        {

                            Logger.Log(Level.Msg, "Update found for application " + applicationToUpdate.Name);
                            foreach (Manifest manifest in manifests)
                            {
                                manifest.Apply = true;
                                // Every manifest's file base URL is rebuilt through ProxyHelper
                                // relative to the application's manifest URI, without the
                                // empty-file check that the periodic path uses.
                                manifest.Files.Base = ProxyHelper.BuildProxyUrl(manifest.Files.Base, applicationToUpdate.ManifestUri.ToString());
                            }

                            Logger.Log(Level.Msg, "Attempting to download update for {0}", applicationToUpdate.Name);
                            // Download timeout: when mUpdateIntervalMs is still 0 because the main
                            // loop has not run yet, the value falls back to ten minutes, that is
                            // 600000 ms; otherwise the current interval is used.
                            myUpdaterManager.Download(manifests, TimeSpan.FromMilliseconds((mUpdateIntervalMs == 0 ? TimeSpan.FromMinutes(10).TotalMilliseconds : mUpdateIntervalMs)));

                            Logger.Log(Level.Msg, "Download completed, activating manifest activities.");
                            // Activation runs immediately after Download returns. Unlike the
                            // periodic path, this branch neither checks mDownloadCompleted nor
                            // honors DontApplyThisUpdate.
                            myUpdaterManager.Activate(manifests);
                            Logger.Log(Level.Msg, "Activities completed.");
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Msg, "No manifests retreived from server or Client Auto updates disabled. Nothing to download.");
                    }

                }
                else
                {
                    Logger.Log(Level.Error, "Error in Update application on demand", "Unable to locate application manifest information for application id {0}", applicationId);
                }
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "Error occurred in on demand: {0}", exception);
            }
            finally
            {
                // A non-null reference here means this call created and owns the mutex, so
                // releasing it is valid. The wait path above already nulled it.
                if (applicationSyncMutex != null)
                {
                    applicationSyncMutex.ReleaseMutex();
                    applicationSyncMutex.Close();
                    applicationSyncMutex = null;
                }

                // Signals waiters on every exit path, including errors, after the mutex has been
                // released.
                SetUpdateFinishedWaitHandle(applicationId);
                RunPostTasks();
                Logger.Log(Level.Msg, "Completed, returning to normal mode.");
                // Pause left ShutdownEvent signaled, so this restarts the periodic loop. If Stop
                // had been called in the meantime, Start does nothing because of mStopWasCalled.
                if (ShutdownEvent.WaitOne(0))
                {
                    Start();
                }
            }
        }

        #endregion Downloaders

        #region Primary Method Section

        /// <summary>
        /// Clears the locally downloaded updater tasks assembly.
        /// </summary>
        public void ClearUpdaterTasksLocalAssembly()
        {
            try
            {
                // Deleting the cached DLL makes the next RunPreTasks or RunPostTasks call download
                // it again, since LoadUpdaterTasksAssemblyFile only downloads when the file is
                // missing.
                string localAssembly = UpdaterTasksAssemblyLocalPath;

                if (File.Exists(localAssembly))
                {
                    Logger.Log(Level.Msg, "Clearing local Updater Tasks dll: {0}", localAssembly);
                    File.Delete(localAssembly);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception occured while trying to clear local updater tasks assembly: {0}", ex);
            }
        }

        #endregion Primary Method Section

        #region Thread

        /// <summary>
        /// Start the thread.
        /// </summary>
        public void Start()
        {
            // Once Stop has run, Start is a no-op. Only ProcessServiceRestartProcess clears the
            // flag again.
            if (!mStopWasCalled)
            {
                // The event must be reset before the thread starts; otherwise UpdateApplication
                // would see it signaled and leave its loop after the first pass.
                ShutdownEvent.Reset();
                mMainThread = new Thread(UpdateApplication);
                mMainThread.Start();
            }
        }

        /// <summary>
        /// Stops the main loop like Stop does, but without setting mStopWasCalled or logging out,
        /// so a later Start can resume the loop.
        /// </summary>
        private void Pause()
        {
            SetShutdownEventAndWaitForMainThread();
        }

        /// <summary>
        /// Stop the thread.
        /// Log the user out of the server so they can remove the service and not 
        /// have the enterprise server still think they are logged in until the lease expires.
        /// </summary>
        public void Stop()
        {
            // The flag is set before waiting, so a Start issued by a finishing on-demand update
            // cannot spin the loop back up.
            mStopWasCalled = true;
            SetShutdownEventAndWaitForMainThread();
            // Logout comes after the threads have stopped, so no update cycle is left running
            // while logged out.
            LogoutEnterpriseServices();
        }

        /// <summary>
        /// Runs the PreTask file in the updater tasks assembly.
        /// </summary>
        private static void RunPreTasks()
        {
            try
            {
                #region Remove deprecated registry values

                // Opens the 32-bit registry view for writing. A null result means the key does not
                // exist, and the cleanup is then skipped.
                using (RegistryKey common32BitRegKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, cCommon32BitRegKey, true))
                {
                    if (common32BitRegKey != null)
                    {
                        // Remove ServicePack value
                        try
                        {
                            string serviceKey = "ServicePack";
                            object value = common32BitRegKey.GetValue(serviceKey);

                            if (value != null)
                            {
                                Logger.Log(Level.Msg, "Removing deprecated registry entrie 'ServicePack'");
                                common32BitRegKey.DeleteValue(serviceKey);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.Error, "Error in deleting the deprecated registry entrie 'ServicePack': {0}", ex);
                        }
                    }
                }
                #endregion

                // The fixed localhost address is passed to ProxyHelper.BuildProxyUrl together with
                // UpdaterSourceUrl to produce the URL that is actually downloaded.
                var proxyUpdaterUrl = ProxyHelper.BuildProxyUrl(cUpdaterTasksAssLocation, jaltaRen.BAL.Settings.Common.UpdaterSourceUrl);
                Logger.Log(Level.Msg, "Loading jaltaRen.Updater.Tasks.PreTasks from {0}", proxyUpdaterUrl);
                // LoadFrom is given the local cached path, not the URL. The download happens only
                // when that file is absent.
                var preTasksAssembly = Assembly.LoadFrom(LoadUpdaterTasksAssemblyFile(proxyUpdaterUrl));
                // The type name is matched ignoring case. If no such type exists, CreateInstance
                // returns null, and the GetType call on the next line throws; the general catch
                // then logs that exception.
                var preTasks = preTasksAssembly.CreateInstance("jaltaRen.Updater.Tasks.PreTasks", true);

                var obj = preTasks.GetType();

                Logger.Log(Level.Msg, "Loaded PreTask: Assembly " + preTasksAssembly.GetName().FullName);

                // Looks up a public method named Execute. It is invoked with no arguments, so the
                // task class must expose a parameterless Execute.
                MethodInfo methodInfo = obj.GetMethod("Execute");

                Logger.Log(Level.Msg, "Executing pre tasks...");
                methodInfo.Invoke(preTasks, null);
            }
            catch (SecurityException ex) // When CLR policy does not allow remote code execution.
            {
                Logger.Log(Level.Error, "There are no permissions to execute remote code on this machine. This can occur if this is a first time installation and our first run through the updater. If this error continues to occur then restarting the updater service should resolve this issue. : " + ex);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error running PreTask: Assembly {0}", ex);
            }
        }

        /// <summary>
        /// Runs the PostTask file in the updater tasks assembly.
        /// </summary>
        private static void RunPostTasks()
        {
            try
            {
                // Same lookup and download as in RunPreTasks, with the same cached local file.
                // Pre-tasks and post-tasks therefore come from one copy of the assembly unless it
                // is cleared in between.
                var proxyUpdaterUrl = ProxyHelper.BuildProxyUrl(cUpdaterTasksAssLocation, jaltaRen.BAL.Settings.Common.UpdaterSourceUrl);
                Logger.Log(Level.Msg, "Loading jaltaRen.Updater.Tasks.PostTasks from {0}", proxyUpdaterUrl);
                var postTasksAssembly = Assembly.LoadFrom(LoadUpdaterTasksAssemblyFile(proxyUpdaterUrl));
                var postTasks = postTasksAssembly.CreateInstance("jaltaRen.Updater.Tasks.PostTasks", true);

                var obj = postTasks.GetType();
                Logger.Log(Level.Msg, "Loaded PostTask: Assembly " + postTasksAssembly.GetName().FullName);

                MethodInfo methodInfo = obj.GetMethod("Execute");

                Logger.Log(Level.Msg, "Executing post tasks...");
                // Invoke passes null for the arguments, so Execute is called with no parameters.
                // Any exception it throws reaches the general catch below and is only logged.
                methodInfo.Invoke(postTasks, null);
                Logger.Log(Level.Msg, "Finished updater run.");
            }
            catch (SecurityException ex) // When CLR policy does not allow remote code execution.
            {
                Logger.Log(Level.Error, @"There are no permissions to execute remote code on this machine. This can occur if this is a first time installation and our first run through the updater.
                    If this error continues to occur then restarting the updater service should resolve this issue. : " + ex);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error running PostTask: Assembly {0}", ex);
            }
        }

        /// <summary>
        /// Loads the user's current proxy configuration and uses it to download (if needed) the updater tasks available on the server.
        /// </summary>
        /// <param name="uri">URI to download</param>
        /// <returns>Local Assembly</returns>
        private static string LoadUpdaterTasksAssemblyFile(string uri)
        {
            // The cached file is the only freshness check. Once it exists, the server copy is not
            // consulted again until ClearUpdaterTasksLocalAssembly deletes it.
            var path = UpdaterTasksAssemblyLocalPath;

            if (File.Exists(path))
            {
                Logger.Log(Level.Msg, "Assembly is already downloaded.");
                return path;
            }

            // Uses the machine's system proxy with the process's default credentials, so the
            // download goes through an authenticating proxy where one is configured.
            IWebProxy proxy = WebRequest.GetSystemWebProxy();

            if (proxy != null)
            {
                proxy.Credentials = CredentialCache.DefaultCredentials;
            }

            var testRequest = (HttpWebRequest)WebRequest.Create(uri);
            testRequest.Proxy = proxy;

            Logger.Log(Level.Msg, "Beginning download from URI [{0}] using proxy URI [{1}]",
                       testRequest.RequestUri, proxy == null ? String.Empty : proxy.GetProxy(testRequest.RequestUri).ToString());

            // The downloader folder may not exist yet on a first run, and FileStream would fail
            // without it.
            if (!Directory.Exists(Path.GetDirectoryName(path)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            }

            // Writes to a .tmp file first, so an interrupted download never leaves a partial DLL
            // at the cached path, which would otherwise be trusted as already downloaded.
            var tempPath = path + ".tmp";
            // Despite its name, this counts the bytes received and is compared with the response
            // length below.
            long backupTime = 0;

            //URI request is the server webserver version
            using (var response = testRequest.GetResponse())
            {
                using (var stream = response.GetResponseStream())
                {
                    using (var localStream = new FileStream(tempPath, FileMode.Create))
                    {
                        const int bufferSize = 4096;
                        byte[] buffer = new byte[bufferSize];
                        var byteCount = 0;
                        // Copies the stream in 4096-byte chunks until Read returns 0, the end of
                        // the response body.
                        while ((byteCount = stream.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            backupTime += byteCount;
                            localStream.Write(buffer, 0, byteCount);
                        }
                    }
                }

                // ContentLength is -1 when the server sent no length, and the check is then
                // skipped. If the server announced 20480 bytes but only 16384 arrived, the method
                // throws; the .tmp file stays behind and is overwritten by FileMode.Create on the
                // next attempt.
                if (response.ContentLength >= 0 && backupTime != response.ContentLength)
                {
                    throw new IOException("Updater tasks assembly download was incomplete.");
                }
            }

            // The rename happens only after the size check, so the cached path appears only for a
            // complete download.
            File.Move(tempPath, path);

            // Errors while copying to the web folder are caught inside
            // StoreUpdaterTasksAssemblyFile, so a failed copy does not fail the load.
            StoreUpdaterTasksAssemblyFile(path);

            return path;
        }

        /// <summary>
        /// If the RemoteZENVAFENWeb application exists then storing the downloaded 
        /// updater tasks assembly file in that web application.
        /// </summary>
        /// <param name="pathToFile">The local path to the updater tasks assembly</param>
        private static void StoreUpdaterTasksAssemblyFile(string pathToFile)
        {
            try
            {
                // Reads the ProxyUpdater feature flag directly instead of using mProxyUpdaterMode,
                // so this static method works even before Setup has run.
                if (jaltaRen.BAL.Settings.Common.FeatureList[DraleLioFeature.ProxyUpdater])
                {
                    Logger.Log(Level.Msg, "Proxy Updater mode enabled. Storing updater tasks assembly file in RemoteZENVAFENWeb.");

                    var webRemoteCCMupdaterPath = Path.Combine(SettingsCommonWrapper.InstallDir,
                                                               @"Websites\RemoteZENVAFENWeb\Applications\");
                    if (!Directory.Exists(webRemoteCCMupdaterPath))
                    {
                        Directory.CreateDirectory(webRemoteCCMupdaterPath);
                    }

                    var destFile = Path.Combine(webRemoteCCMupdaterPath, cUpdaterTasksAssemblyName);
                    Logger.Log(Level.Msg, "Migrating {0} to {1}", pathToFile, destFile);
                    // Overwrite is true, so a freshly downloaded DLL replaces an older copy in the
                    // web application folder.
                    File.Copy(pathToFile, destFile, true);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while trying to store updater tasks assembly file in RemoteZENVAFENWeb. Exception: {0}", ex);
            }
        }

        /// <summary>
        /// Kills the running processes with the given name and deletes the installation temp directory.
        /// </summary>
        /// <param name="processName">process name of the app</param>
        /// <param name="tempPath">the path that stores installation source files</param>
        private static void KillProcesses(string processName, String tempPath)
        {
            try
            {
                // Location is the full path of the entry assembly. Cutting after its last
                // backslash keeps the folder with a trailing backslash; for example,
                // C:\App\svc.exe gives C:\App\.
                int Pos = Assembly.GetEntryAssembly().Location.LastIndexOf('\\');
                String path = Assembly.GetEntryAssembly().Location.Substring(0, Pos + 1);

                //Kill the processes if they are running.
                Process[] processes = Process.GetProcessesByName(processName);

                Logger.Log(Level.Msg, "got {0} processes.", processes.Count());

                foreach (Process cp in processes)
                {
                    Logger.Log(Level.Msg, "Killing " + cp.ProcessName + " now.");
                    cp.Kill();
                }

                //Delete the installation files.
                if (tempPath != null && Directory.Exists(path + tempPath))
                {
                    foreach (String file in Directory.GetFiles(path + tempPath))
                    {
                        // Clears attributes such as read-only on the top-level files only, before
                        // the recursive delete. Files in subfolders keep their attributes.
                        File.SetAttributes(file, FileAttributes.Normal);
                    }
                    Directory.Delete(path + tempPath, true);
                }
            }
            catch (IOException ex)
            {
                // If the file is locked delete won't work.
                Logger.Log(Level.Msg, "killProcesses IOException : " + ex);
            }
            catch (NullReferenceException e)
            {
                Logger.Log(Level.Msg, "killProcesses NullReferenceException : " + e);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Msg, "killProcesses Exception : " + e);
            }
        }

        #endregion Thread

        #region Events

        /// <summary>
        /// Attaches the handlers to the updater currently in mUpdater. UnhookEvents has to run
        /// against that same instance before mUpdater is replaced, or the handlers stay attached to
        /// the old one.
        /// </summary>
        private void HookupEvents()
        {
            Logger.Log(Level.Trace, "Hooking up PendingUpdatesDetected event");
            mUpdater.PendingUpdatesDetected += UpdaterPendingUpdatesDetected;

            Logger.Log(Level.Trace, "Hooking up DownloadStarted event");
            mUpdater.DownloadStarted += UpdaterDownloadStarted;

            Logger.Log(Level.Trace, "Hooking up DownloadProgress event");
            mUpdater.DownloadProgress += UpdaterDownloadProgress;

            Logger.Log(Level.Trace, "Hooking up DownloadError event");
            mUpdater.DownloadError += UpdaterDownloadError;

            Logger.Log(Level.Trace, "Hooking up DownloadCompleted event");
            mUpdater.DownloadCompleted += UpdaterDownloadCompleted;

            Logger.Log(Level.Trace, "Hooking up ActivationStarted event");
            mUpdater.ActivationStarted += UpdaterActivationStarted;

            Logger.Log(Level.Trace, "Hooking up ActivationInitializing event");
            mUpdater.ActivationInitializing += UpdaterActivationInitializing;

            Logger.Log(Level.Trace, "Hooking up ActivationInitializationAborted event");
            mUpdater.ActivationInitializationAborted += UpdaterActivationInitializationAborted;

            Logger.Log(Level.Trace, "Hooking up ActivationError event");
            mUpdater.ActivationError += UpdaterActivationError;

            Logger.Log(Level.Trace, "Hooking up ActivationCompleted event");
            mUpdater.ActivationCompleted += UpdaterActivationCompleted;
        }

        /// <summary>
        /// Mirrors HookupEvents one for one. Removing a handler that was never added has no effect.
        /// </summary>
        private void UnhookEvents()
        {
            Logger.Log(Level.Trace, "Unhooking PendingUpdatesDetected event");
            mUpdater.PendingUpdatesDetected -= UpdaterPendingUpdatesDetected;

            Logger.Log(Level.Trace, "Unhooking DownloadStarted event");
            mUpdater.DownloadStarted -= UpdaterDownloadStarted;

            Logger.Log(Level.Trace, "Unhooking DownloadProgress event");
            mUpdater.DownloadProgress -= UpdaterDownloadProgress;

            Logger.Log(Level.Trace, "Unhooking DownloadError event");
            mUpdater.DownloadError -= UpdaterDownloadError;

            Logger.Log(Level.Trace, "Unhooking DownloadCompleted event");
            mUpdater.DownloadCompleted -= UpdaterDownloadCompleted;

            Logger.Log(Level.Trace, "Unhooking ActivationStarted event");
            mUpdater.ActivationStarted -= UpdaterActivationStarted;

            Logger.Log(Level.Trace, "Unhooking ActivationInitializing event");
            mUpdater.ActivationInitializing -= UpdaterActivationInitializing;

            Logger.Log(Level.Trace, "Unhooking ActivationInitializationAborted event");
            mUpdater.ActivationInitializationAborted -= UpdaterActivationInitializationAborted;

            Logger.Log(Level.Trace, "Unhooking ActivationError event");
            mUpdater.ActivationError -= UpdaterActivationError;

            Logger.Log(Level.Trace, "Unhooking ActivationCompleted event");
            mUpdater.ActivationCompleted -= UpdaterActivationCompleted;
        }

        /// <summary>
        /// Log into the enterprise services if we are not already so we can be notified if
        /// the server is shutting down or commanding a restart.
        /// 
        /// Strategy here is to try once every 15 seconds, giving up after three attempts.
        /// </summary>
        private void LoginEnterpriseServices()
        {
            // Logging out first also unhooks the remote event handlers, so the HookRemoteEvents
            // call at the end adds them back once instead of stacking a second subscription.
            Logger.Log(Level.Msg, "Logging out the enterprise service.");
            LogoutEnterpriseServices();

            Logger.Log(Level.Msg, "Attempting to log into the enterprise service.");
            var result = Authentication.Instance.LoginProcess(SettingsWrapper.EnterpriseIPAddress, true, null, null);

            int loginTimouts = 0;
            // One initial attempt plus up to two retries, 15 s apart. First failure: counter 0,
            // retry. Second: counter 1, retry. Third: counter 2 reaches the limit, and the loop
            // breaks with the update cycle continuing unauthenticated.
            while (result != LoginStatus.Success)
            {
                if (loginTimouts++ >= 2)
                {
                    Logger.Log(Level.Msg, "Login attempts exceeded maximum tries.  Continuing with update cycle.");
                    break;
                }

                Logger.Log(Level.Msg, "LoginProcess Failed with status " + result + " waiting 15 seconds and trying again");
                Thread.Sleep(15000);
                result = Authentication.Instance.LoginProcess(SettingsWrapper.EnterpriseIPAddress, true, null, null);
            }

            // Called even after all attempts failed. HookRemoteEvents checks the login state
            // itself and then hooks nothing.
            HookRemoteEvents();
        }

        /// <summary>
        /// Hook up the events we want to receive from the server.
        /// </summary>
        private void HookRemoteEvents()
        {
            Logger.Log(Level.Msg, "Hooking up remote events");
            // Remote restart and address-change events are only wired when the session is both
            // logged in and registered for remote messages.
            if (Authentication.Instance.IsLoggedIn && Authentication.Instance.IsRegisteredForRemoteMessages)
            {
                Logger.Log(Level.Msg, "We are logged in and registered for remote messages.");

                Logger.Log(Level.Msg, "Hooking up RestartProcess");
                ProcessService.RestartProcess += new EventHandler<RestartProcessEventArgs>(ProcessServiceRestartProcess);

                Logger.Log(Level.Msg, "Hooking up ServerAddressChanged");
                ConfigService.ServerAddressChanged += new EventHandler<ServerAddressChangedEventArgs>(ConfigServiceServerAddressChanged);
            }
        }

        /// <summary>
        /// Log out of the enterprise services if we are logged in.
        /// </summary>
        private void LogoutEnterpriseServices()
        {
            if (Authentication.Instance.IsLoggedIn)
            {
                Logger.Log(Level.Msg, "Currently logged in.  Logging out now...");
                // Handlers are removed before logging out, while the services are still reachable.
                UnhookRemoteEvents();
                Authentication.Instance.Logout();
            }
        }

        /// <summary>
        /// Unhook the events we earlier hooked up.
        /// </summary>
        private void UnhookRemoteEvents()
        {
            Logger.Log(Level.Msg, "Unhooking RestartProcess");
            // A freshly built delegate still removes the earlier subscription, because delegate
            // equality compares target object and method, not instance identity.
            ProcessService.RestartProcess -= new EventHandler<RestartProcessEventArgs>(ProcessServiceRestartProcess);

            Logger.Log(Level.Msg, "Unhooking ServerAddressChanged");
            ConfigService.ServerAddressChanged -= new EventHandler<ServerAddressChangedEventArgs>(ConfigServiceServerAddressChanged);
        }

        /// <summary>
        /// Wake up the thread sleeping the update loop, and wait for the thread to finish, gracefully.
        /// </summary>
        private void SetShutdownEventAndWaitForMainThread()
        {
            ShutdownEvent.Set();
            // Gives the main loop 20 s to notice the event and finish, including its own join of
            // the update thread. After that the thread is aborted, which UpdateApplication handles
            // in its ThreadAbortException catch.
            if ((mMainThread != null) && !mMainThread.Join(20000))
            {
                Logger.Log(Level.Msg, "It takes too long for the main thread to stop. Aborting.");
                mMainThread.Abort();
            }
        }

        #endregion Events

        #region Updater Methods

        /// <summary>
        /// Hooks up the events so that evaluations can be done around updates.
        /// </summary>
        private void Setup()
        {
            // Runs once per engine instance. Restarts through Start skip it, so logging in,
            // firewall rules and service configuration are not repeated on each restart.
            if (!mIsSetup)
            {
                try
                {
                    Logger.Log(Level.Msg, "Begun updater setup");

                    // Kills any leftover PostApplicationExitActivationProcess instances and
                    // deletes the Temp folder beside the entry assembly, so stale activation work
                    // does not collide with this run.
                    KillProcesses("PostApplicationExitActivationProcess", @"Temp\");
                    // Clears the waiters subfolders at startup, before any cycle has created new
                    // ones.
                    ClearPostActivationDirectories();

                    // Logging in also gives Authentication.Instance a current identity, which
                    // UpdateMitaiRule and the customer experience check read later.
                    LoginEnterpriseServices();

                    #region set internet explorer controls to compatibility mode

                    // #23521 - In AppVelocity Ignite is being updated but older IE tries to use new version of Ignite and crashes.
                    Logger.Log(Level.Msg, "Setting IE Compatibility mode for Ignite and YSE");
                    // Sets the compatibility mode for the two named executables through
                    // InternetExplorerUtils before any update runs.
                    var iChange = new InternetExplorerUtils();
                    iChange.SetInternetExplorerCompatibilityModeForProcess("Ignite.exe");
                    iChange.SetInternetExplorerCompatibilityModeForProcess("YourSiteExplorer.exe");

                    #endregion

                    // Each rule method catches and logs its own failures, so one failing rule does
                    // not prevent the others.
                    UpdateFirewallRules();

                    #region configure service

                    try
                    {
                        // Runs sc.exe from the system folder twice: once to set the service
                        // display name and once to set its description to that same text. sc
                        // requires the space after "DisplayName=". A non-zero exit code is logged
                        // but does not stop setup.
                        var location = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "sc.exe");

                        //initialize the command type
                        string commandType = string.Format("config \"{0}\" DisplayName= \"{1}\"", cUpdaterServiceIdentifier, cUpdaterServiceDisplayName);

                        //initialize command line manager class
                        CommandLineManager cmd = new CommandLineManager();


                        //call the method to change the service display name
                        cmd.ExecuteCommandLineApplication(location, commandType, (string)null);

                        //check if the operation have an error
                        if (cmd.ExitCode != 0)
                            Logger.Log(Level.Error, "An error was encountered while attempting to change Updater service display name.");

                        //initialize the command type
                        commandType = string.Format("description \"{0}\" \"{1}\"", cUpdaterServiceIdentifier, cUpdaterServiceDisplayName);


                        //call the method to change the service description
                        cmd.ExecuteCommandLineApplication(location, commandType, (string)null);

                        //check if the operation have an error
                        if (cmd.ExitCode != 0)
                            Logger.Log(Level.Error, "An error was encountered while attempting to change Updater service description.");
                        
                        //#9071 Enable delayed start
                        Logger.Log(this, Level.Msg, "Setting Updater service startup type to Automatic (Delayed)");
                        // Sets the updater service to automatic start with the delayed flag. Any
                        // exception in this block is logged by message only and setup continues.
                        ServiceControllerUtil.SetServiceStartMode(cUpdaterServiceIdentifier, StartupTypeEnum.Automatic, true);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, "Exception caught while attempting to configure Updater service: {0}", ex.Message);
                    }

                    #endregion

                    try
                    {
                        // Read once here and cached. StorePackageForRemoteZENVAFENWeb relies on
                        // this cached value, while other paths read the feature flag afresh.
                        mProxyUpdaterMode = jaltaRen.BAL.Settings.Common.FeatureList[DraleLioFeature.ProxyUpdater];
                        Logger.Log(Level.Msg, "Proxy Updater mode has been set to {0}", mProxyUpdaterMode);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Msg, "Exception caught while attempting to determine the presence of Updater Proxy: {0}", ex);
                    }
                }
                catch (Exception exception)
                {
                    Logger.Log(Level.Error, "Application Updater Setup FAILED {0}", exception);
                }
                finally
                {
                    Logger.Log(Level.Msg, "Application Updater Setup COMPLETE");
                    // Set in finally, so even a failed setup is marked done and is not retried on
                    // later Start calls.
                    mIsSetup = true;
                }
            }
        }

        /// <summary>
        /// Update Firewall rules if installed
        /// </summary>
        internal void UpdateFirewallRules()
        {
            UnblockCCCPorts();
            UpdateMitaiRule();
            UpdateMiAudioEmulatorRule();
        }

        /// <summary>
        /// Update MiTAI Porxy rules for firewall if installed
        /// </summary>
        internal void UpdateMitaiRule()
        {
            try
            {
                // Both conditions must hold: the remote server component is installed and the
                // logged-in identity's license has the flag. Any exception, including one from
                // reading the identity, is caught below.
                if (RemoteServer.Installed && Authentication.Instance.CurrentIdentity.LicenseInfo.IsLicensedForElderixCC)
                {
                    Logger.Log(Level.Msg, "Unblocking the MiTAI Proxy ports 5026, 49500-49600");
                    // Opens TCP port 5026 and the range 49500-49600 for inbound traffic under the
                    // named rule. A false return is logged as a failure.
                    if (!FirewallRuleHelper.AddInboundServiceRule("MiContact Center MiTAI Proxy", "*", "5026,49500-49600",
                                                          "Call control"))
                    {
                        Logger.Log(Level.Error, "Failed to open ports for MiTAI Proxy");
                    }

                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Unable to unblock MiTAI Proxy ports: {0}", e);
            }
        }

        /// <summary>
        /// Creates rule, if not present, for CCC in firewall rules to allow all to access the app
        /// </summary>
        internal void UnblockCCCPorts()
        {
            Logger.Log(Level.Msg, "Unblocking the CCC ports 5000-5010 inclusive");
            try
            {
                // The rule is tied to the CCC executable under the install directory and opens
                // ports 5000 through 5010.
                var ruleName = Path.Combine(jaltaRen.BAL.Settings.Common.InstallDir, cCCCFilePath);
                if (!FirewallRuleHelper.AddInboundApplicationRule(cCCCAppName, ruleName, "5000-5010", cCCCAppName))
                {
                    Logger.Log(Level.Error, "Failed to open ports for CCC");
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Unable to unblock CCC ports: {0}", e);
            }
        }

        internal void UpdateMiAudioEmulatorRule()
        {
            try
            {
                Logger.Log(Level.Msg, "Unblocking the MiAudioEmulator  ports 50001-53001");
                // Opens UDP ports 50001-53001. The profile type is resolved from an empty string
                // and the protocol from "udp" through FirewallRuleHelper.
                if (!FirewallRuleHelper.AddInboundServiceRule(FirewallRuleHelper.GetINetManager(), "MiContact Center MiAudioEmulator", "*", "50001-53001",
                                                      "Call through MiAudioEmulator", FirewallRuleHelper.GetProfileType(string.Empty), FirewallRuleHelper.GetProtocolType("udp")))
                {
                    Logger.Log(Level.Error, "Failed to open ports for MiAudioEmulator");
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Unable to unblock MiAudioEmulator ports: {0}", e);
            }
        }

        #endregion Updater Methods

        #region Remote Events

        /// <summary>
        /// The server has asked us to restart a process.  If the process is this service,
        /// shut down and restart this entire service.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RestartProcessEventArgs</param>
        private void ProcessServiceRestartProcess(object sender, RestartProcessEventArgs e)
        {
            Logger.Log(Level.Msg, "Received remote restart process event from server");
            // The name is compared case-insensitively through ToLower against the service
            // identifier; restart requests for any other process are ignored here.
            if (!string.IsNullOrEmpty(e.ProcessName) && e.ProcessName.ToLower() == cUpdaterServiceIdentifier.ToLower())
            {
                Logger.Log(Level.Msg, "Remote restart process event matches... Restarting");
                // Stop sets ShutdownEvent, joins the main thread and logs out of the enterprise
                // services.
                Stop();
                // This stop is the restart's own; an OS stop during the wait still keeps Start from running.
                mStopWasCalled = false;
                // Waits ten seconds before starting a fresh main loop thread. Setup does not run
                // again, because mIsSetup is already true.
                Thread.Sleep(10000);
                Start();
                Logger.Log(Level.Msg, "Restarted");
            }
        }

        /// <summary>
        /// The server has communicated to us that the server's IP address has changed.
        /// Update our internal setting so further communications go to the new server IP.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">ServerAddressChangedEventArgs</param>
        private void ConfigServiceServerAddressChanged(object sender, ServerAddressChangedEventArgs e)
        {
            Logger.Log(Level.Msg, "Received remote server address changed event from server");
            string ip = e.NewAddress;
            // An empty address is ignored, so the stored enterprise IP is never overwritten with
            // nothing.
            if (!String.IsNullOrEmpty(ip))
            {
                Logger.Log(Level.Msg, "Received remote server address changed event - IP ADDRESS - " + ip);
                // The new IP is stored first, because LoginEnterpriseServices reads
                // SettingsWrapper.EnterpriseIPAddress for its login attempts.
                SettingsWrapper.EnterpriseIPAddress = ip;
                LoginEnterpriseServices();
            }
            else
            {
                Logger.Log(Level.Msg, "Received remote server address however the ip was null or empty");
            }
        }
        /// <summary>
        /// The update loop.
        /// In the period set for "releaseInterval" checks all applications in the application section of the settings file
        /// to see which to update.
        /// </summary>
        private void UpdateApplication()
        {
            // Cleared only when shutdown is detected or the thread is aborted; any other exception
            // leaves the loop through the outer catch instead.
            bool proceed = true;

            // Add preTasks for msis. This allows us to add functionality before
            // or after an msi install.
            RunPreTasks();

            try
            {
                // Setup runs on this thread, so its login retries of up to 30 s delay the first
                // cycle, not the caller of Start.
                Setup();

                while (proceed)
                {
                    // The interval is re-read from settings on every pass, so a changed
                    // ReleaseInterval applies from the next wait.
                    mUpdateIntervalMs = (int)(Properties.Settings.Default.ReleaseInterval.TotalMilliseconds);

                    Int32 randomDelay = 0;
                    // mWasDeniedDownload is set by OnDownloadError on the update thread when the
                    // server answered 429. The extra delay applies to the wait that follows the
                    // cycle starting now.
                    if (mWasDeniedDownload)
                    {
                        Logger.Log(Level.Msg, "At least one download was denied due to congestion.  Temporarily increasing updater interval. Current denied download streak: {0}", mDeniedDownloadStreak);
                        mDeniedDownloadStreak++;
                        // Capped at 3, so a long streak adds at most three random waits.
                        if (mDeniedDownloadStreak > 3) mDeniedDownloadStreak = 3;

                        // Each streak step adds 0 to 9 whole minutes, because Next(0, 10) excludes
                        // 10. With a streak of 2 and draws of 4 and 7, the delay is 660000 ms, and
                        // a 30-minute interval becomes 41 minutes.
                        for (var randomCounter = 0; randomCounter < mDeniedDownloadStreak; randomCounter++)
                        {
                            randomDelay += (mRandom.Next(0, 10) * 60000);
                        }

                        mUpdateIntervalMs += randomDelay;
                        mWasDeniedDownload = false;
                    }
                    else
                    {
                        // Any cycle that starts without a fresh denial resets the streak, so the
                        // backoff grows again from one step.
                        mDeniedDownloadStreak = 0;
                    }

                    Logger.Log(Level.Msg, "Updater check interval has been set to {0} minutes.", TimeSpan.FromMilliseconds(mUpdateIntervalMs).TotalMinutes);

                    #region If service has been disabled then don't update
                    // The checks run in this order: disabled by server config, blocked by the
                    // server, self-blocked after hash failures. The first one that applies skips
                    // this cycle's worker entirely. CheckUpdaterEnabled also refreshes the cached
                    // ClientAutoUpdate that RunUpdateProcedures reads.
                    if (!CheckUpdaterEnabled())
                    {
                        Logger.Log(Level.Msg, "Updater is disabled via configuration.");
                    }
                    #endregion
                    #region If service has been blocked manually then don't update
                    else if (CheckIfManuallyBlocked())
                    {
                        Logger.Log(Level.Msg, "Updater has been blocked manually!");
                    }
                    #endregion
                    #region If we have tried to update and failed too many times, block ourselves
                    else if (mIsUpdaterBlockingItself)
                    {
                        Logger.Log(Level.Msg, "Updater blocked itself from updating due to too many failures!");
                    }
                    #endregion
                    else
                    {
                        //#23343 - Privacy Statement and option for Customer Experience Program
                        CheckCustomerExperienceProgramEnabledOnServer();

                        // A worker from the previous cycle that is still running is aborted before
                        // a new one starts, so two workers never share mUpdater and mCounter.
                        if (mUpdateThread != null && mUpdateThread.IsAlive)
                        {
                            Logger.Log(Level.Msg, "Main thread is still executing previous update cycle. Attempting to stop.");
                            TimeSpan intervalToWait = Settings.Default.IntervalToWaitForMainThreadToStop;
                            mUpdateThread.Abort();
                            if (!mUpdateThread.Join(intervalToWait))
                            {
                                Logger.Log(Level.Warn, "Main thread didn't stop after {0}. Continuing execution.", intervalToWait);
                            }
                        }

                        // As a background thread, the worker does not keep the process alive on
                        // its own once the foreground threads end.
                        mUpdateThread = new Thread(RunUpdateProcedures) { IsBackground = true };
                        mUpdateThread.Start();
                    }

                    // Returns true as soon as the event is signaled, or false once the interval
                    // has elapsed, which starts the next pass.
                    if (ShutdownEvent.WaitOne(mUpdateIntervalMs))
                    {
                        Logger.Log(Level.Msg, "ShutdownEvent is set. Stopping main thread loop.");

                        // The worker gets 20 s to finish after shutdown is signaled before it is
                        // aborted.
                        if (mUpdateThread != null && !mUpdateThread.Join(20000))
                        {
                            Logger.Log(Level.Msg, "It takes too long for the updater thread to stop. Aborting.");
                            mUpdateThread.Abort();
                        }

                        if (mUpdater != null)
                        {
                            // Clears the current updater's pending state and drops the reference,
                            // so a later cycle gets a fresh updater from GetUpdater.
                            mUpdater.CancelPendingUpdates();
                            mUpdater = null;
                        }

                        proceed = false;
                        Logger.Log(Level.Msg, "Main thread loop is stopped.");
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // Reached when SetShutdownEventAndWaitForMainThread aborts this thread after its
                // 20 s join. The runtime rethrows ThreadAbortException at the end of this catch,
                // so the thread ends after the cleanup.
                Logger.Log(Level.Msg, "Stop Service request detected, preparing to stop service.");
                if (mUpdater != null)
                {
                    mUpdater.CancelPendingUpdates();
                    mUpdater = null;
                }

                if (mUpdateThread != null)
                {
                    mUpdateThread.Abort();
                    mUpdateThread = null;
                }

                proceed = false;
            }
            catch (Exception exception)
            {
                // Any other exception ends the loop for good; the main thread does not run again
                // until Start is called.
                Logger.Log(Level.Error, "Fatal Error occurred {0}", exception);
            }
            finally
            {
                Logger.Log(Level.Msg, "Finished updating sequence.");
            }
        }

        /// <summary>
        /// The presence of the feature file on the server decides authorization. When the reader is
        /// null, ReadToFollowing throws, the bare catch keeps anonymousReporting at its default of
        /// true, and the site key is cleared. The method therefore treats a missing file as
        /// anonymous reporting.
        /// </summary>
        private bool CheckCustomerExperienceProgramEnabledOnServer()
        {
            bool fileExists = false;
            try
            {
                using (XmlReader reader = GetFeatureConfigurationXmlReaderFromServer(Feature.CustomerExperienceProgram))
                {
                    // A null reader inside using is allowed and simply means the feature file
                    // could not be opened.
                    fileExists = reader != null;
                    #region Handle Privacy Statement and AppVelocity portion

                    Logger.Log(Level.Msg, "Setting Customer Experience Program Authorization to: {0}", fileExists);
                    ApplicationErrorReportingAndFeedback.SetCustomerExperienceProgramAuthorization(fileExists);

                    #endregion
                    #region check to see if Anonymous reporting is set

                    Logger.Log(Level.Msg, "Checking to see if customer experience program anonymous reporting value has been set.");
                    bool anonymousReporting = true;
                    try
                    {
                        reader.ReadToFollowing("AnonymousReporting");
                        // Only the first AnonymousReporting element is read. Text that
                        // Boolean.Parse rejects falls into the catch below and leaves the default
                        // of true.
                        anonymousReporting = Boolean.Parse(reader.ReadElementContentAsString());
                    }
                    catch
                    {
                        Logger.Log(Level.Warn, "Anonymous Reporting value could not be read, default is: {0}.", anonymousReporting);
                    }
                    if (anonymousReporting)
                    {
                        Logger.Log(Level.Msg, "Anonymous reporting is enabled, clearing Site Key value from Registry but keeping the registry key.");
                        // Writes an empty string as the site key rather than deleting the registry
                        // value.
                        jaltaRen.BAL.Settings.Common.SiteKey = string.Empty;
                    }
                    else
                    {
                        Logger.Log(Level.Msg, "Anonymous reporting is disabled, acquiring Site Key from server and writing to registry");
                        // Takes the site key from the logged-in identity's license. Without a
                        // login, the resulting exception is caught by the outer catch and the key
                        // is left unchanged.
                        jaltaRen.BAL.Settings.Common.SiteKey = Authentication.Instance.CurrentIdentity.LicenseInfo.SiteKey;
                    }

                    #endregion
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Error configuring customer experience program: {0}", e);
            }


            return fileExists;
        }

        /// <summary>
        /// Builds the URL as UpdaterSourceUrl + "/ccmweb/applications/" + feature name + ".xml";
        /// for example, CustomerExperienceProgram maps to
        /// …/ccmweb/applications/CustomerExperienceProgram.xml. It returns an open reader, or null
        /// on any failure, and the caller must dispose the reader.
        /// </summary>
        private XmlReader GetFeatureConfigurationXmlReaderFromServer(Feature givenFeature)
        {
            XmlReader reader = null;
            bool fileExists = false;

            string featureName = givenFeature.ToString();
            string path = jaltaRen.BAL.Settings.Common.UpdaterSourceUrl + @"/ccmweb/applications/" + featureName + ".xml";
            Logger.Log(Level.Msg, featureName + ": Checking if enabled on server...");
            try
            {
                reader = XmlReader.Create(path);
                fileExists = true;
            }
            catch (WebException ex)
            {
                // Only an HTTP response is examined. A 404 is logged as the feature being
                // disabled, any other status as an unknown state, and both lead to a null return.
                if (ex.Response is HttpWebResponse)
                {
                    if ((ex.Response as HttpWebResponse).StatusCode == HttpStatusCode.NotFound)
                    {
                        Logger.Log(Level.Trace, "File not found: {0} therefore " + featureName + " is disabled on the server.", path);
                    }
                    else
                    {
                        Logger.Log(Level.Trace, "Unable to determine if " + featureName + " is enabled on the server {0}", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Trace, "Unable to determine if " + featureName + " is enabled on the server {0}", ex);
            }

            Logger.Log(Level.Msg, featureName + " behaviour on the server is currently set to {0}", fileExists);

            return reader;
        }

        /// <summary>
        /// Run main update procedure
        /// </summary>
        private void RunUpdateProcedures()
        {
            // A worker started just before shutdown was signaled exits before touching anything.
            if (ShutdownEvent.WaitOne(0))
                return;

            try
            {
                RunPreTasks();

                var settings = new Settings();
                var application = settings.ApplicationList;

                // mCounter is a field and is shared with the error handlers, which reset it. It
                // indexes the application being processed in this cycle.
                mCounter = 0;
                // Starts true each cycle. A skipped application or an aborted activation sets it
                // false, so the waiters folders those processes still use are kept.
                mShouldClearPostActivationDirectories = true;
                //Check to see if there are any applications and if client auto update is enabled
                if (application != null && application.Count > 0 && SettingsWrapper.ClientAutoUpdate)
                {
                    // Shutdown is checked before each application, so a stop request ends the
                    // cycle between applications rather than in the middle of one.
                    while (mCounter < application.Count && !ShutdownEvent.WaitOne(0))
                    {
                        // Each application gets its own updater from GetUpdater, and the handlers
                        // are attached to it for this iteration.
                        mUpdater = ApplicationUpdaterManager.GetUpdater(application[mCounter].Id);
                        HookupEvents();

                        Application app = application[mCounter];
                        Logger.Log(Level.Msg, "Checking for update for {0}", app.Name);

                        Mutex applicationSyncMutex = null;
                        try
                        {
                            bool isNew;
                            string applicationMutexName = string.Format(CultureInfo.InvariantCulture, @"WaitApplication_{0}", app.Id);
                            // Uses the same name as the on-demand path. Failing to create it new
                            // means another holder is working on the application, and the
                            // application is skipped for this cycle.
                            applicationSyncMutex = new Mutex(true, applicationMutexName, out isNew);
                            if (!isNew)
                            {
                                Logger.Log(Level.Msg, "PostApplicationExitActivationProcess is still running for {0}. Probably this application is not closed yet. Skipping its update for the current update cycle.", app.Name);
                                mShouldClearPostActivationDirectories = false;
                                applicationSyncMutex.Close();
                                applicationSyncMutex = null;
                                // The counter is advanced before continue, or the loop would retry
                                // the same locked application forever.
                                mCounter++;
                                continue;
                            }

                            Manifest[] manifests = null;
                            try
                            {
                                mUpdater.CancelPendingUpdates();
                                manifests = mUpdater.CheckForUpdates(application[mCounter].ManifestUri);
                            }
                            catch (WebException webEx)
                            {
                                var webResponse = webEx.Response as HttpWebResponse;
                                // A 404 only means no manifest is published; manifests stays null
                                // and the application is reported as having no updates. Any other
                                // WebException is rethrown and ends the whole cycle in the outer
                                // WebException catch.
                                if (webResponse != null && webResponse.StatusCode == HttpStatusCode.NotFound)
                                {
                                    Logger.Log(Level.Msg, "Download file not found for this manifest.");
                                    mDownloadCompleted = false;
                                }
                                else
                                {
                                    throw;
                                }
                            }

                            if (manifests != null)
                            {
                                if (manifests.Any())
                                {
                                    try
                                    {
                                        var testManifestGuid = Settings.GetInitialManifestId(application[mCounter].ManifestUri.ToString());
                                        Logger.Log(Level.Msg, manifests.First().ManifestId + " server Manifest, " + testManifestGuid + " initial manifest");
                                        // In proxy updater mode a match with the initial manifest
                                        // does not count, so the packages are still downloaded and
                                        // can be republished to the web folder.
                                        if (manifests.First().ManifestId == testManifestGuid && !jaltaRen.BAL.Settings.Common.FeatureList[DraleLioFeature.ProxyUpdater])
                                        {
                                            //The server's manifest matches the initial manifest installed. 
                                            //That means there is no packages to be downloaded or any other updates to be applied through the updater manifest.
                                            mManifestsMatch = true;
                                            Logger.Log(Level.Msg, "Initial manifest match found.  There is no update for {0}", manifests.First().Application);

                                        }
                                        else
                                        {
                                            mManifestsMatch = false;
                                            Logger.Log(Level.Msg, "Update found for application with ID {0}.", manifests.First().Application.ApplicationId);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        //initial manifest does not exist on server
                                        mManifestsMatch = false;
                                        Logger.Log(Level.Msg, "Initial manifest does not exist, downloading update for {0}", manifests.First().Application);
                                    }

                                    if (!mManifestsMatch && !ShutdownEvent.WaitOne(0))
                                    {
                                        // Cleared before Download, so the check below reflects
                                        // only a DownloadCompleted event raised for this download.
                                        mDownloadCompleted = false;
                                        Logger.Log(Level.Msg, "Activating the Updates for install for {0}", application[mCounter].Name);
                                        foreach (Manifest manifest in manifests)
                                        {
                                            manifest.Apply = true;
                                            // Manifests without files keep their base URL
                                            // unchanged; only those with files are pointed through
                                            // ProxyHelper.
                                            if (manifest.Files.Count > 0)
                                            {
                                                manifest.Files.Base = ProxyHelper.BuildProxyUrl(manifest.Files.Base, application[mCounter].ManifestUri.ToString());
                                            }
                                        }

                                        Logger.Log(Level.Msg, "Beginning the download for {0}", application[mCounter].Name);
                                        // OnDownloadError is attached only for the duration of
                                        // this Download call, so 429 and 403 answers set the
                                        // backoff and block flags during the download and at no
                                        // other time.
                                        mUpdater.DownloadError += OnDownloadError;
                                        // The download timeout equals the current check interval,
                                        // including any backoff added by the main loop.
                                        mUpdater.Download(manifests, TimeSpan.FromMilliseconds(mUpdateIntervalMs));
                                        mUpdater.DownloadError -= OnDownloadError;

                                        // Needs both a DownloadCompleted event and no pending
                                        // shutdown before anything is stored or activated.
                                        if (mDownloadCompleted && !(ShutdownEvent.WaitOne(0)))
                                        {
                                            // The manifest file name is the last '/'-separated
                                            // segment of ManifestString; for example,
                                            // …/Applications/App.xml gives App.xml.
                                            StorePackageForRemoteZENVAFENWeb(manifests.First(), application[mCounter].ManifestString.Split('/').Last());

                                            if (!application[mCounter].DontApplyThisUpdate)
                                            {
                                                Logger.Log(Level.Msg, "Activating the update actions for {0}", application[mCounter].Name);
                                                mUpdater.Activate(manifests);
                                                mDownloadCompleted = false;
                                                mUpdatesInstalled = true;
                                                Logger.Log(Level.Msg, "Update for {0} ended.  If application was in use, it will be processed in the background.  For status, you can check the matching log file alongside this one.", application[mCounter].Name);
                                            }
                                            else
                                            {
                                                // With DontApplyThisUpdate set, the first manifest
                                                // is committed through ManifestManager instead of
                                                // being activated.
                                                ApplicationUpdaterManager.ManifestManager.CommitUpdate(manifests.First());
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    Logger.Log(Level.Msg, "No update found for {0}", application[mCounter].Name);
                                }
                            }
                            else
                            {
                                Logger.Log(Level.Msg, "No updates, nor manifests found for {0}", application[mCounter].Name);
                            }

                            // The counter is advanced and the handlers unhooked only on the normal
                            // path.
                            mCounter++;
                            UnhookEvents();
                        }
                        
                        finally
                        {
                            // Released only when this iteration created and owns the mutex; a
                            // skipped application closed its reference earlier and left it null.
                            if (applicationSyncMutex != null)
                            {
                                Logger.Log(Level.Trace, "Releasing sync mutex.");
                                applicationSyncMutex.ReleaseMutex();
                                applicationSyncMutex.Close();
                                applicationSyncMutex = null;
                            }

                            Logger.Log(Level.Msg, "*************************************************************");
                        }
                    }
                }
                else
                {
                    Logger.Log(Level.Msg, "The updater application list cannot be loaded.");
                    CheckForPendingMBGConnectorUpdate();
                }
            }
            catch (WebException webEx)
            {
                // Reached when a non-404 WebException is rethrown above. The return still runs the
                // finally block, so the waiters cleanup and the post-tasks happen anyway.
                Logger.Log(Level.Warn, "WebException IIS must be down. Try again in 10 mins.");
                mCounter = 0;
                mUpdatesInstalled = false;
                return;
            }
            catch (ThreadAbortException)
            {
                Logger.Log(Level.Msg, "Service has received a stop request.");
                // Rethrown explicitly so the abort ends the thread after the finally block runs.
                throw;
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, "Error occurred in main loop. {0}", exception);
                mCounter = 0;
                mUpdatesInstalled = false;
            }
            finally
            {
                // Resets the flag at the end of every cycle, whether or not an update was
                // activated.
                if (mUpdatesInstalled)
                {
                    mUpdatesInstalled = false;
                }

                // Skipped when any application was still held by its mutex or an activation was
                // aborted, because their waiters folders are still in use.
                if (mShouldClearPostActivationDirectories)
                {
                    ClearPostActivationDirectories();
                }
                // Post-tasks run at the end of every cycle that got past the initial shutdown
                // check, including failed ones.
                RunPostTasks();
            }
        }

        /// <summary>
        /// Only acts in proxy updater mode. It writes the manifest and copies the downloaded files
        /// into the web application's Applications folder, mirroring the server layout.
        /// </summary>
        private void StorePackageForRemoteZENVAFENWeb(Manifest manifestToUse, string manifestFilename)
        {
            if (mProxyUpdaterMode)
            {
                Logger.Log(Level.Msg, "Proxy Updater mode enabled.  Storing update in RemoteZENVAFENWeb.");

                string remoteCCMwebPath = Path.Combine(SettingsCommonWrapper.InstallDir, @"Websites\RemoteZENVAFENWeb\Applications\");
                if (!Directory.Exists(remoteCCMwebPath))
                {
                    Directory.CreateDirectory(remoteCCMwebPath);
                }

                // Downloaded files are read from InstallDir\Updater\downloader\{application
                // ID}\{manifest ID}.
                var sourceCompletePath = Path.Combine(SettingsCommonWrapper.InstallDir, string.Format(@"Updater\downloader\{0}\{1}", manifestToUse.Application.ApplicationId, manifestToUse.ManifestId));

                // FileMode.Create replaces an older manifest file of the same name.
                using (var manifestDestinationStream = new FileStream(Path.Combine(remoteCCMwebPath, manifestFilename), FileMode.Create))
                {
                    manifestToUse.WriteManifest(manifestDestinationStream);
                }

                if (manifestToUse.Files.Count > 0)
                {
                    var applicationWebPath = manifestToUse.Files.Base.Substring(manifestToUse.Files.Base.LastIndexOf("/Applications/") + 14);
                    var destinationCompletePath = Path.Combine(remoteCCMwebPath, applicationWebPath);
                    if (!Directory.Exists(destinationCompletePath))
                    {
                        Directory.CreateDirectory(destinationCompletePath);
                    }

                    foreach (FileManifest file in manifestToUse.Files)
                    {
                        var sourceFile = Path.Combine(sourceCompletePath, file.Source);
                        var destinationFile = Path.Combine(destinationCompletePath, file.Source);

                        Logger.Log(Level.Msg, "Migrating {0} from {1} to {2}", file.Source, sourceFile, destinationFile);

                        // File.Copy is called without overwrite, so an existing destination file
                        // is first made writable and deleted.
                        if (File.Exists(destinationFile))
                        {
                            File.SetAttributes(destinationFile, FileAttributes.Normal);
                            File.Delete(destinationFile);
                        }
                        File.Copy(sourceFile, destinationFile);
                    }
                }
            }
        }

        /// <summary>
        /// Classifies a WebException by the status code text in its message. "(429)" sets the
        /// backoff flag read by the main loop, and "(403)" sets the static blocked flag. Any other
        /// error is ignored here.
        /// </summary>
        private void OnDownloadError(object sender, ManifestErrorEventArgs manifestErrorEventArgs)
        {
            if (manifestErrorEventArgs.Exception is WebException)
            {
                if (manifestErrorEventArgs.Exception.Message.Contains("(429)"))
                {
                    Logger.Log(Level.Msg, "Download was denied due to congestion. {0}", manifestErrorEventArgs.Exception);
                    mWasDeniedDownload = true;
                }
                else if (manifestErrorEventArgs.Exception.Message.Contains("(403)"))
                {
                    Logger.Log(Level.Msg, "Download was denied due to updater being manually blocked. {0}", manifestErrorEventArgs.Exception);
                    mIsUpdaterOnBlockedList = true;
                }
            }
        }

        /// <summary>
        /// Detect and perform an update of the MBG Connector.  Unfortunately, this 
        /// is available as a feature of the installation, and not necessarily to 
        /// any specific application in its entirity.  In some installations, it will 
        /// not be available at all.  For this reason, we are performing the MBG 
        /// Connector update this way.
        /// </summary>
        private void CheckForPendingMBGConnectorUpdate()
        {
            // Uses a fixed application ID for this component and only resumes updates that were
            // already pending; it does not check the server for new ones.
            mUpdater = ApplicationUpdaterManager.GetUpdater("{63DBE9C2-A3C4-4C0A-8587-B155A93E376E}");

            Logger.Log(Level.Msg, "*************************************************************");
            Logger.Log(Level.Msg, "Checking for pending MBG Connector update.");
            mUpdater.ResumePendingUpdates();
            Logger.Log(Level.Msg, "*************************************************************");
        }

        #endregion Updater Engine

        #region Config Synchronization

        /// <summary>
        /// Asks the server whether this machine is blocked, sending the computer name and the
        /// current self-block flag in headers. Only a 403 with a sub-status header of 6 counts as
        /// blocked. The result is stored in the static flag and returned.
        /// </summary>
        public static bool CheckIfManuallyBlocked()
        {
            var path = SettingsWrapper.UpdaterBlockedFilePath;

            try
            {
                HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, path);
                requestMessage.Headers.Add("DraleLio-ComputerName", Environment.MachineName);
                requestMessage.Headers.Add("DraleLio-UpdaterBlockingItself", mIsUpdaterBlockingItself.ToString());

                // .Result blocks the calling thread until the response arrives.
                var response = mhttpClient.SendAsync(requestMessage).Result;

                // Get substatus code if it exists (Status code for IIS Request Filtering)
                IEnumerable<string> headerValues = new List<string>();
                string subStatusCode = string.Empty;
                if (response.Headers.TryGetValues("DraleLio-SubStatusCode", out headerValues))
                {
                    subStatusCode = headerValues.FirstOrDefault();
                }

                // Remote blocked status code for IIS
                mIsUpdaterOnBlockedList = response.StatusCode == HttpStatusCode.Forbidden
                                          && subStatusCode == "6";
            }
            catch (Exception ex)
            {
                if (ex is WebException)
                {
                    // A WebException that carries no HTTP response changes nothing, so the flag
                    // keeps its previous value.
                    HttpWebResponse webResp = (ex as WebException).Response as HttpWebResponse;
                    if (webResp != null)
                    {
                        if (webResp.StatusCode == HttpStatusCode.NotFound)
                        {
                            Logger.Log(Level.Msg, "The updaters.blocked file does not exist on the server. Updater will not be considered blocked");
                            mIsUpdaterOnBlockedList = false;
                        }
                        else
                        {
                            Logger.Log(Level.Msg, "Unknown error while attempting to fetch Updaters.blocked from {0} . Waiting to try again. Updater will not be considered blocked. Exception: {1}", path, ex);
                            mIsUpdaterOnBlockedList = false;
                        }
                    }
                }
                else
                {
                    // Every other failure is treated as not blocked.
                    Logger.Log(Level.Msg, "Unknown error while attempting to fetch file from {0} . Waiting to try again. Updater will not be considered blocked. Exception: {1}", path, ex);
                    mIsUpdaterOnBlockedList = false;
                }
            }

            Logger.Log(Level.Msg, "Is updater manually blocked: {0}", mIsUpdaterOnBlockedList);

            return mIsUpdaterOnBlockedList;
        }

        /// <summary>
        /// The presence of the config file on the server means auto-update is on, and a 404 or any
        /// error that carries a response means off. A WebException without a response keeps the
        /// cached value. An enabled result then has to pass CheckServerVersion, and the final
        /// result is written back to ClientAutoUpdate.
        /// </summary>
        public static bool CheckUpdaterEnabled()
        {
            var enabled = SettingsWrapper.ClientAutoUpdate;
            Logger.Log(Level.Msg, "Cached autoupdate setting is {0}: ", enabled);

            string path = SettingsWrapper.UpdaterConfigFilePath;
            try
            {
                Logger.Log(Level.Msg, "Checking for servers' autoupdate setting at: {0} ", path);
                // Succeeding in opening the reader is the whole test; the content is not read
                // here.
                using (XmlReader reader = XmlReader.Create(path))
                {
                    Logger.Log(Level.Msg, "config file found.  That means the server has client auto updates ENABLED.");
                    enabled = true;
                }
            }
            catch (Exception ex)
            {
                if (ex is WebException)
                {
                    HttpWebResponse webResp = (ex as WebException).Response as HttpWebResponse;
                    if (webResp != null)
                    {
                        if (webResp.StatusCode == HttpStatusCode.NotFound)
                        {
                            Logger.Log(Level.Msg, "The config file does not exist on the server. Therefore auto update behavior is set to DISABLED.");
                            enabled = false;
                        }
                        else
                        {
                            Logger.Log(Level.Msg, "Unknown error while attempting to fetch file from {0} . Waiting to try again. Auto update behavior is DISABLED. Exception: {1}", path, ex);
                            enabled = false;
                        }
                    }
                }
                else
                {
                    Logger.Log(Level.Msg, "Unknown error while attempting to fetch file from {0} . Waiting to try again. Auto update behavior is DISABLED. Exception: {1}", path, ex);
                    enabled = false;
                }
            }

            Logger.Log(Level.Msg, "Auto update behaviour is currently set to {0}", enabled);

            if (enabled == true)
            {
                // Fetches and parses the same file again. A file that cannot be deserialized turns
                // the result back to disabled.
                enabled = CheckServerVersion();
            }

            Logger.Log(Level.Msg, "Caching autoupdate value as {0}", enabled);
            // RunUpdateProcedures reads this cached value, so it reflects the last check made by
            // the main loop or the on-demand path.
            SettingsWrapper.ClientAutoUpdate = enabled;

            return enabled;
        }

        public static bool CheckServerVersion()
        {
            Logger.Log(Level.Msg, "Current CLIENT version info: Build: {0} Service Pack Level: {1} Product Version: {2}, EnterpriseServerIP: {3}, SSL: {4}",
                       SettingsWrapper.ServerVersion, SettingsWrapper.ServicePackLevel, SettingsWrapper.ProductVersion, SettingsWrapper.EnterpriseIPAddress, SettingsWrapper.SSL);

            return SynchronizeUpdaterConfigFile(SettingsWrapper.UpdaterConfigFilePath);
        }

        /// <summary>
        /// Deserializes the file as UpdaterVersionInfo and copies the server's version values into
        /// the local settings. It returns true only when the whole parse succeeded; any exception
        /// gives false.
        /// </summary>
        internal static bool SynchronizeUpdaterConfigFile(string filePath)
        {
            try
            {
                Logger.Log(Level.Msg, "Attempting to pull server information from {0}", filePath);
                var serializer = new XmlSerializer(typeof(UpdaterVersionInfo));
                using (XmlReader reader = XmlReader.Create(filePath))
                {
                    var versions = (UpdaterVersionInfo)serializer.Deserialize(reader);
                    Logger.Log(Level.Msg, "Current SERVER version info: Build: {0} Service Pack Level: {1} Product Version: {2}, Authentication Type: {3}, EnterpriseServerIP: {4}, SSL: {5}",
                               versions.BuildVersion, versions.ServicePackLevel, versions.ProductVersion, versions.AuthenticationType, versions.EnterpriseServerIp, versions.SSL);

                    Logger.Log(Level.Msg, "Updating client version information...");
                    SettingsWrapper.ServerVersion = versions.BuildVersion;
                    SettingsWrapper.ServicePackLevel = versions.ServicePackLevel;
                    SettingsWrapper.ProductVersion = versions.ProductVersion;

                    // The enterprise IP and SSL flag are copied together and only when the server
                    // supplied an IP, so an empty value does not erase the stored address.
                    if (!string.IsNullOrEmpty(versions.EnterpriseServerIp))
                    {
                        SettingsWrapper.EnterpriseIPAddress = versions.EnterpriseServerIp;
                        SettingsWrapper.SSL = versions.SSL;
                    }

                    // The gateway listening ports are copied only for the CloudLinkGateway
                    // authentication type; otherwise the stored ports are left as they are.
                    if (versions.AuthenticationType == jaltaRen.Common.AuthenticationType.CloudLinkGateway)
                    {
                        Logger.Log(Level.Msg,
                                   "CloudLinkGatewayListeningPortYSE: {0} CloudLinkGatewayListeningPortCCC: {1} CloudLinkGatewayListeningPortFLEX: {2}, CloudLinkGatewayListeningPortWFS: {3}",
                                   versions.CloudLinkGatewayListeningPortYSE, versions.CloudLinkGatewayListeningPortCCC, versions.CloudLinkGatewayListeningPortFLEX,
                                    versions.CloudLinkGatewayListeningPortWFS, versions.CloudLinkGatewayListeningPortInspectors, versions.CloudLinkGatewayListeningPortForecasting);

                        SettingsWrapper.CloudLinkGatewayListeningPortYSE = versions.CloudLinkGatewayListeningPortYSE;
                        SettingsWrapper.CloudLinkGatewayListeningPortCCC = versions.CloudLinkGatewayListeningPortCCC;
                        SettingsWrapper.CloudLinkGatewayListeningPortFLEX = versions.CloudLinkGatewayListeningPortFLEX;
                        SettingsWrapper.CloudLinkGatewayListeningPortWFS = versions.CloudLinkGatewayListeningPortWFS;
                        SettingsWrapper.CloudLinkGatewayListeningPortInspectors = versions.CloudLinkGatewayListeningPortInspectors;
                        SettingsWrapper.CloudLinkGatewayListeningPortForecasting = versions.CloudLinkGatewayListeningPortForecasting;
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Msg, "Unknown error while attempting to synchronize config file {0} . Waiting to try again. Auto update behavior is DISABLED. Exception: {1}", filePath, ex);
            }

            return false;
        }

        /// <summary>
        /// Set EventWaitHandle that indicates ongoing update for the given ApplicationId
        /// </summary>
        /// <param name="applicationId">Application Id</param>
        private void SetUpdateFinishedWaitHandle(string applicationId)
        {
            Logger.Log(Level.Msg, "Setting UpdateFinished EventWaitHandle for ApplicationId: {0}", applicationId);
            // A null handle means creating or opening it failed; that was already logged, and the
            // signal is skipped.
            EventWaitHandle waitHandle = GetOrCreateUpdateFinishedWaitHandle(applicationId);
            if (waitHandle != null)
            {
                waitHandle.Set();
            }
        }

        /// <summary>
        /// Reset EventWaitHandle that indicates ongoing update for the given ApplicationId
        /// </summary>
        /// <param name="applicationId">Application Id</param>
        private void ResetUpdateFinishedWaitHandle(string applicationId)
        {
            Logger.Log(Level.Msg, "Resetting UpdateFinished EventWaitHandle for ApplicationId: {0}", applicationId);
            // Reset marks the update as in progress for processes waiting on the named event.
            EventWaitHandle waitHandle = GetOrCreateUpdateFinishedWaitHandle(applicationId);
            if (waitHandle != null)
            {
                waitHandle.Reset();
            }
        }

        /// <summary>
        /// Get EventWaitHandle that indicates ongoing update for the given ApplicationId
        /// </summary>
        /// <param name="applicationId">Application Id</param>
        /// <returns>EventWaitHandle</returns>
        private EventWaitHandle GetOrCreateUpdateFinishedWaitHandle(string applicationId)
        {
            EventWaitHandle waitHandle = null;
            // The name is Global\UpdateFinished followed directly by the ID; for example, "{abc}"
            // gives Global\UpdateFinished{abc}. The Global\ prefix puts the event in the
            // machine-wide namespace, so processes in other sessions can open it.
            string waitHandleName = string.Format(@"{0}{1}", @"Global\UpdateFinished", applicationId);

            try
            {
                // Handles are cached per application ID, so each name is created or opened once
                // per engine.
                if (!mUpdateFinishedWaitHandles.TryGetValue(applicationId, out waitHandle))
                {
                    try
                    {
                        // Grants Everyone Modify and Synchronize, so processes under other
                        // accounts can both wait on the event and signal it.
                        EventWaitHandleAccessRule everyoneRule = new EventWaitHandleAccessRule("Everyone", EventWaitHandleRights.Modify | EventWaitHandleRights.Synchronize, AccessControlType.Allow);
                        EventWaitHandleSecurity security = new EventWaitHandleSecurity();
                        security.AddAccessRule(everyoneRule);
                        bool createdNew;
                        // Manual-reset and created unsignaled. If the name already exists, the
                        // existing event is returned with its current state, and createdNew is not
                        // checked.
                        waitHandle = new EventWaitHandle(false, EventResetMode.ManualReset, waitHandleName, out createdNew, security);
                        mUpdateFinishedWaitHandles.Add(applicationId, waitHandle);
                        Logger.Log(Level.Msg, "Created new EventWaitHandle. Name: {0}", waitHandleName);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        Logger.Log(Level.Warn, "WaitHandle already exists. Trying to open. Name: {0}", waitHandleName);
                        waitHandle = EventWaitHandle.OpenExisting(waitHandleName, EventWaitHandleRights.Modify | EventWaitHandleRights.Synchronize);
                        mUpdateFinishedWaitHandles.Add(applicationId, waitHandle);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Error occured while trying to create EventWaitHandle. {0}", e);
            }

            return waitHandle;
        }

        /// <summary>
        /// Read in the finally block of RunUpdateProcedures; cleared there by a skipped application
        /// and by UpdaterActivationInitializationAborted.
        /// </summary>
        private bool mShouldClearPostActivationDirectories = true;

        /// <summary>
        /// Clear post activation temp directories to avoid conflict between updates
        /// </summary>
        private void ClearPostActivationDirectories()
        {
            try
            {
                Logger.Log(Level.Msg, "Clearing post activation directories.");
                // The waiters folder sits under the updater's base path, the same root used for
                // the downloader folder.
                var waitersDirectory = Path.Combine(new UpdaterConfigurationView().BasePath, "waiters");
                if (Directory.Exists(waitersDirectory))
                {
                    // Only subfolders whose names match {*}, that is wrapped in braces, are
                    // removed; other entries in waiters are left alone.
                    foreach (var directory in Directory.GetDirectories(waitersDirectory, "{*}"))
                    {
                        try
                        {
                            foreach (var file in Directory.GetFiles(directory))
                            {
                                File.SetAttributes(file, FileAttributes.Normal);
                            }
                            // A folder that cannot be deleted is logged and skipped, and the
                            // remaining folders are still processed.
                            Directory.Delete(directory, true);
                        }
                        catch (Exception e)
                        {
                            Logger.Log(Level.Error, "Exception occured while trying to delete directory {0}. Exception: {1}", directory, e);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Exception occured while trying to clear post activation directories: {0}", e);
            }
        }

        #endregion

        #region Updater Handlers

        private static void UpdaterActivationInitializing(object sender, ManifestEventArgs e)
        {
        }

        /// <summary>
        /// Failure counts per manifest ID. The dictionary is static, so counts persist across
        /// cycles and engine instances for the life of the process.
        /// </summary>
        private static ConcurrentDictionary<Guid, int> mFailedValidationHashDictionary = new ConcurrentDictionary<Guid, int>();
        private static bool mIsUpdaterOnBlockedList = false;
        /// <summary>
        /// Only ever set to true in this class, so once hash failures trigger the self-block,
        /// updates stay blocked until the process restarts.
        /// </summary>
        private static bool mIsUpdaterBlockingItself = false;
        /// <summary>
        /// One shared client for all block checks, reused across calls.
        /// </summary>
        private static HttpClient mhttpClient = new HttpClient();

        /// <summary>
        /// An aborted activation leaves its waiters folder in use, so the cleanup at the end of the
        /// cycle is suppressed.
        /// </summary>
        private void UpdaterActivationInitializationAborted(object sender, ManifestEventArgs e)
        {
            mShouldClearPostActivationDirectories = false;
            // Only the updater service's own application triggers the shutdown request, and only
            // when someone subscribed to the event.
            if (e.Manifest.Application.ApplicationId == UpdaterEngine.mUpdaterServiceApplicationId && ServiceShutdownRequested != null)
            {
                Logger.Log(Level.Msg, "Updater Service needs to update itself. Starting shutdown sequence.");
                ServiceShutdownRequested(this, new EventArgs());
                // Gives the subscriber up to 5 s to signal ShutdownEvent before this handler
                // returns to the updater.
                ShutdownEvent.WaitOne(5000);
            }
        }

        private static void UpdaterActivationStarted(object sender, ManifestEventArgs e)
        {
        }

        private static void UpdaterActivationError(object sender, ManifestErrorEventArgs e)
        {
            // Only hash validation failures are counted; other activation errors are ignored.
            if (e.Exception is ValidateHashException)
            {
                mFailedValidationHashDictionary.AddOrUpdate(e.Manifest.ManifestId, 1, (key, oldValue) => { return oldValue + 1; });
                Logger.Log(Level.Msg, "Validation Hash Exception for manifest {0} has occurred {1} time(s)", e.Manifest.ManifestId, mFailedValidationHashDictionary[e.Manifest.ManifestId]);
                // Blocks once any single manifest reaches the configured maximum; for example,
                // with a maximum of 3, the third hash failure for the same manifest sets the
                // self-block.
                if (mFailedValidationHashDictionary.Values.ToList().Any(value => value >= Settings.Default.MaxFailedHashValidationBeforeBlocked))
                {
                    Logger.Log(Level.Warn, "Validation Hash Exception has occurred {0} or more times for a single manifest. We are blocking this computer from further updates!", Settings.Default.MaxFailedHashValidationBeforeBlocked);
                    mIsUpdaterBlockingItself = true;
                }
            }
        }

        private static void UpdaterActivationCompleted(object sender, ActivationCompleteEventArgs e)
        {
        }

        private static void UpdaterDownloadStarted(object sender, DownloadStartedEventArgs e)
        {
        }

        private static void UpdaterDownloadProgress(object sender, DownloadProgressEventArgs e)
        {
        }

        private static void UpdaterDownloadError(object sender, ManifestErrorEventArgs e)
        {
        }

        private void UpdaterDownloadCompleted(object sender, ManifestEventArgs e)
        {
            // The post-download check in RunUpdateProcedures reads this flag, and the code clears
            // it before each Download.
            mDownloadCompleted = true;
        }

        private static void UpdaterPendingUpdatesDetected(object sender, PendingUpdatesDetectedEventArgs e)
        {
        }
        #endregion Events
    }
}
