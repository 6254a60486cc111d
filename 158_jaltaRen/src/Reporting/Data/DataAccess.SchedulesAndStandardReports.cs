/*
 * Wraps the reporting database's stored procedures for report schedules, the Excel distribution
 * rules attached to them, and standard report execution. Every method builds a SqlCommand of type
 * StoredProcedure on a new connection from m_ConnectionString and binds its arguments as typed
 * parameters. Each method then either fills a DataTable or DataSet through a SqlDataAdapter, or
 * runs ExecuteNonQuery and hands back the procedure's RETURN value. Methods keyed by a
 * ReportIndentifiers value first ask GetReportStoredProcedureNames for the procedure names tied to
 * that report type, so the same method works across report types. Calls share only the connection
 * string and the parameter-name constants, so they can be made in any order.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data.SqlClient;
using jaltaRen.Lookup;
using PeriodIntervals = jaltaRen.BAL.PeriodIntervals;
namespace jaltaRen.Reporting.Data
{
	public partial class DataAccess
	{

		/// <summary>
		/// Returns all report schedules stored for the given user as one table. No explicit Open is
		/// needed: SqlDataAdapter.Fill opens a closed connection itself and closes it again when
		/// done, so the connection ends in the state it started in. Only the first result set of
		/// the procedure becomes the table's rows.
		/// </summary>
		public DataTable getReportSchedulesForUser(int iUserID)
		{
			SqlConnection cnn= new SqlConnection(m_ConnectionString);
			DataTable dt = new DataTable();
			SqlDataAdapter da = new SqlDataAdapter();

			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "proc_ReportingService_GetAllReportSchedulesForUser";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Parameters.Add("@FKUser", SqlDbType.Int).Value = iUserID;
			
			cmd.Connection = cnn;
			da.SelectCommand = cmd;
			da.Fill(dt);

			return dt;
		}
		/// <summary>
		/// Loads the reports of one schedule for a chosen date into a DataSet, so every result set
		/// the procedure returns becomes its own table (Table, Table1, and so on) in the order the
		/// procedure returns them.
		/// </summary>
		public DataSet GetReportsForScheduleIDByDate(Guid ScheduleID, DateTime SelectedDate)
		{
			SqlConnection cnn= new SqlConnection(m_ConnectionString);
			SqlDataAdapter da = new SqlDataAdapter();
			SqlCommand cmd = new SqlCommand();
			DataSet ds = new DataSet();		

			cmd.CommandText = "proc_ReportingService_GetReportsForScheduleIDByDate";
			cmd.CommandType = CommandType.StoredProcedure;
			// The size 16 matches the byte length of a Guid.
			cmd.Parameters.Add("@ScheduleID", SqlDbType.UniqueIdentifier, 16).Value = ScheduleID;
			// This parameter is added by value only, so its SQL type is inferred from the DateTime
			// argument rather than set explicitly as for @ScheduleID; the full value, time of day
			// included, is passed through.
			cmd.Parameters.Add("@daterange", SelectedDate);
			
			cmd.Connection = cnn;
			da.SelectCommand = cmd;
			
			da.Fill(ds);
			
			return ds;
		}


        #region   Public Methods

        /// <summary>
        /// Removes one Excel distribution rule from a schedule, sending the schedule key and the
        /// rule key together, and returns whatever integer the procedure passes back with RETURN.
        /// </summary>
        public int DeleteExcelDistributionRuleForSchedule(int iFKScheduleID, int iFKExcelDistID)
        {
            SqlCommand cDELETE = new SqlCommand("proc_DeleteReportScheduleExcelDistribution", new SqlConnection(m_ConnectionString));

            cDELETE.CommandType = CommandType.StoredProcedure;

            // The return-value parameter must be added before execution; after ExecuteNonQuery its
            // Value holds the procedure's RETURN status, which SQL Server sets to 0 when a
            // procedure ends without an explicit RETURN.
            cDELETE.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
            cDELETE.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

            cDELETE.Parameters.Add("@FKScheduleID", SqlDbType.Int).Value = iFKScheduleID;
            cDELETE.Parameters.Add("@FKExcelDistID", SqlDbType.Int).Value = iFKExcelDistID;

            try
            {
                cDELETE.Connection.Open();
                cDELETE.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // SetProjectError records the exception in Visual Basic's Err state before the
                // same exception object is thrown on, so callers still receive the original
                // exception type.
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw e;
            }
            finally
            {
                // The finally block runs whether Open failed, ExecuteNonQuery failed, or both
                // succeeded; the state check means Close is only called on a connection that is
                // not already closed.
                if (cDELETE.Connection.State != ConnectionState.Closed)
                {
                    cDELETE.Connection.Close();
                }
            }

            // Read only after execution has finished, so the value is the one the procedure
            // returned; Conversions.ToInteger turns the boxed parameter value into an int.
            return Conversions.ToInteger(cDELETE.Parameters[S_PARAM_NAME_RETVAL].Value);
        }
        /// <summary>
        /// Changes the options of an existing Excel distribution rule, found by its key alone, and
        /// returns the procedure's RETURN value. Parameters are bound the same way as in
        /// AddExcelDistributionRuleToSchedule.
        /// </summary>
        public int UpdateExcelDistributionRuleForSchedule(int iFKExcelDistID, bool bIncludeChart, bool bMailOut, int iFKMailGroup, bool bPrintOut)
        {
            SqlCommand cUPDATE = new SqlCommand("proc_UpdateReportScheduleExcelDistribution", new SqlConnection(m_ConnectionString));

            cUPDATE.CommandType = CommandType.StoredProcedure;

            cUPDATE.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
            cUPDATE.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

            cUPDATE.Parameters.Add("@FKExcelDistID", SqlDbType.Int).Value = iFKExcelDistID;
            // Each bool flag is sent as 1 or 0 using the Visual Basic conversion explained in
            // ExecuteStandardReport.
            cUPDATE.Parameters.Add("@IncludeChart", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeChart));
            cUPDATE.Parameters.Add("@MailOut", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bMailOut));
            // A mail group of 0 means none is chosen and is stored as SQL NULL; any other number
            // is passed on as the key. For example, 0 sends NULL while 12 sends 12.
            if (iFKMailGroup == 0)
            {
                cUPDATE.Parameters.Add("@FKMailGroup", SqlDbType.Int).Value = DBNull.Value;
            }
            else
            {
                cUPDATE.Parameters.Add("@FKMailGroup", SqlDbType.Int).Value = iFKMailGroup;
            }
            cUPDATE.Parameters.Add("@PrintOut", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bPrintOut));

            try
            {
                cUPDATE.Connection.Open();
                cUPDATE.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw e;
            }
            finally
            {
                if (cUPDATE.Connection.State != ConnectionState.Closed)
                {
                    cUPDATE.Connection.Close();
                }
            }

            return Conversions.ToInteger(cUPDATE.Parameters[S_PARAM_NAME_RETVAL].Value);
        }
        /// <summary>
        /// Adds an Excel distribution rule to a schedule and returns the procedure's RETURN value
        /// unchanged; what that number holds is decided by the procedure.
        /// </summary>
        public int AddExcelDistributionRuleToSchedule(int iFKScheduleID, bool bIncludeChart, bool bMailOut, int iFKMailGroup, bool bPrintOut)
        {
            SqlCommand cINSERT = new SqlCommand("proc_AddReportScheduleExcelDistribution", new SqlConnection(m_ConnectionString));

            cINSERT.CommandType = CommandType.StoredProcedure;

            cINSERT.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
            cINSERT.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

            cINSERT.Parameters.Add("@FKScheduleID", SqlDbType.Int).Value = iFKScheduleID;
            cINSERT.Parameters.Add("@IncludeChart", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeChart));
            cINSERT.Parameters.Add("@MailOut", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bMailOut));
            // As in the update method, 0 means no mail group and becomes NULL rather than a key of
            // 0.
            if (iFKMailGroup == 0)
            {
                cINSERT.Parameters.Add("@FKMailGroup", SqlDbType.Int).Value = DBNull.Value;
            }
            else
            {
                cINSERT.Parameters.Add("@FKMailGroup", SqlDbType.Int).Value = iFKMailGroup;
            }
            cINSERT.Parameters.Add("@PrintOut", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bPrintOut));

            try
            {
                // The connection is opened explicitly because ExecuteNonQuery, unlike
                // SqlDataAdapter.Fill, needs an already open connection.
                cINSERT.Connection.Open();
                cINSERT.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw e;
            }
            finally
            {
                if (cINSERT.Connection.State != ConnectionState.Closed)
                {
                    cINSERT.Connection.Close();
                }
            }

            return Conversions.ToInteger(cINSERT.Parameters[S_PARAM_NAME_RETVAL].Value);
        }

        /// <summary>
        /// Fetches one schedule by primary key into a DataSet, so any further result sets the
        /// procedure returns arrive as extra tables.
        /// </summary>
        public DataSet GetIndividualReportSchedule(int iScheduleID)
        {
            SqlCommand cGET = default(SqlCommand);
            DataSet dsGET = new DataSet();

            cGET = new SqlCommand("proc_getIndividualReportSchedule", new SqlConnection(m_ConnectionString));
            cGET.CommandType = CommandType.StoredProcedure;
            cGET.Parameters.Add(S_PARAM_NAME_PKEY, SqlDbType.Int).Value = iScheduleID;

            try
            {
                // The adapter opens the connection for Fill and closes it afterwards, so the close
                // in the finally block only acts if the connection was somehow left open.
                SqlDataAdapter ad = new SqlDataAdapter(cGET);
                ad.Fill(dsGET);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw e;
            }
            finally
            {
                if (cGET.Connection.State != ConnectionState.Closed)
                {
                    cGET.Connection.Close();
                }
                cGET = null;
            }

            return dsGET;
        }

        /// <summary>
        /// Takes the same key as GetAllReportsForReportSchedule but calls a display-oriented
        /// procedure, and keeps only its first result set because the target is a single DataTable.
        /// </summary>
        public DataTable GetAllReportsForReportScheduleForDisplay(int iScheduleID)
        {
            SqlCommand cGET = default(SqlCommand);
            DataTable dtGET = new DataTable();

            cGET = new SqlCommand("proc_getAllReportsForReportScheduleForDisplay", new SqlConnection(m_ConnectionString));
            cGET.CommandType = CommandType.StoredProcedure;
            cGET.Parameters.Add(S_PARAM_NAME_PKEY, SqlDbType.Int).Value = iScheduleID;

            try
            {
                SqlDataAdapter ad = new SqlDataAdapter(cGET);
                ad.Fill(dtGET);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw e;
            }
            finally
            {
                if (cGET.Connection.State != ConnectionState.Closed)
                {
                    cGET.Connection.Close();
                }
                cGET = null;
            }

            return dtGET;
        }

        /// <summary>
        /// Fetches every report on a schedule into a DataSet; unlike the display variant, all
        /// result sets the procedure produces are kept as separate tables.
        /// </summary>
        public DataSet GetAllReportsForReportSchedule(int iScheduleID)
        {
            SqlCommand cGET = default(SqlCommand);
            DataSet dsGET = new DataSet();

            cGET = new SqlCommand("proc_getAllReportsForReportSchedule", new SqlConnection(m_ConnectionString));
            cGET.CommandType = CommandType.StoredProcedure;
            cGET.Parameters.Add(S_PARAM_NAME_PKEY, SqlDbType.Int).Value = iScheduleID;

            try
            {
                SqlDataAdapter ad = new SqlDataAdapter(cGET);
                ad.Fill(dsGET);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw e;
            }
            finally
            {
                if (cGET.Connection.State != ConnectionState.Closed)
                {
                    cGET.Connection.Close();
                }
                cGET = null;
            }

            return dsGET;
        }

        /// <summary>
        /// Creates a schedule and returns the procedure's RETURN value. The three enum arguments
        /// are sent as their underlying integers, so the enum values must match the key values the
        /// procedure expects.
        /// </summary>
        public int AddReportingSchedule(string sName, DateTime datRunNextDate, DateTime datFromDate, int iFKUser, RunTimes eFKRunTime, TimeSpans eFKTimeSpan, TimeIntervals eFKStartInterval)
        {
            SqlCommand cINSERT = new SqlCommand("proc_AddReportingSchedule", new SqlConnection(m_ConnectionString));

            cINSERT.CommandType = CommandType.StoredProcedure;

            cINSERT.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
            cINSERT.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

            // NVarChar is added without a size, so the size is taken from the string's length when
            // the command runs.
            cINSERT.Parameters.Add("@Name", SqlDbType.NVarChar).Value = sName;
            cINSERT.Parameters.Add("@RunNextDate", SqlDbType.DateTime).Value = datRunNextDate;
            cINSERT.Parameters.Add("@FromDate", SqlDbType.DateTime).Value = datFromDate;
            cINSERT.Parameters.Add("@FKUser", SqlDbType.Int).Value = iFKUser;
            cINSERT.Parameters.Add("@FKRunTime", SqlDbType.Int).Value = (int)eFKRunTime;
            cINSERT.Parameters.Add("@FKTimeSpan", SqlDbType.Int).Value = (int)eFKTimeSpan;
            cINSERT.Parameters.Add("@FKStartInterval", SqlDbType.Int).Value = (int)eFKStartInterval;

            try
            {
                cINSERT.Connection.Open();
                cINSERT.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw e;
            }
            finally
            {
                if (cINSERT.Connection.State != ConnectionState.Closed)
                {
                    cINSERT.Connection.Close();
                }
            }

            return Conversions.ToInteger(cINSERT.Parameters[S_PARAM_NAME_RETVAL].Value);
        }
        /// <summary>
        /// Rewrites all fields of an existing schedule found by iSchedulePKey. It binds the same
        /// fields as AddReportingSchedule, plus the key under the shared primary-key parameter
        /// name.
        /// </summary>
        public int UpdateReportingSchedule(int iSchedulePKey, string sName, DateTime datRunNextDate, DateTime datFromDate, int iFKUser, RunTimes eFKRunTime, TimeSpans eFKTimeSpan, TimeIntervals eFKStartInterval)
        {
            SqlCommand cUPDATE = new SqlCommand("proc_UpdateReportingSchedule", new SqlConnection(m_ConnectionString));

            cUPDATE.CommandType = CommandType.StoredProcedure;

            cUPDATE.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
            cUPDATE.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

            cUPDATE.Parameters.Add(S_PARAM_NAME_PKEY, SqlDbType.Int).Value = iSchedulePKey;
            cUPDATE.Parameters.Add("@Name", SqlDbType.NVarChar).Value = sName;
            cUPDATE.Parameters.Add("@RunNextDate", SqlDbType.DateTime).Value = datRunNextDate;
            cUPDATE.Parameters.Add("@FromDate", SqlDbType.DateTime).Value = datFromDate;
            cUPDATE.Parameters.Add("@FKUser", SqlDbType.Int).Value = iFKUser;
            cUPDATE.Parameters.Add("@FKRunTime", SqlDbType.Int).Value = (int)eFKRunTime;
            cUPDATE.Parameters.Add("@FKTimeSpan", SqlDbType.Int).Value = (int)eFKTimeSpan;
            cUPDATE.Parameters.Add("@FKStartInterval", SqlDbType.Int).Value = (int)eFKStartInterval;

            try
            {
                cUPDATE.Connection.Open();
                cUPDATE.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw e;
            }
            finally
            {
                if (cUPDATE.Connection.State != ConnectionState.Closed)
                {
                    cUPDATE.Connection.Close();
                }
            }

            return Conversions.ToInteger(cUPDATE.Parameters[S_PARAM_NAME_RETVAL].Value);
        }

        /// <summary>
        /// Deletes a schedule by primary key and returns the procedure's RETURN value.
        /// </summary>
        public int DeleteReportingSchedule(int iSchedulePKey)
        {
            SqlCommand cDELETE = new SqlCommand("proc_DeleteReportingSchedule", new SqlConnection(m_ConnectionString));

            cDELETE.CommandType = CommandType.StoredProcedure;

            cDELETE.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
            cDELETE.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

            cDELETE.Parameters.Add(S_PARAM_NAME_PKEY, SqlDbType.Int).Value = iSchedulePKey;

            try
            {
                cDELETE.Connection.Open();
                cDELETE.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw e;
            }
            finally
            {
                if (cDELETE.Connection.State != ConnectionState.Closed)
                {
                    cDELETE.Connection.Close();
                }
            }

            return Conversions.ToInteger(cDELETE.Parameters[S_PARAM_NAME_RETVAL].Value);
        }

        /// <summary>
        /// Removes one report from a schedule. The procedure name is not fixed: it is the
        /// DeleteFromScheduleProcedure entry of the names looked up for iReportType, so each report
        /// type is deleted through its own procedure while the binding and return handling stay
        /// shared.
        /// </summary>
        public int DeleteScheduledReport(ReportIndentifiers iReportType, int iReportID)
        {
            StructReportProcedureNames ralraNorProcNames = GetReportStoredProcedureNames(iReportType);
            SqlCommand cDELETE = new SqlCommand(ralraNorProcNames.DeleteFromScheduleProcedure, new SqlConnection(m_ConnectionString));

            cDELETE.CommandType = CommandType.StoredProcedure;

            cDELETE.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
            cDELETE.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

            cDELETE.Parameters.Add(S_PARAM_NAME_PKEY, SqlDbType.Int).Value = iReportID;

            try
            {
                cDELETE.Connection.Open();
                cDELETE.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw e;
            }
            finally
            {
                if (cDELETE.Connection.State != ConnectionState.Closed)
                {
                    cDELETE.Connection.Close();
                }
            }

            return Conversions.ToInteger(cDELETE.Parameters[S_PARAM_NAME_RETVAL].Value);
        }
        /// <summary>
        /// Fetches one scheduled report entry through the GetSingleReportScheduleReport procedure
        /// chosen for the report type; only the first result set is returned, as a single table.
        /// </summary>
        public DataTable GetIndividualReportScheduleReport(ReportIndentifiers iReportType, int iReportID)
        {
            SqlCommand cGET;
            DataTable dtGET = new DataTable();
            StructReportProcedureNames ralraNorProcNames = GetReportStoredProcedureNames(iReportType);
            cGET = new SqlCommand(ralraNorProcNames.GetSingleReportScheduleReport, new SqlConnection(m_ConnectionString));
            cGET.CommandType = CommandType.StoredProcedure;
            cGET.Parameters.Add(S_PARAM_NAME_PKEY, SqlDbType.Int).Value = iReportID;

            try
            {
                SqlDataAdapter ad = new SqlDataAdapter(cGET);
                ad.Fill(dtGET);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw e;
            }
            finally
            {
                if (cGET.Connection.State != ConnectionState.Closed)
                {
                    cGET.Connection.Close();
                }
                cGET = null;
            }

            return dtGET;
        }

        /// <summary>
        /// Runs a standard report directly for one device and date range and returns every result
        /// set as a table of the DataSet. Custom reports are refused before any database work.
        /// </summary>
        public DataSet ExecuteStandardReport(ReportIndentifiers eReportNumber, int iFKDevice, DateTime datStartDate, DateTime datEndDate, bool bIncludeDataForMon, bool bIncludeDataForTue, bool bIncludeDataForWed, bool bIncludeDataForThu, bool bIncludeDataForFri, bool bIncludeDataForSat, bool bIncludeDataForSun, bool bOverMidnight, TimeIntervals eFKHighTimeInterval, TimeIntervals eFKLowTimeInterval, PeriodIntervals eFKReportPeriodInterval)
        {
            // Throws a plain Exception with the S_NOT_STANDARD_REPORT message, so no command is
            // built and no connection is made for a custom report.
            if (Utility.IsCustomReport(eReportNumber))
                throw new Exception(S_NOT_STANDARD_REPORT);

            SqlCommand cGET;
            DataSet dsGET = new DataSet();
            string sSProcName;

            // The base procedure name depends only on the report number.
            sSProcName = GetExecuteSPNameForStandardReport(eReportNumber);

            // When the reporting window crosses midnight, S_OVER_MIDNIGHT is appended to the base
            // name so that a separate procedure is called. For a base name P the command runs P
            // followed by that suffix, so a procedure must exist under the combined name.
            if (bOverMidnight)
            {
                sSProcName = sSProcName + S_OVER_MIDNIGHT;
            }
            cGET = new SqlCommand(sSProcName, new SqlConnection(m_ConnectionString));
            // 900 seconds is fifteen minutes, against the SqlCommand default of 30 seconds.
            cGET.CommandTimeout = 900; // Set higher timeout in order to produce very large reports
            cGET.CommandType = CommandType.StoredProcedure;
            cGET.Parameters.Add("@FKDevice", SqlDbType.Int).Value = iFKDevice;
            cGET.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = datStartDate;
            cGET.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = datEndDate;
            // Conversions.ToDecimal follows Visual Basic rules and turns True into -1 and False
            // into 0. System.Math.Abs turns that into 1 or 0 for the bit parameter. The same pattern is
            // used for every weekday flag.
            cGET.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForMon));
            cGET.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForTue));
            cGET.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForWed));
            cGET.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForThu));
            cGET.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForFri));
            cGET.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSat));
            cGET.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSun));
            // The high and low time intervals and the period interval are passed as the enums'
            // integer values; PeriodIntervals is the alias for the BAL type declared at the top of
            // the file.
            cGET.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int).Value = (int)eFKHighTimeInterval;
            cGET.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int).Value = (int)eFKLowTimeInterval;
            cGET.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int).Value = (int)eFKReportPeriodInterval;

            try
            {
                SqlDataAdapter ad = new SqlDataAdapter(cGET);
                // Fill opens and closes the connection itself; with a DataSet target, each result
                // set the report procedure returns is added as its own table.
                ad.Fill(dsGET);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw e;
            }
            finally
            {
                if (cGET.Connection.State != ConnectionState.Closed)
                {
                    cGET.Connection.Close();
                }
                cGET = null;
            }

            return dsGET;
        }

        /// <summary>
        /// Fetches one report through the GetSingleReport procedure chosen for the report type,
        /// returning the first result set as a table.
        /// </summary>
        public DataTable GetIndividualReport(ReportIndentifiers iReportType, int iReportID)
        {
            SqlCommand cGET;
            DataTable dtGET = new DataTable();
            StructReportProcedureNames ralraNorProcNames = GetReportStoredProcedureNames(iReportType);
            cGET = new SqlCommand(ralraNorProcNames.GetSingleReport, new SqlConnection(m_ConnectionString));
            cGET.CommandType = CommandType.StoredProcedure;
            cGET.Parameters.Add(S_PARAM_NAME_PKEY, SqlDbType.Int).Value = iReportID;

            try
            {
                SqlDataAdapter ad = new SqlDataAdapter(cGET);
                ad.Fill(dtGET);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw e;
            }
            finally
            {
                if (cGET.Connection.State != ConnectionState.Closed)
                {
                    cGET.Connection.Close();
                }
                cGET = null;
            }

            return dtGET;
        }


        /// <summary>
        /// Fetches one report's raw standard-report data through the
        /// GetSingleRawReportStandardReport procedure for the report type; a DataSet is used so
        /// that every result set is kept.
        /// </summary>
        public DataSet GetIndividualRawStandardReport(ReportIndentifiers iReportType, int iReportID)
        {
            SqlCommand cGET;
            DataSet dsGET = new DataSet();
            StructReportProcedureNames ralraNorProcNames = GetReportStoredProcedureNames(iReportType);
            cGET = new SqlCommand(ralraNorProcNames.GetSingleRawReportStandardReport, new SqlConnection(m_ConnectionString));
            cGET.CommandType = CommandType.StoredProcedure;
            cGET.Parameters.Add(S_PARAM_NAME_PKEY, SqlDbType.Int).Value = iReportID;

            try
            {
                SqlDataAdapter ad = new SqlDataAdapter(cGET);
                ad.Fill(dsGET);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception e = ex;
                throw e;
            }
            finally
            {
                if (cGET.Connection.State != ConnectionState.Closed)
                {
                    cGET.Connection.Close();
                }
                cGET = null;
            }

            return dsGET;
        }

        #endregion


    }

}
