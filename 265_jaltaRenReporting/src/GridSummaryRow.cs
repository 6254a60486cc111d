using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using jaltaRen.Reporting.Properties;
using jaltaRen.Reporting.Models;
using jaltaRen.Reporting.Helpers;

namespace jaltaRen.Reporting
{
    /// <summary>
    /// Hosts a one-row GridControl inside a main grid's Controls and keeps it aligned with the main
    /// grid's columns, widths, scroll position and frozen columns. It can be wired only once per
    /// instance.
    /// </summary>
    public class GridSummaryRow
    {
        #region Constructor
        public GridSummaryRow()
        {
        }

        #endregion

        #region Enums
        public enum SummaryType
        {
            None,
            Sum
        }

        #endregion
        #region Members
        public GridControl summaryGrid;
        GridControlBase grid;
        #endregion

        /// <summary>
        /// Each access returns DesignerModel.Instance(), so this always reads the shared model
        /// rather than a captured copy.
        /// </summary>
        public DesignerModel Model { get { return DesignerModel.Instance(); } }

        #region Delegates


        public delegate void CellClickHandler(object o, GridCellClickEventArgs e);

        public delegate object CustomSummaryCalculation();
        #endregion

        #region Events
        public event CellClickHandler CellClick;
        #endregion

        #region Properties

        string m_defaultValue;
        public string DefaultValue
        {
            get
            {
                return m_defaultValue;
            }
            set
            {
                m_defaultValue = value;
            }
        }

        /// <summary>
        /// column index of current row that we have clicked in
        /// </summary>
        int m_activeColumnIndex;
        public int ActiveColumn
        {
            get
            {
                return m_activeColumnIndex;
            }
            set
            {
                m_activeColumnIndex = value;
            }
        }
        #endregion

        #region Public Methods
        public void WireSummaryRow(GridControlBase grid, object[] summaryTypes)
        {
            // A second wire would add a second summary grid and a second set of handlers to the
            // main grid.
            if (summaryGrid != null) //did we already wire the grid?
                throw new ArgumentException(Resources.Error_GridAlreadyWired);
            
            // create grid style array
            this.grid = grid;
            // Holds one style per main-grid column. Each is taken from row 1, so the main grid
            // needs at least one data row.
            GridStyleInfo[] styles = new GridStyleInfo[this.grid.Model.ColCount];

            for (int i = 0; i < this.grid.Model.ColCount; i++)
            {
                // must create a new GridStyleInfo because changing cell values
                // will alter the datagrid's style, which in turn will affect the 
                // summary row style
                styles[i] = new GridStyleInfo((GridStyleInfoStore)this.grid.Model[1, i].Store.Clone());
                // Only the formatting of the data cell is kept; its value is cleared so it does
                // not show up as a total.
                styles[i].ResetCellValue();
            }

            // wire up summary row to grid
            this.WireSummaryRow(grid, summaryTypes, styles);
        }

        /// <summary>
        /// summaryTypes and the total data cells from the RDL document need at least ColCount
        /// entries. A null entry throws when its ToString is called.
        /// </summary>
        public void WireSummaryRow(GridControlBase grid, object[] summaryTypes, GridStyleInfo[] styles)
        {
            if (summaryGrid != null) //did we already wire the grid?
                throw new ArgumentException("grid already wired");

            this.grid = grid;

            // create summary row grid
            summaryGrid = new GridControl();
            summaryGrid.ColCount = grid.Model.ColCount;
            summaryGrid.RowCount = 1;
            // Row 0 is the header row. Hiding it leaves only the totals row visible.
            summaryGrid.Rows.Hidden[0] = true;
            // Scrolling comes from the main grid through grid_LeftColChanged rather than from the
            // summary grid's own scrollbars.
            summaryGrid.VScrollBehavior = GridScrollbarMode.Disabled;
            summaryGrid.HScrollBehavior = GridScrollbarMode.Disabled;
            summaryGrid.TabStop = false;

            summaryGrid.DefaultRowHeight = this.grid.DefaultRowHeight;
            summaryGrid.TableStyle = this.grid.Model.TableStyle;

            //eventhandlers for positioning the summary row, and refreshing it on changes
            summaryGrid.Model.QueryColWidth += new GridRowColSizeEventHandler(summary_QueryColWidth);
            summaryGrid.CellClick += new GridCellClickEventHandler(summaryGrid_CellClick);
            this.grid.Model.ColWidthsChanged += new GridRowColSizeChangedEventHandler(grid_ColWidthsChanged);
            this.grid.Layout += new LayoutEventHandler(grid_Layout);
            this.grid.LeftColChanged += new GridRowColIndexChangedEventHandler(grid_LeftColChanged);
            this.grid.Model.ColsMoved += new GridRangeMovedEventHandler(grid_ColsMoved);
            this.grid.Model.ColsInserted += new GridRangeInsertedEventHandler(grid_ColsInserted);
            this.grid.Model.ColsRemoved += new GridRangeRemovedEventHandler(Model_ColsRemoved);
            // SiteSummaryRow reads this height, so it must be set before that call.
            this.summaryGrid.SetRowHeight(1, 1, 20);
            // add the summary row to the owning grid
            this.grid.Controls.Add(summaryGrid);
            
            // Right-clicks open this menu, and summaryGrid_CellClick keeps them out of CellClick.
            summaryGrid.ContextMenu = new ContextMenu();
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(Expression));
            summaryGrid.ContextMenu.MenuItems.Add(new MenuItem(resources.GetString("lblExpression.Text"), new EventHandler(Expression_Click)));

