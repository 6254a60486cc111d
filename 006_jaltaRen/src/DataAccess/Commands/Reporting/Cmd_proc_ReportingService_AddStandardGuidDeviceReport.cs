/*
 * Calls the stored procedure named in CommandText for one device given by a GUID and an integer
 * type. It passes a date range, seven per-weekday Bit flags, an over-midnight Bit, three integer
 * interval keys and a base report GUID. An instance collects these through PIn_ properties whose
 * setters also mark each one as supplied. The instance Execute turns them into typed
 * SqlParameters, runs the procedure and keeps the row count and RETURN code. The static Execute
 * wraps those steps for callers who have every value and do not need the results.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	public class Cmd_proc_ReportingService_AddStandardGuidDeviceReport
	{
        #region Properties and Fields


		/// <summary>
		/// Zero until a run yields a non-null RETURN code; a run that throws or yields none leaves
		/// it as it was.
		/// </summary>
		protected int _returnValue;
		public int ReturnValue
		{
			get { return _returnValue; }
		}

        protected string _connectionString = string.Empty;

        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        /// <summary>
        /// Replaced by ExecuteNonQuery's count on each successful run. That count can itself be -1,
        /// so -1 does not show whether the procedure ran.
        /// </summary>
        protected int _recordsAffected = -1;

		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}

		/// <summary>
		/// SqlDateTime cannot hold DateTime.MinValue; converting a DateTime below its lower bound
		/// throws SqlTypeException before the value ever reaches this setter.
		/// </summary>
		protected SqlDateTime _startDate = SqlDateTime.Null;
		protected bool _startDateSet = false;

		public SqlDateTime PIn_StartDate
		{
			get { return _startDate; }
			set
			{
				_startDate = value;
				_startDateSet = true;
			}
		}

		protected SqlDateTime _endDate = SqlDateTime.Null;
		protected bool _endDateSet = false;

		public SqlDateTime PIn_EndDate
		{
			get { return _endDate; }
			set
			{
				_endDate = value;
				_endDateSet = true;
			}
		}

		/// <summary>
		/// SqlBoolean has three states. A day left untouched stays Null with its flag false and is
		/// sent with no value. Assigning SqlBoolean.False or SqlBoolean.Null sets the flag and
		/// sends 0 or an explicit NULL. The other day flags and OverMidnight follow this pattern
		/// independently.
		/// </summary>
		protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
		protected bool _includeDataForMonSet = false;

		public SqlBoolean PIn_IncludeDataForMon
		{
			get { return _includeDataForMon; }
			set
			{
				_includeDataForMon = value;
				_includeDataForMonSet = true;
			}
		}

		protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
		protected bool _includeDataForTueSet = false;

		public SqlBoolean PIn_IncludeDataForTue
		{
			get { return _includeDataForTue; }
			set
			{
				_includeDataForTue = value;
				_includeDataForTueSet = true;
			}
		}

		protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
		protected bool _includeDataForWedSet = false;

		public SqlBoolean PIn_IncludeDataForWed
		{
			get { return _includeDataForWed; }
			set
			{
				_includeDataForWed = value;
				_includeDataForWedSet = true;
			}
		}

		protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
		protected bool _includeDataForThuSet = false;

		public SqlBoolean PIn_IncludeDataForThu
		{
			get { return _includeDataForThu; }
			set
			{
				_includeDataForThu = value;
				_includeDataForThuSet = true;
			}
		}

		protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
		protected bool _includeDataForFriSet = false;

		public SqlBoolean PIn_IncludeDataForFri
		{
			get { return _includeDataForFri; }
			set
			{
				_includeDataForFri = value;
				_includeDataForFriSet = true;
			}
		}

		protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
		protected bool _includeDataForSatSet = false;

		public SqlBoolean PIn_IncludeDataForSat
		{
			get { return _includeDataForSat; }
			set
			{
				_includeDataForSat = value;
				_includeDataForSatSet = true;
			}
		}

		protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
		protected bool _includeDataForSunSet = false;

		public SqlBoolean PIn_IncludeDataForSun
		{
			get { return _includeDataForSun; }
			set
			{
				_includeDataForSun = value;
				_includeDataForSunSet = true;
			}
		}

		/// <summary>
		/// Sent as its own Bit; nothing here checks it against the low and high interval keys, so
		/// any combination reaches the procedure as given.
		/// </summary>
		protected SqlBoolean _overMidnight = SqlBoolean.Null;
		protected bool _overMidnightSet = false;

		public SqlBoolean PIn_OverMidnight
		{
			get { return _overMidnight; }
			set
			{
				_overMidnight = value;
				_overMidnightSet = true;
			}
		}

		protected SqlGuid _fKDevice = SqlGuid.Null;
		protected bool _fKDeviceSet = false;

		public SqlGuid PIn_FKDevice
		{
			get { return _fKDevice; }
			set
			{
				_fKDevice = value;
				_fKDeviceSet = true;
			}
		}

		protected SqlInt32 _fKDeviceType = SqlInt32.Null;
		protected bool _fKDeviceTypeSet = false;

		public SqlInt32 PIn_FKDeviceType
		{
			get { return _fKDeviceType; }
			set
			{
				_fKDeviceType = value;
				_fKDeviceTypeSet = true;
			}
		}

		/// <summary>
		/// No range or ordering check happens on this side: a low key larger than the high key, or
		/// a negative key, is sent unchanged.
		/// </summary>
		protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
		protected bool _fKLowTimeIntervalSet = false;

		public SqlInt32 PIn_FKLowTimeInterval
		{
			get { return _fKLowTimeInterval; }
			set
			{
				_fKLowTimeInterval = value;
				_fKLowTimeIntervalSet = true;
			}
		}

		protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
		protected bool _fKHighTimeIntervalSet = false;

		public SqlInt32 PIn_FKHighTimeInterval
		{
			get { return _fKHighTimeInterval; }
			set
			{
				_fKHighTimeInterval = value;
				_fKHighTimeIntervalSet = true;
			}
		}

		protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;
		protected bool _fKReportPeriodIntervalSet = false;

		public SqlInt32 PIn_FKReportPeriodInterval
		{
			get { return _fKReportPeriodInterval; }
			set
			{
				_fKReportPeriodInterval = value;
				_fKReportPeriodIntervalSet = true;
			}
		}

		protected SqlGuid _fKBaseReport = SqlGuid.Null;
		protected bool _fKBaseReportSet = false;

		public SqlGuid PIn_FKBaseReport
		{
			get { return _fKBaseReport; }
			set
			{
				_fKBaseReport = value;
				_fKBaseReportSet = true;
			}
		}


		#endregion

		#region Constructors

		/// <summary>
		/// The default connection string is read once, here, at construction; setting
		/// ConnectionString later overrides it for every Execute.
		/// </summary>
		public Cmd_proc_ReportingService_AddStandardGuidDeviceReport() : this(ConnectionUtilty.GetConnectionString()) {}
 
		public Cmd_proc_ReportingService_AddStandardGuidDeviceReport( string connectionString )
		{
            ConnectionString = connectionString;
		}

		#endregion


		#region Methods - Execute With Options


        /// <summary>
        /// Each call opens its own connection and builds a new SqlCommand with the RETURN slot plus
        /// sixteen inputs. One instance can therefore run again after changing only some PIn_
        /// properties, because earlier assignments and their flags remain.
        /// </summary>
        public virtual void Execute()
		{
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try
			{
				
				cmd.Connection = conn;
				
				// Setup command object for stored proc
				
				// Set Command Properties
				
				cmd.CommandText = "[dbo].[proc_ReportingService_AddStandardGuidDeviceReport]";
				
				// Makes SqlClient invoke the procedure by name with the bound parameters instead
				// of running CommandText as a SQL batch.
				cmd.CommandType = CommandType.StoredProcedure;
				
				// Add Parameters
				
				#region Parameter @RETURN_VALUE
				SqlParameter sparam_returnValue = cmd.Parameters.Add ("@RETURN_VALUE", SqlDbType.Int);
				// Not sent as an input; SqlClient writes the procedure's RETURN code into it once
				// ExecuteNonQuery finishes.
				sparam_returnValue.Direction = ParameterDirection.ReturnValue;
				#endregion

				#region Parameter startDate
				SqlParameter sparam_startDate = cmd.Parameters.Add ("@StartDate", SqlDbType.DateTime);
				sparam_startDate.Direction = ParameterDirection.Input;
				if( _startDateSet ||  !PIn_StartDate.IsNull)
				{
					sparam_startDate.Value = PIn_StartDate;
				}
				#endregion
				
				#region Parameter endDate
				SqlParameter sparam_endDate = cmd.Parameters.Add ("@EndDate", SqlDbType.DateTime);
				sparam_endDate.Direction = ParameterDirection.Input;
				if( _endDateSet ||  !PIn_EndDate.IsNull)
				{
					sparam_endDate.Value = PIn_EndDate;
				}
				#endregion
				
				#region Parameter includeDataForMon
				// SqlBoolean.True goes as 1, False as 0 and an explicitly set Null as NULL. An
				// unset day keeps a null Value and is sent empty, so the procedure's default for
				// that day applies or SQL Server rejects the call.
				SqlParameter sparam_includeDataForMon = cmd.Parameters.Add ("@IncludeDataForMon", SqlDbType.Bit);
				sparam_includeDataForMon.Direction = ParameterDirection.Input;
				if( _includeDataForMonSet ||  !PIn_IncludeDataForMon.IsNull)
				{
					sparam_includeDataForMon.Value = PIn_IncludeDataForMon;
				}
				#endregion
				
				#region Parameter includeDataForTue
				SqlParameter sparam_includeDataForTue = cmd.Parameters.Add ("@IncludeDataForTue", SqlDbType.Bit);
				sparam_includeDataForTue.Direction = ParameterDirection.Input;
				if( _includeDataForTueSet ||  !PIn_IncludeDataForTue.IsNull)
				{
					sparam_includeDataForTue.Value = PIn_IncludeDataForTue;
				}
				#endregion
				
				#region Parameter includeDataForWed
				SqlParameter sparam_includeDataForWed = cmd.Parameters.Add ("@IncludeDataForWed", SqlDbType.Bit);
				sparam_includeDataForWed.Direction = ParameterDirection.Input;
				if( _includeDataForWedSet ||  !PIn_IncludeDataForWed.IsNull)
				{
					sparam_includeDataForWed.Value = PIn_IncludeDataForWed;
				}
				#endregion
				
				#region Parameter includeDataForThu
				SqlParameter sparam_includeDataForThu = cmd.Parameters.Add ("@IncludeDataForThu", SqlDbType.Bit);
				sparam_includeDataForThu.Direction = ParameterDirection.Input;
				if( _includeDataForThuSet ||  !PIn_IncludeDataForThu.IsNull)
				{
					sparam_includeDataForThu.Value = PIn_IncludeDataForThu;
				}
				#endregion
				
				#region Parameter includeDataForFri
				SqlParameter sparam_includeDataForFri = cmd.Parameters.Add ("@IncludeDataForFri", SqlDbType.Bit);
				sparam_includeDataForFri.Direction = ParameterDirection.Input;
				if( _includeDataForFriSet ||  !PIn_IncludeDataForFri.IsNull)
				{
					sparam_includeDataForFri.Value = PIn_IncludeDataForFri;
				}
				#endregion
				
				#region Parameter includeDataForSat
				SqlParameter sparam_includeDataForSat = cmd.Parameters.Add ("@IncludeDataForSat", SqlDbType.Bit);
				sparam_includeDataForSat.Direction = ParameterDirection.Input;
				if( _includeDataForSatSet ||  !PIn_IncludeDataForSat.IsNull)
				{
					sparam_includeDataForSat.Value = PIn_IncludeDataForSat;
				}
				#endregion
				
				#region Parameter includeDataForSun
				SqlParameter sparam_includeDataForSun = cmd.Parameters.Add ("@IncludeDataForSun", SqlDbType.Bit);
				sparam_includeDataForSun.Direction = ParameterDirection.Input;
				if( _includeDataForSunSet ||  !PIn_IncludeDataForSun.IsNull)
				{
					sparam_includeDataForSun.Value = PIn_IncludeDataForSun;
				}
				#endregion
				
				#region Parameter overMidnight
				SqlParameter sparam_overMidnight = cmd.Parameters.Add ("@OverMidnight", SqlDbType.Bit);
				sparam_overMidnight.Direction = ParameterDirection.Input;
				if( _overMidnightSet ||  !PIn_OverMidnight.IsNull)
				{
					sparam_overMidnight.Value = PIn_OverMidnight;
				}
				#endregion
				
				#region Parameter fKDevice
				SqlParameter sparam_fKDevice = cmd.Parameters.Add ("@FKDevice", SqlDbType.UniqueIdentifier);
				sparam_fKDevice.Direction = ParameterDirection.Input;
				if( _fKDeviceSet ||  !PIn_FKDevice.IsNull)
				{
					sparam_fKDevice.Value = PIn_FKDevice;
				}
				#endregion
				
				#region Parameter fKDeviceType
				SqlParameter sparam_fKDeviceType = cmd.Parameters.Add ("@FKDeviceType", SqlDbType.Int);
				sparam_fKDeviceType.Direction = ParameterDirection.Input;
				if( _fKDeviceTypeSet ||  !PIn_FKDeviceType.IsNull)
				{
					sparam_fKDeviceType.Value = PIn_FKDeviceType;
				}
				#endregion
				
				#region Parameter fKLowTimeInterval
				SqlParameter sparam_fKLowTimeInterval = cmd.Parameters.Add ("@FKLowTimeInterval", SqlDbType.Int);
				sparam_fKLowTimeInterval.Direction = ParameterDirection.Input;
				if( _fKLowTimeIntervalSet ||  !PIn_FKLowTimeInterval.IsNull)
				{
					sparam_fKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}
				#endregion
				
				#region Parameter fKHighTimeInterval
				SqlParameter sparam_fKHighTimeInterval = cmd.Parameters.Add ("@FKHighTimeInterval", SqlDbType.Int);
				sparam_fKHighTimeInterval.Direction = ParameterDirection.Input;
				if( _fKHighTimeIntervalSet ||  !PIn_FKHighTimeInterval.IsNull)
				{
					sparam_fKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}
				#endregion
				
				#region Parameter fKReportPeriodInterval
				SqlParameter sparam_fKReportPeriodInterval = cmd.Parameters.Add ("@FKReportPeriodInterval", SqlDbType.Int);
				sparam_fKReportPeriodInterval.Direction = ParameterDirection.Input;
				if( _fKReportPeriodIntervalSet ||  !PIn_FKReportPeriodInterval.IsNull)
				{
					sparam_fKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}
				#endregion
				
				#region Parameter fKBaseReport
				SqlParameter sparam_fKBaseReport = cmd.Parameters.Add ("@FKBaseReport", SqlDbType.UniqueIdentifier);
				sparam_fKBaseReport.Direction = ParameterDirection.Input;
				if( _fKBaseReportSet ||  !PIn_FKBaseReport.IsNull)
				{
					sparam_fKBaseReport.Value = PIn_FKBaseReport;
				}
				#endregion
				
				// Opening only here keeps the connection closed while the parameters are built. An
				// Open failure still reaches the finally block, which then skips Close but
				// disposes both objects.
				conn.Open();
				
				// Any rows the procedure selects are discarded; only the affected-row count is
				// kept.
				_recordsAffected = cmd.ExecuteNonQuery();
				
				if ( sparam_returnValue.Value != null && sparam_returnValue.Value != DBNull.Value )
				{
					_returnValue = (int) sparam_returnValue.Value;
				}
			}
			finally
			{
				// Close runs only when Open succeeded, while Dispose runs on every path, including
				// after an exception from the procedure.
				if (conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
				conn.Dispose();
				cmd.Dispose();
			}
		}


		#endregion

		#region Methods - ExecuteStatic

		/// <summary>
		/// Arguments are positional: seven adjacent SqlBoolean day flags, then OverMidnight, then
		/// four adjacent SqlInt32 values (device type and the three intervals). A swapped argument
		/// therefore compiles silently, so check the order against the assignments below. Every
		/// property is assigned, so each Set flag is true and Null arguments are sent as explicit
		/// NULL instead of falling back to procedure defaults.
		/// </summary>
		public static void Execute(string connectionString , SqlDateTime startDate , SqlDateTime endDate , SqlBoolean includeDataForMon , SqlBoolean includeDataForTue , SqlBoolean includeDataForWed , SqlBoolean includeDataForThu , SqlBoolean includeDataForFri , SqlBoolean includeDataForSat , SqlBoolean includeDataForSun , SqlBoolean overMidnight , SqlGuid fKDevice , SqlInt32 fKDeviceType , SqlInt32 fKLowTimeInterval , SqlInt32 fKHighTimeInterval , SqlInt32 fKReportPeriodInterval , SqlGuid fKBaseReport )
		{
			// The parameterless constructor fetches ConnectionUtilty's string, which the next line
			// replaces with connectionString. The instance, with its ReturnValue and
			// RecordsAffected, is discarded after Execute.
			Cmd_proc_ReportingService_AddStandardGuidDeviceReport command = new Cmd_proc_ReportingService_AddStandardGuidDeviceReport();

			command.ConnectionString = connectionString;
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
			command.PIn_FKDevice = fKDevice;
			command.PIn_FKDeviceType = fKDeviceType;
			command.PIn_FKLowTimeInterval = fKLowTimeInterval;
			command.PIn_FKHighTimeInterval = fKHighTimeInterval;
			command.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
			command.PIn_FKBaseReport = fKBaseReport;

            command.Execute();
		}


		#endregion


	}
}
