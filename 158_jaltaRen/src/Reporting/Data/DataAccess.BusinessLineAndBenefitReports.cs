/*
 * Files report requests in the database for three report kinds, and each kind has two methods. One
 * files a one-off request over a date range; the other adds the same settings to a schedule. Every
 * method follows the same path: it looks up the kind's procedure names through
 * GetReportStoredProcedureNames, builds a stored-procedure SqlCommand on a new connection from
 * m_ConnectionString, and binds a return-value slot under S_PARAM_NAME_RETVAL. It then adds named
 * parameters, runs the command once and returns the procedure's integer return code. Flags travel
 * as bits converted to 0 or 1 and enum lookups as integers, while a zero schedule key is turned
 * into NULL only in the one-off methods. No state is kept between calls, and each call opens and
 * closes its own connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using jaltaRen;
using jaltaRen.Lookup;

namespace jaltaRen.Reporting.Data
{
    public partial class DataAccess
    {
        // Add custom report business line by period data
        public int AddCustomReport_BusinessLineByPeriod
        (
            DateTime                    datStartDate,
            DateTime                    datEndDate,
            DateTime                    datRequestDate,

            bool                        bIncludeDataForMon,
            bool                        bIncludeDataForTue,
            bool                        bIncludeDataForWed,
            bool                        bIncludeDataForThu,
            bool                        bIncludeDataForFri,
            bool                        bIncludeDataForSat,
            bool                        bIncludeDataForSun,

            int                         iPriority,
            bool                        bOverMidnight,

            int                         iFKUser,
            States                      eFKState,
            TimeIntervals               eFKInterval_EndBusinessDay,
            TimeIntervals               eFKInterval_StartBusinessDay,
            jaltaRen.BAL.PeriodIntervals      eFKReportPeriodInterval,
            Lookup.Languages            eFKOutputLanguage,
            int                         iFKQueue,
            int                         iFKAgentGroup,
            int                         iFKSchedule
        )
        {
            // Get the server time
            DateTime TheDateTime = DateTime.Now;

            // Get the procedure we want to use
            StructReportProcedureNames structReportProcedureNames = GetReportStoredProcedureNames( ReportIndentifiers.BusinessLineByPeriod );

            // Setup the command and procedure we want to use for this report
            SqlCommand oCommand = new SqlCommand(structReportProcedureNames.AddProcedure, new SqlConnection(m_ConnectionString));
            // The name comes from the AddProcedure entry of the lookup result; the scheduled twin
            // below takes AddToSchedule from the same lookup. With CommandType set to
            // StoredProcedure, SqlClient binds parameters by name, so the order of the Add calls
            // below does not have to match the order in which the procedure declares them.
            oCommand.CommandType = CommandType.StoredProcedure;
            // The return slot is registered first and read back at the end under the same
            // S_PARAM_NAME_RETVAL key. It carries the integer from the procedure's RETURN
            // statement, not a row count or a result set.
            oCommand.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
            oCommand.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

            // Set parameters
            oCommand.Parameters.Add("@StartDate",						SqlDbType.DateTime).Value = datStartDate;
            // Both ends of the range are passed exactly as the caller gives them, with no check
            // here on their order. @RequestDate below is not taken from the arguments but from
            // TheDateTime, the local clock read once at the start of the method.
            oCommand.Parameters.Add("@EndDate",						    SqlDbType.DateTime).Value = datEndDate;

            // Add a date and time
            oCommand.Parameters.Add("@RequestDate",                     SqlDbType.DateTime).Value = TheDateTime;

            // Add days of the week to include
            oCommand.Parameters.Add("@IncludeDataForMon",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForMon) );
            // Each day flag goes through the Visual Basic ToDecimal conversion, which maps true to
            // -1 and false to 0; Math.Abs then turns -1 into 1. For example, bIncludeDataForTue =
            // true gives ToDecimal = -1 and Abs = 1, so the Bit parameter receives 1; false gives
            // 0 and stays 0. The Monday line above and the remaining days work the same way.
            oCommand.Parameters.Add("@IncludeDataForTue",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForTue) );
            oCommand.Parameters.Add("@IncludeDataForWed",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForWed) );
            oCommand.Parameters.Add("@IncludeDataForThu",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForThu) );
            oCommand.Parameters.Add("@IncludeDataForFri",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForFri) );
            oCommand.Parameters.Add("@IncludeDataForSat",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForSat) );
            oCommand.Parameters.Add("@IncludeDataForSun",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForSun) );

            // Priority is sent as the caller gives it, with no range check in this method.
            oCommand.Parameters.Add("@Priority",                        SqlDbType.Int).Value = iPriority;
            // Uses the same ToDecimal and Abs pair as the day flags, so true arrives as 1 and
            // false as 0.
            oCommand.Parameters.Add("@OverMidnight",                    SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bOverMidnight) );

            // The one-off request records the requesting user and a state; the scheduled variant
            // sends neither.
            oCommand.Parameters.Add("@FKUser",                          SqlDbType.Int).Value = iFKUser;
            // Enum arguments such as eFKState are set on Int parameters, so the enum's numeric
            // value is what the procedure receives. Renumbering an enum member therefore changes
            // the key stored with new requests.
            oCommand.Parameters.Add("@FKState",                         SqlDbType.Int).Value = eFKState;
            oCommand.Parameters.Add("@FKInterval_EndBusinessDay",       SqlDbType.Int).Value = eFKInterval_EndBusinessDay;
            oCommand.Parameters.Add("@FKInterval_StartBusinessDay",     SqlDbType.Int).Value = eFKInterval_StartBusinessDay;
            // eFKReportPeriodInterval is a jaltaRen.BAL.PeriodIntervals value, unlike the two
            // TimeIntervals bounds above, but it is sent the same way, as an integer.
            oCommand.Parameters.Add("@FKReportPeriodInterval",          SqlDbType.Int).Value = eFKReportPeriodInterval;
            oCommand.Parameters.Add("@FKOutputLanguage",                SqlDbType.Int).Value = eFKOutputLanguage;
            oCommand.Parameters.Add("@FKQueue",                         SqlDbType.Int).Value = iFKQueue;
            // This report takes an agent group key; the queue summary report uses a team key in
            // the same role instead.
            oCommand.Parameters.Add("@FKAgentGroup",                    SqlDbType.Int).Value = iFKAgentGroup;
            // A schedule key of 0 means the one-off request belongs to no schedule. It is sent as
            // DBNull, so the procedure receives SQL NULL rather than the number 0. Any non-zero
            // key, negative ones included, is passed through unchanged.
            if (iFKSchedule == 0)
            {
                oCommand.Parameters.Add("@FKSchedule",                  SqlDbType.Int).Value = DBNull.Value;
            }
            else
            {
                oCommand.Parameters.Add("@FKSchedule",                  SqlDbType.Int).Value = iFKSchedule;
            }
            // Sends the same DateTime.Now reading with its time set to midnight. Because both
            // values come from one capture, they always fall on the same calendar day: a call at
            // 23:59:59 gives @RequestDate at 23:59:59 and @FlatRequestDate at 00:00 of that same
            // day.
            oCommand.Parameters.Add("@FlatRequestDate",                 SqlDbType.DateTime).Value = TheDateTime.Date;

            // The connection was created unopened together with the command. It is opened only
            // inside the try, so the finally block can close it however the call ends.
            try
            {
                // Open the database and run the proceedure
                oCommand.Connection.Open();
                // ExecuteNonQuery runs the procedure once; only the return code is used
                // afterwards, and any rows the procedure selects are not read.
                oCommand.ExecuteNonQuery();
            }
            catch (Exception theEx)
            {
                // Any failure, whether from opening the connection or from the procedure itself,
                // goes on to the caller. The finally block below runs before it leaves the method,
                // so the connection is closed either way.
                throw theEx;
            }
            finally
            {
                // Cleanup
                if (oCommand.Connection.State != ConnectionState.Closed)
                    oCommand.Connection.Close();
            }

            // The return value is read after the connection is closed, because SqlClient fills
            // return and output parameters once execution has completed. The Visual Basic
            // ToInteger call converts the boxed value to int.
            return Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(oCommand.Parameters[S_PARAM_NAME_RETVAL].Value);
        }

        // Add custom scheduled report business line by period data
        public int AddCustomScheduledReport_BusinessLineByPeriod
        (
            bool                        bIncludeDataForMon,
            bool                        bIncludeDataForTue,
            bool                        bIncludeDataForWed,
            bool                        bIncludeDataForThu,
            bool                        bIncludeDataForFri,
            bool                        bIncludeDataForSat,
            bool                        bIncludeDataForSun,

            int                         iPriority,
            bool                        bOverMidnight,

            TimeIntervals               eFKInterval_EndBusinessDay,
            TimeIntervals               eFKInterval_StartBusinessDay,
            jaltaRen.BAL.PeriodIntervals      eFKReportPeriodInterval,
            Lookup.Languages            eFKOutputLanguage,
            int                         iFKQueue,
            int                         iFKAgentGroup,
            int                         iFKSchedule
        )

        {
            // Get the procedure we want to use
            StructReportProcedureNames structReportProcedureNames = GetReportStoredProcedureNames( ReportIndentifiers.BusinessLineByPeriod );

            // Setup the command and procedure we want to use for this report
            SqlCommand oCommand = new SqlCommand(structReportProcedureNames.AddToSchedule, new SqlConnection(m_ConnectionString));
            // Same report identifier as the one-off method, but here the AddToSchedule procedure
            // is used. No dates, user, state or flat request date are sent, so the procedure only
            // receives the repeating settings.
            oCommand.CommandType = CommandType.StoredProcedure;
            oCommand.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
            // The return slot is set up exactly as in the one-off method and is read back under
            // the same key at the end.
            oCommand.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

            // Add days of the week to include
            oCommand.Parameters.Add("@IncludeDataForMon",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForMon) );
            // The day flags are converted as in the one-off method: each true becomes 1 and each
            // false 0 through the ToDecimal and Abs pair.
            oCommand.Parameters.Add("@IncludeDataForTue",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForTue) );
            oCommand.Parameters.Add("@IncludeDataForWed",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForWed) );
            oCommand.Parameters.Add("@IncludeDataForThu",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForThu) );
            oCommand.Parameters.Add("@IncludeDataForFri",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForFri) );
            oCommand.Parameters.Add("@IncludeDataForSat",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForSat) );
            oCommand.Parameters.Add("@IncludeDataForSun",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForSun) );

            // Priority and the over-midnight flag are stored with the schedule entry, the flag
            // converted to 1 or 0 like the day flags.
            oCommand.Parameters.Add("@Priority",                        SqlDbType.Int).Value = iPriority;
            oCommand.Parameters.Add("@OverMidnight",                    SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bOverMidnight) );

            // The business-day bounds are TimeIntervals values sent as integers. They are bound by
            // name, so swapping the two arguments at the call site would also swap them in the
            // stored schedule entry.
            oCommand.Parameters.Add("@FKInterval_EndBusinessDay",       SqlDbType.Int).Value = eFKInterval_EndBusinessDay;
            oCommand.Parameters.Add("@FKInterval_StartBusinessDay",     SqlDbType.Int).Value = eFKInterval_StartBusinessDay;
            // The report period interval is a jaltaRen.BAL.PeriodIntervals value and goes to the
            // procedure as its integer, as in the one-off request.
            oCommand.Parameters.Add("@FKReportPeriodInterval",          SqlDbType.Int).Value = eFKReportPeriodInterval;
            oCommand.Parameters.Add("@FKOutputLanguage",                SqlDbType.Int).Value = eFKOutputLanguage;
            oCommand.Parameters.Add("@FKQueue",                         SqlDbType.Int).Value = iFKQueue;
            oCommand.Parameters.Add("@FKAgentGroup",                    SqlDbType.Int).Value = iFKAgentGroup;
            // Unlike the one-off method, iFKSchedule is sent as given, so 0 reaches the procedure
            // as the integer 0 rather than NULL.
            oCommand.Parameters.Add("@FKSchedule",                      SqlDbType.Int).Value = iFKSchedule;

            try
            {
                // Open the database and run the proceedure
                oCommand.Connection.Open();
                // Runs the scheduling procedure once; only its return code is used.
                oCommand.ExecuteNonQuery();
            }
            catch (Exception theEx)
            {
                // The exception goes on to the caller after the finally block has closed the
                // connection.
                throw theEx;
            }
            finally
            {
                // Cleanup
                if (oCommand.Connection.State != ConnectionState.Closed)
                    oCommand.Connection.Close();
            }

            // Returns the scheduling procedure's RETURN code, converted with the Visual Basic
            // ToInteger call.
            return Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(oCommand.Parameters[S_PARAM_NAME_RETVAL].Value);
        }

        // Add custom report business line by queue (summary) data
        public int AddCustomReport_BusinessLineByQueueSummary
        (
            DateTime                    datStartDate,
            DateTime                    datEndDate,
            DateTime                    datRequestDate,

            bool                        bIncludeDataForMon,
            bool                        bIncludeDataForTue,
            bool                        bIncludeDataForWed,
            bool                        bIncludeDataForThu,
            bool                        bIncludeDataForFri,
            bool                        bIncludeDataForSat,
            bool                        bIncludeDataForSun,

            int                         iPriority,
            bool                        bOverMidnight,

            bool                        bDisableExtendedHours,

            int                         iFKUser,
            States                      eFKState,
            TimeIntervals               eFKExtendedHoursEnd,
            TimeIntervals               eFKInterval_EndBusinessDay,
            TimeIntervals               eFKInterval_StartBusinessDay,
            Lookup.Languages            eFKOutputLanguage,
            int                         iFKQueue,
            int                         iFKTeam,
            int                         iFKSchedule
        )
        {
            // Get the server time
            DateTime TheDateTime = DateTime.Now;

            // Get the procedure we want to use
            StructReportProcedureNames StructRptProcNames = GetReportStoredProcedureNames( ReportIndentifiers.BusinessLineByQueueSummary );

            // Setup the command and procedure we want to use for this report
            SqlCommand oCommand = new SqlCommand(StructRptProcNames.AddProcedure, new SqlConnection(m_ConnectionString));
            // Looks up the BusinessLineByQueueSummary entry and uses its AddProcedure. Compared
            // with the period report, this request adds the extended-hours flag and end interval,
            // takes a team key in place of the agent group, and sends no report period interval.
            oCommand.CommandType = CommandType.StoredProcedure;
            oCommand.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
            oCommand.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

            // Set parameters
            oCommand.Parameters.Add("@StartDate",						SqlDbType.DateTime).Value = datStartDate;
            // The range is passed unchanged. TheDateTime, captured once at the start, supplies
            // @RequestDate below and later @FlatRequestDate.
            oCommand.Parameters.Add("@EndDate",						    SqlDbType.DateTime).Value = datEndDate;

            // Add a date and time
            oCommand.Parameters.Add("@RequestDate",                     SqlDbType.DateTime).Value = TheDateTime;

            // Add days of the week to include
            oCommand.Parameters.Add("@IncludeDataForMon",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForMon) );
            // Each day flag after Monday follows the same conversion: ToDecimal gives -1 for true,
            // and Abs makes it 1 for the Bit parameter.
            oCommand.Parameters.Add("@IncludeDataForTue",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForTue) );
            oCommand.Parameters.Add("@IncludeDataForWed",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForWed) );
            oCommand.Parameters.Add("@IncludeDataForThu",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForThu) );
            oCommand.Parameters.Add("@IncludeDataForFri",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForFri) );
            oCommand.Parameters.Add("@IncludeDataForSat",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForSat) );
            oCommand.Parameters.Add("@IncludeDataForSun",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForSun) );

            oCommand.Parameters.Add("@Priority",                        SqlDbType.Int).Value = iPriority;
            oCommand.Parameters.Add("@OverMidnight",                    SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bOverMidnight) );
            // The extended-hours flag gets the same true-to-1 conversion. @FKExtendedHoursEnd
            // below is sent whatever this flag's value is, so both always arrive together.
            oCommand.Parameters.Add("@DisableExtendedHours",            SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bDisableExtendedHours) );

            oCommand.Parameters.Add("@FKUser",                          SqlDbType.Int).Value = iFKUser;
            // The user key and the state enum are sent only with one-off requests; the scheduled
            // queue summary omits both.
            oCommand.Parameters.Add("@FKState",                         SqlDbType.Int).Value = eFKState;
            // eFKExtendedHoursEnd is a TimeIntervals value and travels as its integer, like the
            // business-day bounds that follow.
            oCommand.Parameters.Add("@FKExtendedHoursEnd",              SqlDbType.Int).Value = eFKExtendedHoursEnd;
            oCommand.Parameters.Add("@FKInterval_EndBusinessDay",       SqlDbType.Int).Value = eFKInterval_EndBusinessDay;
            oCommand.Parameters.Add("@FKInterval_StartBusinessDay",     SqlDbType.Int).Value = eFKInterval_StartBusinessDay;
            oCommand.Parameters.Add("@FKOutputLanguage",                SqlDbType.Int).Value = eFKOutputLanguage;
            // The procedure parameter is named @FKQueueGroup and receives the iFKQueue argument.
            // Because binding is by name, this spelling has to stay as the procedure declares it.
            oCommand.Parameters.Add("@FKQueueGroup",                    SqlDbType.Int).Value = iFKQueue;
            // The team key takes the place that the period report gives to the agent group; this
            // request has no @FKAgentGroup parameter.
            oCommand.Parameters.Add("@FKTeam",                          SqlDbType.Int).Value = iFKTeam;

            // As in the period report, a schedule key of 0 becomes NULL for a one-off request, and
            // any other value is sent unchanged.
            if (iFKSchedule == 0)
            {
                oCommand.Parameters.Add("@FKSchedule",                  SqlDbType.Int).Value = DBNull.Value;
            }
            else
            {
                oCommand.Parameters.Add("@FKSchedule",                  SqlDbType.Int).Value = iFKSchedule;
            }

            // Sets the time of the single TheDateTime capture to midnight, so the two request
            // dates cannot name different days even when the call runs near midnight.
            oCommand.Parameters.Add("@FlatRequestDate",                 SqlDbType.DateTime).Value = TheDateTime.Date;

            try
            {
                // Open the database and run the proceedure
                oCommand.Connection.Open();
                // Runs the one-off queue summary procedure once; any rows it selects are not read.
                oCommand.ExecuteNonQuery();
            }
            catch (Exception EX)
            {
                // Failures go on to the caller, and the finally block closes the connection before
                // the exception leaves the method.
                throw EX;
            }
            finally
            {
                // Cleanup
                if (oCommand.Connection.State != ConnectionState.Closed)
                    oCommand.Connection.Close();
            }

            // The return code is read from the slot registered at the top and converted to int.
            return Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger( oCommand.Parameters[S_PARAM_NAME_RETVAL].Value );
        }


        // Add custom scheduled report business line by queue (summary) data
        public int AddCustomScheduledReport_BusinessLineByQueueSummary
        (
            bool                        bIncludeDataForMon,
            bool                        bIncludeDataForTue,
            bool                        bIncludeDataForWed,
            bool                        bIncludeDataForThu,
            bool                        bIncludeDataForFri,
            bool                        bIncludeDataForSat,
            bool                        bIncludeDataForSun,

            int                         iPriority,
            bool                        bOverMidnight,

            bool                        bDisableExtendedHours,

            TimeIntervals               iFKExtendedHoursEnd,
            TimeIntervals               eFKInterval_EndBusinessDay,
            TimeIntervals               eFKInterval_StartBusinessDay,
            Lookup.Languages            eFKOutputLanguage,
            int                         iFKQueue,
            int                         iFKTeam,
            int                         iFKSchedule
        )
        {
            // Get the procedure we want to use
            StructReportProcedureNames structReportProcedureNames = GetReportStoredProcedureNames(ReportIndentifiers.BusinessLineByQueueSummary );

            // Setup the command and procedure we want to use for this report
            SqlCommand oCommand = new SqlCommand(structReportProcedureNames.AddToSchedule, new SqlConnection(m_ConnectionString));
            // The scheduled form of the queue summary. It uses AddToSchedule from the same lookup
            // and sends no dates, user, state or flat request date.
            oCommand.CommandType = CommandType.StoredProcedure;
            oCommand.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
            // The return slot is bound the same way as in every method here, so the RETURN integer
            // is available after execution.
            oCommand.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

            // Add days of the week to include
            oCommand.Parameters.Add("@IncludeDataForMon",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForMon) );
            // The day flags are converted as elsewhere: true becomes 1 and false 0.
            oCommand.Parameters.Add("@IncludeDataForTue",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForTue) );
            oCommand.Parameters.Add("@IncludeDataForWed",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForWed) );
            oCommand.Parameters.Add("@IncludeDataForThu",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForThu) );
            oCommand.Parameters.Add("@IncludeDataForFri",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForFri) );
            oCommand.Parameters.Add("@IncludeDataForSat",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForSat) );
            oCommand.Parameters.Add("@IncludeDataForSun",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForSun) );

            oCommand.Parameters.Add("@Priority",                        SqlDbType.Int).Value = iPriority;
            oCommand.Parameters.Add("@OverMidnight",                    SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bOverMidnight) );
            // The extended-hours flag and its end interval are stored with the schedule entry, as
            // they are for the one-off request.
            oCommand.Parameters.Add("@DisableExtendedHours",            SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bDisableExtendedHours) );

            // iFKExtendedHoursEnd is a TimeIntervals value and is sent as its integer.
            oCommand.Parameters.Add("@FKExtendedHoursEnd",              SqlDbType.Int).Value = iFKExtendedHoursEnd;
            oCommand.Parameters.Add("@FKInterval_EndBusinessDay",       SqlDbType.Int).Value = eFKInterval_EndBusinessDay;
            oCommand.Parameters.Add("@FKInterval_StartBusinessDay",     SqlDbType.Int).Value = eFKInterval_StartBusinessDay;
            oCommand.Parameters.Add("@FKOutputLanguage",                SqlDbType.Int).Value = eFKOutputLanguage;
            // As in the one-off queue summary, the queue key is bound to @FKQueueGroup and the
            // team key to @FKTeam.
            oCommand.Parameters.Add("@FKQueueGroup",                    SqlDbType.Int).Value = iFKQueue;
            oCommand.Parameters.Add("@FKTeam",                          SqlDbType.Int).Value = iFKTeam;
            // There is no zero-to-NULL step here, so a schedule key of 0 is sent as the integer 0.
            oCommand.Parameters.Add("@FKSchedule",                      SqlDbType.Int).Value = iFKSchedule;

            try
            {
                // Open the database and run the proceedure
                oCommand.Connection.Open();
                // Runs the scheduling procedure once, on the connection opened just above.
                oCommand.ExecuteNonQuery();
            }
            catch (Exception EX)
            {
                // The exception goes on to the caller once the finally block has closed the
                // connection.
                throw EX;
            }
            finally
            {
                // Cleanup
                if (oCommand.Connection.State != ConnectionState.Closed)
                    oCommand.Connection.Close();
            }

            // Returns the scheduling procedure's integer return code.
            return Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(oCommand.Parameters[S_PARAM_NAME_RETVAL].Value);
        }

        // Add custom report benefit and provider data
        public int AddCustomReport_BenefitAndProvider
        (
            DateTime                    datStartDate,
            DateTime                    datEndDate,
            DateTime                    datRequestDate,

            bool                        bIncludeDataForMon,
            bool                        bIncludeDataForTue,
            bool                        bIncludeDataForWed,
            bool                        bIncludeDataForThu,
            bool                        bIncludeDataForFri,
            bool                        bIncludeDataForSat,
            bool                        bIncludeDataForSun,

            int                         iPriority,
            bool                        bOverMidnight,

            int                         iFKUser,
            States                      eFKState,
            TimeIntervals               eFKHighTimeInterval,
            TimeIntervals               eFKLowTimeInterval,

            int                         iFKQueueBenefit,
            int                         iFKQueueProvider,
            int                         iFKSchedule,
            Lookup.Languages            eFKOutputLanguage
        )
        {
            // Get the server time
            DateTime TheDateTime = DateTime.Now;

            // Get the procedure we want to use
            StructReportProcedureNames structReportProcedureNames = GetReportStoredProcedureNames( ReportIndentifiers.BenefitAndProvider );

            // Setup the command and procedure we want to use for this report
            SqlCommand oCommand = new SqlCommand( structReportProcedureNames.AddProcedure, new SqlConnection(m_ConnectionString) );
            // Looks up the BenefitAndProvider entry and uses its AddProcedure. This report bounds
            // the day with a high and a low TimeIntervals value instead of start and end of
            // business day, and takes two queue keys in place of a queue and a group or team.
            oCommand.CommandType = CommandType.StoredProcedure;
            oCommand.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
            // The return slot is registered before the other parameters and read after execution
            // under S_PARAM_NAME_RETVAL.
            oCommand.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

            // Set parameters
            oCommand.Parameters.Add("@StartDate",						SqlDbType.DateTime).Value = datStartDate;
            // The date range is sent unchanged; the request time comes from the single TheDateTime
            // capture, not from the arguments.
            oCommand.Parameters.Add("@EndDate",						    SqlDbType.DateTime).Value = datEndDate;

            // Add a date and time
            oCommand.Parameters.Add("@RequestDate",                     SqlDbType.DateTime).Value = TheDateTime;

            // Add days of the week to include
            oCommand.Parameters.Add("@IncludeDataForMon",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForMon) );
            // The day flags from Tuesday on are converted the same way as Monday: -1 from
            // ToDecimal becomes 1 through Abs.
            oCommand.Parameters.Add("@IncludeDataForTue",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForTue) );
            oCommand.Parameters.Add("@IncludeDataForWed",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForWed) );
            oCommand.Parameters.Add("@IncludeDataForThu",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForThu) );
            oCommand.Parameters.Add("@IncludeDataForFri",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForFri) );
            oCommand.Parameters.Add("@IncludeDataForSat",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForSat) );
            oCommand.Parameters.Add("@IncludeDataForSun",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForSun) );

            oCommand.Parameters.Add("@Priority",                        SqlDbType.Int).Value = iPriority;
            // The over-midnight flag becomes 1 or 0 by the same conversion.
            oCommand.Parameters.Add("@OverMidnight",                    SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bOverMidnight) );

            oCommand.Parameters.Add("@FKUser",                          SqlDbType.Int).Value = iFKUser;
            oCommand.Parameters.Add("@FKState",                         SqlDbType.Int).Value = eFKState;
            // The high and low intervals are sent as their enum integers. Nothing here checks how
            // the two relate, and swapping them at the call site swaps them in the request.
            oCommand.Parameters.Add("@FKHighTimeInterval",              SqlDbType.Int).Value = eFKHighTimeInterval;
            oCommand.Parameters.Add("@FKLowTimeInterval",               SqlDbType.Int).Value = eFKLowTimeInterval;

            // The two queue keys go to separate named parameters, @FKQueueBenefit and
            // @FKQueueProvider, and neither gets a zero-to-NULL step.
            oCommand.Parameters.Add("@FKQueueBenefit",                  SqlDbType.Int).Value = iFKQueueBenefit;
            oCommand.Parameters.Add("@FKQueueProvider",                 SqlDbType.Int).Value = iFKQueueProvider;
            // Only the schedule key is turned into NULL on 0; any other value is sent as given.
            if (iFKSchedule == 0)
            {
                oCommand.Parameters.Add("@FKSchedule",                  SqlDbType.Int).Value = DBNull.Value;
            }
            else
            {
                oCommand.Parameters.Add("@FKSchedule",                  SqlDbType.Int).Value = iFKSchedule;
            }
            // Here @FKOutputLanguage is added after the schedule key, unlike in the other one-off
            // methods. Name binding makes this position irrelevant to the procedure.
            oCommand.Parameters.Add("@FKOutputLanguage",                SqlDbType.Int).Value = eFKOutputLanguage;
            // Sends the date part of the same clock reading as @RequestDate, so both describe the
            // same day.
            oCommand.Parameters.Add("@FlatRequestDate",                 SqlDbType.DateTime).Value = TheDateTime.Date;

            try
            {
                // Open the database and run the proceedure
                oCommand.Connection.Open();
                // Runs the one-off benefit and provider procedure once; only the return code is
                // used.
                oCommand.ExecuteNonQuery();
            }
            catch (Exception theEx)
            {
                // Failures go on to the caller, with the connection closed in the finally block
                // first.
                throw theEx;
            }
            finally
            {
                // Cleanup
                if (oCommand.Connection.State != ConnectionState.Closed)
                    oCommand.Connection.Close();
            }

            // Converts the procedure's RETURN value to int with the Visual Basic ToInteger call
            // and returns it.
            return Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(oCommand.Parameters[S_PARAM_NAME_RETVAL].Value);
        }

        // Add custom scheduled report benefit and provider data
        public int AddCustomScheduledReport_BenefitAndProvider
        (
            bool                        bIncludeDataForMon,
            bool                        bIncludeDataForTue,
            bool                        bIncludeDataForWed,
            bool                        bIncludeDataForThu,
            bool                        bIncludeDataForFri,
            bool                        bIncludeDataForSat,
            bool                        bIncludeDataForSun,

            int                         iPriority,
            bool                        bOverMidnight,

            TimeIntervals               eFKHighTimeInterval,
            TimeIntervals               eFKLowTimeInterval,

            int                         iFKQueueBenefit,
            int                         iFKQueueProvider,
            int                         iFKSchedule
        )
        {
            // Get the procedure we want to use
            StructReportProcedureNames structReportProcedureNames = GetReportStoredProcedureNames(ReportIndentifiers.BenefitAndProvider );

            // Setup the command and procedure we want to use for this report
            SqlCommand oCommand = new SqlCommand( structReportProcedureNames.AddToSchedule, new SqlConnection(m_ConnectionString) );
            // The scheduled form of the benefit and provider report. Besides the dates, user and
            // state, it also sends no output language, unlike the other two scheduled methods in
            // this class.
            oCommand.CommandType = CommandType.StoredProcedure;
            oCommand.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
            // The return slot is bound as everywhere else here, so the scheduling procedure's
            // RETURN integer can be read once it has run.
            oCommand.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;

            // Add days of the week to include
            oCommand.Parameters.Add("@IncludeDataForMon",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForMon) );
            // The day flags are converted as in the one-off method, each true becoming 1.
            oCommand.Parameters.Add("@IncludeDataForTue",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForTue) );
            oCommand.Parameters.Add("@IncludeDataForWed",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForWed) );
            oCommand.Parameters.Add("@IncludeDataForThu",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForThu) );
            oCommand.Parameters.Add("@IncludeDataForFri",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForFri) );
            oCommand.Parameters.Add("@IncludeDataForSat",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForSat) );
            oCommand.Parameters.Add("@IncludeDataForSun",               SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bIncludeDataForSun) );

            oCommand.Parameters.Add("@Priority",                        SqlDbType.Int).Value = iPriority;
            // The over-midnight flag is stored with the schedule entry as 1 or 0.
            oCommand.Parameters.Add("@OverMidnight",                    SqlDbType.Bit).Value = System.Math.Abs( Microsoft.VisualBasic.CompilerServices.Conversions.ToDecimal(bOverMidnight) );

            // The high and low intervals are sent as integers and bound by name, exactly as in the
            // one-off request.
            oCommand.Parameters.Add("@FKHighTimeInterval",              SqlDbType.Int).Value = eFKHighTimeInterval;
            oCommand.Parameters.Add("@FKLowTimeInterval",               SqlDbType.Int).Value = eFKLowTimeInterval;

            // Both queue keys are passed through unchanged.
            oCommand.Parameters.Add("@FKQueueBenefit",                  SqlDbType.Int).Value = iFKQueueBenefit;
            oCommand.Parameters.Add("@FKQueueProvider",                 SqlDbType.Int).Value = iFKQueueProvider;
            // The schedule key is sent as given, so 0 reaches the procedure as 0 rather than NULL.
            oCommand.Parameters.Add("@FKSchedule",                      SqlDbType.Int).Value = iFKSchedule;

            try
            {
                // Open the database and run the proceedure
                oCommand.Connection.Open();
                // Runs the scheduling procedure once; any rows it selects are not read.
                oCommand.ExecuteNonQuery();
            }
            catch (Exception theEx)
            {
                // The exception goes on to the caller after the connection has been closed in the
                // finally block.
                throw theEx;
            }
            finally
            {
                // Cleanup
                if (oCommand.Connection.State != ConnectionState.Closed)
                    oCommand.Connection.Close();
            }

            // Returns the scheduling procedure's RETURN code, converted to int.
            return Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(oCommand.Parameters[S_PARAM_NAME_RETVAL].Value);
        }
    }
}
