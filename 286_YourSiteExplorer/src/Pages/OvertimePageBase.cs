/*
 * Edits an Overtime record in a Windows Forms page: its name, its pay rate multiplier, its color,
 * and one of four trigger conditions, which are hours worked per day or week, chosen weekdays, a
 * day of the year, or a holiday. LoadState suspends binding, fills the holiday list, binds each
 * control to an Overtime property by name, calls the base load and then initializeControls. The
 * change handlers enable a condition's sub-controls only while that condition is selected. They
 * clear the sub-controls when the condition is deselected and seed defaults when it is newly
 * chosen. BindingSuspended stops loading from triggering those resets and defaults. The color
 * drop-down hosts overtimeColorUIControl and paints a swatch of the selected color.
 */
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Types;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// OvertimePage base.
    /// </summary>
    public class OvertimePageBase : DataPageBase
    {
        #region Data Members

        /// <summary>
        /// A set of resources in containers.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Gets or sets the overtimeColorUIControl.
        /// </summary>
        private Syncfusion.Windows.Forms.ColorUIControl overtimeColorUIControl;

        /// <summary>
        /// Gets or sets the label5.
        /// </summary>
        protected Label label5;

        /// <summary>
        /// Gets or sets the overtimeNameTextBox.
        /// </summary>
        protected TextBox overtimeNameTextBox;

        /// <summary>
        /// Gets or sets the groupBox3.
        /// </summary>
        protected GroupBox groupBox3;

        /// <summary>
        /// Gets or sets the groupBox1.
        /// </summary>
        protected GroupBox groupBox1;

        /// <summary>
        /// Gets or sets the label2.
        /// </summary>
        protected Label label2;

        /// <summary>
        /// Gets or sets the label1.
        /// </summary>
        protected Label label1;

        /// <summary>
        /// Gets or sets the overtimeColorPicker.
        /// </summary>
        protected Syncfusion.Windows.Forms.Tools.ComboDropDown overtimeColorPicker;

        /// <summary>
        /// Gets or sets the groupBox2.
        /// </summary>
        protected GroupBox groupBox2;

        /// <summary>
        /// Gets or sets the hoursWorkedConditionRadioButton.
        /// </summary>
        protected RadioButton hoursWorkedConditionRadioButton;

        /// <summary>
        /// Gets or sets the label4.
        /// </summary>
        protected Label label4;

        /// <summary>
        /// Gets or sets the weeklyHoursWorkedCheckBox.
        /// </summary>
        protected CheckBox weeklyHoursWorkedCheckBox;

        /// <summary>
        /// Gets or sets the label3.
        /// </summary>
        protected Label label3;

        /// <summary>
        /// Gets or sets the dailyHoursWorkedCheckBox.
        /// </summary>
        protected CheckBox dailyHoursWorkedCheckBox;

        /// <summary>
        /// Gets or sets the daysWorkedConditionRadioButton.
        /// </summary>
        protected RadioButton daysWorkedConditionRadioButton;

        /// <summary>
        /// Gets or sets the mondayCheckBox.
        /// </summary>
        protected CheckBox mondayCheckBox;

        /// <summary>
        /// Gets or sets the holdiayComboBox.
        /// </summary>
        protected ComboBox holdiayComboBox;

        /// <summary>
        /// Gets or sets the holidayWorkedRadioButton.
        /// </summary>
        protected RadioButton holidayWorkedRadioButton;

        /// <summary>
        /// Gets or sets the dayOfYearDateTimePicker.
        /// </summary>
        protected DateTimePicker dayOfYearDateTimePicker;

        /// <summary>
        /// Gets or sets the dayOfYearWorkedRadioButton.
        /// </summary>
        protected RadioButton dayOfYearWorkedRadioButton;

        /// <summary>
        /// Gets or sets the sundayCheckBox.
        /// </summary>
        protected CheckBox sundayCheckBox;

        /// <summary>
        /// Gets or sets the saturdayCheckBox.
        /// </summary>
        protected CheckBox saturdayCheckBox;

        /// <summary>
        /// Gets or sets the fridayCheckBox.
        /// </summary>
        protected CheckBox fridayCheckBox;

        /// <summary>
        /// Gets or sets the thursdayCheckBox.
        /// </summary>
        protected CheckBox thursdayCheckBox;

        /// <summary>
        /// Gets or sets the wednesdayCheckBox.
        /// </summary>
        protected CheckBox wednesdayCheckBox;

        /// <summary>
        /// Gets or sets the tuesdayCheckBox.
        /// </summary>
        protected CheckBox tuesdayCheckBox;

        /// <summary>
        /// Gets or sets the dailyHoursWorkedTimeSpanEdit.
        /// </summary>
        protected jaltaRen.CustomControls.CellModel.TimeSpanEditControl dailyHoursWorkedTimeSpanEdit;

        /// <summary>
        /// Gets or sets the weeklyHoursWorkedTimeSpanEdit.
        /// </summary>
        protected jaltaRen.CustomControls.CellModel.TimeSpanEditControl weeklyHoursWorkedTimeSpanEdit;

        /// <summary>
        /// Gets or sets the payRateMultiplierNumericUpDown.
        /// </summary>
        protected jaltaRen.CustomControls.CellModel.NullableNumericUpDown payRateMultiplierNumericUpDown;

        #endregion Data Members

        /// <summary>
        /// Initializes a new instance of the <see cref="OvertimePageBase"/> class.
        /// </summary>
        public OvertimePageBase()
        {
            // Builds the designer layout and hooks every handler below. The controls exist only
            // after this call, so LoadState and the handlers depend on it having run.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the Overtime value for this page.
        /// </summary>
        public Overtime DataSource
        {
            // The as cast yields null when the base page holds no data source or holds one of
            // another type, so callers must allow for null.
            get { return base.DataSource as Overtime; }
        }

        /// <summary>
        /// Gets the recommended size for the page.
        /// </summary>
        public virtual int RecommendedSize
        {
            // Returns a fixed 500 here. Because the property is virtual, derived pages can return
            // their own value.
            get { return 500; }
        }

        /// <summary>
        /// Loads the state.
        /// </summary>
        public override void LoadState()
        {
            // Raised before any binding, so the handlers that fire while bound values are pushed
            // into the controls skip their user-only side effects. These include zeroing a time
            // edit, stamping the current date, or clearing the hour check boxes.
            this.BindingSuspended = true;

            HolidayCollection holidays = LookUpManager.HolidaysWithBlank;

            // The holiday condition can be chosen only when the collection has more than one
            // entry. With zero or one entry the radio button stays disabled.
            holidayWorkedRadioButton.Enabled = holidays.Count > 1;

            // With these settings the combo shows each holiday's FullName, while its selected
            // value is the ID. The ID is the form that the HolidayID binding below reads and
            // writes.
            this.holdiayComboBox.DataSource = holidays;
            this.holdiayComboBox.DisplayMember = "FullName";
            this.holdiayComboBox.ValueMember = "ID";

            // Each BindingInfo pairs a control with an Overtime property named by a string. A
            // misspelled name is not caught by the compiler, so any rename on the data object must
            // be mirrored here.
            this.AddBoundControl(new BindingInfo(this.overtimeNameTextBox, "Name"));
            // The designer gives this control two decimal places, a step of 0.25 and a starting
            // value of 1.5. The binding then replaces that value with RateMultiplier.
            this.AddBoundControl(new BindingInfo(this.payRateMultiplierNumericUpDown, "RateMultiplier"));
            this.AddBoundControl(new BindingInfo(this.overtimeColorUIControl, "Color"));
            // All four condition radio buttons sit in groupBox2, so Windows Forms lets only one be
            // checked at a time. Each is bound to its own flag: IsTimeWorkedTriggered,
            // IsDayOfWeekTriggered, IsDayOfYearTriggered or IsHolidayTriggered.
            this.AddBoundControl(new BindingInfo(this.hoursWorkedConditionRadioButton, "IsTimeWorkedTriggered"));
            this.AddBoundControl(new BindingInfo(this.dailyHoursWorkedCheckBox, "IsBasedOnDailyTimeWorked"));
            this.AddBoundControl(new BindingInfo(this.dailyHoursWorkedTimeSpanEdit, "DailyTimeWorked"));
            this.AddBoundControl(new BindingInfo(this.weeklyHoursWorkedCheckBox, "IsBasedOnWeeklyTimeWorked"));
            this.AddBoundControl(new BindingInfo(this.weeklyHoursWorkedTimeSpanEdit, "WeeklyTimeWorked"));
            this.AddBoundControl(new BindingInfo(this.daysWorkedConditionRadioButton, "IsDayOfWeekTriggered"));
            this.AddBoundControl(new BindingInfo(this.mondayCheckBox, "Monday"));
            this.AddBoundControl(new BindingInfo(this.tuesdayCheckBox, "Tuesday"));
            this.AddBoundControl(new BindingInfo(this.wednesdayCheckBox, "Wednesday"));
            this.AddBoundControl(new BindingInfo(this.thursdayCheckBox, "Thursday"));
            this.AddBoundControl(new BindingInfo(this.fridayCheckBox, "Friday"));
            this.AddBoundControl(new BindingInfo(this.saturdayCheckBox, "Saturday"));
            this.AddBoundControl(new BindingInfo(this.sundayCheckBox, "Sunday"));
            this.AddBoundControl(new BindingInfo(this.dayOfYearWorkedRadioButton, "IsDayOfYearTriggered"));
            this.AddBoundControl(new BindingInfo(this.dayOfYearDateTimePicker, "DayOfYear"));
            this.AddBoundControl(new BindingInfo(this.holidayWorkedRadioButton, "IsHolidayTriggered"));
            this.AddBoundControl(new BindingInfo(this.holdiayComboBox, "HolidayID"));

            // Every binding is registered before the base load runs. Enabled states are computed
            // afterwards, from the values now in the controls rather than the designer defaults.
            base.LoadState();

            this.initializeControls();

            // Forces a repaint, so overtimeColorPicker_Paint draws the swatch in the color just
            // bound to overtimeColorUIControl.
            this.overtimeColorPicker.Invalidate();
        }

        /// <summary>
        /// Focuses the first control.
        /// </summary>
        public override void FocusFirstControl()
        {
            // Puts the cursor in the name box, the field in groupBox3.
            this.overtimeNameTextBox.Focus();
        }

        /// <summary>
        /// Apps the after save.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The events.</param>
        protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            // The base handler runs first, and then the enabled states are recomputed from the
            // controls' current values.
            base.App_AfterSave(sender, e);
            this.initializeControls();
        }

        /// <summary>
        /// Intialize controls.
        /// </summary>
        private void initializeControls()
        {
            // Calls the handlers directly, not through events, to apply their enable rules once.
            // The day-of-year picker is set inline because its handler would also overwrite the
            // date with DateTime.Now whenever binding is not suspended.
            this.hoursWorkedConditionRadioButton_CheckedChanged(this, EventArgs.Empty);
            this.daysWorkedConditionRadioButton_CheckedChanged(this, EventArgs.Empty);
            this.dayOfYearDateTimePicker.Enabled = this.dayOfYearWorkedRadioButton.Checked;
            this.holidayWorkedRadioButton_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Color Selected event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The events.</param>
        private void overtimeColorUIControl_ColorSelected(object sender, EventArgs e)
        {
            // Closes the drop-down as soon as a color is picked, then moves focus to the
            // multiplier.
            this.overtimeColorPicker.PopupContainer.HidePopup();
            this.payRateMultiplierNumericUpDown.Focus();
        }

        private void overtimeColorPicker_Paint(object sender, PaintEventArgs e)
        {
            // The swatch is half the control width and 7 pixels shorter than the control, offset 3
            // pixels from the corner. For example, a 120 by 24 control gives a 60 by 17 swatch at (3,
            // 3).
            int width = (int)(this.overtimeColorPicker.ClientRectangle.Width / 2);
            int height = this.overtimeColorPicker.ClientRectangle.Height - 7;

            Rectangle display = new Rectangle(3, 3, width, height);

            // The using block disposes the brush after each paint. The black border is drawn after
            // the fill, so it stays visible on top of the swatch.
            using (SolidBrush brush = new SolidBrush(this.overtimeColorUIControl.SelectedColor))
            {
                e.Graphics.FillRectangle(brush, display);
            }

            e.Graphics.DrawRectangle(Pens.Black, display);
        }

        /// <summary>
        /// Check change event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The events.</param>
        private void hoursWorkedConditionRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // A time edit is enabled only when its check box is both enabled and checked. For
            // example, with the condition deselected both check boxes are disabled, so both edits
            // are disabled even if the boxes stay checked.
            this.dailyHoursWorkedCheckBox.Enabled =
                this.hoursWorkedConditionRadioButton.Checked;

            this.dailyHoursWorkedTimeSpanEdit.Enabled =
                this.dailyHoursWorkedCheckBox.Enabled &&
                this.dailyHoursWorkedCheckBox.CheckState == CheckState.Checked;

            this.weeklyHoursWorkedCheckBox.Enabled =
                this.hoursWorkedConditionRadioButton.Checked;

            this.weeklyHoursWorkedTimeSpanEdit.Enabled =
                this.weeklyHoursWorkedCheckBox.Enabled &&
                this.weeklyHoursWorkedCheckBox.CheckState == CheckState.Checked;

            // Only a deselection made outside loading clears the two check boxes. Each change
            // raises that box's CheckStateChanged handler, which disables its time edit and sets
            // it to null. During loading the bound check states are kept.
            if (!this.BindingSuspended && !this.hoursWorkedConditionRadioButton.Checked)
            {
                this.dailyHoursWorkedCheckBox.CheckState = CheckState.Unchecked;
                this.weeklyHoursWorkedCheckBox.CheckState = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// Check state changed event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The events.</param>
        private void dailyHoursWorkedCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            this.dailyHoursWorkedTimeSpanEdit.Enabled =
                this.dailyHoursWorkedCheckBox.Enabled &&
                this.dailyHoursWorkedCheckBox.CheckState == CheckState.Checked;

            // IsNull follows the enabled state, so an unchecked or disabled box leaves the edit
            // empty rather than showing an old time.
            this.dailyHoursWorkedTimeSpanEdit.IsNull = !this.dailyHoursWorkedTimeSpanEdit.Enabled;

            // A check made outside loading starts the edit at zero. The designer limits the daily
            // value to the range 00:00:00 through 1.00:00:00, one day.
            if (!this.BindingSuspended && this.dailyHoursWorkedCheckBox.CheckState == CheckState.Checked)
            {
                this.dailyHoursWorkedTimeSpanEdit.Value = TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Check state changed event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The events.</param>
        private void weeklyHoursWorkedCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            this.weeklyHoursWorkedTimeSpanEdit.Enabled =
                this.weeklyHoursWorkedCheckBox.Enabled &&
                this.weeklyHoursWorkedCheckBox.CheckState == CheckState.Checked;

            // Mirrors the daily handler: the edit is enabled and non-null only while the box is
            // enabled and checked.
            this.weeklyHoursWorkedTimeSpanEdit.IsNull = !this.weeklyHoursWorkedTimeSpanEdit.Enabled;

            // A check made outside loading starts at zero. The weekly range set by the designer
            // runs from 00:00:00 through 7.00:00:00, seven days.
            if (!this.BindingSuspended && this.weeklyHoursWorkedCheckBox.CheckState == CheckState.Checked)
            {
                this.weeklyHoursWorkedTimeSpanEdit.Value = TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Check change event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The events.</param>
        private void daysWorkedConditionRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The seven day check boxes can be used only while the days-worked condition is
            // selected.
            this.mondayCheckBox.Enabled = this.daysWorkedConditionRadioButton.Checked;
            this.tuesdayCheckBox.Enabled = this.daysWorkedConditionRadioButton.Checked;
            this.wednesdayCheckBox.Enabled = this.daysWorkedConditionRadioButton.Checked;
            this.thursdayCheckBox.Enabled = this.daysWorkedConditionRadioButton.Checked;
            this.fridayCheckBox.Enabled = this.daysWorkedConditionRadioButton.Checked;
            this.saturdayCheckBox.Enabled = this.daysWorkedConditionRadioButton.Checked;
            this.sundayCheckBox.Enabled = this.daysWorkedConditionRadioButton.Checked;

            // On deselection every day is cleared, with BindingSuspended raised around the
            // changes. The flag is set to false afterwards, whatever value it held before, and
            // this branch runs even during loading.
            if (!this.daysWorkedConditionRadioButton.Checked)
            {
                this.BindingSuspended = true;
                this.mondayCheckBox.CheckState = CheckState.Unchecked;
                this.tuesdayCheckBox.CheckState = CheckState.Unchecked;
                this.wednesdayCheckBox.CheckState = CheckState.Unchecked;
                this.thursdayCheckBox.CheckState = CheckState.Unchecked;
                this.fridayCheckBox.CheckState = CheckState.Unchecked;
                this.saturdayCheckBox.CheckState = CheckState.Unchecked;
                this.sundayCheckBox.CheckState = CheckState.Unchecked;
                this.BindingSuspended = false;
            }
        }

        /// <summary>
        /// Check change event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The events.</param>
        private void dayOfYearWorkedRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The date picker follows its radio button, and this also runs when the radio is
            // cleared by another condition being selected.
            this.dayOfYearDateTimePicker.Enabled = this.dayOfYearWorkedRadioButton.Checked;

            // When the condition is selected outside loading, the date starts at the current date
            // and time.
            if (!this.BindingSuspended && this.dayOfYearWorkedRadioButton.Checked)
            {
                this.dayOfYearDateTimePicker.Value = DateTime.Now;
            }
        }

        /// <summary>
        /// Check change event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The events.</param>
        private void holidayWorkedRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Only the enabled state changes here; the selected holiday is left as it is when the
            // condition is deselected.
            this.holdiayComboBox.Enabled = this.holidayWorkedRadioButton.Checked;
        }

        /// <summary>
        /// Values changed event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The events.</param>
        private void dailyHoursWorkedTimeSpanEdit_ValueChanged(object sender, EventArgs e)
        {
            // TimeSpan.MinValue is treated as no value, and the edit shows it as empty.
            if (this.dailyHoursWorkedTimeSpanEdit.Value == TimeSpan.MinValue)
            {
                this.dailyHoursWorkedTimeSpanEdit.IsNull = true;
            }

            // A value change outside loading while the box is Indeterminate promotes the box to
            // Checked, which in turn runs dailyHoursWorkedCheckBox_CheckStateChanged.
            if (!this.BindingSuspended
                && this.dailyHoursWorkedCheckBox.CheckState == CheckState.Indeterminate)
            {
                this.dailyHoursWorkedCheckBox.CheckState = CheckState.Checked;
            }
        }

        /// <summary>
        /// Values changed event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The events.</param>
        private void weeklyHoursWorkedTimeSpanEdit_ValueChanged(object sender, EventArgs e)
        {
            // As in the daily edit, TimeSpan.MinValue means no value.
            if (this.weeklyHoursWorkedTimeSpanEdit.Value == TimeSpan.MinValue)
            {
                this.weeklyHoursWorkedTimeSpanEdit.IsNull = true;
            }

            // An Indeterminate weekly box becomes Checked when the value changes outside loading,
            // which runs weeklyHoursWorkedCheckBox_CheckStateChanged.
            if (!this.BindingSuspended
                && this.weeklyHoursWorkedCheckBox.CheckState == CheckState.Indeterminate)
            {
                this.weeklyHoursWorkedCheckBox.CheckState = CheckState.Checked;
            }
        }

        #region DateTimePicker Event Handlers

        /// <summary>
        /// Value changed event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The events.</param>
        private void dayOfYearDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // A value equal to MinDate is shown blank, because a custom format of a single space
            // renders nothing. Any other value switches the picker back to the short date format.
            if (this.dayOfYearDateTimePicker.Value == this.dayOfYearDateTimePicker.MinDate)
            {
                this.dayOfYearDateTimePicker.Format = DateTimePickerFormat.Custom;
                this.dayOfYearDateTimePicker.CustomFormat = " ";
            }
            else
            {
                this.dayOfYearDateTimePicker.Format = DateTimePickerFormat.Short;
            }
        }
        #endregion DateTimePicker Event Handlers

        private void panelContentContainer_Paint(object sender, PaintEventArgs e)
        {
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">If should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only when managed resources are being released
            // and it exists. The base disposal runs in every case.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(YourSiteExplorer.Pages.OvertimePageBase));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.overtimeColorPicker = new Syncfusion.Windows.Forms.Tools.ComboDropDown();
            this.overtimeColorUIControl = new Syncfusion.Windows.Forms.ColorUIControl();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.payRateMultiplierNumericUpDown = new jaltaRen.CustomControls.CellModel.NullableNumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.weeklyHoursWorkedTimeSpanEdit = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.dailyHoursWorkedTimeSpanEdit = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.holdiayComboBox = new System.Windows.Forms.ComboBox();
            this.holidayWorkedRadioButton = new System.Windows.Forms.RadioButton();
            this.dayOfYearDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.dayOfYearWorkedRadioButton = new System.Windows.Forms.RadioButton();
            this.sundayCheckBox = new System.Windows.Forms.CheckBox();
            this.saturdayCheckBox = new System.Windows.Forms.CheckBox();
            this.fridayCheckBox = new System.Windows.Forms.CheckBox();
            this.thursdayCheckBox = new System.Windows.Forms.CheckBox();
            this.wednesdayCheckBox = new System.Windows.Forms.CheckBox();
            this.tuesdayCheckBox = new System.Windows.Forms.CheckBox();
            this.mondayCheckBox = new System.Windows.Forms.CheckBox();
            this.daysWorkedConditionRadioButton = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.weeklyHoursWorkedCheckBox = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dailyHoursWorkedCheckBox = new System.Windows.Forms.CheckBox();
            this.hoursWorkedConditionRadioButton = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.overtimeNameTextBox = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.overtimeColorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.payRateMultiplierNumericUpDown)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.TopMiddle;
            this.kryptonHeader.Values.Description = Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Heading = Properties.Resources.Text_FormPromptlistEditor1;
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.groupBox2);
            this.panelContentContainer.Controls.Add(this.groupBox1);
            this.panelContentContainer.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            this.panelContentContainer.Paint += new System.Windows.Forms.PaintEventHandler(this.panelContentContainer_Paint);
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.overtimeColorPicker);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.payRateMultiplierNumericUpDown);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // overtimeColorPicker
            // 
            this.overtimeColorPicker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.overtimeColorPicker.DropDownWidth = 205;
            resources.ApplyResources(this.overtimeColorPicker, "overtimeColorPicker");
            this.overtimeColorPicker.Name = "overtimeColorPicker";
            this.overtimeColorPicker.PopupControl = this.overtimeColorUIControl;
            this.overtimeColorPicker.Paint += new System.Windows.Forms.PaintEventHandler(this.overtimeColorPicker_Paint);
            // 
            // overtimeColorUIControl
            // 
            resources.ApplyResources(this.overtimeColorUIControl, "overtimeColorUIControl");
            this.overtimeColorUIControl.Name = "overtimeColorUIControl";
            this.overtimeColorUIControl.SelectedColorGroup = Syncfusion.Windows.Forms.ColorUISelectedGroup.StandardColors;
            this.overtimeColorUIControl.ColorSelected += new System.EventHandler(this.overtimeColorUIControl_ColorSelected);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // payRateMultiplierNumericUpDown
            // 
            this.payRateMultiplierNumericUpDown.DecimalPlaces = 2;
            this.payRateMultiplierNumericUpDown.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            resources.ApplyResources(this.payRateMultiplierNumericUpDown, "payRateMultiplierNumericUpDown");
            this.payRateMultiplierNumericUpDown.Name = "payRateMultiplierNumericUpDown";
            this.payRateMultiplierNumericUpDown.Value = new decimal(new int[] {
            15,
            0,
            0,
            65536});
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.weeklyHoursWorkedTimeSpanEdit);
            this.groupBox2.Controls.Add(this.dailyHoursWorkedTimeSpanEdit);
            this.groupBox2.Controls.Add(this.holdiayComboBox);
            this.groupBox2.Controls.Add(this.holidayWorkedRadioButton);
            this.groupBox2.Controls.Add(this.dayOfYearDateTimePicker);
            this.groupBox2.Controls.Add(this.dayOfYearWorkedRadioButton);
            this.groupBox2.Controls.Add(this.sundayCheckBox);
            this.groupBox2.Controls.Add(this.saturdayCheckBox);
            this.groupBox2.Controls.Add(this.fridayCheckBox);
            this.groupBox2.Controls.Add(this.thursdayCheckBox);
            this.groupBox2.Controls.Add(this.wednesdayCheckBox);
            this.groupBox2.Controls.Add(this.tuesdayCheckBox);
            this.groupBox2.Controls.Add(this.mondayCheckBox);
            this.groupBox2.Controls.Add(this.daysWorkedConditionRadioButton);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.weeklyHoursWorkedCheckBox);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.dailyHoursWorkedCheckBox);
            this.groupBox2.Controls.Add(this.hoursWorkedConditionRadioButton);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // weeklyHoursWorkedTimeSpanEdit
            // 
            this.weeklyHoursWorkedTimeSpanEdit.BackColor = System.Drawing.Color.White;
            this.weeklyHoursWorkedTimeSpanEdit.BorderColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this.weeklyHoursWorkedTimeSpanEdit, "weeklyHoursWorkedTimeSpanEdit");
            this.weeklyHoursWorkedTimeSpanEdit.MaximumValue = System.TimeSpan.Parse("7.00:00:00");
            this.weeklyHoursWorkedTimeSpanEdit.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.weeklyHoursWorkedTimeSpanEdit.Name = "weeklyHoursWorkedTimeSpanEdit";
            this.weeklyHoursWorkedTimeSpanEdit.Value = System.TimeSpan.Parse("00:00:00");
            this.weeklyHoursWorkedTimeSpanEdit.ValueChanged += new System.EventHandler(this.weeklyHoursWorkedTimeSpanEdit_ValueChanged);
            // 
            // dailyHoursWorkedTimeSpanEdit
            // 
            this.dailyHoursWorkedTimeSpanEdit.BackColor = System.Drawing.Color.White;
            this.dailyHoursWorkedTimeSpanEdit.BorderColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this.dailyHoursWorkedTimeSpanEdit, "dailyHoursWorkedTimeSpanEdit");
            this.dailyHoursWorkedTimeSpanEdit.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
            this.dailyHoursWorkedTimeSpanEdit.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.dailyHoursWorkedTimeSpanEdit.Name = "dailyHoursWorkedTimeSpanEdit";
            this.dailyHoursWorkedTimeSpanEdit.Value = System.TimeSpan.Parse("00:00:00");
            this.dailyHoursWorkedTimeSpanEdit.ValueChanged += new System.EventHandler(this.dailyHoursWorkedTimeSpanEdit_ValueChanged);
            // 
            // holdiayComboBox
            // 
            this.holdiayComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.holdiayComboBox, "holdiayComboBox");
            this.holdiayComboBox.FormattingEnabled = true;
            this.holdiayComboBox.Name = "holdiayComboBox";
            // 
            // holidayWorkedRadioButton
            // 
            resources.ApplyResources(this.holidayWorkedRadioButton, "holidayWorkedRadioButton");
            this.holidayWorkedRadioButton.Name = "holidayWorkedRadioButton";
            this.holidayWorkedRadioButton.UseVisualStyleBackColor = true;
            this.holidayWorkedRadioButton.CheckedChanged += new System.EventHandler(this.holidayWorkedRadioButton_CheckedChanged);
            // 
            // dayOfYearDateTimePicker
            // 
            resources.ApplyResources(this.dayOfYearDateTimePicker, "dayOfYearDateTimePicker");
            this.dayOfYearDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dayOfYearDateTimePicker.Name = "dayOfYearDateTimePicker";
            this.dayOfYearDateTimePicker.ValueChanged += new System.EventHandler(this.dayOfYearDateTimePicker_ValueChanged);
            // 
            // dayOfYearWorkedRadioButton
            // 
            resources.ApplyResources(this.dayOfYearWorkedRadioButton, "dayOfYearWorkedRadioButton");
            this.dayOfYearWorkedRadioButton.Name = "dayOfYearWorkedRadioButton";
            this.dayOfYearWorkedRadioButton.UseVisualStyleBackColor = true;
            this.dayOfYearWorkedRadioButton.CheckedChanged += new System.EventHandler(this.dayOfYearWorkedRadioButton_CheckedChanged);
            // 
            // sundayCheckBox
            // 
            resources.ApplyResources(this.sundayCheckBox, "sundayCheckBox");
            this.sundayCheckBox.Name = "sundayCheckBox";
            this.sundayCheckBox.UseVisualStyleBackColor = true;
            // 
            // saturdayCheckBox
            // 
            resources.ApplyResources(this.saturdayCheckBox, "saturdayCheckBox");
            this.saturdayCheckBox.Name = "saturdayCheckBox";
            this.saturdayCheckBox.UseVisualStyleBackColor = true;
            // 
            // fridayCheckBox
            // 
            resources.ApplyResources(this.fridayCheckBox, "fridayCheckBox");
            this.fridayCheckBox.Name = "fridayCheckBox";
            this.fridayCheckBox.UseVisualStyleBackColor = true;
            // 
            // thursdayCheckBox
            // 
            resources.ApplyResources(this.thursdayCheckBox, "thursdayCheckBox");
            this.thursdayCheckBox.Name = "thursdayCheckBox";
            this.thursdayCheckBox.UseVisualStyleBackColor = true;
            // 
            // wednesdayCheckBox
            // 
            resources.ApplyResources(this.wednesdayCheckBox, "wednesdayCheckBox");
            this.wednesdayCheckBox.Name = "wednesdayCheckBox";
            this.wednesdayCheckBox.UseVisualStyleBackColor = true;
            // 
            // tuesdayCheckBox
            // 
            resources.ApplyResources(this.tuesdayCheckBox, "tuesdayCheckBox");
            this.tuesdayCheckBox.Name = "tuesdayCheckBox";
            this.tuesdayCheckBox.UseVisualStyleBackColor = true;
            // 
            // mondayCheckBox
            // 
            resources.ApplyResources(this.mondayCheckBox, "mondayCheckBox");
            this.mondayCheckBox.Name = "mondayCheckBox";
            this.mondayCheckBox.UseVisualStyleBackColor = true;
            // 
            // daysWorkedConditionRadioButton
            // 
            resources.ApplyResources(this.daysWorkedConditionRadioButton, "daysWorkedConditionRadioButton");
            this.daysWorkedConditionRadioButton.Name = "daysWorkedConditionRadioButton";
            this.daysWorkedConditionRadioButton.UseVisualStyleBackColor = true;
            this.daysWorkedConditionRadioButton.CheckedChanged += new System.EventHandler(this.daysWorkedConditionRadioButton_CheckedChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // weeklyHoursWorkedCheckBox
            // 
            resources.ApplyResources(this.weeklyHoursWorkedCheckBox, "weeklyHoursWorkedCheckBox");
            this.weeklyHoursWorkedCheckBox.Name = "weeklyHoursWorkedCheckBox";
            this.weeklyHoursWorkedCheckBox.UseVisualStyleBackColor = true;
            this.weeklyHoursWorkedCheckBox.CheckStateChanged += new System.EventHandler(this.weeklyHoursWorkedCheckBox_CheckStateChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // dailyHoursWorkedCheckBox
            // 
            resources.ApplyResources(this.dailyHoursWorkedCheckBox, "dailyHoursWorkedCheckBox");
            this.dailyHoursWorkedCheckBox.Name = "dailyHoursWorkedCheckBox";
            this.dailyHoursWorkedCheckBox.UseVisualStyleBackColor = true;
            this.dailyHoursWorkedCheckBox.CheckStateChanged += new System.EventHandler(this.dailyHoursWorkedCheckBox_CheckStateChanged);
            // 
            // hoursWorkedConditionRadioButton
            // 
            resources.ApplyResources(this.hoursWorkedConditionRadioButton, "hoursWorkedConditionRadioButton");
            this.hoursWorkedConditionRadioButton.Name = "hoursWorkedConditionRadioButton";
            this.hoursWorkedConditionRadioButton.UseVisualStyleBackColor = true;
            this.hoursWorkedConditionRadioButton.CheckedChanged += new System.EventHandler(this.hoursWorkedConditionRadioButton_CheckedChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // overtimeNameTextBox
            // 
            resources.ApplyResources(this.overtimeNameTextBox, "overtimeNameTextBox");
            this.overtimeNameTextBox.Name = "overtimeNameTextBox";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.overtimeNameTextBox);
            this.groupBox3.Controls.Add(this.label5);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // OvertimePageBase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.overtimeColorUIControl);
            this.Name = "OvertimePageBase";
            this.Controls.SetChildIndex(this.overtimeColorUIControl, 0);
            this.Controls.SetChildIndex(this.panelBaseHeader, 0);
            this.Controls.SetChildIndex(this.panelContentContainer, 0);
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.overtimeColorPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.payRateMultiplierNumericUpDown)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code
    }
}
