/*
 * Runs the SQL Server stored procedure [dbo].[proc_InsertUpdateData_ExtensionPerformanceByPeriod]
 * with thirty-six inputs: one date, a GUID, a short string and thirty-three integers. Callers
 * assign the PIn_ properties and then call Execute. Each setter also turns on a paired flag, and
 * Execute uses those flags to decide which parameters get a value. After Execute returns,
 * ReturnValue and RecordsAffected hold what the server reported. ToString renders the same call as
 * T-SQL text, and the static Execute does the assign-then-run sequence in one call.
 */
using System;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Data;
using System.Text;

namespace jaltaRen.DataAccess.Commands.Reporting.Data {

	/// <summary>
	/// An instance can be executed more than once. Nothing clears assigned values or their flags,
	/// so a second Execute sends the same parameters unless properties are reassigned in between.
	/// </summary>
	public class Cmd_proc_InsertUpdateData_ExtensionPerformanceByPeriod {
		#region Constructor
		/// <summary>
		/// Chains to the string constructor with the value from
		/// ConnectionUtilty.GetConnectionString(), so ConnectionString is filled before any
		/// property is set. It can still be overwritten afterwards, as the static Execute does.
		/// </summary>
		public Cmd_proc_InsertUpdateData_ExtensionPerformanceByPeriod() : this(ConnectionUtilty.GetConnectionString()) {
		}
		#endregion

		#region Variable Declaration
		#region Local Variables
		protected int _returnValue;
		/// <summary>
		/// Read only when Execute builds its SqlConnection, so changing it between calls redirects
		/// later executions.
		/// </summary>
		protected string _connectionString = string.Empty;
		/// <summary>
		/// -1 until Execute completes ExecuteNonQuery on this instance; a call that throws leaves
		/// the previous value in place.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Each input is stored as a SqlTypes value starting at Null and paired with a flag that
		/// only its property setter turns on. The pair lets Execute tell an input that was never
		/// assigned from one explicitly assigned Null.
		/// </summary>
		protected SqlDateTime _midnightStartDate = SqlDateTime.Null;
		/// <summary>
		/// Never reset once true, so an assignment stays in effect for every later Execute on this
		/// instance.
		/// </summary>
		protected bool _midnightStartDateSet;
		protected SqlInt32 _fKDayOfWeek = SqlInt32.Null;
		protected bool _fKDayOfWeekSet;
		protected SqlInt32 _fKTimeInterval = SqlInt32.Null;
		protected bool _fKTimeIntervalSet;
		/// <summary>
		/// SqlGuid because Execute declares the matching parameter as UniqueIdentifier.
		/// </summary>
		protected SqlGuid _fKExtension = SqlGuid.Null;
		protected bool _fKExtensionSet;
		/// <summary>
		/// Execute sends this as VarChar with size 15; ToString wraps it in quotes.
		/// </summary>
		protected SqlString _position = SqlString.Null;
		protected bool _positionSet;
		protected SqlInt32 _shortACD = SqlInt32.Null;
		protected bool _shortACDSet;
		protected SqlInt32 _aCDCount = SqlInt32.Null;
		protected bool _aCDCountSet;
		protected SqlInt32 _aCDDuration = SqlInt32.Null;
		protected bool _aCDDurationSet;
		protected SqlInt32 _aCDTTAns = SqlInt32.Null;
		protected bool _aCDTTAnsSet;
		protected SqlInt32 _shortNonACD = SqlInt32.Null;
		protected bool _shortNonACDSet;
		protected SqlInt32 _nonACDCount = SqlInt32.Null;
		protected bool _nonACDCountSet;
		protected SqlInt32 _nonACDDuration = SqlInt32.Null;
		protected bool _nonACDDurationSet;
		protected SqlInt32 _nonACDTTAns = SqlInt32.Null;
		protected bool _nonACDTTAnsSet;
		protected SqlInt32 _shortOut = SqlInt32.Null;
		protected bool _shortOutSet;
		protected SqlInt32 _outCount = SqlInt32.Null;
		protected bool _outCountSet;
		protected SqlInt32 _outDuration = SqlInt32.Null;
		protected bool _outDurationSet;
		protected SqlInt32 _abandonCount = SqlInt32.Null;
		protected bool _abandonCountSet;
		protected SqlInt32 _tTAbandon = SqlInt32.Null;
		protected bool _tTAbandonSet;
		protected SqlInt32 _requeueCount = SqlInt32.Null;
		protected bool _requeueCountSet;
		protected SqlInt32 _transferIn = SqlInt32.Null;
		protected bool _transferInSet;
		protected SqlInt32 _transferOut = SqlInt32.Null;
		protected bool _transferOutSet;
		protected SqlInt32 _conference = SqlInt32.Null;
		protected bool _conferenceSet;
		protected SqlInt32 _accountCodes = SqlInt32.Null;
		protected bool _accountCodesSet;
		protected SqlInt32 _outAccountCodes = SqlInt32.Null;
		protected bool _outAccountCodesSet;
		protected SqlInt32 _internalACDCount = SqlInt32.Null;
		protected bool _internalACDCountSet;
		protected SqlInt32 _internalACDDuration = SqlInt32.Null;
		protected bool _internalACDDurationSet;
		protected SqlInt32 _externalACDCount = SqlInt32.Null;
		protected bool _externalACDCountSet;
		protected SqlInt32 _externalACDDuration = SqlInt32.Null;
		protected bool _externalACDDurationSet;
		protected SqlInt32 _internalNonACDCount = SqlInt32.Null;
		protected bool _internalNonACDCountSet;
		protected SqlInt32 _internalNonACDDuration = SqlInt32.Null;
		protected bool _internalNonACDDurationSet;
		protected SqlInt32 _externalNonACDCount = SqlInt32.Null;
		protected bool _externalNonACDCountSet;
		protected SqlInt32 _externalNonACDDuration = SqlInt32.Null;
		protected bool _externalNonACDDurationSet;
		protected SqlInt32 _internalOutCount = SqlInt32.Null;
		protected bool _internalOutCountSet;
		protected SqlInt32 _internalOutDuration = SqlInt32.Null;
		protected bool _internalOutDurationSet;
		protected SqlInt32 _externalOutCount = SqlInt32.Null;
		protected bool _externalOutCountSet;
		protected SqlInt32 _externalOutDuration = SqlInt32.Null;
		protected bool _externalOutDurationSet;

