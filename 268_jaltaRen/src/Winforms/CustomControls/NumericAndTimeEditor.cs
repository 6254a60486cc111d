/*
 * Edits and paints a grid cell holding a TimeSpan, DateTime or number by stacking a date-time
 * picker, a numeric up-down and an "or greater" label in one control and bringing the right one to
 * the front. ActivateControl reads a minimum from another column of the same row, named by the
 * constructor argument, and sets the editors' ranges. SetControlValue then loads the value and
 * picks the visible child, and GetControlValue turns the editor's content back into the type last
 * loaded. TimeSpans live in the picker as dates shifted 2000 years forward, because the picker
 * cannot hold year 1, and are shifted back on read.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using Xceed.Grid;
using jaltaRen.Framework.Common;

namespace jaltaRen.WinForms.CustomControls
{
    public class NumericAndTimeEditor : System.Windows.Forms.UserControl, Xceed.Grid.ICellEditor, Xceed.Grid.ICellViewer
    {		
		/// <summary>
		/// Raised when either child editor changes, except while ActivateControl is adjusting
		/// ranges.
		/// </summary>
		public event System.EventHandler ValueChanged;
        /// <summary>
        /// Name of the column in the edited row whose value is the lower bound for editing.
        /// </summary>
        private readonly string mMinimumField;

        /// <summary>
        /// The value last passed to SetControlValue. Its runtime type decides how GetControlValue
        /// converts back, and null means nothing has been loaded.
        /// </summary>
        private object mValue;
        /// <summary>
        /// Set during ActivateControl so that range changes which move a child's value do not raise
        /// ValueChanged.
        /// </summary>
        private bool m_bActivating;
        private Cell m_cell;

        #region UI Definition
        private ResourceManager m_rm;
        private System.Windows.Forms.DateTimePicker TimeEditor;
        private NumericUpDown NumericEditor;
        private System.Windows.Forms.Label OrGreaterLabel;
        /// <summary>
        /// Largest TimeSpan the picker shows as a time of day; longer spans show the label.
        /// </summary>
        private System.TimeSpan cMaxTimeSpan = new TimeSpan(0, 23, 59, 59);
        #endregion

        /// <summary>
		/// Create a new NumericAndTimeEditor.
        ///</summary>
        ///<param name="minimumValueField">The value to use as a minimum for any numeric-related fields.</param>
        public NumericAndTimeEditor(string minimumValueField)
		{
			InitializeComponent();
            mMinimumField = minimumValueField;

            m_rm = new System.Resources.ResourceManager(typeof(NumericAndTimeEditor));
		}

        #region ICellEditor Interface
		public Cell CurrentCell
		{
			get
			{
				return m_cell;
			}
        }

		bool ICellEditor.IsInputChar(char charCode)
		{
			return false;
		}

		public void ActivateControl(Cell aCell)
		{
			m_bActivating = true;
            
            if (aCell.Value is TimeSpan)
            {
                // Example: a minimum of 01:30:00 becomes 0001-01-01 01:30 and then 2001-01-01
                // 01:30, and the maximum becomes 2001-01-01 23:59:59; SetControlValue and
                // GetControlValue use the same shift.
                TimeSpan lMinTime = (TimeSpan)aCell.ParentRow.Cells[mMinimumField].Value;
                TimeEditor.MinDate = new System.DateTime(lMinTime.Ticks).AddYears(2000);
                TimeEditor.MaxDate = new System.DateTime(1, 1, 1, 23, 59, 59).AddYears(2000);
            }
            else if (aCell.Value is DateTime)
            {
                DateTime lMinTime = (DateTime)aCell.ParentRow.Cells[mMinimumField].Value;
                TimeEditor.MaxDate = System.DateTime.MaxValue;
                TimeEditor.MinDate = lMinTime;
            }
            else if (aCell.Value is int || aCell.Value is short || aCell.Value is long)
            {
                // The (int) cast unboxes, so the minimum column must hold an int even when the
                // edited cell holds a short or long.
                int lMin = (int)aCell.ParentRow.Cells[mMinimumField].Value;
                NumericEditor.Minimum = lMin;
                NumericEditor.Maximum = int.MaxValue;
                NumericEditor.DecimalPlaces = 0;
                // Whole numbers step by 1 with no decimals; the decimal and double branches below
                // use two places and steps of 0.01.
                NumericEditor.Increment = 1M;
            }
            else if (aCell.Value is decimal || aCell.Value is float)
            {
                // Convert.ToDecimal lets the minimum column hold any numeric type here, unlike the
                // int branch.
                decimal lMin = Convert.ToDecimal(aCell.ParentRow.Cells[mMinimumField].Value);
                NumericEditor.Minimum = lMin;
                
                //Bug 1120661
                NumericEditor.Maximum = decimal.MaxValue;

                NumericEditor.DecimalPlaces = 2;
                NumericEditor.Increment = .01M;
            }
            else if (aCell.Value is double)
            {
                double lMin = Convert.ToDouble(aCell.ParentRow.Cells[mMinimumField].Value);
                NumericEditor.Minimum = Convert.ToDecimal(lMin);
                NumericEditor.Maximum = decimal.MaxValue;
                NumericEditor.DecimalPlaces = 2;
                NumericEditor.Increment = .01M;
            }

			m_bActivating = false;
			// CurrentCell returns null until the first activation.
			m_cell = aCell;
		}

		public Control Control 
		{
			get
			{
				return this;
			}
		}

        public bool IsActivationKey(Keys keyData)
		{
			return false;
		}

		public bool InPlace
		{
			get
			{
				return true;
			}
		}

        public int GetFittedHeight(AutoHeightMode mode)
		{
			return this.Height;
		}

		public bool HandleActivationClick
		{
			get
			{
				return true;
			}
		}

        /// <summary>
        ///         Sets the value inside the cell editor.        
        /// </summary>
        /// <param name="aValue"></param>
        /// <param name="customFormatProvider"></param>
		public void SetControlValue(object aValue, System.IFormatProvider customFormatProvider)
		{		
			if(aValue is TimeSpan)
			{
                TimeSpan aTimeSpan = (TimeSpan)aValue;
                mValue = aTimeSpan;
                // Example: 1.02:00:00 (26 hours) exceeds 23:59:59, so the label covers the picker,
                // which still holds 2001-01-02 02:00 for GetControlValue.
                if (aTimeSpan > cMaxTimeSpan)
                {
                    OrGreaterLabel.BringToFront();
                    // The picker's range stops at 23:59:59, so it is widened to hold the value.
                    TimeEditor.MaxDate = DateTimePicker.MaximumDateTime;
                    TimeEditor.Value = new DateTime(aTimeSpan.Ticks).AddYears(2000);
                }
                else
                {
                    // Restores the time-only HH:mm:ss format that a previous DateTime may have
                    // replaced.
                    SetDateTimeFormat(aTimeSpan);
                    TimeEditor.BringToFront();
                    TimeEditor.Value = new DateTime(aTimeSpan.Ticks).AddYears(2000);
                }
			}
			else if(aValue is DateTime)
			{
                DateTime aDateTime = (DateTime)aValue;
                mValue = aDateTime;
                // Nothing is greater than DateTime.MaxValue, so only that exact value reaches the
                // label.
                if (aDateTime >= DateTime.MaxValue)
                {
                    OrGreaterLabel.BringToFront();
                    TimeEditor.Value = new DateTime(aDateTime.Ticks);
                }
                else
                {
                    SetDateTimeFormat(aDateTime);
                    TimeEditor.BringToFront();
                    TimeEditor.Value = new DateTime(aDateTime.Ticks);
                }
			}
			else if(aValue is int || aValue is decimal || aValue is float || aValue is double || aValue is short || aValue is long)
            {            
                decimal aNumber;
                try
                {
                    aNumber = Convert.ToDecimal(aValue);
                }
                catch (OverflowException)
                {
                    // As in PaintCellValue, a float or double too large for decimal, such as
                    // float.MaxValue, counts as "or greater".
                    aNumber = cGreaterThanLimit;
                }
                // The original value is kept, not the decimal, so GetControlValue can return the
                // cell's own numeric type.
                mValue = aValue;
                // NumericUpDown accepts only values between Minimum and Maximum, so
                // ActivateControl must already have set a range that holds aNumber.
                NumericEditor.Value = aNumber;
                
                // Example: 999,999,999 shows the up-down, while 999,999,999.5 and 1,000,000,000
                // show the label.
                if (ExceedsLimit(aNumber))
                {
                    OrGreaterLabel.BringToFront();
                }
                else
                {
                    NumericEditor.BringToFront();
                }
			}			
		}

        private void SetDateTimeFormat(object lValue)
        {
            // A DateTime switches the picker to a short date with a drop-down. A TimeSpan restores
            // the designer's HH:mm:ss up-down format.
            if(lValue.GetType() == typeof(DateTime))
			{
                TimeEditor.ShowUpDown = false;
                TimeEditor.Format = DateTimePickerFormat.Short;
			}
            else
            {
                TimeEditor.ShowUpDown = true;
                TimeEditor.Format = DateTimePickerFormat.Custom;
            }
        }

        public bool IsActivationChar(char charCode)
		{
			return false;
		}

        bool ICellEditor.IsInputKey(Keys keyData)
		{
			return false;
		}
        
		public int GetFittedWidth()
        {
            return -1;
        }

		public object GetControlValue()
		{
			
			if(mValue != null)
			{
				if(mValue is TimeSpan)
				{
					// Subtracting the 2000 years added on load restores the span: 2001-01-01 01:30
					// gives 01:30:00.
					DateTime d = TimeEditor.Value;
                    d = d.AddYears(-2000);
					return new TimeSpan(d.Ticks);
				}
				else if(mValue is DateTime)
				{
					return Convert.ChangeType(TimeEditor.Value, mValue.GetType());
				}
				else // Assume it is an Int and cast the value
				{
					// The up-down's decimal is converted to the type of the value last loaded, so
					// an int cell gets an int back and a float cell a float.
					return Convert.ChangeType(NumericEditor.Value, mValue.GetType());
				}

			}
			else // the value has not been set before
			{
				return mValue;
			}
		}

        #endregion

		int ICellViewer.GetFittedHeight(Cell cell, AutoHeightMode mode)
		{
			return Height;
		}

		int ICellViewer.GetFittedWidth(Cell cell)
		{
			return 0;
		}

		public bool PaintCellValue(GridPaintEventArgs aArgs, Cell aCell)
		{
			if(aCell.Value is TimeSpan)
			{
                TimeSpan lValue = (TimeSpan)aCell.Value;
                if (lValue > cMaxTimeSpan)
                {
                    PaintOrGreaterLabel(aArgs, aCell);
                }
                else
                {
                    PaintValue(aCell, lValue, aArgs);
                }
			}
			else if(aCell.Value is DateTime)
			{
				DateTime lValue = (DateTime)aCell.Value;
                if (lValue >= DateTime.MaxValue)
                {
                    PaintOrGreaterLabel(aArgs, aCell);
                }
                else
                {
                    PaintValue(aCell, lValue, aArgs);
                }
			}
			else if(aCell.Value is int || aCell.Value is float || aCell.Value is double || aCell.Value is decimal || aCell.Value is short || aCell.Value is long)
			{
                decimal lValue;
                //Bug 1120671
                try
                {
                    // A float or double too large for decimal throws on conversion, and the
                    // fallback of 1,000,000,000 then paints the label.
                    lValue = Convert.ToDecimal(aCell.Value);
                }
                catch (System.Exception)
                {
                    lValue = new decimal(1000000000);
                }
                
                if (ExceedsLimit(lValue))
                {
                    PaintOrGreaterLabel(aArgs, aCell);
                }
                else
                {
                    PaintValue(aCell, lValue, aArgs);
                }
			}

			// Returns true even when the value is of no handled type and nothing is drawn.
			return true;
		}

        #region General Code

        public static readonly decimal cGreaterThanLimit = 1000000000;

        private static bool ExceedsLimit(decimal lValue)
        {
            // Values strictly above 999,999,999 exceed the limit, so 1,000,000,000 is the first
            // whole number drawn as the label.
            return lValue > cGreaterThanLimit - 1M;
        }

        private static void PaintValue(GridElement aCell, object aValueToPaint, GridPaintEventArgs aArgs)
        {
            using (Brush b = new SolidBrush(aCell.ForeColor))
            {
                // Draws the value's ToString at the top-left of the paint surface, ignoring cell
                // alignment.
                aArgs.Graphics.DrawString(aValueToPaint.ToString(), aCell.Font, b, new Point(0, 0));
            }
        }

        private void PaintOrGreaterLabel(GridPaintEventArgs aArgs, GridElement aCell)
        {
            using (Brush brush = new SolidBrush(aCell.ForeColor))
            {
                StringFormat lSf = new StringFormat();
                lSf.LineAlignment = StringAlignment.Center;
                lSf.Alignment = StringAlignment.Near;

                // The background color comes from the grid's second fixed header row, so the grid
                // must have at least two of them.
                using (Brush backgroundColorBrush = new SolidBrush(aCell.GridControl.FixedHeaderRows[1].BackColor))
                {
                    aArgs.Graphics.FillRectangle(backgroundColorBrush, aArgs.DisplayRectangle);
                }

                // Uses the same resource key the designer gives the label; the text is centered
                // vertically on half of this control's height, not the cell's.
                aArgs.Graphics.DrawString(m_rm.GetString("OrGreaterLabel.Text"), aCell.Font, brush, new Point(0, (this.Height) / 2), lSf);
                lSf.Dispose();
            }
        }

        #endregion

        private void Editor_ValueChanged(object sender, EventArgs e)
        {
            // Nothing is raised when there is no subscriber or an activation is in progress.
            if (ValueChanged != null && !(m_bActivating))
            {
                ValueChanged(this, e);
            }
        }

		#region Designer Generated Code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NumericAndTimeEditor));
            this.NumericEditor = new System.Windows.Forms.NumericUpDown();
            this.TimeEditor = new System.Windows.Forms.DateTimePicker();
            this.OrGreaterLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // NumericEditor
            // 
            this.NumericEditor.AccessibleDescription = ((string)(resources.GetObject("NumericEditor.AccessibleDescription")));
            this.NumericEditor.AccessibleName = ((string)(resources.GetObject("NumericEditor.AccessibleName")));
            this.NumericEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("NumericEditor.Anchor")));
            this.NumericEditor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("NumericEditor.Dock")));
            this.NumericEditor.Enabled = ((bool)(resources.GetObject("NumericEditor.Enabled")));
            this.NumericEditor.Font = ((System.Drawing.Font)(resources.GetObject("NumericEditor.Font")));
            this.NumericEditor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("NumericEditor.ImeMode")));
            this.NumericEditor.Location = ((System.Drawing.Point)(resources.GetObject("NumericEditor.Location")));
            this.NumericEditor.Name = "NumericEditor";
            this.NumericEditor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("NumericEditor.RightToLeft")));
            this.NumericEditor.Size = ((System.Drawing.Size)(resources.GetObject("NumericEditor.Size")));
            this.NumericEditor.TabIndex = ((int)(resources.GetObject("NumericEditor.TabIndex")));
            this.NumericEditor.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("NumericEditor.TextAlign")));
            this.NumericEditor.ThousandsSeparator = ((bool)(resources.GetObject("NumericEditor.ThousandsSeparator")));
            this.NumericEditor.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("NumericEditor.UpDownAlign")));
            this.NumericEditor.Visible = ((bool)(resources.GetObject("NumericEditor.Visible")));
            this.NumericEditor.ValueChanged += new System.EventHandler(this.Editor_ValueChanged);
            // 
            // TimeEditor
            // 
            this.TimeEditor.AccessibleDescription = ((string)(resources.GetObject("TimeEditor.AccessibleDescription")));
            this.TimeEditor.AccessibleName = ((string)(resources.GetObject("TimeEditor.AccessibleName")));
            this.TimeEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TimeEditor.Anchor")));
            this.TimeEditor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TimeEditor.BackgroundImage")));
            this.TimeEditor.CalendarFont = ((System.Drawing.Font)(resources.GetObject("TimeEditor.CalendarFont")));
            this.TimeEditor.CustomFormat = "HH:mm:ss";
            this.TimeEditor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TimeEditor.Dock")));
            this.TimeEditor.DropDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("TimeEditor.DropDownAlign")));
            this.TimeEditor.Enabled = ((bool)(resources.GetObject("TimeEditor.Enabled")));
            this.TimeEditor.Font = ((System.Drawing.Font)(resources.GetObject("TimeEditor.Font")));
            this.TimeEditor.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.TimeEditor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TimeEditor.ImeMode")));
            this.TimeEditor.Location = ((System.Drawing.Point)(resources.GetObject("TimeEditor.Location")));
            this.TimeEditor.Name = "TimeEditor";
            this.TimeEditor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TimeEditor.RightToLeft")));
            this.TimeEditor.ShowUpDown = true;
            this.TimeEditor.Size = ((System.Drawing.Size)(resources.GetObject("TimeEditor.Size")));
            this.TimeEditor.TabIndex = ((int)(resources.GetObject("TimeEditor.TabIndex")));
            this.TimeEditor.Visible = ((bool)(resources.GetObject("TimeEditor.Visible")));
            this.TimeEditor.ValueChanged += new System.EventHandler(this.Editor_ValueChanged);
            // 
            // OrGreaterLabel
            // 
            this.OrGreaterLabel.AccessibleDescription = ((string)(resources.GetObject("OrGreaterLabel.AccessibleDescription")));
            this.OrGreaterLabel.AccessibleName = ((string)(resources.GetObject("OrGreaterLabel.AccessibleName")));
            this.OrGreaterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("OrGreaterLabel.Anchor")));
            this.OrGreaterLabel.AutoSize = ((bool)(resources.GetObject("OrGreaterLabel.AutoSize")));
            this.OrGreaterLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("OrGreaterLabel.Dock")));
            this.OrGreaterLabel.Enabled = ((bool)(resources.GetObject("OrGreaterLabel.Enabled")));
            this.OrGreaterLabel.Font = ((System.Drawing.Font)(resources.GetObject("OrGreaterLabel.Font")));
            this.OrGreaterLabel.Image = ((System.Drawing.Image)(resources.GetObject("OrGreaterLabel.Image")));
            this.OrGreaterLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("OrGreaterLabel.ImageAlign")));
            this.OrGreaterLabel.ImageIndex = ((int)(resources.GetObject("OrGreaterLabel.ImageIndex")));
            this.OrGreaterLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("OrGreaterLabel.ImeMode")));
            this.OrGreaterLabel.Location = ((System.Drawing.Point)(resources.GetObject("OrGreaterLabel.Location")));
            this.OrGreaterLabel.Name = "OrGreaterLabel";
            this.OrGreaterLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("OrGreaterLabel.RightToLeft")));
            this.OrGreaterLabel.Size = ((System.Drawing.Size)(resources.GetObject("OrGreaterLabel.Size")));
            this.OrGreaterLabel.TabIndex = ((int)(resources.GetObject("OrGreaterLabel.TabIndex")));
            this.OrGreaterLabel.Text = resources.GetString("OrGreaterLabel.Text");
            this.OrGreaterLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("OrGreaterLabel.TextAlign")));
            this.OrGreaterLabel.Visible = ((bool)(resources.GetObject("OrGreaterLabel.Visible")));
            // 
            // NumericAndTimeEditor
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.OrGreaterLabel);
            this.Controls.Add(this.NumericEditor);
            this.Controls.Add(this.TimeEditor);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "NumericAndTimeEditor";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
		#endregion
	}
}
