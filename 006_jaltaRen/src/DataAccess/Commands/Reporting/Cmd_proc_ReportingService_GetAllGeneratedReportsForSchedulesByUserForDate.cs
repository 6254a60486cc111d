/*
 * Runs the stored procedure proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDate
 * with a user GUID and a request date. It returns the result as an open reader, a new DataSet,
 * rows added to a caller's DataSet, or a collection of typed row objects. The row class copies one
 * reader record by column position into SqlTypes fields, and Execute builds one such row per
 * record read. Callers set ConnectionString and the two PIn_ inputs on an instance before calling
 * an Execute method, or use the static overloads that do this in one call. Afterwards, ReturnValue
 * and RecordsAffected are read from that same instance.
 */
namespace jaltaRen.DataAccess.Commands.Reporting
{
	#region Using Directives
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;

	#endregion Using Directives

	#region Row Class
	/// <summary>
	/// A row representing return values from the Cmd_proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDate command's execution.
	/// </summary>
	[System.Serializable]
	public class Cmd_proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDateRow
	{
		#region Protected Fields
		/// <summary>
		/// Every field starts as its SqlTypes Null. A column that arrives as DBNull, or a row that
		/// was never loaded, therefore reads back as Null rather than a default such as Guid.Empty
		/// or 0.
		/// </summary>
		protected System.Data.SqlTypes.SqlGuid _pkey = System.Data.SqlTypes.SqlGuid.Null;
		protected System.Data.SqlTypes.SqlInt32 _fKReport = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlGuid _fKSchedule = System.Data.SqlTypes.SqlGuid.Null;
		protected System.Data.SqlTypes.SqlDateTime _requestDate = System.Data.SqlTypes.SqlDateTime.Null;
		protected System.Data.SqlTypes.SqlDateTime _flatRequestDate = System.Data.SqlTypes.SqlDateTime.Null;
		protected System.Data.SqlTypes.SqlGuid _fKUser = System.Data.SqlTypes.SqlGuid.Null;
		protected System.Data.SqlTypes.SqlInt32 _fKState = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _fKOutputLanguage = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlString _dataSetFileName = System.Data.SqlTypes.SqlString.Null;
		protected System.Data.SqlTypes.SqlBoolean _excelDistIncludeChart = System.Data.SqlTypes.SqlBoolean.Null;
		protected System.Data.SqlTypes.SqlGuid _excelDistFKMailGroup = System.Data.SqlTypes.SqlGuid.Null;
		protected System.Data.SqlTypes.SqlBoolean _excelDistPrintOut = System.Data.SqlTypes.SqlBoolean.Null;
		protected System.Data.SqlTypes.SqlInt32 _excelDistFKPrintState = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlInt32 _excelDistFKMailState = System.Data.SqlTypes.SqlInt32.Null;
		protected System.Data.SqlTypes.SqlGuid _excelDistFKMailContact = System.Data.SqlTypes.SqlGuid.Null;
		protected System.Data.SqlTypes.SqlString _excelDistEmailSpecifiedAddress = System.Data.SqlTypes.SqlString.Null;
		protected System.Data.SqlTypes.SqlInt32 _fKReportClassifier = System.Data.SqlTypes.SqlInt32.Null;
		#endregion Protected Fields
		#region Public Constructors
		/// <summary>
		/// Leaves every field Null; values then come only through the property setters.
		/// </summary>
		public Cmd_proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDateRow()
		{
		}
		/// <summary>
		/// Copies the reader's current record, so the caller must already have called Read and got
		/// true; this constructor never advances the reader.
		/// </summary>
		public Cmd_proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDateRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
		#endregion Public Constructors
		#region Protected Methods

