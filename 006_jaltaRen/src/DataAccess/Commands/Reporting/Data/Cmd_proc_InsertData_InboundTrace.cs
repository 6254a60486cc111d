/*
 * Calls the SQL Server stored procedure [dbo].[proc_InsertData_InboundTrace] with one inbound call
 * record and keeps the procedure's return code and row count. Each procedure argument is held in a
 * SqlTypes field, and its setter also raises a matching flag. Execute reads those fields and flags
 * to build one named parameter per argument, runs the procedure on a fresh connection, and closes
 * that connection whatever the outcome. Callers either set the properties and then call the
 * instance Execute, or pass every value to the static Execute, which does both steps. ToString
 * renders the same values as exec text in the same order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
	/// <summary>
	/// One instance holds one set of arguments, and the fields keep their values between calls, so
	/// it can run the procedure again with the same inputs.
	/// </summary>
	public class Cmd_proc_InsertData_InboundTrace
	{
		/// <summary>
		/// Holds the procedure's integer return code after Execute. It stays 0 until a non-null
		/// code comes back, and a later run that returns no code leaves the earlier value in place.
		/// </summary>
		protected int _returnValue;

		/// <summary>
		/// Chains to the string constructor with whatever ConnectionUtilty.GetConnectionString
		/// returns. The static Execute also goes through here before it replaces that connection
		/// string.
		/// </summary>
		public Cmd_proc_InsertData_InboundTrace() : this(ConnectionUtilty.GetConnectionString())
		{
		}

		#region Variables

		protected string _connectionString = String.Empty;
		/// <summary>
		/// Stays -1 until an Execute call finishes ExecuteNonQuery. If the call throws, the
		/// previous value remains.
		/// </summary>
		protected int _recordsAffected = -1;

		#region Nullables

		/// <summary>
		/// Every argument starts as its SqlTypes Null value. Execute checks IsNull on these fields,
		/// so they are never plain .NET nulls.
		/// </summary>
		protected SqlGuid _fKAgent = SqlGuid.Null;
		protected SqlString _agent = SqlString.Null;
		protected SqlGuid _fKExtension = SqlGuid.Null;
		protected SqlString _extension = SqlString.Null;
		protected SqlGuid _fKTrunk = SqlGuid.Null;
		protected SqlString _trunk = SqlString.Null;
		protected SqlGuid _fKQueue = SqlGuid.Null;
		protected SqlString _queue = SqlString.Null;
		protected SqlGuid _fKAgentGroup = SqlGuid.Null;
		protected SqlString _agentGroup = SqlString.Null;
		protected SqlGuid _fKDNIS = SqlGuid.Null;
		protected SqlString _dNIS = SqlString.Null;
		protected SqlGuid _fKAccountCode = SqlGuid.Null;
		protected SqlString _accountCode = SqlString.Null;
		protected SqlGuid _fKANI = SqlGuid.Null;
		protected SqlString _aNI = SqlString.Null;
		protected SqlDateTime _midnightStartDate = SqlDateTime.Null;
		protected SqlInt32 _duration = SqlInt32.Null;
		protected SqlInt32 _timeToAnswer = SqlInt32.Null;
		protected SqlString _digitsDialed = SqlString.Null;
		protected SqlInt32 _fKTransferConf = SqlInt32.Null;
		protected SqlInt32 _fKCallType = SqlInt32.Null;
		protected SqlString _callId = SqlString.Null;
		protected SqlString _associatedCallId = SqlString.Null;

		#endregion

		/// <summary>
		/// Each flag turns true the first time its property setter runs and is never reset. Execute
		/// uses it to tell "never assigned" apart from "explicitly assigned Null".
		/// </summary>
		protected bool _fKAgentSet = false;
		protected bool _agentSet = false;
		protected bool _fKExtensionSet = false;
		protected bool _extensionSet = false;
		protected bool _fKTrunkSet = false;
		protected bool _trunkSet = false;
		protected bool _fKQueueSet = false;
		protected bool _queueSet = false;
		protected bool _fKAgentGroupSet = false;
		protected bool _agentGroupSet = false;
		protected bool _fKDNISSet = false;
		protected bool _dNISSet = false;
		protected bool _fKAccountCodeSet = false;
		protected bool _accountCodeSet = false;
		protected bool _fKANISet = false;
		protected bool _aNISet = false;
		protected bool _midnightStartDateSet = false;
		protected bool _durationSet = false;
		protected bool _timeToAnswerSet = false;
		protected bool _digitsDialedSet = false;
		protected bool _fKTransferConfSet = false;
		protected bool _fKCallTypeSet = false;
		protected bool _callIdSet = false;
		protected bool _associatedCallIdSet = false;

		#endregion

		#region Property Creators

		/// <summary>
		/// Stores the connection string as given, with no check. A bad or empty string only fails
		/// later, when Execute opens the connection.
		/// </summary>
		public Cmd_proc_InsertData_InboundTrace(String connectionString)
		{
			ConnectionString = connectionString;
		}

		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}

		#region read only

		/// <summary>
		/// Read-only, so only Execute can change it.
		/// </summary>
		public int ReturnValue
		{
			get { return _returnValue; }
		}

		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}

		#endregion read only

		#region Nullables

		/// <summary>
		/// Every PIn_ property follows the same pattern: the getter returns the field, and the
		/// setter stores the value and raises the field's Set flag, even when the value is Null.
		/// </summary>
		public SqlGuid PIn_FKAgent
		{
			get { return _fKAgent; }
			set
			{
				_fKAgent = value;
				_fKAgentSet = true;
			}
		}

		public SqlString PIn_Agent
		{
			get { return _agent; }
			set
			{
				_agent = value;
				_agentSet = true;
			}
		}

		public SqlGuid PIn_FKExtension
		{
			get { return _fKExtension; }
			set
			{
				_fKExtension = value;
				_fKExtensionSet = true;
			}
		}

		public SqlString PIn_Extension
		{
			get { return _extension; }
			set
			{
				_extension = value;
				_extensionSet = true;
			}
		}

		public SqlGuid PIn_FKTrunk
		{
			get { return _fKTrunk; }
			set
			{
				_fKTrunk = value;
				_fKTrunkSet = true;
			}
		}

		public SqlString PIn_Trunk
		{
			get { return _trunk; }
			set
			{
				_trunk = value;
				_trunkSet = true;
			}
		}

		public SqlGuid PIn_FKQueue
		{
			get { return _fKQueue; }
			set
			{
				_fKQueue = value;
				_fKQueueSet = true;
			}
		}

		public SqlString PIn_Queue
		{
			get { return _queue; }
			set
			{
				_queue = value;
				_queueSet = true;
			}
		}

		public SqlGuid PIn_FKAgentGroup
		{
			get { return _fKAgentGroup; }
			set
			{
				_fKAgentGroup = value;
				_fKAgentGroupSet = true;
			}
		}

		public SqlString PIn_AgentGroup
		{
			get { return _agentGroup; }
			set
			{
				_agentGroup = value;
				_agentGroupSet = true;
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

		public SqlString PIn_DNIS
		{
			get { return _dNIS; }
			set
			{
				_dNIS = value;
				_dNISSet = true;
			}
		}

		public SqlGuid PIn_FKAccountCode
		{
			get { return _fKAccountCode; }
			set
			{
				_fKAccountCode = value;
				_fKAccountCodeSet = true;
			}
		}

		public SqlString PIn_AccountCode
		{
			get { return _accountCode; }
			set
			{
				_accountCode = value;
				_accountCodeSet = true;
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

		public SqlString PIn_ANI
		{
			get { return _aNI; }
			set
			{
				_aNI = value;
				_aNISet = true;
			}
		}

		public SqlDateTime PIn_MidnightStartDate
		{
			get { return _midnightStartDate; }
			set
			{
				_midnightStartDate = value;
				_midnightStartDateSet = true;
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

		public SqlInt32 PIn_TimeToAnswer
		{
			get { return _timeToAnswer; }
			set
			{
				_timeToAnswer = value;
				_timeToAnswerSet = true;
			}
		}

		public SqlString PIn_DigitsDialed
		{
			get { return _digitsDialed; }
			set
			{
				_digitsDialed = value;
				_digitsDialedSet = true;
			}
		}

		public SqlInt32 PIn_FKTransferConf
		{
			get { return _fKTransferConf; }
			set
			{
				_fKTransferConf = value;
				_fKTransferConfSet = true;
			}
		}

		public SqlInt32 PIn_FKCallType
		{
			get { return _fKCallType; }
			set
			{
				_fKCallType = value;
				_fKCallTypeSet = true;
			}
		}

		public SqlString PIn_CallId
		{
			get { return _callId; }
			set
			{
				_callId = value;
				_callIdSet = true;
			}
		}

		public SqlString PIn_AssociatedCallId
		{
			get { return _associatedCallId; }
			set
			{
				_associatedCallId = value;
				_associatedCallIdSet = true;
			}
		}

		#endregion

		#endregion

		#region Excute Method(s)

		/// <summary>
		/// Builds a new SqlCommand and SqlConnection on each call, so nothing is shared between
		/// runs. Exceptions from opening the connection or running the procedure reach the caller
		/// after the finally block has cleaned up.
		/// </summary>
		public virtual void Execute()
		{
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = cn;
				// With CommandType.StoredProcedure, the text is only the procedure name, and every
				// argument is passed through a named parameter.
				cmd.CommandText = "[dbo].[proc_InsertData_InboundTrace]";
				cmd.CommandType = CommandType.StoredProcedure;

				// Return Value
				System.Data.SqlClient.SqlParameter returnPrm =
					cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				// The ReturnValue direction captures the procedure's RETURN code, which is read
				// after ExecuteNonQuery.
				returnPrm.Direction = ParameterDirection.ReturnValue;

				System.Data.SqlClient.SqlParameter prm = cmd.Parameters.Add("@FKAgent", SqlDbType.UniqueIdentifier);
				prm.Direction = ParameterDirection.Input;
				// A value is attached when the setter ran or the field is non-null; the second
				// test also covers a subclass writing the protected field directly. Example: if
				// PIn_FKAgent is set to SqlGuid.Null, the flag is true and an explicit SQL NULL is
				// sent. If the property is never touched, Value stays unassigned, SqlClient does
				// not pass the argument, and the procedure's own default applies.
				if (_fKAgentSet || PIn_FKAgent.IsNull == false)
				{
					prm.Value = PIn_FKAgent;
				}

				prm = cmd.Parameters.Add("@Agent", SqlDbType.VarChar);
				prm.Direction = ParameterDirection.Input;
				// Size caps what SqlClient sends for a VarChar input. A 25-character agent value
				// goes to the server as its first 20 characters.
				prm.Size = 20;
				if (_agentSet || PIn_Agent.IsNull == false)
				{
					prm.Value = PIn_Agent;
				}

				prm = cmd.Parameters.Add("@FKExtension", SqlDbType.UniqueIdentifier);
				prm.Direction = ParameterDirection.Input;
				if (_fKExtensionSet || PIn_FKExtension.IsNull == false)
				{
					prm.Value = PIn_FKExtension;
				}

				prm = cmd.Parameters.Add("@Extension", SqlDbType.VarChar);
				prm.Direction = ParameterDirection.Input;
				prm.Size = 20;
				if (_extensionSet || PIn_Extension.IsNull == false)
				{
					prm.Value = PIn_Extension;
				}

				prm = cmd.Parameters.Add("@FKTrunk", SqlDbType.UniqueIdentifier);
				prm.Direction = ParameterDirection.Input;
				if (_fKTrunkSet || PIn_FKTrunk.IsNull == false)
				{
					prm.Value = PIn_FKTrunk;
				}

				prm = cmd.Parameters.Add("@Trunk", SqlDbType.VarChar);
				prm.Direction = ParameterDirection.Input;
				// Trunk allows 50 characters, unlike the 20-character limit on most of the other
				// name columns.
				prm.Size = 50;
				if (_trunkSet || PIn_Trunk.IsNull == false)
				{
					prm.Value = PIn_Trunk;
				}

				prm = cmd.Parameters.Add("@FKQueue", SqlDbType.UniqueIdentifier);
				prm.Direction = ParameterDirection.Input;
				if (_fKQueueSet || PIn_FKQueue.IsNull == false)
				{
					prm.Value = PIn_FKQueue;
				}

				prm = cmd.Parameters.Add("@Queue", SqlDbType.VarChar);
				prm.Direction = ParameterDirection.Input;
				prm.Size = 20;
				if (_queueSet || PIn_Queue.IsNull == false)
				{
					prm.Value = PIn_Queue;
				}

				prm = cmd.Parameters.Add("@FKAgentGroup", SqlDbType.UniqueIdentifier);
				prm.Direction = ParameterDirection.Input;
				if (_fKAgentGroupSet || PIn_FKAgentGroup.IsNull == false)
				{
					prm.Value = PIn_FKAgentGroup;
				}

				prm = cmd.Parameters.Add("@AgentGroup", SqlDbType.VarChar);
				prm.Direction = ParameterDirection.Input;
				prm.Size = 20;
				if (_agentGroupSet || PIn_AgentGroup.IsNull == false)
				{
					prm.Value = PIn_AgentGroup;
				}

				prm = cmd.Parameters.Add("@FKDNIS", SqlDbType.UniqueIdentifier);
				prm.Direction = ParameterDirection.Input;
				if (_fKDNISSet || PIn_FKDNIS.IsNull == false)
				{
					prm.Value = PIn_FKDNIS;
				}

				prm = cmd.Parameters.Add("@DNIS", SqlDbType.VarChar);
				prm.Direction = ParameterDirection.Input;
				prm.Size = 20;
				if (_dNISSet || PIn_DNIS.IsNull == false)
				{
					prm.Value = PIn_DNIS;
				}

				prm = cmd.Parameters.Add("@FKAccountCode", SqlDbType.UniqueIdentifier);
				prm.Direction = ParameterDirection.Input;
				if (_fKAccountCodeSet || PIn_FKAccountCode.IsNull == false)
				{
					prm.Value = PIn_FKAccountCode;
				}

				prm = cmd.Parameters.Add("@AccountCode", SqlDbType.VarChar);
				prm.Direction = ParameterDirection.Input;
				prm.Size = 20;
				if (_accountCodeSet || PIn_AccountCode.IsNull == false)
				{
					prm.Value = PIn_AccountCode;
				}

				prm = cmd.Parameters.Add("@FKANI", SqlDbType.UniqueIdentifier);
				prm.Direction = ParameterDirection.Input;
				if (_fKANISet || PIn_FKANI.IsNull == false)
				{
					prm.Value = PIn_FKANI;
				}

				prm = cmd.Parameters.Add("@ANI", SqlDbType.VarChar);
				prm.Direction = ParameterDirection.Input;
				prm.Size = 20;
				if (_aNISet || PIn_ANI.IsNull == false)
				{
					prm.Value = PIn_ANI;
				}

				// Sent as SqlDbType.DateTime, so the value must fall within the SQL datetime range
				// that SqlDateTime already enforces.
				prm = cmd.Parameters.Add("@MidnightStartDate", SqlDbType.DateTime);
				prm.Direction = ParameterDirection.Input;
				if (_midnightStartDateSet || PIn_MidnightStartDate.IsNull == false)
				{
					prm.Value = PIn_MidnightStartDate;
				}

				prm = cmd.Parameters.Add("@Duration", SqlDbType.Int);
				prm.Direction = ParameterDirection.Input;
				if (_durationSet || PIn_Duration.IsNull == false)
				{
					prm.Value = PIn_Duration;
				}

				prm = cmd.Parameters.Add("@TimeToAnswer", SqlDbType.Int);
				prm.Direction = ParameterDirection.Input;
				if (_timeToAnswerSet || PIn_TimeToAnswer.IsNull == false)
				{
					prm.Value = PIn_TimeToAnswer;
				}

				prm = cmd.Parameters.Add("@DigitsDialed", SqlDbType.VarChar);
				prm.Direction = ParameterDirection.Input;
				// Dialed digits are capped at 26 characters.
				prm.Size = 26;
				if (_digitsDialedSet || PIn_DigitsDialed.IsNull == false)
				{
					prm.Value = PIn_DigitsDialed;
				}

				// Unlike the other FK arguments, FKTransferConf and FKCallType are integers, not
				// uniqueidentifiers.
				prm = cmd.Parameters.Add("@FKTransferConf", SqlDbType.Int);
				prm.Direction = ParameterDirection.Input;
				if (_fKTransferConfSet || PIn_FKTransferConf.IsNull == false)
				{
					prm.Value = PIn_FKTransferConf;
				}

				prm = cmd.Parameters.Add("@FKCallType", SqlDbType.Int);
				prm.Direction = ParameterDirection.Input;
				if (_fKCallTypeSet || PIn_FKCallType.IsNull == false)
				{
					prm.Value = PIn_FKCallType;
				}

				prm = cmd.Parameters.Add("@CallId", SqlDbType.VarChar);
				prm.Direction = ParameterDirection.Input;
				// Both call identifiers are capped at 100 characters.
				prm.Size = 100;
				if (_callIdSet || PIn_CallId.IsNull == false)
				{
					prm.Value = PIn_CallId;
				}

				prm = cmd.Parameters.Add("@AssociatedCallId", SqlDbType.VarChar);
				prm.Direction = ParameterDirection.Input;
				prm.Size = 100;
				if (_associatedCallIdSet || PIn_AssociatedCallId.IsNull == false)
				{
					prm.Value = PIn_AssociatedCallId;
				}

				// The connection opens only after every parameter has been built, so any error
				// while building them never leaves a connection open.
				cn.Open();
				// This is the row count SqlClient reports for the procedure. It is stored as
				// reported, including -1 when the server reports no count.
				_recordsAffected = cmd.ExecuteNonQuery();
				// A null or DBNull return parameter leaves _returnValue unchanged. Otherwise the
				// value is unboxed directly to Int32, which matches the Int type declared for
				// @RETURN_VALUE.
				if (returnPrm.Value != null && (returnPrm.Value != DBNull.Value))
				{
					_returnValue = (Int32) returnPrm.Value;
				}
			}
			finally
			{
				// Close runs only when the connection actually opened. Dispose then releases both
				// objects whether the procedure succeeded or threw.
				if (cn.State == ConnectionState.Open)
				{
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}
		}

		#endregion

		/// <summary>
		/// Produces positional exec text whose argument order matches the parameters in Execute,
		/// for reading or replaying the call. It always includes all 24 values, whether or not
		/// their Set flags are raised.
		/// </summary>
		public override string ToString()
		{
			// The leading "set dateformat mdy" makes the server read the month/day/year date
			// literal added below in that order.
			StringBuilder sb = new StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertData_InboundTrace]");
			sb.Append(String.Format(" '{0}' ,", PIn_FKAgent));
			sb.Append(String.Format(" '{0}' ,", PIn_Agent));
			sb.Append(String.Format(" '{0}' ,", PIn_FKExtension));
			sb.Append(String.Format(" '{0}' ,", PIn_Extension));
			sb.Append(String.Format(" '{0}' ,", PIn_FKTrunk));
			sb.Append(String.Format(" '{0}' ,", PIn_Trunk));
			sb.Append(String.Format(" '{0}' ,", PIn_FKQueue));
			sb.Append(String.Format(" '{0}' ,", PIn_Queue));
			sb.Append(String.Format(" '{0}' ,", PIn_FKAgentGroup));
			sb.Append(String.Format(" '{0}' ,", PIn_AgentGroup));
			sb.Append(String.Format(" '{0}' ,", PIn_FKDNIS));
			sb.Append(String.Format(" '{0}' ,", PIn_DNIS));
			sb.Append(String.Format(" '{0}' ,", PIn_FKAccountCode));
			sb.Append(String.Format(" '{0}' ,", PIn_AccountCode));
			sb.Append(String.Format(" '{0}' ,", PIn_FKANI));
			sb.Append(String.Format(" '{0}' ,", PIn_ANI));
			// Reading .Value on a Null SqlDateTime throws SqlNullValueException, so this method
			// needs PIn_MidnightStartDate to hold a date. The invariant culture keeps the
			// separators as written, for example 03/07/2024 14:05:00.
			sb.Append(String.Format(" '{0}' ,", PIn_MidnightStartDate.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
			// The numeric arguments are written without quotes, while the GUID, string and date
			// arguments are wrapped in single quotes.
			sb.Append(String.Format(" {0} ,", PIn_Duration));
			sb.Append(String.Format(" {0} ,", PIn_TimeToAnswer));
			sb.Append(String.Format(" '{0}' ,", PIn_DigitsDialed));
			sb.Append(String.Format(" {0} ,", PIn_FKTransferConf));
			sb.Append(String.Format(" {0} ,", PIn_FKCallType));
			sb.Append(String.Format(" '{0}' ,", PIn_CallId));
			// The last argument has no trailing comma, so the text ends with a complete argument
			// list.
			sb.Append(String.Format(" '{0}' ", PIn_AssociatedCallId));
			return sb.ToString();
		}

		/// <summary>
		/// Runs the procedure in a single call. It assigns every argument through its setter, so
		/// every Set flag becomes true and any Null argument is sent as an explicit SQL NULL rather
		/// than being omitted.
		/// </summary>
		public static void Execute(String connectionString, SqlGuid fKAgent, SqlString agent, SqlGuid fKExtension,
			SqlString extension, SqlGuid fKTrunk, SqlString trunk, SqlGuid fKQueue, SqlString queue, SqlGuid fKAgentGroup,
			SqlString agentGroup, SqlGuid fKDNIS, SqlString dNIS, SqlGuid fKAccountCode, SqlString accountCode,
			SqlGuid fKANI, SqlString aNI, SqlDateTime midnightStartDate, SqlInt32 duration, SqlInt32 timeToAnswer,
			SqlString digitsDialed, SqlInt32 fKTransferConf, SqlInt32 fKCallType, SqlString callId,
			SqlString associatedCallId)
		{
			// The default constructor first loads the shared connection string, which the next
			// line replaces with the one passed in.
			Cmd_proc_InsertData_InboundTrace cmd = new Cmd_proc_InsertData_InboundTrace();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKAgent = fKAgent;
			cmd.PIn_Agent = agent;
			cmd.PIn_FKExtension = fKExtension;
			cmd.PIn_Extension = extension;
			cmd.PIn_FKTrunk = fKTrunk;
			cmd.PIn_Trunk = trunk;
			cmd.PIn_FKQueue = fKQueue;
			cmd.PIn_Queue = queue;
			cmd.PIn_FKAgentGroup = fKAgentGroup;
			cmd.PIn_AgentGroup = agentGroup;
			cmd.PIn_FKDNIS = fKDNIS;
			cmd.PIn_DNIS = dNIS;
			cmd.PIn_FKAccountCode = fKAccountCode;
			cmd.PIn_AccountCode = accountCode;
			cmd.PIn_FKANI = fKANI;
			cmd.PIn_ANI = aNI;
			cmd.PIn_MidnightStartDate = midnightStartDate;
			cmd.PIn_Duration = duration;
			cmd.PIn_TimeToAnswer = timeToAnswer;
			cmd.PIn_DigitsDialed = digitsDialed;
			cmd.PIn_FKTransferConf = fKTransferConf;
			cmd.PIn_FKCallType = fKCallType;
			cmd.PIn_CallId = callId;
			cmd.PIn_AssociatedCallId = associatedCallId;
			// The instance is discarded afterwards, so ReturnValue and RecordsAffected are not
			// available to callers of this overload.
			cmd.Execute();
		}
	}
}
