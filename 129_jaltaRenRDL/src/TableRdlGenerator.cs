/*
 * Converts an in-memory Table description into the RDL table element tree (TableType) that is
 * later serialized as part of a report definition. CreateTable is the entry point: it fills
 * position and dataset, then adds columns, an optional header, detail rows and filters, each built
 * by its own chain of small factory methods that nest RDL elements (rows, cells, report items,
 * textbox, style, borders). The header and detail cell loops set the shared first/last-column
 * flags before building each cell, and the border builders read those flags to draw solid outer
 * edges only on the table's left and right sides. A table named "Total" gets a default top offset,
 * a non-repeating header and tighter header padding.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;

namespace jaltaRen.RDL
{
	/// <summary>
	/// Builds the report definition table from a Table object.
	/// </summary>
	internal class TableRdlGenerator
	{
		#region Private Data Members
		/// <summary>
		/// Private data member to store Table object
		/// </summary>
		private Table m_table;

        /// <summary>
		/// Flag set while the current cell is in the last column
		/// </summary>
		private bool g_lastColumn;

        /// <summary>
		/// Flag set while the current cell is in the first column
		/// </summary>
		private bool g_firstColumn;

		#endregion

		#region Public Properties
		/// <summary>
		/// Public property to get and set Table object
		/// </summary>
		public Table Table
		{
			get { return m_table; }
			set { m_table = value; }
		}
		#endregion

		#region Private Methodes

		/// <summary>
		/// Public method to Create Table
		/// </summary>
		/// <returns>TableType object</returns>
		public TableType CreateTable()
		{
			// The table name "Total" switches several layout choices here and in the header
			// builders.
			TableType rdlTable = new TableType();
			rdlTable.Name = this.Table.Name;
            
			if(rdlTable.Name == "Total")
			{
				if(rdlTable.TopCollection.Count <= 0)
				{
					// An empty Top on the "Total" table falls back to 0.55in; other tables take
					// Top as given, even when empty.
					if(this.Table.Top.Length <= 0)
						rdlTable.TopCollection.Add("0.55in");
					else
						rdlTable.TopCollection.Add(this.Table.Top);
				}
			}
			else
			{
				rdlTable.TopCollection.Add(this.Table.Top);
			}


			rdlTable.DataSetNameCollection.Add(this.Table.DataSetName);
					
			// Column widths are converted to points in CreateTableColumn before being written.
			rdlTable.TableColumnsCollection.Add(this.CreateTableColumns());
			HeaderType header = this.CreateHeader();
			// The header is null only when the Table has no TableHeader, so tables without one get
			// no header element.
			if(header != null) rdlTable.HeaderCollection.Add(header);
					
			DetailsType details = this.CreateDetails();
			// Detail rows without cells are dropped earlier, so an empty Details element is never
			// attached.
			if(details.TableRowsCollection.Count > 0)
				rdlTable.DetailsCollection.Add(details);
			// A fresh filter set is built for the check and again for the add; the Filters element
			// appears only when the Table defines at least one filter.
			if(this.CreateFilter().FilterCollection.Count != 0)
				rdlTable.FiltersCollection.Add(this.CreateFilter());
			return rdlTable;
		}

		/// <summary>
		/// Method to Filter
		/// </summary>
		/// <returns>FiltersType</returns>
		private FiltersType CreateFilter()
		{
			FiltersType rdlFilter = new FiltersType();
			// Each Table filter becomes one FilterType, kept in the same order.
			for(int i = 0; i < this.Table.Filters.Count; i++)
				rdlFilter.FilterCollection.Add(this.CreateFilterType(this.Table.Filters[i]));
			return rdlFilter;
		}

		/// <summary>
		/// Method to Filter
		/// </summary>
		/// <returns>FilterType</returns>
		private FilterType CreateFilterType(Filters filters)
		{
			FilterType rdlFilterType = new FilterType();
			rdlFilterType.OperatorCollection.Add(filters.Operator);
			rdlFilterType.FilterExpressionCollection.Add(filters.Expression);
			// Each filter carries exactly one value, wrapped in its own FilterValues element.
			rdlFilterType.FilterValuesCollection.Add(this.CreateFilterValues(filters.Value));
			return rdlFilterType;
		}

		/// <summary>
		/// Method to FilterValues
		/// </summary>
		private FilterValuesType CreateFilterValues(string filterValue)
		{
			FilterValuesType rdlFilterValues = new FilterValuesType();
			rdlFilterValues.FilterValueCollection.Add(filterValue);
			return rdlFilterValues;
		}

		/// <summary>
		/// Method to create TableHeader tag
		/// </summary>
		private HeaderType CreateHeader()
		{
			HeaderType rdlHeader = null;
			TableRowsType tableRows = this.CreateHeaderTableRows();
			// Null propagates up from CreateHeaderTableCells, which returns null only when
			// TableHeader is null.
			if(tableRows != null)
			{
				rdlHeader = new HeaderType();
				// Only non-"Total" tables repeat their header on each new page.
				if(this.Table.Name != "Total")
				rdlHeader.RepeatOnNewPageCollection.Add(true);
				rdlHeader.TableRowsCollection.Add(tableRows);
			}
			return rdlHeader;
		}

		/// <summary>
		/// Method to create TableRows
		/// </summary>
		private TableRowsType CreateHeaderTableRows()
		{
			TableRowsType rdlTableRows = null;
			// The header row is built once to test for null and again to add, so header cell
			// building and its column flags run twice.
			if(this.CreateHeaderTableRow() != null)
			{
				rdlTableRows = new TableRowsType();
				rdlTableRows.TableRowCollection.Add(this.CreateHeaderTableRow());
			}
			return rdlTableRows;
		}

		/// <summary>
		/// Method to create TableRow tag
		/// </summary>
		/// <returns>TableRowType</returns>
		private TableRowType CreateHeaderTableRow()
		{
			TableRowType rdlTableRow = null;
			TableCellsType tableCells = this.CreateHeaderTableCells();
			if(tableCells != null)
			{
				rdlTableRow = new TableRowType();
				rdlTableRow.TableCellsCollection.Add(tableCells);
				// The row height comes from the TableHeader, not from any individual header cell.
				rdlTableRow.HeightCollection.Add(this.Table.TableHeader.Height);
			}
			return rdlTableRow;
		}

		/// <summary>
		/// Method to create TableCells
		/// </summary>
		/// <returns>TableCells</returns>
		private TableCellsType CreateHeaderTableCells()
		{
			TableCellsType rdlTableCells = null;
			if(this.Table.TableHeader != null)
			{
				rdlTableCells = new TableCellsType();
				// A header with no report items still yields an empty cell list rather than null,
				// so the header row is still emitted.
				for(int curCell = 0; curCell < this.Table.TableHeader.ReportItems.Count; curCell++)
				{
					// Example with three items: cell 0 gets first=true, last=false; cell 1 both
					// false; cell 2 first=false, last=true.
					g_lastColumn = (this.Table.TableHeader.ReportItems.Count - 1 == curCell ? true : false);
					g_firstColumn = (curCell == 0 ? true : false);
					rdlTableCells.TableCellCollection.Add(this.CreateHeaderTableCell(this.Table.TableHeader.ReportItems[curCell]));
				}
				// Only the last-column flag is cleared after the loop; the first-column flag keeps
				// its value from the final cell.
				g_lastColumn = false;
			}
			return rdlTableCells;
		}

		/// <summary>
		/// Method to create TableCell tag
		/// </summary>
		/// <param name="tbCell">Single header cell</param>
		/// <returns>TableCellType</returns>
		private TableCellType CreateHeaderTableCell(ReportItem tbCell)
		{
			TableCellType tableCell = null;
			ReportItemsType tableCellReportItems = this.CreateHeaderTableCellReportItems(tbCell);
			if(tableCellReportItems != null)
			{
				tableCell = new TableCellType();
				tableCell.ReportItemsCollection.Add(tableCellReportItems);
				// ColSpan is cast to uint for the RDL schema, so the header cell can span several
				// table columns.
				tableCell.ColSpanCollection.Add((uint)tbCell.ColSpan);
			}
			return tableCell;
		}

		/// <summary>
		/// Method to create ReportItems tag
		/// </summary>
		/// <returns>ReportItemsType</returns>
		private ReportItemsType CreateHeaderTableCellReportItems(ReportItem tbCell)
		{
			ReportItemsType rdlReportItems = null;
			TextboxType rdlTextboxType = this.CreateHeaderTableCellTextbox(tbCell);
			if(rdlTextboxType != null)
			{
				rdlReportItems = new ReportItemsType();
				rdlReportItems.TextboxCollection.Add(rdlTextboxType);
			}
			return rdlReportItems;
		}

		/// <summary>
		/// Method to create Textbox tag
		/// </summary>
		/// <param name="tbCell">Header cell</param>
		/// <returns>TextboxType</returns>
		private TextboxType CreateHeaderTableCellTextbox(ReportItem tbCell)
		{
			TextboxType rdlTextboxType = new TextboxType();
			rdlTextboxType.Name = tbCell.Name;
			rdlTextboxType.ValueCollection.Add(tbCell.Value);
			rdlTextboxType.StyleCollection.Add(this.CreateHeaderTableCellTextboxStyle(tbCell.Style));
			// Header textboxes are fixed height; CanGrow false keeps long text from enlarging the
			// header row.
			rdlTextboxType.CanGrowCollection.Add(false);
			return rdlTextboxType;
		}

		/// <summary>
		/// Method to create style tag for textbox
		/// </summary>
		/// <param name="style">Header cell style</param>
		/// <returns>StyleType</returns>
		private StyleType CreateHeaderTableCellTextboxStyle(Style style)
		{
			StyleType rdlStyle = new StyleType();
			// A FontWeight of "0" means no weight element is written, leaving the renderer
			// default.
			if(style.FontWeight != "0")
				rdlStyle.FontWeightCollection.Add(style.FontWeight);
			rdlStyle.FontSizeCollection.Add(style.FontSize);
			rdlStyle.BackgroundColorCollection.Add(style.BackGroundColor);
			rdlStyle.BorderWidthCollection.Add(this.CreateTableHeaderBorderWidth(style.BorderWidths));
			rdlStyle.ColorCollection.Add(style.Color)	;
			rdlStyle.FontFamilyCollection.Add(style.FontFamily);
			rdlStyle.TextAlignCollection.Add(style.TextAlign);
			rdlStyle.VerticalAlignCollection.Add("Middle");
			// "Total" headers get an explicit black border and 2pt vertical padding, while other
			// headers get 5pt padding plus the cell's font style.
			if (this.Table.Name == "Total")
			{
				rdlStyle.BorderColorCollection.Add(this.CreateTableHeaderBorderColor());
				rdlStyle.PaddingTopCollection.Add("2pt");
				rdlStyle.PaddingBottomCollection.Add("2pt");

			}
			else
			{
				rdlStyle.PaddingTopCollection.Add("5pt");
				rdlStyle.PaddingBottomCollection.Add("5pt");
				rdlStyle.FontStyleCollection.Add(style.FontStyle);
			}
			// Border styles depend on the column flags set by CreateHeaderTableCells, so this must
			// run while those flags describe the current cell.
			rdlStyle.BorderStyleCollection.Add(this.CreateTableHeaderBorderStyle(style.BorderStyles,style.BorderWidths,style.BorderColors));
			return rdlStyle;
		}

		/// <summary>
		/// Method to create Details tag
		/// </summary>
		/// <returns>DetailsType</returns>
		private DetailsType CreateDetails()
		{
			DetailsType rdlDetail = new DetailsType();
			if(this.Table.TableDetail != null)
			{
				// Rows are built once to count and again to add; an existing detail section with
				// no usable rows yields an empty Details, which CreateTable then skips.
				if(CreateTableRows(this.Table.TableDetail).TableRowCollection.Count == 0)
					return rdlDetail;
				rdlDetail.TableRowsCollection.Add(this.CreateTableRows(this.Table.TableDetail));
			}
			return rdlDetail;
		}

		/// <summary>
		/// Method to create TableRows tag
		/// </summary>
		private TableRowsType CreateTableRows(TableDetail tDetail)
		{
			TableRowsType rdlTableRows = new TableRowsType();
			for(int curRow = 0; curRow < tDetail.TableRows.Count; curRow++)
			{
				// A row whose report item list is empty produces a row with no cells, so it is
				// left out here.
				if(CreateTableRow(tDetail, curRow).TableCellsCollection.Count > 0)
					rdlTableRows.TableRowCollection.Add(this.CreateTableRow(tDetail, curRow));
			}
			return rdlTableRows;
		}

		/// <summary>
		/// Method to create TableRow tag
		/// </summary>
		/// <param name="tDetail">TableDetail object</param>
		/// <param name="curRow">Current row</param>
		/// <returns>TableRowType</returns>
		private TableRowType CreateTableRow(TableDetail tDetail, int curRow)
		{
			TableRowType rdlTableRow = new TableRowType();
			TableCellsType cells = CreateTableCells(tDetail.TableRows[curRow].ReportItems);
			if(cells.TableCellCollection.Count == 0)
				return rdlTableRow;
			rdlTableRow.TableCellsCollection.Add(cells);
			// Every detail row takes the height of the first detail row, whatever its own Height
			// holds.
			rdlTableRow.HeightCollection.Add(this.Table.TableDetail.TableRows[0].Height);
			return rdlTableRow;
		}

		/// <summary>
		/// Method to create the TableCells
		/// </summary>
		/// <param name="tbCells">Text box cells</param>
		/// <returns>TableCellsType</returns>
		private TableCellsType CreateTableCells(System.Collections.Generic.List<ReportItem> tbCells)
		{
			TableCellsType rdlTableCells = new TableCellsType();
			for(int curCell = 0; curCell < tbCells.Count; curCell++)
			{
                if (tbCells.Count - 1 == curCell)
                {
                    g_lastColumn = true;
                }
				// Recomputes the flag for every cell, so it ends true only on the final cell;
				// curCell 0 also sets the first-column flag.
				g_lastColumn = (tbCells.Count - 1 == curCell ? true : false);
				g_firstColumn = (curCell == 0 ? true : false);
				rdlTableCells.TableCellCollection.Add(this.CreateTableCell(tbCells[curCell]));
			}
			// Cleared so a later style build outside this loop does not treat its cell as the last
			// column.
			g_lastColumn = false;
			return rdlTableCells;
		}

		/// <summary>
		/// Method to create TableCell tag
		/// </summary>
		private TableCellType CreateTableCell(ReportItem tCell)
		{
			TableCellType rdlTableCell = new TableCellType();			
			rdlTableCell.ReportItemsCollection.Add(this.CreateTableCellReportItems(tCell));
			return rdlTableCell;
		}

		/// <summary>
		/// Method to create ReportItems tag
		/// </summary>
		private ReportItemsType CreateTableCellReportItems(ReportItem tCell)
		{
			ReportItemsType rdlTableCellReportItems = new ReportItemsType();
			// Cells whose FormatType is SubReport become a Subreport element; all others become a
			// textbox.
			if (tCell.FormatType != FormatType.SubReport)
			{
				rdlTableCellReportItems.TextboxCollection.Add(this.CreateTableCellTextbox(tCell));
			}
			else
			{
				rdlTableCellReportItems.SubreportCollection.Add(this.CreateTableCellSubReport(tCell));
			}
			return rdlTableCellReportItems;
		}

		/// <summary>
		/// Method to create SubReport
		/// </summary>
		private SubreportType CreateTableCellSubReport(ReportItem tCell)
		{
			if(tCell == null) return null;

			SubreportType subreportType = new SubreportType();
			
			// The item's Value is used as the subreport's report name rather than as displayed
			// text.
			subreportType.ReportNameCollection.Add(tCell.Value);
			subreportType.Name = tCell.Name;

			jaltaRen.RDL.ParametersType rdlParameters = new ParametersType();
			// Parameters are copied one by one into a new RDL parameter list attached to the
			// subreport.
			foreach (ParameterType parameterType in tCell.Parameters)
			{
				rdlParameters.Add (parameterType);				
			}
			subreportType.ParametersCollection.Add(rdlParameters);
					
			return subreportType;
		}

		/// <summary>
		/// Method to create Textbox tag
		/// </summary>
		private TextboxType CreateTableCellTextbox(ReportItem tCell)
		{
			TextboxType rdlTextbox = new TextboxType();
			// Names get a "_details" suffix unless they already contain it anywhere, e.g. "Amount"
			// becomes "Amount_details" while "Amount_details" is kept, so detail textboxes stay
			// distinct from header textboxes.
			int Ind = tCell.Name.IndexOf("_details");
			rdlTextbox.Name = Ind == -1 ? (tCell.Name + "_details"): tCell.Name;
			// Placeholder columns whose names start with "blankColumn" or
			// "ColReqdForMinReportWidth" and whose value is not an expression get a single space;
			// this writes back into the input ReportItem.
			if(!tCell.Value.StartsWith("="))
				if(tCell.Name.StartsWith("blankColumn") || tCell.Name.StartsWith("ColReqdForMinReportWidth"))
					tCell.Value = " ";
            rdlTextbox.ValueCollection.Add(tCell.Value);
			rdlTextbox.StyleCollection.Add(this.CreateTableCellTextboxStyle(tCell.Style));
			rdlTextbox.CanGrowCollection.Add(false);
			// Translatable cells also expose the textbox name as their data element name.
			if(tCell.Translate)
				rdlTextbox.DataElementNameCollection.Add(rdlTextbox.Name);
			return rdlTextbox;
		}

		private string WrapFormatType(FormatType fType, string name)
		{
			// Builds a field expression, e.g. name "Qty" gives "=Fields!Qty.Value", or
			// "=FormatNumber(Fields!Qty.Value,1)" for Decimal, formatting to one decimal place.
			string value = "=Fields!" + name + ".Value";
			if(fType == FormatType.Decimal)
				value = "=FormatNumber(Fields!" + name + ".Value,1)";			
			
			return value;
		}
		/// <summary>
		/// Method to create BorderStyle tag
		/// </summary>
		private BorderColorStyleWidthType CreateTableHeaderBorderStyle(System.Collections.Generic.Dictionary<BorderProperties, string> style, System.Collections.Generic.Dictionary<BorderProperties, string> widths, System.Collections.Generic.Dictionary<BorderProperties, string> colors)
		{
			// Left and right styles come from the cell's dictionary; the indexer throws
			// KeyNotFoundException if a side is missing.
			BorderColorStyleWidthType rdlBCSWType = new BorderColorStyleWidthType();
			rdlBCSWType.LeftCollection.Add(style[BorderProperties.Left]);
			rdlBCSWType.RightCollection.Add(style[BorderProperties.Right]);
			// Each collection was just given one entry, so the override replaces index 0 and
			// forces a solid outer edge on the first or last column.
			if(g_lastColumn)
			{
				if(rdlBCSWType.RightCollection.Count <= 0)
					rdlBCSWType.RightCollection.Add("Solid");
				else
					rdlBCSWType.RightCollection[0] = "Solid";
			}
			if(g_firstColumn)
			{
				if(rdlBCSWType.LeftCollection.Count <= 0)
					rdlBCSWType.LeftCollection.Add("Solid");
				else
					rdlBCSWType.LeftCollection[0] = "Solid";
			}
			// Top and bottom are always solid, so every header cell is boxed horizontally.
			if(rdlBCSWType.TopCollection.Count <= 0)
				rdlBCSWType.TopCollection.Add("Solid");
			else
				rdlBCSWType.TopCollection[0] = "Solid";
			
			if(rdlBCSWType.BottomCollection.Count <= 0)
				rdlBCSWType.BottomCollection.Add("Solid");
			else
				rdlBCSWType.BottomCollection[0] = "Solid";
			
			return rdlBCSWType;
		}

		/// <summary>
		/// Method to create border style for Table Cell
		/// </summary>
		private BorderColorStyleWidthType CreateTableHeaderBorderStyle(System.Collections.Generic.Dictionary<BorderProperties, string> dcBorder)
		{
			BorderColorStyleWidthType rdlBorderStyle = new BorderColorStyleWidthType();
			// Bottom and top are always solid; left and right only on the outer columns.
			rdlBorderStyle.BottomCollection.Add("Solid");
			if(g_lastColumn)
				rdlBorderStyle.RightCollection.Add("Solid");
			if(g_firstColumn)
				rdlBorderStyle.LeftCollection.Add("Solid");
			if(rdlBorderStyle.TopCollection.Count <= 0)
				rdlBorderStyle.TopCollection.Add("Solid");
			else
				rdlBorderStyle.TopCollection[0] = "Solid";
			
			return rdlBorderStyle;
		}

		/// <summary>
		/// Method to create BorderColor tag
		/// </summary>
		private BorderColorStyleWidthType CreateTableHeaderBorderColor()
		{
			BorderColorStyleWidthType rdlBCSWType = new BorderColorStyleWidthType();
			// A single default color of black applies to all four sides.
			rdlBCSWType.DefaultCollection.Add("Black");
			return rdlBCSWType;
		}

		/// <summary>
		/// Method to create border width
		/// </summary>
		private BorderColorStyleWidthType CreateTableHeaderBorderWidth(System.Collections.Generic.Dictionary<BorderProperties, string> dcBorder)
		{
			BorderColorStyleWidthType rdlBorderWidth = new BorderColorStyleWidthType();
			// Widths follow the same pattern as the header border styles: 0.5pt top and bottom on
			// every cell, left only on the first column, right only on the last.
			if(g_lastColumn)
				rdlBorderWidth.RightCollection.Add("0.5pt");
			if(g_firstColumn)
				rdlBorderWidth.LeftCollection.Add("0.5pt");
			if(rdlBorderWidth.TopCollection.Count <= 0)
				rdlBorderWidth.TopCollection.Add("0.5pt");
			else
				rdlBorderWidth.TopCollection[0] = "0.5pt";

			if(rdlBorderWidth.BottomCollection.Count <= 0)
				rdlBorderWidth.BottomCollection.Add("0.5pt");
			else
				rdlBorderWidth.BottomCollection[0] = "0.5pt";
			
			return rdlBorderWidth;
		}

		/// <summary>
		/// Method to create style tag
		/// </summary>
		private StyleType CreateTableCellTextboxStyle(Style rdlStyle)
		{
			StyleType rdlTableCellStyle = new StyleType();
			// With AltRowCount 0 or less every row uses BackGroundColor; otherwise an expression
			// on the "ReportData" row number bands rows in groups. Example with AltRowCount 2:
			// rows 1–2 give Ceiling(0.5 or 1)=1, odd, so BackGroundColor; rows 3–4 give 2, even,
			// so AltBackGroundColor; rows 5–6 go back to BackGroundColor.
			if(this.Table.Style.AltRowCount <= 0)
				rdlTableCellStyle.BackgroundColorCollection.Add(this.Table.Style.BackGroundColor);
			else
				rdlTableCellStyle.BackgroundColorCollection.Add("=IIf((System.Convert.ToInt32(System.Math.Ceiling(RowNumber(\"ReportData\")/" + this.Table.Style.AltRowCount.ToString() + ")) Mod 2 = 0)," + "  \"" + this.Table.Style.AltBackGroundColor.Trim() + "\"" + ",  \"" + this.Table.Style.BackGroundColor + "\")");
			// Border style reads the column flags, so it must be built while CreateTableCells has
			// them set for this cell.
			rdlTableCellStyle.BorderStyleCollection.Add(this.createTableCellBorderStyle(rdlStyle));
			// The width element is created with no sides filled in.
			rdlTableCellStyle.BorderWidthCollection.Add(this.createTableCellBorderWidth());
			rdlTableCellStyle.TextAlignCollection.Add(rdlStyle.TextAlign);
			if(rdlStyle.FontWeight != "0")
				rdlTableCellStyle.FontWeightCollection.Add(rdlStyle.FontWeight);
			rdlTableCellStyle.FontSizeCollection.Add(rdlStyle.FontSize);
			rdlTableCellStyle.FontFamilyCollection.Add(rdlStyle.FontFamily);
			rdlTableCellStyle.FormatCollection.Add(rdlStyle.CellFormat);
			return rdlTableCellStyle;
		}

		/// <summary>
		/// Method to create border style for Table Cell
		/// </summary>
		private BorderColorStyleWidthType createTableCellBorderStyle(Style rdlStyle)
		{
			BorderColorStyleWidthType rdlBorderStyle = new BorderColorStyleWidthType();
			// ReadBorders copies all four sides from the cell's style dictionary, and each side
			// must be present or the indexer throws.
			if(this.Table.ReadBorders)
			{
				if(rdlBorderStyle.BottomCollection.Count <= 0)
					rdlBorderStyle.BottomCollection.Add(rdlStyle.BorderStyles[BorderProperties.Bottom]);
				else
					rdlBorderStyle.BottomCollection[0] = rdlStyle.BorderStyles[BorderProperties.Bottom];
				
				if(rdlBorderStyle.TopCollection.Count <= 0)
					rdlBorderStyle.TopCollection.Add(rdlStyle.BorderStyles[BorderProperties.Top]);
				else
					rdlBorderStyle.TopCollection[0] = rdlStyle.BorderStyles[BorderProperties.Top];
				
				if(rdlBorderStyle.LeftCollection.Count <= 0)
					rdlBorderStyle.LeftCollection.Add(rdlStyle.BorderStyles[BorderProperties.Left]);
				else
					rdlBorderStyle.LeftCollection[0] = rdlStyle.BorderStyles[BorderProperties.Left];

				if(rdlBorderStyle.RightCollection.Count <= 0)
					rdlBorderStyle.RightCollection.Add(rdlStyle.BorderStyles[BorderProperties.Right]);
				else
					rdlBorderStyle.RightCollection[0] = rdlStyle.BorderStyles[BorderProperties.Right];
			}
			else
			{
				// Without ReadBorders, the bottom border is an expression that is solid only on
				// the last row of "ReportData", closing the table once, while the outer left and
				// right edges come from the column flags.
				rdlBorderStyle.BottomCollection.Add("=iif(RowNumber(\"ReportData\") = CountRows(\"ReportData\"),\"Solid\",\"None\")");
				if(g_lastColumn)
					rdlBorderStyle.RightCollection.Add("Solid");
				if(g_firstColumn)
					rdlBorderStyle.LeftCollection.Add("Solid");
			}
			return rdlBorderStyle;
		}

		/// <summary>
		/// Method to create border width for table cell
		/// </summary>
		private BorderColorStyleWidthType createTableCellBorderWidth()
		{
			BorderColorStyleWidthType rdlBorderWidth = new BorderColorStyleWidthType();
			return rdlBorderWidth;
		}

		/// <summary>
		/// Method to create TableColumns tag
		/// </summary>
		/// <returns>TableColumnsType object</returns>
		private TableColumnsType CreateTableColumns()
		{
			TableColumnsType tableColumns = new TableColumnsType();
			// Columns are emitted in the Table's order, one TableColumn element each.
			for(int curColumn = 0; curColumn < this.Table.TableColumn.Count; curColumn++)
			{
				tableColumns.TableColumnCollection.Add(this.CreateTableColumn(this.Table.TableColumn[curColumn]));
			}
			return tableColumns;
		}

		/// <summary>
		/// Method to create TableColumn tag
		/// </summary>
		private TableColumnType CreateTableColumn(TableColumn tColumn)
		{
			TableColumnType tableColumn = new TableColumnType();
			// Inch and centimetre widths drop their unit suffix, go through pixels, and are
			// written in points using the invariant culture so the decimal separator is always a
			// dot.
			if(tColumn.Width.Contains("in"))
			{
				double width = Utility.ConvertPixelToPoint(Utility.ConvertInchesToPixel(tColumn.Width.Replace("in", "")));
				tableColumn.WidthCollection.Add(width.ToString(System.Globalization.CultureInfo.InvariantCulture) + "pt");
			}
			else if(tColumn.Width.Contains("cm"))
			{
				double width = Utility.ConvertPixelToPoint(Utility.ConvertCmToPixel(tColumn.Width.Replace("cm", "")));
				tableColumn.WidthCollection.Add(width.ToString(System.Globalization.CultureInfo.InvariantCulture) + "pt");
			}
			else
			{
				// Any other width is treated as points: e.g. "72" becomes "72pt" and "72pt" is
				// kept as is.
				if (tColumn.Width.IndexOf("pt")==-1)
				{
					tableColumn.WidthCollection.Add(tColumn.Width + "pt");
				}
				else
				{
					tableColumn.WidthCollection.Add(tColumn.Width);
				}
				// FixedHeader is written only for widths given in points or without a unit, not
				// for inch or centimetre widths.
				tableColumn.FixedHeaderCollection.Add(tColumn.FixedHeader);
			}
			return tableColumn;
		}	

		#endregion
	}
}
