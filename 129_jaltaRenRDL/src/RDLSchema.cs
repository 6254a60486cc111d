using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections;
using System;
using System.Collections.Generic;

namespace jaltaRen.RDL {

    #region Query
    /// <summary>
    /// Query text, command type, data source name and parameter list, which starts empty.
    /// </summary>
    public class Query {
		#region Methods		
		private string m_commandText;
        private CommandType m_commandType;
		private string m_datasourcename;

		public CommandType CommandType {
			get { return this.m_commandType; }
			set { this.m_commandType = value; }
		}

		public string CommandText {
			get { return this.m_commandText; }
			set { this.m_commandText = value; }
		}

		public List<QueryParameters> QueryParameters {
			get { return this.m_queryParams; }
			set { this.m_queryParams = value; }
		}

		public string DatasourceName {
			get { return this.m_datasourcename; }
			set { this.m_datasourcename = value; }
		}
		#endregion

		#region Private Member
		private List<QueryParameters> m_queryParams	= new List<QueryParameters>();
		#endregion
	}
	#endregion		

	#region Query Parameters
	public class QueryParameters {
		#region Private members
		private string m_name;
		private string m_value;
		#endregion

		#region Properties
		public string Name {
			get { return this.m_name; }
			set { this.m_name = value; }
		}
		public string Value {
			get { return this.m_value; }
			set { this.m_value = value; }
		}
		#endregion				
	}
	#endregion

	#region Page Header
	/// <summary>
	/// Page header height plus its text box and image items. Both lists start empty.
	/// </summary>
	public class PageHeader {
        #region Properties
		public int Height {
			get { return this.m_height; }
			set { this.m_height	= value; }
		}
		public List<TextBoxHeaderItem> TextBoxes {
			get { return this.m_textbox; }
			set { this.m_textbox = value; }
		}
		public List<ImageHeaderItem> Images {
			get { return this.m_image; }
			set { this.m_image = value; }
		}
		#endregion

		#region Private members
		private int m_height;
		private List<TextBoxHeaderItem> m_textbox = new List<TextBoxHeaderItem>();
		private List<ImageHeaderItem> m_image = new List<ImageHeaderItem>();
		#endregion	
	}
	#endregion

	#region Matrix Structure
	public class Matrix : IData 
	{
		#region Private Variables
		private	string m_datasetName;
		private	Style m_style						= null;
		private	string m_name;
		private	string m_width;
		private	string m_top;
		private	string m_height;
		private	List<Filters> m_filters;
		private	Corner m_corner;
		private List<MatrixColumn> m_matrixColumn;
		private List<RowGrouping> m_rowGrouping;
		private List<MatrixRows> m_matrixRows;
		private List<ColumnGrouping> m_ColumnGrouping;

		#endregion		

		#region Properties
		public List<ColumnGrouping> ColumnGroupings {
			get { return this.m_ColumnGrouping; } 
			set { this.m_ColumnGrouping = value; } 
		}
		public List<MatrixColumn> MatrixColumns {
			get { return this.m_matrixColumn; } 
			set { this.m_matrixColumn = value; } 
		}
		public List<RowGrouping> RowGroupings {
			get { return this.m_rowGrouping; } 
			set { this.m_rowGrouping = value; } 
		}
		public List<Filters> Filters {
			get { return this.m_filters; } 
			set { this.m_filters = value; } 
		}
		public List<MatrixRows> MatrixRows {
			get { return this.m_matrixRows; } 
			set { this.m_matrixRows = value; } 
		}
		public	Corner Corner {
			get { return this.m_corner; }
			set { this.m_corner	= value;}
		}

        public	Style Style {
			get { return this.m_style; } 
			set { this.m_style = value; } 
		}

		public	string DataSetName {
			get { return this.m_datasetName; } 
			set { this.m_datasetName = value; } 
		}		
		public	string Name {
			get { return this.m_name; } 
			set { this.m_name = value; } 
		}		
		public	string Top {
			get { return this.m_top; } 
			set { this.m_top = value; } 
		}		
		public	string Width {
			get { return this.m_width; } 
			set { this.m_width = value; } 
		}		
		public	string Height {
			get { return this.m_height; } 
			set { this.m_height = value; } 
		}		
		#endregion	
	
		#region Methods
		/// <summary>
		/// Removes the data column whose cell expression references the given field, plus its
		/// static column header and its matrix column. The position removed from all three lists is
		/// the count of report items visited before the match, across every cell and row, so this
		/// relies on each cell holding one item in column order. For example, a match on the third
		/// item of the first row gives index 2. When nothing matches, nothing is removed.
		/// </summary>
		public void RemoveColumn(string name)
		{
			int index = 0;
			bool found = false;

			foreach(MatrixRows matrixRows in this.MatrixRows)
			{
				foreach(MatrixCells cell in matrixRows.MatrixCells)
				{
					foreach(ReportItem reportItem in cell.ReportItems)
					{
						// The match is a substring test, so a name of "Calls" also matches an
						// expression that contains "TotalCalls.Value".
						if(reportItem.Value.Contains(name + ".Value"))
						{
							// Removing from the list being enumerated is only allowed because the
							// loops exit right after, before the enumerator moves again.
							cell.ReportItems.Remove(reportItem);
							found = true;
							break;
						}

						index++;
					}

					if(found) 
						break;
				}

				if(found) 
					break;
			}

			// Only the first column grouping loses its static column, and only when a match was
			// found.
			foreach(ColumnGrouping cg in this.ColumnGroupings)
			{
				if(found)
				{
					cg.StaticColumns.RemoveAt(index);
					break;
				}
			}

			if(found) this.MatrixColumns.RemoveAt(index);
		}

		/// <summary>
		/// Indexes into the data cell list, so colIndex counts row-group columns first, then
		/// data columns.
		/// </summary>
		public ReportItem GetDataCell(int colIndex)
		{
			return this.GetDataCells()[colIndex];
		}
		/// <summary>
		/// Returns the subtotal items of every row grouping, followed by copies of the items in the
		/// first matrix row. Needs at least one matrix row.
		/// </summary>
		public List<ReportItem> GetTotalDataCells()
		{
			List<ReportItem> list = new List<ReportItem>();
			bool subTotal = false;

			foreach(RowGrouping rg in this.RowGroupings) 
			{				
				foreach(ReportItem ri in rg.DynamicRows.Subtotal.ReportItems) 
				{
					list.Add(ri);
					subTotal = true;
				}
			}

			// Copies are made so the style change below leaves the matrix's own cells unchanged.
			foreach(MatrixCells ctt in this.MatrixRows[0].MatrixCells) 
			{
				foreach(ReportItem ri in ctt.ReportItems) 
				{
					ReportItem newReportItem = ri.Copy();

					// When any subtotal items exist, each data copy takes the style of the first
					// subtotal item, so totals look like the subtotal row.
					if(subTotal)
						newReportItem.Style	= list[0].Style;

					list.Add(newReportItem);
				}	
			}

			return list;
		}

