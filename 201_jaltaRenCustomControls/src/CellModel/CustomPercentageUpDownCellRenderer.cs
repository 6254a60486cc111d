using jaltaRen.CustomControls;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;

namespace jaltaRen.CustomControls.CellModel
{
	#region CustomPercentageUpDownCellRenderer
	/// <summary>
	/// Spinner cell that edits a percentage as a bare number and adds the culture's percent symbol
	/// back only when the Decimal branch writes its text.
	/// </summary>
	public class CustomPercentageUpDownCellRenderer : GridTextBoxCellRenderer
	{
		private EnhancedUpDownButton leftArrowButton;
		private EnhancedUpDownButton rightArrowButton;

		private object minimum;
		private object maximum;
		private object initialValue;
		private decimal step;

		private int _rowIndex = 0;
		private int _colIndex = 0;

		/// <summary>
		/// The symbol is removed before base.OnBeginEdit so the editor opens on text that the
		/// parsers in OnButtonClicked can read.
		/// </summary>
		protected override void OnBeginEdit()
		{
			// Strip off the percentage symbol to expose just the underlying value for editing
			this.TextBox.Text = this.TextBox.Text.Replace(System.Globalization.CultureInfo.CurrentUICulture.NumberFormat.PercentSymbol, string.Empty);
			base.OnBeginEdit();
		}

		#region Constructor
		/// <summary>
		/// Creates a new CustomPercentageUpDownCellRenderer
		/// </summary>
		/// <param name="grid">Syncfusion GridControl containing the cell</param>
		/// <param name="cellModel">Cell Model</param>
		public CustomPercentageUpDownCellRenderer(GridControlBase grid, GridCellModelBase cellModel)
			: base(grid, cellModel)
		{
			step = 0.01m;

			base.AddButton(leftArrowButton = new EnhancedUpDownButton(this, ScrollButton.Left));
			base.AddButton(rightArrowButton = new EnhancedUpDownButton(this, ScrollButton.Right));
		}
		#endregion

		#region OnInitialize
		/// <summary>
		/// Bounds and step are reset on every initialize, so each cell starts at minimum "0",
		/// maximum decimal.MaxValue and a step of 0.01.
		/// </summary>
		protected override void OnInitialize(int rowIndex, int colIndex)
		{
			base.OnInitialize(rowIndex, colIndex);

			// Stored so that OnKeyDown can route arrow keys into OnButtonClicked for the same
			// cell.
			_rowIndex = rowIndex;
			_colIndex = colIndex;

			initialValue = "0";
			minimum = "0";
			maximum = decimal.MaxValue.ToString();
			step = 0.01m;
		}
		#endregion

		#region ControlValue
		public override object ControlValue
		{
			get
			{
				return base.ControlValue;
			}
			set
			{
				base.ControlValue = value;
			}
		}
		#endregion

		protected override void OnSetControlText(string text)
		{
			base.OnSetControlText(text);
		}


		#region OnButtonClicked
		/// <summary>
		/// Buttons 0 and 3 increment and any other index decrements, so Up/Down keys pass 0 and 1.
		/// Int32 and string cells move by 1 and Decimal cells by step, e.g. "12.50%" becomes 12.51
		/// and displays as "12.51%".
		/// </summary>
		protected override void OnButtonClicked(int rowIndex, int colIndex, int button)
		{
			this.CurrentCell.BeginEdit();
			string value = this.TextBoxText;

			if (!IsReadOnly())
			{
				decimal newDecimalValue = 0;
				int newIntegerValue = 0;
				string newStringValue = string.Empty;
				try
				{
					value = value.Replace(System.Globalization.CultureInfo.CurrentUICulture.NumberFormat.PercentSymbol, string.Empty);

					if (this.StyleInfo.CellValueType.UnderlyingSystemType.Name.Equals("Int32"))
					{
						newIntegerValue = int.Parse(value, System.Globalization.NumberStyles.Any, CultureInfo.CurrentUICulture);
					}
					else if (this.StyleInfo.CellValueType.UnderlyingSystemType.Name.Equals("Decimal"))
					{
						// NumberStyles.Number accepts signs and group separators, so text like
						// "1,000.00" written by N2 parses back before stepping.
						newDecimalValue = decimal.Parse(value, NumberStyles.Number, CultureInfo.CurrentUICulture);
					}
					else if (this.StyleInfo.CellValueType.UnderlyingSystemType.Name.ToLower().Equals("string"))
					{
						// An empty string cell counts as 0, so the first increment gives "1".
						if (value == string.Empty)
						{
							value = "0";
						}
						newStringValue = value;
					}
					//if increment button is pressed
					if (button == 0 || button == 3)
					{
						if (this.StyleInfo.CellValueType.UnderlyingSystemType.Name.Equals("Int32"))
						{
							newIntegerValue += 1;
						}
						else if (this.StyleInfo.CellValueType.UnderlyingSystemType.Name.Equals("Decimal"))
						{
							newDecimalValue += step;
						}
						else if (this.StyleInfo.CellValueType.UnderlyingSystemType.Name.ToLower().Equals("string"))
						{
							// Throws on non-integer text such as "12.5"; the catch then
							// resets newStringValue to "0" so the clamp below can parse it.
							newStringValue = (int.Parse(newStringValue) + 1).ToString();
						}
					}
					//otherwise decrement
					else
					{
						if (this.StyleInfo.CellValueType.UnderlyingSystemType.Name.Equals("Int32"))
						{
							newIntegerValue -= 1;
						}
						else if (this.StyleInfo.CellValueType.UnderlyingSystemType.Name.Equals("Decimal"))
						{
							newDecimalValue -= step;
						}
						else if (this.StyleInfo.CellValueType.UnderlyingSystemType.Name.ToLower().Equals("string"))
						{
							newStringValue = (int.Parse(newStringValue) - 1).ToString();
						}
					}
				}
				catch
				{
					newStringValue = "0";
				}

				// Clamping runs after the try, so a failed parse still ends up as a clamped 0 or
				// minimum. Int32 cells have no upper bound beyond int range, and only the string
				// branch caps at 100.
				if (this.StyleInfo.CellValueType.UnderlyingSystemType.Name.Equals("Int32"))
				{
					if (newIntegerValue > Int32.MaxValue)
					{
						newIntegerValue = int.Parse(Int32.MaxValue.ToString());
					}
					else if (newIntegerValue < 0)
					{
						newIntegerValue = 0;
					}
				}
				else if (this.StyleInfo.CellValueType.UnderlyingSystemType.Name.Equals("Decimal"))
				{
					if (newDecimalValue > decimal.Parse(maximum.ToString()))
					{
						newDecimalValue = decimal.Parse(maximum.ToString());
					}
					else if (newDecimalValue < decimal.Parse(minimum.ToString()))
					{
						newDecimalValue = decimal.Parse(minimum.ToString());
					}
				}
				else if (this.StyleInfo.CellValueType.UnderlyingSystemType.Name.ToLower().Equals("string"))
				{
					if (int.Parse(newStringValue) > 100)
					{
						newStringValue = "100";
					}
					else if (int.Parse(newStringValue) < 0)
					{
						newStringValue = "0";
					}
				}

				if (this.StyleInfo.CellValueType.UnderlyingSystemType.Name.Equals("Int32"))
				{
					base.OnSetControlText(
						newIntegerValue.ToString());
				}
				else if (this.StyleInfo.CellValueType.UnderlyingSystemType.Name.Equals("Decimal"))
				{
					// Only Decimal cells get the percent symbol back, formatted to two places;
					// Int32 and string cells show the bare number.
					base.OnSetControlText(
						newDecimalValue.ToString("N2") + System.Globalization.CultureInfo.CurrentUICulture.NumberFormat.PercentSymbol);
				}
				else if (this.StyleInfo.CellValueType.UnderlyingSystemType.Name.ToLower().Equals("string"))
				{
					base.OnSetControlText(
						newStringValue);
				}
			}
		}
		#endregion

