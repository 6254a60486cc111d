using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace YourSiteExplorer.NestedDesignerHost
{
    /// <summary>
    /// The schedule condition's time-range picker: a start and an end time of day and an OK button
    /// that confirms them. Its value reads and writes the "start-end" text of a TimeRange
    /// (for example "08:00:00-17:30:00").
    /// </summary>
    public class StartEndTime : jaltaRen.CustomControls.CellUserControl
    {
        private readonly DateTimePicker dtpStart;
        private readonly DateTimePicker dtpEnd;
        private readonly Label lblStart;
        private readonly Label lblEnd;
        private readonly Button btnOK;

        public StartEndTime()
        {
            lblStart = new Label { AutoSize = true, Location = new Point(6, 9), Text = "Start" };
            lblEnd = new Label { AutoSize = true, Location = new Point(6, 39), Text = "End" };
            dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true, Location = new Point(50, 6), Width = 110 };
            dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true, Location = new Point(50, 36), Width = 110 };
            btnOK = new Button { Text = "OK", Location = new Point(172, 35), Width = 75 };
            btnOK.Click += (sender, e) => FireAddedEvent(this, e);
            Controls.AddRange(new Control[] { lblStart, dtpStart, lblEnd, dtpEnd, btnOK });
            Size = new Size(258, 70);
            SetStartAndEndTimes(string.Empty);
        }

        public TimeSpan StartTime
        {
            get { return dtpStart.Value.TimeOfDay; }
            set { dtpStart.Value = DateTime.Today.Add(value); }
        }

        public TimeSpan EndTime
        {
            get { return dtpEnd.Value.TimeOfDay; }
            set { dtpEnd.Value = DateTime.Today.Add(value); }
        }

        /// <summary>
        /// Takes the "start-end" text that TimeRange.ToString gives; text that does not hold two
        /// times leaves the picker at midnight to midnight.
        /// </summary>
        public void SetStartAndEndTimes(string value)
        {
            TimeSpan start = TimeSpan.Zero, end = TimeSpan.Zero;
            string[] parts = (value ?? string.Empty).Split('-');
            if (parts.Length != 2
                || !TimeSpan.TryParse(parts[0].Trim(), CultureInfo.InvariantCulture, out start)
                || !TimeSpan.TryParse(parts[1].Trim(), CultureInfo.InvariantCulture, out end))
            {
                start = end = TimeSpan.Zero;
            }
            StartTime = start;
            EndTime = end;
        }
    }
}
