using System;
using Syncfusion.Windows.Forms.Grid;

namespace jaltaRen.CustomControls.CellModel
{
	/// <summary>
	/// Summary description for CustomTimeUpDownCellModel.
	/// </summary>
	public class CustomTimeUpDownCellModel : GridNumericUpDownCellModel
	{
		#region Constructor
		/// <summary>
		/// Creates a new CustomTimeUpDownCellModel
		/// </summary>
		/// <param name="grid">Syncfusion Grid containing the cell</param>
		public CustomTimeUpDownCellModel(GridModel grid)
			: base(grid)
		{
		}
		#endregion

		#region CreateRenderer()
		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			return new CustomTimeUpDownCellRenderer(control, this);
		}
		#endregion
	}
}

namespace jaltaRen.CustomControls.CellModel
{
	/// <summary>
	/// Summary description for CustomTimeUpDownCellRenderer.
	/// </summary>
	#region CustomTimeUpDownCellRenderer
	public class CustomTimeUpDownCellRenderer : ContinousTimeCellRenderer
	{
		public CustomTimeUpDownCellRenderer(GridControlBase aGrid, GridCellModelBase aModel)
			: base(aGrid, aModel)
		{

		}

		/// <summary>
		/// Beyond the base checks, only whole quarter hours with zero seconds pass, e.g. 1:45:00
		/// passes and 1:40:00 fails.
		/// </summary>
		protected override bool ValidateTimeSpan(System.TimeSpan aTimeSpan)
		{
			return base.ValidateTimeSpan(aTimeSpan) && aTimeSpan.Seconds == 0 && aTimeSpan.Minutes % 15 == 0;
		}

		/// <summary>
		/// StepSize is set after base.OnInitialize, so the 15-minute step overrides whatever the
		/// base sets.
		/// </summary>
		protected override void OnInitialize(int rowIndex, int colIndex)
		{
			//This is where you can add code to support change the increment
			base.OnInitialize(rowIndex, colIndex);
			this.StepSize = System.TimeSpan.FromMinutes(15);
		}
	}
	#endregion
}
