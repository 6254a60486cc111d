/*
 * A Windows Forms editor page for a TimeOff object: LoadState binds each control to a TimeOff
 * property by name, and change handlers keep dependent controls enabled, disabled or null to match
 * their check boxes and radio buttons. The constructor fills the accrual and interval lists before
 * InitializeComponent runs, and LoadState later uses them as combo box data sources.
 * BindingSuspended is the state shared by all handlers: while it is true they only adjust Enabled
 * and IsNull, and while it is false they also write default values such as 80 hours, 4 or 1.
 * LoadState raises it before any binding is registered so that loading stored values does not
 * trigger those defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using jaltaRen.Configuration.BusinessObjects.CCS;

using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Edit page built on DataPageBase; the base class provides the header, information bar,
    /// content panel, binding registration and the BindingSuspended flag used throughout.
    /// </summary>
    public class TimeOffPageBase : YourSiteExplorer.Pages.DataPageBase
    {
        /// <summary>
        /// Accrual choices shown in accrualTypeComboBox; each item's Byte ID (0, 1 or 2) is the
        /// combo's value and is bound to FixedAnnualAmountAccrualMethod.
        /// </summary>
        private List<TimeOffPageBase.AccrualType> m_AccrualType;
        /// <summary>
        /// Interval choices for both scheduling-limit combos, with IDs 0 and 1; the
        /// SelectedIndexChanged handlers compare the item's Name with the literal "Day", so that
        /// string must match the one added in the constructor.
        /// </summary>
        private List<TimeOffPageBase.SchedulingLimitInterval>
                                                 m_SchedulingLimitInterval;

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.GroupBox groupBox6;
        protected System.Windows.Forms.Label label5;
        protected System.Windows.Forms.TextBox timeOffNameTextBox;
        protected System.Windows.Forms.GroupBox groupBox5;
        protected jaltaRen.CustomControls.CellModel.NullableNumericUpDown percentCarryOverNumericUpDown;
        protected jaltaRen.CustomControls.CellModel.TimeSpanEditControl fixedCarryOverTimeSpanEdit;
        protected System.Windows.Forms.Label label10;
        protected System.Windows.Forms.RadioButton percentCarryOverRadioButton;
        protected System.Windows.Forms.Label label9;
        protected System.Windows.Forms.RadioButton fixedCarryOverRadioButton;
        protected System.Windows.Forms.GroupBox groupBox4;
        protected jaltaRen.CustomControls.CellModel.NullableNumericUpDown percentTimeOffAmountNumericUpDown;
        protected jaltaRen.CustomControls.CellModel.TimeSpanEditControl fixedTimeOffAmountTimeSpanEdit;
        protected System.Windows.Forms.Label label8;
        protected System.Windows.Forms.RadioButton percentTimeOffAmountRadioButton;
        protected System.Windows.Forms.ComboBox accrualTypeComboBox;
        protected System.Windows.Forms.CheckBox accrualTypeCheckBox;
        protected System.Windows.Forms.Label label7;
        protected System.Windows.Forms.RadioButton fixedTimeOffAmountRadioButton;
        protected System.Windows.Forms.GroupBox groupBox3;
        protected jaltaRen.CustomControls.CellModel.TimeSpanEditControl maximumSchedulingLimitTimeSpanEdit;
        protected jaltaRen.CustomControls.CellModel.TimeSpanEditControl minimumSchedulingLimitTimeSpanEdit;
        protected System.Windows.Forms.ComboBox maximumSchedulingLimitComboBox;
        protected System.Windows.Forms.Label label6;
        protected System.Windows.Forms.CheckBox maximumSchedulingLimitCheckBox;
        protected System.Windows.Forms.ComboBox minimumSchedulingLimitComboBox;
        protected System.Windows.Forms.Label label4;
        protected System.Windows.Forms.CheckBox minimumSchedulingLimitCheckBox;
        protected System.Windows.Forms.GroupBox groupBox2;
        protected jaltaRen.CustomControls.CellModel.NullableNumericUpDown maximumEmploymentDurationNumericUpDown;
        protected jaltaRen.CustomControls.CellModel.NullableNumericUpDown minimumEmploymentDurationNumericUpDown;
        protected System.Windows.Forms.Label label3;
        protected System.Windows.Forms.CheckBox maximumEmploymentDurationCheckBox;
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.CheckBox minimumEmploymentDurationCheckBox;
        /// <summary>
        /// Color palette used as the popup of timeOffColorPicker; its SelectedColor is bound to the
        /// Color property and is what the picker paints as its swatch.
        /// </summary>
        protected Syncfusion.Windows.Forms.ColorUIControl timeOffColorUIControl;
        protected System.Windows.Forms.GroupBox groupBox1;
        protected System.Windows.Forms.CheckBox paidTimeOffCheckBox;
        /// <summary>
        /// Drop-down whose face is drawn by timeOffColorPicker_Paint rather than showing text.
        /// </summary>
        protected Syncfusion.Windows.Forms.Tools.ComboDropDown timeOffColorPicker;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.GroupBox groupBox7;
        protected System.Windows.Forms.CheckBox limitNumberOfHoursScheduleableCheckBox;
        protected System.Windows.Forms.CheckBox canBeRequestedCheckBox;

        /// <summary>
        /// The lists are built here so they already exist when LoadState assigns them as combo data
        /// sources.
        /// </summary>
        public TimeOffPageBase()
        {
            // Display names come from the localized resources; the IDs 0, 1 and 2 are the values
            // stored through the binding.
            m_AccrualType = new List<TimeOffPageBase.AccrualType>();
            m_AccrualType.Add( new TimeOffPageBase.AccrualType(
                                      YourSiteExplorer.Properties.Resources.Weekly,
                                      ( Byte ) 0 ) );
            m_AccrualType.Add(new TimeOffPageBase.AccrualType(
                                      YourSiteExplorer.Properties.Resources.BiWeekly,
                                      (Byte)1));
            m_AccrualType.Add(new TimeOffPageBase.AccrualType(
                                      YourSiteExplorer.Properties.Resources.Monthly,
                                      (Byte)2));

            m_SchedulingLimitInterval = new List<TimeOffPageBase.SchedulingLimitInterval>();
            // Unlike the accrual names these are literal strings, because the combo handlers test
            // the Name against "Day".
            m_SchedulingLimitInterval.Add( new TimeOffPageBase.SchedulingLimitInterval( "Day",
                                                                    ( Byte )0 ) );

            m_SchedulingLimitInterval.Add(new TimeOffPageBase.SchedulingLimitInterval( "Week",
                                                                    ( Byte )1 ) );
            // Runs last; the designer code creates every control field used by the other members.
            this.InitializeComponent();
        }

        /// <summary>
        /// Hides the base property with a TimeOff-typed view; the as cast yields null when the base
        /// data source is not a TimeOff.
        /// </summary>
        public new TimeOff DataSource
        {
            get
            {
                return base.DataSource as TimeOff;
            }
        }

        /// <summary>
        /// Fixed at 500 here; virtual so a derived page can report a different value.
        /// </summary>
        public virtual int RecommendedSize
        {
            get
            {
                return 500;
            }
        }

        /// <summary>
        /// Registers every control-to-property pair, gives the combo boxes their item lists, then
        /// hands over to base.LoadState. Property names are plain strings, so renaming a TimeOff
        /// property is not caught at compile time and the binding for it silently no longer
        /// matches.
        /// </summary>
        public override void LoadState()
        {
            // With this set, every CheckStateChanged and CheckedChanged handler fired while stored
            // values load only toggles Enabled and IsNull, so loaded values are not replaced by
            // defaults such as 80 hours.
            this.BindingSuspended = true;

            this.AddBoundControl( new BindingInfo( timeOffNameTextBox, "Name" ) );
            this.AddBoundControl( new BindingInfo( paidTimeOffCheckBox, "IsPaid" ) );
            this.AddBoundControl( new BindingInfo( canBeRequestedCheckBox, "CanRequest" ) );

            this.AddBoundControl( new BindingInfo( timeOffColorUIControl, "Color" ) );

            // Each optional numeric value is paired with a boolean that says whether it applies;
            // the check box handlers enable the value control and null it when unchecked.
            this.AddBoundControl( new BindingInfo( minimumEmploymentDurationCheckBox, "IsMinimumSeniorityToQualifyLimited" ) );
            this.AddBoundControl( new BindingInfo( minimumEmploymentDurationNumericUpDown,
                                                  "MinimumSeniorityToQualify" ) );
            this.AddBoundControl( new BindingInfo( maximumEmploymentDurationCheckBox, "IsMaximumSeniorityToQualifyLimited" ) );
            this.AddBoundControl( new BindingInfo( maximumEmploymentDurationNumericUpDown,
                                                  "MaximumSeniorityToQualify" ) );

            // Each scheduling limit has three bound parts: whether it applies, the time amount,
            // and the Day or Week interval stored as the item ID.
            this.AddBoundControl( new BindingInfo( minimumSchedulingLimitCheckBox,
                                                  "IsMinimumSchedulingLimitLimited" ) );
            this.AddBoundControl( new BindingInfo( minimumSchedulingLimitTimeSpanEdit,
                                                  "MinimumSchedulingLimit" ) );
            this.AddBoundControl( new BindingInfo( minimumSchedulingLimitComboBox,
                                                  "MinimumSchedulingLimitIntervalType" ) );
            this.AddBoundControl( new BindingInfo( maximumSchedulingLimitCheckBox,
                                                  "IsMaximumSchedulingLimitLimited" ) );
            this.AddBoundControl( new BindingInfo( maximumSchedulingLimitTimeSpanEdit,
                                                  "MaximumSchedulingLimit" ) );
            this.AddBoundControl( new BindingInfo( maximumSchedulingLimitComboBox,
                                                  "MaximumSchedulingLimitIntervalType" ) );

            this.AddBoundControl( new BindingInfo( limitNumberOfHoursScheduleableCheckBox,
                                                  "IsScheduleableAmountLimited" ) );

            // The fixed and percent choices are separate boolean properties, one per radio button,
            // not a single enum.
            this.AddBoundControl( new BindingInfo( fixedTimeOffAmountRadioButton,
                                                  "IsFixedAnnualAmount" ) );
            this.AddBoundControl( new BindingInfo( fixedTimeOffAmountTimeSpanEdit,
                                                  "FixedAnnualAmount" ) );
            this.AddBoundControl( new BindingInfo( accrualTypeCheckBox,
                                                  "IsFixedAnnualAmountAccrued" ) );
            this.AddBoundControl( new BindingInfo( accrualTypeComboBox,
                                                  "FixedAnnualAmountAccrualMethod" ) );

            this.AddBoundControl( new BindingInfo( percentTimeOffAmountRadioButton,
                                                  "IsWorkedHoursPercentAmount" ) );
            this.AddBoundControl( new BindingInfo( percentTimeOffAmountNumericUpDown,
                                                  "WorkedHoursPercentAmount" ) );

            this.AddBoundControl( new BindingInfo( fixedCarryOverRadioButton,
                                                  "IsFixedCarryOver" ) );
            this.AddBoundControl( new BindingInfo( fixedCarryOverTimeSpanEdit,
                                                  "FixedCarryOverAmount" ) );
            this.AddBoundControl( new BindingInfo( percentCarryOverRadioButton,
                                                  "IsPercentCarryOver" ) );
            this.AddBoundControl( new BindingInfo( percentCarryOverNumericUpDown,
                                                  "PercentCarryOverAmount" ) );

            // With ValueMember set to ID, the combo's selected value is the Byte ID of the chosen
            // AccrualType, not the whole item.
            this.accrualTypeComboBox.DataSource = m_AccrualType;
            this.accrualTypeComboBox.DisplayMember = "Name";
            this.accrualTypeComboBox.ValueMember = "ID";

            // DisplayMember and ValueMember name the struct's public properties Name and ID by
            // string.
            this.minimumSchedulingLimitComboBox.DataSource = m_SchedulingLimitInterval;
            this.minimumSchedulingLimitComboBox.DisplayMember = "Name";
            this.minimumSchedulingLimitComboBox.ValueMember = "ID";

            // The maximum combo gets its own copy of the list. In Windows Forms, controls given the
            // same DataSource under one BindingContext share a CurrencyManager, so a separate list
            // keeps the two selections independent.
            this.maximumSchedulingLimitComboBox.DataSource =
                new List<TimeOffPageBase.SchedulingLimitInterval>( m_SchedulingLimitInterval );
            this.maximumSchedulingLimitComboBox.DisplayMember = "Name";
            this.maximumSchedulingLimitComboBox.ValueMember = "ID";

            // Called after every binding and combo data source is in place.
            base.LoadState();
            // Forces timeOffColorPicker_Paint to run again so the swatch shows the color that was
            // just loaded.
            this.timeOffColorPicker.Invalidate();
        }

        /// <summary>
        /// Puts the caret in the name box, the first field on the page.
        /// </summary>
        public override void FocusFirstControl()
        {
            timeOffNameTextBox.Focus();
        }

        /// <summary>
        /// Draws a filled swatch of the palette's SelectedColor with a black border. Example: a 200
        /// by 24 clip rectangle gives x = 100 and height = 17, so the swatch is the rectangle at
        /// (3,3) that is 100 wide and 17 high.
        /// </summary>
        protected void timeOffColorPicker_Paint( object sender, PaintEventArgs e )
        {
            Int32 x = e.ClipRectangle.Width / 2;
            Int32 height = ( e.ClipRectangle.Height - 7 );

            Rectangle colorPickerRectangle = new Rectangle(3, 3, x, height);

            // The brush is created and disposed on each paint; Pens.Black is a shared system pen
            // and is not disposed.
            using( SolidBrush mySolidBrush = new SolidBrush( timeOffColorUIControl.SelectedColor ) )
            {
                e.Graphics.FillRectangle(mySolidBrush, colorPickerRectangle);
            }
            e.Graphics.DrawRectangle(Pens.Black, colorPickerRectangle);
        }

        /// <summary>
        /// Closes the palette popup once a color is picked and moves focus to the next field, the
        /// paid check box.
        /// </summary>
        protected void timeOffColorUIControl_ColorSelected( Object sender, EventArgs e )
        {
            this.timeOffColorPicker.PopupContainer.HidePopup();
            this.paidTimeOffCheckBox.Focus();
        }

        /// <summary>
        /// Enabled always follows the check box. When not suspended, checking gives the value a
        /// starting value of 1, the designer's Minimum, and unchecking marks it null.
        /// </summary>
        private void minimumEmploymentDurationCheckBox_CheckStateChanged(
            object sender, EventArgs e )
        {
            this.minimumEmploymentDurationNumericUpDown.Enabled =
                ( this.minimumEmploymentDurationCheckBox.CheckState == CheckState.Checked );
            if( !this.BindingSuspended )
            {
                if( this.minimumEmploymentDurationCheckBox.CheckState == CheckState.Checked )
                {
                    // IsNull is cleared before Value is assigned so the control holds a real
                    // number again.
                    this.minimumEmploymentDurationNumericUpDown.IsNull = false;
                    this.minimumEmploymentDurationNumericUpDown.Value = 1;
                }
                else
                    this.minimumEmploymentDurationNumericUpDown.IsNull = true;
            }
        }

        /// <summary>
        /// Same pattern as the minimum employment duration handler, applied to the maximum pair.
        /// </summary>
        private void maximumEmploymentDurationCheckBox_CheckStateChanged(
            object sender, EventArgs e )
        {
            this.maximumEmploymentDurationNumericUpDown.Enabled =
                ( this.maximumEmploymentDurationCheckBox.CheckState == CheckState.Checked );
            if( !this.BindingSuspended )
            {
                if( this.maximumEmploymentDurationCheckBox.CheckState == CheckState.Checked )
                {
                    this.maximumEmploymentDurationNumericUpDown.IsNull = false;
                    this.maximumEmploymentDurationNumericUpDown.Value = 1;
                }
                else
                    this.maximumEmploymentDurationNumericUpDown.IsNull = true;
            }
        }

        /// <summary>
        /// Enables the time editor and interval combo together. When not suspended, checking starts
        /// at zero time with the first interval, Day; unchecking clears both.
        /// </summary>
        protected void minimumSchedulingLimitCheckBox_CheckStateChanged(
            object sender, EventArgs e )
        {
            this.minimumSchedulingLimitTimeSpanEdit.Enabled =
                ( this.minimumSchedulingLimitCheckBox.CheckState == CheckState.Checked );
            this.minimumSchedulingLimitComboBox.Enabled =
                ( this.minimumSchedulingLimitCheckBox.CheckState == CheckState.Checked );

            if( !this.BindingSuspended )
            {
                if( this.minimumSchedulingLimitCheckBox.CheckState == CheckState.Checked )
                {
                    // Index 0 is Day, so minimumSchedulingLimitComboBox_SelectedIndexChanged caps
                    // the editor at one day.
                    this.minimumSchedulingLimitTimeSpanEdit.Value = TimeSpan.Zero;
                    this.minimumSchedulingLimitComboBox.SelectedIndex = 0;
                }
                else
                {
                    // This branch only runs when the flag was false, so setting it back to false
                    // afterwards restores the previous state. Handlers in this class that check
                    // the flag see the page as suspended while the two controls are cleared.
                    this.BindingSuspended = true;
                    // MinValue serves as the clear marker:
                    // minimumSchedulingLimitTimeSpanEdit_ValueChanged reacts to it by setting
                    // IsNull.
                    this.minimumSchedulingLimitTimeSpanEdit.Value = TimeSpan.MinValue;
                    // An index of -1 leaves no interval selected; the SelectedIndexChanged handler
                    // returns early for it.
                    this.minimumSchedulingLimitComboBox.SelectedIndex = -1;
                    this.BindingSuspended = false;
                }
            }
        }

        /// <summary>
        /// Mirrors minimumSchedulingLimitCheckBox_CheckStateChanged for the maximum limit controls.
        /// </summary>
        protected void maximumSchedulingLimitCheckBox_CheckStateChanged(
            object sender, EventArgs e )
        {
            this.maximumSchedulingLimitTimeSpanEdit.Enabled =
                ( this.maximumSchedulingLimitCheckBox.CheckState == CheckState.Checked );
            this.maximumSchedulingLimitComboBox.Enabled =
                ( this.maximumSchedulingLimitCheckBox.CheckState == CheckState.Checked );

            if( !this.BindingSuspended )
            {
                if( this.maximumSchedulingLimitCheckBox.CheckState == CheckState.Checked )
                {
                    this.maximumSchedulingLimitTimeSpanEdit.Value = TimeSpan.Zero;
                    this.maximumSchedulingLimitComboBox.SelectedIndex = 0;
                }
                else
                {
                    this.BindingSuspended = true;
                    this.maximumSchedulingLimitTimeSpanEdit.Value = TimeSpan.MinValue;
                    this.maximumSchedulingLimitComboBox.SelectedIndex = -1;
                    this.BindingSuspended = false;
                }
            }
        }

        /// <summary>
        /// Turns the MinValue clear marker into a null editor; any other value leaves IsNull
        /// unchanged.
        /// </summary>
        private void minimumSchedulingLimitTimeSpanEdit_ValueChanged(
            object sender, EventArgs e )
        {
            if( this.minimumSchedulingLimitTimeSpanEdit.Value == TimeSpan.MinValue )
                this.minimumSchedulingLimitTimeSpanEdit.IsNull = true;
        }

        /// <summary>
        /// Same MinValue-to-null rule for the maximum scheduling limit editor.
        /// </summary>
        private void maximumSchedulingLimitTimeSpanEdit_ValueChanged(
            object sender, EventArgs e )
        {
            if( this.maximumSchedulingLimitTimeSpanEdit.Value == TimeSpan.MinValue )
                this.maximumSchedulingLimitTimeSpanEdit.IsNull = true;
        }

        /// <summary>
        /// Controls all four amount and carry-over radio buttons. When not suspended, checking
        /// picks the fixed options with 80 hours each, and unchecking clears all four under
        /// suspension so their CheckedChanged handlers disable and null the editors without writing
        /// defaults.
        /// </summary>
        private void limitNumberOfHoursScheduleableCheckBox_CheckStateChanged(
            object sender, EventArgs e )
        {
            this.fixedTimeOffAmountRadioButton.Enabled =
                ( this.limitNumberOfHoursScheduleableCheckBox.CheckState == CheckState.Checked );
            this.percentTimeOffAmountRadioButton.Enabled =
                ( this.limitNumberOfHoursScheduleableCheckBox.CheckState == CheckState.Checked );
            this.fixedCarryOverRadioButton.Enabled =
                ( this.limitNumberOfHoursScheduleableCheckBox.CheckState == CheckState.Checked );
            this.percentCarryOverRadioButton.Enabled =
                ( this.limitNumberOfHoursScheduleableCheckBox.CheckState == CheckState.Checked );

            if( !this.BindingSuspended )
            {
                if( this.limitNumberOfHoursScheduleableCheckBox.CheckState == CheckState.Checked )
                {
                    // Setting Checked fires fixedTimeOffAmountRadioButton_CheckedChanged, which
                    // enables the editor and accrual check box. The fixed and percent amount
                    // buttons share groupBox4, so the default AutoCheck behavior unchecks the
                    // percent button.
                    this.fixedTimeOffAmountRadioButton.Checked = true;
                    // TimeSpan.FromHours(80) is 3.08:00:00, inside the 0 to 40 day range set on
                    // this editor in InitializeComponent.
                    this.fixedTimeOffAmountTimeSpanEdit.Value = TimeSpan.FromHours(80);

                    this.fixedCarryOverRadioButton.Checked = true;
                    // 80 hours also falls inside the carry-over editor's 0 to 20 day range.
                    this.fixedCarryOverTimeSpanEdit.Value = TimeSpan.FromHours(80);
                }
                else
                {
                    this.BindingSuspended = true;
                    // Unchecking a radio button does not uncheck its sibling, so each of the four
                    // is cleared explicitly.
                    this.fixedTimeOffAmountRadioButton.Checked = false;
                    this.percentTimeOffAmountRadioButton.Checked = false;
                    this.fixedCarryOverRadioButton.Checked = false;
                    this.percentCarryOverRadioButton.Checked = false;
                    this.BindingSuspended = false;
                }
            }
        }

        /// <summary>
        /// Enabled and IsNull follow the button, so an unselected fixed amount is stored as null.
        /// The accrual check box is usable only with the fixed amount, and the accrual combo needs
        /// both.
        /// </summary>
        protected void fixedTimeOffAmountRadioButton_CheckedChanged( object sender,
                                                                     EventArgs e )
        {
            this.fixedTimeOffAmountTimeSpanEdit.Enabled =
                this.fixedTimeOffAmountRadioButton.Checked;
            this.fixedTimeOffAmountTimeSpanEdit.IsNull =
                !this.fixedTimeOffAmountRadioButton.Checked;

            this.accrualTypeCheckBox.Enabled = this.fixedTimeOffAmountRadioButton.Checked;
            this.accrualTypeComboBox.Enabled = this.fixedTimeOffAmountRadioButton.Checked &&
                                               this.accrualTypeCheckBox.Checked;

            // The 80-hour default is written only when the user selects the option, not while
            // values load.
            if( !this.BindingSuspended &&
                this.fixedTimeOffAmountRadioButton.Checked )
            {
                this.fixedTimeOffAmountTimeSpanEdit.Value = TimeSpan.FromHours(80);
            }
        }

        /// <summary>
        /// Same MinValue-to-null rule as the scheduling limit editors.
        /// </summary>
        private void fixedTimeOffAmountTimeSpanEdit_ValueChanged( object sender, EventArgs e )
        {
            if( this.fixedTimeOffAmountTimeSpanEdit.Value == TimeSpan.MinValue )
                this.fixedTimeOffAmountTimeSpanEdit.IsNull = true;
        }

        /// <summary>
        /// The combo's Enabled state follows the check box. An empty selection becomes index 2, the
        /// third item with ID 2, and this step runs whether or not binding is suspended.
        /// </summary>
        protected void accrualTypeCheckBox_CheckStateChanged(
            object sender, EventArgs e )
        {
            this.accrualTypeComboBox.Enabled = this.accrualTypeCheckBox.Checked;
            if( this.accrualTypeComboBox.SelectedIndex == -1 )
                this.accrualTypeComboBox.SelectedIndex = 2;
        }

        /// <summary>
        /// Works like the fixed amount handler; the default written when selected is 4, and the
        /// control shows two decimal places.
        /// </summary>
        protected void percentTimeOffAmountRadioButton_CheckedChanged( object sender,
                                                                       EventArgs e )
        {
            this.percentTimeOffAmountNumericUpDown.Enabled =
                this.percentTimeOffAmountRadioButton.Checked;
            this.percentTimeOffAmountNumericUpDown.IsNull =
                !this.percentTimeOffAmountRadioButton.Checked;

            if( !this.BindingSuspended &&
                this.percentTimeOffAmountRadioButton.Checked )
            {
                this.percentTimeOffAmountNumericUpDown.Value = 4;
            }
        }

        /// <summary>
        /// Enabled and IsNull follow the button; when not suspended, selecting it sets 80 hours,
        /// which is 3.08:00:00 and within the editor's 20 day maximum.
        /// </summary>
        protected void fixedCarryOverRadioButton_CheckedChanged( object sender,
                                                                 EventArgs e )
        {
            this.fixedCarryOverTimeSpanEdit.Enabled =
                this.fixedCarryOverRadioButton.Checked;
            this.fixedCarryOverTimeSpanEdit.IsNull = !this.fixedCarryOverRadioButton.Checked;

            if( !this.BindingSuspended && this.fixedCarryOverRadioButton.Checked )
            {
                this.fixedCarryOverTimeSpanEdit.Value = TimeSpan.FromHours(80);
            }
        }

        /// <summary>
        /// Same MinValue-to-null rule for the carry-over editor.
        /// </summary>
        private void fixedCarryOverTimeSpanEdit_ValueChanged( object sender, EventArgs e )
        {
            if( this.fixedCarryOverTimeSpanEdit.Value == TimeSpan.MinValue )
                this.fixedCarryOverTimeSpanEdit.IsNull = true;
        }

        /// <summary>
        /// Same pattern as percentTimeOffAmountRadioButton_CheckedChanged, with the same default of
        /// 4.
        /// </summary>
        protected void percentCarryOverRadioButton_CheckedChanged( object sender,
                                                                   EventArgs e )
        {
            this.percentCarryOverNumericUpDown.Enabled =
                this.percentCarryOverRadioButton.Checked;
            this.percentCarryOverNumericUpDown.IsNull =
                !this.percentCarryOverRadioButton.Checked;

            if( !this.BindingSuspended &&
                this.percentCarryOverRadioButton.Checked )
            {
                this.percentCarryOverNumericUpDown.Value = 4;
            }
        }

        /// <summary>
        /// Caps the minimum time editor to the chosen interval. Example: choosing Week sets
        /// MaximumValue to 7 days, and choosing Day sets it to 1 day.
        /// </summary>
        private void minimumSchedulingLimitComboBox_SelectedIndexChanged( object sender,
                                                               EventArgs e )
        {
            // -1 comes from the unchecking branch of the check box handler; without this return
            // the cast below would fail on a null SelectedItem.
            if( this.minimumSchedulingLimitComboBox.SelectedIndex == -1 )
                return;

            // Unboxing the SelectedItem requires every combo item to be a SchedulingLimitInterval.
            if( ( (TimeOffPageBase.SchedulingLimitInterval )
                this.minimumSchedulingLimitComboBox.SelectedItem ).Name.Equals("Day"))
            {
                // "1.00:00" parses as one day; "7.00:00" below parses as seven days.
                this.minimumSchedulingLimitTimeSpanEdit.MaximumValue = TimeSpan.Parse("1.00:00");
            }
            else
            {
                this.minimumSchedulingLimitTimeSpanEdit.MaximumValue = TimeSpan.Parse("7.00:00");
            }
        }

        /// <summary>
        /// Same interval-to-maximum rule for the maximum scheduling limit editor.
        /// </summary>
        private void maximumSchedulingLimitComboBox_SelectedIndexChanged( object sender,
                                                               EventArgs e )
        {
            if( this.maximumSchedulingLimitComboBox.SelectedIndex == -1 )
                return;

            if( ( (TimeOffPageBase.SchedulingLimitInterval )
                this.maximumSchedulingLimitComboBox.SelectedItem ).Name.Equals( "Day" ) )
            {
                this.maximumSchedulingLimitTimeSpanEdit.MaximumValue = TimeSpan.Parse("1.00:00");
            }
            else
            {
                this.maximumSchedulingLimitTimeSpanEdit.MaximumValue = TimeSpan.Parse("7.00:00");
            }
        }

        /// <summary>
        /// Name and ID pair used as a combo box item; it has no setters, so items cannot change
        /// after construction. Binding reads the public Name and ID properties named in LoadState,
        /// so renaming them breaks the combo's display and value.
        /// </summary>
        public struct AccrualType
        {
            private String name;
            private Byte id;

            public AccrualType( String text, Byte index )
            {
                this.name = text;
                this.id = index;
            }

            public String Name
            {
                get
                {
                    return this.name;
                }
            }

            public Byte ID
            {
                get
                {
                    return this.id;
                }
            }
        }

        /// <summary>
        /// Same shape as AccrualType; the Name is also compared with "Day" by the combo handlers.
        /// </summary>
        public struct SchedulingLimitInterval
        {
            private String name;
            private Byte id;

            public SchedulingLimitInterval( String text, Byte index )
            {
                this.name = text;
                this.id = index;
            }

            public String Name
            {
                get
                {
                    return this.name;
                }
            }

            public Byte ID
            {
                get
                {
                    return this.id;
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the component container only on an explicit dispose, then lets the base class
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing && ( this.components != null ) )
            {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates the controls, applies localized layout and text from the resource file, sets the
        /// editors' ranges, and attaches the change handlers used by this page. Layout is suspended
        /// and the numeric and drop-down controls are held in BeginInit until every property is
        /// set, then everything is resumed in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeOffPageBase));
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.timeOffNameTextBox = new System.Windows.Forms.TextBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.percentCarryOverNumericUpDown = new jaltaRen.CustomControls.CellModel.NullableNumericUpDown();
            this.fixedCarryOverTimeSpanEdit = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.label10 = new System.Windows.Forms.Label();
            this.percentCarryOverRadioButton = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.fixedCarryOverRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.percentTimeOffAmountNumericUpDown = new jaltaRen.CustomControls.CellModel.NullableNumericUpDown();
            this.fixedTimeOffAmountTimeSpanEdit = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.label8 = new System.Windows.Forms.Label();
            this.percentTimeOffAmountRadioButton = new System.Windows.Forms.RadioButton();
            this.accrualTypeComboBox = new System.Windows.Forms.ComboBox();
            this.accrualTypeCheckBox = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.fixedTimeOffAmountRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.maximumSchedulingLimitTimeSpanEdit = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.minimumSchedulingLimitTimeSpanEdit = new jaltaRen.CustomControls.CellModel.TimeSpanEditControl();
            this.maximumSchedulingLimitComboBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.maximumSchedulingLimitCheckBox = new System.Windows.Forms.CheckBox();
            this.minimumSchedulingLimitComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.minimumSchedulingLimitCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.maximumEmploymentDurationNumericUpDown = new jaltaRen.CustomControls.CellModel.NullableNumericUpDown();
            this.minimumEmploymentDurationNumericUpDown = new jaltaRen.CustomControls.CellModel.NullableNumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.maximumEmploymentDurationCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.minimumEmploymentDurationCheckBox = new System.Windows.Forms.CheckBox();
            this.timeOffColorUIControl = new Syncfusion.Windows.Forms.ColorUIControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.canBeRequestedCheckBox = new System.Windows.Forms.CheckBox();
            this.paidTimeOffCheckBox = new System.Windows.Forms.CheckBox();
            this.timeOffColorPicker = new Syncfusion.Windows.Forms.Tools.ComboDropDown();
            this.label2 = new System.Windows.Forms.Label();
            this.limitNumberOfHoursScheduleableCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.percentCarryOverNumericUpDown)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.percentTimeOffAmountNumericUpDown)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maximumEmploymentDurationNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minimumEmploymentDurationNumericUpDown)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeOffColorPicker)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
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
            this.panelContentContainer.Controls.Add(this.groupBox7);
            this.panelContentContainer.Controls.Add(this.groupBox6);
            this.panelContentContainer.Controls.Add(this.groupBox3);
            this.panelContentContainer.Controls.Add(this.groupBox2);
            this.panelContentContainer.Controls.Add(this.timeOffColorUIControl);
            this.panelContentContainer.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label5);
            this.groupBox6.Controls.Add(this.timeOffNameTextBox);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // timeOffNameTextBox
            // 
            resources.ApplyResources(this.timeOffNameTextBox, "timeOffNameTextBox");
            this.timeOffNameTextBox.Name = "timeOffNameTextBox";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.percentCarryOverNumericUpDown);
            this.groupBox5.Controls.Add(this.fixedCarryOverTimeSpanEdit);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.percentCarryOverRadioButton);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Controls.Add(this.fixedCarryOverRadioButton);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // percentCarryOverNumericUpDown
            // 
            this.percentCarryOverNumericUpDown.DecimalPlaces = 2;
            resources.ApplyResources(this.percentCarryOverNumericUpDown, "percentCarryOverNumericUpDown");
            this.percentCarryOverNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.percentCarryOverNumericUpDown.Name = "percentCarryOverNumericUpDown";
            this.percentCarryOverNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // fixedCarryOverTimeSpanEdit
            // 
            this.fixedCarryOverTimeSpanEdit.BackColor = System.Drawing.Color.White;
            this.fixedCarryOverTimeSpanEdit.BorderColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this.fixedCarryOverTimeSpanEdit, "fixedCarryOverTimeSpanEdit");
            this.fixedCarryOverTimeSpanEdit.MaximumValue = System.TimeSpan.Parse("20.00:00:00");
            this.fixedCarryOverTimeSpanEdit.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.fixedCarryOverTimeSpanEdit.Name = "fixedCarryOverTimeSpanEdit";
            this.fixedCarryOverTimeSpanEdit.Value = System.TimeSpan.Parse("00:00:00");
            this.fixedCarryOverTimeSpanEdit.ValueChanged += new System.EventHandler(this.fixedCarryOverTimeSpanEdit_ValueChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // percentCarryOverRadioButton
            // 
            resources.ApplyResources(this.percentCarryOverRadioButton, "percentCarryOverRadioButton");
            this.percentCarryOverRadioButton.Name = "percentCarryOverRadioButton";
            this.percentCarryOverRadioButton.UseVisualStyleBackColor = true;
            this.percentCarryOverRadioButton.CheckedChanged += new System.EventHandler(this.percentCarryOverRadioButton_CheckedChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // fixedCarryOverRadioButton
            // 
            resources.ApplyResources(this.fixedCarryOverRadioButton, "fixedCarryOverRadioButton");
            this.fixedCarryOverRadioButton.Name = "fixedCarryOverRadioButton";
            this.fixedCarryOverRadioButton.UseVisualStyleBackColor = true;
            this.fixedCarryOverRadioButton.CheckedChanged += new System.EventHandler(this.fixedCarryOverRadioButton_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.percentTimeOffAmountNumericUpDown);
            this.groupBox4.Controls.Add(this.fixedTimeOffAmountTimeSpanEdit);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.percentTimeOffAmountRadioButton);
            this.groupBox4.Controls.Add(this.accrualTypeComboBox);
            this.groupBox4.Controls.Add(this.accrualTypeCheckBox);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.fixedTimeOffAmountRadioButton);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // percentTimeOffAmountNumericUpDown
            // 
            this.percentTimeOffAmountNumericUpDown.DecimalPlaces = 2;
            resources.ApplyResources(this.percentTimeOffAmountNumericUpDown, "percentTimeOffAmountNumericUpDown");
            this.percentTimeOffAmountNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.percentTimeOffAmountNumericUpDown.Name = "percentTimeOffAmountNumericUpDown";
            this.percentTimeOffAmountNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // fixedTimeOffAmountTimeSpanEdit
            // 
            this.fixedTimeOffAmountTimeSpanEdit.BackColor = System.Drawing.Color.White;
            this.fixedTimeOffAmountTimeSpanEdit.BorderColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this.fixedTimeOffAmountTimeSpanEdit, "fixedTimeOffAmountTimeSpanEdit");
            this.fixedTimeOffAmountTimeSpanEdit.MaximumValue = System.TimeSpan.Parse("40.00:00:00");
            this.fixedTimeOffAmountTimeSpanEdit.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.fixedTimeOffAmountTimeSpanEdit.Name = "fixedTimeOffAmountTimeSpanEdit";
            this.fixedTimeOffAmountTimeSpanEdit.Value = System.TimeSpan.Parse("00:00:00");
            this.fixedTimeOffAmountTimeSpanEdit.ValueChanged += new System.EventHandler(this.fixedTimeOffAmountTimeSpanEdit_ValueChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // percentTimeOffAmountRadioButton
            // 
            resources.ApplyResources(this.percentTimeOffAmountRadioButton, "percentTimeOffAmountRadioButton");
            this.percentTimeOffAmountRadioButton.Name = "percentTimeOffAmountRadioButton";
            this.percentTimeOffAmountRadioButton.UseVisualStyleBackColor = true;
            this.percentTimeOffAmountRadioButton.CheckedChanged += new System.EventHandler(this.percentTimeOffAmountRadioButton_CheckedChanged);
            // 
            // accrualTypeComboBox
            // 
            this.accrualTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.accrualTypeComboBox, "accrualTypeComboBox");
            this.accrualTypeComboBox.FormattingEnabled = true;
            this.accrualTypeComboBox.Name = "accrualTypeComboBox";
            // 
            // accrualTypeCheckBox
            // 
            resources.ApplyResources(this.accrualTypeCheckBox, "accrualTypeCheckBox");
            this.accrualTypeCheckBox.Name = "accrualTypeCheckBox";
            this.accrualTypeCheckBox.UseVisualStyleBackColor = true;
            this.accrualTypeCheckBox.CheckStateChanged += new System.EventHandler(this.accrualTypeCheckBox_CheckStateChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // fixedTimeOffAmountRadioButton
            // 
            resources.ApplyResources(this.fixedTimeOffAmountRadioButton, "fixedTimeOffAmountRadioButton");
            this.fixedTimeOffAmountRadioButton.Name = "fixedTimeOffAmountRadioButton";
            this.fixedTimeOffAmountRadioButton.UseVisualStyleBackColor = true;
            this.fixedTimeOffAmountRadioButton.CheckedChanged += new System.EventHandler(this.fixedTimeOffAmountRadioButton_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.maximumSchedulingLimitTimeSpanEdit);
            this.groupBox3.Controls.Add(this.minimumSchedulingLimitTimeSpanEdit);
            this.groupBox3.Controls.Add(this.maximumSchedulingLimitComboBox);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.maximumSchedulingLimitCheckBox);
            this.groupBox3.Controls.Add(this.minimumSchedulingLimitComboBox);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.minimumSchedulingLimitCheckBox);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // maximumSchedulingLimitTimeSpanEdit
            // 
            this.maximumSchedulingLimitTimeSpanEdit.BackColor = System.Drawing.Color.White;
            this.maximumSchedulingLimitTimeSpanEdit.BorderColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this.maximumSchedulingLimitTimeSpanEdit, "maximumSchedulingLimitTimeSpanEdit");
            this.maximumSchedulingLimitTimeSpanEdit.MaximumValue = System.TimeSpan.Parse("7.00:00:00");
            this.maximumSchedulingLimitTimeSpanEdit.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.maximumSchedulingLimitTimeSpanEdit.Name = "maximumSchedulingLimitTimeSpanEdit";
            this.maximumSchedulingLimitTimeSpanEdit.Value = System.TimeSpan.Parse("00:00:00");
            this.maximumSchedulingLimitTimeSpanEdit.ValueChanged += new System.EventHandler(this.maximumSchedulingLimitTimeSpanEdit_ValueChanged);
            // 
            // minimumSchedulingLimitTimeSpanEdit
            // 
            this.minimumSchedulingLimitTimeSpanEdit.BackColor = System.Drawing.Color.White;
            this.minimumSchedulingLimitTimeSpanEdit.BorderColor = System.Drawing.Color.SteelBlue;
            resources.ApplyResources(this.minimumSchedulingLimitTimeSpanEdit, "minimumSchedulingLimitTimeSpanEdit");
            this.minimumSchedulingLimitTimeSpanEdit.MaximumValue = System.TimeSpan.Parse("1.00:00:00");
            this.minimumSchedulingLimitTimeSpanEdit.MinimumValue = System.TimeSpan.Parse("00:00:00");
            this.minimumSchedulingLimitTimeSpanEdit.Name = "minimumSchedulingLimitTimeSpanEdit";
            this.minimumSchedulingLimitTimeSpanEdit.Value = System.TimeSpan.Parse("00:00:00");
            this.minimumSchedulingLimitTimeSpanEdit.ValueChanged += new System.EventHandler(this.minimumSchedulingLimitTimeSpanEdit_ValueChanged);
            // 
            // maximumSchedulingLimitComboBox
            // 
            this.maximumSchedulingLimitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.maximumSchedulingLimitComboBox, "maximumSchedulingLimitComboBox");
            this.maximumSchedulingLimitComboBox.FormattingEnabled = true;
            this.maximumSchedulingLimitComboBox.Name = "maximumSchedulingLimitComboBox";
            this.maximumSchedulingLimitComboBox.SelectedIndexChanged += new System.EventHandler(this.maximumSchedulingLimitComboBox_SelectedIndexChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // maximumSchedulingLimitCheckBox
            // 
            resources.ApplyResources(this.maximumSchedulingLimitCheckBox, "maximumSchedulingLimitCheckBox");
            this.maximumSchedulingLimitCheckBox.Name = "maximumSchedulingLimitCheckBox";
            this.maximumSchedulingLimitCheckBox.UseVisualStyleBackColor = true;
            this.maximumSchedulingLimitCheckBox.CheckStateChanged += new System.EventHandler(this.maximumSchedulingLimitCheckBox_CheckStateChanged);
            // 
            // minimumSchedulingLimitComboBox
            // 
            this.minimumSchedulingLimitComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.minimumSchedulingLimitComboBox, "minimumSchedulingLimitComboBox");
            this.minimumSchedulingLimitComboBox.FormattingEnabled = true;
            this.minimumSchedulingLimitComboBox.Name = "minimumSchedulingLimitComboBox";
            this.minimumSchedulingLimitComboBox.SelectedIndexChanged += new System.EventHandler(this.minimumSchedulingLimitComboBox_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // minimumSchedulingLimitCheckBox
            // 
            resources.ApplyResources(this.minimumSchedulingLimitCheckBox, "minimumSchedulingLimitCheckBox");
            this.minimumSchedulingLimitCheckBox.Name = "minimumSchedulingLimitCheckBox";
            this.minimumSchedulingLimitCheckBox.UseVisualStyleBackColor = true;
            this.minimumSchedulingLimitCheckBox.CheckStateChanged += new System.EventHandler(this.minimumSchedulingLimitCheckBox_CheckStateChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.maximumEmploymentDurationNumericUpDown);
            this.groupBox2.Controls.Add(this.minimumEmploymentDurationNumericUpDown);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.maximumEmploymentDurationCheckBox);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.minimumEmploymentDurationCheckBox);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // maximumEmploymentDurationNumericUpDown
            // 
            resources.ApplyResources(this.maximumEmploymentDurationNumericUpDown, "maximumEmploymentDurationNumericUpDown");
            this.maximumEmploymentDurationNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maximumEmploymentDurationNumericUpDown.Name = "maximumEmploymentDurationNumericUpDown";
            this.maximumEmploymentDurationNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // minimumEmploymentDurationNumericUpDown
            // 
            resources.ApplyResources(this.minimumEmploymentDurationNumericUpDown, "minimumEmploymentDurationNumericUpDown");
            this.minimumEmploymentDurationNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.minimumEmploymentDurationNumericUpDown.Name = "minimumEmploymentDurationNumericUpDown";
            this.minimumEmploymentDurationNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // maximumEmploymentDurationCheckBox
            // 
            resources.ApplyResources(this.maximumEmploymentDurationCheckBox, "maximumEmploymentDurationCheckBox");
            this.maximumEmploymentDurationCheckBox.Name = "maximumEmploymentDurationCheckBox";
            this.maximumEmploymentDurationCheckBox.UseVisualStyleBackColor = true;
            this.maximumEmploymentDurationCheckBox.CheckStateChanged += new System.EventHandler(this.maximumEmploymentDurationCheckBox_CheckStateChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // minimumEmploymentDurationCheckBox
            // 
            resources.ApplyResources(this.minimumEmploymentDurationCheckBox, "minimumEmploymentDurationCheckBox");
            this.minimumEmploymentDurationCheckBox.Name = "minimumEmploymentDurationCheckBox";
            this.minimumEmploymentDurationCheckBox.UseVisualStyleBackColor = true;
            this.minimumEmploymentDurationCheckBox.CheckStateChanged += new System.EventHandler(this.minimumEmploymentDurationCheckBox_CheckStateChanged);
            // 
            // timeOffColorUIControl
            // 
            resources.ApplyResources(this.timeOffColorUIControl, "timeOffColorUIControl");
            this.timeOffColorUIControl.Name = "timeOffColorUIControl";
            this.timeOffColorUIControl.SelectedColorGroup = Syncfusion.Windows.Forms.ColorUISelectedGroup.StandardColors;
            this.timeOffColorUIControl.ColorSelected += new System.EventHandler(this.timeOffColorUIControl_ColorSelected);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.canBeRequestedCheckBox);
            this.groupBox1.Controls.Add(this.paidTimeOffCheckBox);
            this.groupBox1.Controls.Add(this.timeOffColorPicker);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // canBeRequestedCheckBox
            // 
            resources.ApplyResources(this.canBeRequestedCheckBox, "canBeRequestedCheckBox");
            this.canBeRequestedCheckBox.Name = "canBeRequestedCheckBox";
            this.canBeRequestedCheckBox.UseVisualStyleBackColor = true;
            // 
            // paidTimeOffCheckBox
            // 
            resources.ApplyResources(this.paidTimeOffCheckBox, "paidTimeOffCheckBox");
            this.paidTimeOffCheckBox.Name = "paidTimeOffCheckBox";
            this.paidTimeOffCheckBox.UseVisualStyleBackColor = true;
            // 
            // timeOffColorPicker
            // 
            this.timeOffColorPicker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timeOffColorPicker.DropDownWidth = 205;
            resources.ApplyResources(this.timeOffColorPicker, "timeOffColorPicker");
            this.timeOffColorPicker.Name = "timeOffColorPicker";
            this.timeOffColorPicker.PopupControl = this.timeOffColorUIControl;
            this.timeOffColorPicker.Paint += new System.Windows.Forms.PaintEventHandler(this.timeOffColorPicker_Paint);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // limitNumberOfHoursScheduleableCheckBox
            // 
            resources.ApplyResources(this.limitNumberOfHoursScheduleableCheckBox, "limitNumberOfHoursScheduleableCheckBox");
            this.limitNumberOfHoursScheduleableCheckBox.Name = "limitNumberOfHoursScheduleableCheckBox";
            this.limitNumberOfHoursScheduleableCheckBox.UseVisualStyleBackColor = true;
            this.limitNumberOfHoursScheduleableCheckBox.CheckStateChanged += new System.EventHandler(this.limitNumberOfHoursScheduleableCheckBox_CheckStateChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.limitNumberOfHoursScheduleableCheckBox);
            this.groupBox7.Controls.Add(this.groupBox5);
            this.groupBox7.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // TimeOffPageBase
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TimeOffPageBase";
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.percentCarryOverNumericUpDown)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.percentTimeOffAmountNumericUpDown)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maximumEmploymentDurationNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minimumEmploymentDurationNumericUpDown)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeOffColorPicker)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
