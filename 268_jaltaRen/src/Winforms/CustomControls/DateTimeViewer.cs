using System;
using System.ComponentModel;
using System.Drawing;
using Xceed.Grid;

namespace jaltaRen.WinForms.CustomControls
{
    /// <summary>
    /// Used to display a time span in a culture independent manner
    /// </summary>
    public class DateTimeViewer : ICellViewer
    {
        /// <summary>
        /// "t" is the short time pattern, so a viewer that is never configured shows only hours and
        /// minutes.
        /// </summary>
        private string m_strTimeFormat;
        private string mDefaultValue = "";

        /// <summary>
        /// Initializes a new instance of the DateTimeViewer class
        /// </summary>
        public DateTimeViewer()
        {
            m_strTimeFormat = "t";
        }

        /// <summary>
        /// Defines the string format used to format the time span value.
        /// </summary>
        public string TimeFormat
        {
            get { return m_strTimeFormat; }
            set { m_strTimeFormat = value; }
        }

        /// <summary>
        /// Indicates if the ?? (question mark ??) should be displayed for minimum date values
        /// or the user defined DefaultValue should be substituted.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowQuestionMarkForMinDateValue { get; set; }

        /// <summary>
        /// Indicates the default value to use for datetime == DateTime.MinValue, Empty string.
        /// </summary>
        public string DefaultValue
        {
            get {
                return mDefaultValue;
            }
            set {
                mDefaultValue = value;
            }
        }

        #region ICellViewer members

        /// <summary>
        /// Gets the optimal cell height according to the given cell, based on a font height, and to an automatic height mode.
        /// </summary>
        /// <param name="cell">The cell used to calculate the height</param>
        /// <param name="mode">An automatic height mode</param>
        /// <returns>A int representing the cell height.</returns>
        public int GetFittedHeight(Cell cell, AutoHeightMode mode)
        {
            // Returning -1 leaves the height to the grid.
            return -1;
        }

        /// <summary>
        /// Gets the optimal cell width to fit the cell content
        /// </summary>
        /// <param name="cell">A Cell to retrieve the width from its inner content</param>
        /// <returns>The optimal width of the passed Cell content, measured in pixels</returns>
        public int GetFittedWidth(Cell cell)
        { 
            return -1;
        }

        /// <summary>
        /// Paints the cell's grid area to represent the cell's value
        /// </summary>
        /// <param name="e">A GridPaintEventArgs that contains information about what and where the cell's grid area
        /// should be painted</param>
        /// <param name="cell">The cell to paint</param>
        /// <returns>true if painting has been handled, else false. If false, the grid will also paint the cell.</returns>
        public bool PaintCellValue(GridPaintEventArgs e, Cell cell)
        {
            string str = string.Empty;

            // A DBNull cell paints an empty string but still returns true so the grid paints
            // nothing of its own.
            if (!DBNull.Value.Equals(cell.Value))
            {
                // Any non-DBNull value must be a DateTime; other types throw an
                // InvalidCastException here.
                DateTime time = (DateTime) cell.Value;
                // ShowQuestionMarkForMinDateValue is an auto-property, so it starts false despite
                // the DefaultValue attribute, and DefaultValue is used until it is set.
                var defaultString = ShowQuestionMarkForMinDateValue ? "??:??" : DefaultValue;
                str = time.Equals(DateTime.MinValue) ? defaultString : time.ToString(m_strTimeFormat);
            }

            // GenericDefault is a shared instance, so it is copied and the alignment set here does
            // not carry over to other users of it.
            using (StringFormat formatter = new StringFormat(StringFormat.GenericDefault))
            using (Brush brush = new SolidBrush(cell.GetDisplayVisualStyle(VisualGridElementState.Idle).ForeColor))
            {
                formatter.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(str, cell.Font, brush, e.ClientRectangle, formatter);
            }
            return true;
        }
        #endregion
    }
}
