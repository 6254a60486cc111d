/*
 * Creates a numbered range of employees in one run, optionally giving each an extension, an agent
 * and an account code numbered from a start value and a step. LoadState fills the four
 * media-server combos and refreshes the license options. License checkbox changes and the
 * application-wide license refresh event both lead to RefreshLicenses. CheckValidationRules adds a
 * warning when the agent and extension number spans overlap. RunButtonClicked checks the remaining
 * license counts, packs the control values into a QuickSetupInfoEmployee, sets the quick-setup
 * function and then defers to the base page's run handler.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.CustomControls;
using jaltaRen.Framework.Common.Logging;
using Syncfusion.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class EmployeeQuickSetupPage : QuickSetupBasePage
    {
        #region Constructors

        /// <summary>
        /// InitializeComponent must come first, because SetLabels and the two subscriptions below
        /// use controls it creates.
        /// </summary>
        public EmployeeQuickSetupPage()
        {
            InitializeComponent();

            SetLabels();

            // Toggling the multimedia or voice license checkbox re-runs RefreshLicenses.
            mLicenseOptions.MultimediaLicense.CheckedChanged += EmployeeLicenseOnSelectedIndexChanged;
            mLicenseOptions.VoiceLicense.CheckedChanged += EmployeeLicenseOnSelectedIndexChanged;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Binding is suspended before the combos are filled. Nothing in this method turns it back
        /// on.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;

            // Materialised once, and each failover combo binds to its own ToList copy of it. Each
            // media-server combo gets its own ToList copy.
            IEnumerable<MediaServerBase> failoverMediaServers =
                Enumerable.ToList<MediaServerBase>(LookUpManager.MediaServerVoiceOnly);

            try
            {
                // On a business-reporter or call-accounting-only license, the licensing and agent
                // tabs are hidden. The extension and account-code tabs stay visible.
                if (App.LicenseInfo.IsBusinessReporterAndOrCallAccountingOnly)
                {
                    mLicensingTab.TabVisible = false;
                    tabAgentAssoc.TabVisible = false;
                }

                RefreshLicenses();

                // Each combo gets a separate list because WinForms controls bound to the same list
                // object share one currency position, so picking a server in one would move the
                // others. The media-server combos list MediaServerDevicesMediaOnly, while the
                // failover combos list the voice-only servers.
                cmbExtMediaServer.ValueMember = "ID";
                cmbExtMediaServer.DataSource = LookUpManager.MediaServerDevicesMediaOnly.ToList();
                cmbExtMediaServer.DisplayMember = "Name";

                cmbExtFailover.ValueMember = "ID";
                cmbExtFailover.DataSource = failoverMediaServers.ToList();
                cmbExtFailover.DisplayMember = "Name";

                cmbAgtMediaServer.ValueMember = "ID";
                cmbAgtMediaServer.DataSource = LookUpManager.MediaServerDevicesMediaOnly.ToList();
                cmbAgtMediaServer.DisplayMember = "Name";

                cmbAgtFailover.ValueMember = "ID";
                cmbAgtFailover.DataSource = failoverMediaServers.ToList();
                cmbAgtFailover.DisplayMember = "Name";

                // Extension creation can only be switched on when at least one voice-only media
                // server exists.
                chkCreateExtension.Enabled = chkCreateExtension_CheckEnable();
            }
            catch (Exception e)
            {
                // Any failure while filling the combos is logged and swallowed. base.LoadState
                // still runs, so the page can appear with some combos unbound.
                Logger.Log(Level.Error, "EmployeeQuickSetupPage.LoadState. {0}", e);
            }

            base.LoadState();
        }

        public void RefreshLicenses()
        {
            mLicenseOptions.RefreshLicenses();

            // The costed-extension checkbox and its remaining-licenses label are shown only when
            // business reporter or call accounting is licensed.
            lblExtLicensesCAremaining.Visible = chkExtensionCosted.Visible =
                App.LicenseInfo.IsLicensedForBusinessReporter || App.LicenseInfo.IsLicensedForCallAccounting;
        }

        #endregion

        #region Protected Methods

        protected override void updateHeader()
        {
            kryptonHeader.Values.Heading = $"{Resources.Employee} {Resources.QuickSetup_Text}";
            kryptonHeader.Values.Image = Resources.QuickSetupImg32x32;
        }

        #endregion

        #region Protected Validation Methods

        /// <summary>
        /// A failure from the base rules is returned unchanged. The overlap check runs only when
        /// both agents and extensions are being created.
        /// </summary>
        protected override ValidationError CheckValidationRules(Control aControl)
        {
            var result = base.CheckValidationRules(aControl);

            if (result != null)
            {
                return result;
            }

            if (chkCreateAgent.Checked && chkCreateExtension.Checked)
            {
                // The range is inclusive, so start 10 and end 14 give 5 employees.
                var numberOfEmployees = Convert.ToInt32(txtEnd.Text) - Convert.ToInt32(txtStart.Text) + 1;
                var agentStartNumber = Convert.ToInt32(numStartAgtID.Value);
                var agentIncrement = Convert.ToInt32(numIncAgtID.Value);
                // This is the start plus the step times one less than the employee count. For
                // example, start 100, step 2 and 5 employees gives 108.
                var lastAgentNumber = agentStartNumber + agentIncrement * (numberOfEmployees - 1);
                var extensionStartNumber = Convert.ToInt32(numStartExtID.Value);
                var extensionIncrement = Convert.ToInt32(numIncrExtID.Value);
                var lastExtensionNumber = extensionStartNumber + extensionIncrement * (numberOfEmployees - 1);

                // The check asks whether the first or last extension number falls inside the agent
                // span. For example, agents 100 to 108 and extensions starting at 105 give a
                // warning. It compares spans, not individual numbers, so interleaved sequences
                // still count as overlapping.
                var overLap = (agentStartNumber <= extensionStartNumber && lastAgentNumber >= extensionStartNumber) ||
                              (agentStartNumber <= lastExtensionNumber && lastAgentNumber >= lastExtensionNumber);

                if (overLap)
                {
                    // This result is returned as a warning, not an error.
                    return new ValidationError(
                        Resources.WarningReportingNumberOverlap,
                        ValidationError.RuleSeverity.Warning);
                }
            }

            return null;
        }

        #endregion

        #region Protected Event Handlers

        /// <summary>
        /// Each license check compares the employee count with the matching remaining allocation.
        /// The first check that fails shows a message and returns before anything is set up or run.
        /// </summary>
        protected override void RunButtonClicked(object sender, EventArgs e)
        {
            var vNumEmployees = Convert.ToInt32(txtEnd.Text) - Convert.ToInt32(txtStart.Text) + 1;

            // The supervisor and telephony drop-downs are cast straight to their enum types, so
            // their items must be values of those enums.
            var qsSupervisorLicenseType = (EmployeeSupervisorLicenseType) mLicenseOptions.SupervisorLicense.SelectedItem;
            var qsAllowWFM = mLicenseOptions.WorkforceSchedulingLicense.Checked;
            var qsAllowMCC = mLicenseOptions.MultimediaLicense.Checked;
            var qsAllowCC = mLicenseOptions.VoiceLicense.Checked;
            var qsAllowScreenPop = mLicenseOptions.ScreenPopLicense.Checked;
            var qsTelephonyEndPointType = (TelephonyEndPointType) mLicenseOptions.TelephonyEndpointLicense.SelectedItem;

            // One allocation snapshot is read here, and every check below compares against it.
            var systemLicensee = App.LicenseInfo.GetAllocation();

            if (qsAllowMCC && vNumEmployees > systemLicensee.RemainingMCCEmployeeLicenses)
            {
                ShowLicensingErrorMessage(Resources.EmployeeLicensingError, Resources.QuickSetupNotEnoughLicenses);
                return;
            }

            if (qsAllowCC && vNumEmployees > systemLicensee.RemainingVoiceEmployeeLicenses)
            {
                ShowLicensingErrorMessage(Resources.EmployeeLicensingError, Resources.QuickSetupNotEnoughLicenses);
                return;
            }

            // Only the Premium supervisor type is checked against a remaining count.
            if (qsSupervisorLicenseType == EmployeeSupervisorLicenseType.Premium &&
                vNumEmployees > systemLicensee.RemainingCCPremiumSupervisorLicenses)
            {
                ShowLicensingErrorMessage(Resources.SupervisorLicensingError, Resources.QuickSetupNotEnoughLicenses);
                return;
            }

            if (qsAllowWFM && vNumEmployees > systemLicensee.RemainingContactCentreSchedulingEmployeeLicenses)
            {
                ShowLicensingErrorMessage(Resources.EmployeeLicensingError, Resources.QuickSetupNotEnoughCCSLicenses);
                return;
            }

            if (qsAllowMCC && vNumEmployees > systemLicensee.RemainingMCCEmployeeLicenses)
            {
                ShowLicensingErrorMessage(Resources.MultimediaLicensingError, Resources.QuickSetupNotEnoughMccLicenses);
                return;
            }

            if (qsAllowScreenPop && vNumEmployees > systemLicensee.RemainingContactCenterScreenPopLicenses)
            {
                ShowLicensingErrorMessage(Resources.ScreenPopLicensingError, Resources.QuickSetupNotEnoughScreenPopLicenses);
                return;
            }

            // Only the Softphone endpoint type is checked against a remaining count.
            if (qsTelephonyEndPointType == TelephonyEndPointType.Softphone && vNumEmployees > systemLicensee.RemainingCCSoftphoneLicenses)
            {
                ShowLicensingErrorMessage(Resources.SoftPhoneLicensingError, Resources.QuickSetupNotEnoughSoftPhoneLicenses);
                return;
            }

            // The status message, setup info and setup function are all assigned before
            // base.RunButtonClicked is called.
            mQuickSetupStatusMessage = Resources.QuickSetupEmployeeProcessing;
            // Arguments are positional and must follow the constructor's order. Each media server
            // is re-read by ID, or passed as null when nothing is selected. The last-but-one
            // argument is the character count of the start text, so "007" gives 3.
            mQuickSetupInfo = new QuickSetupInfoEmployee(
                Convert.ToInt32(txtStart.Text),
                Convert.ToInt32(txtEnd.Text),
                txtPrefix.Text,
                txtPostfix.Text,
                qsSupervisorLicenseType,
                qsTelephonyEndPointType,
                qsAllowMCC,
                qsAllowWFM,
                chkCreateExtension.Checked,
                RefetchMediaServerFrom(cmbExtMediaServer),
                RefetchMediaServerFrom(cmbExtFailover),
                chkExtensionCosted.Checked,
                Convert.ToInt32(numStartExtID.Value),
                Convert.ToInt32(numIncrExtID.Value),
                chkCreateAgent.Checked,
                RefetchMediaServerFrom(cmbAgtMediaServer),
                RefetchMediaServerFrom(cmbAgtFailover),
                Convert.ToInt32(numStartAgtID.Value),
                Convert.ToInt32(numIncAgtID.Value),
                chkCreateAcc.Checked,
                Convert.ToInt32(numAccStart.Value),
                Convert.ToInt32(numAccInc.Value),
                txtStart.Text.Length,
                qsAllowScreenPop);

            mQuickSetupFunc = EmployeeCollection.QuickSetup;

            base.RunButtonClicked(sender, e);

            // License information is refreshed after the base run handler returns.
            App.RefreshLicenseInformation(this, new EventArgs());
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// This subscription is paired with the one removed in unhookEvents. Both call into the
        /// base class after their own step.
        /// </summary>
        protected override void hookEvents()
        {
            App.LicenseInfoRefreshedEvent += EmployeeLicensesChanged;

            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            App.LicenseInfoRefreshedEvent -= EmployeeLicensesChanged;

            base.unhookEvents();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The selected item is cast to IMediaServer, so every combo this is used on must hold
        /// IMediaServer items. A fresh object is loaded by ID instead of passing on the bound list
        /// item.
        /// </summary>
        private static MediaServerBase RefetchMediaServerFrom(ComboBox aComboBox)
        {
            var selected = (IMediaServer) aComboBox.SelectedItem;
            if (selected == null)
            {
                // An empty combo or no selection gives null.
                return null;
            }

            return MediaServerBase.GetByID(selected.ID);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The four numeric handlers below do nothing but forward to ControlChanged.
        /// </summary>
        private void numStartAgtID_ValueChanged(object sender, EventArgs e)
        {
            ControlChanged(sender, e);
        }

        private void numIncAgtID_ValueChanged(object sender, EventArgs e)
        {
            ControlChanged(sender, e);
        }

        private void numStartExtID_ValueChanged(object sender, EventArgs e)
        {
            ControlChanged(sender, e);
        }

        private void numIncrExtID_ValueChanged(object sender, EventArgs e)
        {
            ControlChanged(sender, e);
        }

        /// <summary>
        /// Every extension input is enabled or disabled together with the checkbox, and then the
        /// change is reported through ControlChanged.
        /// </summary>
        private void chkCreateExtension_CheckedChanged(object sender, EventArgs e)
        {
            cmbExtMediaServer.Enabled = chkCreateExtension.Checked;
            cmbExtFailover.Enabled = chkCreateExtension.Checked;
            chkExtensionCosted.Enabled = chkCreateExtension.Checked;
            numIncrExtID.Enabled = chkCreateExtension.Checked;
            numStartExtID.Enabled = chkCreateExtension.Checked;
            ControlChanged(sender, e);
        }

        /// <summary>
        /// This checks the voice-only list, not the media-only list that fills the extension
        /// media-server combo.
        /// </summary>
        private static bool chkCreateExtension_CheckEnable()
        {
            return LookUpManager.MediaServerVoiceOnly.Any();
        }

        /// <summary>
        /// This works the same way as the extension toggle, for the four agent inputs.
        /// </summary>
        private void chkCreateAgent_CheckedChanged(object sender, EventArgs e)
        {
            cmbAgtMediaServer.Enabled = chkCreateAgent.Checked;
            cmbAgtFailover.Enabled = chkCreateAgent.Checked;
            numStartAgtID.Enabled = chkCreateAgent.Checked;
            numIncAgtID.Enabled = chkCreateAgent.Checked;
            ControlChanged(sender, e);
        }

        /// <summary>
        /// This only enables or disables the two account-code spinners. It does not call
        /// ControlChanged.
        /// </summary>
        private void chkCreateAcc_CheckedChanged(object sender, EventArgs e)
        {
            numAccStart.Enabled = chkCreateAcc.Checked;
            numAccInc.Enabled = chkCreateAcc.Checked;
        }

        private void EmployeeLicensesChanged(object sender, EventArgs e)
        {
            RefreshLicenses();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Only the extension and agent controls get their text here. The account-code labels keep
        /// their resource-applied text.
        /// </summary>
        private void SetLabels()
        {
            chkExtensionCosted.Text = Resources.CostedExtension;
            lblFailover.Text = Resources.AssociateToFailOver;
            lblMediaServer.Text = Resources.AssociateToMediaServer;
            lblStartExtID.Text = Resources.ExtensionNumbersStart;
            lblIncrementExtID.Text = Resources.ExtensionNumbersIncrement;
            chkCreateExtension.Text = Resources.QuickSetupCreateExtension;

            lblAgtMediaServer.Text = Resources.AssociateToMediaServer;
            lblAgtFailover.Text = Resources.AssociateToFailOver;
            chkCreateAgent.Text = Resources.QuickSetupCreateAgent;
            lblAgtStartNum.Text = Resources.AgentNumbersStart;
            lblAgtIncNum.Text = Resources.AgentNumbersIncrement;
        }

        /// <summary>
        /// The message reads "type: reason" and is owned by the main form, with a warning icon and
        /// an OK button.
        /// </summary>
        private static void ShowLicensingErrorMessage(string aErrorType, string aReason)
        {
            MessageBox.Show(
                App.ApplicationContext.MainForm,
                string.Format("{0}: {1}", aErrorType, aReason),
                Resources.QuickSetupNotEnoughLicensesHeader,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning
                );
        }

        /// <summary>
        /// Despite its name, this handler is wired in the constructor to the CheckedChanged events
        /// of the voice and multimedia checkboxes.
        /// </summary>
        private void EmployeeLicenseOnSelectedIndexChanged(object aSender, EventArgs aEventArgs)
        {
            RefreshLicenses();
        }

        #endregion
    }
}
