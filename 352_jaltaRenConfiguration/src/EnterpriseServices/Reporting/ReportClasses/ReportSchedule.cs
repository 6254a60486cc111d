/*
 * Loads, reschedules and saves report schedules, and runs every schedule whose next run date has
 * passed. ProcessPendingReportSchedules gets the keys of due schedules, then for each one
 * constructs a ReportSchedule, calls Load, Execute and Save, and records the outcome in a
 * DSReportScheduleProcessing row. Load fills a DSReporting with the schedule and its auto-mail
 * devices and caches the first schedule row in m_ScheduleRow. Save computes RunNextDate from the
 * run-time rule and the start interval, writes the row as an add or an update, and reloads it.
 * Nearly every instance member reads m_ScheduleRow, so Load or the DSReporting constructor must
 * run first.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.DataAccess;
using jaltaRen.DataAccess.Commands.Reporting;
using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;

using Languages = jaltaRen.Lookup.Languages;
namespace jaltaRen.Configuration.EnterpriseServices.Reporting.ReportClasses
{
	public class ReportSchedule
	{

		private Guid m_ScheduleUniqueID;
		private DSReporting m_DSReporting;
		/// <summary>
		/// Cached first row of the schedule table. It stays null until Load or the DSReporting
		/// constructor sets it, and every property and date helper reads it.
		/// </summary>
		private DSReporting.proc_ReportingService_GetSingleReportScheduleRow m_ScheduleRow;
		private IEnterpriseConfigService m_configSvc;
		/// <summary>
		/// Defaults used by the constructors that take no culture string; the (Guid, string)
		/// constructor overwrites both.
		/// </summary>
		private readonly string m_CultureString = "en-US";
		private readonly Languages m_Language = Languages.English_UnitedStates;
		
		/// <summary>
		/// Fills the single-schedule table with every schedule whose next run date is before the
		/// server's current local time. It returns their Pkey values in an ArrayList as boxed
		/// Guids. If a row fails the cast, the exception is traced and rethrown, so the whole call
		/// fails.
		/// </summary>
		public static ArrayList GetReportScheduleGuidsToBeRun()
		{
			ArrayList alKeys = new ArrayList();
			Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDate cmd = new Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDate();
			cmd.PIn_CurrentServerDate = DateTime.Now;
			DSReporting ds = new DSReporting();
			ds.EnforceConstraints = false;
			cmd.FillDataSet(ds,ds.proc_ReportingService_GetSingleReportSchedule.TableName);
			foreach (DataRow row in ds.proc_ReportingService_GetSingleReportSchedule.Rows)
			{
				try
				{
					DSReporting.proc_ReportingService_GetSingleReportScheduleRow scheduleRow = (DSReporting.proc_ReportingService_GetSingleReportScheduleRow)row;
					alKeys.Add(scheduleRow.Pkey);
				}
				catch(Exception ex)
				{                    
					Trace.WriteLine(ex.Message);
					throw;
				}
			}
			return alKeys;
		}

		/// <summary>
		/// Each due key gets exactly one processing row, whether the schedule succeeds or fails, so
		/// the returned count equals the number of due keys. ProcessingComplete starts false and is
		/// set from HasProcessingError only after Execute returns.
		/// </summary>
		public static int ProcessPendingReportSchedules()
		{
			DSReportScheduleProcessing pendingScheduleDS = new DSReportScheduleProcessing();

			ArrayList al = ReportSchedule.GetReportScheduleGuidsToBeRun();

			foreach (object obj in al)
			{

				DSReportScheduleProcessing.tblReportScheduleProcessingRow row = pendingScheduleDS.tblReportScheduleProcessing.NewtblReportScheduleProcessingRow();
				
				row.ProcessingComplete = false;		// default
				
				ReportSchedule schedule = null;
				
				try
				{

					Guid key = (Guid)obj;
					row.ScheduleID = key;

					// This constructor also sets the current thread's UI culture, which stays set
					// for the rest of the loop.
					schedule = new ReportSchedule(key,"en-US");
					schedule.Load();
				    row.ScheduleName = schedule.Name;
				    row.PreviousRunDate = schedule.RunNextDate;
					schedule.Execute();

				    row.ProcessingComplete = (! schedule.HasProcessingError);
				}
				catch (Exception ex)
				{
					row.ProcessingComplete = false;
					row.ExceptionStackTraces = ex.ToString();
					// Leaving the iteration with continue still runs the finally block, so a
					// failed schedule's row is still added, with its exception text.
					continue;
				}
				finally
				{
					// Runs even when Load failed; schedule or its row may then still be null.
					// Saving recalculates the next run date, so a schedule that ran is not picked
					// up again straight away.
					if (schedule != null && schedule.m_ScheduleRow != null)
					{
						row.NewRunDate = schedule.RunNextDate;
						schedule.Save();
					}
					pendingScheduleDS.tblReportScheduleProcessing.Rows.Add(row);
				}
			}
			// Marks all added rows as unchanged; only the row count leaves this method.
			pendingScheduleDS.AcceptChanges();
			return pendingScheduleDS.tblReportScheduleProcessing.Count;
		}

		/// <summary>
		/// Wraps a data set that already holds a schedule row, for example a new one to be added.
		/// The key is taken from that row so that the reload in Save finds it again.
		/// </summary>
		public ReportSchedule(DSReporting ds)
		{
			m_DSReporting = ds;
			SetScheduleRow();
			m_ScheduleUniqueID = m_ScheduleRow.Pkey;

		}
		public ReportSchedule(Guid scheduleID, String cultureString)
		{
			m_CultureString = cultureString;
			m_Language = jaltaRen.Lookup.Utility.getLanguageEnumForCultureString(m_CultureString);
			m_ScheduleUniqueID = scheduleID;
			ChangeThreadCulture();
		}

		/// <summary>
		/// Leaves m_ScheduleRow null, so Load must run before any property or Save.
		/// </summary>
		public ReportSchedule(Guid scheduleID)
		{
			m_ScheduleUniqueID = scheduleID;
		}

		/// <summary>
		/// The order matters: SetScheduleRow needs the filled table, and TranslateDataSet writes
		/// descriptions into that row. If no schedule row comes back, Rows[0] throws.
		/// </summary>
		public DSReporting Load()
		{
			SetDataSet();
			SetScheduleRow();
			TranslateDataSet();
			return m_DSReporting;
		}


		/// <summary>
		/// RunNextDate is recomputed first, so the stored value reflects the current time. Added
		/// rows go through the add call; otherwise any modified row goes through the update call;
		/// with neither, nothing is written. The returned data set comes from a fresh Load, which
		/// replaces m_DSReporting and m_ScheduleRow.
		/// </summary>
		public DSReporting Save()
		{
			SetRunNextDate();

			if (m_DSReporting.proc_ReportingService_GetSingleReportSchedule.GetChanges(DataRowState.Added) != null)
			{
				ReportingDAL.AddReportSchedule(m_DSReporting);
			}
			else if (m_DSReporting.HasChanges(DataRowState.Modified))
			{
				ReportingDAL.UpdateReportSchedule(m_DSReporting);
			}
			return Load();
		}


		/// <summary>
		/// Reads the reports linked to this schedule into an untyped table by stored procedure,
		/// then converts them to display rows in this schedule's language. The adapter opens and
		/// closes the connection itself.
		/// </summary>
		public DSClientReportDisplay GetReportsForScheduleForDisplay()
		{
			SqlCommand sStoreProc = new SqlCommand("proc_ReportingService_GetBaseReportsForSchedule",new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()));
			sStoreProc.CommandType = CommandType.StoredProcedure;
			SqlParameter pr1 = new SqlParameter("@FKSchedule",m_ScheduleUniqueID);
			sStoreProc.Parameters.Add(pr1);

			SqlDataAdapter da = new SqlDataAdapter(sStoreProc);
			DataTable ds = new DataTable();

			da.Fill(ds);

			return ReportListHelper.FillDisplayDataSetForReportsDataSet(ds,m_Language);
		}


		/// <summary>
		/// The finally block recalculates RunNextDate even when the date-range calculation throws.
		/// </summary>
		public void Execute()
		{
			try
			{
				Console.WriteLine(m_ScheduleUniqueID.ToString());
				DateTime startDate;
				DateTime endDate;
				this.CalculateDateRange(out startDate, out endDate);
			}
			finally
			{
				SetRunNextDate();
			}
		}

		public void Execute(DateTime startDate, DateTime endDate)
		{
		}


		/// <summary>
		/// Created on first use and reused by this instance.
		/// </summary>
		public IEnterpriseConfigService ConfigSvc
		{
			get
			{
				if (m_configSvc==null)
				{
					m_configSvc = ServiceFactory.Configuration.CreateEnterpriseConfigService();
				}

				return m_configSvc;
			}
		}


		/// <summary>
		/// Maps FKTimeSpan to a start and end date taken from the current local date with the time
		/// cut off. Any value not listed falls back to today for both ends.
		/// </summary>
		private void CalculateDateRange(out DateTime startDate, out DateTime endDate)
		{
			switch((TimeSpans)m_ScheduleRow.FKTimeSpan)
			{
				case TimeSpans.CurrentDay :
					startDate = DateTime.Now.Date;
					endDate = startDate;
					break;
				case TimeSpans.CurrentMonthToDate :
					startDate = new System.DateTime(System.DateTime.Now.Year,System.DateTime.Now.Month,1).Date;
					endDate = System.DateTime.Now.Date; 
					break;
				// Needs FromDate to be set on the schedule row.
				case TimeSpans.FromGivenStartDateToCurrentDate :
					startDate = m_ScheduleRow.FromDate.Date;
					endDate = System.DateTime.Now.Date; 
					break;
				// For a run on 10 March: excluding the run day gives 5 to 9 March, and including
				// it gives 5 to 10 March.
				case TimeSpans.Previous5DaysExcludingRunDay :
					startDate = System.DateTime.Now.AddDays(-5).Date;
					endDate = System.DateTime.Now.AddDays(-1).Date;
					break;
				case TimeSpans.Previous5DaysIncludingRunDay :
					startDate = System.DateTime.Now.AddDays(-5).Date;
					endDate = System.DateTime.Now.Date;
					break;
				case TimeSpans.Previous7DaysExcludingRunDay :
					startDate = System.DateTime.Now.AddDays(-7).Date;
					endDate = System.DateTime.Now.AddDays(-1).Date;
					break;
				case TimeSpans.Previous7DaysIncludingRunDay :
					startDate = System.DateTime.Now.AddDays(-7).Date;
					endDate = System.DateTime.Now.Date;
					break;
				case TimeSpans.PreviousDay :
					startDate = System.DateTime.Now.AddDays(-1).Date;
					endDate = startDate;
					break;
				case TimeSpans.PreviousMonth :
					startDate = new System.DateTime(System.DateTime.Now.AddMonths(-1).Year, System.DateTime.Now.AddMonths(-1).Month,1).Date;
					// The first of the previous month plus one month minus one day is that month's
					// last day; a run on 15 March gives 1 February to 28 or 29 February.
					endDate = new System.DateTime(System.DateTime.Now.AddMonths(-1).Year, System.DateTime.Now.AddMonths(-1).Month,1).AddMonths(1).AddDays(-1).Date;
					break;
				case TimeSpans.YearToDate :
					startDate = new System.DateTime(System.DateTime.Now.Year,1,1).Date;
					endDate = System.DateTime.Now.Date;
					break;
				// The forward-looking cases start today and end that many days or calendar months
				// after today.
				case TimeSpans.Next5Days :
					startDate = System.DateTime.Now.Date;
					endDate = System.DateTime.Now.Date.AddDays(5);
					break;
				case TimeSpans.Next7Days :
					startDate = System.DateTime.Now.Date;
					endDate = System.DateTime.Now.Date.AddDays(7);
					break;
				case TimeSpans.Next14Days :
					startDate = System.DateTime.Now.Date;
					endDate = System.DateTime.Now.Date.AddDays(14);
					break;
				case TimeSpans.Next21Days :
					startDate = System.DateTime.Now.Date;
					endDate = System.DateTime.Now.Date.AddDays(21);
					break;
				case TimeSpans.NextMonth :
					startDate = System.DateTime.Now.Date;
					endDate = System.DateTime.Now.Date.AddMonths(1);
					break;
				case TimeSpans.Next2Months :
					startDate = System.DateTime.Now.Date;
					endDate = System.DateTime.Now.Date.AddMonths(2);
					break;
				case TimeSpans.Next3Months :
					startDate = System.DateTime.Now.Date;
					endDate = System.DateTime.Now.Date.AddMonths(3);
					break;
				case TimeSpans.Next6Months :
					startDate = System.DateTime.Now.Date;
					endDate = System.DateTime.Now.Date.AddMonths(6);
					break;
				default:
					startDate = System.DateTime.Now.Date;
					endDate = System.DateTime.Now.Date;
					break;
			}
		}


		/// <summary>
		/// Changes the UI culture of the calling thread, not just this object, so later work on
		/// that thread is affected too.
		/// </summary>
		private void ChangeThreadCulture()
		{
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(m_CultureString);
		}
		/// <summary>
		/// Both commands fill tables in one new data set: the schedule row and the schedule's
		/// auto-mail devices.
		/// </summary>
		private void SetDataSet()
		{
			m_DSReporting = new DSReporting();
			m_DSReporting.EnforceConstraints = false;
			Cmd_proc_ReportingService_GetSingleReportSchedule cmd = new Cmd_proc_ReportingService_GetSingleReportSchedule();
			cmd.PIn_ScheduleID = (SqlGuid)m_ScheduleUniqueID;
			cmd.FillDataSet(m_DSReporting,m_DSReporting.proc_ReportingService_GetSingleReportSchedule.TableName);

			Cmd_proc_ReportingService_GetScheduleAutoMailDevices cmd2 = new Cmd_proc_ReportingService_GetScheduleAutoMailDevices();
			cmd2.PIn_ScheduleID = (SqlGuid)m_ScheduleUniqueID;
			cmd2.FillDataSet(m_DSReporting,m_DSReporting.proc_ReportingService_GetScheduleAutoMailDevices.TableName);

		}

		/// <summary>
		/// Only the first row is used; an empty table throws here.
		/// </summary>
		private void SetScheduleRow()
		{
			DSReporting.proc_ReportingService_GetSingleReportScheduleDataTable dt;
			dt = m_DSReporting.proc_ReportingService_GetSingleReportSchedule;
			m_ScheduleRow = (DSReporting.proc_ReportingService_GetSingleReportScheduleRow)dt.Rows[0];
		}

		/// <summary>
		/// Fills the row's display columns: run-time and time-span descriptions in the schedule's
		/// language, and the start time as text from the 15-minute interval key.
		/// </summary>
		private void TranslateDataSet()
		{
			Languages language = jaltaRen.Lookup.Utility.getLanguageEnumForCultureString(m_CultureString);
			jaltaRen.Lookup.Translation.Runtimes runtimeTranslations = new jaltaRen.Lookup.Translation.Runtimes(language);
			m_ScheduleRow.RunTimeDescription = runtimeTranslations.getSingleStringValueForKey(m_ScheduleRow.FKRunTime);
			jaltaRen.Lookup.Translation.Timespans timespanTranslations = new jaltaRen.Lookup.Translation.Timespans(language);
			m_ScheduleRow.TimeSpanDescription = timespanTranslations.getSingleStringValueForKey(m_ScheduleRow.FKTimeSpan);
			m_ScheduleRow.StartTime = jaltaRen.Lookup.Utility.CreateTimeStringFor15MinInterval((TimeIntervals)m_ScheduleRow.FKStartInterval);

		}

		/// <summary>
		/// An unknown run time leaves the stored RunNextDate unchanged. For EveryWeekDay on a
		/// Friday after the start time, HandleAnyDayOfWeek(Monday) gives 7 - 5 + 1 = 3 days ahead.
		/// On Saturday or Sunday the next Monday is chosen whatever the time.
		/// </summary>
		private void SetRunNextDate()
		{
			switch ((RunTimes)m_ScheduleRow.FKRunTime)
			{
				case RunTimes.EveryDay:
					this.m_ScheduleRow.RunNextDate = this.CanRunToday() ? this.GetRunTimeForToday() : this.GetRunTimeForPlusDay(1) ;
					break;

				case RunTimes.EveryWeekDay:
					if ((int)DateTime.Now.DayOfWeek == (int)DayOfWeek.Sunday || DateTime.Now.DayOfWeek == DayOfWeek.Saturday)
					{
						this.m_ScheduleRow.RunNextDate = this.HandleAnyDayOfWeek(DayOfWeek.Monday);
					}
					else
					{
						if (this.CanRunToday())
						{
							this.m_ScheduleRow.RunNextDate = this.GetRunTimeForToday();
						}
						else
						{
							this.m_ScheduleRow.RunNextDate = (DateTime.Now.DayOfWeek == DayOfWeek.Friday) ? this.HandleAnyDayOfWeek(DayOfWeek.Monday) : this.GetRunTimeForPlusDay(1);
						}
					}
					break;

				case RunTimes.EveryFriday:
					this.m_ScheduleRow.RunNextDate = HandleAnyDayOfWeek(DayOfWeek.Friday);
					break;

				case RunTimes.EveryMonday:
					this.m_ScheduleRow.RunNextDate = HandleAnyDayOfWeek(DayOfWeek.Monday);
					break;

				case RunTimes.EverySaturday:
					this.m_ScheduleRow.RunNextDate = HandleAnyDayOfWeek(DayOfWeek.Saturday);
					break;

				case RunTimes.EverySunday:
					this.m_ScheduleRow.RunNextDate = HandleAnyDayOfWeek(DayOfWeek.Sunday);
					break;

				case RunTimes.EveryThursday:
					this.m_ScheduleRow.RunNextDate = HandleAnyDayOfWeek(DayOfWeek.Thursday);
					break;

				case RunTimes.EveryTuesday:
					this.m_ScheduleRow.RunNextDate = HandleAnyDayOfWeek(DayOfWeek.Tuesday);
					break;

				case RunTimes.EveryWednesday:
					this.m_ScheduleRow.RunNextDate = HandleAnyDayOfWeek(DayOfWeek.Wednesday);
					break;

				case RunTimes.EndofMonth:
					this.m_ScheduleRow.RunNextDate = GetRunTimeForEndOfMonth();
					break;

				case RunTimes.StartofMonth:
					this.m_ScheduleRow.RunNextDate = GetRunTimeForStartOfMonth();
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// FKStartInterval counts 15-minute steps from midnight. For example, 34 gives 510 minutes,
		/// which is 08:30, so at 08:00 (480) the run can still happen today. At exactly the start
		/// minute it returns false.
		/// </summary>
		private bool CanRunToday()
		{
			double currentTimeInMinutes = DateTime.Now.TimeOfDay.TotalMinutes;
			double reportRunTimeInMinutes = m_ScheduleRow.FKStartInterval * 15;

			return (currentTimeInMinutes < reportRunTimeInMinutes);
		}

		/// <summary>
		/// Goes two months ahead, takes the first of that month and subtracts one day: 31 January
		/// becomes 31 March, then 1 March, then 28 or 29 February.
		/// </summary>
		private static DateTime GetLastDayOfNextMonth(DateTime MyDate)
		{
			DateTime tempDate = MyDate;

				tempDate = tempDate.AddMonths(2);
				DateTime firstDayOfmonth = new DateTime(tempDate.Year, tempDate.Month, 1);
				DateTime lastDayOfmonth = firstDayOfmonth.AddDays(-1);

			return lastDayOfmonth;
		}

		/// <summary>
		/// Example: 10 December moves to 10 January of the next year, then to 1 January.
		/// </summary>
		private static DateTime GetFirstDayOfNextMonth(DateTime MyDate)
		{
			DateTime tempDate = MyDate;

				tempDate = tempDate.AddMonths(1);
				DateTime firstDayOfmonth = new DateTime(tempDate.Year, tempDate.Month, 1);


			return firstDayOfmonth;
		}

		/// <summary>
		/// Last day of the month containing MyDate: 15 January becomes 15 February, then 1
		/// February, and minus one day gives 31 January.
		/// </summary>
		private static DateTime GetLastDayOfAnyMonth(DateTime MyDate)
		{
			DateTime tempDate = MyDate;

				tempDate = tempDate.AddMonths(1);
				DateTime firstDayOfmonth = new DateTime(tempDate.Year, tempDate.Month, 1);
				DateTime lastDayOfmonth = firstDayOfmonth.AddDays(-1);

			return lastDayOfmonth;
		}

		/// <summary>
		/// Returns the next occurrence of eDay at the start time. That is today if today is eDay
		/// and the time has not passed, a week later if it has, and otherwise the gap in days. On a
		/// Wednesday (3), Friday (5) is 5 - 3 = 2 days ahead and Monday (1) is 7 - 3 + 1 = 5 days
		/// ahead.
		/// </summary>
		private DateTime HandleAnyDayOfWeek(DayOfWeek eDay)
		{
			if ((DateTime.Now.Date).DayOfWeek == eDay)
			{
				if (this.CanRunToday())
				{
					return this.GetRunTimeForToday();
				}
				else
				{
					return this.GetRunTimeForPlusDay(7);
				}
			}
			else if ((int)eDay > (int)(DateTime.Now.DayOfWeek))
			{
				return this.GetRunTimeForPlusDay((short)((int)eDay - (int)(DateTime.Now.DayOfWeek)));
			}
			else
			{
				return this.GetRunTimeForPlusDay((short)(7 - (int)(DateTime.Now.DayOfWeek) + (int)eDay));
			}
		}

		private DateTime GetRunTimeForToday()
		{
			return DateTime.Now.Date.AddMinutes(m_ScheduleRow.FKStartInterval * 15);
		}

		private DateTime GetRunTimeForPlusDay(short srtDay)
		{
			return DateTime.Now.Date.AddDays(srtDay).AddMinutes(m_ScheduleRow.FKStartInterval * 15);
		}
  
		/// <summary>
		/// Today is the month's last day when tomorrow is the 1st. Before the start time the run is
		/// today; after it, the run is on the last day of next month. On any other day the last day
		/// of the current month is used.
		/// </summary>
		private DateTime GetRunTimeForEndOfMonth()
		{
			DateTime tomorrow = DateTime.Now;
			tomorrow = tomorrow.AddDays(1);
			if (tomorrow.Day == 1)
			{
				if (this.CanRunToday())
				{
					return this.GetRunTimeForToday();
				}
				else
				{
					return this.GetRunTimeForDate(GetLastDayOfNextMonth((DateTime.Now).Date));
				}
			}
			else
			{

            
				return this.GetRunTimeForDate(GetLastDayOfAnyMonth(DateTime.Now.Date));
			}
		}

		/// <summary>
		/// Runs today only on the 1st and before the start time; otherwise on the 1st of next
		/// month.
		/// </summary>
		private DateTime GetRunTimeForStartOfMonth()
		{
			if (this.CanRunToday() && DateTime.Now.Day == 1)
			{
				return this.GetRunTimeForToday();
			}
			else
			{
				return this.GetRunTimeForDate(GetFirstDayOfNextMonth(DateTime.Now.Date));
			}
		}

		private DateTime GetRunTimeForDate(DateTime MyDate)
		{
			return MyDate.Date.AddMinutes(m_ScheduleRow.FKStartInterval * 15);
		}

		/// <summary>
		/// Always false, so any schedule whose Execute returns is recorded as complete.
		/// </summary>
		public bool HasProcessingError
		{
			get
			{
				return false;
			}
		}

		public ReportScheduleTypes ScheduleType
		{
			get
			{
				return (ReportScheduleTypes)m_ScheduleRow.ScheduleType;
			}
		}

		/// <summary>
		/// A null column gives String.Empty here, and Guid.Empty in the two key properties below,
		/// instead of throwing.
		/// </summary>
		public string ExcelDistMailSpecifiedAddress
		{
			get
			{
				if (m_ScheduleRow.IsExcelDistEmailSpecifiedAddressNull())
				{
					return String.Empty;
				}
				else
				{
					return m_ScheduleRow.ExcelDistEmailSpecifiedAddress;
				}
			}
		}

		public Guid ExcelDistMailContactKey
		{
			get
			{
				if (m_ScheduleRow.IsExcelDistFKMailContactNull())
				{
					return Guid.Empty;
				}
				else
				{
					return m_ScheduleRow.ExcelDistFKMailContact;
				}
			}
		}

		public Guid ExcelDistMailGroupKey
		{
			get
			{
				if (m_ScheduleRow.IsExcelDistFKMailGroupNull())
				{
					return Guid.Empty;
				}
				else
				{
					return m_ScheduleRow.ExcelDistFKMailGroup;
				}
			}
		}

		/// <summary>
		/// Reads the loaded row's key rather than the constructor's ID, so it throws if no row has
		/// been loaded.
		/// </summary>
		public Guid ScheduleUniqueID
		{
			get
			{
				return m_ScheduleRow.Pkey;
			}
		}

		public string Name
		{
			get
			{
				return m_ScheduleRow.Name;
			}
		}

		public DateTime RunNextDate
		{
			get
			{
				return m_ScheduleRow.RunNextDate;
			}
		}

		public DateTime FromDate
		{
			get
			{
				return m_ScheduleRow.FromDate;
			}
		}

		public Guid UserKey
		{
			get
			{
				return m_ScheduleRow.FKUser;
			}
		}
		public string UserName
		{
			get
			{
				return m_ScheduleRow.LoginUserName;
			}
		}

		public RunTimes RunTimeKey
		{
			get
			{
				return (RunTimes)m_ScheduleRow.FKRunTime;
			}
		}
		public string RunTimeKeyDescription
		{
			get
			{
				return m_ScheduleRow.RunTimeDescription;
			}
		}
		public TimeSpans TimeSpanKey
		{
			get
			{
				return (TimeSpans)m_ScheduleRow.FKTimeSpan;
			}
		}
		public string TimeSpanKeyDescription
		{
			get
			{
				return m_ScheduleRow.TimeSpanDescription;
			}
		}
		public TimeIntervals StartIntervalKey
		{
			get
			{
				return (TimeIntervals)m_ScheduleRow.FKStartInterval;
			}
		}
	
        public string StartIntervalKeyDescription
		{
			get
			{
				return m_ScheduleRow.StartTime;
			}
		}

		public bool ExcelDistIncludeChart
		{
			get
			{
				return m_ScheduleRow.ExcelDistIncludeChart;
			}
		}
		public bool ExcelDistPrintOut
		{
			get
			{
				return m_ScheduleRow.ExcelDistPrintOut;
			}
		}

		public string ExcelDestMailGroupName
		{
			get
			{
				return m_ScheduleRow.MailGroupName;
			}
		}

	}
}
