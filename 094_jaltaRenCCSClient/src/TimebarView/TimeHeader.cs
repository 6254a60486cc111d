/*
 * Draws a horizontal time ruler across the control: hour labels, tick marks, day labels and,
 * optionally, month labels, all measured from StartDateTime. SetViewParameters copies scale
 * settings from a ScheduleView into the properties, and each property setter invalidates only when
 * its value changes. OnPaint then walks one interval at a time from the interval boundary at or
 * before StartDateTime, drawing labels and ticks as it goes. While walking it collects day and
 * month spans as DateRectangle values and draws their labels and separators after the loop.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using jaltaRen.CCS.Common;
using System.ComponentModel;

namespace jaltaRen.CCS.Client.TimebarView
{
    public partial class TimeHeader : UserControl
    {
       
        #region Members

        /// <summary>
        /// Time shown at the left edge (x = 0); painting is skipped until it is later than
        /// 1970-01-01.
        /// </summary>
        private DateTime m_startDateTime;
        private bool m_paintMajorMarks = true;
        private bool m_use12HourFormat;
        private bool m_showMonth;
        /// <summary>
        /// Pixels per interval; together with m_minutesPerIntervals it sets the scale, e.g. 50 px
        /// per 30 minutes.
        /// </summary>
        private float m_intervalWidth = 50;
        private int m_minutesPerIntervals = 30;
        private int m_minorMarksEveryXMinutes = 30;
        private int m_majorMarksEveryXMinutes = 60;
        private bool m_showHours = true;
        private string m_dateFormat = "D";

        /// <summary>
        /// Pairs a label rectangle with a date whose time part is dropped in the constructor, so
        /// only the day is formatted when drawn.
        /// </summary>
        private struct DateRectangle
        {
            private RectangleF m_rectangle;
            private DateTime m_date;

            public DateRectangle(DateTime date, RectangleF rectangle)
            {
                m_rectangle = rectangle;
                m_date = date.Date;
            }

            public RectangleF Rectangle
            {
                get { return m_rectangle; }
            }

            public DateTime Date
            {
                get { return m_date; }
            }
        }

        #endregion

        #region Constructor

        public TimeHeader()
        {
            InitializeComponent();

            //Setting Standard Double Buffering
            this.DoubleBuffered = true;
            // ResizeRedraw is needed because tick positions and span widths depend on Width.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Major marks are fixed at 60 minutes. ShowMonth is always the inverse of ShowHours, so
        /// the header shows either hour labels or a month row, never both. Each setter that changes
        /// a value calls Invalidate, and the control paints later.
        /// </summary>
        internal void SetViewParameters(float CellWidth, ScheduleView scheduleView)
        {
            DateFormat = scheduleView.GetDateFormat();
            IntervalWidth = CellWidth;
            MajorMarksEveryXMinutes = 60;
            MinorMarksEveryXMinutes = scheduleView.GetMinorMarksEveryXMinutes();
            MinutesPerIntervals = scheduleView.GetMinutesPerCell();
            PaintMajorMarks = scheduleView.PaintMajorMarks();
            ShowHours = scheduleView.ShowSmallerDetails();
            ShowMonth = !ShowHours;
        }

        #endregion

        #region Non-DesignTime Properties

        public DateTime StartDateTime
        {
            get { return m_startDateTime; }
            set
            {
                if (m_startDateTime != value)
                {
                    m_startDateTime = value;
                    this.Invalidate();
                }
            }
        }

        #endregion

        #region DesignTime Properties

        /// <summary>
        /// Like the other setters, this one invalidates only when the value actually changes, so
        /// repeated equal assignments cause no repaint.
        /// </summary>
        [DefaultValue(30)]
        public int MinorMarksEveryXMinutes
        {
            get { return m_minorMarksEveryXMinutes; }
            set
            {
                if (m_minorMarksEveryXMinutes!=value)
                {
                    m_minorMarksEveryXMinutes = value;
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(true)]
        public bool PaintMajorMarks
        {
            get { return m_paintMajorMarks; }
            set
            {
                if (m_paintMajorMarks != value)
                {
                    m_paintMajorMarks = value;
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(60)]
        public int MajorMarksEveryXMinutes
        {
            get { return m_majorMarksEveryXMinutes; }
            set
            {
                if (m_majorMarksEveryXMinutes != value)
                {
                    m_majorMarksEveryXMinutes = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Hidden from the property grid; SetViewParameters sets it from the schedule's cell width.
        /// </summary>
        [DefaultValue(50)]
        [Browsable(false)]
        public float IntervalWidth
        {
            get { return m_intervalWidth; }
            set
            {
                if (m_intervalWidth != value)
                {
                    m_intervalWidth = value;
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(30)]
        public int MinutesPerIntervals
        {
            get { return m_minutesPerIntervals; }
            set
            {
                if (m_minutesPerIntervals != value)
                {
                    m_minutesPerIntervals = value;
                    this.Invalidate();
                }
            }

        }

        [DefaultValue(false)]
        public bool Use12HourFormat
        {
            get { return m_use12HourFormat; }
            set
            {
                if (m_use12HourFormat != value)
                {
                    m_use12HourFormat = value;
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(true)]
        public bool ShowHours
        {
            get { return m_showHours; }
            set
            {
                if (m_showHours != value)
                {
                    m_showHours = value;
                    this.Invalidate();
                }
            }
        }

        [DefaultValue("D")]
        public string DateFormat
        {
            get { return m_dateFormat; }
            set
            {
                if (m_dateFormat != value)
                {
                    m_dateFormat = value;
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(false)]
        public bool ShowMonth
        {
            get { return m_showMonth; }
            set
            {
                if (m_showMonth != value)
                {
                    m_showMonth = value;
                    this.Invalidate();
                }
            }
        }
        #endregion

        #region Paints

        /// <summary>
        /// Fills only the clip rectangle with BackColor, because OnPaintBackground is disabled.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Fill the entire area with the background color
            using (SolidBrush bBrush = new SolidBrush(BackColor))
                e.Graphics.FillRectangle(bBrush, e.ClipRectangle);

            // An unset StartDateTime (DateTime.MinValue) fails this test, so the control then
            // shows only its background.
            if (StartDateTime > new DateTime(1970, 1, 1))
            {

                // Rounds down to the previous interval boundary. Example: 08:47 with 30-minute
                // intervals gives 527 % 30 = 17, so the walk starts at 08:30. A boundary that
                // lands at :59 or :01 is then snapped onto the whole hour.
                DateTime intervalDateTime = StartDateTime.AddMinutes(-(StartDateTime.TimeOfDay.TotalMinutes % MinutesPerIntervals));
                if (intervalDateTime.Minute == 59)
                    intervalDateTime = intervalDateTime.AddMinutes(1);
                else if (intervalDateTime.Minute == 1)
                    intervalDateTime = intervalDateTime.AddMinutes(-1);
                List<DateRectangle> dates = new List<DateRectangle>();
                List<DateRectangle> monthes = new List<DateRectangle>();

                float lastHourWidth = 0, lastMonthWith = 0;
                // Negative offset of that boundary from the left edge. Example: 17 of 30 minutes
                // elapsed at 50 px per interval gives -28.3, so 08:30 sits off-screen and 09:00 is
                // at x = 21.7.
                float startPosition = -((float)StartDateTime.TimeOfDay.TotalMinutes % MinutesPerIntervals / MinutesPerIntervals) * IntervalWidth;
                Pen majorMarkPen = new Pen(this.ForeColor, 1.0F);
                Pen minorMarkPen = new Pen(this.ForeColor, 3.0F);
                SolidBrush textBrush = new SolidBrush(this.ForeColor);
                Pen columnPen = new Pen(this.ForeColor, 1.0F);
                StringFormat drawFormat = new StringFormat(StringFormat.GenericDefault);

                try
                {
                    columnPen.DashStyle = DashStyle.Dash;

                    drawFormat.Alignment = StringAlignment.Center;
                    drawFormat.LineAlignment = StringAlignment.Near;

                    // Runs one interval past the right edge so the last partly visible tick, label
                    // and span are still produced.
                    for (float startX = startPosition; startX < Width+IntervalWidth; startX += IntervalWidth, intervalDateTime = intervalDateTime.AddMinutes(MinutesPerIntervals))
                    {
                        // At midnight this closes the previous day's span, from lastHourWidth to
                        // this x, capped at Width, and labels it with the day before. The startX
                        // != 0 test stops a zero-width span when the view starts exactly at
                        // midnight. The day row moves to y = 30 when the month row occupies the
                        // top.
                        if (intervalDateTime.TimeOfDay.TotalHours == 0 && startX != 0)
                        // 12am
                        {
                            float width = (startX - lastHourWidth) > Width ? Width : (startX - lastHourWidth);
                            dates.Add(new DateRectangle(intervalDateTime.AddDays(-1), new RectangleF(lastHourWidth, (ShowMonth) ? 30 : 0, width, 15)));
                            lastHourWidth = startX;
                        }
                        // Closes the month span at any interval dated the 1st, labelling it with
                        // the last day of the previous month.
                        if (ShowMonth && intervalDateTime.Day == 1)
                        // last day of this month
                        {
                            float width = ((startX - lastMonthWith) > Width) ? Width : (startX - lastMonthWith);
                            monthes.Add(new DateRectangle(intervalDateTime.AddDays(-1), new RectangleF(lastMonthWith, 0, width, 15)));
                            lastMonthWith = startX;

                        }

                        // With a PointF and centre alignment, each whole-hour label is centred
                        // horizontally on its tick.
                        if (ShowHours == true && intervalDateTime.Minute == 0)
                        {
                            e.Graphics.DrawString(getFormatedHour(intervalDateTime), this.Font, textBrush, new PointF(startX, 30), drawFormat);
                        }

                        // Major takes precedence: with a 60-minute major and a 30-minute minor,
                        // 09:00 gets only the 3 px tick from y 45 to 53, and 09:30 gets the 1 px
                        // tick from y 49 to 53.
                        if (PaintMajorMarks && intervalDateTime.TimeOfDay.TotalMinutes % (MajorMarksEveryXMinutes) == 0)
                        {
                            e.Graphics.DrawLine(minorMarkPen, startX, 45, startX, 53);
                        }
                        else if (intervalDateTime.TimeOfDay.TotalMinutes % (MinorMarksEveryXMinutes) == 0)
                        {
                            e.Graphics.DrawLine(majorMarkPen, startX, 49, startX, 53);
                        }
                    }
                    // The last day span runs to the right edge. intervalDateTime is now one step
                    // past the final tick, so stepping back 10 minutes turns a 00:00 value into
                    // the previous day's date.
                    dates.Add(new DateRectangle(intervalDateTime.AddMinutes(-10), new RectangleF(lastHourWidth, (ShowMonth) ? 30 : 0, Width - lastHourWidth, 15)));
                    if (ShowMonth == true)
                    {
                        // If the walk ended on the 1st, the remaining span belongs to the previous
                        // month; otherwise it belongs to the current month.
                        if (intervalDateTime.Day == 1)
                            monthes.Add(new DateRectangle(intervalDateTime.AddDays(-1), new RectangleF(lastMonthWith, 0, Width - lastMonthWith, 15)));
                        else
                            monthes.Add(new DateRectangle(intervalDateTime, new RectangleF(lastMonthWith, 0, Width - lastMonthWith, 15)));

                    }
                    // Span labels are centred vertically inside their 15 px rectangles, whereas
                    // hour labels used Near.
                    drawFormat.LineAlignment = StringAlignment.Center;
                    foreach (DateRectangle dr in dates)
                    {
                        e.Graphics.DrawString(dr.Date.ToString(DateFormat), this.Font, textBrush, dr.Rectangle, drawFormat);
                        // Dashed day separators are drawn only without a month row. Spans starting
                        // at x = 0 get no line, so there is none at the left edge.
                        if (ShowMonth == false)
                            if (dr.Rectangle.X > 0) e.Graphics.DrawLine(columnPen, dr.Rectangle.X, dr.Rectangle.Y, dr.Rectangle.X, dr.Rectangle.Bottom);

                    }

                    foreach (DateRectangle dr in monthes)
                    {
                        e.Graphics.DrawString(dr.Date.ToString("MMMM yyyy"), this.Font, textBrush, dr.Rectangle, drawFormat);
                        if (dr.Rectangle.X > 0) e.Graphics.DrawLine(columnPen, dr.Rectangle.Left, dr.Rectangle.Top, dr.Rectangle.Left, dr.Rectangle.Bottom);

                    }
                }
                finally
                {
                    // The finally block releases the GDI objects even if drawing throws.
                    majorMarkPen.Dispose();
                    minorMarkPen.Dispose();
                    textBrush.Dispose();
                    columnPen.Dispose();
                    drawFormat.Dispose();
                }
            }
            // Called after the custom drawing, so Paint subscribers draw on top of the ruler.
            base.OnPaint(e);
           
        }

        /// <summary>
        /// Left empty because OnPaint fills its own background; this avoids a second erase and the
        /// flicker it causes.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e) { /* Disable Background Painting */ }

        #endregion


        /// <summary>
        /// In 12-hour mode only noon and midnight get a suffix: 12 gives "12pm", 0 gives "12am",
        /// and 15 gives "3". In 24-hour mode, 15 gives "15".
        /// </summary>
        private string getFormatedHour(DateTime dateTime)
        {
            if (m_use12HourFormat)
            {
                int hour = dateTime.Hour;
                if (hour == 12)
                {
                    return "12pm";
                }
                else if (hour == 0)
                {
                    return "12am";
                }
                else
                {
                    return (hour % 12).ToString();
                }
            }
            else
            {
                return dateTime.Hour.ToString();
            }
        }

        /// <summary>
        /// Disposes the designer container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

       
	}
}
