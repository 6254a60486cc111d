/*
 * Wraps the stored procedure [dbo].[usp_SelecttblServices_QueueingByQueueID], which takes one
 * QueueID string, and turns its rows into typed objects. The command class holds the connection
 * string and the parameter, then offers four ways to run the procedure: a live reader, a new
 * DataSet, filling a caller's DataSet, or a collection of row objects. That collection is built by
 * the row class's reader constructor. Each run opens its own connection, and every method but
 * ExecuteReader closes it before returning. ReturnValue and RecordsAffected keep the outcome of
 * the last run, and static overloads build an instance, set both inputs and run it in one call.
 */
namespace jaltaRen.DataAccess.Commands.Communications
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	
	/// <summary>
	/// Holds one result row as nullable SqlTypes values. Every field starts as its type's Null and
	/// keeps it unless the reader supplies a non-DBNull value for that column.
	/// </summary>
	[System.Serializable]
	public class usp_SelecttblServices_QueueingByQueueIDRow
	{
		#region Instance variables
		protected SqlGuid _identifier = SqlGuid.Null;
		protected SqlString _queueID = SqlString.Null;
		protected SqlString _requestData = SqlString.Null;
		protected SqlString _responseData = SqlString.Null;
		protected SqlDateTime _createdTimeStamp = SqlDateTime.Null;
		protected SqlDateTime _lastUpdatedTimeStamp = SqlDateTime.Null;
		protected SqlByte _priority = SqlByte.Null;
		protected SqlByte _customStatus = SqlByte.Null;
		protected SqlBoolean _markedForDeletion = SqlBoolean.Null;
		protected SqlInt64 _tTL = SqlInt64.Null;
		protected SqlByte _itemStatus = SqlByte.Null;
		protected SqlDateTime _executionTime = SqlDateTime.Null;
		protected SqlString _user = SqlString.Null;
		#endregion Instance variables
		#region Constructors
		/// <summary>
		/// Create a usp_SelecttblServices_QueueingByQueueIDRow
		/// </summary>		
		public usp_SelecttblServices_QueueingByQueueIDRow()
		{			
		}
		
		/// <summary>
		/// Create a usp_SelecttblServices_QueueingByQueueIDRow using a SqlDataReader
		/// </summary>
		
		public usp_SelecttblServices_QueueingByQueueIDRow( SqlDataReader reader)
		{
			// Copies the reader's current row, so the caller must already have advanced the reader
			// with Read.
			LoadFromReader(reader);
		}
		
		#endregion Constructors
		#region Helper Methods
		/// <summary>
		/// Reads columns by ordinal 0 to 12, so the procedure's column order and types must match
		/// the fields. For example, column 9 must be a bigint for GetInt64 and columns 6, 7 and 10
		/// must be tinyint for GetByte, or the typed getter throws. A null or closed reader leaves
		/// every field Null.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			if (reader != null && ! reader.IsClosed)
			{
				
				// A DBNull column is skipped instead of read, because the typed getters throw on
				// DBNull; the field then stays Null.
				if (!reader.IsDBNull(0))
				{
					_identifier = reader.GetGuid(0);
				}
				
				if (!reader.IsDBNull(1))
				{
					_queueID = reader.GetString(1);
				}
				
				if (!reader.IsDBNull(2))
				{
					_requestData = reader.GetString(2);
				}
				
				if (!reader.IsDBNull(3))
				{
					_responseData = reader.GetString(3);
				}
				
				if (!reader.IsDBNull(4))
				{
					_createdTimeStamp = reader.GetDateTime(4);
				}
				
				if (!reader.IsDBNull(5))
				{
					_lastUpdatedTimeStamp = reader.GetDateTime(5);
				}
				
				if (!reader.IsDBNull(6))
				{
					_priority = reader.GetByte(6);
				}
				
				if (!reader.IsDBNull(7))
				{
					_customStatus = reader.GetByte(7);
				}
				
				if (!reader.IsDBNull(8))
				{
					_markedForDeletion = reader.GetBoolean(8);
				}
				
				if (!reader.IsDBNull(9))
				{
					_tTL = reader.GetInt64(9);
				}
				
				if (!reader.IsDBNull(10))
				{
					_itemStatus = reader.GetByte(10);
				}
				
				if (!reader.IsDBNull(11))
				{
					_executionTime = reader.GetDateTime(11);
				}
				
				if (!reader.IsDBNull(12))
				{
					_user = reader.GetString(12);
				}
				
			}
		}
		#endregion Helper Methods
		#region Public Properties
		public SqlGuid Identifier
		{
			get {return _identifier;}
			set {_identifier = value;}
		}
		
		public SqlString QueueID
		{
			get {return _queueID;}
			set {_queueID = value;}
		}
		
		public SqlString RequestData
		{
			get {return _requestData;}
			set {_requestData = value;}
		}
		
		public SqlString ResponseData
		{
			get {return _responseData;}
			set {_responseData = value;}
		}
		
		public SqlDateTime CreatedTimeStamp
		{
			get {return _createdTimeStamp;}
			set {_createdTimeStamp = value;}
		}
		
		public SqlDateTime LastUpdatedTimeStamp
		{
			get {return _lastUpdatedTimeStamp;}
			set {_lastUpdatedTimeStamp = value;}
		}
		
		public SqlByte Priority
		{
			get {return _priority;}
			set {_priority = value;}
		}
		
		public SqlByte CustomStatus
		{
			get {return _customStatus;}
			set {_customStatus = value;}
		}
		
		public SqlBoolean MarkedForDeletion
		{
			get {return _markedForDeletion;}
			set {_markedForDeletion = value;}
		}
		
		public SqlInt64 TTL
		{
			get {return _tTL;}
			set {_tTL = value;}
		}
		
		public SqlByte ItemStatus
		{
			get {return _itemStatus;}
			set {_itemStatus = value;}
		}
		
		public SqlDateTime ExecutionTime
		{
			get {return _executionTime;}
			set {_executionTime = value;}
		}
		
		public SqlString User
		{
			get {return _user;}
			set {_user = value;}
		}
		#endregion Public Properties
	}
	
	
	// Stored Procedure with Resultset
	public class usp_SelecttblServices_QueueingByQueueID
	{
		#region Instance variables
		/// <summary>
		/// These hold the results of the most recent run. _recordsAffected stays -1 until
		/// ExecuteDataSet, FillDataSet or Execute sets it, and ExecuteReader never changes it.
		/// </summary>
		protected string _connectionString = string.Empty;
		protected int _returnValue = 0;
		protected int _recordsAffected = -1;
		/// <summary>
		/// Records that the property setter ran, so a SqlString.Null assigned on purpose is still
		/// passed as a value.
		/// </summary>
		protected bool _queueIDSet;
		protected SqlString _queueID = SqlString.Null;
		#endregion Instance variables
		#region Constructors
		// Constructor
		public usp_SelecttblServices_QueueingByQueueID() : this(ConnectionUtilty.GetConnectionString()) {}
	
		public usp_SelecttblServices_QueueingByQueueID(string connectionString)
		{
			ConnectionString= connectionString;
		}
		#endregion Constructors
		#region Public Properties
		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}
		
		public int ReturnValue
		{
			get {return _returnValue;}
		}
		
		public int RecordsAffected
		{
			get {return _recordsAffected;}
		}
		
		public SqlString PIn_QueueID
		{
			set {_queueID = value; _queueIDSet = true;}
			get {return _queueID;}
		}
		
		#endregion Public Properties
		#region Execute Methods
		
		public virtual SqlDataReader ExecuteReader()
		{
			
			SqlDataReader reader = null;
			SqlCommand command = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);
			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[usp_SelecttblServices_QueueingByQueueID]";
				command.CommandType = CommandType.StoredProcedure;
				SqlParameter retval = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				retval.Direction = ParameterDirection.ReturnValue;
				SqlParameter param;
				param = command.Parameters.Add("@QueueID", SqlDbType.VarChar);
				param.Direction = ParameterDirection.Input;
				param.Size = 50;
				
				// When the setter never ran and the field is still Null, the parameter is left
				// without a value. Otherwise the SqlString is passed, and SqlString.Null reaches
				// the server as NULL.
				if (_queueIDSet || ! PIn_QueueID.IsNull)
				{
					param.Value = PIn_QueueID;
				}
				
				
				
				connection.Open();
				// CloseConnection ties the connection to the reader, so the caller must close or
				// dispose the returned reader to release it.
				reader = command.ExecuteReader(CommandBehavior.CloseConnection);
				
				if  (retval.Value != null && retval.Value != DBNull.Value)
				{
					_returnValue = (int)retval.Value;
				}
			}
			finally
			{
				// A null reader means Open or ExecuteReader threw, so nothing else owns the
				// connection and it is disposed here. On success the connection stays open for the
				// reader, and the command is disposed in both cases.
				if (reader == null)
				{
					connection.Dispose();
				}
				command.Dispose();
			}
			return reader;
		}
		
		
		
		public virtual DataSet ExecuteDataSet()
		{
			DataSet theDataSet = new DataSet();
			
			SqlCommand command = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);
			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[usp_SelecttblServices_QueueingByQueueID]";
				command.CommandType = CommandType.StoredProcedure;
				SqlParameter retval = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				retval.Direction = ParameterDirection.ReturnValue;
				SqlParameter param;
				param = command.Parameters.Add("@QueueID", SqlDbType.VarChar);
				param.Direction = ParameterDirection.Input;
				param.Size = 50;
				
				if (_queueIDSet || ! PIn_QueueID.IsNull)
				{
					param.Value = PIn_QueueID;
				}
				
				
				connection.Open();
				SqlDataAdapter adapter = new SqlDataAdapter(command);
				adapter.Fill(theDataSet);
				// Example: a single result set of 3 rows sets _recordsAffected to 3. When the
				// procedure returns several result sets, only the first table is counted.
				if (theDataSet.Tables.Count > 0) 
				{
					_recordsAffected = theDataSet.Tables[0].Rows.Count;
				}
				else
				{
					_recordsAffected = 0;
				}
				
				if  (retval.Value != null && retval.Value != DBNull.Value)
				{
					_returnValue = (int)retval.Value;
				}
			}
			finally 
			{
				if (connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
				connection.Dispose();
				command.Dispose();
			}
			return theDataSet;
		}
		
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			
			// Both argument checks run before any connection is created.
			if (ds == null)
			{
				throw new ArgumentNullException("ds is null");
			}
			
			if (tableName == null || tableName.Length == 0)
			{ 
	     		throw new ArgumentNullException("tableName is null or not specified");
    		}
    
			SqlCommand command = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);
			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[usp_SelecttblServices_QueueingByQueueID]";
				command.CommandType = CommandType.StoredProcedure;
				SqlParameter retval = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				retval.Direction = ParameterDirection.ReturnValue;
				SqlParameter param;
				param = command.Parameters.Add("@QueueID", SqlDbType.VarChar);
				param.Direction = ParameterDirection.Input;
				param.Size = 50;
				
				if (_queueIDSet || ! PIn_QueueID.IsNull)
				{
					param.Value = PIn_QueueID;
				}
				
				connection.Open();
				SqlDataAdapter adapter = new SqlDataAdapter(command);
				// Rows go into the table named tableName, which Fill creates when the DataSet has
				// no table by that name.
				adapter.Fill(ds, tableName);
				// Counts rows in the table named tableName, which is the table just filled.
				if (ds.Tables.Contains(tableName)) 
				{
					_recordsAffected = ds.Tables[tableName].Rows.Count;
				}
				else
				{
					_recordsAffected = 0;
				}
				
				if  (retval.Value != null && retval.Value != DBNull.Value)
				{
					_returnValue = (int)retval.Value;
				}
			}
			finally
			{
				if (connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
				connection.Dispose();
				command.Dispose();
			}
		}
		
		public virtual usp_SelecttblServices_QueueingByQueueIDRowCollection Execute()
		{
    		usp_SelecttblServices_QueueingByQueueIDRowCollection theResultCollection = 
				new usp_SelecttblServices_QueueingByQueueIDRowCollection();
			SqlCommand command = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);
			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[usp_SelecttblServices_QueueingByQueueID]";
				command.CommandType = CommandType.StoredProcedure;
				SqlParameter retval = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				retval.Direction = ParameterDirection.ReturnValue;
				SqlParameter param;
				param = command.Parameters.Add("@QueueID", SqlDbType.VarChar);
				param.Direction = ParameterDirection.Input;
				param.Size = 50;
				
				if (_queueIDSet || ! PIn_QueueID.IsNull)
				{
					param.Value = PIn_QueueID;
				}
				
				
				connection.Open();
				// This reader is opened without CloseConnection, so the connection stays under
				// this method's finally block instead of the reader's.
				SqlDataReader reader = command.ExecuteReader();
				try
				{
					while (reader.Read())
					{
						// The row constructor reads the reader's current row, so each Read yields
						// one object; zero rows give an empty collection.
						usp_SelecttblServices_QueueingByQueueIDRow record = new usp_SelecttblServices_QueueingByQueueIDRow(reader);
						theResultCollection.Add( record);
					}
				}
				finally
				{
					if (! reader.IsClosed )
					{
						reader.Close();
						// RecordsAffected is read after Close, once the reader has finished with
						// all results.
						_recordsAffected = reader.RecordsAffected;
					}
				}
				
				if (retval.Value != null && retval.Value != DBNull.Value)
				{
					_returnValue = (int)retval.Value;
				}
			}
			finally
			{
				if (connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
				connection.Dispose();
				command.Dispose();
			}
			return theResultCollection;
		}
		
		public static SqlDataReader ExecuteReader(string connectionString, SqlString queueID)
		{
			// The parameterless constructor calls ConnectionUtilty.GetConnectionString(), and the
			// next line replaces that connection string with the argument.
			usp_SelecttblServices_QueueingByQueueID cmd = new usp_SelecttblServices_QueueingByQueueID();
			cmd.ConnectionString = connectionString;
			// Assigning through the property sets the flag, so a null queueID is sent as NULL and
			// not left out.
			cmd.PIn_QueueID = queueID;
			return cmd.ExecuteReader();
		}
		
		
		public static DataSet ExecuteDataSet(string connectionString, SqlString queueID)
		{
			usp_SelecttblServices_QueueingByQueueID cmd = new usp_SelecttblServices_QueueingByQueueID();
			cmd.ConnectionString = connectionString;
			cmd.PIn_QueueID = queueID;
			return cmd.ExecuteDataSet();
		}
		
		public static usp_SelecttblServices_QueueingByQueueIDRowCollection Execute(string connectionString, SqlString queueID)
		{
			usp_SelecttblServices_QueueingByQueueID cmd = new usp_SelecttblServices_QueueingByQueueID();
			cmd.ConnectionString = connectionString;
			cmd.PIn_QueueID = queueID;
			return cmd.Execute();
		}
		#endregion Execute Methods
	}
}
