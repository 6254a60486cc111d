/*
 * A horizontal scroll bar that maps a date range onto cells. Maximum is the whole range measured
 * in cells, and Value is the number of cells from the earliest date to the first visible date,
 * with the cell size taken from the current view's minutes per cell. The range can only widen, and
 * every change recomputes Maximum and then Value.
 */
using System.Windows.Forms;
using System;
using jaltaRen.CCS.Common;

namespace jaltaRen.CCS.Client.CustomControls
{
    public partial class HScrollBarDateTracker : System.Windows.Forms.HScrollBar
    {
        private const string FIRSTVISIBLE_TOOEARLY = "FirstVisibleDate is too early";
        private const string FIRSTVISIBLE_TOOLATE = "FirstVisibleDate is too late";

        private DateTime earliestDate;

        private DateTime latestDate;

        private ScheduleView view;

        private DateTime firstVisibleDate;

        public HScrollBarDateTracker()
        {
            InitializeComponent();

            DateTime firstOfMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

            // By default the range runs from the day before the first of this month to the first
            // of next month, in the one-month view.
            earliestDate = firstOfMonth.AddDays(-1);
            firstVisibleDate = DateTime.Today;
            latestDate = firstOfMonth.AddMonths(1);
            view = ScheduleView.OneMonth;
        }

        /// <summary>
        /// Update the scrollbar parameters based on all available info
        /// </summary>
        private void SetWidthOfScrollbar()
        {
            TimeSpan tsSpan = latestDate - earliestDate;

            // For example, a 32-day span is 46080 minutes; at 1440 minutes per cell that gives
            // Maximum = 32. The cast truncates any partial cell.
            int numOfCells = (int) ( tsSpan.TotalMinutes / view.GetMinutesPerCell() );

            this.Maximum = numOfCells;

            RefreshView();
        }

        #region Public Methods
        /// <summary>
        /// Only an earlier date widens the range; equal or later dates are ignored.
        /// </summary>
        public void SetEarliestDate(DateTime date)
        {
            if ( date >= earliestDate )
                return;

            earliestDate = date;

            SetWidthOfScrollbar();
        }
        
        /// <summary>
        /// Dates before the current latest date are ignored; an equal date still recomputes the
        /// width.
        /// </summary>
        public void SetLatestDate(DateTime date)
        {
            if ( date < latestDate )
                return;

            latestDate = date;

            SetWidthOfScrollbar();
        }

        public void SetFirstVisibleDate(DateTime date)
        {
            // Both bounds are inclusive, and a date outside them is dropped without any signal.
            if ( date < earliestDate || date > latestDate )
            {
                // Nothing to do if outside the valid range
                return;
            }

            firstVisibleDate = date;

            RefreshView();
        }

        /// <summary>
        /// Returns false and recomputes nothing when the view is already active.
        /// </summary>
        public bool ChangeViewTo(ScheduleView scheduleView)
        {
            if ( view == scheduleView )
                return false;

            view = scheduleView;

            SetWidthOfScrollbar();

            return true;
        }
        #endregion

        private void RefreshView( )
        {
            TimeSpan span = firstVisibleDate - earliestDate;

            int firstVisibleNum = (int) ( span.TotalMinutes / view.GetMinutesPerCell() );

            // Value is assigned only when it differs, so the scroll bar does not raise a change
            // for an unchanged position.
            if ( this.Value != firstVisibleNum )
            {
                this.Value = firstVisibleNum;
            }
        }
    }
}
