/*
 * Runs one stored procedure that selects time-off type rows, optionally filtered by a single
 * time-off type ID, and returns the result in one of three forms: a live data reader, a filled
 * DataSet or a TimeOffTypeRowCollection. Each instance holds the connection string and the ID as
 * state, so callers set those first and then call one of the three Execute methods. Every Execute
 * method builds the same command and copies the procedure's return value into ReturnValue when it
 * is available. The DataSet and collection forms also store a row count in RecordsAffected. The
 * static overloads create a fresh instance for each call, so separate calls share no state.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.CCS.Common.Accrual
{
	/// <summary>
	/// Summary description for TimeOffType.
	/// </summary>
	public class TimeOffTypeRowCmd
	{
		// Protected Fields
		protected int	_returnValue;
		/// <summary>
		/// Set by the TimeOffTypeID setter even when the value assigned is SqlGuid.Null; the
		/// Execute methods read it to decide whether the ID parameter gets a value.
		/// </summary>
		protected bool	_timeOffTypeIDSet;
		protected string	_connectionString = string.Empty;
		/// <summary>
		/// Stays -1 until a DataSet or collection run stores a count; ExecuteReader never changes
		/// it.
		/// </summary>
		protected int		_recordsAffected = -1;
		protected SqlGuid _timeOffTypeID = SqlGuid.Null;

		public TimeOffTypeRowCmd()
		{
		}

		public TimeOffTypeRowCmd(string connectionString)
		{
			ConnectionString = connectionString;			
		}

		#region Public Properties
		public string ConnectionString
		{
			set
			{
				_connectionString = value;
			}
			get
			{
				return _connectionString;
			}
		}

		public int ReturnValue
		{
			get{ return _returnValue; }
		}

		public int RecordsAffected
		{
			get{ return _recordsAffected;}
		}
		#endregion

		#region Parameter Properties
		public SqlGuid TimeOffTypeID
		{
			get{ return _timeOffTypeID; }
			set
			{
				_timeOffTypeID = value;
				_timeOffTypeIDSet = true;
			}
		}
		#endregion

		#region ExecuteReader
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader result = null;

			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = cn;
				cmd.CommandText = @"[dbo].[proc_CCS_Accrual_SelecttblCCS_TimeOffType]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter prmReturnValue = cmd.Parameters.Add( "@RETURN_VALUE", SqlDbType.Int );
				prmReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter prmTimeOffTypeID = cmd.Parameters.Add( "@TimeOffTypeID", System.Data.SqlDbType.UniqueIdentifier );
				prmTimeOffTypeID.Direction = ParameterDirection.Input;
				// The parameter's Value is assigned when the ID was ever set through the property
				// or is non-null. On a fresh instance whose ID was never set, Value is left
				// unassigned. Assigning SqlGuid.Null sets the flag, so the parameter then carries
				// that null.
				if (_timeOffTypeIDSet || !(TimeOffTypeID.IsNull))
				{
					prmTimeOffTypeID.Value = TimeOffTypeID;
				}

				cn.Open();

				// The reader is returned open and owns the connection; it stays open until the
				// caller closes or disposes the reader.
				result = cmd.ExecuteReader( CommandBehavior.CloseConnection ); // able to close connection on dispose

				// The return value is copied only when the parameter already carries one;
				// otherwise ReturnValue keeps its previous value.
				if( prmReturnValue.Value != null && prmReturnValue.Value != DBNull.Value )
					_returnValue = (int) prmReturnValue.Value;
			}
			finally
			{
				cmd.Dispose();
				// The connection is closed when the reader is closed.  Do not
				// dispose it manually or the reader will not be able to run,
				// and will throw an exception. Without a reader it is disposed here.
				if (result == null)
					cn.Dispose();
			}

			return result;
		}

		#endregion

		#region ExecuteDataSet
		public virtual DataSet ExecuteDataSet()
		{
			DataSet result = new DataSet();

			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = cn;
				cmd.CommandText = @"[dbo].[proc_CCS_Accrual_SelecttblCCS_TimeOffType]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter prmReturnValue = cmd.Parameters.Add( "@RETURN_VALUE", SqlDbType.Int );
				prmReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter prmTimeOffTypeID = cmd.Parameters.Add( "@TimeOffTypeID", System.Data.SqlDbType.UniqueIdentifier );
				prmTimeOffTypeID.Direction = ParameterDirection.Input;
				if (_timeOffTypeIDSet || !(TimeOffTypeID.IsNull))
				{
					prmTimeOffTypeID.Value = TimeOffTypeID;
				}

				cn.Open();

				SqlDataAdapter adapter = new SqlDataAdapter( cmd );
				adapter.Fill( result );
				// The count stored here is the number of rows in the first table that Fill
				// produced, not a count reported by the server.
				_recordsAffected = result.Tables[0].Rows.Count;

				if( prmReturnValue.Value != null && prmReturnValue.Value != DBNull.Value )
					_returnValue = (int) prmReturnValue.Value;
			}
			finally
			{
				// Fill leaves an already opened connection open, so it is closed explicitly here
				// before disposal.
				if (cn.State == ConnectionState.Open)
					cn.Close();
				cn.Dispose();
				cmd.Dispose();
			}

			return result;
		}
		#endregion

		#region ExecuteCollection
		public virtual jaltaRen.CCS.Common.Accrual.TimeOffTypeRowCollection Execute()
		{
			jaltaRen.CCS.Common.Accrual.TimeOffTypeRowCollection result = new jaltaRen.CCS.Common.Accrual.TimeOffTypeRowCollection();
	
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);
	
			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_CCS_Accrual_SelecttblCCS_TimeOffType]";
				cmd.CommandType = CommandType.StoredProcedure;
	
				SqlParameter prmReturnValue = cmd.Parameters.Add( "@RETURN_VALUE", SqlDbType.Int );
				prmReturnValue.Direction = ParameterDirection.ReturnValue;
	
				SqlParameter prmTimeOffTypeID = cmd.Parameters.Add( "@TimeOffTypeID", System.Data.SqlDbType.UniqueIdentifier );
				prmTimeOffTypeID.Direction = ParameterDirection.Input;
				if (_timeOffTypeIDSet || !(TimeOffTypeID.IsNull))
				{
					prmTimeOffTypeID.Value = TimeOffTypeID;
				}
	
				cn.Open();
				// Opened without CloseConnection, so the connection stays with this method and is
				// closed in the outer finally after the reader is done.
				SqlDataReader reader = cmd.ExecuteReader();
				
				try
				{
					while (reader.Read())
					{
						// Each row object is built from the reader while it sits on the current
						// row, so construction must finish before the next Read.
						TimeOffTypeRow tempTimeOffType = new TimeOffTypeRow( reader );
						result.Add(tempTimeOffType);
					}
				}
				finally
				{
					// Close if not closed already, as a result of reading all available rows..
					if (!reader.IsClosed)
					{
						reader.Close();
						// Get records affected, after closing, as calling it before
						// Close() is automatically called causes it to return -1.
						_recordsAffected = reader.RecordsAffected;
					}
				}
				
				if( prmReturnValue.Value != null && prmReturnValue.Value != DBNull.Value )
					_returnValue = (int) prmReturnValue.Value;
			}
			finally
			{
				if (cn.State == ConnectionState.Open)
					cn.Close();
				cn.Dispose();
				cmd.Dispose();
			}
			return result;
		}
		#endregion

		#region static Methods
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid timeOffTypeID)
		{
			// Each helper builds a throwaway instance, so the run's ReturnValue and
			// RecordsAffected cannot be read afterwards. Assigning through the property always
			// sets the ID flag, so the ID parameter always gets a value, including SqlGuid.Null.
			TimeOffTypeRowCmd cmd = new TimeOffTypeRowCmd();
			cmd.ConnectionString = connectionString;
			cmd.TimeOffTypeID = timeOffTypeID;
			SqlDataReader result;
			// The returned reader still holds its open connection, so the caller must dispose it.
			result = cmd.ExecuteReader();
			return result;
		}

		public static DataSet ExecuteDataSet(string connectionString, SqlGuid timeOffTypeID)
		{
			TimeOffTypeRowCmd cmd = new TimeOffTypeRowCmd();
			cmd.ConnectionString = connectionString;
			cmd.TimeOffTypeID = timeOffTypeID;
			DataSet result;
			result = cmd.ExecuteDataSet();
			return result;
		}

		public static jaltaRen.CCS.Common.Accrual.TimeOffTypeRowCollection Execute(string connectionString, SqlGuid timeOffTypeID)
		{
			TimeOffTypeRowCmd cmd = new TimeOffTypeRowCmd();
			cmd.ConnectionString = connectionString;
			cmd.TimeOffTypeID = timeOffTypeID;
			jaltaRen.CCS.Common.Accrual.TimeOffTypeRowCollection result;
			result = cmd.Execute();
			return result;
		}
		#endregion


	}


} // end namespace jaltaRen.CCS.Common.Accrual
