using Syncfusion.Windows.Forms.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls.CellModel;

namespace YourSiteExplorer.Controls
{
	/// <summary>
	/// Provides a grid cell model with a browse button that displays the name of an entity
	/// looked up from a source list
	/// </summary>
	public class LookupBrowseButtonCellModel<T, C> : ButtonEditCellModel, IDynamicCellType
		where T : EntityCollection<T, C>, new()
		where C : Entity<C>
	{
        /// <summary>
        /// This is the property name passed to LookupBrowseButtonCellUtil to find the name to show
        /// for a cell's value.
        /// </summary>
        public string BoundPropertyName { get; set; }
        /// <summary>
        /// The source list is fetched again on every measure and paint, so changes to the list show
        /// up without rebuilding the model.
        /// </summary>
        internal readonly Func<IBindingList> mSourceList;
		#region Properties

		/// <summary>
		/// Gets and sets the column index of the cell
		/// </summary>
		public int ColumnIndex { get; set; }

		#region IDynamicCellType interface implementation

		/// <summary>
		/// Gets the default value of the cell
		/// </summary>
		public object DefaultValue
		{
			// The setter ignores any value; the default is always an empty string.
			get { return string.Empty; }
			set { }
		}

		/// <summary>
		/// Gets the cell type name
		/// </summary>
		public string GetCellTypeName
		{
			get
			{
				return m_cellTypeName;
			}
		}

		/// <summary>
		/// Gets the type handled by the cell
		/// </summary>
		public Type GetCellType
		{
			get { return typeof(T); }
		}

		/// <summary>
		/// Updates the cell type.
		/// </summary>
		/// <param name="masterType">Type of the master.</param>
		/// <param name="style">The style.</param>
		public void UpdateCellType(Type masterType, Syncfusion.Windows.Forms.Grid.Grouping.GridTableCellStyleInfo style)
		{
			// The cell type name is applied only when the grouping master type is exactly T;
			// derived types do not match.
			if (this.GetCellType.Equals(masterType))
				style.CellType = this.GetCellTypeName;
		}

		#endregion IDynamicCellType interface implementation

		#endregion Properties

		#region constructors

        /// <summary>
        /// This overload leaves m_cellTypeName null and ColumnIndex at 0.
        /// </summary>
        public LookupBrowseButtonCellModel(GridModel grid, Func<IBindingList> sourceList, string boundPropertyName)
			: base(grid)
		{
            mSourceList = sourceList;
            this.BoundPropertyName = boundPropertyName;
		}

        /// <summary>
        /// whereInfo is not passed on; this overload always stores a null filter and an empty cell
        /// type name.
        /// </summary>
        public LookupBrowseButtonCellModel(GridModel grid, Func<IBindingList> sourceList, string boundPropertyName, IEnumerable<WhereInfo> whereInfo)
            : this(grid, sourceList, boundPropertyName, string.Empty, 0, null)
		{
		}

        public LookupBrowseButtonCellModel(GridModel grid, Func<IBindingList> sourceList, string boundPropertyName, string cellTypeName,
			int columnIndex)
            : this(grid, sourceList, boundPropertyName, cellTypeName, columnIndex, null)
		{
		}

        public LookupBrowseButtonCellModel(GridModel grid, Func<IBindingList> sourceList, string boundPropertyName,
            string cellTypeName, int columnIndex, IEnumerable<WhereInfo> whereInfo)
			: base(grid)
		{
            mSourceList = sourceList;
            this.BoundPropertyName = boundPropertyName;
			m_cellTypeName = cellTypeName;
			this.ColumnIndex = columnIndex;
			m_whereInfo = whereInfo;
		}

		#endregion constructors

		/// <summary>
		/// Override from base to create our special cell renderer.
		/// </summary>
		/// <param name="control">The control.</param>
		public override GridCellRendererBase CreateRenderer(Syncfusion.Windows.Forms.Grid.GridControlBase control)
		{
			return new LookupBrowseButtonCellRenderer<T, C>(control, this, mSourceList);
		}

		/// <summary>
		/// Called from the grid when it needs to know our preferred cellsize
		/// </summary>
		/// <param name="aGraphics"></param>
		/// <param name="aRow"></param>
		/// <param name="aColumn"></param>
		/// <param name="aStyle"></param>
		/// <param name="aQueryBounds"></param>
		/// <returns></returns>
		protected override Size OnQueryPrefferedClientSize(Graphics aGraphics, int aRow, int aColumn, GridStyleInfo aStyle,
			GridQueryBounds aQueryBounds)
		{
            // lSize stays empty if DrawEntityName never invokes the handler.
            Size lSize = Size.Empty;

            LookupBrowseButtonCellUtil.DrawEntityName(mSourceList(),
                aStyle, 
                BoundPropertyName,
                new LookupBrowseButtonCellUtil.DrawEntityNameHandler(
                    delegate(string aEntityName, Font aFont, Brush aBrush,
                        StringFormat aStringFormat)
                    {
                        // The size is measured from the resolved entity name and not the raw key,
                        // so columns fit the text that is actually shown.
                        lSize = aGraphics.MeasureString(
                            aEntityName,
                            aFont,
                            new Point(0, 0),
                            aStringFormat).ToSize();
                    }));

			return lSize;
		}

		/// <summary>
		/// Called when the cell is being rendered.  This event allows the client
		/// to determine the actual text that will be displayed.
		/// </summary>
		public event EventHandler<LookupCellRendererPrepareViewStyleInfoEventArgs> CellRendererPrepareViewStyleInfo;
		public void OnCellRendererPrepareViewStyleInfo(object sender, LookupCellRendererPrepareViewStyleInfoEventArgs e)
		{
			jaltaRen.Common.EventsHelper.Fire(this.CellRendererPrepareViewStyleInfo, sender, e);
		}

		public event EventHandler<LookupBrowseButtonCellSelectedValueChangedArgs> LookupCellSelectedValueChanged;

		public void OnLookupBrowseButtonCellSelectedValueChanged(object sender, LookupBrowseButtonCellSelectedValueChangedArgs e)
		{
			jaltaRen.Common.EventsHelper.Fire(this.LookupCellSelectedValueChanged, sender, e);
		}

		#region member variables

		private string m_cellTypeName;
		private IEnumerable<WhereInfo> m_whereInfo;
		#endregion
	}

}
