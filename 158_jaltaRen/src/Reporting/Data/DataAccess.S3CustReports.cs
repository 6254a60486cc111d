/*
 * Queues report requests by calling stored procedures in SQL Server: each public method asks
 * GetReportStoredProcedureNames for the procedure names of one report kind, then calls either the
 * one-off procedure (AddProcedure) or the schedule procedure (AddToSchedule). Every method follows
 * the same steps: it builds a SqlCommand on a new SqlConnection from m_ConnectionString, registers
 * an integer return-value parameter, binds the report settings by name, opens the connection, runs
 * ExecuteNonQuery, closes the connection in a finally block and returns the procedure's return
 * value as an int. The only state the methods share is the connection string and the
 * S_PARAM_NAME_RETVAL name. Calls do not depend on one another and need no order.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.Reporting.Data
{

    public partial class DataAccess
    {
        #region S3CustReports

        /// <summary>
        /// Requests one queue performance by period with wrap-up report for a single queue and
        /// user, covering a date range filtered by weekday flags and an hour window. The procedure
        /// comes from the AddProcedure name of the QueuePerformanceByPeriodW_WrapUp entry. The
        /// result is whatever integer the procedure returns. Exceptions from opening the connection
        /// or executing the command reach the caller unchanged.
        /// </summary>
        public int AddCustomReport_QueuePerformanceByPeriodWithWrapUp( System.DateTime datStartDate,  System.DateTime  datEndDate,  System.DateTime  datRequestDate,  bool  bIncludeDataForMon,  bool  bIncludeDataForTue,  bool  bIncludeDataForWed,  bool  bIncludeDataForThu,  bool  bIncludeDataForFri,  bool  bIncludeDataForSat,  bool  bIncludeDataForSun,  int  iPriority,  bool  bOverMidnight,  int  iWrapUpTime,  int  iFKQueue,  int  iFKUser,  jaltaRen.Lookup.States  eFKState,  jaltaRen.Lookup.TimeIntervals  eFKHighTimeInterval,  jaltaRen.Lookup.TimeIntervals  eFKLowTimeInterval,  jaltaRen.BAL.PeriodIntervals  eFKReportPeriodInterval,  int  iFKSchedule,  jaltaRen.Lookup.Languages  eFKOutputLanguage) 
		{


			// I m p l e m e n t a t i o n 

			// use private procedure name variable	
			DataAccess.StructReportProcedureNames typStoredProcedureNames = GetReportStoredProcedureNames(jaltaRen.Lookup.ReportIndentifiers.QueuePerformanceByPeriodW_WrapUp);

			// The clock is read once, so @RequestDate and @FlatRequestDate come from the same
			// instant. For example, a call at 14:35:20 sends 14:35:20 as @RequestDate and midnight
			// of that same day as @FlatRequestDate.
			System.DateTime datCurrentDateTime = System.DateTime.Now;

			//Can't use Using block because sometimes there is a return value
			SqlCommand cmd;

			// Each call opens its own connection. The command's CommandText is the stored
			// procedure name, not SQL text, and that only works because CommandType is set to
			// StoredProcedure on the next line.
			cmd = new SqlCommand(typStoredProcedureNames.AddProcedure, new SqlConnection(m_ConnectionString));
			cmd.CommandType = CommandType.StoredProcedure;
			// The return-value parameter has to be registered before execution so that SqlClient
			// fills it in. Its value is read only at the end of the method, after the command has
			// run.
			cmd.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
			cmd.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

			// Required Parameters
			cmd.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = datStartDate;
			cmd.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = datEndDate;
			cmd.Parameters.Add("@RequestDate", SqlDbType.DateTime).Value = datCurrentDateTime;
			// VB conversion turns true into -1 and false into 0, so System.Math.Abs maps them to 1 and 0
			// for the bit column.
			cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForMon));
			cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForTue));
			cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForWed));
			cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForThu));
			cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForFri));
			cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSat));
			cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSun));
			cmd.Parameters.Add("@Priority", SqlDbType.Int).Value = iPriority;
			cmd.Parameters.Add("@OverMidnight", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bOverMidnight));
			// The wrap-up time goes to the procedure as given, with no range check on this side.
			cmd.Parameters.Add("@WrapUpTime", SqlDbType.Int).Value = iWrapUpTime;
			cmd.Parameters.Add("@FKQueue", SqlDbType.Int).Value = iFKQueue;
			cmd.Parameters.Add("@FKUser", SqlDbType.Int).Value = iFKUser;
			// Enum arguments are bound to Int parameters, so the procedure receives their numeric
			// values.
			cmd.Parameters.Add("@FKState", SqlDbType.Int).Value = eFKState;
			// The high interval feeds the end-hour parameter and the low interval the start-hour
			// parameter, so swapping these two arguments swaps the bounds of the window.
			cmd.Parameters.Add("@FKInterval_EndHour", SqlDbType.Int).Value = eFKHighTimeInterval;
			cmd.Parameters.Add("@FKInterval_StartHour", SqlDbType.Int).Value = eFKLowTimeInterval;
			cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int).Value = eFKReportPeriodInterval;
			// A schedule id of zero means the request belongs to no schedule, and it is sent as
			// SQL NULL rather than 0. Any other value, including a negative one, is passed through
			// as it is.
			if (iFKSchedule == 0)
			{
				cmd.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = DBNull.Value;
			}
			else
			{
				cmd.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = iFKSchedule;
			}
			cmd.Parameters.Add("@FKOutputLanguage", SqlDbType.Int).Value = eFKOutputLanguage;
			// Date drops the time of day, so all requests made on the same calendar day share this
			// value.
			cmd.Parameters.Add("@FlatRequestDate", SqlDbType.DateTime).Value = datCurrentDateTime.Date;

			// Now execute
			try
			{
				// Opening the connection inside the try ensures the finally block runs even if the
				// open itself fails.
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();

			}
			catch (Exception ex)
			{
				// The bare throw rethrows the exception with its original stack trace. The catch
				// therefore changes nothing, and the only error-path behaviour is the close in
				// finally.
				throw;
			}
			finally
			{
				// The state check skips Close when the open failed and the connection never left
				// the Closed state.
				if (cmd.Connection.State != ConnectionState.Closed)
					cmd.Connection.Close();
			}

			// The return value stays readable after the connection is closed, because SqlClient
			// copies it into the parameter once ExecuteNonQuery finishes.
			return Conversions.ToInteger(cmd.Parameters[S_PARAM_NAME_RETVAL].Value);
		}



		/// <summary>
		/// Adds a queue performance with wrap-up report to an existing schedule instead of
		/// requesting a single run. It takes no dates, user or state, only the weekday flags, hour
		/// window, period interval, wrap-up time and queue. The procedure comes from the
		/// AddToSchedule name of the same report identifier as the one-off request.
		/// </summary>
		public int AddCustomScheduledReport_QueuePerformanceByPeriodWithWrapUp(bool bIncludeDataForMon,  bool  bIncludeDataForTue,  bool  bIncludeDataForWed,  bool  bIncludeDataForThu,  bool  bIncludeDataForFri,  bool  bIncludeDataForSat,  bool  bIncludeDataForSun,  int  iPriority,  bool bOverMidnight,  int  iWrapUpTime,  int  iFKQueue,  jaltaRen.Lookup.TimeIntervals  eFKHighTimeInterval,  jaltaRen.Lookup.TimeIntervals  eFKLowTimeInterval,  jaltaRen.BAL.PeriodIntervals  eFKReportPeriodInterval,  int iFKSchedule)
		{
			// I m p l e m e n t a t i o n 

			// use private procedure name variable	
			DataAccess.StructReportProcedureNames typStoredProcedureNames = GetReportStoredProcedureNames(jaltaRen.Lookup.ReportIndentifiers.QueuePerformanceByPeriodW_WrapUp);

			// AddToSchedule is the schedule procedure name for this report. Calling AddProcedure
			// here would send parameters that procedure does not expect.
			SqlCommand cmd = new SqlCommand(typStoredProcedureNames.AddToSchedule, new SqlConnection(m_ConnectionString));
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
			cmd.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

			// Required Parameters
			cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForMon));
			// Each day flag becomes 1 or 0 through the same VB conversion as in the one-off
			// request (true is -1 before System.Math.Abs).
			cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForTue));
			cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForWed));
			cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForThu));
			cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForFri));
			cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSat));
			cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSun));
			cmd.Parameters.Add("@Priority", SqlDbType.Int).Value = iPriority;
			// The over-midnight flag goes through the same 0/1 mapping as the day flags.
			cmd.Parameters.Add("@OverMidnight", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bOverMidnight));
			cmd.Parameters.Add("@WrapUpTime", SqlDbType.Int).Value = iWrapUpTime;
			cmd.Parameters.Add("@FKQueue", SqlDbType.Int).Value = iFKQueue;
			cmd.Parameters.Add("@FKInterval_EndHour", SqlDbType.Int).Value = eFKHighTimeInterval;
			cmd.Parameters.Add("@FKInterval_StartHour", SqlDbType.Int).Value = eFKLowTimeInterval;
			cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int).Value = eFKReportPeriodInterval;
			// Unlike the one-off request, the schedule id is always bound as an integer, so a zero
			// is sent as 0 and not as NULL.
			cmd.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = iFKSchedule;

			// Now execute
			try
			{
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				if (cmd.Connection.State != ConnectionState.Closed)
					cmd.Connection.Close();
			}

			// As in the one-off request, this returns the procedure's integer return value after
			// the connection has been closed.
			return Conversions.ToInteger(cmd.Parameters[S_PARAM_NAME_RETVAL].Value);
		}


		/// <summary>
		/// Requests one agent group overview report over a date range for a user. It binds only the
		/// dates, priority, agent group, user, state, output language and schedule, with no weekday
		/// flags or hour window. The procedure is the AddProcedure name of the AgentGroupOverview
		/// entry.
		/// </summary>
		public int AddCustomReport_BRIRERAAgentGroup(System.DateTime  datStartDate,  System.DateTime  datEndDate,  System.DateTime  datRequestDate,  int  iPriority,  int  iFKAgentGroup,  int  iFKUser,  jaltaRen.Lookup.States  eFKState,  jaltaRen.Lookup.Languages  eFKOutputLanguage,  int iFKSchedule)
		{
			// I m p l e m e n t a t i o n 

			// use private procedure name variable	
			DataAccess.StructReportProcedureNames typStoredProcedureNames = GetReportStoredProcedureNames(jaltaRen.Lookup.ReportIndentifiers.AgentGroupOverview);

			// This single timestamp feeds both @RequestDate and its date-only copy
			// @FlatRequestDate.
			System.DateTime datCurrentDateTime = System.DateTime.Now;

			//Can't use Using block because sometimes there is a return value
			SqlCommand cmd;

			cmd = new SqlCommand(typStoredProcedureNames.AddProcedure, new SqlConnection(m_ConnectionString));
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
			cmd.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

			// Required Parameters
			cmd.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = datStartDate;
			cmd.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = datEndDate;
			cmd.Parameters.Add("@RequestDate", SqlDbType.DateTime).Value = datCurrentDateTime;
			// SqlClient matches stored procedure parameters by name, so the order in which they
			// are added here does not need to follow the procedure's declaration.
			cmd.Parameters.Add("@Priority", SqlDbType.Int).Value = iPriority;
			cmd.Parameters.Add("@FKAgentGroup", SqlDbType.Int).Value = iFKAgentGroup;
			cmd.Parameters.Add("@FKUser", SqlDbType.Int).Value = iFKUser;
			cmd.Parameters.Add("@FKState", SqlDbType.Int).Value = eFKState;
			cmd.Parameters.Add("@FKOutputLanguage", SqlDbType.Int).Value = eFKOutputLanguage;
			// As in the other one-off requests, zero is turned into NULL for @FKSchedule.
			if (iFKSchedule == 0)
			{
				cmd.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = DBNull.Value;
			}
			else
			{
				cmd.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = iFKSchedule;
			}
			// The date-only request value, midnight of the same day as @RequestDate.
			cmd.Parameters.Add("@FlatRequestDate", SqlDbType.DateTime).Value = datCurrentDateTime.Date;

			// Now execute
			try
			{
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();

			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				// The connection is closed on both the success path and the error path before the
				// method returns or rethrows.
				if (cmd.Connection.State != ConnectionState.Closed)
					cmd.Connection.Close();
			}

			return Conversions.ToInteger(cmd.Parameters[S_PARAM_NAME_RETVAL].Value);
		}


		/// <summary>
		/// Attaches an agent group overview to a schedule. Only priority, agent group, output
		/// language and schedule id are sent, and the procedure is the AddToSchedule name of
		/// AgentGroupOverview.
		/// </summary>
		public int AddCustomScheduledReport_BRIRERAAgentGroup( int  iPriority,  int  iFKAgentGroup,  jaltaRen.Lookup.Languages  eFKOutputLanguage,  int iFKSchedule) 
		{
			// I m p l e m e n t a t i o n 

			// use private procedure name variable	
			DataAccess.StructReportProcedureNames typStoredProcedureNames = GetReportStoredProcedureNames(jaltaRen.Lookup.ReportIndentifiers.AgentGroupOverview);

			SqlCommand cmd = new SqlCommand(typStoredProcedureNames.AddToSchedule, new SqlConnection(m_ConnectionString));
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
			cmd.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

			// Required Parameters
            cmd.Parameters.Add("@Priority", SqlDbType.Int).Value = iPriority;
			cmd.Parameters.Add("@FKAgentGroup", SqlDbType.Int).Value = iFKAgentGroup;
			cmd.Parameters.Add("@FKOutputLanguage", SqlDbType.Int).Value = eFKOutputLanguage;
			// The schedule id is passed straight through, with no zero-to-NULL step.
			cmd.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = iFKSchedule;

			// Now execute
			try
			{
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				if (cmd.Connection.State != ConnectionState.Closed)
					cmd.Connection.Close();
			}

			return Conversions.ToInteger(cmd.Parameters[S_PARAM_NAME_RETVAL].Value);
		}

		public int AddCustomReport_BRIRERAQueueGroup( System.DateTime  datStartDate,  System.DateTime  datEndDate,  System.DateTime  datRequestDate,  int  iPriority,  int  iFKQueueGroup,  int  iFKUser,  jaltaRen.Lookup.States  eFKState,  jaltaRen.Lookup.Languages eFKOutputLanguage,  int iFKSchedule) 
		{
			// I m p l e m e n t a t i o n 

			// use private procedure name variable	
			DataAccess.StructReportProcedureNames typStoredProcedureNames = GetReportStoredProcedureNames(jaltaRen.Lookup.ReportIndentifiers.QueueGroupOverview);

			System.DateTime datCurrentDateTime = System.DateTime.Now;

			//Can't use Using block because sometimes there is a return value
			SqlCommand cmd;

			cmd = new SqlCommand(typStoredProcedureNames.AddProcedure, new SqlConnection(m_ConnectionString));
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
			cmd.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

			// Required Parameters
			cmd.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = datStartDate;
			cmd.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = datEndDate;
			// The request timestamp is the moment of this call, taken from the clock read above.
			cmd.Parameters.Add("@RequestDate", SqlDbType.DateTime).Value = datCurrentDateTime;
			cmd.Parameters.Add("@Priority", SqlDbType.Int).Value = iPriority;
			cmd.Parameters.Add("@FKQueueGroup", SqlDbType.Int).Value = iFKQueueGroup;
			cmd.Parameters.Add("@FKUser", SqlDbType.Int).Value = iFKUser;
			cmd.Parameters.Add("@FKState", SqlDbType.Int).Value = eFKState;
			cmd.Parameters.Add("@FKOutputLanguage", SqlDbType.Int).Value = eFKOutputLanguage;
			// Zero again means no schedule and is sent as NULL.
			if (iFKSchedule == 0)
			{
				cmd.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = DBNull.Value;
			}
			else
			{
				cmd.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = iFKSchedule;
			}
			// Same-day midnight of the request time, used as the date-only request value.
			cmd.Parameters.Add("@FlatRequestDate", SqlDbType.DateTime).Value = datCurrentDateTime.Date;

			// Now execute
			try
			{
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();

			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				if (cmd.Connection.State != ConnectionState.Closed)
					cmd.Connection.Close();
			}

			return Conversions.ToInteger(cmd.Parameters[S_PARAM_NAME_RETVAL].Value);
		}


		/// <summary>
		/// Attaches a queue group overview to a schedule, using the AddToSchedule name of
		/// QueueGroupOverview and the same four values as the agent group schedule call.
		/// </summary>
		public int AddCustomScheduledReport_BRIRERAQueueGroup( int  iPriority,  int  iFKQueueGroup,  jaltaRen.Lookup.Languages  eFKOutputLanguage,  int iFKSchedule)
		{
			// I m p l e m e n t a t i o n 

			// use private procedure name variable	
			DataAccess.StructReportProcedureNames typStoredProcedureNames = GetReportStoredProcedureNames(jaltaRen.Lookup.ReportIndentifiers.QueueGroupOverview);

			SqlCommand cmd = new SqlCommand(typStoredProcedureNames.AddToSchedule, new SqlConnection(m_ConnectionString));
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
			cmd.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

			// Required Parameters
			cmd.Parameters.Add("@Priority", SqlDbType.Int).Value = iPriority;
			cmd.Parameters.Add("@FKQueueGroup", SqlDbType.Int).Value = iFKQueueGroup;
			cmd.Parameters.Add("@FKOutputLanguage", SqlDbType.Int).Value = eFKOutputLanguage;
			// The schedule id is bound unchanged here, zero included.
			cmd.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = iFKSchedule;

			// Now execute
			try
			{
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				if (cmd.Connection.State != ConnectionState.Closed)
					cmd.Connection.Close();
			}

			return Conversions.ToInteger(cmd.Parameters[S_PARAM_NAME_RETVAL].Value);
		}


		public int AddCustomReport_DNISGroupbyAreaCodebyDNIS( System.DateTime  datStartDate,  System.DateTime  datEndDate,  System.DateTime  datRequestDate,  bool  bIncludeDataForMon,  bool  bIncludeDataForTue,  bool  bIncludeDataForWed,  bool  bIncludeDataForThu,  bool  bIncludeDataForFri,  bool  bIncludeDataForSat,  bool  bIncludeDataForSun,  int  iPriority,  bool  bOverMidnight,  int  iFKDNISGroup,  int  iFKUser,  jaltaRen.Lookup.States  eFKState,  jaltaRen.Lookup.TimeIntervals  eFKHighTimeInterval,  jaltaRen.Lookup.TimeIntervals  eFKLowTimeInterval,  jaltaRen.BAL.PeriodIntervals  eFKReportPeriodInterval,  int iFKSchedule,  jaltaRen.Lookup.Languages eFKOutputLanguage) 
		{
			// I m p l e m e n t a t i o n 

			// use private procedure name variable	
			DataAccess.StructReportProcedureNames typStoredProcedureNames = GetReportStoredProcedureNames(jaltaRen.Lookup.ReportIndentifiers.DNISGroupbyAreaCodebyDNIS);

			// One clock reading serves both the full and the date-only request values.
			System.DateTime datCurrentDateTime = System.DateTime.Now;

			//Can't use Using block because sometimes there is a return value
			SqlCommand cmd;

			cmd = new SqlCommand(typStoredProcedureNames.AddProcedure, new SqlConnection(m_ConnectionString));
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
			cmd.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

			// Required Parameters
			cmd.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = datStartDate;
			cmd.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = datEndDate;
			cmd.Parameters.Add("@RequestDate", SqlDbType.DateTime).Value = datCurrentDateTime;
			// true becomes -1 under VB conversion, so System.Math.Abs is needed to send 1 into the bit
			// parameter.
			cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForMon));
			cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForTue));
			cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForWed));
			cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForThu));
			cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForFri));
			cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSat));
			cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSun));
			cmd.Parameters.Add("@Priority", SqlDbType.Int).Value = iPriority;
			cmd.Parameters.Add("@OverMidnight", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bOverMidnight));
			cmd.Parameters.Add("@FKDNISGroup", SqlDbType.Int).Value = iFKDNISGroup;
			cmd.Parameters.Add("@FKUser", SqlDbType.Int).Value = iFKUser;
			cmd.Parameters.Add("@FKState", SqlDbType.Int).Value = eFKState;
			// End hour comes from the high interval and start hour from the low interval, the same
			// pairing as the queue performance request.
			cmd.Parameters.Add("@FKInterval_EndHour", SqlDbType.Int).Value = eFKHighTimeInterval;
			cmd.Parameters.Add("@FKInterval_StartHour", SqlDbType.Int).Value = eFKLowTimeInterval;
			cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int).Value = eFKReportPeriodInterval;
			// Zero becomes NULL in @FKSchedule. Every other schedule id is sent as it is.
			if (iFKSchedule == 0)
			{
				cmd.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = DBNull.Value;
			}
			else
			{
				cmd.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = iFKSchedule;
			}
			cmd.Parameters.Add("@FKOutputLanguage", SqlDbType.Int).Value = eFKOutputLanguage;
			// Midnight of the request day, shared by all requests made that day.
			cmd.Parameters.Add("@FlatRequestDate", SqlDbType.DateTime).Value = datCurrentDateTime.Date;

			// Now execute
			try
			{
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();

			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				if (cmd.Connection.State != ConnectionState.Closed)
					cmd.Connection.Close();
			}

			// Returns the procedure's integer return value once the connection is closed.
			return Conversions.ToInteger(cmd.Parameters[S_PARAM_NAME_RETVAL].Value);
		}



		/// <summary>
		/// Adds a DNIS group by area code by DNIS report to a schedule, using the weekday flags,
		/// hour window, period interval and DNIS group, through the AddToSchedule name of the same
		/// report identifier.
		/// </summary>
		public int AddCustomScheduledReport_DNISGroupbyAreaCodebyDNIS( bool  bIncludeDataForMon,  bool  bIncludeDataForTue,  bool  bIncludeDataForWed,  bool  bIncludeDataForThu,  bool  bIncludeDataForFri,  bool  bIncludeDataForSat,  bool  bIncludeDataForSun,  int  iPriority,  bool  bOverMidnight,  int  iFKDNISGroup,  jaltaRen.Lookup.TimeIntervals  eFKHighTimeInterval,  jaltaRen.Lookup.TimeIntervals  eFKLowTimeInterval,  jaltaRen.BAL.PeriodIntervals  eFKReportPeriodInterval,  int iFKSchedule) 
		{
			// I m p l e m e n t a t i o n 

			// use private procedure name variable	
			DataAccess.StructReportProcedureNames typStoredProcedureNames = GetReportStoredProcedureNames(jaltaRen.Lookup.ReportIndentifiers.DNISGroupbyAreaCodebyDNIS);

			SqlCommand cmd = new SqlCommand(typStoredProcedureNames.AddToSchedule, new SqlConnection(m_ConnectionString));
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
			cmd.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

			// Required Parameters
			cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForMon));
			cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForTue));
			cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForWed));
			cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForThu));
			cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForFri));
			cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSat));
			cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bIncludeDataForSun));
			cmd.Parameters.Add("@Priority", SqlDbType.Int).Value = iPriority;
			// The over-midnight flag uses the same 0/1 mapping as the day flags.
			cmd.Parameters.Add("@OverMidnight", SqlDbType.Bit).Value = System.Math.Abs(Conversions.ToDecimal(bOverMidnight));
			cmd.Parameters.Add("@FKDNISGroup", SqlDbType.Int).Value = iFKDNISGroup;
			cmd.Parameters.Add("@FKInterval_EndHour", SqlDbType.Int).Value = eFKHighTimeInterval;
			cmd.Parameters.Add("@FKInterval_StartHour", SqlDbType.Int).Value = eFKLowTimeInterval;
			cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int).Value = eFKReportPeriodInterval;
			// The schedule id is always bound as an integer here, so a zero reaches the procedure
			// as 0.
			cmd.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = iFKSchedule;

			// Now execute
			try
			{
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();

			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				if (cmd.Connection.State != ConnectionState.Closed)
					cmd.Connection.Close();
			}

			// The return value is read after the connection is closed, as in every other method
			// here.
			return Conversions.ToInteger(cmd.Parameters[S_PARAM_NAME_RETVAL].Value);
		}

        #endregion S3CustReports	
}

}