		#endregion
		#endregion

		#region Constructors
		/// <summary>
		/// Stores the given connection string without checking it. An invalid one shows up only
		/// when Execute constructs or opens the SqlConnection.
		/// </summary>
		public Cmd_proc_InsertUpdateData_ExtensionPerformanceByPeriod(string connectionString) {
			ConnectionString = connectionString;
		}
		#endregion



		#region Parameter Properties
		public string ConnectionString {
			get {
				return _connectionString;
			}
			set {
				_connectionString = value;
			}
		}

		/// <summary>
		/// Read-only. The value comes from the procedure's RETURN statement, copied in by Execute.
		/// </summary>
		public int ReturnValue {
			get { return _returnValue; }
		}

		/// <summary>
		/// Read-only count from ExecuteNonQuery. ADO.NET also reports -1 there when the procedure's
		/// statements report no row counts, for example under SET NOCOUNT ON, so -1 after a
		/// successful call is possible.
		/// </summary>
		public int RecordsAffected {
			get { return _recordsAffected; }
		}

				/// <summary>
				/// Every PIn_ property has this shape. The getter returns the field as stored, and
				/// the setter stores the value and sets the flag even when the value is Null. That
				/// makes Execute send an explicit SQL NULL instead of leaving the parameter without
				/// a value.
				/// </summary>
				public SqlDateTime PIn_MidnightStartDate {
					get { return _midnightStartDate; }
					set {
						_midnightStartDate = value;
						_midnightStartDateSet = true;
					}
				}

				public SqlInt32 PIn_FKDayOfWeek {
					get { return _fKDayOfWeek; }
					set {
						_fKDayOfWeek = value;
						_fKDayOfWeekSet = true;
					}
				}

				public SqlInt32 PIn_FKTimeInterval {
					get { return _fKTimeInterval; }
					set {
						_fKTimeInterval = value;
						_fKTimeIntervalSet = true;
					}
				}

				public SqlGuid PIn_FKExtension {
					get { return _fKExtension; }
					set {
						_fKExtension = value;
						_fKExtensionSet = true;
					}
				}

				public SqlString PIn_Position {
					get { return _position; }
					set {
						_position = value;
						_positionSet = true;
					}
				}

				public SqlInt32 PIn_ShortACD {
					get { return _shortACD; }
					set {
						_shortACD = value;
						_shortACDSet = true;
					}
				}

				public SqlInt32 PIn_ACDCount {
					get { return _aCDCount; }
					set {
						_aCDCount = value;
						_aCDCountSet = true;
					}
				}

				public SqlInt32 PIn_ACDDuration {
					get { return _aCDDuration; }
					set {
						_aCDDuration = value;
						_aCDDurationSet = true;
					}
				}

				public SqlInt32 PIn_ACDTTAns {
					get { return _aCDTTAns; }
					set {
						_aCDTTAns = value;
						_aCDTTAnsSet = true;
					}
				}

				public SqlInt32 PIn_ShortNonACD {
					get { return _shortNonACD; }
					set {
						_shortNonACD = value;
						_shortNonACDSet = true;
					}
				}