            // Runs after the control is added and the row height is set, because it sizes the grid
            // from that height.
            SiteSummaryRow();
            // add formulas to summary row
            for (int i = 0; i < this.grid.Model.ColCount; i++)
            {
                // Summary column i + 1 matches main-grid column i. Description keeps the
                // zero-based index as text.
                summaryGrid[1, i + 1].Description = i.ToString();
                summaryGrid.ChangeCells(GridRangeInfo.Cell(1, i + 1), styles[i]);
                summaryGrid[1, i + 1].CellValue = summaryTypes[i];
                summaryGrid[1, i + 1].Tag = getTagObject(summaryTypes[i].ToString(), Model.RDLDocument.GetTotalDataCells()[i]);
                summaryGrid[1, i + 1].ReadOnly = false;
                // Each fixed column calls FreezeColumn again, and the last call sets the frozen
                // range. With fixed headers on columns 0 and 2, the final call is FreezeColumn(3),
                // which freezes summary columns 1 and 2.
                if (DesignerModel.Instance().RDLDocument.DataSections.Count > 0)
                {
                    if (DesignerModel.Instance().RDLDocument.GetFixedHeader(i))
                        FreezeColumn(i+1);
                }
            }
            this.grid.Refresh();
        }

        private jaltaRen.Reporting.GridCell getTagObject(string cellValue, jaltaRen.RDL.ReportItem reportItem)
        {
            GridCell tag = new GridCell();
            tag.Entity = new jaltaRen.RDL.Entity();
            tag.Entity.ReportItemValue = cellValue;
            tag.Entity.TotalReportItemValue = cellValue;
            tag.ColorExpression = reportItem.Style.BackGroundColor;
            return tag;
        }
        public void Expression_Click(object sender, EventArgs e)
        {
            jaltaRen.Reporting.Expression exp = new Expression();
            exp.Fields = Model.GetMaster();
            // Works on whichever summary column holds the current cell, the one the context menu
            // was opened over.
            exp.ExpressionValue = Convert.ToString(summaryGrid[1, summaryGrid.CurrentCell.ColIndex].CellValue);
            if (exp.ShowDialog() == DialogResult.OK)
            {
                summaryGrid[1, summaryGrid.CurrentCell.ColIndex].CellValue = exp.ExpressionValue;
            }
        }
        public Font FontDisplay
        {
            set {
                summaryGrid.Font = value; }
        }
        public void RefreshSumGrid()
        {
            grid.Refresh();
        }
        public void SiteSummaryRow()
        {
            // Bounds are reset first, so repeated Layout events shrink the height only once. For
            // example, a height of 400 with a 20-pixel row becomes 380, and the control is placed
            // at y = 380.
            grid.ResetGridBounds();
            //resize the grid so there is room to display the summary row.
            grid.GridBounds = new Rectangle(grid.GridBounds.X,
                            grid.GridBounds.Y,
                            grid.GridBounds.Width,
                            grid.GridBounds.Height - summaryGrid.RowHeightEntries[1].Height);

            // This adds the row height back onto the reduced height, giving the original bottom
            // edge. With the numbers above, 380 + 20 = 400, and 400 − 20 puts the top at 380.
            int nRowsWidth = grid.GridBounds.Height + summaryGrid.RowHeightEntries[1].Height;
            summaryGrid.Location = new Point(0, nRowsWidth - summaryGrid.RowHeightEntries[1].Height);
            // The 50 extra pixels make the control taller than the visible band, so its lower part
            // extends past the client area.
            summaryGrid.Size
                = new Size(grid.ClientSize.Width,
                summaryGrid.RowHeightEntries[1].Height+50);
            // Row 0 stays hidden, so this height does not affect what is shown.
            summaryGrid.RowHeightEntries[0].Height = 100;
        }
        #endregion

