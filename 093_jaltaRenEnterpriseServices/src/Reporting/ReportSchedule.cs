/*
 * Loads one report schedule (a row in a typed `DSReporting` dataset), works out the date range it
 * covers and its next run date, and writes it back through `ReportingDAL`.
 * `ProcessPendingReportSchedules` is the batch entry point: it asks the database for schedules
 * whose next run date has passed, then for each one constructs, loads, executes and saves it. It
 * records each outcome as a row in a `DSReportScheduleProcessing` table. An instance must be
 * loaded before most members are used, because nearly every property and date helper reads
 * `m_ScheduleRow`, which only `Load` or the dataset constructor sets. Other private helpers turn
 * certain standard report types into RDL report rows through stored procedures, and walk cached
 * site configuration.
 */
using System;
using System.Data.SqlTypes;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Threading;
using System.Globalization ;
using System.Diagnostics;

//Framework Namespaces
using jaltaRen.DataAccess ;
using jaltaRen.DataAccess.Commands.Reporting;

using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;

using jaltaRen.EnterpriseServices.Types;
using jaltaRen.EnterpriseServices.Configuration.Types ;
using jaltaRen.EnterpriseServices.Configuration.Messages ;
using jaltaRen.EnterpriseServices.Reporting.Types;
using jaltaRen.EnterpriseServices.Reporting.ReportClasses;
using jaltaRen.EnterpriseServices.Reporting.ReportController ;

using jaltaRen.EnterpriseServices.Client;

using jaltaRen.ContactCenterManagement;
using jaltaRen.ContactCenterManagement.Services.CallProcessing ;

using jaltaRen.RDL ;
using jaltaRen.EnterpriseServices.Configuration;

namespace jaltaRen.EnterpriseServices.Reporting
{
    public class ReportSchedule
    {

        #region Member Variables

		/// <summary>
		/// Culture name used by `TranslateDataSet` to pick the description language and by
		/// `ChangeThreadCulture`. Only the `(Guid, string)` constructor changes it; the other
		/// constructors keep the English default.
		/// </summary>
		private string m_CultureString = "en-US";
        /// <summary>
        /// Cache for the site configuration dataset, filled on the first successful call to
        /// `GetYourSiteDataSet` and reused afterwards.
        /// </summary>
        DSYourSite m_configDAL = null;
		/// <summary>
		/// Used only by `GetReportsForScheduleForDisplay`. Only the culture constructor sets it, so
		/// other instances report in English. `TranslateDataSet` works out its own language from
		/// `m_CultureString` instead.
		/// </summary>
		private Languages m_Language = Languages.English_UnitedStates;
		/// <summary>
		/// Key passed to the stored procedures that load this schedule. The `ScheduleUniqueID`
		/// property reads `Pkey` from the loaded row instead, so the two match only after a load.
		/// </summary>
		private Guid m_ScheduleUniqueID ;
		private DSReporting m_DSReporting ;
		/// <summary>
		/// First row of the schedule table in `m_DSReporting`. It stays null until `Load` or the
		/// dataset constructor runs, and dereferencing it before then throws
		/// `NullReferenceException`.
		/// </summary>
		private DSReporting.proc_ReportingService_GetSingleReportScheduleRow m_ScheduleRow ;
		private bool m_HasProcessingErrors = false ;
        
        #endregion

        #region Static Methods

        /// <summary>
        /// Passes the current local time to the procedure and loads the result into the
        /// single-schedule table, which this batch query shares. Constraints are turned off so the
        /// result can load without schema checks. Returns the boxed `Pkey` Guid of each row, or an
        /// empty list when nothing is due.
        /// </summary>
        public static ArrayList GetReportScheduleGuidsToBeRun()
        {
            
            ArrayList ids = new ArrayList();

            Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDate scheduleCommand = new Cmd_proc_ReportingService_GetAllReportSchedulesForPastNextRunDate(); 
            scheduleCommand.PIn_CurrentServerDate = DateTime.Now;
           
            DSReporting dsServerTime = new DSReporting();
            dsServerTime.EnforceConstraints = false;
            scheduleCommand.FillDataSet(dsServerTime, dsServerTime.proc_ReportingService_GetSingleReportSchedule.TableName );

            foreach (DataRow dr in dsServerTime.proc_ReportingService_GetSingleReportSchedule.Rows)
            {
                try
                {
                    // Each row is cast to the typed row to read `Pkey`. Any failure is traced and
                    // rethrown, which ends the whole scan.
                    DSReporting.proc_ReportingService_GetSingleReportScheduleRow row = (DSReporting.proc_ReportingService_GetSingleReportScheduleRow)dr;
                    ids.Add(row.Pkey);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message); 
                    throw ex;
                }
            }
                       
            return ids;

        }