				public SqlInt32 PIn_NonACDCount {
					get { return _nonACDCount; }
					set {
						_nonACDCount = value;
						_nonACDCountSet = true;
					}
				}

				public SqlInt32 PIn_NonACDDuration {
					get { return _nonACDDuration; }
					set {
						_nonACDDuration = value;
						_nonACDDurationSet = true;
					}
				}

				public SqlInt32 PIn_NonACDTTAns {
					get { return _nonACDTTAns; }
					set {
						_nonACDTTAns = value;
						_nonACDTTAnsSet = true;
					}
				}

				public SqlInt32 PIn_ShortOut {
					get { return _shortOut; }
					set {
						_shortOut = value;
						_shortOutSet = true;
					}
				}

				public SqlInt32 PIn_OutCount {
					get { return _outCount; }
					set {
						_outCount = value;
						_outCountSet = true;
					}
				}

				public SqlInt32 PIn_OutDuration {
					get { return _outDuration; }
					set {
						_outDuration = value;
						_outDurationSet = true;
					}
				}

				public SqlInt32 PIn_AbandonCount {
					get { return _abandonCount; }
					set {
						_abandonCount = value;
						_abandonCountSet = true;
					}
				}

				public SqlInt32 PIn_TTAbandon {
					get { return _tTAbandon; }
					set {
						_tTAbandon = value;
						_tTAbandonSet = true;
					}
				}

				public SqlInt32 PIn_RequeueCount {
					get { return _requeueCount; }
					set {
						_requeueCount = value;
						_requeueCountSet = true;
					}
				}

				public SqlInt32 PIn_TransferIn {
					get { return _transferIn; }
					set {
						_transferIn = value;
						_transferInSet = true;
					}
				}

				public SqlInt32 PIn_TransferOut {
					get { return _transferOut; }
					set {
						_transferOut = value;
						_transferOutSet = true;
					}
				}

				public SqlInt32 PIn_Conference {
					get { return _conference; }
					set {
						_conference = value;
						_conferenceSet = true;
					}
				}

				public SqlInt32 PIn_AccountCodes {
					get { return _accountCodes; }
					set {
						_accountCodes = value;
						_accountCodesSet = true;
					}
				}

				public SqlInt32 PIn_OutAccountCodes {
					get { return _outAccountCodes; }
					set {
						_outAccountCodes = value;
						_outAccountCodesSet = true;
					}
				}

				public SqlInt32 PIn_InternalACDCount {
					get { return _internalACDCount; }
					set {
						_internalACDCount = value;
						_internalACDCountSet = true;
					}
				}

				public SqlInt32 PIn_InternalACDDuration {
					get { return _internalACDDuration; }
					set {
						_internalACDDuration = value;
						_internalACDDurationSet = true;
					}
				}

				public SqlInt32 PIn_ExternalACDCount {
					get { return _externalACDCount; }
					set {
						_externalACDCount = value;
						_externalACDCountSet = true;
					}
				}

				public SqlInt32 PIn_ExternalACDDuration {
					get { return _externalACDDuration; }
					set {
						_externalACDDuration = value;
						_externalACDDurationSet = true;
					}
				}

				public SqlInt32 PIn_InternalNonACDCount {
					get { return _internalNonACDCount; }
					set {
						_internalNonACDCount = value;
						_internalNonACDCountSet = true;
					}
				}

				public SqlInt32 PIn_InternalNonACDDuration {
					get { return _internalNonACDDuration; }
					set {
						_internalNonACDDuration = value;
						_internalNonACDDurationSet = true;
					}
				}

				public SqlInt32 PIn_ExternalNonACDCount {
					get { return _externalNonACDCount; }
					set {
						_externalNonACDCount = value;
						_externalNonACDCountSet = true;
					}
				}

				public SqlInt32 PIn_ExternalNonACDDuration {
					get { return _externalNonACDDuration; }
					set {
						_externalNonACDDuration = value;
						_externalNonACDDurationSet = true;
					}
				}

				public SqlInt32 PIn_InternalOutCount {
					get { return _internalOutCount; }
					set {
						_internalOutCount = value;
						_internalOutCountSet = true;
					}
				}

				public SqlInt32 PIn_InternalOutDuration {
					get { return _internalOutDuration; }
					set {
						_internalOutDuration = value;
						_internalOutDurationSet = true;
					}
				}

				public SqlInt32 PIn_ExternalOutCount {
					get { return _externalOutCount; }
					set {
						_externalOutCount = value;
						_externalOutCountSet = true;
					}
				}

				/// <summary>
				/// Execute binds parameters by name, but ToString passes them by position. A new
				/// input therefore has to go into ToString in the procedure's declared order, and
				/// also into Execute and the static Execute.
				/// </summary>
				public SqlInt32 PIn_ExternalOutDuration {
					get { return _externalOutDuration; }
					set {
						_externalOutDuration = value;
						_externalOutDurationSet = true;
					}
				}


