/*
 * Edits one SIP media server record on a tabbed page. The constructor builds the layout, fills the
 * server-type list and wires the IP-address display before any data source exists. LoadState then
 * binds each control to a SIPMediaServer property while binding is suspended, and loads the
 * endpoint and node membership lists. Handlers registered in hookEvents take user choices from
 * dialogs, grids and the shared workflow manager. They write those choices back into the data
 * source, mark the page dirty and revalidate. hookEvents and unhookEvents pair every subscription,
 * and several handlers assume DataSource has been set by an earlier LoadState.
 */
namespace YourSiteExplorer.Pages
{
    using System;
    using Csla;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Forms;

    using jaltaRen.CallRecording;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.OCS;
    using jaltaRen.Configuration.BusinessObjects.SIP;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;
    using jaltaRen.CustomControls;
    using jaltaRen.CustomControls.Dialog;
    using jaltaRen.CustomControls.Types;
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.Common.Logging;

    using YourSiteExplorer.Dialogs;
    using YourSiteExplorer.Dialogs.Ivr;
    using YourSiteExplorer.ObjectModel;
    using YourSiteExplorer.ObjectModel.Types;
    using YourSiteExplorer.Properties;
    using YourSiteExplorer.Utils;
    using YourSiteExplorer.Workflow.Definitions;

    using Elderix.Routing.Workflow.Common;
    using Elderix.Routing.Workflow.Common.Telephony;
    using Elderix.Routing.Workflow.Presentation.Designer.Base;

    using OCS = jaltaRen.Configuration.BusinessObjects.OCS;

    public partial class SipMediaServerPage : MediaServerBasePage
    {
        #region Public Properties (1) 

        /// <summary>
        /// Replaces the base DataSource with a typed view. The as cast gives null when the base
        /// object is not a SIPMediaServer, so every member below that dereferences it expects a SIP
        /// server to be assigned.
        /// </summary>
        public new SIPMediaServer DataSource
        {
            get
            {
                return base.DataSource as SIPMediaServer;
            }
        }

        #endregion Public Properties 

        #region Constructors (1) 

        /// <summary>
        /// Runs once per page instance, before any data source is assigned. It only adjusts
        /// controls, tab visibility and lists, so nothing here may read DataSource.
        /// </summary>
        public SipMediaServerPage()
        {
            this.InitializeComponent();
            LicenseInformation licenseInformation = App.LicenseInfo;
            // The agent greeting tab needs the ACD license and outbound routing needs the premium
            // IVR license. Inbound routing is always shown and response routing is always hidden
            // on this page.
            this.tabPageAgentGreeting.TabVisible = licenseInformation.IsLicensedForAcd;
            this.tabPageInboundRouting.TabVisible = true;
            this.tabPageOutboundRouting.TabVisible = licenseInformation.HasPremiumIvrLicense;
            this.mTabPageResponseRouting.TabVisible = false;
            this.eccSite.ShowLaunchButton = this.eccSite.ShowClearButton = true;
            this.eccCountry.ShowLaunchButton = this.eccCountry.ShowClearButton = true;
            this.eccArea.ShowLaunchButton = this.eccArea.ShowClearButton = true;
            this.eccIPAddresses.ShowClearButton = true;
            this.eccIPAddresses.ShowLaunchButton = true;
            // Removing and re-adding the agent greeting page moves it to the last position in the
            // tab collection, behind the pages added during layout.
            this.tabControlMain.TabPages.Remove(this.tabPageAgentGreeting);
            this.tabControlMain.TabPages.Add(this.tabPageAgentGreeting);
            // Call recording starts hidden. EnableCallRecordingTab shows it later when the loaded
            // server's PBX type supports recording.
            this.tabCallRecording.TabVisible = false;
            // These grid handlers are also attached in hookEvents, which detaches them first, so
            // each handler fires once per event.
            this.mRecorderConnectionInfoView.DataSourceChanged += new EventHandler(
                this.OnRecorderConnectionInfoView_DataSourceChanged);
            this.mRecorderConnectionInfoView.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(
                this.MRecorderConnectionInfoView_DataBindingComplete);

            // Fills cboServerType with its key/value items here, so the ServerType binding that
            // LoadState adds later finds a populated list. SetUpIPAddresses hides the bound IP
            // text box and links it to the visible selector.
            this.SetupPBXType();
            this.SetUpIPAddresses();
        }

        #endregion Constructors 

        #region Methods (64) 

        // Private Methods (64) 
        private void EnableCallRecordingTab()
        {
            // Only the four PBX types tested here get the call recording tab. For those types the
            // recorder-type list is reloaded from the data source on every call, so a type change
            // refreshes the choices.
            if (this.DataSource.ServerType == PbxType.Avaya || this.DataSource.ServerType == PbxType.LG
                || this.DataSource.ServerType == PbxType.LG_NS || this.DataSource.ServerType == PbxType.Siemens)
            {
                PageUtil.LoadMediaRecorderTypesInto(this.cmdRecorderType, this.DataSource, true);             
                this.tabCallRecording.TabVisible = true;
            }
            else
            {
                // When the server moves away from a recording-capable type while the tab is
                // showing, a recorder other than the first entry is reset to index 0 before the
                // tab hides. Example: index 2 selected, type changed, so index 0 is selected and
                // then the tab disappears.
                if (tabCallRecording.TabVisible && cmdRecorderType.SelectedIndex > 0)
                {
                    this.cmdRecorderType.SelectedIndex = 0;
                }

                this.tabCallRecording.TabVisible = false;
            }
        }

        private void SetupPBXType()
        {
            // Builds a PbxType-to-text lookup localized for the current UI culture, using the
            // business-object resource manager.
            var dict = new jaltaRen.Common.LocalizableEnumConverter<PbxType>(jaltaRen.Configuration.BusinessObjects.Properties.Resources.ResourceManager).GetLocalizedLookup(System.Threading.Thread.CurrentThread.CurrentUICulture);
            Dictionary<PbxType, string> items = new Dictionary<PbxType, string>();
            // Customize is dropped from the list. The member whose integer value is -1 gets empty
            // text, so it appears as a blank entry. Example: a lookup holding -1, Customize and
            // two other types yields three combo items, the first with no text.
            dict.Where(x => x.Key != PbxType.Customize).ToList().ForEach(item => items.Add(item.Key, (int)item.Key == -1 ? string.Empty : item.Value));

            // The combo shows the localized text, and its SelectedValue is the PbxType key that
            // the ServerType binding reads and writes.
            this.cboServerType.DataSource = items.ToList();
            this.cboServerType.DisplayMember = cValueColumnName;
            this.cboServerType.ValueMember = cKeyColumnName;
        }

