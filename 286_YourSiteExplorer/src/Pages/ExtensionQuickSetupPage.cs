/*
 * Collects the settings for creating a numbered range of extensions in one run: extension type,
 * primary and failover media server, class of service, costing, real-time monitoring, port options
 * and optional employee ID numbering. LoadState binds a new blank Extension record to the port
 * options control and fills the drop-downs. It also starts background loads of IP addresses and of
 * the class-of-service list, and writes the license text. Media servers chosen through selection
 * dialogs are kept in two fields, and picking a primary server reloads the class-of-service list.
 * On Run, the controls and those fields are packed into a QuickSetupInfoExtension,
 * ExtensionCollection.QuickSetUp is set as the function, and both go to the base class.
 * CheckValidationRules requires a primary media server, a start and an end, and warns when port
 * licenses may not cover the range.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.CustomControls;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Utils;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    using EntityRecord = Entity<Extension>;

    public partial class ExtensionQuickSetupPage : QuickSetupBasePage
    {
        #region Data Members

        /// <summary>
        /// Primary server picked in the selection dialog; null until one is chosen, and validation
        /// rejects null or an empty ID.
        /// </summary>
        MediaServerBase mMediaServer;
        /// <summary>
        /// Failover server from its own dialog; it may stay null and is passed to the quick setup
        /// info as it is.
        /// </summary>
        MediaServerBase mFailOverMediaServer;

        #endregion Data Members

        #region Constructors

        /// <summary>
        /// Passes true so the designer controls are built.
        /// </summary>
        public ExtensionQuickSetupPage() : this(true) { }

        public ExtensionQuickSetupPage(Boolean initialize)
            : base(initialize)
        {
            // With false, InitializeComponent is skipped and the designer fields stay null; the
            // base constructor still receives the flag.
            if (initialize)
            {
                InitializeComponent();
            }
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// Called from LoadState and on every license refresh. The failover picker, with its launch
        /// and clear buttons, is enabled only with a resiliency license outside the workgroup
        /// edition.
        /// </summary>
        public void SetLicensingLabels()
        {
            labelCALicenses.Text = string.Format(
                Resources.RemainingCAExtensionLicenses, App.LicenseInfo.GetAllocation()
                    .RemainingCallAccountingExtensionLicenses);
            ucExtensionPortOptions.FillPortLicenses();
            ucFailOverMediaServer.Enabled = App.LicenseInfo.IsLicensedForResiliency && !App.LicenseInfo.IsWorkgroupEdition;
            ucFailOverMediaServer.ShowLaunchButton = ucFailOverMediaServer.ShowClearButton = ucFailOverMediaServer.Enabled;
        }

        public override void LoadState()
        {
            // keep from trip wiring change events while binding control
            BindingSuspended = true;

            // A fresh blank Extension is the shared record for this page. The type handler writes
            // ExtType into it, SetSelectedCos reads it, and LoadNetworkAddress passes it to the
            // background IP lookup, so it must be set before those run.
            ucExtensionPortOptions.DataSource = EntityRecord.New();

            // loads the port options user control
            ucExtensionPortOptions.LoadState();

            // Set before SetUpExtensionTypeDropDown assigns the data source, so items show the
            // display text and SelectedValue yields the ExtensionType key that other handlers
            // cast.
            cmbExtensionTypes.DisplayMember = "Value";
            cmbExtensionTypes.ValueMember = "Key";

            // Lists every PortState value; RunButtonClicked casts SelectedValue back to PortState.
            ucExtensionPortOptions.CboPorts.DataSource = Enum.GetValues(typeof(PortState));

            SetUpExtensionTypeDropDown();

            LoadNetworkAddress();

            // The pickers store only a Guid; these lambdas turn it into the media server name
            // through the lookup list.
            ucMediaServer.DisplayMemberFunc = guid => LookupManagerEx.GetLookupValueList<MediaServerCollection>().FindNameByID(guid);
            ucFailOverMediaServer.DisplayMemberFunc = guid => LookupManagerEx.GetLookupValueList<MediaServerCollection>().FindNameByID(guid);

            // Removed again in unhookControlEvents.
            ucExtensionPortOptions.RemoteComputerControl.ClearButtonClicked += RemoteComputerControl_ClearButtonClicked;

            // If no media server is set yet, the lookup finds none, the result is null and the
            // class-of-service combo stays disabled until a server is picked.
            SetupCosDropDown();

            //set labels with license info overriding tag info
            SetLicensingLabels();
            
            // Runs only after every control has been filled.
            base.LoadState();
        }

        /// <summary>
        /// Data is always left out, and ContactCenterExtension is left out unless SIP contact
        /// center is licensed. Items are sorted by display text and Telephone is preselected;
        /// SingleOrDefault gives null if Telephone is absent.
        /// </summary>
        private void SetUpExtensionTypeDropDown()
        {
            var exludedExtensionTypes = new List<ExtensionType> { ExtensionType.Data };
            if (!App.LicenseInfo.IsLicensedForSIPCC)
            {
                exludedExtensionTypes.Add(ExtensionType.ContactCenterExtension);
            }

            // Each pair holds the enum value as Key and its display text as Value.
            List<KeyValuePair<Enum, string>> datasource = ResourceEnumConverter
                .GetValues(typeof(ExtensionType))
                .Where(c => !exludedExtensionTypes.Contains((ExtensionType)c.Key))
                .OrderBy(keyValuePair => keyValuePair.Value)
                .ToList();
            cmbExtensionTypes.DataSource = datasource;
            cmbExtensionTypes.SelectedItem = datasource.SingleOrDefault(c => (ExtensionType)c.Key == ExtensionType.Telephone);
        }

        /// <summary>
        /// The IP lookup runs off the UI thread with the shared Extension as its argument; the
        /// completion handler runs back on the UI thread and fills the bindings list.
        /// </summary>
        private void LoadNetworkAddress()
        {
            var bgWorker = new BackgroundWorker();
            bgWorker.DoWork += GetIpAddressWork;
            bgWorker.RunWorkerCompleted += GetIpAddressWorkCompleted;
            bgWorker.RunWorkerAsync(ucExtensionPortOptions.DataSource);
        }

        private void GetIpAddressWorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On an error, or when the result is not a List<string>, the bindings list is set to
            // null.
            ucExtensionPortOptions.MiTAIBindings.DataSource = e.Error == null ? e.Result as List<string> : null;
        }

        private static void GetIpAddressWork(object sender, DoWorkEventArgs e)
        {
            // If the argument is not an Extension, Result stays null and the completion handler
            // clears the bindings.
            var extension = e.Argument as Extension;
            if (extension != null)
            {
                e.Result = extension.GetIPAddreses();
            }
        }

        protected override void unhookControlEvents()
        {
            base.unhookControlEvents();
            ucExtensionPortOptions.RemoteComputerControl.ClearButtonClicked -= RemoteComputerControl_ClearButtonClicked;
        }

        /// <summary>
        /// Replaces the designer heading with the two resource texts joined by a space.
        /// </summary>
        protected override void updateHeader()
        {
            kryptonHeader.Values.Heading = string.Format("{0} {1}", Resources.Extension, Resources.QuickSetup_Text);
            kryptonHeader.Values.Image = Resources.QuickSetupImg32x32;
        }

        /// <summary>
        /// Event handler for Run button clicked event.
        /// </summary>
        protected override void RunButtonClicked(object sender, EventArgs e)
        {
            // refresh our status ... we aren't ready to go
            mQuickSetupStatusMessage = Resources.QuickSetupExtensionProcessing;

            // Zero start and zero increment are passed when employee creation is off.
            Int32 lStartID = 0, lID_Increment = 0;
            // Both grouping and calling-party use are the inverse of real-time monitoring.
            Boolean lIsGrouped = !checkBoxRealTimeMonitoring.Checked;
            Boolean lUseCallingParty = !checkBoxRealTimeMonitoring.Checked;
            if (chkCreateEmployee.Checked)
            {
                lStartID = Convert.ToInt32(numStartEmpID.Value);
                lID_Increment = Convert.ToInt32(numIncrEmpID.Value);
            }
            LicenseExtensionType lExtensionLicenseType = LicenseExtensionType.NonCosted;
            if (checkBoxCosted.Checked)
            {
                lExtensionLicenseType = LicenseExtensionType.Costed;
            }

            // Guid.Empty when nothing is selected, as when the combo was never filled.
            Guid lCosId = cmbClassOfService.SelectedItem != null ? ((COS)cmbClassOfService.SelectedItem).ID : Guid.Empty;
			// Convert.ToInt32 throws on text that is not a number. The start text's length is
			// passed too, so "0100" gives 4.
			mQuickSetupInfo = new QuickSetupInfoExtension(
				Convert.ToInt32( txtStart.Text ), 
				Convert.ToInt32(txtEnd.Text), 
				txtPrefix.Text, 
                txtPostfix.Text, 
				mMediaServer, 
				mFailOverMediaServer,
				lCosId, 
				lStartID, 
				lID_Increment, 
				lExtensionLicenseType,
				lIsGrouped,
				lUseCallingParty,
				(ExtensionType)cmbExtensionTypes.SelectedValue, 
				txtStart.Text.Length, 
				ucExtensionPortOptions.CallFlowControl.Value,
				ucExtensionPortOptions.RemoteComputerControl.Value,
                (PortState)ucExtensionPortOptions.CboPorts.SelectedValue,
                ucExtensionPortOptions.MiTAIBindings.Text,
                ucExtensionPortOptions.TrustedServiceLevelCheckBox.Checked);
			
			// All the fields set here are in place before handing over to the base run.
			mQuickSetupFunc = ExtensionCollection.QuickSetUp;

            base.RunButtonClicked(sender, e);
            App.RefreshLicenseInformation(this, new EventArgs());
        }

        /// <summary>
        /// Event handler for Check Control Validation Rules.
        /// </summary>
        protected override ValidationError CheckValidationRules(Control aControl)
        {
            // The aControl argument is not used; the three required controls are always checked in
            // order and the first error found is returned.
            ValidationError result;
            Control[] requiredProcedureControls = new Control[] { ucMediaServer, txtStart, txtEnd };

            for (int i = 0; i < requiredProcedureControls.GetLength(0); i++)
            {
                result = base.CheckValidationRules(requiredProcedureControls[i]);
                if (result != null) return result;
            }

            // Catches a server that was never chosen or a dialog that returned no record.
            if (mMediaServer == null || mMediaServer.ID == Guid.Empty)
            {
                return new ValidationError(Resources.MediaServerNotAssociated, ValidationError.RuleSeverity.Error);
            }

            // Only for VWM types other than SVMServiceDN without real-time monitoring. Start 100
            // and end 109 gives 9, so 9 or fewer remaining IVR port licenses produce a warning,
            // not an error.
            if (!checkBoxRealTimeMonitoring.Checked && Extension.IsVWMExtensionType((ExtensionType)cmbExtensionTypes.SelectedValue) && (ExtensionType)cmbExtensionTypes.SelectedValue != ExtensionType.SVMServiceDN)
            {
                if (App.LicenseInfo.GetAllocation().RemainingIVRPortLicenses <= (Convert.ToInt32(txtEnd.Text) - Convert.ToInt32(txtStart.Text)))
                    return new ValidationError(Resources.QuickSetupPortExceedsLicense, ValidationError.RuleSeverity.Warning);
            }
            // Null means the page is valid.
            return null;
        }

        #endregion

        #region Event Handlers
        protected override void hookEvents()
        {
            // Paired with the removal in unhookEvents so refreshes stop once the page is unhooked.
            App.LicenseInfoRefreshedEvent += OnLicenseRefresh;
            base.hookEvents();
        }
        protected override void unhookEvents()
        {
            App.LicenseInfoRefreshedEvent -= OnLicenseRefresh;
            base.unhookEvents();
        }
        private void RemoteComputerControl_ClearButtonClicked(object sender, EventArgs e)
        {
            ClearRemoteServer();
        }

        /// <summary>
        /// Clears both the picker and the record's computer reference, then recomputes the IP list
        /// right away on the UI thread rather than in the background.
        /// </summary>
        private void ClearRemoteServer()
        {
            ucExtensionPortOptions.RemoteComputerControl.Value = Guid.Empty;
            ucExtensionPortOptions.DataSource.ComputerRefID = Guid.Empty;
            ucExtensionPortOptions.MiTAIBindings.DataSource = ucExtensionPortOptions.DataSource.GetIPAddreses();
        }

        #region CosLogic

        /// <summary>
        /// Called from LoadState and after each primary server selection.
        /// </summary>
        private void SetupCosDropDown()
        {
            LoadCosControls();
        }

        private void LoadCosControls()
        {
            // The combo is disabled before work starts and is re-enabled only if a list comes
            // back.
            new LoadWorker()
                .OnBeforeWorkBegins((o, args) =>
                {
                    cmbClassOfService.Enabled = false;
                })
                .OnDoWork((o, args) =>
                {
                    // The media server value is read on the UI thread and passed in as the argument.
                    args.Result = GetAllMediaServerCos(args);
                })
                .OnWorkComplete((o, args) =>
                {
                    var costCollection = args.Result as COS[];
                    SetupCosComboWithData(costCollection);
                })
                .RunWorkerAsyncWithBeforeAction(ucMediaServer.Value);
        }

        /// <summary>
        /// A null array leaves the combo disabled and keeps whatever items it held before.
        /// </summary>
        private void SetupCosComboWithData(COS[] lCosCollection)
        {
            if (lCosCollection != null)
            {
                cmbClassOfService.Enabled = true;
                cmbClassOfService.DataSource = lCosCollection;
                cmbClassOfService.DisplayMember = "DisplayName";
                SetSelectedCos();
            }
        }

        /// <summary>
        /// Looks the argument ID up among voice-only media servers. It returns null when no server
        /// matches or the match has an empty ID; otherwise it loads that server's classes of
        /// service.
        /// </summary>
        private COS[] GetAllMediaServerCos(DoWorkEventArgs args)
        {
            var server = LookUpManager.MediaServerVoiceOnly.FirstOrDefault(aLookupValue => aLookupValue.ID.Equals(args.Argument));
            COS[] allCos = null;

            if (server != null)
            {
                var cosCollection = new COSCollection();
                if (server.ID != Guid.Empty)
                {
                    allCos = cosCollection.GetAllCOSForMediaServer(server.ID).Load().ToArray();
                }
            }
            return allCos;
        }

        /// <summary>
        /// Mailbox and offline mailbox types map to VoiceMail, Administration to Administration,
        /// and every other type to Telephone. The first class of service with that default is
        /// selected; if none matches, the current selection stays.
        /// </summary>
        private void SetSelectedCos()
        {
            var defaultType = CosDefaultType.Telephone;
            var currentExtensionType = ucExtensionPortOptions.DataSource.ExtType;

            if (currentExtensionType == ExtensionType.MailBox || currentExtensionType == ExtensionType.OfflineMailbox || currentExtensionType == ExtensionType.OfflineMailbox16X)
            {
                defaultType = CosDefaultType.VoiceMail;
            }
            else if (currentExtensionType == ExtensionType.Administration)
            {
                defaultType = CosDefaultType.Administration;
            }

            var cos = cmbClassOfService.Items.Cast<COS>().FirstOrDefault(aCos => aCos.DefaultType == defaultType);

            if (cos != null)
                cmbClassOfService.SelectedItem = cos;
        }

        #endregion

        void OnLicenseRefresh(object sender, EventArgs e)
        {
            SetLicensingLabels();
        }
        /// <summary>
        /// The designer limits the start ID to 0 to 1,000,000 and the increment to 1 to 1,000,000,
        /// with increment 1 as the default.
        /// </summary>
        private void chkCreateEmployee_CheckedChanged(object sender, EventArgs e)
        {
            numIncrEmpID.Enabled = chkCreateEmployee.Checked;
            numStartEmpID.Enabled = chkCreateEmployee.Checked;
        }

        /// <summary>
        /// The dialog offers non-historical voice-only servers, one at a time, with the current
        /// choice checked and sorted first. On OK the picker shows the new server's ID, or
        /// Guid.Empty if none was returned. The class-of-service list is reloaded for that server,
        /// and the change is reported.
        /// </summary>
        private void ucMediaServer_LaunchSelectionDialog(object sender, EventArgs e)
        {
            using (var dialog = new BrowseEntityCollectionDialog(Resources.SelectMediaServerTitle, new[] { MediaServerBase.Properties.Name.FieldName }))
            {
                if (mMediaServer != null)
                {
                    dialog.GroupingFilteredpagedList.CheckEntity(mMediaServer.ID);
                    dialog.GroupingFilteredpagedList.SortByChecked = true;
                }
                dialog.Entity = Entity<MediaServerBase>.New();
                dialog.GroupingFilteredpagedList.DataSource = new MediaServerCollection()
                    .WhereIsNotHistorical()
                    .WhereIsVoiceOnly();
                dialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    mMediaServer = dialog.GetSelectedRecord() as MediaServerBase;
                    ucMediaServer.Value = mMediaServer == null ? Guid.Empty : mMediaServer.ID;

                    SetupCosDropDown();
                    ControlChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Same dialog as for the primary server, but choosing here neither reloads class of
        /// service nor reports a change.
        /// </summary>
        private void ucFailOverMediaServer_LaunchSelectionDialog(object sender, EventArgs e)
        {
            using (var dialog = new BrowseEntityCollectionDialog(Resources.SelectMediaServerTitle, new[] { MediaServerBase.Properties.Name.FieldName }))
            {
                if (mFailOverMediaServer != null)
                {
                    dialog.GroupingFilteredpagedList.CheckEntity(mFailOverMediaServer.ID);
                    dialog.GroupingFilteredpagedList.SortByChecked = true;
                }
                dialog.Entity = Entity<MediaServerBase>.New();
                dialog.GroupingFilteredpagedList.DataSource = new MediaServerCollection()
                    .WhereIsNotHistorical()
                    .WhereIsVoiceOnly();
                dialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    mFailOverMediaServer = dialog.GetSelectedRecord() as MediaServerBase;
                    ucFailOverMediaServer.Value = mFailOverMediaServer == null ? Guid.Empty : mFailOverMediaServer.ID;
                }
            }
        }

        /// <summary>
        /// Writes the type into the shared record first, because SetSelectedCos reads it from
        /// there. For VWM types the costed checkbox and license label are hidden.
        /// </summary>
        private void cmbExtensionTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            ucExtensionPortOptions.DataSource.ExtType = (ExtensionType)cmbExtensionTypes.SelectedValue;
            ucExtensionPortOptions.TogglePortUI(checkBoxRealTimeMonitoring.Checked, ucFailOverMediaServer, lblFailover, (ExtensionType)cmbExtensionTypes.SelectedValue);
            ucExtensionPortOptions.ControlChange(sender, cmbExtensionTypes);
            checkBoxCosted.Visible = labelCALicenses.Visible = !Extension.IsVWMExtensionType((ExtensionType)cmbExtensionTypes.SelectedValue);
            SetSelectedCos();
            ControlChanged(cmbExtensionTypes, EventArgs.Empty);
            
        }

        /// <summary>
        /// Besides the port fields, this box decides grouping and calling-party use on Run and
        /// whether the port license check applies.
        /// </summary>
        private void checkBoxRealTimeMonitoring_CheckedChanged(object sender, EventArgs e)
        {
            // toggles port fields for Stream and IVR extensions.
            ucExtensionPortOptions.TogglePortUI(checkBoxRealTimeMonitoring.Checked, ucFailOverMediaServer, lblFailover, (ExtensionType)cmbExtensionTypes.SelectedValue);
            ucExtensionPortOptions.ControlChange(sender, cmbExtensionTypes);
            ControlChanged(checkBoxRealTimeMonitoring, EventArgs.Empty);
            }

        #endregion Event Handlers
    }
}
