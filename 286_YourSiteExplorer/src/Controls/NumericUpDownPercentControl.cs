/*
 * Combines a Syncfusion numeric up-down control with a percent text box laid over it, so the text
 * box shows and edits the value while the up-down supplies the spin buttons. Button presses and
 * Up/Down arrow keys in the text box step the text box's value by the up-down's Increment, clamped
 * to the MinimumValue and MaximumValue held here. The text box's DoubleValueChanged is re-raised
 * as this control's DoubleValueChanged, with this control as sender. OnResize fixes the height and
 * keeps the text box over the up-down, leaving the right 15 pixels uncovered.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using jaltaRen.Common;

using jaltaRen.CustomControls.CellModel;

namespace YourSiteExplorer.Controls
{
    [Serializable]
    public class NumericUpDownPercentControl : System.Windows.Forms.UserControl
    {
        // mMinimumValue
        double mMinimumValue;

        // mMaximumValue
        double mMaximumValue = 100.0;

        #region IJALTARENGRIDCONFIGC Members

        [Browsable(true)]
        public Syncfusion.Windows.Forms.VisualStyle VisualStyle
        {
            get
            {
                return numericUpDown.VisualStyle;
            }
            set
            {
                numericUpDown.VisualStyle = value;

                if (numericUpDown.BackColor == System.Drawing.Color.Transparent)
                {
                    percentTextBox.BackColor = System.Drawing.Color.White;
                }
                else
                {
                    percentTextBox.BackColor = numericUpDown.BackColor;
                }
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PercentTextBoxExt PercentTextBox
        {
            get
            {
                return percentTextBox;
            }
        }

        [Browsable(true)]
        [DefaultValue(typeof(decimal), "0.01")]
        public decimal Increment
        {
            get
            {
                return numericUpDown.Increment;
            }
            set
            {
                numericUpDown.Increment = value;
            }
        }

        [Browsable(true)]
        public double MaximumValue
        {
            get
            {
                return mMaximumValue;
            }
            set
            {
                mMaximumValue = value;
            }
        }

        [Browsable(true)]
        public double MinimumValue
        {
            get
            {
                return mMinimumValue;
            }
            set
            {
                mMinimumValue = value;
            }
        }

        #endregion IJALTARENGRIDCONFIGC Members

        #region Event Handlers

        // DoubleValueChanged event.
        public event EventHandler<EventArgs> DoubleValueChanged;

        /// <summary>
        /// Fires DoubleValueChanged through EventsHelper with the sender it is given;
        /// percentTextBox_DoubleValueChanged passes this control, not the text box.
        /// </summary>
        protected void OnDoubleValueChanged(object sender, EventArgs e)
        {
            EventsHelper.Fire(DoubleValueChanged, sender, e);
        }

        #endregion Event Handlers

        #region Construction / Initialization

        public NumericUpDownPercentControl()
        {
            InitializeComponent();

            // Set after InitializeComponent so a new instance starts at the 0.01 that the
            // Increment property declares as its DefaultValue.
            numericUpDown.Increment = (decimal)0.01;
            numericUpDown.UpButtonPressed += new EventHandler(numericUpDown_UpButtonPressed);
            numericUpDown.DownButtonPressed += new EventHandler(numericUpDown_DownButtonPressed);

            percentTextBox.DoubleValueChanged += new EventHandler(percentTextBox_DoubleValueChanged);
            percentTextBox.KeyDown += new KeyEventHandler(percentTextBox_KeyDown);
        }

        private void percentTextBox_DoubleValueChanged(object sender, EventArgs e)
        {
            OnDoubleValueChanged(this, e);
        }

        private void percentTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down arrows in the text box act like the spin buttons and are marked handled
            // so the text box does not also process them; any other key goes to this control's
            // OnKeyDown, raising its KeyDown event with the text box's arguments.
            if (e.KeyCode == Keys.Up)
            {
                numericUpDown.UpButton();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down)
            {
                numericUpDown.DownButton();
                e.Handled = true;
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        private void numericUpDown_DownButtonPressed(object sender, EventArgs e)
        {
            // Steps down only while the result stays strictly above MinimumValue, otherwise snaps
            // to it: PercentValue 0.005, increment 0.01, minimum 0 gives -0.005, so PercentValue
            // becomes 0.
            if (percentTextBox.PercentValue - Convert.ToDouble(numericUpDown.Increment) > mMinimumValue)
            {
                // IncrementPercentValue chooses whether the step changes PercentValue or
                // DoubleValue, but the bound check and the snap always use PercentValue.
                if (percentTextBox.IncrementPercentValue)
                {
                    percentTextBox.PercentValue -= Convert.ToDouble(numericUpDown.Increment);
                }
                else
                {
                    percentTextBox.DoubleValue -= Convert.ToDouble(numericUpDown.Increment);
                }
            }
            else
            {
                if (percentTextBox.PercentValue > mMinimumValue)
                {
                    percentTextBox.PercentValue = mMinimumValue;
                }
            }
            // Focus goes back to the text box after a button press, and the selection length is
            // cleared so no text is left highlighted.
            percentTextBox.Focus();
            percentTextBox.SelectionLength = 0;
        }

        private void numericUpDown_UpButtonPressed(object sender, EventArgs e)
        {
            // Mirrors the down step: PercentValue 99.995, increment 0.01, maximum 100 gives
            // 100.005, which fails the strict test, so PercentValue is set to 100.
            if (percentTextBox.PercentValue + Convert.ToDouble(numericUpDown.Increment) < mMaximumValue)
            {
                if (percentTextBox.IncrementPercentValue)
                {
                    percentTextBox.PercentValue += Convert.ToDouble(numericUpDown.Increment);
                }
                else
                {
                    percentTextBox.DoubleValue += Convert.ToDouble(numericUpDown.Increment);
                }
            }
            else
            {
                if (percentTextBox.PercentValue < mMaximumValue)
                {
                    percentTextBox.PercentValue = mMaximumValue;
                }
            }
            percentTextBox.Focus();
            percentTextBox.SelectionLength = 0;
        }

        protected override void OnResize(EventArgs e)
        {
            // Height is forced to 20 on every resize, matching MinimumSize and the designer size;
            // the text box is then placed on the up-down and made 15 pixels narrower.
            this.Height = 20;
            base.OnResize(e);
            percentTextBox.Location = numericUpDown.Location;
            percentTextBox.Width = numericUpDown.Width - 15;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// The text box is added to Controls before the up-down, which puts it in front of it in
        /// the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.numericUpDown = new jaltaRen.CustomControls.CellModel.CustomSyncfusionNumericUpDownExt();
            this.percentTextBox = new YourSiteExplorer.Controls.PercentTextBoxExt();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentTextBox)).BeginInit();
            this.SuspendLayout();
            // numericUpDown
            this.numericUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericUpDown.Location = new System.Drawing.Point(0, 0);
            this.numericUpDown.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.numericUpDown.Name = "numericUpDown";
            this.numericUpDown.Size = new System.Drawing.Size(120, 20);
            this.numericUpDown.TabIndex = 3;
            this.numericUpDown.TabStop = false;
            this.numericUpDown.ThemesEnabled = true;
            // percentTextBox
            this.percentTextBox.BackGroundColor = Color.White;
            this.percentTextBox.Border3DStyle = Border3DStyle.Flat;
            this.percentTextBox.BorderSides = Border3DSide.Left | Border3DSide.Top | Border3DSide.Bottom;
            this.percentTextBox.Cursor = Cursors.IBeam;
            this.percentTextBox.DoubleValue = 0;
            this.percentTextBox.Location = new Point(0, 0);
            this.percentTextBox.MaxValue = 100;
            this.percentTextBox.Metrocolor = Color.Empty;
            this.percentTextBox.MinValue = -100;
            this.percentTextBox.Name = "percentTextBox";
            this.percentTextBox.NullString = "0.00 %";
            this.percentTextBox.OverflowIndicatorToolTipText = null;
            this.percentTextBox.Size = new Size(100, 20);
            this.percentTextBox.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            this.percentTextBox.TabIndex = 4;
            this.percentTextBox.Text = "0.00 %";
            this.percentTextBox.ThemesEnabled = false;
            this.percentTextBox.WordWrap = false;
            // NumericUpDownPercentControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.percentTextBox);
            this.Controls.Add(this.numericUpDown);
            this.MinimumSize = new System.Drawing.Size(0, 20);
            this.Name = "NumericUpDownPercentControl";
            this.Size = new System.Drawing.Size(120, 20);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentTextBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Docked to fill the control and kept out of the tab order, so tabbing lands on the text
        /// box.
        /// </summary>
        private jaltaRen.CustomControls.CellModel.CustomSyncfusionNumericUpDownExt numericUpDown;
        private PercentTextBoxExt percentTextBox;

        #endregion Designer generated code

        #endregion Construction / Initialization
    }
}
