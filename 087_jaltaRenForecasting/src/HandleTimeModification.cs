/*
 * Collects the settings for a handle time change in a modal dialog: whether to adjust by a fixed
 * amount, by a percentage or to an absolute value, the amount, which values to start from, and
 * which days, time range and media channels it covers. The constructor takes three caller flags
 * (grid, modify, daily button) and a MediaType, and uses them to set the initial checked and
 * enabled state of the controls. It stores the flags so that the change-mode handlers can apply
 * the same restrictions again later. While the dialog is open, event handlers switch controls on
 * and off as radio buttons change. The caller reads the outcome through read-only properties that
 * query the controls; ApplyChanges closes with DialogResult.OK and CancelChanges with
 * DialogResult.Cancel.
 */
#region namespaces
using System;
using System.Windows.Forms;
#endregion namespaces

namespace jaltaRen.Forecasting
{
    /// <summary>
    /// Each property below reads a control's state at the moment it is called, so it reports what
    /// the dialog shows when the caller asks, not a copy taken when the dialog closed.
    /// </summary>
    public class HandleTimeModification : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox ApplyToSunday;
        private System.Windows.Forms.CheckBox ApplyToSaturday;
        private System.Windows.Forms.CheckBox ApplyToFriday;
        private System.Windows.Forms.CheckBox ApplyToThursday;
        private System.Windows.Forms.CheckBox ApplyToWednesday;
        private System.Windows.Forms.CheckBox ApplyToTuesday;
        private System.Windows.Forms.CheckBox ApplyToMonday;
        private System.Windows.Forms.RadioButton ApplyToDaysInWeek;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton PercentValueChange;
        private System.Windows.Forms.GroupBox ApplyToValues;
        private System.Windows.Forms.RadioButton ApplyToCurrentValues;
        private System.Windows.Forms.RadioButton ApplyToOriginalValues;
        private System.Windows.Forms.Button CancelChanges;
        private System.Windows.Forms.Button ApplyChanges;
        private System.Windows.Forms.RadioButton AbsoluteValueChange;
        private System.Windows.Forms.RadioButton ApplyToSelectedDay;
        private System.Windows.Forms.NumericUpDown PercentValueChangeValue;
        private System.Windows.Forms.RadioButton FixedValueChange;
        /// <summary>
        /// Designer component container, released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.GroupBox ApplyToMediaTypeGroupBox;
        private System.Windows.Forms.CheckBox ApplyToSMS;
        private System.Windows.Forms.CheckBox ApplyToChat;
        private System.Windows.Forms.CheckBox ApplyToEmail;
        private System.Windows.Forms.CheckBox ApplyToVoice;
        private System.Windows.Forms.CheckBox ApplyToOpenMedia;
        /// <summary>
        /// Time increment passed to the constructor and returned unchanged by Interval.
        /// </summary>
        private int m_timeIncrementInMinutes;
        /// <summary>
        /// Decides in the constructor whether the time pickers get MinDate/MaxDate bounds; when
        /// true the pickers are left unbounded and the range is kept in the fields below.
        /// </summary>
        private bool m_overMidnight = false;
        /// <summary>
        /// Caller flags from the constructor. The fixed and percent handlers check them each time
        /// those modes are selected, because the general enabling in those handlers would otherwise
        /// undo the constructor's restrictions.
        /// </summary>
        private bool m_fromGrid = false;
        private bool m_fromModify = false;
        private bool m_fromDailyButton = false;
        /// <summary>
        /// Kept so ApplyToDaysInWeek_Click can re-enable only the channels this media type has.
        /// </summary>
        private MediaType m_mediaType;
        /// <summary>
        /// Set only in the over-midnight case, to the start and end times given to the constructor.
        /// </summary>
        private DateTime m_applyMinTime;
        private DateTime m_applyMaxTime;
        /// <summary>
        /// Also set only in the over-midnight case, starting out equal to the start and end times.
        /// </summary>
        private DateTime m_lastFromValue;
        private DateTime m_lastToValue;
        private System.Windows.Forms.DateTimePicker ApplyToTime;
        private System.Windows.Forms.DateTimePicker ApplyFromTime;
        private System.Windows.Forms.Label ToLabel;
        private System.Windows.Forms.Label FromLabel;
        private System.Windows.Forms.RadioButton ApplyToDailyHistoricAHT;
        private System.Windows.Forms.NumericUpDown AbsoluteValueChangeValue;
        private System.Windows.Forms.NumericUpDown FixedValueChangeValue;
        private System.Windows.Forms.RadioButton ApplyToSelectedTimeIntervals;

