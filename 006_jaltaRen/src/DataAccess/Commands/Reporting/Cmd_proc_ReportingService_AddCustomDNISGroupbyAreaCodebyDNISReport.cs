/*
 * Runs the stored procedure [dbo].[proc_ReportingService_AddCustomDNISGroupbyAreaCodebyDNISReport`
 * with fourteen inputs: a date range, seven per-weekday bit flags, a DNIS group GUID, start and
 * end hour integers, a report period interval integer and a base report GUID. Each input has a
 * SqlTypes field that starts null and a bool flag that its PIn_ setter raises. Execute walks the
 * inputs in a fixed order and gives a parameter a value only when its flag is raised or its field
 * is non-null. It runs the procedure on a connection it opens and disposes itself, then keeps the
 * affected-row count and the return code. The static overload wraps creation, assignment and
 * execution in one call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
    public class Cmd_proc_ReportingService_AddCustomDNISGroupbyAreaCodebyDNISReport
    {
        /// <summary>
        /// Chains to the string constructor using ConnectionUtilty.GetConnectionString.
        /// ConnectionString stays settable, so the caller can still replace it before Execute.
        /// </summary>
        public Cmd_proc_ReportingService_AddCustomDNISGroupbyAreaCodebyDNISReport() :
            this(ConnectionUtilty.GetConnectionString())
        {
        }
        protected String _connectionString = String.Empty;
        /// <summary>
        /// -1 marks that no ExecuteNonQuery has completed on this instance yet. A call that throws
        /// before the count is taken leaves the marker or the previous count in place.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Defaults to 0 and is overwritten only by a non-null return code, so 0 can mean either a
        /// returned 0 or no code at all.
        /// </summary>
        protected int _returnValue;
        protected SqlDateTime _startDate = SqlDateTime.Null;
        protected bool _startDateSet;
        protected SqlDateTime _endDate = SqlDateTime.Null;
        protected bool _endDateSet;
        protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
        /// <summary>
        /// Each weekday has its own SqlBoolean and flag and is sent on its own. Example: assigning
        /// only Mon = true and Sat = false sends 1 and 0 for those two. The other five days are
        /// left unassigned and take the procedure's defaults.
        /// </summary>
        protected bool _includeDataForMonSet;
        protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
        protected bool _includeDataForTueSet;
        protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
        protected bool _includeDataForWedSet;
        protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
        protected bool _includeDataForThuSet;
        protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
        protected bool _includeDataForFriSet;
        protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
        protected bool _includeDataForSatSet;
        protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
        protected bool _includeDataForSunSet;
        protected SqlGuid _fKDNISGroup = SqlGuid.Null;
        protected bool _fKDNISGroupSet;
        /// <summary>
        /// The two hour fields and the period interval are plain SqlInt32 values. No range check or
        /// start-before-end check is made here, so any Int32 or null is passed through to the
        /// procedure as given.
        /// </summary>
        protected SqlInt32 _fKInterval_StartHour = SqlInt32.Null;
        protected bool _fKInterval_StartHourSet;
        protected SqlInt32 _fKInterval_EndHour = SqlInt32.Null;
        protected bool _fKInterval_EndHourSet;
        protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;
        protected bool _fKReportPeriodIntervalSet;
        protected SqlGuid _fKBaseReport = SqlGuid.Null;
        protected bool _fKBaseReportSet;

        /// <summary>
        /// Only stores the string. Nothing connects until Execute.
        /// </summary>
        public Cmd_proc_ReportingService_AddCustomDNISGroupbyAreaCodebyDNISReport(String connectionString)
        {
            ConnectionString = connectionString;
        }
        
        public String ConnectionString
        {
            get
            {
                return _connectionString;
            }
            set
            {
                _connectionString = value;
            }
        }

        public int ReturnValue
        {
            get
            {
                return _returnValue;
            }
        }

        public int RecordsAffected
        {
            get
            {
                return _recordsAffected;
            }
        }
        

        public SqlDateTime PIn_StartDate
        {
            get
            {
                return _startDate;
            }
            set
            {
                _startDate = value;
                _startDateSet = true;
            }
        }
        
        public SqlDateTime PIn_EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                _endDate = value;
                _endDateSet = true;
            }
        }
        
        public SqlBoolean PIn_IncludeDataForMon
        {
            get
            {
                return _includeDataForMon;
            }
            set
            {
                // Accepts SqlBoolean.Null as well as true and false. The flag on the next line is
                // raised in all three cases.
                _includeDataForMon = value;
                _includeDataForMonSet = true;
            }
        }
        
        public SqlBoolean PIn_IncludeDataForTue
        {
            get
            {
                return _includeDataForTue;
            }
            set
            {
                _includeDataForTue = value;
                _includeDataForTueSet = true;
            }
        }
        
        public SqlBoolean PIn_IncludeDataForWed
        {
            get
            {
                return _includeDataForWed;
            }
            set
            {
                _includeDataForWed = value;
                _includeDataForWedSet = true;
            }
        }
        
        public SqlBoolean PIn_IncludeDataForThu
        {
            get
            {
                return _includeDataForThu;
            }
            set
            {
                _includeDataForThu = value;
                _includeDataForThuSet = true;
            }
        }
        
        public SqlBoolean PIn_IncludeDataForFri
        {
            get
            {
                return _includeDataForFri;
            }
            set
            {
                _includeDataForFri = value;
                _includeDataForFriSet = true;
            }
        }
        
        public SqlBoolean PIn_IncludeDataForSat
        {
            get
            {
                return _includeDataForSat;
            }
            set
            {
                _includeDataForSat = value;
                _includeDataForSatSet = true;
            }
        }
        
        public SqlBoolean PIn_IncludeDataForSun
        {
            get
            {
                return _includeDataForSun;
            }
            set
            {
                _includeDataForSun = value;
                _includeDataForSunSet = true;
            }
        }
        
        public SqlGuid PIn_FKDNISGroup
        {
            get
            {
                return _fKDNISGroup;
            }
            set
            {
                _fKDNISGroup = value;
                _fKDNISGroupSet = true;
            }
        }
        
        public SqlInt32 PIn_FKInterval_StartHour
        {
            get
            {
                return _fKInterval_StartHour;
            }
            set
            {
                _fKInterval_StartHour = value;
                // Raising this flag means even SqlInt32.Null is sent, as an explicit NULL, rather
                // than the parameter being left without a value.
                _fKInterval_StartHourSet = true;
            }
        }
        
        public SqlInt32 PIn_FKInterval_EndHour
        {
            get
            {
                return _fKInterval_EndHour;
            }
            set
            {
                _fKInterval_EndHour = value;
                _fKInterval_EndHourSet = true;
            }
        }
        
        public SqlInt32 PIn_FKReportPeriodInterval
        {
            get
            {
                return _fKReportPeriodInterval;
            }
            set
            {
                _fKReportPeriodInterval = value;
                _fKReportPeriodIntervalSet = true;
            }
        }
        
        public SqlGuid PIn_FKBaseReport
        {
            get
            {
                return _fKBaseReport;
            }
            set
            {
                _fKBaseReport = value;
                _fKBaseReportSet = true;
            }
        }


        /// <summary>
        /// Builds the command from scratch on every call, so an instance can be run again after
        /// changing some inputs. The flags from earlier assignments stay raised, and those inputs
        /// keep being sent.
        /// </summary>
        public virtual void Execute()
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(ConnectionString);
            try
            {
                cmd.Connection = conn;
                cmd.CommandText = "[dbo].[proc_ReportingService_AddCustomDNISGroupbyAreaCodebyDNISReport]";
                cmd.CommandType = CommandType.StoredProcedure;

                // Param @RETURN_VALUE
                SqlParameter pReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                // The return-value parameter comes first. It is filled by the provider after
                // execution, not by any property.
                pReturnValue.Direction = ParameterDirection.ReturnValue;
                
                // Param @StartDate
                SqlParameter pStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                pStartDate.Direction = ParameterDirection.Input;
                // Each input uses the same test. Unassigned and null gives false || false, so
                // Value stays unassigned and the procedure's default applies. Assigned, even to
                // null, sends the value, with a SqlTypes null arriving as NULL. A non-null value
                // written by a derived class directly into the protected field is also sent,
                // through the IsNull test.
                if (_startDateSet || (!PIn_StartDate.IsNull))
                {
                    pStartDate.Value = PIn_StartDate;
                }
                
                // Param @EndDate
                SqlParameter pEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                pEndDate.Direction = ParameterDirection.Input;
                if (_endDateSet || (!PIn_EndDate.IsNull))
                {
                    pEndDate.Value = PIn_EndDate;
                }
                
                // Param @IncludeDataForMon
                SqlParameter pIncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                pIncludeDataForMon.Direction = ParameterDirection.Input;
                // Example: if PIn_IncludeDataForMon was never touched, the flag is false and the
                // field is SqlBoolean.Null, so nothing is sent. After PIn_IncludeDataForMon =
                // SqlBoolean.False, the flag is true and the bit goes out as 0.
                if (_includeDataForMonSet || (!PIn_IncludeDataForMon.IsNull))
                {
                    pIncludeDataForMon.Value = PIn_IncludeDataForMon;
                }
                
                // Param @IncludeDataForTue
                SqlParameter pIncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                pIncludeDataForTue.Direction = ParameterDirection.Input;
                if (_includeDataForTueSet || (!PIn_IncludeDataForTue.IsNull))
                {
                    pIncludeDataForTue.Value = PIn_IncludeDataForTue;
                }
                
                // Param @IncludeDataForWed
                SqlParameter pIncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                pIncludeDataForWed.Direction = ParameterDirection.Input;
                if (_includeDataForWedSet || (!PIn_IncludeDataForWed.IsNull))
                {
                    pIncludeDataForWed.Value = PIn_IncludeDataForWed;
                }
                
                // Param @IncludeDataForThu
                SqlParameter pIncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                pIncludeDataForThu.Direction = ParameterDirection.Input;
                if (_includeDataForThuSet || (!PIn_IncludeDataForThu.IsNull))
                {
                    pIncludeDataForThu.Value = PIn_IncludeDataForThu;
                }
                
                // Param @IncludeDataForFri
                SqlParameter pIncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                pIncludeDataForFri.Direction = ParameterDirection.Input;
                if (_includeDataForFriSet || (!PIn_IncludeDataForFri.IsNull))
                {
                    pIncludeDataForFri.Value = PIn_IncludeDataForFri;
                }
                
                // Param @IncludeDataForSat
                SqlParameter pIncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                pIncludeDataForSat.Direction = ParameterDirection.Input;
                if (_includeDataForSatSet || (!PIn_IncludeDataForSat.IsNull))
                {
                    pIncludeDataForSat.Value = PIn_IncludeDataForSat;
                }
                
                // Param @IncludeDataForSun
                SqlParameter pIncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                pIncludeDataForSun.Direction = ParameterDirection.Input;
                if (_includeDataForSunSet || (!PIn_IncludeDataForSun.IsNull))
                {
                    pIncludeDataForSun.Value = PIn_IncludeDataForSun;
                }
                
                // Param @FKDNISGroup
                SqlParameter pFKDNISGroup = cmd.Parameters.Add("@FKDNISGroup", SqlDbType.UniqueIdentifier);
                pFKDNISGroup.Direction = ParameterDirection.Input;
                // The DNIS group is passed as a uniqueidentifier. An unassigned group is left for
                // the procedure's default to handle.
                if (_fKDNISGroupSet || (!PIn_FKDNISGroup.IsNull))
                {
                    pFKDNISGroup.Value = PIn_FKDNISGroup;
                }
                
                // Param @FKInterval_StartHour
                SqlParameter pFKInterval_StartHour = cmd.Parameters.Add("@FKInterval_StartHour", SqlDbType.Int);
                pFKInterval_StartHour.Direction = ParameterDirection.Input;
                // The start and end hours are sent independently. Setting only the start hour
                // leaves the end hour to its default on the procedure side.
                if (_fKInterval_StartHourSet || (!PIn_FKInterval_StartHour.IsNull))
                {
                    pFKInterval_StartHour.Value = PIn_FKInterval_StartHour;
                }
                
                // Param @FKInterval_EndHour
                SqlParameter pFKInterval_EndHour = cmd.Parameters.Add("@FKInterval_EndHour", SqlDbType.Int);
                pFKInterval_EndHour.Direction = ParameterDirection.Input;
                if (_fKInterval_EndHourSet || (!PIn_FKInterval_EndHour.IsNull))
                {
                    pFKInterval_EndHour.Value = PIn_FKInterval_EndHour;
                }
                
                // Param @FKReportPeriodInterval
                SqlParameter pFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                pFKReportPeriodInterval.Direction = ParameterDirection.Input;
                // The period interval follows the same rule. Assigning it SqlInt32.Null passes
                // NULL, while leaving it alone omits the value.
                if (_fKReportPeriodIntervalSet || (!PIn_FKReportPeriodInterval.IsNull))
                {
                    pFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
                }
                
                // Param @FKBaseReport
                SqlParameter pFKBaseReport = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
                pFKBaseReport.Direction = ParameterDirection.Input;
                if (_fKBaseReportSet || (!PIn_FKBaseReport.IsNull))
                {
                    pFKBaseReport.Value = PIn_FKBaseReport;
                }

                // Opened after all fifteen parameters are built, so the connection is held only
                // around the call.
                conn.Open();

                // Stores whatever count ExecuteNonQuery reports for the procedure. An exception
                // here skips both stored results and goes straight to the finally block.
                _recordsAffected = cmd.ExecuteNonQuery();
                // Guards the unboxing cast: a null or DBNull return code leaves _returnValue
                // unchanged, and on a reused instance that is the earlier run's code.
                if (pReturnValue.Value != null && pReturnValue.Value != DBNull.Value)
                {
                    _returnValue = (int) (pReturnValue.Value);
                }
            }
            finally
            {
                // Runs on both success and failure. It closes only an opened connection and always
                // disposes the connection and the command.
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
                conn.Dispose();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Takes one argument per input in the same order as the properties. Because every property
        /// gets assigned, all fourteen flags are raised, and each null argument is sent as NULL
        /// instead of falling back to a procedure default. The instance is local, so ReturnValue
        /// and RecordsAffected are not available to the caller.
        /// </summary>
        public static void Execute(String connectionString, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlGuid fKDNISGroup, SqlInt32 fKInterval_StartHour, SqlInt32 fKInterval_EndHour, SqlInt32 fKReportPeriodInterval, SqlGuid fKBaseReport)
        {
            Cmd_proc_ReportingService_AddCustomDNISGroupbyAreaCodebyDNISReport cmd = new Cmd_proc_ReportingService_AddCustomDNISGroupbyAreaCodebyDNISReport();
            // Overrides the connection string the default constructor obtained from
            // ConnectionUtilty.
            cmd.ConnectionString = connectionString;
            cmd.PIn_StartDate = startDate;
            cmd.PIn_EndDate = endDate;
            // The seven weekday arguments map one-to-one from Mon through Sun. Swapping two here
            // would silently send a day's flag under another day's name.
            cmd.PIn_IncludeDataForMon = includeDataForMon;
            cmd.PIn_IncludeDataForTue = includeDataForTue;
            cmd.PIn_IncludeDataForWed = includeDataForWed;
            cmd.PIn_IncludeDataForThu = includeDataForThu;
            cmd.PIn_IncludeDataForFri = includeDataForFri;
            cmd.PIn_IncludeDataForSat = includeDataForSat;
            cmd.PIn_IncludeDataForSun = includeDataForSun;
            cmd.PIn_FKDNISGroup = fKDNISGroup;
            cmd.PIn_FKInterval_StartHour = fKInterval_StartHour;
            cmd.PIn_FKInterval_EndHour = fKInterval_EndHour;
            cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            cmd.PIn_FKBaseReport = fKBaseReport;
            // Runs with every input assigned. Any exception from opening or executing propagates
            // to the caller after the finally block has disposed everything.
            cmd.Execute();
        }
    }
}
