using System;
using jaltaRen.CustomControls;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
namespace jaltaRen.CustomControls.CellModel
{
	/// <summary>
	/// Duration cell showing total hours:minutes:seconds, claiming columns of the type given to the
	/// constructor.
	/// </summary>
	public class DynamicTimeDurationCellModel : ContinuousTimeCellModel, IDynamicCellType
	{
		public DynamicTimeDurationCellModel(GridModel aGrid, int columnIndex, Type cellType)
			: base(aGrid)
		{
			this.ColumnIndex = columnIndex;
			this.m_cellType = cellType;
		}

		#region IDynamicTimeDurationCellModel Properties
		private Type m_cellType;
		
		/// <summary>
		/// CreateRenderer - determines the renderer for this specific cell instance
		/// </summary>
		/// <remarks>
		///	ContinuousTimeCellModel.CreateRenderer(control);
		/// produces a bad reference towards 'new Syncfusion.Windows.Forms.Grid.ContinousTimeCellRenderer(grid, this);'
		/// </remarks>
		/// <param name="aGrid"></param>
		/// <returns></returns>
		public override GridCellRendererBase CreateRenderer(GridControlBase aGrid)
		{
			return new DynamicTimeDurationCellRenderer(aGrid, this);
		}

		/// <summary>
		/// GetFormattedText - determines how the internal data structure is displayed in the grid and converted to an editable grid cell.
		/// </summary>
		/// <param name="aStyle"></param>
		/// <param name="aValue"></param>
		/// <param name="aTextInfo"></param>
		/// <returns>String value of the current TimeSpan object</returns>
		public override string GetFormattedText(GridStyleInfo aStyle, object aValue, int aTextInfo)
		{
			System.TimeSpan ts;
			// Strings with a colon parse as TimeSpan text, and a failed parse gives zero. Other
			// strings are seconds, e.g. "3725" gives 1:02:05, and a non-number throws.
			if (aValue is string)
			{
				if (((string)aValue).Contains(":"))
				{
					TimeSpan.TryParse((string)aValue, out ts);
				}
				else
				{
					ts = TimeSpan.FromSeconds(System.Convert.ToDouble(aValue));
				}
			}
			else if (aValue is System.TimeSpan)
			{
				ts = (System.TimeSpan)aValue;
			}
			else
			{
				ts = new TimeSpan();
			}

			// Days fold into hours so long durations are not wrapped, e.g. 1 day 2 hours 3 minutes
			// shows 26:03:00.
			return string.Format("{0}:{1}:{2}", ts.Days * 24 + ts.Hours, ts.Minutes.ToString("D2"), ts.Seconds.ToString("D2"));
		}


		#endregion

		#region IDigitTextBoxCellModel Properties
		public int ColumnIndex { get; set; }
		public object DefaultValue
		{
			// Always the zero TimeSpan's text; the setter ignores assignments.
			get
			{
				TimeSpan d;
				d = new System.TimeSpan();
				return d.ToString();
			}
			set
			{
			}
		}
		public string GetCellTypeName
		{
			get
			{
				// use for comparison only because this is constant for all instances of the cell
				return "DynamicTimeDurationCellModel";
			}
		}
		public Type GetCellType
		{
			get
			{
				return m_cellType;
			}
		}
		#endregion

		#region Interface Methods
		/// <summary>
		/// GetCellType comes from the constructor, so a null type there throws here.
		/// </summary>
		public void UpdateCellType(Type masterType, GridTableCellStyleInfo style)
		{
			if (this.GetCellType.Equals(masterType))
			{
				style.CellType = this.GetCellTypeName;
			}
		}
		#endregion
	}
}
