/*
 * Text box cell model that creates DigitTextBoxCellRenderer and implements IDynamicCellType for
 * columns of int values. It keeps the column index and cell type name given at construction.
 * UpdateCellType sets a style's CellType to that name only when the master type is int, and leaves
 * the style unchanged for any other type.
 */
using jaltaRen.CustomControls;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using System;

namespace jaltaRen.CustomControls.CellModel
{
	public class DigitTextBoxCellModel : GridTextBoxCellModel, IDynamicCellType
	{
		private string m_cellTypeName;

		#region IDigitTextBoxCellModel Properties
		public int ColumnIndex { get; set; }
		/// <summary>
		/// Always returns an empty string; assigned values are discarded.
		/// </summary>
		public object DefaultValue
		{
			get
			{
				return string.Empty;
			}
			set
			{
			}
		}
		public string GetCellTypeName
		{
			get
			{
				return m_cellTypeName;
			}
		}
		public Type GetCellType
		{
			get
			{
				return typeof(int);
			}
		}
		#endregion

		#region Interface Methods
		public void UpdateCellType(Type masterType, GridTableCellStyleInfo style)
		{
			if (this.GetCellType.Equals(masterType))
			{
				style.CellType = this.GetCellTypeName;
			}
		}
		#endregion


		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new DigitTextBoxCellRenderer(control, this);
		}

		#region Constructor
		/// <summary>
		/// Creates a new DigitTextBoxCellModel
		/// </summary>
		/// <param name="grid">Syncfusion Grid containing the cell</param>
		public DigitTextBoxCellModel(GridModel grid, int columnIndex, string cellTypeName)
			: base(grid)
		{
			this.ColumnIndex = columnIndex;
			this.m_cellTypeName = cellTypeName;
		}
		#endregion
	}
}
