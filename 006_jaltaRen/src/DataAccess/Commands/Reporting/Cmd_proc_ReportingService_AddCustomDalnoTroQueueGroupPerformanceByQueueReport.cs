/*
 * Wraps one call to the stored procedure
 * [dbo].[proc_ReportingService_AddCustomDalnoTroQueueGroupPerformanceByQueueReport] with fourteen
 * typed inputs. Each PIn_ setter records its value and raises a flag. Execute builds a fresh
 * connection and command, adds one SqlParameter per input, and gives a parameter a value only when
 * its flag is up or its value is non-null, leaving the rest to the procedure defaults. After the
 * call it stores the row count and the RETURN code for ReturnValue and RecordsAffected. The static
 * Execute overload assigns every input, runs the call and discards both results.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting {
    ///<summary>
    ///Populates the Database with default values for a Custom DalnoTro Queue Group Performance By Queue Report (Custom Business Line Reports).
    ///</summary>
    public class Cmd_proc_ReportingService_AddCustomDalnoTroQueueGroupPerformanceByQueueReport {
        /// <summary>
        /// Stays 0 until a run returns a non-null RETURN code. After that it holds the latest such
        /// code, and a run that yields none leaves the earlier one in place.
        /// </summary>
        protected int _returnValue;		// Return Value, assigned from Execute()
        /// <summary>
        /// The ...Set flags let Execute tell an explicit NULL apart from never assigned. Only the
        /// setters raise them, and they are never lowered.
        /// </summary>
        protected bool _startDateSet;		// Param 'DateTime' has been set
        protected bool _endDateSet;		// Param 'DateTime' has been set
        protected bool _includeDataForMonSet;		// Param 'Boolean' has been set
        protected bool _includeDataForTueSet;		// Param 'Boolean' has been set
        protected bool _includeDataForWedSet;		// Param 'Boolean' has been set
        protected bool _includeDataForThuSet;		// Param 'Boolean' has been set
        protected bool _includeDataForFriSet;		// Param 'Boolean' has been set
        protected bool _includeDataForSatSet;		// Param 'Boolean' has been set
        protected bool _includeDataForSunSet;		// Param 'Boolean' has been set
        /// <summary>
        /// Flag for the OverMidnight bit. Like the others, it is raised even when SqlBoolean.Null
        /// is assigned.
        /// </summary>
        protected bool _overMidnightSet;		// Param 'Boolean' has been set
        protected bool _fKQueueGroupSet;		// Param 'UniqueIdentifier' has been set
        /// <summary>
        /// Flags for the low and high interval bounds, which are tracked separately. One can be
        /// sent while the other is left to its default.
        /// </summary>
        protected bool _fKLowTimeIntervalSet;		// Param 'Int32' has been set
        protected bool _fKHighTimeIntervalSet;		// Param 'Int32' has been set
        protected bool _fKBaseReportSet;		// Param 'UniqueIdentifier' has been set
		#region Constructors
		/// <summary>Initializes a new instance of the Cmd_proc_ReportingService_AddCustomDalnoTroQueueGroupPerformanceByQueueReport class.</summary>
        public Cmd_proc_ReportingService_AddCustomDalnoTroQueueGroupPerformanceByQueueReport() : this(ConnectionUtilty.GetConnectionString()) {
		}
		#endregion Constructors
		#region Default Values
        /// <summary>
        /// Always overwritten in the constructor body, which runs after field initializers.
        /// </summary>
        protected string _connectionString = string.Empty;
		/// <summary>
		/// Starts at -1. ExecuteNonQuery also yields -1 when the procedure reports no affected-row
		/// count, so the value does not by itself show whether a run happened.
		/// </summary>
		protected int _recordsAffected = (-1);
		/// <summary>
		/// All input values default to their SqlTypes Null. With a false flag, Execute leaves such
		/// a parameter without any value.
		/// </summary>
		protected System.Data.SqlTypes.SqlDateTime _startDate = SqlDateTime.Null;		// Default Value: NULL
		protected System.Data.SqlTypes.SqlDateTime _endDate = SqlDateTime.Null;		// Default Value: NULL
		protected System.Data.SqlTypes.SqlBoolean _includeDataForMon = SqlBoolean.Null;		// Default Value: NULL
		protected System.Data.SqlTypes.SqlBoolean _includeDataForTue = SqlBoolean.Null;		// Default Value: NULL
		protected System.Data.SqlTypes.SqlBoolean _includeDataForWed = SqlBoolean.Null;		// Default Value: NULL
		protected System.Data.SqlTypes.SqlBoolean _includeDataForThu = SqlBoolean.Null;		// Default Value: NULL
		protected System.Data.SqlTypes.SqlBoolean _includeDataForFri = SqlBoolean.Null;		// Default Value: NULL
		protected System.Data.SqlTypes.SqlBoolean _includeDataForSat = SqlBoolean.Null;		// Default Value: NULL
		protected System.Data.SqlTypes.SqlBoolean _includeDataForSun = SqlBoolean.Null;		// Default Value: NULL
		/// <summary>
		/// OverMidnight and the two interval bounds are stored independently. The class does not
		/// compare the low and high values in any way.
		/// </summary>
		protected System.Data.SqlTypes.SqlBoolean _overMidnight = SqlBoolean.Null;		// Default Value: NULL
		protected System.Data.SqlTypes.SqlGuid _fKQueueGroup = SqlGuid.Null;		// Default Value: NULL
		protected System.Data.SqlTypes.SqlInt32 _fKLowTimeInterval = SqlInt32.Null;		// Default Value: NULL
		protected System.Data.SqlTypes.SqlInt32 _fKHighTimeInterval = SqlInt32.Null;		// Default Value: NULL
		protected System.Data.SqlTypes.SqlGuid _fKBaseReport = SqlGuid.Null;		// Default Value: NULL
		#endregion Default Values

		#region Constructors
		/// <summary>Initializes a new instance of the Cmd_proc_ReportingService_AddCustomDalnoTroQueueGroupPerformanceByQueueReport class.</summary>
        /// <param name="connectionString">Connection string to database</param>
        public Cmd_proc_ReportingService_AddCustomDalnoTroQueueGroupPerformanceByQueueReport(string connectionString) {
			// Goes through the property setter. The parameterless constructor passes
			// ConnectionUtilty.GetConnectionString() here.
			ConnectionString = connectionString;
		}
		#endregion Constructors

		#region Public Properties
        /// <summary>
        /// Read when Execute creates the SqlConnection, so it can be changed at any point before
        /// Execute.
        /// </summary>
        public string ConnectionString { get { return _connectionString; } set { _connectionString = value; } }
		/// <summary>
		/// Written only inside Execute, and only after a successful call with a non-null return
		/// code.
		/// </summary>
		public int ReturnValue { get { return _returnValue; } }
		public int RecordsAffected { get { return _recordsAffected; } }
		/// <summary>
		/// Assigning here, including SqlDateTime.Null, makes Execute send the value. SqlDateTime
		/// only holds dates within the SQL datetime range, so out-of-range dates fail before
		/// Execute.
		/// </summary>
		public System.Data.SqlTypes.SqlDateTime PIn_StartDate {
			get { return _startDate; }
			set { 
				_startDate = value; 
				_startDateSet=true; 
			}
		}
		public System.Data.SqlTypes.SqlDateTime PIn_EndDate {
			get { return _endDate; }
			set { 
				_endDate = value; 
				_endDateSet=true; 
			}
		}
		/// <summary>
		/// The weekday switches map to Bit parameters, and an assigned SqlBoolean.Null goes out as
		/// NULL.
		/// </summary>
		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForMon {
			get { return _includeDataForMon; }
			set { 
				_includeDataForMon = value; 
				_includeDataForMonSet=true; 
			}
		}
		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForTue {
			get { return _includeDataForTue; }
			set { 
				_includeDataForTue = value; 
				_includeDataForTueSet=true; 
			}
		}
		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForWed {
			get { return _includeDataForWed; }
			set { 
				_includeDataForWed = value; 
				_includeDataForWedSet=true; 
			}
		}
		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForThu {
			get { return _includeDataForThu; }
			set { 
				_includeDataForThu = value; 
				_includeDataForThuSet=true; 
			}
		}
		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForFri {
			get { return _includeDataForFri; }
			set { 
				_includeDataForFri = value; 
				_includeDataForFriSet=true; 
			}
		}
		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForSat {
			get { return _includeDataForSat; }
			set { 
				_includeDataForSat = value; 
				_includeDataForSatSet=true; 
			}
		}
		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForSun {
			get { return _includeDataForSun; }
			set { 
				_includeDataForSun = value; 
				_includeDataForSunSet=true; 
			}
		}
		public System.Data.SqlTypes.SqlBoolean PIn_OverMidnight {
			get { return _overMidnight; }
			set { 
				_overMidnight = value; 
				_overMidnightSet=true; 
			}
		}
        /// <summary>
        /// Sent as a uniqueidentifier. Assigning SqlGuid.Null sends an explicit NULL.
        /// </summary>
        public System.Data.SqlTypes.SqlGuid PIn_FKQueueGroup {
			get { return _fKQueueGroup; }
			set { 
				_fKQueueGroup = value; 
				_fKQueueGroupSet=true; 
			}
		}
		/// <summary>
		/// Sent as an Int. Nothing here ensures that it is lower than PIn_FKHighTimeInterval.
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 PIn_FKLowTimeInterval {
			get { return _fKLowTimeInterval; }
			set { 
				_fKLowTimeInterval = value; 
				_fKLowTimeIntervalSet=true; 
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_FKHighTimeInterval {
			get { return _fKHighTimeInterval; }
			set { 
				_fKHighTimeInterval = value; 
				_fKHighTimeIntervalSet=true; 
			}
		}
		/// <summary>
		/// The last input set by the static overload, and the last parameter added in Execute.
		/// </summary>
		public System.Data.SqlTypes.SqlGuid PIn_FKBaseReport {
			get { return _fKBaseReport; }
			set { 
				_fKBaseReport = value; 
				_fKBaseReportSet=true; 
			}
		}
		#endregion Public Properties

        /// <summary>Executes the command</summary>
        public virtual void Execute() {
            // Connection and command are scoped to this call, and the finally block releases both.
            SqlCommand command = new SqlCommand();
            SqlConnection connection = new SqlConnection(ConnectionString);
            try {
                // Configure command to call stored proc
                command.Connection = connection;
                // Called by name as a stored procedure, so the @ names added below must match the
                // procedure's declared parameters.
                command.CommandText = @"[dbo].[proc_ReportingService_AddCustomDalnoTroQueueGroupPerformanceByQueueReport]";
                command.CommandType = System.Data.CommandType.StoredProcedure;

                // Configure parameter for the return value
				SqlParameter sqlPReturnValue = command.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				// Receives the RETURN code once the non-query has completed.
				sqlPReturnValue.Direction = System.Data.ParameterDirection.ReturnValue;

                // Configure Input Parameters
				SqlParameter sqlPStartDate = command.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
                sqlPStartDate.Direction = System.Data.ParameterDirection.Input;
				// Value stays null unless the setter ran or the field is non-null. SqlClient sends
				// a null-valued parameter as DEFAULT, so the procedure's default applies, and a
				// procedure without one rejects the call. Example: an instance that sets only
				// PIn_FKQueueGroup sends that Guid and defers the other thirteen inputs.
				if ((_startDateSet == true) || (PIn_StartDate.IsNull == false)) {
					sqlPStartDate.Value = PIn_StartDate;
				}
				SqlParameter sqlPEndDate = command.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime);
                sqlPEndDate.Direction = System.Data.ParameterDirection.Input;
				if ((_endDateSet == true) || (PIn_EndDate.IsNull == false)) {
					sqlPEndDate.Value = PIn_EndDate;
				}
				SqlParameter sqlPIncludeDataForMon = command.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Bit);
                sqlPIncludeDataForMon.Direction = System.Data.ParameterDirection.Input;
				if ((_includeDataForMonSet == true) || (PIn_IncludeDataForMon.IsNull == false)) {
					sqlPIncludeDataForMon.Value = PIn_IncludeDataForMon;
				}
				SqlParameter sqlPIncludeDataForTue = command.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Bit);
                sqlPIncludeDataForTue.Direction = System.Data.ParameterDirection.Input;
				if ((_includeDataForTueSet == true) || (PIn_IncludeDataForTue.IsNull == false)) {
					sqlPIncludeDataForTue.Value = PIn_IncludeDataForTue;
				}
				SqlParameter sqlPIncludeDataForWed = command.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Bit);
                sqlPIncludeDataForWed.Direction = System.Data.ParameterDirection.Input;
				if ((_includeDataForWedSet == true) || (PIn_IncludeDataForWed.IsNull == false)) {
					sqlPIncludeDataForWed.Value = PIn_IncludeDataForWed;
				}
				SqlParameter sqlPIncludeDataForThu = command.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Bit);
                sqlPIncludeDataForThu.Direction = System.Data.ParameterDirection.Input;
				if ((_includeDataForThuSet == true) || (PIn_IncludeDataForThu.IsNull == false)) {
					sqlPIncludeDataForThu.Value = PIn_IncludeDataForThu;
				}
				SqlParameter sqlPIncludeDataForFri = command.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Bit);
                sqlPIncludeDataForFri.Direction = System.Data.ParameterDirection.Input;
				if ((_includeDataForFriSet == true) || (PIn_IncludeDataForFri.IsNull == false)) {
					sqlPIncludeDataForFri.Value = PIn_IncludeDataForFri;
				}
				SqlParameter sqlPIncludeDataForSat = command.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Bit);
                sqlPIncludeDataForSat.Direction = System.Data.ParameterDirection.Input;
				if ((_includeDataForSatSet == true) || (PIn_IncludeDataForSat.IsNull == false)) {
					sqlPIncludeDataForSat.Value = PIn_IncludeDataForSat;
				}
				SqlParameter sqlPIncludeDataForSun = command.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Bit);
                sqlPIncludeDataForSun.Direction = System.Data.ParameterDirection.Input;
				if ((_includeDataForSunSet == true) || (PIn_IncludeDataForSun.IsNull == false)) {
					sqlPIncludeDataForSun.Value = PIn_IncludeDataForSun;
				}
				SqlParameter sqlPOverMidnight = command.Parameters.Add("@OverMidnight", System.Data.SqlDbType.Bit);
                sqlPOverMidnight.Direction = System.Data.ParameterDirection.Input;
				// Same rule for OverMidnight. Leaving it untouched defers it to the procedure's
				// default instead of sending 0.
				if ((_overMidnightSet == true) || (PIn_OverMidnight.IsNull == false)) {
					sqlPOverMidnight.Value = PIn_OverMidnight;
				}
				SqlParameter sqlPFKQueueGroup = command.Parameters.Add("@FKQueueGroup", System.Data.SqlDbType.UniqueIdentifier);
                sqlPFKQueueGroup.Direction = System.Data.ParameterDirection.Input;
				if ((_fKQueueGroupSet == true) || (PIn_FKQueueGroup.IsNull == false)) {
					sqlPFKQueueGroup.Value = PIn_FKQueueGroup;
				}
				SqlParameter sqlPFKLowTimeInterval = command.Parameters.Add("@FKLowTimeInterval", System.Data.SqlDbType.Int);
                sqlPFKLowTimeInterval.Direction = System.Data.ParameterDirection.Input;
				// The interval bounds follow the same rule, each checked on its own flag.
				if ((_fKLowTimeIntervalSet == true) || (PIn_FKLowTimeInterval.IsNull == false)) {
					sqlPFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}
				SqlParameter sqlPFKHighTimeInterval = command.Parameters.Add("@FKHighTimeInterval", System.Data.SqlDbType.Int);
                sqlPFKHighTimeInterval.Direction = System.Data.ParameterDirection.Input;
				if ((_fKHighTimeIntervalSet == true) || (PIn_FKHighTimeInterval.IsNull == false)) {
					sqlPFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}
				SqlParameter sqlPFKBaseReport = command.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier);
                sqlPFKBaseReport.Direction = System.Data.ParameterDirection.Input;
				// The final input. Parameters bind by name, so the order of the Add calls is not
				// significant.
				if ((_fKBaseReportSet == true) || (PIn_FKBaseReport.IsNull == false)) {
					sqlPFKBaseReport.Value = PIn_FKBaseReport;
				}

                // Open connection, execute command and retrieve return values
                connection.Open();
                // The connection opens only after all parameters exist. If the call throws, both
                // result fields keep their earlier values and the exception leaves after cleanup.
                _recordsAffected = command.ExecuteNonQuery();
                // Retrieve value for return parameter
				if ((sqlPReturnValue.Value != null) && (sqlPReturnValue.Value != System.DBNull.Value))
					_returnValue = (int)sqlPReturnValue.Value;
            }
            finally {
                // The State check skips Close when Open failed. Both objects are disposed in every
                // case.
                if (connection.State == System.Data.ConnectionState.Open) { connection.Close(); }
                connection.Dispose();
                command.Dispose();
            }
        }

        /// <summary>Executes the command</summary>
        /// <param name="connectionString">Connection string to database</param>
		public static void Execute(
			string connectionString
			, System.Data.SqlTypes.SqlDateTime startDate
			, System.Data.SqlTypes.SqlDateTime endDate
			, System.Data.SqlTypes.SqlBoolean includeDataForMon
			, System.Data.SqlTypes.SqlBoolean includeDataForTue
			, System.Data.SqlTypes.SqlBoolean includeDataForWed
			, System.Data.SqlTypes.SqlBoolean includeDataForThu
			, System.Data.SqlTypes.SqlBoolean includeDataForFri
			, System.Data.SqlTypes.SqlBoolean includeDataForSat
			, System.Data.SqlTypes.SqlBoolean includeDataForSun
			, System.Data.SqlTypes.SqlBoolean overMidnight
			, System.Data.SqlTypes.SqlGuid fKQueueGroup
			, System.Data.SqlTypes.SqlInt32 fKLowTimeInterval
			, System.Data.SqlTypes.SqlInt32 fKHighTimeInterval
			, System.Data.SqlTypes.SqlGuid fKBaseReport
		) {
            // The parameterless constructor reads a connection string that the next line
            // immediately replaces.
            Cmd_proc_ReportingService_AddCustomDalnoTroQueueGroupPerformanceByQueueReport command = new Cmd_proc_ReportingService_AddCustomDalnoTroQueueGroupPerformanceByQueueReport();
            command.ConnectionString = connectionString;
			// Every setter call raises its flag, so all fourteen parameters are sent, and any Null
			// argument becomes an explicit NULL rather than the procedure default.
			command.PIn_StartDate = startDate;
			command.PIn_EndDate = endDate;
			command.PIn_IncludeDataForMon = includeDataForMon;
			command.PIn_IncludeDataForTue = includeDataForTue;
			command.PIn_IncludeDataForWed = includeDataForWed;
			command.PIn_IncludeDataForThu = includeDataForThu;
			command.PIn_IncludeDataForFri = includeDataForFri;
			command.PIn_IncludeDataForSat = includeDataForSat;
			command.PIn_IncludeDataForSun = includeDataForSun;
			command.PIn_OverMidnight = overMidnight;
			command.PIn_FKQueueGroup = fKQueueGroup;
			command.PIn_FKLowTimeInterval = fKLowTimeInterval;
			command.PIn_FKHighTimeInterval = fKHighTimeInterval;
			command.PIn_FKBaseReport = fKBaseReport;
            // The instance is local, so the row count and return code are dropped when this
            // returns.
            command.Execute();
        }
	}
}