        #region protperties

        /// <summary>
        /// Contains the time increment (in minutes) that the dialog was opened with.
        /// </summary>
        public int Interval
        {
            get { return (m_timeIncrementInMinutes); }
        }

        /// <summary>
        /// Indicates if the user selected that they would like the change to be a fixed value (change each interval
        /// by the value amount specified).
        /// </summary>
        public bool IsFixedValueChange
        {
            get { return (FixedValueChange.Checked); }
        }

        /// <summary>
        /// Indicates if the user selected that they would like the change to be a percentage value (change each interval
        /// by this percentage amount).
        /// </summary>
        public bool IsPercentValueChange
        {
            get { return (PercentValueChange.Checked); }
        }

        /// <summary>
        /// Indicates if the user selected that they would like the change to be an absolute value (change all
        /// intervals by this absolute value ie - set all AHT's to 120).
        /// </summary>
        public bool IsAbsoluteValueChange
        {
            get { return (AbsoluteValueChange.Checked); }
        }

        /// <summary>
        /// Contains the amount of change that the user would like made (to fixed value, to percent
        /// or to an absolute value).  If percent value change is selected, then this is a percentage.
        /// If fixed value change or absolute value change is selected, then this is a time value
        /// (in seconds).
        /// </summary>
        public float ChangeAmount
        {
            get
            {
                // Fixed mode is checked first, then percent, and any other case falls through to
                // the absolute spin box. The designer limits each spin box to -5000..5000; for
                // example, an absolute entry of 120 comes back as 120f.
                if (FixedValueChange.Checked)
                {
                    return Convert.ToSingle(FixedValueChangeValue.Value);
                }
                else if (PercentValueChange.Checked)
                {
                    return Convert.ToSingle(PercentValueChangeValue.Value);
                }
                else
                {
                    return Convert.ToSingle(AbsoluteValueChangeValue.Value);
                }
            }
        }

        /// <summary>
        /// Indicates if the user selected that the change should be applied to the original values.
        /// Original values means they get reverted back to the values that they had before any
        /// calculations were made by the user.
        /// By default this is true.
        /// </summary>
        public bool UseOriginalValues
        {
            // A disabled radio button keeps its Checked state, so this can still be true while
            // absolute mode has greyed out the original and current options.
            get { return (ApplyToOriginalValues.Checked); }
        }

        /// <summary>
        /// Indicates if the user selected that the change should be applied to the daily Historic
        /// Average Handle Time in the grid.
        /// </summary>
        public bool UseDailyHistoricAHT
        {
            // The constructor checks this when the dialog is opened from the daily button.
            // Checking it unchecks the original and current options, because all three share the
            // ApplyToValues group box.
            get { return (ApplyToDailyHistoricAHT.Checked); }
        }

        /// <summary>
        /// Indicates if the user selected that they would like the change to only be applied to the
        /// currently selected day.
        /// </summary>
        public bool IsApplyToSelectedDay
        {
            get { return (ApplyToSelectedDay.Checked); }
        }

        /// <summary>
        /// Indicates if the user selected that they would like the change to only be applied to the
        /// currently selected time interval.
        /// </summary>
        public bool IsApplyToSelectedTimeIntervals
        {
            // The constructor checks this when the dialog is opened from the grid.
            get { return (ApplyToSelectedTimeIntervals.Checked); }
        }

