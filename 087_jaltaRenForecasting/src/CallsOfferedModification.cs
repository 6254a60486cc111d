/*
 * Shows a fixed dialog where the user chooses how to change values (a fixed, percent or absolute
 * amount, applied to original or current values) and which days, time span and media types the
 * change covers; the caller then reads the choices through the read-only properties. The
 * constructor sets the time range and step, and whether the range crosses midnight. That flag
 * decides whether the two time pickers are bounded by MinDate/MaxDate or by the
 * m_applyMinTime/m_applyMaxTime fields, which the ValueChanged handlers and the Closing check
 * test. The ValueChanged handlers turn one-minute spins into steps of the interval and share
 * m_CyclicFlag so that their own writes do not re-enter them. The radio and Click handlers switch
 * which controls are enabled, and the Closing handler keeps the form open when OK is pressed with
 * an invalid From/To pair.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace jaltaRen.Forecasting
{
    public class CallsOfferedModification : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox ApplyToValues;
        private System.Windows.Forms.RadioButton ApplyToOriginalValues;
        private System.Windows.Forms.RadioButton ApplyToCurrentValues;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton PercentValueChange;
        private System.Windows.Forms.RadioButton FixedValueChange;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton ApplyToDaysInWeek;
        private System.Windows.Forms.Label FromLabel;
        private System.Windows.Forms.DateTimePicker ApplyFromTime;
        private System.Windows.Forms.DateTimePicker ApplyToTime;
        private System.Windows.Forms.Label ToLabel;
        private System.Windows.Forms.CheckBox ApplyToMonday;
        private System.Windows.Forms.CheckBox ApplyToTuesday;
        private System.Windows.Forms.CheckBox ApplyToWednesday;
        private System.Windows.Forms.CheckBox ApplyToSaturday;
        private System.Windows.Forms.CheckBox ApplyToFriday;
        private System.Windows.Forms.CheckBox ApplyToThursday;
        private System.Windows.Forms.CheckBox ApplyToSunday;
        /// <summary>
        /// Both buttons carry a DialogResult, OK and Cancel, so pressing either closes the dialog
        /// and raises CallsOfferedModification_Closing, which checks only the OK case.
        /// </summary>
        private System.Windows.Forms.Button ApplyChanges;
        private System.Windows.Forms.Button CancelChanges;
        /// <summary>
        /// Each of the three amount spinners allows -5000 to 5000, as set in InitializeComponent.
        /// Only the spinner of the checked change mode is left enabled.
        /// </summary>
        private System.Windows.Forms.NumericUpDown AbsoluteValueChangeValue;
        private System.Windows.Forms.RadioButton AbsoluteValueChange;
        private System.Windows.Forms.NumericUpDown PercentValueChangeValue;
        private System.Windows.Forms.NumericUpDown FixedValueChangeValue;
        private System.Windows.Forms.RadioButton ApplyToSelectedDay;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.RadioButton ApplyToSelectedTimeIntervals;
        /// <summary>
        /// Step in minutes for the time pickers. Both ValueChanged handlers use it as a modulus, so
        /// it has to be positive.
        /// </summary>
        private int m_timeIncrementInMinutes;

        /// <summary>
        /// True when the constructor's range crosses midnight. The pickers are then not bounded by
        /// MinDate/MaxDate, and the handlers and Closing check against m_applyMinTime and
        /// m_applyMaxTime instead.
        /// </summary>
        private bool m_overMidnight;
        /// <summary>
        /// Start and end bounds, assigned only in the over-midnight case; otherwise they keep
        /// default(DateTime) and nothing reads them.
        /// </summary>
        private DateTime m_applyMinTime;
        private DateTime m_applyMaxTime;
        private System.Windows.Forms.GroupBox ApplyToMediaTypeGroupBox;
        private System.Windows.Forms.CheckBox ApplyToSMS;
        private System.Windows.Forms.CheckBox ApplyToChat;
        private System.Windows.Forms.CheckBox ApplyToEmail;
        private System.Windows.Forms.CheckBox ApplyToVoice;
        private System.Windows.Forms.CheckBox ApplyToOpenMedia;
        /// <summary>
        /// Last accepted picker values in the over-midnight case. A picker moved into the gap
        /// outside the range is put back to these.
        /// </summary>
        private DateTime m_lastFromValue;
        private DateTime m_lastToValue;

        /// <summary>
        /// Set while a ValueChanged handler writes a picker's Value, which raises ValueChanged
        /// again; the nested call sees the flag and does nothing. One flag serves both pickers.
        /// </summary>
        private bool m_CyclicFlag;
        /// <summary>
        /// Tells which media check boxes may be enabled; it is read again in
        /// ApplyToDaysInWeek_Click.
        /// </summary>
        private MediaType m_mediaType;

        public int Interval
        {
            get
            {
                return m_timeIncrementInMinutes;
            }
        }
        /// <summary>
        /// At most one of the three mode properties is true because their buttons share groupBox3;
        /// the designer checks FixedValueChange at start.
        /// </summary>
        public bool IsFixedValueChange
        {
            get
            {
                return FixedValueChange.Checked;
            }
        }
        public bool IsPercentValueChange
        {
            get
            {
                return PercentValueChange.Checked;
            }
        }
        public bool IsAbsoluteValueChange
        {
            get
            {
                return AbsoluteValueChange.Checked;
            }
        }
        /// <summary>
        /// Reads the spinner of the checked mode and falls through to the absolute spinner when
        /// neither fixed nor percent is checked. Convert.ToInt32 on a decimal rounds to the nearest
        /// integer, with ties to even.
        /// </summary>
        public int ChangeAmount
        {
            get
            {
                if (FixedValueChange.Checked)
                {
                    return Convert.ToInt32(FixedValueChangeValue.Value);
                }
                else if (PercentValueChange.Checked)
                {
                    return Convert.ToInt32(PercentValueChangeValue.Value);
                }
                else
                {
                    return Convert.ToInt32(AbsoluteValueChangeValue.Value);
                }
            }
        }
        /// <summary>
        /// Still readable when absolute mode has disabled both value-source buttons, so it then
        /// reports their last state.
        /// </summary>
        public bool UseOriginalValues
        {
            get
            {
                return ApplyToOriginalValues.Checked;
            }
        }
        public bool IsApplyToSelectedTimeIntervals
        {
            get
            {
                return ApplyToSelectedTimeIntervals.Checked;
            }
        }
        public bool IsApplyToSelectedDay
        {
            get
            {
                return ApplyToSelectedDay.Checked;
            }
        }
        public bool IsApplyToDaysInWeek
        {
            get
            {
                return ApplyToDaysInWeek.Checked;
            }
        }
        /// <summary>
        /// Returns the picker's full DateTime, date included, as adjusted by the ValueChanged
        /// handlers; EndTime does the same for the end picker.
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                return ApplyFromTime.Value;
            }
        }
        public DateTime EndTime
        {
            get
            {
                return ApplyToTime.Value;
            }
        }
        /// <summary>
        /// Index 0 is Monday through index 6 for Sunday, unlike DayOfWeek, where Sunday is 0. A new
        /// array is built on each read.
        /// </summary>
        public bool[] ApplyToDays
        {
            get
            {
                return new bool[7]{ApplyToMonday.Checked,ApplyToTuesday.Checked, ApplyToWednesday.Checked, ApplyToThursday.Checked, ApplyToFriday.Checked, ApplyToSaturday.Checked, 
                                      ApplyToSunday.Checked};
            }
        }

        /// <summary>
        /// Order is voice, email, chat, SMS, open media. A box disabled for a missing media type
        /// still reports its Checked state, which the designer sets to true.
        /// </summary>
        public bool[] ApplytoMediaType
        {
            get
            {
                return new bool[5]{ ApplyToVoice.Checked, ApplyToEmail.Checked,ApplyToChat.Checked, 
                                      ApplyToSMS.Checked, ApplyToOpenMedia.Checked};
            }
        }

        /// <summary>
        /// Grid case: passes fromGrid as true.
        /// </summary>
        public CallsOfferedModification(DateTime startTime, DateTime endTime, bool overMidnight, int timeIncrementInMinutes, MediaType mediaType)
            : this(true, startTime, endTime, overMidnight, timeIncrementInMinutes, mediaType)
        {
        }
        /// <summary>
        /// Supplies the localised message and title text that the Closing handler shows.
        /// </summary>
        private System.Resources.ResourceManager messagesRM = new System.Resources.ResourceManager("jaltaRen.Forecasting.Messages", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// InitializeComponent must run first, because every later line sets properties of the
        /// controls it creates.
        /// </summary>
        public CallsOfferedModification(bool fromGrid, DateTime startTime, DateTime endTime, bool overMidnight, int timeIncrementInMinutes, MediaType mediaType)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_timeIncrementInMinutes = timeIncrementInMinutes;
            m_overMidnight = overMidnight;
            m_mediaType = mediaType;
            m_CyclicFlag = false;

            // For a same-day range, MinDate and MaxDate keep the pickers inside the range, so the
            // handlers only snap values to the interval.
            if (!m_overMidnight)
            {
                ApplyFromTime.Value = startTime;
                ApplyToTime.Value = endTime;

                ApplyFromTime.MinDate = startTime;
                ApplyFromTime.MaxDate = endTime;
                ApplyToTime.MinDate = startTime;
                ApplyToTime.MaxDate = endTime;
            }
            else
            {
                // Across midnight the bounds and fallbacks are stored before the pickers' Value is
                // set, because assigning Value raises ValueChanged, whose handler reads them.
                m_applyMinTime = startTime;
                m_applyMaxTime = endTime;
                m_lastFromValue = startTime;
                m_lastToValue = endTime;

                ApplyFromTime.Value = startTime;
                ApplyToTime.Value = endTime;
            }

            // Outside the grid, selected-day mode is disabled and day-of-week mode stays checked.
            // From the grid, the media choices are locked and selected-intervals mode is checked.
            if(!fromGrid)
            {
                FromLabel.Enabled = true;
                ToLabel.Enabled = true;
                ApplyToSelectedDay.Enabled = false;
                ApplyToDaysInWeek.Checked = true;
                ApplyToSelectedTimeIntervals.Enabled = true;
            }
            else
            {
                ApplyToVoice.Enabled = false;
                ApplyToEmail.Enabled = false;
                ApplyToChat.Enabled = false;
                ApplyToSMS.Enabled = false;
                ApplyToOpenMedia.Enabled = false;
                FromLabel.Enabled = false;
                ToLabel.Enabled = false;
                ApplyToSelectedDay.Enabled = true;
                ApplyToDaysInWeek.Checked = false;
                ApplyToMediaTypeGroupBox.Enabled = false;
                // Checked last so that its CheckedChanged handler, which disables the pickers and
                // day boxes, runs after the enabling handler raised by unchecking
                // ApplyToDaysInWeek just above.
                ApplyToSelectedTimeIntervals.Checked = true;
            }

            // Runs after both branches, so a media type that mediaType lacks stays disabled even
            // outside the grid case.
            if (!mediaType.HasVoice)
                ApplyToVoice.Enabled = false;
            if (!mediaType.HasEmail)
                ApplyToEmail.Enabled = false;
            if (!mediaType.HasChat)
                ApplyToChat.Enabled = false;
            if (!mediaType.HasSMS)
                ApplyToSMS.Enabled = false;
            if (!mediaType.HasOpenMedia)
                ApplyToOpenMedia.Enabled = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallsOfferedModification));
            this.ApplyChanges = new System.Windows.Forms.Button();
            this.CancelChanges = new System.Windows.Forms.Button();
            this.ApplyToValues = new System.Windows.Forms.GroupBox();
            this.ApplyToCurrentValues = new System.Windows.Forms.RadioButton();
            this.ApplyToOriginalValues = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.AbsoluteValueChangeValue = new System.Windows.Forms.NumericUpDown();
            this.AbsoluteValueChange = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.PercentValueChangeValue = new System.Windows.Forms.NumericUpDown();
            this.PercentValueChange = new System.Windows.Forms.RadioButton();
            this.FixedValueChangeValue = new System.Windows.Forms.NumericUpDown();
            this.FixedValueChange = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ApplyToSunday = new System.Windows.Forms.CheckBox();
            this.ApplyToSaturday = new System.Windows.Forms.CheckBox();
            this.ApplyFromTime = new System.Windows.Forms.DateTimePicker();
            this.ApplyToFriday = new System.Windows.Forms.CheckBox();
            this.ToLabel = new System.Windows.Forms.Label();
            this.ApplyToTime = new System.Windows.Forms.DateTimePicker();
            this.ApplyToThursday = new System.Windows.Forms.CheckBox();
            this.FromLabel = new System.Windows.Forms.Label();
            this.ApplyToWednesday = new System.Windows.Forms.CheckBox();
            this.ApplyToTuesday = new System.Windows.Forms.CheckBox();
            this.ApplyToMonday = new System.Windows.Forms.CheckBox();
            this.ApplyToSelectedDay = new System.Windows.Forms.RadioButton();
            this.ApplyToSelectedTimeIntervals = new System.Windows.Forms.RadioButton();
            this.ApplyToDaysInWeek = new System.Windows.Forms.RadioButton();
            this.ApplyToMediaTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.ApplyToOpenMedia = new System.Windows.Forms.CheckBox();
            this.ApplyToSMS = new System.Windows.Forms.CheckBox();
            this.ApplyToChat = new System.Windows.Forms.CheckBox();
            this.ApplyToEmail = new System.Windows.Forms.CheckBox();
            this.ApplyToVoice = new System.Windows.Forms.CheckBox();
            this.ApplyToValues.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AbsoluteValueChangeValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PercentValueChangeValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FixedValueChangeValue)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.ApplyToMediaTypeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ApplyChanges
            // 
            this.ApplyChanges.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.ApplyChanges, "ApplyChanges");
            this.ApplyChanges.Name = "ApplyChanges";
            // 
            // CancelChanges
            // 
            this.CancelChanges.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.CancelChanges, "CancelChanges");
            this.CancelChanges.Name = "CancelChanges";
            // 
            // ApplyToValues
            // 
            this.ApplyToValues.Controls.Add(this.ApplyToCurrentValues);
            this.ApplyToValues.Controls.Add(this.ApplyToOriginalValues);
            resources.ApplyResources(this.ApplyToValues, "ApplyToValues");
            this.ApplyToValues.Name = "ApplyToValues";
            this.ApplyToValues.TabStop = false;
            // 
            // ApplyToCurrentValues
            // 
            resources.ApplyResources(this.ApplyToCurrentValues, "ApplyToCurrentValues");
            this.ApplyToCurrentValues.Name = "ApplyToCurrentValues";
            // 
            // ApplyToOriginalValues
            // 
            this.ApplyToOriginalValues.Checked = true;
            resources.ApplyResources(this.ApplyToOriginalValues, "ApplyToOriginalValues");
            this.ApplyToOriginalValues.Name = "ApplyToOriginalValues";
            this.ApplyToOriginalValues.TabStop = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.AbsoluteValueChangeValue);
            this.groupBox3.Controls.Add(this.AbsoluteValueChange);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.PercentValueChangeValue);
            this.groupBox3.Controls.Add(this.PercentValueChange);
            this.groupBox3.Controls.Add(this.FixedValueChangeValue);
            this.groupBox3.Controls.Add(this.FixedValueChange);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // AbsoluteValueChangeValue
            // 
            resources.ApplyResources(this.AbsoluteValueChangeValue, "AbsoluteValueChangeValue");
            this.AbsoluteValueChangeValue.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.AbsoluteValueChangeValue.Minimum = new decimal(new int[] {
            5000,
            0,
            0,
            -2147483648});
            this.AbsoluteValueChangeValue.Name = "AbsoluteValueChangeValue";
            // 
            // AbsoluteValueChange
            // 
            resources.ApplyResources(this.AbsoluteValueChange, "AbsoluteValueChange");
            this.AbsoluteValueChange.Name = "AbsoluteValueChange";
            this.AbsoluteValueChange.CheckedChanged += new System.EventHandler(this.AbsoluteValueChange_CheckedChanged);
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
            // PercentValueChangeValue
            // 
            resources.ApplyResources(this.PercentValueChangeValue, "PercentValueChangeValue");
            this.PercentValueChangeValue.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.PercentValueChangeValue.Minimum = new decimal(new int[] {
            5000,
            0,
            0,
            -2147483648});
            this.PercentValueChangeValue.Name = "PercentValueChangeValue";
            // 
            // PercentValueChange
            // 
            resources.ApplyResources(this.PercentValueChange, "PercentValueChange");
            this.PercentValueChange.Name = "PercentValueChange";
            this.PercentValueChange.CheckedChanged += new System.EventHandler(this.PercentValueChange_CheckedChanged);
            // 
            // FixedValueChangeValue
            // 
            resources.ApplyResources(this.FixedValueChangeValue, "FixedValueChangeValue");
            this.FixedValueChangeValue.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.FixedValueChangeValue.Minimum = new decimal(new int[] {
            5000,
            0,
            0,
            -2147483648});
            this.FixedValueChangeValue.Name = "FixedValueChangeValue";
            // 
            // FixedValueChange
            // 
            this.FixedValueChange.Checked = true;
            resources.ApplyResources(this.FixedValueChange, "FixedValueChange");
            this.FixedValueChange.Name = "FixedValueChange";
            this.FixedValueChange.TabStop = true;
            this.FixedValueChange.CheckedChanged += new System.EventHandler(this.FixedValueChange_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ApplyToSunday);
            this.groupBox1.Controls.Add(this.ApplyToSaturday);
            this.groupBox1.Controls.Add(this.ApplyFromTime);
            this.groupBox1.Controls.Add(this.ApplyToFriday);
            this.groupBox1.Controls.Add(this.ToLabel);
            this.groupBox1.Controls.Add(this.ApplyToTime);
            this.groupBox1.Controls.Add(this.ApplyToThursday);
            this.groupBox1.Controls.Add(this.FromLabel);
            this.groupBox1.Controls.Add(this.ApplyToWednesday);
            this.groupBox1.Controls.Add(this.ApplyToTuesday);
            this.groupBox1.Controls.Add(this.ApplyToMonday);
            this.groupBox1.Controls.Add(this.ApplyToSelectedDay);
            this.groupBox1.Controls.Add(this.ApplyToSelectedTimeIntervals);
            this.groupBox1.Controls.Add(this.ApplyToDaysInWeek);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // ApplyToSunday
            // 
            this.ApplyToSunday.Checked = true;
            this.ApplyToSunday.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ApplyToSunday, "ApplyToSunday");
            this.ApplyToSunday.Name = "ApplyToSunday";
            // 
            // ApplyToSaturday
            // 
            this.ApplyToSaturday.Checked = true;
            this.ApplyToSaturday.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ApplyToSaturday, "ApplyToSaturday");
            this.ApplyToSaturday.Name = "ApplyToSaturday";
            // 
            // ApplyFromTime
            // 
            resources.ApplyResources(this.ApplyFromTime, "ApplyFromTime");
            this.ApplyFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ApplyFromTime.Name = "ApplyFromTime";
            this.ApplyFromTime.ShowUpDown = true;
            this.ApplyFromTime.ValueChanged += new System.EventHandler(this.ApplyFromTime_ValueChanged);
            // 
            // ApplyToFriday
            // 
            this.ApplyToFriday.Checked = true;
            this.ApplyToFriday.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ApplyToFriday, "ApplyToFriday");
            this.ApplyToFriday.Name = "ApplyToFriday";
            // 
            // ToLabel
            // 
            resources.ApplyResources(this.ToLabel, "ToLabel");
            this.ToLabel.Name = "ToLabel";
            // 
            // ApplyToTime
            // 
            resources.ApplyResources(this.ApplyToTime, "ApplyToTime");
            this.ApplyToTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ApplyToTime.Name = "ApplyToTime";
            this.ApplyToTime.ShowUpDown = true;
            this.ApplyToTime.ValueChanged += new System.EventHandler(this.ApplyToTime_ValueChanged);
            // 
            // ApplyToThursday
            // 
            this.ApplyToThursday.Checked = true;
            this.ApplyToThursday.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ApplyToThursday, "ApplyToThursday");
            this.ApplyToThursday.Name = "ApplyToThursday";
            // 
            // FromLabel
            // 
            resources.ApplyResources(this.FromLabel, "FromLabel");
            this.FromLabel.Name = "FromLabel";
            // 
            // ApplyToWednesday
            // 
            this.ApplyToWednesday.Checked = true;
            this.ApplyToWednesday.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ApplyToWednesday, "ApplyToWednesday");
            this.ApplyToWednesday.Name = "ApplyToWednesday";
            // 
            // ApplyToTuesday
            // 
            this.ApplyToTuesday.Checked = true;
            this.ApplyToTuesday.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ApplyToTuesday, "ApplyToTuesday");
            this.ApplyToTuesday.Name = "ApplyToTuesday";
            // 
            // ApplyToMonday
            // 
            this.ApplyToMonday.Checked = true;
            this.ApplyToMonday.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ApplyToMonday, "ApplyToMonday");
            this.ApplyToMonday.Name = "ApplyToMonday";
            // 
            // ApplyToSelectedDay
            // 
            resources.ApplyResources(this.ApplyToSelectedDay, "ApplyToSelectedDay");
            this.ApplyToSelectedDay.Name = "ApplyToSelectedDay";
            this.ApplyToSelectedDay.CheckedChanged += new System.EventHandler(this.ApplyToSelectedDay_CheckedChanged);
            // 
            // ApplyToSelectedTimeIntervals
            // 
            resources.ApplyResources(this.ApplyToSelectedTimeIntervals, "ApplyToSelectedTimeIntervals");
            this.ApplyToSelectedTimeIntervals.Name = "ApplyToSelectedTimeIntervals";
            this.ApplyToSelectedTimeIntervals.CheckedChanged += new System.EventHandler(this.ApplyToSelectedTime_CheckedChanged);
            this.ApplyToSelectedTimeIntervals.Click += new System.EventHandler(this.ApplyToSelectedTime_Click);
            // 
            // ApplyToDaysInWeek
            // 
            this.ApplyToDaysInWeek.Checked = true;
            resources.ApplyResources(this.ApplyToDaysInWeek, "ApplyToDaysInWeek");
            this.ApplyToDaysInWeek.Name = "ApplyToDaysInWeek";
            this.ApplyToDaysInWeek.TabStop = true;
            this.ApplyToDaysInWeek.CheckedChanged += new System.EventHandler(this.ApplyToDaysInWeek_CheckedChanged);
            this.ApplyToDaysInWeek.Click += new System.EventHandler(this.ApplyToDaysInWeek_Click);
            // 
            // ApplyToMediaTypeGroupBox
            // 
            this.ApplyToMediaTypeGroupBox.Controls.Add(this.ApplyToOpenMedia);
            this.ApplyToMediaTypeGroupBox.Controls.Add(this.ApplyToSMS);
            this.ApplyToMediaTypeGroupBox.Controls.Add(this.ApplyToChat);
            this.ApplyToMediaTypeGroupBox.Controls.Add(this.ApplyToEmail);
            this.ApplyToMediaTypeGroupBox.Controls.Add(this.ApplyToVoice);
            resources.ApplyResources(this.ApplyToMediaTypeGroupBox, "ApplyToMediaTypeGroupBox");
            this.ApplyToMediaTypeGroupBox.Name = "ApplyToMediaTypeGroupBox";
            this.ApplyToMediaTypeGroupBox.TabStop = false;
            this.ApplyToMediaTypeGroupBox.Enter += new System.EventHandler(this.ApplyToMediaTypeContactsOfferedGroupBox_Enter);
            // 
            // ApplyToOpenMedia
            // 
            this.ApplyToOpenMedia.Checked = true;
            this.ApplyToOpenMedia.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ApplyToOpenMedia, "ApplyToOpenMedia");
            this.ApplyToOpenMedia.Name = "ApplyToOpenMedia";
            this.ApplyToOpenMedia.UseVisualStyleBackColor = true;
            // 
            // ApplyToSMS
            // 
            this.ApplyToSMS.Checked = true;
            this.ApplyToSMS.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ApplyToSMS, "ApplyToSMS");
            this.ApplyToSMS.Name = "ApplyToSMS";
            this.ApplyToSMS.UseVisualStyleBackColor = true;
            // 
            // ApplyToChat
            // 
            this.ApplyToChat.Checked = true;
            this.ApplyToChat.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ApplyToChat, "ApplyToChat");
            this.ApplyToChat.Name = "ApplyToChat";
            this.ApplyToChat.UseVisualStyleBackColor = true;
            // 
            // ApplyToEmail
            // 
            this.ApplyToEmail.Checked = true;
            this.ApplyToEmail.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ApplyToEmail, "ApplyToEmail");
            this.ApplyToEmail.Name = "ApplyToEmail";
            this.ApplyToEmail.UseVisualStyleBackColor = true;
            // 
            // ApplyToVoice
            // 
            this.ApplyToVoice.Checked = true;
            this.ApplyToVoice.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ApplyToVoice, "ApplyToVoice");
            this.ApplyToVoice.Name = "ApplyToVoice";
            this.ApplyToVoice.UseVisualStyleBackColor = true;
            // 
            // CallsOfferedModification
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.ApplyToMediaTypeGroupBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.ApplyToValues);
            this.Controls.Add(this.CancelChanges);
            this.Controls.Add(this.ApplyChanges);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "CallsOfferedModification";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CallsOfferedModification_Closing);
            this.ApplyToValues.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AbsoluteValueChangeValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PercentValueChangeValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FixedValueChangeValue)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ApplyToMediaTypeGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region UI Event Handlers
        /// <summary>
        /// Each mode handler acts only when its own button becomes checked; the handler of the
        /// button being unchecked does nothing.
        /// </summary>
        private void FixedValueChange_CheckedChanged(object sender, System.EventArgs e)
        {
            if (FixedValueChange.Checked)
            {
                FixedValueChangeValue.Enabled = true;
                PercentValueChangeValue.Enabled = false;
                AbsoluteValueChangeValue.Enabled = false;
                ApplyToCurrentValues.Enabled = true;
                ApplyToOriginalValues.Enabled = true;
            }
        }

        private void PercentValueChange_CheckedChanged(object sender, System.EventArgs e)
        {
            if (PercentValueChange.Checked)
            {
                FixedValueChangeValue.Enabled = false;
                PercentValueChangeValue.Enabled = true;
                AbsoluteValueChangeValue.Enabled = false;
                ApplyToCurrentValues.Enabled = true;
                ApplyToOriginalValues.Enabled = true;
            }
        }
        /// <summary>
        /// Absolute mode also disables the original/current choice, which the other two modes
        /// enable again.
        /// </summary>
        private void AbsoluteValueChange_CheckedChanged(object sender, System.EventArgs e)
        {
            if (AbsoluteValueChange.Checked)
            {
                FixedValueChangeValue.Enabled = false;
                PercentValueChangeValue.Enabled = false;
                AbsoluteValueChangeValue.Enabled = true;
                ApplyToCurrentValues.Enabled = false;
                ApplyToOriginalValues.Enabled = false;
            }
        }

        /// <summary>
        /// These three handlers do not test Checked, so each also runs when its button is
        /// unchecked. The final enabled state comes from the handlers that run, plus the Click
        /// handlers for the media boxes. Selected intervals disables both the times and the days.
        /// </summary>
        private void ApplyToSelectedTime_CheckedChanged(object sender, System.EventArgs e)
        {
            ApplyFromTime.Enabled = false;
            ApplyToTime.Enabled = false;
            FromLabel.Enabled = false;
            ToLabel.Enabled = false;
            ApplyToMonday.Enabled = false;
            ApplyToTuesday.Enabled = false;
            ApplyToWednesday.Enabled = false;
            ApplyToThursday.Enabled = false;
            ApplyToFriday.Enabled = false;
            ApplyToSaturday.Enabled = false;
            ApplyToSunday.Enabled = false;
        }

        /// <summary>
        /// Selected day leaves the times editable and turns off the days and media types.
        /// </summary>
        private void ApplyToSelectedDay_CheckedChanged(object sender, System.EventArgs e)
        {
            ApplyFromTime.Enabled = true;
            ApplyToTime.Enabled = true;
            FromLabel.Enabled = true;
            ToLabel.Enabled = true;
            ApplyToMonday.Enabled = false;
            ApplyToTuesday.Enabled = false;
            ApplyToWednesday.Enabled = false;
            ApplyToThursday.Enabled = false;
            ApplyToFriday.Enabled = false;
            ApplyToSaturday.Enabled = false;
            ApplyToSunday.Enabled = false;
            ApplyToMediaTypeGroupBox.Enabled = false;
        }

        /// <summary>
        /// Days in week turns on the times and all day boxes. The media boxes are restored in
        /// ApplyToDaysInWeek_Click.
        /// </summary>
        private void ApplyToDaysInWeek_CheckedChanged(object sender, System.EventArgs e)
        {
            ApplyFromTime.Enabled = true;
            ApplyToTime.Enabled = true;
            ApplyToMonday.Enabled = true;
            ApplyToTuesday.Enabled = true;
            ApplyToWednesday.Enabled = true;
            ApplyToThursday.Enabled = true;
            ApplyToFriday.Enabled = true;
            ApplyToSaturday.Enabled = true;
            ApplyToSunday.Enabled = true;
        }
        /// <summary>
        /// Turns a one-minute spin into a step of the interval. With an interval of 15, moving up
        /// from 10:15 gives minute 16; 16 % 15 is 1, so 14 minutes are added to reach 10:30. Moving
        /// down gives minute 14, which equals 15 - 1, so 14 minutes are taken off to reach 10:00.
        /// With an interval of 2 both tests match 1, and the upward branch wins.
        /// </summary>
        private void ApplyFromTime_ValueChanged(object sender, System.EventArgs e)
        {
            if (!m_CyclicFlag)
            {
                m_CyclicFlag = true;
                if (!m_overMidnight)
                {
                    if (ApplyFromTime.Value.Minute % m_timeIncrementInMinutes == 1)
                    {
                        DateTime rounded = ApplyFromTime.Value.AddMinutes(m_timeIncrementInMinutes - 1);
                        ApplyFromTime.Value = rounded;
                    }
                    else if (ApplyFromTime.Value.Minute % m_timeIncrementInMinutes == m_timeIncrementInMinutes - 1)
                    {
                        DateTime rounded = ApplyFromTime.Value.AddMinutes(-m_timeIncrementInMinutes + 1);
                        ApplyFromTime.Value = rounded;
                    }
                }
                else
                {
                    // Same snapping, but with the date held fixed. With an interval of 15, 23:46
                    // rounds to 00:00 of the next day, and AddDays(-1) brings it back to 00:00 of
                    // the same date, so the picker wraps within the day.
                    if (ApplyFromTime.Value.Minute % m_timeIncrementInMinutes == 1)
                    {
                        DateTime rounded = ApplyFromTime.Value.AddMinutes(m_timeIncrementInMinutes - 1);
                        if (rounded.Day != ApplyFromTime.Value.Day)
                        {
                            rounded = rounded.AddDays(-1);
                        }
                        if (rounded >= m_applyMinTime || rounded <= m_applyMaxTime)
                        {
                            ApplyFromTime.Value = rounded;
                            m_lastFromValue = ApplyFromTime.Value;
                        }
                        else
                        {
                            // When the snapped value is not accepted, the one-minute step is
                            // undone instead.
                            ApplyFromTime.Value = ApplyFromTime.Value.AddMinutes(-1);
                        }
                    }
                    else if (ApplyFromTime.Value.Minute % m_timeIncrementInMinutes == m_timeIncrementInMinutes - 1)
                    {
                        DateTime rounded = ApplyFromTime.Value.AddMinutes(-m_timeIncrementInMinutes + 1);
                        if (rounded.Day != ApplyFromTime.Value.Day)
                        {
                            rounded = rounded.AddDays(1);
                        }
                        if (rounded >= m_applyMinTime || rounded <= m_applyMaxTime)
                        {
                            ApplyFromTime.Value = rounded;
                            m_lastFromValue = ApplyFromTime.Value;
                        }
                        else
                        {
                            // A rejected downward snap is undone by stepping one minute up, and
                            // pulled back an hour if that passes m_applyMaxTime.
                            ApplyFromTime.Value = ApplyFromTime.Value.AddMinutes(1);
                            if (ApplyFromTime.Value > m_applyMaxTime)
                            {
                                ApplyFromTime.Value = ApplyFromTime.Value.AddHours(-1);
                            }
                        }
                    }
                    else if (ApplyFromTime.Value < m_applyMinTime && ApplyFromTime.Value > m_applyMaxTime)
                    {
                        // A value that is both earlier than the start bound and later than the end
                        // bound lies in the gap outside an over-midnight range, so the last
                        // accepted value is restored.
                        ApplyFromTime.Value = m_lastFromValue;
                    }
                    else
                    {
                        // Any other value becomes the new fallback.
                        m_lastFromValue = ApplyFromTime.Value;
                    }
                }
                // Cleared only after every write above, so each ValueChanged those writes raised
                // was skipped.
                m_CyclicFlag = false;
            }
        }

        /// <summary>
        /// Applies the same rules as ApplyFromTime_ValueChanged to the end picker, with
        /// m_lastToValue as its fallback. Both handlers share m_CyclicFlag, so neither runs while
        /// the other is writing.
        /// </summary>
        private void ApplyToTime_ValueChanged(object sender, System.EventArgs e)
        {
            if (!m_CyclicFlag)
            {
                m_CyclicFlag = true;
                if (!m_overMidnight)
                {
                    if (ApplyToTime.Value.Minute % m_timeIncrementInMinutes == 1)
                    {
                        DateTime rounded = ApplyToTime.Value.AddMinutes(m_timeIncrementInMinutes - 1);
                        ApplyToTime.Value = rounded;

                    }
                    else if (ApplyToTime.Value.Minute % m_timeIncrementInMinutes == m_timeIncrementInMinutes - 1)
                    {
                        DateTime rounded = ApplyToTime.Value.AddMinutes(-m_timeIncrementInMinutes + 1);
                        ApplyToTime.Value = rounded;
                    }

                }
                else
                {
                    if (ApplyToTime.Value.Minute % m_timeIncrementInMinutes == 1)
                    {
                        DateTime rounded = ApplyToTime.Value.AddMinutes(m_timeIncrementInMinutes - 1);
                        if (rounded.Day != ApplyToTime.Value.Day)
                        {
                            rounded = rounded.AddDays(-1);
                        }
                        if (rounded >= m_applyMinTime || rounded <= m_applyMaxTime)
                        {
                            ApplyToTime.Value = rounded;
                            m_lastToValue = ApplyToTime.Value;
                        }
                        else
                        {
                            ApplyToTime.Value = ApplyToTime.Value.AddMinutes(-1);
                        }
                    }
                    else if (ApplyToTime.Value.Minute % m_timeIncrementInMinutes == m_timeIncrementInMinutes - 1)
                    {
                        DateTime rounded = ApplyToTime.Value.AddMinutes(-m_timeIncrementInMinutes + 1);
                        if (rounded.Day != ApplyToTime.Value.Day)
                        {
                            rounded = rounded.AddDays(1);
                        }
                        if (rounded >= m_applyMinTime || rounded <= m_applyMaxTime)
                        {
                            ApplyToTime.Value = rounded;
                            m_lastToValue = ApplyToTime.Value;
                        }
                        else
                        {
                            ApplyToTime.Value = ApplyToTime.Value.AddMinutes(1);
                            if (ApplyToTime.Value > m_applyMaxTime)
                            {
                                ApplyToTime.Value = ApplyToTime.Value.AddHours(-1);
                            }
                        }
                    }
                    else if (ApplyToTime.Value < m_applyMinTime && ApplyToTime.Value > m_applyMaxTime)
                    {
                        ApplyToTime.Value = m_lastToValue;
                    }
                    else
                    {
                        m_lastToValue = ApplyToTime.Value;
                    }
                }
                m_CyclicFlag = false;
            }
        }
        #endregion

        /// <summary>
        /// Runs on every close, but only OK is checked, so Cancel always closes. Setting e.Cancel
        /// to true keeps the dialog open after the message.
        /// </summary>
        private void CallsOfferedModification_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //If you have changed the user enterable fields, then validate and then accept. 
            //Else, you are done.
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // For a same-day range From must be strictly earlier than To, so equal times are
                // refused.
                if (!m_overMidnight)
                {
                    if (ApplyFromTime.Value < ApplyToTime.Value)
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        MessageBox.Show(messagesRM.GetString("FromTimeBiggerToTime"),
                            messagesRM.GetString("ForecastingTitle"),
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Asterisk);
                        e.Cancel = true;
                    }
                }
                else
                {
                    // Bounds with the same time of day let any From/To pair through.
                    if (m_applyMinTime.TimeOfDay == m_applyMaxTime.TimeOfDay)
                    {
                        e.Cancel = false;
                    }
                    else if (ApplyFromTime.Value >= ApplyToTime.Value && ((ApplyFromTime.Value <= m_applyMaxTime && ApplyToTime.Value <= m_applyMaxTime) ||
                        (ApplyFromTime.Value >= m_applyMinTime && ApplyToTime.Value >= m_applyMinTime)) ||
                        (ApplyFromTime.Value < ApplyToTime.Value && (ApplyFromTime.Value <= m_applyMaxTime && ApplyToTime.Value >= m_applyMinTime)))
                    {
                        // Take all four values on one date, with bounds 22:00 and 02:00. The
                        // condition refuses From 23:30 To 23:00, where both are at or after the
                        // start and reversed. It also refuses From 01:00 To 23:00, which ascends
                        // but has From at or before the end and To at or after the start. From
                        // 23:00 To 01:00 matches none of the clauses and is accepted.
                        MessageBox.Show(messagesRM.GetString("FromTimeBiggerToTime"),
                            messagesRM.GetString("ForecastingTitle"),
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Asterisk);
                        e.Cancel = true;
                    }
                    else
                    {
                        e.Cancel = false;
                    }
                }

            }
        }

        /// <summary>
        /// Raised only by a user click, not when Checked is set in code. It re-enables the media
        /// group, then each box only for the media types that m_mediaType has.
        /// </summary>
        private void ApplyToDaysInWeek_Click(object sender, System.EventArgs e)
        {
            ApplyToMediaTypeGroupBox.Enabled = true;
            ApplyToVoice.Enabled = m_mediaType.HasVoice;
            ApplyToEmail.Enabled = m_mediaType.HasEmail;
            ApplyToChat.Enabled = m_mediaType.HasChat;
            ApplyToSMS.Enabled = m_mediaType.HasSMS;
            ApplyToOpenMedia.Enabled = m_mediaType.HasOpenMedia;
            FromLabel.Enabled = true;
            ToLabel.Enabled = true;
        }

        /// <summary>
        /// A user click on selected intervals locks every media box, matching the grid setup in the
        /// constructor.
        /// </summary>
        private void ApplyToSelectedTime_Click(object sender, System.EventArgs e)
        {
            ApplyToMediaTypeGroupBox.Enabled = false;
            ApplyToVoice.Enabled = false;
            ApplyToEmail.Enabled = false;
            ApplyToChat.Enabled = false;
            ApplyToSMS.Enabled = false;
            ApplyToOpenMedia.Enabled = false;
        }

        private void ApplyToMediaTypeContactsOfferedGroupBox_Enter(object sender, EventArgs e)
        {

        }       
    }
}
