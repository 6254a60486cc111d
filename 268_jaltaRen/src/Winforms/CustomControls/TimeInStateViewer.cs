/*
 * Draws a TimeSpan cell value as clock-style text, and supplies the static FormatTimeSpan that
 * TimeInStateDateTimeField also uses. ShowDays and ShowLeadingZeros choose the format, and
 * TimeSpan.MinValue shows DefaultValue.
 */
using System;
using System.Drawing;

using Xceed.Grid;
using jaltaRen.WinForms.CustomControls;

namespace jaltaRen.WinForms.CustomControls
{
    public class TimeInStateViewer : ICellViewer
    {
        private bool m_bShowDays;
        private bool m_bShowLeadingZero;
        /// <summary>
        /// Static, so setting DefaultValue on any viewer changes the placeholder for every viewer.
        /// </summary>
        private static string mDefaultValue = "??:??";

        public TimeInStateViewer()
        {
            m_bShowDays = false;
            m_bShowLeadingZero = false;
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

        public bool ShowDays
        {
            get
            {
                return this.m_bShowDays;
            }
            set
            {
                this.m_bShowDays = value;
            }
        }

        public bool ShowLeadingZeros
        {
            get
            {
                return this.m_bShowLeadingZero;
            }
            set
            {
                this.m_bShowLeadingZero = value;
            }
        }

        public bool PaintCellValue(GridPaintEventArgs e, Cell cell)
        {
            string s = string.Empty;
            // DBNull draws empty text; any other value must be a TimeSpan, since the cast throws
            // for null or other types and this method has no catch.
            if (!System.DBNull.Value.Equals(cell.Value))
            {
                TimeSpan ts = (TimeSpan)cell.Value;
                if (!ts.Equals(TimeSpan.MinValue))
                {
                    s=TimeInStateViewer.FormatTimeSpan(ts, m_bShowDays, m_bShowLeadingZero);
                }
                else
                {
                    s = DefaultValue;
                }
            }
            StringFormat sFormat = new StringFormat(StringFormat.GenericDefault);
            sFormat.Alignment = StringAlignment.Near;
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
            using (Brush fgBrush = new SolidBrush(cell.GetDisplayVisualStyle(VisualGridElementState.Normal).ForeColor))
            {
                e.Graphics.DrawString(s, cell.Font, fgBrush, e.ClientRectangle, sFormat);
            }

            // Reports success even for an empty cell.
            return true;
        }

        public string DefaultValue            
        {
            get { return mDefaultValue; }
            set { mDefaultValue = value; }
        }

        /// <summary>
        /// With showDays, 2 days 5:03:09 gives "2.05:03:09". Zero days drop the day part, and
        /// without leading zeros zero hours go too, so 4 minutes 7 seconds gives "04:07". Without
        /// showDays, hours are the floor of TotalHours, so 26 hours 5 minutes gives "26:05:00".
        /// Zero hours are dropped unless showLeadingZeros is set, giving "04:07" or "00:04:07".
        /// </summary>
        public static string FormatTimeSpan(TimeSpan ts, bool showDays, bool showLeadingZeros)
        {
            string formatString;
            if( showDays)
            {
                formatString = "{0:0\\.;;''}{1:00:}{2:00:}{3:00}";
                if (!showLeadingZeros && ts.Days <= 0)
                {
                    formatString = "{1:00:;;''}{2:00:}{3:00}";
                }
                return string.Format( formatString, ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
            }

            formatString = "{0:00:;;''}{1:00:}{2:00}";
            if (showLeadingZeros)
            {
                formatString = "{0:00:}{1:00:}{2:00}";
            }

            return string.Format( formatString, System.Math.Floor(ts.TotalHours), ts.Minutes, ts.Seconds);
        }
        #endregion


    }
}
