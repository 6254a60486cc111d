using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;

namespace jaltaRen.Framework.ContactCenterManagement.DataAccess.Commands.Reporting.Adherence
{
	/// <summary>
	/// Executes the sql '[dbo].[proc_CCS_SA_DeletetblCCS_SA_ActualTimeEvent]' stored procedure.
	/// </summary>
	
	/// <remarks>
	/// This sql statement is as follows:
	/// 
	///CREATE PROCEDURE [proc_CCS_SA_DeletetblCCS_SA_ActualTimeEvent]
	///(
	///	@EventID uniqueidentifier
	///)
	
	/// </remarks>
	/// <seealso cref="System.Data.SqlClient.SqlCommand"></seealso>
	public class Cmd_proc_CCS_SA_DeletetblCCS_SA_ActualTimeEvent
	{
		protected SqlConnection _connection;
		protected SqlTransaction _transaction;
		protected int _returnValue;
		/// <summary>
		/// Set by the EventID setter, so an explicit SqlGuid.Null is sent as a database null rather
		/// than being left out.
		/// </summary>
		protected bool _eventIDSet;
		
		protected string _connectionString = string.Empty;
		protected bool _ownsConnection = true;
		/// <summary>
		/// Remains -1 if Execute has not run or if it threw before ExecuteNonQuery returned.
		/// </summary>
		protected int _recordsAffected = -1;
		
		protected SqlGuid _eventID = SqlGuid.Null;
		
		/// <summary> 
		/// Initializes a new instance of the Cmd_proc_CCS_SA_DeletetblCCS_SA_ActualTimeEvent class.
		/// </summary>
		
		public Cmd_proc_CCS_SA_DeletetblCCS_SA_ActualTimeEvent()
		{
		}
		/// <summary> 
		/// Initializes a new instance of the Cmd_proc_CCS_SA_DeletetblCCS_SA_ActualTimeEvent class with the specified connection string.
		/// </summary>
		/// <param name="connectionString">The connection to the database the command will execute against.</param>
		
		public Cmd_proc_CCS_SA_DeletetblCCS_SA_ActualTimeEvent(string connectionString)
		{
			ConnectionString = connectionString;
		}
		/// <summary> 
		/// Initializes a new instance of the Cmd_proc_CCS_SA_DeletetblCCS_SA_ActualTimeEvent class with the specified connection.
		/// </summary>
		/// <param name="connection">The connection the command should execute on.</param>
		public Cmd_proc_CCS_SA_DeletetblCCS_SA_ActualTimeEvent(SqlConnection connection)
		{
			Connection = connection;
		}
		/// <summary> 
		/// Initializes a new instance of the Cmd_proc_CCS_SA_DeletetblCCS_SA_ActualTimeEvent class with the specified connection and transaction.
		/// </summary>
		/// <param name="connection">The connection the command should execute on.</param>
		/// <param name="transaction">The transaction the command should execute in.</param>
		public Cmd_proc_CCS_SA_DeletetblCCS_SA_ActualTimeEvent(SqlConnection connection, SqlTransaction transaction)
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
		/// Gets or sets the value of the '@EventID' parameter.
		/// </summary>
		/// <value>The '@EventID' parameter value.</value>
		public SqlGuid EventID {
			get { return _eventID; }
			set { 
				_eventID = value; 
				_eventIDSet = true;
			}
		}

		/// <summary>
		/// A supplied Connection is treated as owned by the caller and is never closed here; only
		/// one built from ConnectionString is disposed.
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
				command.CommandText = "[dbo].[proc_CCS_SA_DeletetblCCS_SA_ActualTimeEvent]";
				command.CommandType = CommandType.StoredProcedure;
				// Return Value
				SqlParameter returnValueParam = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValueParam.Direction = ParameterDirection.ReturnValue;
				// EventID
				SqlParameter eventIDParam = command.Parameters.Add("@EventID", SqlDbType.UniqueIdentifier);
				eventIDParam.Direction = ParameterDirection.Input;
				// only add the parameter to the command if it was set or has a value
				if (_eventIDSet || !EventID.IsNull)
				{
					eventIDParam.Value = EventID;
				}
				// Opening only when not already open lets this run on a caller's open connection
				// within its transaction.
				if (cn.State != ConnectionState.Open)
				{
					cn.Open();
				}
				_recordsAffected = command.ExecuteNonQuery();
				// A missing or database-null return value leaves ReturnValue unchanged rather than
				// resetting it.
				if (returnValueParam.Value != null && returnValueParam.Value != DBNull.Value)
				{
					_returnValue = (int)returnValueParam.Value;
				}
 			}
			finally 
			{
				// A connection passed in by the caller stays open after an exception too; the
				// command is always disposed.
				if (_ownsConnection)
				{
					if (cn.State == ConnectionState.Open) { cn.Close(); }
					cn.Dispose();
				}
				command.Dispose();		
			}
		}
		/// <summary>
		/// Creates a new instance of the <see cref="jaltaRen.Framework.ContactCenterManagement.DataAccess.Commands.Reporting.Adherence.Cmd_proc_CCS_SA_DeletetblCCS_SA_ActualTimeEvent"/> class
		/// and executes the command.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="eventID"></param>
		public static void Execute(
			string connectionString, 
			SqlGuid eventID)
		{
			// Always uses a new connection from the string and no transaction.
			Cmd_proc_CCS_SA_DeletetblCCS_SA_ActualTimeEvent cmd = new Cmd_proc_CCS_SA_DeletetblCCS_SA_ActualTimeEvent();
			cmd.ConnectionString = connectionString;
			cmd.EventID = eventID;
			
			cmd.Execute();
		}
		
		/// <summary>
		/// Override default <see cref="object.ToString"/> to return the ddl command text 
		/// of the sql statement that was executed plus parameter values."/> class
		/// </summary>
		/// <returns>The sql statement that was executed plus parameter values.</returns>
		public override string ToString()
		{
			// The set dateformat mdy prefix has no effect here, since the only argument is a GUID
			// printed in its default hyphenated form.
			StringBuilder _statement = new StringBuilder("set dateformat mdy;exec [dbo].[proc_CCS_SA_DeletetblCCS_SA_ActualTimeEvent]");
			
			if (EventID.IsNull)
			{
				_statement.Append(" null ");
			}
			else
			{
                                _statement.Append(String.Format(" '{0}'",EventID));
			}
			
			return _statement.ToString();
		}
	}
}
