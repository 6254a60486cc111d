using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Data;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
	/// <summary>
	/// Combo renderer that shows enum cells as converted text and blocks typed input.
	/// </summary>
	public class DynamicDropDownCellRenderer : GridComboBoxCellRenderer
	{
		/// <summary>
		/// Constructor Definition
		/// </summary>
		/// <param name="aGrid">GridControl that this instance will be used in</param>
		/// <param name="aCellModel">RelatedCellMode that this instance will be used in</param>
		public DynamicDropDownCellRenderer(GridControlBase aGrid, GridCellModelBase aCellModel, List<System.Enum> choices) : base(aGrid, aCellModel) 
		{
			Choices = choices;
		}
		protected override void OnDrawCellButton(GridCellButton button, System.Drawing.Graphics g, int rowIndex, int colIndex, bool bActive, GridStyleInfo style)
		{
			// Read-only cells draw no drop-down button.
			if (!style.ReadOnly)
			{
				base.OnDrawCellButton(button, g, rowIndex, colIndex, bActive, style);
			}
		}
		/// <summary>
		/// List of enumerators from which to create drop-down selects.
		/// </summary>
		protected List<System.Enum> Choices { get; set; }

		/// <summary>
		/// Converter to convert enumerators to strings for drop-down selects
		/// </summary>
		public virtual IValueConverter ChoiceConverter {get;set;}

		/// <summary>
		/// Getter - returns the underlying property value converted to a sting via Converter or an implicit ToString() conversion
		/// </summary>
		public override string ControlText
		{
			get
			{
				return base.ControlText;
			}
			// The assigned text is ignored; the text is always rebuilt from ControlValue.
			set
			{

				string rebuild = ConvertToString(this.ControlValue);
				base.ControlText = rebuild != null ? rebuild : string.Empty;
			}
		}

		/// <summary>
		/// Override default behavior
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			//no default behavior, allows us to disable the default directly editable cell text change.
		}
		/// <summary>
		/// CellValue is replaced with its display string for painting, so the stored value itself
		/// is not what is drawn.
		/// </summary>
		public override void OnPrepareViewStyleInfo(GridPrepareViewStyleInfoEventArgs e)
		{
			base.OnPrepareViewStyleInfo(e);

			string s = ConvertToString(e.Style.CellValue);
			e.Style.CellValue = s;

			e.Style.CellTipText = string.IsNullOrEmpty(e.Style.Error) ? e.Style.CellValue.ToString() : e.Style.Error;
		}
		/// <summary>
		/// Writes the text straight to the model cell and always reports success.
		/// </summary>
		protected override bool OnSaveChanges()
		{
			this.ControlValue = this.TextBoxText;
			this.Grid.Model[this.CurrentCell.RowIndex, this.CurrentCell.ColIndex].CellValue = this.ControlValue;
			return true;
		}

		/// <summary>
		/// Converts a passed instance to an evaluatable string based on current renderer settings
		/// </summary>
		/// <param name="value">Instance that needs converted</param>
		/// <remarks>
		/// Currently, we have no way of testing if the selected option from a dropdown is still selected.  This is more of a by-pass for what would otherwise be a dirty translation provided in SaveChanges.  This also allows for a more accurate API for the underlying class so we can control how the object is going to be casted between its source and the grid cell.
		/// </remarks>
		/// <returns>null if the value is null, else a sting converted either by the converter or an implicit ToString() method</returns>
		private string ConvertToString(object value)
		{
			// A converter takes priority and also handles null values.
			if (ChoiceConverter != null)
			{
				return ChoiceConverter.Convert(value, typeof(string), null, System.Threading.Thread.CurrentThread.CurrentUICulture) as string;
			}
			if (value == null)
			{
				return string.Empty;
			}

			// Choices[0] sets the expected enum type, so an empty Choices list throws here for any
			// non-null value.
			if (value.GetType().Equals(Choices[0].GetType()))
			{
				string result = string.Empty;
				TypeConverter conv = TypeDescriptor.GetConverter(Choices[0].GetType());
				if (conv != null)
				{
					result = conv.ConvertToString(value);
				}
				return result;
			}
			else if (value is int)
			{
				return System.Convert.ToString(value);
			}
			else if (value is string)
			{
				// A string equal to a member name is shown as its converted text; other strings
				// pass through unchanged.
				foreach (Enum e in Choices)
				{
					if (e.ToString().Equals(value as string))
					{
						TypeConverter conv = TypeDescriptor.GetConverter(Choices[0].GetType());
						if (conv != null)
						{
							return conv.ConvertToString(e);
						}
						return string.Empty;
					}
				}
				return value as string;
			}
			else
			{
				return string.Empty;
			}
		}
	}
}