        /// <summary>
        /// Indicates if the user selected that they would like the change to be applied on certain 
        /// days in the week.
        /// </summary>
        public bool IsApplyToDaysInWeek
        {
            get { return (ApplyToDaysInWeek.Checked); }
        }

        /// <summary>
        /// Indicates on which days of the week the user would like their handle time change applied.
        /// Each entry (Monday to Sunday) is true when that day is checked in the UI.
        /// </summary>
        public bool[] ApplyToDays
        {
            get
            {
                // Index 0 is Monday and index 6 is Sunday, unlike System.DayOfWeek, where Sunday
                // is 0. With only Saturday and Sunday ticked, the result is
                // {false,false,false,false,false,true,true}. All seven boxes start checked, and
                // disabled boxes still count.
                return (new bool[] { ApplyToMonday.Checked, ApplyToTuesday.Checked,
                                     ApplyToWednesday.Checked, ApplyToThursday.Checked,
                                     ApplyToFriday.Checked, ApplyToSaturday.Checked,
                                     ApplyToSunday.Checked });
            }
        }
        /// <summary>
        /// Indicates on which media type the user would like their handle time change applied.
        /// Each entry is true when that media type is checked in the UI.
        /// </summary>
        public bool[] ApplytoMediaType
        {
            get
            {
                // The order is Voice, Email, Chat, SMS, OpenMedia. A channel the media type lacks
                // is disabled by the constructor but stays checked from the designer default, so
                // its entry can still be true.
                return (new bool[] { ApplyToVoice.Checked, 
                                     ApplyToEmail.Checked,                                     
                                     ApplyToChat.Checked,
                                     ApplyToSMS.Checked,
                                     ApplyToOpenMedia.Checked});
            }
        }

