/*
 * Draws a cell as text that a caller-supplied delegate produces from the cell value when that
 * value is of type T. Text is aligned horizontally and coloured with the cell's display-style fore
 * colour. DataSource, ValueMember and DisplayMember validate the source, derive a DataSet, report
 * a column type and recompute mMayUseFind; painting reads none of them. Compare orders two values
 * by their looked-up strings, so sorting follows the displayed text.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using jaltaRen.WinForm_Applications.ClientShell.Graphics;
using Xceed.Grid;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed
{
    public class CustomLookupViewer<T> : ICellViewer
    {
        /// <summary>
        /// The only source of painted text. It is never called for values that are not of type T.
        /// </summary>
        readonly Func<T, string> mStringLookup;
        
        #region Fields

        protected object mDataSource;
        protected string mValueMember;
        protected string mDisplayMember;
        /// <summary>
        /// True only when mDataSet has a table whose primary key is a single column named exactly
        /// as ValueMember. It is recomputed by mayUseFind.
        /// </summary>
        protected bool mMayUseFind;

        /// <summary>
        /// Non-null only while DataSource is itself a DataSet.
        /// </summary>
        protected DataSet mDataSet;

        #endregion

        public CustomLookupViewer(Func<T, string> stringLookup)
        {
            this.mStringLookup = stringLookup;
        }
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
            var cellValue = cell.Value;
            // A null cell value fails the type test inside GetLookupValue and is drawn as an empty
            // string.
            var lookupValue = this.GetLookupValue(cellValue);
            // The copy of GenericDefault keeps the Alignment set here on every paint off the shared
            // format.
            var sf = new StringFormat(StringFormat.GenericDefault);
            // Only horizontal placement is set here; vertical placement keeps the GenericDefault
            // line alignment.
            sf.Alignment = StringAlignment.Near;
            switch (cell.HorizontalAlignment)
            {
                case global::Xceed.Grid.HorizontalAlignment.Center:
                    sf.Alignment = StringAlignment.Center;
                    break;
                case global::Xceed.Grid.HorizontalAlignment.Left:
                    sf.Alignment = StringAlignment.Near;
                    break;
                case global::Xceed.Grid.HorizontalAlignment.Right:
                    sf.Alignment = StringAlignment.Far;
                    break;
            }

            // Wrapping the format in using disposes it together with the brush once the text is
            // drawn.
            using (sf)
            using (Brush fontBrush = new SolidBrush(((VisualGridElement) cell).GetDisplayVisualStyle().ForeColor))
            {
                e.Graphics.DrawString(
                    lookupValue, cell.Font, fontBrush, e.ClientRectangle, sf);
            }

            return true;
        }

        public object DataSource
        {
            get { return this.mDataSource; }
            set
            {
                // A value that fails validation, such as a plain string, leaves every field
                // unchanged and throws.
                if (IsValidDataSource(value))
                {
                    this.mDataSource = value;

                    // mDataSet follows the new source, so assigning null or a list clears it.
                    this.mDataSet = this.mDataSource as DataSet;
                    // Recomputed here because switching to another DataSet can change which tables
                    // and keys are searched.
                    this.mayUseFind();
                }
                else
                {
                    throw new Exception("invalid datasource");
                }
            }
        }

        public string DisplayMember
        {
            get { return this.mDisplayMember; }
            // mMayUseFind depends only on ValueMember and the DataSet, so this setter does not
            // recompute it.
            set
            {
                this.mDisplayMember = value;
            }
        }

        public string ValueMember
        {
            get { return this.mValueMember; }
            set
            {
                this.mValueMember = value;
                this.mayUseFind();
            }
        }
        /// <summary>
        /// Returns the type of the DisplayMember column in the first table, in DataSet order, that
        /// has such a column. Returns null when there is no DataSet or no table matches.
        /// </summary>
        public Type LookupType
        {
            get
            {
                Type type = null;
                if (this.mDataSet != null)
                {
                    foreach (DataTable table in this.mDataSet.Tables)
                    {
                        if (table.Columns.Contains(this.mDisplayMember))
                        {
                            type = table.Columns[this.mDisplayMember].DataType;
                            break;
                        }
                    }
                }
                return type;
            }
        }
        #endregion

        public string GetLookupValue(object cellValue)
        {
            string lookupValue = string.Empty;

            // The test needs the exact boxed type. With T as int, a boxed long 5 fails and yields
            // an empty string rather than "5".
            if (cellValue is T)
            {
                lookupValue = this.mStringLookup.Invoke((T)cellValue);
            }

            return lookupValue;
        }
        #region IComparer Members

        /// <summary>
        /// Values not of type T both become empty strings and compare equal. Strings are ordered by
        /// Comparer.Default, which follows the current culture.
        /// </summary>
        public int Compare(object x, object y)
        {
            var lx = this.GetLookupValue(x);
            var ly = this.GetLookupValue(y);
            return Comparer.Default.Compare(lx, ly);
        }

        #endregion
        /// <summary>
        /// Each test can only set valid to true, so matching any one of them is enough. A string
        /// matches none, so the DataSource setter throws.
        /// </summary>
        private static bool IsValidDataSource(
            object dataSource)
        {
            var valid = false;

            if (dataSource == null)
            {
                valid = true;
            }

            if (dataSource is IList)
            {
                valid = true;
            }

            if (dataSource is IListSource)
            {
                valid = true;
            }

            if (dataSource is DataSet)
            {
                valid = true;
            }

            if (dataSource is DataView)
            {
                var view = dataSource as DataView;
                if (view.Table != null)
                {
                    valid = true;
                }
            }

            if (dataSource is DataTable)
            {
                valid = true;
            }

            return valid;
        }

        private void mayUseFind()
        {
            // Locks on the instance so that the reset to false and the table scan run as one step
            // for callers that also lock it.
            lock (this)
            {
                this.mMayUseFind = false;
                if (this.mValueMember != null &&
                    this.mDataSet != null)
                {
                    foreach (DataTable table in this.mDataSet.Tables)
                    {

                        DataColumn[] primaryKeys = table.PrimaryKey;
                        // Tables with composite keys never qualify. The name match is
                        // case-sensitive, so a key column "Id" matches ValueMember "Id" but not
                        // "id".
                        if (primaryKeys != null &&
                            primaryKeys.Length == 1 &&
                            primaryKeys[0].ColumnName.Equals(this.mValueMember))
                        {
                            this.mMayUseFind = true;
                        }
                    }
                }
            }
        }
    }
}
