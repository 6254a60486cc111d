using System;
using System.Drawing;
using jaltaRen.Application.Data.Configuration;
using Xceed.Grid;

namespace jaltaRen.WinForms.CustomControls
{
    public class DualImageViewer : ICellViewer
    {
        private readonly Image mTrueImage;
        private readonly Image mFalseImage;
        private readonly Func<Cell, ApplicationData, bool> mLookup;
        private readonly ApplicationData mAppData;
        private const int cImageSize = 16;

        public static DualImageViewer FromResource(System.Reflection.Assembly aAssembly,
            string aTrueImageResourceName,
            string aFalseImageResourceName)
        {
            var trueImage = Image.FromStream(aAssembly.GetManifestResourceStream(aTrueImageResourceName));
            var falseImage = Image.FromStream(aAssembly.GetManifestResourceStream(aFalseImageResourceName));
            return new DualImageViewer(trueImage, falseImage);
        }

        public DualImageViewer(Image aTrueImage, Image aFalseImage)
        {
            mTrueImage = aTrueImage;
            mFalseImage = aFalseImage;
            mLookup = (c, a) => c.Value is bool && (bool)c.Value;
        }

        public DualImageViewer(Image aTrueImage, Image aFalseImage, ApplicationData appData, Func<Cell, ApplicationData, bool> lookup)
        {
            mTrueImage = aTrueImage;
            mFalseImage = aFalseImage;
            mLookup = lookup;
            mAppData = appData;
        }

        #region ICellViewer Members

        public bool PaintCellValue(GridPaintEventArgs e, Cell cell)
        {
            try
            {
                // Default positioning
                var cellLocation = e.ClientRectangle.Location;
                // Center the image horizontally
                cellLocation.Offset(e.ClientRectangle.Width / 2 - cImageSize / 2, 0);
                // Paint the image
                var imageBounds = new Rectangle(cellLocation, new Size(cImageSize, cImageSize));

                // The two-argument constructors use the cell's boolean value as the lookup.
                e.Graphics.DrawImage(mLookup(cell, mAppData)
                                         ? mTrueImage
                                         : mFalseImage,
                                     imageBounds);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the width fitted for the passed cell. -1 means there is
        /// no recommended fitted width.
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        public int GetFittedWidth(Cell cell)
        {
            // Width and height both report the fixed 16-pixel icon size.
            return cImageSize;
        }

        /// <summary>
        /// Gets the height fitted for the passed cell. -1 means there is
        /// no recommended fitted height.
        /// 
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public int GetFittedHeight(Cell cell, AutoHeightMode mode)
        {
            return cImageSize;
        }

        #endregion
    }
}
