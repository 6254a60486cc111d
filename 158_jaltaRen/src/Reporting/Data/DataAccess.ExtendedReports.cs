/*
 * Runs the stored procedures behind the extended voice reports. The five Execute methods read a
 * report's result sets into a DataSet. The two Add methods run a procedure that files a report
 * request or schedule entry and return that procedure's integer return value. Every method builds
 * a SqlCommand on a new, unopened SqlConnection made from m_ConnectionString and binds its
 * parameters by name. On failure it passes the exception to ProjectData.SetProjectError and
 * rethrows it, and a finally block closes the connection if it is still open. The Execute methods
 * use fixed procedure names, with S_OVER_MIDNIGHT appended when the over-midnight flag is set,
 * while both Add methods take their procedure name from GetReportStoredProcedureNames for the same
 * report identifier.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Reporting.Data
{
    public partial class DataAccess
    {
        #region SP Generated Extended Reports Calls
        /// <summary>
        /// Returns the agent-group report for one agent group and date range as a DataSet. Unlike
        /// the other Execute methods, it has no day-of-week flags, time-interval bounds or
        /// over-midnight procedure variant.
        /// </summary>
        public DataSet ExecuteCustomBrireraAgentGroup(int iFKAgentGroup, DateTime datStartDate, DateTime datEndDate)
        {
            SqlCommand dbCommand;
            DataSet dsReport = new DataSet();
            // The connection is created closed. The method never opens it because
            // SqlDataAdapter.Fill opens a closed connection itself and closes it again when it
            // finishes.
            dbCommand = new SqlCommand("proc_Reports_Voice_CustomBrireraAgentGroup", new SqlConnection(m_ConnectionString));
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Parameters.Add("@FKAgentGroup", SqlDbType.Int).Value = iFKAgentGroup;
            dbCommand.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = datStartDate;
            dbCommand.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = datEndDate;
            try
            {
                // Fill adds one DataTable per result set the procedure returns, named Table,
                // Table1 and so on. Callers therefore read tables by position or by those default
                // names.
                new SqlDataAdapter(dbCommand).Fill(dsReport);
            }
            catch (Exception e)
            {
                // SetProjectError records the exception in the Visual Basic Err state before the
                // same exception object is rethrown. When this happens, the caller gets the
                // exception and no DataSet.
                ProjectData.SetProjectError(e);
                throw e;
            }
            finally
            {
                // Fill normally leaves the connection closed again. This guard closes it only if
                // it is still open, and it runs whether the fill succeeded or threw.
                if (dbCommand.Connection.State != ConnectionState.Closed)
                {
                    dbCommand.Connection.Close();
                }
                dbCommand = null;
            }
            return dsReport;
        }
        /// <summary>
        /// Returns the area-code-by-DNIS report for one DNIS key. The report is limited by date
        /// range, by high and low time intervals and by the seven day flags, and bOverMidnight
        /// selects which procedure runs.
        /// </summary>
        public DataSet ExecuteCustomDNISGroupByAreaCodeByDNIS(int iFKDNIS, DateTime datStartDate, DateTime datEndDate, Lookup.TimeIntervals eFKHighTimeInterval, Lookup.TimeIntervals eFKLowTimeInterval, bool bIncludeDataForMon, bool bIncludeDataForTue, bool bIncludeDataForWed, bool bIncludeDataForThu, bool bIncludeDataForFri, bool bIncludeDataForSat, bool bIncludeDataForSun, bool bOverMidnight)
        {
            SqlCommand dbCommand;
            DataSet dsReport = new DataSet();
            string strReportName = "proc_Reports_Voice_CustomDNISGroupByAreaCodeByDNIS";
            // When bOverMidnight is true, the S_OVER_MIDNIGHT suffix is appended to the procedure
            // name, so a separately named procedure is called. That procedure must take the same
            // parameter list, because the parameters below are bound the same way for both names.
            if (bOverMidnight)
            {
                strReportName = strReportName + S_OVER_MIDNIGHT;
            }
            dbCommand = new SqlCommand(strReportName, new SqlConnection(m_ConnectionString));
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Parameters.Add("@FKDNIS", SqlDbType.Int).Value = iFKDNIS;
            dbCommand.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = datStartDate;
            dbCommand.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = datEndDate;
            // Both TimeIntervals values are sent as their underlying integers in Int parameters.
            // The procedure receives the enum's numeric value, not its name.
            dbCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int).Value = eFKHighTimeInterval;
            dbCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int).Value = eFKLowTimeInterval;
            // The Visual Basic conversion turns true into -1 and false into 0. System.Math.Abs turns that
            // into 1 or 0 for the bit column, so true becomes -1 and then 1. The same pattern is
            // used for every day flag in this file.
            dbCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForMon));
            dbCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForTue));
            dbCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForWed));
            dbCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForThu));
            dbCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForFri));
            dbCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSat));
            dbCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSun));
            // Only this Execute method also sends bOverMidnight as the @OverMidnight bit, so the
            // flag both picks the procedure name and reaches the procedure as data (true gives 1,
            // false gives 0).
            dbCommand.Parameters.Add("@OverMidnight", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bOverMidnight));
            try
            {
                new SqlDataAdapter(dbCommand).Fill(dsReport);
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                throw e;
            }
            finally
            {
                if (dbCommand.Connection.State != ConnectionState.Closed)
                {
                    dbCommand.Connection.Close();
                }
                dbCommand = null;
            }
            return dsReport;
        }
        public DataSet ExecuteCustomBuslinessLineByPeriod(int iFKQueue, int iFKAgentGroup, DateTime datStartDate, DateTime datEndDate, Lookup.TimeIntervals eFKHighTimeInterval, jaltaRen.BAL.PeriodIntervals eFKPeriodInterval, bool bIncludeDataForMon, bool bIncludeDataForTue, bool bIncludeDataForWed, bool bIncludeDataForThu, bool bIncludeDataForFri, bool bIncludeDataForSat, bool bIncludeDataForSun, Lookup.TimeIntervals eFKLowTimeInterval, bool bOverMidnight)
        {
            SqlCommand dbCommand;
            DataSet dsReport = new DataSet();
            string strReportName = "proc_Reports_Voice_CustomBuslinessLineByPeriod";
            if (bOverMidnight)
            {
                // Here, as in the last two Execute methods, the over-midnight flag only changes
                // the procedure name, and no @OverMidnight parameter is sent.
                strReportName = strReportName + S_OVER_MIDNIGHT;
            }
            dbCommand = new SqlCommand(strReportName, new SqlConnection(m_ConnectionString));
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Parameters.Add("@FKQueue", SqlDbType.Int).Value = iFKQueue;
            dbCommand.Parameters.Add("@FKAgentGroup", SqlDbType.Int).Value = iFKAgentGroup;
            dbCommand.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = datStartDate;
            dbCommand.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = datEndDate;
            // The parameters are added in a different order from the method's arguments, with
            // @FKHighTimeInterval last. This works because SqlClient matches stored-procedure
            // parameters by name, not by position. Renaming a parameter string would break the
            // match, but reordering these lines would not.
            dbCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int).Value = eFKLowTimeInterval;
            // The PeriodIntervals value is sent as its underlying integer, in the same way as the
            // TimeIntervals values.
            dbCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int).Value = eFKPeriodInterval;
            dbCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForMon));
            dbCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForTue));
            dbCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForWed));
            dbCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForThu));
            dbCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForFri));
            dbCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSat));
            dbCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSun));
            dbCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int).Value = eFKHighTimeInterval;
            try
            {
                new SqlDataAdapter(dbCommand).Fill(dsReport);
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                throw e;
            }
            finally
            {
                if (dbCommand.Connection.State != ConnectionState.Closed)
                {
                    dbCommand.Connection.Close();
                }
                dbCommand = null;
            }
            return dsReport;
        }
        /// <summary>
        /// Returns the business-line-by-queue report for one queue group and team. On top of the
        /// usual date, interval and day filters, it adds two extended-hours settings.
        /// </summary>
        public DataSet ExecuteCustomBuslinessLineByQueue(int iFKQueueGroup, int iFKTeam, DateTime datStartDate, DateTime datEndDate, Lookup.TimeIntervals eFKHighTimeInterval, Lookup.TimeIntervals eFKLowTimeInterval, bool bDisableExtendedHours, Lookup.TimeIntervals eFKExtendedHoursEnd, bool bIncludeDataForMon, bool bIncludeDataForTue, bool bIncludeDataForWed, bool bIncludeDataForThu, bool bIncludeDataForFri, bool bIncludeDataForSat, bool bIncludeDataForSun, bool bOverMidnight)
        {
            SqlCommand dbCommand;
            DataSet dsReport = new DataSet();
            string strReportName = "proc_Reports_Voice_CustomBuslinessLineByQueue";
            if (bOverMidnight)
            {
                strReportName = strReportName + S_OVER_MIDNIGHT;
            }
            dbCommand = new SqlCommand(strReportName, new SqlConnection(m_ConnectionString));
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Parameters.Add("@FKQueueGroup", SqlDbType.Int).Value = iFKQueueGroup;
            dbCommand.Parameters.Add("@FKTeam", SqlDbType.Int).Value = iFKTeam;
            dbCommand.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = datStartDate;
            dbCommand.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = datEndDate;
            dbCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int).Value = eFKHighTimeInterval;
            dbCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int).Value = eFKLowTimeInterval;
            // This bit is 1 when bDisableExtendedHours is true. @FKExtendedEndInterval on the next
            // line is sent either way, so handling both values together is left to the procedure.
            dbCommand.Parameters.Add("@DonotUseExtendedEnd", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bDisableExtendedHours));
            dbCommand.Parameters.Add("@FKExtendedEndInterval", SqlDbType.Int).Value = eFKExtendedHoursEnd;
            dbCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForMon));
            dbCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForTue));
            dbCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForWed));
            dbCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForThu));
            dbCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForFri));
            dbCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSat));
            dbCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSun));
            try
            {
                new SqlDataAdapter(dbCommand).Fill(dsReport);
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                throw e;
            }
            finally
            {
                if (dbCommand.Connection.State != ConnectionState.Closed)
                {
                    dbCommand.Connection.Close();
                }
                dbCommand = null;
            }
            return dsReport;
        }
        public DataSet ExecuteCustomBenefitAndProvider(int iFKBenQueue, int iFKProvQueue, DateTime datStartDate, DateTime datEndDate, Lookup.TimeIntervals eFKHighTimeInterval, Lookup.TimeIntervals eFKLowTimeInterval, bool bIncludeDataForMon, bool bIncludeDataForTue, bool bIncludeDataForWed, bool bIncludeDataForThu, bool bIncludeDataForFri, bool bIncludeDataForSat, bool bIncludeDataForSun, bool bOverMidnight)
        {
            SqlCommand dbCommand;
            DataSet dsReport = new DataSet();
            string strReportName = "proc_Reports_Voice_CustomBenefitAndProvider";
            if (bOverMidnight)
            {
                strReportName = strReportName + S_OVER_MIDNIGHT;
            }
            dbCommand = new SqlCommand(strReportName, new SqlConnection(m_ConnectionString));
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Parameters.Add("@FKBenQueue", SqlDbType.Int).Value = iFKBenQueue;
            dbCommand.Parameters.Add("@FKProvQueue", SqlDbType.Int).Value = iFKProvQueue;
            dbCommand.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = datStartDate;
            dbCommand.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = datEndDate;
            dbCommand.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int).Value = eFKHighTimeInterval;
            dbCommand.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int).Value = eFKLowTimeInterval;
            dbCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForMon));
            dbCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForTue));
            dbCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForWed));
            dbCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForThu));
            dbCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForFri));
            dbCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSat));
            dbCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSun));
            try
            {
                new SqlDataAdapter(dbCommand).Fill(dsReport);
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                throw e;
            }
            finally
            {
                if (dbCommand.Connection.State != ConnectionState.Closed)
                {
                    dbCommand.Connection.Close();
                }
                dbCommand = null;
            }
            return dsReport;
        }
        #endregion
        #region Custom Extended Reports Calls
        /// <summary>
        /// Files a one-off request for the queue-group performance-by-period-with-wrap-up report.
        /// It runs the AddProcedure procedure named for that report identifier and returns the
        /// procedure's integer return value. The caller interprets that value, since the code only
        /// passes it through.
        /// </summary>
        public int AddCustomReport_QueueGroupPerformanceByPeriodWithWrapUp(DateTime datStartDate, DateTime datEndDate, DateTime datRequestDate, bool bIncludeDataForMon, bool bIncludeDataForTue, bool bIncludeDataForWed, bool bIncludeDataForThu, bool bIncludeDataForFri, bool bIncludeDataForSat, bool bIncludeDataForSun, int iPriority, bool bOverMidnight, int iWrapUpTime, int iFKQueueGroup, int iFKUser, Lookup.States eFKState, Lookup.TimeIntervals eFKHighTimeInterval, Lookup.TimeIntervals eFKLowTimeInterval, jaltaRen.BAL.PeriodIntervals eFKReportPeriodInterval, int iFKSchedule, Lookup.Languages eFKOutputLanguage)
        {
            // The current local time is read once, so @RequestDate and @FlatRequestDate come from
            // the same instant. For example, a call at 14:37:05 sends that full time as
            // @RequestDate and the same day at 00:00:00 as @FlatRequestDate.
            DateTime datRequestDateTime = DateAndTime.Now;
            // Both Add methods pass the same report identifier to this lookup. They differ only in
            // which member of the returned StructReportProcedureNames they run: AddProcedure here
            // and AddToSchedule in the scheduled variant.
            StructReportProcedureNames structProcedureNames = GetReportStoredProcedureNames(Lookup.ReportIndentifiers.ExtendedQueueGroupPerformanceByPeriodWithWrapUp);
            SqlCommand dbCommand = new SqlCommand(structProcedureNames.AddProcedure, new SqlConnection(m_ConnectionString));
            dbCommand.CommandType = CommandType.StoredProcedure;
            // This parameter is added without a value and marked as ReturnValue, so SqlClient
            // fills it with the procedure's RETURN value after the call. Its name is
            // S_PARAM_NAME_RETVAL, and the return statement reads it by that same name.
            dbCommand.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
            dbCommand.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;
            dbCommand.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = datStartDate;
            dbCommand.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = datEndDate;
            dbCommand.Parameters.Add("@RequestDate", SqlDbType.DateTime).Value = datRequestDateTime;
            dbCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForMon));
            dbCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForTue));
            dbCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForWed));
            dbCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForThu));
            dbCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForFri));
            dbCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSat));
            dbCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSun));
            dbCommand.Parameters.Add("@Priority", SqlDbType.Int).Value = iPriority;
            dbCommand.Parameters.Add("@OverMidnight", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bOverMidnight));
            dbCommand.Parameters.Add("@WrapUpTime", SqlDbType.Int).Value = iWrapUpTime;
            dbCommand.Parameters.Add("@FKQueueGroup", SqlDbType.Int).Value = iFKQueueGroup;
            dbCommand.Parameters.Add("@FKUser", SqlDbType.Int).Value = iFKUser;
            dbCommand.Parameters.Add("@FKState", SqlDbType.Int).Value = eFKState;
            // The high interval goes to @FKInterval_EndHour and the low interval to
            // @FKInterval_StartHour. Swapping the two arguments would reverse the report's hour
            // window.
            dbCommand.Parameters.Add("@FKInterval_EndHour", SqlDbType.Int).Value = eFKHighTimeInterval;
            dbCommand.Parameters.Add("@FKInterval_StartHour", SqlDbType.Int).Value = eFKLowTimeInterval;
            dbCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int).Value = eFKReportPeriodInterval;
            // A schedule key of 0 is sent as SQL NULL rather than 0, so a one-off request carries
            // no schedule reference. Any non-zero key, including a negative one, is passed
            // unchanged.
            if (iFKSchedule == 0)
            {
                dbCommand.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = DBNull.Value;
            }
            else
            {
                dbCommand.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = iFKSchedule;
            }
            dbCommand.Parameters.Add("@FKOutputLanguage", SqlDbType.Int).Value = eFKOutputLanguage;
            // Date keeps the DateTime's calendar day and sets its time of day to midnight.
            dbCommand.Parameters.Add("@FlatRequestDate", SqlDbType.DateTime).Value = datRequestDateTime.Date;
            try
            {
                // Unlike SqlDataAdapter.Fill, ExecuteNonQuery does not open the connection itself,
                // so the connection is opened explicitly here before the call.
                dbCommand.Connection.Open();
                dbCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                // If opening or executing throws, the exception propagates after the finally block
                // runs, and no return value is read.
                throw e;
            }
            finally
            {
                if (dbCommand.Connection.State != ConnectionState.Closed)
                {
                    dbCommand.Connection.Close();
                }
            }
            // The return value is read only after the command has completed and the connection has
            // been closed. Conversions.ToInteger turns the boxed integer in the parameter's Value
            // into the method's int result.
            return Conversions.ToInteger(dbCommand.Parameters[S_PARAM_NAME_RETVAL].Value);
        }
        /// <summary>
        /// Adds a schedule entry for the same report by running the AddToSchedule procedure. It
        /// sends no dates, user, state or output language, only the day flags, priority,
        /// over-midnight flag, wrap-up time, queue group, hour window, period interval and schedule
        /// key.
        /// </summary>
        public int AddCustomScheduledReport_QueueGroupPerformanceByPeriodWithWrapUp(bool bIncludeDataForMon, bool bIncludeDataForTue, bool bIncludeDataForWed, bool bIncludeDataForThu, bool bIncludeDataForFri, bool bIncludeDataForSat, bool bIncludeDataForSun, int iPriority, bool bOverMidnight, int iWrapUpTime, int iFKQueueGroup, Lookup.TimeIntervals eFKHighTimeInterval, Lookup.TimeIntervals eFKLowTimeInterval, jaltaRen.BAL.PeriodIntervals eFKReportPeriodInterval, int iFKSchedule)
        {
            StructReportProcedureNames structProcedureNames = GetReportStoredProcedureNames(Lookup.ReportIndentifiers.ExtendedQueueGroupPerformanceByPeriodWithWrapUp);
            SqlCommand dbCommand = new SqlCommand(structProcedureNames.AddToSchedule, new SqlConnection(m_ConnectionString));
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
            dbCommand.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;
            dbCommand.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForMon));
            dbCommand.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForTue));
            dbCommand.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForWed));
            dbCommand.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForThu));
            dbCommand.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForFri));
            dbCommand.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSat));
            dbCommand.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSun));
            dbCommand.Parameters.Add("@Priority", SqlDbType.Int).Value = iPriority;
            dbCommand.Parameters.Add("@OverMidnight", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bOverMidnight));
            dbCommand.Parameters.Add("@WrapUpTime", SqlDbType.Int).Value = iWrapUpTime;
            dbCommand.Parameters.Add("@FKQueueGroup", SqlDbType.Int).Value = iFKQueueGroup;
            // As in the one-off request, the high interval is sent as the end hour and the low
            // interval as the start hour.
            dbCommand.Parameters.Add("@FKInterval_EndHour", SqlDbType.Int).Value = eFKHighTimeInterval;
            dbCommand.Parameters.Add("@FKInterval_StartHour", SqlDbType.Int).Value = eFKLowTimeInterval;
            dbCommand.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int).Value = eFKReportPeriodInterval;
            // Unlike the one-off request, the schedule key is always sent as an integer, with 0
            // passed as 0 rather than mapped to NULL.
            dbCommand.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = iFKSchedule;
            try
            {
                // As in the one-off request, ExecuteNonQuery needs the connection already open, so
                // it is opened here inside the try.
                dbCommand.Connection.Open();
                dbCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                ProjectData.SetProjectError(e);
                throw e;
            }
            finally
            {
                if (dbCommand.Connection.State != ConnectionState.Closed)
                {
                    dbCommand.Connection.Close();
                }
            }
            // Returns the AddToSchedule procedure's RETURN value from the ReturnValue parameter
            // added at the start of the method.
            return Conversions.ToInteger(dbCommand.Parameters[S_PARAM_NAME_RETVAL].Value);
        }
        #endregion
    }
}
