/*
 * Shows and edits a TimeSpan as total hours:mm:ss, with days folded into the hours. The model
 * formats stored values and creates the renderer. The renderer adds two stacked up/down buttons
 * and steps the editor text by StepSize on a click or an Up/Down key. It clamps the result to
 * 0..24 hours and checks typed text through TryParseContinuous, which also accepts the 24:mm:ss
 * text written at the top of the range.
 */
using Syncfusion.Windows.Forms.Grid;
using System;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Framework.Common.TimeServices;

namespace jaltaRen.CustomControls.CellModel
{
    public class ContinuousTimeCellModel : GridNumericUpDownCellModel
    {
        public ContinuousTimeCellModel(GridModel aGrid)
            : base(aGrid)
        {
        }

        public override GridCellRendererBase CreateRenderer(GridControlBase aGrid)
        {
            return new ContinousTimeCellRenderer(aGrid, this);
        }

        public override string GetFormattedText(GridStyleInfo aStyle, object aValue, int aTextInfo)
        {
            // A null value shows as 0:00:00; any other value must be a TimeSpan for the cast to
            // succeed.
            var timeSpan = aValue != null ? (TimeSpan)aValue : TimeSpan.Zero;
            // Hours are not padded: 1 day 2 h 5 m 9 s gives "26:05:09", and 3 h gives "3:00:00".
            return string.Format("{0}:{1}:{2}",
                                 (timeSpan.Days)*24 + timeSpan.Hours,
                                 timeSpan.Minutes.ToString("D2"),
                                 timeSpan.Seconds.ToString("D2"));
        }
    }

    public class ContinousTimeCellRenderer : GridNumericUpDownCellRenderer
    {
        #region Constructors

        public ContinousTimeCellRenderer(GridControlBase aGrid, GridCellModelBase aModel)
            : base(aGrid, aModel)
        {
            // Buttons are added in this order, so the Left button is index 0, which
            // OnButtonClicked treats as a step up.
            AddButton(new EnhancedUpDownButton(this, ScrollButton.Left));
            AddButton(new EnhancedUpDownButton(this, ScrollButton.Right));
        }

        #endregion

        #region Constants and Static fields

        private const string mFormat = "{0:F2}";

        #endregion

        #region Fields

        /// <summary>
        /// These bounds are shared by the clamping in OnButtonClicked and by ValidateTimeSpan.
        /// </summary>
        private readonly TimeSpan mMinimum = TimeSpan.Zero;
        private readonly TimeSpan mMaximum = TimeSpan.FromHours(24);
        private TimeSpan mStepSize = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Remembered in OnInitialize so OnKeyDown can pass the current cell to OnButtonClicked.
        /// </summary>
        private int mRowIndex;
        private int mColumnIndex;

        #endregion

        #region Properties

        public TimeSpan StepSize
        {
            get { return mStepSize; }
            set { mStepSize = value; }
        }

        #endregion

        #region Methods

        public override bool ValidateString(string aText)
        {
            TimeSpan lTimeSpan;

            return (TryParseContinuous(aText, out lTimeSpan)) && ValidateTimeSpan(lTimeSpan);
        }

        protected virtual bool ValidateTimeSpan(TimeSpan aTimeSpan)
        {
            // The bounds are round-tripped through text; 24 hours prints as "1.00:00:00", which
            // parses back to the same 24 hours.
            return aTimeSpan <= TimeSpan.Parse(mMaximum.ToString())
                   && aTimeSpan >= TimeSpan.Parse(mMinimum.ToString());
        }

        protected override void OnInitialize(int aRowIndex, int aColumnIndex)
        {
            base.OnInitialize(aRowIndex, aColumnIndex);
            mRowIndex = aRowIndex;
            mColumnIndex = aColumnIndex;
        }
        protected override void OnButtonClicked(int aRowIndex, int aColumnIndex, int aButton)
        {
            // Starting the edit first lets TextBoxText hold the live editor text that is stepped
            // and rewritten.
            CurrentCell.BeginEdit();
            if (!IsReadOnly())
            {
                TimeSpan timeSpan;
                // If the text does not parse, timeSpan stays zero and no step is applied, so the
                // editor is reset to 0:00:00.
                if (TryParseContinuous(TextBoxText, out timeSpan))
                {
                    // Button 0 adds one step and any other button subtracts one, so with the
                    // default step "0:00:59" becomes 0:01:00.
                    timeSpan += TimeUtil.Multiply(StepSize, aButton == 0 ? 1 : -1);
                }
                // Example: "24:00:00" plus one second is 24:00:01, which is pulled back to
                // 24:00:00; "0:00:00" minus one second is raised back to zero.
                if (timeSpan > mMaximum)
                    timeSpan = mMaximum;
                if (timeSpan < mMinimum)
                    timeSpan = mMinimum;
                // Writes the same text as GetFormattedText; at the maximum this is "24:00:00",
                // which is why TryParseContinuous has a path for hours of exactly 24.
                TextBoxText = string.Format("{0}:{1}:{2}",
                                            (timeSpan.Days)*24 + timeSpan.Hours,
                                            timeSpan.Minutes.ToString("D2"),
                                            timeSpan.Seconds.ToString("D2"));
            }
        }