		public ReportItem GetTotalDataCell(int colIndex)
		{
			return this.GetTotalDataCells()[colIndex];
		}
		/// <summary>
		/// Column widths are laid out with the row-group columns first, then the matrix columns.
		/// With 2 row groupings, colIndex 1 reads RowGroupings[1], and colIndex 3 reads
		/// MatrixColumns[1].
		/// </summary>
		public string GetColumnWidth(int colIndex)
		{
			if(this.RowGroupings.Count > colIndex)
				return this.RowGroupings[colIndex].Width;
			else if((this.MatrixColumns.Count + this.RowGroupings.Count) < (colIndex - 1))
				throw new Exception("GetColumnWidth colIndex out of bounds");
			else
				return MatrixColumns[(colIndex - this.RowGroupings.Count)].Width;
		}
		/// <summary>
		/// True when colIndex is at most the number of row groupings. This includes colIndex equal
		/// to that count.
		/// </summary>
		public bool GetFixedHeader(int colIndex)
		{
			return (this.RowGroupings.Count >= colIndex) ? true : false;
		}
		/// <summary>
		/// Needs at least one column grouping; the header height comes from the first one only.
		/// </summary>
		public string GetHeaderHeight()
		{
			return this.ColumnGroupings[0].Height;
		}
		public string GetDataHeight()
		{
			return this.Height;
		}
		public Style GetStyle()
		{
			return this.Style;
		}
		/// <summary>
		/// Builds one header item per data cell. Static column headers come from every column
		/// grouping, and the front is padded with the corner item so the header list matches
		/// GetDataCells in length.
		/// </summary>
		public List<ReportItem> GetHeaderCells()
		{
			List<ReportItem> list = new List<ReportItem>();

			// Get Column Group
			foreach(ColumnGrouping cg in this.ColumnGroupings)
				foreach(StaticColumn ri in cg.StaticColumns) 
					list.Add(ri.ReportItems[0]);

			// Adjust Count			
			int count = this.GetDataCells().Count - list.Count;

			// Padding count example: 2 row groupings and 3 data items make 5 data cells; with 3
			// static headers, 2 corner entries are inserted at positions 0 and 1. When headers
			// outnumber data cells, the count is negative and no padding is added.
			for(int i=0; i<count; i++)
			{
				// The same corner item instance is inserted each time. Setting its alignment here
				// also changes the Corner stored in the matrix.
				ReportItem emptyItem		= this.Corner.ReportItems[0];
				emptyItem.Style.TextAlign	= "Center";

				list.Insert(i, emptyItem);
			}

			return list;
		}
		/// <summary>
		/// Data cells are the first item of each row grouping, in grouping order, followed by every
		/// item of the first matrix row. Needs at least one matrix row and one item per row
		/// grouping.
		/// </summary>
		public List<ReportItem> GetDataCells()
		{		
			List<ReportItem> list = new List<ReportItem>();
			
			// Get Row Group
			foreach(RowGrouping rg in this.RowGroupings) {
				list.Add(rg.DynamicRows.ReportItems[0]);
			}

			// Cell Sizes
			foreach(MatrixCells ctt in this.MatrixRows[0].MatrixCells) 
				foreach(ReportItem ri in ctt.ReportItems) 
					list.Add(ri);

			return list;
		}
		
		/// <summary>
		/// Returns null when there are no column groupings. Otherwise it reads only the first
		/// grouping's static columns.
		/// </summary>
		public ReportItem GetHeaderCell(int colIndex) {
			if(this.ColumnGroupings.Count != 0)
				return this.ColumnGroupings[0].StaticColumns[colIndex].ReportItems[0];
			else
				return null;
		}

		public ReportItem GetGroupingHeaderCell() {
			if(this.ColumnGroupings.Count != 0)
				return this.ColumnGroupings[0].DynamicColumns.ReportItems[0];
			else
				return null;
		}

		/// <summary>
		/// Builds the subtotal row: copies of the row-grouping items, then copies of the first
		/// matrix row's items. Styles come from the subtotal definitions when HasSubtotal is true.
		/// </summary>
		public List<ReportItem> GetSubTotalCells() 
		{
			List<ReportItem> list	= new List<ReportItem>();	
			Style style				= new Style();
			bool subtotal			= this.HasSubtotal();

			// HasSubtotal being true guarantees at least two row groupings, so RowGroupings[1]
			// below is in range.
			if(subtotal) 
			{
				// Style precedence: the second grouping's subtotal style, then the first
				// grouping's, then a default of centred, bold, on white.
				if(this.RowGroupings[1].DynamicRows.Subtotal.Style == null) 
				{
					if(this.RowGroupings[0].DynamicRows.Subtotal.Style != null) {
						style = this.RowGroupings[0].DynamicRows.Subtotal.Style;
					} 
					else 
					{
						style.TextAlign			= "Center";
						style.FontWeight		= "Bold";
						style.BackGroundColor	= "White";
					}
				} 
				else 
				{
					style	= this.RowGroupings[1].DynamicRows.Subtotal.Style;
				}
			}

			foreach(RowGrouping rg in this.RowGroupings) {
				list.Add(rg.DynamicRows.ReportItems[0].Copy());							
			}

			// Only the leading row-group cells, one per grouping that has a group expression, get
			// the subtotal style. The bound check keeps this within the copied items.
			for(int i=this.GetGroupByCollection().Count - 1; i >= 0; i--) {
				if(i < list.Count) {
					list[i].Style = style;			
				}
			}
			
			foreach(MatrixCells ctt in this.MatrixRows[0].MatrixCells) 
			{
				foreach(ReportItem ri in ctt.ReportItems) 
				{
					ReportItem newReportItem	= ri.Copy();	

					// Without a subtotal, data copies keep their own style, while the leading
					// cells get the plain new Style.
					if(subtotal)
						newReportItem.Style	= style;					

					list.Add(newReportItem);
				}	
			}

			return list;
		}

		/// <summary>
		/// Every list and the corner and style start non-null, so the getters above can enumerate
		/// without null checks until a setter assigns null.
		/// </summary>
		public Matrix()	{
			this.m_filters	= new List<Filters>();
			this.m_corner	= new Corner();
			this.m_matrixColumn	= new List<MatrixColumn>();
			this.m_rowGrouping	= new List<RowGrouping>();
			this.m_matrixRows	= new List<MatrixRows>();
			this.m_ColumnGrouping	= new List<ColumnGrouping>();
			this.m_style		= new Style();
		}

		/// <summary>
		/// True only when more than one row grouping has subtotal items. A single subtotal is not
		/// enough.
		/// </summary>
		public bool HasSubtotal() {
			int count = 0;

			foreach(RowGrouping rg in this.RowGroupings) 
				if(rg.DynamicRows.Subtotal.ReportItems.Count > 0) count++;

			return (count > 1) ? true : false;
		}

