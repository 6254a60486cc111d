namespace YourSiteExplorer.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using jaltaRen.Common;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.Licensing;
    using jaltaRen.Configuration.EnterpriseServices.Management.Types;
    using Dialogs;
    using ObjectModel;
    using Pages;
    using Properties;
    using Utils;

    /// <summary>
    /// A user control for Port Options
    /// </summary>
    public partial class ExtensionPortOpitons : jaltaRen.CustomControls.DesignModeUserControl
    {
        private readonly BackgroundWorker mBackgroundWorker = new BackgroundWorker();

        private Computer mPendingComputer;

        private Boolean mLookupPending;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtensionPortOpitons"/> class.
        /// </summary>
        public ExtensionPortOpitons()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the RecordsSelected.
        /// </summary>
        /// <value>A <see cref="Int32"/> value.</value>
        public Int32 RecordsSelected { get; set; }

        /// <summary>
        /// Gets or sets the DataSource.
        /// </summary>
        /// <value>A <see cref="Extension"/> instance.</value>
        public Extension DataSource { get; set; }

        /// <summary>
        /// Gets or sets the OldComputerRefID.
        /// </summary>
        /// <value>A <see cref="Guid"/> value.</value>
        public Guid OldComputerRefID { get; set; }

        /// <summary>
        /// Gets or sets the CboPorts.
        /// </summary>
        /// <value>A <see cref="ComboBox"/> instance.</value>
        public ComboBox CboPorts
        {
            get
            {
                return cboPortState;
            }

            set
            {
                cboPortState = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the ShowCallFlowControl.
        /// </summary>
        /// <value>A <see cref="Boolean"/> value.</value>
        public Boolean ShowCallFlowControl { get; private set; }

        /// <summary>
        /// Gets or sets the CallFlowControl.
        /// </summary>
        /// <value>A <see cref="EntityCollectionControl"/> instance.</value>
        public EntityCollectionControl CallFlowControl
        {
            get
            {
                return ucCallflow;
            }

            set
            {
                ucCallflow = value;
            }
        }

        /// <summary>
        /// Gets or sets the RemoteComputerControl.
        /// </summary>
        /// <value>A <see cref="EntityCollectionControl"/> instance.</value>
        public EntityCollectionControl RemoteComputerControl
        {
            get
            {
                return ucRemoteComputer;
            }

            set
            {
                ucRemoteComputer = value;
            }
        }

        /// <summary>
        /// Gets or sets the MiTAIBindings.
        /// </summary>
        /// <value>A <see cref="ComboBox"/> instance.</value>
        public ComboBox MiTAIBindings
        {
            get
            {
                return cmbMiTAIBindings;
            }

            set
            {
                cmbMiTAIBindings = value;
            }
        }

        /// <summary>
        /// Gets or sets the LabelCallflow.
        /// </summary>
        /// <value>A <see cref="Label"/> instance.</value>
        public Label LabelCallflow
        {
            get
            {
                return lblCallflow;
            }

            set
            {
                lblCallflow = value;
            }
        }

        /// <summary>
        /// Gets or sets the LabelRemoteComputer.
        /// </summary>
        /// <value>A <see cref="Label"/> instance.</value>
        public Label LabelRemoteComputer
        {
            get
            {
                return lblRemoteServer;
            }

            set
            {
                lblRemoteServer = value;
            }
        }

        /// <summary>
        /// Gets or sets the UcRemoteComputer.
        /// </summary>
        /// <value>An <see cref="EntityCollectionControl"/> instance.</value>
        public EntityCollectionControl UcRemoteComputer
        {
            get
            {
                return ucRemoteComputer;
            }

            set
            {
                ucRemoteComputer = value;
            }
        }

        /// <summary>
        /// Gets or sets the LabelPortLicenseRemaining.
        /// </summary>
        /// <value>A <see cref="Label"/> instance.</value>
        public Label LabelPortLicenseRemaining
        {
            get
            {
                return mPortLicensesRemainingLabel;
            }

            set
            {
                mPortLicensesRemainingLabel = value;
            }
        }

        /// <summary>
        /// Gets or sets the LabelPrimaryPortsLicensed.
        /// </summary>
        /// <value>A <see cref="Label"/> instance.</value>
        public Label LabelPrimaryPortsLicensed
        {
            get
            {
                return mPrimaryPortLicensesPurchasedLabel;
            }

            set
            {
                mPrimaryPortLicensesPurchasedLabel = value;
            }
        }

        /// <summary>
        /// Gets or sets the LabelRedundantPortsLicensed.
        /// </summary>
        /// <value>A <see cref="Label"/> instance.</value>
        public Label LabelRedundantPortsLicensed
        {
            get
            {
                return mRedundantPortLicensesPurchasedLabel;
            }

            set
            {
                mRedundantPortLicensesPurchasedLabel = value;
            }
        }

        /// <summary>
        /// Gets or sets the LabelIPAddress.
        /// </summary>
        /// <value>A <see cref="Label"/> instance.</value>
        public Label LabelIPAddress
        {
            get
            {
                return lblIPAddress;
            }

            set
            {
                lblIPAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the TrustedServiceLevelCheckBox.
        /// </summary>
        /// <value>A <see cref="CheckBox"/> instance.</value>
        public CheckBox TrustedServiceLevelCheckBox
        {
            get
            {
                return mTrustedServiceLevelCheckBox1;
            }

            set
            {
                mTrustedServiceLevelCheckBox1 = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show or not to show the license information.
        /// </summary>
        public Boolean ShowLicenseInformation
        {
            get
            {
                // True only when all six labels are visible; under a standard license the
                // purchased rows are hidden, so this reads false even while the consumed count is
                // shown.
                return mPortLicensesRemainingLabel.Visible && mPortLicensesRemainingCountLabel.Visible &&
                       mPrimaryPortLicensesPurchasedLabel.Visible && mPrimaryPortLicensesPurchasesCountLabel.Visible &&
                       mRedundantPortLicensesPurchasedLabel.Visible && mRedundantPortLicensesPurchasesCountLabel.Visible;
            }

            set
            {
                // Assigns one value to all six labels, which undoes the partial layout LoadState
                // sets up for a standard license.
                mRedundantPortLicensesPurchasedLabel.Visible =
                    mRedundantPortLicensesPurchasesCountLabel.Visible =
                    mPrimaryPortLicensesPurchasedLabel.Visible =
                    mPrimaryPortLicensesPurchasesCountLabel.Visible =
                    mPortLicensesRemainingLabel.Visible =
                    mPortLicensesRemainingCountLabel.Visible =
                    value;
            }
        }

        /// <summary>
        /// Loads the state
        /// </summary>
        public void LoadState()
        {
            // Removing each handler before adding it keeps repeated LoadState calls from attaching
            // it twice, so one worker run never raises DoWork or RunWorkerCompleted more than
            // once.
            mBackgroundWorker.DoWork -= GetIpAddressWork;
            mBackgroundWorker.DoWork += GetIpAddressWork;

            mBackgroundWorker.RunWorkerCompleted -= GetIpAddressWorkCompleted;
            mBackgroundWorker.RunWorkerCompleted += GetIpAddressWorkCompleted;

            // The display functions resolve an ID to a name through the lookup lists at display
            // time, so a name shown always comes from the current lookup list rather than one
            // captured at load.
            ucCallflow.DisplayMemberFunc = id => jaltaRen.Configuration.BusinessObjects.LookupManagerExtensions.FindNameByID(LookupManagerEx.GetLookupValueList<CallflowCollection>(), id);
            ucRemoteComputer.DisplayMemberFunc = id => jaltaRen.Configuration.BusinessObjects.LookupManagerExtensions.FindNameByID(LookupManagerEx.GetLookupValueList<ComputerCollection>(), id);

            var isEnterpriseAdmin = SecurityRoleHelper.IsCurrentUserEnterpriseAdmin(jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.CurrentIdentity);

            // Standard IVR wins when both licenses are present: the first label then shows ports
            // consumed instead of ports remaining, only enterprise admins see that count, and the
            // purchased rows are hidden for everyone.
            if (App.HasStandardIvrLicense)
            {
                mPortLicensesRemainingLabel.Text = Resources.PortLicenseConsumed;
                // The same label is reused with different text per license, so FillPortLicenses
                // must write the matching count into it (used for standard, remaining for
                // premium).
                mPortLicensesRemainingLabel.Visible = mPortLicensesRemainingCountLabel.Visible = isEnterpriseAdmin;
                mPrimaryPortLicensesPurchasedLabel.Visible = mPrimaryPortLicensesPurchasesCountLabel.Visible =
                mRedundantPortLicensesPurchasedLabel.Visible = mRedundantPortLicensesPurchasesCountLabel.Visible = false;
            }
            else if (App.HasPremiumIvrLicense)
            {
                mPortLicensesRemainingLabel.Text = Resources.PortLicenseRemain;
                // Premium shows all six license labels together, but only to enterprise admins;
                // the ShowLicenseInformation setter keeps the six in step.
                ShowLicenseInformation = isEnterpriseAdmin;
            }
        }

        /// <summary>
        /// Handles the VisibleChanged event of the PortControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">An <see cref="EventArgs"/> instance that contains the event data.</param>
        private void OnVisibleChanged(Object sender, EventArgs eventArgs)
        {
            // Call flow visibility is applied again on every show, because ShowCallFlowControl may
            // have changed while the control was hidden and the child visibility would otherwise
            // be stale.
            if (Visible)
            {
                lblCallflow.Visible = ShowCallFlowControl;
                ucCallflow.Visible = ShowCallFlowControl;
            }
        }

        /// <summary>
        /// Fills the port licenses.
        /// </summary>
        public void FillPortLicenses()
        {
            var licenseInfo = App.LicenseInfo;
            var allocation = licenseInfo.GetAllocation();
            // Premium is tested before standard here but after it in LoadState, so with both
            // licenses the label text says consumed while this writes the remaining count.
            if (App.HasPremiumIvrLicense)
            {
                mPortLicensesRemainingCountLabel.Text = allocation.RemainingIVRPortLicenses.ToString();
                mPrimaryPortLicensesPurchasesCountLabel.Text = licenseInfo.TotalIVRPortsExcludingRedundant.ToString();
                mRedundantPortLicensesPurchasesCountLabel.Text = licenseInfo.TotalIVRRedundantPorts.ToString();
            }
            else if (App.HasStandardIvrLicense)
            {
                mPortLicensesRemainingCountLabel.Text = allocation.UsedIVRPortLicenses.ToString();
            }
            else
            {
                // With neither IVR license all six labels are hidden, whatever LoadState did
                // before.
                ShowLicenseInformation = false;
            }
        }

        /// <summary>
        /// Sets the visibility for the prot user control.
        /// </summary>
        /// <param name="isRealTime">Indicates whether the extension is a real-time or non real-time extension.</param>
        /// <param name="failOverMediaServer"></param>
        /// <param name="failOverlabel"></param>
        /// <param name="extType"></param>
        public void TogglePortUI(Boolean isRealTime, EntityCollectionControl failOverMediaServer, Label failOverlabel, ExtensionType extType)
        {
            // The port group shows only for VWM extension types, and then only with an IVR
            // license, or a contact-center license that is not limited to business reporting or
            // call accounting.
            grpBoxPort.Visible = Extension.IsVWMExtensionType(extType) && (App.LicenseInfo.IsLicensedForIVR || (App.LicenseInfo.IsLicensedForElderixCC && !App.LicenseInfo.IsBusinessReporterAndOrCallAccountingOnly));
            UpdateCallflowControl(extType);
        }

        /// <summary>
        /// Handles extension type change event for the port user control.
        /// </summary>
        /// <param name="sender">Control invoked the function</param>
        /// <param name="cmbExtensionTypes">Extension Type Combo box control</param>
        internal void ControlChange(Object sender, ComboBox cmbExtensionTypes)
        {
            // License tracker events are held off while the call flow value is reset, so the
            // intermediate Guid.Empty writes raise no license tracker events; they are resumed at
            // the end of the method.
            LicenseTracker.Get().SuspendEvents = true;

            if (cmbExtensionTypes.SelectedValue != null)
            {
                var extensionType = (ExtensionType)cmbExtensionTypes.SelectedValue;

                // Adapter types never carry a call flow: the value is cleared and the clear and
                // launch buttons are hidden.
                if (extensionType == ExtensionType.MultiAdapter || extensionType == ExtensionType.SingleLineAdapter)
                {
                    ShowCallFlowControl = false;
                    ucCallflow.Value = Guid.Empty;
                    ucCallflow.ShowClearButton = false;
                    ucCallflow.ShowLaunchButton = false;
                }
                else
                {
                    if (!(Extension.IsVWMExtensionType(extensionType)))
                    {
                        ShowCallFlowControl = true;
                        ucCallflow.Value = Guid.Empty;
                    }
                    else if ((Extension.IsVWMFixedCallflowExtensionType(extensionType)) || (!Extension.IsVWMFixedCallflowExtensionType(extensionType) && ((Control)sender).Name == cmbExtensionTypes.Name))
                    {
                        // The value is wiped only when a ComboBox raised the change, so a call
                        // from some other control keeps the current call flow.
                        if (sender is ComboBox)
                        {
                            ucCallflow.Value = Guid.Empty;
                        }

                        ShowCallFlowControl = true;
                        ucCallflow.ShowClearButton = true;
                        ucCallflow.ShowLaunchButton = true;
                    }
                    else
                    {
                        // Reached only for a VWM type without a fixed call flow when another
                        // control raised the change; just Queuing and IVR show the call flow then,
                        // and every other type keeps the previous ShowCallFlowControl value.
                        switch (extensionType)
                        {
                            case ExtensionType.Queuing:
                            case ExtensionType.ivr:
                                ShowCallFlowControl = true;
                                ucCallflow.ShowClearButton = true;
                                ucCallflow.ShowLaunchButton = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            else
            {
                // With no extension type selected there is nothing to pick a call flow for, so the
                // row is hidden.
                ShowCallFlowControl = false;
            }

            lblCallflow.Visible = ShowCallFlowControl;
            ucCallflow.Visible = ShowCallFlowControl;

            // If anything above throws, events stay suspended, because this reset runs only on
            // normal completion.
            LicenseTracker.Get().SuspendEvents = false;
        }

        private void UpdateCallflowControl(ExtensionType type)
        {
            // Fixed call flow types keep their assigned flow, so they get neither a clear button
            // nor a picker launch button.
            ucCallflow.ShowClearButton = !Extension.IsVWMFixedCallflowExtensionType(type);
            ucCallflow.ShowLaunchButton = !Extension.IsVWMFixedCallflowExtensionType(type);
        }

        /// <summary>
        /// Handles the LaunchSelectionDialog event for the Computer.
        /// </summary>
        /// <param name="sender">Control invoked the function</param>
        /// <param name="e">An instance of <see cref="EventArgs"/></param>
        private void ucRemoteComputer_LaunchSelectionDialog(Object sender, EventArgs e)
        {
            using (var dialog = new BrowseEntityCollectionDialog(Resources.SelectComputer, new[] { Computer.Properties.Name.Name }))
            {
                dialog.GroupingFilteredpagedList.CheckEntity(DataSource.ComputerRefID);
                dialog.GroupingFilteredpagedList.SortByChecked = true;
                dialog.SetDataSource<ComputerCollection, Computer>(Computer.New());
                dialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dialog.GroupingFilteredpagedList.AllowMultiSelect = false;
                // The previous computer ID is saved before the dialog opens, so it stays available
                // even if the user cancels.
                OldComputerRefID = DataSource.ComputerRefID;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var computer = (Computer)dialog.GetSelectedRecord();
                    ucRemoteComputer.Value = computer == null ? Guid.Empty : computer.ID;
                    // A worker still busy from an earlier pick gets this computer queued and
                    // looked up once it completes. A null computer is still passed on, and the
                    // worker then leaves Result null, which empties the combo.
                    if (mBackgroundWorker.IsBusy)
                    {
                        mPendingComputer = computer;
                        mLookupPending = true;
                    }
                    else
                    {
                        mBackgroundWorker.RunWorkerAsync(computer);
                    }
                    // A one-item Loading list holds the combo, disabled, until the background
                    // lookup finishes; GetIpAddressWorkCompleted re-enables it.
                    cmbMiTAIBindings.DataSource = new List<String> { Resources.Loading };
                    cmbMiTAIBindings.Enabled = false;
                    cmbMiTAIBindings.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Handles the ClearButtonClicked event for the UcRemoteComputer.
        /// </summary>
        /// <param name="sender">Control invoked the function</param>
        /// <param name="e">An instance of <see cref="EventArgs"/></param>
        private void ucRemoteComputer_ClearButtonClicked(Object sender, EventArgs e)
        {
            // Only a list of strings, whether the Loading placeholder or loaded bindings, is
            // dropped; any other data source is left as it is.
            if (cmbMiTAIBindings.DataSource is List<String>)
            {
                cmbMiTAIBindings.DataSource = null;
            }
        }

        /// <summary>
        /// Gets the IP addresses.
        /// </summary>
        /// <param name="sender">Control invokes the event</param>
        /// <param name="e">An instance of <see cref="RunWorkerCompletedEventArgs"/></param>
        private void GetIpAddressWorkCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            if (mLookupPending)
            {
                mLookupPending = false;
                mBackgroundWorker.RunWorkerAsync(mPendingComputer);
                return;
            }

            // If the worker threw or produced no list, the data source is null and the combo is
            // cleared, yet it is still re-enabled.
            cmbMiTAIBindings.DataSource = e.Error == null ? e.Result as List<String> : null;
            cmbMiTAIBindings.Enabled = true;
        }

        /// <summary>
        /// Gets the ip addresses in backgound work.
        /// </summary>
        /// <param name="sender">Control invokes the Event.</param>
        /// <param name="e">An instance of <see cref="DoWorkEventArgs"/> class.</param>
        private static void GetIpAddressWork(Object sender, DoWorkEventArgs e)
        {
            var entity = e.Argument;
            var extension = entity as Extension;
            if (extension != null)
            {
                e.Result = extension.GetIPAddreses();
                return;
            }

            var computer = entity as Computer;
            if (computer != null)
            {
                e.Result = computer.GetIPAddreses();
            }
        }

        /// <summary>
        /// Handles the LaunchSelectionDialog event for the callflowUserControl
        /// </summary>
        /// <param name="sender">Control invoked the function</param>
        /// <param name="e">An instance of <see cref="EventArgs"/></param>
        private void ucCallflow_LaunchSelectionDialog(Object sender, EventArgs e)
        {
            using (var dialog = new BrowseEntityCollectionDialog(Resources.SelectCallflowTitle, new[] { Callflow.Properties.Name.FieldName }, false, false, new CallflowPage()))
            {
                // Every extension type is offered its own workflow type of call flow, plus
                // Attendant flows, except Datami, which gets CallTask flows in their place. The Or
                // clauses sit inside a group so they stay joined to the Visible and
                // EnableValidationRule conditions.
                if (DataSource.ExtType != ExtensionType.Datami)
                {
                    dialog.SetDataSource<CallflowCollection, Callflow>(Callflow.New(),
                    new List<WhereInfo>
                        {
                            new WhereInfo(Callflow.Properties.Visible, true),
                            new WhereInfo(Callflow.Properties.EnableValidationRule, true),
                            WhereInfo.BeginGroup(),
                            CallflowCollection.WhereClauseByWorkflowType(DataSource.ExtType, CombinationOperator.Or),
                            CallflowCollection.WhereClauseByWorkflowType( WorkflowType.Attendant, CombinationOperator.Or),
                            WhereInfo.EndGroup()
                        });
                }
                else
                {
                    dialog.SetDataSource<CallflowCollection, Callflow>(Callflow.New(),
                    new List<WhereInfo>
                        {
                            new WhereInfo(Callflow.Properties.Visible, true),
                            new WhereInfo(Callflow.Properties.EnableValidationRule, true),
                            WhereInfo.BeginGroup(),
                            CallflowCollection.WhereClauseByWorkflowType(DataSource.ExtType, CombinationOperator.Or),
                             CallflowCollection.WhereClauseByWorkflowType( WorkflowType.CallTask, CombinationOperator.Or),
                             WhereInfo.EndGroup()
                        });
                }
                
                dialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                dialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    var callflow = dialog.GetSelectedRecord() as Callflow;
                    // A cancelled dialog leaves the value unchanged, while OK with nothing
                    // selected clears it to Guid.Empty.
                    ucCallflow.Value = callflow == null ? Guid.Empty : callflow.ID;
                }
            }
        }
    }
}
