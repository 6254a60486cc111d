using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.UI;

public class SyncReportTemplate
{
    //Members related to table generation
    private System.Collections.Generic.List<string> DataField;
    private System.Collections.Generic.List<string> HeaderText;
    private System.Collections.Generic.List<Unit> Size;
    private string tableName;
    private string filter;
    private string gridID;
    private DataSet dbBase;

    //members related to format for Datagrids
    private Color headerbgcolor = System.Drawing.Color.DarkRed;
    private Color headerfgcolor = System.Drawing.Color.White;
    private Color gridbgcolor = System.Drawing.Color.LightGray;
    private Color gridaltbgcolor = System.Drawing.Color.White;

    private string fontname = "MS Sans Serif";
    private FontUnit headersize = FontUnit.Point(10);
    private FontUnit gridsize = FontUnit.Point(10);
    private bool headerbold = true;
    private bool fontbold = false;

    private Unit tblWidth = Unit.Percentage(100);

    /*
    Constructor
    Takes in the source database to dictate the data generated from this object.
    Also Initializes internal memebers.
    */
    public SyncReportTemplate(DataSet setToUse)
    {
        this.DataField = new System.Collections.Generic.List<string>();
        this.HeaderText = new System.Collections.Generic.List<string>();
        this.Size = new System.Collections.Generic.List<Unit>();
        this.tableName = null;
        this.filter = null;
        this.gridID = null;
        this.dbBase = setToUse;
    }
    /*
    Sets the name of the member tables that is to be inluded in the final object.
    */
    public void setTableName(string newname)
    {
        if (newname != null)
        {
            this.tableName = newname;
        }
    }