		/// <summary>
		/// Reads only the first column grouping. A nonzero dynamic item count converts to true.
		/// </summary>
		public bool HasColumnGrouping() {
			if(this.ColumnGroupings.Count == 0)
				return false;
			else
				return Convert.ToBoolean(this.ColumnGroupings[0].DynamicColumns.ReportItems.Count);
		}

		/// <summary>
		/// Returns the data column name of the first column grouping with a non-empty group
		/// expression, or an empty string.
		/// </summary>
		public string GetColumnGroupingName() 
		{
			foreach(ColumnGrouping cg in this.ColumnGroupings) 
			{
				if(cg.DynamicColumns.Grouping.GroupExpression.Expression != string.Empty)
				{					
					return Utility.GetDataColumnName(cg.DynamicColumns.Grouping.GroupExpression.Expression);
				}
			}

			return string.Empty;
		}

		public bool HasGroupBy() {
			foreach(RowGrouping rg in this.RowGroupings) {				
				if(rg.DynamicRows.Grouping.GroupExpression.Expression != string.Empty)
				{
					return true;
				}
			}

			return false;
		}
		
		/// <summary>
		/// Returns names in row-grouping order and skips groupings with an empty expression. Its
		/// count sets how many leading cells GetSubTotalCells restyles.
		/// </summary>
		public List<string> GetGroupByCollection() 
		{
			List<string> list = new List<string>();;
			
			foreach(RowGrouping rg in this.RowGroupings) {
				if(rg.DynamicRows.Grouping.GroupExpression.Expression != string.Empty) {
					list.Add(Utility.GetDataColumnName(rg.DynamicRows.Grouping.GroupExpression.Expression));
				}
			}
			
			return list;			
		}
		
		/// <summary>
		/// Parent must be non-null, since its Length is read for every grouping.
		/// </summary>
		public List<string> GetGroupByParentCollection() 
		{
			List<string> list = new List<string>();;
			
			foreach(RowGrouping rg in this.RowGroupings) {
				if(rg.Parent.Length > 0) {
					list.Add(Utility.GetDataColumnName(rg.Parent));
				}
			}
			
			return list;			
		}

