/*
 * Models a table report region with a header, a detail section, column definitions, filters and a
 * style, exposed through cell, width and height accessors. Cell lookups index into the header's
 * items and into only the first detail row, so both must already be filled. Static helpers parse
 * IIf background-colour expressions in two layouts, one built on System.Math.Ceiling and one on
 * Mod, to recover the row count and the two colours.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace jaltaRen.RDL
{
    public class Table : IData
    {
        private string m_datasetName;
        private string m_top = string.Empty;
        private Style m_style;
        private TableHeader m_tableHeader = new TableHeader();
        private TableDetail m_tableDetail = new TableDetail();
        /// <summary>
        /// This is null until assigned, so GetColumnWidth and GetFixedHeader throw until a column
        /// list is set.
        /// </summary>
        private List<TableColumn> m_tableColumn;
        private string m_name;
        private bool m_readBorders = false;
        private List<Filters> m_filters = new List<Filters>();

        /// <summary>
        /// The style is created here, so GetStyle returns an object for a new table.
        /// </summary>
        public Table()
        {
            m_style = new Style();
        }

        public bool ReadBorders
        {
            get { return m_readBorders; }
            set { m_readBorders = value; }
        }

        public string Top
        {
            get { return m_top; }
            set { m_top = value; }
        }

        public TableHeader TableHeader
        {
            get { return m_tableHeader; }
            set { m_tableHeader = value; }
        }
            
        public TableDetail TableDetail
        {
            get { return m_tableDetail; }
            set { m_tableDetail = value; }
        }

        public List<TableColumn> TableColumn
        {
            get { return m_tableColumn; }
            set { m_tableColumn = value; }
        }

        public string DataSetName
        {
            get { return m_datasetName; }
            set { m_datasetName = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public Style Style
        {
            get { return m_style; }
            set { m_style = value; }
        }

        #region Static
        /// <summary>
        /// Reads N from a background-colour expression. With System.Math.Ceiling it is the divisor after
        /// RowNumber("ReportData")/ and before ")", which gives bands of N rows; otherwise it is
        /// the number after "Mod" and before the first comma. Non-IIf expressions return 0.
        /// </summary>
        public static int GetAlternatingRowCount(string expression)
        {
            int i = 0;
            string str = expression;
            // Text that does not start with =iif, in any case, returns 0. A null expression
            // throws.
            if (str.ToLower().StartsWith("=iif"))
            {
                if (str.ToLower().Contains("math.ceiling"))
                {
                    // The replacement is case-sensitive and removes only this exact prefix. What
                    // remains up to the first ")" is the number; for example, a tail of "3)) ..."
                    // gives 3. If the prefix differs, that text does not parse and Convert throws.
                    string tmp = str.Replace("=IIf((System.Convert.ToInt32(System.Math.Ceiling(RowNumber(\"ReportData\")/", "");              
                    i = Convert.ToInt16(tmp.Substring(0, tmp.IndexOf(")")));
                }
                else
                {
                    // Example: in "...Mod 2, ..." the text between Mod and the first comma is "
                    // 2". Surrounding spaces are allowed, so this gives 2. A comma before Mod
                    // makes the length negative, and Substring throws.
                    int s = str.IndexOf("Mod", StringComparison.OrdinalIgnoreCase) + "Mod".Length;
                    int l = str.IndexOf(",");
                    i = Convert.ToInt16(str.Substring(s, l - s));
                }
            }
            return i;
        }

        /// <summary>
        /// Returns the base row colour, which is the last IIf argument in the System.Math.Ceiling form and
        /// the middle one otherwise. It defaults to White.
        /// </summary>
        public static System.Drawing.Color GetRowBackGroundColor(string expression)
        {
            string str = expression;
            System.Drawing.Color color = Color.White;
            if (str.ToLower().StartsWith("=iif"))
            {
                //We should be dealing with repeating rows
                if (str.ToLower().Contains("math.ceiling"))
                {
                    //Get the basic row background color
                    int s = str.LastIndexOf(",") + 1;
                    int l = str.Length - 1; 
                    // Reads the last argument. It must be quoted, follow the last comma with no
                    // space, and end with one ")". For the tail ,"#336699") the substring starts
                    // after the quote with length Length - s - 3, giving #336699.
                    color = Utility.HexStringToColor(str.Substring(s + 1, l - (s + 2)));
                }
                else
                {
                    // Reads the middle argument. It must follow the first comma as a space and an
                    // opening quote, and end with its closing quote just before the last comma. In
                    // ..., "#336699", ... s lands on # and the substring stops before the closing
                    // quote.
                    int s = str.IndexOf(",") + 3;
                    int l = str.LastIndexOf(",") - 1;
                    color = Utility.HexStringToColor(str.Substring(s, l - s));                  
                }
            }
            return color;
        }

        public static System.Drawing.Color GetAltRowBackGroundColor(string expression)
        {
            string str = expression;
            System.Drawing.Color color = System.Drawing.Color.White;
            if (str.ToLower().StartsWith("=iif"))
            {
                //We should be dealing with repeating rows
                if (str.ToLower().Contains("math.ceiling"))
                {
                    // In the Ceiling layout the alternate colour is the middle argument, read with
                    // the same offsets as the Mod branch of GetRowBackGroundColor.
                    int s = str.IndexOf(",") + 3;
                    int l = str.LastIndexOf(",") - 1;
                    color = Utility.HexStringToColor(str.Substring(s, l - (s)));
                }
                else
                {
                    // In the Mod layout the alternate colour is the last argument, read with the
                    // same offsets as the Ceiling branch of GetRowBackGroundColor.
                    int s = str.LastIndexOf(",") + 1;
                    int l = str.Length - 1; 

                    color = Utility.HexStringToColor(str.Substring(s + 1, l - (s + 2)));
                }
            }
            return color;
        }
        #endregion


        /// <summary>
        /// Totals are read from the header's item list, so this returns the same list object as
        /// GetHeaderCells.
        /// </summary>
        public List<ReportItem> GetTotalDataCells()
        {
            return m_tableHeader.ReportItems;
        }

        public ReportItem GetTotalDataCell(int colIndex)
        {
            return GetTotalDataCells()[colIndex];
        }

        /// <summary>
        /// Only the first detail row is used. An empty row list throws ArgumentOutOfRangeException,
        /// while a null detail section gives null.
        /// </summary>
        public List<ReportItem> GetDataCells()
        {
            if (m_tableDetail == null)
            {
                return null;
            }
            return m_tableDetail.TableRows[0].ReportItems;
        }

        /// <summary>
        /// Unlike GetDataCells, this has no null check, and an out-of-range index throws.
        /// </summary>
        public ReportItem GetDataCell(int colIndex)
        {
            return m_tableDetail.TableRows[0].ReportItems[colIndex];
        }

        public List<ReportItem> GetHeaderCells()
        {
            if (m_tableHeader != null)
            {
                return m_tableHeader.ReportItems;
            }
            return null;
        }

        public ReportItem GetHeaderCell(int colIndex)
        {
            return m_tableHeader.ReportItems[colIndex];
        }

        public string GetColumnWidth(int colIndex)
        {
            return m_tableColumn[colIndex].Width;
        }

        public bool GetFixedHeader(int colIndex)
        {
            return m_tableColumn[colIndex].FixedHeader;
        }

        public string GetHeaderHeight()
        {
            return m_tableHeader.Height;
        }

        public string GetDataHeight()
        {
            return this.TableDetail.TableRows[0].Height;
        }

        public Style GetStyle()
        {
            return this.Style;
        }

        public List<ReportItem> GetSubTotalCells()
        {
            throw new Exception("Is not implemented");
        }

        public List<Filters> Filters
        {
            get { return m_filters; }
            set { m_filters = value; }
        }

        public void RemoveColumn(string name)
        {
            throw new Exception("RemoveColumn Is not implemented");
        }
    }
}
