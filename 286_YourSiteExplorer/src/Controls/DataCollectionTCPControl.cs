/*
 * A settings page that edits the SMDR, ACD and traffic-analysis TCP ports of a voice media server.
 * For two server types it also edits a data alarm timeout and a business-hours schedule. LoadState
 * copies entity values into the controls while BindingSuspended is set and the connections'
 * property-change events are off. hookEvents then wires the change handlers. Each handler first
 * raises DataChangeCollection so a listener can veto the edit through ChangeValue, then either
 * writes the entity or puts the control back with its own handler detached. Activate validates all
 * three connections so the ValidationError handlers can feed the information bar.
 */
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Lookup;
using System;
using System.Linq;
using System.Collections.Generic;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Utils;

namespace YourSiteExplorer.Controls
{
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>
    /// Data collection page holding the TCP port settings of a voice media server.
    /// </summary>
    public class DataCollectionTCPControl : YourSiteExplorer.Pages.DataPageBase
    {
        /// <summary>
        /// Designer component container; Dispose releases it only when it was created.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelSMDR;
        private System.Windows.Forms.CheckBox checkBoxEnableTrafficAnalysis;
        private System.Windows.Forms.CheckBox checkBoxEnableAcd;
        private System.Windows.Forms.GroupBox groupBoxSpecifyPorts;
        /// <summary>
        /// Nullable integer box; an emptied box yields empty Text, which the handlers store as port
        /// -1.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox textBoxSMDRPort;
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox textBoxACDPort;
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox textBoxTrafficAnalysisPort;
        private System.Windows.Forms.GroupBox groupBoxDataAlarmTimeoutSettings;
        /// <summary>
        /// Shows the server's FKSchedule by name. It is configured and wired only when
        /// SupportsDataAlarmTimeOutMinutes is true.
        /// </summary>
        private EntityCollectionControl ucBusinessHoursSchedule;
        private System.Windows.Forms.Label lblNotifyMeDuringTheseBusinessHours;
        private System.Windows.Forms.Label lblDataAlarmTimeoutMinutes;
        /// <summary>
        /// Bound to key/value pairs of minutes, so SelectedValue is the int key and the display is
        /// the text value.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxDataAlarmTimeoutMinutes;
        private System.Windows.Forms.TableLayoutPanel alarmConfigLayout;

        #region Public Constructors

        /// <summary>
        /// Builds the designer layout only. DataSource must still be assigned before LoadState,
        /// Activate or SupportsDataAlarmTimeOutMinutes, since those dereference
        /// VoiceMediaServerDataSource without a null check.
        /// </summary>
        public DataCollectionTCPControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so every control exists before the container is
        /// assigned.
        /// </summary>
        public DataCollectionTCPControl(BusinessObjectContainer entityContainer) : this()
        {
            DataSourceContainer = entityContainer;
        }

        #endregion Public Constructors

        #region Public Events

        /// <summary>
        /// Raised before each user edit is applied. The handler that raised it reads
        /// args.ChangeValue afterwards: true commits the edit to the entity, false reverts the
        /// control.
        /// </summary>
        public event EventHandler<DataCollectionChangeEventArgs> DataChangeCollection;

        #endregion Public Events

        /// <summary>
        /// Event raised to notify listeners that ACD was enabled/disabled
        /// </summary>
        public event EventHandler<ACDEnabledChangedEventArgs> ACDEnabledChanged;

        #region Public Properties

        /// <summary>
        /// Gets the voice media server data source by casting the base DataSource property in <see cref="DataPageBase"/>.
        /// </summary>
        /// <remarks>
        ///	Use this generic getter so that each class no longer has to declare its own data source property hiding the base DataSource property and requires a typecast
        ///	when accessing specialized properties of VoiceMediaServerBase.
        ///	Note that the result is null unless DataSource actually refers to a VoiceMediaServerBase-derived object instance.
        /// </remarks>
        public VoiceMediaServerBase VoiceMediaServerDataSource
        {
            get
            {
                // The as-cast gives null for any data source not derived from
                // VoiceMediaServerBase. Only hookEvents and unhookEvents test for that.
                return DataSource as VoiceMediaServerBase;
            }
        }

