/*
 * Runs the stored procedure [dbo].[proc_InsertUpdateData_DNISByCall]. Callers fill the PIn_
 * properties, then call Execute, which turns each property into a named SqlParameter, runs the
 * procedure on a new connection, and stores its return value and row count. Each setter also
 * raises a flag, and Execute uses that flag to decide whether a parameter is sent. The static
 * Execute does all of this in one call, and ToString writes the same call as exec text.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using jaltaRen.DataAccess;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
	public class Cmd_proc_InsertUpdateData_DNISByCall
	{
		#region Private Fields
		/// <summary>
		/// Stays 0 until Execute reads a non-null return value. A later Execute that gets DBNull
		/// keeps the earlier value.
		/// </summary>
		protected int _returnValue;
		protected string _connectionString = string.Empty;
		/// <summary>
		/// -1 before the first Execute. After that it holds what ExecuteNonQuery reported, which is
		/// also -1 when the server sends no row count.
		/// </summary>
		protected int _recordsAffected = -1;

		protected SqlString _digits = SqlString.Null;
		protected SqlGuid _fKANI = SqlGuid.Null;
		protected SqlInt32 _duration = SqlInt32.Null;
		protected SqlDateTime _startDate = SqlDateTime.Null;
		protected SqlInt32 _fKDayOfWeek = SqlInt32.Null;
		protected SqlGuid _fKDNIS = SqlGuid.Null;
		protected SqlInt32 _fKTimeInterval = SqlInt32.Null;

		/// <summary>
		/// Each flag records that its setter ran, even with a Null value. The Null-initialised
		/// field alone cannot show that.
		/// </summary>
		protected bool _digitsSet = false;
		protected bool _fKANISet = false;
		protected bool _durationSet = false;
		protected bool _startDateSet = false;
		protected bool _fKDayOfWeekSet = false;
		protected bool _fKDNISSet = false;
		protected bool _fKTimeIntervalSet = false;
		#endregion Private Fields

		#region Constructors
		/// <summary>
		/// Takes its connection string from ConnectionUtilty.GetConnectionString. The property can
		/// still be replaced before Execute.
		/// </summary>
		public Cmd_proc_InsertUpdateData_DNISByCall()
			: this(ConnectionUtilty.GetConnectionString())
		{ }
		public Cmd_proc_InsertUpdateData_DNISByCall(string connectionString)
		{
			ConnectionString = connectionString;
		}
		#endregion Constructors
		#region Public Methods
		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}
		public int ReturnValue
		{
			get { return _returnValue; }
		}
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}
		public SqlString PIn_Digits
		{
			get { return _digits; }
			set
			{
				_digits = value;
				_digitsSet = true;
			}
		}
		public SqlGuid PIn_FKANI
		{
			get { return _fKANI; }
			set
			{
				_fKANI = value;
				_fKANISet = true;
			}
		}
		public SqlInt32 PIn_Duration
		{
			get { return _duration; }
			set
			{
				_duration = value;
				_durationSet = true;
			}
		}
		public SqlDateTime PIn_StartDate
		{
			get { return _startDate; }
			set
			{
				_startDate = value;
				_startDateSet = true;
			}
		}
		public SqlInt32 PIn_FKDayOfWeek
		{
			get { return _fKDayOfWeek; }
			set
			{
				_fKDayOfWeek = value;
				_fKDayOfWeekSet = true;
			}
		}
		public SqlGuid PIn_FKDNIS
		{
			get { return _fKDNIS; }
			set
			{
				_fKDNIS = value;
				_fKDNISSet = true;
			}
		}
		public SqlInt32 PIn_FKTimeInterval
		{
			get { return _fKTimeInterval; }
			set
			{
				_fKTimeInterval = value;
				_fKTimeIntervalSet = true;
			}
		}

		/// <summary>
		/// Builds a new command and connection on every call, so one instance can be executed
		/// again. There is no catch, so connection and server errors reach the caller after the
		/// finally block has cleaned up.
		/// </summary>
		public virtual void Execute()
		{
			SqlCommand cmdCommand = new SqlCommand();
			SqlConnection cnnConnection = new SqlConnection(ConnectionString);
			
			try
			{
				cmdCommand.Connection = cnnConnection;
				cmdCommand.CommandText = "[dbo].[proc_InsertUpdateData_DNISByCall]";
				cmdCommand.CommandType = CommandType.StoredProcedure;

				SqlParameter prmReturnValue = cmdCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmReturnValue.Direction = ParameterDirection.ReturnValue;
			
				SqlParameter prmDigits = cmdCommand.Parameters.Add("@Digits", SqlDbType.NVarChar);
				prmDigits.Direction = ParameterDirection.Input;
				// SqlClient cuts longer input strings to Size, so a 30-character digit string is
				// sent as its first 26 characters.
				prmDigits.Size = 26;
				// A parameter whose Value stays null is not sent, and the procedure falls back to
				// its declared default. An assigned SqlString.Null is sent as SQL NULL. Example: a
				// new instance with only PIn_Duration = 30 sends @Duration = 30 and leaves out the
				// other six inputs.
				if (_digitsSet || !PIn_Digits.IsNull)
					prmDigits.Value = PIn_Digits;
				SqlParameter prmFKANI = cmdCommand.Parameters.Add("@FKANI", SqlDbType.UniqueIdentifier);
				prmFKANI.Direction = ParameterDirection.Input;
				if (_fKANISet || !PIn_FKANI.IsNull)
					prmFKANI.Value = PIn_FKANI;
				SqlParameter prmDuration = cmdCommand.Parameters.Add("@Duration", SqlDbType.Int);
				prmDuration.Direction = ParameterDirection.Input;
				if (_durationSet || !PIn_Duration.IsNull)
					prmDuration.Value = PIn_Duration;
				SqlParameter prmStartDate = cmdCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
				prmStartDate.Direction = ParameterDirection.Input;
				if (_startDateSet || !PIn_StartDate.IsNull)
					prmStartDate.Value = PIn_StartDate;
				SqlParameter prmFKDayOfWeek = cmdCommand.Parameters.Add("@FKDayOfWeek", SqlDbType.Int);
				prmFKDayOfWeek.Direction = ParameterDirection.Input;
				if (_fKDayOfWeekSet || !PIn_FKDayOfWeek.IsNull)
					prmFKDayOfWeek.Value = PIn_FKDayOfWeek;
				SqlParameter prmFKDNIS = cmdCommand.Parameters.Add("@FKDNIS", SqlDbType.UniqueIdentifier);
				prmFKDNIS.Direction = ParameterDirection.Input;
				if (_fKDNISSet || !PIn_FKDNIS.IsNull)
					prmFKDNIS.Value = PIn_FKDNIS;
				SqlParameter prmFKTimeInterval = cmdCommand.Parameters.Add("@FKTimeInterval", SqlDbType.Int);
				prmFKTimeInterval.Direction = ParameterDirection.Input;
				if (_fKTimeIntervalSet || !PIn_FKTimeInterval.IsNull)
					prmFKTimeInterval.Value = PIn_FKTimeInterval;


				cnnConnection.Open();
				
				_recordsAffected = cmdCommand.ExecuteNonQuery();

				// The return parameter is filled only after ExecuteNonQuery finishes. The DBNull
				// check keeps the int cast from throwing.
				if (prmReturnValue.Value != null && prmReturnValue.Value != System.DBNull.Value)
					_returnValue = (int)prmReturnValue.Value;

			}
			finally
			{
				// Close runs only when Open succeeded. Dispose runs in every case.
				if (cnnConnection.State == System.Data.ConnectionState.Open)
					cnnConnection.Close();
				cnnConnection.Dispose();
				cmdCommand.Dispose();
			}
		}
		#endregion Public Methods

		#region To String
		public override string ToString()
		{
			// Built from the properties apart from Execute's parameters. The mdy setting matches
			// the MM/dd/yyyy format used below, so the server reads the month first.
			System.Text.StringBuilder ret = new System.Text.StringBuilder("set dateformat mdy;");
			ret.Append("exec [dbo].[proc_InsertUpdateData_DNISByCall]");

			ret.Append(string.Format(" '{0}' ,", PIn_Digits));
			ret.Append(string.Format(" '{0}' ,", PIn_FKANI));
			ret.Append(string.Format(" {0} ,", PIn_Duration));
			// Reads StartDate.Value, so PIn_StartDate must be non-null before ToString is called.
			ret.Append(string.Format(" '{0}' ,", PIn_StartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
			ret.Append(string.Format(" {0} ,", PIn_FKDayOfWeek));
			ret.Append(string.Format(" '{0}' ,", PIn_FKDNIS));
			ret.Append(string.Format(" {0} ", PIn_FKTimeInterval));

			return ret.ToString();
		}
		#endregion To String

		#region Static Methods

		/// <summary>
		/// Calls every setter, so every flag is true and every argument is sent, with Null going as
		/// SQL NULL instead of the default. The argument replaces the default constructor's
		/// connection string. The return value and row count are lost with the instance.
		/// </summary>
		public static void Execute(string connectionString, SqlString digits, SqlGuid fKANI, SqlInt32 duration, SqlDateTime startDate, SqlInt32 fKDayOfWeek, SqlGuid fKDNIS, SqlInt32 fKTimeInterval)
		{
			Cmd_proc_InsertUpdateData_DNISByCall cmdCommand = new Cmd_proc_InsertUpdateData_DNISByCall();
			cmdCommand.ConnectionString = connectionString;
			cmdCommand.PIn_Digits = digits;
			cmdCommand.PIn_FKANI = fKANI;
			cmdCommand.PIn_Duration = duration;
			cmdCommand.PIn_StartDate = startDate;
			cmdCommand.PIn_FKDayOfWeek = fKDayOfWeek;
			cmdCommand.PIn_FKDNIS = fKDNIS;
			cmdCommand.PIn_FKTimeInterval = fKTimeInterval;

			cmdCommand.Execute();
		}

		#endregion Static Methods
	}
}