        /// <summary>
        /// Reset the window
        /// Clear out any lists that need 
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();
            // Detaching the endpoint grid drops the previous server's member list, so a reused
            // page shows no stale rows until LoadState assigns the new members.
            this.gflPBXAddresses.Grid.DataSource = null;
        }

        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);

            // After a save the page is clean again. The connection test becomes available once the
            // server is no longer new and device access is neither disabled nor read-only.
            if (e.ChangeType == ItemChangeType.Saved)
            {
                this.PageIsDirty = false;
                this.testConnectionButton.Enabled = !this.DataSource.IsNew && (!App.DeviceNoAccessEnabled && !App.DeviceReadOnlyEnabled);
            }

            // A change that DataGroupPageBase.MembershipChanged recognises as a membership edit
            // also dirties the page, even though no bound field changed.
            if (e.ChangedPropertyName != null && DataGroupPageBase.MembershipChanged(e))
            {
                this.PageIsDirty = true;
            }

            // Revalidates when endpoint or node membership has pending edits, or when the server
            // type itself changed, so the server's broken rules reflect those edits.
            if (this.DataSource.EndpointHelper.IsDirty || this.DataSource.NodeMemberHelper.IsDirty
                || e.ChangedPropertyName == SIPMediaServer.Properties.ServerType.Name)
            {
                this.DataSource.Validate();
            }

            // CTIServer and PresenceServer are kept exclusive. Choosing Customize empties
            // CTIServer, and any other type empties PresenceServer.
            if (e.ChangedPropertyName == SIPMediaServer.Properties.ServerType.Name)
            {
                if (DataSource.ServerType == PbxType.Customize)
                {
                    DataSource.CTIServer = string.Empty;
                }
                else
                {
                    DataSource.PresenceServer = string.Empty;
                }

                // Only a new server re-evaluates the call recording tab on a type change. An
                // existing server keeps the tab state LoadState gave it.
                if (this.DataSource.IsNew)
                {
                    this.EnableCallRecordingTab();
                }
            }

            // Any change with a property name refreshes the application's tab captions and this
            // page's header text.
            if (e.ChangeType == ItemChangeType.Changed && !String.IsNullOrEmpty(e.ChangedPropertyName))
            {
                App.RefreshingTabs(this, EventArgs.Empty);
                this.updateHeader();
            }

            // Runs on every notification, saves included, so the local office number row always
            // follows the current ServerType.
            this.ToggleLocalOfficeNumberVisibility();
        }

        /// <summary>
        /// All bindings are registered while BindingSuspended is true, and base.LoadState runs
        /// before the flag is cleared. The loading indicator shown first is hidden only at the very
        /// end, after membership and grid setup.
        /// </summary>
        public override void LoadState()
        {
            App.ShowLoadingProgress((object)null, new ShowLoadingProgressEventArgs());
            this.BindingSuspended = true;
            AddBoundControl(new BindingInfo(this.txtName, SIPMediaServer.Properties.Name.Name));
            AddBoundControl(new BindingInfo(this.txtIPAddress, SIPMediaServer.Properties.IPAddress.Name));
            AddBoundControl(new BindingInfo(
                               this.ucMusicOnHold,
                               MediaServerBase.Properties.FKMusicOnHoldPlaylist.Name,
                               false,
                               true,
                               this.lblMusicOnHoldPlaylist));
            // The selector stores a playlist ID. DisplayMemberFunc turns that ID into the playlist
            // name through the cached lookup list.
            this.ucMusicOnHold.DisplayMemberFunc = id => LookupManagerEx.GetLookupValueList<PlaylistCollection>().FindNameByID(id);
            List<string> sl = new List<string>();
            for (int i = 0; i < 31; i++)
            {
                sl.Add(jaltaRen.Framework.Common.Net.NetworkAddressUtil.CreateSubnetMaskFromHostBitLength(i));
            }
            IvrLicenseType licensedTypes;
            AddBoundControl(
                new BindingInfo(this.txtARSDigits, SIPMediaServer.Properties.PrefixDigits.Name));
            AddBoundControl(
                new BindingInfo(this.textBoxLocalOfficeNumber, SIPMediaServer.Properties.LocalOfficeNumber.Name));
            // The site selector also holds only an ID, resolved to the site name through the
            // cached site lookup for display.
            this.eccSite.DisplayMemberFunc = id => LookupManagerEx.GetLookupValueList<SiteCollection>().FindNameByID(id);
            this.AddBoundControl(new BindingInfo(this.eccSite, SIPMediaServer.Properties.SiteRefId.Name));


            this.AddBoundControl(new BindingInfo(this.acsAudioCodecs, SIPMediaServer.Properties.AudioCodecsSupported.Name));
            this.BindCountrySelector(this.eccCountry, this.lblCountry);
            this.BindAreaSelector(this.eccArea, this.lblArea);
            this.AddBoundControl(new BindingInfo(this.nudMinDigits, SIPMediaServer.Properties.MinDigitsDialed.Name));
            this.AddBoundControl(new BindingInfo(this.nudMaxDigits, SIPMediaServer.Properties.MaxDigitsDialed.Name));
            this.AddBoundControl(
                new BindingInfo(
                    this.textBoxOutboundDialingPrefix, SIPMediaServer.Properties.OutboundDialingPrefix));
            // Configures the endpoint grid's columns here. The endpoint members are assigned as
            // the grid source later in this method.
            this.InitializeSipEndpointsControl();
            // The combo lists every PortState value. The binding on the next line ties its
            // selection to MediaState.
            this.cmbPortState.DataSource = Enum.GetValues(typeof(PortState));
            this.AddBoundControl(new BindingInfo(this.cmbPortState, MediaServerBase.Properties.MediaState.Name, true));
            this.AddBoundControl(new BindingInfo(this.lblNodeID, MediaServerBase.Properties.NodeID.Name, false, true, this.lblNodeID));
            this.AddBoundControl(new BindingInfo(this.checkBoxEnabledForAlarms, SIPMediaServer.Properties.EnabledForAlarms));
            this.AddBoundControl(new BindingInfo(this.chkOperates24Hours, MediaServerBase.Properties.EnterpriseOperates24hrs));
            this.AddBoundControl(new BindingInfo(this.chkResetMakeBusy, MediaServerBase.Properties.StartAwayTimerOnCallEnd));
            this.AddBoundControl(new BindingInfo(this.chkTraceReports, MediaServerBase.Properties.IsTraceReportingEnabled));
            this.AddBoundControl(new BindingInfo(this.chkUnAnsOut, MediaServerBase.Properties.CreditUnansweredCalls));
            this.AddBoundControl(new BindingInfo(this.cbIsSecurity, SIPMediaServer.Properties.IsTLSSupported));
            this.AddBoundControl(new BindingInfo(this.txtSRTPcertPass, SIPMediaServer.Properties.SRTPCertPass));
            this.AddBoundControl(new BindingInfo(this.cbSIPPortRange, SIPMediaServer.Properties.Use_SIP_Port_Range));
            this.AddBoundControl(new BindingInfo(this.nudSipPortRangeMin, SIPMediaServer.Properties.SIP_Port_Range_Min));
            this.AddBoundControl(new BindingInfo(this.nudSipPortRangeMax, SIPMediaServer.Properties.SIP_Port_Range_Max));
            this.AddBoundControl(new BindingInfo(this.cbRTPPortRange, SIPMediaServer.Properties.Use_RTP_Port_Ranges));
            this.AddBoundControl(new BindingInfo(this.nudRtpPortAudioMin, SIPMediaServer.Properties.RTP_Audio_Port_Range_Min));
            this.AddBoundControl(new BindingInfo(this.nudRtpPortAudioMax, SIPMediaServer.Properties.RTP_Audio_Port_Range_Max));
            this.AddBoundControl(new BindingInfo(this.txtRingTone, MediaServerBase.Properties.RingtoneAudioFile));
            this.AddBoundControl(new BindingInfo(this.cmdRecorderType));
            this.AddBoundControl(new BindingInfo(this.mRecorderConnectionInfoView));
            // The selector buttons are switched on here as well as in the constructor, so the
            // clear and launch buttons show after binding setup.
            this.ucMusicOnHold.ShowClearButton = true;
            this.ucMusicOnHold.ShowLaunchButton = true;
            this.eccSite.ShowClearButton = true;
            this.eccSite.ShowLaunchButton = true;
            this.eccCountry.ShowClearButton = true;
            this.eccCountry.ShowLaunchButton = true;
            this.eccArea.ShowClearButton = true;
            this.eccArea.ShowLaunchButton = true;
            this.AddBoundControl(new BindingInfo(this.txtCTIServer, SIPMediaServer.Properties.CTIServer));
            this.AddBoundControl(new BindingInfo(this.cboServerType, SIPMediaServer.Properties.ServerType));
            this.AddBoundControl(new BindingInfo(this.chkManualSummary, MediaServerBase.Properties.EnableManualSummary));
            this.AddBoundControl(new BindingInfo(this.chkMaintenanceSummary, MediaServerBase.Properties.EnableMaintenanceSummary));

            // Called after ServerType is bound and before base.LoadState, so the recording tab
            // matches the loaded server type.
            this.EnableCallRecordingTab();
            base.LoadState();
            this.BindingSuspended = false;
            // Editing controls are enabled only when device access is neither disabled nor
            // read-only. The connection test additionally needs a server that is no longer new.
            this.gflPBXAddresses.Enabled = !App.DeviceNoAccessEnabled && !App.DeviceReadOnlyEnabled;
            this.baRingToneSearch.Enabled = !App.DeviceNoAccessEnabled && !App.DeviceReadOnlyEnabled;
            this.baRingToneClear.Enabled = !App.DeviceNoAccessEnabled && !App.DeviceReadOnlyEnabled;
            this.testConnectionButton.Enabled = !this.DataSource.IsNew && (!App.DeviceNoAccessEnabled && !App.DeviceReadOnlyEnabled);
            this.eccIPAddresses.Enabled = !App.DeviceNoAccessEnabled && !App.DeviceReadOnlyEnabled;
            this.gbSRTP.Visible = true;
            this.gbPortConfig.Visible = true;
            licensedTypes = ActivityDefinitionHelper.GetLicenseType(App.LicenseInfo);
            // A workgroup-only license hides both routing tabs and the endpoint grid. That means
            // the Workgroup flag is set and neither Ivr nor MessagingAndRouting is. Example:
            // Workgroup alone hides them, while Workgroup|Ivr keeps them visible.
            if (licensedTypes.HasFlag(IvrLicenseType.Workgroup) &&
                !licensedTypes.HasFlag(IvrLicenseType.Ivr) &&
                !licensedTypes.HasFlag(IvrLicenseType.MessagingAndRouting))
            {
                this.tabPageInboundRouting.TabVisible = false;
                this.tabPageOutboundRouting.TabVisible = false;
                this.gbEndpoints.Visible = false;
            }            
            // The membership lists must load before LoadAutoNodeMembership, because it searches
            // the loaded node non-members for the enterprise computer.
            this.InitializeMembershipControlDataSources();
            this.LoadAutoNodeMembership();
            if (this.DataSource != null)
            {
                this.DataSource.Validate();
                // The grid is bound to EndpointHelper.Members as loaded by
                // InitializeMembershipControlDataSources, then refreshed to draw the rows.
                this.gflPBXAddresses.Grid.DataSource = this.DataSource.EndpointHelper.Members;
                this.gflPBXAddresses.Grid.Refresh();
                this.ToggleLocalOfficeNumberVisibility();
            }

            // Make Historical follows the application's save-button state.
            this.cmdHistorical.Enabled = App.SaveButtonEnabled;
            App.HideLoadingProgress((object)null, new HideLoadingProgressEventArgs());
        }
        protected override void AssignDefaultServer()
        {
            // No default server is needed.
        }
        /// <summary>
        /// Hook the events associated with this window
        /// </summary>
        protected override void hookEvents()
        {
            // Every subscription added here has a matching removal in unhookEvents. Keep the two
            // lists in step, or the page stays subscribed to App.WorkflowManager after it is
            // unhooked.
            base.hookEvents();
            App.WorkflowManager.ModelChanged += new EventHandler<WorkflowModelChangedArgs>(this.WorkflowManager_ModelChanged);
            App.WorkflowManager.ValidationChanged +=
                new EventHandler<WorkflowValidationChangedArgs>(this.WorkflowManager_ValidationChanged);

            this.gflPBXAddresses.AddRow += new EventHandler<AddRowEventArgs>(this.gflPBXAddresses_AddRow);
            this.gflPBXAddresses.BeforeDelete += new EventHandler<BeforeDeleteEventArgs>(this.gflPBXAddresses_BeforeDelete);
            this.gflPBXAddresses.Grid.SourceListRecordChanged += this.gflPBXAddresses_SourceListRecordChanged;
            this.gflPBXAddresses.Grid.Table.QueryCellStyleInfo +=
                new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(
                    gflPBXAddresses_QueryCellStyleInfo);
            this.gflPBXAddresses.Grid.TableControlCurrentCellChanged += Grid_TableControlCurrentCellChanged;
            this.ucMusicOnHold.LaunchSelectionDialog += new EventHandler(this.ucMusicOnHold_LaunchSelectionDialog);
            this.ucMusicOnHold.ClearButtonClicked += new EventHandler(this.ucMusicOnHold_ClearButtonClicked);
            tabControlMain.SelectedIndexChanged += new EventHandler(tabControlMain_SelectedIndexChanged);
            testConnectionButton.Click += new EventHandler(testConnectionButton_Click);
            this.eccIPAddresses.LaunchSelectionDialog += this.OnIPAddressesLaunchEditDialog;
            this.baRingToneSearch.Click += new EventHandler(this.baRingToneSearch_Click);
            this.baRingToneClear.Click += new EventHandler(this.baRingToneClear_Click);
            // Removing before adding leaves exactly one subscription per grid handler, even when
            // hookEvents runs repeatedly. Removing a delegate that is not attached does nothing.
            if (this.mRecorderConnectionInfoView != null)
            {
                this.mRecorderConnectionInfoView.DataSourceChanged -= new EventHandler(
                    this.OnRecorderConnectionInfoView_DataSourceChanged);
                this.mRecorderConnectionInfoView.DataBindingComplete -= new DataGridViewBindingCompleteEventHandler(
                    this.MRecorderConnectionInfoView_DataBindingComplete);
                this.mRecorderConnectionInfoView.DataSourceChanged += new EventHandler(
                    this.OnRecorderConnectionInfoView_DataSourceChanged);
                this.mRecorderConnectionInfoView.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(
                    this.MRecorderConnectionInfoView_DataBindingComplete);
            }
            // The codec selector wires its own internal events, which unhookEvents undoes through
            // UnHookEvents.
            this.acsAudioCodecs.HookEvents();
        }

        /// <summary>
        /// Unhook the events associated with this window.  While many winows are static
        /// this is available if you need to do some on/off event hooking.
        /// </summary>
        protected override void unhookEvents()
        {
            base.unhookEvents();
            App.WorkflowManager.ModelChanged -= new EventHandler<WorkflowModelChangedArgs>(this.WorkflowManager_ModelChanged);
            App.WorkflowManager.ValidationChanged -=
                new EventHandler<WorkflowValidationChangedArgs>(this.WorkflowManager_ValidationChanged);

            this.gflPBXAddresses.AddRow -= new EventHandler<AddRowEventArgs>(this.gflPBXAddresses_AddRow);
            this.gflPBXAddresses.BeforeDelete -= new EventHandler<BeforeDeleteEventArgs>(this.gflPBXAddresses_BeforeDelete);
            this.gflPBXAddresses.Grid.SourceListRecordChanged -= this.gflPBXAddresses_SourceListRecordChanged;
            this.gflPBXAddresses.Grid.Table.QueryCellStyleInfo -=
                new Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventHandler(
                    gflPBXAddresses_QueryCellStyleInfo);
            this.gflPBXAddresses.Grid.TableControlCurrentCellChanged -= Grid_TableControlCurrentCellChanged;
            this.ucMusicOnHold.LaunchSelectionDialog -= new EventHandler(this.ucMusicOnHold_LaunchSelectionDialog);
            this.ucMusicOnHold.ClearButtonClicked -= new EventHandler(this.ucMusicOnHold_ClearButtonClicked);
            tabControlMain.SelectedIndexChanged -= new EventHandler(tabControlMain_SelectedIndexChanged);
            testConnectionButton.Click -= new EventHandler(testConnectionButton_Click);
            this.eccIPAddresses.LaunchSelectionDialog -= this.OnIPAddressesLaunchEditDialog;
            this.baRingToneSearch.Click -= new EventHandler(this.baRingToneSearch_Click);
            this.baRingToneClear.Click -= new EventHandler(this.baRingToneClear_Click);
            this.acsAudioCodecs.UnHookEvents();
            if (this.mRecorderConnectionInfoView != null)
            {
                this.mRecorderConnectionInfoView.DataSourceChanged -= new EventHandler(
                    this.OnRecorderConnectionInfoView_DataSourceChanged);
                this.mRecorderConnectionInfoView.DataBindingComplete -= new DataGridViewBindingCompleteEventHandler(
                    this.MRecorderConnectionInfoView_DataBindingComplete);
            }
        }

        /// <summary>
        /// Maps a validation result to the first of this server's three workflows it applies to:
        /// inbound, then outbound, then agent greeting. A flag is set only when that workflow has
        /// EnableValidationRule on. Example: HasErrors true with the rule off leaves
        /// InboundRoutingWorkflowHasErrors false. Validate then refreshes the server's broken
        /// rules.
        /// </summary>
        protected virtual void WorkflowManager_ValidationChanged(object sender, WorkflowValidationChangedArgs e)
        {
            if (this.DataSource == null)
            {
                return;
            }

            if (e.AppliesTo(this.DataSource.InboundRoutingWorkflowRefID) && this.DataSource.InboundWorkflow != null)
            {
                this.DataSource.InboundRoutingWorkflowHasErrors =
                    this.DataSource.InboundWorkflow.EnableValidationRule && e.HasErrors;
                this.DataSource.InboundRoutingWorkflowHasWarnings =
                    this.DataSource.InboundWorkflow.EnableValidationRule && e.HasWarnings;
                this.DataSource.Validate();
            }
            else if (e.AppliesTo(this.DataSource.OutboundRoutingWorkflowRefID) && this.DataSource.OutboundWorkflow != null)
            {
                this.DataSource.OutboundRoutingWorkflowHasErrors =
                    this.DataSource.OutboundWorkflow.EnableValidationRule && e.HasErrors;
                this.DataSource.OutboundRoutingWorkflowHasWarnings =
                    this.DataSource.OutboundWorkflow.EnableValidationRule && e.HasWarnings;
                this.DataSource.Validate();
            }
            else if (e.AppliesTo(this.DataSource.AgentGreetingWorkflowRefID) && this.DataSource.AgentGreetingWorkflow != null)
            {
                this.DataSource.AgentGreetingWorkflowHasErrors = this.DataSource.AgentGreetingWorkflow.EnableValidationRule && e.HasErrors;
                this.DataSource.AgentGreetingWorkflowHasWarnings = this.DataSource.AgentGreetingWorkflow.EnableValidationRule && e.HasWarnings;
                this.DataSource.Validate();
            }

        }
        
        protected virtual void WorkflowManager_ModelChanged(object sender, WorkflowModelChangedArgs e)
        {
            // A dirty active workflow marks the page dirty, but only for this server's own
            // workflows. A dirty workflow also marks the server and that workflow
            // dirty, so saving the server persists it.
            if (this.DataSource != null && App.WorkflowManager.ActiveDataSource != null)
            {
                // IsActive picks which of the three workflows is open in the designer. Only that
                // one is marked dirty, and a clean active workflow changes nothing here.
                if (App.WorkflowManager.IsActive(this.DataSource.InboundRoutingWorkflowRefID))
                {
                    if (App.WorkflowManager.ActiveDataSource.IsDirty)
                    {
                        this.PageIsDirty = true;
                        this.DataSource.MarkDirty();
                        this.DataSource.InboundWorkflow.MarkDirty();
                        App.RefreshingTabs(this, EventArgs.Empty);
                    }
                }
                else if (App.WorkflowManager.IsActive(this.DataSource.OutboundRoutingWorkflowRefID))
                {
                    if (App.WorkflowManager.ActiveDataSource.IsDirty)
                    {
                        this.PageIsDirty = true;
                        this.DataSource.MarkDirty();
                        this.DataSource.OutboundWorkflow.MarkDirty();
                        App.RefreshingTabs(this, EventArgs.Empty);
                    }
                }
                else if (App.WorkflowManager.IsActive(this.DataSource.AgentGreetingWorkflowRefID))
                {
                    if (App.WorkflowManager.ActiveDataSource.IsDirty)
                    {
                        this.PageIsDirty = true;
                        this.DataSource.MarkDirty();
                        this.DataSource.AgentGreetingWorkflow.MarkDirty();
                        App.RefreshingTabs(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Commits any half-typed endpoint cell, so the edited value reaches its record before the
        /// save proceeds.
        /// </summary>
        protected override void App_BeforeSave(object sender, BeforeSaveEventArgs e)
        {
            base.App_BeforeSave(sender, e);
            EndGridEdit(this.gflPBXAddresses.Grid);
        }


        /// <summary>
        /// Refreshes the node ID and the endpoint grid after a save and resets the active workflow.
        /// </summary>
        protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            // After a save the node ID label reloads from the data source and the endpoint grid
            // redraws. The active workflow's state is reset only when a workflow is open.
            if (this.DataSource != null)
            {
                this.lblNodeID.Text = this.DataSource.NodeID.ToString();
                this.gflPBXAddresses.Grid.Refresh();

                if (App.WorkflowManager.ActiveDataSource != null)
                {
                    App.WorkflowManager.ActiveDataSource.ResetState();
                }
            }

            base.App_AfterSave(sender, e);
            // Drops the cached media server lookup after the base handler, so later lookups
            // rebuild it.
            LookupManagerEx.Clear<MediaServerCollection>();
        }

        /// <summary>
        /// Commits the current cell's edit. ConfirmChanges pushes the edited text into the cell.
        /// The Lock/Unlock pair brackets the cell's EndEdit and the table's EndEdit, which commit
        /// the record. The method does nothing when no cell is current.
        /// </summary>
        private static void EndGridEdit(Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl grid)
        {
            if (grid.TableControl.CurrentCell != null)
            {
                Syncfusion.Windows.Forms.Grid.GridCurrentCell currCell = grid.TableControl.CurrentCell;

                currCell.ConfirmChanges();
                currCell.Lock();
                currCell.EndEdit();
                if (grid.TableControl.Table != null)
                {
                    grid.TableControl.Table.EndEdit();
                }
                currCell.Unlock();
            }
        }

        /// <summary>
        /// Clears filters and sort order before loading, so earlier state cannot narrow the lists.
        /// Node members and non-members load the first page of App.Options.PageSize rows. Endpoint
        /// members load with -1 as the size instead, and endpoint non-members are paged.
        /// </summary>
        private void InitializeMembershipControlDataSources()
        {
            if (this.DataSource == null)
            {
                return;
            }

            this.DataSource.NodeMemberHelper.Members.ClearWhere().ClearOrderBy();
            this.DataSource.NodeMemberHelper.LoadMembers(1, App.Options.PageSize);
            this.DataSource.NodeMemberHelper.NonMembers.ClearWhere().ClearOrderBy();
            this.DataSource.NodeMemberHelper.LoadNonMembers(1, App.Options.PageSize);

            this.DataSource.EndpointHelper.Members.ClearWhere().ClearOrderBy();
            this.DataSource.EndpointHelper.LoadMembers(1, -1);
            this.DataSource.EndpointHelper.NonMembers.ClearWhere().ClearOrderBy();
            this.DataSource.EndpointHelper.LoadNonMembers(1, App.Options.PageSize);
        }

        /// <summary>
        /// Adds a default node member when the server is new.
        /// </summary>
        private void LoadAutoNodeMembership()
        {
            // Existing servers keep their stored node membership. Only a new server gets an
            // automatic member.
            if (this.DataSource == null || !this.DataSource.IsNew)
            {
                return;
            }

            // First choice is an already-loaded non-member whose ComputerIP equals the configured
            // enterprise IP address; it is added as is.
            var available = this.DataSource.NodeMemberHelper.NonMembers.FirstOrDefault(nm => nm.ComputerIP == jaltaRen.BAL.Settings.Common.EnterpriseIPAddress);
            if (available != null)
            {
                this.DataSource.NodeMemberHelper.AddToGroup(new IEntity[] { available });
                return;
            }

            // Otherwise the first computer with the Enterprise app type is used, or the first
            // computer of any type if none has it.
            var computer = LookUpManager.Computers.FirstOrDefault(c => c.AppTypeValue == AppType.Enterprise) ?? LookUpManager.Computers.FirstOrDefault();

            // The new member links the computer and this server by ID and takes the computer's
            // name.
            var newMember = SIPMediaServerMember.New(computer.ID);
            newMember.ComputerRefID = computer.ID;
            newMember.NodeRefID = this.DataSource.ID;
            newMember.Name = computer.Name;

            this.DataSource.NodeMemberHelper.AddToGroup(new IEntity[] { newMember });
        }

        /// <summary>
        /// Handles the configuration of the ListView of Sip endpoints
        /// </summary>
        private void InitializeSipEndpointsControl()
        {
            // Shows the add and delete buttons, whose AddRow and BeforeDelete events are handled
            // below once hookEvents has run. Import and export stay hidden.
            this.gflPBXAddresses.ShowToolStripTopContainer = true;
            this.gflPBXAddresses.ShowAddButton = true;
            this.gflPBXAddresses.ShowDeleteButton = true;
            this.gflPBXAddresses.ShowImportButton = false;
            this.gflPBXAddresses.ShowExportButton = false;

            this.gflPBXAddresses.Grid.AutoPopulateRelations = false;
            // A single click on a cell puts it into edit mode.
            this.gflPBXAddresses.Grid.ActivateCurrentCellBehavior =
                Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;

            // Replaces any existing columns with exactly two, Name and LineUri. The LineUri column
            // is named Expression, and gflPBXAddresses_QueryCellStyleInfo matches that name to
            // lock the column for saved endpoints.
            this.gflPBXAddresses.Grid.TableDescriptor.Columns.Clear();

            var nameColumn = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor
            { MappingName = "Name", Name = "Name", HeaderText = Properties.Resources.Name, ReadOnly=false, Width = 160 };
            var expressionColumn = new Syncfusion.Windows.Forms.Grid.Grouping.GridColumnDescriptor
            { MappingName = "LineUri", Name = "Expression", HeaderText = Properties.Resources.Dialable, ReadOnly=false, Width = 160 };

            this.gflPBXAddresses.Grid.TableDescriptor.Columns.AddRange(new[] { 
                    nameColumn.Clone(), 
                    expressionColumn.Clone() 
            });
        }

        private void ucMusicOnHold_LaunchSelectionDialog(object sender, EventArgs e)
        {
            // Opens a single-select playlist browser. Cancel or a selection that is not a Playlist
            // leaves the current value untouched.
            using (
                var dlg = new Dialogs.BrowseEntityCollectionDialog(
                    Resources.SelectMOHTitle,
                    new[] { Playlist.Properties.Name.FieldName },
                    false,
                    false,
                    new MusicOnHoldPlaylistPage()))
            {
                dlg.GroupingFilteredpagedList.DataSource = new PlaylistCollection();
                dlg.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dlg.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                var sipMediaServerMember = dlg.GetSelectedRecord() as Playlist;
                if (sipMediaServerMember != null)
                {
                    // Setting the selector's Value lets the LoadState binding carry the playlist
                    // ID into FKMusicOnHoldPlaylist.
                    this.ucMusicOnHold.Value = sipMediaServerMember.ID;
                }
            }
        }

        private void ucMusicOnHold_ClearButtonClicked(object sender, EventArgs e)
        {
            // Writes Guid.Empty directly to the data source, and skips the write when no playlist
            // is set.
            if (!this.DataSource.FKMusicOnHoldPlaylist.Equals(Guid.Empty))
            {
                this.DataSource.FKMusicOnHoldPlaylist = Guid.Empty;
            }
        }

        private void onRecorderTypeChanged(object sender, EventArgs e)
        {
            var type = (RecorderName)cmdRecorderType.SelectedItem;

            // The SSL info label shows only when the selected recorder's full type name equals the
            // literal here. Every other recorder hides it.
            this.lblMIRCallRecordingServerAddressSSLInfo.Visible = type.FullName == "jaltaRen.CallRecording.MIR.MIRRecorder";
        }

        private void HelpLinkClicked(object sender, EventArgs e)
        {
            // Joins the configured help base URI and the fragment CTIServer with '#'. Example:
            // base X gives X#CTIServer. The URL is logged, then opened in a non-modal help dialog.
            string url = string.Format(@"{0}#{1}", Settings.Default.ContextSensitiveHelpBaseUri, "CTIServer");

            Logger.Log(Level.Info, "User requested context sensitive help with uri: {0}", url);
            new HelpDialog(url)
            {
                JaltarenProductLogo = Resources.YSELogo48x48,
                JaltarenProductName = Resources.YourSiteExplorer
            }.Show();
        }

        protected virtual void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every tab switch reruns InitializeWorkflows, so the newly selected routing tab gets
            // its workflow loaded into its host.
            this.InitializeWorkflows();
        }

        protected override void InitializeWorkflows()
        {
            // A workflow that is null or has an empty ID is replaced before any tab logic runs.
            // Agent greeting and outbound come from the default workflow provider, and inbound is
            // a new SIP activity workflow.
            if (this.DataSource.AgentGreetingWorkflow == null || this.DataSource.AgentGreetingWorkflow.ID == Guid.Empty)
            {
                this.DataSource.AgentGreetingWorkflow = this.AddNewWorkflow(DefaultWorkflowProvider.DefaultWorkflow.AgentGreetingWorkflow);
            }

            if (this.DataSource.OutboundWorkflow == null || this.DataSource.OutboundWorkflow.ID == Guid.Empty)
            {
                this.DataSource.OutboundWorkflow = this.AddNewWorkflow(DefaultWorkflowProvider.DefaultWorkflow.SIPMediaServerOutbound);
            }

            if (this.DataSource.InboundWorkflow == null || this.DataSource.InboundWorkflow.ID == Guid.Empty)
            {
                this.DataSource.InboundWorkflow = this.AddNewWorkflow("SIP", WorkflowType.Activity);
            }

            // The selected tab decides which workflow goes into which host. The response routing
            // tab loads nothing, and any non-workflow tab, or no tab, clears the active workflows.
            if (this.tabControlMain.SelectedTab == null)
            {
                this.ClearActiveWorkflows();
            }
            else if (this.tabControlMain.SelectedTab == this.tabPageInboundRouting)
            {
                this.LoadWorkflowToHostControl(
                    this.DataSource.InboundWorkflow,
                    PlatformType.SIP,
                    App.VwmPortCallflowDeviceReadOnlyEnabled,
                    this.ehInbound);
            }
            else if (this.tabControlMain.SelectedTab == this.tabPageOutboundRouting)
            {
                this.LoadWorkflowToHostControl(
                    this.DataSource.OutboundWorkflow,
                    PlatformType.SIP,
                    App.VwmPortCallflowDeviceReadOnlyEnabled,
                    this.ehOutbound);
            }
            else if (this.tabControlMain.SelectedTab == this.mTabPageResponseRouting)
            {
            }
            else if (this.tabControlMain.SelectedTab == this.tabPageAgentGreeting)
            {
                this.LoadWorkflowToHostControl(
                    this.DataSource.AgentGreetingWorkflow,
                    PlatformType.SIP,
                    App.VwmPortCallflowDeviceReadOnlyEnabled,
                    this.AgentGreetingSurfaceHost);
            }
            else
            {
                this.ClearActiveWorkflows();
            }
        }
       
        private void eccSite_LaunchSelectionDialog(object sender, EventArgs e)
        {
            using (var dlg = new Dialogs.BrowseEntityCollectionDialog(Resources.SelectSiteTitle, new[] { Sites.Properties.Name.Name }))
            {
                // Pre-checks the current site and sorts checked rows first, so it appears at the
                // top of the list.
                if (this.DataSource.GetSite() != null)
                {
                    dlg.GroupingFilteredpagedList.CheckEntity(this.DataSource.GetSite().ID);
                    dlg.GroupingFilteredpagedList.SortByChecked = true;
                }

                dlg.SetDataSource<SiteCollection, Sites>(Entity<Sites>.New());
                dlg.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dlg.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // OK with nothing selected writes Guid.Empty. Cancel leaves SiteRefId
                    // unchanged.
                    Sites newSite = (Sites)dlg.GetSelectedRecord();
                    var siteId = newSite == null ? Guid.Empty : newSite.ID;
                    this.DataSource.SiteRefId = siteId;
                }
            }
        }

        private void eccSite_ClearButtonClicked(object sender, EventArgs e)
        {
            this.DataSource.SiteRefId = Guid.Empty;
        }

        private void eccCountry_LaunchSelectionDialog(object sender, EventArgs e)
        {
            // Captures the country before the dialog writes CountryRefID. If the country changed,
            // the area is cleared, because the area dialog is scoped to the current country.
            // Re-picking the same country keeps AreaCodeID.
            var oldGuid = this.DataSource.CountryRefID;
            BrowseEntityUtil.LaunchCountrySelectionDialog(
                this.DataSource, MediaServerBase.Properties.CountryRefID);

            if (!oldGuid.Equals(this.DataSource.CountryRefID))
            {
                this.DataSource.AreaCodeID = Guid.Empty;
            }
        }

        private void eccArea_LaunchSelectionDialog(object sender, EventArgs e)
        {
            // Passing CountryRefID limits the area choice to the current country.
            BrowseEntityUtil.LaunchAreaSelectionDialog(
                this.DataSource, MediaServerBase.Properties.AreaCodeID, this.DataSource.CountryRefID);
        }

        private void eccArea_ClearButtonClicked(object sender, EventArgs e)
        {
            this.DataSource.AreaCodeID = Guid.Empty;
        }

        private void eccCountry_ClearButtonClicked(object sender, EventArgs e)
        {
            // Clearing the country also clears the area, so no area is left without its country.
            this.DataSource.CountryRefID = Guid.Empty;
            this.DataSource.AreaCodeID = Guid.Empty;
        }

        /// <summary>
        /// Runs for each cell being drawn, and restyles the cell from the state of its endpoint
        /// record.
        /// </summary>
        private static void gflPBXAddresses_QueryCellStyleInfo(object sender, Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfoEventArgs e)
        {
            try
            {
                Syncfusion.Grouping.Record record =
                    e.TableCellIdentity.DisplayElement.GetRecord();

                // Cells with no underlying record keep their default style.
                if (record == null)
                {
                    return;
                }

                // Rows whose endpoint is dirty or newly added to the group are drawn bold, and all
                // other record rows normal.
                var editable = record.GetData() as Csla.Core.IEditableBusinessObject;

                if (editable != null && (editable.IsDirty || ((IEntity)editable).IsNewGroupMember))
                {
                    e.Style.Font.Bold = true;
                }
                else
                {
                    e.Style.Font.Bold = false;
                }

                // Once an endpoint is no longer new, its Expression (LineUri) cell is read-only,
                // so a saved endpoint's dial string cannot be edited in the grid.
                if (editable != null && !editable.IsNew 
                    && e.TableCellIdentity.Column != null && e.TableCellIdentity.Column.Name == "Expression" )
                {
                    e.Style.ReadOnly = true;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// When the records are changed, the record being edited needs to be marked as bold
        /// </summary>
        private void gflPBXAddresses_SourceListRecordChanged(object sender, Syncfusion.Grouping.RecordChangedEventArgs e)
        {
            // Reacts to a record edit in the grid's source list. It locates the record's row by
            // its index among the nested display elements, restyles that range and repaints it.
            Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl gridGroupingControl1 = this.gflPBXAddresses.Grid;

            try
            {
                Syncfusion.Grouping.Record theRecord = e.Record;

                Syncfusion.Windows.Forms.Grid.GridRangeInfo rangeInfo =
                    Syncfusion.Windows.Forms.Grid.GridRangeInfo.Auto(
                        gridGroupingControl1.Table.NestedDisplayElements.IndexOf(e.Record), -1);

                if (theRecord != null)
                {
                    Csla.Core.IEditableBusinessObject editable = theRecord.GetData() as Csla.Core.IEditableBusinessObject;

                    Syncfusion.Windows.Forms.Grid.GridStyleInfo style = new Syncfusion.Windows.Forms.Grid.GridStyleInfo();

                    // A dirty or newly added endpoint marks the page and the server dirty,
                    // revalidates and refreshes the tabs. Saving the server then picks up the grid
                    // edit.
                    if (editable != null && (editable.IsDirty || ((IEntity)editable).IsNewGroupMember))
                    {
                        style.Font.Bold = true;                       

                        // Endpoint records are validated, then flagged through MarkMemberDirty.
                        // The cast to the membership helper type exposes that method on
                        // EndpointHelper.
                        if (theRecord.GetData() is OCS.Endpoint)
                        {
                            var entity = theRecord.GetData() as OCS.Endpoint;
                            entity.Validate();
                            ((jaltaRen.Configuration.BusinessObjects.MembershipHelperBase<jaltaRen.Configuration.BusinessObjects.MediaServerBase, jaltaRen.Configuration.BusinessObjects.OCS.EndpointCollection, jaltaRen.Configuration.BusinessObjects.OCS.Endpoint>)this.DataSource.EndpointHelper).MarkMemberDirty(entity);
                        }
                        this.PageIsDirty = true;
                        this.DataSource.MarkDirty();
                        this.DataSource.Validate();
                        App.RefreshingTabs(this, EventArgs.Empty);                       
                    }
                    else
                    {
                        style.Font.Bold = false;
                    }

                    // Applies the bold or normal style to the computed range.
                    gridGroupingControl1.TableModel.ChangeCells(rangeInfo, style);
                }

                // Repaints the range even when the record is null.
                gridGroupingControl1.TableControl.RefreshRange(rangeInfo, true);
            }
            catch (Exception)
            {
            }
        }

        private void gflPBXAddresses_BeforeDelete(object sender, BeforeDeleteEventArgs e)
        {
            // Collects the endpoint of every selected row first, then removes them from the group
            // in a single call.
            List<IEntity> endpointsToRemove = new List<IEntity>();
            foreach (Syncfusion.Grouping.SelectedRecord selectedRecord in this.gflPBXAddresses.Grid.Table.SelectedRecords)
            {
                var endpoint = (OCS.Endpoint)selectedRecord.Record.GetData();
                endpointsToRemove.Add(endpoint);
            }

            try
            {
                this.gflPBXAddresses.Grid.BeginUpdate();
                this.DataSource.EndpointHelper.RemoveFromGroup(endpointsToRemove.ToArray());
            }
            catch (Exception)
            {
            }
            finally
            {
                // The finally block rebinds the grid to the member list, ends the update,
                // reinitializes and revalidates. The grid resyncs with EndpointHelper whether or
                // not removal succeeded.
                this.gflPBXAddresses.Grid.DataSource = this.DataSource.EndpointHelper.Members;
                this.gflPBXAddresses.Grid.EndUpdate(true);
                this.gflPBXAddresses.Grid.Reinitialize();
                this.DataSource.Validate();
            }
        }

        private void gflPBXAddresses_AddRow(object sender, AddRowEventArgs e)
        {
            try
            {
                // Commits any pending cell edit, so it reaches its record before the grid is
                // reinitialized below.
                SipMediaServerPage.EndGridEdit(this.gflPBXAddresses.Grid);

                this.gflPBXAddresses.Grid.BeginUpdate();
                // The new endpoint is tied to this server by NodeRefID and starts with the text
                // sip: for the user to complete.
                OCS.Endpoint endpoint = OCS.Endpoint.New();
                endpoint.NodeRefID = this.DataSource.ID;
                endpoint.Sip = "sip:";
                this.DataSource.EndpointHelper.AddToGroup(new IEntity[] { endpoint });
            }
            catch (Exception)
            {
            }
            finally
            {
                // Rebinding and reinitializing in finally makes the added row appear even if
                // adding throws.
                this.gflPBXAddresses.Grid.DataSource = this.DataSource.EndpointHelper.Members;
                this.gflPBXAddresses.Grid.EndUpdate(true);
                this.gflPBXAddresses.Grid.Reinitialize();
                this.gflPBXAddresses.Grid.Refresh();
            }
        }


        private static void Grid_TableControlCurrentCellChanged(object sender, Syncfusion.Windows.Forms.Grid.Grouping.GridTableControlEventArgs e)
        {
            // Confirms the edited cell value each time the current cell changes, so every edit
            // reaches its record.
            e.TableControl.CurrentCell.ConfirmChanges();
        }

        private void baRingToneSearch_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog() { Multiselect = false, Filter = "Music Files (*.wav;*.mp3) |*.wav;*.mp3" })
            {
                var result = dlg.ShowDialog();

                if (result == DialogResult.OK)
                {
                    var fileName = dlg.FileName;

                    // Cancel changes nothing. An MP3 is converted to PCM in a temporary file,
                    // compressed into RingToneAudioFileData and shown with a .wav name. Example:
                    // song.mp3 shows as song.wav.
                    if (Path.GetExtension(fileName).ToLowerInvariant() == ".mp3")
                    {
                        string tmpPcm = null;

                        try
                        {
                            // GetTempFileName creates an empty file. The finally block deletes it
                            // whether or not conversion succeeds.
                            tmpPcm = Path.GetTempFileName();

                            AudioHelper.ConvertMp3ToPCM(dlg.FileName, tmpPcm);

                            txtRingTone.Text = Path.GetFileNameWithoutExtension(fileName) + ".wav";
                            DataSource.RingToneAudioFileData = jaltaRen.Framework.IO.Compressor.StreamFileCompressed(tmpPcm);
                        }
                        finally
                        {
                            if (tmpPcm != null)
                                File.Delete(tmpPcm);
                        }
                    }
                    else
                    {
                        // Non-MP3 files are compressed as they are and shown by file name.
                        txtRingTone.Text = Path.GetFileName(fileName);
                        DataSource.RingToneAudioFileData = jaltaRen.Framework.IO.Compressor.StreamFileCompressed(fileName);
                    }
                }
            }
        }

        private void baRingToneClear_Click(object sender, EventArgs e)
        {
            // Clears the shown name and the stored audio data together, so the page does not show
            // a ringtone that is no longer stored.
            this.txtRingTone.Clear();
            this.DataSource.RingToneAudioFileData = null;    
        }


        private void testConnectionButton_Click(object sender, EventArgs e)
        {
            // Runs the connectivity wizard modally against the current server. The button is
            // enabled only for servers that are no longer new.
            var dialog = new MediaServerConnectivityWizard(this.DataSource);
            dialog.ShowDialog();
        }

        private void OnIPAddressesLaunchEditDialog(object sender, EventArgs e)
        {
            // Splits the comma list from the hidden text box and drops empty entries without
            // trimming. Example: a,,b, gives a and b, and a, b gives a and " b".
            var ips = (from string s in this.txtIPAddress.Text.Split(',') where s.Length > 0 select s);
            // The query is not an array, so ToArray runs it once here.
            var values = ips as string[] ?? ips.ToArray();

            using (var dlg = new IPAddressListDialog
            {
                Text = Resources.IPAddressesEditorTitle,
                HighlightTopRow = true,
                Message = string.Empty,
                StartPosition = FormStartPosition.CenterParent,
            })
            {
                dlg.AddItems(values);

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    var items = (from object item in dlg.ListBox.Items select item.ToString()).ToList();
                    // Writing txtIPAddress.Text fires the TextChanged handler from
                    // SetUpIPAddresses, which refreshes the visible selector.
                    this.txtIPAddress.Text = string.Join(",", items);
                }
            }
        }

        void SetUpIPAddresses()
        {
            // The hidden text box stays the bound control for IPAddress; eccIPAddresses only
            // displays its value. The tooltip splits the value on commas, so each entry shows on
            // its own line.
            this.txtIPAddress.Visible = false;
            this.txtIPAddress.Enabled = false;

            this.eccIPAddresses.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.End;
            this.eccIPAddresses.UseCustomToolTip = true;
            this.eccIPAddresses.CustomizeToolTip = () =>
              {
                  return this.txtIPAddress.Text.Replace(",", Environment.NewLine);
              };

            // Binding updates to the text raise TextChanged too, so the selector's multi-value
            // display tracks loaded data as well as dialog edits.
            this.txtIPAddress.TextChanged += (object sender, EventArgs eventArgs) =>
              {
                  this.eccIPAddresses.ValueMulti = this.txtIPAddress.Text;
              };
        }

        private void cbIsSecurity_CheckedChanged(object sender, EventArgs e)
        {
            // The password field is editable only while TLS is checked. CheckedChanged also fires
            // when binding sets the box, so the state follows loaded data.
            txtSRTPcertPass.Enabled = cbIsSecurity.Checked;
        }

        private void cmdHistorical_Click(object sender, EventArgs e)
        {
            // After MakeHistorical, the button state is read back from the data source's
            // IsHistorical.
            this.MakeHistorical();

            // Disabled 'Make Historical' when server has been historicalized
            this.cmdHistorical.Enabled = !this.DataSource.IsHistorical;
        }

        private void ToggleLocalOfficeNumberVisibility()
        {
            try
            {
                // Both controls are hidden first and shown again only for the two PBX types tested
                // below. Any exception, including one from a null DataSource, is logged instead of
                // thrown.
                labelLocalOfficeNumber.Visible = false;
                textBoxLocalOfficeNumber.Visible = false;

                if (DataSource.ServerType == PbxType.LG_NS || DataSource.ServerType == PbxType.LG)
                {
                    labelLocalOfficeNumber.Visible = true;
                    textBoxLocalOfficeNumber.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
        #endregion Methods 
    }
}