		#endregion

		#region Methods
		public virtual void Execute() {
			SqlCommand cmd = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);

			try {
				cmd.Connection = connection;
                // With CommandType.StoredProcedure, SqlClient calls the procedure by name and
                // passes the parameters by name, instead of parsing CommandText as a batch.
                cmd.CommandText = "[dbo].[proc_InsertUpdateData_ExtensionPerformanceByPeriod]";
				cmd.CommandType = CommandType.StoredProcedure;

				// ReturnValue direction makes SqlClient write the integer from the procedure's
				// RETURN statement into this parameter after execution. Its place in the
				// collection does not affect binding.
				SqlParameter paramRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				paramRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

				SqlParameter paramMidnightStartDate = cmd.Parameters.Add("@MidnightStartDate", SqlDbType.DateTime);
				paramMidnightStartDate.Direction = ParameterDirection.Input;
				// Value is assigned only if the setter ran or the field already holds a non-null
				// value. Otherwise Value stays null and SqlClient does not send the parameter, so
				// the procedure uses its declared default or raises an error if it has none.
				// Example: never setting PIn_MidnightStartDate omits @MidnightStartDate, while
				// setting it to SqlDateTime.Null sends NULL.
				if(_midnightStartDateSet == true || (!PIn_MidnightStartDate.IsNull))
					paramMidnightStartDate.Value = PIn_MidnightStartDate;

				SqlParameter paramFKDayOfWeek = cmd.Parameters.Add("@FKDayOfWeek", SqlDbType.Int);
				paramFKDayOfWeek.Direction = ParameterDirection.Input;
				// The !IsNull half of the test also sends a non-null value that a derived class
				// wrote straight into the protected field without going through the setter.
				if(_fKDayOfWeekSet == true || (!PIn_FKDayOfWeek.IsNull))
					paramFKDayOfWeek.Value = PIn_FKDayOfWeek;

				SqlParameter paramFKTimeInterval = cmd.Parameters.Add("@FKTimeInterval", SqlDbType.Int);
				paramFKTimeInterval.Direction = ParameterDirection.Input;
				if(_fKTimeIntervalSet == true || (!PIn_FKTimeInterval.IsNull))
					paramFKTimeInterval.Value = PIn_FKTimeInterval;

				// UniqueIdentifier matches the SqlGuid field. The same set-or-non-null rule
				// decides whether a value is sent.
				SqlParameter paramFKExtension = cmd.Parameters.Add("@FKExtension", SqlDbType.UniqueIdentifier);
				paramFKExtension.Direction = ParameterDirection.Input;
				if(_fKExtensionSet == true || (!PIn_FKExtension.IsNull))
					paramFKExtension.Value = PIn_FKExtension;

				// Size 15 caps the characters transmitted. For example, a 20-character position
				// reaches the server as its first 15 characters.
				SqlParameter paramPosition = cmd.Parameters.Add("@Position", SqlDbType.VarChar, 15);
				paramPosition.Direction = ParameterDirection.Input;
				if(_positionSet == true || (!PIn_Position.IsNull))
					paramPosition.Value = PIn_Position;

				// The remaining inputs are all Int parameters bound to SqlInt32 fields and follow
				// the same send rule. Each name must match the procedure's parameter name exactly,
				// since binding is by name.
				SqlParameter paramShortACD = cmd.Parameters.Add("@ShortACD", SqlDbType.Int);
				paramShortACD.Direction = ParameterDirection.Input;
				if(_shortACDSet == true || (!PIn_ShortACD.IsNull))
					paramShortACD.Value = PIn_ShortACD;

				SqlParameter paramACDCount = cmd.Parameters.Add("@ACDCount", SqlDbType.Int);
				paramACDCount.Direction = ParameterDirection.Input;
				if(_aCDCountSet == true || (!PIn_ACDCount.IsNull))
					paramACDCount.Value = PIn_ACDCount;

				SqlParameter paramACDDuration = cmd.Parameters.Add("@ACDDuration", SqlDbType.Int);
				paramACDDuration.Direction = ParameterDirection.Input;
				if(_aCDDurationSet == true || (!PIn_ACDDuration.IsNull))
					paramACDDuration.Value = PIn_ACDDuration;

				SqlParameter paramACDTTAns = cmd.Parameters.Add("@ACDTTAns", SqlDbType.Int);
				paramACDTTAns.Direction = ParameterDirection.Input;
				if(_aCDTTAnsSet == true || (!PIn_ACDTTAns.IsNull))
					paramACDTTAns.Value = PIn_ACDTTAns;

				SqlParameter paramShortNonACD = cmd.Parameters.Add("@ShortNonACD", SqlDbType.Int);
				paramShortNonACD.Direction = ParameterDirection.Input;
				if(_shortNonACDSet == true || (!PIn_ShortNonACD.IsNull))
					paramShortNonACD.Value = PIn_ShortNonACD;

				SqlParameter paramNonACDCount = cmd.Parameters.Add("@NonACDCount", SqlDbType.Int);
				paramNonACDCount.Direction = ParameterDirection.Input;
				if(_nonACDCountSet == true || (!PIn_NonACDCount.IsNull))
					paramNonACDCount.Value = PIn_NonACDCount;

				SqlParameter paramNonACDDuration = cmd.Parameters.Add("@NonACDDuration", SqlDbType.Int);
				paramNonACDDuration.Direction = ParameterDirection.Input;
				if(_nonACDDurationSet == true || (!PIn_NonACDDuration.IsNull))
					paramNonACDDuration.Value = PIn_NonACDDuration;

				SqlParameter paramNonACDTTAns = cmd.Parameters.Add("@NonACDTTAns", SqlDbType.Int);
				paramNonACDTTAns.Direction = ParameterDirection.Input;
				if(_nonACDTTAnsSet == true || (!PIn_NonACDTTAns.IsNull))
					paramNonACDTTAns.Value = PIn_NonACDTTAns;

				SqlParameter paramShortOut = cmd.Parameters.Add("@ShortOut", SqlDbType.Int);
				paramShortOut.Direction = ParameterDirection.Input;
				if(_shortOutSet == true || (!PIn_ShortOut.IsNull))
					paramShortOut.Value = PIn_ShortOut;

				SqlParameter paramOutCount = cmd.Parameters.Add("@OutCount", SqlDbType.Int);
				paramOutCount.Direction = ParameterDirection.Input;
				if(_outCountSet == true || (!PIn_OutCount.IsNull))
					paramOutCount.Value = PIn_OutCount;

				SqlParameter paramOutDuration = cmd.Parameters.Add("@OutDuration", SqlDbType.Int);
				paramOutDuration.Direction = ParameterDirection.Input;
				if(_outDurationSet == true || (!PIn_OutDuration.IsNull))
					paramOutDuration.Value = PIn_OutDuration;

				SqlParameter paramAbandonCount = cmd.Parameters.Add("@AbandonCount", SqlDbType.Int);
				paramAbandonCount.Direction = ParameterDirection.Input;
				if(_abandonCountSet == true || (!PIn_AbandonCount.IsNull))
					paramAbandonCount.Value = PIn_AbandonCount;

				SqlParameter paramTTAbandon = cmd.Parameters.Add("@TTAbandon", SqlDbType.Int);
				paramTTAbandon.Direction = ParameterDirection.Input;
				if(_tTAbandonSet == true || (!PIn_TTAbandon.IsNull))
					paramTTAbandon.Value = PIn_TTAbandon;

				SqlParameter paramRequeueCount = cmd.Parameters.Add("@RequeueCount", SqlDbType.Int);
				paramRequeueCount.Direction = ParameterDirection.Input;
				if(_requeueCountSet == true || (!PIn_RequeueCount.IsNull))
					paramRequeueCount.Value = PIn_RequeueCount;

				SqlParameter paramTransferIn = cmd.Parameters.Add("@TransferIn", SqlDbType.Int);
				paramTransferIn.Direction = ParameterDirection.Input;
				if(_transferInSet == true || (!PIn_TransferIn.IsNull))
					paramTransferIn.Value = PIn_TransferIn;

				SqlParameter paramTransferOut = cmd.Parameters.Add("@TransferOut", SqlDbType.Int);
				paramTransferOut.Direction = ParameterDirection.Input;
				if(_transferOutSet == true || (!PIn_TransferOut.IsNull))
					paramTransferOut.Value = PIn_TransferOut;

				SqlParameter paramConference = cmd.Parameters.Add("@Conference", SqlDbType.Int);
				paramConference.Direction = ParameterDirection.Input;
				if(_conferenceSet == true || (!PIn_Conference.IsNull))
					paramConference.Value = PIn_Conference;

				SqlParameter paramAccountCodes = cmd.Parameters.Add("@AccountCodes", SqlDbType.Int);
				paramAccountCodes.Direction = ParameterDirection.Input;
				if(_accountCodesSet == true || (!PIn_AccountCodes.IsNull))
					paramAccountCodes.Value = PIn_AccountCodes;

				SqlParameter paramOutAccountCodes = cmd.Parameters.Add("@OutAccountCodes", SqlDbType.Int);
				paramOutAccountCodes.Direction = ParameterDirection.Input;
				if(_outAccountCodesSet == true || (!PIn_OutAccountCodes.IsNull))
					paramOutAccountCodes.Value = PIn_OutAccountCodes;

				// The twelve Internal/External Count and Duration inputs follow, each with the
				// same send rule as the others.
				SqlParameter paramInternalACDCount = cmd.Parameters.Add("@InternalACDCount", SqlDbType.Int);
				paramInternalACDCount.Direction = ParameterDirection.Input;
				if(_internalACDCountSet == true || (!PIn_InternalACDCount.IsNull))
					paramInternalACDCount.Value = PIn_InternalACDCount;

				SqlParameter paramInternalACDDuration = cmd.Parameters.Add("@InternalACDDuration", SqlDbType.Int);
				paramInternalACDDuration.Direction = ParameterDirection.Input;
				if(_internalACDDurationSet == true || (!PIn_InternalACDDuration.IsNull))
					paramInternalACDDuration.Value = PIn_InternalACDDuration;

				SqlParameter paramExternalACDCount = cmd.Parameters.Add("@ExternalACDCount", SqlDbType.Int);
				paramExternalACDCount.Direction = ParameterDirection.Input;
				if(_externalACDCountSet == true || (!PIn_ExternalACDCount.IsNull))
					paramExternalACDCount.Value = PIn_ExternalACDCount;

				SqlParameter paramExternalACDDuration = cmd.Parameters.Add("@ExternalACDDuration", SqlDbType.Int);
				paramExternalACDDuration.Direction = ParameterDirection.Input;
				if(_externalACDDurationSet == true || (!PIn_ExternalACDDuration.IsNull))
					paramExternalACDDuration.Value = PIn_ExternalACDDuration;

				SqlParameter paramInternalNonACDCount = cmd.Parameters.Add("@InternalNonACDCount", SqlDbType.Int);
				paramInternalNonACDCount.Direction = ParameterDirection.Input;
				if(_internalNonACDCountSet == true || (!PIn_InternalNonACDCount.IsNull))
					paramInternalNonACDCount.Value = PIn_InternalNonACDCount;

				SqlParameter paramInternalNonACDDuration = cmd.Parameters.Add("@InternalNonACDDuration", SqlDbType.Int);
				paramInternalNonACDDuration.Direction = ParameterDirection.Input;
				if(_internalNonACDDurationSet == true || (!PIn_InternalNonACDDuration.IsNull))
					paramInternalNonACDDuration.Value = PIn_InternalNonACDDuration;

				SqlParameter paramExternalNonACDCount = cmd.Parameters.Add("@ExternalNonACDCount", SqlDbType.Int);
				paramExternalNonACDCount.Direction = ParameterDirection.Input;
				if(_externalNonACDCountSet == true || (!PIn_ExternalNonACDCount.IsNull))
					paramExternalNonACDCount.Value = PIn_ExternalNonACDCount;

				SqlParameter paramExternalNonACDDuration = cmd.Parameters.Add("@ExternalNonACDDuration", SqlDbType.Int);
				paramExternalNonACDDuration.Direction = ParameterDirection.Input;
				if(_externalNonACDDurationSet == true || (!PIn_ExternalNonACDDuration.IsNull))
					paramExternalNonACDDuration.Value = PIn_ExternalNonACDDuration;

				SqlParameter paramInternalOutCount = cmd.Parameters.Add("@InternalOutCount", SqlDbType.Int);
				paramInternalOutCount.Direction = ParameterDirection.Input;
				if(_internalOutCountSet == true || (!PIn_InternalOutCount.IsNull))
					paramInternalOutCount.Value = PIn_InternalOutCount;

				SqlParameter paramInternalOutDuration = cmd.Parameters.Add("@InternalOutDuration", SqlDbType.Int);
				paramInternalOutDuration.Direction = ParameterDirection.Input;
				if(_internalOutDurationSet == true || (!PIn_InternalOutDuration.IsNull))
					paramInternalOutDuration.Value = PIn_InternalOutDuration;

				SqlParameter paramExternalOutCount = cmd.Parameters.Add("@ExternalOutCount", SqlDbType.Int);
				paramExternalOutCount.Direction = ParameterDirection.Input;
				if(_externalOutCountSet == true || (!PIn_ExternalOutCount.IsNull))
					paramExternalOutCount.Value = PIn_ExternalOutCount;

				SqlParameter paramExternalOutDuration = cmd.Parameters.Add("@ExternalOutDuration", SqlDbType.Int);
				paramExternalOutDuration.Direction = ParameterDirection.Input;
				// Last input. A new input needs a field, a flag, a property, a block here, a
				// ToString argument and a static Execute argument.
				if(_externalOutDurationSet == true || (!PIn_ExternalOutDuration.IsNull))
					paramExternalOutDuration.Value = PIn_ExternalOutDuration;


				// Opened only after the command is fully built, so the connection is held open
				// just for the procedure call.
				connection.Open();

				// Stored only if ExecuteNonQuery returns. A SqlException skips this and the
				// return-value read, leaving both from any earlier call.
				this._recordsAffected = cmd.ExecuteNonQuery();

				// The return parameter is filled only after execution. The null and DBNull checks
				// keep _returnValue unchanged when nothing came back. The cast expects a boxed
				// int, which matches the parameter's SqlDbType.Int.
				if((paramRETURN_VALUE.Value != null) && (paramRETURN_VALUE.Value != DBNull.Value)) {
					_returnValue = (int) paramRETURN_VALUE.Value;
				}
			} finally {
				// Runs on success and on exception. It closes the connection if it is open, then
				// disposes both connection and command so neither outlives the call.
				if(connection.State == ConnectionState.Open)
					connection.Close();
				connection.Dispose();
				cmd.Dispose();
			}
		}

