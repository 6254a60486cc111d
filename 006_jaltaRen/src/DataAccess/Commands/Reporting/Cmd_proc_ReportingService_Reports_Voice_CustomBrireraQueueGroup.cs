/*
 * Runs one stored procedure with a queue-group id and a start and end date, and returns its rows
 * in one of four forms: an open SqlDataReader, a new DataSet, a caller-supplied DataSet table, or
 * a collection of typed row objects. Callers set the PIn_ properties on an instance, then call one
 * execute method. That method builds a fresh command, opens a connection, and records ReturnValue
 * and RecordsAffected on the instance. The static overloads do the same in a single call. Each
 * typed row reads only the first two columns of a result row, by position.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using jaltaRen.Common;
namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <summary>
	/// One result row: an integer key from column 0 and a description string from column 1. A
	/// column that comes back as NULL leaves its field at the Sql type's Null value instead of
	/// throwing.
	/// </summary>
	[System.Serializable]
	public class Cmd_proc_ReportingService_Reports_Voice_CustomBrireraQueueGroupRow
	{
		protected SqlInt32 _pkey = SqlInt32.Null;
		protected SqlString _stateDescription = SqlString.Null;

		public Cmd_proc_ReportingService_Reports_Voice_CustomBrireraQueueGroupRow()
		{
		}

		/// <summary>
		/// Reads the reader's current row, so the caller must have called Read() first, as Execute
		/// does.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_CustomBrireraQueueGroupRow(SqlDataReader reader)
		{
			this.LoadFromReader(reader);
		}

		protected void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader leaves both fields at Null rather than raising an error.
			if (reader != null && ! reader.IsClosed) 
			{
				if (! reader.IsDBNull(0))
					_pkey = (SqlInt32)reader.GetInt32(0);

				if (! reader.IsDBNull(1))
					_stateDescription = (SqlString)reader.GetString(1);
			}
		}

		public SqlInt32 Pkey
		{
			get
			{
				return this._pkey;
			}
			set
			{
				this._pkey = value;
			}
		}

		public SqlString StateDescription
		{
			get
			{
				return this._stateDescription;
			}
			set
			{
				this._stateDescription = value;
			}
		}

	}

	public class Cmd_proc_ReportingService_Reports_Voice_CustomBrireraQueueGroup
	{
		protected string _connectionString = string.Empty;
		/// <summary>
		/// Stays -1 until an execute method that counts rows has run.
		/// </summary>
		protected int _recordsAffected = -1;
		protected int _returnValue;
		protected SqlGuid _fKQueueGroup = SqlGuid.Null;
		/// <summary>
		/// These Set flags record that a setter ran, even when the value assigned was Null. The
		/// execute methods use them to tell an explicit Null from a parameter that was never
		/// touched.
		/// </summary>
		protected bool _fKQueueGroupSet = false;
		protected SqlDateTime _startDate = SqlDateTime.Null;
		protected bool _startDateSet = false;
		protected SqlDateTime _endDate = SqlDateTime.Null;
		protected bool _endDateSet = false;

		/// <summary>
		/// Takes the shared connection string from ConnectionUtilty; the other constructor lets a
		/// caller supply its own.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_CustomBrireraQueueGroup() : this(ConnectionUtilty.GetConnectionString())
		{
		}

		public Cmd_proc_ReportingService_Reports_Voice_CustomBrireraQueueGroup(string connectionString)
		{
			this.ConnectionString = connectionString;
		}

		public string ConnectionString
		{
			get
			{
				return this._connectionString;
			}
			set
			{
				this._connectionString = value;
			}
		}

		public int ReturnValue
		{
			get
			{
				return this._returnValue;
			}
		}

		public int RecordsAffected
		{
			get
			{
				return this._recordsAffected;
			}
		}

		public SqlGuid PIn_FKQueueGroup
		{
			get
			{
				return this._fKQueueGroup;
			}
			set
			{
				_fKQueueGroup = value;
				_fKQueueGroupSet = true;
			}
		}

		public SqlDateTime PIn_StartDate
		{
			get
			{
				return this._startDate;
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
				return this._endDate;
			}
			set
			{
				_endDate = value;
				_endDateSet = true;
			}
		}

		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader reader = null;
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(this.ConnectionString);

			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBrireraQueueGroup]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter paramReturnValue = cmd.Parameters.Add( "@RETURN_VALUE", SqlDbType.Int );
				paramReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter paramFKQueueGroup = cmd.Parameters.Add( "@FKQueueGroup", SqlDbType.UniqueIdentifier );
				paramFKQueueGroup.Direction = ParameterDirection.Input;
				// A value is assigned if the setter ran or the value is non-null. A parameter that
				// was never set and is still Null keeps its unassigned Value instead of receiving
				// SqlGuid.Null. The same rule applies to the two date parameters.
				if (_fKQueueGroupSet || ! this.PIn_FKQueueGroup.IsNull) 
				{
					paramFKQueueGroup.Value = this.PIn_FKQueueGroup;
				}

				SqlParameter paramStartDate = cmd.Parameters.Add( "@StartDate", SqlDbType.DateTime );
				paramStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || ! this.PIn_StartDate.IsNull) 
				{
					paramStartDate.Value = this.PIn_StartDate;
				}

				SqlParameter paramEndDate = cmd.Parameters.Add( "@EndDate", SqlDbType.DateTime );
				paramEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || ! this.PIn_EndDate.IsNull) 
				{
					paramEndDate.Value = this.PIn_EndDate;
				}

				conn.Open();
				// CloseConnection hands the open connection to the returned reader. The caller
				// owns that reader and must close it, or the connection stays open. That is also
				// why this method disposes the connection only when no reader is returned.
				reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				// _returnValue only changes when the return parameter holds a real value, so
				// otherwise it keeps the result of an earlier call on this instance.
				if (paramReturnValue.Value != null && paramReturnValue.Value != System.DBNull.Value)
				{
					this._returnValue = (int)paramReturnValue.Value;
				}
			}
			finally
			{
				// The command can be disposed right away, because the returned reader keeps its
				// own hold on the connection.
				cmd.Dispose();
				if (reader == null)
				{
					conn.Dispose();
				}
			}
			return reader;
		}

		public virtual DataSet ExecuteDataSet()
		{
			DataSet ds = new DataSet();
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(this.ConnectionString);
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBrireraQueueGroup]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter paramReturnValue = cmd.Parameters.Add( "@RETURN_VALUE", SqlDbType.Int );
				paramReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter paramFKQueueGroup = cmd.Parameters.Add( "@FKQueueGroup", SqlDbType.UniqueIdentifier );
				paramFKQueueGroup.Direction = ParameterDirection.Input;
				if (_fKQueueGroupSet || ! this.PIn_FKQueueGroup.IsNull) 
				{
					paramFKQueueGroup.Value = this.PIn_FKQueueGroup;
				}

				SqlParameter paramStartDate = cmd.Parameters.Add( "@StartDate", SqlDbType.DateTime );
				paramStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || ! this.PIn_StartDate.IsNull) 
				{
					paramStartDate.Value = this.PIn_StartDate;
				}

				SqlParameter paramEndDate = cmd.Parameters.Add( "@EndDate", SqlDbType.DateTime );
				paramEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || ! this.PIn_EndDate.IsNull) 
				{
					paramEndDate.Value = this.PIn_EndDate;
				}

				conn.Open();
				// The adapter runs the already-built command as its select command. Fill puts the
				// procedure's first result set in Tables[0].
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(ds);
				// Counts the rows of the first table only, and needs the procedure to return at
				// least one result set. For example, 12 rows in the first result set give
				// RecordsAffected = 12.
				_recordsAffected = ds.Tables[0].Rows.Count;
				if (paramReturnValue.Value != null && paramReturnValue.Value != System.DBNull.Value)
				{
					this._returnValue = (int)paramReturnValue.Value;
				}
			}
			finally
			{
				// Runs whether Fill succeeded or threw, so the connection is closed and released
				// in both cases.
				if (conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
				conn.Dispose();
				cmd.Dispose();
			}
			return ds;
		}

		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			// Both checks run before any connection is created, so bad arguments never reach the
			// database.
			if (ds == null)
			{
				throw new System.ArgumentNullException("ds is null");
			}

			if (tableName == null || tableName.Length == 0)
			{
				throw new System.ArgumentNullException("tableName is null or not specified");
			}

			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(this.ConnectionString);
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBrireraQueueGroup]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter paramReturnValue = cmd.Parameters.Add( "@RETURN_VALUE", SqlDbType.Int );
				paramReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter paramFKQueueGroup = cmd.Parameters.Add( "@FKQueueGroup", SqlDbType.UniqueIdentifier );
				paramFKQueueGroup.Direction = ParameterDirection.Input;
				if (_fKQueueGroupSet || ! this.PIn_FKQueueGroup.IsNull) 
				{
					paramFKQueueGroup.Value = this.PIn_FKQueueGroup;
				}

				SqlParameter paramStartDate = cmd.Parameters.Add( "@StartDate", SqlDbType.DateTime );
				paramStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || ! this.PIn_StartDate.IsNull) 
				{
					paramStartDate.Value = this.PIn_StartDate;
				}

				SqlParameter paramEndDate = cmd.Parameters.Add( "@EndDate", SqlDbType.DateTime );
				paramEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || ! this.PIn_EndDate.IsNull) 
				{
					paramEndDate.Value = this.PIn_EndDate;
				}

				conn.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				// Fill adds rows to the table with this name, creating it if it does not exist.
				// Rows already in the table stay.
				da.Fill(ds, tableName);
				// Counts the named table's rows, including any that were already in the caller's
				// DataSet before this call. If that table is absent, it falls back to Tables[0].
				_recordsAffected = ds.Tables.Contains(tableName) ? ds.Tables[tableName].Rows.Count : ds.Tables[0].Rows.Count;
				if (paramReturnValue.Value != null && paramReturnValue.Value != System.DBNull.Value)
				{
					this._returnValue = (int)paramReturnValue.Value;
				}

			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
				conn.Dispose();
				cmd.Dispose();
			}
		}

		/// <summary>
		/// Materialises every row into the typed collection and closes the reader before returning.
		/// Nothing stays open afterwards, unlike ExecuteReader.
		/// </summary>
		public virtual Cmd_proc_ReportingService_Reports_Voice_CustomBrireraQueueGroupRowCollection Execute()
		{
			jaltaRen.DataAccess.Commands.Reporting.Cmd_proc_ReportingService_Reports_Voice_CustomBrireraQueueGroupRowCollection rowCollection = new Cmd_proc_ReportingService_Reports_Voice_CustomBrireraQueueGroupRowCollection();
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(this.ConnectionString);
			try
			{
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBrireraQueueGroup]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter paramReturnValue = cmd.Parameters.Add( "@RETURN_VALUE", SqlDbType.Int );
				paramReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter paramFKQueueGroup = cmd.Parameters.Add( "@FKQueueGroup", SqlDbType.UniqueIdentifier );
				paramFKQueueGroup.Direction = ParameterDirection.Input;
				if (_fKQueueGroupSet || ! this.PIn_FKQueueGroup.IsNull) 
				{
					paramFKQueueGroup.Value = this.PIn_FKQueueGroup;
				}

				SqlParameter paramStartDate = cmd.Parameters.Add( "@StartDate", SqlDbType.DateTime );
				paramStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || ! this.PIn_StartDate.IsNull) 
				{
					paramStartDate.Value = this.PIn_StartDate;
				}

				SqlParameter paramEndDate = cmd.Parameters.Add( "@EndDate", SqlDbType.DateTime );
				paramEndDate.Direction = ParameterDirection.Input;
				if (_endDateSet || ! this.PIn_EndDate.IsNull) 
				{
					paramEndDate.Value = this.PIn_EndDate;
				}

				conn.Open();
				// No CommandBehavior is passed here, because this method closes the connection
				// itself in the outer finally.
				SqlDataReader reader = cmd.ExecuteReader();
				try
				{
					while (reader.Read()) 
					{
						// Each row copies columns 0 and 1 of the current record. Extra columns are
						// ignored.
						Cmd_proc_ReportingService_Reports_Voice_CustomBrireraQueueGroupRow row = new Cmd_proc_ReportingService_Reports_Voice_CustomBrireraQueueGroupRow(reader);
						rowCollection.Add(row);
					}
				}
				finally
				{
					// Closing the reader first lets RecordsAffected be read. For a procedure that
					// only selects, ADO.NET reports -1 here, not the row count.
					if (! reader.IsClosed)
					{
						reader.Close();
						this._recordsAffected = reader.RecordsAffected;
					}
				}
				// Read after the reader is closed.
				if (paramReturnValue.Value != null && paramReturnValue.Value != System.DBNull.Value)
				{
					this._returnValue = (int)paramReturnValue.Value;
				}
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
				conn.Dispose();
				cmd.Dispose();
			}
			return rowCollection;
		}

		/// <summary>
		/// The default constructor still calls ConnectionUtilty.GetConnectionString(); the argument
		/// then replaces that value. All three setters run here, so their Set flags are true and
		/// Null arguments are sent as explicit values. The returned reader keeps the connection
		/// open until the caller closes it.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKQueueGroup, SqlDateTime startDate, SqlDateTime endDate)
		{
			Cmd_proc_ReportingService_Reports_Voice_CustomBrireraQueueGroup obj = new Cmd_proc_ReportingService_Reports_Voice_CustomBrireraQueueGroup();
			obj.ConnectionString = connectionString;
			obj.PIn_FKQueueGroup = fKQueueGroup;
			obj.PIn_StartDate = startDate;
			obj.PIn_EndDate = endDate;
			return obj.ExecuteReader();
		}

		/// <summary>
		/// Same setup as the reader overload. Here the connection is closed before the DataSet is
		/// returned, and the instance with its ReturnValue is discarded.
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKQueueGroup, SqlDateTime startDate, SqlDateTime endDate)
		{
			Cmd_proc_ReportingService_Reports_Voice_CustomBrireraQueueGroup obj = new Cmd_proc_ReportingService_Reports_Voice_CustomBrireraQueueGroup();
			obj.ConnectionString = connectionString;
			obj.PIn_FKQueueGroup = fKQueueGroup;
			obj.PIn_StartDate = startDate;
			obj.PIn_EndDate = endDate;
			return obj.ExecuteDataSet();
		}

		/// <summary>
		/// Same setup again, returning the typed row collection. The return value and affected
		/// count stay on the discarded instance, so callers who need them must use an instance
		/// instead.
		/// </summary>
		public static Cmd_proc_ReportingService_Reports_Voice_CustomBrireraQueueGroupRowCollection Execute(string connectionString, SqlGuid fKQueueGroup, SqlDateTime startDate, SqlDateTime endDate)
		{
			Cmd_proc_ReportingService_Reports_Voice_CustomBrireraQueueGroup obj = new Cmd_proc_ReportingService_Reports_Voice_CustomBrireraQueueGroup();
			obj.ConnectionString = connectionString;
			obj.PIn_FKQueueGroup = fKQueueGroup;
			obj.PIn_StartDate = startDate;
			obj.PIn_EndDate = endDate;
			return obj.Execute();
		}
	}
}