		/// <summary>
		/// Needs exact equality with an item value. Only the first row grouping and the first cell
		/// of the first matrix row are searched. Returns an empty string when neither matches.
		/// </summary>
		public string GetAggregateColumn(string fieldName) 
		{
			foreach(ReportItem ri in this.RowGroupings[0].DynamicRows.ReportItems) 
			{
				if(ri.Value == fieldName) 
				{
					return Utility.GetAggregateColumn(fieldName);
				}
			}

			foreach(ReportItem ri in this.MatrixRows[0].MatrixCells[0].ReportItems) 
			{
				if(ri.Value == fieldName) 
				{
					return Utility.GetAggregateColumn(fieldName);
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Prefers the first subtotal item's value on the second row grouping. Otherwise it falls
		/// back to "SubTotal" if any grouping has a parent, and otherwise an empty string.
		/// </summary>
		public string GetSubTotalText()
		{
			string subtotalText = string.Empty;

			if(this.HasSubtotal() && this.RowGroupings.Count > 1 && this.RowGroupings[1].DynamicRows.Subtotal.ReportItems.Count > 0)
				subtotalText = this.RowGroupings[1].DynamicRows.Subtotal.ReportItems[0].Value;

			if(subtotalText.Length <= 0) {
				for(int i = 0; i < this.RowGroupings.Count; i++) {
					if(this.RowGroupings[i].Parent.Length > 0) {
						subtotalText = "SubTotal";
						// Setting i past the count ends the loop at the first grouping with a
						// parent.
						i = this.RowGroupings.Count + 1;
					}
				}
			}

			return subtotalText;
		}

		/// <summary>
		/// Returns a fresh Style unless HasSubtotal holds. In that case it returns the first
		/// subtotal item's style from the second grouping, when that list holds an item.
		/// </summary>
		public Style GetSubTotalStyle() 
		{
			Style style = new Style();

			if(this.HasSubtotal() && this.RowGroupings.Count > 1 && this.RowGroupings[1].DynamicRows.Subtotal.ReportItems.Count > 0)
				style = this.RowGroupings[1].DynamicRows.Subtotal.ReportItems[0].Style;

			return style;
		}

		/// <summary>
		/// Returns one entry per row grouping, in order. An entry may be null when a grouping has
		/// no sort set.
		/// </summary>
		public List<Sorting> GetSorting() 
		{
			List<Sorting> sortList = new List<Sorting>();

			foreach(RowGrouping rg in this.RowGroupings) 
				sortList.Add(rg.DynamicRows.Sort);

			return sortList;
		}

		/// <summary>
		/// Replaces any sort on the first row grouping only, and does nothing when there are none.
		/// A bare name such as "Agent" becomes "=Fields!Agent.Value"; a name that already starts
		/// with "=Fields!" is used as is.
		/// </summary>
		public void AddSortExpression(string name, Direction direction) 
		{
			if(this.RowGroupings.Count > 0) 
			{
				this.RowGroupings[0].DynamicRows.Sort = new Sorting();
				this.RowGroupings[0].DynamicRows.Sort.DirectionType = direction;

                if (!name.StartsWith("=Fields!"))
                {
                    this.RowGroupings[0].DynamicRows.Sort.SortExpression = "=Fields!" + name + ".Value";
                }
                else
                {
                    this.RowGroupings[0].DynamicRows.Sort.SortExpression = name;
                }
			}
        }




        #endregion
    }
	#endregion				
	#region RDL Schema Classes

	#region Matrix Cells
	public class MatrixCells 
	{
		public List<ReportItem> ReportItems {
			get { return this.m_reportItems; }
			set { this.m_reportItems = value; }
		}

		private List<ReportItem> m_reportItems = new List<ReportItem>();

	}
	#endregion		
		
	#region Matrix Column
	public class MatrixColumn 
	{
		private string m_width;

		public string Width {
			get { return this.m_width;}
			set { this.m_width = value;}
		}
	}
	#endregion		
		
	#region Matrix Rows
	/// <summary>
	/// A matrix row holds its cells in column order; the cell list starts empty.
	/// </summary>
	public class MatrixRows 
	{
		#region Variables
		private string m_height;
		private List<MatrixCells> m_matrixCells = null;
		#endregion

		#region Properties
		public List<MatrixCells> MatrixCells	{
			get { return this.m_matrixCells; } 
			set { this.m_matrixCells = value; } 
		}
		public string Height {
			get { return this.m_height; } 
			set { this.m_height = value; } 
		}
		#endregion			
	
		#region Constructor		
		public MatrixRows() {
			this.m_matrixCells	= new List<MatrixCells>();
		}
		#endregion
	}
	#endregion		

	#endregion
	
    #region XML Serialize classes

    #region CodeModulesTypeCollection

    /// <summary>
    /// Typed ArrayList wrappers follow. Each adds typed Add, Insert, Remove and indexer overloads,
    /// while the untyped ArrayList members stay callable, so items of other types can still be
    /// stored and would make the typed indexer's cast throw.
    /// </summary>
    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class CodeModulesTypeCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the CodeModulesTypeCollection.
        /// </summary>
        /// <param name="obj">The CodeModulesType to be added to the end of the CodeModulesTypeCollection.</param>
        /// <returns>The CodeModulesType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The CodeModulesTypeCollection is read-only.-or-The CodeModulesTypeCollection has a fixed size.</exception>
        public CodeModulesType Add(CodeModulesType obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Adds a  CodeModulesType to the end of the CodeModulesTypeCollection.
        /// </summary>		
        /// <returns>The CodeModulesType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The CodeModulesTypeCollection is read-only.-or-The CodeModulesTypeCollection has a fixed size.</exception>
        public CodeModulesType Add() {
            return Add(new CodeModulesType());
        }

        /// <summary>
        /// Inserts a CodeModulesType to the CodeModulesTypeCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The CodeModulesType to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than CodeModulesTypeCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The CodeModulesTypeCollection is read-only.-or-The CodeModulesTypeCollection has a fixed size.</exception>
        public void Insert(int index, CodeModulesType obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific CodeModulesType from the CodeModulesTypeCollection.
        /// </summary>
        /// <param name="obj">The CodeModulesType to remove from the CodeModulesTypeCollection.</param>
        /// <exception cref="System.NotSupportedException">The CodeModulesTypeCollection is read-only.-or-The CodeModulesTypeCollection has a fixed size.</exception>
        public void Remove(CodeModulesType obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the CodeModulesType at the specified index.
        /// </summary>
        /// <value>
        /// The CodeModulesType at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than CodeModulesTypeCollection.Count.</exception>
        public new CodeModulesType this[int index] {
            get {
                return (CodeModulesType)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region DataColumnGroupingsTypeCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class DataColumnGroupingsTypeCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the DataColumnGroupingsTypeCollection.
        /// </summary>
        /// <param name="obj">The DataColumnGroupingsType to be added to the end of the DataColumnGroupingsTypeCollection.</param>
        /// <returns>The DataColumnGroupingsType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The DataColumnGroupingsTypeCollection is read-only.-or-The DataColumnGroupingsTypeCollection has a fixed size.</exception>
        public DataColumnGroupingsType Add(DataColumnGroupingsType obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Adds a  DataColumnGroupingsType to the end of the DataColumnGroupingsTypeCollection.
        /// </summary>		
        /// <returns>The DataColumnGroupingsType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The DataColumnGroupingsTypeCollection is read-only.-or-The DataColumnGroupingsTypeCollection has a fixed size.</exception>
        public DataColumnGroupingsType Add() {
            return Add(new DataColumnGroupingsType());
        }

        /// <summary>
        /// Inserts a DataColumnGroupingsType to the DataColumnGroupingsTypeCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The DataColumnGroupingsType to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than DataColumnGroupingsTypeCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The DataColumnGroupingsTypeCollection is read-only.-or-The DataColumnGroupingsTypeCollection has a fixed size.</exception>
        public void Insert(int index, DataColumnGroupingsType obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific DataColumnGroupingsType from the DataColumnGroupingsTypeCollection.
        /// </summary>
        /// <param name="obj">The DataColumnGroupingsType to remove from the DataColumnGroupingsTypeCollection.</param>
        /// <exception cref="System.NotSupportedException">The DataColumnGroupingsTypeCollection is read-only.-or-The DataColumnGroupingsTypeCollection has a fixed size.</exception>
        public void Remove(DataColumnGroupingsType obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the DataColumnGroupingsType at the specified index.
        /// </summary>
        /// <value>
        /// The DataColumnGroupingsType at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than DataColumnGroupingsTypeCollection.Count.</exception>
        public new DataColumnGroupingsType this[int index] {
            get {
                return (DataColumnGroupingsType)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region DefaultValueTypeCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class DefaultValueTypeCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the DefaultValueTypeCollection.
        /// </summary>
        /// <param name="obj">The DefaultValueType to be added to the end of the DefaultValueTypeCollection.</param>
        /// <returns>The DefaultValueType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The DefaultValueTypeCollection is read-only.-or-The DefaultValueTypeCollection has a fixed size.</exception>
        public DefaultValueType Add(DefaultValueType obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Adds a  DefaultValueType to the end of the DefaultValueTypeCollection.
        /// </summary>		
        /// <returns>The DefaultValueType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The DefaultValueTypeCollection is read-only.-or-The DefaultValueTypeCollection has a fixed size.</exception>
        public DefaultValueType Add() {
            return Add(new DefaultValueType());
        }

        /// <summary>
        /// Inserts a DefaultValueType to the DefaultValueTypeCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The DefaultValueType to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than DefaultValueTypeCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The DefaultValueTypeCollection is read-only.-or-The DefaultValueTypeCollection has a fixed size.</exception>
        public void Insert(int index, DefaultValueType obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific DefaultValueType from the DefaultValueTypeCollection.
        /// </summary>
        /// <param name="obj">The DefaultValueType to remove from the DefaultValueTypeCollection.</param>
        /// <exception cref="System.NotSupportedException">The DefaultValueTypeCollection is read-only.-or-The DefaultValueTypeCollection has a fixed size.</exception>
        public void Remove(DefaultValueType obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the DefaultValueType at the specified index.
        /// </summary>
        /// <value>
        /// The DefaultValueType at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than DefaultValueTypeCollection.Count.</exception>
        public new DefaultValueType this[int index] {
            get {
                return (DefaultValueType)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region HideDuplicatesCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class HideDuplicatesCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the HideDuplicatesCollection.
        /// </summary>
        /// <param name="obj">The String to be added to the end of the HideDuplicatesCollection.</param>
        /// <returns>The String that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The HideDuplicatesCollection is read-only.-or-The HideDuplicatesCollection has a fixed size.</exception>
        public string Add(string obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Inserts a String to the HideDuplicatesCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The String to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than HideDuplicatesCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The HideDuplicatesCollection is read-only.-or-The HideDuplicatesCollection has a fixed size.</exception>
        public void Insert(int index, string obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific String from the HideDuplicatesCollection.
        /// </summary>
        /// <param name="obj">The String to remove from the HideDuplicatesCollection.</param>
        /// <exception cref="System.NotSupportedException">The HideDuplicatesCollection is read-only.-or-The HideDuplicatesCollection has a fixed size.</exception>
        public void Remove(string obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the String at the specified index.
        /// </summary>
        /// <value>
        /// The String at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than HideDuplicatesCollection.Count.</exception>
        public new string this[int index] {
            get {
                return (string)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region HyperlinkCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class HyperlinkCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the HyperlinkCollection.
        /// </summary>
        /// <param name="obj">The String to be added to the end of the HyperlinkCollection.</param>
        /// <returns>The String that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The HyperlinkCollection is read-only.-or-The HyperlinkCollection has a fixed size.</exception>
        public string Add(string obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Inserts a String to the HyperlinkCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The String to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than HyperlinkCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The HyperlinkCollection is read-only.-or-The HyperlinkCollection has a fixed size.</exception>
        public void Insert(int index, string obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific String from the HyperlinkCollection.
        /// </summary>
        /// <param name="obj">The String to remove from the HyperlinkCollection.</param>
        /// <exception cref="System.NotSupportedException">The HyperlinkCollection is read-only.-or-The HyperlinkCollection has a fixed size.</exception>
        public void Remove(string obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the String at the specified index.
        /// </summary>
        /// <value>
        /// The String at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than HyperlinkCollection.Count.</exception>
        public new string this[int index] {
            get {
                return (string)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region LabelCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class LabelCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the LabelCollection.
        /// </summary>
        /// <param name="obj">The String to be added to the end of the LabelCollection.</param>
        /// <returns>The String that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The LabelCollection is read-only.-or-The LabelCollection has a fixed size.</exception>
        public string Add(string obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Inserts a String to the LabelCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The String to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than LabelCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The LabelCollection is read-only.-or-The LabelCollection has a fixed size.</exception>
        public void Insert(int index, string obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific String from the LabelCollection.
        /// </summary>
        /// <param name="obj">The String to remove from the LabelCollection.</param>
        /// <exception cref="System.NotSupportedException">The LabelCollection is read-only.-or-The LabelCollection has a fixed size.</exception>
        public void Remove(string obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the String at the specified index.
        /// </summary>
        /// <value>
        /// The String at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than LabelCollection.Count.</exception>
        public new string this[int index] {
            get {
                return (string)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region LayoutDirectionCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class LayoutDirectionCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the LayoutDirectionCollection.
        /// </summary>
        /// <param name="obj">The LayoutDirection to be added to the end of the LayoutDirectionCollection.</param>
        /// <returns>The LayoutDirection that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The LayoutDirectionCollection is read-only.-or-The LayoutDirectionCollection has a fixed size.</exception>
        public LayoutDirection Add(LayoutDirection obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Adds a  LayoutDirection to the end of the LayoutDirectionCollection.
        /// </summary>		
        /// <returns>The LayoutDirection that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The LayoutDirectionCollection is read-only.-or-The LayoutDirectionCollection has a fixed size.</exception>
        public LayoutDirection Add() {
            // The parameterless Add appends LTR as the default direction.
            return Add(LayoutDirection.LTR);
        }

        /// <summary>
        /// Inserts a LayoutDirection to the LayoutDirectionCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The LayoutDirection to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than LayoutDirectionCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The LayoutDirectionCollection is read-only.-or-The LayoutDirectionCollection has a fixed size.</exception>
        public void Insert(int index, LayoutDirection obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific LayoutDirection from the LayoutDirectionCollection.
        /// </summary>
        /// <param name="obj">The LayoutDirection to remove from the LayoutDirectionCollection.</param>
        /// <exception cref="System.NotSupportedException">The LayoutDirectionCollection is read-only.-or-The LayoutDirectionCollection has a fixed size.</exception>
        public void Remove(LayoutDirection obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the LayoutDirection at the specified index.
        /// </summary>
        /// <value>
        /// The LayoutDirection at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than LayoutDirectionCollection.Count.</exception>
        public new LayoutDirection this[int index] {
            get {
                return (LayoutDirection)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region EmbeddedImagesTypeCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class EmbeddedImagesTypeCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the EmbeddedImagesTypeCollection.
        /// </summary>
        /// <param name="obj">The EmbeddedImagesType to be added to the end of the EmbeddedImagesTypeCollection.</param>
        /// <returns>The EmbeddedImagesType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The EmbeddedImagesTypeCollection is read-only.-or-The EmbeddedImagesTypeCollection has a fixed size.</exception>
        public EmbeddedImagesType Add(EmbeddedImagesType obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Adds a  EmbeddedImagesType to the end of the EmbeddedImagesTypeCollection.
        /// </summary>		
        /// <returns>The EmbeddedImagesType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The EmbeddedImagesTypeCollection is read-only.-or-The EmbeddedImagesTypeCollection has a fixed size.</exception>
        public EmbeddedImagesType Add() {
            return Add(new EmbeddedImagesType());
        }

        /// <summary>
        /// Inserts a EmbeddedImagesType to the EmbeddedImagesTypeCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The EmbeddedImagesType to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than EmbeddedImagesTypeCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The EmbeddedImagesTypeCollection is read-only.-or-The EmbeddedImagesTypeCollection has a fixed size.</exception>
        public void Insert(int index, EmbeddedImagesType obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific EmbeddedImagesType from the EmbeddedImagesTypeCollection.
        /// </summary>
        /// <param name="obj">The EmbeddedImagesType to remove from the EmbeddedImagesTypeCollection.</param>
        /// <exception cref="System.NotSupportedException">The EmbeddedImagesTypeCollection is read-only.-or-The EmbeddedImagesTypeCollection has a fixed size.</exception>
        public void Remove(EmbeddedImagesType obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the EmbeddedImagesType at the specified index.
        /// </summary>
        /// <value>
        /// The EmbeddedImagesType at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than EmbeddedImagesTypeCollection.Count.</exception>
        public new EmbeddedImagesType this[int index] {
            get {
                return (EmbeddedImagesType)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region CustomDataTypeCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class CustomDataTypeCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the CustomDataTypeCollection.
        /// </summary>
        /// <param name="obj">The CustomDataType to be added to the end of the CustomDataTypeCollection.</param>
        /// <returns>The CustomDataType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The CustomDataTypeCollection is read-only.-or-The CustomDataTypeCollection has a fixed size.</exception>
        public CustomDataType Add(CustomDataType obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Adds a  CustomDataType to the end of the CustomDataTypeCollection.
        /// </summary>		
        /// <returns>The CustomDataType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The CustomDataTypeCollection is read-only.-or-The CustomDataTypeCollection has a fixed size.</exception>
        public CustomDataType Add() {
            return Add(new CustomDataType());
        }

        /// <summary>
        /// Inserts a CustomDataType to the CustomDataTypeCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The CustomDataType to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than CustomDataTypeCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The CustomDataTypeCollection is read-only.-or-The CustomDataTypeCollection has a fixed size.</exception>
        public void Insert(int index, CustomDataType obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific CustomDataType from the CustomDataTypeCollection.
        /// </summary>
        /// <param name="obj">The CustomDataType to remove from the CustomDataTypeCollection.</param>
        /// <exception cref="System.NotSupportedException">The CustomDataTypeCollection is read-only.-or-The CustomDataTypeCollection has a fixed size.</exception>
        public void Remove(CustomDataType obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the CustomDataType at the specified index.
        /// </summary>
        /// <value>
        /// The CustomDataType at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than CustomDataTypeCollection.Count.</exception>
        public new CustomDataType this[int index] {
            get {
                return (CustomDataType)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region LeftCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class LeftCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the LeftCollection.
        /// </summary>
        /// <param name="obj">The String to be added to the end of the LeftCollection.</param>
        /// <returns>The String that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The LeftCollection is read-only.-or-The LeftCollection has a fixed size.</exception>
        public string Add(string obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Inserts a String to the LeftCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The String to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than LeftCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The LeftCollection is read-only.-or-The LeftCollection has a fixed size.</exception>
        public void Insert(int index, string obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific String from the LeftCollection.
        /// </summary>
        /// <param name="obj">The String to remove from the LeftCollection.</param>
        /// <exception cref="System.NotSupportedException">The LeftCollection is read-only.-or-The LeftCollection has a fixed size.</exception>
        public void Remove(string obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the String at the specified index.
        /// </summary>
        /// <value>
        /// The String at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than LeftCollection.Count.</exception>
        public new string this[int index] {
            get {
                return (string)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region MatrixCellsTypeCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class MatrixCellsTypeCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the MatrixCellsTypeCollection.
        /// </summary>
        /// <param name="obj">The MatrixCellsType to be added to the end of the MatrixCellsTypeCollection.</param>
        /// <returns>The MatrixCellsType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The MatrixCellsTypeCollection is read-only.-or-The MatrixCellsTypeCollection has a fixed size.</exception>
        public MatrixCellsType Add(MatrixCellsType obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Adds a  MatrixCellsType to the end of the MatrixCellsTypeCollection.
        /// </summary>		
        /// <returns>The MatrixCellsType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The MatrixCellsTypeCollection is read-only.-or-The MatrixCellsTypeCollection has a fixed size.</exception>
        public MatrixCellsType Add() {
            return Add(new MatrixCellsType());
        }

        /// <summary>
        /// Inserts a MatrixCellsType to the MatrixCellsTypeCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The MatrixCellsType to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than MatrixCellsTypeCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The MatrixCellsTypeCollection is read-only.-or-The MatrixCellsTypeCollection has a fixed size.</exception>
        public void Insert(int index, MatrixCellsType obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific MatrixCellsType from the MatrixCellsTypeCollection.
        /// </summary>
        /// <param name="obj">The MatrixCellsType to remove from the MatrixCellsTypeCollection.</param>
        /// <exception cref="System.NotSupportedException">The MatrixCellsTypeCollection is read-only.-or-The MatrixCellsTypeCollection has a fixed size.</exception>
        public void Remove(MatrixCellsType obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the MatrixCellsType at the specified index.
        /// </summary>
        /// <value>
        /// The MatrixCellsType at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than MatrixCellsTypeCollection.Count.</exception>
        public new MatrixCellsType this[int index] {
            get {
                return (MatrixCellsType)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region ChartSeriesTypeCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class ChartSeriesTypeCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the ChartSeriesTypeCollection.
        /// </summary>
        /// <param name="obj">The ChartSeriesType to be added to the end of the ChartSeriesTypeCollection.</param>
        /// <returns>The ChartSeriesType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The ChartSeriesTypeCollection is read-only.-or-The ChartSeriesTypeCollection has a fixed size.</exception>
        public ChartSeriesType Add(ChartSeriesType obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Adds a  ChartSeriesType to the end of the ChartSeriesTypeCollection.
        /// </summary>		
        /// <returns>The ChartSeriesType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The ChartSeriesTypeCollection is read-only.-or-The ChartSeriesTypeCollection has a fixed size.</exception>
        public ChartSeriesType Add() {
            return Add(new ChartSeriesType());
        }

        /// <summary>
        /// Inserts a ChartSeriesType to the ChartSeriesTypeCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The ChartSeriesType to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than ChartSeriesTypeCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The ChartSeriesTypeCollection is read-only.-or-The ChartSeriesTypeCollection has a fixed size.</exception>
        public void Insert(int index, ChartSeriesType obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific ChartSeriesType from the ChartSeriesTypeCollection.
        /// </summary>
        /// <param name="obj">The ChartSeriesType to remove from the ChartSeriesTypeCollection.</param>
        /// <exception cref="System.NotSupportedException">The ChartSeriesTypeCollection is read-only.-or-The ChartSeriesTypeCollection has a fixed size.</exception>
        public void Remove(ChartSeriesType obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the ChartSeriesType at the specified index.
        /// </summary>
        /// <value>
        /// The ChartSeriesType at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than ChartSeriesTypeCollection.Count.</exception>
        public new ChartSeriesType this[int index] {
            get {
                return (ChartSeriesType)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region StaticColumnsTypeCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class StaticColumnsTypeCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the StaticColumnsTypeCollection.
        /// </summary>
        /// <param name="obj">The StaticColumnsType to be added to the end of the StaticColumnsTypeCollection.</param>
        /// <returns>The StaticColumnsType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The StaticColumnsTypeCollection is read-only.-or-The StaticColumnsTypeCollection has a fixed size.</exception>
        public StaticColumnsType Add(StaticColumnsType obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Adds a  StaticColumnsType to the end of the StaticColumnsTypeCollection.
        /// </summary>		
        /// <returns>The StaticColumnsType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The StaticColumnsTypeCollection is read-only.-or-The StaticColumnsTypeCollection has a fixed size.</exception>
        public StaticColumnsType Add() {
            return Add(new StaticColumnsType());
        }

        /// <summary>
        /// Inserts a StaticColumnsType to the StaticColumnsTypeCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The StaticColumnsType to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than StaticColumnsTypeCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The StaticColumnsTypeCollection is read-only.-or-The StaticColumnsTypeCollection has a fixed size.</exception>
        public void Insert(int index, StaticColumnsType obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific StaticColumnsType from the StaticColumnsTypeCollection.
        /// </summary>
        /// <param name="obj">The StaticColumnsType to remove from the StaticColumnsTypeCollection.</param>
        /// <exception cref="System.NotSupportedException">The StaticColumnsTypeCollection is read-only.-or-The StaticColumnsTypeCollection has a fixed size.</exception>
        public void Remove(StaticColumnsType obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the StaticColumnsType at the specified index.
        /// </summary>
        /// <value>
        /// The StaticColumnsType at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than StaticColumnsTypeCollection.Count.</exception>
        public new StaticColumnsType this[int index] {
            get {
                return (StaticColumnsType)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region TextAlignCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class TextAlignCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the TextAlignCollection.
        /// </summary>
        /// <param name="obj">The String to be added to the end of the TextAlignCollection.</param>
        /// <returns>The String that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The TextAlignCollection is read-only.-or-The TextAlignCollection has a fixed size.</exception>
        public string Add(string obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Inserts a String to the TextAlignCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The String to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than TextAlignCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The TextAlignCollection is read-only.-or-The TextAlignCollection has a fixed size.</exception>
        public void Insert(int index, string obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific String from the TextAlignCollection.
        /// </summary>
        /// <param name="obj">The String to remove from the TextAlignCollection.</param>
        /// <exception cref="System.NotSupportedException">The TextAlignCollection is read-only.-or-The TextAlignCollection has a fixed size.</exception>
        public void Remove(string obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the String at the specified index.
        /// </summary>
        /// <value>
        /// The String at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than TextAlignCollection.Count.</exception>
        public new string this[int index] {
            get {
                return (string)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region PlotTypeCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class PlotTypeCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the PlotTypeCollection.
        /// </summary>
        /// <param name="obj">The PlotType to be added to the end of the PlotTypeCollection.</param>
        /// <returns>The PlotType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The PlotTypeCollection is read-only.-or-The PlotTypeCollection has a fixed size.</exception>
        public PlotType Add(PlotType obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Adds a  PlotType to the end of the PlotTypeCollection.
        /// </summary>		
        /// <returns>The PlotType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The PlotTypeCollection is read-only.-or-The PlotTypeCollection has a fixed size.</exception>
        public PlotType Add() {
            // The parameterless Add appends Auto.
            return Add(PlotType.Auto);
        }

        /// <summary>
        /// Inserts a PlotType to the PlotTypeCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The PlotType to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than PlotTypeCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The PlotTypeCollection is read-only.-or-The PlotTypeCollection has a fixed size.</exception>
        public void Insert(int index, PlotType obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific PlotType from the PlotTypeCollection.
        /// </summary>
        /// <param name="obj">The PlotType to remove from the PlotTypeCollection.</param>
        /// <exception cref="System.NotSupportedException">The PlotTypeCollection is read-only.-or-The PlotTypeCollection has a fixed size.</exception>
        public void Remove(PlotType obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the PlotType at the specified index.
        /// </summary>
        /// <value>
        /// The PlotType at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than PlotTypeCollection.Count.</exception>
        public new PlotType this[int index] {
            get {
                return (PlotType)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region ReportItemsTypeCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class ReportItemsTypeCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the ReportItemsTypeCollection.
        /// </summary>
        /// <param name="obj">The ReportItemsType to be added to the end of the ReportItemsTypeCollection.</param>
        /// <returns>The ReportItemsType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The ReportItemsTypeCollection is read-only.-or-The ReportItemsTypeCollection has a fixed size.</exception>
        public ReportItemsType Add(ReportItemsType obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Adds a  ReportItemsType to the end of the ReportItemsTypeCollection.
        /// </summary>		
        /// <returns>The ReportItemsType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The ReportItemsTypeCollection is read-only.-or-The ReportItemsTypeCollection has a fixed size.</exception>
        public ReportItemsType Add() {
            return Add(new ReportItemsType());
        }

        /// <summary>
        /// Inserts a ReportItemsType to the ReportItemsTypeCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The ReportItemsType to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than ReportItemsTypeCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The ReportItemsTypeCollection is read-only.-or-The ReportItemsTypeCollection has a fixed size.</exception>
        public void Insert(int index, ReportItemsType obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific ReportItemsType from the ReportItemsTypeCollection.
        /// </summary>
        /// <param name="obj">The ReportItemsType to remove from the ReportItemsTypeCollection.</param>
        /// <exception cref="System.NotSupportedException">The ReportItemsTypeCollection is read-only.-or-The ReportItemsTypeCollection has a fixed size.</exception>
        public void Remove(ReportItemsType obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the ReportItemsType at the specified index.
        /// </summary>
        /// <value>
        /// The ReportItemsType at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than ReportItemsTypeCollection.Count.</exception>
        public new ReportItemsType this[int index] {
            get {
                return (ReportItemsType)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region MatrixRowsTypeCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class MatrixRowsTypeCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the MatrixRowsTypeCollection.
        /// </summary>
        /// <param name="obj">The MatrixRowsType to be added to the end of the MatrixRowsTypeCollection.</param>
        /// <returns>The MatrixRowsType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The MatrixRowsTypeCollection is read-only.-or-The MatrixRowsTypeCollection has a fixed size.</exception>
        public MatrixRowsType Add(MatrixRowsType obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Adds a  MatrixRowsType to the end of the MatrixRowsTypeCollection.
        /// </summary>		
        /// <returns>The MatrixRowsType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The MatrixRowsTypeCollection is read-only.-or-The MatrixRowsTypeCollection has a fixed size.</exception>
        public MatrixRowsType Add() {
            return Add(new MatrixRowsType());
        }

        /// <summary>
        /// Inserts a MatrixRowsType to the MatrixRowsTypeCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The MatrixRowsType to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than MatrixRowsTypeCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The MatrixRowsTypeCollection is read-only.-or-The MatrixRowsTypeCollection has a fixed size.</exception>
        public void Insert(int index, MatrixRowsType obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific MatrixRowsType from the MatrixRowsTypeCollection.
        /// </summary>
        /// <param name="obj">The MatrixRowsType to remove from the MatrixRowsTypeCollection.</param>
        /// <exception cref="System.NotSupportedException">The MatrixRowsTypeCollection is read-only.-or-The MatrixRowsTypeCollection has a fixed size.</exception>
        public void Remove(MatrixRowsType obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the MatrixRowsType at the specified index.
        /// </summary>
        /// <value>
        /// The MatrixRowsType at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than MatrixRowsTypeCollection.Count.</exception>
        public new MatrixRowsType this[int index] {
            get {
                return (MatrixRowsType)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region NullableCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class NullableCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the NullableCollection.
        /// </summary>
        /// <param name="obj">The Boolean to be added to the end of the NullableCollection.</param>
        /// <returns>The Boolean that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The NullableCollection is read-only.-or-The NullableCollection has a fixed size.</exception>
        public bool Add(bool obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Adds a  Boolean to the end of the NullableCollection.
        /// </summary>		
        /// <returns>The Boolean that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The NullableCollection is read-only.-or-The NullableCollection has a fixed size.</exception>
        public bool Add() {
            // The parameterless Add appends false. Values are boxed into the ArrayList.
            return Add(false);
        }

        /// <summary>
        /// Inserts a Boolean to the NullableCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The Boolean to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than NullableCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The NullableCollection is read-only.-or-The NullableCollection has a fixed size.</exception>
        public void Insert(int index, bool obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific Boolean from the NullableCollection.
        /// </summary>
        /// <param name="obj">The Boolean to remove from the NullableCollection.</param>
        /// <exception cref="System.NotSupportedException">The NullableCollection is read-only.-or-The NullableCollection has a fixed size.</exception>
        public void Remove(bool obj) {
            // Remove on a boxed bool matches by value, removing the first equal entry.
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the Boolean at the specified index.
        /// </summary>
        /// <value>
        /// The Boolean at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than NullableCollection.Count.</exception>
        public new bool this[int index] {
            get {
                return (bool)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region DataPointsTypeCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class DataPointsTypeCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the DataPointsTypeCollection.
        /// </summary>
        /// <param name="obj">The DataPointsType to be added to the end of the DataPointsTypeCollection.</param>
        /// <returns>The DataPointsType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The DataPointsTypeCollection is read-only.-or-The DataPointsTypeCollection has a fixed size.</exception>
        public DataPointsType Add(DataPointsType obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Adds a  DataPointsType to the end of the DataPointsTypeCollection.
        /// </summary>		
        /// <returns>The DataPointsType that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The DataPointsTypeCollection is read-only.-or-The DataPointsTypeCollection has a fixed size.</exception>
        public DataPointsType Add() {
            return Add(new DataPointsType());
        }

        /// <summary>
        /// Inserts a DataPointsType to the DataPointsTypeCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The DataPointsType to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than DataPointsTypeCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The DataPointsTypeCollection is read-only.-or-The DataPointsTypeCollection has a fixed size.</exception>
        public void Insert(int index, DataPointsType obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific DataPointsType from the DataPointsTypeCollection.
        /// </summary>
        /// <param name="obj">The DataPointsType to remove from the DataPointsTypeCollection.</param>
        /// <exception cref="System.NotSupportedException">The DataPointsTypeCollection is read-only.-or-The DataPointsTypeCollection has a fixed size.</exception>
        public void Remove(DataPointsType obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the DataPointsType at the specified index.
        /// </summary>
        /// <value>
        /// The DataPointsType at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than DataPointsTypeCollection.Count.</exception>
        public new DataPointsType this[int index] {
            get {
                return (DataPointsType)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region RightMarginCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class RightMarginCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the RightMarginCollection.
        /// </summary>
        /// <param name="obj">The String to be added to the end of the RightMarginCollection.</param>
        /// <returns>The String that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The RightMarginCollection is read-only.-or-The RightMarginCollection has a fixed size.</exception>
        public string Add(string obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Inserts a String to the RightMarginCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The String to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than RightMarginCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The RightMarginCollection is read-only.-or-The RightMarginCollection has a fixed size.</exception>
        public void Insert(int index, string obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific String from the RightMarginCollection.
        /// </summary>
        /// <param name="obj">The String to remove from the RightMarginCollection.</param>
        /// <exception cref="System.NotSupportedException">The RightMarginCollection is read-only.-or-The RightMarginCollection has a fixed size.</exception>
        public void Remove(string obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the String at the specified index.
        /// </summary>
        /// <value>
        /// The String at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than RightMarginCollection.Count.</exception>
        public new string this[int index] {
            get {
                return (string)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region ToolTipCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class ToolTipCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the ToolTipCollection.
        /// </summary>
        /// <param name="obj">The String to be added to the end of the ToolTipCollection.</param>
        /// <returns>The String that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The ToolTipCollection is read-only.-or-The ToolTipCollection has a fixed size.</exception>
        public string Add(string obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Inserts a String to the ToolTipCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The String to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than ToolTipCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The ToolTipCollection is read-only.-or-The ToolTipCollection has a fixed size.</exception>
        public void Insert(int index, string obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific String from the ToolTipCollection.
        /// </summary>
        /// <param name="obj">The String to remove from the ToolTipCollection.</param>
        /// <exception cref="System.NotSupportedException">The ToolTipCollection is read-only.-or-The ToolTipCollection has a fixed size.</exception>
        public void Remove(string obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the String at the specified index.
        /// </summary>
        /// <value>
        /// The String at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than ToolTipCollection.Count.</exception>
        public new string this[int index] {
            get {
                return (string)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region PositionCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class PositionCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the PositionCollection.
        /// </summary>
        /// <param name="obj">The Position to be added to the end of the PositionCollection.</param>
        /// <returns>The Position that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The PositionCollection is read-only.-or-The PositionCollection has a fixed size.</exception>
        public Position Add(Position obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Adds a  Position to the end of the PositionCollection.
        /// </summary>		
        /// <returns>The Position that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The PositionCollection is read-only.-or-The PositionCollection has a fixed size.</exception>
        public Position Add() {
            // The parameterless Add appends Before.
            return Add(Position.Before);
        }

        /// <summary>
        /// Inserts a Position to the PositionCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The Position to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than PositionCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The PositionCollection is read-only.-or-The PositionCollection has a fixed size.</exception>
        public void Insert(int index, Position obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific Position from the PositionCollection.
        /// </summary>
        /// <param name="obj">The Position to remove from the PositionCollection.</param>
        /// <exception cref="System.NotSupportedException">The PositionCollection is read-only.-or-The PositionCollection has a fixed size.</exception>
        public void Remove(Position obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the Position at the specified index.
        /// </summary>
        /// <value>
        /// The Position at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than PositionCollection.Count.</exception>
        public new Position this[int index] {
            get {
                return (Position)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #region ZIndexCollection

    [Serializable()]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class ZIndexCollection : ArrayList {
        /// <summary>
        /// Adds an object to the end of the ZIndexCollection.
        /// </summary>
        /// <param name="obj">The uint to be added to the end of the ZIndexCollection.</param>
        /// <returns>The uint that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The ZIndexCollection is read-only.-or-The ZIndexCollection has a fixed size.</exception>
        public uint Add(uint obj) {
            base.Add(obj);
            return obj;
        }

        /// <summary>
        /// Adds a  uint to the end of the ZIndexCollection.
        /// </summary>		
        /// <returns>The uint that has been added.</returns>
        /// <exception cref="System.NotSupportedException">The ZIndexCollection is read-only.-or-The ZIndexCollection has a fixed size.</exception>
        public uint Add() {
            // The parameterless Add appends 0. The indexer unboxes to uint, so entries added as
            // int through the base Add would fail the cast.
            return Add(0);
        }

        /// <summary>
        /// Inserts a uint to the ZIndexCollection at the specified index.
        /// </summary>
        /// <param name="index">The index at which value should be inserted.</param>
        /// <param name="obj">The uint to insert.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is greater than ZIndexCollection.Count.</exception>
        /// <exception cref="System.NotSupportedException">The ZIndexCollection is read-only.-or-The ZIndexCollection has a fixed size.</exception>
        public void Insert(int index, uint obj) {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Removes a specific uint from the ZIndexCollection.
        /// </summary>
        /// <param name="obj">The uint to remove from the ZIndexCollection.</param>
        /// <exception cref="System.NotSupportedException">The ZIndexCollection is read-only.-or-The ZIndexCollection has a fixed size.</exception>
        public void Remove(uint obj) {
            base.Remove(obj);
        }

        /// <summary>
        /// Retrieves the uint at the specified index.
        /// </summary>
        /// <value>
        /// The uint at the specified index.
        /// </value>
        /// <param name="index">The zero-based index of the element to get. </param>
        /// <exception cref="System.ArgumentOutOfRangeException">index is less than zero.-or-index is equal to or greater than ZIndexCollection.Count.</exception>
        public new uint this[int index] {
            get {
                return (uint)base[index];
            }
            set {
                base[index] = value;
            } 
        }
    }

    #endregion

    #endregion
}
