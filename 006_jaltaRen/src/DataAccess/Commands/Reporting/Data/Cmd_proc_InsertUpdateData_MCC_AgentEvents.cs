/*
 * Runs the stored procedure [dbo].[proc_InsertUpdateData_MCC_AgentEvents] with one agent key and
 * twenty-three integer time keys, counts and durations. Callers fill the PIn_ properties, and each
 * setter stores the value and raises a matching Set flag. Execute then builds a SqlCommand with
 * one typed input parameter per property and runs it on a new connection. It keeps the procedure's
 * return value and rows-affected count for ReturnValue and RecordsAffected. The static Execute
 * overload does the same in one call by assigning every property of a new instance, and ToString
 * renders the same values, in the same order, as a text exec statement.
 */
namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	using System.Text;
	
	/// <summary>
	/// Values, flags and results stay on the instance after Execute, so a reused instance sends its
	/// earlier values again unless they are reassigned.
	/// </summary>
	public class Cmd_proc_InsertUpdateData_MCC_AgentEvents
	{
		/// <summary>
		/// Holds the last non-null value the procedure returned. It stays 0 until Execute reads
		/// one, and it keeps its previous value when the return parameter comes back null or
		/// DBNull.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// Each flag belongs to one input property and is set to true only by that property's
		/// setter; this class never clears it. Execute uses it to tell a value the caller assigned,
		/// even SqlInt32.Null, from one that was never touched.
		/// </summary>
		protected bool _fKAgentSet;
		protected bool _LoginDateKeySet;
		protected bool _LoginTimeKeySet;
		protected bool _LogoutDateKeySet;
		protected bool _LogoutTimeKeySet;
		protected bool _ShiftDurationSecsSet;
		protected bool _IdleDurationSecsSet;
		protected bool _ReadingCntSet;
		protected bool _ReadingDurationSecsSet;
		protected bool _ConnectedCntSet;
		protected bool _ConnectedDurationSecsSet;
		protected bool _ReadingHoldCntSet;
		protected bool _ReadingHoldDurationSecsSet;
		protected bool _RingingCntSet;
		protected bool _RingingDurationSecsSet;
		protected bool _MakeBusyCntSet;
		protected bool _MakeBusyDurationSecsSet;
		protected bool _SystemMakeBusyCntSet;
		protected bool _SystemMakeBusyDurationSecsSet;
		protected bool _ShortTalkCntSet;
		protected bool _DNDCntSet;
		protected bool _DNDDurationSet;
		protected bool _WrapCntSet;
		protected bool _WrapDurationSet;
		
		/// <summary>
		/// Takes its connection string from ConnectionUtilty.GetConnectionString when constructed;
		/// the static Execute overload then replaces it with the string it is given.
		/// </summary>
		public Cmd_proc_InsertUpdateData_MCC_AgentEvents () : 
				this(ConnectionUtilty.GetConnectionString())
		{
		}
		
		protected string _connectionString = string.Empty;

		/// <summary>
		/// Stays -1 until Execute completes; ExecuteNonQuery itself also returns -1 when the
		/// procedure reports no row counts, for example under SET NOCOUNT ON.
		/// </summary>
		protected int _recordsAffected = -1;

		/// <summary>
		/// Every input value starts as the SQL null of its type, so an untouched property reads
		/// back as Null and ToString prints it as Null.
		/// </summary>
		protected SqlGuid _fKAgent = SqlGuid.Null;

		protected SqlInt32 _LoginDateKey = SqlInt32.Null;

		protected SqlInt32 _LoginTimeKey = SqlInt32.Null;

		protected SqlInt32 _LogoutDateKey = SqlInt32.Null;

		protected SqlInt32 _LogoutTimeKey = SqlInt32.Null;

		protected SqlInt32 _ShiftDurationSecs = SqlInt32.Null;

		protected SqlInt32 _IdleDurationSecs = SqlInt32.Null;

		protected SqlInt32 _ReadingCnt = SqlInt32.Null;

		protected SqlInt32 _ReadingDurationSecs = SqlInt32.Null;

		protected SqlInt32 _ConnectedCnt = SqlInt32.Null;

		protected SqlInt32 _ConnectedDurationSecs = SqlInt32.Null;

		protected SqlInt32 _ReadingHoldCnt = SqlInt32.Null;

		protected SqlInt32 _ReadingHoldDurationSecs = SqlInt32.Null;

		protected SqlInt32 _RingingCnt = SqlInt32.Null;

		protected SqlInt32 _RingingDurationSecs = SqlInt32.Null;

		protected SqlInt32 _MakeBusyCnt = SqlInt32.Null;

		protected SqlInt32 _MakeBusyDurationSecs = SqlInt32.Null;

		protected SqlInt32 _SystemMakeBusyCnt = SqlInt32.Null;

		protected SqlInt32 _SystemMakeBusyDurationSecs = SqlInt32.Null;

		protected SqlInt32 _ShortTalkCnt = SqlInt32.Null;

		protected SqlInt32 _DNDCnt = SqlInt32.Null;

		protected SqlInt32 _DNDDuration = SqlInt32.Null;

		protected SqlInt32 _WrapCnt = SqlInt32.Null;

		protected SqlInt32 _WrapDuration = SqlInt32.Null;
		

		/// <summary>
		/// Only stores the string; nothing connects until Execute, so an empty or malformed string
		/// fails there rather than here.
		/// </summary>
		public Cmd_proc_InsertUpdateData_MCC_AgentEvents (string connectionString)
		{
			ConnectionString = connectionString;
		}
		
		/// <summary>
		/// Read each time Execute creates its connection, so changing it between calls sends later
		/// calls to the new database.
		/// </summary>
		public string ConnectionString {
			get {
				return _connectionString;
			}
			set {
				_connectionString = value;
			}
		}
		
		/// <summary>
		/// Not reset at the start of Execute, so after a failed call it still shows the result of
		/// an earlier one.
		/// </summary>
		public int ReturnValue {
			get {
				return _returnValue;
			}
		}
		
		public int RecordsAffected {
			get {
				return _recordsAffected;
			}
		}
		
		/// <summary>
		/// Assigning here, even SqlGuid.Null, marks the agent key as set, so Execute binds it and
		/// the procedure receives an explicit NULL instead of falling back to its parameter
		/// default.
		/// </summary>
		public SqlGuid PIn_FKAgent {
			get {
				return _fKAgent;
			}
			set {
				_fKAgent = value;
				_fKAgentSet = true;
			}
		}
		
		public SqlInt32 PIn_LoginDateKey {
			get {
				return _LoginDateKey;
			}
			set {
				_LoginDateKey = value;
				_LoginDateKeySet = true;
			}
		}
		
		public SqlInt32 PIn_LoginTimeKey {
			get {
				return _LoginTimeKey;
			}
			set {
				_LoginTimeKey = value;
				_LoginTimeKeySet = true;
			}
		}
		
		public SqlInt32 PIn_LogoutDateKey {
			get {
				return _LogoutDateKey;
			}
			set {
				_LogoutDateKey = value;
				_LogoutDateKeySet = true;
			}
		}
		
		public SqlInt32 PIn_LogoutTimeKey {
			get {
				return _LogoutTimeKey;
			}
			set {
				_LogoutTimeKey = value;
				_LogoutTimeKeySet = true;
			}
		}
		
		public SqlInt32 PIn_ShiftDurationSecs {
			get {
				return _ShiftDurationSecs;
			}
			set {
				_ShiftDurationSecs = value;
				_ShiftDurationSecsSet = true;
			}
		}
		
		public SqlInt32 PIn_IdleDurationSecs {
			get {
				return _IdleDurationSecs;
			}
			set {
				_IdleDurationSecs = value;
				_IdleDurationSecsSet = true;
			}
		}
		
		public SqlInt32 PIn_ReadingCnt {
			get {
				return _ReadingCnt;
			}
			set {
				_ReadingCnt = value;
				_ReadingCntSet = true;
			}
		}
		
		public SqlInt32 PIn_ReadingDurationSecs {
			get {
				return _ReadingDurationSecs;
			}
			set {
				_ReadingDurationSecs = value;
				_ReadingDurationSecsSet = true;
			}
		}
		
		public SqlInt32 PIn_ConnectedCnt {
			get {
				return _ConnectedCnt;
			}
			set {
				_ConnectedCnt = value;
				_ConnectedCntSet = true;
			}
		}
		
		public SqlInt32 PIn_ConnectedDurationSecs {
			get {
				return _ConnectedDurationSecs;
			}
			set {
				_ConnectedDurationSecs = value;
				_ConnectedDurationSecsSet = true;
			}
		}
		
		public SqlInt32 PIn_ReadingHoldCnt {
			get {
				return _ReadingHoldCnt;
			}
			set {
				_ReadingHoldCnt = value;
				_ReadingHoldCntSet = true;
			}
		}
		
		public SqlInt32 PIn_ReadingHoldDurationSecs {
			get {
				return _ReadingHoldDurationSecs;
			}
			set {
				_ReadingHoldDurationSecs = value;
				_ReadingHoldDurationSecsSet = true;
			}
		}
		
		public SqlInt32 PIn_RingingCnt {
			get {
				return _RingingCnt;
			}
			set {
				_RingingCnt = value;
				_RingingCntSet = true;
			}
		}
		
		public SqlInt32 PIn_RingingDurationSecs {
			get {
				return _RingingDurationSecs;
			}
			set {
				_RingingDurationSecs = value;
				_RingingDurationSecsSet = true;
			}
		}
		
		public SqlInt32 PIn_MakeBusyCnt {
			get {
				return _MakeBusyCnt;
			}
			set {
				_MakeBusyCnt = value;
				_MakeBusyCntSet = true;
			}
		}
		
		public SqlInt32 PIn_MakeBusyDurationSecs {
			get {
				return _MakeBusyDurationSecs;
			}
			set {
				_MakeBusyDurationSecs = value;
				_MakeBusyDurationSecsSet = true;
			}
		}
		
		public SqlInt32 PIn_SystemMakeBusyCnt {
			get {
				return _SystemMakeBusyCnt;
			}
			set {
				_SystemMakeBusyCnt = value;
				_SystemMakeBusyCntSet = true;
			}
		}
		
		public SqlInt32 PIn_SystemMakeBusyDurationSecs {
			get {
				return _SystemMakeBusyDurationSecs;
			}
			set {
				_SystemMakeBusyDurationSecs = value;
				_SystemMakeBusyDurationSecsSet = true;
			}
		}
		
		public SqlInt32 PIn_ShortTalkCnt {
			get {
				return _ShortTalkCnt;
			}
			set {
				_ShortTalkCnt = value;
				_ShortTalkCntSet = true;
			}
		}
		
		public SqlInt32 PIn_DNDCnt {
			get {
				return _DNDCnt;
			}
			set {
				_DNDCnt = value;
				_DNDCntSet = true;
			}
		}
		
		public SqlInt32 PIn_DNDDuration {
			get {
				return _DNDDuration;
			}
			set {
				_DNDDuration = value;
				_DNDDurationSet = true;
			}
		}
		
		public SqlInt32 PIn_WrapCnt {
			get {
				return _WrapCnt;
			}
			set {
				_WrapCnt = value;
				_WrapCntSet = true;
			}
		}
		
		public SqlInt32 PIn_WrapDuration {
			get {
				return _WrapDuration;
			}
			set {
				_WrapDuration = value;
				_WrapDurationSet = true;
			}
		}
		
		/// <summary>
		/// Builds a new command on each call, adding the return-value parameter and then the 24
		/// inputs. It opens the connection only after all parameters exist and closes and disposes
		/// both objects in finally whether or not the call throws. If the procedure raises an
		/// error, the exception reaches the caller and ReturnValue and RecordsAffected keep the
		/// values from any earlier call.
		/// </summary>
		public virtual void Execute ()
		{
			
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);
			try {
				cmd.Connection = cn;
				// With CommandType.StoredProcedure, SqlClient calls the procedure by name and
				// matches parameters by name, so the order of the Add calls below does not matter
				// to the server.
				cmd.CommandText = "[dbo].[proc_InsertUpdateData_MCC_AgentEvents]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				// Receives the integer the procedure returns with RETURN; it is filled only once
				// ExecuteNonQuery has run.
				SqlParameter paramReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;
				
				SqlParameter paramFKAgent = cmd.Parameters.Add("@FKAgent", SqlDbType.UniqueIdentifier);
				paramFKAgent.Direction = ParameterDirection.Input;
				// A parameter gets a Value if its property was assigned or now holds a non-null
				// value. When neither holds, Value stays null and SqlClient leaves the parameter
				// out of the call, so the procedure uses its declared default or fails if it has
				// none. Example: never touching PIn_WrapCnt omits @WrapCount, while setting
				// PIn_WrapCnt = SqlInt32.Null sends NULL.
				if (_fKAgentSet | !PIn_FKAgent.IsNull) {
					paramFKAgent.Value = PIn_FKAgent;
				}
				SqlParameter paramLoginDateKey = cmd.Parameters.Add("@LoginDateKey", SqlDbType.Int);
				paramLoginDateKey.Direction = ParameterDirection.Input;
				if (_LoginDateKeySet | !PIn_LoginDateKey.IsNull) {
					paramLoginDateKey.Value = PIn_LoginDateKey;
				}
				SqlParameter paramLoginTimeKey = cmd.Parameters.Add("@LoginTimeKey", SqlDbType.Int);
				paramLoginTimeKey.Direction = ParameterDirection.Input;
				if (_LoginTimeKeySet | !PIn_LoginTimeKey.IsNull) {
					paramLoginTimeKey.Value = PIn_LoginTimeKey;
				}
				SqlParameter paramLogoutDateKey = cmd.Parameters.Add("@LogoutDateKey", SqlDbType.Int);
				paramLogoutDateKey.Direction = ParameterDirection.Input;
				if (_LogoutDateKeySet | !PIn_LogoutDateKey.IsNull) {
					paramLogoutDateKey.Value = PIn_LogoutDateKey;
				}
				SqlParameter paramLogoutTimeKey = cmd.Parameters.Add("@LogoutTimeKey", SqlDbType.Int);
				paramLogoutTimeKey.Direction = ParameterDirection.Input;
				if (_LogoutTimeKeySet | !PIn_LogoutTimeKey.IsNull) {
					paramLogoutTimeKey.Value = PIn_LogoutTimeKey;
				}
				// From here the parameter names drop the Secs and Cnt forms of the properties, for
				// example @ShiftDuration and @ReadingCount; only these names, not the property
				// names, have to match the procedure.
				SqlParameter paramShiftDurationSecs = cmd.Parameters.Add("@ShiftDuration", SqlDbType.Int);
				paramShiftDurationSecs.Direction = ParameterDirection.Input;
				if (_ShiftDurationSecsSet | !PIn_ShiftDurationSecs.IsNull) {
					paramShiftDurationSecs.Value = PIn_ShiftDurationSecs;
				}
				SqlParameter paramIdleDurationSecs = cmd.Parameters.Add("@IdleDuration", SqlDbType.Int);
				paramIdleDurationSecs.Direction = ParameterDirection.Input;
				if (_IdleDurationSecsSet | !PIn_IdleDurationSecs.IsNull) {
					paramIdleDurationSecs.Value = PIn_IdleDurationSecs;
				}
				SqlParameter paramReadingCnt = cmd.Parameters.Add("@ReadingCount", SqlDbType.Int);
				paramReadingCnt.Direction = ParameterDirection.Input;
				if (_ReadingCntSet | !PIn_ReadingCnt.IsNull) {
					paramReadingCnt.Value = PIn_ReadingCnt;
				}
				SqlParameter paramReadingDurationSecs = cmd.Parameters.Add("@ReadingDuration", SqlDbType.Int);
				paramReadingDurationSecs.Direction = ParameterDirection.Input;
				if (_ReadingDurationSecsSet | !PIn_ReadingDurationSecs.IsNull) {
					paramReadingDurationSecs.Value = PIn_ReadingDurationSecs;
				}
				SqlParameter paramConnectedCnt = cmd.Parameters.Add("@ConnectedCount", SqlDbType.Int);
				paramConnectedCnt.Direction = ParameterDirection.Input;
				if (_ConnectedCntSet | !PIn_ConnectedCnt.IsNull) {
					paramConnectedCnt.Value = PIn_ConnectedCnt;
				}
				SqlParameter paramConnectedDurationSecs = cmd.Parameters.Add("@ConnectedDuration", SqlDbType.Int);
				paramConnectedDurationSecs.Direction = ParameterDirection.Input;
				if (_ConnectedDurationSecsSet | !PIn_ConnectedDurationSecs.IsNull) {
					paramConnectedDurationSecs.Value = PIn_ConnectedDurationSecs;
				}
				SqlParameter paramReadingHoldCnt = cmd.Parameters.Add("@ReadingHoldCount", SqlDbType.Int);
				paramReadingHoldCnt.Direction = ParameterDirection.Input;
				if (_ReadingHoldCntSet | !PIn_ReadingHoldCnt.IsNull) {
					paramReadingHoldCnt.Value = PIn_ReadingHoldCnt;
				}
				SqlParameter paramReadingHoldDurationSecs = cmd.Parameters.Add("@ReadingHoldDuration", SqlDbType.Int);
				paramReadingHoldDurationSecs.Direction = ParameterDirection.Input;
				if (_ReadingHoldDurationSecsSet | !PIn_ReadingHoldDurationSecs.IsNull) {
					paramReadingHoldDurationSecs.Value = PIn_ReadingHoldDurationSecs;
				}
				SqlParameter paramRingingCnt = cmd.Parameters.Add("@RingingCount", SqlDbType.Int);
				paramRingingCnt.Direction = ParameterDirection.Input;
				if (_RingingCntSet | !PIn_RingingCnt.IsNull) {
					paramRingingCnt.Value = PIn_RingingCnt;
				}
				SqlParameter paramRingingDurationSecs = cmd.Parameters.Add("@RingingDuration", SqlDbType.Int);
				paramRingingDurationSecs.Direction = ParameterDirection.Input;
				if (_RingingDurationSecsSet | !PIn_RingingDurationSecs.IsNull) {
					paramRingingDurationSecs.Value = PIn_RingingDurationSecs;
				}
				SqlParameter paramMakeBusyCnt = cmd.Parameters.Add("@MakeBusyCount", SqlDbType.Int);
				paramMakeBusyCnt.Direction = ParameterDirection.Input;
				if (_MakeBusyCntSet | !PIn_MakeBusyCnt.IsNull) {
					paramMakeBusyCnt.Value = PIn_MakeBusyCnt;
				}
				SqlParameter paramMakeBusyDurationSecs = cmd.Parameters.Add("@MakeBusyDuration", SqlDbType.Int);
				paramMakeBusyDurationSecs.Direction = ParameterDirection.Input;
				if (_MakeBusyDurationSecsSet | !PIn_MakeBusyDurationSecs.IsNull) {
					paramMakeBusyDurationSecs.Value = PIn_MakeBusyDurationSecs;
				}
				SqlParameter paramSystemMakeBusyCnt = cmd.Parameters.Add("@SystemMakeBusyCount", SqlDbType.Int);
				paramSystemMakeBusyCnt.Direction = ParameterDirection.Input;
				if (_SystemMakeBusyCntSet | !PIn_SystemMakeBusyCnt.IsNull) {
					paramSystemMakeBusyCnt.Value = PIn_SystemMakeBusyCnt;
				}
				SqlParameter paramSystemMakeBusyDurationSecs = cmd.Parameters.Add("@SystemMakeBusyDuration", SqlDbType.Int);
				paramSystemMakeBusyDurationSecs.Direction = ParameterDirection.Input;
				if (_SystemMakeBusyDurationSecsSet | !PIn_SystemMakeBusyDurationSecs.IsNull) {
					paramSystemMakeBusyDurationSecs.Value = PIn_SystemMakeBusyDurationSecs;
				}
				// Bound as @ShortTalk, without the Count suffix the other count parameters carry.
				SqlParameter paramShortTalkCnt = cmd.Parameters.Add("@ShortTalk", SqlDbType.Int);
				paramShortTalkCnt.Direction = ParameterDirection.Input;
				if (_ShortTalkCntSet | !PIn_ShortTalkCnt.IsNull) {
					paramShortTalkCnt.Value = PIn_ShortTalkCnt;
				}
				SqlParameter paramDNDCnt = cmd.Parameters.Add("@DNDCount", SqlDbType.Int);
				paramDNDCnt.Direction = ParameterDirection.Input;
				if (_DNDCntSet | !PIn_DNDCnt.IsNull) {
					paramDNDCnt.Value = PIn_DNDCnt;
				}
				SqlParameter paramDNDDuration = cmd.Parameters.Add("@DNDDuration", SqlDbType.Int);
				paramDNDDuration.Direction = ParameterDirection.Input;
				if (_DNDDurationSet | !PIn_DNDDuration.IsNull) {
					paramDNDDuration.Value = PIn_DNDDuration;
				}
				SqlParameter paramWrapCnt = cmd.Parameters.Add("@WrapCount", SqlDbType.Int);
				paramWrapCnt.Direction = ParameterDirection.Input;
				if (_WrapCntSet | !PIn_WrapCnt.IsNull) {
					paramWrapCnt.Value = PIn_WrapCnt;
				}
				SqlParameter paramWrapDuration = cmd.Parameters.Add("@WrapDuration", SqlDbType.Int);
				paramWrapDuration.Direction = ParameterDirection.Input;
				if (_WrapDurationSet | !PIn_WrapDuration.IsNull) {
					paramWrapDuration.Value = PIn_WrapDuration;
				}
				
				// The connection opens only after every parameter has been built, so an exception
				// while building them never leaves a connection open.
				cn.Open();
				// Stores the row count reported by the server, or -1 when none is reported; a SQL
				// error throws here and skips the return-value read below.
				_recordsAffected = cmd.ExecuteNonQuery();
				// Guards the cast: when no return value came back, the previous _returnValue is
				// kept instead of throwing.
				if (((paramReturnValue.Value != null) 
							&& (paramReturnValue.Value != DBNull.Value))) {
					_returnValue = ((int)(paramReturnValue.Value));
				}
			}
			finally {
				// Close runs only if Open succeeded, while both Dispose calls run in every case,
				// including when Open or the call throws.
				if ((cn.State == ConnectionState.Open)) {
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}
		}
		
		/// <summary>
		/// Renders the call as text for display or logging. Each of the 24 values goes through
		/// String.Format into single quotes, separated by commas, in the order Execute adds the
		/// parameters. Null SqlInt32 and SqlGuid values print as Null, so an unset ReadingCnt
		/// appears as 'Null' and a ReadingCnt of 5 as '5'. Parameter names are left out, so the
		/// text depends on position alone.
		/// </summary>
		public override string ToString ()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("set dateformat mdy;exec [dbo].[proc_InsertUpdateData_MCC_AgentEvents]");
			sb.Append(String.Format(" \'{0}\' ,", PIn_FKAgent));
			sb.Append(String.Format(" \'{0}\' ,", PIn_LoginDateKey));
			sb.Append(String.Format(" \'{0}\' ,", PIn_LoginTimeKey));
			sb.Append(String.Format(" \'{0}\' ,", PIn_LogoutDateKey));
			sb.Append(String.Format(" \'{0}\' ,", PIn_LogoutTimeKey));
			sb.Append(String.Format(" \'{0}\' ,", PIn_ShiftDurationSecs));
			sb.Append(String.Format(" \'{0}\' ,", PIn_IdleDurationSecs));
			sb.Append(String.Format(" \'{0}\' ,", PIn_ReadingCnt));
			sb.Append(String.Format(" \'{0}\' ,", PIn_ReadingDurationSecs));
			sb.Append(String.Format(" \'{0}\' ,", PIn_ConnectedCnt));
			sb.Append(String.Format(" \'{0}\' ,", PIn_ConnectedDurationSecs));
			sb.Append(String.Format(" \'{0}\' ,", PIn_ReadingHoldCnt));
			sb.Append(String.Format(" \'{0}\' ,", PIn_ReadingHoldDurationSecs));
			sb.Append(String.Format(" \'{0}\' ,", PIn_RingingCnt));
			sb.Append(String.Format(" \'{0}\' ,", PIn_RingingDurationSecs));
			sb.Append(String.Format(" \'{0}\' ,", PIn_MakeBusyCnt));
			sb.Append(String.Format(" \'{0}\' ,", PIn_MakeBusyDurationSecs));
			sb.Append(String.Format(" \'{0}\' ,", PIn_SystemMakeBusyCnt));
			sb.Append(String.Format(" \'{0}\' ,", PIn_SystemMakeBusyDurationSecs));
			sb.Append(String.Format(" \'{0}\' ,", PIn_ShortTalkCnt));
			sb.Append(String.Format(" \'{0}\' ,", PIn_DNDCnt));
			sb.Append(String.Format(" \'{0}\' ,", PIn_DNDDuration));
			sb.Append(String.Format(" \'{0}\' ,", PIn_WrapCnt));
			// The last value has no trailing comma, so the argument list ends cleanly.
			sb.Append(String.Format(" \'{0}\' ", PIn_WrapDuration));
			return sb.ToString();
		}

		/// <summary>
		/// Creates an instance, assigns every property and runs it. Because every setter runs,
		/// every Set flag is true and each parameter is sent, so a Null argument reaches the
		/// procedure as an explicit NULL and no parameter falls back to its default. The return
		/// value and row count are lost with the temporary instance.
		/// </summary>
		public static void Execute (string connectionString, SqlGuid fKAgent
									, SqlInt32 loginDateKey, SqlInt32 loginTimeKey, SqlInt32 logoutDateKey
									, SqlInt32 logoutTimeKey, SqlInt32 shiftDurationSecs, SqlInt32 idleDurationSecs
									, SqlInt32 readingCnt, SqlInt32 readingDurationSecs, SqlInt32 connectedCnt
									, SqlInt32 connectedDurationSecs, SqlInt32 readingHoldCnt, SqlInt32 readingHoldDurationSecs
									, SqlInt32 ringingCnt, SqlInt32 ringingDurationSecs, SqlInt32 makeBusyCnt
									, SqlInt32 makeBusyDurationSecs, SqlInt32 systemMakeBusyCnt, SqlInt32 systemMakeBusyDurationSecs
									, SqlInt32 shortTalkCnt, SqlInt32 dndCnt, SqlInt32 dndDuration
									, SqlInt32 wrapCnt, SqlInt32 wrapDuration)
		{
			// The default constructor reads ConnectionUtilty.GetConnectionString first; the next
			// line overwrites that string with the caller's.
			Cmd_proc_InsertUpdateData_MCC_AgentEvents tmp = new Cmd_proc_InsertUpdateData_MCC_AgentEvents();
			tmp.ConnectionString = connectionString;
			
			tmp.PIn_FKAgent = fKAgent;
			tmp.PIn_LoginDateKey = loginDateKey;
			tmp.PIn_LoginTimeKey = loginTimeKey;
			tmp.PIn_LogoutDateKey = logoutDateKey;
			tmp.PIn_LogoutTimeKey = logoutTimeKey;
			tmp.PIn_ShiftDurationSecs = shiftDurationSecs;
			tmp.PIn_IdleDurationSecs = idleDurationSecs;
			tmp.PIn_ReadingCnt = readingCnt;
			tmp.PIn_ReadingDurationSecs = readingDurationSecs;
			tmp.PIn_ConnectedCnt = connectedCnt;
			tmp.PIn_ConnectedDurationSecs = connectedDurationSecs;
			tmp.PIn_ReadingHoldCnt = readingHoldCnt;
			tmp.PIn_ReadingHoldDurationSecs = readingHoldDurationSecs;
			tmp.PIn_RingingCnt = ringingCnt;
			tmp.PIn_RingingDurationSecs = ringingDurationSecs;
			tmp.PIn_MakeBusyCnt = makeBusyCnt;
			tmp.PIn_MakeBusyDurationSecs = makeBusyDurationSecs;
			tmp.PIn_SystemMakeBusyCnt = systemMakeBusyCnt;
			tmp.PIn_SystemMakeBusyDurationSecs = systemMakeBusyDurationSecs;
			tmp.PIn_ShortTalkCnt = shortTalkCnt;
			tmp.PIn_DNDCnt = dndCnt;
			tmp.PIn_DNDDuration = dndDuration;
			tmp.PIn_WrapCnt = wrapCnt;
			tmp.PIn_WrapDuration = wrapDuration;

			// Any exception from the instance Execute passes unchanged to the caller of this
			// overload.
			tmp.Execute();

		}
	}
}
