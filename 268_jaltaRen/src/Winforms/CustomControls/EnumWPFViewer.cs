/*
 * Shows the members of enum type T in a grid cell as localized text. The constructor builds one
 * list of (enum value, localized string) pairs for the current culture, sorted by that text, and
 * every later lookup searches it. GetLocalizedString and GetLookupValue find an entry by comparing
 * the cell value and the enum key as 16-bit integers. PaintCellValue reads the value from the
 * row's ValueMember column rather than from the painted cell, and draws the matching text with the
 * cell's alignment, font and color.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xceed.Grid;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using jaltaRen.Common;

namespace jaltaRen.WinForms.CustomControls
{
    /// <summary>
    /// This is an enumeration viewer for the grid.  It displays enumeration values in the cell
    /// in a localized way.
    /// </summary>
    public class EnumWPFViewer<T> : ICellViewer, IViewer
    {
        /// <summary>
        /// Built once in the constructor from the culture that is current at that moment; a later
        /// change of culture does not rebuild it.
        /// </summary>
        private List<KeyValuePair<Enum, string>> m_dataSource;

        /// <summary>
        /// Constructor.
        /// </summary>
        public EnumWPFViewer()
        {
            // ConvertAll boxes each key into Enum, so DataSource has the same element type for
            // every T.
            m_dataSource = LocalizableEnumConverter<T>.GetLocalizedLookupTable(System.Globalization.CultureInfo.CurrentCulture).ToList<KeyValuePair<T, string>>().ConvertAll(ConvertTtoEnum);
            // Sorting by display text orders DataSource for anyone who lists it; lookups search
            // the list linearly, so the order does not affect them.
            m_dataSource.Sort(CompareNames);
        }
        /// <summary>
        /// When T is not an enum type, the as-cast yields a null key.
        /// </summary>
        public KeyValuePair<Enum,string> ConvertTtoEnum(KeyValuePair<T, string> convert)
        {
            return new KeyValuePair<Enum, string>(convert.Key as Enum,convert.Value);

        }

        #region IViewer Members



        /// <summary>
        /// This is the value members in the data source that is compared against.
        /// </summary>
        public string ValueMember
        {
            get;
            set;
        }

        /// <summary>
        /// Public property, some people seem to find this necessary.
        /// </summary>
        public List<KeyValuePair<Enum,string>> DataSource
        {
            get
            {
                return m_dataSource;
            }
        }


        #endregion

        #region Utilities
        /// <summary>
        /// A utility function to do the actual translation of the enumeration value to the
        /// localized string.
        /// </summary>
        /// <param name="cellValue"></param>
        /// <returns></returns>
        public string GetLocalizedString(object cellValue)
        {
            // DBNull yields the empty string. A null cellValue converts to 0 and so matches the
            // member whose value is 0. When nothing matches, Find returns a default pair and the
            // result is null.
            string s = String.Empty;

            if (cellValue != System.DBNull.Value)
            {
                s = m_dataSource.Find(c =>
                                      {
                                          // Both sides go through Convert.ToInt16, so an enum
                                          // member and a cell holding a plain number such as 3
                                          // compare equal when their integer values match; values
                                          // outside the Int16 range throw OverflowException.
                                          int returnValue1 = Convert.ToInt16(c.Key);
                                          int returnVlaue2 = Convert.ToInt16(cellValue);

                                          return (returnValue1 == returnVlaue2);
                                      }
                                              ).Value;
            }

            return s;
        }
        #endregion


        #region ICellViewer Members

        public System.Type LookupType
        {
            get
            {
                return typeof(T);
            }
        }

        /// <summary>
        /// Same lookup as GetLocalizedString; a DBNull argument yields the empty string.
        /// </summary>
        public object GetLookupValue(object obj)
        {
            string s = string.Empty;
            if (obj == System.DBNull.Value)
            {
                return s;
            }
            s = m_dataSource.Find(c =>
            {
                int returnValue1 = Convert.ToInt16(c.Key);
                int returnVlaue2 = Convert.ToInt16(obj);

                return (returnValue1 == returnVlaue2);
            }).Value;
            return s;
        }
        #endregion

        #region ICellViewer Members

        public int GetFittedHeight(Cell cell, AutoHeightMode mode)
        {
            return -1;
        }

        public int GetFittedWidth(Cell cell)
        {
            return -1;
        }

        public bool PaintCellValue(GridPaintEventArgs e, Cell cell)
        {
            Boolean bReturn = false;
            try
            {
                // The text comes from the row's ValueMember column, so ValueMember must name a
                // column of the parent row.
                string s = GetLocalizedString(cell.ParentRow.Cells[ValueMember].Value);

                StringFormat sf = new StringFormat(StringFormat.GenericDefault);

                // Far is kept for any alignment other than the three handled below.
                sf.Alignment = StringAlignment.Far;
                switch (cell.HorizontalAlignment)
                {
                    case Xceed.Grid.HorizontalAlignment.Center:
                        sf.Alignment = StringAlignment.Center;
                        break;
                    case Xceed.Grid.HorizontalAlignment.Left:
                        sf.Alignment = StringAlignment.Near;
                        break;
                    case Xceed.Grid.HorizontalAlignment.Right:
                        sf.Alignment = StringAlignment.Far;
                        break;
                }

                using (sf)
                using (Brush b = new SolidBrush(
                ((GridElementStyle)cell.GetDisplayVisualStyle(VisualGridElementState.Normal)).ForeColor))
                {
                    e.Graphics.DrawString(s, cell.Font, b,
                    e.ClientRectangle, sf);
                    bReturn = true;
                }
            }
            catch (Exception)
            {
                 
            }
            // True only after the text is drawn; exceptions are swallowed.
            return bReturn;
        }

        #endregion

        private static int CompareNames(KeyValuePair<Enum, string> x, KeyValuePair<Enum, string> y)
        {
            // String.CompareTo orders the names by the current culture's rules.
            return (x.Value.CompareTo(y.Value));
        }
    }
}
