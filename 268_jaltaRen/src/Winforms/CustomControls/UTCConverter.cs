/*
 * Paints a UTC DateTime cell value as local-time text, left-aligned in the cell's client
 * rectangle, using the cell's font and display fore color.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid;
using jaltaRen.Framework.Common.Timezone;

namespace jaltaRen.WinForms.CustomControls
{
	/// <summary>
	/// Cell viewer that shows a UTC date and time in local time.
	/// </summary>
	public class UTCConverter : Xceed.Grid.ICellViewer
	{
        private string m_strTimeFormat;

		public UTCConverter()
		{
            m_strTimeFormat = "t";
		}

        public string TimeFormat
        {
            get
            {
                return m_strTimeFormat;
            }
            set
            {
                m_strTimeFormat = value;
            }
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
            string strDate = string.Empty;

            // DBNull gives empty text. Any other value must be a DateTime or the cast throws.
            // DateTime.MinValue is also shown as empty, and every other date goes through
            // LocalDateTime.ConvertToTimeFromUTC and the default ToString.
            if (!DBNull.Value.Equals(cell.Value))
			{
                DateTime date = (DateTime) cell.Value;
                strDate = date.Equals(DateTime.MinValue) ? "" : LocalDateTime.ConvertToTimeFromUTC(date).ToString();
            }

			StringFormat sFormat = new StringFormat(StringFormat.GenericDefault);
			sFormat.Alignment = StringAlignment.Near;
			using (sFormat)
			using (Brush tempBrush = new SolidBrush(cell.GetDisplayVisualStyle(VisualGridElementState.None).ForeColor))
			{
				e.Graphics.DrawString(strDate, cell.Font, tempBrush, e.ClientRectangle, sFormat);
			}

			return true;
		}
		#endregion
	}
}
