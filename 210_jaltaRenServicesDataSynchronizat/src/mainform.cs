/*
 * Interactive window that runs the sync engine in-process and shows its log output. It registers
 * itself as a logger medium. LogEvent buffers events from any thread under a lock, and a
 * one-second timer on the UI thread flushes them into a colored, read-only text box while "Tail
 * logs" is checked. On load it sets up logging, then a background worker initializes enterprise
 * services and starts a SynchronizationService. When that worker completes, the form reads the
 * configuration, fills the Post Sync Message menu with syncable nodes grouped under cluster
 * submenus, and enables the menu. Each menu click posts a MisyncMessage built from node ids and
 * the three option check states.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.DataSynchronizationEngine;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Core;
using jaltaRen.Framework.Common.Logging.Mediums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.SyncMessages;
using jaltaRen.Configuration.EnterpriseServices.Client;

namespace jaltaRen.Services.DataSynchronizationService
{
    /// <summary>
    /// This is the main form showing log messages
    /// </summary>
    public partial class Mainform : Form, ILoggerMedium
    {
        #region private fields
        /// <summary>
        /// Set of events which are not consumed yet
        /// </summary>
        private readonly List<Event> mEventBuffer = new List<Event>();

        /// <summary>
        /// Synchronization Service
        /// </summary>
        private SynchronizationService mSyncService;
        #endregion private fields

        #region construction
        /// <summary>
        /// Constructor
        /// </summary>
        public Mainform()
        {
            // Must run first, because the drop-down and timer used by the next two lines are
            // created here.
            this.InitializeComponent();
            // These fixed entries are added before the per-node entries appended after startup, so
            // they always head the menu.
            this.InitializeMessageDropDown();
            // Keeps the timer in step with the initial "Tail logs" check state;
            // OnTailButtonCheckedChanged keeps it in step afterwards.
            this.mFlushTimer.Enabled = this.mTailLogsCheckButton.Checked;
        }
        #endregion construction

        #region public properties
        public Level LogLevel { get; set; }

        string ILoggerMedium.Name
        {
            get { return this.Name; }
        }
        #endregion public properties

        #region public methods

        /// <summary>
        /// May be called from any logging thread. The lock pairs with FlushBuffer on the UI thread,
        /// and the method returns true for every event.
        /// </summary>
        public bool LogEvent(Event aEvent)
        {
            lock (this.mEventBuffer)
            {
                this.mEventBuffer.Add(aEvent);
            }
            return true;
        }

        public Event[] GetEvents()
        {
            return this.GetEvents(null);
        }

        public Event[] GetEvents(object aFilter)
        {
            return new Event[0];
        }
        #endregion public methods

        #region private methods
        private void InitializeMessageDropDown()
        {
            this.mPostSyncMessageMenu.DropDownItems.Add("Active Directory Only Sync", null, (aSender, aArgs) =>
            {
                this.PostSyncMessage(null); // null is the magic guid
            });

            this.mPostSyncMessageMenu.DropDownItems.Add("Enterprise sync", null, (aSender, aArgs) =>
            {
                this.SyncEnterprise();
            });
        }


        /// <summary>
        /// A node can be offered for sync only if it is not historical, not flagged to skip sync,
        /// and is a 3300 ICP with MiTAI (the one node type the sync engines sync, as SyncUtil.IsSyncAble).
        /// </summary>
        static bool IsSyncable(DSYourSite.tblEnterpriseConfig_NodeRow aMediaServerRow)
        {
            var lType = aMediaServerRow.NodeType;

            return !aMediaServerRow.IsHistorical &&
                   !aMediaServerRow.MisyncSkipSync &&
                   lType == Lookup.NodeTypes.ThreeThreeHundredICPWithMiTAI;
        }

        private void InitializeSyncService()
        {
            // Runs on the background worker's thread, since InitializeSyncService is only called
            // from mLoginWorker_DoWork.
            this.mSyncService = new SynchronizationService();
            this.mSyncService.Start();
        }

        private void SyncEnterprise()
        {
            // Passes one id per voice-only media server as a deferred LINQ sequence; the ids are
            // read from LookUpManager when the sequence is enumerated.
            PostSyncMessage(LookUpManager.MediaServerVoiceOnly.Select<MediaServerBase, Guid>(aMediaServer => aMediaServer.ID));
        }

        private void SyncMediaServer( Guid aMediaserverId )
        {
            PostSyncMessage(new List<Guid> {aMediaserverId});
        }

        private void PostSyncMessage(IEnumerable<Guid> aMediaServerIds)
        {
            // The three check states are read at click time, so toggling an option changes only
            // messages posted after that.
            MisyncUtil.SendSyncMessage(new MisyncMessage(aMediaServerIds, this.mSyncDevicesCheckButton.Checked, this.mCommitChangesButton.Checked, this.mRunSyncEnginesMenuItem.Checked));
            // Closes the menu explicitly after posting, including when the click came from a
            // cluster submenu.
            this.mPostSyncMessageMenu.HideDropDown();
        }

        private void InitializeLogging()
        {
            // Registering the form itself routes every logged event through LogEvent into the
            // buffer shown on screen.
            jaltaRen.Framework.Common.Logging.Logger.Detailed.AddLoggerMedium(this);
            // The log file sits beside the executable and is named after the assembly; for an
            // assembly named Foo it is BaseDirectory\Foo.log.
            jaltaRen.Framework.Common.Logging.Logger.Detailed.AddLoggerMedium( new jaltaRen.Framework.Common.Logging.Mediums.TextLogger( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, Assembly.GetExecutingAssembly().GetName().Name ) + ".log" ) { UseFlatFileFormat = true } );
            jaltaRen.Framework.Common.Logging.Logger.Detailed.LoggingLevel = Level.Debug;

            Logger.Log(Level.Notice, "Mainform - InitializeLogging - Logging initialized.");
        }

        #endregion private methods

        #region event handlers
        private void Mainform_Load(object aSender, EventArgs aArgs)
        {
            // Logging is set up before the worker starts, so messages from enterprise-service and
            // sync-service startup are captured.
            this.InitializeLogging();
            // Startup runs off the UI thread, so the window stays responsive while services
            // initialize.
            this.mLoginWorker.RunWorkerAsync();
        }

        private void OnTailButtonCheckedChanged(object aSender, EventArgs aArgs)
        {
            this.mFlushTimer.Enabled = this.mTailLogsCheckButton.Checked;
        }

        private void FlushBuffer()
        {
            // The lock is held for the whole append, so LogEvent callers wait until a flush
            // finishes rather than adding to a list being enumerated.
            lock (this.mEventBuffer)
            {
                if (this.mEventBuffer.Any())
                {
                    foreach (var event_ in this.mEventBuffer)
                    {
                        // Records where this entry starts so that only its own span is colored
                        // afterwards.
                        var initialTextLength = this.mLogTextBox.Text.Length;
                        // Produces one line per event, for example "Error 2020-01-02-03:04:05.678
                        // Header:  Message - Trace" followed by a newline.
                        var text = string.Format("{0} {1} {2}:  {3} - {4}{5}", (Level) @event_.EventLevel, @event_.TimeStamp.ToString("yyyy-MM-dd-HH:mm:ss.fff"), @event_.Header, @event_.Message, @event_.StackTrace, Environment.NewLine);
                        this.mLogTextBox.AppendText(text);
                        this.mLogTextBox.SelectionStart = initialTextLength;
                        this.mLogTextBox.SelectionLength = text.Length;
                        this.mLogTextBox.SelectionColor = GetColorFor( @event_ );
                    }

                    // Scrolls once per batch instead of once per event.
                    this.ScrollToEnd();
                    // Cleared while still under the lock, so an event that arrives during a flush
                    // is neither lost nor shown twice.
                    this.mEventBuffer.Clear();
                }
            }
        }

        private void ScrollToEnd()
        {
            this.mLogTextBox.SelectionStart = this.mLogTextBox.Text.Length;
            this.mLogTextBox.ScrollToCaret();
        }

        private static Color GetColorFor( Event aEvent )
        {
            // Error shows red, Warning yellow and Notice lime. Debug and every other level, Alert
            // included, falls back to white.
            switch ( (Level) aEvent.EventLevel )
            {
                case Level.Error:
                    return Color.Red;
                case Level.Warning:
                    return Color.Yellow;
                case Level.Notice:
                    return Color.Lime;
                case Level.Debug:
                    return Color.White;
                default:
                    return Color.White;
            }
        }

        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, which is what allows FlushBuffer to touch
        /// the text box directly.
        /// </summary>
        private void OnFlushTimerTick(object aSender, EventArgs aArgs)
        {
            this.FlushBuffer();
        }

        private void OnPurgeQueueButtonClick(object aSender, EventArgs aArgs)
        {
            MisyncUtil.PurgeSyncQueue();
        }

        private void mLoginWorker_DoWork(object aSender, DoWorkEventArgs aArgs)
        {
            // Enterprise services are initialized before the sync service starts. An exception
            // from either surfaces as aArgs.Error in the completion handler.
            SyncUtil.InitializeEnterpriseServices();
            this.InitializeSyncService();
        }

        private void mLoginWorker_RunWorkerCompleted(object aSender, RunWorkerCompletedEventArgs aArgs)
        {
            // On failure only the message is logged, and the Post Sync Message menu keeps its
            // initial disabled state.
            if (aArgs.Error != null)
            {
                Logger.Log(Level.Error, "Mainform - mLoginWorker_RunWorkerCompleted - Startup failed: " + aArgs.Error.Message);
                return;
            }

            var configuration = SyncUtil.GetConfig();

            // A deferred query: it is re-evaluated each time it is enumerated, both by the loop
            // below and by every cluster click.
            var syncableServers = configuration.tblEnterpriseConfig_Node.AsEnumerable().Where( IsSyncable );

            // Maps a cluster id to its submenu's item collection, so each cluster gets exactly one
            // submenu however many nodes it has.
            var dropDownClusters = new Dictionary<Guid, ToolStripItemCollection>();

            foreach ( var mediaServerRow in syncableServers )
            {
                // Nodes without a cluster go straight into the top-level menu; a cluster member
                // replaces this target with its cluster's submenu.
                var clickLinkDropDown = this.mPostSyncMessageMenu.DropDownItems;
                // A null or Guid.Empty cluster key counts as having no cluster.
                if ( !mediaServerRow.IsFKClusterNameNull() && mediaServerRow.FKClusterName != Guid.Empty )
                {
                    var clusterRefId = mediaServerRow.FKClusterName;
                    if ( !dropDownClusters.TryGetValue( clusterRefId, out clickLinkDropDown ) )
                    {
                        // Evaluated on click, not now. For nodes A and B in cluster C, the first
                        // of them seen creates submenu C, whose click posts both A and B, and the
                        // second finds C in the dictionary.
                        var clusterMembers = syncableServers.Where( aRow => !aRow.IsFKClusterNameNull() && aRow.FKClusterName == clusterRefId ).Select( aRow => aRow.Pkey );
                        // The submenu is labeled with the cluster row's Name, found via FindByPkey
                        // with the node's cluster key.
                        var clusterMenuItem = new ToolStripMenuItem( configuration.tblEnterprise_ClusterName.FindByPkey( clusterRefId ).Name, null, (lSender, lArgs) => this.PostSyncMessage( clusterMembers ) );
                        this.mPostSyncMessageMenu.DropDownItems.Add(clusterMenuItem);
                        dropDownClusters.Add( clusterRefId, clusterMenuItem.DropDownItems );
                        clickLinkDropDown = clusterMenuItem.DropDownItems;
                    }
                }

                // Each click handler captures this iteration's row, so every menu entry syncs its
                // own node.
                var clickLinkedServer = mediaServerRow;

                clickLinkDropDown.Add( clickLinkedServer.Name, null, (lSender, lArgs) => this.SyncMediaServer( clickLinkedServer.Pkey ) );
            }

            // Enabled only after startup succeeds and the node entries are in place.
            this.mPostSyncMessageMenu.Enabled = true;
        }

        #endregion event handlers
    }
}
