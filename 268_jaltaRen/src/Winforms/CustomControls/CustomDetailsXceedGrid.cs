/*
 * A read-only grid that gives each master row one detail grid and fills its cells from the master
 * row's child records. Each record goes into the cell that a position provider returns for the
 * record's key. Setting the key or relation, or changing DataSource or DataMember, rebuilds the
 * single detail template. Detail grids are filled both for existing rows and as Xceed creates new
 * ones. A DataSet source uses a named relation and listens on the child table's default view. An
 * IRelationList source parses the relation as an integer and listens on each expanded detail list,
 * mapping it to its parent key. On item changes, only the matching master row's detail grid is
 * invalidated.
 */
#region Using Directives
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Reflection;

using Xceed.Grid;

using DevExpress.Data;

using DataRow = Xceed.Grid.DataRow;
#endregion

namespace jaltaRen.WinForms.CustomControls
{
	/// <summary>
	/// Used to represent a XceedGrid that supports an unlimited number of columns/detail grids.
	/// </summary>
	public class CustomDetailsXceedGrid : GridControl
	{
		#region Private constants
		/// <summary>
		/// Serves as the template's top and bottom margin height, and as the number of detail grids
		/// a master row must carry before RepopulateDetailGrids touches it.
		/// </summary>
		private const int DETAIL_ROW_COUNT	= 1;
		#endregion

		#region Protected members
		protected IPositionProvider m_PositionProvider;
		protected ICardLayoutProvider m_CardLayoutProvider;
		/// <summary>
		/// Target column count for the template. Columns are only ever added toward it, never
		/// removed.
		/// </summary>
		protected int m_columnCount;
		/// <summary>
		/// The single detail template. It is null whenever the current data source does not qualify
		/// in CreateDetailGrid, which turns ModifyDetailGridLayout and UpdateCellViewers into
		/// no-ops.
		/// </summary>
		protected DetailGrid m_CardDetail;
		/// <summary>
		/// For a DataSet this is a relation name; for an IRelationList it must parse with
		/// Convert.ToInt32, e.g. "0" selects relation index 0.
		/// </summary>
		protected string m_detailRelation;
		protected string m_PrimaryKey;
		protected object m_DataSource;
		/// <summary>
		/// Created once in the constructor so every -= removes the same delegate instance that +=
		/// added.
		/// </summary>
		protected ListChangedEventHandler m_ListChangedHandler;
		/// <summary>
		/// Maps each subscribed detail IBindingList to the master key value it was expanded for, so
		/// ListChanged can find the owning master row.
		/// </summary>
		protected System.Collections.Hashtable m_detailParentMappings;
		private DataView m_ListenedView;
		#endregion

		#region Public properties
		/// <summary>
		/// Gets / Sets the Primary Key field of the parent gridcontrol.
		/// </summary>
		public virtual string MasterKeyField
		{
			get
			{
				return this.m_PrimaryKey;
			}
			set
			{
				// A repeated value does nothing. Null or empty is stored but does not rebuild, so
				// the previous template stays in place.
				if (this.m_PrimaryKey == null || !this.m_PrimaryKey.Equals(value))
				{
					this.m_PrimaryKey = value;
					if (this.m_PrimaryKey != null && !this.m_PrimaryKey.Equals(String.Empty))
						this.CreateDetailGrid();
				}
			}
		}


		/// <summary>
		/// Gets or sets the position provider used to build the detail grid rows.
		/// </summary>
		public virtual IPositionProvider DetailPositionProvider
		{
			get
			{
				return this.m_PositionProvider;
			}
			set
			{
				if (value != this.m_PositionProvider)
				{
					this.m_PositionProvider = value;
					this.RepopulateDetailGrids();
				}
			}
		}

		/// <summary>
		/// Gets or sets the number of columns/detail grids that will be shown in the XceedGrid.
		/// </summary>
		public virtual int DetailGridColumnCount
		{
			get
			{
				return this.m_columnCount;
			}
			set
			{
				// Raising the count adds columns, e.g. 3 to 5 adds "Col 3" and "Col 4". Lowering
				// it, e.g. 5 to 2, adds nothing and leaves all five columns.
				if (this.m_columnCount != value)
				{
					this.m_columnCount = value;
					this.ModifyDetailGridLayout();
				}
			}
		}

