using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using jaltaRen.CCS.Common;
using jaltaRen.CCS.Data;
using jaltaRen.CCS.Data.BusinessObjects;

namespace jaltaRen.CCS.Client
{
    /// <summary>
    /// The totals strip under the main form's timebar view: one row a total (scheduled, on break,
    /// on ACD job, on non-ACD job, at work), one column a cell of the timebar view from
    /// StartDateTime, each the number of loaded time events that cover the cell's start.
    /// </summary>
    public class TotalsView : Control
    {
        private static readonly Totals[] s_rows = { Totals.Scheduled, Totals.OnBreak, Totals.OnACDJob, Totals.OnNonACDJob, Totals.AtWork };
        private int m_headerWidth = 150;
        private DateTime m_startDateTime = DateTime.Today;
        private float m_cellWidth = 60f;
        private int m_minutesPerCell = ScheduleView.OneDay.GetMinutesPerCell();

        public TotalsView()
        {
            DoubleBuffered = true;
            Height = s_rows.Length * RowHeight;
        }

        private int RowHeight => Font.Height + 4;

        /// <summary>Width of the totals' names, kept as wide as the timebar view's people list.</summary>
        public int HeaderWidth
        {
            get { return m_headerWidth; }
            set { m_headerWidth = value; Invalidate(); }
        }

        public DateTime StartDateTime
        {
            get { return m_startDateTime; }
            set { m_startDateTime = value; Invalidate(); }
        }

        public void SetScheduleView(ScheduleView scheduleView, float cellWidth)
        {
            m_minutesPerCell = scheduleView.GetMinutesPerCell();
            m_cellWidth = cellWidth;
            Invalidate();
        }

        /// <summary>The total at the moment over the loaded time events.</summary>
        internal static int Count(Totals total, DateTime moment)
        {
            int shifts = 0, breaks = 0, acdJobs = 0, nonAcdJobs = 0;
            foreach (PrimaryTimeEvent primary in SchedulingData.Instance.PrimaryTimeEventList)
            {
                if (primary.EventType != EventType.Shift || primary.StartDateTime > moment || primary.EndDateTime <= moment)
                    continue;
                shifts++;
                foreach (EmbeddedTimeEvent embedded in primary.EmbeddedTimeEvents)
                {
                    if (embedded.StartDateTime > moment || embedded.EndDateTime <= moment)
                        continue;
                    if (embedded.EventType == EventType.Break)
                        breaks++;
                    else if (embedded.EventType == EventType.Job)
                    {
                        ConfigurationData.tblJobTypeRow job = SchedulingData.Instance.ConfigurationData.tblJobType.FindByJobTypeID(embedded.EventTypeID);
                        if (job != null && job.IsACD)
                            acdJobs++;
                        else
                            nonAcdJobs++;
                    }
                }
            }
            switch (total)
            {
                case Totals.Scheduled: return shifts;
                case Totals.OnBreak: return breaks;
                case Totals.OnACDJob: return acdJobs;
                case Totals.OnNonACDJob: return nonAcdJobs;
                case Totals.AtWork: return shifts - breaks;
                default: return 0;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int rowHeight = RowHeight;
            using (Brush text = new SolidBrush(ForeColor))
            using (Pen grid = new Pen(SystemColors.ControlDark))
            {
                for (int r = 0; r < s_rows.Length; r++)
                {
                    int y = r * rowHeight;
                    e.Graphics.DrawString(s_rows[r].ToString(), Font, text, 2, y + 2);
                    e.Graphics.DrawLine(grid, 0, y + rowHeight - 1, Width, y + rowHeight - 1);
                    int cell = 0;
                    for (float x = m_headerWidth; x < Width && m_cellWidth > 0; x += m_cellWidth, cell++)
                    {
                        int count = Count(s_rows[r], m_startDateTime.AddMinutes(cell * m_minutesPerCell));
                        e.Graphics.DrawLine(grid, x, y, x, y + rowHeight);
                        e.Graphics.DrawString(count.ToString(), Font, text, x + 2, y + 2);
                    }
                }
            }
        }
    }
}