		/// <summary>
		/// Reads columns by ordinal 0 through 16, so the procedure's result set must list its
		/// columns in exactly the field order above. A column inserted in front shifts every later
		/// value, and a type change makes the typed getter throw. A null or closed reader is
		/// skipped silently and leaves all fields Null.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			if (reader != null
				&& !reader.IsClosed)
			{
				// Each column is tested for DBNull first because the typed getters throw on a null
				// value; a null column just keeps the field's initial Null.
				if(!reader.IsDBNull(0))
				{
					// The assignments rely on the implicit conversions from Guid, int, DateTime,
					// string and bool to their SqlTypes counterparts.
					_pkey = reader.GetGuid(0);
				}
				if(!reader.IsDBNull(1))
				{
					_fKReport = reader.GetInt32(1);
				}
				if(!reader.IsDBNull(2))
				{
					_fKSchedule = reader.GetGuid(2);
				}
				if(!reader.IsDBNull(3))
				{
					_requestDate = reader.GetDateTime(3);
				}
				if(!reader.IsDBNull(4))
				{
					_flatRequestDate = reader.GetDateTime(4);
				}
				if(!reader.IsDBNull(5))
				{
					_fKUser = reader.GetGuid(5);
				}
				if(!reader.IsDBNull(6))
				{
					_fKState = reader.GetInt32(6);
				}
				if(!reader.IsDBNull(7))
				{
					_fKOutputLanguage = reader.GetInt32(7);
				}
				if(!reader.IsDBNull(8))
				{
					_dataSetFileName = reader.GetString(8);
				}
				if(!reader.IsDBNull(9))
				{
					_excelDistIncludeChart = reader.GetBoolean(9);
				}
				if(!reader.IsDBNull(10))
				{
					_excelDistFKMailGroup = reader.GetGuid(10);
				}
				if(!reader.IsDBNull(11))
				{
					_excelDistPrintOut = reader.GetBoolean(11);
				}
				if(!reader.IsDBNull(12))
				{
					_excelDistFKPrintState = reader.GetInt32(12);
				}
				if(!reader.IsDBNull(13))
				{
					_excelDistFKMailState = reader.GetInt32(13);
				}
				if(!reader.IsDBNull(14))
				{
					_excelDistFKMailContact = reader.GetGuid(14);
				}
				if(!reader.IsDBNull(15))
				{
					_excelDistEmailSpecifiedAddress = reader.GetString(15);
				}
				if(!reader.IsDBNull(16))
				{
					_fKReportClassifier = reader.GetInt32(16);
				}
			}
		}
		#endregion Protected Methods
		#region Public Properties

		/// <summary>
		/// The setters let a row be built or edited by hand; the row holds no link back to the
		/// reader or the database.
		/// </summary>
		public System.Data.SqlTypes.SqlGuid Pkey
		{
			set { _pkey = value; }
			get { return _pkey; }
		}
		public System.Data.SqlTypes.SqlInt32 FKReport
		{
			set { _fKReport = value; }
			get { return _fKReport; }
		}
		public System.Data.SqlTypes.SqlGuid FKSchedule
		{
			set { _fKSchedule = value; }
			get { return _fKSchedule; }
		}
		public System.Data.SqlTypes.SqlDateTime RequestDate
		{
			set { _requestDate = value; }
			get { return _requestDate; }
		}
		public System.Data.SqlTypes.SqlDateTime FlatRequestDate
		{
			set { _flatRequestDate = value; }
			get { return _flatRequestDate; }
		}
		public System.Data.SqlTypes.SqlGuid FKUser
		{
			set { _fKUser = value; }
			get { return _fKUser; }
		}
		public System.Data.SqlTypes.SqlInt32 FKState
		{
			set { _fKState = value; }
			get { return _fKState; }
		}
		public System.Data.SqlTypes.SqlInt32 FKOutputLanguage
		{
			set { _fKOutputLanguage = value; }
			get { return _fKOutputLanguage; }
		}
		public System.Data.SqlTypes.SqlString DataSetFileName
		{
			set { _dataSetFileName = value; }
			get { return _dataSetFileName; }
		}
		public System.Data.SqlTypes.SqlBoolean ExcelDistIncludeChart
		{
			set { _excelDistIncludeChart = value; }
			get { return _excelDistIncludeChart; }
		}
		public System.Data.SqlTypes.SqlGuid ExcelDistFKMailGroup
		{
			set { _excelDistFKMailGroup = value; }
			get { return _excelDistFKMailGroup; }
		}
		public System.Data.SqlTypes.SqlBoolean ExcelDistPrintOut
		{
			set { _excelDistPrintOut = value; }
			get { return _excelDistPrintOut; }
		}
		public System.Data.SqlTypes.SqlInt32 ExcelDistFKPrintState
		{
			set { _excelDistFKPrintState = value; }
			get { return _excelDistFKPrintState; }
		}
		public System.Data.SqlTypes.SqlInt32 ExcelDistFKMailState
		{
			set { _excelDistFKMailState = value; }
			get { return _excelDistFKMailState; }
		}
		public System.Data.SqlTypes.SqlGuid ExcelDistFKMailContact
		{
			set { _excelDistFKMailContact = value; }
			get { return _excelDistFKMailContact; }
		}
		public System.Data.SqlTypes.SqlString ExcelDistEmailSpecifiedAddress
		{
			set { _excelDistEmailSpecifiedAddress = value; }
			get { return _excelDistEmailSpecifiedAddress; }
		}
		public System.Data.SqlTypes.SqlInt32 FKReportClassifier
		{
			set { _fKReportClassifier = value; }
			get { return _fKReportClassifier; }
		}
		#endregion Public Properties
	}
	#endregion Row Class

	#region Command Class

	/// <summary>
	/// One instance keeps its inputs and the results of its latest call in fields, so a second call
	/// on the same instance overwrites ReturnValue and RecordsAffected.
	/// </summary>
	public class Cmd_proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDate
	{
		#region Public Constructors
		/// <summary>
		/// Takes its connection string from ConnectionUtilty.GetConnectionString. The static
		/// helpers also use this constructor and then replace the string, so that call still runs
		/// when a connection string is passed in.
		/// </summary>
		public Cmd_proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDate() : this(ConnectionUtilty.GetConnectionString())
		{
		}
		#endregion Public Constructors

		#region Protected Fields

		/// <summary>
		/// Starts empty, but both constructors assign it before any method can use it.
		/// </summary>
		protected string _connectionString = string.Empty;
		protected int _returnValue;
		/// <summary>
		/// -1 means no call has set a count yet; ExecuteReader never sets it.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// The Set flags record that a setter ran, which tells an explicit Null input apart from an
		/// input never given.
		/// </summary>
		protected bool _fKUserSet;
		protected System.Data.SqlTypes.SqlGuid _fKUser = System.Data.SqlTypes.SqlGuid.Null;
		protected bool _requestDateSet;
		protected System.Data.SqlTypes.SqlDateTime _requestDate = System.Data.SqlTypes.SqlDateTime.Null;

		#endregion Protected Fields

		#region Constructors

		public Cmd_proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDate(string connectionString)
		{
			ConnectionString = connectionString;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Read each time an Execute method creates its connection, so a change affects only later
		/// calls.
		/// </summary>
		public string ConnectionString
		{
			set { _connectionString = value; }
			get { return _connectionString; }
		}
		public int ReturnValue
		{
			get { return _returnValue; }
		}
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}
		public System.Data.SqlTypes.SqlGuid PIn_FKUser
		{
			// Assigning this property, even to SqlGuid.Null, marks the input as given.
			set { _fKUser = value; _fKUserSet = true; }
			get { return _fKUser; }
		}
		public System.Data.SqlTypes.SqlDateTime PIn_requestDate
		{
			set { _requestDate = value; _requestDateSet = true; }
			get { return _requestDate; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// The connection stays open after this returns. CommandBehavior.CloseConnection ties it to
		/// the reader, so the caller must close or dispose the reader to release the connection.
		/// Disposing the command in the finally block does not close the reader. If Open or
		/// ExecuteReader throws, no reader exists and the connection is disposed here.
		/// </summary>
		public virtual System.Data.SqlClient.SqlDataReader ExecuteReader()
		{
			System.Data.SqlClient.SqlDataReader reader = null;

			// Initialize the command
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();

			// Create the Connection
			System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(this.ConnectionString);

			try
			{
				cmd.Connection = cn;
				// With CommandType.StoredProcedure the bracketed name is called as a procedure and
				// parameters are matched by name, not by position.
				cmd.CommandText = "[dbo].[proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDate]";
				cmd.CommandType = CommandType.StoredProcedure;
				// Receives the integer the procedure returns, separate from any result set.
				System.Data.SqlClient.SqlParameter paramReturnValue = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;

				System.Data.SqlClient.SqlParameter paramFKUser = cmd.Parameters.Add("@FKUser", System.Data.SqlDbType.UniqueIdentifier);
				paramFKUser.Direction = ParameterDirection.Input;
				// The field starts Null and only changes through the setter or a subclass, so this
				// is true when the setter ran or a non-Null value is held. Example: PIn_FKUser =
				// SqlGuid.Null sends SQL NULL, while never setting it leaves Value unset, so the
				// procedure's own default for @FKUser applies if it declares one.
				if (this._fKUserSet || !this.PIn_FKUser.IsNull)
				{
					paramFKUser.Value = this.PIn_FKUser;
				}

				System.Data.SqlClient.SqlParameter paramRequestDate = cmd.Parameters.Add("@requestDate", System.Data.SqlDbType.DateTime);
				paramRequestDate.Direction = ParameterDirection.Input;
				// Same rule as @FKUser, applied to the request date.
				if (this._requestDateSet || !this.PIn_requestDate.IsNull)
				{
					paramRequestDate.Value = this.PIn_requestDate;
				}

				// Open the connection
				cn.Open();

				// Get the Reader
				reader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

				// Get the Return Values
				if (paramReturnValue.Value != null && paramReturnValue.Value != System.DBNull.Value)
				{
					// Copied only when the parameter already holds a value at this point;
					// otherwise _returnValue keeps whatever it held before.
					this._returnValue = (int)paramReturnValue.Value;
				}
			}
			finally
			{
				if (reader == null)
				{
					cn.Dispose();
				}
				cmd.Dispose();
			}

			// return
			return reader;
		} // ExecuteReader

		/// <summary>
		/// Fills a new DataSet with every result set the procedure returns, which the adapter names
		/// Table, Table1 and so on. RecordsAffected is set from the first table only.
		/// </summary>
		public virtual System.Data.DataSet ExecuteDataSet()
		{
			System.Data.DataSet ds = new System.Data.DataSet();

			// Initialize the command
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();

			// Create the Connection
			System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(this.ConnectionString);

			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDate]";
				cmd.CommandType = CommandType.StoredProcedure;
				System.Data.SqlClient.SqlParameter paramReturnValue = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;

				System.Data.SqlClient.SqlParameter paramFKUser = cmd.Parameters.Add("@FKUser", System.Data.SqlDbType.UniqueIdentifier);
				paramFKUser.Direction = ParameterDirection.Input;
				if (this._fKUserSet || !this.PIn_FKUser.IsNull)
				{
					paramFKUser.Value = this.PIn_FKUser;
				}

				System.Data.SqlClient.SqlParameter paramRequestDate = cmd.Parameters.Add("@requestDate", System.Data.SqlDbType.DateTime);
				paramRequestDate.Direction = ParameterDirection.Input;
				if (this._requestDateSet || !this.PIn_requestDate.IsNull)
				{
					paramRequestDate.Value = this.PIn_requestDate;
				}

				// Open the connection
				cn.Open();

				// Get the DataSet
				System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
				// Because the connection is already open, Fill leaves it open instead of opening
				// and closing it itself; the finally block closes it.
				da.Fill(ds);
				// Example: a first result set of 5 rows sets RecordsAffected to 5, whatever the
				// later tables hold.
				this._recordsAffected = ds.Tables[0].Rows.Count;

				// Get the Return Values
				if (paramReturnValue.Value != null && paramReturnValue.Value != System.DBNull.Value)
				{
					// Fill has read its results through to the end and closed its own reader by
					// now, so the return value can be read here.
					this._returnValue = (int)paramReturnValue.Value;
				}
			}
			finally
			{
                // Close runs only if Open succeeded, while Dispose runs in every case. An
                // exception from Open or Fill still reaches the caller after this cleanup.
                if (cn.State == ConnectionState.Open)
                {
                	cn.Close();
                }
				cn.Dispose();
				cmd.Dispose();
			}

			// return
			return ds;
		} // ExecuteDataSet

		/// <summary>
		/// Adds the procedure's results to the caller's DataSet instead of creating one. The first
		/// result set goes into tableName and any later ones into tableName1, tableName2 and so on.
		/// If a table of that name already exists, the rows are added to it. Example: 3 existing
		/// rows plus 4 fetched rows give RecordsAffected 7.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			// Both checks run before any connection is created, so a bad argument costs no
			// database round trip; an empty tableName is rejected just like null.
			if (ds == null)
			{
				throw new System.ArgumentNullException("ds is null");
			}
			if (tableName == null || tableName.Length == 0)
			{
				throw new System.ArgumentNullException("tableName is null or not specified");
			}

			// Initialize the command
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();

			// Create the Connection
			System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(this.ConnectionString);

			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDate]";
				cmd.CommandType = CommandType.StoredProcedure;
				System.Data.SqlClient.SqlParameter paramReturnValue = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;

				System.Data.SqlClient.SqlParameter paramFKUser = cmd.Parameters.Add("@FKUser", System.Data.SqlDbType.UniqueIdentifier);
				paramFKUser.Direction = ParameterDirection.Input;
				if (this._fKUserSet || !this.PIn_FKUser.IsNull)
				{
					paramFKUser.Value = this.PIn_FKUser;
				}

				System.Data.SqlClient.SqlParameter paramRequestDate = cmd.Parameters.Add("@requestDate", System.Data.SqlDbType.DateTime);
				paramRequestDate.Direction = ParameterDirection.Input;
				if (this._requestDateSet || !this.PIn_requestDate.IsNull)
				{
					paramRequestDate.Value = this.PIn_requestDate;
				}

				// Open the connection
				cn.Open();

				// Fill the DataSet
				System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
				da.Fill(ds, tableName);
				// Counts the rows of the table just filled under tableName.
				this._recordsAffected = ds.Tables[tableName].Rows.Count;

				// Get the Return Values
				if (paramReturnValue.Value != null && paramReturnValue.Value != System.DBNull.Value)
				{
					this._returnValue = (int)paramReturnValue.Value;
				}
			}
			finally
			{
                // Same cleanup as ExecuteDataSet: Close only if open, then Dispose the connection
                // and the command whatever happened.
                if (cn.State == ConnectionState.Open)
                {
                	cn.Close();
                }
				cn.Dispose();
				cmd.Dispose();
			}

			// return
			return;
		} // FillDataSet

		/// <summary>
		/// Reads the result through a plain reader and turns each record into a row object. Only
		/// the first result set is read; any later ones are discarded when the reader closes.
		/// </summary>
		public virtual Cmd_proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDateRowCollection Execute()
		{
			Cmd_proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDateRowCollection coll = new Cmd_proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDateRowCollection();

			// Initialize the command
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();

			// Create the Connection
			System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(this.ConnectionString);

			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDate]";
				cmd.CommandType = CommandType.StoredProcedure;
				System.Data.SqlClient.SqlParameter paramReturnValue = cmd.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;

				System.Data.SqlClient.SqlParameter paramFKUser = cmd.Parameters.Add("@FKUser", System.Data.SqlDbType.UniqueIdentifier);
				paramFKUser.Direction = ParameterDirection.Input;
				if (this._fKUserSet || !this.PIn_FKUser.IsNull)
				{
					paramFKUser.Value = this.PIn_FKUser;
				}

				System.Data.SqlClient.SqlParameter paramRequestDate = cmd.Parameters.Add("@requestDate", System.Data.SqlDbType.DateTime);
				paramRequestDate.Direction = ParameterDirection.Input;
				if (this._requestDateSet || !this.PIn_requestDate.IsNull)
				{
					paramRequestDate.Value = this.PIn_requestDate;
				}

				// Open the connection
				cn.Open();

				// Get the Reader
				System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader();
				// The reader is opened without CloseConnection because this method closes the
				// connection itself in the outer finally once the reader is done.
				try
				{
					while (reader.Read())
					{
						// Each row copies the current record at once, so moving the reader on does
						// not change rows already added to coll.
						Cmd_proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDateRow row = new Cmd_proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDateRow(reader);
						coll.Add(row);
					}
				}
				finally
				{
					// The reader is closed before RecordsAffected is read because the count is
					// final only after closing. It counts rows changed by insert, update or delete
					// statements in the procedure and is -1 when it only selects, so it is not the
					// number of rows in coll.
					if (!reader.IsClosed)
					{
						reader.Close();
						this._recordsAffected = reader.RecordsAffected;
					}
				}

				// Get the Return Values
				if (paramReturnValue.Value != null && paramReturnValue.Value != System.DBNull.Value)
				{
					// Return values reach the parameter once the reader is closed, and the inner
					// finally has already closed it.
					this._returnValue = (int)paramReturnValue.Value;
				}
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

			// return
			return coll;
		} // Execute

		/// <summary>
		/// Builds a fresh command and always sets both inputs, so both are sent even when Null; no
		/// procedure default applies on this path. The caller owns the returned reader and must
		/// close it to release the connection.
		/// </summary>
		public static System.Data.SqlClient.SqlDataReader ExecuteReader(string connectionString, System.Data.SqlTypes.SqlGuid fKUser, System.Data.SqlTypes.SqlDateTime requestDate)
		{
			Cmd_proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDate command = new Cmd_proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDate();
			command.PIn_FKUser = fKUser;
			command.PIn_requestDate = requestDate;
			command.ConnectionString = connectionString;

			return command.ExecuteReader();
		} // ExecuteReader

		/// <summary>
		/// Same setup as the static ExecuteReader. Only the DataSet is returned; the command, and
		/// with it ReturnValue and RecordsAffected, is dropped.
		/// </summary>
		public static System.Data.DataSet ExecuteDataSet(string connectionString, System.Data.SqlTypes.SqlGuid fKUser, System.Data.SqlTypes.SqlDateTime requestDate)
		{
			Cmd_proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDate command = new Cmd_proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDate();
			command.PIn_FKUser = fKUser;
			command.PIn_requestDate = requestDate;
			command.ConnectionString = connectionString;

			return command.ExecuteDataSet();
		} // ExecuteDataSet

		/// <summary>
		/// Same setup again. The connection is closed before this returns, but the command's
		/// ReturnValue and RecordsAffected are not available to the caller.
		/// </summary>
		public static Cmd_proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDateRowCollection Execute(string connectionString, System.Data.SqlTypes.SqlGuid fKUser, System.Data.SqlTypes.SqlDateTime requestDate)
		{
			Cmd_proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDate command = new Cmd_proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDate();
			command.PIn_FKUser = fKUser;
			command.PIn_requestDate = requestDate;
			command.ConnectionString = connectionString;

			return command.Execute();
		} // Execute

		#endregion Methods

	} // Cmd_proc_ReportingService_GetAllGeneratedReportsForSchedulesByUserForDate
	#endregion Command Class

} // jaltaRen.DataAccess.Commands.Reporting
