/*
 * Edits one site record in a tabbed settings page: general site fields, a default server, callback
 * settings, speech-recognition and text-to-speech endpoints, a list of text-to-speech voices, and
 * case-management day counts. LoadState binds each control to a property of the Sites object,
 * fills the combo boxes and the voice grid, and applies defaults for new sites. Licence and
 * security flags decide which tabs and fields are visible, and the site's CanEditSite result
 * decides whether the tab pages are enabled. The save hooks push any pending edits into the site
 * before it is saved, and afterwards can offer to switch to a newly created site. Voice grid
 * handlers add or remove group members through the site's voice collection and keep the page and
 * site marked dirty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.TimeServices;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Lookup;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.CustomControls.Types;
using jaltaRen.CustomControls;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.Utils;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks;


namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>
    /// General tab for Site
    /// </summary>
    public partial class SitePage : DataPageBase
    {
        #region Member Variables

        /// <summary>
        /// Set in App_BeforeSave when an uncancelled save is about to store a new site under
        /// site-based security; App_AfterSave reads it to decide whether to offer switching to that
        /// site.
        /// </summary>
        private bool mPromptUserToSwitchSiteAfterSave;


        #endregion

        #region Properties
        /// <summary>
        /// Typed view of the base data source; it is null when the base data source is not a Sites
        /// object.
        /// </summary>
        private Sites DataSource
        {
            // The as cast gives null rather than throwing on another type, so members that check
            // DataSource for null rely on this.
            get { return base.DataSource as Sites; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SitePage()
        {
            // The designer builds the controls first, because SetControlsVisibility writes to
            // them.
            InitializeComponent();
            // Visibility depends only on licence and security flags, so it can be applied before
            // any site is loaded; LoadState applies it again.
            SetControlsVisibility();
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Order matters here: bindings and list sources are set up first, then base.LoadState,
        /// then port defaults, new-site defaults, and finally the voice grid and its member pages.
        /// </summary>
        public override void LoadState()
        {
            // Suspend binding operations
            BindingSuspended = true;

            // setup data sources
            // Data bind all the controls on the form
            AddBoundControl(new BindingInfo(this.textBoxSiteName, jaltaRen.Configuration.BusinessObjects.Sites.Properties.Name.Name, false, true, this.labelSiteName));
            // Chat, greeting, language, time zone, reason code and licence type are bound without
            // a caption label, unlike the name field, which passes labelSiteName.
            AddBoundControl(new BindingInfo(this.checkBoxEnableChat, Sites.Properties.IsChatEnabled));
            AddBoundControl(new BindingInfo(this.cbIsAgentGreetingEnabled, Sites.Properties.IsAgentGreetingEnabled));
            AddBoundControl(new BindingInfo(this.comboBoxSiteLanguage, Sites.Properties.LanguageRefId));
            AddBoundControl(new BindingInfo(this.comboBoxTimeZone, jaltaRen.Configuration.BusinessObjects.Sites.Properties.TimeZoneRefId));
            AddBoundControl(new BindingInfo(this.checkBoxReasonCode, Sites.Properties.SetReasonCodeInCollaboration));
            // The licence choices list is assigned to this combo further down, after the binding
            // is registered.
            AddBoundControl(new BindingInfo(this.comboBoxVwmLicenseType, Sites.Properties.VwmLicense));

            // The designer leaves the launch button hidden; it is shown here so the user can open
            // the server selection dialog.
            this.ucServers.ShowLaunchButton = true;
            // The three TTS and three ASR bindings mirror each other; the port values are checked
            // again after base.LoadState.
            AddBoundControl(new BindingInfo(this.textBoxIPAddressTTS, Sites.Properties.IpAddressTTS));
            AddBoundControl(new BindingInfo(this.numericUpDownServerPortTTS, Sites.Properties.ServerPortTTS));
            AddBoundControl(new BindingInfo(this.numericUpDownClientPortTTS, Sites.Properties.ClientPortTTS));

            AddBoundControl(new BindingInfo(this.textBoxIPAddressASR, Sites.Properties.IpAddressASR));
            AddBoundControl(new BindingInfo(this.numericUpDownServerPortASR, Sites.Properties.ServerPortASR));
            AddBoundControl(new BindingInfo(this.numericUpDownClientPortASR, Sites.Properties.ClientPortASR));

            // Case-management counts use nullable spinners; the designer gives them 14, 7 and 3 as
            // initial values.
            AddBoundControl(new BindingInfo(this.numericUpDownDaysBeforeResolvingCasesWaitingForCustomerInput, Sites.Properties.DaysBeforeResolvingCasesWaitingForCustomerInput));
            AddBoundControl(new BindingInfo(this.numericUpDownDaysBeforeClosingResolvedCases, Sites.Properties.DaysBeforeClosingResolvedCases));
            AddBoundControl(new BindingInfo(this.numericUpDownMaxDaysToSearchBackForReusableOpenCase, Sites.Properties.MaxDaysToSearchBackForReusableOpenCase));

            // The language list is wrapped in a BindingSource; each item exposes Key as the stored
            // value and Value as the displayed text.
            this.comboBoxSiteLanguage.DataSource = 
                new BindingSource(jaltaRen.Configuration.BusinessObjects.Language.LanguageStrings, null);
            this.comboBoxSiteLanguage.DisplayMember = "Value";
            this.comboBoxSiteLanguage.ValueMember = "Key";

            // Every TimeZoneRegionFromDB value, ordered by its ToTimeSpan offset, so the list
            // order follows the enum's offsets rather than its declaration order.
            this.comboBoxTimeZone.DataSource = Enum.GetValues(typeof(TimeZoneRegionFromDB))
                .Cast<TimeZoneRegionFromDB>().OrderBy(tzlr => tzlr.ToTimeSpan()).ToList();

            // Called before base.LoadState so that its ucServers binding is part of the same load.
            LoadDefaultServerSelectionControl();

            // SelectedItem is assigned directly after the list is attached so the combo shows the
            // stored licence even before bindings refresh.
            this.comboBoxVwmLicenseType.DataSource = LicensingUtil.CreateVwmLicenseChoices();
            if (this.DataSource != null)
            {
                this.comboBoxVwmLicenseType.SelectedItem = this.DataSource.VwmLicense;
            }
            // Must run after the data source is known, because it reads the site's callback
            // settings.
            ShowHideVwmTab();
            SetControlsVisibility();

            

            // do the base load state
            base.LoadState();

            // A port spinner left at its minimum of 1 after loading is treated as unset. For
            // example, a stored ServerPortTTS of 0 or 1 is not strictly between 1 and 65535, so
            // GetValue returns 5060; a stored 8080 is kept.
            if (this.numericUpDownServerPortTTS.Value == this.numericUpDownServerPortTTS.Minimum)
            {
                this.numericUpDownServerPortTTS.Value = GetValue(this.numericUpDownServerPortTTS, this.DataSource.ServerPortTTS, serverPortDefault);
            }
            // Same rule for the client port, whose fallback is 5090.
            if (this.numericUpDownClientPortTTS.Value == this.numericUpDownClientPortTTS.Minimum)
            {
                this.numericUpDownClientPortTTS.Value = GetValue(this.numericUpDownClientPortTTS, this.DataSource.ClientPortTTS, clientPortDefault);
            }

            // ASR ports follow the TTS rule: 5060 for the server port and 5090 for the client port
            // when the stored value is out of range.
            if (this.numericUpDownServerPortASR.Value == this.numericUpDownServerPortASR.Minimum)
            {
                this.numericUpDownServerPortASR.Value = GetValue(this.numericUpDownServerPortASR, this.DataSource.ServerPortASR, serverPortDefault);
            }
            if (this.numericUpDownClientPortASR.Value == this.numericUpDownClientPortASR.Minimum)
            {
                this.numericUpDownClientPortASR.Value = GetValue(this.numericUpDownClientPortASR, this.DataSource.ClientPortASR, clientPortDefault);
            }
            // New sites get enterprise, time-zone and language defaults; existing sites are
            // instead checked for edit rights.
            if (this.DataSource.IsNew)
            {
                // A new site is tied to the enterprise loaded in LookUpManager.
                this.DataSource.EnterpriseRefId = jaltaRen.Configuration.BusinessObjects.LookUpManager.Enterprise.ID;
                // Index 11 refers to the offset-sorted list built above, so changing that ordering
                // or the enum changes which zone new sites get.
                this.comboBoxTimeZone.SelectedIndex = 11;
                this.comboBoxSiteLanguage.SelectedItem = jaltaRen.Configuration.BusinessObjects.Language.LanguageStrings[Languages.English_UnitedStates];
                // Only new sites hook the tab change, so the save prompt in OnTabChanged never
                // applies to stored sites.
                this.tabControlMain.SelectedIndexChanged += this.OnTabChanged;

            }
            else
            {
                // see if we need to disable the controls
                this.DisableIfCannotEdit();
            }

            // The caution label follows the stored chat flag on load; OnEnableChatCheckedChanged
            // keeps it in step afterwards.
            EnableChatGroupBox(DataSource.IsChatEnabled);
            
            // Columns must exist before the grid is given its data source on the next line.
            this.InitializeTtsVoicesGroupingFilteredList();

            this.gflTTSVoices.Grid.DataSource = this.DataSource.SpeechSynthesisVoices.Members;

            // Loads the first page of members and non-members into the collection the grid was
            // just bound to.
            this.InitializeMembershipControlDataSources();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// returns value if its not the numeric up downs initilized min value. and will use the passed in minimum. otherwise return defaultvalue
        /// </summary>
        private int GetValue(NumericUpDown control, int value, int defaultValue)
        {
            // With no site loaded, the default is always returned, whatever the value.
            if (this.DataSource != null)
            {
                // Both bounds are exclusive, so a stored value equal to the minimum (1) or the
                // maximum (65535) is replaced by the default.
                if (value < control.Maximum && value > control.Minimum)
                {
                    return value;
                }
                else
                {
                    return defaultValue;
                }
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Writes the chosen workflow from the callback page into the site's callback settings,
        /// then revalidates the site so errors update at once.
        /// </summary>
        private void DefaultOutboundSubroutine_ValueChanged(object sender, EventArgs e)
        {
            DataSource.GetCallbackSettings().OutboundCallbackWorfklowIdForAbandon = this.mCallbackSettingPage.DefaultOutboundSubroutine.Value;
            
            DataSource.Validate();
        }

        /// <summary>
        /// Hooked only for new sites. Under site-based security, leaving the General tab requires
        /// saving first.
        /// </summary>
        private void OnTabChanged(object sender, EventArgs e)
        {
            // The Enterprise flag is read on each tab change, not cached.
            if (this.DataSource.IsNew && LookUpManager.Enterprise.UseSiteBasedSecurity)
            { 
                // Returning to General raises this event again, but the SelectedTab check stops a
                // second prompt. The else below belongs to the dialog test, not to this check.
                if (this.tabControlMain.SelectedTab != this.tabPageGeneral)
                if (DialogResult.Yes ==
                    MessageBox.Show(Properties.Resources.SaveBeforeChangingSettingMessage,
                        Properties.Resources.SaveBeforeChangingSettingsTitle, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question))
                {
                    ((MainForm)App.ApplicationContext.MainForm).SaveAll(YourSiteExplorer.ObjectModel.App.ActiveBusinessObjectContainer);
                    // If the site is still new after SaveAll, the save did not store it, so the
                    // user is sent back to General.
                    if (this.DataSource.IsNew)
                        this.tabControlMain.SelectedTab = this.tabPageGeneral;
                }
                else
                {
                    // Choosing No also returns to General, so other tabs stay closed until the
                    // site is saved.
                    this.tabControlMain.SelectedTab = this.tabPageGeneral;
                }
            }

        }

        /// <summary>
        /// Detaching the voice grid stops it showing or editing the previous site's members after
        /// reset.
        /// </summary>
        public override void ResetState()
        {
            base.ResetState();

            this.gflTTSVoices.Grid.DataSource = null;
        }

        /// <summary>
        /// Runs on each change reported by the data source container, after the base handler.
        /// </summary>
        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            base.OnDataSourceChanged(sender, e);
            // A completed save clears the dirty flag.
            if (e.ChangeType == ItemChangeType.Saved)
            {
                this.PageIsDirty = false;
            }

            // Membership changes, such as voices added or removed, mark the page dirty even when
            // no simple property changed.
            if (e.ChangedPropertyName != null && DataGroupPageBase.MembershipChanged(e))
            {
                this.PageIsDirty = true;
            }

            // The warning appears only when agent greeting has just been switched on and the
            // ElderixCC licence is present.
            if (e.ChangedPropertyName == Sites.Properties.IsAgentGreetingEnabled.FieldName &&
                this.DataSource.IsAgentGreetingEnabled && App.LicenseInfo.IsLicensedForElderixCC)
            {
                MessageBox.Show(
                    Properties.Resources.AgentGreetingCosRequiredBody,
                    Properties.Resources.AgentGreetingCosRequiredTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }

            // A licence type change rebuilds the main form's workflow manager.
            if (e.ChangedPropertyName == Sites.Properties.VwmLicense.FieldName)
            {
                ((MainForm) App.ApplicationContext.MainForm).InitializeWorkflowManager();
            }

            // Dirty voice members trigger validation of the whole site, so voice errors surface on
            // the site.
            if (this.DataSource.SpeechSynthesisVoices.IsDirty)
            {
                this.DataSource.Validate();
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Runs after a save: edit rights may have changed, a new site may prompt to switch, then
        /// the base handler runs and the workflow manager is rebuilt.
        /// </summary>
        protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            DisableIfCannotEdit();
            
            // The flag was computed in App_BeforeSave while the site was still new; IsNew may no
            // longer hold here.
            if(mPromptUserToSwitchSiteAfterSave)
            {
                // Passes the saved site so its name can appear in the prompt.
                CheckShouldSwitchToNewSite(DataSource);
            }

            // Validation is rerun so error states reflect the saved values before the base handler
            // runs.
            this.DataSource.Validate();

            base.App_AfterSave(sender, e);

            ((MainForm)App.ApplicationContext.MainForm).InitializeWorkflowManager();
        }

        /// <summary>
        /// Asks whether to switch to the saved site; only Yes triggers App.RefreshToNewSite with
        /// the site's ID.
        /// </summary>
        private void CheckShouldSwitchToNewSite(Sites site)
        {
            if (DialogResult.Yes ==
                MessageBox.Show(string.Format(Properties.Resources.NewSiteSwitchPromptText, site.Name), 
                                String.Format(Properties.Resources.NewSiteSwitchPromptTitle, site.Name), 
                                MessageBoxButtons.YesNo, 
                                MessageBoxIcon.Information))
            {
                App.RefreshToNewSite(DataSource.ID);
            }
        }

        /// <summary>
        /// Before saving, the focused port spinner's value is copied into the site directly,
        /// without waiting for its binding to write back while it keeps focus.
        /// </summary>
        protected override void App_BeforeSave(object sender, BeforeSaveEventArgs e)
        {
            // Only a focused spinner whose value differs from the stored one is copied; the
            // decimal is converted with Decimal.ToInt32.
            if (this.numericUpDownClientPortASR.Focused && this.numericUpDownClientPortASR.Value != DataSource.ClientPortASR)
            {
                DataSource.ClientPortASR = Decimal.ToInt32(this.numericUpDownClientPortASR.Value);
            }
            if (this.numericUpDownServerPortASR.Focused && this.numericUpDownServerPortASR.Value != DataSource.ServerPortASR)
            {
                DataSource.ServerPortASR = Decimal.ToInt32(this.numericUpDownServerPortASR.Value);
            }
            if (this.numericUpDownClientPortTTS.Focused && this.numericUpDownClientPortTTS.Value != DataSource.ClientPortTTS)
            {
                DataSource.ClientPortTTS = Decimal.ToInt32(this.numericUpDownClientPortTTS.Value);
            }
            if (this.numericUpDownServerPortTTS.Focused && this.numericUpDownServerPortTTS.Value != DataSource.ServerPortTTS)
            {
                DataSource.ServerPortTTS = Decimal.ToInt32(this.numericUpDownServerPortTTS.Value);
            }

            // The base handler runs after the port values are copied, so it sees the updated site.
            base.App_BeforeSave(sender, e);

            // Commits any cell still being edited in the voice grid so the edited value is part of
            // the save.
            EndGridEdit(this.gflTTSVoices.Grid);

            // Under site-based security, a new site that saves without cancellation will trigger
            // the switch prompt afterwards.
            if (!e.Cancel)
            {
                //if site save is successful, then ask if user wants to switch the site view if site based security is on
                mPromptUserToSwitchSiteAfterSave = (this.DataSource.IsNew &&
                                                    LookUpManager.Enterprise.UseSiteBasedSecurity);
            }
        }

        /// <summary>
        /// Each subscription here has a matching removal in unhookEvents; adding one without the
        /// other leaves handlers firing twice or on a stale page.
        /// </summary>
        protected override void hookEvents()
        {
            base.hookEvents();

            // Add and delete requests from the list toolbar are routed to the site's voice
            // collection, not straight into the grid.
            this.gflTTSVoices.AddRow += gflTTSVoices_AddRow;
            this.gflTTSVoices.BeforeDelete += gflTTSVoices_BeforeDelete;
            this.gflTTSVoices.Grid.SourceListRecordChanged += gflTTSVoices_SourceListRecordChanged;
            // Bolds dirty or new voice rows each time the grid draws a cell.
            this.gflTTSVoices.Grid.Table.QueryCellStyleInfo += gflTTSVoices_QueryCellStyleInfo;
            this.mCallbackSettingPage.DefaultOutboundSubroutine.ValueChanged += DefaultOutboundSubroutine_ValueChanged;
        }
        
        /// <summary>
        /// Removes exactly the handlers added in hookEvents, after the base class removes its own.
        /// </summary>
        protected override void unhookEvents()
        {
            base.unhookEvents();

            this.gflTTSVoices.AddRow -= gflTTSVoices_AddRow;
            this.gflTTSVoices.BeforeDelete -= gflTTSVoices_BeforeDelete;
            this.gflTTSVoices.Grid.SourceListRecordChanged -= gflTTSVoices_SourceListRecordChanged;
            this.gflTTSVoices.Grid.Table.QueryCellStyleInfo -= gflTTSVoices_QueryCellStyleInfo;
            this.mCallbackSettingPage.DefaultOutboundSubroutine.ValueChanged -= DefaultOutboundSubroutine_ValueChanged;

        }

        /// <summary>
        /// Called from the constructor and again from LoadState; it reads only licence and security
        /// flags.
        /// </summary>
        private void SetControlsVisibility()
        {
            this.cbIsAgentGreetingEnabled.Visible = App.LicenseInfo.IsLicensedForAcd;
            // Speech recognition needs an ASR licence plus either a CC or a SIPCC licence.
            this.tabPageSpeechRecognition.TabVisible = App.LicenseInfo.IsLicensedForASR &&
                                                       (App.LicenseInfo.IsLicensedForElderixCC || App.LicenseInfo.IsLicensedForSIPCC);
            this.tabPageTextToSpeech.TabVisible = App.LicenseInfo.IsLicensedForTTS;

            var showControlsThatOnlyApplyToCCOrSIPCC = App.LicenseInfo.IsLicensedForElderixCC || App.LicenseInfo.IsLicensedForSIPCC;
            // The two-part condition reduces to the SIPCC licence alone, so client ports appear
            // only for SIPCC.
            this.labelClientPortTTS.Visible =
                this.numericUpDownClientPortTTS.Visible = showControlsThatOnlyApplyToCCOrSIPCC && App.LicenseInfo.IsLicensedForSIPCC;
            this.labelClientPortASR.Visible =
                this.numericUpDownClientPortASR.Visible = showControlsThatOnlyApplyToCCOrSIPCC && App.LicenseInfo.IsLicensedForSIPCC;

            // Server ports and IP addresses for both speech services appear with either a CC or a
            // SIPCC licence.
            this.labelServerPortTTS.Visible = this.numericUpDownServerPortTTS.Visible =
                this.labelServerPortASR.Visible = this.numericUpDownServerPortASR.Visible =
                this.labelIpAddressTTS.Visible = this.textBoxIPAddressTTS.Visible =
                    this.labelIpAddressASR.Visible = this.textBoxIPAddressASR.Visible = showControlsThatOnlyApplyToCCOrSIPCC;

            // The voice list stays visible regardless of licence; the tab's TabVisible controls
            // whether it can be reached.
            this.gflTTSVoices.Visible = true;

            // The licence type selector appears only for an enterprise admin, under site-based
            // security, with a premium IVR licence.
            this.labelVwmLicenseType.Visible = this.comboBoxVwmLicenseType.Visible = SecurityRoleHelper.IsCurrentUserEnterpriseAdmin(Authentication.Instance.CurrentIdentity)
                                                                                     && LookUpManager.Enterprise.UseSiteBasedSecurity
                                                                                     && App.LicenseInfo.HasPremiumIvrLicense;
        }

        private void DisableIfCannotEdit()
        {
            //enable all the controls if return true, otherwise disable
            this.EnableAllControls(DataSource.CanEditSite());
        }

        /// <summary>
        /// Only the direct children of the tab control (the tab pages) are toggled; the pages' own
        /// controls follow their parent's Enabled state.
        /// </summary>
        private void EnableAllControls(bool enable)
        {
            foreach (Control control in this.tabControlMain.Controls)
            {
                control.Enabled = enable;
            }
        }

        /// <summary>
        /// Helper method to end grid edit
        /// </summary>
        /// <param name="grid">name of the grid</param>
        private static void EndGridEdit(GridGroupingControl grid)
        {
            // With no current cell, nothing is committed.
            if (grid.TableControl.CurrentCell != null)
            {
                GridCurrentCell currentCell = grid.TableControl.CurrentCell;
                // Changes are confirmed before EndEdit so the typed value is kept, and Lock/Unlock
                // bracket the commit of the cell and its table.
                currentCell.ConfirmChanges();
                currentCell.Lock();
                currentCell.EndEdit();

                if (grid.TableControl.Table != null)
                {
                    grid.TableControl.Table.EndEdit();
                }

                currentCell.Unlock();
            }
        }


        /// <summary>
        /// Hides the default server picker for users who are not enterprise admins under site-based
        /// security, then fills an empty default and binds the picker.
        /// </summary>
        private void LoadDefaultServerSelectionControl()
        {
            //Business Requirement: In multi site, site based security with proper setup, we are suppose to allow a 
            //site admin to edit his/her own site, but it has to be non-enterprise. 
            if (LookUpManager.Enterprise.UseSiteBasedSecurity
                && SecurityRoleHelper.IsCurrentUserEnterpriseAdmin(App.CurrentIdentity) == false)
            {
                ucServers.Visible = this.mDefaultServerLabel.Visible = false;
            }

            if (this.DataSource != null)
            {
                //Bug #292403 - General page for site - Default server  
                if (this.DataSource.DefaultServerRefId.Equals(Guid.Empty))
                {
                    // An unset default becomes the single computer's ID when exactly one exists;
                    // with zero or several it stays Guid.Empty.
                    this.DataSource.DefaultServerRefId = LookUpManager.Computers.Count == 1 ? LookUpManager.Computers[0].ID : Guid.Empty;
                }

                // The picker shows a server name for its stored ID, or an empty string when the ID
                // is not in LookUpManager.Computers.
                ucServers.DisplayMemberFunc = id =>
                {
                    Computer aServer = LookUpManager.Computers[id];
                    string serverName = "";
                    if (aServer != null)
                    {
                        serverName = aServer.Name;
                    }
                    return serverName;
                };

                // The binding is added only when a site is loaded, with mDefaultServerLabel as its
                // caption.
                this.AddBoundControl(new BindingInfo(this.ucServers,
                    jaltaRen.Configuration.BusinessObjects.Sites.Properties.DefaultServerRefId.Name,
                    false, true, this.mDefaultServerLabel));
            }
        }

        private void OnLaunchSelectionDialog(object sender, EventArgs e)
        {
            // The dialog lists computers by name and IP address and is disposed when the using
            // block ends.
            using (BrowseEntityCollectionDialog eDlg = new BrowseEntityCollectionDialog(YourSiteExplorer.Properties.Resources.SelectComputerTitle,
                    new[] { Computer.Properties.Name.Name, Computer.Properties.IPAddress.Name }, false, false, new ServerPage()))
            {
                // An already chosen server is pre-checked and sorted to the top.
                if (this.DataSource.DefaultServerRefId != Guid.Empty)
                {
                    eDlg.GroupingFilteredpagedList.CheckEntity(this.DataSource.DefaultServerRefId);
                    eDlg.GroupingFilteredpagedList.SortBySelected = true;
                }
                eDlg.SetDataSource(Computer.New(), LookUpManager.Computers);

                eDlg.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                // Single selection, so GetSelectedRecord returns one computer.
                eDlg.GroupingFilteredpagedList.AllowMultiSelect = false;
                if (eDlg.ShowDialog() == DialogResult.OK)
                {
                    // Only an OK result changes the site's default server.
                    Computer aResUsage = (Computer)eDlg.GetSelectedRecord();
                    this.DataSource.DefaultServerRefId = aResUsage.ID;
                }
            }
        }

        /// <summary>
        /// Turns on the toolbar with add and delete buttons, which the designer hides, and rebuilds
        /// the grid columns from scratch.
        /// </summary>
        private void InitializeTtsVoicesGroupingFilteredList()
        {
            this.gflTTSVoices.AllowDrop = true;
            this.gflTTSVoices.AllowDragAndDropFromAnyCell = false;
            this.gflTTSVoices.ShowToolStripTopContainer = true;
            this.gflTTSVoices.ShowAddButton = true;
            this.gflTTSVoices.ShowDeleteButton = true;
            this.gflTTSVoices.ShowImportButton = false;
            this.gflTTSVoices.ShowExportButton = false;
            this.gflTTSVoices.Grid.AutoPopulateRelations = false;
            // Cells enter edit mode only on double click.
            this.gflTTSVoices.Grid.ActivateCurrentCellBehavior = GridCellActivateAction.DblClickOnCell;
            this.gflTTSVoices.Grid.TableOptions.AllowDropDownCell = true;

            // Clearing first keeps only the two columns defined below, since AutoPopulateRelations
            // is off.
            this.gflTTSVoices.Grid.TableDescriptor.Columns.Clear();

            GridColumnDescriptor nameColumnDescriptor = new GridColumnDescriptor
            {
                MappingName = "Name",
                Name = "NameColumnDescriptor",
                HeaderText = Properties.Resources.Name,
                ReadOnly = false,
                Width = 160,
            };
            nameColumnDescriptor.Appearance.AnyRecordFieldCell.CellType = "TextBox";

            GridColumnDescriptor languageColumnDescriptor = new GridColumnDescriptor
            {
                MappingName = "LanguageRefId",
                Name = "LanguageColumnDescriptor",
                HeaderText = Properties.Resources.Language,
                ReadOnly = false,
                Width = 160,
            };
            // Language cells are exclusive drop-downs: only keys from LanguageStrings can be
            // chosen, shown by their display text.
            languageColumnDescriptor.Appearance.AnyRecordFieldCell.CellType = "ComboBox";
            languageColumnDescriptor.Appearance.AnyRecordFieldCell.DropDownStyle = GridDropDownStyle.Exclusive;
            languageColumnDescriptor.Appearance.AnyRecordFieldCell.DataSource =
                new BindingSource(jaltaRen.Configuration.BusinessObjects.Language.LanguageStrings, null);
            languageColumnDescriptor.Appearance.AnyRecordFieldCell.DisplayMember = "Value";
            languageColumnDescriptor.Appearance.AnyRecordFieldCell.ValueMember = "Key";

            // Clones are added with Language first and Name second, which sets the column order.
            this.gflTTSVoices.Grid.TableDescriptor.Columns.AddRange(new[] {
                languageColumnDescriptor.Clone(), 
                nameColumnDescriptor.Clone(),
            });
        }

        /// <summary>
        /// Drops any filter or sort left on the members and non-members, then loads page 1 of each
        /// using the configured page size.
        /// </summary>
        private void InitializeMembershipControlDataSources()
        {
            if (this.DataSource != null)
            {
                this.DataSource.SpeechSynthesisVoices.Members
                    .ClearWhere()
                    .ClearOrderBy();

                this.DataSource.SpeechSynthesisVoices.LoadMembers(1, YourSiteExplorer.ObjectModel.App.Options.PageSize);

                this.DataSource.SpeechSynthesisVoices.NonMembers
                    .ClearWhere()
                    .ClearOrderBy();

                this.DataSource.SpeechSynthesisVoices.LoadNonMembers(1, YourSiteExplorer.ObjectModel.App.Options.PageSize);
            }
        }

        /// <summary>
        /// Creates a voice defaulting to US English and adds it to the site's group; failures are
        /// logged, not rethrown.
        /// </summary>
        private void gflTTSVoices_AddRow(object sender, AddRowEventArgs e)
        {
            try
            {
                // Pending cell edits are committed before the grid is changed.
                EndGridEdit(this.gflTTSVoices.Grid);
                this.gflTTSVoices.Grid.BeginUpdate();

                var newSpeechSynthesisVoice = SpeechSynthesisVoice.New();
                newSpeechSynthesisVoice.LanguageRefId = Languages.English_UnitedStates;
                this.DataSource.SpeechSynthesisVoices.AddToGroup(new IEntity[] { newSpeechSynthesisVoice });
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            finally
            {
                // Runs even after a failure, so the grid is always rebound to the current members
                // and redrawn.
                this.gflTTSVoices.Grid.DataSource = this.DataSource.SpeechSynthesisVoices.Members;
                this.gflTTSVoices.Grid.EndUpdate(true);
                this.gflTTSVoices.Grid.Reinitialize();
                this.gflTTSVoices.Grid.Refresh();
            }
        }

        /// <summary>
        /// Record cells are bolded when their object is dirty or newly added to the group; other
        /// cells are left untouched.
        /// </summary>
        private static void gflTTSVoices_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            try
            {
                Record record = e.TableCellIdentity.DisplayElement.GetRecord();
                if (record != null)
                {
                    Csla.Core.IEditableBusinessObject data = record.GetData() as Csla.Core.IEditableBusinessObject;
                    if (data != null)
                    {
                        // A bold row signals edits that have not been saved yet.
                        if (data.IsDirty || ((IEntity)data).IsNewGroupMember)
                        {
                            e.Style.Font.Bold = true;
                            return;
                        }
                    }

                    // A record whose object is not an editable business object, or is clean and
                    // not new, is drawn in normal weight.
                    e.Style.Font.Bold = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// When a voice record changes, its row is restyled; a dirty or new voice also marks the
        /// page and site dirty.
        /// </summary>
        private void gflTTSVoices_SourceListRecordChanged(object sender, RecordChangedEventArgs e)
        {
            GridGroupingControl gridGroupingControl = this.gflTTSVoices.Grid;

            try
            {
                Record record = e.Record;
                // The record's position among the table's displayed elements picks the row range
                // to restyle and redraw.
                var rowIndex = gridGroupingControl.Table.NestedDisplayElements.IndexOf(e.Record);
                GridRangeInfo canChangeRowColorCriteria1GRI = GridRangeInfo.Auto(rowIndex, -1);

                if (record != null)
                {
                    Csla.Core.IEditableBusinessObject data = record.GetData() as Csla.Core.IEditableBusinessObject;
                    GridStyleInfo gStyInfo = new GridStyleInfo();
                    if (data != null && (data.IsDirty || ((IEntity)data).IsNewGroupMember))
                    {
                        gStyInfo.Font.Bold = true;
                        // Only SpeechSynthesisVoice objects are validated and marked as dirty
                        // members of the group.
                        SpeechSynthesisVoice aDoD = record.GetData() as SpeechSynthesisVoice;
                        if (aDoD != null)
                        {
                            aDoD.Validate();
                            this.DataSource.SpeechSynthesisVoices.MarkMemberDirty(aDoD);
                        }

                        this.PageIsDirty = true;
                        this.DataSource.MarkDirty();
                        this.DataSource.Validate();
                        // Lets the app refresh its tabs so dirty state shows beyond this page.
                        YourSiteExplorer.ObjectModel.App.RefreshingTabs(this, EventArgs.Empty);
                    }
                    else
                    {
                        gStyInfo.Font.Bold = false;
                    }

                    // Applies the bold or normal style to the row range.
                    gridGroupingControl.TableModel.ChangeCells(canChangeRowColorCriteria1GRI, gStyInfo);
                }

                // Redraws the range even when the record is null.
                gridGroupingControl.TableControl.RefreshRange(canChangeRowColorCriteria1GRI, true);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Collects the selected voices first, then removes them from the group in one call.
        /// </summary>
        private void gflTTSVoices_BeforeDelete(object sender, BeforeDeleteEventArgs e)
        {
            var selectedSpeechSynthesisVoices = new List<IEntity>();
            foreach (SelectedRecord selectedRecord in this.gflTTSVoices.Grid.Table.SelectedRecords)
            {
                var speechSynthesisVoice = (SpeechSynthesisVoice)selectedRecord.Record.GetData();
                selectedSpeechSynthesisVoices.Add(speechSynthesisVoice);
            }

            try
            {
                this.gflTTSVoices.Grid.BeginUpdate();

                // Removal goes through the site's voice group, not through the grid rows.
                this.DataSource.SpeechSynthesisVoices.RemoveFromGroup(selectedSpeechSynthesisVoices.ToArray());
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            finally
            {
                // Runs even if removal fails, rebinding the grid to the remaining members and
                // revalidating the site.
                this.gflTTSVoices.Grid.DataSource = this.DataSource.SpeechSynthesisVoices.Members;
                this.gflTTSVoices.Grid.EndUpdate(true);
                this.gflTTSVoices.Grid.Reinitialize();
                this.DataSource.Validate();
            }
        }

        /// <summary>
        /// Keeps the caution label in step with the chat checkbox.
        /// </summary>
        private void OnEnableChatCheckedChanged(object aSender, EventArgs aArgs)
        {
            EnableChatGroupBox(checkBoxEnableChat.Checked);
        }

        private void EnableChatGroupBox(bool aEnable)
        {
            this.labelChatCaution.Enabled = aEnable;
        }

        /// <summary>
        /// With the workflow licence, the callback page is loaded from the site's callback
        /// settings; otherwise the callback tab is hidden.
        /// </summary>
        private void ShowHideVwmTab()
        {
            if (Sites.GetVwmLicense() == EnterpriseVWMLicense.WorkflowLicense)
            {
                CallbackGlobal callbackSettings = DataSource.GetCallbackSettings();
                // With no callback settings, the page is not loaded and the tab keeps its current
                // visibility.
                if (callbackSettings != null)
                {
                    mCallbackSettingPage.DataSourceContainer =
                        new YourSiteExplorer.ObjectModel.Types.BusinessObjectContainer(
                            callbackSettings);
                    
                    // The callback page's container must be assigned before its LoadState runs.
                    mCallbackSettingPage.LoadState();
                }
            }
            else
            {
                this.tabPageCallbackRequests.TabVisible = false;
            }
        }

        #endregion
    }
}
