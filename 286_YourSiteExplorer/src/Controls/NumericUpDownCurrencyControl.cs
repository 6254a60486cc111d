using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using jaltaRen.Common;

using jaltaRen.CustomControls.CellModel;
using Syncfusion.Windows.Forms.Tools;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// User control that lays a currency text box over a spin control; spin clicks and Up/Down keys
    /// step the amount within the text box's MinValue..MaxValue. The currency twin of
    /// NumericUpDownPercentControl, for the rate, billing and subscriber-plan pages.
    /// </summary>
    [Serializable]
    public class NumericUpDownCurrencyControl : System.Windows.Forms.UserControl
    {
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

                // As the percent control: never the transparent back color of this control.
                if (numericUpDown.BackColor == System.Drawing.Color.Transparent)
                {
                    currencyTextBox.BackColor = System.Drawing.Color.White;
                }
                else
                {
                    currencyTextBox.BackColor = numericUpDown.BackColor;
                }
            }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CurrencyTextBox CurrencyTextBox
        {
            get
            {
                return currencyTextBox;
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

        // DecimalValueChanged event.
        public event EventHandler<EventArgs> DecimalValueChanged;

        protected void OnDecimalValueChanged(object sender, EventArgs e)
        {
            EventsHelper.Fire(DecimalValueChanged, sender, e);
        }

        public NumericUpDownCurrencyControl()
        {
            InitializeComponent();

            numericUpDown.Increment = (decimal)0.01;
            numericUpDown.UpButtonPressed += new EventHandler(numericUpDown_UpButtonPressed);
            numericUpDown.DownButtonPressed += new EventHandler(numericUpDown_DownButtonPressed);

            currencyTextBox.DecimalValueChanged += new EventHandler(currencyTextBox_DecimalValueChanged);
            currencyTextBox.KeyDown += new KeyEventHandler(currencyTextBox_KeyDown);
        }

        private void currencyTextBox_DecimalValueChanged(object sender, EventArgs e)
        {
            // Raised again with this control as sender.
            OnDecimalValueChanged(this, e);
        }

        private void currencyTextBox_KeyDown(object sender, KeyEventArgs e)
        {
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
            // Steps while the result stays above the minimum, otherwise clamps to it.
            if (currencyTextBox.DecimalValue - numericUpDown.Increment > currencyTextBox.MinValue)
            {
                currencyTextBox.DecimalValue -= numericUpDown.Increment;
            }
            else if (currencyTextBox.DecimalValue > currencyTextBox.MinValue)
            {
                currencyTextBox.DecimalValue = currencyTextBox.MinValue;
            }
            currencyTextBox.Focus();
            currencyTextBox.SelectionLength = 0;
        }

        private void numericUpDown_UpButtonPressed(object sender, EventArgs e)
        {
            // Steps while the result stays below the maximum, otherwise clamps to it.
            if (currencyTextBox.DecimalValue + numericUpDown.Increment < currencyTextBox.MaxValue)
            {
                currencyTextBox.DecimalValue += numericUpDown.Increment;
            }
            else if (currencyTextBox.DecimalValue < currencyTextBox.MaxValue)
            {
                currencyTextBox.DecimalValue = currencyTextBox.MaxValue;
            }
            currencyTextBox.Focus();
            currencyTextBox.SelectionLength = 0;
        }

        protected override void OnResize(EventArgs e)
        {
            // As the percent control: 20 high, the buttons in the 15 rightmost pixels.
            this.Height = 20;
            base.OnResize(e);
            currencyTextBox.Location = numericUpDown.Location;
            currencyTextBox.Width = numericUpDown.Width - 15;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.numericUpDown = new jaltaRen.CustomControls.CellModel.CustomSyncfusionNumericUpDownExt();
            this.currencyTextBox = new CurrencyTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currencyTextBox)).BeginInit();
            this.SuspendLayout();
            // numericUpDown
            this.numericUpDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericUpDown.Location = new System.Drawing.Point(0, 0);
            this.numericUpDown.Name = "numericUpDown";
            this.numericUpDown.Size = new System.Drawing.Size(120, 20);
            this.numericUpDown.TabIndex = 3;
            this.numericUpDown.TabStop = false;
            this.numericUpDown.ThemesEnabled = true;
            // currencyTextBox
            this.currencyTextBox.BackGroundColor = Color.White;
            this.currencyTextBox.Border3DStyle = Border3DStyle.Flat;
            this.currencyTextBox.BorderSides = Border3DSide.Left | Border3DSide.Top | Border3DSide.Bottom;
            this.currencyTextBox.Location = new Point(0, 0);
            this.currencyTextBox.Name = "currencyTextBox";
            this.currencyTextBox.Size = new Size(100, 20);
            this.currencyTextBox.TabIndex = 4;
            this.currencyTextBox.WordWrap = false;
            // NumericUpDownCurrencyControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.currencyTextBox);
            this.Controls.Add(this.numericUpDown);
            this.MinimumSize = new System.Drawing.Size(0, 20);
            this.Name = "NumericUpDownCurrencyControl";
            this.Size = new System.Drawing.Size(120, 20);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currencyTextBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private jaltaRen.CustomControls.CellModel.CustomSyncfusionNumericUpDownExt numericUpDown;
        private CurrencyTextBox currencyTextBox;
    }
}
