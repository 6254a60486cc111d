using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.Commands.Reporting 
{
	/// <summary>
	/// Fields returned from stored proc: proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly
	/// </summary>
	[System.Serializable()]
	public class Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnlyRow
	{
		// Variables for all output columns of proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly

		/// <summary>
		/// Protected member variable corresponding to Pkey
		/// </summary>
		protected System.Data.SqlTypes.SqlGuid _pkey = System.Data.SqlTypes.SqlGuid.Null;

		/// <summary>
		/// Protected member variable corresponding to FKReport
		/// </summary>
		protected System.Data.SqlTypes.SqlInt32 _fKReport = System.Data.SqlTypes.SqlInt32.Null;

		/// <summary>
		/// Protected member variable corresponding to FKSchedule
		/// </summary>
		protected System.Data.SqlTypes.SqlGuid _fKSchedule = System.Data.SqlTypes.SqlGuid.Null;

		/// <summary>
		/// Protected member variable corresponding to RequestDate
		/// </summary>
		protected System.Data.SqlTypes.SqlDateTime _requestDate = System.Data.SqlTypes.SqlDateTime.Null;

		/// <summary>
		/// Protected member variable corresponding to FlatRequestDate
		/// </summary>
		protected System.Data.SqlTypes.SqlDateTime _flatRequestDate = System.Data.SqlTypes.SqlDateTime.Null;

		/// <summary>
		/// Protected member variable corresponding to FKUser
		/// </summary>
		protected System.Data.SqlTypes.SqlGuid _fKUser = System.Data.SqlTypes.SqlGuid.Null;

		/// <summary>
		/// Protected member variable corresponding to FKState
		/// </summary>
		protected System.Data.SqlTypes.SqlInt32 _fKState = System.Data.SqlTypes.SqlInt32.Null;

		/// <summary>
		/// Protected member variable corresponding to FKOutputLanguage
		/// </summary>
		protected System.Data.SqlTypes.SqlInt32 _fKOutputLanguage = System.Data.SqlTypes.SqlInt32.Null;

		/// <summary>
		/// Protected member variable corresponding to DataSetFileName
		/// </summary>
		protected System.Data.SqlTypes.SqlString _dataSetFileName = System.Data.SqlTypes.SqlString.Null;

		/// <summary>
		/// Protected member variable corresponding to ExcelDistIncludeChart
		/// </summary>
		protected System.Data.SqlTypes.SqlBoolean _excelDistIncludeChart = System.Data.SqlTypes.SqlBoolean.Null;

		/// <summary>
		/// Protected member variable corresponding to ExcelDistFKMailGroup
		/// </summary>
		protected System.Data.SqlTypes.SqlGuid _excelDistFKMailGroup = System.Data.SqlTypes.SqlGuid.Null;

		/// <summary>
		/// Protected member variable corresponding to ExcelDistPrintOut
		/// </summary>
		protected System.Data.SqlTypes.SqlBoolean _excelDistPrintOut = System.Data.SqlTypes.SqlBoolean.Null;

		/// <summary>
		/// Protected member variable corresponding to ExcelDistFKPrintState
		/// </summary>
		protected System.Data.SqlTypes.SqlInt32 _excelDistFKPrintState = System.Data.SqlTypes.SqlInt32.Null;

		/// <summary>
		/// Protected member variable corresponding to ExcelDistFKMailState
		/// </summary>
		protected System.Data.SqlTypes.SqlInt32 _excelDistFKMailState = System.Data.SqlTypes.SqlInt32.Null;

		/// <summary>
		/// Protected member variable corresponding to ExcelDistFKMailContact
		/// </summary>
		protected System.Data.SqlTypes.SqlGuid _excelDistFKMailContact = System.Data.SqlTypes.SqlGuid.Null;

		/// <summary>
		/// Protected member variable corresponding to ExcelDistEmailSpecifiedAddress
		/// </summary>
		protected System.Data.SqlTypes.SqlString _excelDistEmailSpecifiedAddress = System.Data.SqlTypes.SqlString.Null;

		/// <summary>
		/// Protected member variable corresponding to FKReportClassifier
		/// </summary>
		protected System.Data.SqlTypes.SqlInt32 _fKReportClassifier = System.Data.SqlTypes.SqlInt32.Null;


		/// <summary>
		/// Default constructor
		/// </summary>
		public Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnlyRow()
		{
		}

		/// <summary>
		/// Constructs a new instance of Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnlyRow and stores values from a data reader
		/// </summary>
		/// <param name="reader">A SqlDataReader returned when executing the cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly command</param>
		public Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnlyRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		/// <summary>
		/// Load values from the specified <see cref="SqlDataReader"/> object into the current instance
		/// </summary>
		/// <param name="reader">A SqlDataReader returned when executing the cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly command</param>
		protected void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader leaves every field at its Null default and raises no error.
			// The caller must already have called Read, because this loads only the current row.
			if (reader != null && !reader.IsClosed)
			{
				// Column 'Pkey'
				if (!reader.IsDBNull(0)) 
				{
					// A DBNull column skips assignment and keeps the SqlGuid.Null default. This is
					// why a row reused through LoadFromReader can keep old values in columns that
					// are null now.
					this._pkey = reader.GetGuid(0);
				}

				// Column 'FKReport'
				if (!reader.IsDBNull(1)) 
				{
					this._fKReport = reader.GetInt32(1);
				}

				// Column 'FKSchedule'
				if (!reader.IsDBNull(2)) 
				{
					this._fKSchedule = reader.GetGuid(2);
				}

				// Column 'RequestDate'
				if (!reader.IsDBNull(3)) 
				{
					this._requestDate = reader.GetDateTime(3);
				}

				// Column 'FlatRequestDate'
				if (!reader.IsDBNull(4)) 
				{
					this._flatRequestDate = reader.GetDateTime(4);
				}

				// Column 'FKUser'
				if (!reader.IsDBNull(5)) 
				{
					this._fKUser = reader.GetGuid(5);
				}

				// Column 'FKState'
				if (!reader.IsDBNull(6)) 
				{
					this._fKState = reader.GetInt32(6);
				}

				// Column 'FKOutputLanguage'
				if (!reader.IsDBNull(7)) 
				{
					this._fKOutputLanguage = reader.GetInt32(7);
				}

				// Column 'DataSetFileName'
				if (!reader.IsDBNull(8)) 
				{
					// A non-null empty string is stored as an empty SqlString, not as
					// SqlString.Null. Callers can tell the two apart with IsNull.
					this._dataSetFileName = reader.GetString(8);
				}

				// Column 'ExcelDistIncludeChart'
				if (!reader.IsDBNull(9)) 
				{
					this._excelDistIncludeChart = reader.GetBoolean(9);
				}

				// Column 'ExcelDistFKMailGroup'
				if (!reader.IsDBNull(10)) 
				{
					this._excelDistFKMailGroup = reader.GetGuid(10);
				}

				// Column 'ExcelDistPrintOut'
				if (!reader.IsDBNull(11)) 
				{
					this._excelDistPrintOut = reader.GetBoolean(11);
				}

				// Column 'ExcelDistFKPrintState'
				if (!reader.IsDBNull(12)) 
				{
					this._excelDistFKPrintState = reader.GetInt32(12);
				}

				// Column 'ExcelDistFKMailState'
				if (!reader.IsDBNull(13)) 
				{
					this._excelDistFKMailState = reader.GetInt32(13);
				}

				// Column 'ExcelDistFKMailContact'
				if (!reader.IsDBNull(14)) 
				{
					this._excelDistFKMailContact = reader.GetGuid(14);
				}

				// Column 'ExcelDistEmailSpecifiedAddress'
				if (!reader.IsDBNull(15)) 
				{
					this._excelDistEmailSpecifiedAddress = reader.GetString(15);
				}

				// Column 'FKReportClassifier'
				if (!reader.IsDBNull(16)) 
				{
					this._fKReportClassifier = reader.GetInt32(16);
				}

			}
		}

		/// <summary>
		/// property corresponding to @pkey value
		/// </summary>
		public System.Data.SqlTypes.SqlGuid Pkey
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

		/// <summary>
		/// property corresponding to @FK_Report value
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 FKReport
		{
			get
			{
				return this._fKReport;
			} 

			set
			{
				this._fKReport = value;
			}
		}

		/// <summary>
		/// property corresponding to @FK_Schedule value
		/// </summary>
		public System.Data.SqlTypes.SqlGuid FKSchedule
		{
			get
			{
				return this._fKSchedule;
			} 

			set
			{
				this._fKSchedule = value;
			}
		}

		/// <summary>
		/// property corresponding to @RequestDate value
		/// </summary>
		public System.Data.SqlTypes.SqlDateTime RequestDate
		{
			get
			{
				return this._requestDate;
			} 

			set
			{
				this._requestDate = value;
			}
		}

		/// <summary>
		/// property corresponding to @FlatRequestDate value
		/// </summary>
		public System.Data.SqlTypes.SqlDateTime FlatRequestDate
		{
			get
			{
				return this._flatRequestDate;
			} 

			set
			{
				this._flatRequestDate = value;
			}
		}

		/// <summary>
		/// property corresponding to @FK_User value
		/// </summary>
		public System.Data.SqlTypes.SqlGuid FKUser
		{
			get
			{
				return this._fKUser;
			} 

			set
			{
				this._fKUser = value;
			}
		}

		/// <summary>
		/// property corresponding to @FK_State value
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 FKState
		{
			get
			{
				return this._fKState;
			} 

			set
			{
				this._fKState = value;
			}
		}

		/// <summary>
		/// property corresponding to @FK_OutputLanguage value
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 FKOutputLanguage
		{
			get
			{
				return this._fKOutputLanguage;
			} 

			set
			{
				this._fKOutputLanguage = value;
			}
		}

		/// <summary>
		/// property corresponding to @DataSetFileName value
		/// </summary>
		public System.Data.SqlTypes.SqlString DataSetFileName
		{
			get
			{
				return this._dataSetFileName;
			} 

			set
			{
				this._dataSetFileName = value;
			}
		}

		/// <summary>
		/// property corresponding to @ExcelDistIncludeChart value
		/// </summary>
		public System.Data.SqlTypes.SqlBoolean ExcelDistIncludeChart
		{
			get
			{
				return this._excelDistIncludeChart;
			} 

			set
			{
				this._excelDistIncludeChart = value;
			}
		}

		/// <summary>
		/// property corresponding to @ExcelDistFKMailGroup value
		/// </summary>
		public System.Data.SqlTypes.SqlGuid ExcelDistFKMailGroup
		{
			get
			{
				return this._excelDistFKMailGroup;
			} 

			set
			{
				this._excelDistFKMailGroup = value;
			}
		}

		/// <summary>
		/// property corresponding to @ExcelDistPrintOut value
		/// </summary>
		public System.Data.SqlTypes.SqlBoolean ExcelDistPrintOut
		{
			get
			{
				return this._excelDistPrintOut;
			} 

			set
			{
				this._excelDistPrintOut = value;
			}
		}

		/// <summary>
		/// property corresponding to @ExcelDistFKPrintState value
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 ExcelDistFKPrintState
		{
			get
			{
				return this._excelDistFKPrintState;
			} 

			set
			{
				this._excelDistFKPrintState = value;
			}
		}

		/// <summary>
		/// property corresponding to @ExcelDistFKMailState value
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 ExcelDistFKMailState
		{
			get
			{
				return this._excelDistFKMailState;
			} 

			set
			{
				this._excelDistFKMailState = value;
			}
		}

		/// <summary>
		/// property corresponding to @ExcelDistFKMailContact value
		/// </summary>
		public System.Data.SqlTypes.SqlGuid ExcelDistFKMailContact
		{
			get
			{
				return this._excelDistFKMailContact;
			} 

			set
			{
				this._excelDistFKMailContact = value;
			}
		}

		/// <summary>
		/// property corresponding to @ExcelDistEmailSpecifiedAddress value
		/// </summary>
		public System.Data.SqlTypes.SqlString ExcelDistEmailSpecifiedAddress
		{
			get
			{
				return this._excelDistEmailSpecifiedAddress;
			} 

			set
			{
				this._excelDistEmailSpecifiedAddress = value;
			}
		}

		/// <summary>
		/// property corresponding to @FK_ReportClassifier value
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 FKReportClassifier
		{
			get
			{
				return this._fKReportClassifier;
			} 

			set
			{
				this._fKReportClassifier = value;
			}
		}

	}


	/// <summary>
	/// Represents the stored procedure proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly.
	/// </summary>
	public class Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly
	{

		/// <summary>
		/// protected member variable holding the value returned by the stored procedure
		/// </summary>
		protected int _returnValue;

		/// <summary>
		/// protected member variable indicating whether the start date parameter was set
		/// </summary>
		protected bool _startDateSet;

		/// <summary>
		/// protected member variable indicating whether the end date parameter was set
		/// </summary>
		protected bool _endDateSet;

		/// <summary>
		/// protected member variable indicating whether the user parameter was set
		/// </summary>
		protected bool _fKUserSet;



		/// <summary>
		/// Default constructor
		/// </summary>
		public Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly() : this(ConnectionUtilty.GetConnectionString())
		{
		}




		/// <summary>
		/// Constructs a new instance of Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly object
		/// </summary>
		public Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly(string connectionString)
		{
			// The string is stored without checks. A null or malformed value fails only when a
			// SqlConnection is created in one of the Execute methods.
			ConnectionString = connectionString;
		}

		/// <summary>
		/// protected member variable corresponding to connectionString 
		/// </summary>
		protected string _connectionString = string.Empty;

		/// <summary>
		/// protected member variable holding the number of records affected
		/// </summary>
		protected int _recordsAffected = -1;

		/// <summary>
		/// protected member variable corresponding to command parameter 
		/// </summary>
		protected System.Data.SqlTypes.SqlDateTime _startDate = System.Data.SqlTypes.SqlDateTime.Null;

		/// <summary>
		/// protected member variable corresponding to command parameter 
		/// </summary>
		protected System.Data.SqlTypes.SqlDateTime _endDate = System.Data.SqlTypes.SqlDateTime.Null;

		/// <summary>
		/// protected member variable corresponding to command parameter 
		/// </summary>
		protected System.Data.SqlTypes.SqlGuid _fKUser = System.Data.SqlTypes.SqlGuid.Null;





		/// <summary>
		/// Gets or sets the connection string used to execute the command
		/// </summary>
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

		/// <summary>
		/// Returns the value returned by the stored procedure when this command was last executed.
		/// </summary>
		public int ReturnValue
		{ 
			// Holds 0 until a run gets a non-null return value, and keeps the last good value if a
			// later run gets none.
			get 
			{
				return this._returnValue;
			}
		}



		/// <summary>
		/// Returns the number of records affected when this stored procedure was last executed
		/// </summary>
		public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}


		/// <summary>
		/// property that represents the parameter @startDate
		/// </summary>
		public System.Data.SqlTypes.SqlDateTime PIn_StartDate
		{
			get
			{
				return _startDate;
			} 

			set
			{
				// The set flag stays true for the life of the instance. There is no way to go back
				// to sending the parameter as not supplied.
				_startDate = value;
				_startDateSet = true;
			}
		}

		/// <summary>
		/// property that represents the parameter @endDate
		/// </summary>
		public System.Data.SqlTypes.SqlDateTime PIn_EndDate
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

		/// <summary>
		/// property that represents the parameter @fKUser
		/// </summary>
		public System.Data.SqlTypes.SqlGuid PIn_FKUser
		{
			get
			{
				return _fKUser;
			} 

			set
			{
				_fKUser = value;
				_fKUserSet = true;
			}
		}



		/// <summary>
		/// Executes the proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly command and returns the resulting SqlDataReader object
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader returnReader = null;

			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(this.ConnectionString);

			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter retValParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				retValParam.Direction = ParameterDirection.ReturnValue;

				SqlParameter startDateParam = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				startDateParam.Direction = ParameterDirection.Input;
				// A parameter left without a Value is sent as not supplied, so the procedure uses
				// its own default. Once the setter has run, even a SqlDateTime.Null is sent
				// explicitly as DBNull.
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					startDateParam.Value = PIn_StartDate;
				}

				SqlParameter endDateParam = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				endDateParam.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					endDateParam.Value = PIn_EndDate;
				}

				SqlParameter fKUserParam = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
				fKUserParam.Direction = ParameterDirection.Input;
				if (_fKUserSet || !PIn_FKUser.IsNull)
				{
					fKUserParam.Value = PIn_FKUser;
				}


				cn.Open();

				// CommandBehavior.CloseConnection hands ownership of the connection to the reader.
				// The caller must close or dispose the returned reader, or the connection stays
				// open and out of the pool.
				returnReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				
				// The return value is read right after ExecuteReader, while the reader is still
				// open; SQL Server sends it only after all result sets are read, so here it is
				// usually still null and _returnValue keeps its earlier value.
				if (retValParam.Value != null && retValParam.Value != System.DBNull.Value)
				{
					this._returnValue = (int)retValParam.Value;
				}

			}
			finally
			{
				// The connection is not disposed here when a reader is returned, because the
				// returned reader still uses it. If Open or ExecuteReader throws, the connection
				// is disposed in this method.
				if (returnReader == null) { cn.Dispose(); }
				cmd.Dispose();
			}

			return returnReader;
		}


		/// <summary>
		/// Executes the proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly command and returns a DataSet containing the resulting records.
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet myDataSet = new DataSet();

			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(this.ConnectionString);

			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter retValParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				retValParam.Direction = ParameterDirection.ReturnValue;

				SqlParameter startDateParam = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				startDateParam.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					startDateParam.Value = PIn_StartDate;
				}

				SqlParameter endDateParam = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				endDateParam.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					endDateParam.Value = PIn_EndDate;
				}

				SqlParameter fKUserParam = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
				fKUserParam.Direction = ParameterDirection.Input;
				if (_fKUserSet || !PIn_FKUser.IsNull)
				{
					fKUserParam.Value = PIn_FKUser;
				}


				cn.Open();

				// The connection is opened before Fill, so the adapter leaves it open after
				// filling. The finally block below is what closes it.
				SqlDataAdapter myDataAdapter = new SqlDataAdapter(cmd);
				myDataAdapter.Fill(myDataSet);
				
				// The count covers only the first table. If the procedure returns no result set,
				// Tables[0] throws IndexOutOfRangeException, and the finally block still releases
				// the connection.
				_recordsAffected = myDataSet.Tables[0].Rows.Count;

				// Retrieve Output Parameters
				if (retValParam.Value != null && retValParam.Value != System.DBNull.Value)
				{
					this._returnValue = (int)retValParam.Value;
				}

			}
			finally
			{
				// Checking the state avoids closing a connection that never opened because Open
				// threw. Dispose is still called in every case.
				if (cn.State == ConnectionState.Open) { cn.Close(); }
				cn.Dispose();
				cmd.Dispose();
			}
			return myDataSet;
		}


		/// <summary>
		/// Executes the proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly command filling the given dataset.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			if (ds == null)
			{
				throw new System.ArgumentNullException("ds is null");
			}
			// An empty name is rejected along with null, though both raise ArgumentNullException.
			// The text passed here becomes the exception's parameter name, not its message.
			if ((tableName == null) || (tableName.Length == 0))
			{
				throw new System.ArgumentNullException("tableName is null or not specified");
			}

			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(this.ConnectionString);

			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter retValParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				retValParam.Direction = ParameterDirection.ReturnValue;

				SqlParameter startDateParam = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				startDateParam.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					startDateParam.Value = PIn_StartDate;
				}

				SqlParameter endDateParam = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				endDateParam.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					endDateParam.Value = PIn_EndDate;
				}

				SqlParameter fKUserParam = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
				fKUserParam.Direction = ParameterDirection.Input;
				if (_fKUserSet || !PIn_FKUser.IsNull)
				{
					fKUserParam.Value = PIn_FKUser;
				}


				cn.Open();

				SqlDataAdapter myDataAdapter = new SqlDataAdapter(cmd);
				myDataAdapter.Fill(ds, tableName);
				
				// Fill may name extra result sets tableName1, tableName2 and so on, so this count
				// reflects only the first. Rows already in that table before the call are counted
				// too.
				_recordsAffected = ds.Tables[tableName].Rows.Count;

				// Retrieve Output Parameters
				if (retValParam.Value != null && retValParam.Value != System.DBNull.Value)
				{
					this._returnValue = (int)retValParam.Value;
				}

			}
			finally
			{
				if (cn.State == ConnectionState.Open) { cn.Close(); }
				cn.Dispose();
				cmd.Dispose();
			}
		}




		/// <summary>
		/// Executes the proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly command and turns the resulting SqlDataReader into a Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnlyRowCollection
		/// </summary>
		public virtual Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnlyRowCollection Execute()
		{
			Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnlyRowCollection collectionToReturn = new Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnlyRowCollection();

			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(this.ConnectionString);

			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter retValParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				retValParam.Direction = ParameterDirection.ReturnValue;

				SqlParameter startDateParam = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				startDateParam.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					startDateParam.Value = PIn_StartDate;
				}

				SqlParameter endDateParam = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				endDateParam.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					endDateParam.Value = PIn_EndDate;
				}

				SqlParameter fKUserParam = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
				fKUserParam.Direction = ParameterDirection.Input;
				if (_fKUserSet || !PIn_FKUser.IsNull)
				{
					fKUserParam.Value = PIn_FKUser;
				}


				cn.Open();

				// There is no CloseConnection here because the connection is closed in the outer
				// finally. The reader must be closed first, since the connection cannot be closed
				// usefully while a reader on it is open.
				SqlDataReader dr = cmd.ExecuteReader();
				try
				{
					while (dr.Read())
					{
						Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnlyRow record = new Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnlyRow(dr);
						collectionToReturn.Add(record);
					}
				}
				finally
				{
					// The reader is closed before the return value is read below, because output
					// and return values are filled in only once the reader is closed.
					if (!dr.IsClosed)
					{
						dr.Close();
						// RecordsAffected is read only after Close, where it holds its final
						// count. For a select-only procedure this is -1, not the number of rows
						// added to the collection.
						_recordsAffected = dr.RecordsAffected;
					}
				}

				// Retrieve Output Parameters
				if (retValParam.Value != null && retValParam.Value != System.DBNull.Value)
				{
					this._returnValue = (int)retValParam.Value;
				}

			}
			finally
			{
				// The connection normally is open here even after the reader closes, since this
				// reader was opened without CloseConnection.
				if (cn.State == ConnectionState.Open) { cn.Close(); }
				cn.Dispose();
				cmd.Dispose();
			}
			return collectionToReturn;
		}


		/// <summary>
		/// Static convenience function to Execute the proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly command and returns the resulting SqlDataReader object
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, System.Data.SqlTypes.SqlDateTime startDate, System.Data.SqlTypes.SqlDateTime endDate, System.Data.SqlTypes.SqlGuid fKUser)
		{
			// This goes through the default constructor, so the configured connection string is
			// looked up first and then replaced by the argument on the next line.
			Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly tmp = new Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly();
			tmp.ConnectionString = connectionString; 
			// Setting the properties marks each parameter as supplied, so a SqlDateTime.Null or
			// SqlGuid.Null passed here reaches the procedure as an explicit DBNull instead of
			// letting it use its default.
			tmp.PIn_StartDate = startDate;
			tmp.PIn_EndDate = endDate;
			tmp.PIn_FKUser = fKUser;
			return tmp.ExecuteReader();
		}

		/// <summary>
		/// Static convenience function to Execute the proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly command returning a DataSet containing the resulting records.
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, System.Data.SqlTypes.SqlDateTime startDate, System.Data.SqlTypes.SqlDateTime endDate, System.Data.SqlTypes.SqlGuid fKUser)
		{
			Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly tmp = new Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly();
			tmp.ConnectionString = connectionString; 
			tmp.PIn_StartDate = startDate;
			tmp.PIn_EndDate = endDate;
			tmp.PIn_FKUser = fKUser;
			return tmp.ExecuteDataSet();
		}

		/// <summary>
		/// Static convenience function to Execute the proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly command and turns the resulting SqlDataReader into a Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnlyRowCollection
		/// </summary>
		public static Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnlyRowCollection Execute(string connectionString, System.Data.SqlTypes.SqlDateTime startDate, System.Data.SqlTypes.SqlDateTime endDate, System.Data.SqlTypes.SqlGuid fKUser)
		{
			Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly tmp = new Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeWithoutScheduleOnly();
			tmp.ConnectionString = connectionString; 
			tmp.PIn_StartDate = startDate;
			tmp.PIn_EndDate = endDate;
			tmp.PIn_FKUser = fKUser;
			return tmp.Execute();
		}
	}
}
