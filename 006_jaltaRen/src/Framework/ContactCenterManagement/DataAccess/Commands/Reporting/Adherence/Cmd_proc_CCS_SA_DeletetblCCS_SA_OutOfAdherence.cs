using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using System.Globalization;

namespace jaltaRen.Framework.ContactCenterManagement.DataAccess.Commands.Reporting.Adherence
{
	/// <summary>
	/// Executes the sql '[dbo].[proc_CCS_SA_DeletetblCCS_SA_OutOfAdherence]' stored procedure.
	/// </summary>
	
	/// <remarks>
	/// This sql statement is as follows:
	/// 
	///CREATE PROCEDURE [proc_CCS_SA_DeletetblCCS_SA_OutOfAdherence]
	///(
	///	@EventID uniqueidentifier,
	///	@StartTime datetime,
	///	@EmployeeID uniqueidentifier
	///)
	
	/// </remarks>
	/// <seealso cref="System.Data.SqlClient.SqlCommand"></seealso>
	public class Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherence
	{
		protected SqlConnection _connection;
		protected SqlTransaction _transaction;
		protected int _returnValue;
		/// <summary>
		/// Each flag is set by its property setter, so an explicit null can be told apart from an
		/// unassigned value.
		/// </summary>
		protected bool _eventIDSet;
		protected bool _startTimeSet;
		protected bool _employeeIDSet;
		
		protected string _connectionString = string.Empty;
		protected bool _ownsConnection = true;
		/// <summary>
		/// Stays at -1 until a successful ExecuteNonQuery.
		/// </summary>
		protected int _recordsAffected = -1;
		
		protected SqlGuid _eventID = SqlGuid.Null;
		protected SqlDateTime _startTime = SqlDateTime.Null;
		protected SqlGuid _employeeID = SqlGuid.Null;
		
		/// <summary> 
		/// Initializes a new instance of the Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherence class.
		/// </summary>
		
		public Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherence()
		{
		}
		/// <summary> 
		/// Initializes a new instance of the Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherence class with the specified connection string.
		/// </summary>
		/// <param name="connectionString">The connection to the database the command will execute against.</param>
		
		public Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherence(string connectionString)
		{
			ConnectionString = connectionString;
		}
		/// <summary> 
		/// Initializes a new instance of the Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherence class with the specified connection.
		/// </summary>
		/// <param name="connection">The connection the command should execute on.</param>
		public Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherence(SqlConnection connection)
		{
			Connection = connection;
		}
		/// <summary> 
		/// Initializes a new instance of the Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherence class with the specified connection and transaction.
		/// </summary>
		/// <param name="connection">The connection the command should execute on.</param>
		/// <param name="transaction">The transaction the command should execute in.</param>
		public Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherence(SqlConnection connection, SqlTransaction transaction)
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
		/// Gets or sets the value of the '@StartTime' parameter.
		/// </summary>
		/// <value>The '@StartTime' parameter value.</value>
		public SqlDateTime StartTime {
			get { return _startTime; }
			set { 
				_startTime = value; 
				_startTimeSet = true;
			}
		}
		
		/// <summary>
		/// Gets or sets the value of the '@EmployeeID' parameter.
		/// </summary>
		/// <value>The '@EmployeeID' parameter value.</value>
		public SqlGuid EmployeeID {
			get { return _employeeID; }
			set { 
				_employeeID = value; 
				_employeeIDSet = true;
			}
		}

		/// <summary>
		/// Using a caller's Connection clears _ownsConnection, so this instance will not
		/// close or dispose that connection.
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
				command.CommandText = "[dbo].[proc_CCS_SA_DeletetblCCS_SA_OutOfAdherence]";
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

				// StartTime
				SqlParameter startTimeParam = command.Parameters.Add("@StartTime", SqlDbType.DateTime);
				startTimeParam.Direction = ParameterDirection.Input;
				// only add the parameter to the command if it was set or has a value
				if (_startTimeSet || !StartTime.IsNull)
				{
					startTimeParam.Value = StartTime;
				}

				// EmployeeID
				SqlParameter employeeIDParam = command.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier);
				employeeIDParam.Direction = ParameterDirection.Input;
				// only add the parameter to the command if it was set or has a value
				if (_employeeIDSet || !EmployeeID.IsNull)
				{
					employeeIDParam.Value = EmployeeID;
				}
				// A caller's connection that is already open is reused as is, keeping any
				// transaction on it.
				if (cn.State != ConnectionState.Open)
				{
					cn.Open();
				}
				_recordsAffected = command.ExecuteNonQuery();
				// The return value is copied only when the procedure sent one, otherwise
				// ReturnValue keeps its previous value.
				if (returnValueParam.Value != null && returnValueParam.Value != DBNull.Value)
				{
					_returnValue = (int)returnValueParam.Value;
				}
 			}
			finally 
			{
				// Only connections created from ConnectionString are closed here; the command is
				// disposed in every case.
				if (_ownsConnection)
				{
					if (cn.State == ConnectionState.Open) { cn.Close(); }
					cn.Dispose();
				}
				command.Dispose();		
			}
		}
		/// <summary>
		/// Creates a new instance of the <see cref="jaltaRen.Framework.ContactCenterManagement.DataAccess.Commands.Reporting.Adherence.Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherence"/> class
		/// and executes the command.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="eventID"></param>
		/// <param name="startTime"></param>
		/// <param name="employeeID"></param>
		public static void Execute(
			string connectionString, 
			SqlGuid eventID, 
			SqlDateTime startTime, 
			SqlGuid employeeID)
		{
			// A new instance with its own connection and no transaction; all three values are
			// marked as set, so nulls go as database nulls.
			Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherence cmd = new Cmd_proc_CCS_SA_DeletetblCCS_SA_OutOfAdherence();
			cmd.ConnectionString = connectionString;
			cmd.EventID = eventID;
			cmd.StartTime = startTime;
			cmd.EmployeeID = employeeID;
			
			cmd.Execute();
		}
		
		/// <summary>
		/// Override default <see cref="object.ToString"/> to return the ddl command text 
		/// of the sql statement that was executed plus parameter values."/> class
		/// </summary>
		/// <returns>The sql statement that was executed plus parameter values.</returns>
		public override string ToString()
		{
			// The arguments are printed in the procedure's order, EventID, StartTime, EmployeeID,
			// with the start time as MM/dd/yyyy HH:mm:ss to match dateformat mdy. For example, 3
			// July 2024 14:05 gives '07/03/2024 14:05:00'.
			StringBuilder _statement = new StringBuilder("set dateformat mdy;exec [dbo].[proc_CCS_SA_DeletetblCCS_SA_OutOfAdherence]");
			
			if (EventID.IsNull)
			{
				// A null is written as a literal and the trailing comma is kept so the remaining
				// positional arguments line up.
				_statement.Append(" null, ");
			}
			else
			{
                                _statement.Append(String.Format(" '{0}',",EventID));
			}
			
			if (StartTime.IsNull)
			{
				_statement.Append(" null, ");
			}
			else
			{
                                _statement.Append(String.Format(" '{0}',",StartTime.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
			}
			
			if (EmployeeID.IsNull)
			{
				_statement.Append(" null ");
			}
			else
			{
                                _statement.Append(String.Format(" '{0}'",EmployeeID));
			}
			
			return _statement.ToString();
		}
	}
}
