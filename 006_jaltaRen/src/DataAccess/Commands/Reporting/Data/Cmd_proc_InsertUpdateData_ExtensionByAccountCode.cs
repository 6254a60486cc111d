/*
 * Runs the stored procedure [dbo].[proc_InsertUpdateData_ExtensionByAccountCode] with seven typed
 * inputs: a start date, two integer keys, two GUID keys and two integer ACD figures. Callers set
 * the PIn_ properties, then call Execute, then read RecordsAffected and ReturnValue, which Execute
 * fills in. Each property setter also raises a matching flag, and Execute uses these flags to
 * decide which parameters get a value. ToString gives a text form of the same exec call. The
 * static Execute does the whole sequence in one call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
	/// <summary>
	/// The Cmd_proc_InsertUpdateData_ExtensionByAccountCode.
	/// </summary>
	public class Cmd_proc_InsertUpdateData_ExtensionByAccountCode
	{
#region Constructors
		/// <summary>
		/// Initializes a new instance of the Cmd_proc_InsertUpdateData_ExtensionByAccountCode class.
		/// </summary>
		public Cmd_proc_InsertUpdateData_ExtensionByAccountCode() : 
				this(ConnectionUtilty.GetConnectionString())
		{
		}
		/// <summary>
		/// Initializes a new instance of the Cmd_proc_InsertUpdateData_ExtensionByAccountCode class.
		/// </summary>
		public Cmd_proc_InsertUpdateData_ExtensionByAccountCode(string connectionString)
		{
			// The string is stored as given and is not checked; it is first used when Execute
			// opens the connection.
			this.ConnectionString = connectionString;
		}
#endregion

#region Member Variables
		protected string _connectionString = string.Empty;
		/// <summary>
		/// Stays at -1 until ExecuteNonQuery returns, so -1 can also mean Execute has not run or
		/// failed before the call.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Stays 0 until a call returns a non-null return value, and is not reset between calls on
		/// the same instance.
		/// </summary>
		protected int _returnValue;

		protected SqlDateTime _midnightStartDate = SqlDateTime.Null;
		/// <summary>
		/// Each Set flag turns true on any assignment through its property, even an assignment of
		/// Null, so an explicit Null still reaches the procedure as a SQL null.
		/// </summary>
		protected bool _midnightStartDateSet = false;

		protected SqlInt32 _fKDayOfWeek = SqlInt32.Null;
		protected bool _fKDayOfWeekSet = false;

		protected SqlInt32 _fKTimeInterval = SqlInt32.Null;
		protected bool _fKTimeIntervalSet = false;

		protected SqlGuid _fKExtension = SqlGuid.Null;
		protected bool _fKExtensionSet = false;

		protected SqlGuid _fKAccountCode = SqlGuid.Null;
		protected bool _fKAccountCodeSet = false;

		protected SqlInt32 _aCDCount = SqlInt32.Null;
		protected bool _aCDCountSet = false;

		protected SqlInt32 _aCDDuration = SqlInt32.Null;
		protected bool _aCDDurationSet = false;
#endregion

#region Public Properties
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

		public int ReturnValue
		{
			get
			{
				return _returnValue;
			}
		}

		public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}

		/// <summary>
		/// Holds the input parameter MidnightStartDate.
		/// </summary>
		public SqlDateTime PIn_MidnightStartDate
		{
			get
			{
				return _midnightStartDate;
			}
			set
			{
                _midnightStartDate = value;
                _midnightStartDateSet = true;
			}
		}

		/// <summary>
		/// Holds the input parameter FKDayOfWeek.
		/// </summary>
		public SqlInt32 PIn_FKDayOfWeek
		{
			get
			{
				return _fKDayOfWeek;
			}
			set
			{
                _fKDayOfWeek = value;
                _fKDayOfWeekSet = true;
			}
		}

		/// <summary>
		/// Holds the input parameter FKTimeInterval.
		/// </summary>
		public SqlInt32 PIn_FKTimeInterval
		{
			get
			{
				return _fKTimeInterval;
			}
			set
			{
                _fKTimeInterval = value;
                _fKTimeIntervalSet = true;
			}
		}

		/// <summary>
		/// Holds the input parameter FKExtension.
		/// </summary>
		public SqlGuid PIn_FKExtension
		{
			get
			{
				return _fKExtension;
			}
			set
			{
                _fKExtension = value;
                _fKExtensionSet = true;
			}
		}

		/// <summary>
		/// Holds the input parameter FKAccountCode.
		/// </summary>
		public SqlGuid PIn_FKAccountCode
		{
			get
			{
				return _fKAccountCode;
			}
			set
			{
                _fKAccountCode = value;
                _fKAccountCodeSet = true;
			}
		}

		/// <summary>
		/// Holds the input parameter ACDCount.
		/// </summary>
		public SqlInt32 PIn_ACDCount
		{
			get
			{
				return _aCDCount;
			}
			set
			{
                _aCDCount = value;
                _aCDCountSet = true;
			}
		}

		/// <summary>
		/// Holds the input parameter ACDDuration.
		/// </summary>
		public SqlInt32 PIn_ACDDuration
		{
			get
			{
				return _aCDDuration;
			}
			set
			{
                _aCDDuration = value;
                _aCDDurationSet = true;
			}
		}
#endregion

#region Public Methods
		/// <summary>
		/// Executes the database command.
		/// </summary>
		public virtual void Execute()
		{
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(this.ConnectionString);
			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_InsertUpdateData_ExtensionByAccountCode]";
				cmd.CommandType = CommandType.StoredProcedure;

				// The return-value parameter is added first and is read back by name after the
				// call.
				SqlParameter prm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int); 
				prm.Direction = ParameterDirection.ReturnValue;
				prm = cmd.Parameters.Add("@MidnightStartDate", SqlDbType.DateTime); 
				prm.Direction = ParameterDirection.Input;
				// If the flag is false and the field is still Null, Value stays unset and
				// SqlClient does not send the parameter, so the procedure's own default applies.
				// The IsNull test also covers a derived class that writes the protected field
				// directly.
				if (this._midnightStartDateSet || !this.PIn_MidnightStartDate.IsNull)
				{
				    prm.Value = this.PIn_MidnightStartDate;
				}
				prm = cmd.Parameters.Add("@FKDayOfWeek", SqlDbType.Int); 
				prm.Direction = ParameterDirection.Input;
				if (this._fKDayOfWeekSet || !this.PIn_FKDayOfWeek.IsNull)
				{
				    prm.Value = this.PIn_FKDayOfWeek;
				}
				prm = cmd.Parameters.Add("@FKTimeInterval", SqlDbType.Int); 
				prm.Direction = ParameterDirection.Input;
				if (this._fKTimeIntervalSet || !this.PIn_FKTimeInterval.IsNull)
				{
				    prm.Value = this.PIn_FKTimeInterval;
				}
				prm = cmd.Parameters.Add("@FKExtension", SqlDbType.UniqueIdentifier); 
				prm.Direction = ParameterDirection.Input;
				if (this._fKExtensionSet || !this.PIn_FKExtension.IsNull)
				{
				    prm.Value = this.PIn_FKExtension;
				}
				prm = cmd.Parameters.Add("@FKAccountCode", SqlDbType.UniqueIdentifier); 
				prm.Direction = ParameterDirection.Input;
				if (this._fKAccountCodeSet || !this.PIn_FKAccountCode.IsNull)
				{
				    prm.Value = this.PIn_FKAccountCode;
				}
				prm = cmd.Parameters.Add("@ACDCount", SqlDbType.Int); 
				prm.Direction = ParameterDirection.Input;
				if (this._aCDCountSet || !this.PIn_ACDCount.IsNull)
				{
				    prm.Value = this.PIn_ACDCount;
				}
				prm = cmd.Parameters.Add("@ACDDuration", SqlDbType.Int); 
				prm.Direction = ParameterDirection.Input;
				if (this._aCDDurationSet || !this.PIn_ACDDuration.IsNull)
				{
				    prm.Value = this.PIn_ACDDuration;
				}
				// The connection is opened only after every parameter is built, so it is held open
				// only for the call itself.
				cn.Open();
				_recordsAffected = cmd.ExecuteNonQuery();
				// The cast is done only for a real value; on null or DBNull, _returnValue keeps
				// its earlier value.
				if (cmd.Parameters["@RETURN_VALUE"].Value != null &&
					cmd.Parameters["@RETURN_VALUE"].Value != DBNull.Value)
				{
					_returnValue = (int)cmd.Parameters["@RETURN_VALUE"].Value;
				}
			}
			finally
			{
				// With no catch block, any exception from Open or ExecuteNonQuery still reaches
				// the caller, but the connection and command are closed and disposed first.
				if (cn.State == ConnectionState.Open)
				{
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}
		}

		public override string ToString()
		{
			// "set dateformat mdy" matches the MM/dd/yyyy pattern used for the date below, so the
			// text parses the same way whatever the server's language setting. Reading .Value on a
			// Null PIn_MidnightStartDate throws, so this needs a date to be set.
			StringBuilder rCommand = new StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertUpdateData_ExtensionByAccountCode]");
			rCommand.Append(string.Format(" '{0}' ,", this.PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
			rCommand.Append(string.Format(" {0} ,", this.PIn_FKDayOfWeek));
			rCommand.Append(string.Format(" {0} ,", this.PIn_FKTimeInterval));
			// GUIDs are written in quotes and integers without them, in the procedure's parameter
			// order: date, day of week, interval, extension, account code, count, duration.
			rCommand.Append(string.Format(" '{0}' ,", this.PIn_FKExtension));
			rCommand.Append(string.Format(" '{0}' ,", this.PIn_FKAccountCode));
			rCommand.Append(string.Format(" {0} ,", this.PIn_ACDCount));
			rCommand.Append(string.Format(" {0} ", this.PIn_ACDDuration));
			return rCommand.ToString();
		}
#endregion

#region Static Methods
		/// <summary>
		/// Executes the database command.
		/// </summary>
		public static void Execute(string connectionString
			, SqlDateTime midnightStartDate
			, SqlInt32 fKDayOfWeek
			, SqlInt32 fKTimeInterval
			, SqlGuid fKExtension
			, SqlGuid fKAccountCode
			, SqlInt32 aCDCount
			, SqlInt32 aCDDuration)
		{
			// The parameterless constructor first takes ConnectionUtilty.GetConnectionString(),
			// then the initializer replaces it with the connectionString argument. Every property
			// is assigned, so every Set flag is true and all seven parameters are sent, with Null
			// arguments going as SQL nulls. RecordsAffected and ReturnValue are lost with the
			// temporary instance.
			new Cmd_proc_InsertUpdateData_ExtensionByAccountCode()
			{
				ConnectionString = connectionString
				, PIn_MidnightStartDate = midnightStartDate
				, PIn_FKDayOfWeek = fKDayOfWeek
				, PIn_FKTimeInterval = fKTimeInterval
				, PIn_FKExtension = fKExtension
				, PIn_FKAccountCode = fKAccountCode
				, PIn_ACDCount = aCDCount
				, PIn_ACDDuration = aCDDuration
			}.Execute();
		}
#endregion
	}
}