        protected override System.Drawing.Rectangle OnLayout(int aRowIndex, int aColumnIndex, GridStyleInfo aStyle, System.Drawing.Rectangle aInnerBounds, System.Drawing.Rectangle[] aButtonsBounds)
        {
            if (OnQueryShowButtons(aRowIndex, aColumnIndex, aStyle))
            {
                int width = Model.ButtonBarSize.Width;
                Rectangle rect;

                // Buttons go on the left when the text is right-aligned in a left-to-right grid,
                // or not right-aligned in a right-to-left grid; otherwise they go on the right.
                if ((aStyle.TextAlign == GridTextAlign.Right) != (Grid.IsRightToLeft()))
                {
                    rect = new Rectangle(aInnerBounds.Left, aInnerBounds.Top, width, aInnerBounds.Height);
                    rect.Inflate(0, -1);
                    // With inner height 20, Inflate leaves 18 pixels starting 1 below the top, so
                    // each button is 9 tall, the first at top+1 and the second at top+10.
                    rect.Height = rect.Height / 2;
                    aButtonsBounds[0] = rect;
                    rect.Offset(0, rect.Height);
                    aButtonsBounds[1] = rect;
                    Syncfusion.Windows.Forms.Grid.GridUtil.OffsetLeft(ref aInnerBounds, width);
                }
                else
                {
                    // On the right the button column is 20 pixels wider than ButtonBarSize, and
                    // that width is taken off the text area.
                    width = Model.ButtonBarSize.Width + 20;
                    rect = new Rectangle(aInnerBounds.Right - width, aInnerBounds.Top, width, aInnerBounds.Height);
                    rect.Inflate(0, -1);
                    rect.Height = rect.Height / 2;
                    aButtonsBounds[0] = rect;
                    rect.Offset(0, rect.Height);
                    aButtonsBounds[1] = rect;

                    aInnerBounds.Width -= width;
                }
            }
            // The returned rectangle is the space left for the text after the buttons are cut out.
            return aInnerBounds;
        }

        protected override void OnKeyDown(KeyEventArgs aArgs)
        {
            base.OnKeyDown(aArgs);
            // Up acts like button 0 (step up) and Down like button 1 (step down); Handled keeps
            // the key from being processed further.
            if (aArgs.KeyCode == Keys.Up)
            {
                OnButtonClicked(mRowIndex, mColumnIndex, 0);
                aArgs.Handled = true;
            }
            else if (aArgs.KeyCode == Keys.Down)
            {
                OnButtonClicked(mRowIndex, mColumnIndex, 1);
                aArgs.Handled = true;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs aArgs)
        {
            base.OnKeyPress(aArgs);
            // Marking the key handled drops the typed character from the editor.
            if (InvalidCharacter(aArgs.KeyChar))
            {
                aArgs.Handled = true;
            }
        }
        #region Methods (1) 

        /// <summary>
        /// Typed characters other than digits, '.', ':', '-' and Backspace are swallowed.
        /// </summary>
        private static bool InvalidCharacter(char aCharacter)
        {
            return !Char.IsDigit(aCharacter) && aCharacter != '.'
                 && aCharacter != '-' && aCharacter != ':' && aCharacter != '\b';
        }

        /// <summary>
        /// Reads the 24:mm:ss text this cell writes at its maximum before TimeSpan.TryParse,
        /// which may take "24:00:00" as 24 days or refuse it; other text goes to TimeSpan.TryParse.
        /// </summary>
        protected static bool TryParseContinuous(string aText, out TimeSpan aTimeSpan)
        {
            var parts = (aText ?? string.Empty).Split(':');
            int hours, minutes, seconds;
            // Only text with hours of exactly 24 takes this path; "24:30:00" gives 24 h 30 m,
            // which ValidateTimeSpan then rejects as above the maximum.
            if (parts.Length == 3 && int.TryParse(parts[0], out hours)
                && int.TryParse(parts[1], out minutes) && int.TryParse(parts[2], out seconds)
                && hours == 24 && minutes >= 0 && minutes < 60 && seconds >= 0 && seconds < 60)
            {
                aTimeSpan = new TimeSpan(hours, minutes, seconds);
                return true;
            }
            // Other text, such as "3:05:09", is left to TimeSpan.TryParse, which sets aTimeSpan to
            // zero when it fails.
            return TimeSpan.TryParse(aText, out aTimeSpan);
        }

        #endregion

        #endregion
    }
}