		/// <summary>
		/// Produces a T-SQL batch that repeats the call with positional arguments; it executes
		/// nothing. It ignores the Set flags, so unassigned inputs appear with their current Null
		/// values rather than being left out.
		/// </summary>
		public override string ToString()  {
			// set dateformat mdy makes SQL Server read the date literal below as month/day/year,
			// matching the MM/dd/yyyy pattern regardless of the session's language.
			StringBuilder sb = new StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertUpdateData_ExtensionPerformanceByPeriod]");

			// Reads .Value, so PIn_MidnightStartDate must be non-null here, since
			// SqlDateTime.Value throws SqlNullValueException on Null. InvariantCulture keeps the
			// separators as / and : under any current culture.
			sb.Append(string.Format(" '{0}' ,", PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
			// SqlInt32 formats through its ToString: 7 gives " 7 ," and Null gives " Null ,".
			// T-SQL reads that as NULL because keywords are case-insensitive.
			sb.Append(string.Format(" {0} ,", PIn_FKDayOfWeek));
			sb.Append(string.Format(" {0} ,", PIn_FKTimeInterval));
			// The GUID and the position go inside single quotes so they are read as string
			// literals, while the integer arguments stay unquoted.
			sb.Append(string.Format(" '{0}' ,", PIn_FKExtension));
			sb.Append(string.Format(" '{0}' ,", PIn_Position));
			sb.Append(string.Format(" {0} ,", PIn_ShortACD));
			sb.Append(string.Format(" {0} ,", PIn_ACDCount));
			sb.Append(string.Format(" {0} ,", PIn_ACDDuration));
			sb.Append(string.Format(" {0} ,", PIn_ACDTTAns));
			sb.Append(string.Format(" {0} ,", PIn_ShortNonACD));
			sb.Append(string.Format(" {0} ,", PIn_NonACDCount));
			sb.Append(string.Format(" {0} ,", PIn_NonACDDuration));
			sb.Append(string.Format(" {0} ,", PIn_NonACDTTAns));
			sb.Append(string.Format(" {0} ,", PIn_ShortOut));
			sb.Append(string.Format(" {0} ,", PIn_OutCount));
			sb.Append(string.Format(" {0} ,", PIn_OutDuration));
			sb.Append(string.Format(" {0} ,", PIn_AbandonCount));
			sb.Append(string.Format(" {0} ,", PIn_TTAbandon));
			sb.Append(string.Format(" {0} ,", PIn_RequeueCount));
			sb.Append(string.Format(" {0} ,", PIn_TransferIn));
			sb.Append(string.Format(" {0} ,", PIn_TransferOut));
			sb.Append(string.Format(" {0} ,", PIn_Conference));
			sb.Append(string.Format(" {0} ,", PIn_AccountCodes));
			sb.Append(string.Format(" {0} ,", PIn_OutAccountCodes));
			sb.Append(string.Format(" {0} ,", PIn_InternalACDCount));
			sb.Append(string.Format(" {0} ,", PIn_InternalACDDuration));
			sb.Append(string.Format(" {0} ,", PIn_ExternalACDCount));
			sb.Append(string.Format(" {0} ,", PIn_ExternalACDDuration));
			sb.Append(string.Format(" {0} ,", PIn_InternalNonACDCount));
			sb.Append(string.Format(" {0} ,", PIn_InternalNonACDDuration));
			sb.Append(string.Format(" {0} ,", PIn_ExternalNonACDCount));
			sb.Append(string.Format(" {0} ,", PIn_ExternalNonACDDuration));
			sb.Append(string.Format(" {0} ,", PIn_InternalOutCount));
			sb.Append(string.Format(" {0} ,", PIn_InternalOutDuration));
			sb.Append(string.Format(" {0} ,", PIn_ExternalOutCount));
			// The last argument has no trailing comma, so the argument list ends validly.
			sb.Append(string.Format(" {0} ", PIn_ExternalOutDuration ));
			return sb.ToString();
		}

		/// <summary>
		/// Creates an instance, assigns every input through its property and runs it. Because every
		/// setter runs, every flag is true and all 36 parameters are sent, Null ones as SQL NULL,
		/// so procedure defaults never apply on this path. ReturnValue and RecordsAffected are lost
		/// because the instance is not returned, and exceptions from Execute go to the caller.
		/// </summary>
		public static void Execute(string connectionString, SqlDateTime midnightStartDate, SqlInt32 fKDayOfWeek, SqlInt32 fKTimeInterval, SqlGuid fKExtension, SqlString position, SqlInt32 shortACD, SqlInt32 aCDCount, SqlInt32 aCDDuration, SqlInt32 aCDTTAns, SqlInt32 shortNonACD, SqlInt32 nonACDCount, SqlInt32 nonACDDuration, SqlInt32 nonACDTTAns, SqlInt32 shortOut, SqlInt32 outCount, SqlInt32 outDuration, SqlInt32 abandonCount, SqlInt32 tTAbandon, SqlInt32 requeueCount, SqlInt32 transferIn, SqlInt32 transferOut, SqlInt32 conference, SqlInt32 accountCodes, SqlInt32 outAccountCodes, SqlInt32 internalACDCount, SqlInt32 internalACDDuration, SqlInt32 externalACDCount, SqlInt32 externalACDDuration, SqlInt32 internalNonACDCount, SqlInt32 internalNonACDDuration, SqlInt32 externalNonACDCount, SqlInt32 externalNonACDDuration, SqlInt32 internalOutCount, SqlInt32 internalOutDuration, SqlInt32 externalOutCount, SqlInt32 externalOutDuration) {
			
			// The parameterless constructor first fetches the default connection string, which the
			// next line replaces with the argument.
			Cmd_proc_InsertUpdateData_ExtensionPerformanceByPeriod cmdProc = new Cmd_proc_InsertUpdateData_ExtensionPerformanceByPeriod();
			cmdProc.ConnectionString = connectionString;
			cmdProc.PIn_MidnightStartDate = midnightStartDate;
			cmdProc.PIn_FKDayOfWeek = fKDayOfWeek;
			cmdProc.PIn_FKTimeInterval = fKTimeInterval;
			cmdProc.PIn_FKExtension = fKExtension;
			cmdProc.PIn_Position = position;
			cmdProc.PIn_ShortACD = shortACD;
			cmdProc.PIn_ACDCount = aCDCount;
			cmdProc.PIn_ACDDuration = aCDDuration;
			cmdProc.PIn_ACDTTAns = aCDTTAns;
			cmdProc.PIn_ShortNonACD = shortNonACD;
			cmdProc.PIn_NonACDCount = nonACDCount;
			cmdProc.PIn_NonACDDuration = nonACDDuration;
			cmdProc.PIn_NonACDTTAns = nonACDTTAns;
			cmdProc.PIn_ShortOut = shortOut;
			cmdProc.PIn_OutCount = outCount;
			cmdProc.PIn_OutDuration = outDuration;
			cmdProc.PIn_AbandonCount = abandonCount;
			cmdProc.PIn_TTAbandon = tTAbandon;
			cmdProc.PIn_RequeueCount = requeueCount;
			cmdProc.PIn_TransferIn = transferIn;
			cmdProc.PIn_TransferOut = transferOut;
			cmdProc.PIn_Conference = conference;
			cmdProc.PIn_AccountCodes = accountCodes;
			cmdProc.PIn_OutAccountCodes = outAccountCodes;
			cmdProc.PIn_InternalACDCount = internalACDCount;
			cmdProc.PIn_InternalACDDuration = internalACDDuration;
			cmdProc.PIn_ExternalACDCount = externalACDCount;
			cmdProc.PIn_ExternalACDDuration = externalACDDuration;
			cmdProc.PIn_InternalNonACDCount = internalNonACDCount;
			cmdProc.PIn_InternalNonACDDuration = internalNonACDDuration;
			cmdProc.PIn_ExternalNonACDCount = externalNonACDCount;
			cmdProc.PIn_ExternalNonACDDuration = externalNonACDDuration;
			cmdProc.PIn_InternalOutCount = internalOutCount;
			cmdProc.PIn_InternalOutDuration = internalOutDuration;
			cmdProc.PIn_ExternalOutCount = externalOutCount;
			cmdProc.PIn_ExternalOutDuration = externalOutDuration;
			// A virtual call, but the instance is always this exact class, so the Execute defined
			// here runs.
			cmdProc.Execute();
		}
		#endregion
	}
}