		/// <summary>
		/// Gets or sets the name of the relation used to bind to the detail grid.
		/// </summary>
		public virtual string MasterDetailRelation
		{
			get
			{
				return this.m_detailRelation;
			}
			set
			{
				if (this.m_detailRelation == null || !this.m_detailRelation.Equals(value))
				{
					this.m_detailRelation = value;
					if (this.m_detailRelation != null && !this.m_detailRelation.Equals(String.Empty))
					{
						// Listeners are rebound before the template is rebuilt, so the new
						// relation's child view is already subscribed when grids are filled.
						this.SetDataSetDetailListeners();
						this.CreateDetailGrid();
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the provider used to get the card layout information for this grid's cards.
		/// </summary>
		public virtual ICardLayoutProvider CardLayoutProvider
		{
			get
			{
				return this.m_CardLayoutProvider;
			}
			set
			{
				if(value != this.m_CardLayoutProvider)
				{
					this.m_CardLayoutProvider = value;
					// Viewers receive the provider at construction, so every column gets a new
					// viewer rather than having the old one updated.
					this.UpdateCellViewers();
					this.Invalidate();
				}
			}
		}
		#endregion

		#region Constructors
		public CustomDetailsXceedGrid()
		{
            base.ReadOnly = true;
			this.m_detailParentMappings = new System.Collections.Hashtable();
			//Events
			this.DataSourceChanged += new EventHandler(CustomDetailsXceedGrid_DataSourceChanged);
			this.DataMemberChanged += new EventHandler(CustomDetailsXceedGrid_DataSourceChanged);
			this.InitializingDetailGrid += new InitializingDetailGridEventHandler(CustomDetailsXceedGrid_InitializingDetailGrid);
			this.m_ListChangedHandler = new ListChangedEventHandler( this.ListChanged );
		}

		private void CustomDetailsXceedGrid_DataSourceChanged(object sender, EventArgs e)
		{
			this.SetDataSetDetailListeners();
			this.CreateDetailGrid();
		}

		#endregion

		//*************************
		#region Methods
		private void SetDataSetDetailListeners()
		{
			// Detaches from the previous data source's child view before m_DataSource is replaced;
			// the view attached below is remembered so each += has a matching -=.
			if (this.m_ListenedView != null)
			{
				DataView cView		= this.m_ListenedView;
				cView.ListChanged	-= this.m_ListChangedHandler;
				this.m_ListenedView	= null;
			}
			this.m_DataSource = this.DataSource;
			// Subscribes only for a DataSet with a non-empty DataMember and relation. Any other
			// source leaves nothing subscribed here.
			if (this.m_DataSource != null && this.DataSource is DataSet && !this.DataMember.Equals(String.Empty)
				&& !String.Empty.Equals(this.m_detailRelation) && this.m_detailRelation != null)
			{
				DataSet ds			= this.m_DataSource as DataSet;
				DataTable table		= ds.Tables[this.DataMember];
				DataTable child		= table.ChildRelations[this.m_detailRelation].ChildTable;
				// Only changes raised through the child table's DefaultView reach ListChanged on
				// this path.
				DataView cView		= child.DefaultView;
				cView.ListChanged	+= this.m_ListChangedHandler;
				this.m_ListenedView	= cView;
			}
		}

		private void m_CardDetail_CollapsedChanged(object sender, EventArgs e)
		{
			// Expanding subscribes the detail list and records its parent key; collapsing reverses
			// both.
			if (sender is DetailGrid && this.m_PrimaryKey != null)
			{
				DetailGrid dg	= sender as DetailGrid;
				if (!dg.Collapsed)
				{
					IRelationList ds		= this.DataSource as IRelationList;
					IList dataSet			= this.DataSource as IList;
					if (dataSet != null && ds != null)
					{
						// The parent key is read from the master row's cell in the MasterKeyField
						// column.
						object parent			= (dg.ParentDataRow as CellRow).Cells[dg.ParentGrid.Columns[this.m_PrimaryKey].Index].Value;
						IList list				= ds.GetDetailList(this.indexOfParent(dataSet, parent), Convert.ToInt32(this.m_detailRelation));
						if (list is IBindingList)
						{
							IBindingList l		= list as IBindingList;
							l.ListChanged		+= this.m_ListChangedHandler;
							// Hashtable.Add throws if this list object is already a key, so each
							// expand relies on an intervening collapse having removed it.
							this.m_detailParentMappings.Add(l, parent);
						}
					}
				}
				else
				{
					IRelationList ds		= this.DataSource as IRelationList;
					IList dataSet			= this.DataSource as IList;
					if (dataSet != null && ds != null)
					{
						object parent			= (dg.ParentDataRow as CellRow).Cells[dg.ParentGrid.Columns[this.m_PrimaryKey].Index].Value;
						IList list				= ds.GetDetailList(this.indexOfParent(dataSet, parent), Convert.ToInt32(this.m_detailRelation));
						if (list is IBindingList)
						{
							IBindingList l		= list as IBindingList;
							l.ListChanged		-= this.m_ListChangedHandler;
							// The Contains check lets collapse tolerate a list that was never
							// mapped.
							if (this.m_detailParentMappings.Contains(l))
								this.m_detailParentMappings.Remove(l);
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds a secondary level grid element that allows the DataSet ListChanged event to be
		/// captured for the DataView of the detail relation.
		/// </summary>
		private void CreateDetailGrid()
		{
			// Clearing first means an unqualified source ends up with no detail template at all.
			this.DetailGridTemplates.Clear();
			this.m_CardDetail = null;
			// Because String.Empty.Equals(null) is false, a null relation or key passes these
			// checks just as a non-empty value does.
			if ((this.DataSource is DataSet && !String.Empty.Equals(this.m_detailRelation)) || 
				(
				(this.DataSource is IRelationList && !String.Empty.Equals(this.m_PrimaryKey)) && 
				(!String.Empty.Equals(this.m_detailRelation))
				)
				)
			{
				this.m_CardDetail = new DetailGrid();
				this.m_CardDetail.TopMargin.Height = DETAIL_ROW_COUNT;
				this.m_CardDetail.BottomMargin.Height = DETAIL_ROW_COUNT;
				this.m_CardDetail.CollapsedChanged += new EventHandler(this.m_CardDetail_CollapsedChanged);
				this.DetailGridTemplates.Add(this.m_CardDetail);
				// Columns must exist before repopulating, since cells are addressed by column
				// index.
				this.ModifyDetailGridLayout();
				this.RepopulateDetailGrids();
			}
		}

		private void CustomDetailsXceedGrid_InitializingDetailGrid(object sender, InitializingDetailGridEventArgs e)
		{
			// Fills each detail grid as Xceed creates it for a row.
			this.RepopulateDetailGrid(e.Grid);
		}

		/// <summary>
		/// Repopulares the values of all child grids in the grid control.
		/// </summary>
		private void RepopulateDetailGrids()
		{
			foreach (DataRow dataRow in this.DataRows)
			{
				if (dataRow.DetailGrids.Count == DETAIL_ROW_COUNT)
				{
					this.RepopulateDetailGrid(dataRow.DetailGrids[0]);
				}
			}
		}

		/// <summary>
		/// Repopulates the values of a specific dtaail grid using the current position provider.
		/// </summary>
		/// <param name="detailGrid">The detail grid to be repopulated.</param>
		private void RepopulateDetailGrid(DetailGrid detailGrid)
		{
			if (this.DataSource != null && this.m_PositionProvider != null)
			{
				// A single unselectable row is created only when the grid is empty, so all cards
				// share row 0 on this path.
				if (detailGrid.DataRows.Count == 0)
				{
					DataRow row = detailGrid.DataRows.AddNew();
					row.CanBeSelected = false;
					row.EndEdit();
				}
				object[] rows					= null;

				if (this.DataSource is DataSet)
				{
					DataSet data				= this.DataSource as DataSet;
					DataTable parent			= data.Tables[this.DataMember];
					// The master row's key values are read from grid cells named after the
					// DataTable's primary key columns. Find then locates the DataRow so its child
					// rows can be taken through the relation.
					object[] parentPK			= this.getKeyForRow(detailGrid.ParentDataRow, parent.PrimaryKey);
					System.Data.DataRow parentRow	= parent.Rows.Find(parentPK);
					rows						= parentRow.GetChildRows(this.m_detailRelation);
				}
				else if (this.DataSource is IRelationList && this.DataSource is IList)
				{
					IRelationList ds			= this.DataSource as IRelationList;
					IList dataSet				= this.DataSource as IList;
					object parent				= (detailGrid.ParentDataRow as CellRow).Cells[detailGrid.ParentGrid.Columns[this.m_PrimaryKey].Index].Value;
					IList list					= ds.GetDetailList(this.indexOfParent(dataSet, parent), Convert.ToInt32(this.m_detailRelation));
					// The detail list is copied into an array so both source kinds share the
					// placement loop below.
					rows = new object[list.Count];
					for (int i = 0; i < list.Count; i ++)
						rows[i] = list[i];
				}

				foreach (object obj in rows)
				{
					object val				= null;
					if (obj is System.Data.DataRow)
					{
						System.Data.DataRow dr	= obj as System.Data.DataRow;
						// A DataRow supplies the key by column name; any other object supplies it
						// by a reflected property of the same name.
						val					= dr[this.m_PositionProvider.KeyField];
					} 
					else if (obj != null)
					{
						PropertyInfo pi		= obj.GetType().GetProperty(this.m_PositionProvider.KeyField);
						val					= pi.GetValue(obj, null);
					}	
					if (val != null)
					{
						Coordinates cord	= this.m_PositionProvider[val];
						// Out-of-range coordinates are skipped. With 4 columns and one row, (2,0)
						// fills cell 2, while (5,0) and (1,1) are dropped.
						if (detailGrid.Columns.Count > cord.X && detailGrid.DataRows.Count > cord.Y)
						{
							DataRow dRow	= detailGrid.DataRows[cord.Y];
							if (dRow != null)
							{
								Cell cell	= (dRow as CellRow).Cells[cord.X];
								if (cell != null)
									cell.Value = obj;
							}
						}
					}
				}
			}
			// Runs even when nothing was filled, so every repopulated grid starts collapsed.
			detailGrid.Collapse();
		}
		#endregion
		#region Protected methods
		protected virtual void ListChanged( object sender, ListChangedEventArgs e )
		{
			// This reduces to ItemChanged only: additions and deletions cause no repaint.
			if (e.ListChangedType != ListChangedType.ItemAdded && e.ListChangedType != ListChangedType.ItemDeleted
				&& e.ListChangedType == ListChangedType.ItemChanged)
			{
				if (this.DataSource is DataSet)
				{
					DataView view = sender as DataView;
					if (view != null)
					{
						DataRowView newRow	= view[e.NewIndex];
						if (newRow != null)
						{
							// The changed child row's parent is found through the relation, and
							// its primary key is compared column by column against same-named
							// master cells. The first full match is invalidated.
							System.Data.DataRow parent	= newRow.Row.GetParentRow(this.m_detailRelation);
							foreach (DataRow dataRow in this.DataRows)
							{
								DataColumn[] columns	= parent.Table.PrimaryKey;
								bool matched			= true;
								foreach (DataColumn col in columns)
								{
									if (!parent[col].Equals((dataRow as CellRow).Cells[col.ColumnName].Value))
									{
										matched = false;
										break;
									}
								}
								if (matched)
								{
									dataRow.DetailGrids[0].Invalidate();
									break;
								}
							}
						}
					}
				}
				else if (this.DataSource is IRelationList)
				{
					IBindingList l = sender as IBindingList;
					if (l != null && this.m_detailParentMappings.Contains(l))
					{
						// The mapping recorded on expand supplies the key that identifies the
						// master row to repaint.
						object parentValue		= this.m_detailParentMappings[l];
						foreach (DataRow dataRow in this.DataRows)
						{
							if ((dataRow as CellRow).Cells[this.MasterKeyField].Value.Equals(parentValue))
							{
								dataRow.DetailGrids[0].Invalidate();
								break;
							}
						}
					}
				}
			}
		}

		protected virtual void ModifyDetailGridLayout()
		{
			if (this.m_CardDetail == null)
				return;
			int difference = this.m_columnCount - this.m_CardDetail.Columns.Count;
			if (difference > 0)
			{
				int index = this.m_CardDetail.Columns.Count;
				for (int i = index; i < index+difference; i ++)
				{
					// Columns are typed object because each cell receives a whole child record.
					Column col = new Column("Col "+i.ToString(), typeof(object));
					col.CellViewer = new NonFilteredGridCard(this.m_CardLayoutProvider);
					this.m_CardDetail.Columns.Add(col);
				}
			}
			this.UpdateDetailGrids();
		}

		protected virtual void UpdateCellViewers()
		{
			if (this.m_CardDetail == null)
				return;
			int columns		= this.m_CardDetail.Columns.Count;
			for (int i = 0; i < columns; i ++)
			{
				Column col	= this.m_CardDetail.Columns[i];
				col.CellViewer = new NonFilteredGridCard(this.m_CardLayoutProvider);
			}
		}
		#endregion

		#region Private methods
		private int indexOfParent(IList list, object key)
		{
			for (int i = 0; i < list.Count; i ++)
			{
				object item = list[i];
				// Each item's property named by MasterKeyField is read through TypeDescriptor. The
				// first item whose value equals the key wins, giving -1 when none matches or the
				// key is null.
				PropertyDescriptor pd = item == null ? null : TypeDescriptor.GetProperties(item)[this.m_PrimaryKey];
				if (pd != null && key != null && key.Equals(pd.GetValue(item)))
					return i;
			}
			return -1;
		}

		private object[] getKeyForRow(DataRow row, DataColumn[] columns)
		{
			// A null row yields an empty key array instead of a key array.
			object[] vals = new object[0];
			if (row != null)
			{
				vals	= new object[columns.Length];
				int[] indexes	= new int[columns.Length];
				for (int i = 0; i < vals.Length; i ++)
				{
					// Column positions are resolved by name in the row's own grid before any cell
					// values are read.
					indexes[i] = row.GridControl.Columns[columns[i].ColumnName].Index;
				}
				for (int i = 0; i < vals.Length; i ++)
				{
					vals[i] = (row as CellRow).Cells[indexes[i]].Value;
				}
			}
			return vals;
		}
		#endregion
	}
}
