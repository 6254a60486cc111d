/*
 * Options dialog view that loads settings from the shell's state and from global docking
 * properties into its controls, and writes them back on OK or Apply. OptionsForm_Load calls
 * LoadOptionsFromShellState and then disables Apply. Every edit enables Apply through
 * Control_Changed. Apply and OK both save through SetOptionsInShellState; OK and Cancel navigate
 * to "mainpage", and only OK saves first. Page sizes are wrapped in NamedInt, which compares by
 * value, so a stored integer can select the matching combo item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.ApplicationBlocks.UIProcess;

using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Common;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;

namespace jaltaRen.WinForm_Applications.ClientShell {
    using jaltaRen.WinForm_Applications.ClientShell.Properties;
    /// <summary>
    /// A navigable view whose Controller must be a ShellController, because the ShellState helper
    /// casts it; other settings live in DockingState global properties.
    /// </summary>
    public class OptionsForm : WindowsFormView {
        Button button_Ok;
        Button button_Cancel;
        Button button_Apply;
        GroupBox dateTimeFormatGroup;
        Label mDateFormatHoursExample;
        Label mDateFormatDaysExample;
        Label mDateFormatExample;
        Label mDateFormatLabel;
        RadioButton rbDayHide;
        RadioButton rbDayShow;
        RadioButton rbHour24;
        RadioButton rbHour12;
        RadioButton rb12HourDefault;
        Label mHourFormatLabel;
        Label mTimeFormatZerosExample;
        Label mTimeFormatNoZerosExample;
        Label mTimeFormatExample;
        RadioButton rbTimeSecs;
        Label mTimeFormatLabel;
        RadioButton rbTimeNoSecs;
        Label mBackgroundLabel;
        RadioButton radioButton_Classic;
        RadioButton radioButton_New;
        Label mRealtimeIconLabel;
        ComboBox comboBox_ToolBarStyle;
        Label mToolbarStyleLabel;
        GroupBox mUserInterfaceGroupBox;
        GroupBox mDeviceControlGroupBox;
        CheckBox cbDisplayMonitorControls;
        Syncfusion.Windows.Forms.ColorPickerButton mColorPickerButton;
        TextBox mColorTextBox;
        CheckBox mHideWhenMinimizedCheckBox;
        Label mPageSizeLabel;
        ComboBox mPageSizeComboBox;
        TableLayoutPanel mTimeFormatPanel;
        FlowLayoutPanel mHourFormatPanel;
        FlowLayoutPanel mIconOptionPanel;
        GroupBox groupBoxFullNameFormat;
        Label labelFullname;
        RadioButton radioButtonFullNameFirstLast;
        RadioButton radioButtonFullNameLastFirst;
        private CheckBox contextSoftPhoneCheckBox;
        private CheckBox contextMonitorsCheckBox;
        private Label contextSensitivityLabel;
        private FlowLayoutPanel FullNameFormatFlowLayoutPanel;
        private TableLayoutPanel mDateFormatPanel;

        /// <summary>
        /// The page-size list is filled after InitializeComponent, because the designer adds no
        /// items to mPageSizeComboBox; the entry 0 is the one shown with the Resources.All text.
        /// </summary>
        public OptionsForm() {
            this.InitializeComponent();
            this.mPageSizeComboBox.Items.AddRange(new object[]{
                                                                  new NamedInt(25),
                                                                  new NamedInt(50),
                                                                  new NamedInt(100),
                                                                  new NamedInt(150),
                                                                  new NamedInt(200),
                                                                  new NamedInt(500),
                                                                  new NamedInt(750),
                                                                  new NamedInt(1000),
                                                                  new NamedInt(1500),
                                                                  new NamedInt(3000),
                                                                  new NamedInt(5000),
                                                                  new NamedInt(0)
                                                              });
            // This sets visibility only; load and save still read and write the box's Checked
            // state when it is hidden.
            contextSoftPhoneCheckBox.Visible = LicenseUtil.GetLicense().IsLicensedForElderixCC;
        }

        /// <summary>
        /// Releases the designer's component container before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A page-size combo item that pairs an int with its display text; Equals and GetHashCode
        /// use Value only, so new NamedInt(50) matches the 50 item already in the list.
        /// </summary>
        private class NamedInt {
            public NamedInt(int aInt) {

                // For example, 150 displays as "150", while 0 displays the Resources.All text.
                Name = (aInt == 0) ? Resources.All : aInt.ToString();
                Value = aInt;
            }

            public int Value { get; private set; }

            public override bool Equals(object aObject) {
                if (aObject == null) return false;

                if (ReferenceEquals(this, aObject)) return true;

                // An exact type test rather than "is", so an instance of a derived type never
                // compares equal.
                if (aObject.GetType() != typeof(NamedInt)) {
                    return false;
                }
                return this.Equals((NamedInt)aObject);

            }

            /// <summary>
            /// Equal Values give equal hashes, which keeps this consistent with Equals.
            /// </summary>
            public override int GetHashCode() {
                return Value;
            }

            public override string ToString() {
                return Name;
            }

            private string Name { get; set; }

            #region Private methods
            private bool Equals(NamedInt aNamedInt) {
                if (aNamedInt == null) return false;

                if (ReferenceEquals(this, aNamedInt)) {
                    return true;
                }

                return aNamedInt.Value == Value;
            }

            #endregion
        }

        #region Helpers

        /// <summary>
        /// Throws InvalidCastException if the Controller is not a ShellController.
        /// </summary>
        private ShellState ShellState {
            get { return ((ShellController)Controller).ShellState; }
        }

        /// <summary>
        /// Any checked button other than the first two maps to 24 hours, and so does having no
        /// button checked.
        /// </summary>
        private ePFHourFormat GetHourFormat() {
            if (rb12HourDefault.Checked) return ePFHourFormat.eSysDefault;
            if (rbHour12.Checked) return ePFHourFormat.e12Hours;
            return ePFHourFormat.e24Hours;
        }

        private ePFTimeFormat GetTimeFormat() {
            if (rbTimeNoSecs.Checked) return ePFTimeFormat.eNoLeadingZero;
            return ePFTimeFormat.eLeadingZero;
        }

        private ePFDayFormat GetDayFormat() {
            if (rbDayHide.Checked) return ePFDayFormat.eHideDay;
            return ePFDayFormat.eShowDay;
        }

        /// <summary>
        /// Each Set helper throws ArgumentException for an enum value outside its switch; inside
        /// LoadOptionsFromShellState that exception is swallowed and the remaining settings are not
        /// loaded.
        /// </summary>
        private void SetHourFormat(ePFHourFormat format) {
            switch (format) {
                case ePFHourFormat.eSysDefault:
                    rb12HourDefault.Checked = true;
                    break;
                case ePFHourFormat.e12Hours:
                    rbHour12.Checked = true;
                    break;
                case ePFHourFormat.e24Hours:
                    rbHour24.Checked = true;
                    break;
                default:
                    throw new ArgumentException("Unrecognized format detected", "format");
            }
        }

        private void SetTimeFormat(ePFTimeFormat format) {
            switch (format) {
                case ePFTimeFormat.eLeadingZero:
                    rbTimeSecs.Checked = true;
                    break;
                case ePFTimeFormat.eNoLeadingZero:
                    rbTimeNoSecs.Checked = true;
                    break;
                default:
                    throw new ArgumentException("Unrecognized format detected", "format");

            }
        }

        private void SetDayFormat(ePFDayFormat format) {
            switch (format) {
                case ePFDayFormat.eHideDay:
                    rbDayHide.Checked = true;
                    break;
                case ePFDayFormat.eShowDay: //Default means "Show"
                    rbDayShow.Checked = true;
                    break;
                default:
                    throw new ArgumentException("Unrecognized format detected", "format");

            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Loading sets controls whose change events run Control_Changed, so Apply is disabled
        /// afterwards to show no unsaved edits.
        /// </summary>
        private void OptionsForm_Load(object sender, EventArgs e) {
            LoadOptionsFromShellState();
            button_Apply.Enabled = false;
        }

        /// <summary>
        /// One try spans every step in order, so the first failure leaves all later controls at
        /// their designer defaults.
        /// </summary>
        private void LoadOptionsFromShellState() {
            try {
                // Page Size
                mPageSizeComboBox.SelectedItem = new NamedInt(ShellState.PageSize);

                // Hide when minimized
                mHideWhenMinimizedCheckBox.Checked = ShellState.HideWhenMinimized;

                // Background color
                mColorPickerButton.SelectedColor = ShellState.BackgroundColor;
                // The refresh handler is wired to the picker's ColorSelected event, so it is
                // called here directly to update the colour text box for the loaded colour.
                this.SelectedBackcolorChanged(null, null);

                // Icon settings
                radioButton_Classic.Checked = ShellState.UseClassicIcons;
                // The stored value is a combo index; with three items only 0–2 are valid, and any
                // other value throws and stops the rest of loading.
                comboBox_ToolBarStyle.SelectedIndex = ShellState.ToolbarStyle;

                // context monitor
                contextMonitorsCheckBox.Checked = ShellState.ContextMonitor;

                // context phone
                contextSoftPhoneCheckBox.Checked = ShellState.ContextPhone;

                //Hour format
                Object tmp = DockingState.GetGlobalProperty("PFHourFormat");
                // A missing property keeps the designer defaults: system-default hours, no leading
                // zero, hidden day and monitor controls shown.
                if (tmp != null)
                    SetHourFormat((ePFHourFormat)tmp);

                //Time format
                tmp = DockingState.GetGlobalProperty("PFTimeFormat");
                if (tmp != null)
                    SetTimeFormat((ePFTimeFormat)tmp);

                //Day format
                tmp = DockingState.GetGlobalProperty("PFDayFormat");
                if (tmp != null)
                    SetDayFormat((ePFDayFormat)tmp);

                //Show Device Control
                Object obj = DockingState.GetGlobalProperty("PFShowMonitorControl");
                if (obj != null) {
                    cbDisplayMonitorControls.Checked = (bool)obj;
                }

                //Fullname format
                Object objFormat = DockingState.GetGlobalProperty("PFSFullnameFormat");
                if (objFormat != null) {
                    // The format is stored as a string: "0" means first-last, and any other value,
                    // such as "1", means last-first.
                    radioButtonFullNameFirstLast.Checked = (objFormat.ToString().Equals("0"));
                    radioButtonFullNameLastFirst.Checked = !radioButtonFullNameFirstLast.Checked;
                } else {
                    radioButtonFullNameFirstLast.Checked = true;
                    radioButtonFullNameLastFirst.Checked = false;

                }
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Throws if e is null; otherwise it leaves without saving, though anything already saved
        /// with Apply stays saved.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e) {
            if (e == null) {
                throw new ArgumentNullException("e");
            }

            Navigator.Navigate("mainpage");
        }

        private void button_Ok_Click(object sender, EventArgs e) {
            this.SetOptionsInShellState();
            Navigator.Navigate("mainpage");
        }

        /// <summary>
        /// A page size must be selected: with none, SelectedItem is null and reading Value throws;
        /// a Transparent colour is saved as Color.Empty, and any other colour is saved as picked.
        /// </summary>
        private void SetOptionsInShellState() {
            // Page Size
            this.ShellState.PageSize = ((NamedInt)mPageSizeComboBox.SelectedItem).Value;

            // Hide when minimized
            this.ShellState.HideWhenMinimized = mHideWhenMinimizedCheckBox.Checked;

            // Background color
            this.ShellState.BackgroundColor = (mColorPickerButton.SelectedColor != Color.Transparent)
                                              ? mColorPickerButton.SelectedColor
                                              : Color.Empty;

            // Icons
            this.ShellState.UseClassicIcons = radioButton_Classic.Checked;
            // The selected index is saved as-is, matching how load assigns it back to
            // SelectedIndex.
            this.ShellState.ToolbarStyle = comboBox_ToolBarStyle.SelectedIndex;

            this.ShellState.ContextMonitor = contextMonitorsCheckBox.Checked;
            this.ShellState.ContextPhone = contextSoftPhoneCheckBox.Checked;

            // The enums are stored boxed, and load unboxes them with the same enum types, so both
            // sides must agree on these keys and types.
            DockingState.SetGlobalProperty("PFHourFormat", GetHourFormat());
            DockingState.SetGlobalProperty("PFTimeFormat", GetTimeFormat());
            DockingState.SetGlobalProperty("PFDayFormat", GetDayFormat());

            DockingState.SetGlobalProperty("PFShowMonitorControl", cbDisplayMonitorControls.Checked);

            // Writes "0" or "1", matching the string comparison used when loading.
            DockingState.SetGlobalProperty("PFSFullnameFormat", radioButtonFullNameFirstLast.Checked ? "0" : "1");
        }

        /// <summary>
        /// Saves without closing the view; disabling Apply marks no pending changes until the next
        /// Control_Changed.
        /// </summary>
        private void button_Apply_Click(object sender, EventArgs e) {
            this.SetOptionsInShellState();
            button_Apply.Enabled = false;
        }

        /// <summary>
        /// One shared handler for every editable control; a radio switch raises CheckedChanged on
        /// both buttons, and either one enables Apply.
        /// </summary>
        private void Control_Changed(object sender, EventArgs e) {
            button_Apply.Enabled = true;
        }

        /// <summary>
        /// Copies the picked colour into the text box as its background and its name, then picks a
        /// readable text colour: WhiteSmoke when the hue is within 10 degrees of 240 or the
        /// brightness is below 0.26, otherwise Black. For example, blue (hue 240) and black
        /// (brightness 0) get WhiteSmoke, and yellow (hue 60, brightness 0.5) gets Black.
        /// </summary>
        private void SelectedBackcolorChanged(object sender, EventArgs e) {
            Color color = mColorPickerButton.SelectedColor;
            mColorTextBox.BackColor = color;
            // Setting Text raises TextChanged, which is wired to Control_Changed, so picking a
            // colour enables Apply.
            mColorTextBox.Text = color.Name;

            // Make the text readable
            mColorTextBox.ForeColor = (System.Math.Abs(color.GetHue() - 240f) < 10f || color.GetBrightness() < .26) ? Color.WhiteSmoke : Color.Black;
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer layout, with texts and placement taken from the form's resources; the Checked
        /// values set here are the fallbacks when a stored setting is missing. Input controls are
        /// wired to Control_Changed, the colour picker's ColorSelected to SelectedBackcolorChanged,
        /// and Load to OptionsForm_Load.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(jaltaRen.WinForm_Applications.ClientShell.OptionsForm));
            this.button_Ok = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_Apply = new System.Windows.Forms.Button();
            this.dateTimeFormatGroup = new System.Windows.Forms.GroupBox();
            this.mTimeFormatPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mTimeFormatZerosExample = new System.Windows.Forms.Label();
            this.mTimeFormatLabel = new System.Windows.Forms.Label();
            this.mTimeFormatNoZerosExample = new System.Windows.Forms.Label();
            this.rbTimeNoSecs = new System.Windows.Forms.RadioButton();
            this.mTimeFormatExample = new System.Windows.Forms.Label();
            this.rbTimeSecs = new System.Windows.Forms.RadioButton();
            this.mDateFormatPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mDateFormatLabel = new System.Windows.Forms.Label();
            this.rbDayHide = new System.Windows.Forms.RadioButton();
            this.rbDayShow = new System.Windows.Forms.RadioButton();
            this.mDateFormatExample = new System.Windows.Forms.Label();
            this.mDateFormatDaysExample = new System.Windows.Forms.Label();
            this.mDateFormatHoursExample = new System.Windows.Forms.Label();
            this.mHourFormatPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mHourFormatLabel = new System.Windows.Forms.Label();
            this.rb12HourDefault = new System.Windows.Forms.RadioButton();
            this.rbHour12 = new System.Windows.Forms.RadioButton();
            this.rbHour24 = new System.Windows.Forms.RadioButton();
            this.mBackgroundLabel = new System.Windows.Forms.Label();
            this.radioButton_Classic = new System.Windows.Forms.RadioButton();
            this.radioButton_New = new System.Windows.Forms.RadioButton();
            this.mRealtimeIconLabel = new System.Windows.Forms.Label();
            this.comboBox_ToolBarStyle = new System.Windows.Forms.ComboBox();
            this.mToolbarStyleLabel = new System.Windows.Forms.Label();
            this.mUserInterfaceGroupBox = new System.Windows.Forms.GroupBox();
            this.contextSoftPhoneCheckBox = new System.Windows.Forms.CheckBox();
            this.contextMonitorsCheckBox = new System.Windows.Forms.CheckBox();
            this.contextSensitivityLabel = new System.Windows.Forms.Label();
            this.mIconOptionPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mPageSizeComboBox = new System.Windows.Forms.ComboBox();
            this.mPageSizeLabel = new System.Windows.Forms.Label();
            this.mHideWhenMinimizedCheckBox = new System.Windows.Forms.CheckBox();
            this.mColorTextBox = new System.Windows.Forms.TextBox();
            this.mColorPickerButton = new Syncfusion.Windows.Forms.ColorPickerButton();
            this.mDeviceControlGroupBox = new System.Windows.Forms.GroupBox();
            this.cbDisplayMonitorControls = new System.Windows.Forms.CheckBox();
            this.groupBoxFullNameFormat = new System.Windows.Forms.GroupBox();
            this.FullNameFormatFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.radioButtonFullNameFirstLast = new System.Windows.Forms.RadioButton();
            this.radioButtonFullNameLastFirst = new System.Windows.Forms.RadioButton();
            this.labelFullname = new System.Windows.Forms.Label();
            this.dateTimeFormatGroup.SuspendLayout();
            this.mTimeFormatPanel.SuspendLayout();
            this.mDateFormatPanel.SuspendLayout();
            this.mHourFormatPanel.SuspendLayout();
            this.mUserInterfaceGroupBox.SuspendLayout();
            this.mIconOptionPanel.SuspendLayout();
            this.mDeviceControlGroupBox.SuspendLayout();
            this.groupBoxFullNameFormat.SuspendLayout();
            this.FullNameFormatFlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Ok
            // 
            resources.ApplyResources(this.button_Ok, "button_Ok");
            this.button_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_Apply
            // 
            resources.ApplyResources(this.button_Apply, "button_Apply");
            this.button_Apply.Name = "button_Apply";
            this.button_Apply.Click += new System.EventHandler(this.button_Apply_Click);
            // 
            // dateTimeFormatGroup
            // 
            resources.ApplyResources(this.dateTimeFormatGroup, "dateTimeFormatGroup");
            this.dateTimeFormatGroup.Controls.Add(this.mTimeFormatPanel);
            this.dateTimeFormatGroup.Controls.Add(this.mDateFormatPanel);
            this.dateTimeFormatGroup.Controls.Add(this.mHourFormatPanel);
            this.dateTimeFormatGroup.Name = "dateTimeFormatGroup";
            this.dateTimeFormatGroup.TabStop = false;
            // 
            // mTimeFormatPanel
            // 
            resources.ApplyResources(this.mTimeFormatPanel, "mTimeFormatPanel");
            this.mTimeFormatPanel.Controls.Add(this.mTimeFormatZerosExample, 2, 1);
            this.mTimeFormatPanel.Controls.Add(this.mTimeFormatLabel, 0, 0);
            this.mTimeFormatPanel.Controls.Add(this.mTimeFormatNoZerosExample, 1, 1);
            this.mTimeFormatPanel.Controls.Add(this.rbTimeNoSecs, 1, 0);
            this.mTimeFormatPanel.Controls.Add(this.mTimeFormatExample, 0, 1);
            this.mTimeFormatPanel.Controls.Add(this.rbTimeSecs, 2, 0);
            this.mTimeFormatPanel.Name = "mTimeFormatPanel";
            // 
            // mTimeFormatZerosExample
            // 
            resources.ApplyResources(this.mTimeFormatZerosExample, "mTimeFormatZerosExample");
            this.mTimeFormatZerosExample.Name = "mTimeFormatZerosExample";
            // 
            // mTimeFormatLabel
            // 
            resources.ApplyResources(this.mTimeFormatLabel, "mTimeFormatLabel");
            this.mTimeFormatLabel.Name = "mTimeFormatLabel";
            // 
            // mTimeFormatNoZerosExample
            // 
            resources.ApplyResources(this.mTimeFormatNoZerosExample, "mTimeFormatNoZerosExample");
            this.mTimeFormatNoZerosExample.Name = "mTimeFormatNoZerosExample";
            // 
            // rbTimeNoSecs
            // 
            resources.ApplyResources(this.rbTimeNoSecs, "rbTimeNoSecs");
            this.rbTimeNoSecs.Checked = true;
            this.rbTimeNoSecs.Name = "rbTimeNoSecs";
            this.rbTimeNoSecs.TabStop = true;
            this.rbTimeNoSecs.CheckedChanged += new System.EventHandler(this.Control_Changed);
            // 
            // mTimeFormatExample
            // 
            resources.ApplyResources(this.mTimeFormatExample, "mTimeFormatExample");
            this.mTimeFormatExample.Name = "mTimeFormatExample";
            // 
            // rbTimeSecs
            // 
            resources.ApplyResources(this.rbTimeSecs, "rbTimeSecs");
            this.rbTimeSecs.Name = "rbTimeSecs";
            this.rbTimeSecs.CheckedChanged += new System.EventHandler(this.Control_Changed);
            // 
            // mDateFormatPanel
            // 
            resources.ApplyResources(this.mDateFormatPanel, "mDateFormatPanel");
            this.mDateFormatPanel.Controls.Add(this.mDateFormatLabel, 0, 0);
            this.mDateFormatPanel.Controls.Add(this.rbDayHide, 1, 0);
            this.mDateFormatPanel.Controls.Add(this.rbDayShow, 2, 0);
            this.mDateFormatPanel.Controls.Add(this.mDateFormatExample, 0, 1);
            this.mDateFormatPanel.Controls.Add(this.mDateFormatDaysExample, 2, 1);
            this.mDateFormatPanel.Controls.Add(this.mDateFormatHoursExample, 1, 1);
            this.mDateFormatPanel.Name = "mDateFormatPanel";
            // 
            // mDateFormatLabel
            // 
            resources.ApplyResources(this.mDateFormatLabel, "mDateFormatLabel");
            this.mDateFormatLabel.Name = "mDateFormatLabel";
            // 
            // rbDayHide
            // 
            resources.ApplyResources(this.rbDayHide, "rbDayHide");
            this.rbDayHide.Checked = true;
            this.rbDayHide.Name = "rbDayHide";
            this.rbDayHide.TabStop = true;
            this.rbDayHide.CheckedChanged += new System.EventHandler(this.Control_Changed);
            // 
            // rbDayShow
            // 
            resources.ApplyResources(this.rbDayShow, "rbDayShow");
            this.rbDayShow.Name = "rbDayShow";
            this.rbDayShow.CheckedChanged += new System.EventHandler(this.Control_Changed);
            // 
            // mDateFormatExample
            // 
            resources.ApplyResources(this.mDateFormatExample, "mDateFormatExample");
            this.mDateFormatExample.Name = "mDateFormatExample";
            // 
            // mDateFormatDaysExample
            // 
            resources.ApplyResources(this.mDateFormatDaysExample, "mDateFormatDaysExample");
            this.mDateFormatDaysExample.Name = "mDateFormatDaysExample";
            // 
            // mDateFormatHoursExample
            // 
            resources.ApplyResources(this.mDateFormatHoursExample, "mDateFormatHoursExample");
            this.mDateFormatHoursExample.Name = "mDateFormatHoursExample";
            // 
            // mHourFormatPanel
            // 
            resources.ApplyResources(this.mHourFormatPanel, "mHourFormatPanel");
            this.mHourFormatPanel.Controls.Add(this.mHourFormatLabel);
            this.mHourFormatPanel.Controls.Add(this.rb12HourDefault);
            this.mHourFormatPanel.Controls.Add(this.rbHour12);
            this.mHourFormatPanel.Controls.Add(this.rbHour24);
            this.mHourFormatPanel.Name = "mHourFormatPanel";
            // 
            // mHourFormatLabel
            // 
            resources.ApplyResources(this.mHourFormatLabel, "mHourFormatLabel");
            this.mHourFormatLabel.Name = "mHourFormatLabel";
            // 
            // rb12HourDefault
            // 
            resources.ApplyResources(this.rb12HourDefault, "rb12HourDefault");
            this.rb12HourDefault.Checked = true;
            this.rb12HourDefault.Name = "rb12HourDefault";
            this.rb12HourDefault.TabStop = true;
            this.rb12HourDefault.CheckedChanged += new System.EventHandler(this.Control_Changed);
            // 
            // rbHour12
            // 
            resources.ApplyResources(this.rbHour12, "rbHour12");
            this.rbHour12.Name = "rbHour12";
            this.rbHour12.CheckedChanged += new System.EventHandler(this.Control_Changed);
            // 
            // rbHour24
            // 
            resources.ApplyResources(this.rbHour24, "rbHour24");
            this.rbHour24.Name = "rbHour24";
            this.rbHour24.CheckedChanged += new System.EventHandler(this.Control_Changed);
            // 
            // mBackgroundLabel
            // 
            resources.ApplyResources(this.mBackgroundLabel, "mBackgroundLabel");
            this.mBackgroundLabel.BackColor = System.Drawing.Color.Transparent;
            this.mBackgroundLabel.Name = "mBackgroundLabel";
            // 
            // radioButton_Classic
            // 
            resources.ApplyResources(this.radioButton_Classic, "radioButton_Classic");
            this.radioButton_Classic.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_Classic.Name = "radioButton_Classic";
            this.radioButton_Classic.UseVisualStyleBackColor = false;
            this.radioButton_Classic.CheckedChanged += new System.EventHandler(this.Control_Changed);
            // 
            // radioButton_New
            // 
            resources.ApplyResources(this.radioButton_New, "radioButton_New");
            this.radioButton_New.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_New.Checked = true;
            this.radioButton_New.Name = "radioButton_New";
            this.radioButton_New.TabStop = true;
            this.radioButton_New.UseVisualStyleBackColor = false;
            this.radioButton_New.CheckedChanged += new System.EventHandler(this.Control_Changed);
            // 
            // mRealtimeIconLabel
            // 
            resources.ApplyResources(this.mRealtimeIconLabel, "mRealtimeIconLabel");
            this.mRealtimeIconLabel.BackColor = System.Drawing.Color.Transparent;
            this.mRealtimeIconLabel.Name = "mRealtimeIconLabel";
            // 
            // comboBox_ToolBarStyle
            // 
            resources.ApplyResources(this.comboBox_ToolBarStyle, "comboBox_ToolBarStyle");
            this.comboBox_ToolBarStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ToolBarStyle.Items.AddRange(new object[] {
            resources.GetString("comboBox_ToolBarStyle.Items"),
            resources.GetString("comboBox_ToolBarStyle.Items1"),
            resources.GetString("comboBox_ToolBarStyle.Items2")});
            this.comboBox_ToolBarStyle.Name = "comboBox_ToolBarStyle";
            this.comboBox_ToolBarStyle.SelectedValueChanged += new System.EventHandler(this.Control_Changed);
            // 
            // mToolbarStyleLabel
            // 
            resources.ApplyResources(this.mToolbarStyleLabel, "mToolbarStyleLabel");
            this.mToolbarStyleLabel.BackColor = System.Drawing.Color.Transparent;
            this.mToolbarStyleLabel.Name = "mToolbarStyleLabel";
            // 
            // mUserInterfaceGroupBox
            // 
            resources.ApplyResources(this.mUserInterfaceGroupBox, "mUserInterfaceGroupBox");
            this.mUserInterfaceGroupBox.Controls.Add(this.contextSoftPhoneCheckBox);
            this.mUserInterfaceGroupBox.Controls.Add(this.contextMonitorsCheckBox);
            this.mUserInterfaceGroupBox.Controls.Add(this.contextSensitivityLabel);
            this.mUserInterfaceGroupBox.Controls.Add(this.mIconOptionPanel);
            this.mUserInterfaceGroupBox.Controls.Add(this.mPageSizeComboBox);
            this.mUserInterfaceGroupBox.Controls.Add(this.mPageSizeLabel);
            this.mUserInterfaceGroupBox.Controls.Add(this.mHideWhenMinimizedCheckBox);
            this.mUserInterfaceGroupBox.Controls.Add(this.mColorTextBox);
            this.mUserInterfaceGroupBox.Controls.Add(this.mColorPickerButton);
            this.mUserInterfaceGroupBox.Controls.Add(this.mToolbarStyleLabel);
            this.mUserInterfaceGroupBox.Controls.Add(this.comboBox_ToolBarStyle);
            this.mUserInterfaceGroupBox.Controls.Add(this.mBackgroundLabel);
            this.mUserInterfaceGroupBox.Controls.Add(this.mRealtimeIconLabel);
            this.mUserInterfaceGroupBox.Name = "mUserInterfaceGroupBox";
            this.mUserInterfaceGroupBox.TabStop = false;
            // 
            // contextSoftPhoneCheckBox
            // 
            resources.ApplyResources(this.contextSoftPhoneCheckBox, "contextSoftPhoneCheckBox");
            this.contextSoftPhoneCheckBox.Name = "contextSoftPhoneCheckBox";
            this.contextSoftPhoneCheckBox.UseVisualStyleBackColor = true;
            this.contextSoftPhoneCheckBox.CheckedChanged += new System.EventHandler(this.Control_Changed);
            // 
            // contextMonitorsCheckBox
            // 
            this.contextMonitorsCheckBox.Checked = true;
            this.contextMonitorsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.contextMonitorsCheckBox, "contextMonitorsCheckBox");
            this.contextMonitorsCheckBox.Name = "contextMonitorsCheckBox";
            this.contextMonitorsCheckBox.UseVisualStyleBackColor = true;
            this.contextMonitorsCheckBox.CheckedChanged += new System.EventHandler(this.Control_Changed);
            // 
            // contextSensitivityLabel
            // 
            resources.ApplyResources(this.contextSensitivityLabel, "contextSensitivityLabel");
            this.contextSensitivityLabel.Name = "contextSensitivityLabel";
            // 
            // mIconOptionPanel
            // 
            resources.ApplyResources(this.mIconOptionPanel, "mIconOptionPanel");
            this.mIconOptionPanel.Controls.Add(this.radioButton_New);
            this.mIconOptionPanel.Controls.Add(this.radioButton_Classic);
            this.mIconOptionPanel.Name = "mIconOptionPanel";
            // 
            // mPageSizeComboBox
            // 
            resources.ApplyResources(this.mPageSizeComboBox, "mPageSizeComboBox");
            this.mPageSizeComboBox.DisplayMember = "(none)";
            this.mPageSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mPageSizeComboBox.FormattingEnabled = true;
            this.mPageSizeComboBox.Name = "mPageSizeComboBox";
            this.mPageSizeComboBox.SelectedValueChanged += new System.EventHandler(this.Control_Changed);
            // 
            // mPageSizeLabel
            // 
            resources.ApplyResources(this.mPageSizeLabel, "mPageSizeLabel");
            this.mPageSizeLabel.Name = "mPageSizeLabel";
            // 
            // mHideWhenMinimizedCheckBox
            // 
            resources.ApplyResources(this.mHideWhenMinimizedCheckBox, "mHideWhenMinimizedCheckBox");
            this.mHideWhenMinimizedCheckBox.Name = "mHideWhenMinimizedCheckBox";
            this.mHideWhenMinimizedCheckBox.UseVisualStyleBackColor = true;
            this.mHideWhenMinimizedCheckBox.CheckedChanged += new System.EventHandler(this.Control_Changed);
            // 
            // mColorTextBox
            // 
            resources.ApplyResources(this.mColorTextBox, "mColorTextBox");
            this.mColorTextBox.Name = "mColorTextBox";
            this.mColorTextBox.TextChanged += new System.EventHandler(this.Control_Changed);
            // 
            // mColorPickerButton
            // 
            resources.ApplyResources(this.mColorPickerButton, "mColorPickerButton");
            this.mColorPickerButton.ColorUISize = new System.Drawing.Size(208, 230);
            this.mColorPickerButton.Name = "mColorPickerButton";
            this.mColorPickerButton.UseVisualStyleBackColor = true;
            this.mColorPickerButton.ColorSelected += new System.EventHandler(this.SelectedBackcolorChanged);
            // 
            // mDeviceControlGroupBox
            // 
            resources.ApplyResources(this.mDeviceControlGroupBox, "mDeviceControlGroupBox");
            this.mDeviceControlGroupBox.Controls.Add(this.cbDisplayMonitorControls);
            this.mDeviceControlGroupBox.Name = "mDeviceControlGroupBox";
            this.mDeviceControlGroupBox.TabStop = false;
            // 
            // cbDisplayMonitorControls
            // 
            resources.ApplyResources(this.cbDisplayMonitorControls, "cbDisplayMonitorControls");
            this.cbDisplayMonitorControls.Checked = true;
            this.cbDisplayMonitorControls.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbDisplayMonitorControls.Name = "cbDisplayMonitorControls";
            this.cbDisplayMonitorControls.UseVisualStyleBackColor = true;
            this.cbDisplayMonitorControls.CheckedChanged += new System.EventHandler(this.Control_Changed);
            // 
            // groupBoxFullNameFormat
            // 
            this.groupBoxFullNameFormat.Controls.Add(this.FullNameFormatFlowLayoutPanel);
            this.groupBoxFullNameFormat.Controls.Add(this.labelFullname);
            resources.ApplyResources(this.groupBoxFullNameFormat, "groupBoxFullNameFormat");
            this.groupBoxFullNameFormat.Name = "groupBoxFullNameFormat";
            this.groupBoxFullNameFormat.TabStop = false;
            // 
            // FullNameFormatFlowLayoutPanel
            // 
            this.FullNameFormatFlowLayoutPanel.Controls.Add(this.radioButtonFullNameFirstLast);
            this.FullNameFormatFlowLayoutPanel.Controls.Add(this.radioButtonFullNameLastFirst);
            resources.ApplyResources(this.FullNameFormatFlowLayoutPanel, "FullNameFormatFlowLayoutPanel");
            this.FullNameFormatFlowLayoutPanel.Name = "FullNameFormatFlowLayoutPanel";
            // 
            // radioButtonFullNameFirstLast
            // 
            resources.ApplyResources(this.radioButtonFullNameFirstLast, "radioButtonFullNameFirstLast");
            this.radioButtonFullNameFirstLast.Name = "radioButtonFullNameFirstLast";
            this.radioButtonFullNameFirstLast.TabStop = true;
            this.radioButtonFullNameFirstLast.UseVisualStyleBackColor = true;
            this.radioButtonFullNameFirstLast.CheckedChanged += new System.EventHandler(this.Control_Changed);
            // 
            // radioButtonFullNameLastFirst
            // 
            resources.ApplyResources(this.radioButtonFullNameLastFirst, "radioButtonFullNameLastFirst");
            this.radioButtonFullNameLastFirst.Name = "radioButtonFullNameLastFirst";
            this.radioButtonFullNameLastFirst.TabStop = true;
            this.radioButtonFullNameLastFirst.UseVisualStyleBackColor = true;
            this.radioButtonFullNameLastFirst.CheckedChanged += new System.EventHandler(this.Control_Changed);
            // 
            // labelFullname
            // 
            resources.ApplyResources(this.labelFullname, "labelFullname");
            this.labelFullname.Name = "labelFullname";
            // 
            // OptionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.groupBoxFullNameFormat);
            this.Controls.Add(this.mDeviceControlGroupBox);
            this.Controls.Add(this.mUserInterfaceGroupBox);
            this.Controls.Add(this.dateTimeFormatGroup);
            this.Controls.Add(this.button_Apply);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.Load += new System.EventHandler(this.OptionsForm_Load);
            this.dateTimeFormatGroup.ResumeLayout(false);
            this.mTimeFormatPanel.ResumeLayout(false);
            this.mTimeFormatPanel.PerformLayout();
            this.mDateFormatPanel.ResumeLayout(false);
            this.mDateFormatPanel.PerformLayout();
            this.mHourFormatPanel.ResumeLayout(false);
            this.mHourFormatPanel.PerformLayout();
            this.mUserInterfaceGroupBox.ResumeLayout(false);
            this.mUserInterfaceGroupBox.PerformLayout();
            this.mIconOptionPanel.ResumeLayout(false);
            this.mIconOptionPanel.PerformLayout();
            this.mDeviceControlGroupBox.ResumeLayout(false);
            this.mDeviceControlGroupBox.PerformLayout();
            this.groupBoxFullNameFormat.ResumeLayout(false);
            this.groupBoxFullNameFormat.PerformLayout();
            this.FullNameFormatFlowLayoutPanel.ResumeLayout(false);
            this.FullNameFormatFlowLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