        /// <summary>
        /// Gets whether the ACD connection is enabled on the page.
        /// </summary>
        public bool IsACDEnabled
        {
            get
            {
                // Reads the checkbox, not the entity. After a vetoed toggle the checkbox is reset
                // from ACDConnection.ConnectionDisabled, so the two agree again.
                return checkBoxEnableAcd.Checked;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Copies entity state into the controls. Called with events possibly hooked, so it relies
        /// on BindingSuspended, which the text-box and combo handlers test, to avoid writing values
        /// back while filling.
        /// </summary>
        public override void LoadState()
        {
            // Stays set through the fill below; this method never clears it itself.
            this.BindingSuspended = true;

            // Silences property-change notifications from all three connections while the page
            // reads them; the finally block restores them even if filling throws.
            VoiceMediaServerDataSource.SMDRConnection.RaisePropertyChangedEvents = false;
            VoiceMediaServerDataSource.ACDConnection.RaisePropertyChangedEvents = false;
            VoiceMediaServerDataSource.TrafficConnection.RaisePropertyChangedEvents = false;

            try
            {
                // The SMDR port is always shown, even when its value is -1.
                textBoxSMDRPort.Text = VoiceMediaServerDataSource.SMDRConnection.PortNumber.ToString();

                // Resets traffic controls to hidden and unchecked before the license check decides
                // their real state.
                textBoxTrafficAnalysisPort.Visible = checkBoxEnableTrafficAnalysis.Visible = false;
                textBoxTrafficAnalysisPort.Enabled = checkBoxEnableTrafficAnalysis.Checked = false;
                // A disabled connection leaves the box with whatever text it already holds (the
                // designer default on first load) rather than showing the stored port.
                textBoxTrafficAnalysisPort.Text = VoiceMediaServerDataSource.TrafficConnection.ConnectionDisabled ? textBoxTrafficAnalysisPort.Text : VoiceMediaServerDataSource.TrafficConnection.PortNumber.ToString();

                textBoxACDPort.Visible = checkBoxEnableAcd.Visible = false;
                textBoxACDPort.Enabled = checkBoxEnableAcd.Checked = false;
                textBoxACDPort.Text = VoiceMediaServerDataSource.ACDConnection.ConnectionDisabled ? textBoxACDPort.Text : VoiceMediaServerDataSource.ACDConnection.PortNumber.ToString();

                // Traffic controls appear only when the license allows traffic reporting;
                // otherwise they stay hidden, unchecked and disabled.
                textBoxTrafficAnalysisPort.Visible = checkBoxEnableTrafficAnalysis.Visible = App.LicenseInfo.IsLicensedForTrafficReporting;

                if (App.LicenseInfo.IsLicensedForTrafficReporting)
                {
                    // Checked and box-enabled both follow the entity. Example: ConnectionDisabled
                    // false gives a checked box, an editable port box, and the stored port in it.
                    textBoxTrafficAnalysisPort.Enabled = checkBoxEnableTrafficAnalysis.Checked = !VoiceMediaServerDataSource.TrafficConnection.ConnectionDisabled;
                    textBoxTrafficAnalysisPort.Text = VoiceMediaServerDataSource.TrafficConnection.ConnectionDisabled ? textBoxTrafficAnalysisPort.Text : VoiceMediaServerDataSource.TrafficConnection.PortNumber.ToString();
                }

                // ACD controls end up visible for every server type, including those whose ACD
                // validation errors are not hooked.
                textBoxACDPort.Visible = checkBoxEnableAcd.Visible = true;
                textBoxACDPort.Enabled = checkBoxEnableAcd.Checked = !VoiceMediaServerDataSource.ACDConnection.ConnectionDisabled;

                textBoxACDPort.Text = VoiceMediaServerDataSource.ACDConnection.ConnectionDisabled ? textBoxACDPort.Text : VoiceMediaServerDataSource.ACDConnection.PortNumber.ToString();

                //  Load Data Alarm Timeout Minutes Lookup list
                if (SupportsDataAlarmTimeOutMinutes() == true)
                {
                    // Set before DataSource so SelectedValue resolves to the int key as soon as
                    // the list is bound.
                    comboBoxDataAlarmTimeoutMinutes.ValueMember = @"Key";

                    // Copied into a new list so the extra entry added below does not touch the
                    // shared lookup.
                    var dataAlarmMinutes = LookUpManager.DataAlarmTimeoutMinutes.ToList();

                    int selectedValue = VoiceMediaServerDataSource.DataAlarmTimeOutMinutes;
                    var taskKeyList = dataAlarmMinutes.Select(kvp => kvp.Key).ToList();

                    // Keeps a stored value that is not in the lookup selectable. Example: keys {5,
                    // 10} and stored 7 append (7, "7"); a stored -1 means no value and is not
                    // added.
                    if (selectedValue != -1 && taskKeyList.Contains(selectedValue) == false)
                    {
                        dataAlarmMinutes.Add(new KeyValuePair<int, string>(selectedValue, selectedValue.ToString()));
                    }

                    comboBoxDataAlarmTimeoutMinutes.DataSource = dataAlarmMinutes;
                    comboBoxDataAlarmTimeoutMinutes.DisplayMember = @"Value";
                    // Suspends binding on the currency manager for the lookup collection itself.
                    comboBoxDataAlarmTimeoutMinutes.BindingContext[LookUpManager.DataAlarmTimeoutMinutes].SuspendBinding();
                    // Selects the stored minutes. A -1 matches no key, so no item is selected.
                    comboBoxDataAlarmTimeoutMinutes.SelectedValue = VoiceMediaServerDataSource.DataAlarmTimeOutMinutes;
                    comboBoxDataAlarmTimeoutMinutes.Enabled = true;

                    // Resolves a schedule ID to its name from the BusinessScheduleCollection
                    // lookup, fetched again on each call.
                    ucBusinessHoursSchedule.DisplayMemberFunc = (id) =>
                    {
                        var bussinessSchedules = LookupManagerEx.GetLookupValueList<BusinessScheduleCollection>();
                        return bussinessSchedules.FindNameByID(id);
                    };

                    // Shows the current schedule. The launch button opens the selection dialog;
                    // the clear button is hidden, so the schedule can be replaced but not removed
                    // from this page.
                    ucBusinessHoursSchedule.Value = VoiceMediaServerDataSource.FKSchedule;
                    ucBusinessHoursSchedule.ShowLaunchButton = true;
                    ucBusinessHoursSchedule.ShowClearButton = false;
                }
               
            }
            finally
            {
                // Always runs, so a failure while filling cannot leave the connections with
                // notifications off.
                VoiceMediaServerDataSource.SMDRConnection.RaisePropertyChangedEvents = true;
                VoiceMediaServerDataSource.ACDConnection.RaisePropertyChangedEvents = true;
                VoiceMediaServerDataSource.TrafficConnection.RaisePropertyChangedEvents = true;
            }

            // Runs only after every control holds its entity value.
            base.LoadState();

            // Read-only mode. It is applied after base.LoadState, so within this method these
            // disables are final whatever the fill above set.
            if (!App.SaveButtonEnabled)
            {
                textBoxSMDRPort.Enabled = false;
                textBoxACDPort.Enabled = false;
                checkBoxEnableTrafficAnalysis.Enabled = false;
                textBoxTrafficAnalysisPort.Enabled = false;
                checkBoxEnableTrafficAnalysis.Enabled = false;
                checkBoxEnableAcd.Enabled = false;
                comboBoxDataAlarmTimeoutMinutes.Enabled = false;
                ucBusinessHoursSchedule.Enabled = false;
            }
        }

        /// <summary>
        /// Validates all three connections and then lets the base activate the page. Errors are
        /// reported through the ValidationError subscriptions made in hookEvents.
        /// </summary>
        public override void Activate()
        {
            //  Do a complete validate when activating the page. This is to make sure that all error conditions that are 
            //  applicable but may not be validated within the entity can hook up with the UI and
            //  show errors to the user.

            VoiceMediaServerDataSource.ACDConnection.Validate();
            // SMDR and traffic are validated for every server type, even when the traffic controls
            // are hidden by licensing.
            VoiceMediaServerDataSource.SMDRConnection.Validate();
            VoiceMediaServerDataSource.TrafficConnection.Validate();

            base.Activate();
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Clears the container's IsChildContainer flag before base cleanup. This assumes
        /// DataSourceContainer was assigned, as the container-taking constructor does.
        /// </summary>
        protected override void cleanupBeforeDispose()
        {
            DataSourceContainer.IsChildContainer = false;

            base.cleanupBeforeDispose();
        }

        /// <summary>
        /// Subscribes entity validation and control change events. ACD validation is skipped for
        /// MEDIA_SERVER_MON, and the alarm and schedule events are wired only for types that
        /// support them. unhookEvents mirrors each condition.
        /// </summary>
        protected override void hookEvents()
        {
            if (VoiceMediaServerDataSource != null)
            {
                VoiceMediaServerDataSource.SMDRConnection.ValidationError += this.SMDRConnection_ValidationError;

                 if (VoiceMediaServerDataSource.MediaServerType != NodeTypes.MEDIA_SERVER_MON)
                 {
                     VoiceMediaServerDataSource.ACDConnection.ValidationError += this.ACDConnection_ValidationError;
                 }

                VoiceMediaServerDataSource.TrafficConnection.ValidationError += this.TrafficConnection_ValidationError;
            }

            // The text-box handlers check BindingSuspended; the checkbox handlers below do not, so
            // they react to any Checked change while hooked.
            this.textBoxSMDRPort.TextChanged += new System.EventHandler(this.textBoxSMDRPort_TextChanged);
            this.textBoxACDPort.TextChanged += new System.EventHandler(this.textBoxACDPort_TextChanged);
            this.textBoxTrafficAnalysisPort.TextChanged += new System.EventHandler(this.textBoxTrafficAnalysisPort_TextChanged);
            this.checkBoxEnableAcd.CheckedChanged += new System.EventHandler(this.checkBoxEnableAcd_CheckedChanged);
            this.checkBoxEnableTrafficAnalysis.CheckedChanged += new System.EventHandler(this.checkBoxEnableTrafficAnalysis_CheckedChanged);

            if ( SupportsDataAlarmTimeOutMinutes() == true )
            {
                this.comboBoxDataAlarmTimeoutMinutes.SelectedIndexChanged += new System.EventHandler(this.comboBoxDataAlarmTimeoutMinutes_SelectedIndexChanged);
                this.comboBoxDataAlarmTimeoutMinutes.TextChanged += new System.EventHandler(this.comboBoxDataAlarmTimeoutMinutes_TextChanged);
                this.comboBoxDataAlarmTimeoutMinutes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxDataAlarmTimeoutMinutes_KeyPress);

                this.ucBusinessHoursSchedule.LaunchSelectionDialog += ucBusinessHoursSchedule_LaunchSelectionDialog;
            }

            base.hookEvents();
        }

        /// <summary>
        /// Removes exactly what hookEvents added. A freshly created delegate removes the earlier
        /// one because delegates compare equal by target and method.
        /// </summary>
        protected override void unhookEvents()
        {
            if (VoiceMediaServerDataSource != null)
            {
                // Only the SMDR connection is null-checked before unsubscribing.
                if (VoiceMediaServerDataSource.SMDRConnection != null)
                {
                    VoiceMediaServerDataSource.SMDRConnection.ValidationError -= this.SMDRConnection_ValidationError;
                }

                if (VoiceMediaServerDataSource.MediaServerType != NodeTypes.MEDIA_SERVER_MON)
                {
                    VoiceMediaServerDataSource.ACDConnection.ValidationError -= this.ACDConnection_ValidationError;
                }

                VoiceMediaServerDataSource.TrafficConnection.ValidationError -= this.TrafficConnection_ValidationError;
            }

            // Control subscriptions are removed unconditionally, whether or not the data source
            // exists.
            this.textBoxSMDRPort.TextChanged -= new System.EventHandler(this.textBoxSMDRPort_TextChanged);
            this.textBoxACDPort.TextChanged -= new System.EventHandler(this.textBoxACDPort_TextChanged);
            this.textBoxTrafficAnalysisPort.TextChanged -= new System.EventHandler(this.textBoxTrafficAnalysisPort_TextChanged);
            this.checkBoxEnableAcd.CheckedChanged -= new System.EventHandler(this.checkBoxEnableAcd_CheckedChanged);
            this.checkBoxEnableTrafficAnalysis.CheckedChanged -= new System.EventHandler(this.checkBoxEnableTrafficAnalysis_CheckedChanged);
            if (SupportsDataAlarmTimeOutMinutes() == true)
            {
                this.comboBoxDataAlarmTimeoutMinutes.SelectedIndexChanged -= new System.EventHandler(this.comboBoxDataAlarmTimeoutMinutes_SelectedIndexChanged);
                this.comboBoxDataAlarmTimeoutMinutes.TextChanged -= new System.EventHandler(this.comboBoxDataAlarmTimeoutMinutes_TextChanged);
                this.comboBoxDataAlarmTimeoutMinutes.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.comboBoxDataAlarmTimeoutMinutes_KeyPress);
                this.ucBusinessHoursSchedule.LaunchSelectionDialog -= ucBusinessHoursSchedule_LaunchSelectionDialog;
            }

            base.unhookEvents();
        }

        /// <summary>
        /// Replaces the designer's resource heading with the page heading resource.
        /// </summary>
        protected override void updateHeader()
        {
            kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.DataCollectionTCPHeading;
        }

        /// <summary>
        /// Left empty and without calling base, so validation errors of the active entity are not
        /// handled here. This page reports only the per-connection errors.
        /// </summary>
        protected override void ActiveEntity_ValidationErrorNotify(object sender, jaltaRen.Configuration.BusinessObjects.ValidationErrorEventArgs e)
        {
        }

        /// <summary>
        /// Releases designer components, then lets the base dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Protected Methods

        /// <summary>
        /// Raised only after a committed ACD toggle has been written and validated.
        /// </summary>
        protected virtual void OnACDEnabledChanged(object sender, ACDEnabledChangedEventArgs e)
        {
            EventsHelper.Fire<ACDEnabledChangedEventArgs>(ACDEnabledChanged, sender, e);
        }

        #region Private Methods

        /// <summary>
        /// Each connection's failed rule is passed to the shared information bar.
        /// </summary>
        private void SMDRConnection_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            UpdateInformationBar(e.Rule);
        }

