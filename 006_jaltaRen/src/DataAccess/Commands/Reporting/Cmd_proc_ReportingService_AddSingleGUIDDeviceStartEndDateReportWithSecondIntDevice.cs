/*
 * Runs one SQL Server stored procedure with two device GUIDs, each with an integer type, a start
 * and end date and a base report GUID, then keeps its row count and RETURN code. Callers either
 * fill the PIn_ properties and call the instance Execute, or pass every value to the static
 * Execute. Each PIn_ setter also raises a matching flag, and Execute reads those flags to decide
 * which parameters get a value. ReturnValue and RecordsAffected mean something only after Execute
 * returns.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	public class Cmd_proc_ReportingService_AddSingleGUIDDeviceStartEndDateReportWithSecondIntDevice
	{
        #region Properties and Fields


		/// <summary>
		/// Stays 0 until a run yields a non-null RETURN code, and keeps its earlier value if a
		/// later run yields none or throws.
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
        /// -1 before any run, but ExecuteNonQuery can also report -1, so -1 alone does not prove
        /// the procedure never ran.
        /// </summary>
        protected int _recordsAffected = -1;

		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}

		/// <summary>
		/// Each parameter is a value plus a Set flag: never touched, it stays SqlGuid.Null with the
		/// flag false, while assigning SqlGuid.Null through the setter makes the flag true, and
		/// Execute treats the two cases differently.
		/// </summary>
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

		protected SqlGuid _fKSecondDevice = SqlGuid.Null;
		protected bool _fKSecondDeviceSet = false;

		public SqlGuid PIn_FKSecondDevice
		{
			get { return _fKSecondDevice; }
			set
			{
				_fKSecondDevice = value;
				_fKSecondDeviceSet = true;
			}
		}

		protected SqlInt32 _fKSecondDeviceType = SqlInt32.Null;
		protected bool _fKSecondDeviceTypeSet = false;

		public SqlInt32 PIn_FKSecondDeviceType
		{
			get { return _fKSecondDeviceType; }
			set
			{
				_fKSecondDeviceType = value;
				_fKSecondDeviceTypeSet = true;
			}
		}


		#endregion

		#region Constructors

		public Cmd_proc_ReportingService_AddSingleGUIDDeviceStartEndDateReportWithSecondIntDevice() : this(ConnectionUtilty.GetConnectionString()) {}
 
		public Cmd_proc_ReportingService_AddSingleGUIDDeviceStartEndDateReportWithSecondIntDevice( string connectionString )
		{
            ConnectionString = connectionString;
		}

		#endregion


		#region Methods - Execute With Options


        /// <summary>
        /// Builds a fresh command and connection on each call, binds the RETURN slot and seven
        /// inputs, and runs the procedure without reading any result set. A SQL or connection error
        /// reaches the caller after the finally block has run, and RecordsAffected keeps its
        /// earlier value.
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
				
				cmd.CommandText = "[dbo].[proc_ReportingService_AddSingleGUIDDeviceStartEndDateReportWithSecondIntDevice]";
				
				cmd.CommandType = CommandType.StoredProcedure;
				
				// Add Parameters
				
				#region Parameter @RETURN_VALUE
				SqlParameter sparam_returnValue = cmd.Parameters.Add ("@RETURN_VALUE", SqlDbType.Int);
				sparam_returnValue.Direction = ParameterDirection.ReturnValue;
				#endregion

				#region Parameter fKDevice
				SqlParameter sparam_fKDevice = cmd.Parameters.Add ("@FKDevice", SqlDbType.UniqueIdentifier);
				sparam_fKDevice.Direction = ParameterDirection.Input;
				// If the setter was never called, Value stays null and SqlClient sends the
				// parameter with no value, so the procedure's declared default applies or SQL
				// Server rejects the call. A setter call with SqlGuid.Null sends an explicit NULL
				// instead.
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
				
				#region Parameter fKBaseReport
				SqlParameter sparam_fKBaseReport = cmd.Parameters.Add ("@FKBaseReport", SqlDbType.UniqueIdentifier);
				sparam_fKBaseReport.Direction = ParameterDirection.Input;
				if( _fKBaseReportSet ||  !PIn_FKBaseReport.IsNull)
				{
					sparam_fKBaseReport.Value = PIn_FKBaseReport;
				}
				#endregion
				
				#region Parameter fKSecondDevice
				SqlParameter sparam_fKSecondDevice = cmd.Parameters.Add ("@FKSecondDevice", SqlDbType.UniqueIdentifier);
				sparam_fKSecondDevice.Direction = ParameterDirection.Input;
				if( _fKSecondDeviceSet ||  !PIn_FKSecondDevice.IsNull)
				{
					sparam_fKSecondDevice.Value = PIn_FKSecondDevice;
				}
				#endregion
				
				#region Parameter fKSecondDeviceType
				SqlParameter sparam_fKSecondDeviceType = cmd.Parameters.Add ("@FKSecondDeviceType", SqlDbType.Int);
				sparam_fKSecondDeviceType.Direction = ParameterDirection.Input;
				if( _fKSecondDeviceTypeSet ||  !PIn_FKSecondDeviceType.IsNull)
				{
					sparam_fKSecondDeviceType.Value = PIn_FKSecondDeviceType;
				}
				#endregion
				
				conn.Open();
				
				_recordsAffected = cmd.ExecuteNonQuery();
				
				// Leaves ReturnValue unchanged when no code came back; the unboxing cast would
				// throw on null or DBNull.
				if ( sparam_returnValue.Value != null && sparam_returnValue.Value != DBNull.Value )
				{
					_returnValue = (int) sparam_returnValue.Value;
				}
			}
			finally
			{
				// Runs whether or not Open or ExecuteNonQuery threw, closing only an opened
				// connection and then disposing both objects.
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
		/// Arguments are positional, with startDate and endDate, and fKBaseReport and
		/// fKSecondDevice, as adjacent same-typed pairs, so a swap still compiles. Every property
		/// is assigned, so Null arguments go as explicit NULL rather than procedure defaults.
		/// </summary>
		public static void Execute(string connectionString , SqlGuid fKDevice , SqlInt32 fKDeviceType , SqlDateTime startDate , SqlDateTime endDate , SqlGuid fKBaseReport , SqlGuid fKSecondDevice , SqlInt32 fKSecondDeviceType )
		{
			// The parameterless constructor reads ConnectionUtilty.GetConnectionString(), which
			// the next line replaces. The instance, with its ReturnValue and RecordsAffected, is
			// dropped after Execute.
			Cmd_proc_ReportingService_AddSingleGUIDDeviceStartEndDateReportWithSecondIntDevice command = new Cmd_proc_ReportingService_AddSingleGUIDDeviceStartEndDateReportWithSecondIntDevice();

			command.ConnectionString = connectionString;
			command.PIn_FKDevice = fKDevice;
			command.PIn_FKDeviceType = fKDeviceType;
			command.PIn_StartDate = startDate;
			command.PIn_EndDate = endDate;
			command.PIn_FKBaseReport = fKBaseReport;
			command.PIn_FKSecondDevice = fKSecondDevice;
			command.PIn_FKSecondDeviceType = fKSecondDeviceType;

            command.Execute();
		}


		#endregion


	}
}
