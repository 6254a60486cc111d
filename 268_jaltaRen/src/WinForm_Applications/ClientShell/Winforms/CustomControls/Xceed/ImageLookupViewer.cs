/*
 * Draws a cell as an image that a delegate produces from the cell value cast to T. The image is a
 * square of mImageSize pixels, centred horizontally at the top of the paint rectangle. The
 * DataSource, ValueMember and DisplayMember properties validate the source, keep a DataSet and
 * compute mMayUseFind and LookupType; painting reads none of them. Compare orders values by the
 * images they look up.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using Xceed.Grid;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed
{
    internal class ImageLookupViewer<T> : ICellViewer
    {
        #region Private members

        readonly Func<T, Image> mImageLookup;
        /// <summary>
        /// The initializer of 16 is always overwritten by the constructor's imageSize.
        /// </summary>
        readonly int mImageSize = 16;

        #endregion

        #region Fields

        protected object mDataSource;
        protected string mValueMember;
        protected string mDisplayMember;
        protected bool mMayUseFind;
        protected DataSet mDataSet;

        #endregion

        public ImageLookupViewer(Func<T, Image> imageLookup, int imageSize)
        {
            mImageLookup = imageLookup;
            mImageSize = imageSize;
        }

        #region ICellViewer implementation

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
            try
            {
                // The cast throws for a value of another type, or for null when T is a value type.
                // The catch below turns that into false.
                var cImage = mImageLookup.Invoke((T) cell.Value);

                if (cImage != null)
                {
                    var point = e.ClientRectangle.Location; // start out here
                    // For a rectangle 100 wide and an image size of 20, the offset is 50 - 10 =
                    // 40, so the image spans x 40 to 60.
                    point.Offset((e.ClientRectangle.Width/2) - (mImageSize/2), 0);
                    var rect = new Rectangle(point, new Size(mImageSize, mImageSize));
                    e.Graphics.DrawImage(cImage, rect);
                    return true;
                }

            }
            catch (Exception)
            {
            }

            // Reached when the delegate returns null or any step throws. The exception is
            // swallowed and the cell reports it was not painted.
            return false;
        }

        public object DataSource
        {
            get { return this.mDataSource; }
            set
            {
                if (IsValidDataSource(value))
                {
                    this.mDataSource = value;

                    // mDataSet is replaced only by another DataSet. Assigning null or a list keeps
                    // the previous DataSet, so LookupType and mMayUseFind still reflect it.
                    if (this.mDataSource is DataSet)
                    {
                        this.mDataSet = this.mDataSource as DataSet;
                    }

                    MayUseFind();
                }
                else
                {
                    // Reached only for a value that passes none of the IsValidDataSource tests;
                    // the fields stay unchanged.
                    throw new Exception("invalid datasource");
                }
            }
        }

        public string DisplayMember
        {
            get { return this.mDisplayMember; }
            set
            {
                // Not followed by MayUseFind, because the find flag depends only on ValueMember
                // and the DataSet.
                this.mDisplayMember = value;
            }
        }

        public string ValueMember
        {
            get { return this.mValueMember; }
            set
            {
                this.mValueMember = value;
                // Recomputed because the flag compares this name against each table's single
                // primary-key column.
                MayUseFind();
            }
        }
        /// <summary>
        /// Returns the DisplayMember column type from the first DataSet table that has that column.
        /// Returns null without a DataSet or a matching table.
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

        /// <summary>
        /// Unlike PaintCellValue, this checks the type first and returns null for a mismatch
        /// instead of throwing.
        /// </summary>
        public Image GetLookupValue(object cellValue)
        {
            Image lookupValue = null;

            if (cellValue is T)
            {
                lookupValue = this.mImageLookup.Invoke((T)cellValue);
            }

            return lookupValue;
        }

        private static bool IsValidDataSource(
            object dataSource)
        {
            // A DataSet needs no test of its own because it implements IListSource.
            bool valid = dataSource == null || 
                    dataSource is IList || 
                    dataSource is IListSource;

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

        private void MayUseFind()
        {
            // The instance lock makes the reset and the scan one step for callers that also lock
            // the viewer.
            lock (this)
            {
                this.mMayUseFind = false;
                if (this.mValueMember != null &&
                    this.mDataSet != null)
                {
                    foreach (DataTable table in this.mDataSet.Tables)
                    {

                        DataColumn[] primaryKeys = table.PrimaryKey;
                        // Only a single-column key whose name equals ValueMember exactly,
                        // including case, sets the flag. Any one qualifying table is enough.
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

        #region IComparer Members

        /// <summary>
        /// Both results are Images, which Comparer.Default can only order when they are null; two
        /// non-null images are ordered by hash code so equal images group together.
        /// </summary>
        public int Compare(object x, object y)
        {
            var lx = this.GetLookupValue(x);
            var ly = this.GetLookupValue(y);
            if (lx != null && ly != null)
            {
                return lx.GetHashCode().CompareTo(ly.GetHashCode());
            }
            // Reached when either side is null: a null sorts before an image, and two nulls
            // compare equal.
            return Comparer.Default.Compare(lx, ly);
        }

        #endregion
    }
}
