/*
 * Calls [dbo].[proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherence] with eight typed inputs: three
 * GUIDs, two bytes, two date-times and one 64-bit integer. It records the procedure's integer
 * return code and the count ExecuteNonQuery reports. The property setters store a value and raise
 * a matching flag, and Execute reads each pair to decide whether a parameter is given a value. The
 * connection comes from GetConnection, either borrowed from Connection or built from
 * ConnectionString, and only a built one is closed afterwards. The static Execute assigns all
 * eight inputs on a new instance and runs it. ToString produces an equivalent exec statement.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using System;
using System.Globalization;

namespace jaltaRen.Framework.ContactCenterManagement.DataAccess.Commands.Reporting.Adherence
{
	public class Cmd_proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherence 
	{
		
		protected SqlConnection _connection; 
		protected SqlTransaction _transaction; 
		protected int _returnValue;
		protected bool _eventIDSet;
		protected bool _eventTypeSet;
		protected bool _startTimeSet;
		protected bool _endTimeSet;
		/// <summary>
		/// As with the other flags, a true value only means the setter ran; the stored value may
		/// still be a SQL null.
		/// </summary>
		protected bool _outOfAdherenceSet;
		protected bool _actualStateSet;
		protected bool _reasonCodeSet;
		protected bool _employeeIDSet;

		protected string _connectionString = string.Empty;
		protected bool _ownsConnection = true;
		/// <summary>
		/// -1 means no ExecuteNonQuery call has completed on this instance yet.
		/// </summary>
		protected int _recordsAffected = -1;
		protected SqlGuid _eventID = SqlGuid.Null;
		protected SqlByte _eventType = SqlByte.Null;
		protected SqlDateTime _startTime = SqlDateTime.Null;
		protected SqlDateTime _endTime = SqlDateTime.Null;
		protected SqlInt64 _outOfAdherence = SqlInt64.Null;
		protected SqlByte _actualState = SqlByte.Null;
		protected SqlGuid _reasonCode = SqlGuid.Null;
		protected SqlGuid _employeeID = SqlGuid.Null;

		public Cmd_proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherence()
		{
		}
		public Cmd_proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherence(string connectionString)
		{
			ConnectionString = connectionString;
		}
		public Cmd_proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherence(SqlConnection connection)
		{
			Connection = connection;
		}
		public Cmd_proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherence(SqlConnection connection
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
		/// Updated only when the procedure yields a non-null return code, so a value from an
		/// earlier run can survive a later one.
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
		
		public SqlDateTime StartTime
		{
			get { return _startTime; }
			set 
			{ 
				_startTime = value; 
				_startTimeSet = true;
			}
		}
		
		public SqlDateTime EndTime
		{
			get { return _endTime; }
			set 
			{ 
				_endTime = value; 
				_endTimeSet = true;
			}
		}
		
		public SqlInt64 OutOfAdherence
		{
			get { return _outOfAdherence; }
			set 
			{ 
				_outOfAdherence = value; 
				_outOfAdherenceSet = true;
			}
		}
		
		public SqlByte ActualState
		{
			get { return _actualState; }
			set 
			{ 
				_actualState = value; 
				_actualStateSet = true;
			}
		}
		
		public SqlGuid ReasonCode
		{
			get { return _reasonCode; }
			set 
			{ 
				_reasonCode = value; 
				_reasonCodeSet = true;
			}
		}
		
		public SqlGuid EmployeeID
		{
			get { return _employeeID; }
			set 
			{ 
				_employeeID = value; 
				_employeeIDSet = true;
			}
		}
		
		/// <summary>
		/// Once a connection is supplied the command never closes it; _ownsConnection is set again
		/// on each call.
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
				// A null Transaction runs the command outside any transaction; a non-null one has
				// to belong to the connection GetConnection returns, or the command fails.
				cmd.Transaction = Transaction;
				cmd.CommandText = "[dbo].[proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherence]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter prm_returnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prm_returnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter param_eventID = cmd.Parameters.Add("@EventID", SqlDbType.UniqueIdentifier);
				param_eventID.Direction = ParameterDirection.Input;
				// The test passes when the setter ran or when the field is non-null. A value
				// assigned as SqlGuid.Null is therefore sent as SQL NULL, while one never assigned
				// leaves Value unset.
				if(_eventIDSet || !EventID.IsNull) param_eventID.Value = EventID; 
				
				SqlParameter param_eventType = cmd.Parameters.Add("@EventType", SqlDbType.TinyInt);
				param_eventType.Direction = ParameterDirection.Input;
				if(_eventTypeSet || !EventType.IsNull) param_eventType.Value = EventType; 
				
				SqlParameter param_startTime = cmd.Parameters.Add("@StartTime", SqlDbType.DateTime);
				param_startTime.Direction = ParameterDirection.Input;
				if(_startTimeSet || !StartTime.IsNull) param_startTime.Value = StartTime; 
				
				SqlParameter param_endTime = cmd.Parameters.Add("@EndTime", SqlDbType.DateTime);
				param_endTime.Direction = ParameterDirection.Input;
				if(_endTimeSet || !EndTime.IsNull) param_endTime.Value = EndTime; 
				
				SqlParameter param_outOfAdherence = cmd.Parameters.Add("@OutOfAdherence", SqlDbType.BigInt);
				param_outOfAdherence.Direction = ParameterDirection.Input;
				// The same rule applies here: an OutOfAdherence never assigned leaves
				// @OutOfAdherence without a Value.
				if(_outOfAdherenceSet || !OutOfAdherence.IsNull) param_outOfAdherence.Value = OutOfAdherence; 
				
				SqlParameter param_actualState = cmd.Parameters.Add("@ActualState", SqlDbType.TinyInt);
				param_actualState.Direction = ParameterDirection.Input;
				if(_actualStateSet || !ActualState.IsNull) param_actualState.Value = ActualState; 
				
				SqlParameter param_reasonCode = cmd.Parameters.Add("@ReasonCode", SqlDbType.UniqueIdentifier);
				param_reasonCode.Direction = ParameterDirection.Input;
				if(_reasonCodeSet || !ReasonCode.IsNull) param_reasonCode.Value = ReasonCode; 
				
				SqlParameter param_employeeID = cmd.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier);
				param_employeeID.Direction = ParameterDirection.Input;
				if(_employeeIDSet || !EmployeeID.IsNull) param_employeeID.Value = EmployeeID; 
				// Opening happens after every parameter is built, so a failure while building them
				// never opens an owned connection.
				if (cn.State != ConnectionState.Open) cn.Open(); 

				// This is the only assignment to _recordsAffected, so an exception here leaves the
				// earlier count in place.
				_recordsAffected = cmd.ExecuteNonQuery();
				// The return value is an int from the procedure's RETURN; it is read only after
				// ExecuteNonQuery has completed, and the null/DBNull guard keeps the cast from
				// failing.
				if(prm_returnValue.Value != null && prm_returnValue.Value != DBNull.Value ) _returnValue = (int) prm_returnValue.Value; 
			}
			finally 
			{ 
				// A borrowed connection is left in whatever state Execute put it, which is open if
				// Execute opened it.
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
			, SqlDateTime startTime
			, SqlDateTime endTime
			, SqlInt64 outOfAdherence
			, SqlByte actualState
			, SqlGuid reasonCode
			, SqlGuid employeeID
			)
		{
			// Assigning through the properties sets all eight flags, so this path sends explicit
			// NULLs where the previous branch would have sent no value.
			Cmd_proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherence cmd = new Cmd_proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherence();
			cmd.ConnectionString = connectionString;
			cmd.EventID = eventID;
			cmd.EventType = eventType;
			cmd.StartTime = startTime;
			cmd.EndTime = endTime;
			cmd.OutOfAdherence = outOfAdherence;
			cmd.ActualState = actualState;
			cmd.ReasonCode = reasonCode;
			cmd.EmployeeID = employeeID;

			cmd.Execute();
		}

		public override string ToString()
		{
			// Nulls print as bare null, GUIDs as quoted strings, dates as quoted MM/dd/yyyy
			// HH:mm:ss, and numbers unquoted. With OutOfAdherence 120 and ActualState 2, for
			// example, those positions read " 120," and " 2,". Only EmployeeID, the final
			// argument, omits the comma.
			StringBuilder builder = new StringBuilder(@"set dateformat mdy;exec [dbo].[proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherence]");

			if(EventID.IsNull)builder.Append(@" null, ");
			else builder.Append(string.Format(@" '{0}',", EventID));
			if(EventType.IsNull)builder.Append(@" null, ");
			else builder.Append(string.Format(@" {0},", EventType));
			if(StartTime.IsNull)builder.Append(@" null, ");
			else builder.Append(string.Format(@" '{0}',", StartTime.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
			if(EndTime.IsNull)builder.Append(@" null, ");
			else builder.Append(string.Format(@" '{0}',", EndTime.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
			if(OutOfAdherence.IsNull)builder.Append(@" null, ");
			else builder.Append(string.Format(@" {0},", OutOfAdherence));
			if(ActualState.IsNull)builder.Append(@" null, ");
			else builder.Append(string.Format(@" {0},", ActualState));
			if(ReasonCode.IsNull)builder.Append(@" null, ");
			else builder.Append(string.Format(@" '{0}',", ReasonCode));
			if(EmployeeID.IsNull)builder.Append(@" null ");
			else builder.Append(string.Format(@" '{0}'", EmployeeID));
			return builder.ToString();
		}	
	}
}
