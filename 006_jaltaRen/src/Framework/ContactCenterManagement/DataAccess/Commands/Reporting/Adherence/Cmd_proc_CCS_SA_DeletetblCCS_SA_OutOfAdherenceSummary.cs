using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;

namespace jaltaRen.Framework.ContactCenterManagement.DataAccess.Commands.Reporting.Adherence
{
	/// <summary>
	/// Executes the sql '[dbo].[proc_CCS_SA_DeletetblCCS_SA_OutOfAdherenceSummary]' stored procedure.
	/// </summary>
	
	/// <remarks>
	/// This sql statement is as follows:
	/// 
	///CREATE PROCEDURE [proc_CCS_SA_DeletetblCCS_SA_OutOfAdherenceSummary]
	///(
	///	@ShiftEventID uniqueidentifier
	///)
	/// </remarks>
	/// <seealso cref="System.Data.SqlClient.SqlCommand"></seealso>
	public class Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherenceSummary
	{
		protected SqlConnection _connection;
		protected SqlTransaction _transaction;
		protected int _returnValue;
		/// <summary>
		/// Set by the ShiftEventID setter, so an explicit SqlGuid.Null is passed as a database
		/// null.
		/// </summary>
		protected bool _shiftEventIDSet;
		
		protected string _connectionString = string.Empty;
		protected bool _ownsConnection = true;
		/// <summary>
		/// -1 until Execute succeeds.
		/// </summary>
		protected int _recordsAffected = -1;
		
		protected SqlGuid _shiftEventID = SqlGuid.Null;
		
		/// <summary> 
		/// Initializes a new instance of the Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherenceSummary class.
		/// </summary>
		
		public Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherenceSummary()
		{
		}
		/// <summary> 
		/// Initializes a new instance of the Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherenceSummary class with the specified connection string.
		/// </summary>
		/// <param name="connectionString">The connection to the database the command will execute against.</param>
		
		public Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherenceSummary(string connectionString)
		{
			ConnectionString = connectionString;
		}
		/// <summary> 
		/// Initializes a new instance of the Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherenceSummary class with the specified connection.
		/// </summary>
		/// <param name="connection">The connection the command should execute on.</param>
		public Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherenceSummary(SqlConnection connection)
		{
			Connection = connection;
		}
		/// <summary> 
		/// Initializes a new instance of the Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherenceSummary class with the specified connection and transaction.
		/// </summary>
		/// <param name="connection">The connection the command should execute on.</param>
		/// <param name="transaction">The transaction the command should execute in.</param>
		public Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherenceSummary(SqlConnection connection, SqlTransaction transaction)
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
		/// Gets or sets the value of the '@ShiftEventID' parameter.
		/// </summary>
		/// <value>The '@ShiftEventID' parameter value.</value>
		public SqlGuid ShiftEventID {
			get { return _shiftEventID; }
			set { 
				_shiftEventID = value; 
				_shiftEventIDSet = true;
			}
		}

		/// <summary>
		/// Reuses a caller's Connection without taking ownership; otherwise creates one that
		/// Execute disposes.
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
				command.Transaction = Transaction;
				command.CommandText = "[dbo].[proc_CCS_SA_DeletetblCCS_SA_OutOfAdherenceSummary]";
				command.CommandType = CommandType.StoredProcedure;
				// Return Value
				SqlParameter returnValueParam = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValueParam.Direction = ParameterDirection.ReturnValue;
				// ShiftEventID
				SqlParameter shiftEventIDParam = command.Parameters.Add("@ShiftEventID", SqlDbType.UniqueIdentifier);
				shiftEventIDParam.Direction = ParameterDirection.Input;
				// only add the parameter to the command if it was set or has a value
				if (_shiftEventIDSet || !ShiftEventID.IsNull)
				{
					shiftEventIDParam.Value = ShiftEventID;
				}
				// Reuses an already open connection so a caller's transaction stays on it.
				if (cn.State != ConnectionState.Open)
				{
					cn.Open();
				}
				_recordsAffected = command.ExecuteNonQuery();
				// Left unchanged when the procedure returns no value.
				if (returnValueParam.Value != null && returnValueParam.Value != DBNull.Value)
				{
					_returnValue = (int)returnValueParam.Value;
				}
 			}
			finally 
			{
				// A caller's connection stays open even on failure; the command is always
				// disposed.
				if (_ownsConnection)
				{
					if (cn.State == ConnectionState.Open) { cn.Close(); }
					cn.Dispose();
				}
				command.Dispose();		
			}
		}
		/// <summary>
		/// Creates a new instance of the <see cref="jaltaRen.Framework.ContactCenterManagement.DataAccess.Commands.Reporting.Adherence.Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherenceSummary"/> class
		/// and executes the command.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="shiftEventID"></param>
		public static void Execute(
			string connectionString, 
			SqlGuid shiftEventID)
		{
			// Always runs on a new connection from the string, with no transaction.
			Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherenceSummary cmd = new Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherenceSummary();
			cmd.ConnectionString = connectionString;
			cmd.ShiftEventID = shiftEventID;
			
			cmd.Execute();
		}
		
		/// <summary>
		/// Override default <see cref="object.ToString"/> to return the ddl command text 
		/// of the sql statement that was executed plus parameter values."/> class
		/// </summary>
		/// <returns>The sql statement that was executed plus parameter values.</returns>
		public override string ToString()
		{
			// The dateformat prefix is only for consistency with the other commands; the single
			// GUID argument is not affected by it.
			StringBuilder _statement = new StringBuilder("set dateformat mdy;exec [dbo].[proc_CCS_SA_DeletetblCCS_SA_OutOfAdherenceSummary]");
			
			if (ShiftEventID.IsNull)
			{
				_statement.Append(" null ");
			}
			else
			{
                                _statement.Append(String.Format(" '{0}'",ShiftEventID));
			}
			
			return _statement.ToString();
		}
	}
}
