/*
 * Hosts a Windows Forms window that shows Elasticsearch index records in a grid, with paging,
 * search, find and replace, column selection, date selection and a header strip showing cluster
 * status. It declares many events that expose its toolbar, menu and dialog actions to subscribing
 * code. The constructor builds one index controller per record kind, all over the same client. It
 * then creates the controls and per-kind sets of edited cells, wires events, sets up the search
 * timer and requests a first header refresh. RefreshHeadToolstrip queries cluster health and index
 * statistics on the calling thread and writes the results to the header labels on the UI thread.
 */
namespace Mi.GridComponent
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Threading.Tasks;
    using System.Timers;
    using System.Windows.Forms;
    using Mi.Settings;
    using jaltaRen.BAL.Settings;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.ContactCenterManagement;
    using jaltaRen.MCC.Server.Common.Elasticsearch;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
    using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
    using jaltaRen.Storage.Common;

    public partial class FrmGridContainer : Form
    {
        #region Event Declaration

        public event CommonHandlerWithEventArgs DeleteDataClicked;
        public event SearchHandler OnSearch;
        public event SearchHandler OnDateEntered;

        /// <summary>
        /// Forwards timer elapsed arguments to OnDateEntered subscribers, with this form as sender.
        /// The null-conditional call makes this a no-op when no handler is attached. Handlers run
        /// on whichever thread calls this method, so they must not assume they are on the UI
        /// thread.
        /// </summary>
        private void RaiseOnDateEntered(ElapsedEventArgs args)
        {
            this.OnDateEntered?.Invoke(this, args);
        }

        public event CommonHandlerWithEventArgs OnRefreshButtonClicked;
        public event CommonHandlerWithEventArgs OnUpdateRefreshRateButtonPressed;
        public event CommonHandlerWithEventArgs OnSelectPropertiesButtonPressed;
        public event CommonHandlerWithEventArgs OnOptionsPropertiesButtonPressed;
        public event CommonHandlerWithEventArgs OnFindReplaceButtonPressed;
        public event CommonHandlerWithEventArgs OnIndexManagementButtonPressed;
        public event CommonHandlerWithEventArgs OnSnapshotManagementButtonPressed;
        public event CommonHandlerWithEventArgs OnSelectDateButtonPressed;
        public event CommonHandlerWithEventArgs OnShowSettingsDialog;
        public event CommonHandlerWithEventArgs OnShowCleanupWizardDialog;
        public event CommonHandlerWithEventArgs OnShowEmailMsgStorageWizardDialog;
        public event CommonHandlerWithEventArgs OnShowIndexArchiveWizardDialog;
        public event CommonHandlerWithEventArgs OnShowDocumentCleanupDialog;
        public event CommonHandlerWithEventArgs OnPropertiesSelectionOk;
        public event CommonHandlerWithEventArgs OnPropertiesSelectionDialogCancel;
        public event CommonHandlerWithEventArgs OnOptionsSelectionDialogCancel;
        public event CommonHandlerWithEventArgs OnFindReplaceDialogCancel;
        public event CommonHandlerWithEventArgs OnOptionsSelectionDialogOk;
        public event CommonHandlerWithEventArgs OnBtnFirstClicked;
        public event CommonHandlerWithEventArgs OnBtnLastClicked;
        public event CommonHandlerWithEventArgs OnBtnNextClicked;
        public event CommonHandlerWithEventArgs OnBtnPreviousClicked;
        public event CommonHandlerWithEventArgs OnDatePanelBtnClicked;
        public event CommonHandlerWithEventArgs OnSearchTextBoxClicked;
        public event CommonHandlerWithEventArgs OnSearchTextBoxLostFocus;
        public event CommonHandlerWithEventArgs OnFindDialogActivated;
        public event CommonHandlerWithEventArgs OnFindDialogDeactivate;
        public event CommonHandlerWithEventArgs OnGridDataSourceChanged;
        public event CommonHandlerWithEventArgs OnReplaceAllBtnClicked;
        public event CommonHandlerWithEventArgs OnReplaceBtnClicked;
        public event CommonHandlerWithEventArgs OnFindBtnClicked;
        public event CommonHandlerWithEventArgs OnFindReplaceReverseTextButtonClicked;
        public event CommonHandlerWithEventArgs OnSelectPropertiesGotFocus;
        public event CommonHandlerWithEventArgs OnPropertyMoveUpClicked;
        public event CommonHandlerWithEventArgs OnPropertyMoveDownClicked;
        public event CommonHandlerWithEventArgs OnSearchButtonClicked;
        public event CommonHandlerWithEventArgs OnRerouteButtonClicked;
        public event CommonHandlerWithEventArgs OnSelectedCellsCheckBoxClicked;
        public event CommonHandlerWithEventArgs OnArchiveClick;
        public event CommonHandlerWithEventArgs OnUpdateMsgButtonClicked;
        public event CommonHandlerWithEventArgs OnUpdateBodyButtonClicked;
        public event CommonHandlerWithEventArgs OnUpdateTemplateButtonClicked;
        public event CommonHandlerWithEventArgs OnCustomPropsButtonClicked;
        public event CommonHandlerWithEventArgs OnUpdateAttachmentButtonClicked;
        public event CommonHandlerWithEventArgs OnUpdateVariablesButtonClicked;
        public event CommonHandlerWithEventArgs OnNotesButtonClicked;
        public event CommonHandlerWithEventArgs OnUserNotesButtonClicked;
        public event CommonHandlerWithEventArgs OnQueuesButtonClicked;
        public event CommonHandlerWithEventArgs OnAgentsButtonClicked;
        public event CommonHandlerWithEventArgs OnMediaTypesButtonClicked;
        public event CommonHandlerWithEventArgs OnContactsButtonClicked;
        public event CommonHandlerWithEventArgs OnDirectoryButtonClicked;

        /// <summary>
        /// These events share one delegate type even though only the first comes from the
        /// page-number box. Subscribers tell the sources apart by which event fired, not by the
        /// handler signature.
        /// </summary>
        public event PageNumberTextBoxTextChangeHandler OnPageNumberChange;
        public event PageNumberTextBoxTextChangeHandler OnSearchTextBoxKeyPressed;
        public event PageNumberTextBoxTextChangeHandler OnFindTextBoxKeyUp;
        public event PageNumberTextBoxTextChangeHandler OnReplaceTextBoxKeyUp;

        public event PageNumberTextBoxKeyPressedHandler OnPageNumberKeypressed;
        public event PageNumberTextBoxKeyPressedHandler OnOptionsPageSizeTextBoxKeyPressed;

        public event PropertiesCheckListBoxHandler OnCheckListBoxItemChecked;

        public event DateSelectionHandler OnDateSelected;

        #endregion

        #region Constants

        /// <summary>
        /// Alias names for the message, case and voice search indexes, each paired with a matching
        /// "_all" variant.
        /// </summary>
        private const string MessageSearchAlias = "message_search";
        private const string MessageSearchAllAlias = "message_search_all";
        private const string CaseSearchAlias = "case_search";
        private const string CaseSearchAllAlias = "case_search_all";
        private const string VoiceSearchAlias = "elderix_voice_search";
        private const string VoiceSearchAllAlias = "elderix_voice_search_all";

        #endregion Constants

        /// <summary>
        /// Callers can read these controllers but only this class can set them; the constructor
        /// assigns them, each built over the same client instance.
        /// </summary>
        public IMessageIndexController MessageIndexController { get; private set; }
        public IVoiceIndexController VoiceIndexController { get; private set; }
        public ICaseIndexController CaseIndexController { get; private set; }
        public IContactIndexController ContactIndexController { get; private set; }
        public IReplyTemplateIndexController ReplyTemplateIndexController { get; private set; }
        public IPopularityIndexController PopularityIndexController { get; private set; }
        public GridType GridType { get; private set; }

        /// <summary>
        /// Created together with the form and held for the form's lifetime, so each use reuses the
        /// same progress window.
        /// </summary>
        private readonly ProgressBarWindow mGenericProgressBarWindow = new ProgressBarWindow();

        /// <summary>
        /// One set per record kind collects edited cells on the current page. Equality comes from
        /// the comparer passed in the constructor. When a change the comparer treats as equal to a
        /// stored one is added, HashSet.Add returns false and keeps the first entry.
        /// </summary>
        private readonly HashSet<MessageCellChangeValue> mAllChangedMessageCellsOnCurrentPage;
        private readonly HashSet<VoiceCellChangeValue> mAllChangedVoiceCellsOnCurrentPage;
        private readonly HashSet<ContactCellChangeValue> mAllChangedContactCellsOnCurrentPage;
        private readonly HashSet<CaseCellChangeValue> mAllChangedCaseCellsOnCurrentPage;
        private readonly HashSet<ReplyTemplateCellChangeValue> mAllChangedReplyTemplateCellsOnCurrentPage;
        private readonly HashSet<PopularityCellChangeValue> mAllChangedPopularityCellsOnCurrentPage;
        /// <summary>
        /// Supplied by the caller and only stored here; the six controllers and the header refresh
        /// all talk to the cluster through this one client.
        /// </summary>
        private readonly IDralelioElasticClient mClient;
        private readonly List<string> mProtectedColumns = new List<string>();
        private object mCellOriginalValue;
        private CheckBox mGetArchivedRecordsCheckBox;
        private Label mGetDraftsLabel;
        private int mFilesSaved;
        private Mi.Settings.Global mGlobal = new Mi.Settings.Global();
        private TextBox mMaximumRecordsTextBox;
        private Label mGetArchivedRecordsLabel;
        private bool mPageWasSaved;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread. Any control updates made
        /// from its handler must therefore be marshalled to the UI thread, as RefreshHeadToolstrip
        /// does with Invoke.
        /// </summary>
        private System.Timers.Timer mTimer;
        private CheckBox mGetDraftsCheckBox;
        private CheckBox mGetOnlyDraftsCheckBox;
        private Label mGetOnlyDraftsLabel;
        private MassTransit.IServiceBus mServiceBus;
        private bool mServiceBusInitialized;
        public bool FormIsSaving = false;

        #region Controls

        private IContainer components;
        private ToolStrip tsPaging;
        private ToolStripLabel numOfFiles;
        private ToolStripButton btnFirst;
        private ToolStripButton btnPrev;
        private ToolStripLabel pageNumberLabel;
        private ToolStripTextBox pageNumber;
        private ToolStripLabel totalPagesLabel;
        private ToolStripButton btnLast;
        private ToolStripButton btnRefresh;
        public ToolStripProgressBar SavePBar;
        private ToolStripStatusLabel SavedAnimationLabel;
        private ToolStripLabel SearchDescriptionLabel;
        private ToolStrip searchToolStrip;
        private ToolStripLabel searchStripNameLabel;
        private ToolStripButton searchBtn;
        private PowerGridControl grid;
        private CheckedListBox PropertiesCheckList;
        private Form PropertiesDialog;
        private Label PropertiesLabel1;
        private Button OKPropertiesButton;
        private Button CANCELPropertiesButton;
        private Button PropertyMoveUp;
        private Button PropertyMoveDown;
        private Form OptionsDialog;
        private Label OptionsPageSizeLabel;
        private TextBox OptionsPageSizeTextBox;
        private Button OptionsOKButton;
        private Button OptionsCANCELButton;
        private Form FindDialog;
        private Label SelectColumnLabel;
        private ComboBox SelectColumnComboBox;
        private Label Find;
        private TextBox FindTextBox;
        private Label Replace;
        private TextBox ReplaceTextBox;
        private Button ReplaceAllBtn;
        private Button ReplaceBtn;
        private Button FindBtn;
        private Button FindReplaceReverseTextButton;
        private CheckBox SelectedCellCheckBox;
        private Label SelectedCellCheckboxLabel;
        private CheckBox UseRegexCheckBox;
        private Label UseRegexCheckBoxLabel;
        private Label InitialInstructions;
        private ToolStripButton btnNext;
        private ToolStripComboBox cmbIndexType;
        private ToolStripMenuItem customizeToolStripMenuItem;
        private ToolStripMenuItem searchParametersToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem advancedToolStripMenuItem;
        public ToolStripMenuItem columnsToolStripMenuItem;
        public ToolStripMenuItem findAndReplaceToolStripMenuItem;
        public ToolStripMenuItem deleteToolStripMenuItem;
        public ToolStripSpringTextBox searchTextBox;
        public ToolStripMenuItem rerouteToolStripMenuItem;
        public ToolStripSeparator toolStripSeparatorMultimedia;
        public ToolStripMenuItem archiveToolStripMenuItem;
        public ToolStripMenuItem updateMsgFileToolStripMenuItem;
        public ToolStripMenuItem editBodyToolStripMenuItem;
        public ToolStripMenuItem editTemplateToolStripMenuItem;
        public ToolStripButton btnUpdate;
        public ToolStripButton BtnVariables;
        public ToolStripButton BtnAttachments;
        public ToolStripButton BtnCustom;
        public ToolStripButton BtnNotes;
        public ToolStripButton BtnUserNotes;
        public ToolStripButton BtnContacts;
        public ToolStripButton BtnDirectory;
        public ToolStripButton BtnQueues;
        public ToolStripButton BtnAgents;
        public ToolStripButton BtnMediaTypes;
        private MenuStrip msMenu;
        private ToolStripMenuItem indexManagementToolStripMenuItem;
        private ToolStripMenuItem getAllRecordsInIndexToolStripMenuItem;
        private ToolStripMenuItem cleanupWizardToolStripMenuItem;
        private ToolStripMenuItem emailMsgStorageWizardToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel totalNumOfRecords;
        private TableLayoutPanel datePanelTableLayout;
        private MonthCalendar panelDateCalender;
        private Button panelDateTodayBtn;
        private Button panelDateYesterdayBtn;
        private Button panelDateThisWeekBtn;
        private Button panelDateLastWeekBtn;
        private Button panelDateThisMonthBtn;
        private Button panelDateLastMonthBtn;
        private Button panelDateThisYearBtn;
        private Button panelDateLastYearBtn;
        private ToolStripMenuItem commonQueriesToolStripMenuItem;
        private ToolStripMenuItem anyMediaToolStripMenuItem;
        private ToolStripMenuItem anyFailedRoute;
        private ToolStripMenuItem emailToolStripMenuItem;
        private ToolStripMenuItem emailFailedRoute;
        private ToolStripMenuItem chatToolStripMenuItem;
        private ToolStripMenuItem chatFailedRoute;
        private ToolStripMenuItem anySystemInbox;
        private ToolStripMenuItem emailSystemInbox;
        private ToolStripMenuItem chatSystemInbox;
        private ToolStripMenuItem anyInvalidDestination;
        private ToolStripMenuItem anyWorkflowException;
        private ToolStripMenuItem anyHardAudit;
        private ToolStripMenuItem anyMaxReRingAttempts;
        private ToolStripMenuItem emailInvalidDestination;
        private ToolStripMenuItem emailWorkflowException;
        private ToolStripMenuItem emailHardAudit;
        private ToolStripMenuItem emailNoMatchingQueueEmail;
        private ToolStripMenuItem emailMaxReRingAttempts;
        private ToolStripMenuItem emailBounceDetected;
        private ToolStripMenuItem emailFailedSend;
        private ToolStripMenuItem chatInvalidDestination;
        private ToolStripMenuItem chatWorkflowException;
        private ToolStripMenuItem chatHardAudit;
        private ToolStripMenuItem chatMaxReRingAttempts;
        private ToolStripMenuItem anyAllFailedRoute;
        private ToolStripMenuItem emailAllFailedRoute;
        private ToolStripMenuItem chatAllFailedRoute;
        private ToolStripMenuItem sMSToolStripMenuItem;
        private ToolStripMenuItem smsFailedRoute;
        private ToolStripMenuItem smsAllFailedRoute;
        private ToolStripMenuItem smsInvalidDestination;
        private ToolStripMenuItem smsWorkflowException;
        private ToolStripMenuItem smsHardAudit;
        private ToolStripMenuItem smsMaxReRingAttempts;
        private ToolStripMenuItem smsSystemInbox;
        private ToolStripMenuItem openMediaToolStripMenuItem;
        private ToolStripMenuItem openmediaFailedRoute;
        private ToolStripMenuItem openmediaAllFailedRoute;
        private ToolStripMenuItem openmediaInvalidDestination;
        private ToolStripMenuItem openmediaWorkflowException;
        private ToolStripMenuItem openmediaHardAudit;
        private ToolStripMenuItem openmediaMaxReRingAttempts;
        private ToolStripMenuItem openmediaSystemInbox;
        private ToolStripMenuItem selectDateOrIndexToolStripMenuItem;
        private ToolStrip headToolStrip;
        private ToolStripLabel lblElasticsearch;
        private ToolStripLabel lblCluster;
        private ToolStripSeparator bar1;
        private ToolStripLabel toolStripLabel5;
        private ToolStripComboBox cmbIndexes;
        private ToolStripSplitButton btnRefreshHealth;
        private ToolStripLabel lblLastUpdate;
        private ToolStripLabel lblHealth;
        private ToolStripMenuItem refreshManual;
        private ToolStripMenuItem refresh1;
        private ToolStripMenuItem refresh5;
        private ToolStripMenuItem refresh10;
        private ToolStripMenuItem refresh30;
        private ToolStripMenuItem refresh60;
        private ToolStripMenuItem snapshotManagementToolStripMenuItem;
        private ToolStripMenuItem indexArchiveWizardToolStripMenuItem;
        private ToolStripLabel lblTLS;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton btnSettings2;

        #endregion Controls

        /// <summary>
        /// The order matters: controllers first, then controls, then the change sets, and only then
        /// event wiring and the timer. Anything those later steps touch already exists when they
        /// run.
        /// </summary>
        public FrmGridContainer(IDralelioElasticClient client)
        {
            mClient = client;

            // All six controllers wrap the single client passed in, so they share its connection
            // and settings; none gets its own client.
            MessageIndexController = new MessageIndexController(client);
            VoiceIndexController = new VoiceIndexController(client);
            CaseIndexController = new CaseIndexController(client);
            ContactIndexController = new ContactIndexController(client);
            ReplyTemplateIndexController = new ReplyTemplateIndexController(client);
            PopularityIndexController = new PopularityIndexController(client);

            Logger.Log(this, Level.Debug, "Initializing Grid...");

            SetupPowerGrid();

            InitializeComponent();
            // Moves the instruction label to the top of the z-order so it shows over the other
            // controls until something else is brought forward.
            InitialInstructions.BringToFront();
            AddToComponentOutsideDesigner();
            // Set after the designer code has run, so the form opens maximized whatever window
            // state InitializeComponent assigned.
            WindowState = FormWindowState.Maximized;
            // The sets are created after InitializeComponent but before RegisterEvents. Any
            // handler wired there therefore finds them already allocated.
            mAllChangedMessageCellsOnCurrentPage =
                new HashSet<MessageCellChangeValue>(new MessageCellChangeEqualityComparer());
            mAllChangedVoiceCellsOnCurrentPage =
                new HashSet<VoiceCellChangeValue>(new VoiceCellChangeEqualityComparer());
            mAllChangedContactCellsOnCurrentPage =
                new HashSet<ContactCellChangeValue>(new ContactCellChangeEqualityComparer());
            mAllChangedCaseCellsOnCurrentPage =
                new HashSet<CaseCellChangeValue>(new CaseCellChangeEqualityComparer());
            mAllChangedReplyTemplateCellsOnCurrentPage =
                new HashSet<ReplyTemplateCellChangeValue>(new ReplyTemplateCellChangeEqualityComparer());
            mAllChangedPopularityCellsOnCurrentPage =
                new HashSet<PopularityCellChangeValue>(new PopularityCellChangeEqualityComparer());

            RegisterEvents();
            EnableTimerOnTextBoxSearch();
            // The TLS label is shown or hidden from the shared Common.ElasticTLS setting as it
            // stands when the form is built.
            lblTLS.Visible = Common.ElasticTLS;
            // Called with reloadIndices left true. If the form is not visible yet at this point,
            // the method returns at its first check and makes no cluster request.
            RefreshHeadToolstrip();
            // When SettingsArchiveWrapper.Installed is false, the service bus setup is started on
            // a thread-pool task. The constructor returns without waiting, so code that depends on
            // that setup cannot assume it has finished.
            if (!SettingsArchiveWrapper.Installed)
            {
                // Initialize Mass Transit in the background, without waiting.
                Task.Run(InitializeMassTransit);
            }
        }

        /// <summary>
        /// Refresh Head ToolStrip data
        /// </summary>
        /// <param name="reloadIndices">If set to <c>true</c>, indexes will be loaded again</param>
        public void RefreshHeadToolstrip(bool reloadIndices = true)
        {
            // Every step, including the cluster requests, sits inside one try. Any exception is
            // logged at error level and not rethrown, and labels not yet updated keep their
            // previous text.
            try
            {
                // A hidden form skips the whole refresh, including the index reload, so no cluster
                // requests are made while it is not shown.
                if (!Visible)
                {
                    return;
                }
                
                // Health and index statistics are fetched synchronously on the calling thread.
                // Called from the UI thread, this blocks the window for the network round trips.
                var response = mClient.Cluster.Health();
                var status = response.Status;
                
                var indexStats = mClient.Cat.Indices();
                var openIndices = 0;
                var closedIndices = 0;
                // Counts indices by status string: "open" and "close" each add to their own tally,
                // and any other status adds to neither. All records still count toward the total
                // shown later. For example, statuses open, open, close give 3 indices, 2 open and
                // 1 closed.
                foreach (var f in indexStats.Records)
                {
                    openIndices += f.Status == "open" ? 1 : 0;
                    closedIndices += f.Status == "close" ? 1 : 0;
                }

                // Labels are filled only when root node info and a cluster name are both present;
                // otherwise the else branch marks the header as not connected. RootNodeInfo is
                // called again inside the delegate to read the version and node name.
                if (mClient.RootNodeInfo() != null && response.ClusterName != null)
                {
                    // Invoke runs the label updates on the UI thread and blocks until they finish.
                    // That lets this method be called from a background thread, such as a timer
                    // callback, without touching controls directly.
                    Invoke(new MethodInvoker(() =>
                    {
                        // The tooltip combines the node's reported version number with the local
                        // endpoint string from ElasticsearchUtil.
                        lblElasticsearch.ToolTipText = $"Connected to Elasticsearch ({mClient.RootNodeInfo().Version.Number}) - {ElasticsearchUtil.GetElasticsearchLocalEndpoint()}";
                        lblCluster.Text = $"{response.ClusterName} ({mClient.RootNodeInfo().Name})";
                        lblCluster.ToolTipText = "Cluster (Node)";
                        // Example: a green cluster with 5 indices, 4 open and 1 closed, reads
                        // "Cluster Health: Green (5 Indices, 4 open, 1 closed)".
                        lblHealth.Text = $"Cluster Health: {status} ({indexStats.Records.Count} Indices, {openIndices} open, {closedIndices} closed)";
                        lblHealth.ToolTipText = "Cluster Health";
                        // Yellow, Red and Green health map to the matching background colors; any
                        // other status falls back to the system window color.
                        lblHealth.BackColor = status == Elasticsearch.Net.Health.Yellow ? Color.Yellow :
                            status == Elasticsearch.Net.Health.Red ? Color.Red :
                            status == Elasticsearch.Net.Health.Green ? Color.Green :
                            SystemColors.Window;
                        // "h:mm:ss tt" gives 12-hour time without a leading zero on the hour, for
                        // example "3:07:45 PM"; the AM/PM designator follows the current culture.
                        lblLastUpdate.Text = $"Last Update: {DateTime.Now.ToString("h:mm:ss tt")}";
                        lblLastUpdate.ToolTipText = "Last Update";
                    }));

                    // PopulateIndices runs after Invoke has returned, so it runs on the caller's
                    // thread, not inside the UI delegate. It reloads indices for the grid type
                    // mapped from the index-type combo's current text. Pass false to refresh only
                    // the labels.
                    if (reloadIndices)
                    {
                        PopulateIndices(Helper.GetSelectedGridType(GetIndexTypeToolStripComboBox().Text));
                    }
                }
                else
                {
                    // When not connected, the health label shows a message on a red background and
                    // the last-update time is still stamped, so the header shows when the check
                    // failed. Each change is a separate InvokeTSLabel call.
                    lblHealth.InvokeTSLabel((l) => l.Text = "Elasticsearch client not connected");
                    lblHealth.InvokeTSLabel((l) => l.BackColor = Color.Red);
                    lblLastUpdate.InvokeTSLabel((l) => l.Text = $"Last Update: {DateTime.Now.ToString("h:mm:ss tt")}");
                    Logger.Log(this, Level.Warn, $"RefreshHeadToolstrip() - Elasticsearch client not connected.");
                }

                // Logged after both branches, so this debug message also appears when the client
                // was reported as not connected.
                Logger.Log(this, Level.Debug, $"Successfully updated head toolstip values.");
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Failed to update head toolstrip values. {0}", ex);
            }
        }
    }
}
