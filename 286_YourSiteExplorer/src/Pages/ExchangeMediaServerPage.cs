#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Csla;
using Csla.Validation;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.CustomControls;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Lookup;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Utils;
using Control = System.Windows.Forms.Control;
using GroupBox = System.Windows.Forms.GroupBox;
using TextBox = System.Windows.Forms.TextBox;

#endregion

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    public class ExchangeMediaServerPage : MediaServerBasePage
    {
        #region Fields

        private readonly ControlScheduler mControlScheduler;
        private IDisposable mTestUrlSubscription;
        private bool mOutboundRoutingEnabled;
        private bool mResponseRoutingEnabled;
        private bool mInboundRoutingEnabled;

        private readonly BackgroundWorker mTestWebUrlWorker;
        private readonly BackgroundWorker mTestInternalUrlWorker;

        private BrowseEntityCollectionDialog mBrowseEntityCollectionDialog;
        private LoadingProgressForm mLoadingProgressForm;

        private readonly BannerTextInfo mBannerTextInfoReplyTemplate = new BannerTextInfo(@"\\ZENVAFENServer\ReplyTemplates", true, null, SystemColors.ControlDark, BannerTextMode.EditMode);
        private const string mConversionLog = "YoursiteExplorer - CloudlinkConversion.log";

        private readonly Token mCloudlinkConversionToken = new Token("CloudlinkConversion");

        public static bool RoutingTabActive;

        #endregion

        #region Constructors and Destructors

        public ExchangeMediaServerPage()
        {
            InitializeComponent();

            entityCollectionSite.ShowClearButton = entityCollectionSite.ShowLaunchButton = true;
            entityCollectionComputerName.ShowClearButton = entityCollectionComputerName.ShowLaunchButton = true;
            entityCollectionMailServer.ShowClearButton = entityCollectionMailServer.ShowLaunchButton = true;
            entityCollectionSMSModem.ShowClearButton = false;
            entityCollectionSMSModem.ShowLaunchButton = true;
            entityCollectionSMSModem.ShowAddButton = false;
            entityCollectionSMSModem.ShowEditButton = false;

#if !ENABLE_ADVANCED_MEDIA_SERVER_GREETINGS
            tabPageAgentGreeting.TabVisible = false;
#endif
            tabPageInboundRouting.TabVisible = true;
            tabPageOutboundRouting.TabVisible = true;
            mTabPageResponseRouting.TabVisible = true;
            mBannerTextInfoReplyTemplate.Visible = true;

            tabControlMain.SelectedIndexChanged += tabControlMain_SelectedIndexChanged;
            mControlScheduler = new ControlScheduler(this);
            mTestWebUrlWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
            mTestWebUrlWorker.DoWork += OnTestUrlWorkerDoWork;
            mTestWebUrlWorker.RunWorkerCompleted += OnTestWebUrlWorkerRunWorkerCompleted;

            mTestInternalUrlWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
            mTestInternalUrlWorker.DoWork += OnTestUrlWorkerDoWork;
            mTestInternalUrlWorker.RunWorkerCompleted += OnTestInternalUrlWorkerRunWorkerCompleted;


            var useSbs = LookUpManager.Enterprise.UseSiteBasedSecurity;
            labelComputerName.Visible = entityCollectionComputerName.Visible = (useSbs && SecurityRoleHelper.IsCurrentUserEnterpriseAdmin(jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.CurrentIdentity)) || !useSbs;
        }

        protected virtual void WorkflowManager_ModelChanged(object sender, WorkflowModelChangedArgs e)
        {
            if (DataSource != null && App.WorkflowManager.ActiveDataSource != null)
            {
                if (App.WorkflowManager.IsActive(DataSource.InboundRoutingWorkflowRefID))
                {
                    PageIsDirty = App.WorkflowManager.ActiveDataSource.IsDirty;
                    if (PageIsDirty)
                    {
                        DataSource.MarkDirty();
                        DataSource.InboundWorkflow.MarkDirty();
                        App.RefreshingTabs(this, EventArgs.Empty);
                    }
                }
                else if (App.WorkflowManager.IsActive(DataSource.OutboundRoutingWorkflowRefID))
                {
                    PageIsDirty = App.WorkflowManager.ActiveDataSource.IsDirty;
                    if (PageIsDirty)
                    {
                        DataSource.MarkDirty();
                        DataSource.OutboundWorkflow.MarkDirty();
                        App.RefreshingTabs(this, EventArgs.Empty);
                    }
                }
                else if (App.WorkflowManager.IsActive(DataSource.ResponseRoutingWorkflowRefID))
                {
                    PageIsDirty = App.WorkflowManager.ActiveDataSource.IsDirty;
                    if (PageIsDirty)
                    {
                        DataSource.MarkDirty();
                        DataSource.ResponseWorkflow.MarkDirty();
                        App.RefreshingTabs(this, EventArgs.Empty);
                    }
                }
            }
        }

        protected virtual void WorkflowManager_ValidationChanged(object sender, WorkflowValidationChangedArgs e)
        {
            if (DataSource != null && e.AppliesTo(DataSource.InboundRoutingWorkflowRefID) && DataSource.InboundWorkflow != null)
            {
                DataSource.InboundRoutingWorkflowHasErrors = DataSource.InboundWorkflow.EnableValidationRule && e.HasErrors;
                DataSource.InboundRoutingWorkflowHasWarnings = DataSource.InboundWorkflow.EnableValidationRule && e.HasWarnings;
                DataSource.Validate();
            }
            else if (DataSource != null && e.AppliesTo(DataSource.OutboundRoutingWorkflowRefID) && DataSource.OutboundWorkflow != null)
            {
                DataSource.OutboundRoutingWorkflowHasErrors = DataSource.OutboundWorkflow.EnableValidationRule && e.HasErrors;
                DataSource.OutboundRoutingWorkflowHasWarnings = DataSource.OutboundWorkflow.EnableValidationRule && e.HasWarnings;
                DataSource.Validate();
            }
            else if (DataSource != null && e.AppliesTo(DataSource.ResponseRoutingWorkflowRefID) && DataSource.ResponseWorkflow != null)
            {
                DataSource.ResponseRoutingWorkflowHasErrors = DataSource.ResponseWorkflow.EnableValidationRule && e.HasErrors;
                DataSource.ResponseRoutingWorkflowHasWarnings = DataSource.ResponseWorkflow.EnableValidationRule && e.HasWarnings;
                DataSource.Validate();
            }
        }
        #endregion

        #region Public Properties

        public MCCMediaServer DataSource
        {
            get { return base.DataSource as MCCMediaServer; }
        }

        public IMailEnabledMediaServer MailEnabledDataSource
        {
            get { return base.DataSource as IMailEnabledMediaServer; }
        }

        public OpenMediaMediaServer OpenMediaDataSource
        {
            get { return base.DataSource as OpenMediaMediaServer; }
        }

        public SmsMediaServer SMSDataSource
        {
            get { return base.DataSource as SmsMediaServer; }
        }

        public ChatMediaServer ChatDataSource
        {
            get { return base.DataSource as ChatMediaServer; }
        }

        public EmailMediaServer EmailDataSource
        {
            get { return base.DataSource as EmailMediaServer; }
        }

        #endregion

        #region Public Methods

        public override void LoadState()
        {
            BindingSuspended = true;
            try
            {
                AddBoundControl(new BindingInfo(txtName, MCCMediaServer.Properties.Name));
                AddBoundControl(new BindingInfo(chkEntOperates, MCCMediaServer.Properties.EnterpriseOperates24hrs));
                AddBoundControl(new BindingInfo(chkCloudlinkEnabled, MediaServerBase.Properties.CloudlinkEnabled));
                AddBoundControl(new BindingInfo(mResetBusyTimeCheckBox, MCCMediaServer.Properties.StartAwayTimerOnCallEnd));
                AddBoundControl(new BindingInfo(checkBoxAllowAgentPreview, MCCMediaServer.Properties.AllowAgentPreview));
                AddBoundControl(new BindingInfo(textBoxReplyTemplateLocation, MCCMediaServer.Properties.ReplyTemplateLocation));
                AddBoundControl(new BindingInfo(mEnabledForAlarmsCheckBox, MCCMediaServer.Properties.EnabledForAlarms));
                AddBoundControl(new BindingInfo(lblNodeID, MCCMediaServer.Properties.NodeID.Name, false, true, lblMediaServerID));
                AddBoundControl(new BindingInfo(chkTraceReporting, MCCMediaServer.Properties.IsTraceReportingEnabled));
                AddBoundControl(new BindingInfo(chkManualSummary, MediaServerBase.Properties.EnableManualSummary));
                AddBoundControl(new BindingInfo(chkMaintenanceSummary, MediaServerBase.Properties.EnableMaintenanceSummary));

                SetLabelForSmsProviderCollection();

                //Put display name in some controls bound to undisplayable values
                UpdateControlsForMediaServer();

                //for new site can set default base don the logged on site
                if (DataSource.IsNew && App.UsingSiteBasedSecurity())
                {
                    var site = LookUpManager.Sites[ClientContext.AssociatedSite];

                    if (site != null)
                    {
                        DataSource.ComputerRefID = site.DefaultServerRefId;
                    }
                }

                ConfigureSiteSecurityControls();
                ConfigureRoutingTabVisibility();

                tabControlMain.Enabled = true;
            }
            finally
            {
                base.LoadState();
                TestWebUrl(textBoxExternalChatServerUrl.Text);
                TestInternalUrl(textBoxInternalChatServerUrl.Text);
                btnMakeHistorical.Enabled = !DataSource.IsHistorical && App.SaveButtonEnabled;
            }
        }

        private void ConfigureSiteSecurityControls()
        {
            if (LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                chkTraceReporting.Visible = false;
            }
        }

        private void OnSmsProviderLaunchSelectionDialogClicked(object sender, EventArgs e)
        {
            using (mBrowseEntityCollectionDialog = new BrowseEntityCollectionDialog(Properties.Resources.SmsProvider
                , new[] { SmsProvider.Properties.Name.FieldName, SmsProvider.Properties.CreatedBy.FieldName }
                , true
                , true
                , new SmsProviderPage())
            {
                EnableDelete = true,
                CustomWarningDeletionMessage = Properties.Resources.WarningSMSProviderDeletionMessage,
                CustomWarningDeletionCaption = Properties.Resources.WarningSMSProviderDeletionCaption

            })
            {
                //Set checked and sort order
                if (SMSDataSource.SmsProviderRefIds.Any())
                {
                    mBrowseEntityCollectionDialog.GroupingFilteredpagedList.CheckEntities(SMSDataSource.SmsProviderRefIds);
                    mBrowseEntityCollectionDialog.GroupingFilteredpagedList.SortByChecked = true;
                }

                mBrowseEntityCollectionDialog.SetDataSource<SmsProviderCollection, SmsProvider>(SmsProvider.New());
                mBrowseEntityCollectionDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                mBrowseEntityCollectionDialog.GroupingFilteredpagedList.AllowMultiSelect = true;

                if (mBrowseEntityCollectionDialog.ShowDialog() == DialogResult.OK)
                {
                    if (mBrowseEntityCollectionDialog.GroupingFilteredpagedList.SelectedItems != null)
                    {
                        List<Guid> smsProviders = mBrowseEntityCollectionDialog.GroupingFilteredpagedList.SelectedItems.Select(p => p.ID).ToList();
                        SMSDataSource.SmsProviderRefIds = smsProviders;
                    }

                    SetLabelForSmsProviderCollection();
                }
            }
        }

        private void OnOpenMediaAPIDocLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var url = $"{(Common.SSL ? "https://" : "http://")}{Common.EnterpriseIPAddress}{"/renvovik/swagger/index.html?url=/renvovik/swagger/v1/swagger.json#/OpenMedia"}";
            System.Diagnostics.Process.Start(url);
        }

        private void ConfigureRoutingTabVisibility()
        {
            mInboundRoutingEnabled = tabPageInboundRouting.TabVisible = true;
            mOutboundRoutingEnabled = tabPageOutboundRouting.TabVisible = 
                Properties.Settings.Default.EnableOutboundRouting;
            mResponseRoutingEnabled = mTabPageResponseRouting.TabVisible =
                    DataSource is OpenMediaMediaServer ||
                    DataSource is ChatMediaServer ||
                    DataSource is SmsMediaServer ||
                    DataSource is EmailMediaServer ||
                    Properties.Settings.Default.EnableResponseRouting;
        }

        protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            base.App_AfterSave(sender, e);
            lblNodeID.Text = DataSource.NodeID.ToString();
        }

        #endregion

        #region Protected Methods

        protected override void hookEvents()
        {
            base.hookEvents();

            App.WorkflowManager.ModelChanged += WorkflowManager_ModelChanged;
            App.WorkflowManager.ValidationChanged += WorkflowManager_ValidationChanged;

            rbQueueStats60Sec.CheckedChanged += rbQueueStats_CheckedChanged;
            rbQueueStatsOnChange.CheckedChanged += rbQueueStats_CheckedChanged;

            mTestUrlSubscription = Observable.FromEventPattern(a => textBoxExternalChatServerUrl.TextChanged += a, a => textBoxExternalChatServerUrl.TextChanged -= a)
                .Throttle(TimeSpan.FromMilliseconds(2000), mControlScheduler)
                .Do(a => TestWebUrl(textBoxExternalChatServerUrl.Text))
                .Subscribe();
        }

        protected override void unhookEvents()
        {
            base.unhookEvents();

            rbQueueStats60Sec.CheckedChanged -= rbQueueStats_CheckedChanged;
            rbQueueStatsOnChange.CheckedChanged -= rbQueueStats_CheckedChanged;
            if (mTestUrlSubscription != null)
            {
                mTestUrlSubscription.Dispose();
            }

            App.WorkflowManager.ModelChanged -= WorkflowManager_ModelChanged;
            App.WorkflowManager.ValidationChanged -= WorkflowManager_ValidationChanged;
        }

        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);

            if (e.ChangeType == ItemChangeType.Saved &&
                App.WorkflowManager.ActiveDataSource != null && App.WorkflowManager.ActiveDataSource.ID == DataSource.ResponseRoutingWorkflowRefID)
            {
                DataSource.ResponseWorkflow = App.WorkflowManager.ActiveDataSource as Callflow;
            }

            if (e.ChangedPropertyName != null && e.ChangedPropertyName.Equals(MediaServerBase.Properties.CloudlinkEnabled.Name))
            {
                EnableCloudlink(DataSource.CloudlinkEnabled);
                AlarmingBusinessRules.Evaluate(DataSource);
            }
        }

        protected override void updateHeader()
        {
            if (DataSource != null)
            {
                string displayType = jaltaRen.Common.ResourceEnumConverter.ConvertToString(DataSource.MediaServerType);

                base.updateHeader(true, DataSource.Name, displayType);
            }
            else
            {
                base.updateHeader();
            }
        }

        protected void rbQueueStats_CheckedChanged(object sender, EventArgs e)
        {
            if (rbQueueStatsOnChange.Checked &&
                DataSource.QueueStatsInterval != 15)
            {
                DataSource.QueueStatsInterval = 15;
            }
            else if (rbQueueStats60Sec.Checked &&
                     DataSource.QueueStatsInterval != 60)
            {
                DataSource.QueueStatsInterval = 60;
            }
        }

        private void TestWebUrl(string url)
        {
            pictureBox1.Image = Properties.Resources.Transparent16x16;
            if (mTestWebUrlWorker.IsBusy)
            {
                mTestWebUrlWorker.CancelAsync();
            }
            else
            {
                mTestWebUrlWorker.RunWorkerAsync(url);
            }
        }
        
        private void TestInternalUrl(string url)
        {
            pictureBox2.Image = Properties.Resources.Transparent16x16;
            if (mTestInternalUrlWorker.IsBusy)
            {
                mTestInternalUrlWorker.CancelAsync();
            }
            else
            {
                mTestInternalUrlWorker.RunWorkerAsync(url);
            }
        }

        private void OnTestUrlWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            string url = e.Argument.ToString();
            if (!string.IsNullOrEmpty(url) && Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                try
                {
                    using (HttpClient client = new HttpClient())
                    using (HttpResponseMessage result = client.GetAsync(url).Result)
                    {
                        e.Result = result;
                    }
                }
                catch (Exception ex)
                {
                    e.Result = ex;
                }
            }

            var worker = sender as BackgroundWorker ?? mTestWebUrlWorker;
            if (worker.CancellationPending)
            {
                e.Result = "restart";
            }
        }

        private void OnTestWebUrlWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            if (args.Result != null && args.Result.ToString().Equals("restart"))
            {
                TestWebUrl(textBoxExternalChatServerUrl.Text);
            }
            else
            {
                UpdatePictureBoxForUrlTest(pictureBox1, args);
            }
        }

        private void OnTestInternalUrlWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            if (args.Result != null && args.Result.ToString().Equals("restart"))
            {
                TestInternalUrl(textBoxInternalChatServerUrl.Text);
            }
            else
            {
                UpdatePictureBoxForUrlTest(pictureBox2, args);
            }
        }

        private void UpdatePictureBoxForUrlTest(PictureBox pictureBox, RunWorkerCompletedEventArgs args)
        {
            if (args.Result == null)
            {
                pictureBox.Image = Properties.Resources.Transparent16x16;
            }
            else if (args.Result is HttpResponseMessage)
            {
                pictureBox.Image = ((HttpResponseMessage) args.Result).IsSuccessStatusCode ? Properties.Resources.Check16x16 : Properties.Resources.Error16x16;
                toolTipURLValid.SetToolTip(pictureBox, ((HttpResponseMessage)args.Result).IsSuccessStatusCode ? Properties.Resources.ToolTipChatURLValid : Properties.Resources.ToolTipChatURLInvalid);
            }
            else
            {
                pictureBox.Image = Properties.Resources.Error16x16;
                toolTipURLValid.SetToolTip(pictureBox, Properties.Resources.ToolTipChatURLInvalid);
            }
        }

        #endregion

        #region Private Methods

        private void entityCollectionSite_LaunchSelectionDialog(object sender, EventArgs e)
        {
            using (var dialog = new BrowseEntityCollectionDialog(Properties.Resources.SelectSiteTitle, new[] { Sites.Properties.Name.Name }))
            {
                // Set checked and sort order
                if (DataSource.GetSite() != null)
                {
                    dialog.GroupingFilteredpagedList.CheckEntity(DataSource.GetSite().ID);
                    dialog.GroupingFilteredpagedList.SortByChecked = true;
                }

                dialog.SetDataSource<SiteCollection, Sites>(Sites.New());
                dialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var site = (Sites)dialog.GetSelectedRecord();
                    var siteId = site == null ? Guid.Empty : site.ID;

                    // set up drop down box
                    entityCollectionSite.Value = siteId;
                    DataSource.SiteRefId = siteId;
                }
            }
        }

        private void entityCollectionSite_LaunchEditDialog(object sender, EventArgs e)
        {
            Sites site = Sites.GetByID(entityCollectionSite.Value);

            using (var dialog = new PropertyForm(Properties.Resources.Sites, new SitePage(), site, true))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var sites = (Sites)dialog.PropertyControl.DataSource;

                    entityCollectionSite.Value = sites.ID;
                    DataSource.SiteRefId = sites.ID;
                }
            }
        }

        private void entityCollectionSite_LaunchAddNewDialog(object sender, EventArgs e)
        {
            var site = Sites.New();

            using (var dialog = new PropertyForm(Properties.Resources.Sites, new SitePage(), site, true))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var sites = (Sites)dialog.PropertyControl.DataSource;

                    entityCollectionSite.Value = sites.ID;
                    DataSource.SiteRefId = sites.ID;
                }
            }
        }

        private void entityCollectionComputerName_LaunchSelectionDialog(object sender, EventArgs e)
        {
            using (var dialog = new BrowseEntityCollectionDialog(Properties.Resources.SelectComputer, new[] { Computer.Properties.Name.Name }))
            {
                // Set checked and sort order
                dialog.GroupingFilteredpagedList.CheckEntity(DataSource.ComputerRefID);
                dialog.GroupingFilteredpagedList.SortByChecked = true;

                dialog.SetDataSource<ComputerCollection, Computer>(Computer.New());

                dialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var computer = (Computer)dialog.GetSelectedRecord();
                    var computerId = computer == null ? Guid.Empty : computer.ID;

                    // set up drop down box
                    entityCollectionComputerName.Value = computerId;
                    DataSource.ComputerRefID = computerId;
                }
            }
        }

        private void EntityCollectionMailServerLaunchSelectionDialog(object sender, EventArgs args)
        {
            using (PagedEntityDialog pagedEntityDialog = new PagedEntityDialog(Properties.Resources.SelectSmtpServerDialogTitle))
            {
                GroupingFilteredPagedList pagedList = pagedEntityDialog.PagedList;
                pagedList.GroupingFilteredList.ShowAddButton = true;

                //When user adds a new entity to the PagedEntityDialog, we need to add the entity to the list of active mail servers to set it's label based on contents
                pagedList.GroupingFilteredList.BeforeAddRow += (a, b) => MailEnabledDataSource.ActiveMailServers = pagedList.CheckedEntities.Select(aId => aId.ToString()).ToList();
                pagedList.GroupingFilteredList.AddRow += entityCollectionMailServer_LaunchAddNewDialog;
                pagedList.GroupingFilteredList.AfterAddRow += (a, b) =>
                {
                    pagedList.CheckEntities(MailEnabledDataSource.ActiveMailServers.Select(Guid.Parse));
                    pagedList.DataSource = SMTPServerCollection.GetAvailableSMTPServersForEmailOpenMediaMediaServer(DataSource.ID);
                };

                pagedList.DataSource = SMTPServerCollection.GetAvailableSMTPServersForEmailOpenMediaMediaServer(DataSource.ID);
                pagedList.SortByColumnName = SMTPServer.Properties.FromEmailAddress.Name;

                AddColumn(pagedList, SMTPServer.Properties.FromEmailAddress);
                AddColumn(pagedList, SMTPServer.Properties.FromName);

                if (this.MailEnabledDataSource != null)
                {
                    if (!CollectionUtil.IsNullOrEmpty(MailEnabledDataSource.ActiveMailServers))
                    {
                        pagedList.CheckEntities(MailEnabledDataSource.ActiveMailServers.Select(Guid.Parse));
                    }

                    if (pagedEntityDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        MailEnabledDataSource.ActiveMailServers = pagedList.CheckedEntities.Select(aId => aId.ToString()).ToList();
                        SetActiveMailServerLabels();
                    }
                }
            }
        }

        private void entityCollectionMailServer_ClearButtonClicked(object sender, EventArgs e)
        {
            MailEnabledDataSource.ActiveMailServers = new List<string>();
            SetActiveMailServerLabels();
        }

        private void entityCollectionMailServer_LaunchEditDialog(object sender, EventArgs e)
        {
        }

        private void entityCollectionMailServer_LaunchAddNewDialog(object sender, EventArgs e)
        {
            var mailServer = SMTPServer.New();

            if (MailEnabledDataSource.ActiveMailServers == null)
            {
                MailEnabledDataSource.ActiveMailServers = new List<string>();
            }

            using (var dialog = new PropertyForm(Properties.Resources.SmtpServerAddNewDialogTitle, new SMTPServerPage(), mailServer, true))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var newMailServer = dialog.PropertyControl.DataSource as SMTPServer;
                    if (newMailServer != null && newMailServer.IsServerActive)
                    {
                        MailEnabledDataSource.ActiveMailServers.Add(newMailServer.ID.ToString());
                        SetActiveMailServerLabels();
                    }
                }
            }
        }

        private void SetLabelForSmsProviderCollection()
        {
            var allSmsProviders = LookUpManager.SmsProviderAll;

            if (SMSDataSource != null && SMSDataSource.SmsProviderRefIds != null && SMSDataSource.SmsProviderRefIds.Count > 0)
            {
                entityCollectionSMSModem.ValueMulti = string.Join(", ", allSmsProviders.Where(aLookup => SMSDataSource.SmsProviderRefIds.Contains(aLookup.ID)).Select(aLookup => aLookup.Name));
            }
            else
            {
                entityCollectionSMSModem.ValueMulti = string.Empty;
            }
        }

        private void SetActiveMailServerLabels()
        {
            var allMailServersList = LookupManagerEx.GetLookupValueList<SMTPServerCollection>();

            if (MailEnabledDataSource != null && MailEnabledDataSource.ActiveMailServers != null && MailEnabledDataSource.ActiveMailServers.Count > 0)
            {
                entityCollectionMailServer.ValueMulti = string.Join(", ", allMailServersList.Where(aLookup => MailEnabledDataSource.ActiveMailServers.Contains(aLookup.ID.ToString())).Select(aLookup => aLookup.Name));
            }
            else
            {
                entityCollectionMailServer.ValueMulti = string.Empty;
            }
        }

        private void entityCollectionSMSModem_ClearButtonClicked(object sender, EventArgs e)
        {
            entityCollectionSMSModem.ResetState();
            UpdateControlsForMediaServer();
        }

        private static void AddColumn(GroupingFilteredPagedList pagedList, Csla.Core.IPropertyInfo property)
        {
            var dataMember = property.Name;

            var gColumn = new GridColumnDescriptor(dataMember, dataMember, Properties.Resources.ResourceManager.GetString(dataMember), true);

            pagedList.TableDescriptor.Columns.Add(gColumn);
            pagedList.GroupingFilteredList.GridColumnDescriptorsToFilterOn.Add(gColumn);
        }

        private static void ChangeControlVisibilityAndEnabledStatus(Control control, bool enabled)
        {
            control.Visible = enabled;
            control.Enabled = enabled;
        }

        private void UpdateChatMediaServerControlStates(bool enabled)
        {
            ChangeControlVisibilityAndEnabledStatus(labelExternalChatServerUrl, enabled);
            ChangeControlVisibilityAndEnabledStatus(textBoxExternalChatServerUrl, enabled);
            ChangeControlVisibilityAndEnabledStatus(pictureBox2, enabled);
            ChangeControlVisibilityAndEnabledStatus(tableLayoutExternalChatUrl, enabled);
            ChangeControlVisibilityAndEnabledStatus(labelInternalChatServerUrl, enabled);
            ChangeControlVisibilityAndEnabledStatus(textBoxInternalChatServerUrl, enabled);
            ChangeControlVisibilityAndEnabledStatus(pictureBox1, enabled);
            ChangeControlVisibilityAndEnabledStatus(tableLayoutInternalChatUrl, enabled);
            UpdateUsernameControlStates(enabled);
        }

        private void UpdateMakeHistoricalButtonState(bool enabled)
        {
            ChangeControlVisibilityAndEnabledStatus(btnMakeHistorical, enabled);
        }

        private void UpdateUsernameControlStates(bool enabled)
        {
            ChangeControlVisibilityAndEnabledStatus(labelAutoReponseUsername, enabled);
            ChangeControlVisibilityAndEnabledStatus(textBoxUsername, enabled);
        }

        private void UpdateMailServerControlStates(bool enabled)
        {
            ChangeControlVisibilityAndEnabledStatus(labelMailServer, enabled);
            ChangeControlVisibilityAndEnabledStatus(entityCollectionMailServer, enabled);
        }

        private void UpdateComputerNameControlStates(bool enabled)
        {
            ChangeControlVisibilityAndEnabledStatus(labelComputerName, enabled);
            ChangeControlVisibilityAndEnabledStatus(entityCollectionComputerName, enabled);
        }

        private void UpdateSMSControlStates(bool enabled)
        {
            ChangeControlVisibilityAndEnabledStatus(labelSMSModem, enabled);
            ChangeControlVisibilityAndEnabledStatus(entityCollectionSMSModem, enabled);
        }

        private void UpdateOpenMediaControlState(bool enabled)
        {
            ChangeControlVisibilityAndEnabledStatus(groupBoxReplyTemplateLocation, enabled);
        }

        private void UpdateCommonControlStates(bool enabled)
        {
            ChangeControlVisibilityAndEnabledStatus(lblName, enabled);
            ChangeControlVisibilityAndEnabledStatus(txtName, enabled);
            ChangeControlVisibilityAndEnabledStatus(lblMediaServerID, enabled);
            ChangeControlVisibilityAndEnabledStatus(lblNodeID, enabled);
            ChangeControlVisibilityAndEnabledStatus(labelSite, enabled);
            ChangeControlVisibilityAndEnabledStatus(entityCollectionSite, enabled);
        }

        private void UpdateControlsForMediaServer()
        {
            UpdateCommonControlStates(true);
            UpdateComputerNameControlStates(false);
            UpdateMailServerControlStates(false);
            UpdateSMSControlStates(false);
            UpdateChatMediaServerControlStates(false);

            if (DataSource is OpenMediaMediaServer) UpdateOpenMediaControlState(false);

            //Hide SiteReference control in SBS mode
            if (LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                entityCollectionSite.Enabled = false;
                entityCollectionSite.Visible = false;
                labelSite.Visible = false;
            }

            // Default settings for Advanced tab
            lblTerminateSession.Visible = false;
            groupBoxAgentPreview.Visible = true;

			if (DataSource.QueueStatsInterval == 15)
            {
                rbQueueStatsOnChange.Checked = true;
            }
            else
            {
                rbQueueStats60Sec.Checked = true;
            }

            switch (DataSource.MediaServerType)
            {
                case NodeTypes.MediaServerChatMedia:
                    RestFlowLayourAdvancedGeneralPanel();
                    groupBoxAgentPreview.Visible = true;
                    lblTerminateSession.Visible = checkBoxUseAgentNickName.Visible = numSessionIdleTimeout.Visible = true;
                    lblTerminateSession.Text = Properties.Resources.TerminateChatSessionLabel;
                    toolTipURLValid.SetToolTip(lblTerminateSession, "");

                    UpdateChatMediaServerControlStates(true);
                    UpdateMailServerControlStates(false);
                    UpdateMakeHistoricalButtonState(true);

                    checkBoxTicketNumberGenDisabled.Visible = labelCasePrefix.Visible = textBoxCasePrefix.Visible = labelPrefixTicket.Visible = textBoxTicketPrefix.Visible = false;

                    AddBoundControl(new BindingInfo(checkBoxUseAgentNickName, ChatMediaServer.Properties.UseAgentNickname));
                    AddBoundControl(new BindingInfo(numSessionIdleTimeout, ChatMediaServer.Properties.SessionIdleTimer));
                    AddBoundControl(new BindingInfo(textBoxUsername, ChatMediaServer.Properties.Username));
                    AddBoundControl(new BindingInfo(textBoxExternalChatServerUrl, ChatMediaServer.Properties.IPAddress));

                    textBoxInternalChatServerUrl.ReadOnly = true;
                    
                    bool usingSecurity = App.UsingSiteBasedSecurity();

                    if (usingSecurity)
                    {
                        textBoxInternalChatServerUrl.Enabled = false;
                        textBoxInternalChatServerUrl.Text = $"{(LookUpManager.Enterprise.ServerIsUsingSSL ? "https://" : "http://")}{LookUpManager.Enterprise.ServerIPAddress}{"/ccmwa"}";
                    }
                    else
                    {
                        textBoxInternalChatServerUrl.Enabled = true;
                        textBoxInternalChatServerUrl.Text = $"{(LookUpManager.Enterprise.ServerIsUsingSSL ? "https://" : "http://")}{LookUpManager.Enterprise.ServerIPAddress}{"/ccmwa/chat"}";
                    }

                    OpenMediaAPIDocLink.Visible = false;
                    chkCloudlinkEnabled.Visible = true;
		              EnableCloudlink(DataSource.CloudlinkEnabled);
                    break;
                case NodeTypes.MediaServerEmailMedia:
                    RestFlowLayourAdvancedGeneralPanel();
                    groupBoxAgentPreview.Visible = true;

                    UpdateMailServerControlStates(true);
                    UpdateChatMediaServerControlStates(false);
                    UpdateMakeHistoricalButtonState(true);

                    checkBoxUseAgentNickName.Visible = lblTerminateSession.Visible = numSessionIdleTimeout.Visible = false;
                    checkBoxTicketNumberGenDisabled.Visible = labelCasePrefix.Visible = textBoxCasePrefix.Visible = labelPrefixTicket.Visible = textBoxTicketPrefix.Visible = true;

                    AddBoundControl(new BindingInfo(checkBoxTicketNumberGenDisabled, EmailMediaServer.Properties.AutoCaseTicketNumberGeneration));
                    AddBoundControl(new BindingInfo(textBoxCasePrefix, EmailMediaServer.Properties.CaseNumberPrefix));
                    AddBoundControl(new BindingInfo(textBoxTicketPrefix, EmailMediaServer.Properties.TicketNumberPrefix));
				    chkCloudlinkEnabled.Visible = false;
		            btnEnableCloudlink.Visible = false;
                    break;
                case NodeTypes.MediaServerOpenMedia:
                    RestFlowLayourAdvancedGeneralPanel();
                    groupBoxAgentPreview.Visible = true;
                    UpdateMailServerControlStates(false);
                    UpdateChatMediaServerControlStates(false);

                    checkBoxUseAgentNickName.Visible = lblTerminateSession.Visible = numSessionIdleTimeout.Visible = false;
                    checkBoxTicketNumberGenDisabled.Visible = labelCasePrefix.Visible = textBoxCasePrefix.Visible = labelPrefixTicket.Visible = textBoxTicketPrefix.Visible = false;
                    OpenMediaAPIDocLink.Visible = true;
                    chkCloudlinkEnabled.Visible = false;
				    btnEnableCloudlink.Visible = false;
                    break;
                case NodeTypes.MediaServerTextMedia:
                    RestFlowLayourAdvancedGeneralPanel();
                    groupBoxAgentPreview.Visible = true;
                    UpdateMailServerControlStates(false);
                    UpdateChatMediaServerControlStates(false);
                    UpdateUsernameControlStates(false);

                    lblTerminateSession.Visible = numSessionIdleTimeout.Visible = true;
                    lblTerminateSession.Text = Properties.Resources.TerminateSmsSessionLabel;
                    toolTipURLValid.SetToolTip(lblTerminateSession, Properties.Resources.ToolTipTerminateSmsSessionLabel);
                    checkBoxUseAgentNickName.Visible = checkBoxTicketNumberGenDisabled.Visible = labelCasePrefix.Visible = textBoxCasePrefix.Visible = labelPrefixTicket.Visible = textBoxTicketPrefix.Visible = false;
                    UpdateSMSControlStates(true);

                    AddBoundControl(new BindingInfo(checkBoxAllowAgentPreview, SmsMediaServer.Properties.AllowAgentPreview));
                    AddBoundControl(new BindingInfo(numSessionIdleTimeout, SmsMediaServer.Properties.SessionIdleTimer));
                    AddBoundControl(new BindingInfo(textBoxUsername, SmsMediaServer.Properties.Username));
				    OpenMediaAPIDocLink.Visible = false;
                    chkCloudlinkEnabled.Visible = false;
				    btnEnableCloudlink.Visible = false;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            if (DataSource.IsNew)
            {
                rbQueueStatsOnChange.Checked = true;
            }

            entityCollectionSite.DisplayMemberFunc = id => LookUpManager.Sites[id].Name;
            AddBoundControl(new BindingInfo(entityCollectionSite, MCCMediaServer.Properties.SiteRefId));

            if (entityCollectionComputerName.Enabled)
            {
                entityCollectionComputerName.DisplayMemberFunc = id => LookupManagerEx.GetLookupValueList<ComputerCollection>().FindNameByID(id);
                AddBoundControl(new BindingInfo(entityCollectionComputerName, MCCMediaServer.Properties.ComputerRefID));
            }

            if (entityCollectionMailServer.Enabled)
            {
                SetActiveMailServerLabels();
            }
        }

        private void RestFlowLayourAdvancedGeneralPanel()
        {
            flowLayoutPanelAdvancedGeneral.Controls.Clear();

            flowLayoutPanelAdvancedGeneral.Controls.Add(mEnabledForAlarmsCheckBox);
            flowLayoutPanelAdvancedGeneral.Controls.Add(checkBoxTicketNumberGenDisabled);
            flowLayoutPanelAdvancedGeneral.Controls.Add(labelCasePrefix);
            flowLayoutPanelAdvancedGeneral.Controls.Add(textBoxCasePrefix);
            flowLayoutPanelAdvancedGeneral.Controls.Add(labelPrefixTicket);
            flowLayoutPanelAdvancedGeneral.Controls.Add(textBoxTicketPrefix);
            flowLayoutPanelAdvancedGeneral.Controls.Add(checkBoxUseAgentNickName);
            flowLayoutPanelAdvancedGeneral.Controls.Add(lblTerminateSession);
            flowLayoutPanelAdvancedGeneral.Controls.Add(numSessionIdleTimeout);
        }

        private void ButtonReplyTemplateLocationClick(object sender, EventArgs e)
        {

            Type folderBrowserType = folderBrowserDialogReplyTemplateLocation.GetType();
            FieldInfo fieldInfo = folderBrowserType.GetField("rootFolder", BindingFlags.Instance | BindingFlags.NonPublic);
            fieldInfo.SetValue(folderBrowserDialogReplyTemplateLocation, (Int32)18);
            folderBrowserDialogReplyTemplateLocation.ShowNewFolderButton = false;

            folderBrowserDialogReplyTemplateLocation.SelectedPath = String.IsNullOrWhiteSpace(textBoxReplyTemplateLocation.Text) ? Server.ReplyTemplateLocation : textBoxReplyTemplateLocation.Text;

            var result = folderBrowserDialogReplyTemplateLocation.ShowDialog();

            if (result == DialogResult.OK)
            {
                textBoxReplyTemplateLocation.Text = folderBrowserDialogReplyTemplateLocation.SelectedPath;
            }
        }
        #endregion

        #region Private and Protected Methods

        private void btnMakeHistorical_Click(object sender, EventArgs e)
        {
            MakeHistorical();
            RefreshHistoricalButtonState();
            LookUpManager.Reset();
        }

        private void RefreshHistoricalButtonState()
        {
            btnMakeHistorical.Enabled = !DataSource.IsHistorical && App.SaveButtonEnabled;
        }

        private void EnableCloudlink(bool enable)
        {
            var platformType = DataSource.MediaServerType;
            if (platformType == NodeTypes.MediaServerChatMedia)
            {
                chkCloudlinkEnabled.Visible = true;
                btnEnableCloudlink.Visible = !DataSource.IsNew && !DataSource.IsHistorical && !enable && Enterprise.CloudlinkConfigured();
                labelExternalChatServerUrl.Visible = textBoxExternalChatServerUrl.Visible = tableLayoutExternalChatUrl.Visible = !enable;
                labelInternalChatServerUrl.Visible = textBoxInternalChatServerUrl.Visible = tableLayoutInternalChatUrl.Visible = !enable;
            }
            else
            {
                btnEnableCloudlink.Visible = false;
                chkCloudlinkEnabled.Visible = false;
                DataSource.CloudlinkEnabled = false;
            }
        }

        private static WorkflowType GetResponseWorkflowType(MediaServerBase mediaServer)
        {
            if (mediaServer is EmailMediaServer) return WorkflowType.EmailResponse;
            if (mediaServer is ChatMediaServer) return WorkflowType.ChatResponse;
            if (mediaServer is SmsMediaServer) return WorkflowType.SMSResponse;
            if (mediaServer is OpenMediaMediaServer) return WorkflowType.OpenMediaResponse;
            throw new InvalidDataException();
        }

        private static WorkflowType GetInboundWorkflowType(MediaServerBase mediaServer)
        {
            if (mediaServer is EmailMediaServer) return WorkflowType.EmailInbound;
            if (mediaServer is ChatMediaServer) return WorkflowType.ChatInbound;
            if (mediaServer is SmsMediaServer) return WorkflowType.SMSInbound;
            if (mediaServer is OpenMediaMediaServer) return WorkflowType.OpenMediaInbound;
            throw new InvalidDataException();
        }

        private static WorkflowType GetOutboundWorkflowType(MediaServerBase mediaServer)
        {
            if (mediaServer is EmailMediaServer) return WorkflowType.EmailOutbound;
            if (mediaServer is ChatMediaServer) return WorkflowType.ChatOutbound;
            if (mediaServer is SmsMediaServer) return WorkflowType.SMSOutbound;
            if (mediaServer is OpenMediaMediaServer) return WorkflowType.OpenMediaInbound;
            throw new InvalidDataException();
        }

        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            var tab = ((TabControlAdv)sender).SelectedTab;
            if (tab != null)
            {
                InitializeWorkflows();
                if (tab.Equals(tabAdvanced))
                {
                    bannerTextProvider.SetBannerText(textBoxReplyTemplateLocation, mBannerTextInfoReplyTemplate);
                }
            }
        }

        protected override void InitializeWorkflows()
        {
            RoutingTabActive = false;
            //Allow the selected tab to be null if, e.g., the dropdown lookups don't have all the data loaded.
            if (tabControlMain.SelectedTab == null)
            {
                ClearActiveWorkflows();
                return;
            }
            if (tabControlMain.SelectedTab.Equals(tabPageInboundRouting))
            {
                if (DataSource.InboundWorkflow == null || DataSource.InboundWorkflow.ID == Guid.Empty)
                {
                    DataSource.InboundWorkflow = AddNewWorkflow(DataSource.Name, GetInboundWorkflowType(DataSource));
                }

                LoadWorkflowToHostControl(DataSource.InboundWorkflow, WorkflowHelper.GetPlatformType(DataSource), !mInboundRoutingEnabled, InboundDesignSurfaceHost);
                RoutingTabActive = true;
            }
            else if (tabControlMain.SelectedTab.Equals(tabPageOutboundRouting))
            {
                if (DataSource.OutboundWorkflow == null || DataSource.OutboundWorkflow.ID == Guid.Empty)
                {
                    DataSource.OutboundWorkflow = AddNewWorkflow(DataSource.Name, GetOutboundWorkflowType(DataSource));
                }
                LoadWorkflowToHostControl(DataSource.OutboundWorkflow, WorkflowHelper.GetPlatformType(DataSource), !mOutboundRoutingEnabled, OutboundDesignSurfaceHost);
                RoutingTabActive = true;
            }
            else if (tabControlMain.SelectedTab.Equals(mTabPageResponseRouting))
            {
                if (DataSource.ResponseWorkflow == null || DataSource.ResponseWorkflow.ID == Guid.Empty)
                {
                    DataSource.ResponseWorkflow = AddNewWorkflow(DataSource.Name, GetResponseWorkflowType(DataSource));
                }
                LoadWorkflowToHostControl(DataSource.ResponseWorkflow, WorkflowHelper.GetPlatformType(DataSource), !mResponseRoutingEnabled, mResponseDesignSurfaceHost);
                RoutingTabActive = true;
            }
            else
            {
                ClearActiveWorkflows();
            }
        }

        protected override Callflow AddNewWorkflow(String name, WorkflowType workflowtype)
        {
            Callflow workflow = base.AddNewWorkflow(name, workflowtype);
            var mediaServerName = DataSource.Name ?? string.Format("{0}", Properties.Resources.MediaServer);
            workflow.Name = string.Format("{0} - {1}", mediaServerName, name);

            return workflow;
        }

        //Fixed DPINXT-603, which was caused by the YSE pages being destroyed and disposed, but hooked events still working.
        public override void ResetState()
        {
            unhookEvents();
            base.ResetState();
            BindingSuspended = false;
        }

        #endregion
        protected override void cleanupBeforeDispose()
        {
            try
            {
                base.cleanupBeforeDispose();
            }
            catch (Exception e)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(e);
            }
        }

        protected override void ActiveEntity_ValidationErrorNotify(object sender, ValidationErrorEventArgs e)
        {
            UpdateInformationBar(e.Rule);
            if (App.Options.DisplayLayout == DisplayLayout.Extended)
            {
                Tab tab = App.Tabs.FindTabForPage(this);
                if (tab != null)
                {
                    DataSplitLayoutPageBase page = tab.Page as DataSplitLayoutPageBase;

                    if (page != null && page.CategoryPage != null)
                    {
                        page.CategoryPage.SetInformationGridUpdate(e.Rule);
                    }
                }
            }
        }


        private void btnEnableCloudlink_Click(object sender, EventArgs e)
        {
            var dlgResult = MessageBox.Show(App.ApplicationContext.MainForm, Properties.Resources.WarningCloudlinkConvertMessage, Properties.Resources.WarningCloudlinkConvertCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (dlgResult == DialogResult.OK)
            {
                var entities = GetConvertibleEntities();
                
                ConvertToCloudlink(entities);
            }
        }

        private void ConvertToCloudlink(ConvertibleEntities entities)
        {
            BackgroundWorker worker = new BackgroundWorker {WorkerReportsProgress = true};
            worker.DoWork += Convert;
            worker.ProgressChanged += Update;
            worker.RunWorkerCompleted += Finish;

            using (mLoadingProgressForm = new LoadingProgressForm(LoadingProgressForm.Style.Message, false, true){LoadingStatusMessage = Properties.Resources.ConvertingToCloudlink})
            {
                OperateUnderSuspendedBinding(() =>
                {
                    object[] args = {entities};
                    worker.RunWorkerAsync(args);

                    if (DataSourceContainer.DataSource.Count > 0)
                    {
                        mLoadingProgressForm.ShowDialog(App.ApplicationContext.MainForm);
                    }

                    LookUpManager.Reset();

                    if (mLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs != null && mLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs.Error != null)
                    {
                        var conversionEx = mLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs.Error as ConversionCompletedException;
                        if (conversionEx != null && conversionEx.ConversionReport != null)
                        {
                            MessageBox.Show(conversionEx.ConversionReport.ToString(true));
                        }
                        else
                        {
                            MessageBox.Show(mLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs.Error.Message);
                        }

                        var mediaServer = MediaServerBase.GetByID(DataSource.ID);
                        if (mediaServer.CloudlinkEnabled)
                        {
                            // Refresh
                            DataSourceContainer.Refresh();
                        }
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.CloudlinkConversionComplete);

                        // Refresh
                        DataSourceContainer.Refresh();
                    }
                });
            }
        }

        private void Convert(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            object[] specifiedEntitiesToConvert = (object[])e.Argument;
            var entities = (ConvertibleEntities)specifiedEntitiesToConvert[0];

            using (new DebugStopWatch($"YSE: Media Server: {entities.TotalEntities} Associated devices processed."))
            {
                Logger.Log(Level.Info, mCloudlinkConversionToken, "Starting Cloudlink Conversion");
                Logger.Log(Level.Info, mCloudlinkConversionToken, "Converting {0} devices", entities.TotalEntities);

                if (entities.TotalEntities > 0)
                {
                    CheckSdkForActiveChatsAndThrow();

                    var conversionReport = new ConversionReport();

                    conversionReport.MediaConverted = false;
                    conversionReport.QueuesConverted = 0;
                    conversionReport.QueuesNotConverted = entities.Queues.Count;
                    conversionReport.EmployeesConverted = 0;
                    conversionReport.EmployeesNotConverted = entities.Employees.Count;

                    int denominator = entities.TotalEntities;
                    int numerator = 1;
                    int percentComplete = 0;

                    try
                    {
                        DataSourceContainer.DataSourceChanged -= OnDataSourceChanged;

                        if (entities.MediaServer != null)
                        {
                            MediaServerBase mediaServer = entities.MediaServer;

                            Logger.Log(Level.Info, mCloudlinkConversionToken, "Converting MediaServer {0}", mediaServer.Name);

                            mediaServer.CloudlinkEnabled = true;
                            mediaServer.Validate();

                            if (mediaServer.IsValid)
                            {
                                try
                                {
                                    mediaServer.Save();

                                    percentComplete = numerator++ * 100 / denominator;
                                    worker.ReportProgress(percentComplete);

                                    conversionReport.MediaConverted = true;
                                }
                                catch (Exception ex)
                                {
                                    Logger.Log(Level.Error, mCloudlinkConversionToken, "Media Server {0} could not be converted to Cloudlink Enabled. Please review the Configuration Service logs for additional details.", mediaServer.Name);
                                    Logger.Log(Level.Error, mCloudlinkConversionToken, ex.Message);
                                    throw new ConversionCompletedException(conversionReport);
                                }
                            }
                            else
                            {
                                Logger.Log(Level.Error, mCloudlinkConversionToken, "Media Server {0} has validation errors and could not be converted. Please correct any errors seen and try again.", mediaServer.Name);
                                Logger.Log(Level.Error, mCloudlinkConversionToken, "Media Server Errors: {0}", string.Join(" | ", mediaServer.BrokenRulesCollection.ToList().Where(r => r.Severity == RuleSeverity.Error).Select(r => r.Description)));
                                throw new ConversionCompletedException(conversionReport);
                            }
                        }

                        if (entities.Queues != null)
                        {
                            List<QueueBase> queues = entities.Queues;
                            Logger.Log(Level.Info, mCloudlinkConversionToken, "Converting {0} Queues", queues.Count);
                            queues.ForEach(queue =>
                            {
                                var configuredName = string.Format(Properties.Resources.QueueConfigurationError, queue.Reporting, queue.Name);
                                Logger.Log(Level.Info, mCloudlinkConversionToken, "Converting {0}", configuredName);
                                queue.CloudlinkEnabled = true;
                                queue.MarkDirty();
                                queue.Validate();
                                if (queue.IsValid)
                                {
                                    try
                                    {
                                        queue.Save();

                                        conversionReport.QueuesConverted++;
                                        conversionReport.QueuesNotConverted--;
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Log(Level.Error, mCloudlinkConversionToken, "{0} could not be converted. Please save the device to enable for Cloudlink. ", configuredName);
                                        Logger.Log(Level.Error, mCloudlinkConversionToken, ex.Message);
                                    }
                                }
                                else
                                {
                                    Logger.Log(Level.Error, mCloudlinkConversionToken, "{0} has validation errors and could not be converted. Please correct any errors seen and save to enable for Cloudlink.", configuredName);
                                }
                                percentComplete = numerator++ * 100 / denominator;
                                worker.ReportProgress(percentComplete);
                            });
                        }

                        if (entities.Employees != null)
                        {
                            List<Employee> employees = entities.Employees;
                            Logger.Log(Level.Info, mCloudlinkConversionToken, "Converting {0} Employees", employees.Count);
                            employees.ForEach(employee =>
                            {
                                var configuredName = string.Format(Properties.Resources.EmployeeConfigurationError, employee.Reporting, employee.FirstName, employee.LastName);
                                Logger.Log(Level.Info, mCloudlinkConversionToken, "Converting {0}", configuredName);
                                employee.CloudlinkChatEnabled = true;
                                employee.MarkDirty();
                                employee.Validate();
                                if (employee.IsValid)
                                {
                                    try
                                    {
                                        employee.Save();

                                        conversionReport.EmployeesConverted++;
                                        conversionReport.EmployeesNotConverted--;
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Log(Level.Error, mCloudlinkConversionToken, "{0} could not be converted. Please save the device to enable for Cloudlink.", configuredName);
                                        Logger.Log(Level.Error, mCloudlinkConversionToken, ex.Message);
                                    }
                                }
                                else
                                {
                                    Logger.Log(Level.Error, mCloudlinkConversionToken, "{0} has validation errors and could not be converted. Please correct any errors seen and save to enable for Cloudlink.", configuredName);
                                }
                                percentComplete = numerator++ * 100 / denominator;
                                worker.ReportProgress(percentComplete);
                            });
                        }

                        if (conversionReport.QueuesNotConverted > 0 || conversionReport.EmployeesNotConverted > 0)
                        {
                            Logger.Log(Level.Warning, mCloudlinkConversionToken, conversionReport.ToString(false));
                            Logger.Log(Level.Warning, mCloudlinkConversionToken, "To avoid issues when using Cloudlink please convert any remaining devices.");
                            throw new ConversionCompletedException(conversionReport);
                        }
                        else
                        {
                            Logger.Log(Level.Info, mCloudlinkConversionToken, conversionReport.ToString(false));
                        }

                        e.Result = conversionReport;
                    }
                    finally
                    {
                        DataSourceContainer.DataSourceChanged += OnDataSourceChanged;
                    }
                }
            }
        }

        private void CheckSdkForActiveChatsAndThrow()
        {
            bool hasActiveChats = false;
            int active = 0;

            try
            {
                if (DataSource is ChatMediaServer)
                {
                    Logger.Log(Level.Info, mCloudlinkConversionToken, "Checking for active chats in queue, ringing, on hold, or in inbox.");
                    active = ChatMediaServer.GetActiveChatsFromSdk();
                    Logger.Log(Level.Info, mCloudlinkConversionToken, "Active chat count {0}", active);
                    hasActiveChats = active > 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, mCloudlinkConversionToken, "An Error occurred checking for active chats. Please review the Configuration Service logs and try again.");
                Logger.Log(mCloudlinkConversionToken, ex);

                throw new Exception($"{Properties.Resources.CloudlinkConversionCancelled} {string.Format(Properties.Resources.CloudlinkConversionUnknownActiveChatsError, mConversionLog)}");
            }

            if (hasActiveChats)
            {
                Logger.Log(Level.Error, mCloudlinkConversionToken, "There is/are still {0} active chat(s) in the system, in queue, ringing, on hold, or in inbox. Please end all active sessions and try again.", active);
                throw new Exception($"{Properties.Resources.CloudlinkConversionCancelled} {(active == 1 ? Properties.Resources.CloudlinkConversionActiveChat : string.Format(Properties.Resources.CloudlinkConversionActiveChats, active))}");
            }
        }

        private void Update(object sender, ProgressChangedEventArgs e)
        {
            mLoadingProgressForm.ProgressBar.Value = e.ProgressPercentage;
        }

        private void Finish(object sender, RunWorkerCompletedEventArgs e)
        {
            if (mLoadingProgressForm != null) {
                mLoadingProgressForm.Hide();
                mLoadingProgressForm.BackgroundWorkerThreadCompletedEventArgs = e;
            }
        }

        private ConvertibleEntities GetConvertibleEntities()
        {
            var entities = new ConvertibleEntities();
            entities.MediaServer = DataSource;
            entities.Queues = LookUpManager.Queue.Where(q => q.MediaServerRefId == DataSource.ID).ToList();
            
            IEnumerable<Guid> employeeIds = 
                new List<Guid>(
                    LookUpManager.AgentsAll.Where(
                        a => a.MediaServerRefId == DataSource.ID && a.EmployeeRefId != Guid.Empty)
                        .Select(a => a.EmployeeRefId))
                    .Union(new List<Guid>(
                        LookUpManager.EmployeeAll.Where(e => e.SupervisorLicense > EmployeeSupervisorLicenseType.None)
                            .Select(e => e.ID)))
                    .ToList<Guid>();

            entities.Employees = LookUpManager.EmployeeAll.Where(e => employeeIds.Contains(e.ID)).ToList();

            return entities;
        }

        private class ConvertibleEntities
        {
            public MediaServerBase MediaServer { get; set; }
            public List<QueueBase> Queues { get; set; }
            public List<Employee> Employees { get; set; }

            public int TotalEntities
            {
                get
                {
                    var retVal = 0;

                    if (MediaServer != null)
                    {
                        retVal++;
                    }

                    if (Queues != null)
                    {
                        retVal += Queues.Count;
                    }

                    if (Employees != null)
                    {
                        retVal += Employees.Count;
                    }

                    return retVal;
                }
            }
        }

        private class ConversionReport
        {
        public bool MediaConverted { get; set; }
        public int QueuesConverted { get; set; }
        public int QueuesNotConverted { get; set; }
        public int EmployeesConverted { get; set; }
        public int EmployeesNotConverted { get; set; }

        public ConversionReport()
        {
            QueuesConverted = 0;
            QueuesNotConverted = 0;
            EmployeesConverted = 0;
            EmployeesNotConverted = 0;
        }

        public string ToString(bool includeLogIndication = true)
        {
            var report = new StringBuilder();

            report.AppendLine(Properties.Resources.CloudlinkConversionComplete);

            report.AppendLine("");

            report.AppendLine(string.Format(Properties.Resources.CloudlinkConversionMediaConverted, this.MediaConverted ? "1" : "0"));
            report.AppendLine(string.Format(Properties.Resources.CloudlinkConversionQueuesConverted, this.QueuesConverted, this.QueuesNotConverted));
            report.AppendLine(string.Format(Properties.Resources.CloudlinkConversionEmployeesConverted, this.EmployeesConverted, this.EmployeesNotConverted));

            if (includeLogIndication)
            {
                if (!this.MediaConverted || this.QueuesNotConverted > 0 || this.EmployeesNotConverted > 0)
                {
                    report.AppendLine("");
                    report.AppendLine(string.Format(Properties.Resources.CloudlinkConversionLogIndication, mConversionLog));
                }
            }

            return report.ToString();
        }
        }

        private class ConversionCompletedException : Exception
        {
            public ConversionCompletedException(ConversionReport report) : base(report.ToString(true))
            {
                this.ConversionReport = report;
            }
            public ConversionReport ConversionReport { get; private set; }
        }

        #region Designer

        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabAdvanced;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelAdvancedGeneral;
        private System.Windows.Forms.CheckBox mEnabledForAlarmsCheckBox;
        private System.Windows.Forms.CheckBox checkBoxTicketNumberGenDisabled;
        private System.Windows.Forms.TextBox textBoxTicketPrefix;
        private System.Windows.Forms.Label labelCasePrefix;
        private System.Windows.Forms.TextBox textBoxCasePrefix;
        private System.Windows.Forms.Label labelPrefixTicket;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton rbQueueStats60Sec;
        private System.Windows.Forms.RadioButton rbQueueStatsOnChange;
        private System.Windows.Forms.CheckBox checkBoxUseAgentNickName;
        private System.Windows.Forms.Label lblTerminateSession;
        private jaltaRen.CustomControls.CellModel.NullableNumericUpDown numSessionIdleTimeout;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageAdvDataSummaryOptions;
        private System.Windows.Forms.GroupBox groupBoxAgentPreview;
        private System.Windows.Forms.GroupBox mDataSummaryOptionsGroupBox;
        private System.Windows.Forms.CheckBox mResetBusyTimeCheckBox;
        private System.Windows.Forms.CheckBox chkEntOperates;
        private Syncfusion.Windows.Forms.BannerTextProvider bannerTextProvider;
        private System.Windows.Forms.CheckBox checkBoxAllowAgentPreview;
        private System.Windows.Forms.TableLayoutPanel mGeneralDataSummaryLayoutPanel;
        private System.Windows.Forms.GroupBox groupBoxReplyTemplateLocation;
        private System.Windows.Forms.TextBox textBoxReplyTemplateLocation;
        private System.Windows.Forms.Label labelReplyTemplateLocation;
        private System.Windows.Forms.Button buttonReplyTemplateLocation;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogReplyTemplateLocation;
        private System.Windows.Forms.ToolTip toolTipURLValid;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private YourSiteExplorer.Controls.EntityCollectionControl entityCollectionComputerName;
        private YourSiteExplorer.Controls.EntityCollectionControl entityCollectionMailServer;
        private System.Windows.Forms.Label labelComputerName;
        private System.Windows.Forms.Button btnMakeHistorical;
        private System.Windows.Forms.Label labelMailServer;
        private System.Windows.Forms.TextBox textBoxUsername;
        private YourSiteExplorer.Controls.EntityCollectionControl entityCollectionSMSModem;
        private System.Windows.Forms.Label labelAutoReponseUsername;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label labelSMSModem;
        private System.Windows.Forms.TextBox textBoxInternalChatServerUrl;
        private System.Windows.Forms.PictureBox pictureBox1;
        private YourSiteExplorer.Controls.EntityCollectionControl entityCollectionSite;
        private System.Windows.Forms.Label labelInternalChatServerUrl;
        private System.Windows.Forms.TextBox textBoxExternalChatServerUrl;
        private System.Windows.Forms.Label labelExternalChatServerUrl;
        private System.Windows.Forms.Label labelSite;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblMediaServerID;
        private System.Windows.Forms.Label lblNodeID;
        private System.Windows.Forms.TableLayoutPanel tableLayoutInternalChatUrl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutExternalChatUrl;
        private System.Windows.Forms.CheckBox chkTraceReporting;
        private System.Windows.Forms.LinkLabel OpenMediaAPIDocLink;
        private System.Windows.Forms.CheckBox chkCloudlinkEnabled;
        private System.Windows.Forms.Button btnEnableCloudlink;
        private System.Windows.Forms.GroupBox grpSummaryOptions;
        private System.Windows.Forms.CheckBox chkMaintenanceSummary;
        private System.Windows.Forms.CheckBox chkManualSummary;
        private System.Windows.Forms.TableLayoutPanel tlpSummaryOptions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

        private void ExchangeMediaServerPage_Load(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExchangeMediaServerPage));
            Syncfusion.Windows.Forms.BannerTextInfo bannerTextInfo1 = new Syncfusion.Windows.Forms.BannerTextInfo();
            this.kryptonHeader = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.tabAdvanced = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelAdvancedGeneral = new System.Windows.Forms.FlowLayoutPanel();
            this.mEnabledForAlarmsCheckBox = new System.Windows.Forms.CheckBox();
            this.checkBoxTicketNumberGenDisabled = new System.Windows.Forms.CheckBox();
            this.labelCasePrefix = new System.Windows.Forms.Label();
            this.textBoxCasePrefix = new System.Windows.Forms.TextBox();
            this.labelPrefixTicket = new System.Windows.Forms.Label();
            this.textBoxTicketPrefix = new System.Windows.Forms.TextBox();
            this.checkBoxUseAgentNickName = new System.Windows.Forms.CheckBox();
            this.lblTerminateSession = new System.Windows.Forms.Label();
            this.numSessionIdleTimeout = new jaltaRen.CustomControls.CellModel.NullableNumericUpDown();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rbQueueStats60Sec = new System.Windows.Forms.RadioButton();
            this.rbQueueStatsOnChange = new System.Windows.Forms.RadioButton();
            this.groupBoxAgentPreview = new System.Windows.Forms.GroupBox();
            this.checkBoxAllowAgentPreview = new System.Windows.Forms.CheckBox();
            this.groupBoxReplyTemplateLocation = new System.Windows.Forms.GroupBox();
            this.buttonReplyTemplateLocation = new System.Windows.Forms.Button();
            this.textBoxReplyTemplateLocation = new System.Windows.Forms.TextBox();
            this.labelReplyTemplateLocation = new System.Windows.Forms.Label();
            this.tabPageAdvDataSummaryOptions = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.mDataSummaryOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.mGeneralDataSummaryLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mResetBusyTimeCheckBox = new System.Windows.Forms.CheckBox();
            this.chkEntOperates = new System.Windows.Forms.CheckBox();
            this.chkTraceReporting = new System.Windows.Forms.CheckBox();
            this.grpSummaryOptions = new System.Windows.Forms.GroupBox();
            this.tlpSummaryOptions = new System.Windows.Forms.TableLayoutPanel();
            this.chkManualSummary = new System.Windows.Forms.CheckBox();
            this.chkMaintenanceSummary = new System.Windows.Forms.CheckBox();
            this.bannerTextProvider = new Syncfusion.Windows.Forms.BannerTextProvider(this.components);
            this.textBoxExternalChatServerUrl = new System.Windows.Forms.TextBox();
            this.folderBrowserDialogReplyTemplateLocation = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTipURLValid = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelComputerName = new System.Windows.Forms.Label();
            this.entityCollectionComputerName = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.entityCollectionMailServer = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.labelMailServer = new System.Windows.Forms.Label();
            this.labelAutoReponseUsername = new System.Windows.Forms.Label();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.labelSMSModem = new System.Windows.Forms.Label();
            this.entityCollectionSMSModem = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.labelInternalChatServerUrl = new System.Windows.Forms.Label();
            this.textBoxInternalChatServerUrl = new System.Windows.Forms.TextBox();
            this.labelExternalChatServerUrl = new System.Windows.Forms.Label();
            this.labelSite = new System.Windows.Forms.Label();
            this.entityCollectionSite = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.lblMediaServerID = new System.Windows.Forms.Label();
            this.lblNodeID = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnEnableCloudlink = new System.Windows.Forms.Button();
            this.chkCloudlinkEnabled = new System.Windows.Forms.CheckBox();
            this.tableLayoutInternalChatUrl = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutExternalChatUrl = new System.Windows.Forms.TableLayoutPanel();
            this.btnMakeHistorical = new System.Windows.Forms.Button();
            this.OpenMediaAPIDocLink = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).BeginInit();
            this.tabControlMain.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageInboundRouting.SuspendLayout();
            this.tabPageOutboundRouting.SuspendLayout();
            this.mTabPageResponseRouting.SuspendLayout();
            this.tabPageAgentGreeting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.tabAdvanced.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.flowLayoutPanelAdvancedGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSessionIdleTimeout)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBoxAgentPreview.SuspendLayout();
            this.groupBoxReplyTemplateLocation.SuspendLayout();
            this.tabPageAdvDataSummaryOptions.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.mDataSummaryOptionsGroupBox.SuspendLayout();
            this.mGeneralDataSummaryLayoutPanel.SuspendLayout();
            this.grpSummaryOptions.SuspendLayout();
            this.tlpSummaryOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutInternalChatUrl.SuspendLayout();
            this.tableLayoutExternalChatUrl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageAdvDataSummaryOptions);
            this.tabControlMain.Controls.Add(this.tabAdvanced);
            this.tabControlMain.FixedSingleBorderColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tabControlMain, "tabControlMain");
            this.tabControlMain.Controls.SetChildIndex(this.tabAdvanced, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageAdvDataSummaryOptions, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageAgentGreeting, 0);
            this.tabControlMain.Controls.SetChildIndex(this.mTabPageResponseRouting, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageOutboundRouting, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageInboundRouting, 0);
            this.tabControlMain.Controls.SetChildIndex(this.tabPageGeneral, 0);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.entityCollectionComputerName);
            this.tabPageGeneral.Controls.Add(this.tableLayoutPanel1);
            this.tabPageGeneral.Controls.Add(this.labelComputerName);
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            // 
            // tabPageInboundRouting
            // 
            resources.ApplyResources(this.tabPageInboundRouting, "tabPageInboundRouting");
            // 
            // tabPageOutboundRouting
            // 
            resources.ApplyResources(this.tabPageOutboundRouting, "tabPageOutboundRouting");
            // 
            // mTabPageResponseRouting
            // 
            resources.ApplyResources(this.mTabPageResponseRouting, "mTabPageResponseRouting");
            // 
            // InboundDesignSurfaceHost
            // 
            resources.ApplyResources(this.InboundDesignSurfaceHost, "InboundDesignSurfaceHost");
            this.InboundDesignSurfaceHost.Child = null;
            // 
            // OutboundDesignSurfaceHost
            // 
            resources.ApplyResources(this.OutboundDesignSurfaceHost, "OutboundDesignSurfaceHost");
            this.OutboundDesignSurfaceHost.Child = null;
            // 
            // mResponseDesignSurfaceHost
            // 
            resources.ApplyResources(this.mResponseDesignSurfaceHost, "mResponseDesignSurfaceHost");
            this.mResponseDesignSurfaceHost.Child = null;
            // 
            // AgentGreetingSurfaceHost
            // 
            resources.ApplyResources(this.AgentGreetingSurfaceHost, "AgentGreetingSurfaceHost");
            this.AgentGreetingSurfaceHost.Child = null;
            // 
            // tabPageAgentGreeting
            // 
            resources.ApplyResources(this.tabPageAgentGreeting, "tabPageAgentGreeting");
            // 
            // mSyncIncompleteTimer
            // 
            this.mSyncIncompleteTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            // 
            // tabAdvanced
            // 
            resources.ApplyResources(this.tabAdvanced, "tabAdvanced");
            this.tabAdvanced.Controls.Add(this.flowLayoutPanel2);
            this.tabAdvanced.Image = null;
            this.tabAdvanced.ImageSize = new System.Drawing.Size(16, 16);
            this.tabAdvanced.Name = "tabAdvanced";
            this.tabAdvanced.ShowCloseButton = true;
            this.tabAdvanced.TabBackColor = System.Drawing.Color.Transparent;
            this.tabAdvanced.ThemesEnabled = false;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.groupBox2);
            this.flowLayoutPanel2.Controls.Add(this.groupBox4);
            this.flowLayoutPanel2.Controls.Add(this.groupBoxAgentPreview);
            this.flowLayoutPanel2.Controls.Add(this.groupBoxReplyTemplateLocation);
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.flowLayoutPanelAdvancedGeneral);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // flowLayoutPanelAdvancedGeneral
            // 
            resources.ApplyResources(this.flowLayoutPanelAdvancedGeneral, "flowLayoutPanelAdvancedGeneral");
            this.flowLayoutPanelAdvancedGeneral.Controls.Add(this.mEnabledForAlarmsCheckBox);
            this.flowLayoutPanelAdvancedGeneral.Controls.Add(this.checkBoxTicketNumberGenDisabled);
            this.flowLayoutPanelAdvancedGeneral.Controls.Add(this.labelCasePrefix);
            this.flowLayoutPanelAdvancedGeneral.Controls.Add(this.textBoxCasePrefix);
            this.flowLayoutPanelAdvancedGeneral.Controls.Add(this.labelPrefixTicket);
            this.flowLayoutPanelAdvancedGeneral.Controls.Add(this.textBoxTicketPrefix);
            this.flowLayoutPanelAdvancedGeneral.Controls.Add(this.checkBoxUseAgentNickName);
            this.flowLayoutPanelAdvancedGeneral.Controls.Add(this.lblTerminateSession);
            this.flowLayoutPanelAdvancedGeneral.Controls.Add(this.numSessionIdleTimeout);
            this.flowLayoutPanelAdvancedGeneral.Name = "flowLayoutPanelAdvancedGeneral";
            // 
            // mEnabledForAlarmsCheckBox
            // 
            resources.ApplyResources(this.mEnabledForAlarmsCheckBox, "mEnabledForAlarmsCheckBox");
            this.flowLayoutPanelAdvancedGeneral.SetFlowBreak(this.mEnabledForAlarmsCheckBox, true);
            this.mEnabledForAlarmsCheckBox.Name = "mEnabledForAlarmsCheckBox";
            this.mEnabledForAlarmsCheckBox.UseVisualStyleBackColor = true;
            // 
            // checkBoxTicketNumberGenDisabled
            // 
            resources.ApplyResources(this.checkBoxTicketNumberGenDisabled, "checkBoxTicketNumberGenDisabled");
            this.checkBoxTicketNumberGenDisabled.Name = "checkBoxTicketNumberGenDisabled";
            this.checkBoxTicketNumberGenDisabled.UseVisualStyleBackColor = true;
            // 
            // labelCasePrefix
            // 
            resources.ApplyResources(this.labelCasePrefix, "labelCasePrefix");
            this.labelCasePrefix.Name = "labelCasePrefix";
            // 
            // textBoxCasePrefix
            // 
            resources.ApplyResources(this.textBoxCasePrefix, "textBoxCasePrefix");
            this.textBoxCasePrefix.Name = "textBoxCasePrefix";
            // 
            // labelPrefixTicket
            // 
            resources.ApplyResources(this.labelPrefixTicket, "labelPrefixTicket");
            this.labelPrefixTicket.Name = "labelPrefixTicket";
            // 
            // textBoxTicketPrefix
            // 
            resources.ApplyResources(this.textBoxTicketPrefix, "textBoxTicketPrefix");
            this.flowLayoutPanelAdvancedGeneral.SetFlowBreak(this.textBoxTicketPrefix, true);
            this.textBoxTicketPrefix.Name = "textBoxTicketPrefix";
            // 
            // checkBoxUseAgentNickName
            // 
            resources.ApplyResources(this.checkBoxUseAgentNickName, "checkBoxUseAgentNickName");
            this.flowLayoutPanelAdvancedGeneral.SetFlowBreak(this.checkBoxUseAgentNickName, true);
            this.checkBoxUseAgentNickName.Name = "checkBoxUseAgentNickName";
            this.checkBoxUseAgentNickName.UseVisualStyleBackColor = true;
            // 
            // lblTerminateSession
            // 
            resources.ApplyResources(this.lblTerminateSession, "lblTerminateSession");
            this.lblTerminateSession.Name = "lblTerminateSession";
            // 
            // numSessionIdleTimeout
            // 
            resources.ApplyResources(this.numSessionIdleTimeout, "numSessionIdleTimeout");
            this.flowLayoutPanelAdvancedGeneral.SetFlowBreak(this.numSessionIdleTimeout, true);
            this.numSessionIdleTimeout.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numSessionIdleTimeout.Name = "numSessionIdleTimeout";
            this.numSessionIdleTimeout.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.rbQueueStats60Sec);
            this.groupBox4.Controls.Add(this.rbQueueStatsOnChange);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // rbQueueStats60Sec
            // 
            resources.ApplyResources(this.rbQueueStats60Sec, "rbQueueStats60Sec");
            this.rbQueueStats60Sec.Name = "rbQueueStats60Sec";
            this.rbQueueStats60Sec.TabStop = true;
            // 
            // rbQueueStatsOnChange
            // 
            resources.ApplyResources(this.rbQueueStatsOnChange, "rbQueueStatsOnChange");
            this.rbQueueStatsOnChange.Name = "rbQueueStatsOnChange";
            this.rbQueueStatsOnChange.TabStop = true;
            // 
            // groupBoxAgentPreview
            // 
            this.groupBoxAgentPreview.Controls.Add(this.checkBoxAllowAgentPreview);
            resources.ApplyResources(this.groupBoxAgentPreview, "groupBoxAgentPreview");
            this.groupBoxAgentPreview.Name = "groupBoxAgentPreview";
            this.groupBoxAgentPreview.TabStop = false;
            // 
            // checkBoxAllowAgentPreview
            // 
            resources.ApplyResources(this.checkBoxAllowAgentPreview, "checkBoxAllowAgentPreview");
            this.checkBoxAllowAgentPreview.Name = "checkBoxAllowAgentPreview";
            this.checkBoxAllowAgentPreview.UseVisualStyleBackColor = true;
            // 
            // groupBoxReplyTemplateLocation
            // 
            this.groupBoxReplyTemplateLocation.Controls.Add(this.buttonReplyTemplateLocation);
            this.groupBoxReplyTemplateLocation.Controls.Add(this.textBoxReplyTemplateLocation);
            this.groupBoxReplyTemplateLocation.Controls.Add(this.labelReplyTemplateLocation);
            resources.ApplyResources(this.groupBoxReplyTemplateLocation, "groupBoxReplyTemplateLocation");
            this.groupBoxReplyTemplateLocation.Name = "groupBoxReplyTemplateLocation";
            this.groupBoxReplyTemplateLocation.TabStop = false;
            // 
            // buttonReplyTemplateLocation
            // 
            this.buttonReplyTemplateLocation.Image = global::YourSiteExplorer.Properties.Resources.btn_browse14x14;
            resources.ApplyResources(this.buttonReplyTemplateLocation, "buttonReplyTemplateLocation");
            this.buttonReplyTemplateLocation.Name = "buttonReplyTemplateLocation";
            this.buttonReplyTemplateLocation.UseVisualStyleBackColor = true;
            this.buttonReplyTemplateLocation.Click += new System.EventHandler(this.ButtonReplyTemplateLocationClick);
            // 
            // textBoxReplyTemplateLocation
            // 
            resources.ApplyResources(this.textBoxReplyTemplateLocation, "textBoxReplyTemplateLocation");
            this.textBoxReplyTemplateLocation.Name = "textBoxReplyTemplateLocation";
            // 
            // labelReplyTemplateLocation
            // 
            resources.ApplyResources(this.labelReplyTemplateLocation, "labelReplyTemplateLocation");
            this.labelReplyTemplateLocation.Name = "labelReplyTemplateLocation";
            // 
            // tabPageAdvDataSummaryOptions
            // 
            resources.ApplyResources(this.tabPageAdvDataSummaryOptions, "tabPageAdvDataSummaryOptions");
            this.tabPageAdvDataSummaryOptions.Controls.Add(this.tableLayoutPanel2);
            this.tabPageAdvDataSummaryOptions.Image = null;
            this.tabPageAdvDataSummaryOptions.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageAdvDataSummaryOptions.Name = "tabPageAdvDataSummaryOptions";
            this.tabPageAdvDataSummaryOptions.ShowCloseButton = true;
            this.tabPageAdvDataSummaryOptions.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageAdvDataSummaryOptions.ThemesEnabled = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.mDataSummaryOptionsGroupBox, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.grpSummaryOptions, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // mDataSummaryOptionsGroupBox
            // 
            resources.ApplyResources(this.mDataSummaryOptionsGroupBox, "mDataSummaryOptionsGroupBox");
            this.mDataSummaryOptionsGroupBox.Controls.Add(this.mGeneralDataSummaryLayoutPanel);
            this.mDataSummaryOptionsGroupBox.Name = "mDataSummaryOptionsGroupBox";
            this.mDataSummaryOptionsGroupBox.TabStop = false;
            // 
            // mGeneralDataSummaryLayoutPanel
            // 
            resources.ApplyResources(this.mGeneralDataSummaryLayoutPanel, "mGeneralDataSummaryLayoutPanel");
            this.mGeneralDataSummaryLayoutPanel.Controls.Add(this.mResetBusyTimeCheckBox, 0, 2);
            this.mGeneralDataSummaryLayoutPanel.Controls.Add(this.chkEntOperates, 0, 1);
            this.mGeneralDataSummaryLayoutPanel.Controls.Add(this.chkTraceReporting, 0, 3);
            this.mGeneralDataSummaryLayoutPanel.Name = "mGeneralDataSummaryLayoutPanel";
            // 
            // mResetBusyTimeCheckBox
            // 
            resources.ApplyResources(this.mResetBusyTimeCheckBox, "mResetBusyTimeCheckBox");
            this.mResetBusyTimeCheckBox.Name = "mResetBusyTimeCheckBox";
            this.mResetBusyTimeCheckBox.UseVisualStyleBackColor = true;
            // 
            // chkEntOperates
            // 
            resources.ApplyResources(this.chkEntOperates, "chkEntOperates");
            this.chkEntOperates.Name = "chkEntOperates";
            this.chkEntOperates.UseVisualStyleBackColor = true;
            // 
            // chkTraceReporting
            // 
            resources.ApplyResources(this.chkTraceReporting, "chkTraceReporting");
            this.chkTraceReporting.Checked = true;
            this.chkTraceReporting.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTraceReporting.Name = "chkTraceReporting";
            this.chkTraceReporting.UseVisualStyleBackColor = true;
            // 
            // grpSummaryOptions
            // 
            resources.ApplyResources(this.grpSummaryOptions, "grpSummaryOptions");
            this.grpSummaryOptions.Controls.Add(this.tlpSummaryOptions);
            this.grpSummaryOptions.Name = "grpSummaryOptions";
            this.grpSummaryOptions.TabStop = false;
            // 
            // tlpSummaryOptions
            // 
            resources.ApplyResources(this.tlpSummaryOptions, "tlpSummaryOptions");
            this.tlpSummaryOptions.Controls.Add(this.chkManualSummary, 0, 0);
            this.tlpSummaryOptions.Controls.Add(this.chkMaintenanceSummary, 0, 1);
            this.tlpSummaryOptions.Name = "tlpSummaryOptions";
            // 
            // chkManualSummary
            // 
            resources.ApplyResources(this.chkManualSummary, "chkManualSummary");
            this.chkManualSummary.Name = "chkManualSummary";
            this.chkManualSummary.UseVisualStyleBackColor = true;
            // 
            // chkMaintenanceSummary
            // 
            resources.ApplyResources(this.chkMaintenanceSummary, "chkMaintenanceSummary");
            this.chkMaintenanceSummary.Name = "chkMaintenanceSummary";
            this.chkMaintenanceSummary.UseVisualStyleBackColor = true;
            // 
            // textBoxExternalChatServerUrl
            // 
            bannerTextInfo1.Visible = true;
            this.bannerTextProvider.SetBannerText(this.textBoxExternalChatServerUrl, bannerTextInfo1);
            resources.ApplyResources(this.textBoxExternalChatServerUrl, "textBoxExternalChatServerUrl");
            this.textBoxExternalChatServerUrl.Name = "textBoxExternalChatServerUrl";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Image = global::YourSiteExplorer.Properties.Resources.Transparent16x16;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            this.toolTipURLValid.SetToolTip(this.pictureBox2, resources.GetString("pictureBox2.ToolTip"));
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::YourSiteExplorer.Properties.Resources.Transparent16x16;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.toolTipURLValid.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip"));
            // 
            // labelComputerName
            // 
            resources.ApplyResources(this.labelComputerName, "labelComputerName");
            this.labelComputerName.Name = "labelComputerName";
            // 
            // entityCollectionComputerName
            // 
            this.entityCollectionComputerName.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.entityCollectionComputerName, "entityCollectionComputerName");
            this.entityCollectionComputerName.CustomHandlingOfClear = false;
            this.entityCollectionComputerName.Name = "entityCollectionComputerName";
            this.entityCollectionComputerName.ShowClearButton = false;
            this.entityCollectionComputerName.ShowClearButtonOnDisabled = false;
            this.entityCollectionComputerName.ShowLaunchButton = false;
            this.entityCollectionComputerName.ShowLaunchButtonOnDisabled = false;
            this.entityCollectionComputerName.LaunchSelectionDialog += new System.EventHandler(this.entityCollectionComputerName_LaunchSelectionDialog);
            // 
            // entityCollectionMailServer
            // 
            resources.ApplyResources(this.entityCollectionMailServer, "entityCollectionMailServer");
            this.entityCollectionMailServer.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.entityCollectionMailServer.CustomHandlingOfClear = false;
            this.entityCollectionMailServer.Name = "entityCollectionMailServer";
            this.entityCollectionMailServer.ShowClearButton = false;
            this.entityCollectionMailServer.ShowClearButtonOnDisabled = false;
            this.entityCollectionMailServer.ShowLaunchButton = false;
            this.entityCollectionMailServer.ShowLaunchButtonOnDisabled = false;
            this.entityCollectionMailServer.LaunchSelectionDialog += new System.EventHandler(this.EntityCollectionMailServerLaunchSelectionDialog);
            this.entityCollectionMailServer.LaunchAddNewDialog += new System.EventHandler(this.entityCollectionMailServer_LaunchAddNewDialog);
            this.entityCollectionMailServer.ClearButtonClicked += new System.EventHandler(this.entityCollectionMailServer_ClearButtonClicked);
            this.entityCollectionMailServer.LaunchEditDialog += new System.EventHandler(this.entityCollectionMailServer_LaunchEditDialog);
            // 
            // labelMailServer
            // 
            resources.ApplyResources(this.labelMailServer, "labelMailServer");
            this.labelMailServer.Name = "labelMailServer";
            // 
            // labelAutoReponseUsername
            // 
            resources.ApplyResources(this.labelAutoReponseUsername, "labelAutoReponseUsername");
            this.labelAutoReponseUsername.Name = "labelAutoReponseUsername";
            // 
            // textBoxUsername
            // 
            resources.ApplyResources(this.textBoxUsername, "textBoxUsername");
            this.textBoxUsername.Name = "textBoxUsername";
            // 
            // labelSMSModem
            // 
            resources.ApplyResources(this.labelSMSModem, "labelSMSModem");
            this.labelSMSModem.Name = "labelSMSModem";
            // 
            // entityCollectionSMSModem
            // 
            this.entityCollectionSMSModem.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            resources.ApplyResources(this.entityCollectionSMSModem, "entityCollectionSMSModem");
            this.entityCollectionSMSModem.CustomHandlingOfClear = false;
            this.entityCollectionSMSModem.Name = "entityCollectionSMSModem";
            this.entityCollectionSMSModem.ShowClearButton = false;
            this.entityCollectionSMSModem.ShowClearButtonOnDisabled = false;
            this.entityCollectionSMSModem.ShowLaunchButton = false;
            this.entityCollectionSMSModem.ShowLaunchButtonOnDisabled = false;
            this.entityCollectionSMSModem.LaunchSelectionDialog += new System.EventHandler(this.OnSmsProviderLaunchSelectionDialogClicked);
            this.entityCollectionSMSModem.ClearButtonClicked += new System.EventHandler(this.entityCollectionSMSModem_ClearButtonClicked);
            // 
            // labelInternalChatServerUrl
            // 
            resources.ApplyResources(this.labelInternalChatServerUrl, "labelInternalChatServerUrl");
            this.labelInternalChatServerUrl.Name = "labelInternalChatServerUrl";
            // 
            // textBoxInternalChatServerUrl
            // 
            resources.ApplyResources(this.textBoxInternalChatServerUrl, "textBoxInternalChatServerUrl");
            this.textBoxInternalChatServerUrl.Name = "textBoxInternalChatServerUrl";
            // 
            // labelExternalChatServerUrl
            // 
            resources.ApplyResources(this.labelExternalChatServerUrl, "labelExternalChatServerUrl");
            this.labelExternalChatServerUrl.Name = "labelExternalChatServerUrl";
            // 
            // labelSite
            // 
            resources.ApplyResources(this.labelSite, "labelSite");
            this.labelSite.Name = "labelSite";
            // 
            // entityCollectionSite
            // 
            resources.ApplyResources(this.entityCollectionSite, "entityCollectionSite");
            this.entityCollectionSite.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.entityCollectionSite.CustomHandlingOfClear = false;
            this.entityCollectionSite.Name = "entityCollectionSite";
            this.entityCollectionSite.ShowClearButton = false;
            this.entityCollectionSite.ShowClearButtonOnDisabled = false;
            this.entityCollectionSite.ShowLaunchButton = false;
            this.entityCollectionSite.ShowLaunchButtonOnDisabled = false;
            this.entityCollectionSite.LaunchSelectionDialog += new System.EventHandler(this.entityCollectionSite_LaunchSelectionDialog);
            this.entityCollectionSite.LaunchAddNewDialog += new System.EventHandler(this.entityCollectionSite_LaunchAddNewDialog);
            this.entityCollectionSite.LaunchEditDialog += new System.EventHandler(this.entityCollectionSite_LaunchEditDialog);
            // 
            // lblMediaServerID
            // 
            resources.ApplyResources(this.lblMediaServerID, "lblMediaServerID");
            this.lblMediaServerID.Name = "lblMediaServerID";
            // 
            // lblNodeID
            // 
            resources.ApplyResources(this.lblNodeID, "lblNodeID");
            this.lblNodeID.Name = "lblNodeID";
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CausesValidation = false;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnEnableCloudlink, 1, 13);
            this.tableLayoutPanel1.Controls.Add(this.chkCloudlinkEnabled, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.entityCollectionSMSModem, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutInternalChatUrl, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelSMSModem, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutExternalChatUrl, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.entityCollectionMailServer, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.labelMailServer, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.entityCollectionSite, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelInternalChatServerUrl, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelSite, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblNodeID, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblMediaServerID, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnMakeHistorical, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.labelExternalChatServerUrl, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelAutoReponseUsername, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.textBoxUsername, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.OpenMediaAPIDocLink, 1, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnEnableCloudlink
            // 
            resources.ApplyResources(this.btnEnableCloudlink, "btnEnableCloudlink");
            this.btnEnableCloudlink.Name = "btnEnableCloudlink";
            this.btnEnableCloudlink.UseVisualStyleBackColor = true;
            this.btnEnableCloudlink.Click += new System.EventHandler(this.btnEnableCloudlink_Click);
            // 
            // chkCloudlinkEnabled
            // 
            resources.ApplyResources(this.chkCloudlinkEnabled, "chkCloudlinkEnabled");
            this.chkCloudlinkEnabled.Name = "chkCloudlinkEnabled";
            this.chkCloudlinkEnabled.UseVisualStyleBackColor = true;
            // 
            // tableLayoutInternalChatUrl
            // 
            resources.ApplyResources(this.tableLayoutInternalChatUrl, "tableLayoutInternalChatUrl");
            this.tableLayoutInternalChatUrl.Controls.Add(this.textBoxInternalChatServerUrl, 0, 0);
            this.tableLayoutInternalChatUrl.Controls.Add(this.pictureBox2, 1, 0);
            this.tableLayoutInternalChatUrl.Name = "tableLayoutInternalChatUrl";
            // 
            // tableLayoutExternalChatUrl
            // 
            resources.ApplyResources(this.tableLayoutExternalChatUrl, "tableLayoutExternalChatUrl");
            this.tableLayoutExternalChatUrl.Controls.Add(this.textBoxExternalChatServerUrl, 0, 0);
            this.tableLayoutExternalChatUrl.Controls.Add(this.pictureBox1, 1, 0);
            this.tableLayoutExternalChatUrl.Name = "tableLayoutExternalChatUrl";
            // 
            // btnMakeHistorical
            // 
            resources.ApplyResources(this.btnMakeHistorical, "btnMakeHistorical");
            this.btnMakeHistorical.Name = "btnMakeHistorical";
            this.btnMakeHistorical.UseVisualStyleBackColor = true;
            this.btnMakeHistorical.Click += new System.EventHandler(this.btnMakeHistorical_Click);
            // 
            // OpenMediaAPIDocLink
            // 
            resources.ApplyResources(this.OpenMediaAPIDocLink, "OpenMediaAPIDocLink");
            this.OpenMediaAPIDocLink.LinkColor = System.Drawing.Color.RoyalBlue;
            this.OpenMediaAPIDocLink.Name = "OpenMediaAPIDocLink";
            this.OpenMediaAPIDocLink.TabStop = true;
            this.OpenMediaAPIDocLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnOpenMediaAPIDocLinkClicked);
            // 
            // ExchangeMediaServerPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ExchangeMediaServerPage";
            this.Load += new System.EventHandler(this.ExchangeMediaServerPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).EndInit();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.tabPageInboundRouting.ResumeLayout(false);
            this.tabPageOutboundRouting.ResumeLayout(false);
            this.mTabPageResponseRouting.ResumeLayout(false);
            this.tabPageAgentGreeting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.tabAdvanced.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.flowLayoutPanelAdvancedGeneral.ResumeLayout(false);
            this.flowLayoutPanelAdvancedGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSessionIdleTimeout)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBoxAgentPreview.ResumeLayout(false);
            this.groupBoxAgentPreview.PerformLayout();
            this.groupBoxReplyTemplateLocation.ResumeLayout(false);
            this.groupBoxReplyTemplateLocation.PerformLayout();
            this.tabPageAdvDataSummaryOptions.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.mDataSummaryOptionsGroupBox.ResumeLayout(false);
            this.mDataSummaryOptionsGroupBox.PerformLayout();
            this.mGeneralDataSummaryLayoutPanel.ResumeLayout(false);
            this.mGeneralDataSummaryLayoutPanel.PerformLayout();
            this.grpSummaryOptions.ResumeLayout(false);
            this.grpSummaryOptions.PerformLayout();
            this.tlpSummaryOptions.ResumeLayout(false);
            this.tlpSummaryOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutInternalChatUrl.ResumeLayout(false);
            this.tableLayoutInternalChatUrl.PerformLayout();
            this.tableLayoutExternalChatUrl.ResumeLayout(false);
            this.tableLayoutExternalChatUrl.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
