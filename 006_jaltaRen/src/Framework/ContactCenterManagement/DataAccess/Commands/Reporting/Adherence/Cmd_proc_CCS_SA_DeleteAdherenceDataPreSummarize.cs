using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using System.Globalization;

namespace jaltaRen.Framework.ContactCenterManagement.DataAccess.Commands.Reporting.Adherence
{
	/// <summary>
	/// Executes the sql '[dbo].[proc_CCS_SA_DeleteAdherenceDataPreSummarize]' stored procedure.
	/// </summary>
	
	/// <remarks>
	/// This sql statement is as follows:
	/// 
	///CREATE PROCEDURE [proc_CCS_SA_DeleteAdherenceDataPreSummarize]
	///(
	///	@FromDateTime datetime = null,
	///	@ToDateTime datetime = null
	///)
	
	/// </remarks>
	/// <seealso cref="System.Data.SqlClient.SqlCommand"></seealso>
	public class Cmd_proc_CCS_SA_DeleteAdherenceDataPreSummarize
	{
		protected SqlConnection _connection;
		protected SqlTransaction _transaction;
		protected int _returnValue;
		/// <summary>
		/// Records that a value was assigned, even an explicit SqlDateTime.Null, so Execute can
		/// tell assignment from the default.
		/// </summary>
		protected bool _fromDateTimeSet;
		protected bool _toDateTimeSet;
		
		protected string _connectionString = string.Empty;
		/// <summary>
		/// Set by GetConnection on each run: false when a Connection has been supplied, true when a
		/// new one is created from the string.
		/// </summary>
		protected bool _ownsConnection = true;
		/// <summary>
		/// Stays at -1 until Execute completes; ExecuteNonQuery can also give -1 when the procedure
		/// suppresses row counts.
		/// </summary>
		protected int _recordsAffected = -1;
		
		protected SqlDateTime _fromDateTime = SqlDateTime.Null;
		protected SqlDateTime _toDateTime = SqlDateTime.Null;
		
		/// <summary> 
		/// Initializes a new instance of the Cmd_proc_CCS_SA_DeleteAdherenceDataPreSummarize class.
		/// </summary>
		
		public Cmd_proc_CCS_SA_DeleteAdherenceDataPreSummarize()
		{
		}
		/// <summary> 
		/// Initializes a new instance of the Cmd_proc_CCS_SA_DeleteAdherenceDataPreSummarize class with the specified connection string.
		/// </summary>
		/// <param name="connectionString">The connection to the database the command will execute against.</param>
		
		public Cmd_proc_CCS_SA_DeleteAdherenceDataPreSummarize(string connectionString)
		{
			ConnectionString = connectionString;
		}
		/// <summary> 
		/// Initializes a new instance of the Cmd_proc_CCS_SA_DeleteAdherenceDataPreSummarize class with the specified connection.
		/// </summary>
		/// <param name="connection">The connection the command should execute on.</param>
		public Cmd_proc_CCS_SA_DeleteAdherenceDataPreSummarize(SqlConnection connection)
		{
			Connection = connection;
		}
		/// <summary> 
		/// Initializes a new instance of the Cmd_proc_CCS_SA_DeleteAdherenceDataPreSummarize class with the specified connection and transaction.
		/// </summary>
		/// <param name="connection">The connection the command should execute on.</param>
		/// <param name="transaction">The transaction the command should execute in.</param>
		public Cmd_proc_CCS_SA_DeleteAdherenceDataPreSummarize(SqlConnection connection, SqlTransaction transaction)
		{
			Connection = connection;
			Transaction = transaction;
		}
		 
		/// <summary>
		/// Gets or sets the connection string the command executes on.
		/// </summary>
		public string ConnectionString {
			get { return _connectionString; } 
			set { _connectionString = value; }
		}
	
		/// <summary>
		/// Gets or sets the connection the sql statement executes on.
		/// </summary>
		public SqlConnection Connection {
			get { return _connection; } 
			set { _connection = value; }
		}
		
		/// <summary>
		/// Gets or sets the transaction the sql statement executes in.
		/// </summary>
		public SqlTransaction Transaction {
			get { return _transaction; } 
			set { _transaction = value; }
		}
		
		/// <summary>
		/// Gets the value returned by the stored procedure.
		/// </summary>
		public int ReturnValue {
			get { return _returnValue; }
		}
		/// <summary>
		/// Gets the number of rows affected by the stored procedure.
		/// </summary>
		public int RecordsAffected {
			get { return _recordsAffected; }
		}
		
		/// <summary>
		/// Gets or sets the value of the '@FromDateTime' parameter.
		/// </summary>
		/// <value>The '@FromDateTime' parameter value.</value>
		public SqlDateTime FromDateTime {
			get { return _fromDateTime; }
			set { 
				_fromDateTime = value; 
				_fromDateTimeSet = true;
			}
		}
		
		/// <summary>
		/// Gets or sets the value of the '@ToDateTime' parameter.
		/// </summary>
		/// <value>The '@ToDateTime' parameter value.</value>
		public SqlDateTime ToDateTime {
			get { return _toDateTime; }
			set { 
				_toDateTime = value; 
				_toDateTimeSet = true;
			}
		}