        /// <summary>
        /// Full DateTime from the picker, date part included; it is bounded by the constructor's
        /// start and end times only when the range does not pass midnight.
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                return ApplyFromTime.Value;
            }

        }

        /// <summary>
        /// Same as StartTime, read from the end picker.
        /// </summary>
        public DateTime EndTime
        {
            get
            {
                return ApplyToTime.Value;
            }

        }
        #endregion

        public HandleTimeModification(	bool fromModify, bool fromGrid, bool fromDailyButton, 
                                        DateTime startTime, DateTime endTime, bool overMidnight,
                                        int timeIncrementInMinutes,
                                        bool showInSeconds, MediaType mediaType)
        {
            // Must run first, because every control field is null until this creates it.
            InitializeComponent();
            m_timeIncrementInMinutes = timeIncrementInMinutes;
            m_overMidnight = overMidnight;
            
            // Value is set before MinDate/MaxDate, so the bounds narrow around a value already
            // inside them. This branch expects startTime to be no later than endTime, since the
            // picker rejects a MaxDate below its MinDate.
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

                // No MinDate/MaxDate are set here; the limits are only recorded in fields.
                m_applyMinTime = startTime;
                m_applyMaxTime = endTime;
                
                m_lastFromValue = startTime;
                m_lastToValue = endTime;

                ApplyFromTime.Value = startTime;
                ApplyToTime.Value = endTime;
            }
            m_fromGrid = fromGrid;
            m_fromModify = fromModify;
            m_fromDailyButton = fromDailyButton;
            m_mediaType = mediaType;
           
            // The three flag blocks run in order, so when more than one flag is true a later block
            // overrides an earlier one; for example, the grid block disables daily historic AHT
            // but the daily button block checks it.
            if (fromGrid)
            {
                //disable modifications of media type and time intervals if the source is the grid
                this.ApplyToMediaTypeGroupBox.Enabled = false;
                // Setting Checked raises CheckedChanged, not Click, so ApplyToSelectedTime_Click
                // does not run. The pickers and the media group are therefore disabled by hand
                // below, and the day checkboxes stay enabled.
                this.ApplyToSelectedTimeIntervals.Checked = true;
                               
                this.FromLabel.Enabled = false;
                this.ToLabel.Enabled = false;
                this.ApplyFromTime.Enabled = false;
                this.ApplyToTime.Enabled = false;

                this.ApplyToSelectedDay.Enabled = true;
                this.ApplyToDaysInWeek.Enabled = true;
                this.ApplyToDailyHistoricAHT.Enabled = false;
            }

            if (fromModify)
            {
                //select all the radio buttons when user launch the modify handle
                this.ApplyToDaysInWeek.Checked = true;
                this.ApplyToSelectedTimeIntervals.Enabled = true;
                this.ApplyToVoice.Checked = true;
                this.ApplyToEmail.Checked = true;
                this.ApplyToChat.Checked = true;
                this.ApplyToSMS.Checked = true;
                this.ApplyToOpenMedia.Checked = true;
                // Checking ApplyToDaysInWeek above raised its CheckedChanged handler, which
                // enabled the day checkboxes and the pickers. The media group keeps whatever state
                // the grid block left it in.
                this.ApplyToSelectedDay.Enabled = false;
                this.ApplyToDailyHistoricAHT.Enabled = false;

            }

            if (fromDailyButton)
            {
                // Checking this unchecks ApplyToOriginalValues in the same group. The other two
                // value options are then disabled so the choice cannot be changed.
                this.ApplyToDailyHistoricAHT.Checked = true;
                this.ApplyToDaysInWeek.Enabled = false;
                this.ApplyToCurrentValues.Enabled = false;
                this.ApplyToOriginalValues.Enabled = false;
                // Raises ApplyToSelectedDay_CheckedChanged, which disables the day checkboxes and
                // the media group and enables the pickers; the lines after this repeat part of
                // that.
                this.ApplyToSelectedDay.Checked = true;
                this.ApplyToMediaTypeGroupBox.Enabled = false;

                this.ApplyFromTime.Enabled = true;
                this.ApplyToTime.Enabled = true;
                this.ApplyToSelectedTimeIntervals.Enabled = false;
            }

            // The channel checks come after the flag blocks, so a channel the media type lacks
            // ends up disabled whatever the flags did; the box keeps its Checked value.
            if(!mediaType.HasVoice)
            {
                this.ApplyToVoice.Enabled = false;
            }

            if(!mediaType.HasEmail)
            {
                this.ApplyToEmail.Enabled = false;
            }

            if(!mediaType.HasChat)
            {
                this.ApplyToChat.Enabled = false;
            }

            if(!mediaType.HasSMS)
            {
                this.ApplyToSMS.Enabled = false;
            }

            if (!mediaType.HasOpenMedia)
            {
                this.ApplyToOpenMedia.Enabled = false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not on the finalizer
            // path, where disposing is false.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HandleTimeModification));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ToLabel = new System.Windows.Forms.Label();
            this.FromLabel = new System.Windows.Forms.Label();
            this.ApplyToTime = new System.Windows.Forms.DateTimePicker();
            this.ApplyFromTime = new System.Windows.Forms.DateTimePicker();
            this.ApplyToSelectedTimeIntervals = new System.Windows.Forms.RadioButton();
            this.ApplyToSunday = new System.Windows.Forms.CheckBox();
            this.ApplyToSaturday = new System.Windows.Forms.CheckBox();
            this.ApplyToFriday = new System.Windows.Forms.CheckBox();
            this.ApplyToThursday = new System.Windows.Forms.CheckBox();
            this.ApplyToWednesday = new System.Windows.Forms.CheckBox();
            this.ApplyToTuesday = new System.Windows.Forms.CheckBox();
            this.ApplyToMonday = new System.Windows.Forms.CheckBox();
            this.ApplyToDaysInWeek = new System.Windows.Forms.RadioButton();
            this.ApplyToSelectedDay = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.AbsoluteValueChangeValue = new System.Windows.Forms.NumericUpDown();
            this.FixedValueChangeValue = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.AbsoluteValueChange = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.PercentValueChangeValue = new System.Windows.Forms.NumericUpDown();
            this.PercentValueChange = new System.Windows.Forms.RadioButton();
            this.FixedValueChange = new System.Windows.Forms.RadioButton();
            this.ApplyToValues = new System.Windows.Forms.GroupBox();
            this.ApplyToDailyHistoricAHT = new System.Windows.Forms.RadioButton();
            this.ApplyToCurrentValues = new System.Windows.Forms.RadioButton();
            this.ApplyToOriginalValues = new System.Windows.Forms.RadioButton();
            this.CancelChanges = new System.Windows.Forms.Button();
            this.ApplyChanges = new System.Windows.Forms.Button();
            this.ApplyToMediaTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.ApplyToSMS = new System.Windows.Forms.CheckBox();
            this.ApplyToChat = new System.Windows.Forms.CheckBox();
            this.ApplyToEmail = new System.Windows.Forms.CheckBox();
            this.ApplyToVoice = new System.Windows.Forms.CheckBox();
            this.ApplyToOpenMedia = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AbsoluteValueChangeValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FixedValueChangeValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PercentValueChangeValue)).BeginInit();
            this.ApplyToValues.SuspendLayout();
            this.ApplyToMediaTypeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ToLabel);
            this.groupBox1.Controls.Add(this.FromLabel);
            this.groupBox1.Controls.Add(this.ApplyToTime);
            this.groupBox1.Controls.Add(this.ApplyFromTime);
            this.groupBox1.Controls.Add(this.ApplyToSelectedTimeIntervals);
            this.groupBox1.Controls.Add(this.ApplyToSunday);
            this.groupBox1.Controls.Add(this.ApplyToSaturday);
            this.groupBox1.Controls.Add(this.ApplyToFriday);
            this.groupBox1.Controls.Add(this.ApplyToThursday);
            this.groupBox1.Controls.Add(this.ApplyToWednesday);
            this.groupBox1.Controls.Add(this.ApplyToTuesday);
            this.groupBox1.Controls.Add(this.ApplyToMonday);
            this.groupBox1.Controls.Add(this.ApplyToDaysInWeek);
            this.groupBox1.Controls.Add(this.ApplyToSelectedDay);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // ToLabel
            // 
            resources.ApplyResources(this.ToLabel, "ToLabel");
            this.ToLabel.Name = "ToLabel";
            // 
            // FromLabel
            // 
            resources.ApplyResources(this.FromLabel, "FromLabel");
            this.FromLabel.Name = "FromLabel";
            // 
            // ApplyToTime
            // 
            resources.ApplyResources(this.ApplyToTime, "ApplyToTime");
            this.ApplyToTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ApplyToTime.Name = "ApplyToTime";
            this.ApplyToTime.ShowUpDown = true;
            // 
            // ApplyFromTime
            // 
            resources.ApplyResources(this.ApplyFromTime, "ApplyFromTime");
            this.ApplyFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ApplyFromTime.Name = "ApplyFromTime";
            this.ApplyFromTime.ShowUpDown = true;
            // 
            // ApplyToSelectedTimeIntervals
            // 
            resources.ApplyResources(this.ApplyToSelectedTimeIntervals, "ApplyToSelectedTimeIntervals");
            this.ApplyToSelectedTimeIntervals.Name = "ApplyToSelectedTimeIntervals";
            this.ApplyToSelectedTimeIntervals.Click += new System.EventHandler(this.ApplyToSelectedTime_Click);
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
            // ApplyToFriday
            // 
            this.ApplyToFriday.Checked = true;
            this.ApplyToFriday.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ApplyToFriday, "ApplyToFriday");
            this.ApplyToFriday.Name = "ApplyToFriday";
            // 
            // ApplyToThursday
            // 
            this.ApplyToThursday.Checked = true;
            this.ApplyToThursday.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ApplyToThursday, "ApplyToThursday");
            this.ApplyToThursday.Name = "ApplyToThursday";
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
            // ApplyToDaysInWeek
            // 
            resources.ApplyResources(this.ApplyToDaysInWeek, "ApplyToDaysInWeek");
            this.ApplyToDaysInWeek.Name = "ApplyToDaysInWeek";
            this.ApplyToDaysInWeek.CheckedChanged += new System.EventHandler(this.ApplyToDaysInWeek_CheckedChanged);
            this.ApplyToDaysInWeek.Click += new System.EventHandler(this.ApplyToDaysInWeek_Click);
            // 
            // ApplyToSelectedDay
            // 
            resources.ApplyResources(this.ApplyToSelectedDay, "ApplyToSelectedDay");
            this.ApplyToSelectedDay.Name = "ApplyToSelectedDay";
            this.ApplyToSelectedDay.CheckedChanged += new System.EventHandler(this.ApplyToSelectedDay_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.AbsoluteValueChangeValue);
            this.groupBox3.Controls.Add(this.FixedValueChangeValue);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.AbsoluteValueChange);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.PercentValueChangeValue);
            this.groupBox3.Controls.Add(this.PercentValueChange);
            this.groupBox3.Controls.Add(this.FixedValueChange);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // AbsoluteValueChangeValue
            // 
            resources.ApplyResources(this.AbsoluteValueChangeValue, "AbsoluteValueChangeValue");
            this.AbsoluteValueChangeValue.Maximum = new decimal(new int[] {5000,
            0,
            0,
            0});
            this.AbsoluteValueChangeValue.Minimum = new decimal(new int[] {5000,
            0,
            0,
            -2147483648});
            this.AbsoluteValueChangeValue.Name = "AbsoluteValueChangeValue";
            // 
            // FixedValueChangeValue
            // 
            resources.ApplyResources(this.FixedValueChangeValue, "FixedValueChangeValue");
            this.FixedValueChangeValue.Maximum = new decimal(new int[] {5000,
            0,
            0,
            0});
            this.FixedValueChangeValue.Minimum = new decimal(new int[] {5000,
            0,
            0,
            -2147483648});
            this.FixedValueChangeValue.Name = "FixedValueChangeValue";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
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
            this.PercentValueChangeValue.Maximum = new decimal(new int[] {5000,
            0,
            0,
            0});
            this.PercentValueChangeValue.Minimum = new decimal(new int[] {5000,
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
            // FixedValueChange
            // 
            this.FixedValueChange.Checked = true;
            resources.ApplyResources(this.FixedValueChange, "FixedValueChange");
            this.FixedValueChange.Name = "FixedValueChange";
            this.FixedValueChange.TabStop = true;
            this.FixedValueChange.CheckedChanged += new System.EventHandler(this.FixedValueChange_CheckedChanged);
            // 
            // ApplyToValues
            // 
            this.ApplyToValues.Controls.Add(this.ApplyToDailyHistoricAHT);
            this.ApplyToValues.Controls.Add(this.ApplyToCurrentValues);
            this.ApplyToValues.Controls.Add(this.ApplyToOriginalValues);
            resources.ApplyResources(this.ApplyToValues, "ApplyToValues");
            this.ApplyToValues.Name = "ApplyToValues";
            this.ApplyToValues.TabStop = false;
            // 
            // ApplyToDailyHistoricAHT
            // 
            resources.ApplyResources(this.ApplyToDailyHistoricAHT, "ApplyToDailyHistoricAHT");
            this.ApplyToDailyHistoricAHT.Name = "ApplyToDailyHistoricAHT";
            this.ApplyToDailyHistoricAHT.TabStop = true;
            this.ApplyToDailyHistoricAHT.UseVisualStyleBackColor = true;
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
            // CancelChanges
            // 
            this.CancelChanges.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.CancelChanges, "CancelChanges");
            this.CancelChanges.Name = "CancelChanges";
            // 
            // ApplyChanges
            // 
            this.ApplyChanges.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.ApplyChanges, "ApplyChanges");
            this.ApplyChanges.Name = "ApplyChanges";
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
            // ApplyToOpenMedia
            // 
            this.ApplyToOpenMedia.Checked = true;
            this.ApplyToOpenMedia.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.ApplyToOpenMedia, "ApplyToOpenMedia");
            this.ApplyToOpenMedia.Name = "ApplyToOpenMedia";
            this.ApplyToOpenMedia.UseVisualStyleBackColor = true;
            // 
            // HandleTimeModification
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
            this.Name = "HandleTimeModification";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AbsoluteValueChangeValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FixedValueChangeValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PercentValueChangeValue)).EndInit();
            this.ApplyToValues.ResumeLayout(false);
            this.ApplyToValues.PerformLayout();
            this.ApplyToMediaTypeGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region events

        /// <summary>
        /// Called when the Fixed Value Change option has been selected (either checked or not checked).
        /// 
        /// Enables controls if checked
        /// </summary>
        private void FixedValueChange_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the checked transition does anything; when this button is unchecked, the newly
            // checked mode's own handler sets the state. All three value options are re-enabled
            // first because the absolute handler disables two of them. The caller flags then take
            // back what their constructor blocks denied.
            if (FixedValueChange.Checked)
            {
                FixedValueChangeValue.Enabled = true;
                PercentValueChangeValue.Enabled = false;
                AbsoluteValueChangeValue.Enabled = false;
                ApplyToCurrentValues.Enabled = true;
                ApplyToOriginalValues.Enabled = true;
                ApplyToDailyHistoricAHT.Enabled = true;
            }
            if (this.FixedValueChange.Checked && m_fromGrid == true)
            {
                this.ApplyToDailyHistoricAHT.Enabled = false;

            }
            if (this.FixedValueChange.Checked && m_fromModify == true)
            {
                this.ApplyToDailyHistoricAHT.Enabled = false;
            }

            // Keeps the daily button's restriction to the daily historic AHT option in place.
            if (this.FixedValueChange.Checked && m_fromDailyButton == true)
            {
                this.ApplyToOriginalValues.Enabled = false;
                this.ApplyToCurrentValues.Enabled = false;
            }

        }

        /// <summary>
        /// Called when the Percent Value Change option has been selected (either checked or not checked).
        /// 
        /// Enables controls if checked
        /// </summary>
        private void PercentValueChange_CheckedChanged(object sender, System.EventArgs e)
        {
            // Mirrors the fixed handler, with the percent spin box enabled instead.
            if (PercentValueChange.Checked)
            {
                this.FixedValueChangeValue.Enabled = false;
                this.PercentValueChangeValue.Enabled = true;
                this.AbsoluteValueChangeValue.Enabled = false;
                this.ApplyToCurrentValues.Enabled = true;
                this.ApplyToOriginalValues.Enabled = true;
                this.ApplyToDailyHistoricAHT.Enabled = true;
            }

            if (this.PercentValueChange.Checked && m_fromGrid == true)
            {
                this.ApplyToDailyHistoricAHT.Enabled = false;

            }
            if (this.PercentValueChange.Checked && m_fromModify == true)
            {
                this.ApplyToDailyHistoricAHT.Enabled = false;
                
            }

            if (this.PercentValueChange.Checked && m_fromDailyButton == true)
            {
                this.ApplyToOriginalValues.Enabled = false;
                this.ApplyToCurrentValues.Enabled = false;
            }

        }

        /// <summary>
        /// Called when the Absolute Value Change option has been selected (either checked or not checked).
        /// 
        /// Enables controls if checked
        /// </summary>
        private void AbsoluteValueChange_CheckedChanged(object sender, System.EventArgs e)
        {
            // Unlike the other two modes, this disables both the current and original options and
            // leaves ApplyToDailyHistoricAHT as it was. Switching back to fixed or percent
            // re-enables them.
            if (AbsoluteValueChange.Checked)
            {
                this.FixedValueChangeValue.Enabled = false;
                this.PercentValueChangeValue.Enabled = false;
                this.AbsoluteValueChangeValue.Enabled = true;
                this.ApplyToCurrentValues.Enabled = false;
                this.ApplyToOriginalValues.Enabled = false;
            }
        }

        /// <summary>
        /// Does not test Checked, so it runs both when this option is selected and when another
        /// option in groupBox1 deselects it.
        /// </summary>
        private void ApplyToSelectedDay_CheckedChanged(object sender, System.EventArgs e)
        {
            //diasble day checkbox
            this.ApplyToMonday.Enabled = false;
            this.ApplyToTuesday.Enabled= false;
            this.ApplyToWednesday.Enabled = false;
            this.ApplyToThursday.Enabled = false;
            this.ApplyToFriday.Enabled = false;
            this.ApplyToSaturday.Enabled = false;
            this.ApplyToSunday.Enabled = false;
            this.ApplyToMediaTypeGroupBox.Enabled = false;
            this.FromLabel.Enabled = true;
            this.ToLabel.Enabled = true;
            this.ApplyFromTime.Enabled = true;
            this.ApplyToTime.Enabled = true;

        }

        /// <summary>
        /// Enables the days and pickers but not the media group, which ApplyToDaysInWeek_Click
        /// handles. A check made in code, as in the constructor's modify block, therefore leaves
        /// the media state untouched. Like the selected-day handler, this runs on both transitions.
        /// </summary>
        private void ApplyToDaysInWeek_CheckedChanged(object sender, System.EventArgs e)
        {
            this.ApplyToMonday.Enabled = true;
            this.ApplyToTuesday.Enabled= true;
            this.ApplyToWednesday.Enabled = true;
            this.ApplyToThursday.Enabled = true;
            this.ApplyToFriday.Enabled = true;
            this.ApplyToSaturday.Enabled = true;
            this.ApplyToSunday.Enabled = true;
            this.ApplyFromTime.Enabled = true;
            this.ApplyToTime.Enabled = true;
            this.FromLabel.Enabled = true;
            this.ToLabel.Enabled = true;

        }

        /// <summary>
        /// If users click the Selected time radio button they will not be able to
        /// change modification mediatype, days or time range
        /// </summary>
        private void ApplyToSelectedTime_Click(object sender, System.EventArgs e)
        {
            // Wired to Click, so this runs only on a user click or PerformClick, not when the
            // constructor checks this option.
            this.ApplyToMonday.Enabled = false;
            this.ApplyToTuesday.Enabled = false;
            this.ApplyToWednesday.Enabled = false;
            this.ApplyToThursday.Enabled = false;
            this.ApplyToFriday.Enabled = false;
            this.ApplyToSaturday.Enabled = false;
            this.ApplyToSunday.Enabled = false;
            this.ApplyToVoice.Enabled = false;
            this.ApplyToEmail.Enabled = false;
            this.ApplyToChat.Enabled = false;
            this.ApplyToSMS.Enabled = false;
            this.ApplyToOpenMedia.Enabled = false;
            this.ApplyToMediaTypeGroupBox.Enabled = false;
            this.ApplyFromTime.Enabled = false;
            this.ApplyToTime.Enabled = false;
            this.FromLabel.Enabled = false;
            this.ToLabel.Enabled = false;
        }
        /// <summary>
        /// Called when the Apply to Days in week option has been clicked.
        /// 
        /// Enables the media type controls
        /// </summary>
        private void ApplyToDaysInWeek_Click(object sender, System.EventArgs e)
        {
            // Only checkboxes for channels the media type has are enabled again, matching the
            // check made in the constructor.
            this.ApplyToMediaTypeGroupBox.Enabled = true;
            // A child with Enabled false stays greyed even inside an enabled group box, so
            // channels the media type lacks remain unavailable.
            this.ApplyToVoice.Enabled = m_mediaType.HasVoice;
            this.ApplyToEmail.Enabled = m_mediaType.HasEmail;
            this.ApplyToChat.Enabled = m_mediaType.HasChat;
            this.ApplyToSMS.Enabled = m_mediaType.HasSMS;
            this.ApplyToOpenMedia.Enabled = m_mediaType.HasOpenMedia;

        }
      

        #endregion events
    }
}
