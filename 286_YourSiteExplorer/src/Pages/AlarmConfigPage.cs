/*
 * A WinForms editor page for a single AlarmConfig business object, split into a general tab (name,
 * classifier, category, thresholds, snooze) and an actions tab (email and service restart).
 * LoadState binds most controls to AlarmConfig properties through the base page's binding list. It
 * then seeds the derived controls (boolean severity, shared alert delay, disabled media server
 * names, snooze and threshold enabling) from the loaded object. Afterwards, event handlers keep
 * control visibility and enabling in step with the classifier type and threshold types. Some
 * handlers also write straight to the AlarmConfig properties that the bindings do not cover, such
 * as the disabled classifiers, the snooze state and the three thresholds derived from one
 * severity. BindingSuspended is shared state: the severity and duration handlers ignore changes
 * while it is set, so programmatic setup does not overwrite stored thresholds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Alarms;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.CustomControls.Utils;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Monitoring.Client.Alarms;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    public class AlarmConfigPage : DataPageBase
    {
        /// <summary>
        /// Designer component container; disposed in Dispose when the page is disposed with
        /// disposing set.
        /// </summary>
        IContainer components;

        TableLayoutPanel mLayoutPanel;
        Label mNameLabel;
        TextBox mNameTextBox;
        Label mClassifierTypeLabel;
        Label mMinorThresholdLabel;
        NumericUpDown mMinorThresoldUpDown;
        Label mMinorThresholdAlertDelayLabel;
        /// <summary>
        /// Each severity has its own delay picker, used only for counter-style classifiers; the
        /// designer caps all three at one day.
        /// </summary>
        TimeSpanEditControl mMinorThresholdIntervalPicker;
        Label mMajorThresholdLabel;
        NumericUpDown mMajorThresholdUpDown;
        Label mMajorThresholdAlertDelayLabel;
        TimeSpanEditControl mMajorThresholdIntervalPicker;
        Label mCriticalThresholdLabel;
        NumericUpDown mCriticalThresholdUpDown;
        Label mCriticalThresholdAlertDelayLabel;
        TimeSpanEditControl mCriticalThresholdIntervalPicker;
        GroupBox mEmailActionGroupBox;
        CheckBox mEmailActionEnableCheckBox;
        Label mDataSourcePathLabel;
        TextBox mDataSourcePathTextBox;
        Label mExecuteActionsOnValueChangeLabel;
        CheckBox mExecuteActionsOnValueChangeCheckBox;
        GroupBox mServiceRestartGroupBox;
        GroupBox mServicesGroupBox;
        ListBox mServicesListBox;
        FlowLayoutPanel mAddRemoveServiceLayoutPanel;
        Button mRemoveServiceButton;
        Button mAddServiceButton;
        TextBox mServiceNameTextBox;
        FlowLayoutPanel mServiceRestartActionLayoutPanel;
        CheckBox mServiceRestartEnabledCheckBox;
        ComboBox mMinorThresholdTypeComboBox;
        ComboBox mMajorThresholdTypeComboBox;
        ComboBox mCriticalThresholdTypeComboBox;
        ComboBox mClassiferTypeComboBox;
        Label mDisabledClassifiersLabel;
        Button mDisableClassifiersButton;
        Label mBoolSeverityLabel;
        /// <summary>
        /// Holds the single severity that a non-numeric classifier raises; it is translated into
        /// the three threshold rows by OnBoolSeverityComboBoxSelectedIndexChanged.
        /// </summary>
        ComboBox mBoolSeverityComboBox;
        TableLayoutPanel mMinorThresholdPanel;
        TableLayoutPanel mCriticalThresholdPanel;
        TableLayoutPanel mMajorThresholdPanel;
        Label mValueConverterExpressionLabel;
        TextBox mValueConverterExpressionTextBox;
        /// <summary>
        /// Split button whose menu items carry a TimeSpan in Tag; clicking one snoozes the alarm
        /// for that long from now.
        /// </summary>
        SplitButton mSnoozeButton;
        /// <summary>
        /// Shows and edits the business schedule ID bound to BusinessHoursRefId; its launch button
        /// opens a schedule browser dialog.
        /// </summary>
        EntityCollectionControl mBusinessHoursPicker;
        FlowLayoutPanel mSnoozeLayoutPanel;
        /// <summary>
        /// Toggles the alarm between enabled and disabled without a wake time, so it shares sizing
        /// with the snooze button but shows no split.
        /// </summary>
        SplitButton mPermanentSnoozeButton;
        TextBox mDisabledClassifiersTextBox;
        TableLayoutPanel mDisabledClassifiersLayout;
        Label mCategoryLabel;
        ComboBox mAlarmCategoryComboBox;
        Label mAlertDelayLabel;
        /// <summary>
        /// Single alert delay shown instead of the three per-severity pickers when the classifier
        /// is neither Counter nor ScriptRunner; its value is copied into all three intervals.
        /// </summary>
        TimeSpanEditControl mDurationPicker;
        Button mClearClassifiersButton;
        TableLayoutPanel mBusinessHoursLayoutPanel;
        CheckBox mIgnoreBusinessHoursOnCriticalStatusCheckBox;
        Label mBusinessHoursLabel;
        Label mIgnoreBusinessHoursForCriticalAlertsLabel;
        TableLayoutPanel mActionLayoutPanel;
        TabControlAdv mTabControl;
        TabPageAdv mGeneralTab;
        TabPageAdv mActionsTab;
        TableLayoutPanel mNamePanel;
        PictureBox mNameInfoPicture;

        /// <summary>
        /// Builds the controls, then fills the lists and applies settings that depend on runtime
        /// values rather than designer resources.
        /// </summary>
        public AlarmConfigPage()
        {
            InitializeComponent();
            mSnoozeButton.ShowSplit = true;
            mSnoozeButton.SplitMenu = new ContextMenu(new MenuItem[]
            {
                new MenuItem(Properties.Resources.FourHours, OnSnoozeClick) {Tag = TimeSpan.FromHours(4) },
                new MenuItem(Properties.Resources.OneDay, OnSnoozeClick) {Tag = TimeSpan.FromDays(1) },
                new MenuItem(Properties.Resources.TwoDays, OnSnoozeClick) {Tag = TimeSpan.FromDays(2) },
                new MenuItem(Properties.Resources.OneWeek, OnSnoozeClick) {Tag = TimeSpan.FromDays(7) },
                new MenuItem("-"),
                new MenuItem(Properties.Resources.CustomEllipsis, OnCustomSnoozeClick)
            });

            // Raising Maximum to decimal.MaxValue lets any stored threshold value be displayed
            // without the up-down clamping it to its default upper limit.
            mMinorThresoldUpDown.Maximum = decimal.MaxValue;
            mMajorThresholdUpDown.Maximum = decimal.MaxValue;
            mCriticalThresholdUpDown.Maximum = decimal.MaxValue;

            // Each combo box gets its own ToList copy, because WinForms controls bound to the same
            // list object in one BindingContext share a currency manager and would change
            // selection together.
            IEnumerable<ThresholdType> lThresholdTypes = Enum.GetValues(typeof(ThresholdType)).Cast<ThresholdType>();
            mMinorThresholdTypeComboBox.DataSource = lThresholdTypes.ToList();
            mMajorThresholdTypeComboBox.DataSource = lThresholdTypes.ToList();
            mCriticalThresholdTypeComboBox.DataSource = lThresholdTypes.ToList();
            // None and Clear are left out since the boolean severity must map onto exactly one of
            // the Minor, Major or Critical threshold rows.
            mBoolSeverityComboBox.DataSource = Enum.GetValues(typeof(AlarmSeverity)).Cast<AlarmSeverity>().Where(aSeverity => aSeverity != jaltaRen.Monitoring.Client.Alarms.AlarmSeverity.None && aSeverity != jaltaRen.Monitoring.Client.Alarms.AlarmSeverity.Clear).ToList();
            mClassiferTypeComboBox.DataSource = Enum.GetValues(typeof(ClassifierType));
            mAlarmCategoryComboBox.DataSource = Enum.GetValues(typeof(AlarmCategory));

            // The value converter expression and the whole service restart group appear only when
            // the AllowFullAlarmEditing setting is on.
            var lAllowEditFullAlarmSystemSettings = jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.AllowFullAlarmEditing;

            mValueConverterExpressionLabel.Visible = lAllowEditFullAlarmSystemSettings;
            mValueConverterExpressionTextBox.Visible = lAllowEditFullAlarmSystemSettings;
            mServiceRestartGroupBox.Visible = lAllowEditFullAlarmSystemSettings;

            mBusinessHoursPicker.ShowLaunchButton = true;

            mSnoozeButton.TextAlign = ContentAlignment.TopLeft;
            mSnoozeButton.AutoSize = true;
            mSnoozeButton.Size = new Size(80, 23);

            // The permanent button copies the snooze button's 80x23 size and keeps it fixed, so
            // the two buttons start out the same width.
            mPermanentSnoozeButton.ShowSplit = false;
            mPermanentSnoozeButton.TextAlign = ContentAlignment.TopLeft;
            mPermanentSnoozeButton.AutoSize = false;
            mPermanentSnoozeButton.Size = mSnoozeButton.Size;
        }

        /// <summary>
        /// Allows the page to be shown in both horizontal and vertical layouts.
        /// </summary>
        public override DisplayLayout PageLayout
        {
            get { return DisplayLayout.Horizontal | DisplayLayout.Vertical; }
        }

        /// <summary>
        /// The setter hides or shows the disabled-classifiers row each time a new container is
        /// assigned, using the same rule as OnClassiferTypeChanged.
        /// </summary>
        public override IBusinessObjectContainer DataSourceContainer
        {
            get => base.DataSourceContainer;
            set
            {
                base.DataSourceContainer = value;
                if (value != null)
                {
                    // For the two Cloudlink alarm identifiers the disabled-classifiers row is
                    // always hidden, whatever classifier is selected.
                    if (value.ID == jaltaRen.Monitoring.Client.Alarms.AlarmIdentifiers.CloudlinkProxyUnavailable
                        || value.ID == jaltaRen.Monitoring.Client.Alarms.AlarmIdentifiers.CloudlinkClientLoginFailed)
                    {
                        mDisabledClassifiersLabel.Visible = false;
                        mDisabledClassifiersLayout.Visible = false;
                    }
                    else if (mClassiferTypeComboBox != null)
                    {
                        var mClassiferTypeComboBox_SelectedItem = (ClassifierType)mClassiferTypeComboBox.SelectedItem;

                        // Otherwise, the row is shown only when the classifier combo currently
                        // holds MediaServer.
                        var lShouldShow = mClassiferTypeComboBox_SelectedItem == ClassifierType.MediaServer;
                        mDisabledClassifiersLabel.Visible = lShouldShow;
                        mDisabledClassifiersLayout.Visible = lShouldShow;
                    }
                }
            }
        }

        /// <summary>
        /// Order matters here: BindingSuspended is set first, so the severity and duration handlers
        /// return early while the Set and Align helpers below change control values.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;

            // The picker stores only a schedule ID; this function resolves that ID to the
            // schedule's display name through the lookup list.
            mBusinessHoursPicker.DisplayMemberFunc = aId => LookupManagerEx.GetLookupValueList<BusinessScheduleCollection>().FindNameByID(aId);
            AddBoundControl(new BindingInfo(mNameTextBox, AlarmConfig.Properties.Name));
            AddBoundControl(new BindingInfo(mClassiferTypeComboBox, AlarmConfig.Properties.ClassifierType));
            AddBoundControl(new BindingInfo(mDataSourcePathTextBox, AlarmConfig.Properties.DataSourcePath));
            AddBoundControl(new BindingInfo(mMinorThresholdTypeComboBox, AlarmConfig.Properties.MinorThresholdType));
            AddBoundControl(new BindingInfo(mMinorThresoldUpDown, AlarmConfig.Properties.MinorThresholdValue));
            AddBoundControl(new BindingInfo(mMinorThresholdIntervalPicker, AlarmConfig.Properties.MinorThresholdInterval));
            AddBoundControl(new BindingInfo(mMajorThresholdTypeComboBox, AlarmConfig.Properties.MajorThresholdType));
            AddBoundControl(new BindingInfo(mMajorThresholdUpDown, AlarmConfig.Properties.MajorThresholdValue));
            AddBoundControl(new BindingInfo(mMajorThresholdIntervalPicker, AlarmConfig.Properties.MajorThresholdInterval));
            AddBoundControl(new BindingInfo(mCriticalThresholdTypeComboBox, AlarmConfig.Properties.CriticalThresholdType));
            AddBoundControl(new BindingInfo(mCriticalThresholdUpDown, AlarmConfig.Properties.CriticalThresholdValue));
            AddBoundControl(new BindingInfo(mCriticalThresholdIntervalPicker, AlarmConfig.Properties.CriticalThresholdInterval));
            AddBoundControl(new BindingInfo(mBusinessHoursPicker, AlarmConfig.Properties.BusinessHoursRefId));
            AddBoundControl(new BindingInfo(mExecuteActionsOnValueChangeCheckBox, AlarmConfig.Properties.ExecuteActionsOnValueChange));
            AddBoundControl(new BindingInfo(mEmailActionEnableCheckBox, AlarmConfig.Properties.EmailActionEnabled));
            AddBoundControl(new BindingInfo(mServiceRestartEnabledCheckBox, AlarmConfig.Properties.ServiceRestartActionEnabled));
            AddBoundControl(new BindingInfo(mServicesListBox, AlarmConfig.Properties.ServiceRestartActionNames));
            AddBoundControl(new BindingInfo(mValueConverterExpressionTextBox, AlarmConfig.Properties.ValueConverterExpression));
            AddBoundControl(new BindingInfo(mAlarmCategoryComboBox, AlarmConfig.Properties.CategoryType));
            AddBoundControl(new BindingInfo(mIgnoreBusinessHoursOnCriticalStatusCheckBox, AlarmConfig.Properties.IgnoreBusinessHoursForCriticalAlerts));
            // These helpers read the current DataSource to seed controls that have no direct
            // binding, then align enabling; they run before base.LoadState.
            SetInitialBoolSeverityValue();
            SetInitialDurationPickerValue();
            SetDisabledMediaServerLabels();
            AlignSnoozeButtons();
            AlignEmailActionControls();
            AlignThresholdControls();

            base.LoadState();
        }

        /// <summary>
        /// Uses the alarm name as the header title when an alarm is loaded, otherwise the default
        /// header.
        /// </summary>
        protected override void updateHeader()
        {
            if (DataSource != null)
                base.updateHeader(false, DataSource.Name, string.Empty);
            else
                base.updateHeader();
        }

        /// <summary>
        /// List boxes have no single value, so for them the bound value is the items as a
        /// List&lt;string&gt;; every other control uses the base behaviour.
        /// </summary>
        protected override object GetValueFromControl(Control aControl)
        {
            var lListBox = aControl as ListBox;

            return lListBox == null ? base.GetValueFromControl(aControl) : lListBox.Items.Cast<string>().ToList();
        }

        /// <summary>
        /// A change to any of the three threshold types re-evaluates which value and interval
        /// controls are enabled.
        /// </summary>
        protected override void OnDataSourceChanged(object aSender, ContainerDataSourceChangedEventArgs aArgs)
        {
            base.OnDataSourceChanged(aSender, aArgs);
            if (aArgs.ChangedPropertyName == AlarmConfig.Properties.MinorThresholdType.Name ||
                aArgs.ChangedPropertyName == AlarmConfig.Properties.MajorThresholdType.Name ||
                aArgs.ChangedPropertyName == AlarmConfig.Properties.CriticalThresholdType.Name)
            {
                AlignThresholdControls();
            }
        }

        /// <summary>
        /// After the base loads a control, threshold enabling and the enable or disable caption are
        /// refreshed from the current DataSource.
        /// </summary>
        protected override void LoadControlData(Control aControl)
        {
            base.LoadControlData(aControl);
            AlignThresholdControls();
            mPermanentSnoozeButton.Text = DataSource.Enabled ? Properties.Resources.Disable : Properties.Resources.Enable;
        }

        /// <summary>
        /// Typed view of the base DataSource; the cast fails if the base holds anything other than
        /// an AlarmConfig, and null passes through as null.
        /// </summary>
        AlarmConfig DataSource => (AlarmConfig) base.DataSource;

        static bool HasSelection(ListBox aListBox)
        {
            return aListBox.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Adds the typed text as given, so an empty or already listed name is added too, and then
        /// reports the list box as changed so GetValueFromControl pushes the full list to the bound
        /// property.
        /// </summary>
        void AddItem(ListBox aListBox, TextBox aControl)
        {
            aListBox.Items.Add(aControl.Text);
            HandleControlChanged(aListBox);
        }

        void OnAddServiceButtonClick(object aSender, EventArgs aArgs)
        {
            AddItem(mServicesListBox, mServiceNameTextBox);
        }

        void OnRemoveServiceButtonClick(object aSender, EventArgs aArgs)
        {
            RemoveSelectedItems(mServicesListBox);
        }

        /// <summary>
        /// The selection is copied to a list first, because removing items while enumerating
        /// SelectedItems would change that collection mid-loop.
        /// </summary>
        void RemoveSelectedItems(ListBox aListBox)
        {
            aListBox.SelectedItems.Cast<string>().ToList().ForEach(aItem => aListBox.Items.Remove(aItem));
            HandleControlChanged(aListBox);
        }

        /// <summary>
        /// Remove is only enabled while at least one service is selected in the multi-select list.
        /// </summary>
        void OnServicesListBoxSelectedIndexChanged(object aSender, EventArgs aArgs)
        {
            mRemoveServiceButton.Enabled = HasSelection(mServicesListBox);
        }

        /// <summary>
        /// Opens a single-select schedule browser with the current schedule pre-checked and sorted
        /// to the top; nothing happens when no alarm is loaded.
        /// </summary>
        void OnBusinessHoursPickerLaunchSelectionDialog(object aSender, EventArgs aArgs)
        {
            var lBusinessHoursRule = DataSource;
            if (lBusinessHoursRule == null) return;
            using (var lDialog = new BrowseEntityCollectionDialog(Properties.Resources.SelectScheduleTitle, new[] { BusinessSchedule.Properties.Name.Name }))
            {
                // Guid.Empty means no schedule is assigned, so there is nothing to pre-check.
                if (lBusinessHoursRule.BusinessHoursRefId != Guid.Empty)
                {
                    lDialog.GroupingFilteredpagedList.CheckEntity(lBusinessHoursRule.BusinessHoursRefId);
                    lDialog.GroupingFilteredpagedList.SortByChecked = true;
                }
                lDialog.SetDataSource<BusinessScheduleCollection, BusinessSchedule>(BusinessSchedule.New());
                lDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
                lDialog.GroupingFilteredpagedList.AllowMultiSelect = false;

                // On OK with no selected record, the picker is cleared to Guid.Empty; on cancel,
                // the value is left unchanged.
                if (lDialog.ShowDialog() == DialogResult.OK)
                {
                    var lSchedule = (BusinessSchedule)lDialog.GetSelectedRecord();
                    mBusinessHoursPicker.Value = lSchedule == null ? Guid.Empty : lSchedule.ID;
                }
            }
        }

        /// <summary>
        /// Lets the user check media servers to exclude, storing their IDs as strings in
        /// DisabledClassifiers.
        /// </summary>
        void OnDisabledClassifierButtonClick(object aSender, EventArgs aArgs)
        {
            using (var lDialog = new PagedEntityDialog(Properties.Resources.SelectDisabledMediaServers))
            {
                var lPagedList = lDialog.PagedList;
                lPagedList.DataSource = new MediaServerCollection();
                lPagedList.SortByColumnName = MediaServerBase.Properties.Name.Name;

                AddColumn(lPagedList, MediaServerBase.Properties.Name);

                // Stored entries are parsed back into Guids to pre-check them; Guid.Parse throws
                // if an entry is not a valid Guid string.
                lPagedList.CheckEntities(DataSource.DisabledClassifiers.Select(Guid.Parse));

                if (lDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Checked IDs are written back in Guid.ToString's default format, which is the
                    // format SetDisabledMediaServerLabels compares against, and then the summary
                    // text is refreshed.
                    DataSource.DisabledClassifiers = lPagedList.CheckedEntities.Select(aId => aId.ToString()).ToList();
                    SetDisabledMediaServerLabels();
                }
            }
        }

        /// <summary>
        /// Replaces the list with an empty one instead of clearing it in place, so the property
        /// setter is called.
        /// </summary>
        void OnClearClassifiersButtonClick(object aSender, EventArgs aArgs)
        {
            DataSource.DisabledClassifiers = new List<string>();
            SetDisabledMediaServerLabels(); 
        }

        /// <summary>
        /// Adds a grid column named after the property, with its header text looked up in the
        /// resources under the same name.
        /// </summary>
        static void AddColumn(GroupingFilteredPagedList aPagedList, IPropertyInfo aProperty)
        {
            var lColumnName = aProperty.Name;
            aPagedList.TableDescriptor.Columns.Add(new GridColumnDescriptor(lColumnName, lColumnName, Properties.Resources.ResourceManager.GetString(lColumnName), true));
        }

        /// <summary>
        /// Counter and ScriptRunner classifiers use the three numeric threshold rows, data source
        /// path and value-change option; every other type swaps these for the single boolean
        /// severity and shared delay.
        /// </summary>
        void OnClassiferTypeChanged(object aSender, EventArgs aArgs)
        {
            var mClassiferTypeComboBox_SelectedItem = (ClassifierType)mClassiferTypeComboBox.SelectedItem;
            var lShouldShow = mClassiferTypeComboBox_SelectedItem == ClassifierType.Counter 
                || mClassiferTypeComboBox_SelectedItem == ClassifierType.ScriptRunner;
            
            // Drawing is suspended so that the many visibility changes below repaint once, at
            // ResumeDrawing.
            ControlUtils.SuspendDrawing(this);
            mMinorThresholdLabel.Visible = lShouldShow;
            mMinorThresholdPanel.Visible = lShouldShow;
            mMinorThresholdAlertDelayLabel.Visible = lShouldShow;
            mMinorThresholdIntervalPicker.Visible = lShouldShow;
            mMajorThresholdLabel.Visible = lShouldShow;
            mMajorThresholdPanel.Visible = lShouldShow;
            mMajorThresholdAlertDelayLabel.Visible = lShouldShow;
            mMajorThresholdIntervalPicker.Visible = lShouldShow;
            mCriticalThresholdLabel.Visible = lShouldShow;
            mCriticalThresholdPanel.Visible = lShouldShow;
            mCriticalThresholdAlertDelayLabel.Visible = lShouldShow;
            mCriticalThresholdIntervalPicker.Visible = lShouldShow;
            mDataSourcePathLabel.Visible = lShouldShow;
            mDataSourcePathTextBox.Visible = lShouldShow;
            mExecuteActionsOnValueChangeLabel.Visible = lShouldShow;
            mExecuteActionsOnValueChangeCheckBox.Visible = lShouldShow;
            mBoolSeverityLabel.Visible = !lShouldShow;
            mBoolSeverityComboBox.Visible = !lShouldShow;
            mAlertDelayLabel.Visible = !lShouldShow;
            mDurationPicker.Visible = !lShouldShow;

            // Same disabled-classifiers rule as the DataSourceContainer setter, applied again
            // because the classifier selection has just changed.
            if (DataSourceContainer != null
                && (DataSourceContainer.ID == jaltaRen.Monitoring.Client.Alarms.AlarmIdentifiers.CloudlinkProxyUnavailable
                    || DataSourceContainer.ID == jaltaRen.Monitoring.Client.Alarms.AlarmIdentifiers.CloudlinkClientLoginFailed))
            {
                mDisabledClassifiersLabel.Visible = false;
                mDisabledClassifiersLayout.Visible = false;
            }
            else
            {
                var lShouldShowDisableClassifiers = mClassiferTypeComboBox_SelectedItem == ClassifierType.MediaServer;
                mDisabledClassifiersLabel.Visible = lShouldShowDisableClassifiers;
                mDisabledClassifiersLayout.Visible = lShouldShowDisableClassifiers;
            }

            // Service restart actions only apply to Counter and ScriptRunner classifiers.
            mServiceRestartGroupBox.Enabled = lShouldShow;

            //reset the service restart since it is no longer valid
            if (!mServicesGroupBox.Enabled && DataSource != null)
            {
                if (DataSource.ServiceRestartActionEnabled)
                {
                    DataSource.ServiceRestartActionEnabled = false;
                    // The list is cleared and then assigned back, so the property setter runs and
                    // records the change.
                    var lServices = DataSource.ServiceRestartActionNames;
                    lServices.Clear();
                    DataSource.ServiceRestartActionNames = lServices;
                }
            }

            ControlUtils.ResumeDrawing(this);
        }

        /// <summary>
        /// Turns the one chosen severity into three threshold rows, with all intervals reset to
        /// zero; it does nothing while binding is suspended or no alarm is loaded.
        /// </summary>
        void OnBoolSeverityComboBoxSelectedIndexChanged(object aSender, EventArgs aArgs)
        {
            if (DataSource == null || BindingSuspended)
                return;

            var lSelectedSeverity = (AlarmSeverity)mBoolSeverityComboBox.SelectedItem;

            var lMinorThresholdValues = GetBoolThresholdPair(AlarmSeverity.Minor, lSelectedSeverity);
            DataSource.MinorThresholdValue = lMinorThresholdValues.First;
            DataSource.MinorThresholdType = lMinorThresholdValues.Second;
            DataSource.MinorThresholdInterval = TimeSpan.Zero;

            var lMajorThresholdValues = GetBoolThresholdPair(AlarmSeverity.Major, lSelectedSeverity);
            DataSource.MajorThresholdValue = lMajorThresholdValues.First;
            DataSource.MajorThresholdType = lMajorThresholdValues.Second;
            DataSource.MajorThresholdInterval = TimeSpan.Zero;

            var lCriticalThresholdValues = GetBoolThresholdPair(AlarmSeverity.Critical, lSelectedSeverity);
            DataSource.CriticalThresholdValue = lCriticalThresholdValues.First;
            DataSource.CriticalThresholdType = lCriticalThresholdValues.Second;
            DataSource.CriticalThresholdInterval = TimeSpan.Zero;
        }

        /// <summary>
        /// Works out which severity was chosen by finding the first row whose value is 1, checking
        /// Minor, then Major, then Critical, and falls back to Minor when none is.
        /// </summary>
        void SetInitialBoolSeverityValue()
        {
            if (DataSource != null)
            {
                if (DataSource.MinorThresholdValue == 1)
                {
                    mBoolSeverityComboBox.SelectedItem = AlarmSeverity.Minor;
                }
                else if (DataSource.MajorThresholdValue == 1)
                {
                    mBoolSeverityComboBox.SelectedItem = AlarmSeverity.Major;
                }
                else if (DataSource.CriticalThresholdValue == 1)
                {
                    mBoolSeverityComboBox.SelectedItem = AlarmSeverity.Critical;
                }
                else
                {
                    mBoolSeverityComboBox.SelectedItem = AlarmSeverity.Minor;
                }
            }
        }

        /// <summary>
        /// The chosen severity gets (1, LowerBoundIncludeBoundary) and the others (0, Always); for
        /// example, selecting Major gives Minor (0, Always), Major (1, LowerBoundIncludeBoundary),
        /// Critical (0, Always).
        /// </summary>
        private static Pair<double, jaltaRen.Configuration.BusinessObjects.Alarms.ThresholdType> GetBoolThresholdPair(AlarmSeverity aTargetSeverity , AlarmSeverity aSelectedSeverity)
        {
            var lThresholdValues = new Pair<double, ThresholdType>(0, ThresholdType.Always);
            if (aTargetSeverity == aSelectedSeverity)
            {
                lThresholdValues.First = 1;
                lThresholdValues.Second = ThresholdType.LowerBoundIncludeBoundary;
            }
            return lThresholdValues;
        }

        /// <summary>
        /// Builds a small dialog on the fly: a calendar limited to the next ten years plus a
        /// time-of-day picker capped at 24 hours.
        /// </summary>
        void OnCustomSnoozeClick(object aSender, EventArgs aArgs)
        {
            using (var lDialog = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false,
                AutoSize = true,AutoSizeMode = AutoSizeMode.GrowAndShrink,StartPosition = FormStartPosition.CenterParent,
                Text = Properties.Resources.SelectWakeTime
            })
            {
                var lLayoutPanel = new FlowLayoutPanel {FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill,};
                lDialog.Controls.Add(lLayoutPanel);

                var lPat = new MonthCalendar{MinDate = DateTime.Now, MaxDate = DateTime.Now.AddYears(10), Dock = DockStyle.Fill, AutoSize = true, MaxSelectionCount = 1};
                lLayoutPanel.Controls.Add(lPat);
                var lPPicker = new TimeSpanEditControl{MaximumValue = TimeSpan.FromHours(24), Dock = DockStyle.Bottom, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Margin = new Padding(10, 0, 10, 0)};
                lLayoutPanel.Controls.Add(lPPicker);

                var lButtonLayout = new FlowLayoutPanel {Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft,};
                lDialog.Controls.Add(lButtonLayout);

                var lCancelButton = new Button { Text = Properties.Resources.Cancel, Margin = new Padding(10)};
                lCancelButton.Click += delegate(object aClickSender, EventArgs aEventArgs)
                {
                    lDialog.DialogResult = DialogResult.Cancel;
                };
                lButtonLayout.Controls.Add(lCancelButton);

                var lOkButton = new Button { Text = Properties.Resources.OK, Margin = new Padding(10)};
                lOkButton.Click += delegate(object aClickSender, EventArgs aEventArgs)
                {
                    lDialog.DialogResult = DialogResult.OK;
                };
                lButtonLayout.Controls.Add(lOkButton);


                if (lDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The selected date plus the picked time gives the wake time, converted
                    // implicitly to DateTimeOffset; for example, choosing a date with 08:30
                    // snoozes until 08:30 on that day.
                    SetSnooze(lPat.SelectionRange.Start.Add(lPPicker.Value));
                }
            }
            // Only the permanent button caption is refreshed here, whether or not the dialog was
            // confirmed.
            mPermanentSnoozeButton.Text = DataSource.Enabled ? Properties.Resources.Disable : Properties.Resources.Enable;
        }

        /// <summary>
        /// Snoozing is modelled as disabling the alarm and recording when it should become enabled
        /// again.
        /// </summary>
        void SetSnooze(DateTimeOffset aWakeUpTime)
        {
            DataSource.Enabled = false;
            DataSource.EnableOn = aWakeUpTime;
        }

        void OnSnoozeClick(object aSender, EventArgs aArgs)
        {
            // The menu item's Tag holds its duration; the four-hour item, for example, sets
            // EnableOn to now plus 4 hours.
            SetSnooze(DateTimeOffset.Now + (TimeSpan)((MenuItem)aSender).Tag);
            AlignSnoozeButtons();
        }

        /// <summary>
        /// Snoozing stays possible while the alarm is enabled, or while its wake time is less than
        /// a year away; a permanent disable sets the wake time 100 years ahead, which therefore
        /// greys out the snooze button.
        /// </summary>
        void AlignSnoozeButtons()
        {
            mPermanentSnoozeButton.Text = DataSource.Enabled ? Properties.Resources.Disable : Properties.Resources.Enable;
            mSnoozeButton.Enabled = DataSource.Enabled || DataSource.EnableOn < DateTimeOffset.Now.AddYears(1);
        }


        /// <summary>
        /// Toggles Enabled and always moves EnableOn 100 years ahead; disabling an enabled alarm
        /// thus leaves it off with snooze unavailable, and enabling it again brings snooze back.
        /// </summary>
        void OnPermanentSnoozeButtonClick(object aSender, EventArgs aArgs)
        {
            DataSource.Enabled = !DataSource.Enabled;
            DataSource.EnableOn = DateTimeOffset.Now.AddYears(100);
            AlignSnoozeButtons();
        }

        /// <summary>
        /// Shows the names of the media servers whose ID string appears in DisabledClassifiers,
        /// joined by commas with no spaces, in the lookup list's order; for example, two matching
        /// servers A and B give "A,B".
        /// </summary>
        void SetDisabledMediaServerLabels()
        {
            var lMeddia = LookUpManager.MediaServersAll;

            mDisabledClassifiersTextBox.Text = string.Join(",",
                    lMeddia.Cast<MediaServerBase>().Where(aLookup => DataSource.DisabledClassifiers.Contains(aLookup.ID.ToString())).Select(aLookup => aLookup.Name));
        }

        /// <summary>
        /// Seeds the shared delay from the interval of the same row that
        /// SetInitialBoolSeverityValue selects, so the two controls agree.
        /// </summary>
        void SetInitialDurationPickerValue()
        {
            if (DataSource != null)
            {
                if (DataSource.MinorThresholdValue == 1)
                {
                    mDurationPicker.Value = DataSource.MinorThresholdInterval;
                }
                else if (DataSource.MajorThresholdValue == 1)
                {
                    mDurationPicker.Value = DataSource.MajorThresholdInterval;
                }
                else if (DataSource.CriticalThresholdValue == 1)
                {
                    mDurationPicker.Value = DataSource.CriticalThresholdInterval;
                }
                else
                {
                    mDurationPicker.Value = DataSource.MinorThresholdInterval;
                }
            }
        }

        /// <summary>
        /// Writes one delay to all three intervals; the guard keeps the value set during LoadState
        /// from being written back.
        /// </summary>
        void OnDurationPickerValueChanged(object aSender, EventArgs aArgs)
        {
            if (DataSource != null && !BindingSuspended)
                DataSource.MinorThresholdInterval = DataSource.MajorThresholdInterval = DataSource.CriticalThresholdInterval = mDurationPicker.Value;
        }

        /// <summary>
        /// The business hours schedule and its critical-override option can only be edited while
        /// the email action is enabled.
        /// </summary>
        void AlignEmailActionControls()
        {
            mBusinessHoursLayoutPanel.Enabled = mEmailActionEnableCheckBox.Checked;
        }

        /// <summary>
        /// A threshold type of Always needs no value or delay, so those controls are disabled for
        /// that row.
        /// </summary>
        void AlignThresholdControls()
        {
            if (DataSource != null)
            {
                var lShouldEnableMinor = DataSource.MinorThresholdType != ThresholdType.Always;
                mMinorThresholdIntervalPicker.Enabled = lShouldEnableMinor;
                mMinorThresoldUpDown.Enabled = lShouldEnableMinor;

                var lShouldEnableMajor = DataSource.MajorThresholdType != ThresholdType.Always;
                mMajorThresholdIntervalPicker.Enabled = lShouldEnableMajor;
                mMajorThresholdUpDown.Enabled = lShouldEnableMajor;

                var lShouldEnableCritical = DataSource.CriticalThresholdType != ThresholdType.Always;
                mCriticalThresholdIntervalPicker.Enabled = lShouldEnableCritical;
                mCriticalThresholdUpDown.Enabled = lShouldEnableCritical;
            }
        }

        void OnEmailActionEnabledCheckBoxCheckedChanged(object aSender, EventArgs aArgs)
        {
            AlignEmailActionControls();
        }

        /// <summary>
        /// Opens a help page whose address is a fixed base plus the first whitespace-separated word
        /// of the alarm name, using the shell so the default handler opens it.
        /// </summary>
        void OnNameInfoPictureClick(object aSender, EventArgs aArgs)
        {
            const string wBaseUrl = "http://support.example/kb/SystemMessages/";
            using (Process lProcess = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = wBaseUrl + DataSource.Name.Split().FirstOrDefault(),
                    CreateNoWindow = true,
                    UseShellExecute = true,
                }
            })
            {
                lProcess.Start();
            }
        }

        /// <summary>
        /// Hand cursor over the info picture shows that it can be clicked.
        /// </summary>
        void OnNameInfoPictureMouseEnter(object aSender, EventArgs aArgs)
        {
            Cursor = Cursors.Hand;
        }

        void OnNameInfoPictureMouseLeave(object aSender, EventArgs aArgs)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Disposes designer components only when called with disposing true, then lets the base
        /// release its own resources.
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
        /// Designer-generated layout: it creates the controls, places them in the table and tab
        /// layout, applies resource-based sizes and text, and connects the event handlers used
        /// above.
        /// </summary>
        void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmConfigPage));
            this.mLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mNamePanel = new System.Windows.Forms.TableLayoutPanel();
            this.mNameInfoPicture = new System.Windows.Forms.PictureBox();
            this.mNameTextBox = new System.Windows.Forms.TextBox();
            this.mDurationPicker = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.mAlertDelayLabel = new System.Windows.Forms.Label();
            this.mAlarmCategoryComboBox = new System.Windows.Forms.ComboBox();
            this.mCategoryLabel = new System.Windows.Forms.Label();
            this.mCriticalThresholdPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mCriticalThresholdUpDown = new System.Windows.Forms.NumericUpDown();
            this.mCriticalThresholdTypeComboBox = new System.Windows.Forms.ComboBox();
            this.mMajorThresholdPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mMajorThresholdUpDown = new System.Windows.Forms.NumericUpDown();
            this.mMajorThresholdTypeComboBox = new System.Windows.Forms.ComboBox();
            this.mMinorThresholdPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mMinorThresoldUpDown = new System.Windows.Forms.NumericUpDown();
            this.mMinorThresholdTypeComboBox = new System.Windows.Forms.ComboBox();
            this.mDisabledClassifiersLabel = new System.Windows.Forms.Label();
            this.mExecuteActionsOnValueChangeLabel = new System.Windows.Forms.Label();
            this.mClassiferTypeComboBox = new System.Windows.Forms.ComboBox();
            this.mCriticalThresholdAlertDelayLabel = new System.Windows.Forms.Label();
            this.mCriticalThresholdLabel = new System.Windows.Forms.Label();
            this.mMajorThresholdAlertDelayLabel = new System.Windows.Forms.Label();
            this.mMajorThresholdLabel = new System.Windows.Forms.Label();
            this.mMinorThresholdAlertDelayLabel = new System.Windows.Forms.Label();
            this.mMinorThresholdLabel = new System.Windows.Forms.Label();
            this.mDataSourcePathLabel = new System.Windows.Forms.Label();
            this.mClassifierTypeLabel = new System.Windows.Forms.Label();
            this.mNameLabel = new System.Windows.Forms.Label();
            this.mDataSourcePathTextBox = new System.Windows.Forms.TextBox();
            this.mMinorThresholdIntervalPicker = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.mMajorThresholdIntervalPicker = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.mCriticalThresholdIntervalPicker = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.mBoolSeverityLabel = new System.Windows.Forms.Label();
            this.mBoolSeverityComboBox = new System.Windows.Forms.ComboBox();
            this.mValueConverterExpressionLabel = new System.Windows.Forms.Label();
            this.mValueConverterExpressionTextBox = new System.Windows.Forms.TextBox();
            this.mExecuteActionsOnValueChangeCheckBox = new System.Windows.Forms.CheckBox();
            this.mSnoozeLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mSnoozeButton = new jaltaRen.CustomControls.SplitButton();
            this.mPermanentSnoozeButton = new jaltaRen.CustomControls.SplitButton();
            this.mDisabledClassifiersLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mClearClassifiersButton = new System.Windows.Forms.Button();
            this.mDisableClassifiersButton = new System.Windows.Forms.Button();
            this.mDisabledClassifiersTextBox = new System.Windows.Forms.TextBox();
            this.mBusinessHoursPicker = new YourSiteExplorer.Controls.EntityCollectionControl();
            this.mActionLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mServiceRestartGroupBox = new System.Windows.Forms.GroupBox();
            this.mServicesGroupBox = new System.Windows.Forms.GroupBox();
            this.mServicesListBox = new System.Windows.Forms.ListBox();
            this.mAddRemoveServiceLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mRemoveServiceButton = new System.Windows.Forms.Button();
            this.mAddServiceButton = new System.Windows.Forms.Button();
            this.mServiceNameTextBox = new System.Windows.Forms.TextBox();
            this.mServiceRestartActionLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mServiceRestartEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.mEmailActionGroupBox = new System.Windows.Forms.GroupBox();
            this.mBusinessHoursLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mIgnoreBusinessHoursOnCriticalStatusCheckBox = new System.Windows.Forms.CheckBox();
            this.mBusinessHoursLabel = new System.Windows.Forms.Label();
            this.mIgnoreBusinessHoursForCriticalAlertsLabel = new System.Windows.Forms.Label();
            this.mEmailActionEnableCheckBox = new System.Windows.Forms.CheckBox();
            this.mTabControl = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.mActionsTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.mGeneralTab = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.mLayoutPanel.SuspendLayout();
            this.mNamePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNameInfoPicture)).BeginInit();
            this.mCriticalThresholdPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mCriticalThresholdUpDown)).BeginInit();
            this.mMajorThresholdPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mMajorThresholdUpDown)).BeginInit();
            this.mMinorThresholdPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mMinorThresoldUpDown)).BeginInit();
            this.mSnoozeLayoutPanel.SuspendLayout();
            this.mDisabledClassifiersLayout.SuspendLayout();
            this.mActionLayoutPanel.SuspendLayout();
            this.mServiceRestartGroupBox.SuspendLayout();
            this.mServicesGroupBox.SuspendLayout();
            this.mAddRemoveServiceLayoutPanel.SuspendLayout();
            this.mServiceRestartActionLayoutPanel.SuspendLayout();
            this.mEmailActionGroupBox.SuspendLayout();
            this.mBusinessHoursLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTabControl)).BeginInit();
            this.mTabControl.SuspendLayout();
            this.mActionsTab.SuspendLayout();
            this.mGeneralTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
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
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            this.informationBarControl.TabStop = false;
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.mTabControl);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            // 
            // mLayoutPanel
            // 
            resources.ApplyResources(this.mLayoutPanel, "mLayoutPanel");
            this.mLayoutPanel.Controls.Add(this.mNamePanel, 1, 0);
            this.mLayoutPanel.Controls.Add(this.mDurationPicker, 1, 5);
            this.mLayoutPanel.Controls.Add(this.mAlertDelayLabel, 0, 5);
            this.mLayoutPanel.Controls.Add(this.mAlarmCategoryComboBox, 1, 2);
            this.mLayoutPanel.Controls.Add(this.mCategoryLabel, 0, 2);
            this.mLayoutPanel.Controls.Add(this.mCriticalThresholdPanel, 1, 10);
            this.mLayoutPanel.Controls.Add(this.mMajorThresholdPanel, 1, 8);
            this.mLayoutPanel.Controls.Add(this.mMinorThresholdPanel, 1, 6);
            this.mLayoutPanel.Controls.Add(this.mDisabledClassifiersLabel, 0, 13);
            this.mLayoutPanel.Controls.Add(this.mExecuteActionsOnValueChangeLabel, 0, 12);
            this.mLayoutPanel.Controls.Add(this.mClassiferTypeComboBox, 1, 1);
            this.mLayoutPanel.Controls.Add(this.mCriticalThresholdAlertDelayLabel, 0, 11);
            this.mLayoutPanel.Controls.Add(this.mCriticalThresholdLabel, 0, 10);
            this.mLayoutPanel.Controls.Add(this.mMajorThresholdAlertDelayLabel, 0, 9);
            this.mLayoutPanel.Controls.Add(this.mMajorThresholdLabel, 0, 8);
            this.mLayoutPanel.Controls.Add(this.mMinorThresholdAlertDelayLabel, 0, 7);
            this.mLayoutPanel.Controls.Add(this.mMinorThresholdLabel, 0, 6);
            this.mLayoutPanel.Controls.Add(this.mDataSourcePathLabel, 0, 3);
            this.mLayoutPanel.Controls.Add(this.mClassifierTypeLabel, 0, 1);
            this.mLayoutPanel.Controls.Add(this.mNameLabel, 0, 0);
            this.mLayoutPanel.Controls.Add(this.mDataSourcePathTextBox, 1, 3);
            this.mLayoutPanel.Controls.Add(this.mMinorThresholdIntervalPicker, 1, 7);
            this.mLayoutPanel.Controls.Add(this.mMajorThresholdIntervalPicker, 1, 9);
            this.mLayoutPanel.Controls.Add(this.mCriticalThresholdIntervalPicker, 1, 11);
            this.mLayoutPanel.Controls.Add(this.mBoolSeverityLabel, 0, 4);
            this.mLayoutPanel.Controls.Add(this.mBoolSeverityComboBox, 1, 4);
            this.mLayoutPanel.Controls.Add(this.mValueConverterExpressionLabel, 0, 14);
            this.mLayoutPanel.Controls.Add(this.mValueConverterExpressionTextBox, 1, 14);
            this.mLayoutPanel.Controls.Add(this.mExecuteActionsOnValueChangeCheckBox, 1, 12);
            this.mLayoutPanel.Controls.Add(this.mSnoozeLayoutPanel, 1, 15);
            this.mLayoutPanel.Controls.Add(this.mDisabledClassifiersLayout, 1, 13);
            this.mLayoutPanel.Name = "mLayoutPanel";
            // 
            // mNamePanel
            // 
            resources.ApplyResources(this.mNamePanel, "mNamePanel");
            this.mNamePanel.Controls.Add(this.mNameInfoPicture, 1, 0);
            this.mNamePanel.Controls.Add(this.mNameTextBox, 0, 0);
            this.mNamePanel.Name = "mNamePanel";
            // 
            // mNameInfoPicture
            // 
            resources.ApplyResources(this.mNameInfoPicture, "mNameInfoPicture");
            this.mNameInfoPicture.Name = "mNameInfoPicture";
            this.mNameInfoPicture.TabStop = false;
            this.mNameInfoPicture.Click += new System.EventHandler(this.OnNameInfoPictureClick);
            this.mNameInfoPicture.MouseEnter += new System.EventHandler(this.OnNameInfoPictureMouseEnter);
            this.mNameInfoPicture.MouseLeave += new System.EventHandler(this.OnNameInfoPictureMouseLeave);
            // 
            // mNameTextBox
            // 
            resources.ApplyResources(this.mNameTextBox, "mNameTextBox");
            this.mNameTextBox.Name = "mNameTextBox";
            // 
            // mDurationPicker
            // 
            this.mDurationPicker.BackColor = System.Drawing.Color.White;
            this.mDurationPicker.BorderColor = System.Drawing.Color.SteelBlue;
            this.mDurationPicker.ChangeSecondsManually = true;
            this.mDurationPicker.DisplaySeconds = true;
            resources.ApplyResources(this.mDurationPicker, "mDurationPicker");
            this.mDurationPicker.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
            this.mDurationPicker.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.mDurationPicker.Name = "mDurationPicker";
            this.mDurationPicker.Tag = "StartTime";
            this.mDurationPicker.Value = System.TimeSpan.Parse("00:00:00");
            this.mDurationPicker.ValueChanged += new System.EventHandler(this.OnDurationPickerValueChanged);
            // 
            // mAlertDelayLabel
            // 
            resources.ApplyResources(this.mAlertDelayLabel, "mAlertDelayLabel");
            this.mAlertDelayLabel.Name = "mAlertDelayLabel";
            // 
            // mAlarmCategoryComboBox
            // 
            resources.ApplyResources(this.mAlarmCategoryComboBox, "mAlarmCategoryComboBox");
            this.mAlarmCategoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mAlarmCategoryComboBox.FormattingEnabled = true;
            this.mAlarmCategoryComboBox.Name = "mAlarmCategoryComboBox";
            // 
            // mCategoryLabel
            // 
            resources.ApplyResources(this.mCategoryLabel, "mCategoryLabel");
            this.mCategoryLabel.Name = "mCategoryLabel";
            // 
            // mCriticalThresholdPanel
            // 
            resources.ApplyResources(this.mCriticalThresholdPanel, "mCriticalThresholdPanel");
            this.mCriticalThresholdPanel.Controls.Add(this.mCriticalThresholdUpDown, 1, 0);
            this.mCriticalThresholdPanel.Controls.Add(this.mCriticalThresholdTypeComboBox, 0, 0);
            this.mCriticalThresholdPanel.Name = "mCriticalThresholdPanel";
            // 
            // mCriticalThresholdUpDown
            // 
            resources.ApplyResources(this.mCriticalThresholdUpDown, "mCriticalThresholdUpDown");
            this.mCriticalThresholdUpDown.Name = "mCriticalThresholdUpDown";
            // 
            // mCriticalThresholdTypeComboBox
            // 
            resources.ApplyResources(this.mCriticalThresholdTypeComboBox, "mCriticalThresholdTypeComboBox");
            this.mCriticalThresholdTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCriticalThresholdTypeComboBox.FormattingEnabled = true;
            this.mCriticalThresholdTypeComboBox.Name = "mCriticalThresholdTypeComboBox";
            // 
            // mMajorThresholdPanel
            // 
            resources.ApplyResources(this.mMajorThresholdPanel, "mMajorThresholdPanel");
            this.mMajorThresholdPanel.Controls.Add(this.mMajorThresholdUpDown, 1, 0);
            this.mMajorThresholdPanel.Controls.Add(this.mMajorThresholdTypeComboBox, 0, 0);
            this.mMajorThresholdPanel.Name = "mMajorThresholdPanel";
            // 
            // mMajorThresholdUpDown
            // 
            resources.ApplyResources(this.mMajorThresholdUpDown, "mMajorThresholdUpDown");
            this.mMajorThresholdUpDown.Name = "mMajorThresholdUpDown";
            // 
            // mMajorThresholdTypeComboBox
            // 
            resources.ApplyResources(this.mMajorThresholdTypeComboBox, "mMajorThresholdTypeComboBox");
            this.mMajorThresholdTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mMajorThresholdTypeComboBox.FormattingEnabled = true;
            this.mMajorThresholdTypeComboBox.Name = "mMajorThresholdTypeComboBox";
            // 
            // mMinorThresholdPanel
            // 
            resources.ApplyResources(this.mMinorThresholdPanel, "mMinorThresholdPanel");
            this.mMinorThresholdPanel.Controls.Add(this.mMinorThresoldUpDown, 1, 0);
            this.mMinorThresholdPanel.Controls.Add(this.mMinorThresholdTypeComboBox, 0, 0);
            this.mMinorThresholdPanel.Name = "mMinorThresholdPanel";
            // 
            // mMinorThresoldUpDown
            // 
            resources.ApplyResources(this.mMinorThresoldUpDown, "mMinorThresoldUpDown");
            this.mMinorThresoldUpDown.Name = "mMinorThresoldUpDown";
            // 
            // mMinorThresholdTypeComboBox
            // 
            resources.ApplyResources(this.mMinorThresholdTypeComboBox, "mMinorThresholdTypeComboBox");
            this.mMinorThresholdTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mMinorThresholdTypeComboBox.FormattingEnabled = true;
            this.mMinorThresholdTypeComboBox.Name = "mMinorThresholdTypeComboBox";
            // 
            // mDisabledClassifiersLabel
            // 
            resources.ApplyResources(this.mDisabledClassifiersLabel, "mDisabledClassifiersLabel");
            this.mDisabledClassifiersLabel.Name = "mDisabledClassifiersLabel";
            // 
            // mExecuteActionsOnValueChangeLabel
            // 
            resources.ApplyResources(this.mExecuteActionsOnValueChangeLabel, "mExecuteActionsOnValueChangeLabel");
            this.mExecuteActionsOnValueChangeLabel.Name = "mExecuteActionsOnValueChangeLabel";
            // 
            // mClassiferTypeComboBox
            // 
            resources.ApplyResources(this.mClassiferTypeComboBox, "mClassiferTypeComboBox");
            this.mClassiferTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mClassiferTypeComboBox.FormattingEnabled = true;
            this.mClassiferTypeComboBox.Name = "mClassiferTypeComboBox";
            this.mClassiferTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnClassiferTypeChanged);
            // 
            // mCriticalThresholdAlertDelayLabel
            // 
            resources.ApplyResources(this.mCriticalThresholdAlertDelayLabel, "mCriticalThresholdAlertDelayLabel");
            this.mCriticalThresholdAlertDelayLabel.Name = "mCriticalThresholdAlertDelayLabel";
            // 
            // mCriticalThresholdLabel
            // 
            resources.ApplyResources(this.mCriticalThresholdLabel, "mCriticalThresholdLabel");
            this.mCriticalThresholdLabel.Name = "mCriticalThresholdLabel";
            // 
            // mMajorThresholdAlertDelayLabel
            // 
            resources.ApplyResources(this.mMajorThresholdAlertDelayLabel, "mMajorThresholdAlertDelayLabel");
            this.mMajorThresholdAlertDelayLabel.Name = "mMajorThresholdAlertDelayLabel";
            // 
            // mMajorThresholdLabel
            // 
            resources.ApplyResources(this.mMajorThresholdLabel, "mMajorThresholdLabel");
            this.mMajorThresholdLabel.Name = "mMajorThresholdLabel";
            // 
            // mMinorThresholdAlertDelayLabel
            // 
            resources.ApplyResources(this.mMinorThresholdAlertDelayLabel, "mMinorThresholdAlertDelayLabel");
            this.mMinorThresholdAlertDelayLabel.Name = "mMinorThresholdAlertDelayLabel";
            // 
            // mMinorThresholdLabel
            // 
            resources.ApplyResources(this.mMinorThresholdLabel, "mMinorThresholdLabel");
            this.mMinorThresholdLabel.Name = "mMinorThresholdLabel";
            // 
            // mDataSourcePathLabel
            // 
            resources.ApplyResources(this.mDataSourcePathLabel, "mDataSourcePathLabel");
            this.mDataSourcePathLabel.Name = "mDataSourcePathLabel";
            // 
            // mClassifierTypeLabel
            // 
            resources.ApplyResources(this.mClassifierTypeLabel, "mClassifierTypeLabel");
            this.mClassifierTypeLabel.Name = "mClassifierTypeLabel";
            // 
            // mNameLabel
            // 
            resources.ApplyResources(this.mNameLabel, "mNameLabel");
            this.mNameLabel.Name = "mNameLabel";
            // 
            // mDataSourcePathTextBox
            // 
            resources.ApplyResources(this.mDataSourcePathTextBox, "mDataSourcePathTextBox");
            this.mDataSourcePathTextBox.Name = "mDataSourcePathTextBox";
            // 
            // mMinorThresholdIntervalPicker
            // 
            this.mMinorThresholdIntervalPicker.BackColor = System.Drawing.Color.White;
            this.mMinorThresholdIntervalPicker.BorderColor = System.Drawing.Color.SteelBlue;
            this.mMinorThresholdIntervalPicker.ChangeSecondsManually = true;
            this.mMinorThresholdIntervalPicker.DisplaySeconds = true;
            resources.ApplyResources(this.mMinorThresholdIntervalPicker, "mMinorThresholdIntervalPicker");
            this.mMinorThresholdIntervalPicker.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
            this.mMinorThresholdIntervalPicker.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.mMinorThresholdIntervalPicker.Name = "mMinorThresholdIntervalPicker";
            this.mMinorThresholdIntervalPicker.Tag = "StartTime";
            this.mMinorThresholdIntervalPicker.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // mMajorThresholdIntervalPicker
            // 
            this.mMajorThresholdIntervalPicker.BackColor = System.Drawing.Color.White;
            this.mMajorThresholdIntervalPicker.BorderColor = System.Drawing.Color.SteelBlue;
            this.mMajorThresholdIntervalPicker.ChangeSecondsManually = true;
            this.mMajorThresholdIntervalPicker.DisplaySeconds = true;
            resources.ApplyResources(this.mMajorThresholdIntervalPicker, "mMajorThresholdIntervalPicker");
            this.mMajorThresholdIntervalPicker.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
            this.mMajorThresholdIntervalPicker.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.mMajorThresholdIntervalPicker.Name = "mMajorThresholdIntervalPicker";
            this.mMajorThresholdIntervalPicker.Tag = "StartTime";
            this.mMajorThresholdIntervalPicker.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // mCriticalThresholdIntervalPicker
            // 
            this.mCriticalThresholdIntervalPicker.BackColor = System.Drawing.Color.White;
            this.mCriticalThresholdIntervalPicker.BorderColor = System.Drawing.Color.SteelBlue;
            this.mCriticalThresholdIntervalPicker.ChangeSecondsManually = true;
            this.mCriticalThresholdIntervalPicker.DisplaySeconds = true;
            resources.ApplyResources(this.mCriticalThresholdIntervalPicker, "mCriticalThresholdIntervalPicker");
            this.mCriticalThresholdIntervalPicker.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
            this.mCriticalThresholdIntervalPicker.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.mCriticalThresholdIntervalPicker.Name = "mCriticalThresholdIntervalPicker";
            this.mCriticalThresholdIntervalPicker.Tag = "StartTime";
            this.mCriticalThresholdIntervalPicker.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // mBoolSeverityLabel
            // 
            resources.ApplyResources(this.mBoolSeverityLabel, "mBoolSeverityLabel");
            this.mBoolSeverityLabel.Name = "mBoolSeverityLabel";
            // 
            // mBoolSeverityComboBox
            // 
            resources.ApplyResources(this.mBoolSeverityComboBox, "mBoolSeverityComboBox");
            this.mBoolSeverityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mBoolSeverityComboBox.FormattingEnabled = true;
            this.mBoolSeverityComboBox.Name = "mBoolSeverityComboBox";
            this.mBoolSeverityComboBox.SelectedIndexChanged += new System.EventHandler(this.OnBoolSeverityComboBoxSelectedIndexChanged);
            // 
            // mValueConverterExpressionLabel
            // 
            resources.ApplyResources(this.mValueConverterExpressionLabel, "mValueConverterExpressionLabel");
            this.mValueConverterExpressionLabel.Name = "mValueConverterExpressionLabel";
            // 
            // mValueConverterExpressionTextBox
            // 
            resources.ApplyResources(this.mValueConverterExpressionTextBox, "mValueConverterExpressionTextBox");
            this.mValueConverterExpressionTextBox.Name = "mValueConverterExpressionTextBox";
            // 
            // mExecuteActionsOnValueChangeCheckBox
            // 
            resources.ApplyResources(this.mExecuteActionsOnValueChangeCheckBox, "mExecuteActionsOnValueChangeCheckBox");
            this.mExecuteActionsOnValueChangeCheckBox.Name = "mExecuteActionsOnValueChangeCheckBox";
            this.mExecuteActionsOnValueChangeCheckBox.UseVisualStyleBackColor = true;
            // 
            // mSnoozeLayoutPanel
            // 
            resources.ApplyResources(this.mSnoozeLayoutPanel, "mSnoozeLayoutPanel");
            this.mSnoozeLayoutPanel.Controls.Add(this.mSnoozeButton);
            this.mSnoozeLayoutPanel.Controls.Add(this.mPermanentSnoozeButton);
            this.mSnoozeLayoutPanel.Name = "mSnoozeLayoutPanel";
            // 
            // mSnoozeButton
            // 
            resources.ApplyResources(this.mSnoozeButton, "mSnoozeButton");
            this.mSnoozeButton.Name = "mSnoozeButton";
            this.mSnoozeButton.UseVisualStyleBackColor = true;
            // 
            // mPermanentSnoozeButton
            // 
            resources.ApplyResources(this.mPermanentSnoozeButton, "mPermanentSnoozeButton");
            this.mPermanentSnoozeButton.Name = "mPermanentSnoozeButton";
            this.mPermanentSnoozeButton.UseVisualStyleBackColor = true;
            this.mPermanentSnoozeButton.Click += new System.EventHandler(this.OnPermanentSnoozeButtonClick);
            // 
            // mDisabledClassifiersLayout
            // 
            resources.ApplyResources(this.mDisabledClassifiersLayout, "mDisabledClassifiersLayout");
            this.mDisabledClassifiersLayout.Controls.Add(this.mClearClassifiersButton, 2, 0);
            this.mDisabledClassifiersLayout.Controls.Add(this.mDisableClassifiersButton, 1, 0);
            this.mDisabledClassifiersLayout.Controls.Add(this.mDisabledClassifiersTextBox, 0, 0);
            this.mDisabledClassifiersLayout.Name = "mDisabledClassifiersLayout";
            // 
            // mClearClassifiersButton
            // 
            resources.ApplyResources(this.mClearClassifiersButton, "mClearClassifiersButton");
            this.mClearClassifiersButton.Name = "mClearClassifiersButton";
            this.mClearClassifiersButton.UseVisualStyleBackColor = true;
            this.mClearClassifiersButton.Click += new System.EventHandler(this.OnClearClassifiersButtonClick);
            // 
            // mDisableClassifiersButton
            // 
            resources.ApplyResources(this.mDisableClassifiersButton, "mDisableClassifiersButton");
            this.mDisableClassifiersButton.Name = "mDisableClassifiersButton";
            this.mDisableClassifiersButton.UseVisualStyleBackColor = true;
            this.mDisableClassifiersButton.Click += new System.EventHandler(this.OnDisabledClassifierButtonClick);
            // 
            // mDisabledClassifiersTextBox
            // 
            resources.ApplyResources(this.mDisabledClassifiersTextBox, "mDisabledClassifiersTextBox");
            this.mDisabledClassifiersTextBox.Name = "mDisabledClassifiersTextBox";
            this.mDisabledClassifiersTextBox.ReadOnly = true;
            // 
            // mBusinessHoursPicker
            // 
            this.mBusinessHoursPicker.CustomHandlingOfClear = false;
            resources.ApplyResources(this.mBusinessHoursPicker, "mBusinessHoursPicker");
            this.mBusinessHoursPicker.Name = "mBusinessHoursPicker";
            this.mBusinessHoursPicker.ShowClearButton = false;
            this.mBusinessHoursPicker.ShowLaunchButton = false;
            this.mBusinessHoursPicker.ShowLaunchButtonOnDisabled = true;
            this.mBusinessHoursPicker.LaunchSelectionDialog += new System.EventHandler(this.OnBusinessHoursPickerLaunchSelectionDialog);
            // 
            // mActionLayoutPanel
            // 
            resources.ApplyResources(this.mActionLayoutPanel, "mActionLayoutPanel");
            this.mActionLayoutPanel.Controls.Add(this.mServiceRestartGroupBox, 0, 1);
            this.mActionLayoutPanel.Controls.Add(this.mEmailActionGroupBox, 0, 0);
            this.mActionLayoutPanel.Name = "mActionLayoutPanel";
            // 
            // mServiceRestartGroupBox
            // 
            this.mServiceRestartGroupBox.Controls.Add(this.mServicesGroupBox);
            this.mServiceRestartGroupBox.Controls.Add(this.mServiceRestartActionLayoutPanel);
            resources.ApplyResources(this.mServiceRestartGroupBox, "mServiceRestartGroupBox");
            this.mServiceRestartGroupBox.Name = "mServiceRestartGroupBox";
            this.mServiceRestartGroupBox.TabStop = false;
            // 
            // mServicesGroupBox
            // 
            this.mServicesGroupBox.Controls.Add(this.mServicesListBox);
            this.mServicesGroupBox.Controls.Add(this.mAddRemoveServiceLayoutPanel);
            resources.ApplyResources(this.mServicesGroupBox, "mServicesGroupBox");
            this.mServicesGroupBox.Name = "mServicesGroupBox";
            this.mServicesGroupBox.TabStop = false;
            // 
            // mServicesListBox
            // 
            resources.ApplyResources(this.mServicesListBox, "mServicesListBox");
            this.mServicesListBox.FormattingEnabled = true;
            this.mServicesListBox.Name = "mServicesListBox";
            this.mServicesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.mServicesListBox.SelectedIndexChanged += new System.EventHandler(this.OnServicesListBoxSelectedIndexChanged);
            // 
            // mAddRemoveServiceLayoutPanel
            // 
            this.mAddRemoveServiceLayoutPanel.Controls.Add(this.mRemoveServiceButton);
            this.mAddRemoveServiceLayoutPanel.Controls.Add(this.mAddServiceButton);
            this.mAddRemoveServiceLayoutPanel.Controls.Add(this.mServiceNameTextBox);
            resources.ApplyResources(this.mAddRemoveServiceLayoutPanel, "mAddRemoveServiceLayoutPanel");
            this.mAddRemoveServiceLayoutPanel.Name = "mAddRemoveServiceLayoutPanel";
            // 
            // mRemoveServiceButton
            // 
            resources.ApplyResources(this.mRemoveServiceButton, "mRemoveServiceButton");
            this.mRemoveServiceButton.Name = "mRemoveServiceButton";
            this.mRemoveServiceButton.UseVisualStyleBackColor = true;
            this.mRemoveServiceButton.Click += new System.EventHandler(this.OnRemoveServiceButtonClick);
            // 
            // mAddServiceButton
            // 
            resources.ApplyResources(this.mAddServiceButton, "mAddServiceButton");
            this.mAddServiceButton.Name = "mAddServiceButton";
            this.mAddServiceButton.UseVisualStyleBackColor = true;
            this.mAddServiceButton.Click += new System.EventHandler(this.OnAddServiceButtonClick);
            // 
            // mServiceNameTextBox
            // 
            resources.ApplyResources(this.mServiceNameTextBox, "mServiceNameTextBox");
            this.mServiceNameTextBox.Name = "mServiceNameTextBox";
            // 
            // mServiceRestartActionLayoutPanel
            // 
            this.mServiceRestartActionLayoutPanel.Controls.Add(this.mServiceRestartEnabledCheckBox);
            resources.ApplyResources(this.mServiceRestartActionLayoutPanel, "mServiceRestartActionLayoutPanel");
            this.mServiceRestartActionLayoutPanel.Name = "mServiceRestartActionLayoutPanel";
            // 
            // mServiceRestartEnabledCheckBox
            // 
            resources.ApplyResources(this.mServiceRestartEnabledCheckBox, "mServiceRestartEnabledCheckBox");
            this.mServiceRestartEnabledCheckBox.Name = "mServiceRestartEnabledCheckBox";
            this.mServiceRestartEnabledCheckBox.UseVisualStyleBackColor = true;
            // 
            // mEmailActionGroupBox
            // 
            this.mEmailActionGroupBox.Controls.Add(this.mBusinessHoursLayoutPanel);
            this.mEmailActionGroupBox.Controls.Add(this.mEmailActionEnableCheckBox);
            resources.ApplyResources(this.mEmailActionGroupBox, "mEmailActionGroupBox");
            this.mEmailActionGroupBox.Name = "mEmailActionGroupBox";
            this.mEmailActionGroupBox.TabStop = false;
            // 
            // mBusinessHoursLayoutPanel
            // 
            resources.ApplyResources(this.mBusinessHoursLayoutPanel, "mBusinessHoursLayoutPanel");
            this.mBusinessHoursLayoutPanel.Controls.Add(this.mIgnoreBusinessHoursOnCriticalStatusCheckBox, 1, 1);
            this.mBusinessHoursLayoutPanel.Controls.Add(this.mBusinessHoursPicker, 1, 0);
            this.mBusinessHoursLayoutPanel.Controls.Add(this.mBusinessHoursLabel, 0, 0);
            this.mBusinessHoursLayoutPanel.Controls.Add(this.mIgnoreBusinessHoursForCriticalAlertsLabel, 0, 1);
            this.mBusinessHoursLayoutPanel.Name = "mBusinessHoursLayoutPanel";
            // 
            // mIgnoreBusinessHoursOnCriticalStatusCheckBox
            // 
            resources.ApplyResources(this.mIgnoreBusinessHoursOnCriticalStatusCheckBox, "mIgnoreBusinessHoursOnCriticalStatusCheckBox");
            this.mIgnoreBusinessHoursOnCriticalStatusCheckBox.Name = "mIgnoreBusinessHoursOnCriticalStatusCheckBox";
            this.mIgnoreBusinessHoursOnCriticalStatusCheckBox.UseVisualStyleBackColor = true;
            // 
            // mBusinessHoursLabel
            // 
            resources.ApplyResources(this.mBusinessHoursLabel, "mBusinessHoursLabel");
            this.mBusinessHoursLabel.Name = "mBusinessHoursLabel";
            // 
            // mIgnoreBusinessHoursForCriticalAlertsLabel
            // 
            resources.ApplyResources(this.mIgnoreBusinessHoursForCriticalAlertsLabel, "mIgnoreBusinessHoursForCriticalAlertsLabel");
            this.mIgnoreBusinessHoursForCriticalAlertsLabel.Name = "mIgnoreBusinessHoursForCriticalAlertsLabel";
            // 
            // mEmailActionEnableCheckBox
            // 
            resources.ApplyResources(this.mEmailActionEnableCheckBox, "mEmailActionEnableCheckBox");
            this.mEmailActionEnableCheckBox.Name = "mEmailActionEnableCheckBox";
            this.mEmailActionEnableCheckBox.UseVisualStyleBackColor = true;
            this.mEmailActionEnableCheckBox.CheckedChanged += new System.EventHandler(this.OnEmailActionEnabledCheckBoxCheckedChanged);
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.mGeneralTab);
            this.mTabControl.Controls.Add(this.mActionsTab);
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.FocusOnTabClick = false;
            this.mTabControl.InactiveTabColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.mTabControl.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererMetro);
            // 
            // mActionsTab
            // 
            resources.ApplyResources(this.mActionsTab, "mActionsTab");
            this.mActionsTab.Controls.Add(this.mActionLayoutPanel);
            this.mActionsTab.Image = null;
            this.mActionsTab.ImageSize = new System.Drawing.Size(16, 16);
            this.mActionsTab.Name = "mActionsTab";
            this.mActionsTab.ShowCloseButton = true;
            this.mActionsTab.TabBackColor = System.Drawing.Color.Transparent;
            this.mActionsTab.ThemesEnabled = false;
            // 
            // mGeneralTab
            // 
            resources.ApplyResources(this.mGeneralTab, "mGeneralTab");
            this.mGeneralTab.Controls.Add(this.mLayoutPanel);
            this.mGeneralTab.Image = null;
            this.mGeneralTab.ImageSize = new System.Drawing.Size(16, 16);
            this.mGeneralTab.Name = "mGeneralTab";
            this.mGeneralTab.ShowCloseButton = true;
            this.mGeneralTab.TabBackColor = System.Drawing.Color.Transparent;
            this.mGeneralTab.ThemesEnabled = false;
            // 
            // AlarmConfigPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AlarmConfigPage";
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.mLayoutPanel.ResumeLayout(false);
            this.mLayoutPanel.PerformLayout();
            this.mNamePanel.ResumeLayout(false);
            this.mNamePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mNameInfoPicture)).EndInit();
            this.mCriticalThresholdPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mCriticalThresholdUpDown)).EndInit();
            this.mMajorThresholdPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mMajorThresholdUpDown)).EndInit();
            this.mMinorThresholdPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mMinorThresoldUpDown)).EndInit();
            this.mSnoozeLayoutPanel.ResumeLayout(false);
            this.mSnoozeLayoutPanel.PerformLayout();
            this.mDisabledClassifiersLayout.ResumeLayout(false);
            this.mDisabledClassifiersLayout.PerformLayout();
            this.mActionLayoutPanel.ResumeLayout(false);
            this.mServiceRestartGroupBox.ResumeLayout(false);
            this.mServicesGroupBox.ResumeLayout(false);
            this.mAddRemoveServiceLayoutPanel.ResumeLayout(false);
            this.mAddRemoveServiceLayoutPanel.PerformLayout();
            this.mServiceRestartActionLayoutPanel.ResumeLayout(false);
            this.mServiceRestartActionLayoutPanel.PerformLayout();
            this.mEmailActionGroupBox.ResumeLayout(false);
            this.mEmailActionGroupBox.PerformLayout();
            this.mBusinessHoursLayoutPanel.ResumeLayout(false);
            this.mBusinessHoursLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTabControl)).EndInit();
            this.mTabControl.ResumeLayout(false);
            this.mActionsTab.ResumeLayout(false);
            this.mGeneralTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
