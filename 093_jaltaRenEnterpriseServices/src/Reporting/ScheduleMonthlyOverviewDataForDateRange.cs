/*
 * Builds a schedule grid from one device and date-range query. SubmitForGeneration first caps the
 * range at 30 days. Generate then renames the first query table to tblRawData, counts the days,
 * builds a per-day header table and an employee-by-day table, moves the raw rows into that table
 * and drops the raw table. The steps share m_DataSet and m_TotalDaysInDateRange and must run in
 * this order, because both builders loop over the day count and TransformData writes into the
 * columns they created.
 */
using System;
using System.Data;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
	public class ScheduleMonthlyOverviewDataForDateRange : ReportSingleGUIDDeviceStartEndDate
	{
		private const string TABLE_RAW_DATA				= "tblRawData";
		private const string TABLE_COLUMN_HEADERS		= "tblColumnHeaders";
		private const string TABLE_REPORT_DATA			= "tblReportData";

		private const string COLUMN_DAY					= "Day";
		private const string COLUMN_MONTH				= "Month";
		private const string COLUMN_DAY_OF_WEEK			= "DayOfWeek";
		private const string COLUMN_EMPLOYEE_NAME		= "EMPLOYEE_NAME";
		private const string COLUMN_EVENT_STARTDATE		= "EVENT_STARTDATE_START_TIME";
		private const string COLUMN_EVENT_ENDDATE		= "EVENT_STARTDATE_END_TIME";
		private const string COLUMN_EVENT_TYPE			= "EVENT_TYPE";
		private const string TYPE_STRING				= "System.String";
		private const string COLUMN_DATA_FORMAT			= "{0}-{1}-DATA";
		private const string COLUMN_EVENT_FORMAT		= "{0}-{1}-EVENT_TYPE";

		private DataSet m_DataSet;
		/// <summary>
		/// Inclusive day count, set by SetTotalDaysInDateRange before either table builder reads
		/// it.
		/// </summary>
		private int m_TotalDaysInDateRange = 1;

		public ScheduleMonthlyOverviewDataForDateRange(Languages languageCode) : base(languageCode)
		{
		}

        public ScheduleMonthlyOverviewDataForDateRange() { }

		public override void SubmitForGeneration()
		{
			// TotalDays includes the time part, so 30.5 days is already capped; for example, start
			// Jan 1 and end Mar 1 becomes end Jan 31. A direct call to Generate skips this cap.
			if (m_EndDate.Subtract(m_StartDate).TotalDays > 30)
			{
				m_EndDate = m_StartDate.AddDays(30);
			}
			base.SubmitForGeneration ();
		}

		public override DataSet Generate()
		{
			// Execute
			m_DataSet = ReportingDAL.ExecuteSingleGUIDDeviceStartEndDateReport(m_DeviceKey,m_StartDate,m_EndDate,m_ReportIdentifier);
		
			// Rename the query table
			m_DataSet.Tables[0].TableName = TABLE_RAW_DATA;

			// Get the total number of days
			SetTotalDaysInDateRange();

			// Make the columns
			MakeTemplateHeaderRows();
			MakeReportDataTable();

			// Transform the data
			TransformData();

			// Destroy the source table
			m_DataSet.Tables.Remove(TABLE_RAW_DATA);

			return m_DataSet;
		}
		private void SetTotalDaysInDateRange()
		{
			TimeSpan daysInRange = m_EndDate.Subtract(m_StartDate);
			// The cast truncates and the +1 makes the count inclusive: Jan 1 00:00 to Jan 3 12:00
			// is 2.5 days, giving 3. Jan 1 18:00 to Jan 3 06:00 gives only 2, so Jan 3 gets no
			// columns, and TransformData needs each event to start on a counted day.
			m_TotalDaysInDateRange = (int)daysInRange.TotalDays + 1;
		}
		private void MakeTemplateHeaderRows()
		{
			int currentlySetMonth;
			int currentlySetDay;
			int currentlySetDayOfWeek;
			DataTable dt = new DataTable(TABLE_COLUMN_HEADERS);
			DataColumn dc;
			DateTime tempDate = m_StartDate;
			DataRow dr;

			dc = new DataColumn(COLUMN_MONTH,System.Type.GetType(TYPE_STRING));
			dt.Columns.Add(dc);

			dc = new DataColumn(COLUMN_DAY,System.Type.GetType(TYPE_STRING));
			dt.Columns.Add(dc);

			dc = new DataColumn(COLUMN_DAY_OF_WEEK,System.Type.GetType(TYPE_STRING));
			dt.Columns.Add(dc);


			// Make the dates
			for (int counter=1; counter <= m_TotalDaysInDateRange; counter ++)
			{
				currentlySetMonth = tempDate.Month;
				currentlySetDay = tempDate.Day;
				// DayOfWeek is 0 for Sunday, so the stored values run from 1 (Sunday) to 7
				// (Saturday), written into string columns as text.
				currentlySetDayOfWeek = ((int)tempDate.DayOfWeek) + 1;
				dr = dt.NewRow();
				dr[COLUMN_MONTH] = currentlySetMonth;
				dr[COLUMN_DAY] = currentlySetDay;
				dr[COLUMN_DAY_OF_WEEK] = currentlySetDayOfWeek;
				dt.Rows.Add(dr);
				tempDate = tempDate.AddDays(1);
			}
	
			// Add the table
			m_DataSet.Tables.Add(dt);
		}
		/// <summary>
		/// Adds EMPLOYEE_NAME and then, for each day, a DATA column and an EVENT_TYPE column named
		/// by month and day with no year or padding, such as 3-5-DATA for March 5. The names stay
		/// unique only while the range repeats no month and day.
		/// </summary>
		private void MakeReportDataTable()
		{
			DataTable dt = new DataTable(TABLE_REPORT_DATA);
			DateTime tempDate = m_StartDate;
			int currentlySetMonth;
			int currentlySetDay;

			// Add columns
			DataColumn dc = new DataColumn(COLUMN_EMPLOYEE_NAME,System.Type.GetType(TYPE_STRING));
			dt.Columns.Add(dc);

			// Make the dates
			for (int counter=1; counter <= m_TotalDaysInDateRange; counter ++)
			{
				currentlySetMonth = tempDate.Month;
				currentlySetDay = tempDate.Day;
				dc = new DataColumn(String.Format(COLUMN_DATA_FORMAT,currentlySetMonth.ToString(),currentlySetDay.ToString()),System.Type.GetType(TYPE_STRING));
				// TransformData finds a free slot by casting the cell to string and comparing it
				// with String.Empty. A DBNull would fail that cast, so unfilled cells must default
				// to empty.
				dc.DefaultValue = String.Empty;
				dt.Columns.Add(dc);
	
				dc = new DataColumn(String.Format(COLUMN_EVENT_FORMAT,currentlySetMonth.ToString(),currentlySetDay.ToString()),System.Type.GetType(TYPE_STRING));
				dc.DefaultValue = String.Empty;
				dt.Columns.Add(dc);
	
				tempDate = tempDate.AddDays(1);
			}

			// Add the table
			m_DataSet.Tables.Add(dt);
		}
		/// <summary>
		/// Each raw row becomes a time range in its start day's column. It goes into the first row
		/// for that employee whose column is still empty, or into a new row, so one employee's
		/// events on the same day stack into extra rows.
		/// </summary>
		private void TransformData()
		{
			string dataHeaderName;
			string eventTypeHeaderName;
			string timeRange;

			bool insertRow;

			int startMonth;
			int startDay;
			int startHour;
			int endHour;
			int startMinute;
			int endMinute;
			string displaySMinute;
			string displayEMinute;

			DataRow DestinationRow;
			DataRowView [] result;

			// Transfer the data
			foreach (DataRow sourceRow in m_DataSet.Tables[TABLE_RAW_DATA].Rows)
			{

				// Initialize the variables
				dataHeaderName = String.Empty;
				eventTypeHeaderName = String.Empty;
				timeRange = string.Empty;

				insertRow = false;

				// Make the event/data headers
				// {Month}-{Day}-DATA and {Month}-{Day}-EVENT_TYPE

				// Get data from table			
				startMonth = ((DateTime)sourceRow[COLUMN_EVENT_STARTDATE]).Month;
				startDay = ((DateTime)sourceRow[COLUMN_EVENT_STARTDATE]).Day;

				dataHeaderName = String.Format(COLUMN_DATA_FORMAT,startMonth.ToString(),startDay.ToString());
				eventTypeHeaderName = String.Format(COLUMN_EVENT_FORMAT,startMonth.ToString(),startDay.ToString());

				startHour = ((DateTime)sourceRow[COLUMN_EVENT_STARTDATE]).Hour;
				endHour = ((DateTime)sourceRow[COLUMN_EVENT_ENDDATE]).Hour;
				startMinute = ((DateTime)sourceRow[COLUMN_EVENT_STARTDATE]).Minute;
				endMinute = ((DateTime)sourceRow[COLUMN_EVENT_ENDDATE]).Minute;

				// fix the minute component of the date
				if (startMinute < 10)
				{
					displaySMinute = "0" + startMinute.ToString();
				}
				else
				{
					displaySMinute = startMinute.ToString();
				}
				if (endMinute < 10)
				{
					displayEMinute = "0" + endMinute.ToString();
				}
				else
				{
					displayEMinute = endMinute.ToString();
				}

				timeRange = String.Format("{0}:{1}-{2}:{3}",startHour.ToString(),displaySMinute,endHour.ToString(),displayEMinute);

				DestinationRow = null;

				// Find an existing row
				m_DataSet.Tables[TABLE_REPORT_DATA].DefaultView.Sort = COLUMN_EMPLOYEE_NAME;
				// FindRows searches on the view's Sort key, so Sort must be set first. Rows added
				// in earlier passes are found as well.
				result = m_DataSet.Tables[TABLE_REPORT_DATA].DefaultView.FindRows((string)sourceRow[COLUMN_EMPLOYEE_NAME]);

				// Does the row already exist ?
				if (result.Length > 0)
				{

					// Try to find a row where the column is empty
					for(int counter=0; counter < result.Length; counter ++)
					{
						// For example, two shifts for one employee on March 5 fill 3-5-DATA in the
						// first row and then in a new row; a March 6 shift then goes back into the
						// first row.
						if ((string)result[counter].Row[dataHeaderName] == String.Empty)
						{
							DestinationRow = result[counter].Row;
							break;
						}
					}
					if (DestinationRow == null)
					{
						// No row where the column is empty was found, so create one
						DestinationRow = m_DataSet.Tables[TABLE_REPORT_DATA].NewRow();
						insertRow = true;
					}
				}
				else
				{
					// No row found, make a new row
					DestinationRow = m_DataSet.Tables[TABLE_REPORT_DATA].NewRow();
					insertRow = true;
				}

				// Fill the row with data
				DestinationRow[dataHeaderName] = timeRange;
				DestinationRow[eventTypeHeaderName] = ((int)sourceRow[COLUMN_EVENT_TYPE]).ToString();
				DestinationRow[COLUMN_EMPLOYEE_NAME] = (string)sourceRow[COLUMN_EMPLOYEE_NAME];

				if (insertRow)
				{
					m_DataSet.Tables[TABLE_REPORT_DATA].Rows.Add(DestinationRow);
				}
			}

		}
	}
}
