/*
 * Wraps the stored procedure [dbo].[usp_SelecttblServices_QueueingAll], which takes no inputs. It
 * returns the procedure's result in one of four forms: an open reader, a new DataSet, rows added
 * to a caller's DataSet, or a collection of typed row objects. Each instance method builds its own
 * command and connection from ConnectionString and attaches a return-value parameter. It copies
 * the procedure's return code into ReturnValue when that parameter holds one. The DataSet methods
 * and Execute also set RecordsAffected, so both properties reflect whichever method ran last on
 * that instance. Execute turns each result row into a usp_SelecttblServices_QueueingAllRow, and
 * the static overloads forward to the matching instance method on a throwaway instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands
{
	namespace Communications
	{
		#region usp_SelecttblServices_QueueingAllRow

		// Summary description for usp_SelecttblServices_QueueingAllRow
		[Serializable()]
		public class usp_SelecttblServices_QueueingAllRow
		{
			#region  internal member variables

			/// <summary>
			/// Every field starts as its SQL Null. A column that arrives as DBNull, or a row built
			/// with the parameterless constructor, therefore reports IsNull rather than a default
			/// such as zero or an empty string.
			/// </summary>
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

			#endregion

			///<summary>
			///</summary>
			public usp_SelecttblServices_QueueingAllRow()
			{
			}

			///<summary>
			///</summary>
			///<param name="reader"></param>
			public usp_SelecttblServices_QueueingAllRow(SqlDataReader reader)
			{
				LoadFromReader(reader);
			}

			///<summary>
			///</summary>
			///<param name="reader"></param>
			protected void LoadFromReader(SqlDataReader reader)
			{
				// A null or closed reader is skipped without error, leaving every field Null.
				// Columns are read by ordinal 0 to 10, so the result must list them in exactly
				// this order with matching types; a reordered column lands in the wrong field or
				// makes the typed getter throw.
				if ( ( null != reader ) && ( ! reader.IsClosed ) )
				{
					if ( ! reader.IsDBNull(0) )
					{
						// Each column is copied only when it is not DBNull. The implicit
						// conversion from Guid, string, DateTime, bool or long yields a non-null
						// SQL value.
						_identifier = reader.GetGuid(0);
					}

					if ( ! reader.IsDBNull(1) )
					{
						_queueID = reader.GetString(1);
					}

					if ( ! reader.IsDBNull(2) )
					{
						_requestData = reader.GetString(2);
					}

					if ( ! reader.IsDBNull(3) )
					{
						_responseData = reader.GetString(3);
					}

					if ( ! reader.IsDBNull(4) )
					{
						_createdTimeStamp = reader.GetDateTime(4);
					}

					if ( ! reader.IsDBNull(5) )
					{
						_lastUpdatedTimeStamp = reader.GetDateTime(5);
					}

					if ( ! reader.IsDBNull(6) )
					{
						// GetByte expects a tinyint column, and the cast wraps the byte. For
						// example, a stored 5 becomes a SqlByte of 5 with IsNull false.
						_priority = (SqlByte)reader.GetByte(6);
					}

					if ( ! reader.IsDBNull(7) )
					{
						_customStatus = (SqlByte)reader.GetByte(7);
					}

					if ( ! reader.IsDBNull(8) )
					{
						_markedForDeletion = reader.GetBoolean(8);
					}

					if ( ! reader.IsDBNull(9) )
					{
						_tTL = reader.GetInt64(9);
					}

					if ( ! reader.IsDBNull(10) )
					{
						_itemStatus = (SqlByte)reader.GetByte(10);
					}

				}
			}

			#region Public Properties

			///<summary>
			///</summary>
			public SqlGuid Identifier
			{
				get
				{
					return _identifier;
				}

				set
				{
					_identifier = value;
				}
			}

			///<summary>
			///</summary>
			public SqlString QueueID
			{
				get
				{
					return _queueID;
				}

				set
				{
					_queueID = value;
				}
			}

			///<summary>
			///</summary>
			public SqlString RequestData
			{
				get
				{
					return _requestData;
				}

				set
				{
					_requestData = value;
				}
			}

			///<summary>
			///</summary>
			public SqlString ResponseData
			{
				get
				{
					return _responseData;
				}

				set
				{
					_responseData = value;
				}
			}

			///<summary>
			///</summary>
			public SqlDateTime CreatedTimeStamp
			{
				get
				{
					return _createdTimeStamp;
				}

				set
				{
					_createdTimeStamp = value;
				}
			}

			///<summary>
			///</summary>
			public SqlDateTime LastUpdatedTimeStamp
			{
				get
				{
					return _lastUpdatedTimeStamp;
				}

				set
				{
					_lastUpdatedTimeStamp = value;
				}
			}

			///<summary>
			///</summary>
			public SqlByte Priority
			{
				get
				{
					return _priority;
				}

				set
				{
					_priority = value;
				}
			}

			///<summary>
			///</summary>
			public SqlByte CustomStatus
			{
				get
				{
					return _customStatus;
				}

				set
				{
					_customStatus = value;
				}
			}

			///<summary>
			///</summary>
			public SqlBoolean MarkedForDeletion
			{
				get
				{
					return _markedForDeletion;
				}

				set
				{
					_markedForDeletion = value;
				}
			}

			///<summary>
			///</summary>
			public SqlInt64 TTL
			{
				get
				{
					return _tTL;
				}

				set
				{
					_tTL = value;
				}
			}

			///<summary>
			///</summary>
			public SqlByte ItemStatus
			{
				get
				{
					return _itemStatus;
				}

				set
				{
					_itemStatus = value;
				}
			}

			#endregion
		}

		#endregion

		#region usp_SelecttblServices_QueueingAll

		///<summary>
		///</summary>
		public class usp_SelecttblServices_QueueingAll
		{

			#region constructors

			///<summary>
			///</summary>
			public usp_SelecttblServices_QueueingAll() : this( ConnectionUtilty.GetConnectionString() )
			{
			}

			#endregion
			#region  internal member variables

			///<summary>
			///</summary>
			protected int _returnValue;
			///<summary>
			///</summary>
			protected string _connectionString = string.Empty;
			///<summary>
			///</summary>
			protected int _recordsAffected = -1;

			#endregion

			///<summary>
			///</summary>
			///<param name="connectionString"></param>
			public usp_SelecttblServices_QueueingAll(string connectionString)
			{
				// Only stores the string; nothing connects until an Execute method runs, so a
				// malformed string surfaces there when the SqlConnection is created.
				ConnectionString = connectionString;
			}

			#region Public Properties

			///<summary>
			///</summary>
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

			///<summary>
			///</summary>
			public int ReturnValue
			{
				get
				{

					// Stays 0 until a run finds a non-null return parameter. It keeps the previous
					// run's value if a later run finds none.
					return _returnValue;

				}
			}

			///<summary>
			///</summary>
			public int RecordsAffected
			{
				// Starts at -1 before any run. Afterwards it is either the row count of the filled
				// DataSet table or the reader's RecordsAffected, depending on which method last
				// ran.
				get
				{

					return _recordsAffected;

				}
			}

			#region ExecuteReader

			///<summary>
			///</summary>
			///<returns></returns>
			public virtual SqlDataReader ExecuteReader()
			{

				// Unlike the other three methods, this one leaves RecordsAffected untouched.
				SqlDataReader reader = null;

				SqlCommand cmd = new SqlCommand();
				SqlConnection cn = new SqlConnection(ConnectionString);

				try
				{

					cmd.Connection = cn;
					cmd.CommandText = "[dbo].[usp_SelecttblServices_QueueingAll]";
					cmd.CommandType = CommandType.StoredProcedure;

					SqlParameter parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
					parameterReturnValue.Direction = ParameterDirection.ReturnValue;

					// execute
					cn.Open();
					// CommandBehavior.CloseConnection hands the connection to the reader: closing
					// the reader closes the connection, so the caller owns the returned reader and
					// must close it; once a reader exists nothing else in this method releases the
					// connection.
					reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);


					// The parameter is checked right after ExecuteReader, while the returned
					// reader is still open. ReturnValue changes only if the parameter already
					// holds a value at that moment.
					if ( null != parameterReturnValue.Value && DBNull.Value != parameterReturnValue.Value )
					{
						_returnValue = (int)parameterReturnValue.Value;
					}
				}
				finally
				{
					// The reader is still null here only when Open or ExecuteReader threw. In that
					// case the connection has no owner and is disposed before the exception
					// propagates.
					if ( null == reader )
					{
						cn.Dispose();
					}
					cmd.Dispose();
				}

				return reader;
			}

			#endregion

			#region ExecuteDataSet

			///<summary>
			///</summary>
			///<returns></returns>
			public virtual DataSet ExecuteDataSet()
			{

				DataSet ds = new DataSet();

				SqlCommand cmd = new SqlCommand();
				SqlConnection cn = new SqlConnection(ConnectionString);

				try
				{

					// build command
					cmd.Connection = cn;
					cmd.CommandText = "[dbo].[usp_SelecttblServices_QueueingAll]";
					cmd.CommandType = CommandType.StoredProcedure;

					SqlParameter parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
					parameterReturnValue.Direction = ParameterDirection.ReturnValue;

					// open connection
					cn.Open();

					SqlDataAdapter adapter = new SqlDataAdapter(cmd);
					// Because the connection is already open, Fill leaves it open, which is why
					// the finally block closes it. Each result set the procedure returns becomes
					// its own table.
					adapter.Fill(ds);


					// Only the first table is counted. If the procedure returns 4 rows and then 2
					// rows, RecordsAffected is 4; with no result set it is 0.
					if ( ( null != ds ) && ( null != ds.Tables ) && ( ds.Tables.Count > 0 ) )
					{
						_recordsAffected = ds.Tables[0].Rows.Count;
					}
					else
					{
						_recordsAffected = 0;
					}

					if ( null != parameterReturnValue.Value && DBNull.Value != parameterReturnValue.Value )
					{
						_returnValue = (int)parameterReturnValue.Value;
					}

				}
				finally
				{
					// close connection
					if ( ConnectionState.Open == cn.State )
					{
						cn.Close();
					}

					cn.Dispose();
					cmd.Dispose();
				}

				return ds;
			}

			#endregion


			///<summary>
			///</summary>
			///<param name="ds"></param>
			///<param name="tableName"></param>
			public virtual void FillDataSet(DataSet ds, string tableName)
			{
				// Both checks run before any connection is created, so a bad argument never
				// reaches the database. An empty tableName is rejected the same way as a null one.
				if ( null == ds )
				{
					throw new ArgumentNullException("ds is null");
				}

				if ( null == tableName || tableName.Length == 0 )
				{
					throw new ArgumentNullException("tableName is null or not specified");
				}

				SqlCommand cmd = new SqlCommand();
				SqlConnection cn = new SqlConnection(ConnectionString);

				try
				{

					// build command
					cmd.Connection = cn;
					cmd.CommandText = "[dbo].[usp_SelecttblServices_QueueingAll]";
					cmd.CommandType = CommandType.StoredProcedure;

					SqlParameter parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
					parameterReturnValue.Direction = ParameterDirection.ReturnValue;

					// open connection
					cn.Open();

					SqlDataAdapter adapter = new SqlDataAdapter( cmd );
					// Fill adds rows to the named table, creating it if absent. If the caller's
					// set already holds that table with 2 rows and the procedure returns 3, the
					// count below becomes 5.
					adapter.Fill( ds, tableName );

					// ds is never null here because of the guard above. The count comes from the
					// table named tableName, wherever it sits in the set.
					if ( ( null != ds ) && ( null != ds.Tables ) && ( ds.Tables.Contains( tableName ) ) )
					{
						_recordsAffected = ds.Tables[tableName].Rows.Count;
					}
					else
					{
						_recordsAffected = 0;
					}

					if ( null != parameterReturnValue.Value && DBNull.Value != parameterReturnValue.Value )
					{
						_returnValue = (int)parameterReturnValue.Value;
					}

				}
				finally
				{
					// close connection
					if ( ConnectionState.Open == cn.State )
					{
						cn.Close();
					}

					cn.Dispose();
					cmd.Dispose();
				}
			}

			#region Execute

			///<summary>
			///</summary>
			///<returns></returns>
			public virtual usp_SelecttblServices_QueueingAllRowCollection Execute()
			{
				// The collection is returned empty, not null, when the procedure yields no rows.
				usp_SelecttblServices_QueueingAllRowCollection collection = new usp_SelecttblServices_QueueingAllRowCollection();

				SqlCommand cmd = new SqlCommand();
				SqlConnection cn = new SqlConnection(ConnectionString);

				try
				{
					// create command
					cmd.Connection = cn;
					cmd.CommandText = "[dbo].[usp_SelecttblServices_QueueingAll]";
					cmd.CommandType = CommandType.StoredProcedure;

					SqlParameter parameterReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
					parameterReturnValue.Direction = ParameterDirection.ReturnValue;

					// execute command
					cn.Open();

					SqlDataReader reader = cmd.ExecuteReader();
					try
					{
						// The row constructor copies each row's columns at once, so no row object
						// keeps a reference to the reader after the loop.
						while (reader.Read())
						{
							usp_SelecttblServices_QueueingAllRow row = new usp_SelecttblServices_QueueingAllRow(reader);
							collection.Add(row);
						}
					}
					// close reader
					finally
					{
						// The reader is closed before the return parameter is read below. SQL
						// Server sends return values after the result rows, and the parameter is
						// filled only once the reader is closed.
						if ( ! reader.IsClosed )
						{
							reader.Close();
							// Read after Close, once the reader has consumed everything the
							// procedure sent.
							_recordsAffected = reader.RecordsAffected;
						}
					}

					if ( null != parameterReturnValue.Value && DBNull.Value != parameterReturnValue.Value )
					{
						_returnValue = (int)parameterReturnValue.Value;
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

				return collection;
			}

			#endregion

			#endregion

			#region static methods

			#region ExecuteReader

			///<summary>
			///</summary>
			///<param name="connectionString"></param>
			///<returns></returns>
			public static SqlDataReader ExecuteReader(string connectionString)
			{
				// The parameterless constructor first assigns the string from
				// ConnectionUtilty.GetConnectionString(), which the next line replaces. The
				// instance is discarded after the call, so its ReturnValue and RecordsAffected
				// never reach the caller.
				usp_SelecttblServices_QueueingAll sp = new usp_SelecttblServices_QueueingAll();
				sp.ConnectionString = connectionString;

				// The caller must close the returned reader to release its connection.
				return sp.ExecuteReader();
			}

			#endregion

			#region ExecuteDataSet

			///<summary>
			///</summary>
			///<param name="connectionString"></param>
			///<returns></returns>
			public static DataSet ExecuteDataSet(string connectionString)
			{
				// Same pattern as the static ExecuteReader: the configured string is overwritten,
				// and the result code is lost with the instance.
				usp_SelecttblServices_QueueingAll sp = new usp_SelecttblServices_QueueingAll();
				sp.ConnectionString = connectionString;

				return sp.ExecuteDataSet();
			}

			#endregion

			#region Execute

			///<summary>
			///</summary>
			///<param name="connectionString"></param>
			///<returns></returns>
			public static usp_SelecttblServices_QueueingAllRowCollection Execute(string connectionString)
			{
				// Same pattern again; only the row collection survives the call.
				usp_SelecttblServices_QueueingAll sp = new usp_SelecttblServices_QueueingAll();
				sp.ConnectionString = connectionString;

				return sp.Execute();
			}

			#endregion

			#endregion
		}

		#endregion
	}
}
