/*
 * Runs one SQL Server stored procedure with six typed input parameters and turns its result into a
 * reader, a DataSet, rows added to a caller's DataSet, or a collection of typed row objects. The
 * command class holds the parameter values and a flag per parameter as instance state. Each of its
 * four execution methods builds the same parameter list from that state, opens its own connection,
 * runs the procedure, and stores the return value and a row count in fields for later reading. The
 * row class maps one result record, by column position, into nullable SQL-typed properties. The
 * static helpers build a temporary command, set every parameter, and forward to the matching
 * instance method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using jaltaRen.Framework;
using jaltaRen.Framework.Common;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <summary>
	/// Holds one result record. Every field starts as its SqlXxx.Null value, so a DBNull column, or
	/// a row that was never loaded, reads back as Null rather than 0 or an empty string.
	/// </summary>
	[System.Serializable]
	public  class  Cmd_proc_Forecasting_Queue_GroupRow 
	{
		/// <summary>
		/// Leaves all fifteen values Null. The values can then be filled through the setters.
		/// </summary>
		public Cmd_proc_Forecasting_Queue_GroupRow()
		{
		}
	
		/// <summary>
		/// Loads from the reader's current record, so the caller must already have called Read, as
		/// Execute does before constructing each row.
		/// </summary>
		public Cmd_proc_Forecasting_Queue_GroupRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		/// <summary>
		/// Reads by ordinal, not by column name, so the procedure's column order is the contract.
		/// Column 0 is a string, then each day from Monday to Sunday has an int followed by a
		/// double. For day n, with Monday = 0, the int is at 1+2n and the double at 2+2n, which
		/// puts Sunday at 13 and 14. The typed getters do no conversion, so a column of another
		/// type throws.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader is skipped without error, which leaves every value at Null.
			if (reader != null && ! reader.IsClosed)
			{
				// Each IsDBNull test guards its assignment, so a NULL column keeps the field's
				// Null default instead of making the typed getter throw.
				if (! reader.IsDBNull(0))    
					_starttime = reader.GetString(0);
				
				if (! reader.IsDBNull(1))    
					_monday_CallsOffered = reader.GetInt32(1);
				
				if (! reader.IsDBNull(2))    
					_monday_MannedAgents = reader.GetDouble(2);
				
				if (! reader.IsDBNull(3))    
					_tuesday_CallsOffered = reader.GetInt32(3);
				
				if (! reader.IsDBNull(4))    
					_tuesday_MannedAgents = reader.GetDouble(4);
				
				if (! reader.IsDBNull(5))    
					_wednesday_CallsOffered = reader.GetInt32(5);
				
				if (! reader.IsDBNull(6))    
					_wednesday_MannedAgents = reader.GetDouble(6);
				
				if (! reader.IsDBNull(7))    
					_thursday_CallsOffered = reader.GetInt32(7);
				
				if (! reader.IsDBNull(8))    
					_thursday_MannedAgents = reader.GetDouble(8);
				
				if (! reader.IsDBNull(9))    
					_friday_CallsOffered = reader.GetInt32(9);
				
				if (! reader.IsDBNull(10))    
					_friday_MannedAgents = reader.GetDouble(10);
				
				if (! reader.IsDBNull(11))    
					_saturday_CallsOffered = reader.GetInt32(11);
				
				if (! reader.IsDBNull(12))    
					_saturday_MannedAgents = reader.GetDouble(12);
				
				if (! reader.IsDBNull(13))    
					_sunday_CallsOffered = reader.GetInt32(13);
				
				if (! reader.IsDBNull(14))    
					_sunday_MannedAgents = reader.GetDouble(14);
			}
		}

		/// <summary>
		/// Column 0 is read as text rather than a time type, so its format is whatever the
		/// procedure returns.
		/// </summary>
		protected SqlString _starttime = SqlString.Null;
		public SqlString starttime
		{
			get { return _starttime; }
			set { _starttime = value; }
		}

		protected SqlInt32 _monday_CallsOffered = SqlInt32.Null;
		public SqlInt32 Monday_CallsOffered
		{
			get { return _monday_CallsOffered; }
			set { _monday_CallsOffered = value; }
		}

		/// <summary>
		/// The MannedAgents values are doubles, so they can be fractional, while CallsOffered
		/// values are 32-bit integers.
		/// </summary>
		protected SqlDouble _monday_MannedAgents = SqlDouble.Null;
		public SqlDouble Monday_MannedAgents
		{
			get { return _monday_MannedAgents; }
			set { _monday_MannedAgents = value; }
		}

		protected SqlInt32 _tuesday_CallsOffered = SqlInt32.Null;
		public SqlInt32 Tuesday_CallsOffered
		{
			get { return _tuesday_CallsOffered; }
			set { _tuesday_CallsOffered = value; }
		}

		protected SqlDouble _tuesday_MannedAgents = SqlDouble.Null;
		public SqlDouble Tuesday_MannedAgents
		{
			get { return _tuesday_MannedAgents; }
			set { _tuesday_MannedAgents = value; }
		}

		protected SqlInt32 _wednesday_CallsOffered = SqlInt32.Null;
		public SqlInt32 Wednesday_CallsOffered
		{
			get { return _wednesday_CallsOffered; }
			set { _wednesday_CallsOffered = value; }
		}

		protected SqlDouble _wednesday_MannedAgents = SqlDouble.Null;
		public SqlDouble Wednesday_MannedAgents
		{
			get { return _wednesday_MannedAgents; }
			set { _wednesday_MannedAgents = value; }
		}

		protected SqlInt32 _thursday_CallsOffered = SqlInt32.Null;
		public SqlInt32 Thursday_CallsOffered
		{
			get { return _thursday_CallsOffered; }
			set { _thursday_CallsOffered = value; }
		}

		protected SqlDouble _thursday_MannedAgents = SqlDouble.Null;
		public SqlDouble Thursday_MannedAgents
		{
			get { return _thursday_MannedAgents; }
			set { _thursday_MannedAgents = value; }
		}

		protected SqlInt32 _friday_CallsOffered = SqlInt32.Null;
		public SqlInt32 Friday_CallsOffered
		{
			get { return _friday_CallsOffered; }
			set { _friday_CallsOffered = value; }
		}

		protected SqlDouble _friday_MannedAgents = SqlDouble.Null;
		public SqlDouble Friday_MannedAgents
		{
			get { return _friday_MannedAgents; }
			set { _friday_MannedAgents = value; }
		}

		protected SqlInt32 _saturday_CallsOffered = SqlInt32.Null;
		public SqlInt32 Saturday_CallsOffered
		{
			get { return _saturday_CallsOffered; }
			set { _saturday_CallsOffered = value; }
		}

		protected SqlDouble _saturday_MannedAgents = SqlDouble.Null;
		public SqlDouble Saturday_MannedAgents
		{
			get { return _saturday_MannedAgents; }
			set { _saturday_MannedAgents = value; }
		}

		protected SqlInt32 _sunday_CallsOffered = SqlInt32.Null;
		public SqlInt32 Sunday_CallsOffered
		{
			get { return _sunday_CallsOffered; }
			set { _sunday_CallsOffered = value; }
		}

		protected SqlDouble _sunday_MannedAgents = SqlDouble.Null;
		public SqlDouble Sunday_MannedAgents
		{
			get { return _sunday_MannedAgents; }
			set { _sunday_MannedAgents = value; }
		}
	
	}
	



	/// <summary>
	/// Executes dbo.proc_Forecasting_Queue_Group
	/// </summary>
	public  class  Cmd_proc_Forecasting_Queue_Group 
	{
		/// <summary>
		/// Starts at 0 and is overwritten only when the return parameter carries a value, so it can
		/// still hold a value from an earlier call on the same instance.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// Each Set flag records that a setter ran, even when it was given Null. No method clears
		/// them, so once a parameter has been set it is sent on every later execution of the same
		/// instance.
		/// </summary>
		protected bool _fKDeviceSet;
		protected bool _startDateSet;
		protected bool _endDateSet;
		protected bool _fKLowTimeIntervalSet;
		protected bool _fKHighTimeIntervalSet;
		protected bool _fKReportPeriodIntervalSet;

		/// <summary>
		/// Takes its connection string from ConnectionUtilty.GetConnectionString(). The static
		/// helpers call this constructor and then overwrite ConnectionString.
		/// </summary>
		public Cmd_proc_Forecasting_Queue_Group()
			:this(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString())
		{
		}

		public Cmd_proc_Forecasting_Queue_Group(string connectionString)
		{
			ConnectionString = connectionString;
		}

		/// <summary>
		/// Not validated here. An empty or unusable string fails only when an execute method opens
		/// the connection.
		/// </summary>
		protected string _connectionString = string.Empty;
		public string ConnectionString
		{
			get { return _connectionString;  }
			set { _connectionString = value;  }
		}
		
		public int ReturnValue
		{
			get { return _returnValue; }
		}

		/// <summary>
		/// -1 means no execution has stored a count yet. ExecuteReader never changes it,
		/// ExecuteDataSet and FillDataSet store a table's row count, and Execute stores
		/// reader.RecordsAffected.
		/// </summary>
		protected int _recordsAffected = -1;
		public int RecordsAffected
		{
			get { return _recordsAffected;  }
		}



		/// <summary>
		/// Each input parameter pairs a value field, starting Null, with its Set flag, and the
		/// setter updates both together.
		/// </summary>
		protected SqlGuid _fKDevice = SqlGuid.Null;

		/// <summary>
		/// Assigning SqlGuid.Null still sets the flag, so the parameter is then sent as SQL NULL
		/// instead of being left unsupplied.
		/// </summary>
		public SqlGuid PIn_FKDevice
		{
            get { return _fKDevice; }
		    set 
		    {
		        _fKDevice	= value;
				_fKDeviceSet = true;
		    }	 
		}

		protected SqlDateTime _startDate = SqlDateTime.Null;

		public SqlDateTime PIn_StartDate
		{
            get { return _startDate; }
		    set 
		    {
		        _startDate	= value;
				_startDateSet = true;
		    }	 
		}

		protected SqlDateTime _endDate = SqlDateTime.Null;

		public SqlDateTime PIn_EndDate
		{
            get { return _endDate; }
		    set 
		    {
		        _endDate	= value;
				_endDateSet = true;
		    }	 
		}

		protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;

		public SqlInt32 PIn_FKLowTimeInterval
		{
            get { return _fKLowTimeInterval; }
		    set 
		    {
		        _fKLowTimeInterval	= value;
				_fKLowTimeIntervalSet = true;
		    }	 
		}

		protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;

		public SqlInt32 PIn_FKHighTimeInterval
		{
            get { return _fKHighTimeInterval; }
		    set 
		    {
		        _fKHighTimeInterval	= value;
				_fKHighTimeIntervalSet = true;
		    }	 
		}

		protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;

		public SqlInt32 PIn_FKReportPeriodInterval
		{
            get { return _fKReportPeriodInterval; }
		    set 
		    {
		        _fKReportPeriodInterval	= value;
				_fKReportPeriodIntervalSet = true;
		    }	 
		}
		

		/// <summary>
		/// The caller owns the returned reader and must close it. CommandBehavior.CloseConnection
		/// ties the connection's lifetime to the reader, which is why the connection is disposed
		/// here only when no reader is returned.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
        {
            SqlDataReader reader = null;
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_Forecasting_Queue_Group]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter returnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValue.Direction = ParameterDirection.ReturnValue;
				
				SqlParameter prmFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				prmFKDevice.Direction = ParameterDirection.Input;
				// Value is assigned only if the setter ran or the value is non-null. Otherwise
				// Value stays null (not DBNull), which SqlClient treats as not supplied, so the
				// procedure's own default for the parameter applies. For example, an instance with
				// only PIn_StartDate set sends @StartDate and leaves the other five to their
				// defaults.
				if (_fKDeviceSet || ! PIn_FKDevice.IsNull) 
				{
					prmFKDevice.Value = PIn_FKDevice;
				}					
                				

				SqlParameter prmStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				prmStartDate.Direction = ParameterDirection.Input;
				// Same rule as @FKDevice: the parameter is sent when set or non-null, and
				// otherwise left to the procedure default.
				if (_startDateSet || ! PIn_StartDate.IsNull) 
				{
					prmStartDate.Value = PIn_StartDate;
				}					
                				

				SqlParameter prmEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				prmEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || ! PIn_EndDate.IsNull) 
				{
					prmEndDate.Value = PIn_EndDate;
				}					
                				

				SqlParameter prmFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				prmFKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || ! PIn_FKLowTimeInterval.IsNull) 
				{
					prmFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}					
                				

				SqlParameter prmFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				prmFKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || ! PIn_FKHighTimeInterval.IsNull) 
				{
					prmFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}					
                				

				SqlParameter prmFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				prmFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || ! PIn_FKReportPeriodInterval.IsNull) 
				{
					prmFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}					
                // Opened only after every parameter is built; the finally block disposes the
                // connection if Open or the execute call throws.
                cn.Open();
				
                reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (returnValue.Value != null && returnValue.Value != DBNull.Value)
					_returnValue = (int)returnValue.Value;
			}
			finally
			{
				// The command is disposed on every path, but the connection only when no reader
				// came back, for example when Open or ExecuteReader threw.
				cmd.Dispose();
				if (reader == null)
				{
					cn.Dispose();
				}
			}
			return reader;
		}

		public virtual DataSet ExecuteDataSet()
		{
			// A new DataSet is created on every call, so no rows from earlier calls are carried
			// over.
			DataSet ds = new DataSet();
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_Forecasting_Queue_Group]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter returnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValue.Direction = ParameterDirection.ReturnValue;
				
				SqlParameter prmFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				prmFKDevice.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || ! PIn_FKDevice.IsNull) 
				{
					prmFKDevice.Value = PIn_FKDevice;
				}					
                				

				SqlParameter prmStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				prmStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || ! PIn_StartDate.IsNull) 
				{
					prmStartDate.Value = PIn_StartDate;
				}					
                				

				SqlParameter prmEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				prmEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || ! PIn_EndDate.IsNull) 
				{
					prmEndDate.Value = PIn_EndDate;
				}					
                				

				SqlParameter prmFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				prmFKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || ! PIn_FKLowTimeInterval.IsNull) 
				{
					prmFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}					
                				

				SqlParameter prmFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				prmFKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || ! PIn_FKHighTimeInterval.IsNull) 
				{
					prmFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}					
                				

				SqlParameter prmFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				prmFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || ! PIn_FKReportPeriodInterval.IsNull) 
				{
					prmFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}					
                cn.Open();
				
				// Because cn is already open, Fill leaves it open afterwards instead of closing
				// it, and the finally block closes it.
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				// Each result set becomes its own table, named Table, Table1 and so on by the
				// adapter's default naming.
				da.Fill(ds);
				// Only the first table is counted. One result set of 48 rows gives 48; a procedure
				// that returns no result set leaves Tables empty and gives 0.
				if (ds.Tables.Count > 0)
				{
					_recordsAffected = ds.Tables[0].Rows.Count;
				}
				else
				{
					_recordsAffected = 0;
				}
				// Read after Fill has consumed and closed its reader, which is when SqlClient
				// fills in return and output parameters.
				if (returnValue.Value != null && returnValue.Value != DBNull.Value)
					_returnValue = (int)returnValue.Value;
			}
			finally
			{
				// Runs on failure too. If Open itself threw, State is not Open and only the
				// disposals run.
				if (cn.State == ConnectionState.Open)
				{
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}
			return ds;
		}
        				
		/// <summary>
		/// Adds results into a DataSet the caller owns. Both arguments are checked before any
		/// connection or command is created.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			if (ds == null)
			{
				throw new ArgumentNullException("ds is null");
			}
			if (tableName == null || tableName.Length == 0)
			{
				throw new ArgumentNullException("tableName is null or not specified");
			}
			
            SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_Forecasting_Queue_Group]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter returnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValue.Direction = ParameterDirection.ReturnValue;
				
				SqlParameter prmFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				prmFKDevice.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || ! PIn_FKDevice.IsNull) 
				{
					prmFKDevice.Value = PIn_FKDevice;
				}					
                				

				SqlParameter prmStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				prmStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || ! PIn_StartDate.IsNull) 
				{
					prmStartDate.Value = PIn_StartDate;
				}					
                				

				SqlParameter prmEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				prmEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || ! PIn_EndDate.IsNull) 
				{
					prmEndDate.Value = PIn_EndDate;
				}					
                				

				SqlParameter prmFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				prmFKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || ! PIn_FKLowTimeInterval.IsNull) 
				{
					prmFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}					
                				

				SqlParameter prmFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				prmFKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || ! PIn_FKHighTimeInterval.IsNull) 
				{
					prmFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}					
                				

				SqlParameter prmFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				prmFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || ! PIn_FKReportPeriodInterval.IsNull) 
				{
					prmFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}					
                cn.Open();
				
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				// Fill appends to an existing table of this name or creates it, and any further
				// result sets go to tableName1 and so on. For a table that already held 10 rows
				// and no primary key, filling 5 more makes the count below 15.
				da.Fill(ds, tableName);
				// The count comes from the table named tableName, whatever else ds holds.
				if (ds.Tables.Contains(tableName))
				{
					_recordsAffected = ds.Tables[tableName].Rows.Count;
				}
				else
				{
					_recordsAffected = 0;
				}
				if (returnValue.Value != null && returnValue.Value != DBNull.Value)
					_returnValue = (int)returnValue.Value;
					}
			finally 
			{
				if (cn.State == ConnectionState.Open)
				{
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}
		}
        				
		/// <summary>
		/// Uses a plain reader without CloseConnection and copies every record before returning, so
		/// the caller gets a detached collection and no open connection.
		/// </summary>
		public virtual Cmd_proc_Forecasting_Queue_GroupRowCollection Execute()
        {
			Cmd_proc_Forecasting_Queue_GroupRowCollection collection = new Cmd_proc_Forecasting_Queue_GroupRowCollection();
            
			SqlCommand cmd = new SqlCommand();
			
            SqlConnection cn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_Forecasting_Queue_Group]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter returnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValue.Direction = ParameterDirection.ReturnValue;
				
				SqlParameter prmFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				prmFKDevice.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || ! PIn_FKDevice.IsNull) 
				{
					prmFKDevice.Value = PIn_FKDevice;
				}					
                				

				SqlParameter prmStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				prmStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || ! PIn_StartDate.IsNull) 
				{
					prmStartDate.Value = PIn_StartDate;
				}					
                				

				SqlParameter prmEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				prmEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || ! PIn_EndDate.IsNull) 
				{
					prmEndDate.Value = PIn_EndDate;
				}					
                				

				SqlParameter prmFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				prmFKLowTimeInterval.Direction = ParameterDirection.Input;
				if (_fKLowTimeIntervalSet || ! PIn_FKLowTimeInterval.IsNull) 
				{
					prmFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}					
                				

				SqlParameter prmFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				prmFKHighTimeInterval.Direction = ParameterDirection.Input;
				if (_fKHighTimeIntervalSet || ! PIn_FKHighTimeInterval.IsNull) 
				{
					prmFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}					
                				

				SqlParameter prmFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
				prmFKReportPeriodInterval.Direction = ParameterDirection.Input;
				if (_fKReportPeriodIntervalSet || ! PIn_FKReportPeriodInterval.IsNull) 
				{
					prmFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
				}					
                cn.Open();
				
				SqlDataReader reader = cmd.ExecuteReader();
				try
				{
					// One row object per record, so an empty result gives an empty collection,
					// never null.
					while (reader.Read())
					{
						Cmd_proc_Forecasting_Queue_GroupRow row = new Cmd_proc_Forecasting_Queue_GroupRow(reader);
						collection.Add(row); 
					}
				}
				finally
				{
					// Closing in finally releases the reader even if a row load throws.
					// RecordsAffected is read after Close, when the reader reports its final
					// value; if the reader was already closed, the field keeps its previous value.
					if (! reader.IsClosed)
					{
						reader.Close();
						_recordsAffected = reader.RecordsAffected;
					}
				}
				// Read only after the reader is closed, because SqlClient fills the return
				// parameter at that point.
				if (returnValue.Value != null && returnValue.Value != DBNull.Value)
					_returnValue = (int)returnValue.Value;			}
			finally
			{
				if (cn.State == ConnectionState.Open)
				{
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}
			return collection;
		}

	/// <returns>A string that represents the current Command.</returns>
	override public string ToString()
	{
		StringBuilder builder = new StringBuilder(@"exec [dbo].[proc_Forecasting_Queue_Group]");
		builder.Append(String.Format(" '{0}' ,",PIn_FKDevice));
		builder.Append(String.Format(" '{0}' ,",PIn_StartDate));
		builder.Append(String.Format(" '{0}' ,",PIn_EndDate));
		builder.Append(String.Format(" {0} ,",PIn_FKLowTimeInterval));
		builder.Append(String.Format(" {0} ,",PIn_FKHighTimeInterval));
		builder.Append(String.Format(" {0} ",PIn_FKReportPeriodInterval));
		return builder.ToString();
	}
	



		#region Static Convenience Methods

	/// <summary>
	/// executes the command against the supplied database returning a DataReader
	/// </summary>
	/// <param name="connectionString">ConnectionString</param>
	/// <returns>SqlDataReader</returns>
	public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKLowTimeInterval, SqlInt32 fKHighTimeInterval, SqlInt32 fKReportPeriodInterval)
		{
			// The parameterless constructor still calls GetConnectionString before the supplied
			// string replaces it. Every setter runs, so all six flags are true and each argument
			// is sent, with a Null argument going as SQL NULL rather than falling back to the
			// procedure default.
			Cmd_proc_Forecasting_Queue_Group cmd = new Cmd_proc_Forecasting_Queue_Group();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKDevice = fKDevice;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
		// The reader owns the connection exactly as with the instance method. The temporary
		// command, with its ReturnValue, cannot be reached by the caller.
		return cmd.ExecuteReader();
	}

	/// <summary>
	/// executes the command against the supplied database returning a DataSet
	/// </summary>
	/// <param name="connectionString">ConnectionString</param>
	/// <returns>DataSet</returns>
	public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKLowTimeInterval, SqlInt32 fKHighTimeInterval, SqlInt32 fKReportPeriodInterval)
		{
			// Only the DataSet comes back; ReturnValue and RecordsAffected of the temporary
			// instance are discarded.
			Cmd_proc_Forecasting_Queue_Group cmd = new Cmd_proc_Forecasting_Queue_Group();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKDevice = fKDevice;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
		return cmd.ExecuteDataSet();
	}


    /// <summary>
    /// executes the command against the supplied database returning a collection
    /// </summary>
    /// <param name="connectionString">ConnectionString</param>
	/// <returns>Cmd_proc_Forecasting_Queue_GroupRowCollection</returns>
	public static Cmd_proc_Forecasting_Queue_GroupRowCollection Execute(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKLowTimeInterval, SqlInt32 fKHighTimeInterval, SqlInt32 fKReportPeriodInterval)
		{
			// Only the row collection comes back; the temporary instance's ReturnValue and
			// RecordsAffected are discarded.
			Cmd_proc_Forecasting_Queue_Group cmd = new Cmd_proc_Forecasting_Queue_Group();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKDevice = fKDevice;
			cmd.PIn_StartDate = startDate;
			cmd.PIn_EndDate = endDate;
			cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
			cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
			cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
		return cmd.Execute();
	}
		#endregion Static Convenience Methods

	}
}
