/*
 * Runs a one-time update check for one of several client applications and reports each stage
 * through the ProgressStatus event. Start asks the update block for manifests at a URI built from
 * server settings. If one is newer than the locally stored initial manifest, it sends the Windows
 * updater service a custom command code taken from Mode. It then waits on a named global event
 * opened from the applicationId, or, without that event, sleeps and polls the manifests again. The
 * flags mNoUpdateAvailable and mServerUnavailable, set inside checkForUpdates, choose the final
 * status, so checkForUpdates must run before they are read.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;

using Microsoft.ApplicationBlocks.Updater;

namespace AppStart.States
{
    public class AppStartState
    {
        # region Fields
        /// <summary>
        /// Holds the shared instance behind Instance; volatile so the unlocked null check in the
        /// double-checked pattern sees a fully published object.
        /// </summary>
        private static volatile AppStartState m_instance;
        private static readonly object m_syncObject = new Object();
        /// <summary>
        /// Application ids that Mode compares with the applicationId setting; the comparison is
        /// exact and case-sensitive, so a stored value must match the casing written here. The
        /// first equals that setting's default value.
        /// </summary>
        private const string mContactcenterclientid     = "{22daf34a-4df5-40e3-92fd-384e607e3fb7}";
        private const string mContactcenterschedulingid = "{2c178c26-7613-4a89-a452-842c88014f80}";
        private const string mFlexiblereportingid       = "{ea74f016-f381-4d1d-b3d0-96c0a0d30e36}";
        private const string mIgniteid                  = "{b9885822-745d-431e-8776-b6a504290ef3}";
        private const string mLyncigniteid              = "{B9FB164F-4D45-466C-B6EB-B0D89CCFA185}";
        private const string mLyncmonitorsid            = "{E2AE40A5-30E8-441D-8E40-F4449F366F05}";
        private const string mLyncpfclientshellid       = "{DBFAAF5E-118F-4F2A-BA3E-A2C60AA898C8}";
        private const string mYoursiteexplorerid        = "{5F571C5F-4C31-430a-8D3E-EEB920BB53CB}";

        /// <summary>
        /// Last mode resolved by Mode; keeps its earlier value, 0 before any match, when
        /// applicationId matches none of the ids.
        /// </summary>
        private int mMode;
        /// <summary>
        /// Only ever set to true, inside checkForUpdates, when the manifest query succeeds but
        /// reports nothing new; nothing in this class sets it back to false.
        /// </summary>
        private bool mNoUpdateAvailable;
        /// <summary>
        /// Only ever set to true, by checkForUpdates on a WebException; Start reports
        /// serverUnavailable when it is set.
        /// </summary>
        private bool mServerUnavailable;
        # endregion

        # region Events
        /// <summary>
        /// Raised by OnProgressStatus for each stage; Start reuses one StatusEventArgs object and
        /// only changes its StatusType between raises.
        /// </summary>
        public event EventHandler<StatusEventArgs> ProgressStatus;
        # endregion

        # region Constructor
        public AppStartState()
        {
            IsFinished = false;
        }
        # endregion

        # region Properties
        #region Instance
        /// <summary>
        /// Lazily created singleton used by AppStartController; the lock makes sure only one
        /// instance exists even if several threads read the property first at the same moment.
        /// </summary>
        internal static AppStartState Instance {
            get {
                if (m_instance == null) {
                    lock( m_syncObject ) {
                        if (m_instance == null) {
                            m_instance = new AppStartState();
                        }
                    }
                }

                return m_instance;
            }
        }
        #endregion
        #region Mode
        /// <summary>
        /// Reads applicationId again and logs the match on every access; ApplicationExists and
        /// getUpdater both read it.
        /// </summary>
        public int Mode {
            get {
                if ( Properties.Settings.Default.applicationId == mContactcenterclientid ) {
                    Logger.Log( Level.Debug, "Mode has been determined to be CCC" );
                    mMode = 200;
                } else if ( Properties.Settings.Default.applicationId == mContactcenterschedulingid ) {
                    Logger.Log( Level.Debug, "Mode has been determined to be CCS" );
                    mMode = 201;
                } else if ( Properties.Settings.Default.applicationId == mFlexiblereportingid ) {
                    Logger.Log( Level.Debug, "Mode has been determined to be Flex" );
                    mMode = 202;
                } else if ( Properties.Settings.Default.applicationId == mYoursiteexplorerid ) {
                    Logger.Log( Level.Debug, "Mode has been determined to be YSE" );
                    mMode = 203;
                } else if ( Properties.Settings.Default.applicationId == mIgniteid ) {
                    Logger.Log( Level.Debug, "Mode has been determined to be Ignite" );
                    mMode = 204;
                } else if ( Properties.Settings.Default.applicationId == mLyncigniteid ) {
                    Logger.Log( Level.Debug, "Mode has been determined to be LyncIgnite" );
                    mMode = 205;
                } else if ( Properties.Settings.Default.applicationId == mLyncpfclientshellid ) {
                    Logger.Log( Level.Debug, "Mode has been determined to be Lync SolnoVan" );
                    mMode = 206;
                } else if ( Properties.Settings.Default.applicationId == mLyncmonitorsid ) {
                    Logger.Log( Level.Debug, "Mode has been determined to be Lync Monitors" );
                    mMode = 207;
                }

                // Example: an unchanged applicationId setting equals mContactcenterclientid and
                // yields 200; getUpdater sends these same values as service command codes.
                return mMode;
            }
        }
        #endregion
        #region IsFinished
        public bool IsFinished {
            get;
            set;
        }

        #endregion
        #region ApplicationExists
        /// <summary>
        /// Tests for the executable that belongs to the current Mode; Path.Combine appends the
        /// relative path to the install directory.
        /// </summary>
        public bool ApplicationExists {
            get {
                string sInstallDirectory = Common.InstallDir;
                
                if (String.IsNullOrEmpty(sInstallDirectory) == true ) {
                    Logger.Log( Level.Debug, string.Format("Couldn't determine if the application exists (installdir: {0})", sInstallDirectory) );
                    return false;
                } else {
                    if ( Mode == 200 ) {
                        return File.Exists( Path.Combine( sInstallDirectory, "Applications\\ContactCenterClient\\ContactCenterClient.exe" ) );
                    } else if ( Mode == 201 ) {
                        return File.Exists( Path.Combine( sInstallDirectory, "Applications\\CcsClient\\CCSClient.exe" ) );
                    } else if ( Mode == 202 ) {
                        return File.Exists( Path.Combine( sInstallDirectory, "Applications\\FlexibleReporting\\jaltaRen.Reporting.exe" ) );
                    } else if ( Mode == 203 ) {
                        return File.Exists( Path.Combine( sInstallDirectory, "Applications\\YSE\\YourSiteExplorer.exe" ) );
                    } else if ( Mode == 204 ) {
                        return File.Exists( Path.Combine( sInstallDirectory, "Applications\\Ignite\\Ignite.exe" ) );
                    } else if ( Mode == 205 ) {
                        return File.Exists( Path.Combine( sInstallDirectory, "Applications\\LyncIgnite\\LyncIgnite.exe" ) );
                    } else if ( Mode == 206 ) {
                        return File.Exists( Path.Combine( sInstallDirectory, "Applications\\SolnoVan\\SolnoVan.exe" ) );
                    } else {
                        return false;
                    }
                }
            }
        }
        #endregion
        #endregion

        #region Methods
        #region Start
        /// <summary>
        /// Runs to completion on the calling thread, which AppStartController keeps off the
        /// caller's own. Sequence: check, optionally trigger the updater and wait, then check again
        /// and report exactly one final status.
        /// </summary>
        public void Start() {            
            StatusEventArgs e = new StatusEventArgs();

            Logger.Log(Level.Debug, "checking for initial update...");

            // As a side effect this may set mNoUpdateAvailable or mServerUnavailable, which the
            // final branches read.
            bool bUpdateAvailable = checkForUpdates();

            if( bUpdateAvailable == true ) {
                Logger.Log(Level.Debug, "an update has been detected...");

                //Attempt to call upon the client to inform him what is happening.
                if (getUpdater() == true ) {
                    // Reached only when getUpdater returned true; otherwise no waiting happens and
                    // the second check below, still seeing the update, normally leads to failed.
                    Logger.Log( Level.Debug, "updater handle acquired..." );
                    e.StatusType = StatusType.downloading;
                    OnProgressStatus(this, e);

                    //Sleep one and a half seconds to give the updater a chance to output information
                    Thread.Sleep(1500);

                    //Let's start checking for updates after the initial delay.  Initial delay being 25 seconds.
                    EventWaitHandle updateFinishedWaitHandle = null;
                    // If the named event cannot be opened, the handle stays null and
                    // WaitOneOrSleep falls back to sleeping and polling the manifests again.
                    try
                    {
                        updateFinishedWaitHandle = GetUpdateFinishedWaitHandle(Properties.Settings.Default.applicationId);
                        Logger.Log(Level.Debug, "UpdateFinished WaitHandle is aquired.");
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, "Trying to get UpdateFinished WaitHandle failed, reverting to the previous update logic. {0}", ex);
                    }

                    // Worked total with the default setting of 30: 25 s + 30 × 15 s = 475 s, just
                    // under eight minutes. Each wait ends early once the event is signalled or,
                    // without a handle, once the update is no longer reported.
                    if (!WaitOneOrSleep(updateFinishedWaitHandle, 25000))
                    {
                        //Not updated yet.                        
                        e.StatusType = StatusType.delay1;
                        OnProgressStatus(this, e);

                        //no finished update signal received
                        bool blinkMessage = true;
                        //wait additional time based on the Properties
                        for (int certaintyCount = 0; certaintyCount < Properties.Settings.Default.NumberOfTimesToWait15SecondsForUpdateToComplete; certaintyCount++)
                        {
                            if (WaitOneOrSleep(updateFinishedWaitHandle, 15000)) break;
                            // Alternating delay2 and delay1 gives subscribers a changed status
                            // every 15 s while the wait goes on.
                            e.StatusType = (blinkMessage ? StatusType.delay2 : StatusType.delay1);
                            blinkMessage = !blinkMessage;
                            OnProgressStatus(this, e);
                        }
                    }
                    // Closed whether or not the signal arrived.
                    if (updateFinishedWaitHandle != null)
                        updateFinishedWaitHandle.Close();
                }
            } 

            // bUpdateAvailable false with the flag set means the first check succeeded and found
            // nothing new.
            if( bUpdateAvailable == false && mNoUpdateAvailable == true ) {
                e.StatusType = StatusType.noUpdate;
                OnProgressStatus(this, e);

                return;
            } else if ( checkForUpdates() == true || bUpdateAvailable == false ) {
                // The else-if above always calls checkForUpdates again before testing
                // bUpdateAvailable. If the update is still pending after the waits, or the first
                // check failed without a network error, the result is failed unless a check
                // flagged the server as unreachable.
                if ( mServerUnavailable == false ) {           
                    e.StatusType = StatusType.failed;
                    OnProgressStatus(this, e);

                    return;
                }
            }

            // Set when any check hit a WebException. Otherwise this point is reached only when an
            // update was found first and the second check no longer reports it, so closing follows
            // a finished update.
            if( mServerUnavailable == true ) {
                e.StatusType = StatusType.serverUnavailable;
                OnProgressStatus(this, e);

                return;
            } else {
                e.StatusType = StatusType.closing;
                OnProgressStatus(this, e);

                return;
            }
        }
        #endregion
        #region checkForUpdates
        /// <summary>
        /// Returns true only when the server lists at least one manifest whose id differs from the
        /// local initial manifest. Every error path returns false, and only a WebException marks
        /// the server unavailable.
        /// </summary>
        private bool checkForUpdates() {
           try {
               Logger.Log( Level.Debug, "attempting to instantiate ApplicationUpdaterManager..." );
               // Keyed by applicationId, the same id used for Mode and for the wait handle name.
               ApplicationUpdaterManager m = ApplicationUpdaterManager.GetUpdater( Properties.Settings.Default.applicationId );
               StringBuilder sbUri         = new StringBuilder( "http" );

               //in an effort to cover multiple versions with this one code base, ignore this piece if we're using a CDS prior to 6.3
               try {
                   // Any exception while reading the SSL setting is swallowed, leaving the scheme
                   // as http.
                   if( Common.SSL == true ) {
                       sbUri.Append( "s" );
                   }
               } catch {}

               // The URI is the scheme, "://", EnterpriseIPAddress, "/" and the manifestUri
               // setting, so a manifestUri starting with a slash would produce a double slash.
               sbUri.Append( "://" );
               sbUri.Append( Common.EnterpriseIPAddress );
               sbUri.Append( "/" );
               sbUri.Append( Properties.Settings.Default.manifestUri );
               Logger.Log( Level.Debug, "Built the manifest string to be: " + sbUri );

               // An empty or malformed address makes this constructor throw, which the outer
               // handler catches.
               Uri uri = new Uri( sbUri.ToString() );

               try {
                   //check the manifest to see if we need to update
                   Manifest[] updateManifests = m.CheckForUpdates( uri );
                   Logger.Log( Level.Debug, String.Format( "CheckForUpdates has found {0} pending updates...", updateManifests.Length ) );

                   //basically our predicate for whether we should update the contact center
                   if (updateManifests.Length != 0 && updateManifests[0].ManifestId != getInitialManifestId(uri.ToString())) {
                       // Only the first manifest is compared with the local initial one; later
                       // entries are ignored.
                       return true;
                   } else {
                       // Also reached when the list is empty or the first id equals the initial
                       // manifest id.
                       mNoUpdateAvailable = true;
                       return false;
                   }
               } catch( System.Net.WebException e ) {
                   Logger.Log( Level.Error, "Web exception has been caught while attempting to fetch update list: {0}", e );
                   // Only network failures set this flag; the other exceptions below leave both
                   // flags unchanged.
                   mServerUnavailable = true;
                   return false;
               } catch( Exception e ) {
                   Logger.Log( Level.Error, "Exception has been caught while attempting to fetch update list: " + e );

                   return false;
               }              
           } catch( Exception e ) {
               // Covers failures before the query, such as GetUpdater or Uri construction.
               Logger.Log( Level.Error, "Exception caught has been caught while building up the manifest URI: " + e );

               return false;
           }
        }
        #endregion
        #region getUpdater
        /// <summary>
        /// Returns true once the custom command has been sent to UpdaterService; returns false if
        /// starting the service or any service call throws.
        /// </summary>
        private bool getUpdater() {                     
            try {
                Logger.Log( Level.Debug, "Running getUpdater()" );
                using ( System.ServiceProcess.ServiceController sc = new System.ServiceProcess.ServiceController( "UpdaterService" ) ) {
                // Requests Windows principals so the cast below can succeed; a failed cast is
                // caught by the outer handler.
                AppDomain.CurrentDomain.SetPrincipalPolicy( PrincipalPolicy.WindowsPrincipal );
                WindowsPrincipal principal = (WindowsPrincipal)Thread.CurrentPrincipal;

                //check if the current process is running as an administrator
                if (principal.IsInRole(WindowsBuiltInRole.Administrator) == true) {

                    Logger.Log(Level.Debug, "current process is an administrator.");

                    // Only administrators try to start a stopped service; others go straight to
                    // ExecuteCommand, which throws on a service that is not running and ends in
                    // the outer catch.
                    try {
                        //if the updater service is stopped, start it to perform the initial check
                        if ( sc.Status == System.ServiceProcess.ServiceControllerStatus.Stopped ) {                           
                            Logger.Log( Level.Debug, "updater service is stopped.  Attempting to start." );
                            sc.Start();
                            // Waits at most 30 s; a timeout throws, which is caught below and
                            // returns false.
                            sc.WaitForStatus( System.ServiceProcess.ServiceControllerStatus.Running, new TimeSpan( 0, 0, 30 ) );                            
                        }
                    } catch( Exception ex ) {
                        Logger.Log( Level.Error, "Exception caught while attempting to start the updater service: " + ex );

                        return false;
                    }
                }

                //attempting to start the update
                Logger.Log( Level.Debug, String.Format( "Attempting to tell the updater to update the application (sending code: {0})", Mode )  );
                // Custom service commands must fall in 128–255, which the Mode values 200–207 do.
                sc.ExecuteCommand( Mode ); 

                return true;
                }
            } catch( Exception ex ) {
                Logger.Log( Level.Error, "Exception caught while attempting to work with the updater: " + ex );
            }

            return false;
        }
        #endregion
        #region getInitialManifestId
        /// <summary>
        /// Looks up a locally stored manifest that has the same file name as the last segment of
        /// the manifest URI.
        /// </summary>
        static private Guid getInitialManifestId( string manifestUri ) {
            ManifestManager manager = new ManifestManager();
            string sManifestFileName = manifestUri;            
            // Example: a URI ending in /applications/cccmanifest.xml yields cccmanifest.xml; with
            // no slash, LastIndexOf returns -1 and the whole string is kept.
            int iFinalSeparatorIndex = sManifestFileName.LastIndexOf( "/" );
            sManifestFileName        = sManifestFileName.Substring( iFinalSeparatorIndex + 1 );

            //this handles the install directory dynamically
            string sInstallDirectory = Common.InstallDir;

            // Ensures exactly one separator before the relative folder; a null InstallDir throws
            // here, and checkForUpdates treats that as an ordinary error.
            if( sInstallDirectory.EndsWith( "\\" ) == false ) {
                sInstallDirectory += "\\";
            }

            string sDirectory     = @"Services\UpdaterService\UpdaterService Files\InitialManifests\";
            string sManifestPath  = sInstallDirectory + sDirectory + sManifestFileName;

            if ( File.Exists( sManifestPath ) == true ) {
                return manager.GetManifest( sManifestPath ).ManifestId;
            }

            // A missing local manifest yields a default Guid instead of throwing.
            return new Guid();            
        }
        #endregion
        #region GetUpdateFinishedWaitHandle
        /// <summary>
        /// Opens the named event but never creates it, so it throws if the event does not exist;
        /// Start catches that and uses the polling fallback.
        /// </summary>
        private EventWaitHandle GetUpdateFinishedWaitHandle(string applicationId)
        {
            // Synchronize is needed for WaitOne; the Global\\ prefix puts the name in the
            // namespace shared across sessions, and the applicationId is appended braces included.
            return EventWaitHandle.OpenExisting(string.Format("{0}{1}", "Global\\UpdateFinished", applicationId), EventWaitHandleRights.Modify | EventWaitHandleRights.Synchronize);
        }
        #endregion
        #region WaitOneOrSleep
        /// <summary>
        /// Returns true when the update counts as finished: the event was signalled within timeout
        /// ms, or, without a handle, a fresh check after the full sleep no longer reports an
        /// update.
        /// </summary>
        private bool WaitOneOrSleep(EventWaitHandle updateFinishedWaitHandle, int timeout)
        {
            if (updateFinishedWaitHandle != null)
                return updateFinishedWaitHandle.WaitOne(timeout);
            else
            {
                Thread.Sleep(timeout);
                // A failed check also returns false from checkForUpdates, so errors count as
                // finished here and end the wait early.
                return !checkForUpdates();
            }
        }
        #endregion
        #region OnProgressStatus
        /// <summary>
        /// Provides messages to the client about the progress of this object.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnProgressStatus(object sender, StatusEventArgs e) {
            // we want to marshal to the calling thread
            System.ComponentModel.ISynchronizeInvoke receiver = ProgressStatus != null ? ProgressStatus.Target as System.ComponentModel.ISynchronizeInvoke : null;

            // Invoke blocks until the receiver's thread runs this method again, where
            // InvokeRequired is false and handlers are called directly. Target belongs to the last
            // subscribed handler, so only that handler's thread is considered.
            if (receiver != null && receiver.InvokeRequired)  {
                // funky enough, we can use EventHandler to build a delegate off of to pass our arguments
                receiver.Invoke(new EventHandler<StatusEventArgs>( OnProgressStatus ), new object[] { sender, e });
            } else {
                if (ProgressStatus != null) {
                    // null unless someone signed up
                    ProgressStatus(sender, e);
                }
            }
        }
        #endregion
        #endregion
    }
}
