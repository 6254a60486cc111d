/*
 * Shows the localized label of an enum value of type T in a grid cell, or writes that label into
 * the cell instead. The constructor loads the value-label pairs once and sorts them by label.
 * Painting and GetLookupValue both match a value to a pair by comparing the Int16 conversions of
 * the enum member and the value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using jaltaRen.Common;
using Xceed.Grid;

namespace jaltaRen.WinForms.CustomControls
{
    public class EnumViewer<T> : ICellViewer, IViewer
    {
        private List<KeyValuePair<Enum, string>> m_dataSource;

        public EnumViewer()
        {
            m_dataSource = ResourceEnumConverter.GetValues(typeof(T));
            // Sorting by label gives an alphabetical list through DataSource; it has no effect on
            // matching.
            m_dataSource.Sort(CompareNames);
        }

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
            var result = false;

            try
            {
                // The label comes from the row's ValueMember cell, not from the cell being
                // painted; an unset or unknown ValueMember ends in the catch, returning false.
                var value = GetLocalizedString(cell.ParentRow.Cells[ValueMember].Value);

                if (SetValueInsteadOfPaintCellValue)
                {
                    cell.Value = value;
                    // The label is stored rather than drawn, so result stays false; Default
                    // alignment becomes Right to match the drawn case.
                    cell.HorizontalAlignment = cell.HorizontalAlignment == HorizontalAlignment.Default ? HorizontalAlignment.Right : cell.HorizontalAlignment;
                }
                else
                {
                    var sFormat = new StringFormat(StringFormat.GenericDefault);
                    // Far is the start value here, so Default alignment draws right-aligned,
                    // unlike the other viewers, which start at Near.
                    sFormat.Alignment = StringAlignment.Far;
                    switch (cell.HorizontalAlignment)
                    {
                        case HorizontalAlignment.Center:
                            sFormat.Alignment = StringAlignment.Center;
                            break;
                        case HorizontalAlignment.Left:
                            sFormat.Alignment = StringAlignment.Near;
                            break;
                        case HorizontalAlignment.Right:
                            sFormat.Alignment = StringAlignment.Far;
                            break;
                    }

                    using (sFormat)
                    using (Brush f = new SolidBrush(cell.GetDisplayVisualStyle(VisualGridElementState.Normal).ForeColor))
                    {
                        e.Graphics.DrawString(value, cell.Font, f, e.ClientRectangle, sFormat);
                        result = true;
                    }
                }
            }
            catch (Exception)
            {
            }

            // True only after the label is drawn; exceptions are swallowed.
            return result;
        }

        public string ValueMember { get; set; }

        public bool SetValueInsteadOfPaintCellValue { get; set; }

        public List<KeyValuePair<Enum, string>> DataSource
        {
            get { return m_dataSource; }
        }

        #region Helper Methods

        private string GetLocalizedString(object cellValue)
        {
            string result = string.Empty;
            if (cellValue != DBNull.Value)
            {
                // Values convert through Convert.ToInt16, so a null cell value matches the member
                // equal to 0, and a value outside the Int16 range throws. With no match, Find
                // returns a default pair whose Key is null, hence the check below.
                var val = m_dataSource.Find(delegate(KeyValuePair<Enum, string> kvp) { return Convert.ToInt16(kvp.Key) == Convert.ToInt16(cellValue); });
                if (val.Key != null)
                {
                    result = val.Value;
                }
            }
            return result;
        }

        #endregion

        #region IViewer Members

        public Type LookupType
        {
            get { return typeof(T); }
        }

        /// <summary>
        /// Unlike painting, this path has no catch, so conversion errors reach the caller.
        /// </summary>
        public object GetLookupValue(object obj)
        {
            var result = string.Empty;
            // Like GetLocalizedString, a DBNull value yields the empty string.
            if (obj == DBNull.Value)
            {
                return result;
            }
            var val = m_dataSource.Find(delegate(KeyValuePair<Enum, string> kvp) { return Convert.ToInt16(kvp.Key) == Convert.ToInt16(obj); });
            if (val.Key != null)
            {
                result = val.Value;
            }
            return result;
        }

        #endregion

        #region Private Methods

        private static int CompareNames(KeyValuePair<Enum, string> x, KeyValuePair<Enum, string> y)
        {
            return x.Value.CompareTo(y.Value);
        }

        #endregion
    }
}
