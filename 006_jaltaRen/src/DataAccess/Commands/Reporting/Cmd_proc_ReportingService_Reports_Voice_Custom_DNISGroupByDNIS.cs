/*
 * Runs the stored procedure [dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNIS]
 * with a device id, a start and end date, seven weekday flags and three interval keys, and returns
 * its results in one of four shapes. A caller either sets the PIn_ properties on an instance and
 * then calls ExecuteReader, ExecuteDataSet, FillDataSet or Execute, or passes every input to one
 * of the static helpers, which do the same on a new instance. Each run method builds its own
 * SqlConnection and SqlCommand from ConnectionString, so no connection is shared between runs.
 * Each property setter records that it was used, and that flag decides whether a parameter gets a
 * value or is left to the procedure's default. After a run, the instance keeps ReturnValue and
 * RecordsAffected until a later run overwrites them.
 */
namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <summary>
	/// Holds the inputs for calls to the procedure, together with what the last run reported.
	/// Nothing resets the values or the set flags after a run. A second run on the same instance
	/// sends the same parameters, plus any changed since, and ReturnValue or RecordsAffected may
	/// still hold results from an earlier run.
	/// </summary>
	public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNIS
	{
	
		#region Constructors
		/// <summary>
		/// Gets its connection string from ConnectionUtilty.GetConnectionString() through the
		/// string constructor. The static helpers use this constructor and then overwrite
		/// ConnectionString with their own argument.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNIS () : this(ConnectionUtilty.GetConnectionString())
		{
		}
		#endregion Constructors

		#region Private/Protected

		/// <summary> Connection string assigned to command. </summary>
		protected string _connectionString = string.Empty;
		/// <summary> Int to store value for property RecordsAffected. </summary>
		protected int _recordsAffected = -1;
		/// <summary> Local member for property PIn_FKDevice.</summary>
		protected System.Data.SqlTypes.SqlGuid _fKDevice = System.Data.SqlTypes.SqlGuid.Null;
		/// <summary> Determines whether PIn_FKDevice has been explicitly set. </summary>
		protected bool _fKDeviceSet;
		/// <summary> Local member for property PIn_StartDate.</summary>
		protected System.Data.SqlTypes.SqlDateTime _startDate = System.Data.SqlTypes.SqlDateTime.Null;
		/// <summary> Determines whether PIn_StartDate has been explicitly set. </summary>
		protected bool _startDateSet;
		/// <summary> Local member for property PIn_EndDate.</summary>
		protected System.Data.SqlTypes.SqlDateTime _endDate = System.Data.SqlTypes.SqlDateTime.Null;
		/// <summary> Determines whether PIn_EndDate has been explicitly set. </summary>
		protected bool _endDateSet;
		/// <summary> Local member for property PIn_IncludeDataForMon.</summary>
		protected System.Data.SqlTypes.SqlBoolean _includeDataForMon = System.Data.SqlTypes.SqlBoolean.Null;
		/// <summary> Determines whether PIn_IncludeDataForMon has been explicitly set. </summary>
		protected bool _includeDataForMonSet;
		/// <summary> Local member for property PIn_IncludeDataForTue.</summary>
		protected System.Data.SqlTypes.SqlBoolean _includeDataForTue = System.Data.SqlTypes.SqlBoolean.Null;
		/// <summary> Determines whether PIn_IncludeDataForTue has been explicitly set. </summary>
		protected bool _includeDataForTueSet;
		/// <summary> Local member for property PIn_IncludeDataForWed.</summary>
		protected System.Data.SqlTypes.SqlBoolean _includeDataForWed = System.Data.SqlTypes.SqlBoolean.Null;
		/// <summary> Determines whether PIn_IncludeDataForWed has been explicitly set. </summary>
		protected bool _includeDataForWedSet;
		/// <summary> Local member for property PIn_IncludeDataForThu.</summary>
		protected System.Data.SqlTypes.SqlBoolean _includeDataForThu = System.Data.SqlTypes.SqlBoolean.Null;
		/// <summary> Determines whether PIn_IncludeDataForThu has been explicitly set. </summary>
		protected bool _includeDataForThuSet;
		/// <summary> Local member for property PIn_IncludeDataForFri.</summary>
		protected System.Data.SqlTypes.SqlBoolean _includeDataForFri = System.Data.SqlTypes.SqlBoolean.Null;
		/// <summary> Determines whether PIn_IncludeDataForFri has been explicitly set. </summary>
		protected bool _includeDataForFriSet;
		/// <summary> Local member for property PIn_IncludeDataForSat.</summary>
		protected System.Data.SqlTypes.SqlBoolean _includeDataForSat = System.Data.SqlTypes.SqlBoolean.Null;
		/// <summary> Determines whether PIn_IncludeDataForSat has been explicitly set. </summary>
		protected bool _includeDataForSatSet;
		/// <summary> Local member for property PIn_IncludeDataForSun.</summary>
		protected System.Data.SqlTypes.SqlBoolean _includeDataForSun = System.Data.SqlTypes.SqlBoolean.Null;
		/// <summary> Determines whether PIn_IncludeDataForSun has been explicitly set. </summary>
		protected bool _includeDataForSunSet;
		/// <summary> Local member for property PIn_FKHighTimeInterval.</summary>
		protected System.Data.SqlTypes.SqlInt32 _fKHighTimeInterval = System.Data.SqlTypes.SqlInt32.Null;
		/// <summary> Determines whether PIn_FKHighTimeInterval has been explicitly set. </summary>
		protected bool _fKHighTimeIntervalSet;
		/// <summary> Local member for property PIn_FKLowTimeInterval.</summary>
		protected System.Data.SqlTypes.SqlInt32 _fKLowTimeInterval = System.Data.SqlTypes.SqlInt32.Null;
		/// <summary> Determines whether PIn_FKLowTimeInterval has been explicitly set. </summary>
		protected bool _fKLowTimeIntervalSet;
		/// <summary> Local member for property PIn_FKReportPeriodInterval.</summary>
		protected System.Data.SqlTypes.SqlInt32 _fKReportPeriodInterval = System.Data.SqlTypes.SqlInt32.Null;
		/// <summary> Determines whether PIn_FKReportPeriodInterval has been explicitly set. </summary>
		protected bool _fKReportPeriodIntervalSet;

		/// <summary> Returned values from call to proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNIS </summary>
		protected int _returnValue;

		#endregion Private/Protected
		
		#region Public

		/// <summary>
		/// Stores the string as given and does not check or open it here. A null or malformed
		/// string only fails later, when a run method creates and opens its SqlConnection.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNIS (string connectionString)
		{
			ConnectionString = connectionString;
		}
		/// <summary>
		/// Each run method reads this once, when it creates its SqlConnection, so a change takes
		/// effect on the next run and does not touch a reader already handed out.
		/// </summary>
		public string ConnectionString 
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}
		public int ReturnValue
		{
			get { return _returnValue;}
		}
		/// <summary>
		/// Starts at -1 and stays there until a run sets it. ExecuteDataSet stores the row count of
		/// Tables[0], FillDataSet that of the table named tableName. Execute stores the reader's
		/// RecordsAffected after closing it. ExecuteReader never changes it.
		/// </summary>
		public int RecordsAffected 
		{
			get { return _recordsAffected;}
		}
		public System.Data.SqlTypes.SqlGuid PIn_FKDevice 
		{
			get { return _fKDevice; }
			set 
			{ 
				_fKDevice = value; 
				_fKDeviceSet = true; 
			}
		}

		/// <summary>
		/// Sent as SqlDbType.DateTime. The SqlDateTime type limits the range it holds, so an
		/// out-of-range DateTime fails when it is converted for this setter, before any run begins.
		/// </summary>
		public System.Data.SqlTypes.SqlDateTime PIn_StartDate 
		{
			get { return _startDate; }
			set 
			{ 
				_startDate = value; 
				_startDateSet = true; 
			}
		}

		/// <summary>
		/// Nothing here compares this with PIn_StartDate. The pair is sent exactly as given, so any
		/// rule about their order is left to the procedure.
		/// </summary>
		public System.Data.SqlTypes.SqlDateTime PIn_EndDate 
		{
			get { return _endDate; }
			set 
			{ 
				_endDate = value; 
				_endDateSet = true; 
			}
		}

		/// <summary>
		/// One of seven independent weekday flags, each sent as its own Bit parameter. A set
		/// SqlBoolean reaches the server as 1 for true, 0 for false and NULL for SqlBoolean.Null.
		/// </summary>
		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForMon 
		{
			get { return _includeDataForMon; }
			set 
			{ 
				_includeDataForMon = value; 
				_includeDataForMonSet = true; 
			}
		}

		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForTue 
		{
			get { return _includeDataForTue; }
			set 
			{ 
				_includeDataForTue = value; 
				_includeDataForTueSet = true; 
			}
		}

		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForWed 
		{
			get { return _includeDataForWed; }
			set 
			{ 
				_includeDataForWed = value; 
				_includeDataForWedSet = true; 
			}
		}

		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForThu 
		{
			get { return _includeDataForThu; }
			set 
			{ 
				_includeDataForThu = value; 
				_includeDataForThuSet = true; 
			}
		}

		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForFri 
		{
			get { return _includeDataForFri; }
			set 
			{ 
				_includeDataForFri = value; 
				_includeDataForFriSet = true; 
			}
		}

		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForSat 
		{
			get { return _includeDataForSat; }
			set 
			{ 
				_includeDataForSat = value; 
				_includeDataForSatSet = true; 
			}
		}

		/// <summary>
		/// Last of the weekday flags. Setting only some of them, for example Mon and Fri, sends
		/// just those two, and the other five stay unsent and take the procedure's defaults.
		/// </summary>
		public System.Data.SqlTypes.SqlBoolean PIn_IncludeDataForSun 
		{
			get { return _includeDataForSun; }
			set 
			{ 
				_includeDataForSun = value; 
				_includeDataForSunSet = true; 
			}
		}

		public System.Data.SqlTypes.SqlInt32 PIn_FKHighTimeInterval 
		{
			get { return _fKHighTimeInterval; }
			set 
			{ 
				_fKHighTimeInterval = value; 
				_fKHighTimeIntervalSet = true; 
			}
		}

		public System.Data.SqlTypes.SqlInt32 PIn_FKLowTimeInterval 
		{
			get { return _fKLowTimeInterval; }
			set 
			{ 
				_fKLowTimeInterval = value; 
				_fKLowTimeIntervalSet = true; 
			}
		}

		/// <summary>
		/// Follows the same set-flag pattern as the other inputs. SqlClient binds stored-procedure
		/// parameters by name, so the order in which the run methods add them does not affect which
		/// value each procedure parameter receives.
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 PIn_FKReportPeriodInterval 
		{
			get { return _fKReportPeriodInterval; }
			set 
			{ 
				_fKReportPeriodInterval = value; 
				_fKReportPeriodIntervalSet = true; 
			}
		}

		/// <summary>
		/// Returns an open reader built with CommandBehavior.CloseConnection. The caller owns the
		/// reader and must close or dispose it, because closing the reader is what closes the
		/// connection. Only the command is disposed here, unless no reader was returned.
		/// </summary>
		public virtual System.Data.SqlClient.SqlDataReader ExecuteReader()
		{
			// dr stays null until cmd.ExecuteReader succeeds. The finally block relies on this to
			// tell whether the connection must still be disposed here.
			System.Data.SqlClient.SqlDataReader dr = null;
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
			System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = cn;
				// The text is only the procedure name. CommandType.StoredProcedure makes SqlClient
				// call it as a procedure with the named parameters below, instead of running the
				// text as a batch.
				cmd.CommandText = @"[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNIS]";
				cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // @RETURN_VALUE uses ReturnValue direction, so the procedure's integer RETURN
                // status can be read back from this parameter once SqlClient fills it.
                System.Data.SqlClient.SqlParameter retVal = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				retVal.Direction = System.Data.ParameterDirection.ReturnValue;

				System.Data.SqlClient.SqlParameter prm_FKDevice = cmd.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier );
				prm_FKDevice.Direction = System.Data.ParameterDirection.Input;
				// A value is sent when the setter was used, or when the field is non-null without
				// the flag, as happens when a subclass writes the protected field directly.
				// Otherwise Value stays null, and SqlClient sends the parameter as default, so the
				// procedure's own default applies.
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					// A SqlGuid.Null assigned here reaches the server as NULL, which differs from
					// leaving Value unset as in the untouched case.
					prm_FKDevice.Value = PIn_FKDevice;
				}	
				System.Data.SqlClient.SqlParameter prm_StartDate = cmd.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime );
				prm_StartDate.Direction = System.Data.ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					prm_StartDate.Value = PIn_StartDate;
				}	
				System.Data.SqlClient.SqlParameter prm_EndDate = cmd.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime );
				prm_EndDate.Direction = System.Data.ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					prm_EndDate.Value = PIn_EndDate;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Bit );
				prm_IncludeDataForMon.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					prm_IncludeDataForMon.Value = PIn_IncludeDataForMon;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Bit );
				prm_IncludeDataForTue.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					prm_IncludeDataForTue.Value = PIn_IncludeDataForTue;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Bit );
				prm_IncludeDataForWed.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					prm_IncludeDataForWed.Value = PIn_IncludeDataForWed;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Bit );
				prm_IncludeDataForThu.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					prm_IncludeDataForThu.Value = PIn_IncludeDataForThu;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Bit );
				prm_IncludeDataForFri.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					prm_IncludeDataForFri.Value = PIn_IncludeDataForFri;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Bit );
				prm_IncludeDataForSat.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					prm_IncludeDataForSat.Value = PIn_IncludeDataForSat;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Bit );
				prm_IncludeDataForSun.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					prm_IncludeDataForSun.Value = PIn_IncludeDataForSun;
				}	
				System.Data.SqlClient.SqlParameter prm_FKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", System.Data.SqlDbType.Int );
				prm_FKHighTimeInterval.Direction = System.Data.ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					prm_FKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}	
				System.Data.SqlClient.SqlParameter prm_FKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", System.Data.SqlDbType.Int );
				prm_FKLowTimeInterval.Direction = System.Data.ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					prm_FKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}	
				System.Data.SqlClient.SqlParameter prm_FKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", System.Data.SqlDbType.Int );
				prm_FKReportPeriodInterval.Direction = System.Data.ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					prm_FKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}
				// The connection is opened only after every parameter is built, so an exception
				// while building never leaves an open connection behind.
				cn.Open();
				// CloseConnection ties the connection's lifetime to the returned reader. This
				// method does not close the connection itself once a reader is returned.
				dr = cmd.ExecuteReader( System.Data.CommandBehavior.CloseConnection);

				// This reads @RETURN_VALUE while the reader is still open and unread. If SqlClient
				// has not filled it yet, the null checks skip the cast and ReturnValue keeps its
				// previous value.
				if (retVal.Value != null && retVal.Value != System.DBNull.Value)
				{
					_returnValue = (int)retVal.Value;
				}
			}
			finally
			{
				// On success, the returned reader owns the connection through CloseConnection. The
				// connection is disposed here only when dr is null, meaning opening or executing
				// threw.
				if (dr == null)
				{
					cn.Dispose();
				}
				// Disposing the command does not close the reader or its connection, so the reader
				// returned below stays usable.
				cmd.Dispose();			
			}
			// This line is reached only after cmd.ExecuteReader succeeded, so the reader is open.
			// Any earlier exception propagates to the caller after the cleanup above.
			return dr;
		}

		/// <summary>
		/// Buffers every result set into a new DataSet, one DataTable per result set, then closes
		/// the connection. The caller is left holding plain data and no database resources.
		/// </summary>
		public virtual System.Data.DataSet ExecuteDataSet()
		{
			System.Data.DataSet resultDS = new System.Data.DataSet();

			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
			System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = cn;
				cmd.CommandText = @"[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNIS]";
				cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // Same @RETURN_VALUE and inputs as ExecuteReader, with the same set-or-non-null
                // rule per parameter. A change to the procedure's signature has to be repeated in
                // all four run methods.
                System.Data.SqlClient.SqlParameter retVal = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				retVal.Direction = System.Data.ParameterDirection.ReturnValue;

				System.Data.SqlClient.SqlParameter prm_FKDevice = cmd.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier );
				prm_FKDevice.Direction = System.Data.ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					prm_FKDevice.Value = PIn_FKDevice;
				}	
				System.Data.SqlClient.SqlParameter prm_StartDate = cmd.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime );
				prm_StartDate.Direction = System.Data.ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					prm_StartDate.Value = PIn_StartDate;
				}	
				System.Data.SqlClient.SqlParameter prm_EndDate = cmd.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime );
				prm_EndDate.Direction = System.Data.ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					prm_EndDate.Value = PIn_EndDate;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Bit );
				prm_IncludeDataForMon.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					prm_IncludeDataForMon.Value = PIn_IncludeDataForMon;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Bit );
				prm_IncludeDataForTue.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					prm_IncludeDataForTue.Value = PIn_IncludeDataForTue;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Bit );
				prm_IncludeDataForWed.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					prm_IncludeDataForWed.Value = PIn_IncludeDataForWed;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Bit );
				prm_IncludeDataForThu.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					prm_IncludeDataForThu.Value = PIn_IncludeDataForThu;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Bit );
				prm_IncludeDataForFri.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					prm_IncludeDataForFri.Value = PIn_IncludeDataForFri;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Bit );
				prm_IncludeDataForSat.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					prm_IncludeDataForSat.Value = PIn_IncludeDataForSat;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Bit );
				prm_IncludeDataForSun.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					prm_IncludeDataForSun.Value = PIn_IncludeDataForSun;
				}	
				System.Data.SqlClient.SqlParameter prm_FKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", System.Data.SqlDbType.Int );
				prm_FKHighTimeInterval.Direction = System.Data.ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					prm_FKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}	
				System.Data.SqlClient.SqlParameter prm_FKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", System.Data.SqlDbType.Int );
				prm_FKLowTimeInterval.Direction = System.Data.ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					prm_FKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}	
				System.Data.SqlClient.SqlParameter prm_FKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", System.Data.SqlDbType.Int );
				prm_FKReportPeriodInterval.Direction = System.Data.ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					prm_FKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}
				// SqlDataAdapter.Fill opens a closed connection and closes it again by itself.
				// Because the connection is opened here, Fill leaves it open, and the finally
				// block closes it.
				cn.Open();
				// Fill reads every result set and closes its internal reader when done, so by the
				// time of the check below SqlClient has had the chance to fill @RETURN_VALUE.
				new System.Data.SqlClient.SqlDataAdapter(cmd).Fill(resultDS);
				// Counts only the rows of the first result set. Example: two result sets of 12 and
				// 3 rows give RecordsAffected 12. With no result set, Tables is empty, this index
				// throws, and both RecordsAffected and ReturnValue keep their old values.
				_recordsAffected = resultDS.Tables[0].Rows.Count;
				if (retVal.Value != null && retVal.Value != System.DBNull.Value)
				{
					_returnValue = (int)retVal.Value;
				}
			}
			finally
			{
				// Close runs only on a connection that reached Open. Dispose runs in every case,
				// so the connection is released whether Fill succeeded or threw.
				if(cn.State == System.Data.ConnectionState.Open)
				{
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}
			return resultDS;
		}
		
		/// <summary>
		/// Loads the results into a DataSet supplied by the caller, under tableName, instead of
		/// creating one. Nothing is returned; the data stays in ds.
		/// </summary>
		public virtual void FillDataSet(System.Data.DataSet ds, string tableName)
		{	
			// Both argument checks run before any connection or command exists, so rejected
			// arguments never reach the server.
			if(ds == null)
			{
				throw new System.ArgumentNullException("ds is null");
			}
			// An empty tableName is rejected the same way as a null one, with
			// ArgumentNullException.
			if(tableName == null || tableName.Length == 0)
			{
				throw new System.ArgumentNullException("tableName is null or not specified");
			}

			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
			System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(ConnectionString);
			
			try
			{
				cmd.Connection = cn;
				cmd.CommandText = @"[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNIS]";
				cmd.CommandType = System.Data.CommandType.StoredProcedure;

                System.Data.SqlClient.SqlParameter retVal = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				retVal.Direction = System.Data.ParameterDirection.ReturnValue;

				System.Data.SqlClient.SqlParameter prm_FKDevice = cmd.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier );
				prm_FKDevice.Direction = System.Data.ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					prm_FKDevice.Value = PIn_FKDevice;
				}	
				System.Data.SqlClient.SqlParameter prm_StartDate = cmd.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime );
				prm_StartDate.Direction = System.Data.ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					prm_StartDate.Value = PIn_StartDate;
				}	
				System.Data.SqlClient.SqlParameter prm_EndDate = cmd.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime );
				prm_EndDate.Direction = System.Data.ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					prm_EndDate.Value = PIn_EndDate;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Bit );
				prm_IncludeDataForMon.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					prm_IncludeDataForMon.Value = PIn_IncludeDataForMon;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Bit );
				prm_IncludeDataForTue.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					prm_IncludeDataForTue.Value = PIn_IncludeDataForTue;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Bit );
				prm_IncludeDataForWed.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					prm_IncludeDataForWed.Value = PIn_IncludeDataForWed;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Bit );
				prm_IncludeDataForThu.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					prm_IncludeDataForThu.Value = PIn_IncludeDataForThu;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Bit );
				prm_IncludeDataForFri.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					prm_IncludeDataForFri.Value = PIn_IncludeDataForFri;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Bit );
				prm_IncludeDataForSat.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					prm_IncludeDataForSat.Value = PIn_IncludeDataForSat;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Bit );
				prm_IncludeDataForSun.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					prm_IncludeDataForSun.Value = PIn_IncludeDataForSun;
				}	
				System.Data.SqlClient.SqlParameter prm_FKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", System.Data.SqlDbType.Int );
				prm_FKHighTimeInterval.Direction = System.Data.ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					prm_FKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}	
				System.Data.SqlClient.SqlParameter prm_FKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", System.Data.SqlDbType.Int );
				prm_FKLowTimeInterval.Direction = System.Data.ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					prm_FKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}	
				System.Data.SqlClient.SqlParameter prm_FKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", System.Data.SqlDbType.Int );
				prm_FKReportPeriodInterval.Direction = System.Data.ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					prm_FKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}
				cn.Open();
				System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
				// The first result set goes to the table named tableName, and any further ones to
				// tableName1, tableName2 and so on. If ds already holds tableName, rows are added
				// to it, or merged where it has a primary key.
				da.Fill(ds, tableName);
				// Reads the table named tableName in the caller's DataSet, wherever it sits.
				_recordsAffected = ds.Tables[tableName].Rows.Count;
				if (retVal.Value != null && retVal.Value != System.DBNull.Value)
				{
					_returnValue = (int)retVal.Value;
				}
			}
			finally
			{
				// Same cleanup as ExecuteDataSet. Rows Fill already loaded stay in ds even if a
				// later step throws.
				if(cn.State == System.Data.ConnectionState.Open)
				{
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}
		}
		/// <summary>
		/// Reads the first result set row by row into a typed collection, one Row object per
		/// record, and closes the connection before returning.
		/// </summary>
		public virtual Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNISRowCollection Execute()
		{
			// Created before connecting, so a procedure that returns no rows yields an empty
			// collection rather than null.
			Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNISRowCollection coll = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNISRowCollection();

			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
			System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = cn;
				cmd.CommandText = @"[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNIS]";
				cmd.CommandType = System.Data.CommandType.StoredProcedure;

                System.Data.SqlClient.SqlParameter retVal = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				retVal.Direction = System.Data.ParameterDirection.ReturnValue;

				System.Data.SqlClient.SqlParameter prm_FKDevice = cmd.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier );
				prm_FKDevice.Direction = System.Data.ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					prm_FKDevice.Value = PIn_FKDevice;
				}	
				System.Data.SqlClient.SqlParameter prm_StartDate = cmd.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime );
				prm_StartDate.Direction = System.Data.ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					prm_StartDate.Value = PIn_StartDate;
				}	
				System.Data.SqlClient.SqlParameter prm_EndDate = cmd.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime );
				prm_EndDate.Direction = System.Data.ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					prm_EndDate.Value = PIn_EndDate;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Bit );
				prm_IncludeDataForMon.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					prm_IncludeDataForMon.Value = PIn_IncludeDataForMon;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Bit );
				prm_IncludeDataForTue.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					prm_IncludeDataForTue.Value = PIn_IncludeDataForTue;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Bit );
				prm_IncludeDataForWed.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					prm_IncludeDataForWed.Value = PIn_IncludeDataForWed;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Bit );
				prm_IncludeDataForThu.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					prm_IncludeDataForThu.Value = PIn_IncludeDataForThu;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Bit );
				prm_IncludeDataForFri.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					prm_IncludeDataForFri.Value = PIn_IncludeDataForFri;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Bit );
				prm_IncludeDataForSat.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					prm_IncludeDataForSat.Value = PIn_IncludeDataForSat;
				}	
				System.Data.SqlClient.SqlParameter prm_IncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Bit );
				prm_IncludeDataForSun.Direction = System.Data.ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					prm_IncludeDataForSun.Value = PIn_IncludeDataForSun;
				}	
				System.Data.SqlClient.SqlParameter prm_FKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", System.Data.SqlDbType.Int );
				prm_FKHighTimeInterval.Direction = System.Data.ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)
				{
					prm_FKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}	
				System.Data.SqlClient.SqlParameter prm_FKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", System.Data.SqlDbType.Int );
				prm_FKLowTimeInterval.Direction = System.Data.ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)
				{
					prm_FKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}	
				System.Data.SqlClient.SqlParameter prm_FKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", System.Data.SqlDbType.Int );
				prm_FKReportPeriodInterval.Direction = System.Data.ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)
				{
					prm_FKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}
				cn.Open();
				// No CommandBehavior is given here, unlike ExecuteReader, so the connection stays
				// under this method's control and is closed in the outer finally.
				System.Data.SqlClient.SqlDataReader rdr = cmd.ExecuteReader( );
				try
				{
					// Only the first result set is read. Read returns false at its end, and
					// NextResult is never called, so later result sets are skipped.
					while ( rdr.Read() )
					{
						// Each Row is built from the reader while it sits on the current record.
						// Reading the columns happens inside the Row constructor, and an exception
						// there ends the loop.
						Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNISRow c = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNISRow ( rdr);
						coll.Add(c);
					}
				}
				finally
				{
					// The reader is closed before RecordsAffected is read, because that count is
					// final only after close. This inner finally also runs when the loop throws.
					// For a procedure that only runs SELECT statements, SqlClient reports -1.
					if ( !rdr.IsClosed ) 
					{
						rdr.Close();
						_recordsAffected = rdr.RecordsAffected;
					}
				}
				// This check follows the reader's close, which is when SqlClient fills return
				// parameters, so here ReturnValue picks up the procedure's RETURN status.
				if (retVal.Value != null && retVal.Value != System.DBNull.Value)
				{
					_returnValue = (int)retVal.Value;
				}
			}
			finally
			{
				// The connection is closed and disposed even when a Row constructor throws. That
				// exception then reaches the caller, and no collection is returned.
				if(cn.State == System.Data.ConnectionState.Open)
				{
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}
			return coll;
		}
		/// <summary>
		/// Builds a new instance, assigns all thirteen inputs and returns its open reader; the
		/// caller must close the reader to close the connection. Because every setter runs, every
		/// flag is true, so an argument passed as Null, for example SqlInt32.Null for
		/// fKHighTimeInterval, is sent as SQL NULL and never falls back to the procedure's default.
		/// </summary>
		public static System.Data.SqlClient.SqlDataReader ExecuteReader(string connectionString, System.Data.SqlTypes.SqlGuid fKDevice, System.Data.SqlTypes.SqlDateTime startDate, System.Data.SqlTypes.SqlDateTime endDate, System.Data.SqlTypes.SqlBoolean includeDataForMon, System.Data.SqlTypes.SqlBoolean includeDataForTue, System.Data.SqlTypes.SqlBoolean includeDataForWed, System.Data.SqlTypes.SqlBoolean includeDataForThu, System.Data.SqlTypes.SqlBoolean includeDataForFri, System.Data.SqlTypes.SqlBoolean includeDataForSat, System.Data.SqlTypes.SqlBoolean includeDataForSun, System.Data.SqlTypes.SqlInt32 fKHighTimeInterval, System.Data.SqlTypes.SqlInt32 fKLowTimeInterval, System.Data.SqlTypes.SqlInt32 fKReportPeriodInterval)
		{
			// The parameterless constructor calls ConnectionUtilty.GetConnectionString(), and the
			// next line replaces that result with the connectionString argument.
			Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNIS cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNIS ();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKDevice = fKDevice;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_IncludeDataForMon = includeDataForMon;
			cmd.PIn_IncludeDataForTue = includeDataForTue;
			cmd.PIn_IncludeDataForWed = includeDataForWed;
			cmd.PIn_IncludeDataForThu = includeDataForThu;
			cmd.PIn_IncludeDataForFri = includeDataForFri;
			cmd.PIn_IncludeDataForSat = includeDataForSat;
			cmd.PIn_IncludeDataForSun = includeDataForSun;
			cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
			// The instance is not kept, so its ReturnValue cannot be read afterwards. A caller
			// that needs it has to create and run an instance directly.
			return cmd.ExecuteReader();
		}

		/// <summary>
		/// Same input handling as the static ExecuteReader, but it returns the buffered DataSet, so
		/// the connection is already closed when the call returns. Every argument is sent, with
		/// Null values going as SQL NULL.
		/// </summary>
		public static System.Data.DataSet ExecuteDataSet(string connectionString, System.Data.SqlTypes.SqlGuid fKDevice, System.Data.SqlTypes.SqlDateTime startDate, System.Data.SqlTypes.SqlDateTime endDate, System.Data.SqlTypes.SqlBoolean includeDataForMon, System.Data.SqlTypes.SqlBoolean includeDataForTue, System.Data.SqlTypes.SqlBoolean includeDataForWed, System.Data.SqlTypes.SqlBoolean includeDataForThu, System.Data.SqlTypes.SqlBoolean includeDataForFri, System.Data.SqlTypes.SqlBoolean includeDataForSat, System.Data.SqlTypes.SqlBoolean includeDataForSun, System.Data.SqlTypes.SqlInt32 fKHighTimeInterval, System.Data.SqlTypes.SqlInt32 fKLowTimeInterval, System.Data.SqlTypes.SqlInt32 fKReportPeriodInterval)
		{
			Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNIS cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNIS ();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKDevice = fKDevice;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_IncludeDataForMon = includeDataForMon;
			cmd.PIn_IncludeDataForTue = includeDataForTue;
			cmd.PIn_IncludeDataForWed = includeDataForWed;
			cmd.PIn_IncludeDataForThu = includeDataForThu;
			cmd.PIn_IncludeDataForFri = includeDataForFri;
			cmd.PIn_IncludeDataForSat = includeDataForSat;
			cmd.PIn_IncludeDataForSun = includeDataForSun;
			cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
			// RecordsAffected and ReturnValue are dropped with the instance, so the row count must
			// be read from the returned DataSet's tables.
			return cmd.ExecuteDataSet();
		}

		/// <summary>
		/// Same input handling as the other static helpers, returning the typed row collection
		/// built by Execute from the first result set. Every argument is sent, with Null values
		/// going as SQL NULL.
		/// </summary>
		public static Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNISRowCollection Execute(string connectionString, System.Data.SqlTypes.SqlGuid fKDevice, System.Data.SqlTypes.SqlDateTime startDate, System.Data.SqlTypes.SqlDateTime endDate, System.Data.SqlTypes.SqlBoolean includeDataForMon, System.Data.SqlTypes.SqlBoolean includeDataForTue, System.Data.SqlTypes.SqlBoolean includeDataForWed, System.Data.SqlTypes.SqlBoolean includeDataForThu, System.Data.SqlTypes.SqlBoolean includeDataForFri, System.Data.SqlTypes.SqlBoolean includeDataForSat, System.Data.SqlTypes.SqlBoolean includeDataForSun, System.Data.SqlTypes.SqlInt32 fKHighTimeInterval, System.Data.SqlTypes.SqlInt32 fKLowTimeInterval, System.Data.SqlTypes.SqlInt32 fKReportPeriodInterval)
		{
			Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNIS cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNIS ();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKDevice = fKDevice;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_IncludeDataForMon = includeDataForMon;
			cmd.PIn_IncludeDataForTue = includeDataForTue;
			cmd.PIn_IncludeDataForWed = includeDataForWed;
			cmd.PIn_IncludeDataForThu = includeDataForThu;
			cmd.PIn_IncludeDataForFri = includeDataForFri;
			cmd.PIn_IncludeDataForSat = includeDataForSat;
			cmd.PIn_IncludeDataForSun = includeDataForSun;
			cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
			// The connection is closed before this returns. An exception from connecting,
			// executing or building a Row passes straight to the caller.
			return cmd.Execute();
		}
		#endregion Public
	}
}
