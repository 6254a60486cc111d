/*
 * Calls a SQL Server stored procedure that takes 24 input parameters and returns an integer
 * status. Callers either set the PIn_ properties on an instance and call the instance Execute, or
 * pass every value to the static Execute. Each PIn_ setter stores its value and raises a matching
 * flag, and the instance Execute uses those flags to decide which parameters get a value. After a
 * run the instance holds the rows-affected count and the return status. ToString builds a
 * script-style text of the same call from the current property values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
	public class Cmd_proc_InsertUpdateData_Multimedia_DeviceByDevice
	{
		/// <summary>
		/// Leaves ConnectionString empty, so ConnectionString must be assigned before Execute, or
		/// opening the connection fails.
		/// </summary>
		public Cmd_proc_InsertUpdateData_Multimedia_DeviceByDevice()
		{
		}

		public Cmd_proc_InsertUpdateData_Multimedia_DeviceByDevice(string connectionString)
		{
			this.ConnectionString = connectionString;
		}

	#region Parameters
		#region In

		/// <summary>
		/// Each of these flags becomes true once the matching PIn_ setter runs, even when the value
		/// assigned is null. Execute reads them to tell "explicitly set to SQL NULL" apart from
		/// "never touched". A flag is never reset, so an instance reused for several calls keeps
		/// sending every parameter it has ever been given.
		/// </summary>
		protected bool _pkeySet;
		protected bool _fKDevice1Set;
		protected bool _fKDeviceType1Set;
		protected bool _fKDevice2Set;
		protected bool _fKDeviceType2Set;
		protected bool _fKNodeFamilySet;
		protected bool _midnightStartDateSet;
		protected bool _fKWeekDaySet;
		protected bool _fKTimeIntervalSet;
		protected bool _offeredSet;
		protected bool _openedSet;
		protected bool _completedSet;
		protected bool _requeuedSet;
		protected bool _junkMailSet;
		protected bool _noReplyNeededSet;
		protected bool _accountCodesSet;
		protected bool _readTimeBeforeServiceTimeCntSet;
		protected bool _holdCountSet;
		protected bool _handlingTimeSet;
		protected bool _holdTimeSet;
		protected bool _completedTimeSet;
		protected bool _readTimeSet;
		protected bool _readAndJunkTimeSet;
		protected bool _repliedToCntSet;

	#endregion

		#region Out/Return
		/// <summary>
		/// Holds the procedure's RETURN status after Execute. It stays 0 until a run yields a
		/// non-null value, and it keeps the previous run's value if a later run yields none.
		/// </summary>
		protected int _returnValue;

	#endregion

	#endregion

	#region Properties

		#region ConnectionString
		/// <summary>
		/// Passed unchanged to the SqlConnection created in each Execute call, so a change takes
		/// effect on the next call.
		/// </summary>
		protected string _connectionString = string.Empty;

		public string ConnectionString
		{
			set { _connectionString = value; }
			get { return _connectionString; }
		}
	#endregion

		#region ReturnValue
		public int ReturnValue
		{
			get { return _returnValue; }
		}
	#endregion

		#region RecordsAffected
		/// <summary>
		/// Starts at -1 and is overwritten only when ExecuteNonQuery returns, so -1 means no run
		/// has finished. If a run throws, the count from the last successful run stays.
		/// </summary>
		protected int _recordsAffected = -1;

		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}
	#endregion

		#region PIn_Pkey
		public SqlInt32 PIn_Pkey
		{
			// Setting the flag here, rather than checking IsNull, lets a caller send SQL NULL on
			// purpose: assigning SqlInt32.Null marks the parameter as set, and Execute then passes
			// the null value.
			set 
			{
				_pkey = value;
				_pkeySet = true;
			}
			get { return _pkey; }
		}

		/// <summary>
		/// Starts as SqlInt32.Null with its flag false, so an untouched parameter is left without a
		/// value in Execute. Every other PIn_ backing field below starts the same way and pairs
		/// with a flag in the same manner.
		/// </summary>
		protected SqlInt32 _pkey = SqlInt32.Null;
	#endregion

		#region PIn_FKDevice1
		public SqlGuid PIn_FKDevice1
		{
			set 
			{
				_fKDevice1 = value;
				_fKDevice1Set = true;
			}
			get { return _fKDevice1; }
		}

		/// <summary>
		/// A SqlGuid, bound as UniqueIdentifier in Execute. ToString wraps it in quotes.
		/// </summary>
		protected SqlGuid _fKDevice1 = SqlGuid.Null;
	#endregion

		#region PIn_FKDeviceType1
		public SqlInt32 PIn_FKDeviceType1
		{
			set 
			{
				_fKDeviceType1 = value;
				_fKDeviceType1Set = true;
			}
			get { return _fKDeviceType1; }
		}

		protected SqlInt32 _fKDeviceType1 = SqlInt32.Null;
	#endregion

		#region PIn_FKDevice2
		public SqlGuid PIn_FKDevice2
		{
			set 
			{
				_fKDevice2 = value;
				_fKDevice2Set = true;
			}
			get { return _fKDevice2; }
		}

		protected SqlGuid _fKDevice2 = SqlGuid.Null;
	#endregion

		#region PIn_FKDeviceType2
		public SqlInt32 PIn_FKDeviceType2
		{
			set 
			{
				_fKDeviceType2 = value;
				_fKDeviceType2Set = true;
			}
			get { return _fKDeviceType2; }
		}

		protected SqlInt32 _fKDeviceType2 = SqlInt32.Null;
	#endregion

		#region PIn_FKNodeFamily
		public SqlInt32 PIn_FKNodeFamily
		{
			set 
			{
				_fKNodeFamily = value;
				_fKNodeFamilySet = true;
			}
			get { return _fKNodeFamily; }
		}

		protected SqlInt32 _fKNodeFamily = SqlInt32.Null;
	#endregion

		#region PIn_MidnightStartDate
		public SqlDateTime PIn_MidnightStartDate
		{
			set 
			{
				_midnightStartDate = value;
				_midnightStartDateSet = true;
			}
			get { return _midnightStartDate; }
		}

		/// <summary>
		/// The only date parameter. It is bound as DateTime in Execute, and ToString reads its
		/// Value, so it must be non-null before ToString runs. Reading Value of a null SqlDateTime
		/// throws.
		/// </summary>
		protected SqlDateTime _midnightStartDate = SqlDateTime.Null;
	#endregion

		#region PIn_FKWeekDay
		public SqlInt32 PIn_FKWeekDay
		{
			set 
			{
				_fKWeekDay = value;
				_fKWeekDaySet = true;
			}
			get { return _fKWeekDay; }
		}

		protected SqlInt32 _fKWeekDay = SqlInt32.Null;
	#endregion

		#region PIn_FKTimeInterval
		public SqlInt32 PIn_FKTimeInterval
		{
			set 
			{
				_fKTimeInterval = value;
				_fKTimeIntervalSet = true;
			}
			get { return _fKTimeInterval; }
		}

		protected SqlInt32 _fKTimeInterval = SqlInt32.Null;
	#endregion

		#region PIn_Offered
		public SqlInt32 PIn_Offered
		{
			set 
			{
				_offered = value;
				_offeredSet = true;
			}
			get { return _offered; }
		}

		protected SqlInt32 _offered = SqlInt32.Null;
	#endregion

		#region PIn_Opened
		public SqlInt32 PIn_Opened
		{
			set 
			{
				_opened = value;
				_openedSet = true;
			}
			get { return _opened; }
		}

		protected SqlInt32 _opened = SqlInt32.Null;
	#endregion

		#region PIn_Completed
		public SqlInt32 PIn_Completed
		{
			set 
			{
				_completed = value;
				_completedSet = true;
			}
			get { return _completed; }
		}

		protected SqlInt32 _completed = SqlInt32.Null;
	#endregion

		#region PIn_Requeued
		public SqlInt32 PIn_Requeued
		{
			set 
			{
				_requeued = value;
				_requeuedSet = true;
			}
			get { return _requeued; }
		}

		protected SqlInt32 _requeued = SqlInt32.Null;
	#endregion

		#region PIn_JunkMail
		public SqlInt32 PIn_JunkMail
		{
			set 
			{
				_junkMail = value;
				_junkMailSet = true;
			}
			get { return _junkMail; }
		}

		protected SqlInt32 _junkMail = SqlInt32.Null;
	#endregion

		#region PIn_NoReplyNeeded
		public SqlInt32 PIn_NoReplyNeeded
		{
			set 
			{
				_noReplyNeeded = value;
				_noReplyNeededSet = true;
			}
			get { return _noReplyNeeded; }
		}

		protected SqlInt32 _noReplyNeeded = SqlInt32.Null;
	#endregion

		#region PIn_AccountCodes
		public SqlInt32 PIn_AccountCodes
		{
			set 
			{
				_accountCodes = value;
				_accountCodesSet = true;
			}
			get { return _accountCodes; }
		}

		protected SqlInt32 _accountCodes = SqlInt32.Null;
	#endregion

		#region PIn_ReadTimeBeforeServiceTimeCnt
		public SqlInt32 PIn_ReadTimeBeforeServiceTimeCnt
		{
			set 
			{
				_readTimeBeforeServiceTimeCnt = value;
				_readTimeBeforeServiceTimeCntSet = true;
			}
			get { return _readTimeBeforeServiceTimeCnt; }
		}

		protected SqlInt32 _readTimeBeforeServiceTimeCnt = SqlInt32.Null;
	#endregion

		#region PIn_HoldCount
		public SqlInt32 PIn_HoldCount
		{
			set 
			{
				_holdCount = value;
				_holdCountSet = true;
			}
			get { return _holdCount; }
		}

		protected SqlInt32 _holdCount = SqlInt32.Null;
	#endregion

		#region PIn_HandlingTime
		public SqlInt32 PIn_HandlingTime
		{
			set 
			{
				_handlingTime = value;
				_handlingTimeSet = true;
			}
			get { return _handlingTime; }
		}

		protected SqlInt32 _handlingTime = SqlInt32.Null;
	#endregion

		#region PIn_HoldTime
		public SqlInt32 PIn_HoldTime
		{
			set 
			{
				_holdTime = value;
				_holdTimeSet = true;
			}
			get { return _holdTime; }
		}

		protected SqlInt32 _holdTime = SqlInt32.Null;
	#endregion

		#region PIn_CompletedTime
		public SqlInt32 PIn_CompletedTime
		{
			set 
			{
				_completedTime = value;
				_completedTimeSet = true;
			}
			get { return _completedTime; }
		}

		protected SqlInt32 _completedTime = SqlInt32.Null;
	#endregion

		#region PIn_ReadTime
		public SqlInt32 PIn_ReadTime
		{
			set 
			{
				_readTime = value;
				_readTimeSet = true;
			}
			get { return _readTime; }
		}

		protected SqlInt32 _readTime = SqlInt32.Null;
	#endregion

		#region PIn_ReadAndJunkTime
		public SqlInt32 PIn_ReadAndJunkTime
		{
			set 
			{
				_readAndJunkTime = value;
				_readAndJunkTimeSet = true;
			}
			get { return _readAndJunkTime; }
		}

		protected SqlInt32 _readAndJunkTime = SqlInt32.Null;
	#endregion

		#region PIn_RepliedToCnt
		public SqlInt32 PIn_RepliedToCnt
		{
			set 
			{
				_repliedToCnt = value;
				_repliedToCntSet = true;
			}
			get { return _repliedToCnt; }
		}

		protected SqlInt32 _repliedToCnt = SqlInt32.Null;
	#endregion

	#endregion

	#region Execute
		/// <summary>
		/// Builds a new command and connection on every call, so the instance holds no open
		/// connection between calls. Parameters are bound by name, so their order here does not
		/// change which value each procedure argument receives. There is no catch block: SQL errors
		/// propagate to the caller, and the finally block still closes the connection.
		/// </summary>
		public virtual void Execute()
		{
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(this.ConnectionString);

			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_InsertUpdatetblData_Multimedia_DeviceByDevice]";
				cmd.CommandType = CommandType.StoredProcedure;

				// A ReturnValue parameter receives the integer given by the procedure's RETURN
				// statement, which is read back after ExecuteNonQuery.
				SqlParameter _retval = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				_retval.Direction = ParameterDirection.ReturnValue;

				SqlParameter _Pkey = cmd.Parameters.Add("@Pkey", SqlDbType.Int);
				_Pkey.Direction = ParameterDirection.Input;
				// The value is sent when the setter was called or the field is non-null. The
				// second test also covers a derived class that writes the protected field directly
				// without raising the flag. When both tests fail, Value stays unassigned, and
				// SqlClient then sends no value for the parameter. This is different from sending
				// SQL NULL.
				if (_pkeySet || !this.PIn_Pkey.IsNull)
				{
					_Pkey.Value = this.PIn_Pkey;
				}

				SqlParameter _FKDevice1 = cmd.Parameters.Add("@FKDevice1", SqlDbType.UniqueIdentifier);
				_FKDevice1.Direction = ParameterDirection.Input;
				// The same set-or-non-null rule applies to this and every parameter below. For
				// example, a PIn_FKDevice1 that was never assigned leaves @FKDevice1 without a
				// value, while one assigned SqlGuid.Null sends NULL.
				if (_fKDevice1Set || !this.PIn_FKDevice1.IsNull)
				{
					_FKDevice1.Value = this.PIn_FKDevice1;
				}

				SqlParameter _FKDeviceType1 = cmd.Parameters.Add("@FKDeviceType1", SqlDbType.Int);
				_FKDeviceType1.Direction = ParameterDirection.Input;
				if (_fKDeviceType1Set || !this.PIn_FKDeviceType1.IsNull)
				{
					_FKDeviceType1.Value = this.PIn_FKDeviceType1;
				}

				SqlParameter _FKDevice2 = cmd.Parameters.Add("@FKDevice2", SqlDbType.UniqueIdentifier);
				_FKDevice2.Direction = ParameterDirection.Input;
				if (_fKDevice2Set || !this.PIn_FKDevice2.IsNull)
				{
					_FKDevice2.Value = this.PIn_FKDevice2;
				}

				SqlParameter _FKDeviceType2 = cmd.Parameters.Add("@FKDeviceType2", SqlDbType.Int);
				_FKDeviceType2.Direction = ParameterDirection.Input;
				if (_fKDeviceType2Set || !this.PIn_FKDeviceType2.IsNull)
				{
					_FKDeviceType2.Value = this.PIn_FKDeviceType2;
				}

				SqlParameter _FKNodeFamily = cmd.Parameters.Add("@FKNodeFamily", SqlDbType.Int);
				_FKNodeFamily.Direction = ParameterDirection.Input;
				if (_fKNodeFamilySet || !this.PIn_FKNodeFamily.IsNull)
				{
					_FKNodeFamily.Value = this.PIn_FKNodeFamily;
				}

				SqlParameter _MidnightStartDate = cmd.Parameters.Add("@MidnightStartDate", SqlDbType.DateTime);
				_MidnightStartDate.Direction = ParameterDirection.Input;
				// A date set to SqlDateTime.Null is sent as NULL here. ToString, by contrast,
				// fails for that same state.
				if (_midnightStartDateSet || !this.PIn_MidnightStartDate.IsNull)
				{
					_MidnightStartDate.Value = this.PIn_MidnightStartDate;
				}

				SqlParameter _FKWeekDay = cmd.Parameters.Add("@FKWeekDay", SqlDbType.Int);
				_FKWeekDay.Direction = ParameterDirection.Input;
				if (_fKWeekDaySet || !this.PIn_FKWeekDay.IsNull)
				{
					_FKWeekDay.Value = this.PIn_FKWeekDay;
				}

				SqlParameter _FKTimeInterval = cmd.Parameters.Add("@FKTimeInterval", SqlDbType.Int);
				_FKTimeInterval.Direction = ParameterDirection.Input;
				if (_fKTimeIntervalSet || !this.PIn_FKTimeInterval.IsNull)
				{
					_FKTimeInterval.Value = this.PIn_FKTimeInterval;
				}

				SqlParameter _Offered = cmd.Parameters.Add("@Offered", SqlDbType.Int);
				_Offered.Direction = ParameterDirection.Input;
				if (_offeredSet || !this.PIn_Offered.IsNull)
				{
					_Offered.Value = this.PIn_Offered;
				}

				SqlParameter _Opened = cmd.Parameters.Add("@Opened", SqlDbType.Int);
				_Opened.Direction = ParameterDirection.Input;
				if (_openedSet || !this.PIn_Opened.IsNull)
				{
					_Opened.Value = this.PIn_Opened;
				}

				SqlParameter _Completed = cmd.Parameters.Add("@Completed", SqlDbType.Int);
				_Completed.Direction = ParameterDirection.Input;
				if (_completedSet || !this.PIn_Completed.IsNull)
				{
					_Completed.Value = this.PIn_Completed;
				}

				SqlParameter _Requeued = cmd.Parameters.Add("@Requeued", SqlDbType.Int);
				_Requeued.Direction = ParameterDirection.Input;
				if (_requeuedSet || !this.PIn_Requeued.IsNull)
				{
					_Requeued.Value = this.PIn_Requeued;
				}

				SqlParameter _JunkMail = cmd.Parameters.Add("@JunkMail", SqlDbType.Int);
				_JunkMail.Direction = ParameterDirection.Input;
				if (_junkMailSet || !this.PIn_JunkMail.IsNull)
				{
					_JunkMail.Value = this.PIn_JunkMail;
				}

				SqlParameter _NoReplyNeeded = cmd.Parameters.Add("@NoReplyNeeded", SqlDbType.Int);
				_NoReplyNeeded.Direction = ParameterDirection.Input;
				if (_noReplyNeededSet || !this.PIn_NoReplyNeeded.IsNull)
				{
					_NoReplyNeeded.Value = this.PIn_NoReplyNeeded;
				}

				SqlParameter _AccountCodes = cmd.Parameters.Add("@AccountCodes", SqlDbType.Int);
				_AccountCodes.Direction = ParameterDirection.Input;
				if (_accountCodesSet || !this.PIn_AccountCodes.IsNull)
				{
					_AccountCodes.Value = this.PIn_AccountCodes;
				}

				SqlParameter _ReadTimeBeforeServiceTimeCnt = cmd.Parameters.Add("@ReadTimeBeforeServiceTimeCnt", SqlDbType.Int);
				_ReadTimeBeforeServiceTimeCnt.Direction = ParameterDirection.Input;
				if (_readTimeBeforeServiceTimeCntSet || !this.PIn_ReadTimeBeforeServiceTimeCnt.IsNull)
				{
					_ReadTimeBeforeServiceTimeCnt.Value = this.PIn_ReadTimeBeforeServiceTimeCnt;
				}

				SqlParameter _HoldCount = cmd.Parameters.Add("@HoldCount", SqlDbType.Int);
				_HoldCount.Direction = ParameterDirection.Input;
				if (_holdCountSet || !this.PIn_HoldCount.IsNull)
				{
					_HoldCount.Value = this.PIn_HoldCount;
				}

				SqlParameter _HandlingTime = cmd.Parameters.Add("@HandlingTime", SqlDbType.Int);
				_HandlingTime.Direction = ParameterDirection.Input;
				if (_handlingTimeSet || !this.PIn_HandlingTime.IsNull)
				{
					_HandlingTime.Value = this.PIn_HandlingTime;
				}

				SqlParameter _HoldTime = cmd.Parameters.Add("@HoldTime", SqlDbType.Int);
				_HoldTime.Direction = ParameterDirection.Input;
				if (_holdTimeSet || !this.PIn_HoldTime.IsNull)
				{
					_HoldTime.Value = this.PIn_HoldTime;
				}

				SqlParameter _CompletedTime = cmd.Parameters.Add("@CompletedTime", SqlDbType.Int);
				_CompletedTime.Direction = ParameterDirection.Input;
				if (_completedTimeSet || !this.PIn_CompletedTime.IsNull)
				{
					_CompletedTime.Value = this.PIn_CompletedTime;
				}

				SqlParameter _ReadTime = cmd.Parameters.Add("@ReadTime", SqlDbType.Int);
				_ReadTime.Direction = ParameterDirection.Input;
				if (_readTimeSet || !this.PIn_ReadTime.IsNull)
				{
					_ReadTime.Value = this.PIn_ReadTime;
				}

				SqlParameter _ReadAndJunkTime = cmd.Parameters.Add("@ReadAndJunkTime", SqlDbType.Int);
				_ReadAndJunkTime.Direction = ParameterDirection.Input;
				if (_readAndJunkTimeSet || !this.PIn_ReadAndJunkTime.IsNull)
				{
					_ReadAndJunkTime.Value = this.PIn_ReadAndJunkTime;
				}

				SqlParameter _RepliedToCnt = cmd.Parameters.Add("@RepliedToCnt", SqlDbType.Int);
				_RepliedToCnt.Direction = ParameterDirection.Input;
				if (_repliedToCntSet || !this.PIn_RepliedToCnt.IsNull)
				{
					_RepliedToCnt.Value = this.PIn_RepliedToCnt;
				}

				// The connection opens only after all parameters are built, which keeps the
				// connection's open time to the single call.
				cn.Open();

				// The count comes from the server's row reports for the procedure. Statements that
				// do not report a count are not included.
				this._recordsAffected = cmd.ExecuteNonQuery();

				// Guards against both an unset value and DBNull before the unboxing cast. Either
				// of those would make the (int) cast throw.
				if (_retval.Value != null && _retval.Value != DBNull.Value)
					this._returnValue = (int)_retval.Value;
			}
			finally
			{
				// Close runs only for an open connection, because Open itself may have thrown.
				// Dispose then runs in every case.
				if (cn.State == ConnectionState.Open)
					cn.Close();
				cn.Dispose();
				cmd.Dispose();
			}
		}

		/// <summary>
		/// Produces a single-line text of the procedure call from the current property values. It
		/// does not use the set flags, so every parameter appears in it, in the same order as the
		/// Execute parameters. The leading dateformat setting matches the month-first pattern used
		/// for the date below.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertUpdatetblData_Multimedia_DeviceByDevice]");
			// Integer parameters are written bare, followed by a comma. For example, a Pkey of 12
			// gives " 12 ,". The text of a null SqlInt32 is whatever its ToString returns.
			sb.Append(string.Format(" {0} ,", this.PIn_Pkey));
			// The GUID is wrapped in single quotes, so the text reads as a string literal.
			sb.Append(string.Format(" '{0}' ,", this.PIn_FKDevice1));
			sb.Append(string.Format(" {0} ,", this.PIn_FKDeviceType1));
			sb.Append(string.Format(" '{0}' ,", this.PIn_FKDevice2));
			sb.Append(string.Format(" {0} ,", this.PIn_FKDeviceType2));
			sb.Append(string.Format(" {0} ,", this.PIn_FKNodeFamily));
			// The date is formatted with the invariant culture as month/day/year with a 24-hour
			// time. This keeps the text the same on any machine locale and consistent with the
			// dateformat mdy prefix.
			sb.Append(string.Format(" '{0}' ,", this.PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
			sb.Append(string.Format(" {0} ,", this.PIn_FKWeekDay));
			sb.Append(string.Format(" {0} ,", this.PIn_FKTimeInterval));
			sb.Append(string.Format(" {0} ,", this.PIn_Offered));
			sb.Append(string.Format(" {0} ,", this.PIn_Opened));
			sb.Append(string.Format(" {0} ,", this.PIn_Completed));
			sb.Append(string.Format(" {0} ,", this.PIn_Requeued));
			sb.Append(string.Format(" {0} ,", this.PIn_JunkMail));
			sb.Append(string.Format(" {0} ,", this.PIn_NoReplyNeeded));
			sb.Append(string.Format(" {0} ,", this.PIn_AccountCodes));
			sb.Append(string.Format(" {0} ,", this.PIn_ReadTimeBeforeServiceTimeCnt));
			sb.Append(string.Format(" {0} ,", this.PIn_HoldCount));
			sb.Append(string.Format(" {0} ,", this.PIn_HandlingTime));
			sb.Append(string.Format(" {0} ,", this.PIn_HoldTime));
			sb.Append(string.Format(" {0} ,", this.PIn_CompletedTime));
			sb.Append(string.Format(" {0} ,", this.PIn_ReadTime));
			sb.Append(string.Format(" {0} ,", this.PIn_ReadAndJunkTime));
			// The last argument has no trailing comma, so the argument list ends cleanly.
			sb.Append(string.Format(" {0} ", this.PIn_RepliedToCnt));
			return sb.ToString();
		}

		/// <summary>
		/// Assigns every property, so every set flag becomes true and all 24 parameters are sent. A
		/// null argument therefore reaches the procedure as SQL NULL and is never left without a
		/// value. The command object is local, so ReturnValue and RecordsAffected are not returned
		/// to the caller, and exceptions from the call propagate unchanged.
		/// </summary>
		public static void Execute(string connectionString, SqlInt32 pkey, SqlGuid fKDevice1, SqlInt32 fKDeviceType1, SqlGuid fKDevice2, SqlInt32 fKDeviceType2, SqlInt32 fKNodeFamily, SqlDateTime midnightStartDate, SqlInt32 fKWeekDay, SqlInt32 fKTimeInterval, SqlInt32 offered, SqlInt32 opened, SqlInt32 completed, SqlInt32 requeued, SqlInt32 junkMail, SqlInt32 noReplyNeeded, SqlInt32 accountCodes, SqlInt32 readTimeBeforeServiceTimeCnt, SqlInt32 holdCount, SqlInt32 handlingTime, SqlInt32 holdTime, SqlInt32 completedTime, SqlInt32 readTime, SqlInt32 readAndJunkTime, SqlInt32 repliedToCnt)
		{
			// The parameterless constructor is used, and the connection string is assigned just
			// after, which has the same effect as the string constructor.
			Cmd_proc_InsertUpdateData_Multimedia_DeviceByDevice command = new Cmd_proc_InsertUpdateData_Multimedia_DeviceByDevice();
			command.ConnectionString = connectionString;
			command.PIn_Pkey = pkey;
			command.PIn_FKDevice1 = fKDevice1;
			command.PIn_FKDeviceType1 = fKDeviceType1;
			command.PIn_FKDevice2 = fKDevice2;
			command.PIn_FKDeviceType2 = fKDeviceType2;
			command.PIn_FKNodeFamily = fKNodeFamily;
			command.PIn_MidnightStartDate = midnightStartDate;
			command.PIn_FKWeekDay = fKWeekDay;
			command.PIn_FKTimeInterval = fKTimeInterval;
			command.PIn_Offered = offered;
			command.PIn_Opened = opened;
			command.PIn_Completed = completed;
			command.PIn_Requeued = requeued;
			command.PIn_JunkMail = junkMail;
			command.PIn_NoReplyNeeded = noReplyNeeded;
			command.PIn_AccountCodes = accountCodes;
			command.PIn_ReadTimeBeforeServiceTimeCnt = readTimeBeforeServiceTimeCnt;
			command.PIn_HoldCount = holdCount;
			command.PIn_HandlingTime = handlingTime;
			command.PIn_HoldTime = holdTime;
			command.PIn_CompletedTime = completedTime;
			command.PIn_ReadTime = readTime;
			command.PIn_ReadAndJunkTime = readAndJunkTime;
			command.PIn_RepliedToCnt = repliedToCnt;
			// Runs the virtual instance Execute on a command of this exact type, so a derived
			// class's override is never used by this static entry point.
			command.Execute();
		}

	#endregion
	}
}
