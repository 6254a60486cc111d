using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla;
using Csla.Core;
using EO.WebBrowser;
using Newtonsoft.Json;
using jaltaRen.CustomControls.Dialog;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.ConfigExceptions;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.CloudLink;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Monitoring.Client.Alarms;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Utils;
using Syncfusion.Grouping;
using Syncfusion.Runtime.Serialization;
using Syncfusion.Windows.Forms.Tools;
using static System.String;
using Settings = jaltaRen.BAL.Settings.Common;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Builds on DataPageBase, using the inherited members AddBoundControl, BindingSuspended,
    /// PageIsDirty, IsLoaded and the LoadState/SaveState/PageLoad overrides for its binding and
    /// load/save cycle.
    /// </summary>
    public class EnterprisePage : DataPageBase
    {
        /// <summary>
        /// When true, SaveState copies the server address text into Settings.EnterpriseIPAddress
        /// and clears the flag, so the copy happens at most once per set.
        /// </summary>
        private bool mIpAddressChanged = false;
        /// <summary>
        /// Holds the last answer from Enterprise.CloudlinkConfigured(); LoadState resets it to
        /// false before each check. It decides which of btnLogin and btnLogout is shown and whether
        /// UpdateCloudlinkAccountIdAndStatus fetches details or hides the redirect URI and
        /// management controls.
        /// </summary>
        private bool mCloudlinkConfigured = false;
        /// <summary>
        /// Holds the browse dialog opened by the two smart-suggestion Manage buttons; each handler
        /// assigns it inside a using block, so it is disposed when that dialog closes.
        /// </summary>
        private Dialogs.BrowseEntityCollectionDialog mBrowseEntityCollectionDialog;

        /// <summary>
        /// Sets up controls that do not depend on the data source; everything bound to the
        /// enterprise is set up later in LoadState.
        /// </summary>
        public EnterprisePage()
        {
            // Must run first, because every following line touches controls that
            // InitializeComponent creates.
            InitializeComponent();

            // Applied to the three port spinners, whose range in InitializeComponent is 1 to
            // 65535.
            UIComponentHelper.EnforceMinMaxOnTyping(numericUpDownRealTimePort);
            UIComponentHelper.EnforceMinMaxOnTyping(numericUpDownAuditorPort);
            UIComponentHelper.EnforceMinMaxOnTyping(numericUpDownMiTaiProxyPort);


            // The redirect URI and management controls start hidden; DisplayCloudlinkDetails shows
            // the redirect URI controls only when the authentication type is FixedSecurity and the
            // details report isReady true.
            DisplayCloudLinkAuthenticationCodeRedirectUrisControls(false);
            DisplayCloudLinkManagementControls(false);
            // The text box stays hidden and serves as the semicolon-joined store of redirect URIs;
            // the TextChanged handler copies every change into the visible entity control's
            // ValueMulti, so writes from PopulateTextBoxCloudLinkAuthenticationCodeRedirectUris
            // and the edit dialog both show up there.
            textBoxCloudLinkAuthenticationCodeRedirectUris.Visible = false;
            textBoxCloudLinkAuthenticationCodeRedirectUris.TextChanged += (sender, eventArgs) =>
                entityCollectionCloudLinkAuthenticationCodeRedirectUris.ValueMulti = textBoxCloudLinkAuthenticationCodeRedirectUris.Text;
        }

        /// <summary>
        /// Hides the base DataSource with a typed view; the as-cast yields null when the base holds
        /// anything other than an Enterprise, and most members below dereference it without
        /// checking.
        /// </summary>
        public new jaltaRen.Configuration.BusinessObjects.Enterprise DataSource
        {
            get { return base.DataSource as jaltaRen.Configuration.BusinessObjects.Enterprise; }
        }

        /// <summary>
        /// The getter passes through; the setter redirects a selection of the enterprise category
        /// to the one enterprise container before handing it to the base.
        /// </summary>
        public override IBusinessObjectContainer DataSourceContainer
        {
            get
            {
                return base.DataSourceContainer;
            }
            set
            {
                // Reloads every enterprise on each assignment and attaches the fresh collection to
                // the enterprise category, so the category never keeps a stale list.
                var enterprises = new EnterpriseCollection().Load();
                var category = App.Categories.FindByID(App.EnterpriseCategoryIdentifier);
                category.DataSource = enterprises;

                var containerCategory = value as Category;

                var container = value;

                // Only the enterprise category itself is redirected: it is swapped for the
                // container of its first entity, whose data source becomes a one-item list holding
                // enterprises[0]. This path needs at least one loaded enterprise and a non-null
                // result from both FindByID calls.
                if (containerCategory != null)
                {
                    if (containerCategory.ID == App.EnterpriseCategoryIdentifier)
                    {
                        container = App.BusinessObjectContainers.FindByID(containerCategory.FirstEntity.ID);
                        container.DataSource = new List<Enterprise>() { enterprises[0] };
                    }
                }

                // Containers that are not the enterprise category reach the base unchanged.
                base.DataSourceContainer = container;
            }
        }

        /// <summary>
        /// Runs after binding; restores screen-pop UI state that is not held by a single bound
        /// control.
        /// </summary>
        public override void PageLoad()
        {
            // Base loading runs first so the bound values read below are already in place.
            base.PageLoad();

            // Sets enablement from the bound IsScreenPopOn value before the ScreenPopType block,
            // so ScreenPopType has the last word on txtScreenPopCCC_Path.ReadOnly.
            enableACDLaunchComponents(chkLaunchApp.Checked);

            // The handlers are detached before Checked is set in code:
            // rdoScrPopDisplayCallerInbound_CheckedChanged would overwrite the saved
            // txtScreenPopCCC_Path text with a built URL, and both handlers write ScreenPopType.
            // The Click handlers are removed and re-added so they end up attached exactly once
            // however often PageLoad runs, since InitializeComponent does not attach them.
            rdoScrPopDisplayCallerInbound.CheckedChanged -= rdoScrPopDisplayCallerInbound_CheckedChanged;
            rdoScrPopDisplayApplication.CheckedChanged -= rdoScrPopDisplayApplication_CheckedChanged;
            chkEnableCloudManagement.Click -= ChkEnableCloudManagement_Click;
            btnLogin.Click -= btnLogin_Click;
            btnLogout.Click -= btnLogout_Click;

            // ScreenPopType 1 selects the built trace-report URL and makes the path read-only; 2
            // selects a user-entered path and makes it editable; any other value leaves both radio
            // buttons and ReadOnly as they are.
            if (DataSource.ScreenPopType == 1)
            {
                rdoScrPopDisplayCallerInbound.Checked = true;
                txtScreenPopCCC_Path.ReadOnly = true;
            }
            else if (DataSource.ScreenPopType == 2)
            {
                rdoScrPopDisplayApplication.Checked = true;
                txtScreenPopCCC_Path.ReadOnly = false;
            }

            // Handlers are reattached only after the saved state is shown, so later user clicks
            // are the only source of changes.
            rdoScrPopDisplayCallerInbound.CheckedChanged += rdoScrPopDisplayCallerInbound_CheckedChanged;
            rdoScrPopDisplayApplication.CheckedChanged += rdoScrPopDisplayApplication_CheckedChanged;
            // Runs on Click rather than CheckedChanged, so setting Checked in code (as the cancel
            // path of RemoveCloudlinkDaemon does) does not call back into these handlers.
            chkEnableCloudManagement.Click += ChkEnableCloudManagement_Click;
            btnLogin.Click += btnLogin_Click;
            btnLogout.Click += btnLogout_Click;

            // Visible only without site-based security and with the ElderixCC license; LoadState
            // also sets this from the license alone, and whichever of the two runs later decides.
            chk_EnableLifecycle.Visible = !App.UsingSiteBasedSecurity() && App.LicenseInfo.IsLicensedForElderixCC;

            //hide negative feature for SIPCC
            if (App.LicenseInfo.IsLicensedForSIPCC && !App.LicenseInfo.IsLicensedForMCC)
                tabConsolidatedReporting.TabVisible = false;
        }

        /// <summary>
        /// Click fires after the check box has already toggled, so Checked holds the new state:
        /// unchecked means remove the daemon, checked means configure it.
        /// </summary>
        private void ChkEnableCloudManagement_Click(object sender, EventArgs e)
        {
            if (!chkEnableCloudManagement.Checked)
                RemoveCloudlinkDaemon();
            else
                ConfigureCloudlinkDaemon();
        }

        /// <summary>
        /// Registers every bound control, loads it through the base, and then adjusts tab and row
        /// visibility from licenses and the cloud state.
        /// </summary>
        public override void LoadState()
        {
            // Binding stays suspended while the controls are registered; base.LoadState runs only
            // after the last AddBoundControl so it sees the full set.
            BindingSuspended = true;

            // Each BindingInfo pairs a control with an Enterprise property descriptor; this first
            // group covers the general settings tab.
            AddBoundControl(new BindingInfo(textBoxName,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.Name));

            AddBoundControl(new BindingInfo(textBoxServerIPAddress,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.ServerIPAddress));

            AddBoundControl(new BindingInfo(numericUpDownRealTimePort,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.SuperAdvisorPort));

            AddBoundControl(new BindingInfo(numericUpDownMiTaiProxyPort,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.MiTAIProxyServerPort));


            AddBoundControl(new BindingInfo(numericUpDownAuditorPort,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.SuperAuditorPort));

            AddBoundControl(new BindingInfo(chk_EnableLifecycle,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.IsLifeCycleReportsOn));

            AddBoundControl(new BindingInfo(chkSSL,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.ServerIsUsingSSL));

            AddBoundControl(new BindingInfo(chkDisableLdapSearch,
                jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.DisableLdapSearching));

            AddBoundControl(new BindingInfo(chkDisplaySystemMessages,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.ShowWarrantyExpiredSystemMessage));

            AddBoundControl(new BindingInfo(chkAutoUpdate,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.AutoUpdateClientApps));

            AddBoundControl(new BindingInfo(chkEnableSmsSupportForVoiceContacts,
                jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.EnableSmsSupportForVoiceContacts));

            AddBoundControl(new BindingInfo(chkNotifyAgentsWhenSilentMonitored,
                jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.NotifyAgentsWhenSilentMonitored));

            // Maintenance combo boxes list enum values; cmbDeleteConfigFilesOlderThan and
            // cmbEmailNotifiyIntervals reuse PurgeReportDays, and the CDR and IVR combos reuse
            // PurgeLifeCycleReportDays, so they offer the same steps as those types.
            AddBoundControl(new BindingInfo(cmbZipOlderThan,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.ZipFilesOlderThanXDays));
            cmbZipOlderThan.DataSource = Enum.GetValues(typeof(ZipFileDays));

            AddBoundControl(new BindingInfo(cmbPurgeReportsOlderThan,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.PurgeReportsOlderThanXDays));
            cmbPurgeReportsOlderThan.DataSource = Enum.GetValues(typeof(PurgeReportDays));

            AddBoundControl(new BindingInfo(cmbPurgeLifeCycleReportOlderthan,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.PurgeLifeCycleReportsOlderThanXDays));
            cmbPurgeLifeCycleReportOlderthan.DataSource = Enum.GetValues(typeof(PurgeLifeCycleReportDays));

            AddBoundControl(new BindingInfo(cmbDeleteConfigFilesOlderThan,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.DeleteConfigBackupFilesOlderThanXDays));
            cmbDeleteConfigFilesOlderThan.DataSource = Enum.GetValues(typeof(PurgeReportDays));

            // MaintMinutes is picked from Time15MinInterval values, so the maintenance start time
            // can only be one of the values that enum defines.
            AddBoundControl(new BindingInfo(cmbTimeMainServiceRuns,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.MaintMinutes));
            cmbTimeMainServiceRuns.DataSource = Enum.GetValues(typeof(Time15MinInterval));


            // For the CDR and IVR combos the item list is assigned before binding, unlike the
            // combos above, where the binding is registered first.
            cmbPurgeCDR.DataSource = Enum.GetValues(typeof(PurgeLifeCycleReportDays));
            AddBoundControl(new BindingInfo(cmbPurgeCDR,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.PurgeCDRDataOlderThanXDays));

            cmbPurgeIVRData.DataSource = Enum.GetValues(typeof(PurgeLifeCycleReportDays));
            AddBoundControl(new BindingInfo(cmbPurgeIVRData,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.PurgeIVRDataOlderThanXDays));


            // The control stores the SMTP server's Guid; DisplayMemberFunc turns that id into the
            // server name through the lookup list, so the user sees a name while the bound value
            // stays the id.
            entityCollectionControlMailServer.DisplayMemberFunc = id => LookupManagerEx.GetLookupValueList<SMTPServerCollection>().FindNameByID(id);

            AddBoundControl(new BindingInfo(entityCollectionControlMailServer,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.SMTPServerAssociated.Name,
                                            false,
                                            true, lbl_MailServer));
            // Clear and launch buttons are switched on here although InitializeComponent sets them
            // off; the launch button raises LaunchSelectionDialog, which InitializeComponent wires
            // to entityCollectionControlSMTPMailServerAddress_LaunchSelectionDialog.
            entityCollectionControlMailServer.ShowClearButton = true;
            entityCollectionControlMailServer.ShowLaunchButton = true;

            AddBoundControl(new BindingInfo(cmbEmailNotifiyIntervals,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.EmailNotificationInterval));
            cmbEmailNotifiyIntervals.DataSource = Enum.GetValues(typeof(PurgeReportDays));

            AddBoundControl(new BindingInfo(txt_EntServerAlarmAddresses,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.AdminEmailAddress));

            // Screen-pop bindings; chkLaunchApp also drives enableACDLaunchComponents through its
            // CheckedChanged handler.
            AddBoundControl(new BindingInfo(chkLaunchApp,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.IsScreenPopOn));

            AddBoundControl(new BindingInfo(txtScreenPopCCC_Path,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.CommandLineValue));

            AddBoundControl(new BindingInfo(chkScreenPopNonACD,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.ScreenpopOnNonACDCalls));

            AddBoundControl(new BindingInfo(txtExternalIP,
                jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.ExternalIP));

            // DropDownList limits the choice to listed languages; the BindingSource items are
            // shown by their Value and stored by their Key, so the binding on Language writes the
            // key.
            cboLanguage.DropDownStyle = ComboBoxStyle.DropDownList;

            cboLanguage.DataSource = new BindingSource(Helper.GetSupportedLanguageList(), null);
            cboLanguage.DisplayMember = "Value";
            cboLanguage.ValueMember = "Key";

            AddBoundControl(new BindingInfo(cboLanguage, jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.Language.Name));

            AddBoundControl(new BindingInfo(chkEnableSmartSuggestions,
                                            jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.IsSmartSuggestionsEnabled));

            // Consolidated reporting bindings; the CheckedChanged handlers in that region adjust
            // related Enterprise properties when the user toggles these boxes.
            AddBoundControl(new BindingInfo(chkEnableCR, jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.EnableDataAnalytics));
            AddBoundControl(new BindingInfo(chkKeepCallEvents, jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.EnableDataAnalyticsKeepCallEvents));
            AddBoundControl(new BindingInfo(upDownFactData, jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.PurgeConsolidatedReportingFactsData));
            AddBoundControl(new BindingInfo(upDownTraceData, jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.PurgeConsolidatedReportingTraceData));
            AddBoundControl(new BindingInfo(chkRetainFacts, jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.EnablePurgeCRFactsData));
            AddBoundControl(new BindingInfo(chkRetainTraceData, jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.EnablePurgeCRTraceData));
            AddBoundControl(new BindingInfo(chkManual, jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.EnableDataAnalyticsManualSummary));
            AddBoundControl(new BindingInfo(chkEnableNightly, jaltaRen.Configuration.BusinessObjects.Enterprise.Properties.EnableDataAnalyticsNightlySummary));



            // Runs after every AddBoundControl above, so the base loads the whole set of
            // registered controls together.
            base.LoadState();

            // The screen-pop tab needs the ScreenPop license and is hidden whenever SIPCC is
            // licensed.
            tabPageScreenPop.TabVisible = !App.LicenseInfo.IsLicensedForSIPCC && App.LicenseInfo.IsLicensedForScreenPop;

            // The cloud tab is shown with the MCC license or under FixedSecurity authentication,
            // whatever the other licenses are.
            tabCloudlink.TabVisible = App.LicenseInfo.IsLicensedForMCC ||
                LookUpManager.Enterprise.AuthenticationType == jaltaRen.Common.AuthenticationType.FixedSecurity;
            // Cleared before every check so a hidden tab, which skips ConfigureCloudlinkTab,
            // leaves the page treating the cloud as not configured.
            mCloudlinkConfigured = false;

            if (tabCloudlink.TabVisible)
            {
                ConfigureCloudlinkTab();
            }

            var license = App.LicenseInfo;


            //one or both MMP eligible license
            lbl_MiTaiPort.Visible = numericUpDownMiTaiProxyPort.Visible = license.IsLicensedForElderixCC;

            //one or more MCC eligible license
            chk_EnableLifecycle.Visible = license.IsLicensedForElderixCC;
            // The lifecycle purge label, combo and label5 (column 2 of the same maintenance row)
            // follow the lifecycle check box and share its license test.
            lblPurgeLifeCycleReports.Visible = license.IsLicensedForElderixCC;
            cmbPurgeLifeCycleReportOlderthan.Visible = license.IsLicensedForElderixCC;
            label5.Visible = license.IsLicensedForElderixCC;

            //IVR data pruning license needed
            var hasIVR = license.IsLicensedForIVR;

            // All three pieces of the IVR purge row share one license test, so the row is shown or
            // hidden as a unit.
            cmbPurgeIVRData.Visible = hasIVR;
            labPurgeIVRData.Visible = hasIVR;
            labPurgeIVRDays.Visible = hasIVR;


            //one or more MCC or SIPCC eligible license
            var auditor = ((MediaServerCollection)(new MediaServerCollection()).WhereIn
                (MediaServerBase.Properties.MediaServerType, MediaServerCollection.MCCNodeTypes)).Load().Count > 0;

            // The auditor port is shown with the ElderixCC or SIPCC license, or when the media
            // server query above returns any node of an MCCNodeTypes type; that query loads from
            // the data store on every LoadState.
            var visible = (license.IsLicensedForElderixCC || license.IsLicensedForSIPCC) || auditor;

            lbl_AuditorPort.Visible = visible;
            numericUpDownAuditorPort.Visible = visible;
        }

        /// <summary>
        /// Saves through the base, then pushes a changed server address into the shared settings.
        /// </summary>
        protected override void SaveState()
        {
            base.SaveState();

            // The flag is cleared before the settings write, so one change is copied once.
            if (mIpAddressChanged)
            {
                mIpAddressChanged = false;
                Settings.EnterpriseIPAddress = textBoxServerIPAddress.Text;
            }
        }

        /// <summary>
        /// The header caption is the enterprise name, read from the typed DataSource.
        /// </summary>
        protected override void updateHeader()
        {
            base.updateHeader();
            kryptonHeader.Text = DataSource.Name;
        }

        /// <summary>
        /// Reacts to every data-source notification; only named property changes mark the page
        /// dirty.
        /// </summary>
        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {

            base.OnDataSourceChanged(sender, e);
            // Validation runs on every notification, whatever its change type.
            DataSource.Validate();


            // Other change types, and Changed notifications without a property name, leave
            // PageIsDirty and the tabs untouched.
            if (e.ChangeType == ItemChangeType.Changed)
            {
                if (e.ChangedPropertyName != null)
                {
                    PageIsDirty = true;
                    App.RefreshingTabs(this, EventArgs.Empty); // fire event to refresh alarms
                }
            }
        }

        /// <summary>
        /// Puts the cloud tab into a waiting state and starts the background configured check that
        /// settles the final state.
        /// </summary>
        void ConfigureCloudlinkTab()
        {
            // The cloud name labels are shown only when CloudLinkGlobalSettings.IsDevCloud is
            // true.
            if (CloudLinkGlobalSettings.IsDevCloud)
            {
                lblCloudlinkCloudId.Text = CloudLinkGlobalSettings.CloudLinkCloud;
                lblCloudlinkCloud.Visible = lblCloudlinkCloudId.Visible = true;
            }
            else
            {
                lblCloudlinkCloud.Visible = lblCloudlinkCloudId.Visible = false;
            }

            // Interim state while the check runs: login shown but disabled, logout disabled;
            // CheckCloudlinkConfiguredAndSetUI(true) sets both buttons once the answer arrives.
            DisplayLogin(true);
            EnableLogin(false);
            btnLogout.Enabled = false;

            CheckCloudlinkConfiguredAndSetUI(true);
        }

        /// <summary>
        /// Shows the account id and readiness icon for a configured cloud, polling until the
        /// details are available.
        /// </summary>
        void UpdateCloudlinkAccountIdAndStatus()
        {
            // Details are hidden first so values from an earlier fetch are not shown while a new
            // one runs.
            lblCloudlinkAccount.Visible = lblCloudlinkAccountId.Visible = false;
            lblCloudlinkStatus.Visible = pictureBoxCloudlinkStatus.Visible = false;

            if (mCloudlinkConfigured)
            {
                // Enterprise.CloudlinkDetails() returns a JSON string and runs on the worker, off
                // the UI thread.
                new LoadWorker().OnDoWork((o, args) =>
                {
                    args.Result = Enterprise.CloudlinkDetails();
                })
                .OnWorkComplete((o, args) =>
                {
                    if (args.Error == null)
                    {
                        // A null, empty or "{}" result counts as not yet available and leads to a
                        // retry rather than a display.
                        if (!IsNullOrEmpty((string)args.Result) && (string)args.Result != "{}")
                        {
                            // The completion may arrive off the UI thread, for example after a
                            // retry started from Task.Run, so the display is marshalled through
                            // Invoke when required.
                            if (InvokeRequired)
                            {
                                Invoke(new MethodInvoker(() =>
                                {
                                    DisplayCloudlinkDetails((string)args.Result);
                                }));
                            }
                            else
                            {
                                DisplayCloudlinkDetails((string)args.Result);
                            }
                        }
                        else
                        {
                            // They are not ready yet. Wait a moment and try again.
                            Task.Run(() =>
                            {
                                // Each retry waits one second on a pool thread and calls this
                                // method again, which hides the details and starts a fresh fetch;
                                // this repeats while the result stays empty and
                                // mCloudlinkConfigured stays true.
                                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(1));
                                UpdateCloudlinkAccountIdAndStatus();
                            });
                        }
                    }
                    else
                    {
                        // A failed fetch logs a message and the exception and is not retried, so
                        // the account and status stay hidden.
                        jaltaRen.Framework.Common.Logging.Logger.Log(this, Level.Error,
                                                                        "An error occurred getting the cloudlink account id.");

                        jaltaRen.Framework.Common.Logging.Logger.Log(this, args.Error);
                    }
                }).RunWorkerAsync();
            }
            else
            {
                // When not configured, the redirect URI and management controls are hidden and
                // nothing is fetched.
                DisplayCloudLinkAuthenticationCodeRedirectUrisControls(false);
                DisplayCloudLinkManagementControls(false);
            }
        }

        /// <summary>
        /// Parses the details with Json.NET into a dynamic object. For
        /// {"cloudlinkAccount":"abc","isReady":true} the account label shows abc and the status
        /// icon is Info; for {"isReady":false} the account stays hidden and the icon is Severe.
        /// </summary>
        void DisplayCloudlinkDetails(string cloudlinkDetails)
        {
            dynamic details = JsonConvert.DeserializeObject(cloudlinkDetails);

            var cloudlinkAccountId = (string)details.cloudlinkAccount;

            // An empty or missing account leaves the account label hidden, while the status icon
            // is shown either way.
            if (!IsNullOrEmpty(cloudlinkAccountId))
            {
                lblCloudlinkAccountId.Text = cloudlinkAccountId;
                lblCloudlinkAccount.Visible = lblCloudlinkAccountId.Visible = true;
            }

            var ready = (bool)details.isReady;
            var severity = ready ? AlarmSeverity.Info : AlarmSeverity.Severe;

            pictureBoxCloudlinkStatus.Image = AlarmUtil.GetImageFor(severity);
            lblCloudlinkStatus.Visible = pictureBoxCloudlinkStatus.Visible = true;

            // Redirect URIs are fetched and their controls shown only under FixedSecurity
            // authentication and when isReady is true.
            if ((LookUpManager.Enterprise.AuthenticationType == AuthenticationType.FixedSecurity) && ready)
            {
                PopulateTextBoxCloudLinkAuthenticationCodeRedirectUris();
                DisplayCloudLinkAuthenticationCodeRedirectUrisControls(true);
                DisplayCloudLinkManagementControls(true);
            }
        }

        /// <summary>
        /// Login and logout buttons share one layout cell, so exactly one of them is visible.
        /// </summary>
        void DisplayLogin(bool display)
        {
            btnLogin.Visible = display;
            btnLogout.Visible = !display;
        }

        /// <summary>
        /// Enables one button and disables the other, matching the pairing in DisplayLogin.
        /// </summary>
        void EnableLogin(bool enable)
        {
            btnLogin.Enabled = enable;
            btnLogout.Enabled = !enable;
        }

        /// <summary>
        /// Lets the user pick one SMTP server and stores its id both in the control and on the
        /// enterprise.
        /// </summary>
        private void entityCollectionControlSMTPMailServerAddress_LaunchSelectionDialog(object sender, EventArgs e)
        {
            var enterprise = DataSource;
            // Without an Enterprise data source there is nothing to update, so the dialog is not
            // opened.
            if (enterprise == null)
                return;

            using (var browseSMTPServersDialog = new Dialogs.BrowseEntityCollectionDialog(Resources.SelectSiteTitle,
                new[] { jaltaRen.Configuration.BusinessObjects.SMTPServer.Properties.Name.Name }))
            {
                // Guid.Empty means no server is associated; otherwise the current server is
                // pre-checked and checked rows sort first.
                if (enterprise.SMTPServerAssociated != Guid.Empty)
                {
                    browseSMTPServersDialog.GroupingFilteredpagedList.CheckEntity(enterprise.SMTPServerAssociated);
                    browseSMTPServersDialog.GroupingFilteredpagedList.SortByChecked = true;
                }

                browseSMTPServersDialog.SetDataSource<SMTPServerCollection, jaltaRen.Configuration.BusinessObjects.SMTPServer>(Entity<jaltaRen.Configuration.BusinessObjects.SMTPServer>.New());
                browseSMTPServersDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                // Single selection, because the enterprise holds one SMTP server id.
                browseSMTPServersDialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (browseSMTPServersDialog.ShowDialog() == DialogResult.OK)
                {
                    // OK with no row selected stores Guid.Empty, which clears the association.
                    var record = (jaltaRen.Configuration.BusinessObjects.SMTPServer)browseSMTPServersDialog.GetSelectedRecord();
                    entityCollectionControlMailServer.Value = record == null
                        ? Guid.Empty
                        : record.ID;

                    // Written to DataSource directly as well as to the bound control, so the
                    // enterprise holds the new id as soon as the dialog closes.
                    DataSource.SMTPServerAssociated = entityCollectionControlMailServer.Value;
                }
            }
        }

        /// <summary>
        /// Opens the help page on the server with the current UI culture name appended, for example
        /// culture=fr-CA.
        /// </summary>
        private void mHelpLink_LinkClicked(object sender, EventArgs e)
        {
            Process.Start(Authentication.Instance.ServerAddress + "/ZENVAFENWeb/webforms/enterprisemanager/screenpophelp.aspx?culture=" + CultureInfo.CurrentUICulture.Name);
        }

        /// <summary>
        /// Keeps the screen-pop controls' enablement in step with the launch check box.
        /// </summary>
        private void chkLaunchApp_CheckedChanged(object sender, EventArgs e)
        {
            enableACDLaunchComponents(chkLaunchApp.Checked);
        }

        /// <summary>
        /// Enables or disables every screen-pop option together.
        /// </summary>
        private void enableACDLaunchComponents(bool enable)
        {
            rdoScrPopDisplayCallerInbound.Enabled = enable;
            rdoScrPopDisplayApplication.Enabled = enable;
            mHelpLink.Enabled = enable;
            lblScreenPop_CCC.Enabled = enable;

            txtScreenPopCCC_Path.Enabled = enable;
            // The path is read-only whenever the controls are disabled; PageLoad applies the
            // ScreenPopType rule after this call.
            txtScreenPopCCC_Path.ReadOnly = !enable;

            chkScreenPopNonACD.Enabled = enable;
        }

        /// <summary>
        /// Selects the built trace-report URL as the screen-pop target and locks the path box.
        /// </summary>
        private void rdoScrPopDisplayCallerInbound_CheckedChanged(object sender, EventArgs e)
        {
            DataSource.ScreenPopType = 1;

            txtScreenPopCCC_Path.ReadOnly = true;
            txtScreenPopCCC_Path.Text =
                $"http{(chkSSL.Checked ? "s" : string.Empty)}://{Authentication.Instance.ServerIPAddress}/ZENVAFENWeb/Webforms/Reporting/ElderixSPWebTraceReport.aspx?PHONENUMBER=%PFANI%&CALLERNAME=%PFCALLERNAME%";
        }
        /// <summary>
        /// Selects a user-supplied target; the existing path text is kept and made editable.
        /// </summary>
        private void rdoScrPopDisplayApplication_CheckedChanged(object sender, EventArgs e)
        {
            DataSource.ScreenPopType = 2;
            txtScreenPopCCC_Path.ReadOnly = false;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            ConfigureCloudlink();
        }

        /// <summary>
        /// Connects the enterprise to the cloud through a browser dialog and rechecks the
        /// configured state afterwards.
        /// </summary>
        void ConfigureCloudlink()
        {
            // Built from the saved DataSource values (ServerIsUsingSSL, ServerIPAddress), not from
            // the unsaved controls.
            var machineKeyUri = $"http{(DataSource.ServerIsUsingSSL ? "s" : string.Empty)}://{DataSource.ServerIPAddress}/cloudlinkproxy/home/ClientCreation";

            var uri = string.Format(YourSiteExplorer.Properties.Settings.Default.CloudlinkClientConnectionUri,
                            CloudLinkGlobalSettings.IsDevCloud ? ".dev" : "",
                            YourSiteExplorer.Properties.Settings.Default.DraleLioCloudlinkClientId,
                            Uri.EscapeDataString(machineKeyUri) // ! IMPORTANT
                        );

            // CustomErrorMessage supplies the message used when the page cannot be reached.
            using (var dialog = new WebBrowserDialog(Resources.ConnectToCloudlink, uri) { CustomErrorMessage = Resources.CloudlinkClientConnectErrorMessage })
            {
                // GetHicon creates an unmanaged icon handle that Icon.FromHandle does not own, so
                // DestroyIcon releases it once the dialog has closed.
                var icon = Icon.FromHandle(Resources.YSELogo16x16.GetHicon());
                dialog.Icon = icon;
                dialog.StartPosition = FormStartPosition.CenterScreen;
                // Only OK triggers the recheck, which runs synchronously on the UI thread.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    CheckCloudlinkConfiguredAndSetUI(false);
                }

                DestroyIcon(icon.Handle);
            }
        }

        /// <summary>
        /// Asks for confirmation, then runs the removal page and rechecks the configured state.
        /// </summary>
        private void btnLogout_Click(object sender, EventArgs e)
        {
            var messageDialog = MessageBox.Show(App.ApplicationContext.MainForm, Resources.WarningCloudlinkDeletionMessage, Resources.WarningCloudlinkDeletionCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (messageDialog == DialogResult.OK)
            {
                // The removal URL carries the current identity's access token and user name as
                // query values.
                var uri = $"http{(DataSource.ServerIsUsingSSL ? "s" : string.Empty)}://{DataSource.ServerIPAddress}" +
                    $"/cloudlinkproxy/home/ClientRemoval?token={Authentication.Instance.CurrentIdentity.AccessToken}&username={Authentication.Instance.CurrentIdentity.Name}";

                using (var dialog = new WebBrowserDialog(Resources.DisconnectFromCloudlink, uri) { CustomErrorMessage = Resources.CloudlinkClientConnectErrorMessage })
                {
                    var icon = Icon.FromHandle(Resources.YSELogo16x16.GetHicon());
                    dialog.Icon = icon;
                    dialog.StartPosition = FormStartPosition.CenterScreen;
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        CheckCloudlinkConfiguredAndSetUI(false);
                    }

                    DestroyIcon(icon.Handle);
                }
            }
        }

        /// <summary>
        /// async true runs the check on a LoadWorker and is used while the tab loads; async false
        /// blocks the UI thread and is used right after a browser dialog closes.
        /// </summary>
        void CheckCloudlinkConfiguredAndSetUI(bool async)
        {
            if (async)
            {
                new LoadWorker().OnDoWork((o, args) =>
                {
                    args.Result = Enterprise.CloudlinkConfigured();
                })
                .OnWorkComplete((o, args) =>
                {
                    if (args.Error == null)
                    {
                        // A successful answer drives both button pairs and the details refresh, in
                        // that order, so UpdateCloudlinkAccountIdAndStatus reads the new
                        // mCloudlinkConfigured.
                        mCloudlinkConfigured = (bool)args.Result;
                        DisplayLogin(!mCloudlinkConfigured);
                        EnableLogin(!mCloudlinkConfigured);
                        UpdateCloudlinkAccountIdAndStatus();
                    }
                    else if (args.Error.GetType() == typeof(CloudlinkProxyInaccessibleException))
                    {
                        MessageBox.Show(App.ApplicationContext.MainForm, Resources.CloudlinkProxyInaccessibleException,
                                    Resources.CloudlinkProxyError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }).RunWorkerAsync();
            }
            else
            {
                // Same steps as the worker path, run inline.
                try
                {
                    mCloudlinkConfigured = Enterprise.CloudlinkConfigured();
                    DisplayLogin(!mCloudlinkConfigured);
                    EnableLogin(!mCloudlinkConfigured);
                    UpdateCloudlinkAccountIdAndStatus();
                }
                catch (Exception ex)
                {
                    // Only an exact CloudlinkProxyInaccessibleException produces a message; other
                    // exceptions are caught without any message, and mCloudlinkConfigured keeps
                    // its earlier value.
                    if (ex.GetType() == typeof(CloudlinkProxyInaccessibleException))
                    {
                        MessageBox.Show(App.ApplicationContext.MainForm, Resources.CloudlinkProxyInaccessibleException,
                            Resources.CloudlinkProxyError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user edit the redirect URIs in a list dialog and pushes the edited list to the
        /// server.
        /// </summary>
        void OnCloudLinkAuthenticationCodeReturnUrlsLaunchEditDialog(object sender, EventArgs eventArgs)
        {
            // The dialog runs in URI format with a note about loopback addresses, and its up/down
            // arrows are hidden.
            var urlEditor = new EmailListDialog(EmailListDialog.DialogFormat.Uri);

            urlEditor.Message = Resources.LoopbackAddressIsNotAllowUseLocalHostInstead;
            urlEditor.HideUpDownArrows();

            // Populate with later uris if exist
            PopulateTextBoxCloudLinkAuthenticationCodeRedirectUris();
            var urlItems = textBoxCloudLinkAuthenticationCodeRedirectUris.Text.Split(';')
                            .Cast<string>()
                            .Where(s => s.Length > 0);
            // The Where result is not an array, so ToArray materializes it once and the closing
            // handler compares against a fixed starting count.
            var urlItemsArray = urlItems as string[] ?? urlItems.ToArray();
            urlEditor.Text = Resources.CloudLinkAuthenticationCodeRedirectUrisEditorTitle;
            urlEditor.AddItems(urlItemsArray);

            // Reads the dialog's list while it is still open, in FormClosing, before the dialog is
            // disposed.
            urlEditor.FormClosing += (s, a) =>
            {
                var urlList = urlEditor.GetList().Items
                            .Cast<object>()
                            .Select(item => item.ToString())
                            .ToList();

                // The list is written back and sent only when the dialog closed with OK and its
                // item count differs from the starting count.
                if (urlEditor.DialogResult == DialogResult.OK && urlItemsArray.Length != urlList.Count)
                {
                    // Setting Text raises TextChanged, which copies the joined list into the
                    // visible entity control.
                    textBoxCloudLinkAuthenticationCodeRedirectUris.Clear();
                    textBoxCloudLinkAuthenticationCodeRedirectUris.Text = String.Join(";", urlList);
                    UpdateCloudLinkAuthenticationCodeRedirectUris();
                }
            };
            urlEditor.StartPosition = FormStartPosition.CenterParent;
            urlEditor.ShowDialog();
            // Disposed after ShowDialog returns, which is after the FormClosing handler has run.
            urlEditor.Dispose();
        }

        /// <summary>
        /// Sends the stored URI list to the server and reports the result in a message box.
        /// </summary>
        void UpdateCloudLinkAuthenticationCodeRedirectUris()
        {
            // Pieces are trimmed but empty pieces are kept: " a ; b" gives "a" and "b".
            var redirectUrisArray = textBoxCloudLinkAuthenticationCodeRedirectUris.Text
                            .Split(';')
                            .Select(p => p.Trim())
                            .ToArray();

            new LoadWorker().OnDoWork((o, args) =>
            {
                args.Result = Enterprise.UpdateCloudLinkRedirectUris(redirectUrisArray);
            })
            .OnWorkComplete((o, args) =>
            {
                // Equals(true) is true only for a boxed true, so any other result, including
                // false, shows the failure message.
                if (args.Result.Equals(true))
                {
                    MessageBox.Show(App.ApplicationContext.MainForm, Resources.UpdateCloudLinkRedirectURIsWasSuccessful,
                    Resources.Success, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(App.ApplicationContext.MainForm, Resources.UpdateCloudLinkRedirectURIsWasUnsuccessful,
                    Resources.CloudlinkProxyError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }).RunWorkerAsync();
        }

        /// <summary>
        /// Fetches the redirect URIs on a worker and stores them joined by semicolons; ["x","y"]
        /// becomes "x;y".
        /// </summary>
        void PopulateTextBoxCloudLinkAuthenticationCodeRedirectUris()
        {

            new LoadWorker().OnDoWork((o, args) =>
            {
                args.Result = Enterprise.GetCloudLinkRedirectUris();
            })
            .OnWorkComplete((o, args) =>
            {
                // Clearing before assigning the text raises TextChanged with an empty string
                // first, and then again with the joined list.
                textBoxCloudLinkAuthenticationCodeRedirectUris.Clear();
                textBoxCloudLinkAuthenticationCodeRedirectUris.Text = string.Join(";", (IEnumerable<string>)args.Result);
            }).RunWorkerAsync();

        }

        /// <summary>
        /// Opens an editable browser over warning reasons, listing their Name and CreatedBy columns
        /// and editing rows in a WarningReasonPage.
        /// </summary>
        void btnManageWarningReasons_Click(object sender, System.EventArgs e)
        {
            using (mBrowseEntityCollectionDialog = new Dialogs.BrowseEntityCollectionDialog(Resources.SmartSuggestionsWarningReasons,
                                                             new[]
                {
                    WarningReason.Properties.Name.FieldName,
                    WarningReason.Properties.CreatedBy.FieldName
                },
                                                         true,
                                                         true,
                                                         true,
                                                         new WarningReasonPage(),
                                                         null,
                                                         true))
            {
                // Deletion is allowed here, using the warning-reason texts for the confirmation.
                mBrowseEntityCollectionDialog.EnableDelete = true;
                mBrowseEntityCollectionDialog.CustomWarningDeletionMessage = Resources.SmartSuggestionsWarningReasonDeletionMessage;
                mBrowseEntityCollectionDialog.CustomWarningDeletionCaption = Resources.SmartSuggestionsWarningReasonDeletionCaption;

                // A new entity serves as the template for the collection shown in the dialog.
                mBrowseEntityCollectionDialog.SetDataSource<WarningReasonCollection, WarningReason>(Entity<WarningReason>.New());
                mBrowseEntityCollectionDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                mBrowseEntityCollectionDialog.ShowDialog();
            }
        }
        /// <summary>
        /// Same pattern as the warning-reason dialog, for scoring stop terms edited in a
        /// ScoringStopTermPage.
        /// </summary>
        void btnManageStopTerms_Click(object sender, System.EventArgs e)
        {
            using (mBrowseEntityCollectionDialog = new Dialogs.BrowseEntityCollectionDialog(Resources.SmartSuggestionsScoringStopTerms,
                                                             new[]
                {
                    ScoringStopTerm.Properties.Name.Name,
                    ScoringStopTerm.Properties.CreatedBy.FieldName
                },
                                                         true,
                                                         true,
                                                         true,
                                                         new ScoringStopTermPage(),
                                                         null,
                                                         true,
                                                         colName =>
                                                         {
                                                             // Maps the Name field name to the Name property name
                                                             // for display and leaves every other column name
                                                             // unchanged.
                                                             return colName == ScoringStopTerm.Properties.Name.FieldName ? ScoringStopTerm.Properties.Name.Name : colName;
                                                         }))
            {
                // Deletion is allowed, using the stop-term texts for the confirmation.
                mBrowseEntityCollectionDialog.EnableDelete = true;
                mBrowseEntityCollectionDialog.CustomWarningDeletionMessage = Resources.SmartSuggestionsScoringStopTermDeletionMessage;
                mBrowseEntityCollectionDialog.CustomWarningDeletionCaption = Resources.SmartSuggestionsScoringStopTermDeletionCaption;

                mBrowseEntityCollectionDialog.SetDataSource<ScoringStopTermCollection, ScoringStopTerm>(Entity<ScoringStopTerm>.New());
                mBrowseEntityCollectionDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                mBrowseEntityCollectionDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Runs the same branches as ChkEnableCloudManagement_Click, keyed on the new Checked
        /// value.
        /// </summary>
        private void ChkEnableCloudManagement_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEnableCloudManagement.Checked)
                ConfigureCloudlinkDaemon();
            else
                RemoveCloudlinkDaemon();
        }

        /// <summary>
        /// Registers the daemon for the media server and SIP gateway computers through a browser
        /// dialog, then rechecks the configured state.
        /// </summary>
        void ConfigureCloudlinkDaemon()
        {
            //Filtering the server for mediaserver app type
            var servers = LookUpManager.Computers.Where(server => (int)server.AppTypeValue == (int)NodeTypes.MediaServer || (int)server.AppTypeValue == (int)NodeTypes.SIPGateway).Cast<Computer>().ToList();

            // Builds a comma list: servers A and B give "A,B," here and "A,B" after the trim; with
            // no matching computers the servers parameter is empty.
            string serversIPAddress = string.Empty;
            foreach (Computer server in servers)
            {
                serversIPAddress += string.Format("{0}{1}", server.IPAddress, ",");
            }

            serversIPAddress = serversIPAddress.TrimEnd(',');

            //Passing the enterprise server as auditor endpoint and passing the media server associated with enterprise
            //URL as auditor endpoint
            var machineKeyUri = $"http{(DataSource.ServerIsUsingSSL ? "s" : string.Empty)}://{DataSource.ServerIPAddress}/cloudlinkproxy/home/DaemonCreation?servers={serversIPAddress}";

            // The logged URL holds only addresses; the removal URL below carries a token and is
            // masked before logging.
            Logger.Log(this, Level.Info, "setting cloudlinkproxy url to " + machineKeyUri);

            // Same dialog, icon and recheck steps as ConfigureCloudlink.
            using (var dialog = new WebBrowserDialog(Resources.ConnectToCloudlink, machineKeyUri) { CustomErrorMessage = Resources.CloudlinkClientConnectErrorMessage })
            {
                var icon = Icon.FromHandle(Resources.YSELogo16x16.GetHicon());
                dialog.Icon = icon;
                dialog.StartPosition = FormStartPosition.CenterScreen;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    CheckCloudlinkConfiguredAndSetUI(false);
                }

                DestroyIcon(icon.Handle);
            }
        }

        /// <summary>
        /// Asks for confirmation and removes the daemon from the listed servers; on cancel the
        /// check box is restored.
        /// </summary>
        void RemoveCloudlinkDaemon()
        {
            // OKCancel returns OK or Cancel: OK runs the removal, Cancel puts the check box back
            // to checked, because the Click that led here has already unchecked it.
            var messageDialog = MessageBox.Show(App.ApplicationContext.MainForm, Resources.WarningCloudlinkDaemonDeletionMessage, Resources.WarningCloudlinkDaemonDeletionCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (messageDialog == DialogResult.OK)
            {

                //Filtering the server for mediaserver app type
                var servers = LookUpManager.Computers.Where(server => (int)server.AppTypeValue == (int)NodeTypes.MediaServer || (int)server.AppTypeValue == (int)NodeTypes.SIPGateway).Cast<Computer>().ToList();

                // Same server list as ConfigureCloudlinkDaemon, so removal targets the computers
                // that registration used.
                string serversIPAddress = String.Empty;
                foreach (Computer server in servers)
                {
                    serversIPAddress += string.Format("{0}{1}", server.IPAddress, ",");
                }

                serversIPAddress = serversIPAddress.TrimEnd(',');

                var uri = $"http{(DataSource.ServerIsUsingSSL ? "s" : string.Empty)}://{DataSource.ServerIPAddress}" +
                          $"/cloudlinkproxy/home/DaemonRemoval?token={Authentication.Instance.CurrentIdentity.AccessToken}&username={Authentication.Instance.CurrentIdentity.Name}&servers={serversIPAddress}";

                var token = Authentication.Instance.CurrentIdentity.AccessToken;
                // Every occurrence of a non-empty token is replaced by **** in the logged text;
                // the URL passed to the dialog keeps the real token.
                Logger.Log(this, Level.Info, "setting cloudlinkproxy -daemonremoval url to " + (IsNullOrEmpty(token) ? uri : uri.Replace(token, "****")));
                using (var dialog = new WebBrowserDialog(Resources.DisconnectFromCloudlink, uri) { CustomErrorMessage = Resources.CloudlinkClientConnectErrorMessage })
                {
                    var icon = Icon.FromHandle(Resources.YSELogo16x16.GetHicon());
                    dialog.Icon = icon;
                    dialog.StartPosition = FormStartPosition.CenterScreen;
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        CheckCloudlinkConfiguredAndSetUI(false);
                    }

                    DestroyIcon(icon.Handle);
                }
            }
            else if (messageDialog == DialogResult.Cancel)
            {
                //make sure its not change the value
                chkEnableCloudManagement.Checked = true;
                // Returning here leaves the daemon and mCloudlinkConfigured as they were.
                return;
            }
        }

        /// <summary>
        /// Synchronously reads the details and returns their isReady flag; any exception, including
        /// a parse failure, is logged and gives false.
        /// </summary>
        bool IsCloudLinkProxyReady()
        {
            try
            {
                var cloudlinkDetails = Enterprise.CloudlinkDetails();

                dynamic details = JsonConvert.DeserializeObject(cloudlinkDetails);

                var ready = (bool)details.isReady;
                return ready;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "An error occurred getting the cloudlink proxy details. Exception: {0}", ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Shows or hides the label and entity control for the redirect URIs; the backing text box
        /// stays hidden throughout.
        /// </summary>
        void DisplayCloudLinkAuthenticationCodeRedirectUrisControls(Boolean display)
        {
            labelCloudLinkAuthenticationCodeRedirectUris.Visible = display;
            entityCollectionCloudLinkAuthenticationCodeRedirectUris.Visible = display;
        }

        void DisplayCloudLinkManagementControls(Boolean display)
        {
            chkEnableCloudManagement.Visible = false;
        }

        #region Consolidated Reporting
        /// <summary>
        /// Enabling asks for confirmation with No as the default; declining or unchecking resets
        /// the dependent reporting values.
        /// </summary>
        private void chkEnableCR_CheckedChanged(object sender, EventArgs e)
        {
            //handle concert where these events get fired when form first loads
            if (!this.IsLoaded)
                return;

            // The IsLoaded guard above keeps the binding's own Checked updates at load from
            // reaching this prompt.
            if (chkEnableCR.Checked)
            {
                string alertMessage = "There are no standard MiContact Center reports or real-time statistics consuming this data.\n\n"
                    + "This feature should only be enabled under the following conditions:\n"
                    + "- if the Contact Center has custom reporting solutions consuming the data\n"
                    + "- if the Contact Center has full SQL Server (ie This feature does not support SQL Server Express)\n"
                    + "- if the Contact Center has dedicated procedures in place for managing the growth and health of SQL Server\n\n"
                    + "Click Yes to enable the option.";

                string alertTitle = "Alert - Are you sure?";
                var result = MessageBox.Show(alertMessage, alertTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Yes)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info,
                    "The user has confirmed the choice to Enable Consolidated Reporting.");

                    // On Yes the fact-data retention value is set to 6.
                    DataSource.EnableDataAnalytics = true;
                    DataSource.PurgeConsolidatedReportingFactsData = 6;
                }
                else
                {
                    // Declining resets the dependent values and unchecks the box with this handler
                    // detached, so the uncheck does not re-enter the else branch below.
                    DataSource.PurgeConsolidatedReportingFactsData = 0;
                    DataSource.EnableDataAnalyticsManualSummary = false;
                    DataSource.EnableDataAnalyticsNightlySummary = false;

                    chkEnableCR.CheckedChanged -= chkEnableCR_CheckedChanged;

                    chkEnableCR.Checked = false;

                    chkEnableCR.CheckedChanged += chkEnableCR_CheckedChanged;

                    DataSource.EnableDataAnalytics = false;
                }
            }
            else
            {
                // chkRetainFacts_CheckedChanged is detached while these values are reset, so its
                // confirmation cannot run during the reset.
                chkRetainFacts.CheckedChanged -= chkRetainFacts_CheckedChanged;

                DataSource.EnableDataAnalyticsKeepCallEvents = false;
                DataSource.PurgeConsolidatedReportingFactsData = 0;
                DataSource.PurgeConsolidatedReportingTraceData = 0;
                DataSource.EnableDataAnalyticsManualSummary = false;
                DataSource.EnableDataAnalyticsNightlySummary = false;

                chkRetainFacts.CheckedChanged += chkRetainFacts_CheckedChanged;

                DataSource.EnableDataAnalytics = false;
            }
        }

        /// <summary>
        /// The handler is detached for its whole body, so the uncheck on a declined prompt does not
        /// call it again.
        /// </summary>
        private void chkKeepCallEvents_CheckedChanged(object sender, EventArgs e)
        {
            //handle concert where these events get fired when form first loads
            if (!this.IsLoaded)
                return;

            chkKeepCallEvents.CheckedChanged -= chkKeepCallEvents_CheckedChanged;

            if (chkKeepCallEvents.Checked)
            {
                var alertMessage = "This feature should only be enabled if you are troubleshooting a particular conversation scenario.\n\n" +
                "Enabling this feature will have a significant impact on the amount of data written to SQL Server and will therefore affect the size of the SQL Server database.\n\n"
                + "Click yes to enable this option.";
                var alertTitle = "Are you sure?";
                var result = MessageBox.Show(alertMessage, alertTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Yes)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info,
                     "The user has confirmed the choice to Enable Consolidated Reporting Trace Data.");
                    // On Yes, call events are kept and the trace-data retention value is set to 1;
                    // on No or uncheck both are cleared to false and 0.
                    DataSource.EnableDataAnalyticsKeepCallEvents = true;
                    DataSource.PurgeConsolidatedReportingTraceData = 1;
                }
                else
                {
                    DataSource.EnableDataAnalyticsKeepCallEvents = false;
                    DataSource.PurgeConsolidatedReportingTraceData = 0;
                    chkKeepCallEvents.Checked = false;
                }
            }
            else
            {
                DataSource.EnableDataAnalyticsKeepCallEvents = false;
                DataSource.PurgeConsolidatedReportingTraceData = 0;
            }

            chkKeepCallEvents.CheckedChanged += chkKeepCallEvents_CheckedChanged;
        }

        /// <summary>
        /// Enabling manual summary asks for confirmation; declining unchecks the box with the
        /// handler detached.
        /// </summary>
        private void chkManual_CheckedChanged(object sender, EventArgs e)
        {
            //handle concert where these events get fired when form first loads
            if (!this.IsLoaded)
                return;

            if (chkManual.Checked)
            {
                string alertMessage = "Unlike standard MiContact Center data, Consolidated Reporting doesn't require resummarization.\n\n" +
                    "This should only be required under the following conditions:\n" +
                    "- Configuration Changes\n" +
                    "- Troubleshooting in lab environments\n\n" +
                    "Leave the option disabled to reduce data fragmentation in Sql Server.\n\n" +
                    "Click yes to enable this option.";
                string alertTitle = "Are you sure?";
                var result = MessageBox.Show(alertMessage, alertTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Yes)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info,
                    "The user has confirmed the choice to Enable Contact Center Client Summary.");

                    DataSource.EnableDataAnalyticsManualSummary = true;
                }
                else
                {
                    // The property ends false whether the user unchecked the box or declined the
                    // prompt.
                    DataSource.EnableDataAnalyticsManualSummary = false;

                    chkManual.CheckedChanged -= chkManual_CheckedChanged;

                    chkManual.Checked = false;

                    chkManual.CheckedChanged += chkManual_CheckedChanged;

                    DataSource.EnableDataAnalyticsManualSummary = false;
                }
            }
            else
            {
                DataSource.EnableDataAnalyticsManualSummary = false;
            }

        }

        /// <summary>
        /// Same pattern as chkManual_CheckedChanged, for the nightly summary property.
        /// </summary>
        private void chkEnableNightly_CheckedChanged(object sender, EventArgs e)
        {
            //handle concert where these events get fired when form first loads
            if (!this.IsLoaded)
                return;

            if (chkEnableNightly.Checked)
            {
                string alertMessage = "Unlike standard MiContact Center data, Consolidated Reporting doesn't require resummarization.\n\n" +
                    "Leave the option disabled to reduce data fragmentation in SQL Server.\n\n" +
                    "Click yes to enable this option.";
                string alertTitle = "Are you sure?";
                var result = MessageBox.Show(alertMessage, alertTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Yes)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info,
                    "The user has confirmed the choice to Enable MiContact Center Maintenance Alarm Dispatcher Summary.");

                    DataSource.EnableDataAnalyticsNightlySummary = true;
                }
                else
                {
                    // Declining unchecks the box with its handler detached, so the property stays
                    // false.
                    DataSource.EnableDataAnalyticsNightlySummary = false;

                    chkEnableNightly.CheckedChanged -= chkEnableNightly_CheckedChanged;

                    chkEnableNightly.Checked = false;

                    chkEnableNightly.CheckedChanged += chkEnableNightly_CheckedChanged;

                    DataSource.EnableDataAnalyticsNightlySummary = false;
                }
            }
            else
            {
                DataSource.EnableDataAnalyticsNightlySummary = false;
            }
        }

        /// <summary>
        /// Unchecking asks for confirmation; Yes sets fact retention to 0 and disables
        /// upDownFactData, No sets it back to 6 and leaves the box unchecked. Checking sets 6.
        /// </summary>
        private void chkRetainFacts_CheckedChanged(object sender, EventArgs e)
        {
            //handle concert where these events get fired when form first loads
            if (!this.IsLoaded)
                return;

            if (!chkRetainFacts.Checked)
            {
                var alertMessage = "It is recommended this data retension option be enabled.\n\n" +
                "This option should only be disabled under the following conditions:\n - " +
                "if the Contact Center has custom data retension options implemented outside MiContact Center\n - " +
                "if the Contact Center has dedicated procedures in place for managing the growth and health of SQL Server\n\n" +
                "Click Yes to disable the option.";
                var alertTitle = "Are you sure?";
                var result = MessageBox.Show(alertMessage, alertTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Yes)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info,
                    "The user has confirmed the choice to Disable Retain Fact data for <x> months");

                    DataSource.PurgeConsolidatedReportingFactsData = 0;
                    upDownFactData.Enabled = false;
                }
                else
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info,
                    "The user has confirmed the choice to Ensable Retain Fact data for <x> months");

                    DataSource.PurgeConsolidatedReportingFactsData = 6;
                }
            }
            else
            {
                DataSource.PurgeConsolidatedReportingFactsData = 6;
            }
        }

        /// <summary>
        /// Same pattern as chkRetainFacts_CheckedChanged, with 1 instead of 6 and upDownTraceData
        /// instead of upDownFactData.
        /// </summary>
        private void chkRetainTraceData_CheckedChanged(object sender, EventArgs e)
        {
            //handle concert where these events get fired when form first loads
            if (!this.IsLoaded)
                return;

            if (!chkRetainTraceData.Checked)
            {
                var alertMessage = "It is recommended this data retension option be enabled. Trace data has the potential to grow fast.\n\n" +
                 "This option should only be disabled under the following conditions:\n" +
                 "- if the Contact Center has custom data retension options implemented outside MiContact Center\n" +
                 "- if the Contact Center has dedicated procedures in place for managing the growth and health of SQL Server\n\n" +
                 "Click Yes to disable the option.";
                var alertTitle = "Are you sure?";

                var result = MessageBox.Show(alertMessage, alertTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Yes)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info,
                    "The user has confirmed the choice to Disable Retain Fact data for <x> months");

                    DataSource.PurgeConsolidatedReportingTraceData = 0;
                    upDownTraceData.Enabled = false;
                }
                else
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info,
                    "The user has confirmed the choice to Enable Retain Fact data for <x> months");

                    DataSource.PurgeConsolidatedReportingTraceData = 1;
                }
            }
            else
            {
                DataSource.PurgeConsolidatedReportingTraceData = 1;
            }
        }
        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Win32 call that frees the icon handles made by GetHicon in the cloud dialog methods.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static extern bool DestroyIcon(IntPtr handle);

        /// <summary>
        /// Disposes the components container, which owns toolTips, and then the base page.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the seven tabs and their layout tables and applies localized resources. The port
        /// spinners get 1 to 65535; upDownFactData gets a maximum of 60 and upDownTraceData 36,
        /// while both get -1 as minimum and start value, because the top bit of the fourth int in
        /// the decimal bits is the sign. btnLogin and btnLogout share cell (0,0), and the
        /// CheckedChanged handlers of the reporting boxes, radio buttons and chkLaunchApp are
        /// attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EnterprisePage));
            this.tabControlMain = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageEntreprise = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.generalSettingsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.chkNotifyAgentsWhenSilentMonitored = new System.Windows.Forms.CheckBox();
            this.chkDisableLdapSearch = new System.Windows.Forms.CheckBox();
            this.lblExternalIP = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.numericUpDownAuditorPort = new System.Windows.Forms.NumericUpDown();
            this.lbl_IPAddress = new System.Windows.Forms.Label();
            this.textBoxServerIPAddress = new System.Windows.Forms.TextBox();
            this.lbl_RealTimePort = new System.Windows.Forms.Label();
            this.lbl_AuditorPort = new System.Windows.Forms.Label();
            this.numericUpDownRealTimePort = new System.Windows.Forms.NumericUpDown();
            this.chkAutoUpdate = new System.Windows.Forms.CheckBox();
            this.chkDisplaySystemMessages = new System.Windows.Forms.CheckBox();
            this.lbl_MiTaiPort = new System.Windows.Forms.Label();
            this.numericUpDownMiTaiProxyPort = new System.Windows.Forms.NumericUpDown();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cboLanguage = new System.Windows.Forms.ComboBox();
            this.chk_EnableLifecycle = new System.Windows.Forms.CheckBox();
            this.chkSSL = new System.Windows.Forms.CheckBox();
            this.txtExternalIP = new System.Windows.Forms.TextBox();
            this.chkEnableSmsSupportForVoiceContacts = new System.Windows.Forms.CheckBox();
            this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
            this.tabPageMaintenance = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.mMaintenancePanel = new System.Windows.Forms.TableLayoutPanel();
            this.labPurgeIVRDays = new System.Windows.Forms.Label();
            this.cmbPurgeIVRData = new System.Windows.Forms.ComboBox();
            this.labPurgeIVRData = new System.Windows.Forms.Label();
            this.lblPurgeCDR = new System.Windows.Forms.Label();
            this.lblZipFolder = new System.Windows.Forms.Label();
            this.cmbPurgeCDR = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblPurgeReports = new System.Windows.Forms.Label();
            this.lblDeleteConfigBackup = new System.Windows.Forms.Label();
            this.lblTimeManinService = new System.Windows.Forms.Label();
            this.lblPurgeLifeCycleReports = new System.Windows.Forms.Label();
            this.cmbPurgeLifeCycleReportOlderthan = new System.Windows.Forms.ComboBox();
            this.cmbPurgeReportsOlderThan = new System.Windows.Forms.ComboBox();
            this.cmbDeleteConfigFilesOlderThan = new System.Windows.Forms.ComboBox();
            this.cmbZipOlderThan = new System.Windows.Forms.ComboBox();
            this.cmbTimeMainServiceRuns = new System.Windows.Forms.ComboBox();
            this.lblDaysPurgeCDR = new System.Windows.Forms.Label();
            this.tabPageEmailAlarms = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.mAlarmsPanel = new System.Windows.Forms.TableLayoutPanel();
            this.txt_EntServerAlarmAddresses = new System.Windows.Forms.TextBox();
            this.cmbEmailNotifiyIntervals = new System.Windows.Forms.ComboBox();
            this.entityCollectionControlMailServer = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.lbl_EntServerAddressesNew = new System.Windows.Forms.Label();
            this.lbl_EmailNotify = new System.Windows.Forms.Label();
            this.lbl_MailServer = new System.Windows.Forms.Label();
            this.lblEmailAlarmsText = new System.Windows.Forms.Label();
            this.tabPageScreenPop = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.rdoScrPopDisplayCallerInbound = new System.Windows.Forms.RadioButton();
            this.chkScreenPopNonACD = new System.Windows.Forms.CheckBox();
            this.rdoScrPopDisplayApplication = new System.Windows.Forms.RadioButton();
            this.mHelpLink = new System.Windows.Forms.LinkLabel();
            this.lblScreenPop_CCC = new System.Windows.Forms.Label();
            this.txtScreenPopCCC_Path = new System.Windows.Forms.TextBox();
            this.chkLaunchApp = new System.Windows.Forms.CheckBox();
            this.tabCloudlink = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tableCloudlinkConfiguration = new System.Windows.Forms.TableLayoutPanel();
            this.lblCloudlinkCloudId = new System.Windows.Forms.Label();
            this.lblCloudlinkAccountId = new System.Windows.Forms.Label();
            this.btnLogin = new System.Windows.Forms.Button();
            this.btnLogout = new System.Windows.Forms.Button();
            this.lblCloudlinkCloud = new System.Windows.Forms.Label();
            this.lblCloudlinkAccount = new System.Windows.Forms.Label();
            this.lblCloudlinkStatus = new System.Windows.Forms.Label();
            this.pictureBoxCloudlinkStatus = new System.Windows.Forms.PictureBox();
            this.labelCloudLinkAuthenticationCodeRedirectUris = new System.Windows.Forms.Label();
            this.textBoxCloudLinkAuthenticationCodeRedirectUris = new System.Windows.Forms.TextBox();
            this.entityCollectionCloudLinkAuthenticationCodeRedirectUris =
                new YourSiteExplorer.Controls.EntityCollectionControl();
            this.chkEnableCloudManagement = new System.Windows.Forms.CheckBox();
            this.tabPageSmartSuggestions = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnManageStopTerms = new System.Windows.Forms.Button();
            this.chkEnableSmartSuggestions = new System.Windows.Forms.CheckBox();
            this.btnManageWarningReasons = new System.Windows.Forms.Button();
            this.tabConsolidatedReporting = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.grpEnableCR = new System.Windows.Forms.GroupBox();
            this.tlpInnerOptionsGroup = new System.Windows.Forms.TableLayoutPanel();
            this.chkEnableCR = new System.Windows.Forms.CheckBox();
            this.chkManual = new System.Windows.Forms.CheckBox();
            this.chkEnableNightly = new System.Windows.Forms.CheckBox();
            this.chkKeepCallEvents = new System.Windows.Forms.CheckBox();
            this.grpCRDataRetension = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.lblFactsDays = new System.Windows.Forms.Label();
            this.lblDaysTrace = new System.Windows.Forms.Label();
            this.upDownFactData = new System.Windows.Forms.NumericUpDown();
            this.upDownTraceData = new System.Windows.Forms.NumericUpDown();
            this.chkRetainFacts = new System.Windows.Forms.CheckBox();
            this.chkRetainTraceData = new System.Windows.Forms.CheckBox();
            this.folderBrowserDialogMCCStoragePath = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).BeginInit();
            this.tabControlMain.SuspendLayout();
            this.tabPageEntreprise.SuspendLayout();
            this.generalSettingsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAuditorPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRealTimePort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMiTaiProxyPort)).BeginInit();
            this.tabPageMaintenance.SuspendLayout();
            this.mMaintenancePanel.SuspendLayout();
            this.tabPageEmailAlarms.SuspendLayout();
            this.mAlarmsPanel.SuspendLayout();
            this.tabPageScreenPop.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabCloudlink.SuspendLayout();
            this.tableCloudlinkConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCloudlinkStatus)).BeginInit();
            this.tabPageSmartSuggestions.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tabConsolidatedReporting.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.grpEnableCR.SuspendLayout();
            this.tlpInnerOptionsGroup.SuspendLayout();
            this.grpCRDataRetension.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownFactData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDownTraceData)).BeginInit();
            this.SuspendLayout();
            // 
            // mSyncIncompleteTimer
            // 
            this.mSyncIncompleteTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            ((ComponentFactory.Krypton.Toolkit.PaletteTripleRedirect)(this.kryptonHeader.StateCommon)).Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            ((ComponentFactory.Krypton.Toolkit.PaletteTripleRedirect)(this.kryptonHeader.StateCommon)).Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            ((ComponentFactory.Krypton.Toolkit.PaletteTripleRedirect)(this.kryptonHeader.StateCommon)).Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            ((ComponentFactory.Krypton.Toolkit.PaletteTripleRedirect)(this.kryptonHeader.StateCommon)).Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            ((ComponentFactory.Krypton.Toolkit.HeaderValuesBase)(this.kryptonHeader.Values)).Description = resources.GetString("kryptonHeader.Values.Description");
            ((ComponentFactory.Krypton.Toolkit.HeaderValuesBase)(this.kryptonHeader.Values)).Heading = resources.GetString("kryptonHeader.Values.Heading");
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Controls.Add(this.tabControlMain);
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageEntreprise);
            this.tabControlMain.Controls.Add(this.tabPageMaintenance);
            this.tabControlMain.Controls.Add(this.tabPageEmailAlarms);
            this.tabControlMain.Controls.Add(this.tabPageScreenPop);
            this.tabControlMain.Controls.Add(this.tabCloudlink);
            this.tabControlMain.Controls.Add(this.tabPageSmartSuggestions);
            this.tabControlMain.Controls.Add(this.tabConsolidatedReporting);
            this.tabControlMain.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabControlMain, "tabControlMain");
            this.tabControlMain.FocusOnTabClick = false;
            this.tabControlMain.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlMain.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            // 
            // tabPageEntreprise
            // 
            this.tabPageEntreprise.Controls.Add(this.generalSettingsLayout);
            this.tabPageEntreprise.Controls.Add(this.groupBoxGeneral);
            this.tabPageEntreprise.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.tabPageEntreprise, "tabPageEntreprise");
            this.tabPageEntreprise.Image = null;
            this.tabPageEntreprise.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageEntreprise.Name = "tabPageEntreprise";
            this.tabPageEntreprise.ShowCloseButton = true;
            this.tabPageEntreprise.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageEntreprise.ThemesEnabled = false;
            // 
            // generalSettingsLayout
            // 
            resources.ApplyResources(this.generalSettingsLayout, "generalSettingsLayout");
            this.generalSettingsLayout.Controls.Add(this.chkNotifyAgentsWhenSilentMonitored, 0, 16);
            this.generalSettingsLayout.Controls.Add(this.chkDisableLdapSearch, 0, 13);
            this.generalSettingsLayout.Controls.Add(this.lblExternalIP, 0, 14);
            this.generalSettingsLayout.Controls.Add(this.label6, 0, 0);
            this.generalSettingsLayout.Controls.Add(this.textBoxName, 1, 0);
            this.generalSettingsLayout.Controls.Add(this.numericUpDownAuditorPort, 1, 3);
            this.generalSettingsLayout.Controls.Add(this.lbl_IPAddress, 0, 1);
            this.generalSettingsLayout.Controls.Add(this.textBoxServerIPAddress, 1, 1);
            this.generalSettingsLayout.Controls.Add(this.lbl_RealTimePort, 0, 2);
            this.generalSettingsLayout.Controls.Add(this.lbl_AuditorPort, 0, 3);
            this.generalSettingsLayout.Controls.Add(this.numericUpDownRealTimePort, 1, 2);
            this.generalSettingsLayout.Controls.Add(this.chkAutoUpdate, 0, 5);
            this.generalSettingsLayout.Controls.Add(this.chkDisplaySystemMessages, 0, 4);
            this.generalSettingsLayout.Controls.Add(this.lbl_MiTaiPort, 0, 6);
            this.generalSettingsLayout.Controls.Add(this.numericUpDownMiTaiProxyPort, 1, 6);
            this.generalSettingsLayout.Controls.Add(this.lblLanguage, 0, 7);
            this.generalSettingsLayout.Controls.Add(this.cboLanguage, 1, 7);
            this.generalSettingsLayout.Controls.Add(this.chk_EnableLifecycle, 0, 8);
            this.generalSettingsLayout.Controls.Add(this.chkSSL, 0, 9);
            this.generalSettingsLayout.Controls.Add(this.txtExternalIP, 1, 13);
            this.generalSettingsLayout.Controls.Add(this.chkEnableSmsSupportForVoiceContacts, 0, 15);
            this.generalSettingsLayout.Cursor = System.Windows.Forms.Cursors.Default;
            this.generalSettingsLayout.Name = "generalSettingsLayout";
            // 
            // chkNotifyAgentsWhenSilentMonitored
            // 
            resources.ApplyResources(this.chkNotifyAgentsWhenSilentMonitored, "chkNotifyAgentsWhenSilentMonitored");
            this.generalSettingsLayout.SetColumnSpan(this.chkNotifyAgentsWhenSilentMonitored, 2);
            this.chkNotifyAgentsWhenSilentMonitored.Name = "chkNotifyAgentsWhenSilentMonitored";
            this.chkNotifyAgentsWhenSilentMonitored.UseVisualStyleBackColor = true;
            // 
            // chkDisableLdapSearch
            // 
            resources.ApplyResources(this.chkDisableLdapSearch, "chkDisableLdapSearch");
            this.generalSettingsLayout.SetColumnSpan(this.chkDisableLdapSearch, 2);
            this.chkDisableLdapSearch.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkDisableLdapSearch.Name = "chkDisableLdapSearch";
            this.chkDisableLdapSearch.UseVisualStyleBackColor = true;
            // 
            // lblExternalIP
            // 
            resources.ApplyResources(this.lblExternalIP, "lblExternalIP");
            this.lblExternalIP.Name = "lblExternalIP";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Cursor = System.Windows.Forms.Cursors.Default;
            this.label6.Name = "label6";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textBoxName.Name = "textBoxName";
            // 
            // numericUpDownAuditorPort
            // 
            resources.ApplyResources(this.numericUpDownAuditorPort, "numericUpDownAuditorPort");
            this.numericUpDownAuditorPort.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.numericUpDownAuditorPort.Cursor = System.Windows.Forms.Cursors.Default;
            this.numericUpDownAuditorPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownAuditorPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownAuditorPort.Name = "numericUpDownAuditorPort";
            this.numericUpDownAuditorPort.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lbl_IPAddress
            // 
            resources.ApplyResources(this.lbl_IPAddress, "lbl_IPAddress");
            this.lbl_IPAddress.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbl_IPAddress.Name = "lbl_IPAddress";
            // 
            // textBoxServerIPAddress
            // 
            resources.ApplyResources(this.textBoxServerIPAddress, "textBoxServerIPAddress");
            this.textBoxServerIPAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textBoxServerIPAddress.Name = "textBoxServerIPAddress";
            // 
            // lbl_RealTimePort
            // 
            resources.ApplyResources(this.lbl_RealTimePort, "lbl_RealTimePort");
            this.lbl_RealTimePort.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbl_RealTimePort.Name = "lbl_RealTimePort";
            // 
            // lbl_AuditorPort
            // 
            resources.ApplyResources(this.lbl_AuditorPort, "lbl_AuditorPort");
            this.lbl_AuditorPort.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbl_AuditorPort.Name = "lbl_AuditorPort";
            // 
            // numericUpDownRealTimePort
            // 
            resources.ApplyResources(this.numericUpDownRealTimePort, "numericUpDownRealTimePort");
            this.numericUpDownRealTimePort.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.numericUpDownRealTimePort.Cursor = System.Windows.Forms.Cursors.Default;
            this.numericUpDownRealTimePort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownRealTimePort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRealTimePort.Name = "numericUpDownRealTimePort";
            this.numericUpDownRealTimePort.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkAutoUpdate
            // 
            resources.ApplyResources(this.chkAutoUpdate, "chkAutoUpdate");
            this.generalSettingsLayout.SetColumnSpan(this.chkAutoUpdate, 2);
            this.chkAutoUpdate.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkAutoUpdate.Name = "chkAutoUpdate";
            this.chkAutoUpdate.UseVisualStyleBackColor = true;
            // 
            // chkDisplaySystemMessages
            // 
            resources.ApplyResources(this.chkDisplaySystemMessages, "chkDisplaySystemMessages");
            this.generalSettingsLayout.SetColumnSpan(this.chkDisplaySystemMessages, 2);
            this.chkDisplaySystemMessages.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkDisplaySystemMessages.Name = "chkDisplaySystemMessages";
            this.chkDisplaySystemMessages.UseVisualStyleBackColor = true;
            // 
            // lbl_MiTaiPort
            // 
            resources.ApplyResources(this.lbl_MiTaiPort, "lbl_MiTaiPort");
            this.lbl_MiTaiPort.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbl_MiTaiPort.Name = "lbl_MiTaiPort";
            // 
            // numericUpDownMiTaiProxyPort
            // 
            resources.ApplyResources(this.numericUpDownMiTaiProxyPort, "numericUpDownMiTaiProxyPort");
            this.numericUpDownMiTaiProxyPort.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.numericUpDownMiTaiProxyPort.Cursor = System.Windows.Forms.Cursors.Default;
            this.numericUpDownMiTaiProxyPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownMiTaiProxyPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownMiTaiProxyPort.Name = "numericUpDownMiTaiProxyPort";
            this.numericUpDownMiTaiProxyPort.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblLanguage
            // 
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblLanguage.Name = "lblLanguage";
            // 
            // cboLanguage
            // 
            resources.ApplyResources(this.cboLanguage, "cboLanguage");
            this.cboLanguage.Cursor = System.Windows.Forms.Cursors.Default;
            this.cboLanguage.FormattingEnabled = true;
            this.cboLanguage.Name = "cboLanguage";
            // 
            // chk_EnableLifecycle
            // 
            resources.ApplyResources(this.chk_EnableLifecycle, "chk_EnableLifecycle");
            this.generalSettingsLayout.SetColumnSpan(this.chk_EnableLifecycle, 2);
            this.chk_EnableLifecycle.Cursor = System.Windows.Forms.Cursors.Default;
            this.chk_EnableLifecycle.Name = "chk_EnableLifecycle";
            this.chk_EnableLifecycle.UseVisualStyleBackColor = true;
            // 
            // chkSSL
            // 
            resources.ApplyResources(this.chkSSL, "chkSSL");
            this.generalSettingsLayout.SetColumnSpan(this.chkSSL, 2);
            this.chkSSL.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkSSL.Name = "chkSSL";
            this.chkSSL.UseVisualStyleBackColor = true;
            // 
            // txtExternalIP
            // 
            resources.ApplyResources(this.txtExternalIP, "txtExternalIP");
            this.txtExternalIP.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtExternalIP.Name = "txtExternalIP";
            // 
            // chkEnableSmsSupportForVoiceContacts
            // 
            resources.ApplyResources(this.chkEnableSmsSupportForVoiceContacts, "chkEnableSmsSupportForVoiceContacts");
            this.generalSettingsLayout.SetColumnSpan(this.chkEnableSmsSupportForVoiceContacts, 2);
            this.chkEnableSmsSupportForVoiceContacts.Name = "chkEnableSmsSupportForVoiceContacts";
            this.chkEnableSmsSupportForVoiceContacts.UseVisualStyleBackColor = true;
            // 
            // groupBoxGeneral
            // 
            resources.ApplyResources(this.groupBoxGeneral, "groupBoxGeneral");
            this.groupBoxGeneral.Cursor = System.Windows.Forms.Cursors.Default;
            this.groupBoxGeneral.Name = "groupBoxGeneral";
            this.groupBoxGeneral.TabStop = false;
            // 
            // tabPageMaintenance
            // 
            resources.ApplyResources(this.tabPageMaintenance, "tabPageMaintenance");
            this.tabPageMaintenance.Controls.Add(this.mMaintenancePanel);
            this.tabPageMaintenance.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabPageMaintenance.Image = null;
            this.tabPageMaintenance.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageMaintenance.Name = "tabPageMaintenance";
            this.tabPageMaintenance.ShowCloseButton = true;
            this.tabPageMaintenance.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageMaintenance.ThemesEnabled = false;
            // 
            // mMaintenancePanel
            // 
            resources.ApplyResources(this.mMaintenancePanel, "mMaintenancePanel");
            this.mMaintenancePanel.Controls.Add(this.labPurgeIVRDays, 2, 7);
            this.mMaintenancePanel.Controls.Add(this.cmbPurgeIVRData, 1, 7);
            this.mMaintenancePanel.Controls.Add(this.labPurgeIVRData, 0, 7);
            this.mMaintenancePanel.Controls.Add(this.lblPurgeCDR, 0, 6);
            this.mMaintenancePanel.Controls.Add(this.lblZipFolder, 0, 0);
            this.mMaintenancePanel.Controls.Add(this.cmbPurgeCDR, 1, 6);
            this.mMaintenancePanel.Controls.Add(this.label1, 2, 0);
            this.mMaintenancePanel.Controls.Add(this.label2, 2, 1);
            this.mMaintenancePanel.Controls.Add(this.label4, 2, 3);
            this.mMaintenancePanel.Controls.Add(this.label5, 2, 5);
            this.mMaintenancePanel.Controls.Add(this.lblPurgeReports, 0, 1);
            this.mMaintenancePanel.Controls.Add(this.lblDeleteConfigBackup, 0, 3);
            this.mMaintenancePanel.Controls.Add(this.lblTimeManinService, 0, 4);
            this.mMaintenancePanel.Controls.Add(this.lblPurgeLifeCycleReports, 0, 5);
            this.mMaintenancePanel.Controls.Add(this.cmbPurgeLifeCycleReportOlderthan, 1, 5);
            this.mMaintenancePanel.Controls.Add(this.cmbPurgeReportsOlderThan, 1, 1);
            this.mMaintenancePanel.Controls.Add(this.cmbDeleteConfigFilesOlderThan, 1, 3);
            this.mMaintenancePanel.Controls.Add(this.cmbZipOlderThan, 1, 0);
            this.mMaintenancePanel.Controls.Add(this.cmbTimeMainServiceRuns, 1, 4);
            this.mMaintenancePanel.Controls.Add(this.lblDaysPurgeCDR, 2, 6);
            this.mMaintenancePanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mMaintenancePanel.Name = "mMaintenancePanel";
            // 
            // labPurgeIVRDays
            // 
            this.labPurgeIVRDays.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.labPurgeIVRDays, "labPurgeIVRDays");
            this.labPurgeIVRDays.Name = "labPurgeIVRDays";
            // 
            // cmbPurgeIVRData
            // 
            resources.ApplyResources(this.cmbPurgeIVRData, "cmbPurgeIVRData");
            this.cmbPurgeIVRData.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbPurgeIVRData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPurgeIVRData.FormattingEnabled = true;
            this.cmbPurgeIVRData.Name = "cmbPurgeIVRData";
            // 
            // labPurgeIVRData
            // 
            resources.ApplyResources(this.labPurgeIVRData, "labPurgeIVRData");
            this.labPurgeIVRData.Cursor = System.Windows.Forms.Cursors.Default;
            this.labPurgeIVRData.Name = "labPurgeIVRData";
            // 
            // lblPurgeCDR
            // 
            resources.ApplyResources(this.lblPurgeCDR, "lblPurgeCDR");
            this.lblPurgeCDR.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPurgeCDR.Name = "lblPurgeCDR";
            // 
            // lblZipFolder
            // 
            resources.ApplyResources(this.lblZipFolder, "lblZipFolder");
            this.lblZipFolder.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblZipFolder.Name = "lblZipFolder";
            // 
            // cmbPurgeCDR
            // 
            resources.ApplyResources(this.cmbPurgeCDR, "cmbPurgeCDR");
            this.cmbPurgeCDR.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbPurgeCDR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPurgeCDR.FormattingEnabled = true;
            this.cmbPurgeCDR.Name = "cmbPurgeCDR";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Cursor = System.Windows.Forms.Cursors.Default;
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Cursor = System.Windows.Forms.Cursors.Default;
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Cursor = System.Windows.Forms.Cursors.Default;
            this.label5.Name = "label5";
            // 
            // lblPurgeReports
            // 
            resources.ApplyResources(this.lblPurgeReports, "lblPurgeReports");
            this.lblPurgeReports.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPurgeReports.Name = "lblPurgeReports";
            // 
            // lblDeleteConfigBackup
            // 
            resources.ApplyResources(this.lblDeleteConfigBackup, "lblDeleteConfigBackup");
            this.lblDeleteConfigBackup.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDeleteConfigBackup.Name = "lblDeleteConfigBackup";
            // 
            // lblTimeManinService
            // 
            resources.ApplyResources(this.lblTimeManinService, "lblTimeManinService");
            this.lblTimeManinService.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTimeManinService.Name = "lblTimeManinService";
            // 
            // lblPurgeLifeCycleReports
            // 
            resources.ApplyResources(this.lblPurgeLifeCycleReports, "lblPurgeLifeCycleReports");
            this.lblPurgeLifeCycleReports.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPurgeLifeCycleReports.Name = "lblPurgeLifeCycleReports";
            // 
            // cmbPurgeLifeCycleReportOlderthan
            // 
            this.cmbPurgeLifeCycleReportOlderthan.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.cmbPurgeLifeCycleReportOlderthan, "cmbPurgeLifeCycleReportOlderthan");
            this.cmbPurgeLifeCycleReportOlderthan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPurgeLifeCycleReportOlderthan.FormattingEnabled = true;
            this.cmbPurgeLifeCycleReportOlderthan.Name = "cmbPurgeLifeCycleReportOlderthan";
            // 
            // cmbPurgeReportsOlderThan
            // 
            resources.ApplyResources(this.cmbPurgeReportsOlderThan, "cmbPurgeReportsOlderThan");
            this.cmbPurgeReportsOlderThan.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbPurgeReportsOlderThan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPurgeReportsOlderThan.FormattingEnabled = true;
            this.cmbPurgeReportsOlderThan.Name = "cmbPurgeReportsOlderThan";
            // 
            // cmbDeleteConfigFilesOlderThan
            // 
            resources.ApplyResources(this.cmbDeleteConfigFilesOlderThan, "cmbDeleteConfigFilesOlderThan");
            this.cmbDeleteConfigFilesOlderThan.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbDeleteConfigFilesOlderThan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeleteConfigFilesOlderThan.FormattingEnabled = true;
            this.cmbDeleteConfigFilesOlderThan.Name = "cmbDeleteConfigFilesOlderThan";
            // 
            // cmbZipOlderThan
            // 
            resources.ApplyResources(this.cmbZipOlderThan, "cmbZipOlderThan");
            this.cmbZipOlderThan.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbZipOlderThan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZipOlderThan.FormattingEnabled = true;
            this.cmbZipOlderThan.Name = "cmbZipOlderThan";
            // 
            // cmbTimeMainServiceRuns
            // 
            resources.ApplyResources(this.cmbTimeMainServiceRuns, "cmbTimeMainServiceRuns");
            this.cmbTimeMainServiceRuns.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbTimeMainServiceRuns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimeMainServiceRuns.FormattingEnabled = true;
            this.cmbTimeMainServiceRuns.Name = "cmbTimeMainServiceRuns";
            // 
            // lblDaysPurgeCDR
            // 
            this.lblDaysPurgeCDR.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.lblDaysPurgeCDR, "lblDaysPurgeCDR");
            this.lblDaysPurgeCDR.Name = "lblDaysPurgeCDR";
            // 
            // tabPageEmailAlarms
            // 
            resources.ApplyResources(this.tabPageEmailAlarms, "tabPageEmailAlarms");
            this.tabPageEmailAlarms.Controls.Add(this.mAlarmsPanel);
            this.tabPageEmailAlarms.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabPageEmailAlarms.Image = null;
            this.tabPageEmailAlarms.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageEmailAlarms.Name = "tabPageEmailAlarms";
            this.tabPageEmailAlarms.ShowCloseButton = true;
            this.tabPageEmailAlarms.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageEmailAlarms.ThemesEnabled = false;
            // 
            // mAlarmsPanel
            // 
            resources.ApplyResources(this.mAlarmsPanel, "mAlarmsPanel");
            this.mAlarmsPanel.Controls.Add(this.txt_EntServerAlarmAddresses, 1, 3);
            this.mAlarmsPanel.Controls.Add(this.cmbEmailNotifiyIntervals, 1, 2);
            this.mAlarmsPanel.Controls.Add(this.entityCollectionControlMailServer, 1, 1);
            this.mAlarmsPanel.Controls.Add(this.lbl_EntServerAddressesNew, 0, 3);
            this.mAlarmsPanel.Controls.Add(this.lbl_EmailNotify, 0, 2);
            this.mAlarmsPanel.Controls.Add(this.lbl_MailServer, 0, 1);
            this.mAlarmsPanel.Controls.Add(this.lblEmailAlarmsText, 0, 0);
            this.mAlarmsPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.mAlarmsPanel.Name = "mAlarmsPanel";
            // 
            // txt_EntServerAlarmAddresses
            // 
            resources.ApplyResources(this.txt_EntServerAlarmAddresses, "txt_EntServerAlarmAddresses");
            this.txt_EntServerAlarmAddresses.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txt_EntServerAlarmAddresses.Name = "txt_EntServerAlarmAddresses";
            // 
            // cmbEmailNotifiyIntervals
            // 
            resources.ApplyResources(this.cmbEmailNotifiyIntervals, "cmbEmailNotifiyIntervals");
            this.cmbEmailNotifiyIntervals.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbEmailNotifiyIntervals.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEmailNotifiyIntervals.DropDownWidth = 250;
            this.cmbEmailNotifiyIntervals.FormattingEnabled = true;
            this.cmbEmailNotifiyIntervals.Name = "cmbEmailNotifiyIntervals";
            // 
            // entityCollectionControlMailServer
            // 
            resources.ApplyResources(this.entityCollectionControlMailServer, "entityCollectionControlMailServer");
            this.entityCollectionControlMailServer.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.entityCollectionControlMailServer.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.entityCollectionControlMailServer.Cursor = System.Windows.Forms.Cursors.Default;
            this.entityCollectionControlMailServer.CustomHandlingOfClear = false;
            this.entityCollectionControlMailServer.Name = "entityCollectionControlMailServer";
            this.entityCollectionControlMailServer.ShowClearButton = false;
            this.entityCollectionControlMailServer.ShowClearButtonOnDisabled = false;
            this.entityCollectionControlMailServer.ShowLaunchButton = false;
            this.entityCollectionControlMailServer.ShowLaunchButtonOnDisabled = false;
            this.entityCollectionControlMailServer.LaunchSelectionDialog += this.entityCollectionControlSMTPMailServerAddress_LaunchSelectionDialog;
            // 
            // lbl_EntServerAddressesNew
            // 
            resources.ApplyResources(this.lbl_EntServerAddressesNew, "lbl_EntServerAddressesNew");
            this.lbl_EntServerAddressesNew.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbl_EntServerAddressesNew.Name = "lbl_EntServerAddressesNew";
            // 
            // lbl_EmailNotify
            // 
            resources.ApplyResources(this.lbl_EmailNotify, "lbl_EmailNotify");
            this.lbl_EmailNotify.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbl_EmailNotify.Name = "lbl_EmailNotify";
            // 
            // lbl_MailServer
            // 
            resources.ApplyResources(this.lbl_MailServer, "lbl_MailServer");
            this.lbl_MailServer.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbl_MailServer.Name = "lbl_MailServer";
            // 
            // lblEmailAlarmsText
            // 
            resources.ApplyResources(this.lblEmailAlarmsText, "lblEmailAlarmsText");
            this.mAlarmsPanel.SetColumnSpan(this.lblEmailAlarmsText, 2);
            this.lblEmailAlarmsText.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblEmailAlarmsText.Name = "lblEmailAlarmsText";
            // 
            // tabPageScreenPop
            // 
            resources.ApplyResources(this.tabPageScreenPop, "tabPageScreenPop");
            this.tabPageScreenPop.Controls.Add(this.tableLayoutPanel1);
            this.tabPageScreenPop.Controls.Add(this.chkLaunchApp);
            this.tabPageScreenPop.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabPageScreenPop.Image = null;
            this.tabPageScreenPop.ImageSize = new System.Drawing.Size(16, 16);
            this.tabPageScreenPop.Name = "tabPageScreenPop";
            this.tabPageScreenPop.ShowCloseButton = true;
            this.tabPageScreenPop.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageScreenPop.ThemesEnabled = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.rdoScrPopDisplayCallerInbound, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkScreenPopNonACD, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.rdoScrPopDisplayApplication, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.mHelpLink, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblScreenPop_CCC, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtScreenPopCCC_Path, 0, 3);
            this.tableLayoutPanel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // rdoScrPopDisplayCallerInbound
            // 
            resources.ApplyResources(this.rdoScrPopDisplayCallerInbound, "rdoScrPopDisplayCallerInbound");
            this.tableLayoutPanel1.SetColumnSpan(this.rdoScrPopDisplayCallerInbound, 2);
            this.rdoScrPopDisplayCallerInbound.Cursor = System.Windows.Forms.Cursors.Default;
            this.rdoScrPopDisplayCallerInbound.Name = "rdoScrPopDisplayCallerInbound";
            this.rdoScrPopDisplayCallerInbound.TabStop = true;
            this.rdoScrPopDisplayCallerInbound.UseVisualStyleBackColor = true;
            this.rdoScrPopDisplayCallerInbound.CheckedChanged += this.rdoScrPopDisplayCallerInbound_CheckedChanged;
            // 
            // chkScreenPopNonACD
            // 
            resources.ApplyResources(this.chkScreenPopNonACD, "chkScreenPopNonACD");
            this.tableLayoutPanel1.SetColumnSpan(this.chkScreenPopNonACD, 2);
            this.chkScreenPopNonACD.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkScreenPopNonACD.Name = "chkScreenPopNonACD";
            this.chkScreenPopNonACD.UseVisualStyleBackColor = true;
            // 
            // rdoScrPopDisplayApplication
            // 
            resources.ApplyResources(this.rdoScrPopDisplayApplication, "rdoScrPopDisplayApplication");
            this.rdoScrPopDisplayApplication.Cursor = System.Windows.Forms.Cursors.Default;
            this.rdoScrPopDisplayApplication.Name = "rdoScrPopDisplayApplication";
            this.rdoScrPopDisplayApplication.TabStop = true;
            this.rdoScrPopDisplayApplication.UseVisualStyleBackColor = true;
            this.rdoScrPopDisplayApplication.CheckedChanged += this.rdoScrPopDisplayApplication_CheckedChanged;
            // 
            // mHelpLink
            // 
            this.mHelpLink.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mHelpLink, "mHelpLink");
            this.mHelpLink.Image = Resources.help2;
            this.mHelpLink.Name = "mHelpLink";
            this.mHelpLink.LinkClicked += this.mHelpLink_LinkClicked;
            this.mHelpLink.MouseClick += this.mHelpLink_LinkClicked;
            // 
            // lblScreenPop_CCC
            // 
            resources.ApplyResources(this.lblScreenPop_CCC, "lblScreenPop_CCC");
            this.tableLayoutPanel1.SetColumnSpan(this.lblScreenPop_CCC, 2);
            this.lblScreenPop_CCC.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblScreenPop_CCC.Name = "lblScreenPop_CCC";
            // 
            // txtScreenPopCCC_Path
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtScreenPopCCC_Path, 2);
            this.txtScreenPopCCC_Path.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.txtScreenPopCCC_Path, "txtScreenPopCCC_Path");
            this.txtScreenPopCCC_Path.Name = "txtScreenPopCCC_Path";
            // 
            // chkLaunchApp
            // 
            resources.ApplyResources(this.chkLaunchApp, "chkLaunchApp");
            this.chkLaunchApp.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkLaunchApp.Name = "chkLaunchApp";
            this.chkLaunchApp.Text = Resources.ScreenPopLaunchApp;
            this.chkLaunchApp.UseVisualStyleBackColor = true;
            this.chkLaunchApp.CheckedChanged += this.chkLaunchApp_CheckedChanged;
            // 
            // tabCloudlink
            // 
            this.tabCloudlink.Controls.Add(this.tableCloudlinkConfiguration);
            this.tabCloudlink.Image = null;
            this.tabCloudlink.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabCloudlink, "tabCloudlink");
            this.tabCloudlink.Name = "tabCloudlink";
            this.tabCloudlink.ShowCloseButton = true;
            this.tabCloudlink.TabBackColor = System.Drawing.Color.Transparent;
            this.tabCloudlink.ThemesEnabled = false;
            // 
            // tableCloudlinkConfiguration
            // 
            resources.ApplyResources(this.tableCloudlinkConfiguration, "tableCloudlinkConfiguration");
            this.tableCloudlinkConfiguration.Controls.Add(this.lblCloudlinkCloudId, 1, 2);
            this.tableCloudlinkConfiguration.Controls.Add(this.lblCloudlinkAccountId, 1, 3);
            this.tableCloudlinkConfiguration.Controls.Add(this.btnLogin, 0, 0);
            this.tableCloudlinkConfiguration.Controls.Add(this.btnLogout, 0, 0);
            this.tableCloudlinkConfiguration.Controls.Add(this.lblCloudlinkCloud, 0, 2);
            this.tableCloudlinkConfiguration.Controls.Add(this.lblCloudlinkAccount, 0, 3);
            this.tableCloudlinkConfiguration.Controls.Add(this.lblCloudlinkStatus, 0, 4);
            this.tableCloudlinkConfiguration.Controls.Add(this.pictureBoxCloudlinkStatus, 1, 4);
            this.tableCloudlinkConfiguration.Controls.Add(this.labelCloudLinkAuthenticationCodeRedirectUris, 0, 5);
            this.tableCloudlinkConfiguration.Controls.Add(this.textBoxCloudLinkAuthenticationCodeRedirectUris, 2, 5);
            this.tableCloudlinkConfiguration.Controls.Add(this.entityCollectionCloudLinkAuthenticationCodeRedirectUris, 1, 5);
            this.tableCloudlinkConfiguration.Controls.Add(this.chkEnableCloudManagement, 0, 1);
            this.tableCloudlinkConfiguration.Name = "tableCloudlinkConfiguration";
            // 
            // lblCloudlinkCloudId
            // 
            resources.ApplyResources(this.lblCloudlinkCloudId, "lblCloudlinkCloudId");
            this.lblCloudlinkCloudId.Name = "lblCloudlinkCloudId";
            // 
            // lblCloudlinkAccountId
            // 
            resources.ApplyResources(this.lblCloudlinkAccountId, "lblCloudlinkAccountId");
            this.lblCloudlinkAccountId.Name = "lblCloudlinkAccountId";
            // 
            // btnLogin
            // 
            resources.ApplyResources(this.btnLogin, "btnLogin");
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.UseVisualStyleBackColor = true;
            // 
            // btnLogout
            // 
            resources.ApplyResources(this.btnLogout, "btnLogout");
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.UseVisualStyleBackColor = true;
            // 
            // lblCloudlinkCloud
            // 
            resources.ApplyResources(this.lblCloudlinkCloud, "lblCloudlinkCloud");
            this.lblCloudlinkCloud.Name = "lblCloudlinkCloud";
            // 
            // lblCloudlinkAccount
            // 
            resources.ApplyResources(this.lblCloudlinkAccount, "lblCloudlinkAccount");
            this.lblCloudlinkAccount.Name = "lblCloudlinkAccount";
            // 
            // lblCloudlinkStatus
            // 
            resources.ApplyResources(this.lblCloudlinkStatus, "lblCloudlinkStatus");
            this.lblCloudlinkStatus.Name = "lblCloudlinkStatus";
            // 
            // pictureBoxCloudlinkStatus
            // 
            resources.ApplyResources(this.pictureBoxCloudlinkStatus, "pictureBoxCloudlinkStatus");
            this.pictureBoxCloudlinkStatus.Name = "pictureBoxCloudlinkStatus";
            this.pictureBoxCloudlinkStatus.TabStop = false;
            // 
            // labelCloudLinkAuthenticationCodeRedirectUris
            // 
            resources.ApplyResources(this.labelCloudLinkAuthenticationCodeRedirectUris, "labelCloudLinkAuthenticationCodeRedirectUris");
            this.labelCloudLinkAuthenticationCodeRedirectUris.Name = "labelCloudLinkAuthenticationCodeRedirectUris";
            // 
            // textBoxCloudLinkAuthenticationCodeRedirectUris
            // 
            resources.ApplyResources(this.textBoxCloudLinkAuthenticationCodeRedirectUris, "textBoxCloudLinkAuthenticationCodeRedirectUris");
            this.textBoxCloudLinkAuthenticationCodeRedirectUris.Name = "textBoxCloudLinkAuthenticationCodeRedirectUris";
            // 
            // entityCollectionCloudLinkAuthenticationCodeRedirectUris
            // 
            resources.ApplyResources(this.entityCollectionCloudLinkAuthenticationCodeRedirectUris, "entityCollectionCloudLinkAuthenticationCodeRedirectUris");
            this.entityCollectionCloudLinkAuthenticationCodeRedirectUris.AutoEllipsis = YourSiteExplorer.Controls.EllipsisFormat.None;
            this.entityCollectionCloudLinkAuthenticationCodeRedirectUris.CustomHandlingOfClear = false;
            this.entityCollectionCloudLinkAuthenticationCodeRedirectUris.Name = "entityCollectionCloudLinkAuthenticationCodeRedirectUris";
            this.entityCollectionCloudLinkAuthenticationCodeRedirectUris.ShowClearButton = false;
            this.entityCollectionCloudLinkAuthenticationCodeRedirectUris.ShowClearButtonOnDisabled = false;
            this.entityCollectionCloudLinkAuthenticationCodeRedirectUris.ShowEditButton = true;
            this.entityCollectionCloudLinkAuthenticationCodeRedirectUris.ShowLaunchButton = false;
            this.entityCollectionCloudLinkAuthenticationCodeRedirectUris.ShowLaunchButtonOnDisabled = false;
            this.entityCollectionCloudLinkAuthenticationCodeRedirectUris.UseCustomToolTip = true;
            this.entityCollectionCloudLinkAuthenticationCodeRedirectUris.LaunchEditDialog += this.OnCloudLinkAuthenticationCodeReturnUrlsLaunchEditDialog;
            // 
            // chkEnableCloudManagement
            // 
            resources.ApplyResources(this.chkEnableCloudManagement, "chkEnableCloudManagement");
            this.chkEnableCloudManagement.Name = "chkEnableCloudManagement";
            this.chkEnableCloudManagement.UseVisualStyleBackColor = true;
            // 
            // tabPageSmartSuggestions
            // 
            this.tabPageSmartSuggestions.Controls.Add(this.tableLayoutPanel2);
            this.tabPageSmartSuggestions.Image = null;
            this.tabPageSmartSuggestions.ImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.tabPageSmartSuggestions, "tabPageSmartSuggestions");
            this.tabPageSmartSuggestions.Name = "tabPageSmartSuggestions";
            this.tabPageSmartSuggestions.ShowCloseButton = true;
            this.tabPageSmartSuggestions.TabBackColor = System.Drawing.Color.Transparent;
            this.tabPageSmartSuggestions.ThemesEnabled = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btnManageStopTerms, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.chkEnableSmartSuggestions, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnManageWarningReasons, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btnManageStopTerms
            // 
            resources.ApplyResources(this.btnManageStopTerms, "btnManageStopTerms");
            this.btnManageStopTerms.Name = "btnManageStopTerms";
            this.toolTips.SetToolTip(this.btnManageStopTerms, resources.GetString("btnManageStopTerms.ToolTip"));
            this.btnManageStopTerms.UseVisualStyleBackColor = true;
            this.btnManageStopTerms.Click += new System.EventHandler(this.btnManageStopTerms_Click);
            // 
            // chkEnableSmartSuggestions
            // 
            resources.ApplyResources(this.chkEnableSmartSuggestions, "chkEnableSmartSuggestions");
            this.tableLayoutPanel2.SetColumnSpan(this.chkEnableSmartSuggestions, 2);
            this.chkEnableSmartSuggestions.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkEnableSmartSuggestions.Name = "chkEnableSmartSuggestions";
            this.chkEnableSmartSuggestions.UseVisualStyleBackColor = true;
            // 
            // btnManageWarningReasons
            // 
            resources.ApplyResources(this.btnManageWarningReasons, "btnManageWarningReasons");
            this.btnManageWarningReasons.Name = "btnManageWarningReasons";
            this.toolTips.SetToolTip(this.btnManageWarningReasons, resources.GetString("btnManageWarningReasons.ToolTip"));
            this.btnManageWarningReasons.UseVisualStyleBackColor = true;
            this.btnManageWarningReasons.Click += new System.EventHandler(this.btnManageWarningReasons_Click);
            // 
            // tabConsolidatedReporting
            // 
            resources.ApplyResources(this.tabConsolidatedReporting, "tabConsolidatedReporting");
            this.tabConsolidatedReporting.AllowDrop = true;
            this.tabConsolidatedReporting.Controls.Add(this.tableLayoutPanel3);
            this.tabConsolidatedReporting.Image = null;
            this.tabConsolidatedReporting.ImageSize = new System.Drawing.Size(16, 16);
            this.tabConsolidatedReporting.Name = "tabConsolidatedReporting";
            this.tabConsolidatedReporting.ShowCloseButton = true;
            this.tabConsolidatedReporting.TabBackColor = System.Drawing.Color.Transparent;
            this.tabConsolidatedReporting.ThemesEnabled = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.grpEnableCR, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.grpCRDataRetension, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // grpEnableCR
            // 
            resources.ApplyResources(this.grpEnableCR, "grpEnableCR");
            this.grpEnableCR.Controls.Add(this.tlpInnerOptionsGroup);
            this.grpEnableCR.Name = "grpEnableCR";
            this.grpEnableCR.TabStop = false;
            // 
            // tlpInnerOptionsGroup
            // 
            resources.ApplyResources(this.tlpInnerOptionsGroup, "tlpInnerOptionsGroup");
            this.tlpInnerOptionsGroup.Controls.Add(this.chkEnableCR, 0, 0);
            this.tlpInnerOptionsGroup.Controls.Add(this.chkManual, 0, 2);
            this.tlpInnerOptionsGroup.Controls.Add(this.chkEnableNightly, 0, 3);
            this.tlpInnerOptionsGroup.Controls.Add(this.chkKeepCallEvents, 0, 1);
            this.tlpInnerOptionsGroup.Name = "tlpInnerOptionsGroup";
            // 
            // chkEnableCR
            // 
            resources.ApplyResources(this.chkEnableCR, "chkEnableCR");
            this.tlpInnerOptionsGroup.SetColumnSpan(this.chkEnableCR, 2);
            this.chkEnableCR.Name = "chkEnableCR";
            this.chkEnableCR.UseVisualStyleBackColor = true;
            this.chkEnableCR.CheckedChanged += new System.EventHandler(this.chkEnableCR_CheckedChanged);
            // 
            // chkManual
            // 
            resources.ApplyResources(this.chkManual, "chkManual");
            this.tlpInnerOptionsGroup.SetColumnSpan(this.chkManual, 2);
            this.chkManual.Name = "chkManual";
            this.chkManual.UseVisualStyleBackColor = true;
            this.chkManual.CheckedChanged += new System.EventHandler(this.chkManual_CheckedChanged);
            // 
            // chkEnableNightly
            // 
            resources.ApplyResources(this.chkEnableNightly, "chkEnableNightly");
            this.tlpInnerOptionsGroup.SetColumnSpan(this.chkEnableNightly, 2);
            this.chkEnableNightly.Name = "chkEnableNightly";
            this.chkEnableNightly.UseVisualStyleBackColor = true;
            this.chkEnableNightly.CheckedChanged += new System.EventHandler(this.chkEnableNightly_CheckedChanged);
            // 
            // chkKeepCallEvents
            // 
            resources.ApplyResources(this.chkKeepCallEvents, "chkKeepCallEvents");
            this.tlpInnerOptionsGroup.SetColumnSpan(this.chkKeepCallEvents, 2);
            this.chkKeepCallEvents.Name = "chkKeepCallEvents";
            this.chkKeepCallEvents.UseVisualStyleBackColor = true;
            this.chkKeepCallEvents.CheckedChanged += new System.EventHandler(this.chkKeepCallEvents_CheckedChanged);
            // 
            // grpCRDataRetension
            // 
            resources.ApplyResources(this.grpCRDataRetension, "grpCRDataRetension");
            this.grpCRDataRetension.Controls.Add(this.tableLayoutPanel4);
            this.grpCRDataRetension.Name = "grpCRDataRetension";
            this.grpCRDataRetension.TabStop = false;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.lblFactsDays, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblDaysTrace, 2, 1);
            this.tableLayoutPanel4.Controls.Add(this.upDownFactData, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.upDownTraceData, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.chkRetainFacts, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.chkRetainTraceData, 0, 1);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // lblFactsDays
            // 
            resources.ApplyResources(this.lblFactsDays, "lblFactsDays");
            this.lblFactsDays.Name = "lblFactsDays";
            // 
            // lblDaysTrace
            // 
            resources.ApplyResources(this.lblDaysTrace, "lblDaysTrace");
            this.lblDaysTrace.Name = "lblDaysTrace";
            // 
            // upDownFactData
            // 
            resources.ApplyResources(this.upDownFactData, "upDownFactData");
            this.upDownFactData.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.upDownFactData.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.upDownFactData.Name = "upDownFactData";
            this.upDownFactData.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // upDownTraceData
            // 
            resources.ApplyResources(this.upDownTraceData, "upDownTraceData");
            this.upDownTraceData.Maximum = new decimal(new int[] {
            36,
            0,
            0,
            0});
            this.upDownTraceData.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.upDownTraceData.Name = "upDownTraceData";
            this.upDownTraceData.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // chkRetainFacts
            // 
            resources.ApplyResources(this.chkRetainFacts, "chkRetainFacts");
            this.chkRetainFacts.Name = "chkRetainFacts";
            this.chkRetainFacts.UseVisualStyleBackColor = true;
            this.chkRetainFacts.CheckedChanged += new System.EventHandler(this.chkRetainFacts_CheckedChanged);
            // 
            // chkRetainTraceData
            // 
            resources.ApplyResources(this.chkRetainTraceData, "chkRetainTraceData");
            this.chkRetainTraceData.Name = "chkRetainTraceData";
            this.chkRetainTraceData.UseVisualStyleBackColor = true;
            this.chkRetainTraceData.CheckedChanged += new System.EventHandler(this.chkRetainTraceData_CheckedChanged);
            // 
            // EnterprisePage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EnterprisePage";
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).EndInit();
            this.tabControlMain.ResumeLayout(false);
            this.tabControlMain.PerformLayout();
            this.tabPageEntreprise.ResumeLayout(false);
            this.tabPageEntreprise.PerformLayout();
            this.generalSettingsLayout.ResumeLayout(false);
            this.generalSettingsLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAuditorPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRealTimePort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMiTaiProxyPort)).EndInit();
            this.tabPageMaintenance.ResumeLayout(false);
            this.mMaintenancePanel.ResumeLayout(false);
            this.mMaintenancePanel.PerformLayout();
            this.tabPageEmailAlarms.ResumeLayout(false);
            this.mAlarmsPanel.ResumeLayout(false);
            this.mAlarmsPanel.PerformLayout();
            this.tabPageScreenPop.ResumeLayout(false);
            this.tabPageScreenPop.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tabCloudlink.ResumeLayout(false);
            this.tableCloudlinkConfiguration.ResumeLayout(false);
            this.tableCloudlinkConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCloudlinkStatus)).EndInit();
            this.tabPageSmartSuggestions.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tabConsolidatedReporting.ResumeLayout(false);
            this.tabConsolidatedReporting.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.grpEnableCR.ResumeLayout(false);
            this.grpEnableCR.PerformLayout();
            this.tlpInnerOptionsGroup.ResumeLayout(false);
            this.tlpInnerOptionsGroup.PerformLayout();
            this.grpCRDataRetension.ResumeLayout(false);
            this.grpCRDataRetension.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownFactData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDownTraceData)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Owns toolTips, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.TabControlAdv tabControlMain;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageEntreprise;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageMaintenance;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageEmailAlarms;
        private System.Windows.Forms.GroupBox groupBoxGeneral;
        private System.Windows.Forms.Label lblDeleteConfigBackup;
        private System.Windows.Forms.Label lblTimeManinService;
        private System.Windows.Forms.Label lblPurgeLifeCycleReports;
        private System.Windows.Forms.Label lblPurgeReports;
        private System.Windows.Forms.Label lblZipFolder;
        private System.Windows.Forms.ComboBox cmbPurgeReportsOlderThan;
        private System.Windows.Forms.ComboBox cmbPurgeLifeCycleReportOlderthan;
        private System.Windows.Forms.ComboBox cmbTimeMainServiceRuns;
        private System.Windows.Forms.ComboBox cmbDeleteConfigFilesOlderThan;
        private System.Windows.Forms.ComboBox cmbZipOlderThan;
        private System.Windows.Forms.Label lblEmailAlarmsText;
        private System.Windows.Forms.TextBox txt_EntServerAlarmAddresses;
        private System.Windows.Forms.ComboBox cmbEmailNotifiyIntervals;
        private System.Windows.Forms.Label lbl_EntServerAddressesNew;
        private System.Windows.Forms.Label lbl_MailServer;
        private System.Windows.Forms.Label lbl_EmailNotify;
        /// <summary>
        /// Shown only with the ScreenPop license and without SIPCC; see LoadState.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageScreenPop;
        private System.Windows.Forms.CheckBox chkLaunchApp;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkScreenPopNonACD;
        private System.Windows.Forms.LinkLabel mHelpLink;
        private System.Windows.Forms.Label lblScreenPop_CCC;
        /// <summary>
        /// Holds the screen-pop command line; its read-only state follows chkLaunchApp and
        /// ScreenPopType.
        /// </summary>
        private System.Windows.Forms.TextBox txtScreenPopCCC_Path;
        private System.Windows.Forms.RadioButton rdoScrPopDisplayApplication;
        private System.Windows.Forms.RadioButton rdoScrPopDisplayCallerInbound;
        private System.Windows.Forms.CheckBox chkAutoUpdate;
        /// <summary>
        /// Stores an SMTP server Guid and displays its name via DisplayMemberFunc.
        /// </summary>
        private YourSiteExplorer.Controls.EntityCollectionControl entityCollectionControlMailServer;
        private System.Windows.Forms.TableLayoutPanel mMaintenancePanel;
        private System.Windows.Forms.TableLayoutPanel mAlarmsPanel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogMCCStoragePath;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox cmbPurgeCDR;
        private System.Windows.Forms.Label lblDaysPurgeCDR;
        private System.Windows.Forms.Label lblPurgeCDR;
        private System.Windows.Forms.TableLayoutPanel generalSettingsLayout;
        /// <summary>
        /// Bound to ServerIsUsingSSL; its live state picks http or https in the built screen-pop
        /// URL.
        /// </summary>
        private System.Windows.Forms.CheckBox chkSSL;
        /// <summary>
        /// Lists languages by display value and binds their key.
        /// </summary>
        private System.Windows.Forms.ComboBox cboLanguage;
        private System.Windows.Forms.CheckBox chk_EnableLifecycle;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.TextBox textBoxName;
        /// <summary>
        /// MiTAI proxy port, range 1 to 65535, visible only with the ElderixCC license.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownMiTaiProxyPort;
        /// <summary>
        /// Auditor port, range 1 to 65535; shown by license or when MCC-type media servers exist.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownAuditorPort;
        private System.Windows.Forms.Label lbl_IPAddress;
        /// <summary>
        /// Bound to ServerIPAddress; SaveState copies its text to the shared settings when
        /// mIpAddressChanged is set.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxServerIPAddress;
        private System.Windows.Forms.Label lbl_MiTaiPort;
        private System.Windows.Forms.Label lbl_RealTimePort;
        private System.Windows.Forms.Label lbl_AuditorPort;
        private System.Windows.Forms.NumericUpDown numericUpDownRealTimePort;
        private System.Windows.Forms.CheckBox chkDisplaySystemMessages;
        private System.Windows.Forms.Label lblExternalIP;
        private System.Windows.Forms.TextBox txtExternalIP;
        private System.Windows.Forms.Label labPurgeIVRDays;
        /// <summary>
        /// IVR purge interval, shown only with the IVR license.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbPurgeIVRData;
        private System.Windows.Forms.Label labPurgeIVRData;
        /// <summary>
        /// Visible with the MCC license or FixedSecurity authentication.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabCloudlink;
        private System.Windows.Forms.TableLayoutPanel tableCloudlinkConfiguration;
        /// <summary>
        /// Shares its cell with btnLogout; DisplayLogin shows exactly one of them.
        /// </summary>
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Button btnLogout;
        private System.Windows.Forms.Label lblCloudlinkCloud;
        private System.Windows.Forms.Label lblCloudlinkAccount;
        private System.Windows.Forms.Label lblCloudlinkCloudId;
        private System.Windows.Forms.Label lblCloudlinkAccountId;
        private System.Windows.Forms.Label lblCloudlinkStatus;
        /// <summary>
        /// Shows the Info or Severe alarm image according to isReady.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxCloudlinkStatus;
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabPageSmartSuggestions;
        private System.Windows.Forms.Button btnManageWarningReasons;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.CheckBox chkEnableSmartSuggestions;
        private System.Windows.Forms.Button btnManageStopTerms;
        private System.Windows.Forms.ToolTip toolTips;
        private System.Windows.Forms.CheckBox chkDisableLdapSearch;
        private System.Windows.Forms.Label labelCloudLinkAuthenticationCodeRedirectUris;
        /// <summary>
        /// Hidden store for the redirect URIs joined by semicolons; its TextChanged handler feeds
        /// the entity control.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxCloudLinkAuthenticationCodeRedirectUris;
        /// <summary>
        /// Displays the redirect URIs; its edit button opens the URI list dialog.
        /// </summary>
        private YourSiteExplorer.Controls.EntityCollectionControl entityCollectionCloudLinkAuthenticationCodeRedirectUris;
        /// <summary>
        /// Its Click handler registers or removes the cloud daemon.
        /// </summary>
        private System.Windows.Forms.CheckBox chkEnableCloudManagement;
        /// <summary>
        /// Hidden in PageLoad when SIPCC is licensed without MCC.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.TabPageAdv tabConsolidatedReporting;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.GroupBox grpEnableCR;
        /// <summary>
        /// Master switch for consolidated reporting; unchecking resets the dependent values.
        /// </summary>
        private System.Windows.Forms.CheckBox chkEnableCR;
        private System.Windows.Forms.CheckBox chkManual;
        private System.Windows.Forms.CheckBox chkEnableNightly;
        private System.Windows.Forms.CheckBox chkKeepCallEvents;
        private System.Windows.Forms.TableLayoutPanel tlpInnerOptionsGroup;
        private System.Windows.Forms.GroupBox grpCRDataRetension;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label lblFactsDays;
        private System.Windows.Forms.Label lblDaysTrace;
        /// <summary>
        /// Bound to PurgeConsolidatedReportingFactsData, which the handlers set to 0 or 6.
        /// </summary>
        private System.Windows.Forms.NumericUpDown upDownFactData;
        /// <summary>
        /// Bound to PurgeConsolidatedReportingTraceData, which the handlers set to 0 or 1.
        /// </summary>
        private System.Windows.Forms.NumericUpDown upDownTraceData;
        /// <summary>
        /// Unchecking asks for confirmation before fact retention is set to 0.
        /// </summary>
        private System.Windows.Forms.CheckBox chkRetainFacts;
        /// <summary>
        /// Unchecking asks for confirmation before trace retention is set to 0.
        /// </summary>
        private System.Windows.Forms.CheckBox chkRetainTraceData;
        private System.Windows.Forms.CheckBox chkEnableSmsSupportForVoiceContacts;
        private System.Windows.Forms.CheckBox chkNotifyAgentsWhenSilentMonitored;
    }
}
