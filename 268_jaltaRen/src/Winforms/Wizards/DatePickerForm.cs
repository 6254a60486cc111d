using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace jaltaRen.WinForms.Wizards
{
	/// <summary>
	/// Dialog that turns a date range and the checked weekdays into a list of days. Nothing is
	/// computed until OK is pressed.
	/// </summary>
	public class DatePickerForm: System.Windows.Forms.Form
	{
		DateTime m_startDate;
		DateTime m_endDate;
		ArrayList m_dateArray;
		private System.Windows.Forms.DateTimePicker dateTimePicker_Start;
		private System.Windows.Forms.DateTimePicker dateTimePicker_End;
		private System.Windows.Forms.Label label_StartDate;
		private System.Windows.Forms.Label label_EndDate;
		private System.Windows.Forms.Label label_DaysToInclude;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.CheckedListBox checkedListBox_Days;
		private System.ComponentModel.Container components = null;
		NameValueCollection days = new NameValueCollection(7);

		/// <summary>
	    /// Constructor
	    /// </summary>
		public DatePickerForm()
		{
			InitializeComponent();
		}

		/// <summary>
	    /// Returns an ArrayList containing each date within the range chosen by the user that falls on one of the checked days.
	    /// </summary>
		public ArrayList SelectedDates
		{
			// Null until OK has been pressed once. Cancel empties an existing list but leaves a
			// null list null.
			get{return m_dateArray;}
		}

		/// <summary>
	    /// The start date for the task.
	    /// </summary>
		public DateTime StartDate
		{
			get{return m_startDate;}
			// Values set here do not preset the pickers, and pressing OK overwrites them with the
			// picker values.
			set{m_startDate = value;}
		}

		/// <summary>
	    /// The end date for the tasks.
	    /// </summary>
		public DateTime EndDate
		{
			get{return m_endDate;}
			set{m_endDate = value;}
		}

		/// <summary>
	    /// Clean up any resources being used.
	    /// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
	    /// Required method for Designer support -
	    /// do not modify the contents of this method with the code editor.
	    /// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatePickerForm));
			this.dateTimePicker_Start = new System.Windows.Forms.DateTimePicker();
			this.dateTimePicker_End = new System.Windows.Forms.DateTimePicker();
			this.label_StartDate = new System.Windows.Forms.Label();
			this.label_EndDate = new System.Windows.Forms.Label();
			this.label_DaysToInclude = new System.Windows.Forms.Label();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.checkedListBox_Days = new System.Windows.Forms.CheckedListBox();
			this.SuspendLayout();
			this.dateTimePicker_Start.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			resources.ApplyResources(this.dateTimePicker_Start, "dateTimePicker_Start");
			this.dateTimePicker_Start.Name = "dateTimePicker_Start";
			this.dateTimePicker_Start.Value = new System.DateTime(2003, 10, 29, 0, 0, 0, 0);
			this.dateTimePicker_Start.ValueChanged += new System.EventHandler(this.dateTimePicker_Start_ValueChanged);
			this.dateTimePicker_End.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			resources.ApplyResources(this.dateTimePicker_End, "dateTimePicker_End");
			this.dateTimePicker_End.Name = "dateTimePicker_End";
			this.dateTimePicker_End.Value = new System.DateTime(2003, 10, 29, 0, 0, 0, 0);
			resources.ApplyResources(this.label_StartDate, "label_StartDate");
			this.label_StartDate.Name = "label_StartDate";
			resources.ApplyResources(this.label_EndDate, "label_EndDate");
			this.label_EndDate.Name = "label_EndDate";
			resources.ApplyResources(this.label_DaysToInclude, "label_DaysToInclude");
			this.label_DaysToInclude.Name = "label_DaysToInclude";
			resources.ApplyResources(this.button_OK, "button_OK");
			this.button_OK.Name = "button_OK";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.button_Cancel, "button_Cancel");
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			this.checkedListBox_Days.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.checkedListBox_Days.Items.AddRange(new object[] {
                                                                     resources.GetString("checkedListBox_Days.Items"),
                                                                     resources.GetString("checkedListBox_Days.Items1"),
                                                                     resources.GetString("checkedListBox_Days.Items2"),
                                                                     resources.GetString("checkedListBox_Days.Items3"),
                                                                     resources.GetString("checkedListBox_Days.Items4"),
                                                                     resources.GetString("checkedListBox_Days.Items5"),
                                                                     resources.GetString("checkedListBox_Days.Items6")});
			resources.ApplyResources(this.checkedListBox_Days, "checkedListBox_Days");
			this.checkedListBox_Days.Name = "checkedListBox_Days";
			this.AcceptButton = this.button_OK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.button_Cancel;
			this.Controls.Add(this.checkedListBox_Days);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.label_DaysToInclude);
			this.Controls.Add(this.label_EndDate);
			this.Controls.Add(this.label_StartDate);
			this.Controls.Add(this.dateTimePicker_End);
			this.Controls.Add(this.dateTimePicker_Start);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DatePickerForm";
			this.Load += new System.EventHandler(this.DatePickerForm_Load);
			this.ResumeLayout(false);
		}
		#endregion

		#region EventHandlers
		/// <summary>
	    /// Initializes the time pickers with the current date and time when the form initially loads.
		/// </summary>
		private void DatePickerForm_Load(object sender, System.EventArgs e)
		{
			// All days start checked.
			loadDays();
			// This fires the start picker's ValueChanged handler, which copies the value to the
			// end picker.
			this.dateTimePicker_Start.Value = System.DateTime.Now;
			this.dateTimePicker_End.Value = System.DateTime.Now;
		}

		/// <summary>
	    /// Closes the form.  The start date and the end date settings for the form can be accessed by 
	    /// with properties.
		/// </summary>
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			getDateRanges();
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}
		#endregion

		#region Private Methods

		/// <summary>
	    /// Loads a NameValueCollection with days of the week and their corresponding index value within the DateTime object.  It serves two purposes:
	    /// <br>1)  It loads a collection of all days of the week that we ned to enumerate over.</br>
	    /// <br>2)  It avoids us having to do a SWITCH to set an ArrayList with the appropriate dates.</br>
		/// </summary>
		private void loadDays()
		{
			// Items must be in DayOfWeek order with Sunday first, because getDateRanges looks up
			// keys by position. Item texts must be distinct, since NameValueCollection merges a
			// repeated name into one key and shifts the later positions.
			days.Add(this.checkedListBox_Days.Items[0].ToString(), "0");
			days.Add(this.checkedListBox_Days.Items[1].ToString(), "1");
			days.Add(this.checkedListBox_Days.Items[2].ToString(), "2");
			days.Add(this.checkedListBox_Days.Items[3].ToString(), "3");
			days.Add(this.checkedListBox_Days.Items[4].ToString(), "4");
			days.Add(this.checkedListBox_Days.Items[5].ToString(), "5");
			days.Add(this.checkedListBox_Days.Items[6].ToString(), "6");
			this.checkedListBox_Days.Items.Clear();

			IEnumerator d = days.GetEnumerator();
			while (d.MoveNext())
			{
				this.checkedListBox_Days.Items.Add(d.Current.ToString(), true);
			}
		}

		/// <summary>
	    /// Enumerates over the range of dates in the form and populates an ArrayList with each date in the range that falls on a checked day.
		/// </summary>
		private void getDateRanges()
		{
			m_startDate = this.dateTimePicker_Start.Value;
			m_endDate = this.dateTimePicker_End.Value;
			DateTime enumDate = m_startDate;

			if (m_dateArray == null)
			{
				m_dateArray = new ArrayList();
			}

			m_dateArray.Clear();
			// Both values carry a time of day, so the comparison includes it. An end before the
			// start gives an empty list, and equal values give one date if its day is checked.
			while (enumDate <= m_endDate)
			{
				// GetKey takes a position, so Wednesday (3) gives the fourth item's text.
				string enumDay = this.days.GetKey((int)enumDate.DayOfWeek);
				if (this.checkedListBox_Days.CheckedItems.Contains(enumDay))
				{
					m_dateArray.Add(enumDate);
				}
				enumDate = enumDate.AddDays(1);
			}

			m_dateArray.TrimToSize();
		}
		#endregion

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			if (m_dateArray != null)
			{
				m_dateArray.Clear();
			}
			this.Close();
		}

		private void dateTimePicker_Start_ValueChanged(object sender, System.EventArgs e)
		{
			// Any change to the start resets the end to the same value.
			this.dateTimePicker_End.Value = this.dateTimePicker_Start.Value;
		}
	}
}
