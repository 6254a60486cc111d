/*
 * Calls [dbo].[proc_CCS_SA_UpdatetblCCS_SA_ActualTimeEvent], passing EventID, EventType,
 * ActualStart and ActualEnd, and keeps its integer return code and affected-row count. Each
 * property setter stores a value and raises a flag, and Execute gives a parameter a value only
 * when that flag is set or the value is non-null. The connection is the supplied Connection, left
 * open afterwards, or one built from ConnectionString and closed in the finally block. The static
 * Execute sets every input on a new instance and runs it, and ToString builds matching T-SQL text
 * for the same call.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using System;
using System.Globalization;

namespace jaltaRen.Framework.ContactCenterManagement.DataAccess.Commands.Reporting.Adherence
{
	public class Cmd_proc_CCS_SA_UpdatetblCCS_SA_ActualTimeEvent 
	{
		
		protected SqlConnection _connection; 
		protected SqlTransaction _transaction; 
		protected int _returnValue;
		protected bool _eventIDSet;
		protected bool _eventTypeSet;
		protected bool _actualStartSet;
		/// <summary>
		/// All four flags stay false on an instance created without using the setters, so none of
		/// the inputs is given a value.
		/// </summary>
		protected bool _actualEndSet;

		protected string _connectionString = string.Empty;
		protected bool _ownsConnection = true;
		protected int _recordsAffected = -1;
		protected SqlGuid _eventID = SqlGuid.Null;
		protected SqlByte _eventType = SqlByte.Null;
		protected SqlDateTime _actualStart = SqlDateTime.Null;
		protected SqlDateTime _actualEnd = SqlDateTime.Null;

		public Cmd_proc_CCS_SA_UpdatetblCCS_SA_ActualTimeEvent()
		{
		}
		public Cmd_proc_CCS_SA_UpdatetblCCS_SA_ActualTimeEvent(string connectionString)
		{
			ConnectionString = connectionString;
		}
		public Cmd_proc_CCS_SA_UpdatetblCCS_SA_ActualTimeEvent(SqlConnection connection)
		{
			Connection = connection;
		}
		public Cmd_proc_CCS_SA_UpdatetblCCS_SA_ActualTimeEvent(SqlConnection connection
			, SqlTransaction transaction)
		{
			Connection = connection;
			Transaction = transaction;
		}

		public string ConnectionString
		{
			set{ _connectionString = value; }
			get { return _connectionString; }
		}
		
		public SqlConnection Connection
		{
			set { _connection = value; }
			get { return _connection; }
		}
		
		public SqlTransaction Transaction
		{
			set { _transaction = value; }
			get { return _transaction; }
		}
		
		/// <summary>
		/// This stays 0 on an instance whose Execute never got a non-null return code.
		/// </summary>
		public int ReturnValue
		{
			get { return _returnValue; }
		}

		public int RecordsAffected
		{
			get{ return _recordsAffected; }
		}

		 public SqlGuid EventID
		{
			get { return _eventID; }
			set 
			{ 
				_eventID = value; 
				_eventIDSet = true;
			}
		}
		
		public SqlByte EventType
		{
			get { return _eventType; }
			set 
			{ 
				_eventType = value; 
				_eventTypeSet = true;
			}
		}
		
		public SqlDateTime ActualStart
		{
			get { return _actualStart; }
			set 
			{ 
				_actualStart = value; 
				_actualStartSet = true;
			}
		}
		
		public SqlDateTime ActualEnd
		{
			get { return _actualEnd; }
			set 
			{ 
				_actualEnd = value; 
				_actualEndSet = true;
			}
		}
		
		/// <summary>
		/// A supplied connection is treated as the caller's; one built from ConnectionString is
		/// owned.
		/// </summary>
		private SqlConnection GetConnection()
		{
			if (Connection != null)
			{
				_ownsConnection = false;
				return Connection;
			}
			
			_ownsConnection = true;
			return new SqlConnection(ConnectionString);
		}
		
		public virtual void Execute()
		{

			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = GetConnection();

			
			try 
			{
				cmd.Connection = cn;
				// The transaction is attached whether or not it is null; with a borrowed
				// connection it has to be that connection's own transaction.
				cmd.Transaction = Transaction;
				cmd.CommandText = "[dbo].[proc_CCS_SA_UpdatetblCCS_SA_ActualTimeEvent]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter prm_returnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prm_returnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter param_eventID = cmd.Parameters.Add("@EventID", SqlDbType.UniqueIdentifier);
				param_eventID.Direction = ParameterDirection.Input;
				// Assigning SqlGuid.Null through the property sends SQL NULL, while an EventID
				// never assigned leaves the parameter with no Value.
				if(_eventIDSet || !EventID.IsNull) param_eventID.Value = EventID; 
				
				SqlParameter param_eventType = cmd.Parameters.Add("@EventType", SqlDbType.TinyInt);
				param_eventType.Direction = ParameterDirection.Input;
				if(_eventTypeSet || !EventType.IsNull) param_eventType.Value = EventType; 
				
				SqlParameter param_actualStart = cmd.Parameters.Add("@ActualStart", SqlDbType.DateTime);
				param_actualStart.Direction = ParameterDirection.Input;
				if(_actualStartSet || !ActualStart.IsNull) param_actualStart.Value = ActualStart; 
				
				SqlParameter param_actualEnd = cmd.Parameters.Add("@ActualEnd", SqlDbType.DateTime);
				param_actualEnd.Direction = ParameterDirection.Input;
				if(_actualEndSet || !ActualEnd.IsNull) param_actualEnd.Value = ActualEnd; 
				// A connection that is already open is not reopened, which allows a caller's open
				// connection and transaction to be reused across several commands.
				if (cn.State != ConnectionState.Open) cn.Open(); 

				// ExecuteNonQuery's result is stored as is, so the count depends on what the
				// procedure reports.
				_recordsAffected = cmd.ExecuteNonQuery();
				if(prm_returnValue.Value != null && prm_returnValue.Value != DBNull.Value ) _returnValue = (int) prm_returnValue.Value; 
			}
			finally 
			{ 
				// The owned connection is closed only if it reached the open state, but it is
				// disposed in either case.
				if (_ownsConnection)
				{
				  if (cn.State == ConnectionState.Open) cn.Close();
				  cn.Dispose();
				}
				cmd.Dispose();
			}
		}

		public static void Execute(string connectionString
			, SqlGuid eventID
			, SqlByte eventType
			, SqlDateTime actualStart
			, SqlDateTime actualEnd
			)
		{
			// Nothing from this instance is returned, so callers that need ReturnValue must use an
			// instance and the instance Execute.
			Cmd_proc_CCS_SA_UpdatetblCCS_SA_ActualTimeEvent cmd = new Cmd_proc_CCS_SA_UpdatetblCCS_SA_ActualTimeEvent();
			cmd.ConnectionString = connectionString;
			cmd.EventID = eventID;
			cmd.EventType = eventType;
			cmd.ActualStart = actualStart;
			cmd.ActualEnd = actualEnd;

			cmd.Execute();
		}

		public override string ToString()
		{
			// The date format is fixed to mdy to match the month-first MM/dd/yyyy HH:mm:ss strings
			// below. GUIDs and dates are quoted, and EventType is written bare, so 7 appends "
			// 7,". The last argument has no trailing comma.
			StringBuilder builder = new StringBuilder(@"set dateformat mdy;exec [dbo].[proc_CCS_SA_UpdatetblCCS_SA_ActualTimeEvent]");

			if(EventID.IsNull)builder.Append(@" null, ");
			else builder.Append(string.Format(@" '{0}',", EventID));
			if(EventType.IsNull)builder.Append(@" null, ");
			else builder.Append(string.Format(@" {0},", EventType));
			if(ActualStart.IsNull)builder.Append(@" null, ");
			else builder.Append(string.Format(@" '{0}',", ActualStart.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
			if(ActualEnd.IsNull)builder.Append(@" null ");
			else builder.Append(string.Format(@" '{0}'", ActualEnd.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
			return builder.ToString();
		}	
	}
}
