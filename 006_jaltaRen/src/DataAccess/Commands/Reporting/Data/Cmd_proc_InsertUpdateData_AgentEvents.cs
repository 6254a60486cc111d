/*
 * Wraps one call of the stored procedure [dbo].[proc_InsertUpdateData_AgentEvents], which takes 30
 * typed input values. Callers fill the PIn_ properties, then Execute opens its own connection,
 * binds each value as a named parameter, runs the procedure and stores the row count and the
 * RETURN code on the instance. Each property keeps its value next to a flag that records whether
 * its setter ever ran, and Execute uses that flag together with the value's null state to decide
 * whether to bind it. ToString renders the same call as T-SQL text with the values written inline.
 * The static Execute builds an instance from arguments and runs it in one step. ReturnValue and
 * RecordsAffected only carry results after Execute has finished.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
	public class Cmd_proc_InsertUpdateData_AgentEvents
	{
		/// <summary>
		/// Read by Execute when it creates the connection. Both constructors and the static Execute
		/// assign it before any run.
		/// </summary>
		protected string _connectionString = string.Empty;
		/// <summary>
		/// Stays 0 until a run yields a non-null return code. Execute assigns it only on a non-null
		/// result, so a later run that returns null leaves the earlier value in place.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// -1 means Execute has not yet finished a call. After a run it holds whatever
		/// ExecuteNonQuery reported.
		/// </summary>
		protected int _recordsAffected = -1;


		/// <summary>
		/// Each value field has a companion Set flag that only its setter turns on and nothing
		/// turns off. Execute binds a value when its flag is true or the value is non-null.
		/// Assigning Null explicitly therefore binds that Null, while never assigning leaves the
		/// parameter without a value.
		/// </summary>
		protected bool _midnightStartDateSet;
		/// <summary>
		/// Starts as SqlDateTime.Null, so an untouched field is both null and unflagged, and
		/// Execute skips giving it a value.
		/// </summary>
		protected SqlDateTime _midnightStartDate = SqlDateTime.Null;
		protected bool _fKAgentSet;
		protected SqlGuid _fKAgent = SqlGuid.Null;
		protected bool _positionSet;
		protected SqlString _position = SqlString.Null;
		protected bool _fKTimeIntervalSet;
		protected SqlInt32 _fKTimeInterval = SqlInt32.Null;
		protected bool _fKDayOfWeekSet;
		protected SqlInt32 _fKDayOfWeek = SqlInt32.Null;
		protected bool _loginTimeSet;
		protected SqlDateTime _loginTime = SqlDateTime.Null;
		protected bool _logoutTimeSet;
		protected SqlDateTime _logoutTime = SqlDateTime.Null;
		protected bool _shiftDurationSet;
		protected SqlInt32 _shiftDuration = SqlInt32.Null;
		protected bool _makeBusyCountSet;
		protected SqlInt32 _makeBusyCount = SqlInt32.Null;
		protected bool _makeBusyDurationSet;
		protected SqlInt32 _makeBusyDuration = SqlInt32.Null;
		protected bool _dNDCountSet;
		protected SqlInt32 _dNDCount = SqlInt32.Null;
		protected bool _dNDDurationSet;
		protected SqlInt32 _dNDDuration = SqlInt32.Null;
		protected bool _wrapUpDurationSet;
		protected SqlInt32 _wrapUpDuration = SqlInt32.Null;
		protected bool _aCDCountSet;
		protected SqlInt32 _aCDCount = SqlInt32.Null;
		protected bool _aCDDurationSet;
		protected SqlInt32 _aCDDuration = SqlInt32.Null;
		protected bool _aCDHoldDurationSet;
		protected SqlInt32 _aCDHoldDuration = SqlInt32.Null;
		protected bool _shortACDSet;
		protected SqlInt32 _shortACD = SqlInt32.Null;
		protected bool _nonACDCountSet;
		protected SqlInt32 _nonACDCount = SqlInt32.Null;
		protected bool _nonACDDurationSet;
		protected SqlInt32 _nonACDDuration = SqlInt32.Null;
		protected bool _nonACDHoldDurationSet;
		protected SqlInt32 _nonACDHoldDuration = SqlInt32.Null;
		protected bool _outCountSet;
		protected SqlInt32 _outCount = SqlInt32.Null;
		protected bool _outDurationSet;
		protected SqlInt32 _outDuration = SqlInt32.Null;
		protected bool _outHoldDurationSet;
		protected SqlInt32 _outHoldDuration = SqlInt32.Null;
		protected bool _eventTypeSet;
		protected SqlInt32 _eventType = SqlInt32.Null;
		protected bool _holdACDCountSet;
		protected SqlInt32 _holdACDCount = SqlInt32.Null;
		protected bool _holdNonACDCountSet;
		protected SqlInt32 _holdNonACDCount = SqlInt32.Null;
		protected bool _holdOutCountSet;
		protected SqlInt32 _holdOutCount = SqlInt32.Null;
		protected bool _ringingCountSet;
		protected SqlInt32 _ringingCount = SqlInt32.Null;
		protected bool _ringingDurationSet;
		protected SqlInt32 _ringingDuration = SqlInt32.Null;
		protected bool _requeueCountSet;
		protected SqlInt32 _requeueCount = SqlInt32.Null;

		/// <summary>
		/// Delegates to the other constructor with the default connection string. The static
		/// Execute replaces that string with its own argument.
		/// </summary>
		public Cmd_proc_InsertUpdateData_AgentEvents(): this( ConnectionUtilty.GetConnectionString() )
		{
		}
	
		public Cmd_proc_InsertUpdateData_AgentEvents( string connectionString )
		{
			// Stored through the property setter without any check. A null or empty string only
			// fails later, when Execute calls Open.
			this.ConnectionString = connectionString;

		}
		
		public string ConnectionString
		{
			get { 
			
				return this._connectionString;
			}
			
			set {
			
				this._connectionString = value;
			}
		}
		
		public int ReturnValue
		{
			get { return _returnValue; }
		}

		/// <summary>
		/// Row count reported by ExecuteNonQuery for the latest completed run, or -1 before any
		/// run.
		/// </summary>
		public int RecordsAffected
		{
			get { return this._recordsAffected; }
		}
		
		#region PIn_MidnightStartDate
		public SqlDateTime PIn_MidnightStartDate
		{

			get { return _midnightStartDate; }

			set {

				this._midnightStartDate = value;
				// Any assignment, even SqlDateTime.Null, marks the value as chosen, and Execute
				// then binds it.
				this._midnightStartDateSet = true;

			}
		}
		#endregion

		#region PIn_FKAgent
		public SqlGuid PIn_FKAgent
		{

			get { return _fKAgent; }

			set {

				this._fKAgent = value;
				this._fKAgentSet = true;

			}
		}
		#endregion

		#region PIn_Position
		/// <summary>
		/// Bound as a VarChar with Size 20, so at most 20 characters of this text are transmitted.
		/// </summary>
		public SqlString PIn_Position
		{

			get { return _position; }

			set {

				this._position = value;
				this._positionSet = true;

			}
		}
		#endregion

		#region PIn_FKTimeInterval
		/// <summary>
		/// Bound as an Int. ToString writes it without quotes, and a null value appears there as
		/// the word Null.
		/// </summary>
		public SqlInt32 PIn_FKTimeInterval
		{

			get { return _fKTimeInterval; }

			set {

				this._fKTimeInterval = value;
				this._fKTimeIntervalSet = true;

			}
		}
		#endregion

		#region PIn_FKDayOfWeek
		public SqlInt32 PIn_FKDayOfWeek
		{

			get { return _fKDayOfWeek; }

			set {

				this._fKDayOfWeek = value;
				this._fKDayOfWeekSet = true;

			}
		}
		#endregion

		#region PIn_LoginTime
		/// <summary>
		/// Like MidnightStartDate, ToString formats this through .Value, so it must be non-null
		/// when ToString is called.
		/// </summary>
		public SqlDateTime PIn_LoginTime
		{

			get { return _loginTime; }

			set {

				this._loginTime = value;
				this._loginTimeSet = true;

			}
		}
		#endregion

		#region PIn_LogoutTime
		/// <summary>
		/// Same precondition as LoginTime: it must be non-null when ToString is called, or ToString
		/// throws.
		/// </summary>
		public SqlDateTime PIn_LogoutTime
		{

			get { return _logoutTime; }

			set {

				this._logoutTime = value;
				this._logoutTimeSet = true;

			}
		}
		#endregion

		#region PIn_ShiftDuration
		/// <summary>
		/// From here through RequeueCount, each property follows one pattern. It has an Int
		/// parameter of the matching name, is bound according to its Set flag, and is written by
		/// ToString without quotes.
		/// </summary>
		public SqlInt32 PIn_ShiftDuration
		{

			get { return _shiftDuration; }

			set {

				this._shiftDuration = value;
				this._shiftDurationSet = true;

			}
		}
		#endregion

		#region PIn_MakeBusyCount
		public SqlInt32 PIn_MakeBusyCount
		{

			get { return _makeBusyCount; }

			set {

				this._makeBusyCount = value;
				this._makeBusyCountSet = true;

			}
		}
		#endregion

		#region PIn_MakeBusyDuration
		public SqlInt32 PIn_MakeBusyDuration
		{

			get { return _makeBusyDuration; }

			set {

				this._makeBusyDuration = value;
				this._makeBusyDurationSet = true;

			}
		}
		#endregion

		#region PIn_DNDCount
		public SqlInt32 PIn_DNDCount
		{

			get { return _dNDCount; }

			set {

				this._dNDCount = value;
				this._dNDCountSet = true;

			}
		}
		#endregion

		#region PIn_DNDDuration
		public SqlInt32 PIn_DNDDuration
		{

			get { return _dNDDuration; }

			set {

				this._dNDDuration = value;
				this._dNDDurationSet = true;

			}
		}
		#endregion

		#region PIn_WrapUpDuration
		public SqlInt32 PIn_WrapUpDuration
		{

			get { return _wrapUpDuration; }

			set {

				this._wrapUpDuration = value;
				this._wrapUpDurationSet = true;

			}
		}
		#endregion

		#region PIn_ACDCount
		public SqlInt32 PIn_ACDCount
		{

			get { return _aCDCount; }

			set {

				this._aCDCount = value;
				this._aCDCountSet = true;

			}
		}
		#endregion

		#region PIn_ACDDuration
		public SqlInt32 PIn_ACDDuration
		{

			get { return _aCDDuration; }

			set {

				this._aCDDuration = value;
				this._aCDDurationSet = true;

			}
		}
		#endregion

		#region PIn_ACDHoldDuration
		public SqlInt32 PIn_ACDHoldDuration
		{

			get { return _aCDHoldDuration; }

			set {

				this._aCDHoldDuration = value;
				this._aCDHoldDurationSet = true;

			}
		}
		#endregion

		#region PIn_ShortACD
		public SqlInt32 PIn_ShortACD
		{

			get { return _shortACD; }

			set {

				this._shortACD = value;
				this._shortACDSet = true;

			}
		}
		#endregion

		#region PIn_NonACDCount
		public SqlInt32 PIn_NonACDCount
		{

			get { return _nonACDCount; }

			set {

				this._nonACDCount = value;
				this._nonACDCountSet = true;

			}
		}
		#endregion

		#region PIn_NonACDDuration
		public SqlInt32 PIn_NonACDDuration
		{

			get { return _nonACDDuration; }

			set {

				this._nonACDDuration = value;
				this._nonACDDurationSet = true;

			}
		}
		#endregion

		#region PIn_NonACDHoldDuration
		public SqlInt32 PIn_NonACDHoldDuration
		{

			get { return _nonACDHoldDuration; }

			set {

				this._nonACDHoldDuration = value;
				this._nonACDHoldDurationSet = true;

			}
		}
		#endregion

		#region PIn_OutCount
		public SqlInt32 PIn_OutCount
		{

			get { return _outCount; }

			set {

				this._outCount = value;
				this._outCountSet = true;

			}
		}
		#endregion

		#region PIn_OutDuration
		public SqlInt32 PIn_OutDuration
		{

			get { return _outDuration; }

			set {

				this._outDuration = value;
				this._outDurationSet = true;

			}
		}
		#endregion

		#region PIn_OutHoldDuration
		public SqlInt32 PIn_OutHoldDuration
		{

			get { return _outHoldDuration; }

			set {

				this._outHoldDuration = value;
				this._outHoldDurationSet = true;

			}
		}
		#endregion

		#region PIn_EventType
		/// <summary>
		/// Adding a parameter takes five matching edits: a field and flag pair, a property, a bind
		/// block in Execute, a slot in ToString in the procedure's order, and an argument in the
		/// static Execute.
		/// </summary>
		public SqlInt32 PIn_EventType
		{

			get { return _eventType; }

			set {

				this._eventType = value;
				this._eventTypeSet = true;

			}
		}
		#endregion

		#region PIn_HoldACDCount
		public SqlInt32 PIn_HoldACDCount
		{

			get { return _holdACDCount; }

			set {

				this._holdACDCount = value;
				this._holdACDCountSet = true;

			}
		}
		#endregion

		#region PIn_HoldNonACDCount
		public SqlInt32 PIn_HoldNonACDCount
		{

			get { return _holdNonACDCount; }

			set {

				this._holdNonACDCount = value;
				this._holdNonACDCountSet = true;

			}
		}
		#endregion

		#region PIn_HoldOutCount
		public SqlInt32 PIn_HoldOutCount
		{

			get { return _holdOutCount; }

			set {

				this._holdOutCount = value;
				this._holdOutCountSet = true;

			}
		}
		#endregion

		#region PIn_RingingCount
		public SqlInt32 PIn_RingingCount
		{

			get { return _ringingCount; }

			set {

				this._ringingCount = value;
				this._ringingCountSet = true;

			}
		}
		#endregion

		#region PIn_RingingDuration
		public SqlInt32 PIn_RingingDuration
		{

			get { return _ringingDuration; }

			set {

				this._ringingDuration = value;
				this._ringingDurationSet = true;

			}
		}
		#endregion

		#region PIn_RequeueCount
		/// <summary>
		/// Last parameter. ToString appends it without a trailing comma, so a parameter added after
		/// it must move that comma.
		/// </summary>
		public SqlInt32 PIn_RequeueCount
		{

			get { return _requeueCount; }

			set {

				this._requeueCount = value;
				this._requeueCountSet = true;

			}
		}
		#endregion
		
		#region virtual void Execute()

		/// <summary>
		/// Creates a new connection and command on each call, so one instance can run more than
		/// once, each time reading the current property values and flags. Parameters are added by
		/// name with explicit SQL types rather than types inferred from the values. Being virtual,
		/// a derived class can replace the whole run.
		/// </summary>
		public virtual void Execute()
		{

			SqlCommand myCommand = new SqlCommand();
			// Neither object contacts the server until Open below. Both are declared before try so
			// the finally block can reach them.
			SqlConnection myConnection = new SqlConnection(this.ConnectionString);

			try {
			
				myCommand.Connection = myConnection;
				// With CommandType.StoredProcedure, this text is taken as the schema-qualified
				// procedure name, not as a SQL batch.
				myCommand.CommandText = "[dbo].[proc_InsertUpdateData_AgentEvents]";
				myCommand.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterRETURN_VALUE = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				// A ReturnValue direction means nothing is sent for this parameter. The
				// procedure's RETURN code is placed in its Value after ExecuteNonQuery.
				parameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameterMidnightStartDate = myCommand.Parameters.Add("@MidnightStartDate", SqlDbType.DateTime);
				parameterMidnightStartDate.Direction = ParameterDirection.Input;

				// Example: if a caller never touched PIn_MidnightStartDate, the flag is false and
				// the value is Null, so the test fails and Value stays unassigned. If a caller set
				// it to Null, the flag is true and Null is bound.
				if (this._midnightStartDateSet || !this.PIn_MidnightStartDate.IsNull)
				{
					parameterMidnightStartDate.Value = PIn_MidnightStartDate;
				}

				SqlParameter parameterFKAgent = myCommand.Parameters.Add("@FKAgent", SqlDbType.UniqueIdentifier);
				parameterFKAgent.Direction = ParameterDirection.Input;

				if (this._fKAgentSet || !this.PIn_FKAgent.IsNull)
				{
					parameterFKAgent.Value = PIn_FKAgent;
				}

				SqlParameter parameterPosition = myCommand.Parameters.Add("@Position", SqlDbType.VarChar);
				parameterPosition.Direction = ParameterDirection.Input;
				// Size 20 caps how much of @Position is transmitted. Other string lengths are not
				// checked anywhere in this class.
				parameterPosition.Size = 20;

				if (this._positionSet || !this.PIn_Position.IsNull)
				{
					parameterPosition.Value = PIn_Position;
				}

				SqlParameter parameterFKTimeInterval = myCommand.Parameters.Add("@FKTimeInterval", SqlDbType.Int);
				parameterFKTimeInterval.Direction = ParameterDirection.Input;

				if (this._fKTimeIntervalSet || !this.PIn_FKTimeInterval.IsNull)
				{
					parameterFKTimeInterval.Value = PIn_FKTimeInterval;
				}

				SqlParameter parameterFKDayOfWeek = myCommand.Parameters.Add("@FKDayOfWeek", SqlDbType.Int);
				parameterFKDayOfWeek.Direction = ParameterDirection.Input;

				if (this._fKDayOfWeekSet || !this.PIn_FKDayOfWeek.IsNull)
				{
					parameterFKDayOfWeek.Value = PIn_FKDayOfWeek;
				}

				SqlParameter parameterLoginTime = myCommand.Parameters.Add("@LoginTime", SqlDbType.DateTime);
				parameterLoginTime.Direction = ParameterDirection.Input;

				if (this._loginTimeSet || !this.PIn_LoginTime.IsNull)
				{
					parameterLoginTime.Value = PIn_LoginTime;
				}

				SqlParameter parameterLogoutTime = myCommand.Parameters.Add("@LogoutTime", SqlDbType.DateTime);
				parameterLogoutTime.Direction = ParameterDirection.Input;

				if (this._logoutTimeSet || !this.PIn_LogoutTime.IsNull)
				{
					parameterLogoutTime.Value = PIn_LogoutTime;
				}

				SqlParameter parameterShiftDuration = myCommand.Parameters.Add("@ShiftDuration", SqlDbType.Int);
				parameterShiftDuration.Direction = ParameterDirection.Input;


				// Durations and counts are bound as plain Int. No range or sign check happens
				// here, so negative values reach the procedure unchanged.
				if (this._shiftDurationSet || !this.PIn_ShiftDuration.IsNull)
				{
					parameterShiftDuration.Value = PIn_ShiftDuration;
				}

				SqlParameter parameterMakeBusyCount = myCommand.Parameters.Add("@MakeBusyCount", SqlDbType.Int);
				parameterMakeBusyCount.Direction = ParameterDirection.Input;


				if (this._makeBusyCountSet || !this.PIn_MakeBusyCount.IsNull)
				{
					parameterMakeBusyCount.Value = PIn_MakeBusyCount;
				}

				SqlParameter parameterMakeBusyDuration = myCommand.Parameters.Add("@MakeBusyDuration", SqlDbType.Int);
				parameterMakeBusyDuration.Direction = ParameterDirection.Input;


				if (this._makeBusyDurationSet || !this.PIn_MakeBusyDuration.IsNull)
				{
					parameterMakeBusyDuration.Value = PIn_MakeBusyDuration;
				}

				SqlParameter parameterDNDCount = myCommand.Parameters.Add("@DNDCount", SqlDbType.Int);
				parameterDNDCount.Direction = ParameterDirection.Input;


				if (this._dNDCountSet || !this.PIn_DNDCount.IsNull)
				{
					parameterDNDCount.Value = PIn_DNDCount;
				}

				SqlParameter parameterDNDDuration = myCommand.Parameters.Add("@DNDDuration", SqlDbType.Int);
				parameterDNDDuration.Direction = ParameterDirection.Input;


				if (this._dNDDurationSet || !this.PIn_DNDDuration.IsNull)
				{
					parameterDNDDuration.Value = PIn_DNDDuration;
				}

				SqlParameter parameterWrapUpDuration = myCommand.Parameters.Add("@WrapUpDuration", SqlDbType.Int);
				parameterWrapUpDuration.Direction = ParameterDirection.Input;


				if (this._wrapUpDurationSet || !this.PIn_WrapUpDuration.IsNull)
				{
					parameterWrapUpDuration.Value = PIn_WrapUpDuration;
				}

				SqlParameter parameterACDCount = myCommand.Parameters.Add("@ACDCount", SqlDbType.Int);
				parameterACDCount.Direction = ParameterDirection.Input;


				if (this._aCDCountSet || !this.PIn_ACDCount.IsNull)
				{
					parameterACDCount.Value = PIn_ACDCount;
				}

				SqlParameter parameterACDDuration = myCommand.Parameters.Add("@ACDDuration", SqlDbType.Int);
				parameterACDDuration.Direction = ParameterDirection.Input;


				if (this._aCDDurationSet || !this.PIn_ACDDuration.IsNull)
				{
					parameterACDDuration.Value = PIn_ACDDuration;
				}

				SqlParameter parameterACDHoldDuration = myCommand.Parameters.Add("@ACDHoldDuration", SqlDbType.Int);
				parameterACDHoldDuration.Direction = ParameterDirection.Input;


				if (this._aCDHoldDurationSet || !this.PIn_ACDHoldDuration.IsNull)
				{
					parameterACDHoldDuration.Value = PIn_ACDHoldDuration;
				}

				SqlParameter parameterShortACD = myCommand.Parameters.Add("@ShortACD", SqlDbType.Int);
				parameterShortACD.Direction = ParameterDirection.Input;


				if (this._shortACDSet || !this.PIn_ShortACD.IsNull)
				{
					parameterShortACD.Value = PIn_ShortACD;
				}

				SqlParameter parameterNonACDCount = myCommand.Parameters.Add("@NonACDCount", SqlDbType.Int);
				parameterNonACDCount.Direction = ParameterDirection.Input;


				if (this._nonACDCountSet || !this.PIn_NonACDCount.IsNull)
				{
					parameterNonACDCount.Value = PIn_NonACDCount;
				}

				SqlParameter parameterNonACDDuration = myCommand.Parameters.Add("@NonACDDuration", SqlDbType.Int);
				parameterNonACDDuration.Direction = ParameterDirection.Input;


				if (this._nonACDDurationSet || !this.PIn_NonACDDuration.IsNull)
				{
					parameterNonACDDuration.Value = PIn_NonACDDuration;
				}

				SqlParameter parameterNonACDHoldDuration = myCommand.Parameters.Add("@NonACDHoldDuration", SqlDbType.Int);
				parameterNonACDHoldDuration.Direction = ParameterDirection.Input;


				if (this._nonACDHoldDurationSet || !this.PIn_NonACDHoldDuration.IsNull)
				{
					parameterNonACDHoldDuration.Value = PIn_NonACDHoldDuration;
				}

				SqlParameter parameterOutCount = myCommand.Parameters.Add("@OutCount", SqlDbType.Int);
				parameterOutCount.Direction = ParameterDirection.Input;


				if (this._outCountSet || !this.PIn_OutCount.IsNull)
				{
					parameterOutCount.Value = PIn_OutCount;
				}

				SqlParameter parameterOutDuration = myCommand.Parameters.Add("@OutDuration", SqlDbType.Int);
				parameterOutDuration.Direction = ParameterDirection.Input;


				if (this._outDurationSet || !this.PIn_OutDuration.IsNull)
				{
					parameterOutDuration.Value = PIn_OutDuration;
				}

				SqlParameter parameterOutHoldDuration = myCommand.Parameters.Add("@OutHoldDuration", SqlDbType.Int);
				parameterOutHoldDuration.Direction = ParameterDirection.Input;


				if (this._outHoldDurationSet || !this.PIn_OutHoldDuration.IsNull)
				{
					parameterOutHoldDuration.Value = PIn_OutHoldDuration;
				}

				SqlParameter parameterEventType = myCommand.Parameters.Add("@EventType", SqlDbType.Int);
				parameterEventType.Direction = ParameterDirection.Input;


				if (this._eventTypeSet || !this.PIn_EventType.IsNull)
				{
					// EventType is bound like the counters. Whatever int the caller sets passes
					// through with no mapping.
					parameterEventType.Value = PIn_EventType;
				}

				SqlParameter parameterHoldACDCount = myCommand.Parameters.Add("@HoldACDCount", SqlDbType.Int);
				parameterHoldACDCount.Direction = ParameterDirection.Input;


				if (this._holdACDCountSet || !this.PIn_HoldACDCount.IsNull)
				{
					parameterHoldACDCount.Value = PIn_HoldACDCount;
				}

				SqlParameter parameterHoldNonACDCount = myCommand.Parameters.Add("@HoldNonACDCount", SqlDbType.Int);
				parameterHoldNonACDCount.Direction = ParameterDirection.Input;


				if (this._holdNonACDCountSet || !this.PIn_HoldNonACDCount.IsNull)
				{
					parameterHoldNonACDCount.Value = PIn_HoldNonACDCount;
				}

				SqlParameter parameterHoldOutCount = myCommand.Parameters.Add("@HoldOutCount", SqlDbType.Int);
				parameterHoldOutCount.Direction = ParameterDirection.Input;


				if (this._holdOutCountSet || !this.PIn_HoldOutCount.IsNull)
				{
					parameterHoldOutCount.Value = PIn_HoldOutCount;
				}

				SqlParameter parameterRingingCount = myCommand.Parameters.Add("@RingingCount", SqlDbType.Int);
				parameterRingingCount.Direction = ParameterDirection.Input;


				if (this._ringingCountSet || !this.PIn_RingingCount.IsNull)
				{
					parameterRingingCount.Value = PIn_RingingCount;
				}

				SqlParameter parameterRingingDuration = myCommand.Parameters.Add("@RingingDuration", SqlDbType.Int);
				parameterRingingDuration.Direction = ParameterDirection.Input;


				if (this._ringingDurationSet || !this.PIn_RingingDuration.IsNull)
				{
					parameterRingingDuration.Value = PIn_RingingDuration;
				}

				SqlParameter parameterRequeueCount = myCommand.Parameters.Add("@RequeueCount", SqlDbType.Int);
				parameterRequeueCount.Direction = ParameterDirection.Input;

				if (this._requeueCountSet || !this.PIn_RequeueCount.IsNull)
				{
					parameterRequeueCount.Value = PIn_RequeueCount;
				}

				// The connection opens only after every parameter is built, so an error while
				// building parameters never leaves an open connection behind.
				myConnection.Open();
				// Runs the procedure and returns its affected-row count, discarding any result
				// rows. If this throws, the return-code read is skipped and both _recordsAffected
				// and _returnValue keep their earlier values.
				this._recordsAffected = myCommand.ExecuteNonQuery();

				// A missing return code, either null or DBNull, leaves _returnValue unchanged.
				// Otherwise the cast expects a boxed int.
				if (parameterRETURN_VALUE.Value != null && parameterRETURN_VALUE.Value != DBNull.Value)
				{
					this._returnValue = (int)parameterRETURN_VALUE.Value;
				}
			}

			finally
			{

				// Closes only when Open succeeded. If Open threw, the state is not Open and only
				// disposal runs.
				if (myConnection.State == ConnectionState.Open)
				{
					myConnection.Close();
				}
				// Disposal runs whether the call succeeded or threw, releasing the connection and
				// command made for this run.
				myConnection.Dispose();
				myCommand.Dispose();
			}
		}
		#endregion

		#region override string ToString()

		/// <summary>
		/// Builds a readable exec statement with the values written inline, separate from the
		/// parameterized call that Execute sends. Set flags are ignored here, so unset ints print
		/// as Null. Values are passed by position rather than by name, so their order here must
		/// match the procedure's declared parameter order.
		/// </summary>
		public override string ToString()
		{

			// set dateformat mdy makes the server read the month-first strings that the MM/dd/yyyy
			// format below produces, whatever the session's language setting.
			StringBuilder outputString = new StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertUpdateData_AgentEvents]");
			// The invariant culture keeps the separators the same on every machine. HH is the
			// 24-hour clock, so an afternoon time prints as 14:05:09 rather than 02:05:09.
			outputString.Append(string.Format(" '{0}' ,", PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
			// The SqlGuid text goes inside quotes, forming a string literal the server can convert
			// to uniqueidentifier.
			outputString.Append(string.Format(" '{0}' ,", PIn_FKAgent));
			outputString.Append(string.Format(" '{0}' ,", PIn_Position));
			// Ints go unquoted. With FKTimeInterval set to 5, this appends a space, 5, a space and
			// a comma.
			outputString.Append(string.Format(" {0} ,", PIn_FKTimeInterval));
			outputString.Append(string.Format(" {0} ,", PIn_FKDayOfWeek));
			outputString.Append(string.Format(" '{0}' ,", PIn_LoginTime.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
			outputString.Append(string.Format(" '{0}' ,", PIn_LogoutTime.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
			outputString.Append(string.Format(" {0} ,", PIn_ShiftDuration));
			outputString.Append(string.Format(" {0} ,", PIn_MakeBusyCount));
			outputString.Append(string.Format(" {0} ,", PIn_MakeBusyDuration));
			outputString.Append(string.Format(" {0} ,", PIn_DNDCount));
			outputString.Append(string.Format(" {0} ,", PIn_DNDDuration));
			outputString.Append(string.Format(" {0} ,", PIn_WrapUpDuration));
			outputString.Append(string.Format(" {0} ,", PIn_ACDCount));
			outputString.Append(string.Format(" {0} ,", PIn_ACDDuration));
			outputString.Append(string.Format(" {0} ,", PIn_ACDHoldDuration));
			outputString.Append(string.Format(" {0} ,", PIn_ShortACD));
			outputString.Append(string.Format(" {0} ,", PIn_NonACDCount));
			outputString.Append(string.Format(" {0} ,", PIn_NonACDDuration));
			outputString.Append(string.Format(" {0} ,", PIn_NonACDHoldDuration));
			outputString.Append(string.Format(" {0} ,", PIn_OutCount));
			outputString.Append(string.Format(" {0} ,", PIn_OutDuration));
			outputString.Append(string.Format(" {0} ,", PIn_OutHoldDuration));
			outputString.Append(string.Format(" {0} ,", PIn_EventType));
			outputString.Append(string.Format(" {0} ,", PIn_HoldACDCount));
			outputString.Append(string.Format(" {0} ,", PIn_HoldNonACDCount));
			outputString.Append(string.Format(" {0} ,", PIn_HoldOutCount));
			outputString.Append(string.Format(" {0} ,", PIn_RingingCount));
			outputString.Append(string.Format(" {0} ,", PIn_RingingDuration));
			// The final value gets no trailing comma, so the argument list ends the statement.
			outputString.Append(string.Format(" {0} ", PIn_RequeueCount));
			return outputString.ToString();

		}
		#endregion

		#region static void Execute()
		/// <summary>
		/// Creates an instance, copies all 30 arguments into its properties and runs it. The
		/// instance is not returned, so its ReturnValue and RecordsAffected are not available to
		/// the caller.
		/// </summary>
		public static void Execute(string connectionString, SqlDateTime midnightStartDate, SqlGuid fKAgent, SqlString position, SqlInt32 fKTimeInterval, SqlInt32 fKDayOfWeek, SqlDateTime loginTime, SqlDateTime logoutTime, SqlInt32 shiftDuration, SqlInt32 makeBusyCount, SqlInt32 makeBusyDuration, SqlInt32 dNDCount, SqlInt32 dNDDuration, SqlInt32 wrapUpDuration, SqlInt32 aCDCount, SqlInt32 aCDDuration, SqlInt32 aCDHoldDuration, SqlInt32 shortACD, SqlInt32 nonACDCount, SqlInt32 nonACDDuration, SqlInt32 nonACDHoldDuration, SqlInt32 outCount, SqlInt32 outDuration, SqlInt32 outHoldDuration, SqlInt32 eventType, SqlInt32 holdACDCount, SqlInt32 holdNonACDCount, SqlInt32 holdOutCount, SqlInt32 ringingCount, SqlInt32 ringingDuration, SqlInt32 requeueCount)
		{
			// The parameterless constructor first loads the default connection string, and the
			// next line overwrites it.
			Cmd_proc_InsertUpdateData_AgentEvents myExecuter = new Cmd_proc_InsertUpdateData_AgentEvents();
			myExecuter.ConnectionString = connectionString;
			// Every setter runs, so every Set flag becomes true and each argument, Null included,
			// is bound exactly as given.
			myExecuter.PIn_MidnightStartDate = midnightStartDate;
			myExecuter.PIn_FKAgent = fKAgent;
			myExecuter.PIn_Position = position;
			myExecuter.PIn_FKTimeInterval = fKTimeInterval;
			myExecuter.PIn_FKDayOfWeek = fKDayOfWeek;
			myExecuter.PIn_LoginTime = loginTime;
			myExecuter.PIn_LogoutTime = logoutTime;
			myExecuter.PIn_ShiftDuration = shiftDuration;
			myExecuter.PIn_MakeBusyCount = makeBusyCount;
			myExecuter.PIn_MakeBusyDuration = makeBusyDuration;
			myExecuter.PIn_DNDCount = dNDCount;
			myExecuter.PIn_DNDDuration = dNDDuration;
			myExecuter.PIn_WrapUpDuration = wrapUpDuration;
			myExecuter.PIn_ACDCount = aCDCount;
			myExecuter.PIn_ACDDuration = aCDDuration;
			myExecuter.PIn_ACDHoldDuration = aCDHoldDuration;
			myExecuter.PIn_ShortACD = shortACD;
			myExecuter.PIn_NonACDCount = nonACDCount;
			myExecuter.PIn_NonACDDuration = nonACDDuration;
			myExecuter.PIn_NonACDHoldDuration = nonACDHoldDuration;
			myExecuter.PIn_OutCount = outCount;
			myExecuter.PIn_OutDuration = outDuration;
			myExecuter.PIn_OutHoldDuration = outHoldDuration;		
			myExecuter.PIn_EventType = eventType;		
			myExecuter.PIn_HoldACDCount = holdACDCount;		
			myExecuter.PIn_HoldNonACDCount = holdNonACDCount;		
			myExecuter.PIn_HoldOutCount = holdOutCount;		
			myExecuter.PIn_RingingCount = ringingCount;		
			myExecuter.PIn_RingingDuration = ringingDuration;
			myExecuter.PIn_RequeueCount = requeueCount;

			// Exceptions from the run reach the caller unchanged.
			myExecuter.Execute();
		}
		#endregion
	}
}