        /// <summary>
        /// Runs every due schedule in turn and returns how many were attempted. Each Guid adds
        /// exactly one processing row, in the `finally` block, unless `Save` itself throws there.
        /// Per-schedule exceptions are caught and stored in `ExceptionStackTraces`, so one bad
        /// schedule does not stop the others. Failures while fetching the IDs, or inside `Save`,
        /// propagate to the caller.
        /// </summary>
        public static int ProcessPendingReportSchedules() 
        {
            
            try
            {            
                ArrayList ids = GetReportScheduleGuidsToBeRun();
                DSReportScheduleProcessing processing = new DSReportScheduleProcessing();

                foreach (object o in ids)
                {
                    Guid id = Guid.Empty;
                    // The row starts as not complete, so any exception before the success branch
                    // leaves it marked as failed.
                    DSReportScheduleProcessing.tblReportScheduleProcessingRow row = processing.tblReportScheduleProcessing.NewtblReportScheduleProcessingRow();
                    row.ProcessingComplete = false;

                    ReportSchedule report = null;

                    try
                    {
                        id = (Guid)o;

                        row.ScheduleID = id;

                        // This constructor also sets the UI culture of the current thread, and
                        // that setting persists for the rest of the loop.
                        report = new ReportSchedule(id, "en-US");
                        report.Load();

                        row.ScheduleName = report.Name;
                        // Captured before `Execute`, because `Execute` recalculates `RunNextDate`
                        // on the loaded row in its `finally` block.
                        row.PreviousRunDate = report.RunNextDate;

                        report.Execute();

                        if (report.HasProcessingError)
                        {
                            row.ProcessingComplete = false;
                        }
                        else
                        {
                            row.ProcessingComplete = true;
                        }

                    }
                    catch (Exception e) 
                    {
                        row.ProcessingComplete = false;
                        row.ExceptionStackTraces = e.ToString();
                    }
                    finally
                    {
                        // Saving needs a loaded row. If the constructor or `Load` failed, nothing
                        // is written for that schedule, but the processing row is still added.
                        if (report != null && report.m_ScheduleRow != null)
                        {
                            // Read before `Save`. `Save` recalculates the date again from the
                            // clock, so the stored value normally equals this one unless the start
                            // time passes in between.
                            row.NewRunDate = report.RunNextDate;

                            report.Save();
                        }

                        processing.tblReportScheduleProcessing.Rows.Add(row);
                    }
                }

                // Marks the processing rows unchanged. The table serves here only to count the
                // attempted schedules.
                processing.AcceptChanges();

                return processing.tblReportScheduleProcessing.Count;
            }
            catch 
            {
                throw; 
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Wraps a dataset the caller has already filled and takes its first schedule row. `Load`
        /// is therefore not needed first, and the key comes from that row. The culture stays at the
        /// default.
        /// </summary>
        public ReportSchedule(DSReporting ds)
        {
            m_DSReporting = ds;
            SetScheduleRow() ;
            m_ScheduleUniqueID = m_ScheduleRow.Pkey ; 
        }

        /// <summary>
        /// Throws for a culture name .NET does not recognise, because of the `CultureInfo`
        /// constructor in `ChangeThreadCulture`. `Load` must still be called before use.
        /// </summary>
        public ReportSchedule(Guid scheduleID, string cultureString)
        {
            m_CultureString = cultureString ;
            m_Language = Utility.getLanguageEnumForCultureString (m_CultureString) ; 
            m_ScheduleUniqueID = scheduleID;
            ChangeThreadCulture() ;
        }

        /// <summary>
        /// Sets only the key; culture, language and thread culture stay at their defaults. Call
        /// `Load` before reading properties or executing.
        /// </summary>
        public ReportSchedule(Guid scheduleID)
        {
            m_ScheduleUniqueID = scheduleID;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The order matters. `SetDataSet` replaces `m_DSReporting` with a fresh fill,
        /// `SetScheduleRow` needs that table filled, and `TranslateDataSet` writes description
        /// columns into the row it selected. Calling `Load` again discards any unsaved edits.
        /// </summary>
        public DSReporting Load()
        {
            SetDataSet();
            SetScheduleRow() ;
            TranslateDataSet();
               
            return m_DSReporting ;
        }

        /// <summary>
        /// Recomputes `RunNextDate` from the current time first, so the stored date always reflects
        /// when the save happened. Added rows go through `AddReportSchedule`; otherwise modified
        /// rows go through `UpdateReportSchedule`; with neither, nothing is written. Finally the
        /// schedule is reloaded from the database by `m_ScheduleUniqueID`, and that fresh dataset
        /// is returned.
        /// </summary>
        public DSReporting Save()
        {
            SetRunNextDate() ;
             
            //If the schedule is new, addit or update it.
            DataTable added = m_DSReporting.proc_ReportingService_GetSingleReportSchedule.GetChanges(DataRowState.Added);
            if (added != null)
            {
                ReportingDAL.AddReportSchedule(m_DSReporting); 
            }
            else if (m_DSReporting.HasChanges(DataRowState.Modified))
            {
                ReportingDAL.UpdateReportSchedule(m_DSReporting); 
            }

            return Load(); 
           
        }

        public DSClientReportDisplay GetReportsForScheduleForDisplay()
        {

            // Returns a list of reports in this schedule.


            SqlCommand cmd =
                new SqlCommand("proc_ReportingService_GetBaseReportsForSchedule", new SqlConnection(ConnectionUtilty.GetConnectionString()));
            // The connection is never opened here; `SqlDataAdapter.Fill` opens and closes it
            // around the query.
            cmd.CommandType = CommandType.StoredProcedure;


            cmd.Parameters.Add(
                new SqlParameter("@FKSchedule", m_ScheduleUniqueID));

            SqlDataAdapter sda = new SqlDataAdapter(cmd);

            DataTable dt = new DataTable();
            sda.Fill(dt);

            // Converts the raw list of base reports into the display dataset, using `m_Language`
            // for any text.
            return ReportListHelper.FillDisplayDataSetForReportsDataSet(dt, m_Language);
        }

        /// <summary>
        /// Needs a loaded row, because both the date range and the next run date read
        /// `m_ScheduleRow`. The `finally` block advances `RunNextDate` in memory even when
        /// execution throws; only `Save` persists it.
        /// </summary>
        public void Execute()
        {
            try
            {
                Console.WriteLine(m_ScheduleUniqueID.ToString()); 

                DateTime startDate;
                DateTime endDate;

                CalculateDateRange(out startDate, out endDate);
            
                ExecuteSchedule(startDate, endDate);
            }
            finally
            {
                SetRunNextDate();
            }
        }

		/// <summary>
		/// Uses the range the caller supplies, and does not touch `RunNextDate`.
		/// </summary>
		public void Execute(DateTime startDate, DateTime endDate)
		{
			ExecuteSchedule(startDate, endDate) ;
		}

        #endregion

        #region IEnterpriseConfigService Helper

        /// <summary>
        /// Creates the configuration service on first access and returns the same instance
        /// afterwards.
        /// </summary>
        public IEnterpriseConfigService ConfigSvc
        {
            get
            {
                if (m_configSvc == null)
                {
                    m_configSvc = ServiceFactory.Configuration.CreateEnterpriseConfigService();
                }

                return m_configSvc;
            }
        }
        private IEnterpriseConfigService m_configSvc = null;


        #endregion
        #region Helper Methods

        private void ExecuteSchedule(DateTime startDate, DateTime endDate)
        {
            throw new System.NotImplementedException("EntepriseServicesReporting:ReportSchedule does NOT implement ExecuteSchedule anymore.");
        }

        /// <summary>
        /// Records that a report type has been sent to a device. There is no duplicate check here;
        /// `HasReportBeenDistributed` is the lookup for that.
        /// </summary>
        private void AddReportToDistributedList(DistributedReportsList.DistributedAgentReportListDataTable theList, Guid devicePkey, int reportType)
        {
            DistributedReportsList.DistributedAgentReportListRow theRow = theList.NewDistributedAgentReportListRow() ;
            theRow.AgentPkey = devicePkey;  
            theRow.ReportType = reportType; 
            theList.Rows.Add (theRow);
        }

        private bool HasReportBeenDistributed(DistributedReportsList.DistributedAgentReportListDataTable theList, Guid agentPkey, int reportType)
        {
            bool rVal = false;

            // Filters by the Guid's string form and the numeric report type. Any matching row
            // counts as already distributed.
            DistributedReportsList.DistributedAgentReportListRow[] rows =  
                (DistributedReportsList.DistributedAgentReportListRow[]) theList.Select("AgentPkey='" + agentPkey.ToString() + "' AND ReportType = " + reportType.ToString()) ;

            if (rows.Length == 0)
            {
                rVal = false;
            }
            else
            {
                rVal = true; 
            }
            
            return rVal ;

        }

        /// <summary>
        /// On success the response data is cached and returned on every later call. On error the
        /// service error is rethrown as an `ESException` and the cache stays null, so the next call
        /// asks the service again.
        /// </summary>
        private DSYourSite GetYourSiteDataSet()
        {
            if (m_configDAL != null) { return m_configDAL; }

            GetYourSiteDataRequest req = new GetYourSiteDataRequest();    
            GetYourSiteDataResponse resp = ConfigSvc.GetYourSiteData(req);
            if (!resp.HasErrors)
            {
                m_configDAL = resp.Data; 
            }
            else
            {
                throw ESException.FromESException(resp.Error); 
            }

            return m_configDAL ; 
        }

        /// <summary>
        /// Follows team member → agent group → node → node type, and returns true only when the
        /// node type's family is `Voice`. A missing link at any step returns false.
        /// </summary>
        private bool isVoiceAgentGroup(DSYourSite.tblConfig_TeamAgentGroupMembersRow teamRow)
        {
            bool rVal = false; 

            DSYourSite ds = GetYourSiteDataSet() ;

            DSYourSite.tblConfig_AgentGroupRow[] groupRows = 
                (DSYourSite.tblConfig_AgentGroupRow[])ds.tblConfig_AgentGroup.Select("Pkey = '" + teamRow.FKAgentGroup.ToString() + "'") ;
            
            if (groupRows.Length > 0) 
            {
                DSYourSite.tblEnterpriseConfig_NodeRow[] nodeRows =
                    (DSYourSite.tblEnterpriseConfig_NodeRow[])ds.tblEnterpriseConfig_Node.Select("Pkey = '" + groupRows[0].FKNode.ToString() + "'"); 

                if (nodeRows.Length > 0) 
                {
                    DSYourSite.tblLookup_NodeTypeRow[] nodeTypeRows = 
                        (DSYourSite.tblLookup_NodeTypeRow[])ds.tblLookup_NodeType.Select("Pkey = " + nodeRows[0].FKNodeType.ToString()); 
                    if (nodeTypeRows.Length > 0) 
                    {
                        rVal = (nodeTypeRows[0].FKNodeFamily == (int) Lookup.NodeFamilies.Voice); 
                    }
                }
            }

            return rVal ; 
        }


        /// <summary>
        /// Chooses the report period from the schedule's `FKTimeSpan`, taking both ends as midnight
        /// local dates. For `PreviousMonth`, `AddMonths(-1)` rolls January back to December of the
        /// prior year. The end date is the first of the current month minus one day, i.e. the last
        /// day of the prior month, whether that month has 28, 30 or 31 days. Unrecognised keys fall
        /// back to today for both ends.
        /// </summary>
        private void CalculateDateRange(out DateTime startDate, out DateTime endDate)
        {
            switch ((TimeSpans) this.m_ScheduleRow.FKTimeSpan)
            {
                // Start and end are the same date, so the range covers a single day.
                case TimeSpans.CurrentDay:
                    startDate = DateTime.Now.Date;
                    endDate = startDate;
                    break; 

                case TimeSpans.CurrentMonth:
                    startDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).Date; 
                    endDate = DateTime.Now.Date;
                    break; 
                    
                case TimeSpans.SinceDate:
                    startDate = this.m_ScheduleRow.FromDate.Date ;
                    endDate = DateTime.Now.Date ;
                    break;

                case TimeSpans.PreviousFiveBusinessDays:
                    startDate = DateTime.Now.AddDays(-5).Date ;
                    endDate = DateTime.Now.AddDays(-1).Date ;
                    break; 

                case TimeSpans.CurrentSevenCalendarDays:
                    startDate = DateTime.Now.AddDays(-5).Date;
                    endDate = DateTime.Now.Date; 
                    break; 
                
                case TimeSpans.PreviousSevenBusinessDays: 
                    startDate = DateTime.Now.AddDays(-7).Date;
                    endDate = DateTime.Now.AddDays(-1).Date;
                    break; 

                case TimeSpans.CurrentFourteenCalendarDays:
                    startDate = DateTime.Now.AddDays(-7).Date;
                    endDate = DateTime.Now.Date;
                    break; 

                case TimeSpans.PreviousDay:
                    startDate = DateTime.Now.AddDays(-1).Date ;
                    endDate = startDate ;
                    break; 

                case TimeSpans.PreviousMonth:
                    startDate = new DateTime(DateTime.Now.AddMonths(-1).Year, DateTime.Now.AddMonths(-1).Month, 1).Date; 
                    endDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddDays(-1).Date; 
                    break; 

                case TimeSpans.CurrentYear:
                    startDate = new DateTime(DateTime.Now.Year, 1, 1).Date; 
                    endDate = DateTime.Now.Date ;
                    break; 

                // The `Next...` cases start today and end a fixed number of days or months later.
                // `AddMonths` clamps to the last valid day; for example, adding one month on the
                // 31st gives the last day of a 30-day month.
                case TimeSpans.NextFiveBusinessDays:
                    startDate = DateTime.Now.Date ;
                    endDate = startDate.AddDays(+5);
                    break;

                case TimeSpans.NextSevenCalendarDays:
                    startDate = DateTime.Now.Date;
                    endDate = startDate.AddDays(+7);
                    break;

                case TimeSpans.NextFourteenCalendarDays:
                    startDate = DateTime.Now.Date;
                    endDate = startDate.AddDays(+14);
                    break;

                case TimeSpans.NextTwentyOneCalendarDays:
                    startDate = DateTime.Now.Date;
                    endDate = startDate.AddDays(+21);
                    break;

                case TimeSpans.NextOneMonth:
                    startDate = DateTime.Now.Date;
                    endDate = startDate.AddMonths(1);
                    break;

                case TimeSpans.NextTwoMonths:
                    startDate = DateTime.Now.Date;
                    endDate = startDate.AddMonths(2);
                    break;

                case TimeSpans.NextThreeMonths:
                    startDate = DateTime.Now.Date;
                    endDate = startDate.AddMonths(3);
                    break;

                case TimeSpans.NextSixMonths:
                    startDate = DateTime.Now.Date;
                    endDate = startDate.AddMonths(6);
                    break;

                default:
                    startDate = DateTime.Now.Date;
                    endDate = DateTime.Now.Date;
                    break;
            }
        }
        

        /// <summary>
        /// Changes only the UI culture, not `CurrentCulture`. The change applies to the calling
        /// thread and lasts after this object is gone.
        /// </summary>
        private void ChangeThreadCulture()
		{
            System.Threading.Thread.CurrentThread.CurrentUICulture = 
                  new System.Globalization.CultureInfo(m_CultureString) ;
		}

		private void SetDataSet()
		{
            // Start with a new strongly typed dataset (used by rest of code here )
			m_DSReporting = new DSReporting() ;
			// Turning constraints off lets both procedure results load into the typed tables
			// without schema checks.
			m_DSReporting.EnforceConstraints = false;

            // This strongly typed dataset holds reports (standard and RDL) QREs and ADHoc) 
            // for every schedule. We need the ones for a particular schedule.
            // Notice how we derived a strongly typed data access command from the proc,
            // and then use its FillDataSet because we strongly typed target data set. 

			Cmd_proc_ReportingService_GetSingleReportSchedule scheduleCommand = new Cmd_proc_ReportingService_GetSingleReportSchedule(); 
			scheduleCommand.PIn_ScheduleID =  m_ScheduleUniqueID; 
			scheduleCommand.FillDataSet(m_DSReporting, m_DSReporting.proc_ReportingService_GetSingleReportSchedule.TableName);

            // This loads up users for the schedule
            Cmd_proc_ReportingService_GetScheduleAutoMailDevices autoMailCommand = new Cmd_proc_ReportingService_GetScheduleAutoMailDevices(); 
            autoMailCommand.PIn_ScheduleID = m_ScheduleUniqueID; 
            autoMailCommand.FillDataSet(m_DSReporting, m_DSReporting.proc_ReportingService_GetScheduleAutoMailDevices.TableName); 

		}

        /// <summary>
        /// Uses row 0 and ignores any extra rows. An empty result makes the indexer throw
        /// `IndexOutOfRangeException`, so `Load` fails for an unknown schedule ID.
        /// </summary>
        private void SetScheduleRow()
        {
            DSReporting.proc_ReportingService_GetSingleReportScheduleDataTable dt = this.m_DSReporting.proc_ReportingService_GetSingleReportSchedule;
            m_ScheduleRow = (DSReporting.proc_ReportingService_GetSingleReportScheduleRow)dt.Rows[0];
        }

		/// <summary>
		/// Fills the run-time and time-span description columns by key in the culture's language,
		/// and formats the start interval into `StartTime`. These writes happen after the fill, so
		/// they change the in-memory row.
		/// </summary>
		private void TranslateDataSet()
		{
			Languages language = Utility.getLanguageEnumForCultureString(m_CultureString) ;
			// Runs
			Runtimes runTranslator = new Runtimes(language);
			m_ScheduleRow.RunTimeDescription = runTranslator.getSingleStringValueForKey(m_ScheduleRow.FKRunTime);

			Timespans spansTranslator = new Timespans(language);
			m_ScheduleRow.TimeSpanDescription = spansTranslator.getSingleStringValueForKey(m_ScheduleRow.FKTimeSpan);

			// Intervals
			m_ScheduleRow.StartTime = Utility.CreateTimeStringFor15MinInterval((TimeIntervals)m_ScheduleRow.FKStartInterval);
		}

        /// <summary>
        /// Sets `RunNextDate` from the current time and the schedule's start interval, which is
        /// `FKStartInterval` × 15 minutes after midnight; interval 34, for example, means 08:30.
        /// Unknown run-time keys leave the date unchanged.
        /// </summary>
        private void SetRunNextDate() 
        {
            switch ((RunTimes)this.m_ScheduleRow.FKRunTime)
            {
                // Today at the start time if it has not passed yet, otherwise tomorrow at the
                // start time.
                case RunTimes.EveryDay:
                    if (CanRunToday())
                    {
                        m_ScheduleRow.RunNextDate = GetRunTimeForToday(); 
                    }
                    else
                    {
                        m_ScheduleRow.RunNextDate = GetRunTimeForPlusDay(1); 
                    }
                    break;
                
                case RunTimes.BusinessDay:

                    // On a weekend the next business day is Monday. Monday never equals Saturday
                    // or Sunday, so `HandleAnyDayOfWeek` adds 2 days on a Saturday (7 − 6 + 1) and
                    // 1 day on a Sunday (1 − 0).
                    if ((DateTime.Now.DayOfWeek == DayOfWeek.Sunday) || (DateTime.Now.DayOfWeek == DayOfWeek.Saturday))
                    {
                        m_ScheduleRow.RunNextDate = HandleAnyDayOfWeek(DayOfWeek.Monday);
                        break;
                    }

                    if (CanRunToday())
                    {
                        m_ScheduleRow.RunNextDate = GetRunTimeForToday(); 
                    }
                    else
                    {
                        // After the start time on a Friday, the next run skips the weekend: 7 − 5
                        // + 1 = 3 days ahead, which lands on Monday.
                        if (DateTime.Now.DayOfWeek == DayOfWeek.Friday)
                        {
                            m_ScheduleRow.RunNextDate = HandleAnyDayOfWeek(DayOfWeek.Monday);
                        }
                        else
                        {
                            m_ScheduleRow.RunNextDate = GetRunTimeForPlusDay(1); 
                        }
                    }
                    break;

                case RunTimes.SpecificFriday:
                    m_ScheduleRow.RunNextDate = HandleAnyDayOfWeek(DayOfWeek.Friday);
                    break;

                case RunTimes.SpecificMonday:
                    m_ScheduleRow.RunNextDate = HandleAnyDayOfWeek(DayOfWeek.Monday);
                    break;

                case RunTimes.SpecificSaturday:
                    m_ScheduleRow.RunNextDate = HandleAnyDayOfWeek(DayOfWeek.Saturday);
                    break;

                case RunTimes.SpecificSunday:
                    m_ScheduleRow.RunNextDate = HandleAnyDayOfWeek(DayOfWeek.Sunday);
                    break;

                case RunTimes.SpecificThursday:
                    m_ScheduleRow.RunNextDate = HandleAnyDayOfWeek(DayOfWeek.Thursday);
                    break;

                case RunTimes.SpecificTuesday:
                    m_ScheduleRow.RunNextDate = HandleAnyDayOfWeek(DayOfWeek.Tuesday);
                    break;

                case RunTimes.SpecificWednesday:
                    m_ScheduleRow.RunNextDate = HandleAnyDayOfWeek(DayOfWeek.Wednesday);
                    break;

                // The monthly cases delegate to helpers that pick either today or a fixed day of a
                // later month, always at the schedule's start time.
                case RunTimes.Monthly_EndOfMonth: 
                    m_ScheduleRow.RunNextDate = GetRunTimeForEndOfMonth();
                    break;

                case RunTimes.Monthly_StartOfMonth:
                    m_ScheduleRow.RunNextDate = GetRunTimeForStartOfMonth();
                    break;

                default:
                    break; 
            }
        }

        /// <summary>
        /// True only for the six report types listed; every other type returns false.
        /// </summary>
        private bool IsConvertedStandardReport(int reportType)
        {
            bool rVal = false ;

            switch (reportType)
            {
                // SPECIAL CASE Skip 31X reports for now, until they can be translated
                // successfully into ADHOC. Ref. PFD 3.4 Bugs 

                case (int)Enums.EnterpriseReports.AgentStateDetailedHourlyReport_Condensed:
                case (int)Enums.EnterpriseReports.AgentStateDetailedHourlyReport_Detail:
                case (int)Enums.EnterpriseReports.AgentStateHourlyReport_Detail:
                case (int)Enums.EnterpriseReports.AgentStateHourlyReport_FifteenMinuteWholeDay:
                case (int)Enums.EnterpriseReports.AgentCallStatsDetail:
                case (int)Enums.EnterpriseReports.AsteriskQueueStayTimes:
                    rVal = true ;
                    break;

                default:
                    break; 
            }

            return rVal ;
        }

        /// <summary>
        /// For each base report of a convertible type that has no RDL row yet, inserts one and
        /// counts it. Each such row costs up to three database round trips: the RDL lookup, the
        /// standard report fetch and the insert. Returns the number inserted.
        /// </summary>
        private int Repair(DSReporting baseReports)
        {
            int rVal = 0;

            foreach (DSReporting.tblReport_BaseRow baseRow in baseReports.tblReport_Base.Rows) 
            {
                if (this.IsConvertedStandardReport(baseRow.FKReport))
                {
                    if (this.HasRDLBeenSubmitted(baseRow.Pkey) == false)
                    {
                        // Submitting the RDL report to thr database does not immediately display it.
                        // Because we are the reporting service, and are repairing, this schedule,
                        // we pick up what we submited later in this same schedule
                        SubmitRDLReport(baseRow);
                        rVal++;
                    }
                }
            }

            return rVal;
        }

        private DataTable GetStandardReportRow(DSReporting.tblReport_BaseRow baseRow)
        {
            DataTable rVal = new DataTable();

            SqlCommand cmd = null;
            // The `using` block closes the connection. The command is disposed separately
            // afterwards, and the table is returned even when it has no rows.
            using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
            {
                cmd = new SqlCommand();
                conn.Open();
                cmd.Connection = conn;

                cmd.CommandText = "proc_ReportingService_GetStandardReport";
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "@FKBaseReport").Value = baseRow.Pkey;
                SqlDataAdapter sda = new SqlDataAdapter(cmd);

                sda.Fill(rVal);
            }
            if (cmd != null)
            {
                cmd.Dispose();
            }
            return rVal;
        }

        /// <summary>
        /// Returns null if either input is null. Otherwise builds the parameter list: sort order, a
        /// call-direction `Like` filter with value "1,2", and device and device type from the
        /// standard report row. Report type 330 gets only those four; every other type also gets
        /// week days and time range.
        /// </summary>
        private Parameters GetReportParameters(DSReporting.tblReport_BaseRow baseRow, DataRow stdReport)
        {

            if (baseRow == null) { return null; }
            if (stdReport == null) { return null; }

            Parameters parms = new Parameters(); 

            ReportParameter parm = new ReportParameter();

            // (sort order)
            parm = new ReportParameter();
            parm.Name = Parameters.ParameterType.SortOrder.ToString();
            parm.IsFilter = false;
            
            switch (baseRow.FKReport)
            {
                    // SPECIAL CASE FOR AsteriskQueueStayTimes
                    
                case (int)Enums.EnterpriseReports.AsteriskQueueStayTimes:
                    // `AsteriskQueueStayTimes` sorts by call start time; every other type sorts by
                    // `Reporting`. Both sort ascending.
                    parm.Value = SortOrders.CallStartTime.ToString() ;
                    break; 
                
                default:
                    parm.Value = SortOrders.Reporting.ToString(); 
                    break; 

            }

            parm.Value2 = SortOrders.Ascending.ToString();
            parms.Add(parm);

            parm = new ReportParameter();
            parm.Name = Parameters.ParameterType.CallDirection.ToString();
            parm.Operator = Operator.Like.ToString();
            parm.IsFilter = true;
            parm.Value = "1,2";
            parms.Add(parm);

            // device
            parm = new ReportParameter();
            parm.Name = Parameters.ParameterType.Device.ToString();
            parm.IsFilter = false;
            parm.Value = stdReport["FKDevice"].ToString();
            parms.Add(parm);

            parm = new ReportParameter();
            parm.Name = Parameters.ParameterType.DeviceType.ToString();
            parm.IsFilter = false;
            parm.Value = stdReport["FKDeviceType"].ToString();
            parms.Add(parm); 

            // SPECIAL CASE: Men AsteriskQueueStayTimes, we DON'T want to add
            // anything else

            if (baseRow.FKReport != 330)
            {
                // week days
                parm = new ReportParameter();
                parm.Name = Parameters.ParameterType.WeekDays.ToString();
                parm.IsFilter = false;
                // Seven 0/1 flags in Monday-to-Sunday order. A report that includes only weekdays
                // gives "1,1,1,1,1,0,0".
                parm.Value = String.Format("{0},{1},{2},{3},{4},{5},{6}",
                        Convert.ToInt16(stdReport["IncludeDataForMon"]),
                        Convert.ToInt16(stdReport["IncludeDataForTue"]),
                        Convert.ToInt16(stdReport["IncludeDataForWed"]),
                        Convert.ToInt16(stdReport["IncludeDataForThu"]),
                        Convert.ToInt16(stdReport["IncludeDataForFri"]),
                        Convert.ToInt16(stdReport["IncludeDataForSat"]),
                        Convert.ToInt16(stdReport["IncludeDataForSun"]));
                parms.Add(parm);

                // time range
                parm = new ReportParameter();
                parm.Name = Parameters.ParameterType.TimeRange.ToString();
                parm.IsFilter = false;
                // The low and high interval keys become `Value` and `Value2` of a "between"
                // parameter.
                parm.Value = stdReport["FKLowTimeInterval"].ToString();
                parm.Operator = "between";
                parm.Value2 = stdReport["FKHighTimeInterval"].ToString();
                parms.Add(parm);
            }

            return parms;

        }

        /// <summary>
        /// Maps each convertible report type to the fixed key of its RDL definition. Any other type
        /// maps to `Guid.Empty`.
        /// </summary>
        private Guid GetRDLPkey(int fkreport)
		{
            switch (fkreport)
            {
                
                case (int)Enums.EnterpriseReports.AgentStateDetailedHourlyReport_Condensed:
                    return new Guid ("E2B876E7-B259-44B2-B1EA-0AFBEFFDDD17") ;

                case (int)Enums.EnterpriseReports.AgentStateDetailedHourlyReport_Detail:
                    return new Guid ("6ACB00CD-7799-4083-89DE-28314C72AA6A") ;

                case (int)Enums.EnterpriseReports.AgentStateHourlyReport_Detail:
                    return new Guid ("F9ED86EE-707D-4969-BE91-01BBB9DBC1D0") ;

                case (int)Enums.EnterpriseReports.AgentStateHourlyReport_FifteenMinuteWholeDay:
                    return new Guid ("45B073A6-C0E2-46BF-B293-4DE7B74CAE0B") ;

                case (int)Enums.EnterpriseReports.AgentCallStatsDetail:
                    return new Guid ("83D76A2B-6FDC-44CD-9455-6B0999F334BA") ;

                case (int)Enums.EnterpriseReports.AsteriskQueueStayTimes:
                    return new Guid("419CF840-D4EA-4A93-B7DE-CD7C957194C2");

                default:
                    return Guid.Empty; 
            }

		}
		
		/// <summary>
		/// Uses only the first standard report row; if there is none, nothing is inserted. The
		/// parameter list is serialised with `ToString()` and stored as text.
		/// </summary>
		private void SubmitRDLReport(DSReporting.tblReport_BaseRow baseRow)
		{
			DataTable stdReportRow = GetStandardReportRow(baseRow);

            if (stdReportRow.Rows.Count > 0) 
			{
			    Parameters parms = new Parameters();

                parms = GetReportParameters(baseRow, stdReportRow.Rows[0]);

				// If we have a valid record create the RDL record in tblReport_Base
				InsertRDLRow(baseRow, stdReportRow.Rows[0]["FKDevice"].ToString(), parms.ToString());
			}
		}

		/// <summary>
		/// The device string is parsed with `new Guid(string)`, so text that is not a Guid throws
		/// `FormatException` before the procedure runs. The `NText` size is set to the serialised
		/// parameter length.
		/// </summary>
		private void InsertRDLRow(DSReporting.tblReport_BaseRow baseRow, string FKDevice, string reportParams)
		{
			SqlCommand cmd = null;
			using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
			{
				cmd = new SqlCommand();
				conn.Open();
				cmd.Connection = conn;

				cmd.CommandText = "proc_ReportingService_ConvertStandardToRDL";
				cmd.CommandType = CommandType.StoredProcedure;

				cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "@FKBaseReport").Value = baseRow.Pkey;
				cmd.Parameters.Add("@FKRDLReport", SqlDbType.UniqueIdentifier, 16, "@FKRDLReport").Value = this.GetRDLPkey(baseRow.FKReport); 
				cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier, 16, "@FKDevice").Value = new Guid(FKDevice);
				cmd.Parameters.Add("@ReportParameters", SqlDbType.NText, reportParams.Length, "@ReportParameters").Value = reportParams;

                cmd.ExecuteNonQuery() ;
            }