		#region OnLayout
		protected override Rectangle OnLayout(int rowIndex, int colIndex, GridStyleInfo style, Rectangle innerBounds, Rectangle[] buttonsBounds)
		{

			//build up structure.
			if (OnQueryShowButtons(rowIndex, colIndex, style))
			{
				int cx = Model.ButtonBarSize.Width;

				Rectangle rect;

				// Right-aligned text, or left-aligned under right-to-left, puts the bar on the
				// left.
				if (style.TextAlign == GridTextAlign.Right != Grid.IsRightToLeft())
				{
					rect = new Rectangle(
						innerBounds.Left,
						innerBounds.Top,
						cx,
						innerBounds.Height);

					rect.Inflate(0, -1);
					rect.Height = rect.Height / 2;
					buttonsBounds[0] = rect;
					rect.Offset(0, rect.Height);
					buttonsBounds[1] = rect;

					GridUtil.OffsetLeft(ref innerBounds, cx);
				}
				else
				{
					// The right-side bar is widened by 20 pixels, and its two buttons stack
					// vertically.
					cx = Model.ButtonBarSize.Width + 20;

					rect = new Rectangle(
						innerBounds.Right - cx,
						innerBounds.Top,
						cx,
						innerBounds.Height);

					// Deflate by one pixel below and above.
					rect.Inflate(0, -1);

					// Left button gets top half
					rect.Height = rect.Height / 2;
					buttonsBounds[0] = rect;

					// Right button gets bottom half
					rect.Offset(0, rect.Height);
					buttonsBounds[1] = rect;

					innerBounds.Width -= cx;
				}
			}
			return innerBounds;
		}
		#endregion

		/// <summary>
		/// The base handler runs first; Up and Down then step the value and are marked handled.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Up)
			{
				this.OnButtonClicked(_rowIndex, _colIndex, 0);
				e.Handled = true;
			}
			else
				if (e.KeyCode == Keys.Down)
				{
					this.OnButtonClicked(_rowIndex, _colIndex, 1);
					e.Handled = true;
				}
		}
		protected override bool OnValidate()
		{
			return base.OnValidate();
		}


		/// <summary>
		/// The value in the textbox should always be valid because of the way the up down 
		/// buttons work.  A free text is not supported.  
		/// </summary>
		/// <param name="text">String to validate</param>
		/// <returns>True if the text is an integer or decimal within Minimum and Maximum, else False.</returns>
		public override bool ValidateString(string text)
		{
			// Text that does not parse as a number is rejected.
			text = text.Replace(CultureInfo.CurrentUICulture.NumberFormat.PercentSymbol, string.Empty);
			// Checks to see if the value is within the range
			decimal number;
			if (!decimal.TryParse(text, System.Globalization.NumberStyles.Any, CultureInfo.CurrentUICulture, out number))
			{
				return false;
			}
			if (number > decimal.Parse(maximum.ToString()) || number < decimal.Parse(minimum.ToString()))
			{
				return false;
			}
			return true;
		}

	}


	#endregion
}