        private void ACDConnection_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            UpdateInformationBar(e.Rule);
        }

        private void TrafficConnection_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            UpdateInformationBar(e.Rule);
        }

        /// <summary>
        /// Traffic port edit. An empty box stores -1 and any other text stores IntegerValue; the
        /// connection is then validated and the server marked dirty. On a veto the handler is
        /// detached while the text is restored from the entity, so the restore does not trigger
        /// another veto round.
        /// </summary>
        private void textBoxTrafficAnalysisPort_TextChanged(object sender, EventArgs e)
        {
            if (!this.BindingSuspended)
            {
                DataCollectionChangeEventArgs args = new DataCollectionChangeEventArgs(YourSiteExplorer.Properties.Resources.ChangeDataCollection_Text, YourSiteExplorer.Properties.Resources.ChangeDataCollection_Caption);
                this.OnDataCollectionChangeProperty(this, args);
                if (args.ChangeValue)
                {
                    if (String.IsNullOrEmpty(textBoxTrafficAnalysisPort.Text))
                    {
                        VoiceMediaServerDataSource.TrafficConnection.PortNumber = -1;
                    }
                    else
                    {
                        // IntegerValue is a long; Convert.ToInt32 throws OverflowException for
                        // values outside the int range.
                        VoiceMediaServerDataSource.TrafficConnection.PortNumber = Convert.ToInt32(textBoxTrafficAnalysisPort.IntegerValue);
                    }

                    VoiceMediaServerDataSource.TrafficConnection.Validate();
                    VoiceMediaServerDataSource.MarkDirty();
                }
                else
                {
                    textBoxTrafficAnalysisPort.TextChanged -= new EventHandler(textBoxTrafficAnalysisPort_TextChanged);
                    textBoxTrafficAnalysisPort.Text = VoiceMediaServerDataSource.TrafficConnection.PortNumber.ToString();
                    textBoxTrafficAnalysisPort.TextChanged += new EventHandler(textBoxTrafficAnalysisPort_TextChanged);
                }
            }
        }

        /// <summary>
        /// Same commit-or-revert flow as the traffic port, for the ACD connection.
        /// </summary>
        private void textBoxACDPort_TextChanged(object sender, EventArgs e)
        {
            if (!this.BindingSuspended)
            {
                DataCollectionChangeEventArgs args = new DataCollectionChangeEventArgs(YourSiteExplorer.Properties.Resources.ChangeDataCollection_Text, YourSiteExplorer.Properties.Resources.ChangeDataCollection_Caption);
                this.OnDataCollectionChangeProperty(this, args);
                if (args.ChangeValue)
                {
                    if (String.IsNullOrEmpty(textBoxACDPort.Text))
                    {
                        VoiceMediaServerDataSource.ACDConnection.PortNumber = -1;
                    }
                    else
                    {
                        // Plain cast from long. In the default unchecked context, a value outside
                        // int range wraps instead of throwing.
                        VoiceMediaServerDataSource.ACDConnection.PortNumber = (int)textBoxACDPort.IntegerValue;
                    }

                    VoiceMediaServerDataSource.ACDConnection.Validate();
                    VoiceMediaServerDataSource.MarkDirty();
                }
                else
                {
                    textBoxACDPort.TextChanged -= new EventHandler(textBoxACDPort_TextChanged);
                    textBoxACDPort.Text = VoiceMediaServerDataSource.ACDConnection.PortNumber.ToString();
                    textBoxACDPort.TextChanged += new EventHandler(textBoxACDPort_TextChanged);
                }
            }
        }

        /// <summary>
        /// Same flow for SMDR. Example: the user clears the box, a listener accepts, PortNumber
        /// becomes -1 and validation then reports its rule.
        /// </summary>
        private void textBoxSMDRPort_TextChanged(object sender, EventArgs e)
        {
            if (!this.BindingSuspended)
            {
                DataCollectionChangeEventArgs args = new DataCollectionChangeEventArgs(YourSiteExplorer.Properties.Resources.ChangeDataCollection_Text, YourSiteExplorer.Properties.Resources.ChangeDataCollection_Caption);
                this.OnDataCollectionChangeProperty(this, args);
                if (args.ChangeValue)
                {
                    if (String.IsNullOrEmpty(textBoxSMDRPort.Text))
                    {
                        VoiceMediaServerDataSource.SMDRConnection.PortNumber = -1;
                    }
                    else
                    {
                        // Throws OverflowException for values beyond int range, like the traffic
                        // handler.
                        VoiceMediaServerDataSource.SMDRConnection.PortNumber = Convert.ToInt32(textBoxSMDRPort.IntegerValue);
                    }

                    VoiceMediaServerDataSource.SMDRConnection.Validate();
                    VoiceMediaServerDataSource.MarkDirty();
                }
                else
                {
                    textBoxSMDRPort.TextChanged -= new EventHandler(textBoxSMDRPort_TextChanged);
                    textBoxSMDRPort.Text = VoiceMediaServerDataSource.SMDRConnection.PortNumber.ToString();
                    textBoxSMDRPort.TextChanged += new EventHandler(textBoxSMDRPort_TextChanged);
                }
            }
        }

        /// <summary>
        /// Traffic toggle; not gated by BindingSuspended. On commit it enables the port box to
        /// match and flips ConnectionDisabled. When enabling, it also copies the server IP and the
        /// box's port (-1 if empty) into the connection before validating.
        /// </summary>
        private void checkBoxEnableTrafficAnalysis_CheckedChanged(object sender, EventArgs e)
        {
            DataCollectionChangeEventArgs args = new DataCollectionChangeEventArgs(YourSiteExplorer.Properties.Resources.ChangeDataCollection_Text, YourSiteExplorer.Properties.Resources.ChangeDataCollection_Caption);
            this.OnDataCollectionChangeProperty(this, args);
            if (args.ChangeValue)
            {
                textBoxTrafficAnalysisPort.Enabled = checkBoxEnableTrafficAnalysis.Checked;
                VoiceMediaServerDataSource.TrafficConnection.ConnectionDisabled = !checkBoxEnableTrafficAnalysis.Checked;
                // Connection type is forced to native on every committed toggle, on or off.
                VoiceMediaServerDataSource.TrafficConnection.ConnectionType = ConnectionTypes.ConnectionNative;

                if (checkBoxEnableTrafficAnalysis.Checked)
                {
                    VoiceMediaServerDataSource.TrafficConnection.IPAddress = VoiceMediaServerDataSource.IPAddress;

                    if (String.IsNullOrEmpty(textBoxTrafficAnalysisPort.Text))
                    {
                        VoiceMediaServerDataSource.TrafficConnection.PortNumber = -1;
                    }
                    else
                    {
                        VoiceMediaServerDataSource.TrafficConnection.PortNumber = Convert.ToInt32(textBoxTrafficAnalysisPort.IntegerValue);
                    }
                }

                VoiceMediaServerDataSource.TrafficConnection.Validate();
            }
            else
            {
                checkBoxEnableTrafficAnalysis.CheckedChanged -= new EventHandler(checkBoxEnableTrafficAnalysis_CheckedChanged);
                // Reverting re-checks from the entity with the handler detached, so the reset
                // raises no second prompt.
                checkBoxEnableTrafficAnalysis.Checked = !VoiceMediaServerDataSource.TrafficConnection.ConnectionDisabled;
                checkBoxEnableTrafficAnalysis.CheckedChanged += new EventHandler(checkBoxEnableTrafficAnalysis_CheckedChanged);
            }
        }

        /// <summary>
        /// ACD toggle with the same flow as traffic. It additionally notifies ACDEnabledChanged
        /// listeners with the new checked state after validation, and only when the change is
        /// committed.
        /// </summary>
        private void checkBoxEnableAcd_CheckedChanged(object sender, EventArgs e)
        {
            DataCollectionChangeEventArgs args = new DataCollectionChangeEventArgs(YourSiteExplorer.Properties.Resources.ChangeDataCollection_Text, YourSiteExplorer.Properties.Resources.ChangeDataCollection_Caption);
            this.OnDataCollectionChangeProperty(this, args);
            if (args.ChangeValue)
            {
                textBoxACDPort.Enabled = checkBoxEnableAcd.Checked;
                VoiceMediaServerDataSource.ACDConnection.ConnectionDisabled = !checkBoxEnableAcd.Checked;
                VoiceMediaServerDataSource.ACDConnection.ConnectionType = ConnectionTypes.ConnectionNative;

                if (checkBoxEnableAcd.Checked)
                {
                    VoiceMediaServerDataSource.ACDConnection.IPAddress = VoiceMediaServerDataSource.IPAddress;

                    if (String.IsNullOrEmpty(textBoxACDPort.Text))
                    {
                        VoiceMediaServerDataSource.ACDConnection.PortNumber = -1;
                    }
                    else
                    {
                        VoiceMediaServerDataSource.ACDConnection.PortNumber = (int)textBoxACDPort.IntegerValue;
                    }
                }

                VoiceMediaServerDataSource.ACDConnection.Validate();

                // Event raised to notify listeners that ACD was enabled/disabled
                OnACDEnabledChanged(this, new ACDEnabledChangedEventArgs(checkBoxEnableAcd.Checked));
            }
            else
            {
                checkBoxEnableAcd.CheckedChanged -= new EventHandler(checkBoxEnableAcd_CheckedChanged);
                // With the handler detached, restores the box to the entity's enabled state.
                checkBoxEnableAcd.Checked = !VoiceMediaServerDataSource.ACDConnection.ConnectionDisabled;
                checkBoxEnableAcd.CheckedChanged += new EventHandler(checkBoxEnableAcd_CheckedChanged);
            }
        }

        /// <summary>
        /// Commits the selected key as minutes. No selection gives null, which becomes -1, and any
        /// negative key is also stored as -1.
        /// </summary>
        private void comboBoxDataAlarmTimeoutMinutes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.BindingSuspended)
            {
                DataCollectionChangeEventArgs args = new DataCollectionChangeEventArgs(YourSiteExplorer.Properties.Resources.ChangeDataCollection_Text, YourSiteExplorer.Properties.Resources.ChangeDataCollection_Caption);
                this.OnDataCollectionChangeProperty(this, args);
                if (args.ChangeValue)
                {
                    // The null-coalesce yields a boxed -1, so the unboxing cast below succeeds
                    // only for int values.
                    var index = comboBoxDataAlarmTimeoutMinutes.SelectedValue ?? -1;
                    var intValue = (int)index < 0 ? -1 : (int)index;
                    VoiceMediaServerDataSource.DataAlarmTimeOutMinutes = intValue;
                }
                else
                {
                    comboBoxDataAlarmTimeoutMinutes.SelectedIndexChanged -= new EventHandler(comboBoxDataAlarmTimeoutMinutes_SelectedIndexChanged);
                    comboBoxDataAlarmTimeoutMinutes.SelectedValue = VoiceMediaServerDataSource.DataAlarmTimeOutMinutes;
                    comboBoxDataAlarmTimeoutMinutes.SelectedIndexChanged += new EventHandler(comboBoxDataAlarmTimeoutMinutes_SelectedIndexChanged);
                }
            }
        }

        /// <summary>
        /// Covers typed text that selects no list item. Text that does not parse, or is empty,
        /// stores -1. Example: "30" stores 30, "" stores -1.
        /// </summary>
        private void comboBoxDataAlarmTimeoutMinutes_TextChanged(object sender, EventArgs e)
        {
            if (!this.BindingSuspended)
            {
                DataCollectionChangeEventArgs args = new DataCollectionChangeEventArgs(YourSiteExplorer.Properties.Resources.ChangeDataCollection_Text, YourSiteExplorer.Properties.Resources.ChangeDataCollection_Caption);
                this.OnDataCollectionChangeProperty(this, args);
                if (args.ChangeValue)
                {
                    if (!int.TryParse(comboBoxDataAlarmTimeoutMinutes.Text, out int index))
                    {
                        index = -1;
                    }

                    var intValue = index < 0 ? -1 : index;
                    VoiceMediaServerDataSource.DataAlarmTimeOutMinutes = intValue;
                }
                else
                {
                    comboBoxDataAlarmTimeoutMinutes.TextChanged -= new EventHandler(comboBoxDataAlarmTimeoutMinutes_TextChanged);
                    // The revert sets SelectedValue, not Text, from the stored minutes.
                    comboBoxDataAlarmTimeoutMinutes.SelectedValue = VoiceMediaServerDataSource.DataAlarmTimeOutMinutes;
                    comboBoxDataAlarmTimeoutMinutes.TextChanged += new EventHandler(comboBoxDataAlarmTimeoutMinutes_TextChanged);
                }
            }
        }

        /// <summary>
        /// Setting Handled drops the keystroke. Control keys such as backspace still pass, while
        /// pasted text bypasses this check and falls to the TextChanged parsing.
        /// </summary>
        private void comboBoxDataAlarmTimeoutMinutes_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only allow numerical digits or control characters to be typed in.
            if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;
            }
        }

        private void ucBusinessHoursSchedule_LaunchSelectionDialog(object sender, EventArgs e)
        {
            // The dialog writes FKSchedule on the entity through its property key. The control is
            // then refreshed from the entity and the whole server validated.
            BrowseEntityUtil.LaunchScheduleSelectionDialog(VoiceMediaServerDataSource, MediaServerBase.Properties.FKSchedule);
            ucBusinessHoursSchedule.Value = VoiceMediaServerDataSource.FKSchedule;
            VoiceMediaServerDataSource.Validate();
        }

        private void OnDataCollectionChangeProperty(object sender, DataCollectionChangeEventArgs args)
        {
            // Listeners fire synchronously, so ChangeValue is final when this call returns.
            EventsHelper.Fire<DataCollectionChangeEventArgs>(DataChangeCollection, sender, args);
        }

        private bool SupportsDataAlarmTimeOutMinutes()
        {
            // True only for MEDIA_SERVER_PER and MEDIA_SERVER_VERINT; it dereferences the data
            // source, so that must be set.
            return VoiceMediaServerDataSource.MediaServerType == NodeTypes.MEDIA_SERVER_PER || VoiceMediaServerDataSource.MediaServerType == NodeTypes.MEDIA_SERVER_VERINT;
        }

        #endregion Private Methods

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. The port boxes allow null with an empty NullString, a minimum of 0 and
        /// no group separator. The alarm combo and schedule picker sit in a two-row table beside
        /// their labels.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataCollectionTCPControl));
            this.labelSMDR = new System.Windows.Forms.Label();
            this.checkBoxEnableTrafficAnalysis = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableAcd = new System.Windows.Forms.CheckBox();
            this.groupBoxSpecifyPorts = new System.Windows.Forms.GroupBox();
            this.textBoxTrafficAnalysisPort = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
            this.textBoxACDPort = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
            this.textBoxSMDRPort = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
            this.groupBoxDataAlarmTimeoutSettings = new System.Windows.Forms.GroupBox();
            this.alarmConfigLayout = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxDataAlarmTimeoutMinutes = new System.Windows.Forms.ComboBox();
            this.ucBusinessHoursSchedule = new EntityCollectionControl();
            this.lblDataAlarmTimeoutMinutes = new System.Windows.Forms.Label();
            this.lblNotifyMeDuringTheseBusinessHours = new System.Windows.Forms.Label();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.groupBoxSpecifyPorts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTrafficAnalysisPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxACDPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxSMDRPort)).BeginInit();
            this.groupBoxDataAlarmTimeoutSettings.SuspendLayout();
            this.alarmConfigLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(153, 180, 209);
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
            this.panelContentContainer.Controls.Add(this.groupBoxDataAlarmTimeoutSettings);
            this.panelContentContainer.Controls.Add(this.groupBoxSpecifyPorts);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            // 
            // labelSMDR
            // 
            resources.ApplyResources(this.labelSMDR, "labelSMDR");
            this.labelSMDR.Name = "labelSMDR";
            // 
            // checkBoxEnableTrafficAnalysis
            // 
            resources.ApplyResources(this.checkBoxEnableTrafficAnalysis, "checkBoxEnableTrafficAnalysis");
            this.checkBoxEnableTrafficAnalysis.Name = "checkBoxEnableTrafficAnalysis";
            this.checkBoxEnableTrafficAnalysis.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnableAcd
            // 
            resources.ApplyResources(this.checkBoxEnableAcd, "checkBoxEnableAcd");
            this.checkBoxEnableAcd.Name = "checkBoxEnableAcd";
            this.checkBoxEnableAcd.UseVisualStyleBackColor = true;
            // 
            // groupBoxSpecifyPorts
            // 
            this.groupBoxSpecifyPorts.Controls.Add(this.labelSMDR);
            this.groupBoxSpecifyPorts.Controls.Add(this.textBoxTrafficAnalysisPort);
            this.groupBoxSpecifyPorts.Controls.Add(this.textBoxACDPort);
            this.groupBoxSpecifyPorts.Controls.Add(this.checkBoxEnableAcd);
            this.groupBoxSpecifyPorts.Controls.Add(this.checkBoxEnableTrafficAnalysis);
            this.groupBoxSpecifyPorts.Controls.Add(this.textBoxSMDRPort);
            resources.ApplyResources(this.groupBoxSpecifyPorts, "groupBoxSpecifyPorts");
            this.groupBoxSpecifyPorts.Name = "groupBoxSpecifyPorts";
            this.groupBoxSpecifyPorts.TabStop = false;
            // 
            // textBoxTrafficAnalysisPort
            // 
            this.textBoxTrafficAnalysisPort.AllowNull = true;
            this.textBoxTrafficAnalysisPort.BackGroundColor = System.Drawing.SystemColors.Window;
            this.textBoxTrafficAnalysisPort.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textBoxTrafficAnalysisPort.IntegerValue = ((long)(1754));
            resources.ApplyResources(this.textBoxTrafficAnalysisPort, "textBoxTrafficAnalysisPort");
            this.textBoxTrafficAnalysisPort.Metrocolor = System.Drawing.Color.Empty;
            this.textBoxTrafficAnalysisPort.MinValue = ((long)(0));
            this.textBoxTrafficAnalysisPort.Name = "textBoxTrafficAnalysisPort";
            this.textBoxTrafficAnalysisPort.NullString = "";
            this.textBoxTrafficAnalysisPort.NumberGroupSeparator = "";
            this.textBoxTrafficAnalysisPort.OverflowIndicatorToolTipText = null;
            this.textBoxTrafficAnalysisPort.SelectAllOnFocus = false;
            this.textBoxTrafficAnalysisPort.SpecialCultureValue = Syncfusion.Windows.Forms.Tools.SpecialCultureValues.None;
            this.textBoxTrafficAnalysisPort.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            // 
            // textBoxACDPort
            // 
            this.textBoxACDPort.AllowNull = true;
            this.textBoxACDPort.BackGroundColor = System.Drawing.SystemColors.Window;
            this.textBoxACDPort.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textBoxACDPort.IntegerValue = ((long)(15373));
            resources.ApplyResources(this.textBoxACDPort, "textBoxACDPort");
            this.textBoxACDPort.Metrocolor = System.Drawing.Color.Empty;
            this.textBoxACDPort.MinValue = ((long)(0));
            this.textBoxACDPort.Name = "textBoxACDPort";
            this.textBoxACDPort.NullString = "";
            this.textBoxACDPort.NumberGroupSeparator = "";
            this.textBoxACDPort.OverflowIndicatorToolTipText = null;
            this.textBoxACDPort.SelectAllOnFocus = false;
            this.textBoxACDPort.SpecialCultureValue = Syncfusion.Windows.Forms.Tools.SpecialCultureValues.None;
            this.textBoxACDPort.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            // 
            // textBoxSMDRPort
            // 
            this.textBoxSMDRPort.AllowNull = true;
            this.textBoxSMDRPort.BackGroundColor = System.Drawing.SystemColors.Window;
            this.textBoxSMDRPort.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.textBoxSMDRPort.IntegerValue = ((long)(1752));
            resources.ApplyResources(this.textBoxSMDRPort, "textBoxSMDRPort");
            this.textBoxSMDRPort.Metrocolor = System.Drawing.Color.Empty;
            this.textBoxSMDRPort.MinValue = ((long)(0));
            this.textBoxSMDRPort.Name = "textBoxSMDRPort";
            this.textBoxSMDRPort.NullString = "";
            this.textBoxSMDRPort.NumberGroupSeparator = "";
            this.textBoxSMDRPort.OverflowIndicatorToolTipText = null;
            this.textBoxSMDRPort.SelectAllOnFocus = false;
            this.textBoxSMDRPort.SpecialCultureValue = Syncfusion.Windows.Forms.Tools.SpecialCultureValues.None;
            this.textBoxSMDRPort.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            // 
            // groupBoxDataAlarmTimeoutSettings
            // 
            resources.ApplyResources(this.groupBoxDataAlarmTimeoutSettings, "groupBoxDataAlarmTimeoutSettings");
            this.groupBoxDataAlarmTimeoutSettings.Controls.Add(this.alarmConfigLayout);
            this.groupBoxDataAlarmTimeoutSettings.Name = "groupBoxDataAlarmTimeoutSettings";
            this.groupBoxDataAlarmTimeoutSettings.TabStop = false;
            // 
            // alarmConfigLayout
            // 
            resources.ApplyResources(this.alarmConfigLayout, "alarmConfigLayout");
            this.alarmConfigLayout.Controls.Add(this.comboBoxDataAlarmTimeoutMinutes, 1, 0);
            this.alarmConfigLayout.Controls.Add(this.ucBusinessHoursSchedule, 1, 1);
            this.alarmConfigLayout.Controls.Add(this.lblDataAlarmTimeoutMinutes, 0, 0);
            this.alarmConfigLayout.Controls.Add(this.lblNotifyMeDuringTheseBusinessHours, 0, 1);
            this.alarmConfigLayout.Name = "alarmConfigLayout";
            // 
            // comboBoxDataAlarmTimeoutMinutes
            // 
            resources.ApplyResources(this.comboBoxDataAlarmTimeoutMinutes, "comboBoxDataAlarmTimeoutMinutes");
            this.comboBoxDataAlarmTimeoutMinutes.FormattingEnabled = true;
            this.comboBoxDataAlarmTimeoutMinutes.Name = "comboBoxDataAlarmTimeoutMinutes";
            // 
            // ucBusinessHoursSchedule
            // 
            this.ucBusinessHoursSchedule.CustomHandlingOfClear = false;
            resources.ApplyResources(this.ucBusinessHoursSchedule, "ucBusinessHoursSchedule");
            this.ucBusinessHoursSchedule.Name = "ucBusinessHoursSchedule";
            // 
            // lblDataAlarmTimeoutMinutes
            // 
            resources.ApplyResources(this.lblDataAlarmTimeoutMinutes, "lblDataAlarmTimeoutMinutes");
            this.lblDataAlarmTimeoutMinutes.Name = "lblDataAlarmTimeoutMinutes";
            // 
            // lblNotifyMeDuringTheseBusinessHours
            // 
            resources.ApplyResources(this.lblNotifyMeDuringTheseBusinessHours, "lblNotifyMeDuringTheseBusinessHours");
            this.lblNotifyMeDuringTheseBusinessHours.Name = "lblNotifyMeDuringTheseBusinessHours";
            // 
            // DataCollectionTCPControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "DataCollectionTCPControl";
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.panelBaseHeader.ResumeLayout(false);
            this.groupBoxSpecifyPorts.ResumeLayout(false);
            this.groupBoxSpecifyPorts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTrafficAnalysisPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxACDPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxSMDRPort)).EndInit();
            this.groupBoxDataAlarmTimeoutSettings.ResumeLayout(false);
            this.groupBoxDataAlarmTimeoutSettings.PerformLayout();
            this.alarmConfigLayout.ResumeLayout(false);
            this.alarmConfigLayout.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
