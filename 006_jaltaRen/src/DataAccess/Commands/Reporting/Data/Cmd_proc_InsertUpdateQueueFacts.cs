/*
 * Runs the stored procedure [dbo].[proc_InsertUpdateQueueFacts] once per Execute call. Callers
 * fill 34 SqlTypes properties, set a connection string and call Execute. Execute maps each
 * property to a named input parameter, runs the procedure on a fresh connection, and keeps its
 * return code and row count. Empty strings and SqlDateTime.MinValue timestamps are sent as
 * database NULL, so those values act as the markers for "not set". ToString renders the same call
 * as a T-SQL exec statement with literal arguments, and the static Execute overload fills and runs
 * a new instance in a single call.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Data.SqlClient;
namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
	/// <summary>
	/// Each instance holds one set of arguments. Properties can be changed and Execute called
	/// again, and each run builds a new command, parameters and connection from the current values.
	/// </summary>
	public class Cmd_proc_InsertUpdateQueueFacts
	{
		/// <summary>
		/// Holds the integer the procedure hands back through RETURN. It stays 0 until a run gets a
		/// non-null return value, and it keeps the previous run's value if a later run throws or
		/// gets none.
		/// </summary>
		protected int _returnValue = 0;

		/// <summary>
		/// Both keys go out as UniqueIdentifier parameters with no empty check, so Guid.Empty is
		/// sent as a real value. ToString reads .Value on them, so there they must not be
		/// SqlGuid.Null.
		/// </summary>
		public System.Data.SqlTypes.SqlGuid QueueInteractionKey { get; set; }	
		public System.Data.SqlTypes.SqlGuid InteractionKey { get; set; }	
		public System.Data.SqlTypes.SqlInt32 NodeID { get; set; }	
		/// <summary>
		/// QueueID and the other SqlString properties become NVarChar parameters. Execute sends an
		/// empty string as DBNull, so string.Empty is the value that means absent.
		/// </summary>
		public System.Data.SqlTypes.SqlString QueueID { get; set; }	
		/// <summary>
		/// Counts and durations pass straight through as Int parameters, so 0 is sent as 0 rather
		/// than NULL. When ToString meets a null one of these, it writes 0.
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 TimeToAnswer { get; set; }	
		public System.Data.SqlTypes.SqlInt32 AnswerCount { get; set; }	
		public System.Data.SqlTypes.SqlInt32 RequeueCount { get; set; }	
		public System.Data.SqlTypes.SqlInt32 AbandonCount { get; set; }	
		public System.Data.SqlTypes.SqlInt32 TimeToAbandon { get; set; }	
		public System.Data.SqlTypes.SqlInt32 InterflowCount { get; set; }	
		public System.Data.SqlTypes.SqlInt32 TimeToInterflow { get; set; }	
		public System.Data.SqlTypes.SqlString InterflowDestination { get; set; }	
		public System.Data.SqlTypes.SqlInt32 UnavailableCount { get; set; }	
		public System.Data.SqlTypes.SqlString UnavailableDestination { get; set; }	
		public System.Data.SqlTypes.SqlString AnsweringAgentGroup { get; set; }	
		public System.Data.SqlTypes.SqlString AgentGroup1 { get; set; }	
		public System.Data.SqlTypes.SqlString AgentGroup2 { get; set; }	
		public System.Data.SqlTypes.SqlString AgentGroup3 { get; set; }	
		public System.Data.SqlTypes.SqlString AgentGroup4 { get; set; }	
		/// <summary>
		/// A timestamp equal to SqlDateTime.MinValue is the unset marker and goes out as DBNull.
		/// Any other value is sent as a DateTime parameter exactly as given.
		/// </summary>
		public System.Data.SqlTypes.SqlDateTime OfferedToAgentGroup1TimeStamp { get; set; }	
		public System.Data.SqlTypes.SqlDateTime OfferedToAgentGroup2TimeStamp { get; set; }	
		public System.Data.SqlTypes.SqlDateTime OfferedToAgentGroup3TimeStamp { get; set; }	
		public System.Data.SqlTypes.SqlDateTime OfferedToAgentGroup4TimeStamp { get; set; }	
		public System.Data.SqlTypes.SqlString TransferInFromQueue { get; set; }	
		public System.Data.SqlTypes.SqlString TransferInFromDevice { get; set; }	
		public System.Data.SqlTypes.SqlInt32 TransferInCount { get; set; }	
		/// <summary>
		/// The four TransferInIs properties are plain Int parameters, and nothing in this class
		/// limits them to 0 or 1.
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 TransferInIsBlindTransfer { get; set; }	
		public System.Data.SqlTypes.SqlInt32 TransferInIsSupervisedTransfer { get; set; }	
		public System.Data.SqlTypes.SqlInt32 TransferInIsConsultationOnly { get; set; }	
		public System.Data.SqlTypes.SqlInt32 TransferInIsConference { get; set; }	
		/// <summary>
		/// DateKey and TimeKey are passed as Int values with no conversion. In ToString a null one
		/// is written as null, unlike most of the counts above, which fall back to 0.
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 DateKey { get; set; }	
		public System.Data.SqlTypes.SqlInt32 TimeKey { get; set; }	
		public System.Data.SqlTypes.SqlInt32 Junk { get; set; }	
		public System.Data.SqlTypes.SqlInt32 NoReply { get; set; }	

		/// <summary>
		/// Each Execute uses this as-is to build a new SqlConnection. It stays empty until the
		/// constructor, the property or the static overload sets it.
		/// </summary>
		protected string _connectionString = string.Empty;
		/// <summary>
		/// Holds -1 until an Execute run completes its ExecuteNonQuery; after that it holds the
		/// count that call reported.
		/// </summary>
		protected int _recordsAffected = -1;

		/// <summary>
		/// Leaves ConnectionString empty and every property at its SqlTypes default, which is the
		/// Null value of that type. ConnectionString must be set before Execute.
		/// </summary>
		public Cmd_proc_InsertUpdateQueueFacts()
		{
		}

		/// <summary>
		/// Only stores the connection string; no connection is opened until Execute.
		/// </summary>
		public Cmd_proc_InsertUpdateQueueFacts(string connectionString)
		{
			ConnectionString = connectionString;
		}
					
		/// <summary>
		/// Sets the strings to empty and the timestamps to MinValue, which are the markers Execute
		/// turns into DBNull. The numbers are set to 0 and the keys to Guid.Empty, and Execute
		/// sends those as real values.
		/// </summary>
		private void Init()
		{
				QueueInteractionKey = System.Guid.Empty;
				InteractionKey = System.Guid.Empty;
				NodeID = 0;
				QueueID = string.Empty;
				TimeToAnswer = 0;
				AnswerCount = 0;
				RequeueCount = 0;
				AbandonCount = 0;
				TimeToAbandon = 0;
				InterflowCount = 0;
				TimeToInterflow = 0;
				InterflowDestination = string.Empty;
				UnavailableCount = 0;
				UnavailableDestination = string.Empty;
				AnsweringAgentGroup = string.Empty;
				AgentGroup1 = string.Empty;
				AgentGroup2 = string.Empty;
				AgentGroup3 = string.Empty;
				AgentGroup4 = string.Empty;
				OfferedToAgentGroup1TimeStamp = System.Data.SqlTypes.SqlDateTime.MinValue;
				OfferedToAgentGroup2TimeStamp = System.Data.SqlTypes.SqlDateTime.MinValue;
				OfferedToAgentGroup3TimeStamp = System.Data.SqlTypes.SqlDateTime.MinValue;
				OfferedToAgentGroup4TimeStamp = System.Data.SqlTypes.SqlDateTime.MinValue;
				TransferInFromQueue = string.Empty;
				TransferInFromDevice = string.Empty;
				TransferInCount = 0;
				TransferInIsBlindTransfer = 0;
				TransferInIsSupervisedTransfer = 0;
				TransferInIsConsultationOnly = 0;
				TransferInIsConference = 0;
				DateKey = 0;
				TimeKey = 0;
				Junk = 0;
				NoReply = 0;
		}
		public string ConnectionString
		{
			get{ return _connectionString; }
			set{ _connectionString = value;	}
		}

		public int ReturnValue
		{
			get { return _returnValue; }
		}

		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}

		/// <summary>
		/// Adds the return-value parameter first, then one input parameter per property. It opens
		/// the connection only after all parameters are set, runs the procedure, and copies out the
		/// row count and return code. Exceptions from opening or running are not caught here. They
		/// reach the caller after the finally block has released the connection and command.
		/// </summary>
		public virtual void Execute() 
		{ 
			SqlCommand cmd = new SqlCommand();
			SqlConnection cnn = new SqlConnection(ConnectionString);
			try
			{
				cmd.Connection = cnn;
				// Parameters are bound to this procedure by name, so each @name must match the
				// procedure's declaration. The order in which they are added does not affect the
				// call.
				cmd.CommandText = "[dbo].[proc_InsertUpdateQueueFacts]";
				cmd.CommandType = CommandType.StoredProcedure;

				// With the ReturnValue direction, SqlClient fills this parameter with the
				// procedure's RETURN code once ExecuteNonQuery has run.
				SqlParameter parameterRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

				SqlParameter param_QueueInteractionKey = cmd.Parameters.Add("@QueueInteractionKey", System.Data.SqlDbType.UniqueIdentifier );
				param_QueueInteractionKey.Direction = ParameterDirection.Input;
				param_QueueInteractionKey.Value = QueueInteractionKey;

				SqlParameter param_InteractionKey = cmd.Parameters.Add("@InteractionKey", System.Data.SqlDbType.UniqueIdentifier );
				param_InteractionKey.Direction = ParameterDirection.Input;
				param_InteractionKey.Value = InteractionKey;

				SqlParameter param_NodeID = cmd.Parameters.Add("@NodeID", System.Data.SqlDbType.Int );
				param_NodeID.Direction = ParameterDirection.Input;
				param_NodeID.Value = NodeID;

				SqlParameter param_QueueID = cmd.Parameters.Add("@QueueID", System.Data.SqlDbType.NVarChar);
				param_QueueID.Direction = ParameterDirection.Input;
				// An empty QueueID is sent as DBNull rather than an empty NVarChar. The cast to
				// object gives both branches of the conditional a common type. Example: QueueID ""
				// becomes NULL, while QueueID "Q1" is sent as Q1.
				param_QueueID.Value = (!string.IsNullOrEmpty(QueueID.ToString())) ? QueueID : (object)DBNull.Value; 

				SqlParameter param_TimeToAnswer = cmd.Parameters.Add("@TimeToAnswer", System.Data.SqlDbType.Int );
				param_TimeToAnswer.Direction = ParameterDirection.Input;
				param_TimeToAnswer.Value = TimeToAnswer;

				SqlParameter param_AnswerCount = cmd.Parameters.Add("@AnswerCount", System.Data.SqlDbType.Int );
				param_AnswerCount.Direction = ParameterDirection.Input;
				param_AnswerCount.Value = AnswerCount;

				SqlParameter param_RequeueCount = cmd.Parameters.Add("@RequeueCount", System.Data.SqlDbType.Int );
				param_RequeueCount.Direction = ParameterDirection.Input;
				param_RequeueCount.Value = RequeueCount;

				SqlParameter param_AbandonCount = cmd.Parameters.Add("@AbandonCount", System.Data.SqlDbType.Int );
				param_AbandonCount.Direction = ParameterDirection.Input;
				param_AbandonCount.Value = AbandonCount;

				SqlParameter param_TimeToAbandon = cmd.Parameters.Add("@TimeToAbandon", System.Data.SqlDbType.Int );
				param_TimeToAbandon.Direction = ParameterDirection.Input;
				param_TimeToAbandon.Value = TimeToAbandon;

				SqlParameter param_InterflowCount = cmd.Parameters.Add("@InterflowCount", System.Data.SqlDbType.Int );
				param_InterflowCount.Direction = ParameterDirection.Input;
				param_InterflowCount.Value = InterflowCount;

				SqlParameter param_TimeToInterflow = cmd.Parameters.Add("@TimeToInterflow", System.Data.SqlDbType.Int );
				param_TimeToInterflow.Direction = ParameterDirection.Input;
				param_TimeToInterflow.Value = TimeToInterflow;

				SqlParameter param_InterflowDestination = cmd.Parameters.Add("@InterflowDestination", System.Data.SqlDbType.NVarChar);
				param_InterflowDestination.Direction = ParameterDirection.Input;
				// Uses the same empty-to-DBNull rule as QueueID; every NVarChar parameter below
				// follows it too.
				param_InterflowDestination.Value = (!string.IsNullOrEmpty(InterflowDestination.ToString())) ? InterflowDestination : (object)DBNull.Value; 

				SqlParameter param_UnavailableCount = cmd.Parameters.Add("@UnavailableCount", System.Data.SqlDbType.Int );
				param_UnavailableCount.Direction = ParameterDirection.Input;
				param_UnavailableCount.Value = UnavailableCount;

				SqlParameter param_UnavailableDestination = cmd.Parameters.Add("@UnavailableDestination", System.Data.SqlDbType.NVarChar);
				param_UnavailableDestination.Direction = ParameterDirection.Input;
				param_UnavailableDestination.Value = (!string.IsNullOrEmpty(UnavailableDestination.ToString())) ? UnavailableDestination : (object)DBNull.Value; 

				SqlParameter param_AnsweringAgentGroup = cmd.Parameters.Add("@AnsweringAgentGroup", System.Data.SqlDbType.NVarChar);
				param_AnsweringAgentGroup.Direction = ParameterDirection.Input;
				param_AnsweringAgentGroup.Value = (!string.IsNullOrEmpty(AnsweringAgentGroup.ToString())) ? AnsweringAgentGroup : (object)DBNull.Value; 

				SqlParameter param_AgentGroup1 = cmd.Parameters.Add("@AgentGroup1", System.Data.SqlDbType.NVarChar);
				param_AgentGroup1.Direction = ParameterDirection.Input;
				param_AgentGroup1.Value = (!string.IsNullOrEmpty(AgentGroup1.ToString())) ? AgentGroup1 : (object)DBNull.Value; 

				SqlParameter param_AgentGroup2 = cmd.Parameters.Add("@AgentGroup2", System.Data.SqlDbType.NVarChar);
				param_AgentGroup2.Direction = ParameterDirection.Input;
				param_AgentGroup2.Value = (!string.IsNullOrEmpty(AgentGroup2.ToString())) ? AgentGroup2 : (object)DBNull.Value; 

				SqlParameter param_AgentGroup3 = cmd.Parameters.Add("@AgentGroup3", System.Data.SqlDbType.NVarChar);
				param_AgentGroup3.Direction = ParameterDirection.Input;
				param_AgentGroup3.Value = (!string.IsNullOrEmpty(AgentGroup3.ToString())) ? AgentGroup3 : (object)DBNull.Value; 

				SqlParameter param_AgentGroup4 = cmd.Parameters.Add("@AgentGroup4", System.Data.SqlDbType.NVarChar);
				param_AgentGroup4.Direction = ParameterDirection.Input;
				param_AgentGroup4.Value = (!string.IsNullOrEmpty(AgentGroup4.ToString())) ? AgentGroup4 : (object)DBNull.Value; 

				SqlParameter param_OfferedToAgentGroup1TimeStamp = cmd.Parameters.Add("@OfferedToAgentGroup1TimeStamp", System.Data.SqlDbType.DateTime );
				param_OfferedToAgentGroup1TimeStamp.Direction = ParameterDirection.Input;
				// Example: a timestamp left at SqlDateTime.MinValue, as Init sets it, goes out as
				// NULL, while any later time is passed unchanged. The same test is repeated for
				// agent groups 2 to 4.
				param_OfferedToAgentGroup1TimeStamp.Value = (OfferedToAgentGroup1TimeStamp == System.Data.SqlTypes.SqlDateTime.MinValue) ? (object)DBNull.Value : OfferedToAgentGroup1TimeStamp ;

				SqlParameter param_OfferedToAgentGroup2TimeStamp = cmd.Parameters.Add("@OfferedToAgentGroup2TimeStamp", System.Data.SqlDbType.DateTime );
				param_OfferedToAgentGroup2TimeStamp.Direction = ParameterDirection.Input;
				param_OfferedToAgentGroup2TimeStamp.Value = (OfferedToAgentGroup2TimeStamp == System.Data.SqlTypes.SqlDateTime.MinValue) ? (object)DBNull.Value : OfferedToAgentGroup2TimeStamp ;

				SqlParameter param_OfferedToAgentGroup3TimeStamp = cmd.Parameters.Add("@OfferedToAgentGroup3TimeStamp", System.Data.SqlDbType.DateTime );
				param_OfferedToAgentGroup3TimeStamp.Direction = ParameterDirection.Input;
				param_OfferedToAgentGroup3TimeStamp.Value = (OfferedToAgentGroup3TimeStamp == System.Data.SqlTypes.SqlDateTime.MinValue) ? (object)DBNull.Value : OfferedToAgentGroup3TimeStamp ;

				SqlParameter param_OfferedToAgentGroup4TimeStamp = cmd.Parameters.Add("@OfferedToAgentGroup4TimeStamp", System.Data.SqlDbType.DateTime );
				param_OfferedToAgentGroup4TimeStamp.Direction = ParameterDirection.Input;
				param_OfferedToAgentGroup4TimeStamp.Value = (OfferedToAgentGroup4TimeStamp == System.Data.SqlTypes.SqlDateTime.MinValue) ? (object)DBNull.Value : OfferedToAgentGroup4TimeStamp ;

				SqlParameter param_TransferInFromQueue = cmd.Parameters.Add("@TransferInFromQueue", System.Data.SqlDbType.NVarChar);
				param_TransferInFromQueue.Direction = ParameterDirection.Input;
				param_TransferInFromQueue.Value = (!string.IsNullOrEmpty(TransferInFromQueue.ToString())) ? TransferInFromQueue : (object)DBNull.Value; 

				SqlParameter param_TransferInFromDevice = cmd.Parameters.Add("@TransferInFromDevice", System.Data.SqlDbType.NVarChar);
				param_TransferInFromDevice.Direction = ParameterDirection.Input;
				param_TransferInFromDevice.Value = (!string.IsNullOrEmpty(TransferInFromDevice.ToString())) ? TransferInFromDevice : (object)DBNull.Value; 

				SqlParameter param_TransferInCount = cmd.Parameters.Add("@TransferInCount", System.Data.SqlDbType.Int );
				param_TransferInCount.Direction = ParameterDirection.Input;
				// From here to NoReply, every Int property is assigned directly, so a null
				// SqlInt32 reaches SqlClient as that null value.
				param_TransferInCount.Value = TransferInCount;

				SqlParameter param_TransferInIsBlindTransfer = cmd.Parameters.Add("@TransferInIsBlindTransfer", System.Data.SqlDbType.Int );
				param_TransferInIsBlindTransfer.Direction = ParameterDirection.Input;
				param_TransferInIsBlindTransfer.Value = TransferInIsBlindTransfer;

				SqlParameter param_TransferInIsSupervisedTransfer = cmd.Parameters.Add("@TransferInIsSupervisedTransfer", System.Data.SqlDbType.Int );
				param_TransferInIsSupervisedTransfer.Direction = ParameterDirection.Input;
				param_TransferInIsSupervisedTransfer.Value = TransferInIsSupervisedTransfer;

				SqlParameter param_TransferInIsConsultationOnly = cmd.Parameters.Add("@TransferInIsConsultationOnly", System.Data.SqlDbType.Int );
				param_TransferInIsConsultationOnly.Direction = ParameterDirection.Input;
				param_TransferInIsConsultationOnly.Value = TransferInIsConsultationOnly;

				SqlParameter param_TransferInIsConference = cmd.Parameters.Add("@TransferInIsConference", System.Data.SqlDbType.Int );
				param_TransferInIsConference.Direction = ParameterDirection.Input;
				param_TransferInIsConference.Value = TransferInIsConference;

				SqlParameter param_DateKey = cmd.Parameters.Add("@DateKey", System.Data.SqlDbType.Int );
				param_DateKey.Direction = ParameterDirection.Input;
				param_DateKey.Value = DateKey;

				SqlParameter param_TimeKey = cmd.Parameters.Add("@TimeKey", System.Data.SqlDbType.Int );
				param_TimeKey.Direction = ParameterDirection.Input;
				param_TimeKey.Value = TimeKey;

				SqlParameter param_Junk = cmd.Parameters.Add("@Junk", System.Data.SqlDbType.Int );
				param_Junk.Direction = ParameterDirection.Input;
				param_Junk.Value = Junk;

				SqlParameter param_NoReply = cmd.Parameters.Add("@NoReply", System.Data.SqlDbType.Int );
				param_NoReply.Direction = ParameterDirection.Input;
				param_NoReply.Value = NoReply;

				// Opening this late keeps the connection closed while parameters are built. If
				// Open throws, the finally block still disposes both objects.
				cnn.Open();
				// Runs the procedure. The return-value parameter holds the RETURN code only after
				// this call has returned.
				_recordsAffected = cmd.ExecuteNonQuery();
				// Copies the return code only when the server supplied one; a run without one
				// leaves _returnValue at its earlier value.
				if( parameterRETURN_VALUE.Value != null && parameterRETURN_VALUE.Value != DBNull.Value )
					_returnValue = (int)parameterRETURN_VALUE.Value;
 
			}
			finally
			{
				// The State check skips closing a connection that never opened. Dispose then runs
				// on both objects whether the call succeeded or threw.
				if (cnn.State == System.Data.ConnectionState.Open)
				{
					cnn.Close();
				}
				cnn.Dispose();
				cmd.Dispose();
			}
		}

		/// <summary>
		/// Renders the call as one T-SQL batch with positional literal arguments; Execute does not
		/// use this text. Because the arguments are positional, their order here must follow the
		/// procedure's declared parameter list, unlike the named parameters in Execute.
		/// </summary>
		public override string ToString()
		{
			// set dateformat mdy makes the server read the MM/dd/yyyy timestamps below as month
			// first, matching the format string used for them.
			System.Text.StringBuilder dbCommand = new System.Text.StringBuilder( "set dateformat mdy;" );
			dbCommand.Append( "exec [dbo].[proc_InsertUpdateQueueFacts]" );
			// These .Value reads have no null check, so QueueInteractionKey, InteractionKey and
			// NodeID must be set before ToString is called.
			dbCommand.Append( string.Format(" '{0}',", QueueInteractionKey.Value ) );
			dbCommand.Append( string.Format(" '{0}',", InteractionKey.Value ) );
			dbCommand.Append( string.Format(" {0},", NodeID.Value ) );
			// Single quotes are doubled so the text stays one literal; for example, a value A'B is
			// written as 'A''B'.
			dbCommand.Append( string.Format(" '{0}',", QueueID.ToString().Replace("'", "''") ) );
			// Example: TimeToAnswer 15 appends " 15," and a null TimeToAnswer appends " 0, ". The
			// count and duration blocks below follow the same pattern.
			if( TimeToAnswer.IsNull )
				dbCommand.Append( " 0, " );
			else
				dbCommand.Append( string.Format(" {0},", TimeToAnswer.Value ) );
			if( AnswerCount.IsNull )
				dbCommand.Append( " 0, " );
			else
				dbCommand.Append( string.Format(" {0},", AnswerCount.Value ) );
			if( RequeueCount.IsNull )
				dbCommand.Append( " 0, " );
			else
				dbCommand.Append( string.Format(" {0},", RequeueCount.Value ) );
			if( AbandonCount.IsNull )
				dbCommand.Append( " 0, " );
			else
				dbCommand.Append( string.Format(" {0},", AbandonCount.Value ) );
			if( TimeToAbandon.IsNull )
				dbCommand.Append( " 0, " );
			else
				dbCommand.Append( string.Format(" {0},", TimeToAbandon.Value ) );
			if( InterflowCount.IsNull )
				dbCommand.Append( " 0, " );
			else
				dbCommand.Append( string.Format(" {0},", InterflowCount.Value ) );
			if( TimeToInterflow.IsNull )
				dbCommand.Append( " 0, " );
			else
				dbCommand.Append( string.Format(" {0},", TimeToInterflow.Value ) );
			// Null or empty strings become the literal null, which matches the DBNull that Execute
			// sends for an empty string. Non-empty text is quoted and its quotes are doubled.
			dbCommand.Append( ( InterflowDestination.IsNull || string.IsNullOrEmpty(InterflowDestination.ToString()) ) ? " null, " : string.Format(" '{0}',", InterflowDestination.Value.Replace("'", "''") ));
			if( UnavailableCount.IsNull )
				dbCommand.Append( " 0, " );
			else
				dbCommand.Append( string.Format(" {0},", UnavailableCount.Value ) );
			dbCommand.Append( ( UnavailableDestination.IsNull || string.IsNullOrEmpty(UnavailableDestination.ToString()) ) ? " null, " : string.Format(" '{0}',", UnavailableDestination.Value.Replace("'", "''") ));
			dbCommand.Append( ( AnsweringAgentGroup.IsNull || string.IsNullOrEmpty(AnsweringAgentGroup.ToString()) ) ? " null, " : string.Format(" '{0}',", AnsweringAgentGroup.Value.Replace("'", "''") ));
			dbCommand.Append( ( AgentGroup1.IsNull || string.IsNullOrEmpty(AgentGroup1.ToString()) ) ? " null, " : string.Format(" '{0}',", AgentGroup1.Value.Replace("'", "''") ));
			dbCommand.Append( ( AgentGroup2.IsNull || string.IsNullOrEmpty(AgentGroup2.ToString()) ) ? " null, " : string.Format(" '{0}',", AgentGroup2.Value.Replace("'", "''") ));
			dbCommand.Append( ( AgentGroup3.IsNull || string.IsNullOrEmpty(AgentGroup3.ToString()) ) ? " null, " : string.Format(" '{0}',", AgentGroup3.Value.Replace("'", "''") ));
			dbCommand.Append( ( AgentGroup4.IsNull || string.IsNullOrEmpty(AgentGroup4.ToString()) ) ? " null, " : string.Format(" '{0}',", AgentGroup4.Value.Replace("'", "''") ));
			// Only IsNull yields null here. Any other timestamp, including MinValue, is written as
			// an invariant-culture month/day/year literal with 24-hour time.
			dbCommand.Append( ( OfferedToAgentGroup1TimeStamp.IsNull ) ? " null, " : string.Format(" '{0}',", OfferedToAgentGroup1TimeStamp.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture ) ));
			dbCommand.Append( ( OfferedToAgentGroup2TimeStamp.IsNull ) ? " null, " : string.Format(" '{0}',", OfferedToAgentGroup2TimeStamp.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture ) ));
			dbCommand.Append( ( OfferedToAgentGroup3TimeStamp.IsNull ) ? " null, " : string.Format(" '{0}',", OfferedToAgentGroup3TimeStamp.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture ) ));
			dbCommand.Append( ( OfferedToAgentGroup4TimeStamp.IsNull ) ? " null, " : string.Format(" '{0}',", OfferedToAgentGroup4TimeStamp.Value.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture ) ));
			dbCommand.Append( ( TransferInFromQueue.IsNull || string.IsNullOrEmpty(TransferInFromQueue.ToString()) ) ? " null, " : string.Format(" '{0}',", TransferInFromQueue.Value.Replace("'", "''") ));
			dbCommand.Append( ( TransferInFromDevice.IsNull || string.IsNullOrEmpty(TransferInFromDevice.ToString()) ) ? " null, " : string.Format(" '{0}',", TransferInFromDevice.Value.Replace("'", "''") ));
			if( TransferInCount.IsNull )
				dbCommand.Append( " 0, " );
			else
				dbCommand.Append( string.Format(" {0},", TransferInCount.Value ) );
			// This flag, like DateKey, TimeKey, Junk and NoReply below, writes null rather than 0
			// when it is unset.
			if( TransferInIsBlindTransfer.IsNull )
				dbCommand.Append( " null, " );
			else
				dbCommand.Append( string.Format(" {0},", TransferInIsBlindTransfer.Value ) );
			if( TransferInIsSupervisedTransfer.IsNull )
				dbCommand.Append( " 0, " );
			else
				dbCommand.Append( string.Format(" {0},", TransferInIsSupervisedTransfer.Value ) );
			if( TransferInIsConsultationOnly.IsNull )
				dbCommand.Append( " 0, " );
			else
				dbCommand.Append( string.Format(" {0},", TransferInIsConsultationOnly.Value ) );
			if( TransferInIsConference.IsNull )
				dbCommand.Append( " 0, " );
			else
				dbCommand.Append( string.Format(" {0},", TransferInIsConference.Value ) );
			if( DateKey.IsNull )
				dbCommand.Append( " null, " );
			else
				dbCommand.Append( string.Format(" {0},", DateKey.Value ) );
			if( TimeKey.IsNull )
				dbCommand.Append( " null, " );
			else
				dbCommand.Append( string.Format(" {0},", TimeKey.Value ) );
			if( Junk.IsNull )
				dbCommand.Append( " null, " );
			else
				dbCommand.Append( string.Format(" {0},", Junk.Value ) );
			// The final argument is written without a trailing comma, so the exec statement ends
			// after NoReply.
			if( NoReply.IsNull )
				dbCommand.Append( " null" );
			else
				dbCommand.Append( string.Format(" {0}", NoReply.Value ) );
			return dbCommand.ToString();
		}

		/// <summary>
		/// Takes every argument positionally, in the same order as the properties. It creates a new
		/// instance, copies each argument in and runs it. The instance is not returned, so the
		/// caller cannot read this call's return code or row count, and any exception from Execute
		/// propagates unchanged.
		/// </summary>
		public static void Execute(string connectionString
			, System.Data.SqlTypes.SqlGuid _QueueInteractionKey
			, System.Data.SqlTypes.SqlGuid _InteractionKey
			, System.Data.SqlTypes.SqlInt32 _NodeID
			, System.Data.SqlTypes.SqlString _QueueID
			, System.Data.SqlTypes.SqlInt32 _TimeToAnswer
			, System.Data.SqlTypes.SqlInt32 _AnswerCount
			, System.Data.SqlTypes.SqlInt32 _RequeueCount
			, System.Data.SqlTypes.SqlInt32 _AbandonCount
			, System.Data.SqlTypes.SqlInt32 _TimeToAbandon
			, System.Data.SqlTypes.SqlInt32 _InterflowCount
			, System.Data.SqlTypes.SqlInt32 _TimeToInterflow
			, System.Data.SqlTypes.SqlString _InterflowDestination
			, System.Data.SqlTypes.SqlInt32 _UnavailableCount
			, System.Data.SqlTypes.SqlString _UnavailableDestination
			, System.Data.SqlTypes.SqlString _AnsweringAgentGroup
			, System.Data.SqlTypes.SqlString _AgentGroup1
			, System.Data.SqlTypes.SqlString _AgentGroup2
			, System.Data.SqlTypes.SqlString _AgentGroup3
			, System.Data.SqlTypes.SqlString _AgentGroup4
			, System.Data.SqlTypes.SqlDateTime _OfferedToAgentGroup1TimeStamp
			, System.Data.SqlTypes.SqlDateTime _OfferedToAgentGroup2TimeStamp
			, System.Data.SqlTypes.SqlDateTime _OfferedToAgentGroup3TimeStamp
			, System.Data.SqlTypes.SqlDateTime _OfferedToAgentGroup4TimeStamp
			, System.Data.SqlTypes.SqlString _TransferInFromQueue
			, System.Data.SqlTypes.SqlString _TransferInFromDevice
			, System.Data.SqlTypes.SqlInt32 _TransferInCount
			, System.Data.SqlTypes.SqlInt32 _TransferInIsBlindTransfer
			, System.Data.SqlTypes.SqlInt32 _TransferInIsSupervisedTransfer
			, System.Data.SqlTypes.SqlInt32 _TransferInIsConsultationOnly
			, System.Data.SqlTypes.SqlInt32 _TransferInIsConference
			, System.Data.SqlTypes.SqlInt32 _DateKey
			, System.Data.SqlTypes.SqlInt32 _TimeKey
			, System.Data.SqlTypes.SqlInt32 _Junk
			, System.Data.SqlTypes.SqlInt32 _NoReply)
		{
// The local variable shares the class's name. The member accesses below resolve to this instance,
// since ConnectionString and the other properties are instance members.
Cmd_proc_InsertUpdateQueueFacts Cmd_proc_InsertUpdateQueueFacts = new Cmd_proc_InsertUpdateQueueFacts();
				Cmd_proc_InsertUpdateQueueFacts.ConnectionString = connectionString;
				Cmd_proc_InsertUpdateQueueFacts.QueueInteractionKey = _QueueInteractionKey;
				Cmd_proc_InsertUpdateQueueFacts.InteractionKey = _InteractionKey;
				Cmd_proc_InsertUpdateQueueFacts.NodeID = _NodeID;
				Cmd_proc_InsertUpdateQueueFacts.QueueID = _QueueID;
				Cmd_proc_InsertUpdateQueueFacts.TimeToAnswer = _TimeToAnswer;
				Cmd_proc_InsertUpdateQueueFacts.AnswerCount = _AnswerCount;
				Cmd_proc_InsertUpdateQueueFacts.RequeueCount = _RequeueCount;
				Cmd_proc_InsertUpdateQueueFacts.AbandonCount = _AbandonCount;
				Cmd_proc_InsertUpdateQueueFacts.TimeToAbandon = _TimeToAbandon;
				Cmd_proc_InsertUpdateQueueFacts.InterflowCount = _InterflowCount;
				Cmd_proc_InsertUpdateQueueFacts.TimeToInterflow = _TimeToInterflow;
				Cmd_proc_InsertUpdateQueueFacts.InterflowDestination = _InterflowDestination;
				Cmd_proc_InsertUpdateQueueFacts.UnavailableCount = _UnavailableCount;
				Cmd_proc_InsertUpdateQueueFacts.UnavailableDestination = _UnavailableDestination;
				Cmd_proc_InsertUpdateQueueFacts.AnsweringAgentGroup = _AnsweringAgentGroup;
				Cmd_proc_InsertUpdateQueueFacts.AgentGroup1 = _AgentGroup1;
				Cmd_proc_InsertUpdateQueueFacts.AgentGroup2 = _AgentGroup2;
				Cmd_proc_InsertUpdateQueueFacts.AgentGroup3 = _AgentGroup3;
				Cmd_proc_InsertUpdateQueueFacts.AgentGroup4 = _AgentGroup4;
				Cmd_proc_InsertUpdateQueueFacts.OfferedToAgentGroup1TimeStamp = _OfferedToAgentGroup1TimeStamp;
				Cmd_proc_InsertUpdateQueueFacts.OfferedToAgentGroup2TimeStamp = _OfferedToAgentGroup2TimeStamp;
				Cmd_proc_InsertUpdateQueueFacts.OfferedToAgentGroup3TimeStamp = _OfferedToAgentGroup3TimeStamp;
				Cmd_proc_InsertUpdateQueueFacts.OfferedToAgentGroup4TimeStamp = _OfferedToAgentGroup4TimeStamp;
				Cmd_proc_InsertUpdateQueueFacts.TransferInFromQueue = _TransferInFromQueue;
				Cmd_proc_InsertUpdateQueueFacts.TransferInFromDevice = _TransferInFromDevice;
				Cmd_proc_InsertUpdateQueueFacts.TransferInCount = _TransferInCount;
				Cmd_proc_InsertUpdateQueueFacts.TransferInIsBlindTransfer = _TransferInIsBlindTransfer;
				Cmd_proc_InsertUpdateQueueFacts.TransferInIsSupervisedTransfer = _TransferInIsSupervisedTransfer;
				Cmd_proc_InsertUpdateQueueFacts.TransferInIsConsultationOnly = _TransferInIsConsultationOnly;
				Cmd_proc_InsertUpdateQueueFacts.TransferInIsConference = _TransferInIsConference;
				Cmd_proc_InsertUpdateQueueFacts.DateKey = _DateKey;
				Cmd_proc_InsertUpdateQueueFacts.TimeKey = _TimeKey;
				Cmd_proc_InsertUpdateQueueFacts.Junk = _Junk;
				Cmd_proc_InsertUpdateQueueFacts.NoReply = _NoReply;
			// Called with no arguments, this resolves to the instance Execute rather than back
			// into this static overload.
			Cmd_proc_InsertUpdateQueueFacts.Execute();
		}

	}

}