        #region Custom Event Handlers
        void summaryGrid_CellClick(object sender, GridCellClickEventArgs e)
        {
            // Right-clicks belong to the context menu and are not passed on as CellClick.
            if (e.MouseEventArgs.Button != MouseButtons.Right)
            {
                if (CellClick != null)
                {
                    CellClick.Invoke(this, e);
                } 
            }
        }

        void grid_ColsInserted(object sender, GridRangeInsertedEventArgs e)
        {
            // The range is inserted at the same index as in the main grid so later columns stay
            // paired.
            summaryGrid.Cols.InsertRange(e.InsertAt, e.Count);
            GridStyleInfo[] styles = new GridStyleInfo[1];
            styles[0] = new GridStyleInfo();
            // Font settings are applied only to the first inserted column, even when e.Count is
            // greater than 1.
            summaryGrid[1, e.InsertAt].Font.Size = (float)Convert.ToDouble(Settings.Default.FontSize);
            summaryGrid[1, e.InsertAt].Font.Facename = Settings.Default.FaceName;
        }
        /// <summary>
        /// Removes the range inorder to keep the data aligned
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Model_ColsRemoved(object sender, GridRangeRemovedEventArgs e)
        {
            // keep the summary row with the appropriate column
            summaryGrid.Cols.RemoveRange(e.From, e.To);
        }

        /// <summary>
        /// Moves a range of columns in inorder to keep the alignment of 
        /// data correct.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void grid_ColsMoved(object sender, GridRangeMovedEventArgs e)
        {
            // keep the summary row with the appropriate column
            summaryGrid.Cols.MoveRange(e.From, e.Count, e.Target);
        }

        void grid_ColWidthsChanged(object sender, GridRowColSizeChangedEventArgs e)
        {
            // Widths come from summary_QueryColWidth, so a redraw is enough to pick up the main
            // grid's new widths.
            summaryGrid.Refresh(); //needed to resize columns correctly in summary row
        }

        void grid_Layout(object sender, LayoutEventArgs e)
        {
            // Re-sites the totals row whenever the main grid lays out, for example on resize.
            SiteSummaryRow();
        }

        void grid_LeftColChanged(object sender, GridRowColIndexChangedEventArgs e)
        {
            // Keeps the horizontal scroll of the totals row in step with the main grid.
            summaryGrid.LeftColIndex = grid.LeftColIndex;
        }

        /// <summary>
        /// Freeze designated headers inside of the datagridview control
        /// </summary>
        /// <param name="numHeaders">rows with headers</param>
        public void FreezeColumn(int numHeaders)
        {
            // Sync up the frozen row count from our datagrid view to our summary column
            summaryGrid.Rows.FrozenCount = 1;
            // Row 1 is frozen so the totals row stays in place.
            summaryGrid.Rows.FreezeSelection();
            summaryGrid.Rows.FreezeRange(1, 1);

            // Sync frozen column count with how many rows we want to display on the 
            // preview
            summaryGrid.Cols.FrozenCount = numHeaders - 1;
            // Freezes summary columns 1 through numHeaders − 1. When numHeaders is 1, the range is
            // empty and nothing is frozen.
            summaryGrid.Cols.FreezeSelection();
            summaryGrid.Cols.FreezeRange(1, numHeaders - 1);
        }

        public void HideCol(int colIndex)
        {
            GridCurrentCell ctl = summaryGrid.CurrentCell;
            // The summary column stays in the grid, so indexes remain paired with the main grid.
            summaryGrid.Cols.Hidden[colIndex] = true;
        }

        public void RemoveCol(int colIndex, int last)
        {
            summaryGrid.Cols.RemoveRange(colIndex, last);  			
        }

        public void InsertCol(int colIndex)
        {
            // The new column goes just after colIndex.
            summaryGrid.Cols.InsertRange(colIndex + 1, 1);
        }

