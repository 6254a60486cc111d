/*
 * Edits a TimeSpan as hours:minutes with optional seconds, painted by the control itself beside a
 * NumericUpDown that serves as spinner and keyboard focus holder. The spinner's arrows step the
 * selected slot up or down, and its KeyDown handler takes Delete, Left, Right and digit keys,
 * which replace or extend the selected slot. OnPaint lays out the slot rectangles and the hour
 * digit count that OnMouseDown and digit entry later read, so both rely on a paint having run. The
 * Value setter raises ValueChanged; the clamps on slot change and Tab write mCurrentValue directly
 * and raise nothing, while leaving the control clamps through Value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.CustomControls.CellModel
{
    public class TimeSpanEditControl : UserControl
    {
        /// <summary>
        /// Raised only through the Value setter when the stored value actually changes; writes
        /// straight to mCurrentValue never raise it.
        /// </summary>
        public event EventHandler ValueChanged;

        protected void OnValueChanged(object sender, EventArgs e)
        {
            ValueChanged?.Invoke(sender, e);
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool AllowEntryUsingArrowKeysOnly { get; set; }

        public SelectedSlot SelectedSlot
        {
            get
            {
                return mSelectedSlot;
            }
            set
            {
                // Whenever the slot actually changes, the current value is pulled into the minimum
                // to maximum range by writing the field directly, so no ValueChanged and no
                // repaint follow; if the minimum is above the maximum the minimum wins because it
                // is checked last.
                if (mSelectedSlot != value)
                {
                    if (mCurrentValue > MaximumValue)
                    {
                        mCurrentValue = MaximumValue;
                    }
                    if (mCurrentValue < MinimumValue)
                    {
                        mCurrentValue = MinimumValue;
                    }
                }
                mSelectedSlot = value;
            }
        }

        public TimeSpan Value
        {
            get
            {
                return mCurrentValue;
            }
            set
            {
                // Assigning an equal value does nothing, so it neither clears IsNull nor raises
                // ValueChanged; this setter does not clamp to MinimumValue or MaximumValue.
                if (mCurrentValue != value)
                {
                    mCurrentValue = value;
                    mIsNull = false;
                    OnValueChanged(this, EventArgs.Empty);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Step the spinner uses for both the seconds and the minutes slot; the hours slot always
        /// steps by one hour.
        /// </summary>
        [System.ComponentModel.DefaultValue(1)]
        public int MinutesIncrement
        {
            get { return mMinutesIncrement; }
            set { mMinutesIncrement = value; }
        }

        public TimeSpan MaximumValue
        {
            get { return mMaximumValue; }
            // Lowering the maximum below the current value pulls Value down through its setter, so
            // ValueChanged fires; raising it leaves Value alone.
            set
            {
                mMaximumValue = value;
                if (Value > value)
                {
                    Value = value;
                }
            }
        }
        public TimeSpan MinimumValue
        {
            get { return mMinimumValue; }
            // Raising the minimum above the current value pushes Value up through its setter,
            // raising ValueChanged.
            set
            {
                mMinimumValue = value;
                if (Value < value)
                {
                    Value = value;
                }
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool IsNull
        {
            get
            {
                return mIsNull;
            }
            // While true, OnPaint draws no digits, only the border; any Value change made through
            // the setter clears it.
            set
            {
                if (mIsNull != value)
                {
                    mIsNull = value;
                    Invalidate();
                }
            }
        }

        [System.ComponentModel.DefaultValue(StringAlignment.Near)]
        public StringAlignment StringAlignment
        {
            get { return mStringAlignment; }
            set
            {
                if (mStringAlignment != value)
                {
                    mStringAlignment = value;
                    Invalidate();
                }
            }
        }

        Color mBorderColor = Color.SteelBlue;
        public Color BorderColor
        {
            get
            {
                return mBorderColor;
            }
            set
            {
                if (mBorderColor != value)
                {
                    mBorderColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Changing this does not invalidate, so the seconds field appears or disappears only on
        /// the next repaint.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool DisplaySeconds
        {
            get { return mDisplaySeconds; }
            set { mDisplaySeconds = value; }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool ChangeSecondsManually { get; set; }

        int mDefaultSelectedSlot = 3;
        [System.ComponentModel.DefaultValue(3)]
        public int DefaultSelection
        {
            get { return mDefaultSelectedSlot; }
            set
            {
                // 1 selects seconds, 2 minutes and 3 hours; any other number is stored but leaves
                // the slot unchanged. The Delete key reassigns this property to itself to reset
                // the slot.
                switch (value)
                {
                    case 1:
                        SelectedSlot = SelectedSlot.Seconds;
                        break;
                    case 2:
                        SelectedSlot = SelectedSlot.Minutes;
                        break;
                    case 3:
                        SelectedSlot = SelectedSlot.Hours;
                        break;
                }
                mDefaultSelectedSlot = value;
            }
        }

        bool mHighlightDefaultSelectionOnEnter;
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(false)]
        public bool HightLightDefaultSelectionOnEnter { get { return mHighlightDefaultSelectionOnEnter; } set { mHighlightDefaultSelectionOnEnter = value; } }

        public TimeSpanEditControl()
            : base()
        {
            // Set before the spinner exists; with Value still zero, the setter does not touch
            // Value.
            MaximumValue = TimeSpan.FromHours(24);
            SetStyle(ControlStyles.Selectable, true);
            this.InitializeComponent();
            // Seeds the direction comparison with the spinner's starting value, so the first spin
            // is read correctly as up or down.
            this.mOldValue = this.buttonUpDown.Value;
            // Keys are taken from the spinner, which holds focus during editing, not from this
            // control.
            this.buttonUpDown.KeyDown += new KeyEventHandler(this.ButtonUpDownKeyDown);
            this.SizeChanged += TimeSpanEditControl_SizeChanged;
            // Leaving the control clamps the value into range.
            this.Leave += ButtonUpDownLostFocus;
        }

        /// <summary>
        /// Hit areas filled in by OnPaint; while they are still empty no point is inside them, so a
        /// click before the first paint selects seconds.
        /// </summary>
        Rectangle mHourRectangle = Rectangle.Empty;
        Rectangle mMinuteRectangle = Rectangle.Empty;
        Rectangle mSecondRectangle = Rectangle.Empty;
        TimeSpan mMinimumValue = TimeSpan.Zero;
        int mMinutesIncrement = 1;

        SelectedSlot mSelectedSlot = SelectedSlot.Hours;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (mHourRectangle.Contains(e.Location))
            {
                SelectedSlot = SelectedSlot.Hours;
            }
            else if (mMinuteRectangle.Contains(e.Location))
            {
                SelectedSlot = SelectedSlot.Minutes;
            }
            else
            {
                // Any point outside the hour and minute rectangles selects seconds, including the
                // margin and the border, and also while seconds are hidden.
                SelectedSlot = SelectedSlot.Seconds;
            }

            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (!Enabled)
            {
                // A disabled control gets the system control colour under the clip area before any
                // text is drawn.
                e.Graphics.FillRectangle(SystemBrushes.Control, e.ClipRectangle);
            }

            if (!mIsNull)
            {
                // The hour text is the floored total hours, so days fold into it: 1 day 3 hours 30
                // minutes shows as 27.
                var hours = $"{System.Math.Floor(mCurrentValue.TotalHours):00}";
                // More than 4 whole days with a maximum under 42 days switches to a three-digit
                // pattern, and more than 42 days to a four-digit one; these patterns only pad, so
                // longer numbers still print in full.
                if (mCurrentValue.Days > MaxDaysCountForTwoDigit && mMaximumValue.Days < MinDaysCountForFourDigit)
                {
                    hours = $"{System.Math.Floor(mCurrentValue.TotalHours):000}";
                }

                if (mCurrentValue.Days > MinDaysCountForFourDigit)
                {
                    hours = $"{System.Math.Floor(mCurrentValue.TotalHours):0000}";
                }

                // This counts the characters of the shown hour text. For 27.5 hours that is
                // "27", 2 characters. The count decides when typed hour digits move on to minutes.
                mCountOfDigitsForHours = hours.Length;

                var minutes = $"{mCurrentValue.Minutes:00}";
                var seconds = $"{mCurrentValue.Seconds:00}";

                StringFormat format = new StringFormat(StringFormat.GenericDefault);
                format.Trimming = StringTrimming.None;
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                // NoWrap and NoClip keep each field on one line and let glyphs extend past the
                // trimmed rectangles below.
                format.FormatFlags |= StringFormatFlags.NoWrap | StringFormatFlags.NoClip;

                Size hourSize = e.Graphics.MeasureString(hours, Font, Width, format).ToSize();
                Size colonSize = e.Graphics.MeasureString(":", Font, Width, format).ToSize();
                Size minuteSize = e.Graphics.MeasureString(minutes, Font, Width, format).ToSize();
                Size secondSize = e.Graphics.MeasureString(seconds, Font, Width, format).ToSize();

                var modeX = 0;
                if (mStringAlignment == StringAlignment.Near)
                {
                    // Near alignment leaves a 3-pixel margin before the hour field.
                    modeX = 3;
                }
                else if (mStringAlignment == StringAlignment.Center)
                {
                    // Places the first colon at the centre of the area left of the spinner.
                    // Example: width 100, spinner 20, hour width 20, colon width 10 give
                    // centralArea 40 and w = 18 + 3 + 1 = 22, so the hours start at x 18.
                    var centralArea = (Width - buttonUpDown.Width) / 2;
                    int w = (hourSize.Width - 2) + (colonSize.Width - 4) / 2 + 1;
                    modeX = centralArea - w;
                }
                else if (mStringAlignment == StringAlignment.Far)
                {
                    var extraSize = mDisplaySeconds ? secondSize : minuteSize;
                    // Far alignment ends the text 3 pixels left of the spinner, subtracting the
                    // trimmed hour width, one colon and either the seconds or the minutes width.
                    modeX = Width - buttonUpDown.Width - 3 - ((hourSize.Width - 2) + 1 + (colonSize.Width - 4) + (extraSize.Width - 2));
                }

                // Measured widths are trimmed by 2 pixels per field and 4 per colon, each piece
                // starts 1 pixel after the one before it, and each is centred vertically by
                // (Height - height) / 2; the seconds rectangles are laid out even when seconds are
                // hidden.
                mHourRectangle = new Rectangle(modeX, ((Height - hourSize.Height) / 2), hourSize.Width - 2, hourSize.Height);
                var firstColon = new Rectangle(mHourRectangle.X + mHourRectangle.Width + 1, ((Height - colonSize.Height) / 2), colonSize.Width - 4, colonSize.Height);
                mMinuteRectangle = new Rectangle(firstColon.X + 1, ((Height - minuteSize.Height) / 2), minuteSize.Width - 2, minuteSize.Height);
                Rectangle secondColon = new Rectangle(mMinuteRectangle.X + mMinuteRectangle.Width + 1, ((Height - colonSize.Height) / 2), colonSize.Width - 4, colonSize.Height);
                mSecondRectangle = new Rectangle(secondColon.X + 1, ((Height - secondSize.Height) / 2), secondSize.Width - 2, secondSize.Height);

                // The selected slot is highlighted only while the spinner has focus, because the
                // spinner, not this control, holds keyboard focus during editing.
                if ((SelectedSlot == SelectedSlot.Hours) && buttonUpDown.Focused)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, mHourRectangle);
                    e.Graphics.DrawString(hours, Font, SystemBrushes.HighlightText, mHourRectangle, format);
                }
                else if (!Enabled)
                {
                    e.Graphics.DrawString(hours, Font, SystemBrushes.ControlDark, mHourRectangle, format);
                }
                else
                {
                    e.Graphics.DrawString(hours, Font, Brushes.Black, mHourRectangle, format);
                }

                if (!Enabled)
                {
                    e.Graphics.DrawString(":", Font, SystemBrushes.ControlDark, firstColon, format);
                }
                else
                {
                    e.Graphics.DrawString(":", Font, Brushes.Black, firstColon, format);
                }

                if ((SelectedSlot == SelectedSlot.Minutes) && buttonUpDown.Focused)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, mMinuteRectangle);
                    e.Graphics.DrawString(minutes, Font, SystemBrushes.HighlightText, mMinuteRectangle, format);
                }
                else if (!Enabled)
                {
                    e.Graphics.DrawString(minutes, Font, SystemBrushes.ControlDark, mMinuteRectangle, format);
                }
                else
                {
                    e.Graphics.DrawString(minutes, Font, Brushes.Black, mMinuteRectangle, format);
                }

                if (mDisplaySeconds)
                {
                    if (!Enabled)
                    {
                        e.Graphics.DrawString(":", Font, SystemBrushes.ControlDark, secondColon, format);
                    }
                    else
                    {
                        e.Graphics.DrawString(":", Font, Brushes.Black, secondColon, format);
                    }

                    if ((SelectedSlot == SelectedSlot.Seconds) && buttonUpDown.Focused)
                    {
                        e.Graphics.FillRectangle(SystemBrushes.Highlight, mSecondRectangle);
                        e.Graphics.DrawString(seconds, Font, SystemBrushes.HighlightText, mSecondRectangle, format);
                    }
                    else if (!Enabled)
                    {
                        e.Graphics.DrawString(seconds, Font, SystemBrushes.ControlDark, mSecondRectangle, format);
                    }
                    else
                    {
                        e.Graphics.DrawString(seconds, Font, Brushes.Black, mSecondRectangle, format);
                    }
                }
                format.Dispose();
            }

            using (var borderColorPen = new Pen(mBorderColor))
            {
                // Width - 1 and Height - 1 keep the right and bottom border lines inside the
                // client area; the border is drawn even when IsNull is set.
                e.Graphics.DrawRectangle(borderColorPen, new Rectangle(0, 0, Width - 1, Height - 1));
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (mHighlightDefaultSelectionOnEnter)
            {
                // Moves focus to the control itself and repaints so the highlight state is
                // redrawn.
                this.Focus();
                this.Invalidate();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // A click restarts digit entry, so the next digit replaces the selected slot.
            mFirstDigitHasBeenTyped = false;
            if (IsNull)
            {
                // Going through TimeSpan.MaxValue means the assignment of zero always differs from
                // the value before it, so mIsNull is cleared and ValueChanged raised even when the
                // stored value was already zero.
                Value = TimeSpan.MaxValue;
                Value = TimeSpan.Zero;
            }
        }

        void TimeSpanEditControl_SizeChanged(object sender, EventArgs e)
        {
            // Pins the height to the spinner's height; the handler unhooks itself during the
            // assignment so that the assignment does not re-enter it.
            if (Height != buttonUpDown.Height)
            {
                SizeChanged -= TimeSpanEditControl_SizeChanged;
                Height = buttonUpDown.Height;
                SizeChanged += TimeSpanEditControl_SizeChanged;
            }
        }

        #region Fuente

        /// <summary>
        /// False means the next digit replaces the selected slot; true means it is shifted into it.
        /// </summary>
        bool mFirstDigitHasBeenTyped;
        int mCountOfDigitsForHours;
        /// <summary>
        /// Counts hour digits typed in the current run; it starts at 1 because the first digit
        /// counts as one.
        /// </summary>
        int mDigitsForHoursHasBeenTyped = 1;

        const int MaxDaysCountForTwoDigit = 4;
        const int MinDaysCountForFourDigit = 42;

        TimeSpan mCurrentValue = TimeSpan.Zero;

        private bool mDisplaySeconds = false;
        private bool mIsNull = false;
        private TimeSpan mMaximumValue;
        /// <summary>
        /// Last spinner value seen, used only to tell an up step from a down step.
        /// </summary>
        private decimal mOldValue;
        private StringAlignment mStringAlignment = StringAlignment.Near;

        private void ButtonUpDownValueChanged(object sender, EventArgs e)
        {
            if ((this.buttonUpDown.Value != this.mOldValue))
            {
                mIsNull = false;
                // Only the direction of the spinner change matters, never its size.
                Boolean IsIncrease = this.buttonUpDown.Value > this.mOldValue;
                this.mOldValue = this.buttonUpDown.Value;
                // Increases are not clamped here; they are brought into range later by a slot
                // change, Tab or leaving the control.
                if ((this.SelectedSlot == SelectedSlot.Seconds) & IsIncrease)
                {
                    Value = mCurrentValue.Add(TimeSpan.FromSeconds(this.mMinutesIncrement));
                }
                else if ((this.SelectedSlot == SelectedSlot.Seconds) & !IsIncrease)
                {
                    TimeSpan decreased = mCurrentValue;
                    // A value already at TimeSpan.MinValue is kept as it is, because subtracting
                    // from it would overflow; the result never goes below MinimumValue.
                    decreased = (mCurrentValue != TimeSpan.MinValue) ? (mCurrentValue - TimeSpan.FromSeconds(mMinutesIncrement)) : mCurrentValue;
                    if (decreased < mMinimumValue) decreased = mMinimumValue;
                    Value = decreased;
                }

                if ((this.SelectedSlot == SelectedSlot.Minutes) & IsIncrease)
                {
                    Value = mCurrentValue.Add(TimeSpan.FromMinutes(this.mMinutesIncrement));
                }
                else if ((this.SelectedSlot == SelectedSlot.Minutes) & !IsIncrease)
                {
                    TimeSpan decreased = mCurrentValue;
                    // Example: 00:05 in the minutes slot with an increment of 10 gives -00:05,
                    // which is below a zero minimum and so is raised to zero.
                    decreased = (mCurrentValue != TimeSpan.MinValue) ? (mCurrentValue - TimeSpan.FromMinutes(mMinutesIncrement)) : mCurrentValue;
                    if (decreased < mMinimumValue) decreased = mMinimumValue;
                    Value = decreased;
                }
                else if ((this.SelectedSlot == SelectedSlot.Hours) & IsIncrease)
                {
                    Value = mCurrentValue.Add(TimeSpan.FromHours(1));
                }
                else if ((this.SelectedSlot == SelectedSlot.Hours) & !IsIncrease)
                {
                    TimeSpan decreased = mCurrentValue;
                    decreased = (mCurrentValue != TimeSpan.MinValue) ? (mCurrentValue - TimeSpan.FromHours(1)) : mCurrentValue;
                    if (decreased < mMinimumValue) decreased = mMinimumValue;
                    Value = decreased;
                }
                // Spinning ends any digit run, so the next digit replaces the slot.
                mFirstDigitHasBeenTyped = false;
            }
        }

        void ButtonUpDownKeyDown(object sender, KeyEventArgs e)
        {
            // Every key press is suppressed, so the spinner's own text is never edited by typing;
            // only the handling below changes the value.
            e.SuppressKeyPress = true;
            if (e.KeyValue == 46) // Delete
            {
                Value = TimeSpan.Zero;
                mFirstDigitHasBeenTyped = false;
                // Reassigning the property to itself reapplies the default slot through its
                // setter.
                DefaultSelection = DefaultSelection;
                this.Invalidate();
                return;
            }
            else if (e.KeyValue == 37) // Left arrow
            {
                // Left from hours and Right from seconds leave the slot unchanged.
                switch (SelectedSlot)
                {
                    case SelectedSlot.Seconds:
                        SelectedSlot = SelectedSlot.Minutes;
                        break;
                    case SelectedSlot.Minutes:
                        SelectedSlot = SelectedSlot.Hours;
                        break;
                }
                mFirstDigitHasBeenTyped = false;
                Invalidate();
                return;
            }
            else if (e.KeyValue == 39) // Right arrow
            {
                switch (SelectedSlot)
                {
                    case SelectedSlot.Minutes:
                        SelectedSlot = SelectedSlot.Seconds;
                        break;
                    case SelectedSlot.Hours:
                        SelectedSlot = SelectedSlot.Minutes;
                        break;
                }
                mFirstDigitHasBeenTyped = false;
                Invalidate();
                return;
            }

            int digit = GetDigit(e);

            // Keys that are not digits end here with no effect.
            if (digit < 0 || digit > 9) return;

            if (mFirstDigitHasBeenTyped)
            {
                Value = AppendDigitToTimeSpan(Value, digit, SelectedSlot);

                switch (SelectedSlot)
                {
                    case SelectedSlot.Hours:
                        mDigitsForHoursHasBeenTyped++;
                        // mCountOfDigitsForHours comes from the last paint. Example: with hours
                        // shown as 02, typing 1 then 3 gives 1 and then 13, the count reaches 2
                        // and entry moves on to minutes.
                        if (mCountOfDigitsForHours == mDigitsForHoursHasBeenTyped)
                        {
                            mDigitsForHoursHasBeenTyped = 1;
                            SelectedSlot = SelectedSlot.Minutes;
                            mFirstDigitHasBeenTyped = false;
                        }
                        break;
                    case SelectedSlot.Minutes:
                        // A second minute digit always moves on to seconds; in the seconds slot,
                        // further digits keep shifting in.
                        SelectedSlot = SelectedSlot.Seconds;
                        mFirstDigitHasBeenTyped = false;
                        break;
                }
                Invalidate();
            }
            else
            {
                switch (SelectedSlot)
                {
                    case SelectedSlot.Hours:
                        // The first hour digit drops the days and replaces the whole hour count
                        // while keeping minutes and seconds; digit << 0 is the digit itself.
                        Value = new TimeSpan(0, ((int)(digit << 0)), Value.Minutes, Value.Seconds);
                        mDigitsForHoursHasBeenTyped = 1;
                        break;
                    case SelectedSlot.Minutes:
                        Value = new TimeSpan(Value.Days, Value.Hours, ((int)(digit << 0)), Value.Seconds);
                        break;
                    case SelectedSlot.Seconds:
                        Value = new TimeSpan(Value.Days, Value.Hours, Value.Minutes, ((int)(digit << 0)));
                        break;
                }

                mFirstDigitHasBeenTyped = true;
            }

            // Moving to the next slot here also runs the SelectedSlot setter, which clamps the
            // value to MaximumValue; in the seconds slot the slot does not change, so the value
            // stays above the maximum until Tab or leaving the control.
            if (Value > MaximumValue)
            {
                switch (SelectedSlot)
                {
                    case SelectedSlot.Minutes:
                        SelectedSlot = SelectedSlot.Seconds;
                        break;
                    case SelectedSlot.Hours:
                        SelectedSlot = SelectedSlot.Minutes;
                        break;
                }
                mFirstDigitHasBeenTyped = false;
                Invalidate();
            }

            // Unlike the maximum case, the typing state is kept here.
            if (Value < MinimumValue)
            {
                switch (SelectedSlot)
                {
                    case SelectedSlot.Minutes:
                        SelectedSlot = SelectedSlot.Seconds;
                        break;
                    case SelectedSlot.Hours:
                        SelectedSlot = SelectedSlot.Minutes;
                        break;
                }
                Invalidate();
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Tab)
            {
                // Tab clamps by writing the field directly, so no ValueChanged is raised before
                // the base class moves focus.
                if (mCurrentValue > MaximumValue)
                {
                    mCurrentValue = MaximumValue;
                }
                if (mCurrentValue < MinimumValue)
                {
                    mCurrentValue = MinimumValue;
                }

                Invalidate();
            }
            return (base.ProcessDialogKey(keyData));
        }

        static TimeSpan AppendDigitToTimeSpan(TimeSpan aValue, int aDigit, SelectedSlot aSelectedSlot)
        {
            // The value is written as days of at least two digits followed by two digits each of
            // hours, minutes and seconds, and is parsed back from the right-hand end after the
            // digit is shifted in.
            string str = aValue.ToString("ddhhmmss");

            switch (aSelectedSlot)
            {
                case SelectedSlot.Hours:
                    // The total hours move one decimal place left and the digit is added, and the
                    // TimeSpan constructor folds the result back into days and hours. Example: 27
                    // hours with digit 5 gives 275 hours, which is 11 days 11 hours.
                    int hour = ((aValue.Days * 24 + aValue.Hours) * 10) + aDigit;
                    TimeSpan ts = new TimeSpan(0, hour, aValue.Minutes, aValue.Seconds);
                    str = ts.ToString("ddhhmmss");
                    break;
                case SelectedSlot.Minutes:
                    // The old units digit of the minutes becomes the tens and the new digit the
                    // units. Example: 00021530 with digit 7 becomes 00025730, which is 57 minutes.
                    str = string.Format("{0}{1}{2}{3}", str.Substring(0, str.Length - 4), str[str.Length - 3], aDigit, str.Substring(str.Length - 2, 2));
                    break;
                case SelectedSlot.Seconds:
                    // Seconds shift the same way: 30 with digit 7 gives 07.
                    str = string.Format("{0}{1}{2}", str.Substring(0, str.Length - 2), str[str.Length - 1], aDigit);
                    break;
            }

            var sec = Convert.ToInt32(str.Substring(str.Length - 2, 2));
            var min = Convert.ToInt32(str.Substring(str.Length - 4, 2));
            var hr = Convert.ToInt32(str.Substring(str.Length - 6, 2));
            var days = Convert.ToInt32(str.Substring(0, str.Length - 6));
            // Seconds above 60 keep only their units digit, so 75 becomes 5; exactly 60 passes
            // through, and the TimeSpan constructor carries it into a minute.
            if (sec > 60)
            {
                sec = sec - (10 * (sec / 10));
            }
            // Minutes above 60 carry into the hours: 98 becomes 1 hour and 38 minutes.
            if (min > 60)
            {
                hr = ((int)(hr + (min / 60)));
                min = ((int)(min - (60 * (min / 60))));
            }
            // Hours above 24 carry into the days the same way.
            if (hr > 24)
            {
                days = ((int)(days + (hr / 24)));
                hr = ((int)(hr - (24 * (hr / 24))));
            }
            return new TimeSpan(days, hr, min, sec);
        }

        static int GetDigit(KeyEventArgs e)
        {
            // 0, 48, Keys.D0, Keys.NumPad0, 96
            // 1, 49, Keys.D1, Keys.NumPad1, 97
            // 2, 50, Keys.D2, Keys.NumPad2, 98
            // 3, 51, Keys.D3, Keys.NumPad3, 99
            // 4, 52, Keys.D4, Keys.NumPad4, 100
            // 5, 53, Keys.D5, Keys.NumPad5, 101
            // 6, 54, Keys.D6, Keys.NumPad6, 102
            // 7, 55, Keys.D7, Keys.NumPad7, 103
            // 8, 56, Keys.D8, Keys.NumPad8, 104
            // 9, 57, Keys.D9, Keys.NumPad9, 105

            int digit = -1;

            // KeyValue is the key code without modifiers, so a top-row digit counts whatever
            // modifier is held.
            if (e.KeyValue >= 48 && e.KeyValue <= 57)
            {
                digit = (e.KeyValue - 48);
            }
            else if (e.KeyValue >= 96 && e.KeyValue <= 105)
            {
                digit = (e.KeyValue - 96);
            }
            // Any other key gives -1, which the caller ignores.
            return digit;
        }

        /// <summary>
        /// Runs on the control's Leave event. Unlike Tab and slot changes, it clamps through Value,
        /// so ValueChanged fires when the value moves.
        /// </summary>
        void ButtonUpDownLostFocus(object sender, EventArgs e)
        {
            mFirstDigitHasBeenTyped = false;
            if (Value > MaximumValue)
            {
                Value = MaximumValue;
            }
            if (Value < MinimumValue)
            {
                Value = MinimumValue;
            }
            Invalidate();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Holds focus and supplies the up and down arrows; its own numeric value only tells
        /// ButtonUpDownValueChanged the direction of a step.
        /// </summary>
        private NumericUpDown buttonUpDown;

        /// <summary>
        /// Creates the spinner, applies layout from the resource file, sets the spinner's numeric
        /// range and hooks its ValueChanged to the stepping handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeSpanEditControl));
            this.buttonUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.buttonUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonUpDown
            // 
            resources.ApplyResources(this.buttonUpDown, "buttonUpDown");
            this.buttonUpDown.Maximum = new decimal(new int[] {
            1241513983,
            370409800,
            542101,
            0});
            this.buttonUpDown.Minimum = new decimal(new int[] {
            268435455,
            1042612833,
            542101086,
            -2147483648});
            this.buttonUpDown.Name = "buttonUpDown";
            this.buttonUpDown.ValueChanged += new System.EventHandler(this.ButtonUpDownValueChanged);
            // 
            // TimeSpanEditControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonUpDown);
            this.Name = "TimeSpanEditControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.buttonUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
