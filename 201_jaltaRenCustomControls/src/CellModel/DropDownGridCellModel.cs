/*
 * Cell model for a drop-down that shows an embedded grid, and it creates DropDownGridCellRenderer.
 * It records the grid model it was built with as ParentGrid, which the renderer reads for the
 * cell's current value. It also holds ColumnMappingName, which the renderer matches against the
 * embedded grid's row-0 values to pick the column to search.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
	public class DropDownGridCellModel : GridDropDownGridCellModel
	{
		#region Members
		private GridControlBase _embbeddedGrid;
		private GridModel _parentGrid;
		private string _columnMappingName;
		#endregion

		#region Properties
		public string ColumnMappingName
		{
			get
			{
				return _columnMappingName;
			}
			set
			{
				_columnMappingName = value;
			}
		}
		public GridModel ParentGrid
		{
			get
			{
				return _parentGrid;
			}
			set
			{
				_parentGrid = value;
			}
		}
		public GridControlBase EmbeddedGrid
		{
			get
			{
				// Created on first read and then kept, so every renderer of this model gets the
				// same grid instance.
				if (_embbeddedGrid == null)
				{
					_embbeddedGrid = new GridControlBaseImp();
				}

				return _embbeddedGrid;
			}
			set
			{
				_embbeddedGrid = value;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Serialization Constructor
		/// </summary>
		protected DropDownGridCellModel(SerializationInfo info, StreamingContext context) : base(info, context) { }

		/// <summary>
		/// Default Constructor
		/// </summary>
		/// <param name="grid">GridModel</param> 
		public DropDownGridCellModel(GridModel grid) : base(grid)
		{
			this.ParentGrid = grid;
		}


		#endregion//Constructors
		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new DropDownGridCellRenderer(control, this);
		}

	}
}
