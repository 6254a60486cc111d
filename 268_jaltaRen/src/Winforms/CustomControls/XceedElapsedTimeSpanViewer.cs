using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid;

namespace jaltaRen.WinForms.CustomControls
{
/// <summary>
/// XceedElapsedTimeSpanViewer
/// </summary>
	public class XceedElapsedTimeSpanViewer : Xceed.Grid.ICellViewer
    {
#region ICellViewer Members
		int ICellViewer.GetFittedHeight(Cell aCell, AutoHeightMode aMode)
		{
			return 16;
		}

		int ICellViewer.GetFittedWidth(Cell aCell)
		{
			return 0;
		}

		/// <summary>
		/// Values that are not TimeSpan, DBNull included, draw an empty string, centred. Drawing
		/// errors are swallowed and the method still returns true.
		/// </summary>
		public bool PaintCellValue(GridPaintEventArgs aArgs, Cell aCell)
		{
			try
			{
				String s = String.Empty;
				if(aCell.Value is TimeSpan)
				{
					s = FormatTimeSpan((TimeSpan)aCell.Value);
				}
				using(Brush tempBrush = new SolidBrush(aCell.ForeColor))
				using(StringFormat sFormat = new StringFormat() {LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Center})
				{
					aArgs.Graphics.DrawString(s, aCell.Font, tempBrush,
						aCell.ClientRectangle , sFormat);
				}
			}
			catch(Exception)
			{
			}
			return true;
		}

        /// <summary>
        /// Format the TimeSpan.
        /// </summary>
		private static string FormatTimeSpan(TimeSpan aTimeSpan)
		{
			String s = String.Empty;
			try
			{
				if (aTimeSpan >= TimeSpan.Zero)
				{
                    int hours = aTimeSpan.Hours;

                    //The problem with using the Hours property directly is that:
                    //If the value of the Hours component is from 24-hours thru 27-hours on the corresponding negative time component, 
                    //the properties resets the value to zero instead of display 24 hours.
                    if (aTimeSpan.Days > 0)
                    {
                        hours = (aTimeSpan.Days * 24) + hours;
                    }

					s = String.Format("{0}:{1}:{2}", hours < 10 ? "0" + hours.ToString() : hours.ToString(),
						aTimeSpan.Minutes < 10 ? "0" + aTimeSpan.Minutes.ToString() : aTimeSpan.Minutes.ToString(),
						aTimeSpan.Seconds < 10 ? "0" + aTimeSpan.Seconds.ToString() :  aTimeSpan.Seconds.ToString());
				}
				else
				{
					s = "00:00:00";
				}
			}
			catch(Exception)
			{}
			return s;
		}
	}
#endregion
}
