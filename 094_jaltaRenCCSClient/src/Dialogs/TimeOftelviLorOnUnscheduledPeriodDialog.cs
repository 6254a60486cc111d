using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.CCS.Client.Dialogs
{
    /// <summary>
    /// Asks whether a time-off request also covers the dates on which none of the employee's
    /// schedules has a shift: the dates are listed, all checked; OK gives each checked date as a
    /// whole-day span (TimeOffSpans), Cancel none.
    /// </summary>
    public class TimeOftelviLorOnUnscheduledPeriodDialog : Form
    {
        /// <summary>One unscheduled period to put under time off.</summary>
        public class TimeOffSpan
        {
            public TimeOffSpan(DateTime startDateTime, DateTime endDateTime)
            {
                StartDateTime = startDateTime;
                EndDateTime = endDateTime;
            }

            public DateTime StartDateTime { get; }

            public DateTime EndDateTime { get; }
        }

        private readonly CheckedListBox m_dates;

        public TimeOftelviLorOnUnscheduledPeriodDialog(List<DateTime> unscheduledDates)
        {
            Text = Strings.CaptionTimeoftelviLor;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(300, 260);

            Label prompt = new Label { Dock = DockStyle.Top, Height = 40, Text = "No schedule has a shift on these dates. Add time off for the checked dates?" };
            m_dates = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (DateTime date in unscheduledDates)
                m_dates.Items.Add(date.Date.ToShortDateString(), true);
            m_dates.Tag = unscheduledDates;

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right, Location = new Point(130, 6) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right, Location = new Point(215, 6) };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;

            Controls.Add(m_dates);
            Controls.Add(prompt);
            Controls.Add(buttons);
        }

        /// <summary>The checked dates, each from its midnight to the next.</summary>
        public List<TimeOffSpan> TimeOffSpans
        {
            get
            {
                List<DateTime> dates = (List<DateTime>)m_dates.Tag;
                List<TimeOffSpan> spans = new List<TimeOffSpan>();
                foreach (int index in m_dates.CheckedIndices)
                    spans.Add(new TimeOffSpan(dates[index].Date, dates[index].Date.AddDays(1)));
                return spans;
            }
        }
    }
}