			if (cmd != null)
			{
				cmd.Dispose();
			}
		}

		/// <summary>
		/// Returns true when the lookup returns at least one row for the base report, and false for
		/// an empty result.
		/// </summary>
		private bool HasRDLBeenSubmitted(Guid reportBasePkey)
		{
			bool rVal = false;
			DataTable dt = new DataTable();

			SqlCommand cmd = null;
            
            using (SqlConnection conn = new SqlConnection(ConnectionUtilty.GetConnectionString()))
			{
				cmd = new SqlCommand();
				conn.Open();
				cmd.Connection = conn;

				cmd.CommandText = "proc_ReportingService_GetRDLRowForBaseReport";
				cmd.CommandType = CommandType.StoredProcedure;

				cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier, 16, "@FKBaseReport").Value = reportBasePkey;
				SqlDataAdapter sda = new SqlDataAdapter(cmd);

				sda.Fill(dt);
			}

			if (dt.Rows.Count > 0)
			{
				// At least one RDL report has been submitted for this base report so return true
				rVal = true;
			}

			if (cmd != null)
			{
				cmd.Dispose();
			}
            
			return rVal;

		}

		/// <summary>
		/// Compares minutes since midnight with the start offset, strictly less than. With interval
		/// 36 (540 minutes, 09:00), it returns true at 08:59 and false from 09:00 on, so a schedule
		/// whose start time has just arrived rolls forward.
		/// </summary>
		private bool CanRunToday()
		{

            if (DateTime.Now.TimeOfDay.TotalMinutes < (this.m_ScheduleRow.FKStartInterval * 15))
            {
                return true;                
            }

            return false;
 
		}

        /// <summary>
        /// `AddMonths(2)` followed by the first of that month minus one day gives the last day of
        /// next month. `AddMonths` clamps the day, so this also works when starting on the 31st.
        /// </summary>
        private DateTime GetLastDayOfNextMonth(DateTime MyDate)
        {
            DateTime rVal = MyDate.AddMonths(2);
            rVal = new DateTime(rVal.Year, rVal.Month, 1).AddDays(-1);
            return rVal;
        }

        /// <summary>
        /// First day of the month after the one containing the given date.
        /// </summary>
        private DateTime GetFirstDayOfNextMonth(DateTime MyDate)
        {
            DateTime rVal = MyDate.AddMonths(1);
            rVal = new DateTime(rVal.Year, rVal.Month, 1);
            return rVal;
        }
        
        /// <summary>
        /// `AddMonths(1)`, then the first of that month minus one day, gives the last day of the
        /// given date's own month.
        /// </summary>
        private DateTime GetLastDayOfAnyMonth(DateTime MyDate)
        {
            DateTime rVal = MyDate.AddMonths(1);
            rVal = new DateTime(rVal.Year, rVal.Month, 1).AddDays(-1);
            return rVal;
        }

        /// <summary>
        /// `DayOfWeek` numbers Sunday as 0 through Saturday as 6. On the target day it returns
        /// today if the start time is still ahead, otherwise one week later. For a later day this
        /// week it adds the difference. For an earlier day it wraps: from Thursday (4) to Tuesday
        /// (2) gives 7 − 4 + 2 = 5 days.
        /// </summary>
        private DateTime HandleAnyDayOfWeek(DayOfWeek eDay)
        {

            if (DateTime.Now.Date.DayOfWeek == eDay)
            {
                if (CanRunToday())
                {
                    return GetRunTimeForToday(); 
                }
                else
                {
                    return GetRunTimeForPlusDay(7);
                }
            }
            else 
            {
                if (eDay > DateTime.Now.DayOfWeek)
                {
                    return GetRunTimeForPlusDay((short)(eDay - DateTime.Now.DayOfWeek));
                }
                else
                {
                    // Report is to run on that day next week
                    return GetRunTimeForPlusDay((short)(7 - (int)DateTime.Now.DayOfWeek + (int)eDay)); 
                }
            }
        }

        /// <summary>
        /// Midnight today plus the start offset; the date part of `Now` is discarded first.
        /// </summary>
        private DateTime GetRunTimeForToday()
        {
            DateTime rVal; 

           rVal = DateTime.Now.Date.AddMinutes(m_ScheduleRow.FKStartInterval * 15);
            return rVal; 

        }

        /// <summary>
        /// Midnight `srtDay` days from today plus the start offset, so the time of day is the
        /// schedule's and not the current time.
        /// </summary>
        private DateTime GetRunTimeForPlusDay(Int16 srtDay)
        {
            DateTime rVal;

            rVal = DateTime.Now.Date.AddDays(srtDay).AddMinutes(m_ScheduleRow.FKStartInterval * 15);
            return rVal;

        }

        /// <summary>
        /// Today is the last day of the month exactly when tomorrow is the 1st. On that day it runs
        /// today if the start time is still ahead, otherwise on the last day of next month. On any
        /// other day it runs on the last day of the current month.
        /// </summary>
        private DateTime GetRunTimeForEndOfMonth()
        {
            if (DateTime.Now.Date.AddDays(1).Day == 1) 
            {
                // The job is supposed to run today!
                if (CanRunToday()) 
                {
                    return GetRunTimeForToday();
                }
                else 
                {
                    DateTime lastDayOfNextMonth = GetLastDayOfNextMonth(System.DateTime.Now.Date);
                    return GetRunTimeForDate(lastDayOfNextMonth);
                }
             
            }
            else 
            {
                DateTime lastDayOfAnyMonth = GetLastDayOfAnyMonth(System.DateTime.Now.Date);
                return GetRunTimeForDate(lastDayOfAnyMonth);
            }

        }

        /// <summary>
        /// Runs today only on the 1st and before the start time. On every other day, including the
        /// 1st after the start time, it runs on the first of next month.
        /// </summary>
        private DateTime GetRunTimeForStartOfMonth() 
        {

            if ((DateTime.Now.Day == 1)  
                && (CanRunToday()))
            {
                    return GetRunTimeForToday();
            }

            DateTime nextMonthStart = GetFirstDayOfNextMonth(System.DateTime.Now.Date) ;
            return GetRunTimeForDate(nextMonthStart);
        }

        /// <summary>
        /// Adds the start offset to midnight of the given date.
        /// </summary>
        private DateTime GetRunTimeForDate(DateTime MyDate)
        {
            return MyDate.Date.AddMinutes(m_ScheduleRow.FKStartInterval * 15);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reports `m_HasProcessingErrors`; `ProcessPendingReportSchedules` reads it to decide
        /// whether a schedule completed.
        /// </summary>
        public bool HasProcessingError
        {
            get { return m_HasProcessingErrors; }
        }

        public ReportScheduleTypes ScheduleType
        {
            get { return (ReportScheduleTypes)this.m_ScheduleRow.ScheduleType; }
        }

        /// <summary>
        /// Null columns map to an empty string here and to `Guid.Empty` in the next two properties.
        /// The other getters read the typed columns directly, with no null check.
        /// </summary>
        public string ExcelDistMailSpecifiedAddress
        {
            get
            {
                if (this.m_ScheduleRow.IsExcelDistEmailSpecifiedAddressNull())
                {
                    return string.Empty;
                }
                else
                {
                    return this.m_ScheduleRow.ExcelDistEmailSpecifiedAddress;
                }

            }
        }

        public Guid ExcelDistMailContactKey
        {
            get
            {
                if (this.m_ScheduleRow.IsExcelDistFKMailContactNull())
                {
                    return Guid.Empty;
                }
                else
                {
                    return this.m_ScheduleRow.ExcelDistFKMailContact;
                }
            }
        }

        public Guid ExcelDistMailGroupKey
        {
            get
            {
                if (this.m_ScheduleRow.IsExcelDistFKMailGroupNull())
                {
                    return Guid.Empty;
                }
                else
                {
                    return this.m_ScheduleRow.ExcelDistFKMailGroup;
                }
            }
        }

        /// <summary>
        /// Read from the loaded row, not from `m_ScheduleUniqueID`, so it throws before `Load`.
        /// </summary>
        public Guid ScheduleUniqueID
        {
            get { return m_ScheduleRow.Pkey; }
        }

		public string Name
		{
			get { return this.m_ScheduleRow.Name; }
		}

        /// <summary>
        /// Reflects the in-memory row, so after `Execute` or `Save` it shows the recalculated date.
        /// </summary>
        public DateTime RunNextDate
        {
            get { return this.m_ScheduleRow.RunNextDate;  }
        }

        public DateTime FromDate
        {
            get { return this.m_ScheduleRow.FromDate; }
        }

        public Guid UserKey
        {
            get { return this.m_ScheduleRow.FKUser; }
        }

        public string UserName
        {
            get { return this.m_ScheduleRow.LoginUserName ;  }
        }

		// Run Times
		public RunTimes RunTimeKey
		{
			get {return (RunTimes) this.m_ScheduleRow.FKRunTime;} 
		}

		public string RunTimeKeyDescription
		{
			get {return this.m_ScheduleRow.RunTimeDescription;}			
		}

		// Time Spans
		public TimeSpans TimeSpanKey
		{
			get {return (TimeSpans) this.m_ScheduleRow.FKTimeSpan;}
		}

		public string TimeSpanKeyDescription
		{
			get {return this.m_ScheduleRow.TimeSpanDescription;}
		}

		// Time Intervals
		public TimeIntervals StartIntervalKey
		{
			get{return (TimeIntervals) this.m_ScheduleRow.FKStartInterval;}
		}

		/// <summary>
		/// Returns the formatted start time that `TranslateDataSet` stored. It is not filled for a
		/// dataset passed to the first constructor.
		/// </summary>
		public string StartIntervalKeyDescription
		{
			get{return this.m_ScheduleRow.StartTime; }
		}

		// Excel Distribution Schedule Specific Items
		public bool ExcelDistIncludeChart
		{
			get{return this.m_ScheduleRow.ExcelDistIncludeChart;}
		}
		public bool ExcelDistPrintOut
		{
			get{return this.m_ScheduleRow.ExcelDistPrintOut;}
		}
	
       
		public string ExcelDestMailGroupName
		{
			get{ return this.m_ScheduleRow.MailGroupName;}
		}
    
        #endregion

   }
}
