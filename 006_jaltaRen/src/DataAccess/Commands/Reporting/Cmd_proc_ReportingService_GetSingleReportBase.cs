/*
 * Runs the stored procedure [dbo].[proc_ReportingService_GetSingleReportBase] with one
 * uniqueidentifier input, @reportID, and returns its rows in one of four forms: an open
 * SqlDataReader, a new DataSet, a table in a DataSet the caller supplies, or a typed row
 * collection. Each instance method builds a fresh command and connection from ConnectionString,
 * adds the return-value parameter and @reportID, opens the connection and runs the procedure. The
 * static overloads create a temporary instance, set its connection string and report ID, and then
 * call the matching instance method. After a run, ReturnValue and RecordsAffected hold that run's
 * outputs, so they must be read from the same instance. The row class maps the 17 columns of one
 * result row, by position, into Sql* fields that can hold NULL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <summary>
	/// Holds one result row of the procedure. Every field starts as its Sql*.Null value and keeps
	/// it unless the reader supplies a non-NULL value, so a NULL column stays distinguishable from
	/// a real 0, false or empty value.
	/// </summary>
	[Serializable()]
	public class Cmd_proc_ReportingService_GetSingleReportBaseRow
	{
		#region Constructors

		/// <summary>
		/// Leaves every property Null, for building a row by hand instead of from a reader.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleReportBaseRow ()
		{
		}

		/// <summary>
		/// Copies the reader's current row. The caller must already have called Read() so that the
		/// reader is on a row, as Execute does.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleReportBaseRow (SqlDataReader reader)
		{
			LoadFromReader (reader);
		}

		#endregion





		/// <summary>
		/// Reads columns strictly by position, 0 through 16, so the procedure's column order and
		/// types must match this mapping. If a column moves, the value lands in the wrong field, or
		/// the typed getter throws InvalidCastException when the types differ.
		/// </summary>
		protected   void LoadFromReader (SqlDataReader reader)
		{	
			// A null or closed reader is skipped without an error, and every field stays Null.
			if (((reader != null) && ( ! reader.IsClosed)))
			{
				// Each column is checked with IsDBNull first because the typed getters throw on a
				// NULL value. For a NULL column, the field keeps its Null initializer.
				if ( ! reader.IsDBNull(0))
					_pkey = reader.GetGuid(0);
				if ( ! reader.IsDBNull(1))
					_fKReport = reader.GetInt32(1);
				if ( ! reader.IsDBNull(2))
					_fKSchedule = reader.GetGuid(2);
				if ( ! reader.IsDBNull(3))
					_requestDate = reader.GetDateTime(3);
				if ( ! reader.IsDBNull(4))
					_flatRequestDate = reader.GetDateTime(4);
				if ( ! reader.IsDBNull(5))
					_fKUser = reader.GetGuid(5);
				if ( ! reader.IsDBNull(6))
					_fKState = reader.GetInt32(6);
				if ( ! reader.IsDBNull(7))
					_fKOutputLanguage = reader.GetInt32(7);
				if ( ! reader.IsDBNull(8))
					_dataSetFileName = reader.GetString(8);
				if ( ! reader.IsDBNull(9))
					_excelDistIncludeChart = reader.GetBoolean(9);
				if ( ! reader.IsDBNull(10))
					_excelDistFKMailGroup = reader.GetGuid(10);
				if ( ! reader.IsDBNull(11))
					_excelDistPrintOut = reader.GetBoolean(11);
				if ( ! reader.IsDBNull(12))
					_excelDistFKPrintState = reader.GetInt32(12);
				if ( ! reader.IsDBNull(13))
					_excelDistFKMailState = reader.GetInt32(13);
				if ( ! reader.IsDBNull(14))
					_excelDistFKMailContact = reader.GetGuid(14);
				if ( ! reader.IsDBNull(15))
					_excelDistEmailSpecifiedAddress = reader.GetString(15);
				if ( ! reader.IsDBNull(16))
					_fKReportClassifier = reader.GetInt32(16);
			}	
		}




		#region Members

		/// <summary>
		/// Sql* types keep a database NULL as IsNull instead of turning it into Guid.Empty, 0,
		/// false or DateTime.MinValue.
		/// </summary>
		protected SqlGuid				_pkey = SqlGuid.Null;
		protected SqlInt32				_fKReport = SqlInt32.Null;
		protected SqlGuid				_fKSchedule = SqlGuid.Null;
		protected SqlDateTime				_requestDate = SqlDateTime.Null;
		protected SqlDateTime				_flatRequestDate = SqlDateTime.Null;
		protected SqlGuid				_fKUser = SqlGuid.Null;
		protected SqlInt32				_fKState = SqlInt32.Null;
		protected SqlInt32				_fKOutputLanguage = SqlInt32.Null;
		protected SqlString				_dataSetFileName = SqlString.Null;
		protected SqlBoolean				_excelDistIncludeChart = SqlBoolean.Null;
		protected SqlGuid				_excelDistFKMailGroup = SqlGuid.Null;
		protected SqlBoolean				_excelDistPrintOut = SqlBoolean.Null;
		protected SqlInt32				_excelDistFKPrintState = SqlInt32.Null;
		protected SqlInt32				_excelDistFKMailState = SqlInt32.Null;
		protected SqlGuid				_excelDistFKMailContact = SqlGuid.Null;
		protected SqlString				_excelDistEmailSpecifiedAddress = SqlString.Null;
		protected SqlInt32				_fKReportClassifier = SqlInt32.Null;

						
		#endregion


		#region Properties

		/// <summary>
		/// These properties only pass values through, with no checks; setters accept any value,
		/// including Null.
		/// </summary>
		public SqlGuid Pkey
		{
			get
			{
				return _pkey;
			}

			set
			{
				_pkey = value;
			}
		
		}
			
		public SqlInt32 FKReport
		{
			get
			{
				return _fKReport;
			}

			set
			{
				_fKReport = value;
			}
		
		}
			
		public SqlGuid FKSchedule
		{
			get
			{
				return _fKSchedule;
			}

			set
			{
				_fKSchedule = value;
			}
		
		}
			
		public SqlDateTime RequestDate
		{
			get
			{
				return _requestDate;
			}

			set
			{
				_requestDate = value;
			}
		
		}
			
		public SqlDateTime FlatRequestDate
		{
			get
			{
				return _flatRequestDate;
			}

			set
			{
				_flatRequestDate = value;
			}
		
		}
			
		public SqlGuid FKUser
		{
			get
			{
				return _fKUser;
			}

			set
			{
				_fKUser = value;
			}
		
		}
			
		public SqlInt32 FKState
		{
			get
			{
				return _fKState;
			}

			set
			{
				_fKState = value;
			}
		
		}
			
		public SqlInt32 FKOutputLanguage
		{
			get
			{
				return _fKOutputLanguage;
			}

			set
			{
				_fKOutputLanguage = value;
			}
		
		}
			
		public SqlString DataSetFileName
		{
			get
			{
				return _dataSetFileName;
			}

			set
			{
				_dataSetFileName = value;
			}
		
		}
			
		public SqlBoolean ExcelDistIncludeChart
		{
			get
			{
				return _excelDistIncludeChart;
			}

			set
			{
				_excelDistIncludeChart = value;
			}
		
		}
			
		public SqlGuid ExcelDistFKMailGroup
		{
			get
			{
				return _excelDistFKMailGroup;
			}

			set
			{
				_excelDistFKMailGroup = value;
			}
		
		}
			
		public SqlBoolean ExcelDistPrintOut
		{
			get
			{
				return _excelDistPrintOut;
			}

			set
			{
				_excelDistPrintOut = value;
			}
		
		}
			
		public SqlInt32 ExcelDistFKPrintState
		{
			get
			{
				return _excelDistFKPrintState;
			}

			set
			{
				_excelDistFKPrintState = value;
			}
		
		}
			
		public SqlInt32 ExcelDistFKMailState
		{
			get
			{
				return _excelDistFKMailState;
			}

			set
			{
				_excelDistFKMailState = value;
			}
		
		}
			
		public SqlGuid ExcelDistFKMailContact
		{
			get
			{
				return _excelDistFKMailContact;
			}

			set
			{
				_excelDistFKMailContact = value;
			}
		
		}
			
		public SqlString ExcelDistEmailSpecifiedAddress
		{
			get
			{
				return _excelDistEmailSpecifiedAddress;
			}

			set
			{
				_excelDistEmailSpecifiedAddress = value;
			}
		
		}
			
		public SqlInt32 FKReportClassifier
		{
			get
			{
				return _fKReportClassifier;
			}

			set
			{
				_fKReportClassifier = value;
			}
		
		}

		#endregion

		
	}

	
	public class Cmd_proc_ReportingService_GetSingleReportBase
	{
		#region Constructors

		/// <summary>
		/// Passes the value of ConnectionUtilty.GetConnectionString() to the string constructor.
		/// The static helpers below use this constructor too and then replace ConnectionString.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleReportBase():this(ConnectionUtilty.GetConnectionString())
		{
		}

		#endregion




		#region Members
		protected string _connectionString = string.Empty;

		/// <summary>
		/// Stays 0 until a run finds a non-null return value. A later run that finds none leaves
		/// the earlier value in place.
		/// </summary>
		protected int _returnValue = 0;

		/// <summary>
		/// -1 means no count yet. ExecuteReader never changes it; the other instance methods set it
		/// to a row count or to the reader's RecordsAffected.
		/// </summary>
		protected int _recordsAffected = -1;

		protected SqlGuid _reportID = SqlGuid.Null;
		protected  bool _reportIDSet = false;
		
		#endregion

		#region Constructors
	
		public Cmd_proc_ReportingService_GetSingleReportBase(string connectionString)
		{
			ConnectionString = connectionString;
		}


		#endregion
		
		#region Properties
		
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
		
		public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}

		public SqlGuid PIn_reportID
		{
			get
			{
				return _reportID;
			}

			// Any assignment, including SqlGuid.Null, marks the ID as set, so the next run sends
			// it explicitly.
			set
			{
				_reportID = value;
				_reportIDSet = true;
			}
		}


		#endregion


		#region ExecuteReader
		
		/// <summary>
		/// Opens the connection and returns a live reader over the procedure's rows. If opening or
		/// executing throws, results is still null and the finally block disposes the connection;
		/// the command is disposed in every case.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			System.Data.SqlClient.SqlDataReader results = null;
			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
			System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(ConnectionString);

			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_GetSingleReportBase]";
				command.CommandType = System.Data.CommandType.StoredProcedure;
				
				System.Data.SqlClient.SqlParameter returnParameter;
				System.Data.SqlClient.SqlParameter parameter;

				// The ReturnValue parameter receives the integer from the procedure's RETURN
				// statement, and every method checks it after the run.
				returnParameter = command.Parameters.Add ("@RETURN_VALUE", System.Data.SqlDbType.Int);
				returnParameter.Direction = System.Data.ParameterDirection.ReturnValue;

				parameter = command.Parameters.Add("@reportID", System.Data.SqlDbType.UniqueIdentifier);
				parameter.Direction = System.Data.ParameterDirection.Input;
				// Value is assigned when the ID was set explicitly or is non-null. For example, a
				// fresh instance with no ID leaves Value unassigned, while PIn_reportID =
				// SqlGuid.Null sends SQL NULL.
				if ((_reportIDSet == true) || (PIn_reportID.IsNull == false))
				{
					parameter.Value = PIn_reportID;
				}


				connection.Open();
				// CommandBehavior.CloseConnection makes the returned reader own the connection, so
				// the caller must close or dispose the reader; once it is returned, nothing else
				// here closes that connection.
				results = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection);


				// Reads the return value while the reader is still open. If the value is null or
				// DBNull at this point, _returnValue keeps whatever it held before.
				if ((returnParameter.Value != null) && returnParameter.Value != System.DBNull.Value) {
					_returnValue = (int)returnParameter.Value;	
				}

				
				return results;
			}
			finally
			{
				// The connection stays open for the reader, which still needs it. If no reader
				// was returned, nothing else owns it, so it is disposed here.
				if (results == null) {
					connection.Dispose();
				}
				command.Dispose();
			}
		}
		#endregion
		
		
		#region ExecuteDataSet
		
		/// <summary>
		/// Loads all result sets into a new DataSet and then closes the connection, so nothing
		/// stays open after the method returns.
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet results = new DataSet();
			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
			System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(ConnectionString);

			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_GetSingleReportBase]";
				command.CommandType = System.Data.CommandType.StoredProcedure;

				System.Data.SqlClient.SqlParameter returnParameter;
				System.Data.SqlClient.SqlParameter parameter;

				returnParameter = command.Parameters.Add ("@RETURN_VALUE", System.Data.SqlDbType.Int);
				returnParameter.Direction = System.Data.ParameterDirection.ReturnValue;

				parameter = command.Parameters.Add("@reportID", System.Data.SqlDbType.UniqueIdentifier);
				parameter.Direction = System.Data.ParameterDirection.Input;
				if ((_reportIDSet == true) || (PIn_reportID.IsNull == false))
				{
					parameter.Value = PIn_reportID;
				}


				connection.Open();
				// The connection is already open, so Fill uses it as it is and leaves it open; the
				// finally block closes it.
				System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(command);
				adapter.Fill(results);

				// Counts only the first table: one result set of 3 rows gives 3, and a second
				// result set is not counted. If the procedure returns no result set, Tables[0]
				// throws instead.
				_recordsAffected = results.Tables[0].Rows.Count;

				if ((returnParameter.Value != null) && returnParameter.Value != System.DBNull.Value) {
					_returnValue = (int)returnParameter.Value;	
				}

				return results;
			}
			finally
			{
				// Close is called only when the connection is open, because an exception before or
				// during Open leaves it closed. Dispose follows in every case.
				if (connection.State == System.Data.ConnectionState.Open) {
					connection.Close();
				}
				connection.Dispose();
				command.Dispose();
			}
		}
		#endregion
		
		
		#region FillDataSet

		/// <summary>
		/// Fills a table named tableName in the caller's DataSet and adds the rows to it. Other
		/// tables already in the DataSet are left untouched.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			if (ds == null) { 
				throw new System.ArgumentNullException("ds is null");
			}
			// Both argument checks run before any connection is created, so an invalid argument
			// causes no database call. An empty string counts as missing.
			if ((tableName == null) || (tableName.Length == 0)) { 
				throw new System.ArgumentNullException("tableName is null or not specified");
			}


			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
			System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(ConnectionString);

			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_GetSingleReportBase]";
				command.CommandType = System.Data.CommandType.StoredProcedure;

				System.Data.SqlClient.SqlParameter returnParameter;
				System.Data.SqlClient.SqlParameter parameter;

				returnParameter = command.Parameters.Add ("@RETURN_VALUE", System.Data.SqlDbType.Int);
				returnParameter.Direction = System.Data.ParameterDirection.ReturnValue;

				parameter = command.Parameters.Add("@reportID", System.Data.SqlDbType.UniqueIdentifier);
				parameter.Direction = System.Data.ParameterDirection.Input;
				if ((_reportIDSet == true) || (PIn_reportID.IsNull == false))
				{
					parameter.Value = PIn_reportID;
				}


				connection.Open();
				System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(command);
				// If the procedure returns several result sets, Fill names the extra tables
				// tableName1, tableName2 and so on, and the count below does not include them.
				adapter.Fill(ds, tableName);

				// This counts the table named tableName, which is the table just filled.
				_recordsAffected = ds.Tables[tableName].Rows.Count;

				// Fill has read all results by now, so the return value can be filled in at this
				// point.
				if ((returnParameter.Value != null) && returnParameter.Value != System.DBNull.Value) {
					_returnValue = (int)returnParameter.Value;	
				}


			}
			finally
			{
				if (connection.State == System.Data.ConnectionState.Open)
				{
					connection.Close();
				}
				connection.Dispose();
				command.Dispose();
			}
		}
		#endregion
		
		
		
		#region Execute
		
		/// <summary>
		/// Copies every row into a typed collection, and closes the reader before it reads
		/// RecordsAffected and the return value.
		/// </summary>
		public virtual Cmd_proc_ReportingService_GetSingleReportBaseRowCollection Execute()
		{
			Cmd_proc_ReportingService_GetSingleReportBaseRowCollection collection = new Cmd_proc_ReportingService_GetSingleReportBaseRowCollection();
			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
			System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(ConnectionString);
			
			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_GetSingleReportBase]";
				command.CommandType = System.Data.CommandType.StoredProcedure;
				
				System.Data.SqlClient.SqlParameter returnParameter;
				System.Data.SqlClient.SqlParameter parameter;

				returnParameter = command.Parameters.Add ("@RETURN_VALUE", System.Data.SqlDbType.Int);
				returnParameter.Direction = System.Data.ParameterDirection.ReturnValue;

				parameter = command.Parameters.Add("@reportID", System.Data.SqlDbType.UniqueIdentifier);
				parameter.Direction = System.Data.ParameterDirection.Input;
				if ((_reportIDSet == true) || (PIn_reportID.IsNull == false))
				{
					parameter.Value = PIn_reportID;
				}


				connection.Open();
				// No CommandBehavior is given, so this reader does not close the connection; the
				// outer finally block does.
				System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();			
				
				try
				{
					// Each Read moves to the next row, and the row constructor copies its values
					// at once, so the rows do not depend on the reader afterwards. An empty result
					// gives an empty collection.
					while(reader.Read())
					{
						Cmd_proc_ReportingService_GetSingleReportBaseRow row = new Cmd_proc_ReportingService_GetSingleReportBaseRow(reader);
						collection.Add(row);
					}
				}
				finally
				{
					// The reader is closed before RecordsAffected is read and before the return
					// value is checked below, because SqlClient fills both only once the reader is
					// closed.
					if ( ! reader.IsClosed )
					{
						reader.Close();
						_recordsAffected = reader.RecordsAffected;
					}
				}
				
				if ((returnParameter.Value != null) && returnParameter.Value != System.DBNull.Value) {
					_returnValue = (int)returnParameter.Value;	
				}

				return collection;
			}
			finally
			{
				if (connection.State == System.Data.ConnectionState.Open)
				{
					connection.Close();
				}
				connection.Dispose();
				command.Dispose();
			}
		}
		
		#endregion


		#region ExecuteReader
		
		/// <summary>
		/// Builds a temporary instance, so the caller gets only the reader, and the instance's
		/// ReturnValue is lost. Setting the ID through the property marks it as set, so
		/// SqlGuid.Null is sent as NULL.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid reportID)
		{
			Cmd_proc_ReportingService_GetSingleReportBase currentCommand = new Cmd_proc_ReportingService_GetSingleReportBase();
			currentCommand.ConnectionString = connectionString;
						
			currentCommand.PIn_reportID = reportID;
			
			
			return currentCommand.ExecuteReader();
		}
		
		#endregion
		
		#region ExecuteDataSet
		
		/// <summary>
		/// Follows the same pattern as the reader helper. The temporary instance's ReturnValue and
		/// RecordsAffected are discarded along with it.
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid reportID)
		{
			Cmd_proc_ReportingService_GetSingleReportBase currentCommand = new Cmd_proc_ReportingService_GetSingleReportBase();
			currentCommand.ConnectionString = connectionString;
						
			currentCommand.PIn_reportID = reportID;
			
			
			return currentCommand.ExecuteDataSet();
		}
		
		
		#endregion
		
		
		#region Execute
		
		/// <summary>
		/// Follows the same pattern as the other helpers. Only the row collection reaches the
		/// caller; the return value and record count stay on the discarded instance.
		/// </summary>
		public static Cmd_proc_ReportingService_GetSingleReportBaseRowCollection Execute(string connectionString, SqlGuid reportID)
		{
			Cmd_proc_ReportingService_GetSingleReportBase currentCommand = new Cmd_proc_ReportingService_GetSingleReportBase();
			currentCommand.ConnectionString = connectionString;
						
			currentCommand.PIn_reportID = reportID;
			
			
			return currentCommand.Execute();
		}
				
		#endregion
	}
}
