/*
 * Runs report stored procedures on SQL Server, either filling a DataSet with a report's result
 * sets or inserting a report request or schedule entry and returning the procedure's integer
 * return value. Each public report method builds a new SqlCommand on a new SqlConnection from the
 * connection string given to the constructor, and that string is the only state the methods share.
 * Fetch methods let SqlDataAdapter.Fill run the command, while insert methods open the connection
 * themselves, call ExecuteNonQuery and then read the return-value parameter. Day-of-week choices
 * go out as bit parameters, lookup enums go out as int parameters, and some inserts send a zero
 * key or interval as database NULL. For an over-midnight report, the fetch path adds a suffix to
 * the procedure name and the insert path passes a flag instead.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.Framework.Common;
using jaltaRen.Lookup;

namespace jaltaRen.Reporting.Data
{
	/// <summary>
	/// This class connects to the database and runs the various scripts that this application needs.
	/// </summary>
	/// 
	/// <version> 10.2.0.9 </version>
    public partial class DataAccess
    {
        //Static members

        //Parameter names
        private const string S_PARAM_NAME_RETVAL	= "@RetVal";
        private const string S_PARAM_NAME_PKEY		= "@PKey";

		//Over midnight
		private const string S_OVER_MIDNIGHT		= "_Overmidnight";

        //Messages
        private const string S_NOT_STANDARD_REPORT	= "Supplied report number is not a standard report.";

        /// <summary>
        /// Connection string handed to every new SqlConnection. It is set once in the constructor
        /// and no shown method changes it, so each call opens its own short-lived connection
        /// instead of sharing one.
        /// </summary>
        private string m_ConnectionString; 

        /// <summary>
        /// DataAccess constructor.
        /// </summary>
        public DataAccess(string sConnectionString)
        {
            // Stored without any check, so a null or malformed string only shows up when a method
            // creates or opens its connection.
            m_ConnectionString = sConnectionString;
        }

        /// <summary>
        /// Selects all the licensed custom report names in the database.
        /// </summary>
        /// <returns>A table containing all the licensed custom report names.</returns>
        public DataTable GetAllLicensedCustomReports()
        {
            SqlCommand cmdSQL;
            // Collects every result set the procedure returns, one DataTable each, though this
            // method hands back only the first.
            DataSet datSet = new DataSet();
            string sSQL = "proc_getAllLicensedCustomReports";

            // The connection starts closed, and SqlDataAdapter.Fill opens it for the call and
            // closes it again when it did the opening.
            cmdSQL = new SqlCommand(sSQL, new SqlConnection(m_ConnectionString));
            cmdSQL.CommandTimeout = 900; //900 seconds is 15 minutes
            cmdSQL.CommandType = CommandType.StoredProcedure;

            try
            {
                // Fill runs the procedure and adds a DataTable to the set for each result set
                // returned.
                new SqlDataAdapter(cmdSQL).Fill(datSet);
            }//try fill
            catch (Exception exc)
            {
                throw exc;
            }//catch
            finally
            {
                // Runs on success and on failure alike, and closes the connection only if it is
                // still open when control gets here.
                if (cmdSQL.Connection.State != ConnectionState.Closed)
                {
                    cmdSQL.Connection.Close();
                }
                cmdSQL = null;
            }//finally

            // The procedure must return at least one result set, because with none the Tables
            // collection is empty and index 0 throws.
            return datSet.Tables[0];
        }//GetAllLicensedCustomReports

        /// <summary>
        /// Creates the neccessary sql parameters and calls the stored procedure for this custom report.
        /// </summary>
        /// <returns>The outputs.</returns>
        public DataSet ExecuteCustomBrimeRa4Sight(int iFKDevice,
                                            DateTime datStartDate,
                                            DateTime datEndDate,
                                            bool bIncludeDataForMon,
                                            bool bIncludeDataForTue,
                                            bool bIncludeDataForWed,
                                            bool bIncludeDataForThu,
                                            bool bIncludeDataForFri,
                                            bool bIncludeDataForSat,
                                            bool bIncludeDataForSun,
											jaltaRen.Lookup.TimeIntervals eFKHighTimeInterval,
											jaltaRen.Lookup.TimeIntervals eFKLowTimeInterval,
											jaltaRen.BAL.PeriodIntervals eFKReportPeriodInterval,
                                            bool bOverMidnight)
        {
            SqlCommand cmdSQL;
            DataSet datSet = new DataSet();

			// The base procedure name comes from GetExecuteSPNameForStandardReport, keyed by the
			// CustomBrimeRa4Sight identifier.
			string sSQL = GetExecuteSPNameForStandardReport((ReportIndentifiers)jaltaRen.Lookup.ReportIndentifiers.CustomBrimeRa4Sight);

			// Over-midnight runs use a separate procedure named as the base plus the suffix, so a
			// base name X runs X_Overmidnight, and that procedure must take the same parameters as
			// the base one.
			if (bOverMidnight)
			{
				sSQL = sSQL + S_OVER_MIDNIGHT;
			}//if over midnight

            cmdSQL = new SqlCommand(sSQL, new SqlConnection(m_ConnectionString));
            cmdSQL.CommandTimeout = 900; //900 seconds is 15 minutes
            cmdSQL.CommandType = CommandType.StoredProcedure;

            // SqlClient binds stored-procedure parameters by name, so each name here must match
            // the procedure's own parameter name, and the order of the Add calls does not matter.
            cmdSQL.Parameters.Add("@FKDevice",				SqlDbType.Int).Value = iFKDevice;
            cmdSQL.Parameters.Add("@StartDate",				SqlDbType.DateTime).Value = datStartDate;
            cmdSQL.Parameters.Add("@EndDate",				SqlDbType.DateTime).Value = datEndDate;
            // Convert.ToDecimal turns true into 1 and false into 0, and System.Math.Abs leaves both
            // unchanged. The bit parameter therefore always receives 1 or 0.
            cmdSQL.Parameters.Add("@IncludeDataForMon",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForMon));
            cmdSQL.Parameters.Add("@IncludeDataForTue",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForTue));
            cmdSQL.Parameters.Add("@IncludeDataForWed",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForWed));
            cmdSQL.Parameters.Add("@IncludeDataForThu",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForThu));
            cmdSQL.Parameters.Add("@IncludeDataForFri",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForFri));
            cmdSQL.Parameters.Add("@IncludeDataForSat",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForSat));
            cmdSQL.Parameters.Add("@IncludeDataForSun",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForSun));
            // The enum value goes through an Int parameter, so the procedure receives the enum's
            // underlying number.
            cmdSQL.Parameters.Add("@FKHighTimeInterval",	SqlDbType.Int).Value = eFKHighTimeInterval;
            cmdSQL.Parameters.Add("@FKLowTimeInterval",		SqlDbType.Int).Value = eFKLowTimeInterval;
			// Unlike the insert methods, this path sends a zero period interval as 0 and not as
			// database NULL.
			cmdSQL.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int).Value = eFKReportPeriodInterval;

            try
            {
                new SqlDataAdapter(cmdSQL).Fill(datSet);
            }//try fill
            catch (Exception exc)
            {
                throw exc;
            }//catch
            finally
            {
                if (cmdSQL.Connection.State != ConnectionState.Closed)
                {
                    cmdSQL.Connection.Close();
                }
                cmdSQL = null;
            }//finally

            // Returns the whole DataSet, so callers see every result set the procedure produced
            // and not just the first.
            return datSet;
        }//ExecuteCustomBrimeRa4Sight



        /// <summary>
        /// Inserts a report found in 4SD's "Scheduled Reports" area of the application.  Generates the queries
        /// neccessary to enter the report into 4SD's db so it can periodically be reran.
        /// </summary>
        /// <returns>primary key of report inserted</returns>
        public int AddCustomScheduledReport_BrimeRa4Sight(bool bIncludeDataForMon,
                                                bool bIncludeDataForTue,
                                                bool bIncludeDataForWed,
                                                bool bIncludeDataForThu,
                                                bool bIncludeDataForFri,
                                                bool bIncludeDataForSat,
                                                bool bIncludeDataForSun,
                                                int iPriority,
                                                int iFKDevice,
												jaltaRen.Lookup.TimeIntervals eFKHighTimeInterval,
												jaltaRen.Lookup.TimeIntervals eFKLowTimeInterval,
												jaltaRen.BAL.PeriodIntervals eFKReportPeriodInterval,
                                                jaltaRen.Lookup.Languages eFKOutputLanguage,
                                                int iFKSchedule,
                                                bool bOverMidnight)
        {

			// The lookup yields a struct of procedure names for this report, and only its
			// AddToSchedule name is used here.
			StructReportProcedureNames stuReportAction = GetReportStoredProcedureNames((ReportIndentifiers)jaltaRen.Lookup.ReportIndentifiers.CustomBrimeRa4Sight);

            // No CommandTimeout is set, so the SqlCommand default of 30 seconds applies to this
            // insert, unlike the 900 seconds on most fetches.
            SqlCommand cmdSQL = new SqlCommand(stuReportAction.AddToSchedule,  new SqlConnection(m_ConnectionString));
            cmdSQL.CommandType = CommandType.StoredProcedure;

            // The ReturnValue parameter captures the integer the procedure passes to RETURN, and
            // this method reads it after execution as its result.
            cmdSQL.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
            cmdSQL.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

            cmdSQL.Parameters.Add("@IncludeDataForMon",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForMon));
            cmdSQL.Parameters.Add("@IncludeDataForTue",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForTue));
            cmdSQL.Parameters.Add("@IncludeDataForWed",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForWed));
            cmdSQL.Parameters.Add("@IncludeDataForThu",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForThu));
            cmdSQL.Parameters.Add("@IncludeDataForFri",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForFri));
            cmdSQL.Parameters.Add("@IncludeDataForSat",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForSat));
            cmdSQL.Parameters.Add("@IncludeDataForSun",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForSun));

            cmdSQL.Parameters.Add("@Priority",				SqlDbType.Int).Value = iPriority;
            // Here over-midnight travels as a bit flag on the entry rather than picking a
            // differently named procedure as the fetch path does.
            cmdSQL.Parameters.Add("@OverMidnight",			SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bOverMidnight));
            cmdSQL.Parameters.Add("@FKDevice",				SqlDbType.Int).Value = iFKDevice;
            cmdSQL.Parameters.Add("@FKHighTimeInterval",	SqlDbType.Int).Value = eFKHighTimeInterval;
            cmdSQL.Parameters.Add("@FKLowTimeInterval",		SqlDbType.Int).Value = eFKLowTimeInterval;

			// C# lets the literal 0 be compared with an enum without a cast. A period interval of
			// 0 goes out as database NULL, and any other value goes out as its number.
			if (eFKReportPeriodInterval == 0)
			{
				cmdSQL.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int).Value = System.DBNull.Value;
			}//if report interval is unknown, set it to null
			else
			{
				cmdSQL.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int).Value = eFKReportPeriodInterval;
			}//else

            cmdSQL.Parameters.Add("@FKOutputLanguage",		SqlDbType.Int).Value = eFKOutputLanguage;

            // The schedule key is sent as given, so 0 reaches the procedure as 0. The
            // request-insert methods instead map 0 to NULL.
            cmdSQL.Parameters.Add("@FKSchedule",			SqlDbType.Int).Value = iFKSchedule;


            try
            {
                // ExecuteNonQuery needs an open connection, so this path opens it explicitly,
                // which the Fill path does not need.
                cmdSQL.Connection.Open();
                cmdSQL.ExecuteNonQuery();
            }//try execute
            catch (Exception exc)
            {
                throw exc;
            }//catch
            finally
            {
                // If Open itself throws, the state stays Closed and the close is skipped,
                // otherwise the connection is closed whether execution succeeded or not.
                if (cmdSQL.Connection.State != ConnectionState.Closed)
                {
                    cmdSQL.Connection.Close();
                }//If close
            }

            // Return and output parameters are filled in only once execution completes, so this
            // read must come after ExecuteNonQuery. Per the summary, the value is the primary key
            // of the inserted report.
            return (int)(cmdSQL.Parameters[S_PARAM_NAME_RETVAL].Value);
        }//AddCustomScheduledReport_BrimeRa4Sight



		/// <summary>
		/// Inserts a one-off request for this report through the AddProcedure name and returns the
		/// procedure's return value. It sends the scheduled variant's day flags, intervals,
		/// language and schedule key, plus the date range, user, state and request time.
		/// </summary>
		public int AddCustomReport_BrimeRaCustom4SightForecast(System.DateTime datStartDate,
													System.DateTime datEndDate,
													System.DateTime datRequestDate,
													bool bIncludeDataForMon,
													bool bIncludeDataForTue,
													bool bIncludeDataForWed,
													bool bIncludeDataForThu,
													bool bIncludeDataForFri,
													bool bIncludeDataForSat,
													bool bIncludeDataForSun,
													int iPriority,
													int iFKDevice,
													int iFKUser,
													int iFKState,
													jaltaRen.Lookup.TimeIntervals eFKHighTimeInterval,
													jaltaRen.Lookup.TimeIntervals eFKLowTimeInterval,
													jaltaRen.BAL.PeriodIntervals eFKReportPeriodInterval,
													jaltaRen.Lookup.Languages eFKOutputLanguage,
													int iFKSchedule,
													bool bOverMidnight)
		{
			//THIS REPORT IGNORES THE passed in request date, and just uses the curren Date/Time

			System.DateTime datRequestDateTime = DateTime.Now;
			System.Data.SqlClient.SqlCommand cmdSQL;

			// The procedure names are looked up under the CustomBrimeRa4Sight identifier.
			StructReportProcedureNames stuReportAction = GetReportStoredProcedureNames((ReportIndentifiers)jaltaRen.Lookup.ReportIndentifiers.CustomBrimeRa4Sight);

			// AddProcedure, not AddToSchedule, is taken from the lookup struct, so this runs a
			// different procedure from AddCustomScheduledReport_BrimeRa4Sight even though both use
			// the same lookup.
			cmdSQL = new SqlCommand(stuReportAction.AddProcedure,  new SqlConnection(m_ConnectionString));
			cmdSQL.CommandType = CommandType.StoredProcedure;

			cmdSQL.Parameters.Add(S_PARAM_NAME_RETVAL,	SqlDbType.Int);
			cmdSQL.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

			cmdSQL.Parameters.Add("@StartDate",				SqlDbType.DateTime).Value = datStartDate;
			cmdSQL.Parameters.Add("@EndDate",				SqlDbType.DateTime).Value = datEndDate;
			// The request date here and the flat request date below come from the single
			// DateTime.Now reading, so they always fall on the same day.
			cmdSQL.Parameters.Add("@RequestDate",			SqlDbType.DateTime).Value = datRequestDateTime;
			cmdSQL.Parameters.Add("@IncludeDataForMon",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForMon));
			cmdSQL.Parameters.Add("@IncludeDataForTue",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForTue));
			cmdSQL.Parameters.Add("@IncludeDataForWed",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForWed));
			cmdSQL.Parameters.Add("@IncludeDataForThu",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForThu));
			cmdSQL.Parameters.Add("@IncludeDataForFri",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForFri));
			cmdSQL.Parameters.Add("@IncludeDataForSat",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForSat));
			cmdSQL.Parameters.Add("@IncludeDataForSun",		SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForSun));
			cmdSQL.Parameters.Add("@Priority",				SqlDbType.Int).Value = iPriority;
			cmdSQL.Parameters.Add("@OverMidnight",			SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bOverMidnight));
			cmdSQL.Parameters.Add("@FKDevice",				SqlDbType.Int).Value = iFKDevice;
			cmdSQL.Parameters.Add("@FKUser",				SqlDbType.Int).Value = iFKUser;
			cmdSQL.Parameters.Add("@FKState",				SqlDbType.Int).Value = iFKState;
			cmdSQL.Parameters.Add("@FKHighTimeInterval",		SqlDbType.Int).Value = eFKHighTimeInterval;
			cmdSQL.Parameters.Add("@FKLowTimeInterval",		SqlDbType.Int).Value = eFKLowTimeInterval;

			// Same rule as the scheduled insert, so a period interval of 0 is sent as database
			// NULL.
			if (eFKReportPeriodInterval == 0)
			{
				cmdSQL.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int).Value = System.DBNull.Value;
			}//if report interval is unknown, set it to null
			else
			{
				cmdSQL.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int).Value = eFKReportPeriodInterval;
			}//else

			cmdSQL.Parameters.Add("@FKOutputLanguage",		SqlDbType.Int).Value = eFKOutputLanguage;

			//INTs and Number outputs must be DBNULLed
			if (iFKSchedule == 0)
			{
				cmdSQL.Parameters.Add("@FKSchedule",			SqlDbType.Int).Value = System.DBNull.Value;
			}//if FKSchedule unknown, set it to null
			else
			{
				cmdSQL.Parameters.Add("@FKSchedule",			SqlDbType.Int).Value = iFKSchedule;
			}//else

            // Date drops the time of day, so a request taken at 14:35:10 gives the same day at
            // 00:00:00.
            cmdSQL.Parameters.Add("@FlatRequestDate", System.Data.SqlDbType.DateTime).Value = datRequestDateTime.Date;

			try
			{
				// Opened explicitly because ExecuteNonQuery, unlike Fill, does not open the
				// connection on its own.
				cmdSQL.Connection.Open();
				cmdSQL.ExecuteNonQuery();
			}//try execute
			catch (Exception exc)
			{
				throw exc;
			}//catch
			finally
			{
				if (cmdSQL.Connection.State != ConnectionState.Closed)
				{
					cmdSQL.Connection.Close();
				}//If close
			}

			// The cast to int assumes the procedure returns an integer. The parameter keeps its
			// value after the finally block closes the connection, so reading it here is fine.
			return (int)(cmdSQL.Parameters[S_PARAM_NAME_RETVAL].Value);
		}//AddCustomReport_BrimeRaCustom4SightForecast



		/// <summary>
		/// Adds a schedule entry for the queue-group performance report through its AddToSchedule
		/// procedure and returns the procedure's return value. It takes no report period interval
		/// and sends every value unchanged.
		/// </summary>
		public int AddCustomScheduledReport_DalnoTroQueueGroupPerformanceByQueue(bool bIncludeDataForMon,
												bool bIncludeDataForTue,
												bool bIncludeDataForWed,
												bool bIncludeDataForThu,
												bool bIncludeDataForFri,
												bool bIncludeDataForSat,
												bool bIncludeDataForSun,
												int iPriority,
												bool bOverMidnight,
												int iFKDevice,
												jaltaRen.Lookup.TimeIntervals eFKHighTimeInterval,
												jaltaRen.Lookup.TimeIntervals eFKLowTimeInterval,
												jaltaRen.Lookup.Languages eFKOutputLanguage,
												int iFKSchedule)
		{

			// Looks up this report's procedure names under the
			// CustomDalnoTroQueueGroupPerformanceByQueue identifier, and only AddToSchedule is
			// used.
			StructReportProcedureNames stuReportAction = GetReportStoredProcedureNames((ReportIndentifiers)jaltaRen.Lookup.ReportIndentifiers.CustomDalnoTroQueueGroupPerformanceByQueue);

			SqlCommand cmdSQL = new SqlCommand(stuReportAction.AddToSchedule, new SqlConnection(m_ConnectionString));
			cmdSQL.CommandType = CommandType.StoredProcedure;

			// Declared as ReturnValue so the procedure's RETURN integer can be read back once the
			// call has finished.
			cmdSQL.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
			cmdSQL.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

			cmdSQL.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForMon));
			cmdSQL.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForTue));
			cmdSQL.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForWed));
			cmdSQL.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForThu));
			cmdSQL.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForFri));
			cmdSQL.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForSat));
			cmdSQL.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForSun));
			cmdSQL.Parameters.Add("@Priority", SqlDbType.Int).Value = iPriority;
			// Over-midnight is stored as a bit flag on the schedule entry, so the insert procedure
			// stays the same whatever the flag.
			cmdSQL.Parameters.Add("@OverMidnight", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bOverMidnight));
			cmdSQL.Parameters.Add("@FKDevice", SqlDbType.Int).Value = iFKDevice;
			cmdSQL.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int).Value = eFKHighTimeInterval;
			cmdSQL.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int).Value = eFKLowTimeInterval;
			cmdSQL.Parameters.Add("@FKOutputLanguage", SqlDbType.Int).Value = eFKOutputLanguage;
			// This method has no zero-to-NULL mapping, so a zero schedule key reaches the
			// procedure as 0.
			cmdSQL.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = iFKSchedule;


			try
			{
				// The connection must be open before ExecuteNonQuery, and the finally block below
				// closes it again.
				cmdSQL.Connection.Open();
				cmdSQL.ExecuteNonQuery();
			}//try execute
			catch (Exception exc)
			{
				throw exc;
			}//catch
			finally
			{
				if (cmdSQL.Connection.State != ConnectionState.Closed)
				{
					cmdSQL.Connection.Close();
				}//If close
			}

			// Read only after execution has finished, since return-value parameters are filled in
			// when the call completes.
			return (int)(cmdSQL.Parameters[S_PARAM_NAME_RETVAL].Value);
		}//AddCustomScheduledReport_DalnoTroQueueGroupPerformanceByQueue



		/// <summary>
		/// Inserts a one-off request for the queue-group performance report and returns the
		/// procedure's return value. Its parameters mirror the forecast request insert, except that
		/// no report period interval is sent.
		/// </summary>
		public int AddCustomReport_DalnoTroQueueGroupPerformanceByQueue(	System.DateTime datStartDate,
													System.DateTime datEndDate,
													System.DateTime datRequestDate,
													bool bIncludeDataForMon,
													bool bIncludeDataForTue,
													bool bIncludeDataForWed,
													bool bIncludeDataForThu,
													bool bIncludeDataForFri,
													bool bIncludeDataForSat,
													bool bIncludeDataForSun,
													int iPriority,
													bool bOverMidnight,
													int iFKDevice,
													int iFKUser,
													int iFKState,
													jaltaRen.Lookup.TimeIntervals eFKHighTimeInterval,
													jaltaRen.Lookup.TimeIntervals eFKLowTimeInterval,
													jaltaRen.Lookup.Languages eFKOutputLanguage,
													int iFKSchedule)
		{
			//THIS REPORT IGNORES THE passed in request date, and just uses the curren Date/Time

			System.DateTime datRequestDateTime = DateTime.Now;
			System.Data.SqlClient.SqlCommand cmdSQL;

			StructReportProcedureNames stuReportAction = GetReportStoredProcedureNames((ReportIndentifiers)jaltaRen.Lookup.ReportIndentifiers.CustomDalnoTroQueueGroupPerformanceByQueue);

			// Runs the AddProcedure name from the lookup, so this is a different procedure from
			// the one the scheduled insert above calls.
			cmdSQL = new SqlCommand(stuReportAction.AddProcedure, new SqlConnection(m_ConnectionString));
			cmdSQL.CommandType = CommandType.StoredProcedure;

			cmdSQL.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
			cmdSQL.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

			cmdSQL.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = datStartDate;
			cmdSQL.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = datEndDate;
			// Uses the current local time from DateTime.Now, which also supplies the flat request
			// date further down.
			cmdSQL.Parameters.Add("@RequestDate", SqlDbType.DateTime).Value = datRequestDateTime;
			cmdSQL.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForMon));
			cmdSQL.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForTue));
			cmdSQL.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForWed));
			cmdSQL.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForThu));
			cmdSQL.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForFri));
			cmdSQL.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForSat));
			cmdSQL.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForSun));
			cmdSQL.Parameters.Add("@Priority", SqlDbType.Int).Value = iPriority;
			cmdSQL.Parameters.Add("@OverMidnight", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bOverMidnight));
			cmdSQL.Parameters.Add("@FKDevice", SqlDbType.Int).Value = iFKDevice;
			cmdSQL.Parameters.Add("@FKUser", SqlDbType.Int).Value = iFKUser;
			cmdSQL.Parameters.Add("@FKState", SqlDbType.Int).Value = iFKState;
			cmdSQL.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int).Value = eFKHighTimeInterval;
			cmdSQL.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int).Value = eFKLowTimeInterval;
			cmdSQL.Parameters.Add("@FKOutputLanguage", SqlDbType.Int).Value = eFKOutputLanguage;

			//INTs and Number outputs must be DBNULLed
			if (iFKSchedule == 0)
			{
				cmdSQL.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = System.DBNull.Value;
			}//if FKSchedule unknown, set it to null
			else
			{
				cmdSQL.Parameters.Add("@FKSchedule", SqlDbType.Int).Value = iFKSchedule;
			}//else

			// Time of day is dropped, so a request at 09:05:00 is sent here as that same day at
			// 00:00:00.
			cmdSQL.Parameters.Add("@FlatRequestDate", System.Data.SqlDbType.DateTime).Value = datRequestDateTime.Date;

			try
			{
				// Opened explicitly because ExecuteNonQuery needs an open connection, and the
				// finally block closes it.
				cmdSQL.Connection.Open();
				cmdSQL.ExecuteNonQuery();
			}//try execute
			catch (Exception exc)
			{
				throw exc;
			}//catch
			finally
			{
				if (cmdSQL.Connection.State != ConnectionState.Closed)
				{
					cmdSQL.Connection.Close();
				}//If close
			}

			// The int cast needs the procedure to return an integer, which per the pattern of
			// these inserts is the new row's key.
			return (int)(cmdSQL.Parameters[S_PARAM_NAME_RETVAL].Value);
		}//AddCustomReport_DalnoTroQueueGroupPerformanceByQueue



		/// <summary>
		/// Creates the neccessary sql parameters and calls the stored procedure for this custom report.
		/// </summary>
		/// <returns>The outputs.</returns>
		public System.Data.DataSet ExecuteDalnoTroQueueGroupPerformanceByQueueReport(int iFKDevice,
											System.DateTime datStartDate,
											System.DateTime datEndDate,
											bool bIncludeDataForMon,
											bool bIncludeDataForTue,
											bool bIncludeDataForWed,
											bool bIncludeDataForThu,
											bool bIncludeDataForFri,
											bool bIncludeDataForSat,
											bool bIncludeDataForSun,
											bool bOverMidnight,
											jaltaRen.Lookup.TimeIntervals eFKHighTimeInterval,
											jaltaRen.Lookup.TimeIntervals eFKLowTimeInterval)
		{
			SqlCommand cmdSQL;
			DataSet datSet = new DataSet();

			// The procedure name is a fixed literal rather than a lookup, so renaming the
			// procedure means changing this string, and its _Overmidnight twin must follow the
			// same name.
			string sSQL = "proc_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue";

			if (bOverMidnight)
			{
				// With the flag set, the command runs
				// proc_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue_Overmidnight
				// instead of the base procedure.
				sSQL = sSQL + S_OVER_MIDNIGHT;
			}//if over midnight

			cmdSQL = new SqlCommand(sSQL, new SqlConnection(m_ConnectionString));
			cmdSQL.CommandTimeout = 900; //900 seconds is 15 minutes
			cmdSQL.CommandType = CommandType.StoredProcedure;

			cmdSQL.Parameters.Add("@FKDevice", SqlDbType.Int).Value = iFKDevice;
			cmdSQL.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = datStartDate;
			cmdSQL.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = datEndDate;
			cmdSQL.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForMon));
			cmdSQL.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForTue));
			cmdSQL.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForWed));
			cmdSQL.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForThu));
			cmdSQL.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForFri));
			cmdSQL.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForSat));
			cmdSQL.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit).Value = System.Math.Abs(Convert.ToDecimal(bIncludeDataForSun));
			cmdSQL.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int).Value = eFKHighTimeInterval;
			// No period interval is sent, so only the device, date range, day flags and the two
			// time intervals reach the procedure.
			cmdSQL.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int).Value = eFKLowTimeInterval;

			try
			{
				// Fill opens and closes the connection itself and adds one table per result set to
				// the DataSet.
				new SqlDataAdapter(cmdSQL).Fill(datSet);
			}//try fill
			catch (Exception exc)
			{
				throw exc;
			}//catch
			finally
			{
				if (cmdSQL.Connection.State != ConnectionState.Closed)
				{
					cmdSQL.Connection.Close();
				}
				cmdSQL = null;
			}//finally

			// Returns all result sets, and an empty DataSet comes back if the procedure produced
			// none.
			return datSet;
		}//ExecuteDalnoTroQueueGroupPerformanceByQueueReport



        /// <summary>
        /// Creates the neccessary sql parameters and calls the stored procedure for this custom report.
        /// </summary>
        /// <returns>The outputs.</returns>
		public DataSet ExecuteCustomBrireraQueueGroup(int iFKQueueGroup,
            										System.DateTime datStartDate,
            										System.DateTime datEndDate)
        {
            SqlCommand cmdSQL;
            DataSet datSet = new DataSet();

			// No CommandTimeout is set, so the 30 second SqlCommand default applies instead of the
			// 900 seconds used by the other fetch methods. This report also has no over-midnight
			// variant.
			cmdSQL = new SqlCommand("proc_Reports_Voice_CustomBrireraQueueGroup", new SqlConnection(m_ConnectionString));
            cmdSQL.CommandType = CommandType.StoredProcedure;

			// Filters by queue group rather than by device, with the date range as its only other
			// input.
			cmdSQL.Parameters.Add("@FKQueueGroup", SqlDbType.Int).Value = iFKQueueGroup;
			cmdSQL.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = datStartDate;
			cmdSQL.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = datEndDate;

            try
            {
                // The connection is left closed before this call, so Fill opens it for the run and
                // closes it afterward.
                new SqlDataAdapter(cmdSQL).Fill(datSet);
            }//try fill
            catch (Exception exc)
            {
                throw exc;
            }//catch
            finally
            {
                if (cmdSQL.Connection.State != ConnectionState.Closed)
                {
                    cmdSQL.Connection.Close();
                }
                cmdSQL = null;
            }//finally

            // Hands back the full DataSet, which the caller must check for the tables it expects.
            return datSet;
        }//ExecuteCustomBrireraQueueGroup
		
    }//class DataAccess
}//namespace jaltaRen
