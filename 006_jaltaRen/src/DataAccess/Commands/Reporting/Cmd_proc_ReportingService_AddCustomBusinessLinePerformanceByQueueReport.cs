/*
 * Wraps one call to the stored procedure
 * [dbo].[proc_ReportingService_AddCustomBusinessLinePerformanceByQueueReport]. There are two ways
 * to use it. Build an instance, assign the PIn_ properties you need, call Execute, then read
 * ReturnValue and RecordsAffected. Or call the static Execute overload, which does the same in one
 * step but keeps no result. Each PIn_ setter stores its value and raises a matching flag. Execute
 * reads these flags to decide, parameter by parameter, whether to send a value or leave the
 * parameter empty so the procedure's own default applies. A connection and command exist only for
 * the span of one Execute call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting {
    ///<summary>
    ///Populates the Database with default values for a Custom Business Line Performance By Queue Report (Custom Business Line Reports).
    ///</summary>
    public class Cmd_proc_ReportingService_AddCustomBusinessLinePerformanceByQueueReport {
        /// <summary>
        /// Holds the procedure's integer return code after a successful Execute. It is 0 until
        /// then. It keeps its previous value if a later run brings back no return code.
        /// </summary>
        protected int _returnValue;		// Return Value, assigned from Execute()
        /// <summary>
        /// Each ...Set flag becomes true the first time its PIn_ setter runs, even when the value
        /// assigned is SQL NULL. Nothing in this class clears a flag, so a reused instance keeps
        /// sending whatever was last assigned.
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
        /// The Guid-typed parameters are bound as SqlDbType.UniqueIdentifier in Execute, and the
        /// Int32 ones as SqlDbType.Int.
        /// </summary>
        protected bool _fKQueueGroupSet;		// Param 'Guid' has been set
        protected bool _fKTeamSet;		// Param 'Guid' has been set
        protected bool _fKInterval_StartBusinessDaySet;		// Param 'Int32' has been set
        protected bool _fKInterval_EndBusinessDaySet;		// Param 'Int32' has been set
        /// <summary>
        /// Together with _fKExtendedHoursEndSet, this flag tracks the two extended-hours inputs
        /// independently. Setting one does not cause the other to be sent.
        /// </summary>
        protected bool _disableExtendedHoursSet;		// Param 'Boolean' has been set
        protected bool _fKExtendedHoursEndSet;		// Param 'Int32' has been set
        protected bool _fKBaseReportSet;		// Param 'Guid' has been set
		#region Constructors
		/// <summary>Initializes a new instance of the Cmd_proc_ReportingService_AddCustomBusinessLinePerformanceByQueueReport class.</summary>
        public Cmd_proc_ReportingService_AddCustomBusinessLinePerformanceByQueueReport() : this(ConnectionUtilty.GetConnectionString()) {
		}
		#endregion Constructors
		#region Default Values
        /// <summary>
        /// Field initializers run before any constructor body, so this empty string is always
        /// overwritten by the constructor's assignment to ConnectionString.
        /// </summary>
        protected string _connectionString = string.Empty;
		/// <summary>
		/// Stays -1 until Execute completes. ExecuteNonQuery itself also returns -1 when the batch
		/// reports no INSERT, UPDATE or DELETE row count, for example under SET NOCOUNT ON. So -1
		/// alone does not show that the procedure never ran.
		/// </summary>
		protected int _recordsAffected = (-1);
		/// <summary>
		/// Every parameter value starts as the SqlTypes Null of its type. While its flag is also
		/// false, Execute leaves that parameter without a value.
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
		protected System.Data.SqlTypes.SqlGuid _fKQueueGroup = SqlGuid.Null;		// Default Value: NULL
		protected System.Data.SqlTypes.SqlGuid _fKTeam = SqlGuid.Null;		// Default Value: NULL
		/// <summary>
		/// The two business-day interval bounds are independent nullable integers. Nothing here
		/// checks that the start is not greater than the end.
		/// </summary>
		protected System.Data.SqlTypes.SqlInt32 _fKInterval_StartBusinessDay = SqlInt32.Null;		// Default Value: NULL
		protected System.Data.SqlTypes.SqlInt32 _fKInterval_EndBusinessDay = SqlInt32.Null;		// Default Value: NULL
		protected System.Data.SqlTypes.SqlBoolean _disableExtendedHours = SqlBoolean.Null;		// Default Value: NULL
		protected System.Data.SqlTypes.SqlInt32 _fKExtendedHoursEnd = SqlInt32.Null;		// Default Value: NULL
		protected System.Data.SqlTypes.SqlGuid _fKBaseReport = SqlGuid.Null;		// Default Value: NULL
		#endregion Default Values

		#region Constructors
		/// <summary>Initializes a new instance of the Cmd_proc_ReportingService_AddCustomBusinessLinePerformanceByQueueReport class.</summary>
        /// <param name="connectionString">Connection string to database</param>
        public Cmd_proc_ReportingService_AddCustomBusinessLinePerformanceByQueueReport(string connectionString) {
			// Assigns through the property rather than the field. The parameterless constructor
			// also arrives here, carrying the string from ConnectionUtilty.GetConnectionString().
			ConnectionString = connectionString;
		}
		#endregion Constructors

		#region Public Properties
        /// <summary>
        /// Read by Execute when it creates the SqlConnection. Changing this after construction but
        /// before Execute changes the database that is called.
        /// </summary>
        public string ConnectionString { get { return _connectionString; } set { _connectionString = value; } }
		/// <summary>
		/// Read-only to callers. Only Execute writes the backing field, and only when the return
		/// parameter comes back non-null.
		/// </summary>
		public int ReturnValue { get { return _returnValue; } }
		/// <summary>
		/// Read-only result of the last ExecuteNonQuery. See the field default for how to read -1.
		/// </summary>
		public int RecordsAffected { get { return _recordsAffected; } }
		/// <summary>
		/// Setting this, even to SqlDateTime.Null, marks the parameter as supplied, so Execute
		/// sends an explicit NULL instead of leaving the procedure default in force. SqlDateTime
		/// throws on construction for dates outside the SQL datetime range, so such values fail
		/// before they reach this setter.
		/// </summary>
		public System.Data.SqlTypes.SqlDateTime PIn_StartDate {
			get { return _startDate; }
			set { 
				_startDate = value; 
				_startDateSet=true; 
			}
		}
		/// <summary>
		/// Same flag-and-value pattern as PIn_StartDate. The class does not check that the end date
		/// falls after the start date.
		/// </summary>
		public System.Data.SqlTypes.SqlDateTime PIn_EndDate {
			get { return _endDate; }
			set { 
				_endDate = value; 
				_endDateSet=true; 
			}
		}
		/// <summary>
		/// Each of the seven IncludeDataFor properties feeds one Bit parameter. A true or false
		/// here goes out as 1 or 0, and an assigned SqlBoolean.Null goes out as NULL.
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
		/// <summary>
		/// Last of the weekday switches. Leaving any weekday unset hands that day's choice to the
		/// procedure's default.
		/// </summary>
		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForSun {
			get { return _includeDataForSun; }
			set { 
				_includeDataForSun = value; 
				_includeDataForSunSet=true; 
			}
		}
        /// <summary>
        /// The queue-group key is sent as a uniqueidentifier. Assigning SqlGuid.Null sends NULL
        /// rather than omitting the parameter.
        /// </summary>
        public System.Data.SqlTypes.SqlGuid PIn_FKQueueGroup {
			get { return _fKQueueGroup; }
			set { 
				_fKQueueGroup = value; 
				_fKQueueGroupSet=true; 
			}
		}
		public System.Data.SqlTypes.SqlGuid PIn_FKTeam {
			get { return _fKTeam; }
			set { 
				_fKTeam = value; 
				_fKTeamSet=true; 
			}
		}
		/// <summary>
		/// Sent as SqlDbType.Int. An assigned SqlInt32.Null goes out as NULL.
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 PIn_FKInterval_StartBusinessDay {
			get { return _fKInterval_StartBusinessDay; }
			set { 
				_fKInterval_StartBusinessDay = value; 
				_fKInterval_StartBusinessDaySet=true; 
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_FKInterval_EndBusinessDay {
			get { return _fKInterval_EndBusinessDay; }
			set { 
				_fKInterval_EndBusinessDay = value; 
				_fKInterval_EndBusinessDaySet=true; 
			}
		}
		/// <summary>
		/// Sent as a Bit. Like every PIn_ property, it keeps its value and flag across repeated
		/// Execute calls on the same instance.
		/// </summary>
		public System.Data.SqlTypes.SqlBoolean PIn_DisableExtendedHours {
			get { return _disableExtendedHours; }
			set { 
				_disableExtendedHours = value; 
				_disableExtendedHoursSet=true; 
			}
		}
		public System.Data.SqlTypes.SqlInt32 PIn_FKExtendedHoursEnd {
			get { return _fKExtendedHoursEnd; }
			set { 
				_fKExtendedHoursEnd = value; 
				_fKExtendedHoursEndSet=true; 
			}
		}
		/// <summary>
		/// The base-report key is the last parameter added in Execute. It follows the same
		/// set-or-default rule as the rest.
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
            // Command and connection are created fresh on each call and released in the finally
            // block. An instance therefore holds no open connection between Execute calls.
            SqlCommand command = new SqlCommand();
            SqlConnection connection = new SqlConnection(ConnectionString);
            try {
                // Configure command to call stored proc
                command.Connection = connection;
                // Bracketed, schema-qualified name. With CommandType.StoredProcedure, SqlClient
                // calls the procedure by name and binds parameters by their @ names, so each name
                // added below must match the procedure's declaration.
                command.CommandText = @"[dbo].[proc_ReportingService_AddCustomBusinessLinePerformanceByQueueReport]";
                command.CommandType = System.Data.CommandType.StoredProcedure;

                // Configure parameter for the return value
				SqlParameter sqlPReturnValue = command.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				// The ReturnValue direction captures the integer from the procedure's RETURN
				// statement. It is read only after ExecuteNonQuery has finished.
				sqlPReturnValue.Direction = System.Data.ParameterDirection.ReturnValue;

                // Configure Input Parameters
				SqlParameter sqlPStartDate = command.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
                sqlPStartDate.Direction = System.Data.ParameterDirection.Input;
				// A value is sent when the setter ran or the field holds a non-null value. The
				// second case covers a derived class that writes the protected field directly.
				// Otherwise Value stays null and SqlClient sends the parameter as DEFAULT, so the
				// procedure's declared default applies. If the procedure declares no default, the
				// call fails with a missing-parameter error. Example: never touching PIn_StartDate
				// defers to the default, while assigning SqlDateTime.Null sends NULL.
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
				// Same rule for the Monday bit. An unset, null flag leaves Value null, so the
				// default applies instead of 0.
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
				SqlParameter sqlPFKQueueGroup = command.Parameters.Add("@FKQueueGroup", System.Data.SqlDbType.UniqueIdentifier);
                sqlPFKQueueGroup.Direction = System.Data.ParameterDirection.Input;
				// For the queue group, only a raised flag or a non-null Guid gives the parameter a
				// value.
				if ((_fKQueueGroupSet == true) || (PIn_FKQueueGroup.IsNull == false)) {
					sqlPFKQueueGroup.Value = PIn_FKQueueGroup;
				}
				SqlParameter sqlPFKTeam = command.Parameters.Add("@FKTeam", System.Data.SqlDbType.UniqueIdentifier);
                sqlPFKTeam.Direction = System.Data.ParameterDirection.Input;
				if ((_fKTeamSet == true) || (PIn_FKTeam.IsNull == false)) {
					sqlPFKTeam.Value = PIn_FKTeam;
				}
				SqlParameter sqlPFKInterval_StartBusinessDay = command.Parameters.Add("@FKInterval_StartBusinessDay", System.Data.SqlDbType.Int);
                sqlPFKInterval_StartBusinessDay.Direction = System.Data.ParameterDirection.Input;
				// The same rule applies to the integer interval bounds. A never-set bound is left
				// for the procedure to default.
				if ((_fKInterval_StartBusinessDaySet == true) || (PIn_FKInterval_StartBusinessDay.IsNull == false)) {
					sqlPFKInterval_StartBusinessDay.Value = PIn_FKInterval_StartBusinessDay;
				}
				SqlParameter sqlPFKInterval_EndBusinessDay = command.Parameters.Add("@FKInterval_EndBusinessDay", System.Data.SqlDbType.Int);
                sqlPFKInterval_EndBusinessDay.Direction = System.Data.ParameterDirection.Input;
				if ((_fKInterval_EndBusinessDaySet == true) || (PIn_FKInterval_EndBusinessDay.IsNull == false)) {
					sqlPFKInterval_EndBusinessDay.Value = PIn_FKInterval_EndBusinessDay;
				}
				SqlParameter sqlPDisableExtendedHours = command.Parameters.Add("@DisableExtendedHours", System.Data.SqlDbType.Bit);
                sqlPDisableExtendedHours.Direction = System.Data.ParameterDirection.Input;
				// An assigned SqlBoolean.Null sends NULL here. An untouched property sends
				// nothing, and the default takes over.
				if ((_disableExtendedHoursSet == true) || (PIn_DisableExtendedHours.IsNull == false)) {
					sqlPDisableExtendedHours.Value = PIn_DisableExtendedHours;
				}
				SqlParameter sqlPFKExtendedHoursEnd = command.Parameters.Add("@FKExtendedHoursEnd", System.Data.SqlDbType.Int);
                sqlPFKExtendedHoursEnd.Direction = System.Data.ParameterDirection.Input;
				if ((_fKExtendedHoursEndSet == true) || (PIn_FKExtendedHoursEnd.IsNull == false)) {
					sqlPFKExtendedHoursEnd.Value = PIn_FKExtendedHoursEnd;
				}
				SqlParameter sqlPFKBaseReport = command.Parameters.Add("@FKBaseReport", System.Data.SqlDbType.UniqueIdentifier);
                sqlPFKBaseReport.Direction = System.Data.ParameterDirection.Input;
				// The last input parameter. The order of Add calls does not matter for binding,
				// because stored-procedure parameters match by name.
				if ((_fKBaseReportSet == true) || (PIn_FKBaseReport.IsNull == false)) {
					sqlPFKBaseReport.Value = PIn_FKBaseReport;
				}

                // Open connection, execute command and retrieve return values
                connection.Open();
                // The connection opens only after every parameter is configured, so a failure
                // while building parameters never opens it. If ExecuteNonQuery throws, neither
                // result field changes, and the exception propagates after the finally block runs.
                _recordsAffected = command.ExecuteNonQuery();
                // Retrieve value for return parameter
				if ((sqlPReturnValue.Value != null) && (sqlPReturnValue.Value != System.DBNull.Value))
					_returnValue = (int)sqlPReturnValue.Value;
            }
            finally {
                // Close is guarded by State because Open may have thrown before the connection was
                // open. Dispose then runs in either case, on the connection first and then the
                // command.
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
			, System.Data.SqlTypes.SqlGuid fKQueueGroup
			, System.Data.SqlTypes.SqlGuid fKTeam
			, System.Data.SqlTypes.SqlInt32 fKInterval_StartBusinessDay
			, System.Data.SqlTypes.SqlInt32 fKInterval_EndBusinessDay
			, System.Data.SqlTypes.SqlBoolean disableExtendedHours
			, System.Data.SqlTypes.SqlInt32 fKExtendedHoursEnd
			, System.Data.SqlTypes.SqlGuid fKBaseReport
		) {
            // Uses the parameterless constructor, which fetches a connection string from
            // ConnectionUtilty.GetConnectionString() only to have it replaced on the next line.
            Cmd_proc_ReportingService_AddCustomBusinessLinePerformanceByQueueReport command = new Cmd_proc_ReportingService_AddCustomBusinessLinePerformanceByQueueReport();
            command.ConnectionString = connectionString;
			// Every property is assigned through its setter, which raises every flag. This
			// overload therefore sends all sixteen parameters and passes explicit NULL for any
			// Null argument, so no procedure default ever applies.
			command.PIn_StartDate = startDate;
			command.PIn_EndDate = endDate;
			command.PIn_IncludeDataForMon = includeDataForMon;
			command.PIn_IncludeDataForTue = includeDataForTue;
			command.PIn_IncludeDataForWed = includeDataForWed;
			command.PIn_IncludeDataForThu = includeDataForThu;
			command.PIn_IncludeDataForFri = includeDataForFri;
			command.PIn_IncludeDataForSat = includeDataForSat;
			command.PIn_IncludeDataForSun = includeDataForSun;
			command.PIn_FKQueueGroup = fKQueueGroup;
			command.PIn_FKTeam = fKTeam;
			command.PIn_FKInterval_StartBusinessDay = fKInterval_StartBusinessDay;
			command.PIn_FKInterval_EndBusinessDay = fKInterval_EndBusinessDay;
			command.PIn_DisableExtendedHours = disableExtendedHours;
			command.PIn_FKExtendedHoursEnd = fKExtendedHoursEnd;
			command.PIn_FKBaseReport = fKBaseReport;
            // The command object is local, so ReturnValue and RecordsAffected are lost once this
            // returns. Callers that need them must create an instance and call the instance
            // Execute.
            command.Execute();
        }
	}
}