        /// <summary>
        /// Pairs an arbitrary tag object with a grid style for one summary cell.
        /// </summary>
        public class SummaryRowCellTag
        {
            // members
            private object tag1;
            private GridStyleInfo style1;

            public SummaryRowCellTag(object tag, GridStyleInfo style)
            {
                tag1 = tag;
                style1 = style;
            }
            public object Tag
            {
                get { return this.tag1; }
                set { this.tag1 = value; }
            }
            public GridStyleInfo Style
            {
                get { return this.style1; }
                set { this.style1 = value; }
            }
        }
        #endregion

        #region Helper Methods
        public void Align(GridHorizontalAlignment aligment, int colIndex)
        {
            // A colIndex of 0 means every summary column from 1 up to ColCount, not a single
            // column.
            if (colIndex == 0)
            {
                for (int i = 1; i <= summaryGrid.ColCount; i++)
                    summaryGrid[1, i].HorizontalAlignment = aligment;
            }
            else
                summaryGrid[1, colIndex].HorizontalAlignment = aligment;
        }
        public GridHorizontalAlignment GetAlignment(int colIndex)
        {
            return (summaryGrid[1, colIndex].HorizontalAlignment);
        }

        /// <summary>
        /// Keeps the summary row col widths equal to that of the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void summary_QueryColWidth(object sender, GridRowColSizeEventArgs e)
        {
            // keep summary col widths equal to main grid's widths
            e.Size = grid.Model.ColWidths[e.Index];
            // Without Handled, the grid ignores the size set here and uses its own width.
            e.Handled = true;
        }
        #endregion

        #region Font Helpers
        internal void SetFont(GridFontInfo fontInfo, int colIndex)
        {
            // A colIndex of 0 applies the font to every summary column from 1 up to ColCount, as in Align.
            if (colIndex == 0)
            {
                for (int i = 1; i <= summaryGrid.ColCount; i++)
                    formatCells(fontInfo, i);
            }
            else
                formatCells(fontInfo, colIndex);
        }

        private void formatCells(GridFontInfo fontInfo, int colIndex)
        {
            summaryGrid[1, colIndex].Font.FontStyle = fontInfo.FontStyle;
            summaryGrid[1, colIndex].Font.Facename = fontInfo.Facename;
            summaryGrid[1, colIndex].Font.Size = fontInfo.Size;
        }
        #endregion
    }
    /// <summary>
    /// Holds display settings for the detail and total sections and the number of frozen columns.
    /// </summary>
    public class GridProperty
    {
        private List<displayProperty> m_columnDetails;
        private List<displayProperty> m_total;
        private int m_frozenCount;


        public GridProperty()
        {
            m_columnDetails = new List<displayProperty>();
            m_total = new List<displayProperty>();
        }

       /// <summary>
       /// Placeholder for detail section properties
       /// </summary>
        public List<displayProperty> ColumnDetails
        {
            get
            {
                return m_columnDetails;
            }
            set
            {
                m_columnDetails = value;
            }
        }

        /// <summary>
        /// Placeholder for Total section properties
        /// </summary>
        public List<displayProperty> Total
        {
            get {
                return m_total;
            }
            set {
                m_total = value;
            }
        }

        public int FrozenCount
        {
            get
            {
                return m_frozenCount;
            }
            set
            {
                m_frozenCount = value;
            }
        }
    }


    /// <summary>
    /// One cell's display settings within a section: its font, its shown text and the column id it
    /// belongs to.
    /// </summary>
    public class displayProperty
    {

        private GridFontInfo m_font;
        private string m_text;
        private string m_value;

        public displayProperty(GridFontInfo font, string text)
        {
           m_font = font;
           m_text = text;
        }

        /// <summary>
        /// Leaves Font, Text and Value null until they are set.
        /// </summary>
        public displayProperty()
        { }
      
        /// <summary>
        /// Holds the font type for cells inside a section(datailcolumn, total)
        /// </summary>
        public GridFontInfo Font
        {
            get
            {
                return m_font;
            }
            set
            {
                m_font = value;
            }
        }

        /// <summary>
        /// Displays the text inside a cell
        /// </summary>
        public string Text
        {
            get
            {
                return m_text;
            }
            set
            {
                m_text = value;
            }
        }

        /// <summary>
        /// Holds the ID for which column we are displaying data
        /// </summary>
        public string Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }
    }
}