		/// <summary>
		/// A supplied Connection is used as is and left open for its owner; otherwise a new one is
		/// built from ConnectionString and is closed and disposed by Execute.
		/// </summary>
		private SqlConnection GetConnection()
		{
			if(Connection != null)
			{
				_ownsConnection = false;
				return Connection;
			}
			
			_ownsConnection = true;
			return new SqlConnection(ConnectionString);
		}

		/// <summary>
		/// Executes the stored procedure.
		/// </summary>
		public virtual void Execute()
		{
			SqlCommand command = new SqlCommand();
			SqlConnection cn = GetConnection();

			try
			{
				command.Connection = cn;
				// A null Transaction runs the procedure outside any transaction; a supplied
				// transaction must belong to the same connection, or ADO.NET rejects the command.
				command.Transaction = Transaction;
				command.CommandText = "[dbo].[proc_CCS_SA_DeleteAdherenceDataPreSummarize]";
				command.CommandType = CommandType.StoredProcedure;
				// Return Value
				SqlParameter returnValueParam = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValueParam.Direction = ParameterDirection.ReturnValue;
				// FromDateTime
				SqlParameter fromDateTimeParam = command.Parameters.Add("@FromDateTime", SqlDbType.DateTime);
				fromDateTimeParam.Direction = ParameterDirection.Input;
				// only add the parameter to the command if it was set or has a value
				if (_fromDateTimeSet || !FromDateTime.IsNull)
				{
					fromDateTimeParam.Value = FromDateTime;
				}

				// ToDateTime
				SqlParameter toDateTimeParam = command.Parameters.Add("@ToDateTime", SqlDbType.DateTime);
				toDateTimeParam.Direction = ParameterDirection.Input;
				// only add the parameter to the command if it was set or has a value
				if (_toDateTimeSet || !ToDateTime.IsNull)
				{
					toDateTimeParam.Value = ToDateTime;
				}
				// A caller's connection may already be open, so it is opened only when needed and
				// is not closed afterwards.
				if (cn.State != ConnectionState.Open)
				{
					cn.Open();
				}
				_recordsAffected = command.ExecuteNonQuery();
				// The return value is read only after ExecuteNonQuery; if it is absent,
				// ReturnValue keeps whatever it held before, 0 for a new instance.
				if (returnValueParam.Value != null && returnValueParam.Value != DBNull.Value)
				{
					_returnValue = (int)returnValueParam.Value;
				}
 			}
			finally 
			{
				// Only a connection created here is closed; a caller's connection stays open even
				// if the execution throws.
				if (_ownsConnection)
				{
					if (cn.State == ConnectionState.Open) { cn.Close(); }
					cn.Dispose();
				}
				command.Dispose();		
			}
		}
		/// <summary>
		/// Creates a new instance of the <see cref="jaltaRen.Framework.ContactCenterManagement.DataAccess.Commands.Reporting.Adherence.Cmd_proc_CCS_SA_DeleteAdherenceDataPreSummarize"/> class
		/// and executes the command.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="fromDateTime"></param>
		/// <param name="toDateTime"></param>
		public static void Execute(
			string connectionString, 
			SqlDateTime fromDateTime, 
			SqlDateTime toDateTime)
		{
			// Builds a fresh instance, so the connection is always created and disposed within
			// this call and no transaction is used.
			Cmd_proc_CCS_SA_DeleteAdherenceDataPreSummarize cmd = new Cmd_proc_CCS_SA_DeleteAdherenceDataPreSummarize();
			cmd.ConnectionString = connectionString;
			cmd.FromDateTime = fromDateTime;
			cmd.ToDateTime = toDateTime;
			
			cmd.Execute();
		}
		
		/// <summary>
		/// Override default <see cref="object.ToString"/> to return the ddl command text 
		/// of the sql statement that was executed plus parameter values."/> class
		/// </summary>
		/// <returns>The sql statement that was executed plus parameter values.</returns>
		public override string ToString()
		{
			// For logging only; dates are written as MM/dd/yyyy with the invariant culture and
			// prefixed with set dateformat mdy, so the text parses the same on any server
			// language. For example, 3 July 2024 14:05 becomes '07/03/2024 14:05:00'.
			StringBuilder _statement = new StringBuilder("set dateformat mdy;exec [dbo].[proc_CCS_SA_DeleteAdherenceDataPreSummarize]");
			
			if (FromDateTime.IsNull)
			{
				// Each null argument is written as the literal null, with the comma kept so the
				// positional arguments stay in the procedure's order.
				_statement.Append(" null, ");
			}
			else
			{
                            _statement.Append(String.Format(" '{0}',",FromDateTime.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
			}
			
			if (ToDateTime.IsNull)
			{
				_statement.Append(" null ");
			}
			else
			{
                                _statement.Append(String.Format(" '{0}'",ToDateTime.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
			}
			
			return _statement.ToString();
		}
	}
}
