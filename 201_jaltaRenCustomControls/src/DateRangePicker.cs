/*
 * Hosts a month calendar, a yearly-recurrence checkbox and an add button that raises
 * FireAddedEvent when clicked. Date clicks either replace the selection or toggle dates in it,
 * depending on the multi-select flag. Each time the control is shown, its selection resets to
 * today; it hides itself when focus leaves and the pointer is outside its panel. Dates are
 * converted to and from strings, and the checkbox decides between a full date and a month-and-day
 * value that recurs yearly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace jaltaRen.CustomControls
{
	public partial class DateRangePicker : CellUserControl
	{
		private bool m_multiSelectEnabled;

		/// <summary>
		/// The parameterless form turns multi-select on.
		/// </summary>
		public DateRangePicker() : this(true) { }

		public DateRangePicker(bool allowMultiSelect)
		{
			InitializeComponent();
			m_multiSelectEnabled = allowMultiSelect;
            this.Leave += DateRangePicker_Leave;
            this.VisibleChanged += DateRangePicker_VisibleChanged;
      
            // These run after InitializeComponent, so they replace the header values the designer
            // assigned.
            dtPicker.HeaderEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(242)))), ((int)(((byte)(255)))));
            dtPicker.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dtPicker.HeaderHeight = 20;
            dtPicker.HeaderStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(209)))), ((int)(((byte)(252)))));
            dtPicker.HeadForeColor = System.Drawing.SystemColors.ControlText;
		}

        void DateRangePicker_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // Each time the control becomes visible, it takes the default UI culture and
                // discards any earlier selection in favour of today.
                dtPicker.Culture = CultureInfo.DefaultThreadCurrentUICulture;

                var date = DateTime.Today;
                dtPicker.SelectedDates = new DateTime[] {date};
                Focus();
            }
        }

        void DateRangePicker_Leave(object sender, EventArgs e)
        {
            var mousePos = Control.MousePosition;
            // The panel's bounds are converted to screen coordinates so they can be compared with
            // Control.MousePosition, which is also in screen coordinates.
            var panelSize = new System.Drawing.Rectangle(pnlDate.PointToScreen(System.Drawing.Point.Empty), pnlDate.Size);

            // With multi-select off, losing focus never hides the control or raises the leave
            // event.
            if (!panelSize.Contains(mousePos) && AllowMultiSelect)
            {
                Visible = false;
                FireLeaveUserControlEvent(sender, e);
            }
        }

		private void btnAddDate_Click(object sender, EventArgs e)
		{
			FireAddedEvent(sender, e);
		}

		public bool IsEveryYear
        {
			get { return chkReoccur.Checked;}
            set { chkReoccur.Checked = value; }
        }

		public DateTime[] BoldedDates
        {
			get { return dtPicker.SelectedDates; }
        }

		public bool AllowMultiSelect
        {
			get {return m_multiSelectEnabled;}
			set {m_multiSelectEnabled = value;}
        }

		/// <summary>
		/// Sets the defaults.
		/// </summary>
		public void SetDefaults()
		{
			chkReoccur.Checked = false;
			dtPicker.SelectedDates = new DateTime[0];
		}

		/// <summary>
		/// Gets the type of the datapoints,
		/// if the value is 'MMMM dd' then the bolded list is reoccur yearly.
		/// if the value is 'D' then the bolded list is not reoccur.
		/// </summary>
		/// <returns></returns>
        public string GetDateFormat()
        {
			// For 20 Nov 2015, "D" gives the culture's long date, and "MMMM dd" gives "November
			// 20" under en-US.
			var format = "D";
            if (chkReoccur.Checked)
            {
                format = "MMMM dd";
            }

            return format;
        }

		/// <summary>
		/// Gets the data as string.
		/// </summary>
		/// <param name="date">The date.</param>
		/// <returns></returns>
		public string GetDateAsString(DateTime date)
        {
            return date.ToString(GetDateFormat());
        }

		/// <summary>
		/// Selects the date.
		/// </summary>
		/// <param name="date">The date.</param>
		public void SelectDate(string date)
        {
            // DateTime.Parse throws on text it cannot read, and a month-day string such as
            // "November 20" gets the current year.
            var dt = DateTime.Parse(date);
            dtPicker.SelectedDates = new DateTime[] {dt};
            // Exactly two space-separated parts marks a yearly value: "November 20" checks the
            // box, while a long date like "Friday, November 20, 2015" clears it.
            if (date.Split(' ').Length == 2)
            {
                chkReoccur.Checked = true;
            }
            else
            {
                chkReoccur.Checked = false;
            }
        }

        private void dtPicker_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
        {
            if (m_multiSelectEnabled)
            {
                DateSelectedMultiSelectEnabled(e);
            }
            else
            {
                DateSelectedMultiSelectDisabled(e);
            }
        }

        private void DateSelectedMultiSelectDisabled(System.Windows.Forms.DateRangeEventArgs e)
        {
            dtPicker.SelectedDates = new DateTime[] { e.Start };
        }

        private void DateSelectedMultiSelectEnabled(System.Windows.Forms.DateRangeEventArgs e)
        {
            // A plain click replaces the selection with the clicked day, and clicking the only
            // selected day clears it. Ctrl-click toggles the day: {3,5} becomes {3} when 5 is
            // Ctrl-clicked.
            var selectedDates = new List<DateTime>();
            var lsDates = new List<DateTime>(dtPicker.SelectedDates);
            // Equality means Ctrl alone; Ctrl+Shift takes the plain-click path.
            if (Control.ModifierKeys == Keys.Control)
            {
                selectedDates = lsDates;
            } else if (lsDates.Contains(e.Start.Date) && lsDates.Count == 1)
            {
                dtPicker.SelectedDates = new DateTime[0];
                return;
            }

            if (selectedDates.Contains(e.Start.Date))
            {
                selectedDates.Remove(e.Start.Date);
            }
            else
            {
                selectedDates.Add(e.Start.Date);
            }

            // Sorting keeps BoldedDates in ascending order.
            selectedDates.Sort();
            dtPicker.SelectedDates = selectedDates.ToArray();
        }

        private void dtPicker_Load(object sender, EventArgs e)
        {

        }
	}
}
