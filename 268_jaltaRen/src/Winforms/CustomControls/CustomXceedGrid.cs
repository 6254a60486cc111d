/*
 * A card board built on the Xceed grid: each cell is a slot that holds one item from
 * CardDataSource, usually a System.Data.DataRow, at the cell given for its key by a position
 * provider. The grid layout provider sets how many columns and rows exist, and the card layout
 * provider is handed to the GridCard viewer of every column. Provider and list events lead to
 * three paths: ModifyGridLayout rebuilds the rows and columns, RepopulateGrid clears every cell
 * and refills it from the provider's keys, and CardPositionChanged moves one card. Drag-and-drop
 * and SortData write new coordinates into the position provider. Apart from clearing the source
 * cell when a card moves to an empty slot, cell contents change only through the handlers above.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Filter.Parser;
using jaltaRen.Framework.Common.Data;
using Xceed.Grid;
using Xceed.Utils.Collections;
using DataRow = Xceed.Grid.DataRow;

namespace jaltaRen.WinForms.CustomControls
{
    /// <summary>
    /// Cells act as card slots rather than as bound fields; the inherited DataSource binding is
    /// undone whenever it is set, so items reach the grid only through CardDataSource.
    /// </summary>
    public class CustomXceedGrid : GridControl
    {
        #region Private Members

        /// <summary>
        /// The handler delegates are built once in the constructor and reused for every subscribe
        /// and unsubscribe, so each provider or list is detached with the same instance it was
        /// attached with.
        /// </summary>
        private readonly SizeChangedHandler m_CardSizeChangedHandler;
        private readonly CountChangedHandler m_CountChangedHandler;
        private readonly EventHandler m_FieldsChanged;
        private readonly ListChangedEventHandler m_ListChangedHandler;
        private readonly PositionChangedHandler m_PositionChangedHandler;
        private readonly EventHandler m_PositionResetHandler;

        private ICardLayoutProvider m_CardLayoutProvider;
        /// <summary>
        /// Backs DataFilterString; Parser is rebuilt from it whenever the string changes.
        /// </summary>
        private string m_DataFilterString;
        /// <summary>
        /// The card source, kept apart from the inherited DataSource, which is cleared whenever it
        /// is set.
        /// </summary>
        private object m_DataSource;
        private IGridLayoutProvider m_GridLayoutProvider;
        private IPositionProvider m_PositionProvider;
        private bool m_cardDraggingEnabled;
        /// <summary>
        /// Rectangle.Empty means no drag is pending; OnMouseDown sets it and OnMouseUp clears it.
        /// </summary>
        private Rectangle m_dragRectangle = Rectangle.Empty;

        #endregion

        #region Public Properties

        /// <summary>
        /// Moves both event subscriptions from the old provider to the new one.
        /// </summary>
        public IPositionProvider PositionProvider
        {
            get { return m_PositionProvider; }
            set
            {
                if (value != m_PositionProvider)
                {
                    if (m_PositionProvider != null)
                    {
                        m_PositionProvider.PositionChanged -= m_PositionChangedHandler;
                        m_PositionProvider.PositionReset -= m_PositionResetHandler;
                    }

                    m_PositionProvider = value;

                    if (m_PositionProvider != null)
                    {
                        m_PositionProvider.PositionChanged += m_PositionChangedHandler;
                        m_PositionProvider.PositionReset += m_PositionResetHandler;
                    }
                }
                // Runs even when the same provider is assigned again, so reassigning it forces a
                // refill; with a null provider RepopulateGrid returns without doing anything.
                RepopulateGrid();
            }
        }

        /// <summary>
        /// Both count events share one handler, because any change of either count rebuilds the
        /// whole layout.
        /// </summary>
        public IGridLayoutProvider GridLayoutProvider
        {
            get { return m_GridLayoutProvider; }
            set
            {
                if (value != m_GridLayoutProvider)
                {
                    if (m_GridLayoutProvider != null)
                    {
                        m_GridLayoutProvider.ColumnCountChanged -= m_CountChangedHandler;
                        m_GridLayoutProvider.RowCountChanged -= m_CountChangedHandler;
                    }

                    m_GridLayoutProvider = value;

                    if (m_GridLayoutProvider != null)
                    {
                        m_GridLayoutProvider.ColumnCountChanged += m_CountChangedHandler;
                        m_GridLayoutProvider.RowCountChanged += m_CountChangedHandler;
                    }
                    // Only runs on a real change, unlike PositionProvider, whose setter refills
                    // the grid on every assignment.
                    ModifyGridLayout();
                }
            }
        }

        /// <summary>
        /// Swaps the height, width and field subscriptions, then gives every existing column a new
        /// GridCard for the new provider; columns added later get the current provider in
        /// ModifyGridLayout.
        /// </summary>
        public ICardLayoutProvider CardLayoutProvider
        {
            get { return m_CardLayoutProvider; }
            set
            {
                if (value != m_CardLayoutProvider)
                {
                    if (m_CardLayoutProvider != null)
                    {
                        m_CardLayoutProvider.CardHeightChanged -= m_CardSizeChangedHandler;
                        m_CardLayoutProvider.CardWidthChanged -= m_CardSizeChangedHandler;
                        m_CardLayoutProvider.FieldsChanged -= m_FieldsChanged;
                    }

                    m_CardLayoutProvider = value;

                    if (m_CardLayoutProvider != null)
                    {
                        m_CardLayoutProvider.CardHeightChanged += m_CardSizeChangedHandler;
                        m_CardLayoutProvider.CardWidthChanged += m_CardSizeChangedHandler;
                        m_CardLayoutProvider.FieldsChanged += m_FieldsChanged;
                    }
                    UpdateCellViewers();

                    Invalidate();
                }
            }
        }

        /// <summary>
        /// For a DataSet, the default view of the table named by DataMember is watched, so
        /// DataMember should name the same table when the source is replaced, because the detach
        /// repeats that lookup. A DataView matches the IBindingList branch. A source of any other
        /// type gets no change notifications but is still used by RepopulateGrid.
        /// </summary>
        public object CardDataSource
        {
            get { return m_DataSource; }
            set
            {
                if (value != m_DataSource)
                {
                    if (m_DataSource != null)
                    {
                        if (m_DataSource is DataSet)
                        {
                            DataSet dataSet = m_DataSource as DataSet;
                            DataTable dataTable = dataSet.Tables[DataMember];
                            dataTable.DefaultView.ListChanged -= m_ListChangedHandler;
                        }
                        else if (m_DataSource is DataTable)
                        {
                            DataTable dataTable = m_DataSource as DataTable;
                            dataTable.DefaultView.ListChanged -= m_ListChangedHandler;
                        }
                        else if (m_DataSource is IBindingList)
                        {
                            IBindingList dataList = m_DataSource as IBindingList;
                            dataList.ListChanged -= m_ListChangedHandler;
                        }
                    }

                    m_DataSource = value;

                    if (m_DataSource != null)
                    {
                        if (m_DataSource is DataSet)
                        {
                            DataSet dataSet = m_DataSource as DataSet;
                            DataTable dataTable = dataSet.Tables[DataMember];
                            dataTable.DefaultView.ListChanged += m_ListChangedHandler;
                        }
                        else if (m_DataSource is DataTable)
                        {
                            DataTable dataTable = m_DataSource as DataTable;
                            dataTable.DefaultView.ListChanged += m_ListChangedHandler;
                        }
                        else if (m_DataSource is IBindingList)
                        {
                            IBindingList dataList = m_DataSource as IBindingList;
                            dataList.ListChanged += m_ListChangedHandler;
                        }
                    }
                    RepopulateGrid();
                }
            }
        }

        /// <summary>
        /// A null or empty string sets Parser to null; any other string is parsed into a new
        /// Parser.
        /// </summary>
        public string DataFilterString
        {
            get { return m_DataFilterString; }
            set
            {
                if (value != m_DataFilterString)
                {
                    m_DataFilterString = value;
                    if (m_DataFilterString == null || m_DataFilterString.Equals(string.Empty))
                        Parser = null;
                    else
                        Parser = new Parser(m_DataFilterString);
                }
                // Repaints even when the value did not change.
                Invalidate();
            }
        }

        internal Parser Parser { get; private set; }

        /// <summary>
        /// Checked by OnMouseDown, OnMouseMove and DoDragOver; DoDragDrop does not check it itself.
        /// </summary>
        public bool CardDraggingEnabled
        {
            get { return m_cardDraggingEnabled; }
            set { m_cardDraggingEnabled = value; }
        }

        #endregion

        #region Constructors/Dispose

        /// <summary>
        /// AllowDrop and ReadOnly are set here, so users can rearrange cards only by dragging; the
        /// handler fields are filled before any provider can be attached.
        /// </summary>
        public CustomXceedGrid()
        {
            AllowDrop = true;
            DataSourceChanged += CustomXceedGrid_DataSourceChanged;
            m_CountChangedHandler = RowColumnCountChanged;
            m_CardSizeChangedHandler = CardSizeChanged;
            m_ListChangedHandler = ListChanged;
            m_PositionChangedHandler = CardPositionChanged;
            m_PositionResetHandler = CardPositionsReset;
            m_FieldsChanged = FieldsChanged;
            BackColor = Color.WhiteSmoke;
            m_cardDraggingEnabled = true;
            ReadOnly = true;
        }

        /// <summary>
        /// Detaches from every provider and from the card source on both dispose paths;
        /// PositionProvider is cleared through its setter, whose refill then returns early.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            PositionProvider = null;
            if (m_GridLayoutProvider != null)
            {
                m_GridLayoutProvider.ColumnCountChanged -= m_CountChangedHandler;
                m_GridLayoutProvider.RowCountChanged -= m_CountChangedHandler;
            }
            if (m_CardLayoutProvider != null)
            {
                m_CardLayoutProvider.CardHeightChanged -= m_CardSizeChangedHandler;
                m_CardLayoutProvider.CardWidthChanged -= m_CardSizeChangedHandler;
                m_CardLayoutProvider.FieldsChanged -= m_FieldsChanged;
            }
            if (m_DataSource != null)
            {
                if (m_DataSource is DataSet)
                {
                    DataSet dataSet = m_DataSource as DataSet;
                    DataTable dataTable = dataSet.Tables[DataMember];
                    dataTable.DefaultView.ListChanged -= m_ListChangedHandler;
                }
                else if (m_DataSource is DataTable)
                {
                    DataTable dataTable = m_DataSource as DataTable;
                    dataTable.DefaultView.ListChanged -= m_ListChangedHandler;
                }
                else if (m_DataSource is IBindingList)
                {
                    IBindingList dataList = m_DataSource as IBindingList;
                    dataList.ListChanged -= m_ListChangedHandler;
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        public event CellContentChangedHandler CellContentChanged;

        /// <summary>
        /// Passes the item key, the cell and its coordinates to subscribers after a bound item in a
        /// cell has changed.
        /// </summary>
        private void OnCellContentChanged(object key, Cell cell, Coordinates coord)
        {
            if (CellContentChanged != null)
                CellContentChanged(key, cell, coord);
        }

        public event PositionChangedHandler PositionChanged;

        /// <summary>
        /// Undoes any assignment to the inherited DataSource. If setting it to null raises this
        /// event again, the nested call sees null and goes straight on to the reset. Columns and
        /// data rows are then removed, so the card layout is empty until ModifyGridLayout builds it
        /// again.
        /// </summary>
        private void CustomXceedGrid_DataSourceChanged(object sender, EventArgs e)
        {
            if (DataSource != null)
                DataSource = null;
            Columns.Clear();
            DataRows.Clear();
            RepopulateGrid();
        }

        /// <summary>
        /// Adds and deletes are ignored because cards are placed only by the position provider. An
        /// item change finds the item's key through e.NewIndex and refreshes the cell the provider
        /// maps it to. A reset repaints the grid, and any other change type does nothing.
        /// </summary>
        private void ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded || e.ListChangedType == ListChangedType.ItemDeleted)
                return;

            else if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                if (m_PositionProvider == null)
                    return;
                object key = null;
                // Reads the key of the changed item from the same view that raised the event, so
                // e.NewIndex is a valid index into it; DataView is checked before IBindingList
                // because a DataView is also an IBindingList.
                if (m_DataSource is DataSet)
                {
                    DataSet dataSet = m_DataSource as DataSet;
                    DataTable dataTable = dataSet.Tables[DataMember];
                    key = dataTable.DefaultView[e.NewIndex][m_PositionProvider.KeyField];
                }
                else if (m_DataSource is DataTable)
                {
                    DataTable dataTable = m_DataSource as DataTable;
                    key = dataTable.DefaultView[e.NewIndex][m_PositionProvider.KeyField];
                }
                else if (m_DataSource is DataView)
                {
                    DataView dataView = m_DataSource as DataView;
                    key = dataView[e.NewIndex][m_PositionProvider.KeyField];
                }
                else if (m_DataSource is IBindingList)
                {
                    // Plain objects expose their key as a property named by KeyField, read by
                    // reflection including non-public instance properties.
                    IBindingList dataList = m_DataSource as IBindingList;
                    object bindingObject = dataList[e.NewIndex];
                    PropertyInfo prop = bindingObject.GetType().GetProperty(m_PositionProvider.KeyField,
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    key = prop.GetValue(bindingObject, null);
                }

                // Keys the provider does not know are ignored, as are coordinates outside the
                // current columns and data rows.
                if (m_PositionProvider.ContainsKey(key))
                {
                    Coordinates coord = m_PositionProvider[key];
                    if (coord.X < 0 || coord.Y < 0 || Columns.Count <= coord.X || DataRows.Count <= coord.Y)
                        return;

                    // get the row
                    DataRow dataRow = DataRows[coord.Y];

                    if (dataRow == null)
                        return;

                    // The cell may hold a different object than the changed item; the block below
                    // compares keys before replacing it.
                    Cell cell = dataRow.Cells[coord.X];
                    System.Data.DataRow underlyingDataRow = cell.Value as System.Data.DataRow;
                    if (underlyingDataRow != null)
                        if (DataSetUtil.IsAccessible(underlyingDataRow))
                        {
                            object value = underlyingDataRow[m_PositionProvider.KeyField];
                            // If the cell now holds a different row than the changed key, it is
                            // pointed at the changed row, read from the view that raised the change.
                            if (!value.Equals(key))
                                cell.Value = (m_DataSource is DataView ? (DataView) m_DataSource
                                    : (m_DataSource is DataSet ? ((DataSet) m_DataSource).Tables[DataMember]
                                    : (DataTable) m_DataSource).DefaultView)[e.NewIndex].Row;
                        }
                    // Raised and repainted even when the cell does not hold a DataRow, so
                    // subscribers hear of every known key that changed.
                    OnCellContentChanged(key, cell, new Coordinates(coord.X, coord.Y));
                    cell.Invalidate();
                    return;
                }
            }
            else if (e.ListChangedType == ListChangedType.Reset)
                Invalidate(ClientRectangle);
        }

        /// <summary>
        /// Collects the DataRow values of all cells in row-major order, sorts them with
        /// itemComparer, then lays them out again row-major from the first cell, storing each new
        /// coordinate in the position provider. Values that are not DataRows are not collected and
        /// are overwritten or cleared. Columns.Count must not be zero, and KeyField must name a
        /// column of every collected row.
        /// </summary>
        public void SortData(IComparer itemComparer)
        {
            ArrayList list = new ArrayList();

            foreach (DataRow row in DataRows)
                foreach (Cell c in ((CellRow) row).Cells)
                    if (c.Value is System.Data.DataRow)
                        list.Add(c.Value);
            list.Sort(itemComparer);

            // now redistribute the list onto the grid in its proper order
            int i;
            int x;
            int y;
            // Index i maps to x = i % Columns.Count and y = i / Columns.Count: with 3 columns,
            // item 5 goes to (2, 1) and item 6 to (0, 2); items past the last row are dropped.
            for (i = 0; i < list.Count; i++)
            {
                x = i%Columns.Count;
                y = i/Columns.Count;
                if (y >= DataRows.Count)
                    break;

                DataRow row = DataRows[y];
                Cell cell = row.Cells[x];
                object objItem = list[i];
                object key = ((System.Data.DataRow) objItem)[m_PositionProvider.KeyField];
                m_PositionProvider[key] = new Coordinates
                {
                    X = x,
                    Y = y
                };
                cell.Value = objItem;
            }
            // clear the rest of the card slots
            x = i%Columns.Count;
            int row1 = i/Columns.Count;
            while (row1 < DataRows.Count)
            {
                DataRow row = DataRows[row1];
                Cell cell = row.Cells[x];
                cell.Value = null;

                i++;
                x = i%Columns.Count;
                row1 = i/Columns.Count;
            }
        }

        #region GridCrap

        /// <summary>
        /// Clears every cell, then places the item for each key the provider returns at that key's
        /// coordinates. Returns without change when either the provider or the card source is null.
        /// </summary>
        private void RepopulateGrid()
        {
            if (m_PositionProvider == null || m_DataSource == null)
                return;

            for (int row = 0; row < DataRows.Count; row++)
            {
                DataRow dataRow = DataRows[row];
                for (int col = 0; col < Columns.Count; col++)
                {
                    Cell cell = dataRow.Cells[col];
                    if (cell.Value != null)
                        cell.Value = null;
                }
            }

            object[] keys = m_PositionProvider.GetItemKeys();
            foreach (object key in keys)
            {
                Coordinates coord = m_PositionProvider[key];
                if (Columns.Count > coord.X && DataRows.Count > coord.Y)
                {
                    DataRow dataRow = DataRows[coord.Y];
                    if (dataRow != null)
                    {
                        Cell cell = dataRow.Cells[coord.X];
                        if (cell != null)
                        {
                            // The order of the checks matters: DataSet and DataTable are also
                            // IListSource and DataView is also IList, so the more specific
                            // branches must come first. Rows.Find needs a primary key on the table
                            // and yields null when no row matches, which leaves the cell empty.
                            if (m_DataSource is DataSet)
                            {
                                DataSet dataSet = m_DataSource as DataSet;
                                DataTable dataTable = dataSet.Tables[DataMember];
                                cell.Value = dataTable.Rows.Find(key);
                            }
                            else if (m_DataSource is DataTable)
                            {
                                DataTable dataTable = m_DataSource as DataTable;
                                cell.Value = dataTable.Rows.Find(key);
                            }
                            else if (m_DataSource is DataView)
                            {
                                DataView dataTable = m_DataSource as DataView;
                                if (dataTable.Table != null) cell.Value = dataTable.Table.Rows.Find(key);
                            }
                            else if (m_DataSource is IList)
                            {
                                IList list = m_DataSource as IList;
                                cell.Value = list[list.IndexOf(key)];
                            }
                            else if (m_DataSource is IListSource)
                            {
                                IListSource source = m_DataSource as IListSource;
                                IList list = source.GetList();
                                cell.Value = list[list.IndexOf(key)];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Provider events can arrive on another thread, so the call is re-run on the control's
        /// thread through Invoke. The rebuild holds a lock on the provider object, so other code
        /// that locks the same object waits until it ends.
        /// </summary>
        private void ModifyGridLayout()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ModifyGridLayout));
                return;
            }

            if (m_GridLayoutProvider == null) return;
            lock (m_GridLayoutProvider)
            {
                int newColumnCount = m_GridLayoutProvider.ColumnCount;
                int newRowCount = m_GridLayoutProvider.RowCount;

                bool b = false;
                int delta = newColumnCount - Columns.Count;

                // Columns are added before rows. The loop below wires only the rows that already
                // exist, and new rows wire all columns, new ones included, so no cell gets its
                // handlers twice. For example, going from 2x2 to 3x3 wires column 2 in rows 0 and
                // 1, then all three cells of the new row 2.
                if (delta > 0) // add columns
                {
                    int start = Columns.Count;
                    for (int i = start; i < start + delta; i++)
                    {
                        // Each new column gets its own GridCard viewer built from the current card
                        // layout provider.
                        Column col1 = new Column("Col " + i, typeof (object))
                        {
                            CellViewer = new GridCard(m_CardLayoutProvider, this)
                        };
                        int index = Columns.Add(col1);

                        for (int j = 0; j < DataRows.Count; j++)
                        {
                            DataRow row = DataRows[j];
                            Cell cell = row.Cells[index];
                            cell.AllowDrop = true;
                            cell.DragDrop += DoDragDrop;
                            cell.MouseDown += OnMouseDown;
                            cell.MouseMove += OnMouseMove;
                            cell.MouseUp += OnMouseUp;
                            cell.DragOver += DoDragOver;
                        }
                    }
                    b = true;
                }
                else if (delta < 0) // remove columns
                {
                    // Columns are removed from the end, so the remaining columns keep their
                    // indexes and the stored coordinates still point at the same slots.
                    int start = Columns.Count;
                    for (int i = start - 1; i > start + delta - 1; i--)
                        Columns.RemoveAt(i);
                }

                delta = newRowCount - DataRows.Count;
                if (delta > 0) // add rows
                {
                    int start = DataRows.Count;
                    for (int i = start; i < start + delta; i++)
                    {
                        // New rows cannot be selected and take drops; EndEdit commits each row
                        // after its cells are set up.
                        DataRow row1 = DataRows.AddNew();
                        row1.CanBeSelected = false;
                        row1.AllowDrop = true;
                        for (int j = 0; j < Columns.Count; j++)
                        {
                            Cell cell = row1.Cells[j];
                            cell.AllowDrop = true;
                            cell.ReadOnly = true;
                            cell.DragDrop += DoDragDrop;
                            cell.MouseDown += OnMouseDown;
                            cell.MouseMove += OnMouseMove;
                            cell.MouseUp += OnMouseUp;
                            cell.DragOver += DoDragOver;
                        }
                        row1.EndEdit();
                    }

                    b = true;
                }
                else if (delta < 0) // remove rows
                {
                    // Rows are also removed from the end; cards whose coordinates now fall outside
                    // the grid are simply no longer shown.
                    int start = DataRows.Count;
                    for (int i = start - 1; i > start + delta - 1; i--)
                        DataRows.RemoveAt(i);
                }

                // Every column and row is refitted, because a card size change reaches this method
                // too.
                foreach (Column col in Columns)
                    col.Width = col.GetFittedWidth();
                foreach (Row row in DataRows)
                    row.Height = row.GetFittedHeight(AutoHeightMode.Cells);

                // Only a grown grid is refilled, since its new cells are empty; shrinking keeps
                // the surviving cell values as they are.
                if (b) RepopulateGrid();

                SetupColumnHeaders();
            }
        }

        //for setting column headers
        public void SetupColumnHeaders()
        {
            if (m_GridLayoutProvider == null) return;

            ColumnManagerRow columnManagerRow = null;

            for (int i = 0; i < FixedHeaderRows.Count; i++)
            {
                if (FixedHeaderRows[i] is ColumnManagerRow)
                {
                    columnManagerRow = FixedHeaderRows[i] as ColumnManagerRow;
                    break;
                }
            }

            if (columnManagerRow == null) return;

            string[] headers = m_GridLayoutProvider.ColumnsHeaders;
            if (headers != null)
            {
                for (int i = 0; i < columnManagerRow.Cells.Count; i++)
                {
                    columnManagerRow.Cells[i].Value = headers[i];
                }
            }
            else
            {
                for (int i = 0; i < columnManagerRow.Cells.Count; i++)
                {
                    columnManagerRow.Cells[i].Value = string.Empty;
                }
            }
        }

        /// <summary>
        /// The counts themselves are ignored; ModifyGridLayout reads the current counts from the
        /// provider.
        /// </summary>
        private void RowColumnCountChanged(int newCount, int oldCount)
        {
            ModifyGridLayout();
        }

        /// <summary>
        /// A card size change goes through the full layout rebuild so widths and heights are
        /// refitted.
        /// </summary>
        private void CardSizeChanged(int oldSize, int newSize)
        {
            ModifyGridLayout();
        }

        /// <summary>
        /// Moves one card. It looks up the item for the key the same way as RepopulateGrid, clears
        /// the old slot and writes the item into the new slot. A coordinate of -1 means no slot,
        /// for example a card that is being placed for the first time.
        /// </summary>
        private void CardPositionChanged(object key, Coordinates oldCoordinates, Coordinates newCoordinates)
        {
            int oldRow = oldCoordinates.Y;
            int oldCol = oldCoordinates.X;
            int newRow = newCoordinates.Y;
            int newCol = newCoordinates.X;
            if ((DataRows.Count > oldRow && Columns.Count > oldCol) || (DataRows.Count > newRow && Columns.Count > newCol))
            {
                object obj = null;
                if (m_DataSource is DataSet)
                {
                    DataSet dataSet = m_DataSource as DataSet;
                    DataTable dataTable = dataSet.Tables[DataMember];
                    obj = dataTable.Rows.Find(key);
                }
                else if (m_DataSource is DataTable)
                {
                    DataTable dataTable = m_DataSource as DataTable;
                    obj = dataTable.Rows.Find(key);
                }
                else if (m_DataSource is DataView)
                {
                    DataView dataTable = m_DataSource as DataView;
                    if (dataTable.Table != null) obj = dataTable.Table.Rows.Find(key);
                }
                else if (m_DataSource is IList)
                {
                    IList list = m_DataSource as IList;
                    obj = list[list.IndexOf(key)];
                }
                else if (m_DataSource is IListSource)
                {
                    IListSource source = m_DataSource as IListSource;
                    IList list = source.GetList();
                    obj = list[list.IndexOf(key)];
                }

                bool b = false;
                // The old slot is cleared only if it still holds this key's row. In a swap of A at
                // (0, 0) and B at (1, 0), moving A clears (0, 0) and fills (1, 0). Moving B then
                // finds A at (1, 0), keeps it, and fills (0, 0).
                if (oldRow > -1 && oldCol > -1 && DataRows.Count > oldRow && Columns.Count > oldCol)
                {
                    Cell cell = DataRows[oldRow].Cells[oldCol];

                    if (cell.Value is System.Data.DataRow)
                    {
                        System.Data.DataRow row = cell.Value as System.Data.DataRow;
                        string colName = m_PositionProvider.KeyField;
                        object val = getDataRowValue(row, colName);

                        // getDataRowValue returns null for Detached rows; such a row has left its
                        // table, so its stale card is cleared too.
                        if (val == null || val.Equals(key))
                        {
                            cell.Value = null;
                            SetDefaultStyle(cell);
                            cell.Invalidate();
                        }
                    }
                    else
                    {
                        cell.Value = null;
                        SetDefaultStyle(cell);
                        cell.Invalidate();
                    }

                    b = true;
                }

                if (newRow > -1 && newCol > -1 && DataRows.Count > newRow && Columns.Count > newCol)
                {
                    Cell cell = DataRows[newRow].Cells[newCol];
                    cell.Value = obj;
                    cell.Invalidate();

                    b = true;
                }

                // Forwarded only when at least one slot inside the grid was touched.
                if (PositionChanged != null && b)
                    PositionChanged(key, oldCoordinates, newCoordinates);
            }
        }

        /// <summary>
        /// Reads a column by the row's state. Deleted rows use the Original version, because the
        /// Current version of a deleted row cannot be read. Any other state, such as Detached,
        /// returns null.
        /// </summary>
        static object getDataRowValue(System.Data.DataRow dataRow, string strColName)
        {
            object itemVal = null;
            switch (dataRow.RowState)
            {
                case DataRowState.Unchanged:
                case DataRowState.Added:
                case DataRowState.Modified:
                    itemVal = dataRow[strColName,
                        DataRowVersion.Current];
                    break;
                case DataRowState.Deleted:
                    itemVal = dataRow[strColName,
                        DataRowVersion.Original];
                    break;
            }
            return itemVal;
        }

        /// <summary>
        /// Color.Empty lets the cell fall back to its ambient colors again.
        /// </summary>
        private static void SetDefaultStyle(Cell cell)
        {
            cell.BackColor = Color.Empty;
            cell.ForeColor = Color.Empty;
        }

        private void CardPositionsReset(object sender, EventArgs e)
        {
            RepopulateGrid();
        }

        private void FieldsChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Gives each column a new GridCard for the current card layout provider and refits its
        /// width to the new viewer.
        /// </summary>
        private void UpdateCellViewers()
        {
            for (int i = 0; i < Columns.Count; i++)
            {
                Column column = Columns[i];
                column.CellViewer = new GridCard(m_CardLayoutProvider, this);
                column.Width = column.GetFittedWidth();
            }
        }

        /// <summary>
        /// The drag data carries the source DataCell, put there by OnMouseMove. Keys come from the
        /// KeyField column of a DataRow, or else from a public property of that name. Nothing
        /// happens if the source has no key or is dropped on itself.
        /// </summary>
        private void DoDragDrop(object sender, DragEventArgs e)
        {
            bool b = e.Data.GetDataPresent(typeof (DataCell));
            if (!b) return;

            DataCell dataCell = (DataCell) e.Data.GetData(typeof (DataCell));
            DataCell newDataCell = (DataCell) sender;

            if (dataCell.Equals(newDataCell)) return;

            object item = dataCell.Value; // item that came from the list and needs to be placed in the new cell
            object keyA = null; // key of the item we got
            object anotherItem = newDataCell.Value; // item that was there previously
            object keyB = null; // key of the item that was pre-existing

            if (item is System.Data.DataRow)
            {
                System.Data.DataRow itemRow = item as System.Data.DataRow;
                keyA = itemRow[m_PositionProvider.KeyField];
            }
            else if (item != null)
            {
                PropertyInfo propertyA = item.GetType().GetProperty(m_PositionProvider.KeyField);
                keyA = propertyA.GetValue(item, null);
            }
            if (anotherItem is System.Data.DataRow)
            {
                System.Data.DataRow otherDataRow = anotherItem as System.Data.DataRow;
                keyB = otherDataRow[m_PositionProvider.KeyField];
            }
            else if (anotherItem != null)
            {
                PropertyInfo propertyB = anotherItem.GetType().GetProperty(m_PositionProvider.KeyField);
                keyB = propertyB.GetValue(anotherItem, null);
            }

            if (keyA == null)
                return;

            // Explicit colors are kept, and ambient ones are recorded as Color.Empty, so the swap
            // below only moves colors that were actually set on a cell.
            Color oldForegroundColor = Color.Empty, oldBackgroundColor = Color.Empty;
            if (!dataCell.IsForeColorAmbient) oldForegroundColor = dataCell.ForeColor;
            if (!dataCell.IsBackColorAmbient) oldBackgroundColor = dataCell.BackColor;

            Color newForegroundColor = Color.Empty, newBackgroundColor = Color.Empty;
            if (!newDataCell.IsForeColorAmbient) newForegroundColor = newDataCell.ForeColor;
            if (!newDataCell.IsBackColorAmbient) newBackgroundColor = newDataCell.BackColor;

            // An occupied target swaps the two keys' coordinates in the provider. An empty target
            // gets the source key at its visible column index and row index, and the source cell
            // is cleared here.
            if (keyB != null)
            {
                Coordinates coordA = m_PositionProvider[keyA];
                m_PositionProvider[keyA] = m_PositionProvider[keyB];
                m_PositionProvider[keyB] = coordA;
            }
            else
            {
                Coordinates coordA = new Coordinates(newDataCell.ParentColumn.VisibleIndex, newDataCell.ParentRow.Index);
                m_PositionProvider[keyA] = coordA;
                dataCell.Value = null;
            }

            // Each cell takes the other's colors, so a highlight follows its card.
            dataCell.ForeColor = newForegroundColor;
            dataCell.BackColor = newBackgroundColor;

            newDataCell.ForeColor = oldForegroundColor;
            newDataCell.BackColor = oldBackgroundColor;
        }

        /// <summary>
        /// Records a rectangle of SystemInformation.DragSize centered on the press point. With a
        /// 4x4 drag size and a press at (100, 50), it is (98, 48, 4, 4), and a drag starts only
        /// once the pointer leaves it.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && m_cardDraggingEnabled)
            {
                Size dragSize = SystemInformation.DragSize;

                m_dragRectangle = new Rectangle(
                    new Point(e.X - (dragSize.Width/2),
                        e.Y - (dragSize.Height/2)),
                    dragSize);
            }
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Starts a drag only while the left button is still held, after the pointer has left
            // the threshold rectangle, and when there is a current cell.
            if ((m_dragRectangle != Rectangle.Empty) &&
                (CurrentCell != null) &&
                (e.Button == MouseButtons.Left) &&
                (!m_dragRectangle.Contains(e.Location)) &&
                m_cardDraggingEnabled)
            {
                // Wraps the current cell in a DataObject, which DoDragOver and DoDragDrop read
                // back by the DataCell type.
                CurrentCell.DoDragDrop(new DataObject(CurrentCell), DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Clears the pending drag so that later moves without a new press start nothing.
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            m_dragRectangle = Rectangle.Empty;
        }

        /// <summary>
        /// Moves CurrentCell to the hovered cell so it follows the pointer. Move is allowed only
        /// over a different cell of the same grid; otherwise, or when the data holds no DataCell,
        /// the drop is refused.
        /// </summary>
        private void DoDragOver(object sender, DragEventArgs e)
        {
            if (m_cardDraggingEnabled)
            {
                bool b = e.Data.GetDataPresent(typeof (DataCell));
                if (!b)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                DataCell dataCell = (DataCell) e.Data.GetData(typeof (DataCell));
                DataCell newDataCell = (DataCell) sender;

                if (!dataCell.Equals(newDataCell) && dataCell.ParentGrid == newDataCell.ParentGrid)
                {
                    CurrentCell = newDataCell;
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    CurrentCell = newDataCell;
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        #endregion
    }
}
