/*
 * Paints a duration centered in a cell. A double is read as minutes, and a TimeSpan is used as it
 * is. DisplayAsDouble chooses between decimal minutes rounded to two places and hh:mm:ss text. A
 * value of any other type paints an empty string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid;

namespace jaltaRen.WinForms.CustomControls
{
/// <summary>
/// XceedTimeSpanViewer
/// </summary>
	public class XceedTimeSpanViewer : Xceed.Grid.ICellViewer
    {
        private bool m_displayAsDouble; //Display will be 20.3 instead if 00:20:18 

        public XceedTimeSpanViewer()
        {
        }

        public bool DisplayAsDouble
        {
            get { return m_displayAsDouble; }
            set { m_displayAsDouble = value; }
        }

#region IXceedUIViewer Members
		int ICellViewer.GetFittedHeight(Cell cell, AutoHeightMode mode)
		{
			return 16;
		}

		int ICellViewer.GetFittedWidth(Cell cell)
		{
			return 0;
		}

		public bool PaintCellValue(GridPaintEventArgs e, Cell cell)
		{
			String s = String.Empty;
			if(cell.Value is double)
			{
				if (m_displayAsDouble == true)
				{
					double d = (double)cell.Value;
					s = System.Math.Round(d, 2).ToString();
				}
				else
				{
					// Example: 20.3 minutes becomes 20 minutes 18 seconds and is shown as
					// "00:20:18".
					TimeSpan t = TimeSpan.FromMinutes((double)cell.Value);
					s = FormatTimeSpan(t);
				}
			}
            else if (cell.Value is System.TimeSpan)
            {
                if (m_displayAsDouble == true)
                {
                    TimeSpan myTS = (TimeSpan)cell.Value;
                    // Example: a TimeSpan of 1 minute 20 seconds has TotalMinutes 1.333..., shown
                    // as "1.33".
                    s = System.Math.Round(myTS.TotalMinutes, 2).ToString();
                }
                else
                {
                    s = FormatTimeSpan((TimeSpan)cell.Value);
                }
            }
            
			using(Brush tempBrush = new SolidBrush(cell.ForeColor))
			{
				StringFormat sFormat = new StringFormat();
				sFormat.LineAlignment = StringAlignment.Center;
				sFormat.Alignment = StringAlignment.Center;
				e.Graphics.DrawString(s, cell.Font, tempBrush, cell.ClientRectangle, sFormat);
			}

			return true;
		}

		/// <summary>
		/// Pads each part to two digits; the hour part is not capped, so long durations give three
		/// or more hour digits.
		/// </summary>
		private string FormatTimeSpan(TimeSpan t)
		{
			String s = String.Empty;
			try
			{
				TimeSpan aTimeSpan = t;
				TimeSpan zero = new TimeSpan(0, 0, 0, 0, 0);
				if (aTimeSpan >= zero)
				{
                    int hours = aTimeSpan.Hours;

                    //The problem with using the Hours property directly is that:
                    //If the value of the Hours component is from 24-hours thru 27-hours on the corresponding negative time component, 
                    //the properties resets the value to zero instead of display 24 hours.
                    if (aTimeSpan.Days > 0)
                    {
                        // Example: 1 day 3 hours 5 minutes 7 seconds gives 24 + 3 = 27 hours and
                        // the text "27:05:07".
                        hours = (aTimeSpan.Days * 24) + hours;
                    }

                    s = (hours < 10 ? "0" + hours .ToString(): hours.ToString()) +
						":" + (aTimeSpan.Minutes < 10 ? "0" + aTimeSpan.Minutes.ToString() :  aTimeSpan.Minutes.ToString()) +
						":" + (aTimeSpan.Seconds < 10 ? "0" + aTimeSpan.Seconds.ToString()  :  aTimeSpan.Seconds.ToString());
				}
				else
				{
					// Any negative duration is shown as zero rather than with a sign.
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
