/*
 * Runs one SQL Server stored procedure and returns its results in one of four forms: an open
 * SqlDataReader, a new DataSet, rows added to a caller's DataSet, or a typed row collection. The
 * thirteen inputs are set beforehand through the PIn_ properties. Each run builds its own
 * SqlCommand and SqlConnection from ConnectionString, adds a return-value parameter and then one
 * input parameter per property, and afterwards copies the procedure's integer return code into
 * ReturnValue. An input gets a value only when its property was assigned or is non-null. The
 * static overloads assign every property on a new instance and then forward to the matching
 * instance method.
 */
using System;
using System.Data.SqlTypes;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.Commands.Reporting
{
    /// <summary>
    /// An instance holds the inputs, their assigned flags and the results of its latest run. Each
    /// execute method overwrites the result fields, except that ExecuteReader leaves
    /// RecordsAffected as an earlier call set it. Because inputs persist between calls, the same
    /// instance can be run again with the same or changed settings.
    /// </summary>
    public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueue
    {
		/// <summary>
		/// Chains to the string constructor with whatever ConnectionUtilty.GetConnectionString()
		/// returns. Both the parameterless form and the object initializers in the static overloads
		/// start from that value; the static overloads then replace it with their own argument.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueue() : this(ConnectionUtilty.GetConnectionString())
		{
		}

		#region Fields
        /// <summary>
        /// Stays 0 until a run reads a non-null return value. A run whose return parameter comes
        /// back null or DBNull leaves the previous number in place.
        /// </summary>
        protected int _returnValue;
		/// <summary>
		/// Both constructors overwrite this. Each execute method reads it only when it creates its
		/// connection, so changing it between calls affects the next call only.
		/// </summary>
		protected string _connectionString = string.Empty;
		/// <summary>
		/// Remains -1 until ExecuteDataSet, FillDataSet or Execute assigns it, because
		/// ExecuteReader never writes it.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Each input is a pair of fields: the SqlTypes value, which starts as that type's Null,
		/// and a flag that the property setter turns on. Nothing turns the flag off again. Once a
		/// property is assigned, even to Null, every later run on this instance sends that
		/// parameter with a value.
		/// </summary>
		protected SqlGuid _fKDevice = SqlGuid.Null;
		protected bool _fKDeviceSet = false;
		/// <summary>
		/// SqlDateTime can only hold dates from 1753 through 9999, which is the range of the
		/// DateTime parameter type these fields are sent as.
		/// </summary>
		protected SqlDateTime _startDate = SqlDateTime.Null;
		protected bool _startDateSet = false;
		protected SqlDateTime _endDate = SqlDateTime.Null;
		protected bool _endDateSet = false;
		/// <summary>
		/// There are seven weekday flags, each sent as a Bit parameter. Null, true and false are
		/// three distinct states here, and what the procedure does with each is decided on the
		/// server.
		/// </summary>
		protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
		protected bool _includeDataForMonSet = false;
		protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
		protected bool _includeDataForTueSet = false;
		protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
		protected bool _includeDataForWedSet = false;
		protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
		protected bool _includeDataForThuSet = false;
		protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
		protected bool _includeDataForFriSet = false;
		protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
		protected bool _includeDataForSatSet = false;
		protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
		protected bool _includeDataForSunSet = false;
		/// <summary>
		/// These three integer inputs follow the same pattern. SqlInt32.Null means nothing has been
		/// given, not zero.
		/// </summary>
		protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
		protected bool _fKHighTimeIntervalSet = false;
		protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
		protected bool _fKLowTimeIntervalSet = false;
		protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;
		protected bool _fKReportPeriodIntervalSet = false;
		#endregion
		
		#region Properties
        /// <summary>
        /// The connection string is stored as given. It is first parsed when a run creates its
        /// SqlConnection, and a bad string fails there or at Open, not here.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueue(string connectionString)
        {
            ConnectionString = connectionString;
        }

       /// <summary>
       /// The setter is public and does no checks. The static overloads use it to replace the value
       /// set by the parameterless constructor.
       /// </summary>
       public string ConnectionString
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

		/// <summary>
		/// The meaning depends on the method that last ran. For ExecuteDataSet it is the row count
		/// of the first table, and for FillDataSet the row count of the named table. For Execute it
		/// is the reader's RecordsAffected.
		/// </summary>
		public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}
		/// <summary>
		/// The setter records that the caller chose this value. That flag, not the value, decides
		/// whether a Null here is sent as SQL NULL or left for the procedure's default. Every PIn_
		/// property below works the same way.
		/// </summary>
		public SqlGuid PIn_FKDevice
		{
			get
			{
				return _fKDevice;
			}
			set
			{
				_fKDevice = value;
				_fKDeviceSet = true;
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
		public SqlInt32 PIn_FKHighTimeInterval
		{
			get
			{
				return _fKHighTimeInterval;
			}
			set
			{
				_fKHighTimeInterval = value;
				_fKHighTimeIntervalSet = true;
			}
		}
		public SqlInt32 PIn_FKLowTimeInterval
		{
			get
			{
				return _fKLowTimeInterval;
			}
			set
			{
				_fKLowTimeInterval = value;
				_fKLowTimeIntervalSet = true;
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
		#endregion

		#region Methods

		/// <summary>
		/// Executes the stored procedure and returns an open data reader over its results.
		/// The connection is closed when the reader is closed.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			// This stays null unless ExecuteReader succeeds. The finally block uses that to decide
			// whether this method still owns the connection.
			SqlDataReader returnValue = null;
			SqlCommand command = new SqlCommand();
			// This method disposes the connection only when no reader is returned. Otherwise the
			// returned reader owns it, and closing the reader closes it.
			SqlConnection connection = new SqlConnection(ConnectionString);

			try
			{
				command.Connection = connection;
				// With CommandType.StoredProcedure the text is the procedure name. SqlClient
				// matches each parameter added below to the procedure by its name, so each name
				// must match one the procedure declares.
				command.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueue]";
				command.CommandType = CommandType.StoredProcedure;

				// This parameter is added so that the procedure's integer return code can be read
				// after execution. It sends nothing to the server.
				SqlParameter parameterReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameterFKDevice = command.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				parameterFKDevice.Direction = ParameterDirection.Input;
				// For example, on a fresh instance where PIn_FKDevice was never assigned, the flag
				// is false and the value is Null. The parameter's Value stays unset, and SqlClient
				// then sends it as DEFAULT, so the procedure's own default applies. If
				// SqlGuid.Null was assigned instead, the flag is on and the parameter carries SQL
				// NULL. The same three-way rule applies to each input below.
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					parameterFKDevice.Value = PIn_FKDevice;
				}

				// The date inputs follow the same rule. An unassigned StartDate or EndDate lets
				// the procedure pick its default, while an assigned Null sends NULL.
				SqlParameter parameterStartDate = command.Parameters.Add("@StartDate", SqlDbType.DateTime);
				parameterStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					parameterStartDate.Value = PIn_StartDate;
				}

				SqlParameter parameterEndDate = command.Parameters.Add("@EndDate", SqlDbType.DateTime);
				parameterEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					parameterEndDate.Value = PIn_EndDate;
				}

				SqlParameter parameterIncludeDataForMon = command.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				parameterIncludeDataForMon.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					parameterIncludeDataForMon.Value = PIn_IncludeDataForMon;
				}

				SqlParameter parameterIncludeDataForTue = command.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				parameterIncludeDataForTue.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					parameterIncludeDataForTue.Value = PIn_IncludeDataForTue;
				}

				SqlParameter parameterIncludeDataForWed = command.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				parameterIncludeDataForWed.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					parameterIncludeDataForWed.Value = PIn_IncludeDataForWed;
				}

				SqlParameter parameterIncludeDataForThu = command.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				parameterIncludeDataForThu.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					parameterIncludeDataForThu.Value = PIn_IncludeDataForThu;
				}

				SqlParameter parameterIncludeDataForFri = command.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				parameterIncludeDataForFri.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					parameterIncludeDataForFri.Value = PIn_IncludeDataForFri;
				}

				SqlParameter parameterIncludeDataForSat = command.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				parameterIncludeDataForSat.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					parameterIncludeDataForSat.Value = PIn_IncludeDataForSat;
				}

				SqlParameter parameterIncludeDataForSun = command.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				parameterIncludeDataForSun.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					parameterIncludeDataForSun.Value = PIn_IncludeDataForSun;
				}

				SqlParameter parameterFKHighTimeInterval = command.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				parameterFKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					parameterFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}

				SqlParameter parameterFKLowTimeInterval = command.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				parameterFKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					parameterFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}

				SqlParameter parameterFKReportPeriodInterval = command.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				parameterFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					parameterFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}

				// The connection opens only after every parameter is in place, so an exception
				// while building the command happens before any connection is open.
				connection.Open();
				// CommandBehavior.CloseConnection hands the connection over to the reader. On
				// success this method never closes the connection, so the caller must close or
				// dispose the returned reader to release it.
				returnValue = command.ExecuteReader(CommandBehavior.CloseConnection);
                // If the return parameter holds null or DBNull here, the cast is skipped and
                // ReturnValue keeps the value from an earlier run.
                if ((parameterReturnValue.Value != null) && (parameterReturnValue.Value != DBNull.Value))
                        _returnValue = (int)parameterReturnValue.Value;
            }
			finally
			{
				// The connection is disposed here only when no reader is returned. Disposing it
				// otherwise would invalidate the reader being returned.
				command.Dispose();
				// If Open or ExecuteReader throws, returnValue is still null. The connection is
				// then disposed here, and the exception continues to the caller.
				if (returnValue == null)
				{
					connection.Dispose();
				}
		}
			return returnValue;
		}
		
		/// <summary>
		/// Execute the stored procedure and return the results as a DataSet. Additional result
		/// sets will be added to additional tables in the DataSet. Connection to the database
		/// is opened and closed for you.
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			// The DataSet is returned only when the whole try block completes. On an exception the
			// caller gets the exception, not a partly filled DataSet.
			DataSet oDataSet = new DataSet();
			SqlCommand command = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);

			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueue]";
				command.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameterFKDevice = command.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				parameterFKDevice.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					parameterFKDevice.Value = PIn_FKDevice;
				}

				SqlParameter parameterStartDate = command.Parameters.Add("@StartDate", SqlDbType.DateTime);
				parameterStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					parameterStartDate.Value = PIn_StartDate;
				}

				SqlParameter parameterEndDate = command.Parameters.Add("@EndDate", SqlDbType.DateTime);
				parameterEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					parameterEndDate.Value = PIn_EndDate;
				}

				SqlParameter parameterIncludeDataForMon = command.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				parameterIncludeDataForMon.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					parameterIncludeDataForMon.Value = PIn_IncludeDataForMon;
				}

				SqlParameter parameterIncludeDataForTue = command.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				parameterIncludeDataForTue.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					parameterIncludeDataForTue.Value = PIn_IncludeDataForTue;
				}

				SqlParameter parameterIncludeDataForWed = command.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				parameterIncludeDataForWed.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					parameterIncludeDataForWed.Value = PIn_IncludeDataForWed;
				}

				SqlParameter parameterIncludeDataForThu = command.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				parameterIncludeDataForThu.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					parameterIncludeDataForThu.Value = PIn_IncludeDataForThu;
				}

				SqlParameter parameterIncludeDataForFri = command.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				parameterIncludeDataForFri.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					parameterIncludeDataForFri.Value = PIn_IncludeDataForFri;
				}

				SqlParameter parameterIncludeDataForSat = command.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				parameterIncludeDataForSat.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					parameterIncludeDataForSat.Value = PIn_IncludeDataForSat;
				}

				SqlParameter parameterIncludeDataForSun = command.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				parameterIncludeDataForSun.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					parameterIncludeDataForSun.Value = PIn_IncludeDataForSun;
				}

				SqlParameter parameterFKHighTimeInterval = command.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				parameterFKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					parameterFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}

				SqlParameter parameterFKLowTimeInterval = command.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				parameterFKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					parameterFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}

				SqlParameter parameterFKReportPeriodInterval = command.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				parameterFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					parameterFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}


				// The adapter uses this same command as its select command, so every parameter set
				// above is sent with it.
				SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(command);

				// Fill leaves an already open connection open. Opening it here therefore makes the
				// finally block responsible for closing it.
				connection.Open();

				// Each result set becomes its own table. The first is named Table, the next
				// Table1, and so on.
				oSqlDataAdapter.Fill(oDataSet);
				// Only the first result set is counted. If the procedure returns two sets of 10
				// and 4 rows, RecordsAffected becomes 10.
				_recordsAffected = oDataSet.Tables[0].Rows.Count;

                // This runs after Fill has consumed every result, when SqlClient has filled return
                // and output parameters. A null or DBNull value leaves ReturnValue unchanged.
                if ((parameterReturnValue.Value != null) && (parameterReturnValue.Value != DBNull.Value))
                        _returnValue = (int)parameterReturnValue.Value;
            }
			finally
			{
				// Close runs only if Open succeeded. If Open threw, the state is Closed and
				// disposing is enough.
				if (connection.State == ConnectionState.Open)
				{
					connection.Close();
				}

				// Both objects are disposed whether the run succeeded or threw, so no connection
				// outlives this call.
				connection.Dispose();
				command.Dispose();
			}
			return oDataSet;
		}



		/// <summary>
		/// Fills an existing DataSet, returning the result set as the specifed table. Additional
		/// result sets will be added to additional tables in the DataSet. Connection to the
		/// database is opened and closed for you.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			// Both arguments are checked before any database object is created, so bad input
			// throws without touching the server.
			if (ds == null)
			{
				throw new System.ArgumentNullException("ds is null");
			}
			// An empty name is rejected the same way as null, because Fill needs a name to map the
			// first result set to a table.
			if (tableName == null || tableName.Length == 0)
			{
				throw new System.ArgumentNullException("tableName is null or not specified");
			}

			SqlCommand command = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);

			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueue]";
				command.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameterFKDevice = command.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				parameterFKDevice.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					parameterFKDevice.Value = PIn_FKDevice;
				}

				SqlParameter parameterStartDate = command.Parameters.Add("@StartDate", SqlDbType.DateTime);
				parameterStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					parameterStartDate.Value = PIn_StartDate;
				}

				SqlParameter parameterEndDate = command.Parameters.Add("@EndDate", SqlDbType.DateTime);
				parameterEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					parameterEndDate.Value = PIn_EndDate;
				}

				SqlParameter parameterIncludeDataForMon = command.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				parameterIncludeDataForMon.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					parameterIncludeDataForMon.Value = PIn_IncludeDataForMon;
				}

				SqlParameter parameterIncludeDataForTue = command.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				parameterIncludeDataForTue.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					parameterIncludeDataForTue.Value = PIn_IncludeDataForTue;
				}

				SqlParameter parameterIncludeDataForWed = command.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				parameterIncludeDataForWed.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					parameterIncludeDataForWed.Value = PIn_IncludeDataForWed;
				}

				SqlParameter parameterIncludeDataForThu = command.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				parameterIncludeDataForThu.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					parameterIncludeDataForThu.Value = PIn_IncludeDataForThu;
				}

				SqlParameter parameterIncludeDataForFri = command.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				parameterIncludeDataForFri.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					parameterIncludeDataForFri.Value = PIn_IncludeDataForFri;
				}

				SqlParameter parameterIncludeDataForSat = command.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				parameterIncludeDataForSat.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					parameterIncludeDataForSat.Value = PIn_IncludeDataForSat;
				}

				SqlParameter parameterIncludeDataForSun = command.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				parameterIncludeDataForSun.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					parameterIncludeDataForSun.Value = PIn_IncludeDataForSun;
				}

				SqlParameter parameterFKHighTimeInterval = command.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				parameterFKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					parameterFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}

				SqlParameter parameterFKLowTimeInterval = command.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				parameterFKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					parameterFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}

				SqlParameter parameterFKReportPeriodInterval = command.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				parameterFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					parameterFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}


				// The adapter uses this command, with all its parameters, as its select command.
				SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(command);

				connection.Open();
				// The first result set goes into the table named tableName, which is created if
				// missing. Further result sets go to tableName1, tableName2 and so on. Fill adds
				// to rows already in that table, so the count below includes them. For example, a
				// table holding 5 rows that receives 3 more reports 8, unless a primary key makes
				// incoming rows merge with existing ones.
				oSqlDataAdapter.Fill(ds, tableName);
				// Counts rows in the tableName table.
				_recordsAffected = ds.Tables[tableName].Rows.Count;

                if ((parameterReturnValue.Value != null) && (parameterReturnValue.Value != DBNull.Value))
                        _returnValue = (int)parameterReturnValue.Value;
            }
			finally
			{
				// As in ExecuteDataSet, the connection is closed only if it reached the Open
				// state. It is then disposed along with the command.
				if (connection.State == ConnectionState.Open)
				{
					connection.Close();
				}

				connection.Dispose();
				command.Dispose();
			}
		}

		public virtual Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueueRowCollection Execute()
		{
			// The collection starts empty. A procedure that yields no rows returns this empty
			// collection, while an exception leaves nothing returned.
			Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueueRowCollection returnValue = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueueRowCollection();
			SqlCommand command = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);

			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueue]";
				command.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameterFKDevice = command.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				parameterFKDevice.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					parameterFKDevice.Value = PIn_FKDevice;
				}

				SqlParameter parameterStartDate = command.Parameters.Add("@StartDate", SqlDbType.DateTime);
				parameterStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					parameterStartDate.Value = PIn_StartDate;
				}

				SqlParameter parameterEndDate = command.Parameters.Add("@EndDate", SqlDbType.DateTime);
				parameterEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					parameterEndDate.Value = PIn_EndDate;
				}

				SqlParameter parameterIncludeDataForMon = command.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				parameterIncludeDataForMon.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					parameterIncludeDataForMon.Value = PIn_IncludeDataForMon;
				}

				SqlParameter parameterIncludeDataForTue = command.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				parameterIncludeDataForTue.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					parameterIncludeDataForTue.Value = PIn_IncludeDataForTue;
				}

				SqlParameter parameterIncludeDataForWed = command.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				parameterIncludeDataForWed.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					parameterIncludeDataForWed.Value = PIn_IncludeDataForWed;
				}

				SqlParameter parameterIncludeDataForThu = command.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				parameterIncludeDataForThu.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					parameterIncludeDataForThu.Value = PIn_IncludeDataForThu;
				}

				SqlParameter parameterIncludeDataForFri = command.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				parameterIncludeDataForFri.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					parameterIncludeDataForFri.Value = PIn_IncludeDataForFri;
				}

				SqlParameter parameterIncludeDataForSat = command.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				parameterIncludeDataForSat.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					parameterIncludeDataForSat.Value = PIn_IncludeDataForSat;
				}

				SqlParameter parameterIncludeDataForSun = command.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				parameterIncludeDataForSun.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					parameterIncludeDataForSun.Value = PIn_IncludeDataForSun;
				}

				SqlParameter parameterFKHighTimeInterval = command.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				parameterFKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					parameterFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}

				SqlParameter parameterFKLowTimeInterval = command.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				parameterFKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					parameterFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}

				SqlParameter parameterFKReportPeriodInterval = command.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				parameterFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					parameterFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}

				connection.Open();
				// This reader does not use CloseConnection. The reader is closed in the inner
				// finally and the connection in the outer one, each on its own.
				SqlDataReader reader = command.ExecuteReader();
				try
				{
					while (reader.Read())
					{
					    // Each row object is built from the reader while it is positioned on the
					    // current record. Only the first result set is read, because the loop
					    // never moves on to another.
					    Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueueRow record = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueueRow(reader);
				       returnValue.Add(record);
					}
				}
				finally
				{
					if (!reader.IsClosed)
					{
					    // Only close the reader if it is still open: closing it again (or reading
					    // the records affected) after a database exception could raise a new
					    // exception that would hide the real one already being thrown.
						reader.Close();
						// This is read after Close, when SqlDataReader reports its final count. It
						// counts rows changed by insert, update or delete statements, not rows
						// read. ADO.NET reports -1 when only SELECT statements ran.
						_recordsAffected = reader.RecordsAffected;
					}
				}

                // By now the reader is closed, which is when SqlClient fills return and output
                // parameters. A null or DBNull value leaves ReturnValue as it was.
                if ((parameterReturnValue.Value != null) && (parameterReturnValue.Value != DBNull.Value))
                        _returnValue = (int)parameterReturnValue.Value;
            }
			finally
			{
				// This runs after the inner finally has closed the reader, so closing the
				// connection here does not cut off any rows still being read.
				if (connection.State == ConnectionState.Open)
				{
					connection.Close();
				}

				connection.Dispose();
				command.Dispose();
			}
			return returnValue;
		}


		/// <summary>
		/// The object initializer assigns every property, which turns every flag on. This path
		/// therefore always sends all thirteen parameters with the given values, and a Null
		/// argument reaches the procedure as SQL NULL, never as its default. The caller owns the
		/// returned reader and must close it to release the connection.
		/// </summary>
		public static SqlDataReader ExecuteReader(
			string connectionString,
			SqlGuid fKDevice,
			SqlDateTime startDate,
			SqlDateTime endDate,
			SqlBoolean includeDataForMon,
			SqlBoolean includeDataForTue,
			SqlBoolean includeDataForWed,
			SqlBoolean includeDataForThu,
			SqlBoolean includeDataForFri,
			SqlBoolean includeDataForSat,
			SqlBoolean includeDataForSun,
			SqlInt32 fKHighTimeInterval,
			SqlInt32 fKLowTimeInterval,
			SqlInt32 fKReportPeriodInterval)
		{
			// The initializer first runs the parameterless constructor, which calls
			// ConnectionUtilty.GetConnectionString(). It then replaces ConnectionString with the
			// argument before assigning the inputs.
			Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueue procedure = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueue
			{
				ConnectionString = connectionString,
				PIn_FKDevice = fKDevice,
				PIn_StartDate = startDate,
				PIn_EndDate = endDate,
				PIn_IncludeDataForMon = includeDataForMon,
				PIn_IncludeDataForTue = includeDataForTue,
				PIn_IncludeDataForWed = includeDataForWed,
				PIn_IncludeDataForThu = includeDataForThu,
				PIn_IncludeDataForFri = includeDataForFri,
				PIn_IncludeDataForSat = includeDataForSat,
				PIn_IncludeDataForSun = includeDataForSun,
				PIn_FKHighTimeInterval = fKHighTimeInterval,
				PIn_FKLowTimeInterval = fKLowTimeInterval,
				PIn_FKReportPeriodInterval = fKReportPeriodInterval,
			};
			// The instance is dropped once the reader is returned, so the caller cannot read its
			// ReturnValue or RecordsAffected.
			return procedure.ExecuteReader();
		}
			
		/// <summary>
		/// This has the same parameter rule as the static ExecuteReader: every input is sent, and a
		/// Null argument is sent as SQL NULL. The connection is opened and closed within the call.
		/// </summary>
		public static DataSet ExecuteDataSet(
			string connectionString,
			SqlGuid fKDevice,
			SqlDateTime startDate,
			SqlDateTime endDate,
			SqlBoolean includeDataForMon,
			SqlBoolean includeDataForTue,
			SqlBoolean includeDataForWed,
			SqlBoolean includeDataForThu,
			SqlBoolean includeDataForFri,
			SqlBoolean includeDataForSat,
			SqlBoolean includeDataForSun,
			SqlInt32 fKHighTimeInterval,
			SqlInt32 fKLowTimeInterval,
			SqlInt32 fKReportPeriodInterval)
		{
			// The connection string given here replaces the one the parameterless constructor
			// fetched, before any input is assigned.
			Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueue procedure = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueue
			{
				ConnectionString = connectionString,
				PIn_FKDevice = fKDevice,
				PIn_StartDate = startDate,
				PIn_EndDate = endDate,
				PIn_IncludeDataForMon = includeDataForMon,
				PIn_IncludeDataForTue = includeDataForTue,
				PIn_IncludeDataForWed = includeDataForWed,
				PIn_IncludeDataForThu = includeDataForThu,
				PIn_IncludeDataForFri = includeDataForFri,
				PIn_IncludeDataForSat = includeDataForSat,
				PIn_IncludeDataForSun = includeDataForSun,
				PIn_FKHighTimeInterval = fKHighTimeInterval,
				PIn_FKLowTimeInterval = fKLowTimeInterval,
				PIn_FKReportPeriodInterval = fKReportPeriodInterval,
			};
			// Only the DataSet leaves this method. The return code and row count stay on the
			// discarded instance.
			return procedure.ExecuteDataSet();
		}

		/// <summary>
		/// This has the same parameter rule as the other static overloads. Rows come back as the
		/// typed collection built by the instance Execute method.
		/// </summary>
		public static Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueueRowCollection Execute(
			string connectionString,
			SqlGuid fKDevice,
			SqlDateTime startDate,
			SqlDateTime endDate,
			SqlBoolean includeDataForMon,
			SqlBoolean includeDataForTue,
			SqlBoolean includeDataForWed,
			SqlBoolean includeDataForThu,
			SqlBoolean includeDataForFri,
			SqlBoolean includeDataForSat,
			SqlBoolean includeDataForSun,
			SqlInt32 fKHighTimeInterval,
			SqlInt32 fKLowTimeInterval,
			SqlInt32 fKReportPeriodInterval)
		{
			// This instance exists only for this call, so no input or result here carries over to
			// any other call.
			Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueue procedure = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueue
			{
				ConnectionString = connectionString,
				PIn_FKDevice = fKDevice,
				PIn_StartDate = startDate,
				PIn_EndDate = endDate,
				PIn_IncludeDataForMon = includeDataForMon,
				PIn_IncludeDataForTue = includeDataForTue,
				PIn_IncludeDataForWed = includeDataForWed,
				PIn_IncludeDataForThu = includeDataForThu,
				PIn_IncludeDataForFri = includeDataForFri,
				PIn_IncludeDataForSat = includeDataForSat,
				PIn_IncludeDataForSun = includeDataForSun,
				PIn_FKHighTimeInterval = fKHighTimeInterval,
				PIn_FKLowTimeInterval = fKLowTimeInterval,
				PIn_FKReportPeriodInterval = fKReportPeriodInterval,
			};
			// The collection is returned, but the instance's ReturnValue and RecordsAffected are
			// lost with it.
			return procedure.Execute();
		}
		#endregion
    }
}
