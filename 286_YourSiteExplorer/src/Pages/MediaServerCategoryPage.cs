/*
 * Shows media servers in a filterable grid and lets the user add, open and delete them. The Add
 * menu is trimmed by license in the constructor, and `LoadLicensingState` enables or disables each
 * remaining item each time the popup panel opens. Each Add handler builds a new server with preset
 * defaults, appends it to `DataSourceContainer.DataSource` and calls `AddRowToGrid(0)`. The page
 * keeps `m_collection` restricted by `WhereIsProgrammable` across load, reset and filter resets.
 * The license counts read that collection, and the grid's data source is read by
 * `AllowedToAddMccNodeType`.
 */
using Csla;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using Syncfusion.Linq;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using jaltaRen.Common;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.CustomControls.Types;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Utils;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using jaltaRen.Framework.Common.Collections;
    /// <summary>
    /// Category page for media servers, built on `CategoryPageBase`, which supplies the grid, the
    /// collection field and the load/reset hooks overridden here.
    /// </summary>
    public class MediaServerCategoryPage : CategoryPageBase
    {
        #region Fields

        /// <summary>
        /// Static, so all instances of the page share one sync controller; it is created once, when
        /// the type is first used.
        /// </summary>
        private static readonly IMediaSyncController mMediaSyncController = new MediaSyncController(new MediaSyncFactory());

        private IContainer components;
        /// <summary>
        /// Popup panel hosting the vertical `mnuAdd` menu; `OnAddRow` shows it at the Add button,
        /// and leaving it, losing focus or moving the mouse off the menu hides it again.
        /// </summary>
        private Panel pnlAddOptions;
        private MenuStrip mnuAdd;
        private ToolStripMenuItem tsAdd3300ICP;
        private ToolStripMenuItem tsAddChat;
        private ToolStripMenuItem tsAddOpenMedia;
        private ToolStripMenuItem tsAddEmail;
        private ToolStripMenuItem tsAddSMS;
        private ToolStripMenuItem tsAddSIP;

        #endregion

        #region Constructor

        public MediaServerCategoryPage()
        {
            InitializeComponent();

            // In the designer, license data is not read, so all six Add items stay in place.
            if (DesignModeUserControl.InDesignMode)
            {
                return;
            }

            if (!App.LicenseInfo.IsLicensedForChat)
            {
                mnuAdd.Items.Remove(tsAddChat);
            }

            if (!App.LicenseInfo.IsLicensedForEmail)
            {
                mnuAdd.Items.Remove(tsAddEmail);
            }

            if (!App.LicenseInfo.IsLicensedForSMS)
            {
                mnuAdd.Items.Remove(tsAddSMS);
            }

            if (!App.LicenseInfo.IsLicensedForOpenMedia)
            {
                mnuAdd.Items.Remove(tsAddOpenMedia);
            }

            // The voice item is removed only when both checks fail: not licensed for ElderixCC and
            // zero voice media server licenses. Either one alone keeps the item.
            if (!App.LicenseInfo.IsLicensedForElderixCC)
            {
                if (App.LicenseInfo.TotalVoiceMediaServerLicenses == 0)
                {
                    mnuAdd.Items.Remove(tsAdd3300ICP);
                }
            }

            if (!App.LicenseInfo.IsLicensedForSIPCC)
            {
                if (App.LicenseInfo.TotalSIPMediaServerLicenses == 0)
                {
                    mnuAdd.Items.Remove(tsAddSIP);
                }
            }

            // Sizes the popup to one item height per remaining item plus one spare row. For
            // example, with all six items left it is 7 heights tall; with Chat and Email removed
            // it is 5 heights tall.
            pnlAddOptions.Height = mnuAdd.Height = tsAdd3300ICP.Height * (mnuAdd.Items.Count + 1);

            // These four labels come from the localized `NodeTypes` names; the voice and SIP
            // labels keep the text applied from resources in `InitializeComponent`.
            tsAddEmail.Text = ResourceEnumConverter.ConvertToString(NodeTypes.EMailMediaServer);
            tsAddChat.Text = ResourceEnumConverter.ConvertToString(NodeTypes.ChatMediaServer);
            tsAddOpenMedia.Text = ResourceEnumConverter.ConvertToString(NodeTypes.OpenMediaMediaServer);
            tsAddSMS.Text = ResourceEnumConverter.ConvertToString(NodeTypes.SMSMediaServer);

            //// Overrides the default blue tooltip and customize with the new detail tooltip
            var addButton = groupingFilteredList.ToolStrip.Items.Find("toolStripButtonAdd", false).First();
            addButton.ToolTipText = null;
            addButton.AutoToolTip = false;
            // The same tooltip suppression is applied to every item still in the Add menu.
            mnuAdd.Items.ForEach<ToolStripItem>(item =>
            {
                item.AutoToolTip = false;
                item.ToolTipText = null;
            });
        }

        #endregion

        #region Properties

        /// <summary>
        /// Fixed identifier from `App`, so every instance of this page reports the same category
        /// ID.
        /// </summary>
        public override Guid ID
        {
            get { return App.MediaServerCategoryIdentifier; }
        }

        #endregion

        #region State Methods

        public override void LoadState()
        {
            // Binding is suspended before the collection is replaced, so the base load starts from
            // the new filtered collection.
            BindingSuspended = true;

            m_collection = new MediaServerCollection().WhereIsProgrammable();

            base.LoadState();
        }

        public override void ResetState()
        {
            // The base reset runs first and the collection is rebuilt afterwards, so the page ends
            // with a fresh programmable-only collection.
            base.ResetState();
            m_collection = new MediaServerCollection().WhereIsProgrammable();
        }

        public override void PageLoad()
        {
            base.PageLoad();
            // Set after `base.PageLoad()` so that the base step cannot turn the import button back
            // on.
            groupingFilteredList.ShowImportButton = false;
        }

        /// <summary>
        /// The Open In New Window menu item 
        /// is being clicked. 
        /// </summary>
        public override void OpenEntityInNewWindow()
        {
            // After the base opens the entity, the grid selection is cleared with its events
            // suspended, so clearing raises no selection events of its own. The `finally`
            // re-enables events even if clearing throws. The forced notification then reports the
            // change once, and the grid is reinitialized.
            base.OpenEntityInNewWindow();
            try
            {
                groupingFilteredList.Grid.Table.SelectedRecords.DisableEvents();
                groupingFilteredList.Grid.Table.SelectedRecords.Clear();
            }
            finally
            {
                groupingFilteredList.Grid.Table.SelectedRecords.EnableEvents();
            }

            OnForceSelectedRecordsChanged(this, new EventArgs());
            groupingFilteredList.Grid.Reinitialize();
        }

        protected override void ResetWhereClauseOnCollection()
        {
            // Clearing drops every filter, so the where-infos of a new programmable-only
            // collection are applied again; without this, a filter reset would show
            // non-programmable servers.
            m_collection.ClearWhere();
            m_collection.Where(new MediaServerCollection().WhereIsProgrammable().GetWhereInfos());
        }

        protected override void OnBeforeDelete(object sender, BeforeDeleteEventArgs aArgs)
        {
            // Only SIP servers are removed from media sync, one at a time, before the base delete
            // runs. `ToList` takes a snapshot of them first. Other server types go straight to the
            // base delete.
            aArgs.Entities.OfType<SIPMediaServer>().ToList().ForEach(mediaServer =>
                {
                    MediaSyncUtil.DeleteServer(mMediaSyncController, mediaServer);
                }
            );

            base.OnBeforeDelete(sender, aArgs);
        }

        #endregion

        protected override void InitializeGrid()
        {
            base.InitializeGrid();

            // Columns are built only once: if the page is already loaded or the grid already has a
            // data source, nothing below runs.
            if (IsLoaded || groupingFilteredList.Grid.DataSource != null)
            {
                return;
            }

            // Column changes are batched between `BeginUpdate` and `EndUpdate`; the `finally` ends
            // the update even if loading columns throws.
            groupingFilteredList.Grid.BeginUpdate();
            try
            {
                LoadColumns();

                if (App.LicenseInfo.IsLicensedForSIPCC)
                {
                    //// IsHistorical is not supported for SIP media servers, it applies only for voice media servers.
                    groupingFilteredList.Grid.TableDescriptor.Columns.Remove("IsHistorical");
                }

                groupingFilteredList.ShowGroupByToolBar = true;
                groupingFilteredList.ShowSearchToolBar = true;
                groupingFilteredList.Grid.TableDescriptor.Name = Properties.Resources.Extensions;
                groupingFilteredList.Grid.SortPositionChangedBehavior = GridListChangedInsertRemoveBehavior.InvalidateAll;
            }
            finally
            {
                groupingFilteredList.Grid.EndUpdate(true);
            }
        }

        protected override void InitializeCustomCellModels()
        {
            base.InitializeCustomCellModels();
            var gridModel = groupingFilteredList.Grid.TableModel;

            // The site column gets a browse-button cell. Its lambda fetches the site lookup list
            // when the cell needs it, rather than at registration, and the dialog lists sites by
            // name.
            AddLookupBrowseButtonCell(MediaServerBase.Properties.SiteRefId.Name, "SiteLookup", 
                new LookupBrowseButtonCellModel<SiteCollection, Sites>(gridModel,
                    () => LookupManagerEx.GetLookupValueList<SiteCollection>(LookUpManager.Sites), MediaServerBase.Properties.SiteRefId.Name),
                new BrowseEntityCollectionDialogInfo(Properties.Resources.SelectSiteTitle, Sites.Properties.Name.Name));

            // Registers an enum cell model under the name "MediaServerTypeViewer" that shows
            // `NodeTypes` values by their localized names.
            var mediaServerTypeViewerCellModel = new LocalizedEnumCellModel<NodeTypes>(groupingFilteredList.Grid.TableModel);
            GridHelper.InitializeCellModel(groupingFilteredList.Grid, "MediaServerTypeViewer", mediaServerTypeViewerCellModel);
        }

        protected override void OnAddRow(object sender, AddRowEventArgs e)
        {
            // Acts as a toggle: a second Add click while the panel is open closes it without
            // reloading licensing.
            if (pnlAddOptions.Visible)
            {
                pnlAddOptions.Visible = false;
                return;
            }

            // License state is recomputed before every showing, so items reflect servers added or
            // deleted since the panel last opened.
            LoadLicensingState();

            pnlAddOptions.Location = groupingFilteredList.AddButtonLocation;
            pnlAddOptions.Visible = true;
            pnlAddOptions.Focus();
        }

        protected override void OnGroupingFilteredListQueryConfirmDelete(object sender, QueryConfirmDeleteEventArgs e)
        {
            // Replaces the confirmation text with the media-server warning before the base shows
            // the dialog.
            e.MessageBoxArgs.Text = String.Format(Properties.Resources.WarningDeleteMediaServer);

            base.OnGroupingFilteredListQueryConfirmDelete(sender, e);
        }

        protected override void GridContextMenuStripOpening(object sender, CancelEventArgs e)
        {
            // With no current record, "open in new window" is hidden.
            bool visible = groupingFilteredList.Grid.Table.CurrentRecord != null;

            if (visible)
            {
                var obj = groupingFilteredList.Grid.Table.CurrentRecord.GetData() as MediaServerBase;
                if (obj != null)
                {
                    // Exact type comparison: subclasses of these six types do not match, and
                    // `SIPMediaServer` is not listed, so SIP rows hide the item. A row whose data
                    // is not a `MediaServerBase` also hides it.
                    visible = obj.GetType() == typeof(ICP3300MediaServer) ||
                               obj.GetType() == typeof(EmailMediaServer) ||
                               obj.GetType() == typeof(ChatMediaServer) ||
                               obj.GetType() == typeof(OpenMediaMediaServer) ||
                               obj.GetType() == typeof(SmsMediaServer) || 
                               obj.GetType() == typeof(SX200MediaServer);
                }
                else
                {
                    visible = false;
                }
            }

            openInNewWindowToolStripMenuItem.Visible = visible;
        }

        /// <summary>
        /// Executed when the rows have been deleted
        /// </summary>
        protected override void OnAfterDeleteRows()
        {
            base.OnAfterDeleteRows();
            // Resets the lookup manager after the base has finished deleting rows.
            LookupManagerEx.Reset();
        }

        #region Event Handlers

        private void tsAdd3300ICP_Click(object sender, EventArgs e)
        {
            var mediaServer = ICP3300MediaServer.New();
            mediaServer.Name = String.Empty;
            mediaServer.MediaServerType = NodeTypes.VoiceMediaServer;
            mediaServer.MediaServerFamilyType = NodeFamilies.VoiceMediaServer;
            mediaServer.MediaServerFunctionType = MediaServerFunction.PhoneSystem;
            // Call accounting is switched on only while the allocation still has at least one
            // call-accounting media server license left; at 0 it stays off.
            mediaServer.IsLicensedForCallAccounting = (App.LicenseInfo.GetAllocation().RemainingCallAccountingMediaServerLicenses > 0);
            mediaServer.AuditHoldingCalls = AuditTimeType.Seconds15;
            mediaServer.AuditPrimeLineCalls = AuditTimeType.Seconds60;
            mediaServer.AuditSecondaryCalls = AuditTimeType.Seconds15;
            // The country is filled from the server settings; see `SetCountryAndArea`.
            SetCountryAndArea(mediaServer);
            mediaServer.MiTAIRunTimeVersion = 5;
            mediaServer.MaxMessagePerSecond = 10;
            mediaServer.RunSimulationForThisManyPBXDays = 5;
            mediaServer.RunSimulationSpeedAtThisMultiplier = 3;
            mediaServer.RunSimulationStartTime = 32;
            mediaServer.RunSimulationEndTime = 64;
            mediaServer.MiTAIPort = "8000";

            // The new server is added to the data source before its grid row is created by
            // `AddRowToGrid(0)`.
            DataSourceContainer.DataSource.Add(mediaServer);
            AddRowToGrid(0);
        }

        private void tsAddChat_Click(object sender, EventArgs e)
        {
            var mediaServer = ChatMediaServer.New();
            mediaServer.Name = String.Empty;

            mediaServer.MediaServerType = NodeTypes.ChatMediaServer;
            // This family is replaced with `ChatMediaServer` by `AfterNewMccMediaServiceAdded`
            // after the row is added, so the stored family is `ChatMediaServer`.
            mediaServer.MediaServerFamilyType = NodeFamilies.WebChat;
            mediaServer.MediaServerFunctionType = MediaServerFunction.PhoneSystem;
            // Validation is disabled on each default workflow right after it is assigned.
            mediaServer.InboundWorkflow = WorkflowHelper.GetDefaultWorkflow(
                DefaultWorkflowProvider.DefaultWorkflow.MCCChatInboundVoice);
            mediaServer.InboundWorkflow.EnableValidationRule = false;
            mediaServer.ResponseWorkflow = WorkflowHelper.GetDefaultWorkflow(
                DefaultWorkflowProvider.DefaultWorkflow.MCCChatAgentInIdle);
            mediaServer.ResponseWorkflow.EnableValidationRule = false;
            
            DataSourceContainer.DataSource.Add(mediaServer);
            AddRowToGrid(0);
            AfterNewMccMediaServiceAdded(mediaServer, NodeFamilies.ChatMediaServer);
        }

        private void tsAddOpenMediaClick(object sender, EventArgs e)
        {
            var mediaServer = OpenMediaMediaServer.New();
            mediaServer.Name = String.Empty;
            mediaServer.MediaServerType = NodeTypes.OpenMediaMediaServer;
            mediaServer.MediaServerFamilyType = NodeFamilies.OmMediaServer;
            mediaServer.MediaServerFunctionType = MediaServerFunction.PhoneSystem;
            mediaServer.InboundWorkflow = WorkflowHelper.GetDefaultWorkflow(
                DefaultWorkflowProvider.DefaultWorkflow.OmInboundWorkflow);
            mediaServer.ResponseWorkflow = WorkflowHelper.GetDefaultWorkflow(
                DefaultWorkflowProvider.DefaultWorkflow.OmResponseWorkflow);
            mediaServer.InboundWorkflow.EnableValidationRule = false;
            mediaServer.ResponseWorkflow.EnableValidationRule = false;
            
            DataSourceContainer.DataSource.Add(mediaServer);
            AddRowToGrid(0);
            AfterNewMccMediaServiceAdded(mediaServer, NodeFamilies.OmMediaServer);
        }

        private void tsAddEmail_Click(object sender, EventArgs e)
        {
            var mediaServer = EmailMediaServer.New();
            mediaServer.Name = String.Empty;

            mediaServer.MediaServerType = NodeTypes.EMailMediaServer;
            // Overwritten with `EmailMediaServer` by `AfterNewMccMediaServiceAdded` at the end of
            // this handler.
            mediaServer.MediaServerFamilyType = NodeFamilies.WebChat;
            mediaServer.MediaServerFunctionType = MediaServerFunction.PhoneSystem;
            mediaServer.InboundWorkflow = WorkflowHelper.GetDefaultWorkflow(
                DefaultWorkflowProvider.DefaultWorkflow.MCCEmailInboundVoice);
            mediaServer.InboundWorkflow.EnableValidationRule = false;
            mediaServer.ResponseWorkflow = WorkflowHelper.GetDefaultWorkflow(
                DefaultWorkflowProvider.DefaultWorkflow.MCCEmailResponse);
            mediaServer.ResponseWorkflow.EnableValidationRule = false;

            DataSourceContainer.DataSource.Add(mediaServer);
            AddRowToGrid(0);
            AfterNewMccMediaServiceAdded(mediaServer, NodeFamilies.EmailMediaServer);
        }

        private void tsAddSMS_Click(object sender, EventArgs e)
        {
            var mediaServer = SmsMediaServer.New();
            mediaServer.Name = String.Empty;

            mediaServer.MediaServerType = NodeTypes.SMSMediaServer;
            // Overwritten with `SMSMediaServer` by `AfterNewMccMediaServiceAdded` at the end of
            // this handler.
            mediaServer.MediaServerFamilyType = NodeFamilies.WebChat;
            mediaServer.MediaServerFunctionType = MediaServerFunction.PhoneSystem;
            mediaServer.InboundWorkflow = WorkflowHelper.GetDefaultWorkflow(
                DefaultWorkflowProvider.DefaultWorkflow.MCCSMSInboundVoice);
            mediaServer.InboundWorkflow.EnableValidationRule = false;
            // Unlike the other media handlers, the SMS response workflow is a template workflow
            // and keeps its validation rule enabled.
            mediaServer.ResponseWorkflow = WorkflowHelper.GetDefaultWorkflow(
                PlatformType.DomainObject, WorkflowType.SmsTemplateWorkflow, String.Empty);  // Domain object template
            mediaServer.ResponseWorkflow.EnableValidationRule = true;

            DataSourceContainer.DataSource.Add(mediaServer);
            AddRowToGrid(0);
            AfterNewMccMediaServiceAdded(mediaServer, NodeFamilies.SMSMediaServer);
        }

        private static void SetCountryAndArea(MediaServerBase mediaServer)
        {
            // When `Server.CountryId` is `Guid.Empty`, the country is looked up by
            // `Server.Country` name. If that finds nothing, `CountryRefID` is set to `Guid.Empty`.
            var countryId = Server.CountryId;
            if (countryId == Guid.Empty)
            {
                var countryLookup = LookupManagerEx.GetLookupValueList<CountryCollection>().FindByName(Server.Country);
                if (countryLookup != null)
                {
                    countryId = countryLookup.ID;
                }
            }
            mediaServer.CountryRefID = countryId;
        }

        private void tsAddSIP_Click(object sender, EventArgs e)
        {
            var mediaServer = SIPMediaServer.New();
            mediaServer.Name = String.Empty;
            mediaServer.MediaServerType = NodeTypes.SIPMediaServer;
            mediaServer.MediaServerFamilyType = NodeFamilies.VoiceMediaServer;
            mediaServer.MediaServerFunctionType = MediaServerFunction.PhoneSystem;
            // All three audit intervals are 15 seconds here, whereas the 3300 ICP handler uses 60
            // seconds for prime-line calls.
            mediaServer.AuditHoldingCalls = AuditTimeType.Seconds15;
            mediaServer.AuditPrimeLineCalls = AuditTimeType.Seconds15;
            mediaServer.AuditSecondaryCalls = AuditTimeType.Seconds15;
            SetCountryAndArea(mediaServer);
            mediaServer.SubnetMask = "255.255.255.255";
            // All three default workflows are chosen with the "SIP" argument: the inbound voice
            // workflow, the outbound workflow and the agent greeting workflow.
            mediaServer.InboundWorkflow = WorkflowHelper.GetDefaultWorkflow(PlatformType.MCC, WorkflowType.Voice,
                "SIP");
            mediaServer.OutboundWorkflow = WorkflowHelper.GetDefaultWorkflow(
                DefaultWorkflowProvider.DefaultWorkflow.MCCOutboundVoice, "SIP");
            mediaServer.AgentGreetingWorkflow = WorkflowHelper.GetDefaultWorkflow(
                DefaultWorkflowProvider.DefaultWorkflow.MCCAgentGreetingWorkFlowVoice, "SIP");
            DataSourceContainer.DataSource.Add(mediaServer);
            AddRowToGrid(0);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Sets the family on a server that is already in the data source and grid; the media Add
        /// handlers call it last.
        /// </summary>
        private static void AfterNewMccMediaServiceAdded(MediaServerBase newMediaService, NodeFamilies family)
        {
            newMediaService.MediaServerFamilyType = family;
        }

        private void LoadLicensingState()
        {
            var licenseInformation = App.LicenseInfo;
            LicenseAllocation allocation = licenseInformation.GetAllocation();

            // Counts servers of type `VoiceMediaServerBase` that are not historical. For example,
            // 3 voice licenses with 3 such servers leave 0 available, so the voice item is
            // disabled; 4 licenses would leave 1 and enable it.
            int usedVoiceCount = m_collection.Count(lMediaServer => lMediaServer is VoiceMediaServerBase
                && !(lMediaServer as VoiceMediaServerBase).IsHistorical);
            int availableVoiceLicenses = licenseInformation.TotalVoiceMediaServerLicenses - usedVoiceCount;
            tsAdd3300ICP.Enabled = availableVoiceLicenses > 0;

            // Same rule for SIP: total SIP licenses minus non-historical `SIPMediaServer` entries
            // in `m_collection` must be above 0.
            int usedSIPCount = m_collection.Count(lMediaServer => lMediaServer is SIPMediaServer
                && !((SIPMediaServer)lMediaServer).IsHistorical);
            int availableSIPLicenses = licenseInformation.TotalSIPMediaServerLicenses - usedSIPCount;
            tsAddSIP.Enabled = availableSIPLicenses > 0;

            // With site-based security, the allocation counts are not consulted; each media type
            // is enabled only by `AllowedToAddMccNodeType`.
            if (LookUpManager.Enterprise.UseSiteBasedSecurity)
            {
                tsAddOpenMedia.Enabled = AllowedToAddMccNodeType(NodeTypes.OpenMediaMediaServer);
                tsAddChat.Enabled = AllowedToAddMccNodeType(NodeTypes.ChatMediaServer);
                tsAddEmail.Enabled = AllowedToAddMccNodeType(NodeTypes.EMailMediaServer);
                tsAddSMS.Enabled = AllowedToAddMccNodeType(NodeTypes.SMSMediaServer);
            }
            else if (allocation.RemainingMccNodeLicenses > 0)
            {
                tsAddOpenMedia.Enabled = allocation.RemainingOpenMediaNodeLicenses > 0;
                tsAddChat.Enabled = allocation.RemainingChatNodeLicenses > 0;
                tsAddEmail.Enabled = allocation.RemainingEmailNodeLicenses > 0;
                tsAddSMS.Enabled = allocation.RemainingSMSNodeLicenses > 0;
            }
            else
            {
                tsAddOpenMedia.Enabled = tsAddChat.Enabled = tsAddEmail.Enabled =
                   tsAddSMS.Enabled = false;
            }

        }

        private bool AllowedToAddMccNodeType(NodeTypes mccNodeType)
        {
            // Returns true only when the page's data source has no server of this type and the
            // lookup manager knows no non-historical server of this type. Any match in either
            // place returns false.
            if (DataSourceContainer.DataSource.Cast<MediaServerBase>().All(mediaServer =>
                mediaServer.MediaServerType != mccNodeType))
            {
                //If all created servers are historical
                return
                    !LookUpManager.MediaServersAll.Any(
                        node => !node.IsHistorical && node.MediaServerType == mccNodeType);
            }

            return false;
        }
        #endregion

        #region Menu Item Mouse Events

        /// <summary>
        /// Moving the mouse off the menu hides the popup, as do leaving the panel and losing focus
        /// in the handlers below.
        /// </summary>
        private void MnuAddOnMouseLeave(object sender, EventArgs eventArgs)
        {
            pnlAddOptions.Visible = false;
        }

        private void PnlAddOptionsOnLeave(object sender, EventArgs e)
        {
            pnlAddOptions.Visible = false;
        }

        private void PnlAddOptionsOnLostFocus(object sender, EventArgs e)
        {
            pnlAddOptions.Visible = false;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes designer components only when called from `Dispose()`, not from a finalizer,
        /// then lets the base dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the Add popup: six menu items stacked vertically inside a bordered panel. Five of
        /// them start checked and toggle their check on click; the SIP item does not. Handlers are
        /// wired here and the localized text comes from resources. The three `SetChildIndex(…, 0)`
        /// calls run in order, so the panel set last ends on top of the z-order and draws over the
        /// header and content.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(MediaServerCategoryPage));
            pnlAddOptions = new Panel();
            mnuAdd = new MenuStrip();
            tsAdd3300ICP = new ToolStripMenuItem();
            tsAddEmail = new ToolStripMenuItem();
            tsAddChat = new ToolStripMenuItem();
            tsAddSMS = new ToolStripMenuItem();
            tsAddOpenMedia = new ToolStripMenuItem();
            tsAddSIP = new ToolStripMenuItem();
            ((ISupportInitialize)mDataSourceChangedTimer).BeginInit();
            panelContentContainer.SuspendLayout();
            pnlAddOptions.SuspendLayout();
            mnuAdd.SuspendLayout();
            SuspendLayout();
            //
            // mDataSourceChangedTimer
            //
            mDataSourceChangedTimer.Enabled = false;
            //
            // informationBarControl
            //
            informationBarControl.CloseVisible = true;
            informationBarControl.FixItVisible = true;
            resources.ApplyResources(informationBarControl, "informationBarControl");
            //
            // panelContentContainer
            //
            resources.ApplyResources(panelContentContainer, "panelContentContainer");
            //
            // groupingFilteredList
            //
            groupingFilteredList.IsSupportedQuickSetUp = false;
            groupingFilteredList.ShowEditButton = true;
            resources.ApplyResources(groupingFilteredList, "groupingFilteredList");
            //
            // kryptonHeader
            //
            resources.ApplyResources(kryptonHeader, "kryptonHeader");
            kryptonHeader.Name = "kryptonHeader";
            kryptonHeader.StateCommon.Back.Color1 = Color.FromArgb(153, 180, 209);
            kryptonHeader.StateCommon.Back.ImageStyle = PaletteImageStyle.CenterMiddle;
            kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            kryptonHeader.Values.Image = (Image)resources.GetObject("kryptonHeader.Values.Image");
            //
            // pnlAddOptions
            //
            resources.ApplyResources(pnlAddOptions, "pnlAddOptions");
            pnlAddOptions.BackColor = SystemColors.GradientActiveCaption;
            pnlAddOptions.BorderStyle = BorderStyle.FixedSingle;
            pnlAddOptions.Controls.Add(mnuAdd);
            pnlAddOptions.Name = "pnlAddOptions";
            pnlAddOptions.Leave += PnlAddOptionsOnLeave;
            pnlAddOptions.LostFocus += PnlAddOptionsOnLostFocus;
            //
            // mnuAdd
            //
            mnuAdd.AllowMerge = false;
            resources.ApplyResources(mnuAdd, "mnuAdd");
            mnuAdd.Items.AddRange(new ToolStripItem[]
            {
                tsAdd3300ICP,
                tsAddEmail,
                tsAddChat,
                tsAddSMS,
                tsAddOpenMedia,
                tsAddSIP
            });
            mnuAdd.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            mnuAdd.Name = "mnuAdd";
            mnuAdd.MouseLeave += MnuAddOnMouseLeave;
            //
            // tsAdd3300ICP
            //
            tsAdd3300ICP.Checked = true;
            tsAdd3300ICP.CheckOnClick = true;
            tsAdd3300ICP.CheckState = CheckState.Checked;
            resources.ApplyResources(tsAdd3300ICP, "tsAdd3300ICP");
            tsAdd3300ICP.Name = "tsAdd3300ICP";
            tsAdd3300ICP.Click += tsAdd3300ICP_Click;
            //
            // tsAddEmail
            //
            tsAddEmail.Checked = true;
            tsAddEmail.CheckOnClick = true;
            tsAddEmail.CheckState = CheckState.Checked;
            tsAddEmail.Name = "tsAddEmail";
            resources.ApplyResources(tsAddEmail, "tsAddEmail");
            tsAddEmail.Click += tsAddEmail_Click;
            //
            // tsAddChat
            //
            tsAddChat.Checked = true;
            tsAddChat.CheckOnClick = true;
            tsAddChat.CheckState = CheckState.Checked;
            tsAddChat.Name = "tsAddChat";
            resources.ApplyResources(tsAddChat, "tsAddChat");
            tsAddChat.Click += tsAddChat_Click;
            //
            // tsAddSMS
            //
            tsAddSMS.Checked = true;
            tsAddSMS.CheckOnClick = true;
            tsAddSMS.CheckState = CheckState.Checked;
            tsAddSMS.Name = "tsAddSMS";
            resources.ApplyResources(tsAddSMS, "tsAddSMS");
            tsAddSMS.Click += tsAddSMS_Click;
            //
            // tsAddOpenMedia
            //
            tsAddOpenMedia.Checked = true;
            tsAddOpenMedia.CheckOnClick = true;
            tsAddOpenMedia.CheckState = CheckState.Checked;
            tsAddOpenMedia.Name = "tsAddOpenMedia";
            resources.ApplyResources(tsAddOpenMedia, "tsAddOpenMedia");
            tsAddOpenMedia.Click += tsAddOpenMediaClick;
            //
            // tsAddSIP
            //
            tsAddSIP.Name = "tsAddSIP";
            resources.ApplyResources(tsAddSIP, "tsAddSIP");
            tsAddSIP.Click += tsAddSIP_Click;
            //
            // MediaServerCategoryPage
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlAddOptions);
            HeaderVisible = true;
            Name = "MediaServerCategoryPage";
            UsePagingControl = true;
            Controls.SetChildIndex(kryptonHeader, 0);
            Controls.SetChildIndex(panelContentContainer, 0);
            Controls.SetChildIndex(pnlAddOptions, 0);
            ((ISupportInitialize)mDataSourceChangedTimer).EndInit();
            panelContentContainer.ResumeLayout(false);
            pnlAddOptions.ResumeLayout(false);
            pnlAddOptions.PerformLayout();
            mnuAdd.ResumeLayout(false);
            mnuAdd.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
