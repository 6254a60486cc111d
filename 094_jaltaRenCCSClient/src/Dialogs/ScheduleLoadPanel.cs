using System;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.CCS.Client.Dialogs
{
    /// <summary>
    /// The small window shown while the main form loads the time events of a date span: the span,
    /// and a progress bar that SchedulingData's SpanLoadingProgress moves (ProgressChanged).
    /// </summary>
    public class ScheduleLoadPanel : Form
    {
        private readonly ProgressBar m_progress;

        public ScheduleLoadPanel(DateTime startDate, DateTime endDate)
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ControlBox = false;
            ClientSize = new Size(320, 64);
            Text = string.Format("{0} - {1}", startDate.ToShortDateString(), endDate.ToShortDateString());

            m_progress = new ProgressBar { Dock = DockStyle.Bottom, Height = 24 };
            Controls.Add(m_progress);
            Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "Loading schedules..." });
        }

        /// <summary>Shows current of total loaded.</summary>
        public void ProgressChanged(int current, int total)
        {
            m_progress.Maximum = System.Math.Max(1, total);
            m_progress.Value = System.Math.Max(0, System.Math.Min(current, m_progress.Maximum));
            m_progress.Refresh();
        }
    }
}