    /*
    sets the row filter for the data in which to include.
    This filter is the same as the one that would be applied in windows forms and
    ASP.net.
    */
    public void setFilter(string newfilter)
    {
        if (newfilter != null)
        {
            this.filter = newfilter;
        }
    }
    /*
    adds columns to be included in the final gridview. Column names are based off the DB column names
    By necesity, the order in which data is inputted determines the order visually in the report.
    */
    public void addColumn(string field, string header, Unit size)
    {
        // A column is added only when the field, the header and the size are all given, so the
        // three lists stay the same length and in the same order.
        if (field != null && header != null && !(size.IsEmpty))
        {
            this.DataField.Add(field);
            this.HeaderText.Add(header);
            this.Size.Add(size);
        }
    }
    /*
    sets the GID for the gridview created.
    For all intents and purposes it must be a unique identifier.
    */
    public void setGridID(string id)
    {
        if (id != null)
        {
            this.gridID = id;
        }
    }
    /*
    Allows user to set a new Dataset for the table to generate from after object instantiation.
    */
    public void setDatabase(System.Data.DataSet newDB)
    {
        if (newDB != null)
        {
            this.dbBase = newDB;
        }
    }
    /*
    checks to see if prereqs for building the table has been done.
    */
    private bool readyToGenerate()
    {
        // A grid is built only after a table name, a grid ID and at least one column have been
        // set. The dataset is not checked here, so a null dataset fails on the next line.
        if (this.tableName != null && this.gridID != null && this.DataField.Count > 0 && this.DataField.Count == this.HeaderText.Count)
        {
            return true;
        }
        return false;
    }
    /*
    Generates a Web User Control object and returns it to whatever calls this
    method.
    NULL is returned if missing data in constructing the table.
    This assumes you are using the defaults given.
    There are no defaults for the column names and Grid ID.
    You need to set them.
    */
    public DataGrid generateTable(string sort)
    {
        if (readyToGenerate())
        {
            // If the named table does not exist, this is null and SetViewTbl throws.
            DataTable SourceTable = this.dbBase.Tables[this.tableName];

            DataGrid newTable = null;
            newTable = new DataGrid();

            //set Appearance:
            newTable.ID = this.gridID;
            newTable.BackColor = this.gridbgcolor;
            newTable.Width = this.tblWidth;
            newTable.HorizontalAlign = HorizontalAlign.Center;
            newTable.Font.Name = this.fontname;
            newTable.Font.Bold = this.fontbold;
            newTable.Font.Size = this.gridsize;
            // Automatic column generation is off, so only the columns added through addColumn are
            // shown.
            newTable.AutoGenerateColumns = false;
            newTable.HeaderStyle.BackColor = this.headerbgcolor;
            newTable.HeaderStyle.ForeColor = this.headerfgcolor;
            newTable.HeaderStyle.Font.Size = this.headersize;
            newTable.HeaderStyle.Font.Bold = this.headerbold;
            newTable.HeaderStyle.HorizontalAlign = HorizontalAlign.Left;
            newTable.AlternatingItemStyle.BackColor = this.gridaltbgcolor;
            //generageColumn:
            BoundColumn newColumn = null;

            for (int i = 0; i < this.DataField.Count; i++)
            {
                newColumn = new BoundColumn();
                newColumn.DataField = this.DataField[i];
                newColumn.HeaderText = this.HeaderText[i];
                newColumn.ItemStyle.HorizontalAlign = HorizontalAlign.Left;
                newColumn.ItemStyle.Width = this.Size[i];
                newTable.Columns.Add(newColumn);
            }
            /*
             Establish Parent Tables Issue here for the dates.
             */
            foreach (DataRelation rel in this.dbBase.Relations)
            {
                // Each relation in which this table is the child replaces the source with a join
                // to its parent. Parent columns come first, and a repeated name gets the suffix
                // "_Alt".
                if (rel.ChildTable.TableName.Equals(this.tableName))
                {
                    SourceTable = Join(rel.ParentTable, SourceTable, rel.ParentColumns, rel.ChildColumns);
                }
            }
            // A relation naming a child table that is missing from the data makes Join fail here
            // before any view is created.
            DataView newView = SetViewTbl(SourceTable, this.filter);

            if (sort != null && !sort.Equals(String.Empty))
            {
                newView.Sort = sort;
            }
            newTable.DataSource = newView;
            newTable.DataBind();
            return newTable;
        }
        return null;
    }
    /*
    Sets the view of data given table and filter any number of columns can be included in the filter.
    NULL is an vaild option
    */
    private DataView SetViewTbl(DataTable tablename, string filter)
    {
        if (this.dbBase == null)
        {
            throw new NullReferenceException("DataSet was never set");
        }
        if (tablename == null)
        {
            throw new NullReferenceException("either tablename or the filter was null.");
        }
        DataView localView = null;
        if (filter != null)
        {
            // A new view is made for each call, so a filter set here does not stay on the table
            // for later callers.
            localView = new DataView(tablename);
            localView.RowFilter = filter;
        }
        else
        {
            localView = new DataView(tablename);
        }
        return localView;
    }
    /*
    Sets the view of data given table and filter any number of columns can be included in the filter.
    NULL is an vaild option
    */
    private DataView SetView(string tablename, string filter)
    {
        if (this.dbBase == null)
        {
            throw new NullReferenceException("DataSet was never set");
        }
        if (tablename == null)
        {
            throw new NullReferenceException("either tablename or the filter was null.");
        }
        DataView localView = null;
        if (filter != null)
        {
            localView = this.dbBase.Tables[tablename].DefaultView;
            localView.RowFilter = filter;
        }
        else
        {
            localView = this.dbBase.Tables[tablename].DefaultView;
        }
        return localView;
    }
    /*
    Resets the all input columns for table generation.
    Clean the template of old inputs
    */
    public void cleanTemplate(bool clearDB)
    {
        this.DataField.Clear();
        this.HeaderText.Clear();
        this.Size.Clear();
        this.tableName = null;
        this.filter = null;
        this.gridID = null;
        if (clearDB)
        {
            this.dbBase = null;
        }
    }
    /// <summary>
    /// Inner join on the given key columns. Both tables are copied, so the inputs are left
    /// untouched, and rows with no match are dropped. For example, one parent row with three
    /// children gives three output rows.
    /// </summary>
    public static DataTable Join(DataTable First, DataTable Second, DataColumn[] FJC, DataColumn[] SJC)
    {
        //Create Empty Table
        DataTable table = new DataTable("Join");

        using (DataSet ds = new DataSet())
        {
            //Use a DataSet to leverage DataRelation
            DataTable secondCopy = Second.Copy();
            if (secondCopy.TableName == First.TableName)
            {
                secondCopy.TableName = First.TableName + "_Alt";
            }
            ds.Tables.AddRange(new DataTable[] { First.Copy(), secondCopy });

            //Create DataColumn Array from the First Columns .
            DataColumn[] c1 = new DataColumn[FJC.Length];
            for (int i = 0; i < c1.Length; i++)
            {
                c1[i] = ds.Tables[0].Columns[FJC[i].ColumnName];
            }

            //Creat DataColumn Array from the Second Columns.
            DataColumn[] c2 = new DataColumn[SJC.Length];
            for (int i = 0; i < c2.Length; i++)
            {
                c2[i] = ds.Tables[1].Columns[SJC[i].ColumnName];
            }

            //Create DataRelation
            DataRelation r1 = new DataRelation(string.Empty, c1, c2, false);
            ds.Relations.Add(r1);

            //Create columns for return table
            for (int i = 0; i < First.Columns.Count; i++)
            {
                table.Columns.Add(First.Columns[i].ColumnName, First.Columns[i].DataType);
            }

            for (int i = 0; i < Second.Columns.Count; i++)
            {
                if (!table.Columns.Contains(Second.Columns[i].ColumnName))
                    table.Columns.Add(Second.Columns[i].ColumnName, Second.Columns[i].DataType);
                else
                    table.Columns.Add(Second.Columns[i].ColumnName + "_Alt", Second.Columns[i].DataType);
            }

            //Add a row for each matching pair of rows from both tables
            table.BeginLoadData();
            foreach (DataRow firstTableRow in ds.Tables[0].Rows)
            {
                DataRow[] secondTableRows = firstTableRow.GetChildRows(r1);
                if (secondTableRows != null
                    && secondTableRows.Length > 0)
                {
                    object[] values = firstTableRow.ItemArray;
                    foreach (DataRow secondTableRow in secondTableRows)
                    {
                        object[] secondRowValuess = secondTableRow.ItemArray;

                        object[] allValues = new object[values.Length + secondRowValuess.Length];
                        Array.Copy(values, 0, allValues, 0, values.Length);
                        Array.Copy(secondRowValuess, 0, allValues, values.Length, secondRowValuess.Length);

                        // The values line up by position because the output columns were added
                        // first for the first table and then for the second, in the same order.
                        table.LoadDataRow(allValues, true);
                    }
                }
            }

            table.EndLoadData();
        }
        return table;
    }
    /// <summary>
    /// Builds a one-cell banner in the header style, or returns null when the text is null.
    /// </summary>
    public Table buildHeader(string head)
    {
        if (head != null)
        {
            Table headerTable = new Table();
            headerTable.BackColor = this.headerbgcolor;
            headerTable.ForeColor = this.headerfgcolor;
            headerTable.Font.Bold = this.headerbold;
            headerTable.Font.Name = this.fontname;
            headerTable.Font.Size = this.headersize;
            headerTable.Width = this.tblWidth;
            TableRow hrow = new TableRow();
            TableCell cell = new TableCell();
            cell.HorizontalAlign = HorizontalAlign.Left;
            Label header = new Label();
            header.Text = head;
            cell.Controls.Add(header);
            hrow.Cells.Add(cell);
            headerTable.Rows.Add(hrow);
            return headerTable;
        }
        return null;
    }
    public LiteralControl buildLiteral(string literal)
    {
        if (literal != null)
        {
            return new LiteralControl(literal);
        }
        return null;
    }
}
