/*
 * Runs a two-page wizard: the user first picks media servers and a sync type, then picks
 * individual PBX configuration items on the chosen servers, and the results go back to the caller
 * through the public properties. Each page's PageLoad starts a BackgroundWorker that calls
 * LoadPbxData to fetch a SyncPreview and builds a PBXConfigSyncTree, with a LoadingStatusPanel
 * shown until RunWorkerCompleted hooks the page's events and calls EvaluateButtonStates. Check
 * changes in either tree restart a half-second one-shot timer that calls EvaluateButtonStates
 * again. On the second page, check changes also write ExcludeFromZENVAFEN into the SyncPreview
 * dataset's rows and spread it from queues to their agent groups and agents. Finish sets
 * DialogResult.OK, CheckedNodes and AutoCommit, and may save the SyncPreview; the Help button on
 * the second page saves and closes with DialogResult.Ignore.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reactive.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using jaltaRen.CustomControls;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Collections;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Properties;
using ISynchronizeInvoke = System.ComponentModel.ISynchronizeInvoke;
using TreeNodeAdv = Syncfusion.Windows.Forms.Tools.TreeNodeAdv;

namespace YourSiteExplorer.Dialogs
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class SyncWizardDialog   : Syncfusion.Windows.Forms.Office2007Form
    {
        /// <summary>
        /// Shared by both pages: each PageLoad puts a new panel in this field, so it always refers
        /// to the panel of the most recent load.
        /// </summary>
        private jaltaRen.CustomControls.LoadingStatusPanel mLoadingProgressPanel;
        /// <summary>
        /// Root container for the start page's tree, chosen once in the constructor.
        /// </summary>
        private readonly IBusinessObjectContainer mActiveContainer;
        /// <summary>
        /// This worker is replaced by a new instance in wizardStartPage_PageLoad before use.
        /// </summary>
        private BackgroundWorker mPBXSelectionBackgroundWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        /// <summary>
        /// The initializer matters: LoadPbxData and wizardControl_Cancel use this field before the
        /// device page has ever loaded, so it must already hold a worker. The device page's
        /// PageLoad replaces it, and Cancel then signals the current instance.
        /// </summary>
        private BackgroundWorker mDeviceSelectionBackgroundWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        /// <summary>
        /// Written by IsSyncInProgress and by the device page's worker; the device page's
        /// RunWorkerCompleted reads its JobHistory to fill lblLastSync.
        /// </summary>
        private PbxConfig mCurrentPBXConfig;
        /// <summary>
        /// One-shot debounce timer: each check change restarts it, so a burst of changes ends in
        /// one EvaluateButtonStates call 0.5 s after the last one.
        /// </summary>
        private readonly System.Timers.Timer mUpdateButtonStateTimer;

        /// <summary>
        /// Sets up the debounce timer, picks the root container, copies the starting values from
        /// aArgs, restyles the wizard buttons and selects the first page to show.
        /// </summary>
        public SyncWizardDialog( PbxSynchronizationEventArgs aArgs )
        {
            InitializeComponent();

            // AutoReset = false makes Elapsed fire once per Start. SynchronizingObject = this runs
            // Elapsed on the form's UI thread, so the handler can touch controls. The interval is
            // TimeSpan.FromSeconds(0.5).TotalMilliseconds, which is 500 ms.
            mUpdateButtonStateTimer = new System.Timers.Timer
            {
                AutoReset = false,
                SynchronizingObject = this,
                Interval = TimeSpan.FromSeconds( 0.5 ).TotalMilliseconds
            };
            mUpdateButtonStateTimer.Elapsed += mUpdateButtonStateTimer_Elapsed;

            // An ICP3300MediaServer container is used first, a Callator5000MediaServer container
            // next, and an Enterprise container only if neither exists on the active tab.
            mActiveContainer = App.ActiveTab.GetFirstContainerOfType( typeof(ICP3300MediaServer) ) ?? App.ActiveTab.GetFirstContainerOfType( typeof(Callator5000MediaServer) );
            if( mActiveContainer == null )
            {
                mActiveContainer = App.ActiveTab.GetFirstContainerOfType( typeof(Enterprise) );
            }
            // CheckedNodes is non-null from the start, so a caller that reads it after a cancel
            // gets an empty collection and not null.
            CheckedNodes = new CheckedNodesColection();
            // Seeding SelectedMediaServers here lets the skip path build the device tree without a
            // trip through the start page's Next handler.
            SelectedMediaServers = aArgs.SyncPreview.SelectedMediaServers;
            IsDeviceSync = aArgs.SyncPreview.IsDeviceSync;
            SkipToDeviceSelectionStep = aArgs.SkipToDeviceSelectionStep;

            //
            //  Adjust designer oddities..
            //
            wizardControl.GridBagLayout.GetConstraintsRef( wizardControl.BackButton ).Insets = new Insets( 0, 0, 5, 0 );
            wizardControl.GridBagLayout.GetConstraintsRef( wizardControl.NextButton ).Insets = new Insets( 0, 0, 5, 0 );
            wizardControl.GridBagLayout.GetConstraintsRef( wizardControl.CancelButton ).Insets = new Insets( 5, 0, 5, 0 );
            wizardControl.GridBagLayout.GetConstraintsRef( wizardControl.FinishButton ).Insets = new Insets( 0, 5, 0, 5 );
            wizardControl.GridBagLayout.GetConstraintsRef( wizardControl.HelpButton ).Insets = new Insets( 0, 5, 0, 5 );

            // Only ButtonAdv controls that sit directly in wizardControl.Controls are restyled;
            // controls nested deeper keep their designer styling.
            foreach( var control in wizardControl.Controls )
            {
                if( control is ButtonAdv )
                {
                    ButtonAdv b = (ButtonAdv)control;
                    b.FlatStyle = FlatStyle.Standard;
                    b.UseVisualStyle = true;
                    b.Appearance = ButtonAppearance.Metro;
                    b.KeepFocusRectangle = false;
                }
            }
            wizardControl.HelpButton.AutoSize = true;
            // On the skip path the device page is selected at once. Its worker calls LoadPbxData
            // itself, so SyncPreview is loaded there too.
            if( SkipToDeviceSelectionStep )
            {
                wizardDeviceSelectionPage.FullPage = true;
                wizardControl.SelectedWizardPage = wizardDeviceSelectionPage;
                wizardDeviceSelectionPage.BringToFront();
            }
            else
            {
                wizardStartPage.FullPage = true;
                wizardControl.SelectedWizardPage = wizardStartPage;
            }
        }

        #region Public Properties
        public CheckedNodesColection CheckedNodes { get; private set; }
        public MediaServerCollection SelectedMediaServers { get; private set; }
        /// <summary>
        /// Set by LoadPbxData: true when every table in the fetched DSPbxConfig has no rows.
        /// </summary>
        public bool IsFirstTimeSync { get; private set; }
        /// <summary>
        /// EvaluateButtonStates overwrites this with rbFullSync.Checked each time it runs for the
        /// start page.
        /// </summary>
        public bool IsDeviceSync { get; private set; }
        public SyncPreview SyncPreview { get; set; }
        /// <summary>
        /// Set by both Finish handlers: from chkboxAutoCommit on the device page, and on the start
        /// page true unless a full sync runs for the first time.
        /// </summary>
        public bool AutoCommit { get; set; }
        public bool SkipToDeviceSelectionStep { get; set; }

        #endregion

        #region "Event Handlers - WizardStartPage"

        /// <summary>
        /// wizardStartPage.Tag works as a loaded flag. It is set to true only when the load
        /// succeeds, so after an error the whole load runs again the next time this page loads.
        /// </summary>
        private void wizardStartPage_PageLoad( object sender, EventArgs e )
        {
            if( wizardStartPage.Tag == null )
            {

                //
                //  All customization of treeViewSyncableDevices was previously done in the Designer props...
                //
                treeViewSyncableDevices.TreeView.Office2007ScrollBars = true;
                treeViewSyncableDevices.TreeView.ThemesEnabled = true;
                treeViewSyncableDevices.TreeView.ShowCheckBoxes = true;
                treeViewSyncableDevices.TreeView.InteractiveCheckBoxes = true;
                treeViewSyncableDevices.TreeView.FullRowSelect = true;
                treeViewSyncableDevices.TreeView.OwnerDrawNodes = true;
                treeViewSyncableDevices.TreeView.HotTracking = true;
                treeViewSyncableDevices.TreeView.ShowLines = true;
                treeViewSyncableDevices.TreeView.AllowKeyboardSearch = true;

                // A new panel and a 10 pt font are made for each load; on this page the panel is
                // only removed from its parent when done.
                mLoadingProgressPanel = new LoadingStatusPanel();
                mLoadingProgressPanel.StatusLabel.Font = new Font( mLoadingProgressPanel.StatusLabel.Font.FontFamily, 10.0f );
                mLoadingProgressPanel.StatusLabel.ForeColor = Color.Black;

                try
                {

                    mLoadingProgressPanel.ProgressBar.Style = ProgressBarStyle.Blocks;
                    mLoadingProgressPanel.Dock = DockStyle.Fill;
                    mLoadingProgressPanel.BackColor = Color.Transparent;
                    headerGroupWhatToSync.Panel.Controls.Add( mLoadingProgressPanel );
                    // The sync type radio buttons stay disabled until the tree is built, and their
                    // CheckChanged handlers are not hooked until then either.
                    headerGroupSyncType.Enabled = false;

                    mLoadingProgressPanel.BringToFront();

                    mPBXSelectionBackgroundWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
                    // DoWork runs off the UI thread. It fetches the SyncPreview first, then
                    // switches the panel to a Marquee bar and builds the tree, passing the worker
                    // so the tree builder can report its own progress.
                    mPBXSelectionBackgroundWorker.DoWork += ( doWorkSender, doWorkArgs ) =>
                    {
                        LoadPbxData();
                        mPBXSelectionBackgroundWorker.ReportProgress( 1, new ProgressInfo(  YourSiteExplorer.Properties.Resources.Loading, 100, ProgressBarStyle.Marquee ) );
                        treeViewSyncableDevices.BuildEnterpriseTreeView( mActiveContainer, mPBXSelectionBackgroundWorker );
                    };

                    mPBXSelectionBackgroundWorker.RunWorkerCompleted += ( completedSender, completedArgs ) =>
                    {
                        // On error the load is abandoned: Tag stays null, headerGroupSyncType
                        // stays disabled and no events are hooked, so Next and Finish keep their
                        // designer state (NextEnabled is false).
                        if( completedArgs.Error != null )
                        {
                            Logger.Log( Level.Error, "Error loading SyncPreview: {0}", completedArgs.Error );
                            headerGroupWhatToSync.Panel.Controls.Remove( mLoadingProgressPanel );
                            System.Windows.Forms.MessageBox.Show( this, completedArgs.Error.Message, Resources.Error_Title, MessageBoxButtons.OK, MessageBoxIcon.Error );
                            return;
                        }

                        // The root node is checked here while the start page's handlers are still
                        // unhooked, so no timer starts; the EvaluateButtonStates call at the end
                        // of this handler takes the checked root into account.
                        if( IsFirstTimeSync )
                        {
                            headerGroupWarning.Text = $"Warning: {jaltaRen.Configuration.BusinessObjects.Properties.Resources.WarningSyncHasNeverBeenRun}";
                            headerGroupWarning.Visible = true;
                            treeViewSyncableDevices.TreeView.Nodes[0].Checked = true;
                        }

                        headerGroupWhatToSync.Panel.Controls.Remove( mLoadingProgressPanel );
                        treeViewSyncableDevices.TreeView.EnsureVisibleSelectedNode = true;
                        treeViewSyncableDevices.TreeView.ExpandAll();
                        // Unhooking before hooking leaves each handler attached exactly once, even
                        // if this code runs more than once.
                        unhookStartPageEvents();
                        hookStartPageEvents();
                        wizardStartPage.Tag = true;
                        headerGroupSyncType.Enabled = true;
                        EvaluateButtonStates();
                    };

                    mPBXSelectionBackgroundWorker.ProgressChanged += ( progressSender, progressArgs ) =>
                    {
                        // Only reports that carry a ProgressInfo change the bar's maximum, text
                        // and style; bare percentage reports from the tree builder only move the
                        // value.
                        if( progressArgs.UserState != null )
                        {
                            ProgressInfo info = (ProgressInfo)progressArgs.UserState;
                            mLoadingProgressPanel.ProgressBar.Maximum = info.ProgressMaxValue;
                            mLoadingProgressPanel.StatusText = info.StatusMessage;
                            mLoadingProgressPanel.ProgressBar.Style = info.ProgressStyle;
                            mLoadingProgressPanel.ForceResize();
                        }

                        // A Marquee bar ignores Value, so numbers are applied only in other
                        // styles. After the Marquee report in DoWork, numeric reports are ignored
                        // until a later ProgressInfo switches the style back.
                        if( mLoadingProgressPanel.ProgressBar.Style != ProgressBarStyle.Marquee )
                        {
                            mLoadingProgressPanel.ProgressBar.Value = progressArgs.ProgressPercentage;
                        }
                    };

                    mPBXSelectionBackgroundWorker.RunWorkerAsync();

                }
                catch
                {
                    // If setting up or starting the worker throws on the UI thread, the panel is
                    // removed and the worker disposed before the exception goes on to the caller.
                    headerGroupWhatToSync.Panel.Controls.Remove( mLoadingProgressPanel );
                    mPBXSelectionBackgroundWorker.Dispose();
                    throw;
                }
            }
        }

        /// <summary>
        /// Detaches the start page's tree and radio button handlers; it is safe to call when they
        /// are not attached.
        /// </summary>
        private void unhookStartPageEvents()
        {
            treeViewSyncableDevices.TreeView.CheckedNodes.CollectionChanged -= treeViewSyncableDevicesCheckedNodes_CollectionChanged;
            treeViewSyncableDevices.TreeView.AfterNodePaint -= treeViewSyncableDevices_AfterNodePaint;
            rbPBXSettingsSync.CheckChanged -= rbPBXOptions_CheckChanged;
            rbFullSync.CheckChanged -= rbDevices_CheckChanged;
        }

        /// <summary>
        /// Attaches the handlers that keep the start page's buttons in step with the tree checks
        /// and the sync type choice.
        /// </summary>
        private void hookStartPageEvents()
        {
            treeViewSyncableDevices.TreeView.CheckedNodes.CollectionChanged += treeViewSyncableDevicesCheckedNodes_CollectionChanged;
            treeViewSyncableDevices.TreeView.AfterNodePaint += treeViewSyncableDevices_AfterNodePaint;
            rbPBXSettingsSync.CheckChanged += rbPBXOptions_CheckChanged;
            rbFullSync.CheckChanged += rbDevices_CheckChanged;
        }

        /// <summary>
        /// Finish is visible on the start page only for a PBX-settings sync or a first-time sync,
        /// so this is the short path that skips device selection.
        /// </summary>
        private void wizardStartPage_FinishClick( object sender, EventArgs e )
        {

            DialogResult = DialogResult.OK;

            SelectedMediaServers = new MediaServerCollection();
            // Only checked nodes whose TagObject is a MediaServerBase are kept, each cast to
            // IEntity for the collection.
            SelectedMediaServers.AddAll( from TreeNodeAdv n in treeViewSyncableDevices.TreeView.CheckedNodes.OfType<TreeNodeAdv>().ToList().Where( n => n.TagObject != null && n.TagObject is MediaServerBase ) select (IEntity)n.TagObject );

            // This stores a reference to the tree's own checked-node collection, not a snapshot.
            CheckedNodes = treeViewSyncableDevices.TreeView.CheckedNodes;

            AutoCommit = true;

            // A first-time full sync saves the SyncPreview here and turns AutoCommit off; every
            // other start-page finish leaves saving to the caller, with AutoCommit true.
            if( rbFullSync.Checked && IsFirstTimeSync )
            {
                AutoCommit = false;
                SaveSyncPreview();
            }
        }


        private void rbDevices_CheckChanged( object sender, EventArgs e )
        {
            EvaluateButtonStates();
        }

        private void rbPBXOptions_CheckChanged( object aSender, EventArgs aArgs )
        {
            EvaluateButtonStates();
        }

        /// <summary>
        /// Draws a selection summary to the right of each node's label. A ClusterCollection node
        /// counts its direct children, a Cluster node counts all descendants, an untagged node
        /// counts descendants minus parent nodes, and any other tagged node gets no text.
        /// </summary>
        private void treeViewSyncableDevices_AfterNodePaint( object aSender, TreeNodeAdvPaintEventArgs e )
        {
            const int boundsSpacer = 2;

            // The x position is taken from TextBounds.Right, which only fits left-to-right layout,
            // so nothing is drawn in right-to-left mode.
            if( treeViewSyncableDevices.TreeView.RightToLeft == RightToLeft.No )
            {
                TreeNodeAdv n = e.Node;

                Controls.NodeCountInfo countInfo = treeViewSyncableDevices.GetTotalChildrenCounts( e.Node, false );

                var summaryString = new StringBuilder();

                if( e.Node.TagObject != null )
                {
                    if( e.Node.TagObject is ClusterCollection )
                    {
                        summaryString.AppendFormat( Resources.ClustersSelected, countInfo.TotalSelectedChildren, countInfo.TotalChildren );
                    }
                    else if( e.Node.TagObject is Cluster )
                    {
                        summaryString.AppendFormat( Resources.MediaServersSelected, countInfo.TotalSelectedDesendants, countInfo.TotalDesendants );
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    summaryString.AppendFormat( Resources.SelectedDevicesCount, countInfo.TotalSelectedDesendantsMinusParentNodes, countInfo.TotalDesendantsMinusParentNodes );
                }

                using( Brush brush = new SolidBrush( e.ForeColor ) )
                {
                    // The text is centred against the node's row: with Height 20 and
                    // TextBounds.Height 14, y is Bounds.Y + 3.
                    e.Graphics.DrawString( summaryString.ToString(), n.Font, brush, n.TextBounds.Right + boundsSpacer, n.Bounds.Y + ( n.Height - n.TextBounds.Height ) / 2 );
                }
            }
        }

        #endregion
        #region "Event Handlers - WizardSyncPage"


        /// <summary>
        /// Runs on the UI thread because of the timer's SynchronizingObject.
        /// </summary>
        private void mUpdateButtonStateTimer_Elapsed( object sender, ElapsedEventArgs e )
        {
            mUpdateButtonStateTimer.Stop();
            EvaluateButtonStates();
        }

        /// <summary>
        /// Shows, hides, enables and disables the Next, Finish and Help buttons for the current
        /// page. Each property is written only when its value differs from the wanted one.
        /// </summary>
        private void EvaluateButtonStates()
        {

            if( wizardControl.SelectedWizardPage == wizardStartPage )
            {
                // Only checked nodes whose Tag is null count, so a selection needs at least one
                // such node, not just checked container nodes.
                bool atLeastOneDeviceSelected = treeViewSyncableDevices.TreeView.CheckedNodes.OfType<TreeNodeAdv>().Any( node => node != null && node.Tag == null );
                bool enableNextButton = atLeastOneDeviceSelected && ( rbPBXSettingsSync.Checked || rbFullSync.Checked );

                // A PBX-settings sync or a first-time sync ends on the start page, so Finish
                // replaces Next. Otherwise Next leads on to device selection and Finish is
                // disabled.
                if( rbPBXSettingsSync.Checked )
                {
                    if( wizardStartPage.NextVisible ) wizardStartPage.NextVisible = false;
                    if( wizardStartPage.FinishEnabled != enableNextButton ) wizardStartPage.FinishEnabled = enableNextButton;
                    if( !wizardStartPage.FinishVisible ) wizardStartPage.FinishVisible = true;
                }
                else if( IsFirstTimeSync )
                {
                    if( wizardStartPage.NextVisible ) wizardStartPage.NextVisible = false;
                    if( wizardStartPage.FinishEnabled != enableNextButton ) wizardStartPage.FinishEnabled = enableNextButton;
                    if( !wizardStartPage.FinishVisible ) wizardStartPage.FinishVisible = true;
                }
                else
                {
                    if( wizardStartPage.FinishEnabled ) wizardStartPage.FinishEnabled = false;
                    if( wizardStartPage.NextEnabled != enableNextButton ) wizardStartPage.NextEnabled = enableNextButton;
                    if( !wizardStartPage.NextVisible ) wizardStartPage.NextVisible = true;
                }

                IsDeviceSync = rbFullSync.Checked;
            }
            else if( wizardControl.SelectedWizardPage == wizardDeviceSelectionPage )
            {
                // This is true when at least one node is checked; Finish needs
                // at least one.
                bool hasCheckedTreeNodes = treeViewDeviceSelection.TreeView.CheckedNodes.Count > 0;
                // Finish needs a checked node. Help, used here as save-and-close, is enabled only
                // while DSPbxConfig holds changes made since the last AcceptChanges.
                bool dataHasChanges = SyncPreview.DSPbxConfig.HasChanges();
                if( wizardDeviceSelectionPage.FinishEnabled != hasCheckedTreeNodes ) wizardDeviceSelectionPage.FinishEnabled = hasCheckedTreeNodes;
                if( wizardDeviceSelectionPage.HelpEnabled != dataHasChanges ) wizardDeviceSelectionPage.HelpEnabled = SyncPreview.DSPbxConfig.HasChanges();
            }
        }

        #endregion

        /// <summary>
        /// Runs on whichever worker thread calls it. It fetches a new SyncPreview and marks its
        /// dataset unchanged, so that HasChanges reports only edits made after this point. It then
        /// hands the dataset to the device tree and sets IsFirstTimeSync; a dataset with no tables
        /// also counts as first-time, since All over nothing is true.
        /// </summary>
        private void LoadPbxData()
        {
            // Both workers call this, and both check the device-page worker's flag; once
            // wizardControl_Cancel has called CancelAsync on that worker, the fetch is skipped.
            if( !mDeviceSelectionBackgroundWorker.CancellationPending )
            {
                SyncPreview = SyncPreview.Get();
                SyncPreview.DSPbxConfig.AcceptChanges();

                treeViewDeviceSelection.DSPBXConfig = SyncPreview.DSPbxConfig;
                IsFirstTimeSync = SyncPreview.DSPbxConfig.Tables.Cast<DataTable>().All( aDataTable => aDataTable.Rows.Count == 0 );
            }
        }

        /// <summary>
        /// Asks for confirmation; on No the wizard stays open and nothing changes. On Yes it
        /// signals the device worker before closing, so a running load can skip its remaining
        /// steps.
        /// </summary>
        private void wizardControl_Cancel( object sender, EventArgs e )
        {
            if( System.Windows.Forms.MessageBox.Show( this, YourSiteExplorer.Properties.Resources.SyncWizardCancelMessage, YourSiteExplorer.Properties.Resources.ConfirmCancelTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
            {
                DialogResult = DialogResult.Cancel;
                mDeviceSelectionBackgroundWorker.CancelAsync();
                Close();
            }
        }

        /// <summary>
        /// Fills SelectedMediaServers from the start tree's checked media server nodes; the device
        /// page's worker later builds its tree from this collection.
        /// </summary>
        private void wizardStartPage_NextClick( object sender, EventArgs e )
        {
            List<TreeNodeAdv> checkedNodes = treeViewSyncableDevices.TreeView.CheckedNodes.OfType<TreeNodeAdv>().ToList().Where( n => n.TagObject != null && n.TagObject is MediaServerBase ).ToList();

            SelectedMediaServers = new MediaServerCollection();
            SelectedMediaServers.AddAll( from TreeNodeAdv n in checkedNodes where n.TagObject is MediaServerBase select (IEntity)n.TagObject );
        }

        /// <summary>
        /// The Help button works as save-and-close. While a sync job is running, a Retry/Cancel box
        /// is shown: Retry checks again, and Cancel leaves the dialog open without saving.
        /// Otherwise the result becomes Ignore, the preview is saved and the form closes;
        /// SaveSyncPreview may still change the result to Cancel.
        /// </summary>
        private void wizardDeviceSelectionPage_HelpClick( object sender, EventArgs e )
        {
            DialogResult resultOption;
            do
            {
                if( IsSyncInProgress() )
                {
                    resultOption = System.Windows.Forms.MessageBox.Show( Resources.SyncErrorSavingPbxConfig, Resources.ErrorMessageTitle, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error );
                }
                else
                {
                    resultOption = DialogResult.OK;
                    DialogResult = DialogResult.Ignore;

                    SaveSyncPreview();

                    Close();
                }
            } while( resultOption == DialogResult.Retry );
        }

        /// <summary>
        /// Also refreshes mCurrentPBXConfig; without a PbxConfig the answer is false.
        /// </summary>
        private bool IsSyncInProgress()
        {
            mCurrentPBXConfig = App.PbxConfig;
            return mCurrentPBXConfig != null && mCurrentPBXConfig.JobHistory.IsJobInProgress();
        }

        #region "Event Handlers - WizardPageDeviceSelection"

        /// <summary>
        /// Restarts the debounce timer, so the button update waits until the checks stop changing
        /// for 0.5 s.
        /// </summary>
        private void treeViewSyncableDevicesCheckedNodes_CollectionChanged( object sender, CollectionChangeEventArgs e )
        {
            mUpdateButtonStateTimer.Stop();
            mUpdateButtonStateTimer.Start();
        }

        /// <summary>
        /// Unlike the start page, this page has no loaded flag: every PageLoad clears and rebuilds
        /// the tree. Handlers are unhooked first, so the clearing and rebuilding do not write into
        /// DataRows or restart the timer.
        /// </summary>
        private void wizardDeviceSelectionPage_PageLoad( object sender, EventArgs e )
        {
            unhookDeviceSelectionPageEvents();
            treeViewDeviceSelection.TreeView.Nodes.Clear();
            treeViewDeviceSelection.TreeView.Office2007ScrollBars = true;
            treeViewDeviceSelection.TreeView.ThemesEnabled = true;
            treeViewDeviceSelection.TreeView.ShowCheckBoxes = true;
            treeViewDeviceSelection.TreeView.InteractiveCheckBoxes = true;
            treeViewDeviceSelection.TreeView.FullRowSelect = true;
            treeViewDeviceSelection.TreeView.OwnerDrawNodes = true;
            treeViewDeviceSelection.TreeView.HotTracking = true;
            treeViewDeviceSelection.TreeView.ShowLines = true;
            treeViewDeviceSelection.TreeView.AllowKeyboardSearch = true;

            mLoadingProgressPanel = new LoadingStatusPanel();
            mLoadingProgressPanel.StatusLabel.Font = new Font( mLoadingProgressPanel.StatusLabel.Font.FontFamily, 10.0f );
            mLoadingProgressPanel.StatusLabel.ForeColor = Color.Black;

            mLoadingProgressPanel.ProgressBar.Style = ProgressBarStyle.Blocks;
            mLoadingProgressPanel.Dock = DockStyle.Fill;
            mLoadingProgressPanel.BackColor = Color.Transparent;
            wizardDeviceSelectionPage.Controls.Add( mLoadingProgressPanel );

            mLoadingProgressPanel.BringToFront();

            // A new worker on each load; storing it in the field lets Cancel and LoadPbxData see
            // the current instance.
            mDeviceSelectionBackgroundWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            mDeviceSelectionBackgroundWorker.DoWork += (doWorkSender,doWorkArgs) =>
            {
                if( !mDeviceSelectionBackgroundWorker.CancellationPending )
                {
                    mCurrentPBXConfig = App.PbxConfig;
                    mDeviceSelectionBackgroundWorker.ReportProgress( 0, new ProgressInfo( Resources.Loading, 100, ProgressBarStyle.Marquee ) );
                    // The tree is built with no root container and limited to
                    // SelectedMediaServers. LoadPbxData runs after it, so DSPBXConfig holds the
                    // newly fetched dataset before the device subtrees are built.
                    treeViewDeviceSelection.BuildEnterpriseTreeView( null, mDeviceSelectionBackgroundWorker, SelectedMediaServers, true );
                    LoadPbxData();

                    treeViewDeviceSelection.GetAllMediaServerNodesMatching( SelectedMediaServers ).ToList().ForEach( msNode =>
                    {
                        // Each matching media server is checked while the handlers are detached,
                        // so these checks neither write DataRows nor remove servers from
                        // SelectedMediaServers.
                        msNode.Checked = true;
                        treeViewDeviceSelection.BuildMediaServerDevicesSubTree( msNode, mDeviceSelectionBackgroundWorker );
                    } );
                }
            };

            mDeviceSelectionBackgroundWorker.RunWorkerCompleted += ( completedSender, completedArgs ) =>
            {
                // On error the panel is removed and disposed and the message shown; events stay
                // unhooked, so Finish and Help keep their designer state.
                if( completedArgs.Error != null )
                {
                    Logger.Log( Level.Error, "Error loading SyncPreview: {0}", completedArgs.Error );
                    wizardDeviceSelectionPage.Controls.Remove( mLoadingProgressPanel );
                    DisposeLoadingProgressPanel();
                    System.Windows.Forms.MessageBox.Show( this, completedArgs.Error.Message, Resources.Error_Title, MessageBoxButtons.OK, MessageBoxIcon.Error );
                    return;
                }

                // After a cancel, or when there is no PbxConfig, the last-sync label and the root
                // expansion are skipped, but cleanup below still runs.
                if( !completedArgs.Cancelled && mCurrentPBXConfig != null )
                {
                    var jobHistoryItem = mCurrentPBXConfig.JobHistory.Cast< PbxConfig.JobHistoryRow >().LastOrDefault();
                    // Only the last job history row counts, and only if its Duration is positive;
                    // EndTime is shown as abbreviated month, day, year and 12-hour time with
                    // AM/PM.
                    if( jobHistoryItem != null && jobHistoryItem.Duration() > TimeSpan.Zero )
                    {
                        lblLastSync.Visible = true;
                        lblLastSync.Text = string.Format( Resources.SyncLastSyncOccurred, string.Format( "{0:MMM d yyyy hh:mm:ss tt}", jobHistoryItem.EndTime ) );
                    }
                    else
                    {
                        lblLastSync.Visible = false;
                    }

                    TreeNodeAdv rootNode = treeViewDeviceSelection.TreeView.Nodes[ 0 ];
                    rootNode.Expand();
                }

                // Cleanup runs on both the normal and the cancelled path; handlers are attached
                // only now, after the tree is complete.
                wizardDeviceSelectionPage.Controls.Remove( mLoadingProgressPanel );
                DisposeLoadingProgressPanel();
                unhookDeviceSelectionPageEvents();
                hookDeviceSelectionPageEvents();
                EvaluateButtonStates();
                // Marking the dataset unchanged after the build sets the baseline, so from here on
                // HasChanges, and with it the Help button, reflects only the user's check changes.
                SyncPreview.DSPbxConfig.AcceptChanges();
            };

            mDeviceSelectionBackgroundWorker.ProgressChanged += ( progressSender, progressArgs ) =>
            {
                if( progressArgs.UserState != null )
                {
                    ProgressInfo info = (ProgressInfo)progressArgs.UserState;
                    mLoadingProgressPanel.ProgressBar.Maximum = info.ProgressMaxValue;
                    mLoadingProgressPanel.StatusText = info.StatusMessage;
                    mLoadingProgressPanel.ProgressBar.Style = info.ProgressStyle;
                    mLoadingProgressPanel.ForceResize();
                }

                if( mLoadingProgressPanel.ProgressBar.Style != ProgressBarStyle.Marquee )
                {
                    mLoadingProgressPanel.ProgressBar.Value = progressArgs.ProgressPercentage;
                }
            };

            mDeviceSelectionBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Draws counts after each node's label in dark red, or white when the node is selected.
        /// summaryString holds the device counts (descendants minus parent nodes). A Cluster node
        /// shows its media server count plus that summary joined by " | ". A media server node
        /// shows the summary, or NoData when it has no children. An untagged node whose text equals
        /// Resources.Paths shows direct-child counts.
        /// </summary>
        private void treeViewDeviceSelection_AfterNodePaint( object aSender, TreeNodeAdvPaintEventArgs aArgs )
        {
            Color color;
            const int boundsSpacer = 2;
            if( treeViewDeviceSelection.TreeView.RightToLeft == RightToLeft.No )
            {
                TreeNodeAdv n = aArgs.Node;

                Controls.NodeCountInfo countInfo = treeViewDeviceSelection.GetTotalChildrenCounts( aArgs.Node, true );
                string summaryString = string.Format( Resources.SelectedDevicesCount, countInfo.TotalSelectedDesendantsMinusParentNodes, countInfo.TotalDesendantsMinusParentNodes );

                var countString = new StringBuilder();

                if( aArgs.Node.TagObject != null )
                {
                    if( aArgs.Node.TagObject is ClusterCollection )
                    {
                        countString.AppendFormat( Resources.ClustersSelected, countInfo.TotalSelectedChildren, countInfo.TotalChildren );
                    }
                    else if( aArgs.Node.TagObject is Cluster )
                    {
                        countString.AppendFormat( "{0} | {1}", string.Format( Resources.MediaServersSelected, countInfo.TotalSelectedChildren, countInfo.TotalChildren ), summaryString );
                    }
                    else if( aArgs.Node.TagObject is MediaServerBase )
                    {
                        countString.Append( n.HasChildren ? summaryString : Resources.NoData );
                    }
                    else
                    {
                        return;
                    }
                }
                else if( aArgs.Node.Text.Equals( Resources.Paths ) )
                {
                    countString.AppendFormat( Resources.SelectedDevicesCount, countInfo.TotalSelectedChildren, countInfo.TotalChildren );
                }
                else
                {
                    countString.AppendFormat( summaryString );
                }

                color = aArgs.Selected ? Color.White : Color.DarkRed;
                using( var brush = new SolidBrush( color ) )
                {
                    // The y offset is half the gap between TextBounds.Height and the measured text
                    // height: 20 and 15 give 2 under integer division.
                    aArgs.Graphics.DrawString( countString.ToString(), n.Font, brush, n.TextBounds.Right + boundsSpacer, n.Bounds.Y + ( n.TextBounds.Height - TextRenderer.MeasureText( n.Text, n.Font ).Height ) / 2 );
                }
            }
        }

        /// <summary>
        /// The font is read before the panel is disposed so that the 10 pt font made in PageLoad
        /// can be disposed afterwards as well.
        /// </summary>
        private void DisposeLoadingProgressPanel()
        {
            Font font = mLoadingProgressPanel.StatusLabel.Font;
            mLoadingProgressPanel.Dispose();
            font.Dispose();
        }

        /// <summary>
        /// The guards skip hooking when the tree, its TreeView or its CheckedNodes is null.
        /// </summary>
        private void hookDeviceSelectionPageEvents()
        {
            if( treeViewDeviceSelection != null && treeViewDeviceSelection.TreeView != null )
            {
                treeViewDeviceSelection.TreeView.AfterNodePaint += treeViewDeviceSelection_AfterNodePaint;
            }

            if( treeViewDeviceSelection != null && treeViewDeviceSelection.TreeView != null && treeViewDeviceSelection.TreeView.CheckedNodes != null )
            {
                treeViewDeviceSelection.TreeView.CheckedNodes.CollectionChanged += treeViewDeviceSelectionCheckedNodes_CollectionChanged;
            }
        }

        private void unhookDeviceSelectionPageEvents()
        {
            if( treeViewDeviceSelection != null && treeViewDeviceSelection.TreeView != null )
            {
                treeViewDeviceSelection.TreeView.AfterNodePaint -= treeViewDeviceSelection_AfterNodePaint;
            }

            if( treeViewDeviceSelection != null && treeViewDeviceSelection.TreeView != null && treeViewDeviceSelection.TreeView.CheckedNodes != null )
            {
                treeViewDeviceSelection.TreeView.CheckedNodes.CollectionChanged -= treeViewDeviceSelectionCheckedNodes_CollectionChanged;
            }
        }

        /// <summary>
        /// Stores a reference to the device tree's live checked-node collection, takes AutoCommit
        /// from the checkbox and always saves the SyncPreview.
        /// </summary>
        private void wizardDeviceSelectionPage_FinishClick( object sender, EventArgs e )
        {
            DialogResult = DialogResult.OK;

            CheckedNodes = treeViewDeviceSelection.TreeView.CheckedNodes;
            AutoCommit = chkboxAutoCommit.Checked;

            SaveSyncPreview();
        }

        /// <summary>
        /// Keeps the dataset and SelectedMediaServers in step with the device tree. A data node
        /// (null Tag, DataRow TagObject) writes its check state into ExcludeFromZENVAFEN, and a
        /// queue row passes the value on to its agent groups and agents. An unchecked media server
        /// node is dropped from SelectedMediaServers. Either way the button timer restarts.
        /// </summary>
        private void treeViewDeviceSelectionCheckedNodes_CollectionChanged( object sender, CollectionChangeEventArgs e )
        {

            if( e.Element is TreeNodeAdv && ( (TreeNodeAdv)e.Element ).Tag == null && ( (TreeNodeAdv)e.Element ).TagObject != null && ( (TreeNodeAdv)e.Element ).TagObject is DataRow )
            {
                TreeNodeAdv changedNode = (TreeNodeAdv)e.Element;
                DataRow row = (DataRow)changedNode.TagObject;

                // Indeterminate nodes are skipped; only a definite checked or unchecked state sets
                // ExcludeFromZENVAFEN, so a partly checked parent keeps its stored value.
                if( changedNode.CheckState != CheckState.Indeterminate )
                {
                    // The flag is the inverse of the check: Unchecked stores true and Checked
                    // stores false.
                    row.SetField( "ExcludeFromZENVAFEN", changedNode.CheckState == CheckState.Unchecked );

                    if( row is PbxConfig.QueueRow )
                    {
                        PbxConfig.QueueRow changedQueueRow = (PbxConfig.QueueRow)row;
                        // The sender is the tree's checked-node collection, which
                        // GetAgentGroupsAssignedToMultipleQueues scans for other checked queues.
                        IEnumerable<PbxConfig.AgentGroupRow> agentGroupsAssignedToMultipleQueues = GetAgentGroupsAssignedToMultipleQueues( sender );
                        UpdateCallFlowExclusion( agentGroupsAssignedToMultipleQueues, changedQueueRow );
                    }

                }
            }
            else if( e.Element is TreeNodeAdv && ( (TreeNodeAdv)e.Element ).TagObject != null && ( (TreeNodeAdv)e.Element ).TagObject is MediaServerBase )
            {
                TreeNodeAdv changedNode = (TreeNodeAdv)e.Element;

                if( changedNode.CheckState == CheckState.Unchecked )
                {
                    IEntity entity = (IEntity)changedNode.TagObject;

                    if( SelectedMediaServers.Contains( entity ) )
                    {
                        SelectedMediaServers.Remove( entity );
                    }
                }
            }
            mUpdateButtonStateTimer.Stop();
            mUpdateButtonStateTimer.Start();
        }

        /// <summary>
        /// Spreads a queue's ExcludeFromZENVAFEN value to its agent groups, then to those groups'
        /// agents. A group changes only if it is not shared by several checked queues and every
        /// queue it belongs to already has the new value. An agent changes only if all of its
        /// groups have it. Example: unchecking Q1 gives it true; group G, used only by Q1, becomes
        /// true; agent A, only in G, becomes true; agent B, also in a group H still at false, keeps
        /// false.
        /// </summary>
        private static void UpdateCallFlowExclusion( IEnumerable<PbxConfig.AgentGroupRow> agentGroupsAssignedToMultipleQueues, PbxConfig.QueueRow aQueueRow )
        {
            bool isExcludeFromZenvafen = aQueueRow.ExcludeFromZENVAFEN;

            var agentGroupRows = from aMemberRow in aQueueRow.GetQueueMemberRows() select aMemberRow.AgentGroupRow into aAgentGroupRow
                where aAgentGroupRow.ExcludeFromZENVAFEN != isExcludeFromZenvafen select aAgentGroupRow;

            // Except compares the rows by reference, since DataRow does not override Equals.
            IEnumerable<PbxConfig.AgentGroupRow> uniqueAgentGroupRows = agentGroupRows.Except( agentGroupsAssignedToMultipleQueues );

            var possibleAgentGroupForCallFlowExclusionSet = uniqueAgentGroupRows.Select( lAgentGroup => new
                                                                    {
                                                                        lAgentGroup, 
                                                                        lQueueRows = from queueMemberRow in lAgentGroup.GetQueueMemberRows()
                                                                                     select queueMemberRow.QueueRow
                                                                    } ).Where( a => a.lQueueRows.All( lQueueRow => lQueueRow.ExcludeFromZENVAFEN == isExcludeFromZenvafen ) )
                                                                    .Select( a => a.lAgentGroup ).ToList();

            // Agent groups are updated before agents are picked, because the agent test reads each
            // group's ExcludeFromZENVAFEN and must see the values just set.
            possibleAgentGroupForCallFlowExclusionSet.ForEach( aAgentGroupRow => aAgentGroupRow.ExcludeFromZENVAFEN = isExcludeFromZenvafen );

            // Agents are chosen only from the groups changed just above, and only those whose flag
            // still differs.
            IEnumerable<PbxConfig.AgentRow> agentRows = from aAgentGroup in possibleAgentGroupForCallFlowExclusionSet
                from aMemberRow in aAgentGroup.GetAgentGroupMemberRows()
                select aMemberRow.AgentRow into aAgentRow
                where aAgentRow.ExcludeFromZENVAFEN != isExcludeFromZenvafen select aAgentRow;

            IEnumerable<PbxConfig.AgentRow> uniqueAgentRows = from lAgent in agentRows
                let lAgentGroupRows = from aMemberRow in lAgent.GetAgentGroupMemberRows() select aMemberRow.AgentGroupRow
                where ( lAgentGroupRows.All( aAgentGroupRow => aAgentGroupRow.ExcludeFromZENVAFEN == isExcludeFromZenvafen ) ) select lAgent;

            uniqueAgentRows.ForEach( aAgentRow => aAgentRow.ExcludeFromZENVAFEN = isExcludeFromZenvafen );
        }

        /// <summary>
        /// Collects the agent groups of every fully checked queue row in the collection and returns
        /// the ones found more than once, each only once. If sender is not a CheckedNodesColection
        /// the list is empty. Example: G in checked Q1 and Q2 is returned; if Q1 was just
        /// unchecked, G appears once and is not returned, but UpdateCallFlowExclusion still leaves
        /// it alone because Q2 keeps false.
        /// </summary>
        private static IEnumerable<PbxConfig.AgentGroupRow> GetAgentGroupsAssignedToMultipleQueues( object sender )
        {
            CheckedNodesColection checkedNodes = sender as CheckedNodesColection;
            var agentGroupRows = new List<PbxConfig.AgentGroupRow>();
            if( checkedNodes != null )
            {
                foreach( object element in (ArrayList)checkedNodes )
                {
                    TreeNodeAdv treeNodeAdv = element as TreeNodeAdv;
                    if( treeNodeAdv != null && treeNodeAdv.Tag == null && treeNodeAdv.TagObject != null && treeNodeAdv.TagObject is DataRow && treeNodeAdv.CheckState == CheckState.Checked )
                    {
                        DataRow row = (DataRow)treeNodeAdv.TagObject;

                        var queueRow = row as PbxConfig.QueueRow;
                        if( queueRow != null )
                        {
                            agentGroupRows.AddRange( from memberRow in queueRow.GetQueueMemberRows() select memberRow.AgentGroupRow );
                        }
                    }
                }
            }
            List<PbxConfig.AgentGroupRow> groupedAgentGroupRowsWithMultipleQueueAssignments = agentGroupRows.GroupBy( row => row ).Where( g => g.Count() > 1 )
                .SelectMany( g => g ).Distinct( row => row ).ToList();
            return groupedAgentGroupRowsWithMultipleQueueAssignments;
        }

        /// <summary>
        /// Only a CommunicationObjectFaultedException is handled: it is logged, reported in a
        /// message box and turns the dialog result into Cancel. Any other exception goes on to the
        /// caller.
        /// </summary>
        private void SaveSyncPreview()
        {
            try
            {
                SyncPreview.Save();
            }
            catch( Exception exp )
            {
                if( exp is CommunicationObjectFaultedException )
                {
                    Logger.Log( Level.Error, "Error saving SyncPreview: {0}", exp );
                    System.Windows.Forms.MessageBox.Show( this, Resources.ErrorSavingSyncPreviewText, Resources.Error_Title, MessageBoxButtons.OK, MessageBoxIcon.Error );
                    this.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    throw exp;
                }
            }
        }

        #endregion

    }
}
