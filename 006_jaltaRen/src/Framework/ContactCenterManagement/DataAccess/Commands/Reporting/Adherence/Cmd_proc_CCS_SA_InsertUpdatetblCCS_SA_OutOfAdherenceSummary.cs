/*
 * Calls [dbo].[proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherenceSummary] with a GUID, a 64-bit
 * integer and a double, and captures its return code and affected-row count. Values set through
 * the properties are also flagged, and Execute uses value and flag together to decide which
 * parameters carry a value. GetConnection decides whether Execute uses a borrowed connection, left
 * open, or builds one from ConnectionString and closes it. The static overload does the setup and
 * the call in one step, and ToString gives a readable exec statement with the same argument order.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using System;
using System.Globalization;

namespace jaltaRen.Framework.ContactCenterManagement.DataAccess.Commands.Reporting.Adherence
{
	public class Cmd_proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherenceSummary 
	{
		
		protected SqlConnection _connection; 
		protected SqlTransaction _transaction; 
		protected int _returnValue;
		protected bool _shiftEventIDSet;
		protected bool _totalTimeSet;
		protected bool _adherencePercentageSet;

		protected string _connectionString = string.Empty;
		protected bool _ownsConnection = true;
		protected int _recordsAffected = -1;
		protected SqlGuid _shiftEventID = SqlGuid.Null;
		protected SqlInt64 _totalTime = SqlInt64.Null;
		protected SqlDouble _adherencePercentage = SqlDouble.Null;

		public Cmd_proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherenceSummary()
		{
		}
		public Cmd_proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherenceSummary(string connectionString)
		{
			ConnectionString = connectionString;
		}
		public Cmd_proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherenceSummary(SqlConnection connection)
		{
			Connection = connection;
		}
		public Cmd_proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherenceSummary(SqlConnection connection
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
		
		public int ReturnValue
		{
			get { return _returnValue; }
		}

		public int RecordsAffected
		{
			get{ return _recordsAffected; }
		}

		 public SqlGuid ShiftEventID
		{
			get { return _shiftEventID; }
			set 
			{ 
				_shiftEventID = value; 
				_shiftEventIDSet = true;
			}
		}
		
		public SqlInt64 TotalTime
		{
			get { return _totalTime; }
			set 
			{ 
				_totalTime = value; 
				_totalTimeSet = true;
			}
		}
		
		public SqlDouble AdherencePercentage
		{
			get { return _adherencePercentage; }
			set 
			{ 
				_adherencePercentage = value; 
				_adherencePercentageSet = true;
			}
		}
		
		/// <summary>
		/// A supplied connection is borrowed and never closed here.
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
				cmd.Transaction = Transaction;
				cmd.CommandText = "[dbo].[proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherenceSummary]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter prm_returnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prm_returnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter param_shiftEventID = cmd.Parameters.Add("@ShiftEventID", SqlDbType.UniqueIdentifier);
				param_shiftEventID.Direction = ParameterDirection.Input;
				// A GUID assigned as null goes out as SQL NULL; one never assigned leaves the
				// parameter without a Value.
				if(_shiftEventIDSet || !ShiftEventID.IsNull) param_shiftEventID.Value = ShiftEventID; 
				
				SqlParameter param_totalTime = cmd.Parameters.Add("@TotalTime", SqlDbType.BigInt);
				param_totalTime.Direction = ParameterDirection.Input;
				if(_totalTimeSet || !TotalTime.IsNull) param_totalTime.Value = TotalTime; 
				
				SqlParameter param_adherencePercentage = cmd.Parameters.Add("@AdherencePercentage", SqlDbType.Float);
				param_adherencePercentage.Direction = ParameterDirection.Input;
				// Precision 53 and Scale 0 describe SQL Server's 8-byte float, the same width as
				// SqlDouble, so the value is not narrowed.
				param_adherencePercentage.Precision = 53;
				param_adherencePercentage.Scale = 0;
				if(_adherencePercentageSet || !AdherencePercentage.IsNull) param_adherencePercentage.Value = AdherencePercentage; 
				// With no Connection and an empty ConnectionString, this open fails, and the
				// finally block still disposes the owned connection.
				if (cn.State != ConnectionState.Open) cn.Open(); 

				_recordsAffected = cmd.ExecuteNonQuery();
				// The previous ReturnValue persists whenever this guard is false.
				if(prm_returnValue.Value != null && prm_returnValue.Value != DBNull.Value ) _returnValue = (int) prm_returnValue.Value; 
			}
			finally 
			{ 
				// Closing is skipped for a borrowed connection even when it was opened above, so
				// the caller has to close it.
				if (_ownsConnection)
				{
				  if (cn.State == ConnectionState.Open) cn.Close();
				  cn.Dispose();
				}
				cmd.Dispose();
			}
		}

		public static void Execute(string connectionString
			, SqlGuid shiftEventID
			, SqlInt64 totalTime
			, SqlDouble adherencePercentage
			)
		{
			// All three setters run, so each parameter receives a value, even when that value is a
			// SQL null.
			Cmd_proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherenceSummary cmd = new Cmd_proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherenceSummary();
			cmd.ConnectionString = connectionString;
			cmd.ShiftEventID = shiftEventID;
			cmd.TotalTime = totalTime;
			cmd.AdherencePercentage = adherencePercentage;

			cmd.Execute();
		}

		public override string ToString()
		{
			// The order here has to stay in step with Execute because the text uses positional
			// arguments. A TotalTime of 3600 appends " 3600,", and a null percentage ends the text
			// with " null ".
			StringBuilder builder = new StringBuilder(@"set dateformat mdy;exec [dbo].[proc_CCS_SA_InsertUpdatetblCCS_SA_OutOfAdherenceSummary]");

			if(ShiftEventID.IsNull)builder.Append(@" null, ");
			else builder.Append(string.Format(@" '{0}',", ShiftEventID));
			if(TotalTime.IsNull)builder.Append(@" null, ");
			else builder.Append(string.Format(@" {0},", TotalTime));
			// The percentage is formatted with the invariant culture, so the text always splits
			// into the intended arguments.
			if(AdherencePercentage.IsNull)builder.Append(@" null ");
			else builder.Append(string.Format(CultureInfo.InvariantCulture, @" {0}", AdherencePercentage.Value));
			return builder.ToString();
		}	
	}
}
