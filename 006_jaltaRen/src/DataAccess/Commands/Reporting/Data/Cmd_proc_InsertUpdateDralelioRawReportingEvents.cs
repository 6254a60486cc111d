/*
 * Sends one call to the stored procedure [dbo].[proc_InsertUpdateDralelioRawReportingEvents],
 * whose arguments sit in nullable SqlTypes properties, one per parameter the command sends. The
 * instance Execute turns each property into a typed input SqlParameter, runs the call on a fresh
 * connection and keeps the affected-row count. On the way it maps most date sentinels, the empty
 * guid and empty strings to DBNull. The static Execute copies its arguments into a new instance,
 * replaces quotes and commas in name-like strings through MakeSafe, and runs that instance.
 * ToString renders the same call as a literal T-SQL batch with positional arguments, quoting
 * strings through GetCommandTextString and EscapeQuotes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Globalization;
using System.Text;




namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
    /// <summary>
    /// Holds the whole argument list for one procedure call as mutable properties. Nothing resets
    /// them between calls, and the instance Execute writes back into ServerTime, so a reused
    /// instance carries values from one call into the next.
    /// </summary>
    public class Cmd_proc_InsertUpdateDralelioRawReportingEvents
    {
        protected int _returnValue;
        /// <summary>
        /// Selects the form GetCommandTextString uses for a non-empty string. When true, the value
        /// is inserted bare, with no quotes and no quote doubling, so the text must already be a
        /// valid T-SQL literal. When false, it is wrapped in single quotes with embedded quotes
        /// doubled.
        /// </summary>
        private bool FormatStringForBulk;

        #region Parameters Definitions

        /// <summary>
        /// Execute sends -1 when this holds SqlInt32.MinValue and the value itself otherwise.
        /// ToString reads Value directly, so there MinValue is printed as -2147483648 and a Null
        /// value throws SqlNullValueException.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 SequenceNumber
        {
            get;set;
        }

        /// <summary>
        /// Execute sends this as NULL when it is Null or SqlDateTime.MinValue, and copies it into
        /// ServerTime when that is unset. ToString always reads its Value, so it must be non-Null
        /// before the text form is built.
        /// </summary>
        public System.Data.SqlTypes.SqlDateTime EventTime
        {
            get;set;
        }

        /// <summary>
        /// Execute replaces a Null or MinValue here with EventTime's value and stores the result
        /// back in this property before sending it, so it never goes out as NULL. ToString has no
        /// such fallback and throws if it runs on an instance whose ServerTime is still Null.
        /// </summary>
        public System.Data.SqlTypes.SqlDateTime ServerTime
        {
            get;set;
        }

        /// <summary>
        /// Execute sends this unchanged, so a Null stays Null and no sentinel is translated;
        /// ToString writes 0 for Null.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 EventTimeHourUtcOffSet
        {
            get;set;
        }

        /// <summary>
        /// Handled like the hour offset: Execute passes it through, and ToString writes 0 when it
        /// is Null.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 EventTimeMinuteUtcOffSet
        {
            get;set;
        }

        /// <summary>
        /// Execute passes this unchanged; ToString reads Value, so a Null NodeID makes ToString
        /// throw SqlNullValueException.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 NodeID
        {
            get;set;
        }

        /// <summary>
        /// The only string ToString writes without a Null check, so a Null value throws there and
        /// an empty one is written as the literal ''. Execute sends an empty value as DBNull.
        /// </summary>
        public System.Data.SqlTypes.SqlString MonitoredDN
        {
            get;set;
        }

        /// <summary>
        /// For this field and EventType, EventState, EventCause, FeatureType and FeatureState,
        /// ToString checks only IsNull. An empty string is therefore written as the quoted literal
        /// '', where GetCommandTextString would write null.
        /// </summary>
        public System.Data.SqlTypes.SqlString EventClass
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString EventType
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString EventState
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString EventCause
        {
            get;set;
        }

        /// <summary>
        /// The static Execute turns an empty value into Null before storing it. The same step
        /// applies to GlobalCallID, PrimaryCallID, SecondaryCallID, GroupNumber and CallerNumber.
        /// </summary>
        public System.Data.SqlTypes.SqlString CallID
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString GlobalCallID
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString PrimaryCallID
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString SecondaryCallID
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString FeatureType
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString FeatureState
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString GroupNumber
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlDateTime AnsweredTime
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlDateTime QueuedAtTime
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString CallerNumber
        {
            get;set;
        }

        /// <summary>
        /// Name-like fields such as this one go through MakeSafe in both the static Execute and
        /// ToString, which turns commas and single quotes into spaces. The instance Execute sends
        /// whatever was assigned, without that change.
        /// </summary>
        public System.Data.SqlTypes.SqlString CallerName
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString CalledNumber
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString CalledName
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString DigitsDialed
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString ConnectedNumber
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString ConnectedName
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString ControllerNumber
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString ControllerName
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString DestinationDeviceNumber
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString DestinationDeviceName
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString AgentDN
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString AgentName
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString OtherPartyDN
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString OtherPartyName
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString Code
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlDateTime CodeSetTime
        {
            get;set;
        }

        /// <summary>
        /// Execute assigns this SqlBoolean unchanged, Null included. ToString writes false for Null
        /// and True or False otherwise.
        /// </summary>
        public System.Data.SqlTypes.SqlBoolean IsCodeVerified
        {
            get;set;
        }

        /// <summary>
        /// Unlike IsCodeVerified, a Null here is turned into false by the static Execute, by the
        /// instance Execute and by ToString, which writes False.
        /// </summary>
        public System.Data.SqlTypes.SqlBoolean IsWorktimerActive
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString AcdAgentGroupNumber
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString AcdAgentGroupName
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString QueueNumber
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString QueueName
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString GroupMember
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString HoldingDevice
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString WaitingDevice
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString DroppedDevice
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString RegistrationDN
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString HotDeskingUser
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString HotDeskUserType
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString QueueExitDeviceNumber
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString QueueExitDeviceName
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString QueueUnavailableAnswerPointNumber
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString QueueUnavailableAnswerPointName
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString QueueInterflowNumber
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString QueueInterflowName
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString ConferencingNumber
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString ConferencingName
        {
            get;set;
        }

        /// <summary>
        /// Execute passes this through unchanged. ToString writes 0 for Null and the bare number
        /// otherwise.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 ConferencePartyCount
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString ConferencedPartyNumber
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString ConferencedPartyName
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString ForwardingNumber
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString ForwardingName
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString ForwardDestination
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString OverFlowDestination
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString CaseID
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString SubjectLine
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString CaseHandleStatus
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString MsgHandleStatus
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString CausingName
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString FromName
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString FromAddress
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString ToName
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString ToAddress
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString QueueDN
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString ToDevice
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString ToDeviceType
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlDateTime OriginalOfferedTime
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString LastID
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString LastAgent
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString LastHandledDeviceType
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString BridgeStatus
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString Actionee
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString BridgedParty
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString TransferringDevice
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString TransferredToDevice
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString RoutingDevice
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString RadDevice
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString PositionInQueue
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString TrunkNumber
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString TrunkName
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString Line
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString ExtensionInUseUsingDeviceNumber
        {
            get;set;
        }

        public System.Data.SqlTypes.SqlString ExtensionInUseUsingDeviceName
        {
            get;set;
        }

        /// <summary>
        /// Null and Guid.Empty both mean no interaction: Execute sends DBNull and ToString writes
        /// null. Any other value goes out as a uniqueidentifier, quoted in the text form.
        /// </summary>
        public System.Data.SqlTypes.SqlGuid InteractionID
        {
            get;set;
        }

        /// <summary>
        /// The final positional argument in ToString, so it is written without a trailing comma.
        /// Null or empty becomes null; otherwise MakeSafe replaces commas and quotes before the
        /// value is quoted.
        /// </summary>
        public System.Data.SqlTypes.SqlString RawEvent
        {
            get;set;
        }

        #endregion

        /// <summary>
        /// Passed to the SqlConnection constructor in Execute. The parameterless constructor leaves
        /// it empty, so it must be set before Execute opens the connection.
        /// </summary>
        protected string _connectionString = string.Empty;
        /// <summary>
        /// Holds -1 until Execute completes, then the count that ExecuteNonQuery returns. A failing
        /// Execute leaves the previous value in place.
        /// </summary>
        protected int _recordsAffected = -1;

        #region Constructors

        /// <summary>
        /// Leaves every property at its struct default, which for these SqlTypes is Null, and
        /// leaves ConnectionString empty. With EventTime and ServerTime both Null, Execute then
        /// throws while filling in ServerTime.
        /// </summary>
        public Cmd_proc_InsertUpdateDralelioRawReportingEvents()
        {
        }
        /// <summary>
        /// Stores the connection string only. Every property still starts at Null, as with the
        /// parameterless constructor.
        /// </summary>
        public Cmd_proc_InsertUpdateDralelioRawReportingEvents(string connectionString)
        {
            this.ConnectionString = connectionString;
        }

        /// <summary>
        /// Sets markers instead of Null: SqlInt32.MinValue for the integers, SqlDateTime.MinValue
        /// for dates, Null for strings, false for the flags, 0 for the party count and Guid.Empty
        /// for the interaction id. Execute treats the date and guid markers as absent and turns the
        /// SequenceNumber marker into -1. The NodeID and offset markers would be sent as
        /// -2147483648.
        /// </summary>
        private void Init()
        {
            SequenceNumber = System.Data.SqlTypes.SqlInt32.MinValue;
            EventTime = System.Data.SqlTypes.SqlDateTime.MinValue;
            ServerTime = System.Data.SqlTypes.SqlDateTime.MinValue;
            EventTimeHourUtcOffSet = System.Data.SqlTypes.SqlInt32.MinValue;
            EventTimeMinuteUtcOffSet = System.Data.SqlTypes.SqlInt32.MinValue;
            NodeID = System.Data.SqlTypes.SqlInt32.MinValue;
            // Assigning null goes through the implicit string conversion and yields
            // SqlString.Null, so IsNull is true for each string field set this way.
            MonitoredDN = null;
            EventClass = null;
            EventType = null;
            EventState = null;
            EventCause = null;
            CallID = null;
            GlobalCallID = null;
            PrimaryCallID = null;
            SecondaryCallID = null;
            FeatureType = null;
            FeatureState = null;
            GroupNumber = null;
            AnsweredTime = System.Data.SqlTypes.SqlDateTime.MinValue;
            QueuedAtTime = System.Data.SqlTypes.SqlDateTime.MinValue;
            CallerNumber = null;
            CallerName = null;
            CalledNumber = null;
            CalledName = null;
            DigitsDialed = null;
            ConnectedNumber = null;
            ConnectedName = null;
            ControllerNumber = null;
            ControllerName = null;
            DestinationDeviceNumber = null;
            DestinationDeviceName = null;
            AgentDN = null;
            AgentName = null;
            OtherPartyDN = null;
            OtherPartyName = null;
            Code = null;
            CodeSetTime = System.Data.SqlTypes.SqlDateTime.MinValue;
            // The two flags start as false rather than Null, so neither the Null branch in Execute
            // nor the one in ToString applies to them after Init.
            IsCodeVerified = false;
            IsWorktimerActive = false;
            AcdAgentGroupNumber = null;
            AcdAgentGroupName = null;
            QueueNumber = null;
            QueueName = null;
            GroupMember = null;
            HoldingDevice = null;
            WaitingDevice = null;
            DroppedDevice = null;
            RegistrationDN = null;
            HotDeskingUser = null;
            HotDeskUserType = null;
            QueueExitDeviceNumber = null;
            QueueExitDeviceName = null;
            QueueUnavailableAnswerPointNumber = null;
            QueueUnavailableAnswerPointName = null;
            QueueInterflowNumber = null;
            QueueInterflowName = null;
            ConferencingNumber = null;
            ConferencingName = null;
            // The party count starts at 0, not at the MinValue marker used for the other integers.
            ConferencePartyCount = 0;
            ConferencedPartyNumber = null;
            ConferencedPartyName = null;
            ForwardingNumber = null;
            ForwardingName = null;
            ForwardDestination = null;
            OverFlowDestination = null;
            CaseID = null;
            SubjectLine = null;
            CaseHandleStatus = null;
            MsgHandleStatus = null;
            CausingName = null;
            FromName = null;
            FromAddress = null;
            ToName = null;
            ToAddress = null;
            QueueDN = null;
            ToDevice = null;
            ToDeviceType = null;
            OriginalOfferedTime = System.Data.SqlTypes.SqlDateTime.MinValue;
            LastID = null;
            LastAgent = null;
            LastHandledDeviceType = null;
            BridgeStatus = null;
            Actionee = null;
            BridgedParty = null;
            TransferringDevice = null;
            TransferredToDevice = null;
            RoutingDevice = null;
            RadDevice = null;
            PositionInQueue = null;
            TrunkNumber = null;
            TrunkName = null;
            Line = null;
            ExtensionInUseUsingDeviceNumber = null;
            ExtensionInUseUsingDeviceName = null;
            // Guid.Empty converts implicitly to a non-Null SqlGuid. Execute and ToString both test
            // for it explicitly and emit NULL.
            InteractionID = System.Guid.Empty;
            RawEvent = null;
        }

        #endregion



        #region Properties

        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        public int ReturnValue
        {
            get { return _returnValue; }
        }

        /// <summary>
        /// Read after Execute: -1 before any successful call, afterwards the count that
        /// ExecuteNonQuery reported.
        /// </summary>
        public int RecordsAffected
        {
            get { return _recordsAffected; }
        }

        #endregion



        #region Db Execute Methods

        /// <summary>
        /// Builds a StoredProcedure command, adds one input parameter per property while turning
        /// markers and empty strings into DBNull, then opens the connection and stores
        /// ExecuteNonQuery's count in RecordsAffected. With CommandType.StoredProcedure, parameters
        /// bind by name, so their order here does not matter. The positional text that ToString
        /// builds does depend on order.
        /// </summary>
        public virtual void Execute()
        {
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(ConnectionString);
            // The command and the connection exist before the try block, so the finally block can
            // close and dispose both whether parameter building or execution throws.
            try
            {
                cmd.Connection = conn;
                cmd.CommandText = @"[dbo].[proc_InsertUpdateDralelioRawReportingEvents]";
                // With StoredProcedure, CommandText is only the procedure name; every value below
                // travels as a parameter and none is spliced into SQL text.
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
			    SqlParameter param_SequenceNumber = cmd.Parameters.Add("@SequenceNumber", System.Data.SqlDbType.Int);
			    param_SequenceNumber.Direction = System.Data.ParameterDirection.Input;
                // SqlInt32.MinValue marks "not set" and is sent as -1: MinValue (-2147483648) goes
                // out as -1, while 42 goes out as 42. For a Null SequenceNumber the comparison
                // yields SqlBoolean.Null, which counts as false, so the Null value itself is
                // assigned.
                param_SequenceNumber.Value = (SequenceNumber == SqlInt32.MinValue ? (SqlInt32)(-1) : SequenceNumber);
			    SqlParameter param_EventTime = cmd.Parameters.Add("@EventTime", System.Data.SqlDbType.DateTime);
			    param_EventTime.Direction = System.Data.ParameterDirection.Input;
                // Dates are sent as DateTime values and SqlDateTime.MinValue is the "not
                // set" marker that becomes DBNull. The same pattern repeats for every date
                // parameter below.
                param_EventTime.Value = (EventTime != SqlDateTime.MinValue ? EventTime.Value : (object)DBNull.Value);
			    SqlParameter param_ServerTime = cmd.Parameters.Add("@ServerTime", System.Data.SqlDbType.DateTime);
			    param_ServerTime.Direction = System.Data.ParameterDirection.Input;
                // A missing server time falls back to the event time, and the fallback is stored
                // in the property as well as the parameter. IsNull is tested first, so a Null is
                // caught before the comparison. If EventTime is also Null, EventTime.Value throws
                // SqlNullValueException before anything is sent.
                if (ServerTime.IsNull || (ServerTime == SqlDateTime.MinValue))
                {
                    ServerTime = EventTime.Value;
                }
                // ServerTime now holds its own value or EventTime's, which may itself be
                // SqlDateTime.MinValue; in that case MinValue is sent as a real date, not as NULL.
                param_ServerTime.Value = ServerTime.Value;
			    SqlParameter param_EventTimeHourUtcOffSet = cmd.Parameters.Add("@EventTimeHourUtcOffSet", System.Data.SqlDbType.Int);
			    param_EventTimeHourUtcOffSet.Direction = System.Data.ParameterDirection.Input;
                // The offsets and NodeID are assigned as SqlInt32 with no marker check, so a Null
                // passes through unchanged and a MinValue would be sent as -2147483648.
                param_EventTimeHourUtcOffSet.Value = EventTimeHourUtcOffSet;
			    SqlParameter param_EventTimeMinuteUtcOffSet = cmd.Parameters.Add("@EventTimeMinuteUtcOffSet", System.Data.SqlDbType.Int);
			    param_EventTimeMinuteUtcOffSet.Direction = System.Data.ParameterDirection.Input;
                param_EventTimeMinuteUtcOffSet.Value = EventTimeMinuteUtcOffSet;
			    SqlParameter param_NodeID = cmd.Parameters.Add("@NodeID", System.Data.SqlDbType.Int);
			    param_NodeID.Direction = System.Data.ParameterDirection.Input;
                param_NodeID.Value = NodeID;
			    SqlParameter param_MonitoredDN = cmd.Parameters.Add("@MonitoredDN", System.Data.SqlDbType.NVarChar);
			    param_MonitoredDN.Direction = System.Data.ParameterDirection.Input;
                // Every NVarChar parameter follows this pattern. SqlString.ToString returns the
                // text "Null" for a Null value, so DBNull is chosen only for an empty string. A
                // Null SqlString is assigned unchanged.
                param_MonitoredDN.Value = (!String.IsNullOrEmpty(MonitoredDN.ToString()) ? MonitoredDN : (object)DBNull.Value);
			    SqlParameter param_EventClass = cmd.Parameters.Add("@EventClass", System.Data.SqlDbType.NVarChar);
			    param_EventClass.Direction = System.Data.ParameterDirection.Input;
                param_EventClass.Value = (!String.IsNullOrEmpty(EventClass.ToString()) ? EventClass : (object)DBNull.Value);
			    SqlParameter param_EventType = cmd.Parameters.Add("@EventType", System.Data.SqlDbType.NVarChar);
			    param_EventType.Direction = System.Data.ParameterDirection.Input;
                param_EventType.Value = (!String.IsNullOrEmpty(EventType.ToString()) ? EventType : (object)DBNull.Value);
			    SqlParameter param_EventState = cmd.Parameters.Add("@EventState", System.Data.SqlDbType.NVarChar);
			    param_EventState.Direction = System.Data.ParameterDirection.Input;
                param_EventState.Value = (!String.IsNullOrEmpty(EventState.ToString()) ? EventState : (object)DBNull.Value);
			    SqlParameter param_EventCause = cmd.Parameters.Add("@EventCause", System.Data.SqlDbType.NVarChar);
			    param_EventCause.Direction = System.Data.ParameterDirection.Input;
                param_EventCause.Value = (!String.IsNullOrEmpty(EventCause.ToString()) ? EventCause : (object)DBNull.Value);
			    SqlParameter param_CallID = cmd.Parameters.Add("@CallID", System.Data.SqlDbType.NVarChar);
			    param_CallID.Direction = System.Data.ParameterDirection.Input;
                param_CallID.Value = (!String.IsNullOrEmpty(CallID.ToString()) ? CallID : (object)DBNull.Value);
			    SqlParameter param_GlobalCallID = cmd.Parameters.Add("@GlobalCallID", System.Data.SqlDbType.NVarChar);
			    param_GlobalCallID.Direction = System.Data.ParameterDirection.Input;
                param_GlobalCallID.Value = (!String.IsNullOrEmpty(GlobalCallID.ToString()) ? GlobalCallID : (object)DBNull.Value);
			    SqlParameter param_PrimaryCallID = cmd.Parameters.Add("@PrimaryCallID", System.Data.SqlDbType.NVarChar);
			    param_PrimaryCallID.Direction = System.Data.ParameterDirection.Input;
                param_PrimaryCallID.Value = (!String.IsNullOrEmpty(PrimaryCallID.ToString()) ? PrimaryCallID : (object)DBNull.Value);
			    SqlParameter param_SecondaryCallID = cmd.Parameters.Add("@SecondaryCallID", System.Data.SqlDbType.NVarChar);
			    param_SecondaryCallID.Direction = System.Data.ParameterDirection.Input;
                param_SecondaryCallID.Value = (!String.IsNullOrEmpty(SecondaryCallID.ToString()) ? SecondaryCallID : (object)DBNull.Value);
			    SqlParameter param_FeatureType = cmd.Parameters.Add("@FeatureType", System.Data.SqlDbType.NVarChar);
			    param_FeatureType.Direction = System.Data.ParameterDirection.Input;
                param_FeatureType.Value = (!String.IsNullOrEmpty(FeatureType.ToString()) ? FeatureType : (object)DBNull.Value);
			    SqlParameter param_FeatureState = cmd.Parameters.Add("@FeatureState", System.Data.SqlDbType.NVarChar);
			    param_FeatureState.Direction = System.Data.ParameterDirection.Input;
                param_FeatureState.Value = (!String.IsNullOrEmpty(FeatureState.ToString()) ? FeatureState : (object)DBNull.Value);
			    SqlParameter param_GroupNumber = cmd.Parameters.Add("@GroupNumber", System.Data.SqlDbType.NVarChar);
			    param_GroupNumber.Direction = System.Data.ParameterDirection.Input;
                param_GroupNumber.Value = (!String.IsNullOrEmpty(GroupNumber.ToString()) ? GroupNumber : (object)DBNull.Value);
			    // The procedure parameter @AnsweredAt is fed from AnsweredTime; a rename on either
			    // side must keep the two paired.
			    SqlParameter param_AnsweredAt = cmd.Parameters.Add("@AnsweredAt", System.Data.SqlDbType.DateTime);
			    param_AnsweredAt.Direction = System.Data.ParameterDirection.Input;
                param_AnsweredAt.Value = (AnsweredTime != SqlDateTime.MinValue ? AnsweredTime.Value : (object)DBNull.Value);
			    SqlParameter param_QueuedAtTime = cmd.Parameters.Add("@QueuedAtTime", System.Data.SqlDbType.DateTime);
			    param_QueuedAtTime.Direction = System.Data.ParameterDirection.Input;
                param_QueuedAtTime.Value = (QueuedAtTime != SqlDateTime.MinValue ? QueuedAtTime.Value : (object)DBNull.Value);
			    SqlParameter param_CallerNumber = cmd.Parameters.Add("@CallerNumber", System.Data.SqlDbType.NVarChar);
			    param_CallerNumber.Direction = System.Data.ParameterDirection.Input;
                param_CallerNumber.Value = (!String.IsNullOrEmpty(CallerNumber.ToString()) ? CallerNumber : (object)DBNull.Value);
			    SqlParameter param_CallerName = cmd.Parameters.Add("@CallerName", System.Data.SqlDbType.NVarChar);
			    param_CallerName.Direction = System.Data.ParameterDirection.Input;
                param_CallerName.Value = (!String.IsNullOrEmpty(CallerName.ToString()) ? CallerName : (object)DBNull.Value);
			    SqlParameter param_CalledNumber = cmd.Parameters.Add("@CalledNumber", System.Data.SqlDbType.NVarChar);
			    param_CalledNumber.Direction = System.Data.ParameterDirection.Input;
                param_CalledNumber.Value = (!String.IsNullOrEmpty(CalledNumber.ToString()) ? CalledNumber : (object)DBNull.Value);
			    SqlParameter param_CalledName = cmd.Parameters.Add("@CalledName", System.Data.SqlDbType.NVarChar);
			    param_CalledName.Direction = System.Data.ParameterDirection.Input;
                param_CalledName.Value = (!String.IsNullOrEmpty(CalledName.ToString()) ? CalledName : (object)DBNull.Value);
			    SqlParameter param_DigitsDialed = cmd.Parameters.Add("@DigitsDialed", System.Data.SqlDbType.NVarChar);
			    param_DigitsDialed.Direction = System.Data.ParameterDirection.Input;
                param_DigitsDialed.Value = (!String.IsNullOrEmpty(DigitsDialed.ToString()) ? DigitsDialed : (object)DBNull.Value);
			    SqlParameter param_ConnectedNumber = cmd.Parameters.Add("@ConnectedNumber", System.Data.SqlDbType.NVarChar);
			    param_ConnectedNumber.Direction = System.Data.ParameterDirection.Input;
                param_ConnectedNumber.Value = (!String.IsNullOrEmpty(ConnectedNumber.ToString()) ? ConnectedNumber : (object)DBNull.Value);
			    SqlParameter param_ConnectedName = cmd.Parameters.Add("@ConnectedName", System.Data.SqlDbType.NVarChar);
			    param_ConnectedName.Direction = System.Data.ParameterDirection.Input;
                param_ConnectedName.Value = (!String.IsNullOrEmpty(ConnectedName.ToString()) ? ConnectedName : (object)DBNull.Value);
			    SqlParameter param_ControllerNumber = cmd.Parameters.Add("@ControllerNumber", System.Data.SqlDbType.NVarChar);
			    param_ControllerNumber.Direction = System.Data.ParameterDirection.Input;
                param_ControllerNumber.Value = (!String.IsNullOrEmpty(ControllerNumber.ToString()) ? ControllerNumber : (object)DBNull.Value);
			    SqlParameter param_ControllerName = cmd.Parameters.Add("@ControllerName", System.Data.SqlDbType.NVarChar);
			    param_ControllerName.Direction = System.Data.ParameterDirection.Input;
                param_ControllerName.Value = (!String.IsNullOrEmpty(ControllerName.ToString()) ? ControllerName : (object)DBNull.Value);
			    SqlParameter param_DestinationDeviceNumber = cmd.Parameters.Add("@DestinationDeviceNumber", System.Data.SqlDbType.NVarChar);
			    param_DestinationDeviceNumber.Direction = System.Data.ParameterDirection.Input;
                param_DestinationDeviceNumber.Value = (!String.IsNullOrEmpty(DestinationDeviceNumber.ToString()) ? DestinationDeviceNumber : (object)DBNull.Value);
			    SqlParameter param_DestinationDeviceName = cmd.Parameters.Add("@DestinationDeviceName", System.Data.SqlDbType.NVarChar);
			    param_DestinationDeviceName.Direction = System.Data.ParameterDirection.Input;
                param_DestinationDeviceName.Value = (!String.IsNullOrEmpty(DestinationDeviceName.ToString()) ? DestinationDeviceName : (object)DBNull.Value);
			    SqlParameter param_AgentDN = cmd.Parameters.Add("@AgentDN", System.Data.SqlDbType.NVarChar);
			    param_AgentDN.Direction = System.Data.ParameterDirection.Input;
                param_AgentDN.Value = (!String.IsNullOrEmpty(AgentDN.ToString()) ? AgentDN : (object)DBNull.Value);
			    SqlParameter param_AgentName = cmd.Parameters.Add("@AgentName", System.Data.SqlDbType.NVarChar);
			    param_AgentName.Direction = System.Data.ParameterDirection.Input;
                param_AgentName.Value = (!String.IsNullOrEmpty(AgentName.ToString()) ? AgentName : (object)DBNull.Value);
			    SqlParameter param_OtherPartyDN = cmd.Parameters.Add("@OtherPartyDN", System.Data.SqlDbType.NVarChar);
			    param_OtherPartyDN.Direction = System.Data.ParameterDirection.Input;
                param_OtherPartyDN.Value = (!String.IsNullOrEmpty(OtherPartyDN.ToString()) ? OtherPartyDN : (object)DBNull.Value);
			    SqlParameter param_OtherPartyName = cmd.Parameters.Add("@OtherPartyName", System.Data.SqlDbType.NVarChar);
			    param_OtherPartyName.Direction = System.Data.ParameterDirection.Input;
                param_OtherPartyName.Value = (!String.IsNullOrEmpty(OtherPartyName.ToString()) ? OtherPartyName : (object)DBNull.Value);
			    SqlParameter param_Code = cmd.Parameters.Add("@Code", System.Data.SqlDbType.NVarChar);
			    param_Code.Direction = System.Data.ParameterDirection.Input;
                param_Code.Value = (!String.IsNullOrEmpty(Code.ToString()) ? Code : (object)DBNull.Value);
			    SqlParameter param_CodeSetTime = cmd.Parameters.Add("@CodeSetTime", System.Data.SqlDbType.DateTime);
			    param_CodeSetTime.Direction = System.Data.ParameterDirection.Input;
                param_CodeSetTime.Value = (CodeSetTime != SqlDateTime.MinValue ? CodeSetTime.Value : (object)DBNull.Value);
			    SqlParameter param_IsCodeVerified = cmd.Parameters.Add("@IsCodeVerified", System.Data.SqlDbType.Bit);
			    param_IsCodeVerified.Direction = System.Data.ParameterDirection.Input;
                // Assigned as a SqlBoolean, so a Null flag is passed unchanged, unlike
                // IsWorktimerActive below.
                param_IsCodeVerified.Value = IsCodeVerified;
			    SqlParameter param_IsWorktimerActive = cmd.Parameters.Add("@IsWorktimerActive", System.Data.SqlDbType.Bit);
			    param_IsWorktimerActive.Direction = System.Data.ParameterDirection.Input;
                // A Null work-timer flag is sent as false; otherwise the plain bool is unwrapped
                // from the SqlBoolean.
                param_IsWorktimerActive.Value = !IsWorktimerActive.IsNull ? IsWorktimerActive.Value : false;
			    SqlParameter param_AcdAgentGroupNumber = cmd.Parameters.Add("@AcdAgentGroupNumber", System.Data.SqlDbType.NVarChar);
			    param_AcdAgentGroupNumber.Direction = System.Data.ParameterDirection.Input;
                param_AcdAgentGroupNumber.Value = (!String.IsNullOrEmpty(AcdAgentGroupNumber.ToString()) ? AcdAgentGroupNumber : (object)DBNull.Value);
			    SqlParameter param_AcdAgentGroupName = cmd.Parameters.Add("@AcdAgentGroupName", System.Data.SqlDbType.NVarChar);
			    param_AcdAgentGroupName.Direction = System.Data.ParameterDirection.Input;
                param_AcdAgentGroupName.Value = (!String.IsNullOrEmpty(AcdAgentGroupName.ToString()) ? AcdAgentGroupName : (object)DBNull.Value);
			    SqlParameter param_QueueNumber = cmd.Parameters.Add("@QueueNumber", System.Data.SqlDbType.NVarChar);
			    param_QueueNumber.Direction = System.Data.ParameterDirection.Input;
                param_QueueNumber.Value = (!String.IsNullOrEmpty(QueueNumber.ToString()) ? QueueNumber : (object)DBNull.Value);
			    SqlParameter param_QueueName = cmd.Parameters.Add("@QueueName", System.Data.SqlDbType.NVarChar);
			    param_QueueName.Direction = System.Data.ParameterDirection.Input;
                param_QueueName.Value = (!String.IsNullOrEmpty(QueueName.ToString()) ? QueueName : (object)DBNull.Value);
			    SqlParameter param_GroupMember = cmd.Parameters.Add("@GroupMember", System.Data.SqlDbType.NVarChar);
			    param_GroupMember.Direction = System.Data.ParameterDirection.Input;
                param_GroupMember.Value = (!String.IsNullOrEmpty(GroupMember.ToString()) ? GroupMember : (object)DBNull.Value);
			    SqlParameter param_HoldingDevice = cmd.Parameters.Add("@HoldingDevice", System.Data.SqlDbType.NVarChar);
			    param_HoldingDevice.Direction = System.Data.ParameterDirection.Input;
                param_HoldingDevice.Value = (!String.IsNullOrEmpty(HoldingDevice.ToString()) ? HoldingDevice : (object)DBNull.Value);
			    SqlParameter param_WaitingDevice = cmd.Parameters.Add("@WaitingDevice", System.Data.SqlDbType.NVarChar);
			    param_WaitingDevice.Direction = System.Data.ParameterDirection.Input;
                param_WaitingDevice.Value = (!String.IsNullOrEmpty(WaitingDevice.ToString()) ? WaitingDevice : (object)DBNull.Value);
			    SqlParameter param_DroppedDevice = cmd.Parameters.Add("@DroppedDevice", System.Data.SqlDbType.NVarChar);
			    param_DroppedDevice.Direction = System.Data.ParameterDirection.Input;
                param_DroppedDevice.Value = (!String.IsNullOrEmpty(DroppedDevice.ToString()) ? DroppedDevice : (object)DBNull.Value);
			    SqlParameter param_RegistrationDN = cmd.Parameters.Add("@RegistrationDN", System.Data.SqlDbType.NVarChar);
			    param_RegistrationDN.Direction = System.Data.ParameterDirection.Input;
                param_RegistrationDN.Value = (!String.IsNullOrEmpty(RegistrationDN.ToString()) ? RegistrationDN : (object)DBNull.Value);
			    SqlParameter param_HotDeskingUser = cmd.Parameters.Add("@HotDeskingUser", System.Data.SqlDbType.NVarChar);
			    param_HotDeskingUser.Direction = System.Data.ParameterDirection.Input;
                param_HotDeskingUser.Value = (!String.IsNullOrEmpty(HotDeskingUser.ToString()) ? HotDeskingUser : (object)DBNull.Value);
			    SqlParameter param_HotDeskUserType = cmd.Parameters.Add("@HotDeskUserType", System.Data.SqlDbType.NVarChar);
			    param_HotDeskUserType.Direction = System.Data.ParameterDirection.Input;
                param_HotDeskUserType.Value = (!String.IsNullOrEmpty(HotDeskUserType.ToString()) ? HotDeskUserType : (object)DBNull.Value);
			    SqlParameter param_QueueExitDeviceNumber = cmd.Parameters.Add("@QueueExitDeviceNumber", System.Data.SqlDbType.NVarChar);
			    param_QueueExitDeviceNumber.Direction = System.Data.ParameterDirection.Input;
                param_QueueExitDeviceNumber.Value = (!String.IsNullOrEmpty(QueueExitDeviceNumber.ToString()) ? QueueExitDeviceNumber : (object)DBNull.Value);
			    SqlParameter param_QueueExitDeviceName = cmd.Parameters.Add("@QueueExitDeviceName", System.Data.SqlDbType.NVarChar);
			    param_QueueExitDeviceName.Direction = System.Data.ParameterDirection.Input;
                param_QueueExitDeviceName.Value = (!String.IsNullOrEmpty(QueueExitDeviceName.ToString()) ? QueueExitDeviceName : (object)DBNull.Value);
			    SqlParameter param_QueueUnavailableAnswerPointNumber = cmd.Parameters.Add("@QueueUnavailableAnswerPointNumber", System.Data.SqlDbType.NVarChar);
			    param_QueueUnavailableAnswerPointNumber.Direction = System.Data.ParameterDirection.Input;
                param_QueueUnavailableAnswerPointNumber.Value = (!String.IsNullOrEmpty(QueueUnavailableAnswerPointNumber.ToString()) ? QueueUnavailableAnswerPointNumber : (object)DBNull.Value);
			    SqlParameter param_QueueUnavailableAnswerPointName = cmd.Parameters.Add("@QueueUnavailableAnswerPointName", System.Data.SqlDbType.NVarChar);
			    param_QueueUnavailableAnswerPointName.Direction = System.Data.ParameterDirection.Input;
                param_QueueUnavailableAnswerPointName.Value = (!String.IsNullOrEmpty(QueueUnavailableAnswerPointName.ToString()) ? QueueUnavailableAnswerPointName : (object)DBNull.Value);
			    SqlParameter param_QueueInterflowNumber = cmd.Parameters.Add("@QueueInterflowNumber", System.Data.SqlDbType.NVarChar);
			    param_QueueInterflowNumber.Direction = System.Data.ParameterDirection.Input;
                param_QueueInterflowNumber.Value = (!String.IsNullOrEmpty(QueueInterflowNumber.ToString()) ? QueueInterflowNumber : (object)DBNull.Value);
			    SqlParameter param_QueueInterflowName = cmd.Parameters.Add("@QueueInterflowName", System.Data.SqlDbType.NVarChar);
			    param_QueueInterflowName.Direction = System.Data.ParameterDirection.Input;
                param_QueueInterflowName.Value = (!String.IsNullOrEmpty(QueueInterflowName.ToString()) ? QueueInterflowName : (object)DBNull.Value);
			    SqlParameter param_ConferencingNumber = cmd.Parameters.Add("@ConferencingNumber", System.Data.SqlDbType.NVarChar);
			    param_ConferencingNumber.Direction = System.Data.ParameterDirection.Input;
                param_ConferencingNumber.Value = (!String.IsNullOrEmpty(ConferencingNumber.ToString()) ? ConferencingNumber : (object)DBNull.Value);
			    SqlParameter param_ConferencingName = cmd.Parameters.Add("@ConferencingName", System.Data.SqlDbType.NVarChar);
			    param_ConferencingName.Direction = System.Data.ParameterDirection.Input;
                param_ConferencingName.Value = (!String.IsNullOrEmpty(ConferencingName.ToString()) ? ConferencingName : (object)DBNull.Value);
			    SqlParameter param_ConferencePartyCount = cmd.Parameters.Add("@ConferencePartyCount", System.Data.SqlDbType.Int);
			    param_ConferencePartyCount.Direction = System.Data.ParameterDirection.Input;
                // Sent unchanged; the 0 that ToString writes for Null is not applied here.
                param_ConferencePartyCount.Value = ConferencePartyCount;
			    SqlParameter param_ConferencedPartyNumber = cmd.Parameters.Add("@ConferencedPartyNumber", System.Data.SqlDbType.NVarChar);
			    param_ConferencedPartyNumber.Direction = System.Data.ParameterDirection.Input;
                param_ConferencedPartyNumber.Value = (!String.IsNullOrEmpty(ConferencedPartyNumber.ToString()) ? ConferencedPartyNumber : (object)DBNull.Value);
			    SqlParameter param_ConferencedPartyName = cmd.Parameters.Add("@ConferencedPartyName", System.Data.SqlDbType.NVarChar);
			    param_ConferencedPartyName.Direction = System.Data.ParameterDirection.Input;
                param_ConferencedPartyName.Value = (!String.IsNullOrEmpty(ConferencedPartyName.ToString()) ? ConferencedPartyName : (object)DBNull.Value);
			    SqlParameter param_ForwardingNumber = cmd.Parameters.Add("@ForwardingNumber", System.Data.SqlDbType.NVarChar);
			    param_ForwardingNumber.Direction = System.Data.ParameterDirection.Input;
                param_ForwardingNumber.Value = (!String.IsNullOrEmpty(ForwardingNumber.ToString()) ? ForwardingNumber : (object)DBNull.Value);
			    SqlParameter param_ForwardingName = cmd.Parameters.Add("@ForwardingName", System.Data.SqlDbType.NVarChar);
			    param_ForwardingName.Direction = System.Data.ParameterDirection.Input;
                param_ForwardingName.Value = (!String.IsNullOrEmpty(ForwardingName.ToString()) ? ForwardingName : (object)DBNull.Value);
			    SqlParameter param_ForwardDestination = cmd.Parameters.Add("@ForwardDestination", System.Data.SqlDbType.NVarChar);
			    param_ForwardDestination.Direction = System.Data.ParameterDirection.Input;
                param_ForwardDestination.Value = (!String.IsNullOrEmpty(ForwardDestination.ToString()) ? ForwardDestination : (object)DBNull.Value);
			    SqlParameter param_OverFlowDestination = cmd.Parameters.Add("@OverFlowDestination", System.Data.SqlDbType.NVarChar);
			    param_OverFlowDestination.Direction = System.Data.ParameterDirection.Input;
                param_OverFlowDestination.Value = (!String.IsNullOrEmpty(OverFlowDestination.ToString()) ? OverFlowDestination : (object)DBNull.Value);
			    SqlParameter param_CaseID = cmd.Parameters.Add("@CaseID", System.Data.SqlDbType.NVarChar);
			    param_CaseID.Direction = System.Data.ParameterDirection.Input;
                param_CaseID.Value = (!String.IsNullOrEmpty(CaseID.ToString()) ? CaseID : (object)DBNull.Value);
			    SqlParameter param_SubjectLine = cmd.Parameters.Add("@SubjectLine", System.Data.SqlDbType.NVarChar);
			    param_SubjectLine.Direction = System.Data.ParameterDirection.Input;
                param_SubjectLine.Value = (!String.IsNullOrEmpty(SubjectLine.ToString()) ? SubjectLine : (object)DBNull.Value);
			    SqlParameter param_CaseHandleStatus = cmd.Parameters.Add("@CaseHandleStatus", System.Data.SqlDbType.NVarChar);
			    param_CaseHandleStatus.Direction = System.Data.ParameterDirection.Input;
                param_CaseHandleStatus.Value = (!String.IsNullOrEmpty(CaseHandleStatus.ToString()) ? CaseHandleStatus : (object)DBNull.Value);
			    SqlParameter param_MsgHandleStatus = cmd.Parameters.Add("@MsgHandleStatus", System.Data.SqlDbType.NVarChar);
			    param_MsgHandleStatus.Direction = System.Data.ParameterDirection.Input;
                param_MsgHandleStatus.Value = (!String.IsNullOrEmpty(MsgHandleStatus.ToString()) ? MsgHandleStatus : (object)DBNull.Value);
			    SqlParameter param_CausingName = cmd.Parameters.Add("@CausingName", System.Data.SqlDbType.NVarChar);
			    param_CausingName.Direction = System.Data.ParameterDirection.Input;
                param_CausingName.Value = (!String.IsNullOrEmpty(CausingName.ToString()) ? CausingName : (object)DBNull.Value);
			    SqlParameter param_FromName = cmd.Parameters.Add("@FromName", System.Data.SqlDbType.NVarChar);
			    param_FromName.Direction = System.Data.ParameterDirection.Input;
                param_FromName.Value = (!String.IsNullOrEmpty(FromName.ToString()) ? FromName : (object)DBNull.Value);
			    SqlParameter param_FromAddress = cmd.Parameters.Add("@FromAddress", System.Data.SqlDbType.NVarChar);
			    param_FromAddress.Direction = System.Data.ParameterDirection.Input;
                param_FromAddress.Value = (!String.IsNullOrEmpty(FromAddress.ToString()) ? FromAddress : (object)DBNull.Value);
			    SqlParameter param_ToName = cmd.Parameters.Add("@ToName", System.Data.SqlDbType.NVarChar);
			    param_ToName.Direction = System.Data.ParameterDirection.Input;
                param_ToName.Value = (!String.IsNullOrEmpty(ToName.ToString()) ? ToName : (object)DBNull.Value);
			    SqlParameter param_ToAddress = cmd.Parameters.Add("@ToAddress", System.Data.SqlDbType.NVarChar);
			    param_ToAddress.Direction = System.Data.ParameterDirection.Input;
                param_ToAddress.Value = (!String.IsNullOrEmpty(ToAddress.ToString()) ? ToAddress : (object)DBNull.Value);
			    SqlParameter param_QueueDN = cmd.Parameters.Add("@QueueDN", System.Data.SqlDbType.NVarChar);
			    param_QueueDN.Direction = System.Data.ParameterDirection.Input;
                param_QueueDN.Value = (!String.IsNullOrEmpty(QueueDN.ToString()) ? QueueDN : (object)DBNull.Value);
			    SqlParameter param_ToDevice = cmd.Parameters.Add("@ToDevice", System.Data.SqlDbType.NVarChar);
			    param_ToDevice.Direction = System.Data.ParameterDirection.Input;
                param_ToDevice.Value = (!String.IsNullOrEmpty(ToDevice.ToString()) ? ToDevice : (object)DBNull.Value);
			    SqlParameter param_ToDeviceType = cmd.Parameters.Add("@ToDeviceType", System.Data.SqlDbType.NVarChar);
			    param_ToDeviceType.Direction = System.Data.ParameterDirection.Input;
                param_ToDeviceType.Value = (!String.IsNullOrEmpty(ToDeviceType.ToString()) ? ToDeviceType : (object)DBNull.Value);
			    SqlParameter param_OriginalOfferedTime = cmd.Parameters.Add("@OriginalOfferedTime", System.Data.SqlDbType.DateTime);
			    param_OriginalOfferedTime.Direction = System.Data.ParameterDirection.Input;
                param_OriginalOfferedTime.Value = (OriginalOfferedTime != SqlDateTime.MinValue ? OriginalOfferedTime.Value : (object)DBNull.Value);
			    SqlParameter param_LastID = cmd.Parameters.Add("@LastID", System.Data.SqlDbType.NVarChar);
			    param_LastID.Direction = System.Data.ParameterDirection.Input;
                param_LastID.Value = (!String.IsNullOrEmpty(LastID.ToString()) ? LastID : (object)DBNull.Value);
			    SqlParameter param_LastAgent = cmd.Parameters.Add("@LastAgent", System.Data.SqlDbType.NVarChar);
			    param_LastAgent.Direction = System.Data.ParameterDirection.Input;
                param_LastAgent.Value = (!String.IsNullOrEmpty(LastAgent.ToString()) ? LastAgent : (object)DBNull.Value);
			    SqlParameter param_LastHandledDeviceType = cmd.Parameters.Add("@LastHandledDeviceType", System.Data.SqlDbType.NVarChar);
			    param_LastHandledDeviceType.Direction = System.Data.ParameterDirection.Input;
                param_LastHandledDeviceType.Value = (!String.IsNullOrEmpty(LastHandledDeviceType.ToString()) ? LastHandledDeviceType : (object)DBNull.Value);
			    SqlParameter param_BridgeStatus = cmd.Parameters.Add("@BridgeStatus", System.Data.SqlDbType.NVarChar);
			    param_BridgeStatus.Direction = System.Data.ParameterDirection.Input;
                param_BridgeStatus.Value = (!String.IsNullOrEmpty(BridgeStatus.ToString()) ? BridgeStatus : (object)DBNull.Value);
			    SqlParameter param_Actionee = cmd.Parameters.Add("@Actionee", System.Data.SqlDbType.NVarChar);
			    param_Actionee.Direction = System.Data.ParameterDirection.Input;
                param_Actionee.Value = (!String.IsNullOrEmpty(Actionee.ToString()) ? Actionee : (object)DBNull.Value);
			    SqlParameter param_BridgedParty = cmd.Parameters.Add("@BridgedParty", System.Data.SqlDbType.NVarChar);
			    param_BridgedParty.Direction = System.Data.ParameterDirection.Input;
                param_BridgedParty.Value = (!String.IsNullOrEmpty(BridgedParty.ToString()) ? BridgedParty : (object)DBNull.Value);
			    SqlParameter param_TransferringDevice = cmd.Parameters.Add("@TransferringDevice", System.Data.SqlDbType.NVarChar);
			    param_TransferringDevice.Direction = System.Data.ParameterDirection.Input;
                param_TransferringDevice.Value = (!String.IsNullOrEmpty(TransferringDevice.ToString()) ? TransferringDevice : (object)DBNull.Value);
			    SqlParameter param_TransferredToDevice = cmd.Parameters.Add("@TransferredToDevice", System.Data.SqlDbType.NVarChar);
			    param_TransferredToDevice.Direction = System.Data.ParameterDirection.Input;
                param_TransferredToDevice.Value = (!String.IsNullOrEmpty(TransferredToDevice.ToString()) ? TransferredToDevice : (object)DBNull.Value);
			    SqlParameter param_RoutingDevice = cmd.Parameters.Add("@RoutingDevice", System.Data.SqlDbType.NVarChar);
			    param_RoutingDevice.Direction = System.Data.ParameterDirection.Input;
                param_RoutingDevice.Value = (!String.IsNullOrEmpty(RoutingDevice.ToString()) ? RoutingDevice : (object)DBNull.Value);
			    SqlParameter param_RadDevice = cmd.Parameters.Add("@RadDevice", System.Data.SqlDbType.NVarChar);
			    param_RadDevice.Direction = System.Data.ParameterDirection.Input;
                param_RadDevice.Value = (!String.IsNullOrEmpty(RadDevice.ToString()) ? RadDevice : (object)DBNull.Value);
			    SqlParameter param_PositionInQueue = cmd.Parameters.Add("@PositionInQueue", System.Data.SqlDbType.NVarChar);
			    param_PositionInQueue.Direction = System.Data.ParameterDirection.Input;
                param_PositionInQueue.Value = (!String.IsNullOrEmpty(PositionInQueue.ToString()) ? PositionInQueue : (object)DBNull.Value);
			    SqlParameter param_TrunkNumber = cmd.Parameters.Add("@TrunkNumber", System.Data.SqlDbType.NVarChar);
			    param_TrunkNumber.Direction = System.Data.ParameterDirection.Input;
                param_TrunkNumber.Value = (!String.IsNullOrEmpty(TrunkNumber.ToString()) ? TrunkNumber : (object)DBNull.Value);
			    SqlParameter param_TrunkName = cmd.Parameters.Add("@TrunkName", System.Data.SqlDbType.NVarChar);
			    param_TrunkName.Direction = System.Data.ParameterDirection.Input;
                param_TrunkName.Value = (!String.IsNullOrEmpty(TrunkName.ToString()) ? TrunkName : (object)DBNull.Value);
			    SqlParameter param_Line = cmd.Parameters.Add("@Line", System.Data.SqlDbType.NVarChar);
			    param_Line.Direction = System.Data.ParameterDirection.Input;
                param_Line.Value = (!String.IsNullOrEmpty(Line.ToString()) ? Line : (object)DBNull.Value);
			    SqlParameter param_ExtensionInUseUsingDeviceNumber = cmd.Parameters.Add("@ExtensionInUseUsingDeviceNumber", System.Data.SqlDbType.NVarChar);
			    param_ExtensionInUseUsingDeviceNumber.Direction = System.Data.ParameterDirection.Input;
                param_ExtensionInUseUsingDeviceNumber.Value = (!String.IsNullOrEmpty(ExtensionInUseUsingDeviceNumber.ToString()) ? ExtensionInUseUsingDeviceNumber : (object)DBNull.Value);
			    SqlParameter param_ExtensionInUseUsingDeviceName = cmd.Parameters.Add("@ExtensionInUseUsingDeviceName", System.Data.SqlDbType.NVarChar);
			    param_ExtensionInUseUsingDeviceName.Direction = System.Data.ParameterDirection.Input;
                param_ExtensionInUseUsingDeviceName.Value = (!String.IsNullOrEmpty(ExtensionInUseUsingDeviceName.ToString()) ? ExtensionInUseUsingDeviceName : (object)DBNull.Value);
			    SqlParameter param_InteractionID = cmd.Parameters.Add("@InteractionID", System.Data.SqlDbType.UniqueIdentifier);
			    param_InteractionID.Direction = System.Data.ParameterDirection.Input;
                // IsNull is tested first, so Value is read only on a non-Null guid, since reading
                // it on Null would throw. Guid.Empty is then treated as absent and sent as DBNull.
                param_InteractionID.Value = (!InteractionID.IsNull && !Guid.Empty.Equals(InteractionID.Value) ? InteractionID : (object)DBNull.Value);
			    SqlParameter param_RawEvent = cmd.Parameters.Add("@RawEvent", System.Data.SqlDbType.NVarChar);
			    param_RawEvent.Direction = System.Data.ParameterDirection.Input;
                // RawEvent follows the string pattern: empty text becomes DBNull and anything else
                // is sent as assigned. Quotes and commas are replaced only when the value came
                // through the static Execute.
                param_RawEvent.Value = (!String.IsNullOrEmpty(RawEvent.ToString()) ? RawEvent : (object)DBNull.Value);
                // The connection opens only after every parameter is built, so an exception while
                // building parameters never opens a connection.
                conn.Open();
                // ExecuteNonQuery's count is the only result kept; no output or return-value
                // parameter is read back.
                _recordsAffected = cmd.ExecuteNonQuery();
            }
            finally
            {
                // Close runs only if Open succeeded. Dispose then runs for both objects even when
                // Open or ExecuteNonQuery threw, and the exception still reaches the caller.
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    conn.Close();
                }
                conn.Dispose();
                cmd.Dispose();
            }
        }

        #endregion



        #region Bulk Insert Methods

        /// <summary>
        /// Renders one optional string argument for ToString. Null or empty gives " null, ".
        /// Otherwise FormatStringForBulk chooses between a bare value and a quoted one with quotes
        /// doubled, for example it's becomes 'it''s', followed by a comma so the next argument can
        /// follow.
        /// </summary>
        private string GetCommandTextString(SqlString field)
        {
            string toReturn = string.Empty;

            // A Null SqlString and an empty string both become null here, so an empty value routed
            // through this method never reaches the procedure as ''.
            if (IsNullOrEmpty(field))
            {
                toReturn = string.Format(" null, ");
            }
            else
            {
                // In bulk form the value is neither quoted nor escaped and has no leading space.
                // The quoted branch goes through EscapeQuotes, so a'b is written as 'a''b'.
                if (this.FormatStringForBulk) toReturn = string.Format("{0},", field.Value);
                else toReturn = string.Format(" '{0}',", EscapeQuotes(field.Value));
            }
            return toReturn;
        }

        /// <summary>
        /// Builds a self-contained T-SQL batch that calls the same procedure with positional
        /// arguments, so each Append must follow the procedure's parameter order; adding or
        /// reordering a property means changing both Execute and this method. A Null
        /// SequenceNumber, EventTime, ServerTime, NodeID or MonitoredDN makes this throw instead of
        /// returning text.
        /// </summary>
        public override string ToString()
        {
            // set dateformat mdy makes SQL Server read the quoted dates as month/day/year, which
            // matches the MM/dd/yyyy pattern used for every date below. Without it, a server set
            // to another date order could swap day and month or reject the literal.
            StringBuilder sbCommandText = new StringBuilder(@"set dateformat mdy;exec [dbo].[proc_InsertUpdateDralelioRawReportingEvents]");
           // No marker mapping here: Value is printed as it is, so SqlInt32.MinValue appears as
           // -2147483648 where Execute would send -1.
           sbCommandText.Append(string.Format(" {0},", SequenceNumber.Value));
           // The invariant culture keeps the separators independent of the thread culture, and FFF
           // drops trailing zero digits, so 250 ms prints as .25. EventTime and ServerTime are
           // always written as quoted dates, even when they hold SqlDateTime.MinValue.
           sbCommandText.Append(string.Format(" '{0}',", EventTime.Value.ToString("MM/dd/yyyy HH:mm:ss.FFF", CultureInfo.InvariantCulture)));
           sbCommandText.Append(string.Format(" '{0}',", ServerTime.Value.ToString("MM/dd/yyyy HH:mm:ss.FFF", CultureInfo.InvariantCulture)));
           // A Null offset is written as 0, so in the text form "no offset" and "zero offset" look
           // the same.
           sbCommandText.Append(string.Format(" {0},", !EventTimeHourUtcOffSet.IsNull ? EventTimeHourUtcOffSet.Value : 0));
           sbCommandText.Append(string.Format(" {0},", !EventTimeMinuteUtcOffSet.IsNull ? EventTimeMinuteUtcOffSet.Value : 0));
           // NodeID.Value is read directly, so a Null NodeID throws SqlNullValueException.
           sbCommandText.Append(string.Format(" {0},", NodeID.Value));
           // MonitoredDN is always quoted, with its quotes doubled; Value is read without a guard,
           // so a Null value throws.
           sbCommandText.Append(string.Format(" '{0}',", EscapeQuotes(MonitoredDN.Value)));
           // These six fields check only IsNull, so an empty string becomes '' here, while fields
           // routed through GetCommandTextString turn empty into null.
           if (EventClass.IsNull) sbCommandText.Append(" null, ");
           else sbCommandText.Append(string.Format(" '{0}',",  EscapeQuotes(EventClass.Value)));
           if (EventType.IsNull) sbCommandText.Append(" null, ");
           else sbCommandText.Append(string.Format(" '{0}',",  EscapeQuotes(EventType.Value)));
           if (EventState.IsNull) sbCommandText.Append(" null, ");
           else sbCommandText.Append(string.Format(" '{0}',",  EscapeQuotes(EventState.Value)));
           if (EventCause.IsNull) sbCommandText.Append(" null, ");
           else sbCommandText.Append(string.Format(" '{0}',",  EscapeQuotes(EventCause.Value)));
            // Call identifiers go through GetCommandTextString unchanged: quotes are doubled, and
            // commas are kept because MakeSafe is not applied.
            sbCommandText.Append(GetCommandTextString(CallID));
            sbCommandText.Append(GetCommandTextString(GlobalCallID));
            sbCommandText.Append(GetCommandTextString(PrimaryCallID));
            sbCommandText.Append(GetCommandTextString(SecondaryCallID));
           if (FeatureType.IsNull) sbCommandText.Append(" null, ");
           else sbCommandText.Append(string.Format(" '{0}',",  EscapeQuotes(FeatureType.Value)));
           if (FeatureState.IsNull) sbCommandText.Append(" null, ");
           else sbCommandText.Append(string.Format(" '{0}',",  EscapeQuotes(FeatureState.Value)));
            sbCommandText.Append(GetCommandTextString(GroupNumber));
           // Optional dates become null when Null or SqlDateTime.MinValue, matching Execute;
           // otherwise they are quoted in the MM/dd/yyyy pattern.
           if (AnsweredTime.IsNull || (AnsweredTime ==  SqlDateTime.MinValue)) sbCommandText.Append(" null, ");
           else sbCommandText.Append(string.Format(" '{0}',",  AnsweredTime.Value.ToString("MM/dd/yyyy HH:mm:ss.FFF", CultureInfo.InvariantCulture)));
           if (QueuedAtTime.IsNull || (QueuedAtTime ==  SqlDateTime.MinValue)) sbCommandText.Append(" null, ");
           else sbCommandText.Append(string.Format(" '{0}',",  QueuedAtTime.Value.ToString("MM/dd/yyyy HH:mm:ss.FFF", CultureInfo.InvariantCulture)));
            sbCommandText.Append(GetCommandTextString(CallerNumber));
            // Names are rewritten by MakeSafe before quoting, so commas and quotes become spaces:
            // a,b'c is written as 'a b c'. No quote is left, so the doubling in
            // GetCommandTextString has nothing to do.
            sbCommandText.Append(GetCommandTextString(MakeSafe(CallerName)));
            sbCommandText.Append(GetCommandTextString(CalledNumber));
            sbCommandText.Append(GetCommandTextString(MakeSafe(CalledName)));
            sbCommandText.Append(GetCommandTextString(DigitsDialed));
            sbCommandText.Append(GetCommandTextString(ConnectedNumber));
            sbCommandText.Append(GetCommandTextString(MakeSafe(ConnectedName)));
            sbCommandText.Append(GetCommandTextString(ControllerNumber));
            sbCommandText.Append(GetCommandTextString(MakeSafe(ControllerName)));
            sbCommandText.Append(GetCommandTextString(DestinationDeviceNumber));
            sbCommandText.Append(GetCommandTextString(MakeSafe(DestinationDeviceName)));
            sbCommandText.Append(GetCommandTextString(AgentDN));
            sbCommandText.Append(GetCommandTextString(MakeSafe(AgentName)));
            sbCommandText.Append(GetCommandTextString(OtherPartyDN));
            sbCommandText.Append(GetCommandTextString(MakeSafe(OtherPartyName)));
            sbCommandText.Append(GetCommandTextString(Code));
           if (CodeSetTime.IsNull || (CodeSetTime ==  SqlDateTime.MinValue)) sbCommandText.Append(" null, ");
           else sbCommandText.Append(string.Format(" '{0}',",  CodeSetTime.Value.ToString("MM/dd/yyyy HH:mm:ss.FFF", CultureInfo.InvariantCulture)));
           // A Null flag is written as false; otherwise the bool formats as True or False and goes
           // into the batch without quotes.
           if (IsCodeVerified.IsNull) sbCommandText.Append(" false, ");
           else sbCommandText.Append(string.Format(" {0},",  IsCodeVerified.Value));
           // Same as IsCodeVerified, except that the Null case is written as False with a capital
           // F.
           if (IsWorktimerActive.IsNull) sbCommandText.Append(" False, ");
           else sbCommandText.Append(string.Format(" {0},",  IsWorktimerActive.Value));
            sbCommandText.Append(GetCommandTextString(AcdAgentGroupNumber));
            sbCommandText.Append(GetCommandTextString(MakeSafe(AcdAgentGroupName)));
            sbCommandText.Append(GetCommandTextString(QueueNumber));
            sbCommandText.Append(GetCommandTextString(MakeSafe(QueueName)));
            sbCommandText.Append(GetCommandTextString(GroupMember));
            sbCommandText.Append(GetCommandTextString(HoldingDevice));
            sbCommandText.Append(GetCommandTextString(WaitingDevice));
            sbCommandText.Append(GetCommandTextString(DroppedDevice));
            sbCommandText.Append(GetCommandTextString(RegistrationDN));
            sbCommandText.Append(GetCommandTextString(HotDeskingUser));
            sbCommandText.Append(GetCommandTextString(HotDeskUserType));
            sbCommandText.Append(GetCommandTextString(QueueExitDeviceNumber));
            sbCommandText.Append(GetCommandTextString(MakeSafe(QueueExitDeviceName)));
            sbCommandText.Append(GetCommandTextString(QueueUnavailableAnswerPointNumber));
            sbCommandText.Append(GetCommandTextString(MakeSafe(QueueUnavailableAnswerPointName)));
            sbCommandText.Append(GetCommandTextString(QueueInterflowNumber));
            sbCommandText.Append(GetCommandTextString(MakeSafe(QueueInterflowName)));
            sbCommandText.Append(GetCommandTextString(ConferencingNumber));
            sbCommandText.Append(GetCommandTextString(MakeSafe(ConferencingName)));
           // A Null party count becomes 0. The number has no leading space, which is harmless
           // because the previous argument ended with a comma.
           if (ConferencePartyCount.IsNull) sbCommandText.Append("0,");
           else sbCommandText.Append(string.Format("{0},",  ConferencePartyCount.Value));
            sbCommandText.Append(GetCommandTextString(ConferencedPartyNumber));
            sbCommandText.Append(GetCommandTextString(MakeSafe(ConferencedPartyName)));
            sbCommandText.Append(GetCommandTextString(ForwardingNumber));
            sbCommandText.Append(GetCommandTextString(MakeSafe(ForwardingName)));
            sbCommandText.Append(GetCommandTextString(ForwardDestination));
            sbCommandText.Append(GetCommandTextString(OverFlowDestination));
            sbCommandText.Append(GetCommandTextString(CaseID));
            sbCommandText.Append(GetCommandTextString(MakeSafe(SubjectLine)));
            sbCommandText.Append(GetCommandTextString(CaseHandleStatus));
            sbCommandText.Append(GetCommandTextString(MsgHandleStatus));
            sbCommandText.Append(GetCommandTextString(MakeSafe(CausingName)));
            sbCommandText.Append(GetCommandTextString(MakeSafe(FromName)));
            sbCommandText.Append(GetCommandTextString(FromAddress));
            sbCommandText.Append(GetCommandTextString(MakeSafe(ToName)));
            sbCommandText.Append(GetCommandTextString(ToAddress));
            sbCommandText.Append(GetCommandTextString(QueueDN));
            sbCommandText.Append(GetCommandTextString(ToDevice));
            sbCommandText.Append(GetCommandTextString(ToDeviceType));
           if (OriginalOfferedTime.IsNull || (OriginalOfferedTime ==  SqlDateTime.MinValue)) sbCommandText.Append(" null, ");
           else sbCommandText.Append(string.Format(" '{0}',",  OriginalOfferedTime.Value.ToString("MM/dd/yyyy HH:mm:ss.FFF", CultureInfo.InvariantCulture)));
            sbCommandText.Append(GetCommandTextString(LastID));
            sbCommandText.Append(GetCommandTextString(LastAgent));
            sbCommandText.Append(GetCommandTextString(LastHandledDeviceType));
            sbCommandText.Append(GetCommandTextString(BridgeStatus));
            sbCommandText.Append(GetCommandTextString(Actionee));
            sbCommandText.Append(GetCommandTextString(BridgedParty));
            sbCommandText.Append(GetCommandTextString(TransferringDevice));
            sbCommandText.Append(GetCommandTextString(TransferredToDevice));
            sbCommandText.Append(GetCommandTextString(RoutingDevice));
            sbCommandText.Append(GetCommandTextString(RadDevice));
            sbCommandText.Append(GetCommandTextString(PositionInQueue));
            sbCommandText.Append(GetCommandTextString(TrunkNumber));
            sbCommandText.Append(GetCommandTextString(MakeSafe(TrunkName)));
            sbCommandText.Append(GetCommandTextString(Line));
            sbCommandText.Append(GetCommandTextString(ExtensionInUseUsingDeviceNumber));
            sbCommandText.Append(GetCommandTextString(MakeSafe(ExtensionInUseUsingDeviceName)));
            // The guid is written in its default hyphenated form inside quotes; Null or Guid.Empty
            // becomes null, matching Execute.
            if ((InteractionID.IsNull || InteractionID.Value.Equals(Guid.Empty))) sbCommandText.Append(" null, ");
            else sbCommandText.Append(string.Format(" '{0}',", InteractionID.Value));
           // RawEvent closes the argument list, so neither branch appends a comma. MakeSafe runs
           // here even when the static Execute already applied it; a second pass changes nothing,
           // because no quote or comma is left.
           if  (RawEvent.IsNull || (string.IsNullOrEmpty(RawEvent.Value))) sbCommandText.Append(" null ");
           else sbCommandText.Append(string.Format(" '{0}'",  MakeSafe(RawEvent.Value)));
            return sbCommandText.ToString();
        }

        #endregion



        #region Private Methods

        /// <summary>
        /// True when the SqlString is Null or holds an empty string. Testing IsNull first keeps
        /// Value from being read on a Null, which would throw.
        /// </summary>
        private bool IsNullOrEmpty(SqlString field)
        {
            if (field.IsNull || string.IsNullOrEmpty(field.Value))
                return true;
            return false;
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a T-SQL string literal, for example
        /// it's becomes it''s. A null string is returned as null.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            if (value == null)
                return value;
            return value.Replace("'", "''");
        }

        #endregion



        #region Static Methods

        /// <summary>
        /// Takes every argument positionally, builds a fresh instance with an object initializer
        /// and runs the instance Execute on it. The instance is dropped afterwards, so the caller
        /// gets no RecordsAffected, and any exception from the instance Execute propagates.
        /// </summary>
        public static void Execute(string connectionString, 
                                    SqlInt32 _SequenceNumber, 
                                    SqlDateTime _EventTime, 
                                    SqlDateTime _ServerTime, 
                                    SqlInt32 _EventTimeHourUtcOffSet, 
                                    SqlInt32 _EventTimeMinuteUtcOffSet, 
                                    SqlInt32 _NodeID, 
                                    SqlString _MonitoredDN, 
                                    SqlString _EventClass, 
                                    SqlString _EventType, 
                                    SqlString _EventState, 
                                    SqlString _EventCause, 
                                    SqlString _CallID, 
                                    SqlString _GlobalCallID, 
                                    SqlString _PrimaryCallID, 
                                    SqlString _SecondaryCallID, 
                                    SqlString _FeatureType, 
                                    SqlString _FeatureState, 
                                    SqlString _GroupNumber, 
                                    SqlDateTime _AnsweredTime, 
                                    SqlDateTime _QueuedAtTime, 
                                    SqlString _CallerNumber, 
                                    SqlString _CallerName, 
                                    SqlString _CalledNumber, 
                                    SqlString _CalledName, 
                                    SqlString _DigitsDialed, 
                                    SqlString _ConnectedNumber, 
                                    SqlString _ConnectedName, 
                                    SqlString _ControllerNumber, 
                                    SqlString _ControllerName, 
                                    SqlString _DestinationDeviceNumber, 
                                    SqlString _DestinationDeviceName, 
                                    SqlString _AgentDN, 
                                    SqlString _AgentName, 
                                    SqlString _OtherPartyDN, 
                                    SqlString _OtherPartyName, 
                                    SqlString _Code, 
                                    SqlDateTime _CodeSetTime, 
                                    SqlBoolean _IsCodeVerified, 
                                    SqlBoolean _IsWorktimerActive, 
                                    SqlString _AcdAgentGroupNumber, 
                                    SqlString _AcdAgentGroupName, 
                                    SqlString _QueueNumber, 
                                    SqlString _QueueName, 
                                    SqlString _GroupMember, 
                                    SqlString _HoldingDevice, 
                                    SqlString _WaitingDevice, 
                                    SqlString _DroppedDevice, 
                                    SqlString _RegistrationDN, 
                                    SqlString _HotDeskingUser, 
                                    SqlString _HotDeskUserType, 
                                    SqlString _QueueExitDeviceNumber, 
                                    SqlString _QueueExitDeviceName, 
                                    SqlString _QueueUnavailableAnswerPointNumber, 
                                    SqlString _QueueUnavailableAnswerPointName, 
                                    SqlString _QueueInterflowNumber, 
                                    SqlString _QueueInterflowName, 
                                    SqlString _ConferencingNumber, 
                                    SqlString _ConferencingName, 
                                    SqlInt32 _ConferencePartyCount, 
                                    SqlString _ConferencedPartyNumber, 
                                    SqlString _ConferencedPartyName, 
                                    SqlString _ForwardingNumber, 
                                    SqlString _ForwardingName, 
                                    SqlString _ForwardDestination, 
                                    SqlString _OverFlowDestination, 
                                    SqlString _CaseID, 
                                    SqlString _SubjectLine, 
                                    SqlString _CaseHandleStatus, 
                                    SqlString _MsgHandleStatus, 
                                    SqlString _CausingName, 
                                    SqlString _FromName, 
                                    SqlString _FromAddress, 
                                    SqlString _ToName, 
                                    SqlString _ToAddress, 
                                    SqlString _QueueDN, 
                                    SqlString _ToDevice, 
                                    SqlString _ToDeviceType, 
                                    SqlDateTime _OriginalOfferedTime, 
                                    SqlString _LastID, 
                                    SqlString _LastAgent, 
                                    SqlString _LastHandledDeviceType, 
                                    SqlString _BridgeStatus, 
                                    SqlString _Actionee, 
                                    SqlString _BridgedParty, 
                                    SqlString _TransferringDevice, 
                                    SqlString _TransferredToDevice, 
                                    SqlString _RoutingDevice, 
                                    SqlString _RadDevice, 
                                    SqlString _PositionInQueue, 
                                    SqlString _TrunkNumber, 
                                    SqlString _TrunkName, 
                                    SqlString _Line, 
                                    SqlString _ExtensionInUseUsingDeviceNumber, 
                                    SqlString _ExtensionInUseUsingDeviceName, 
                                    SqlGuid _InteractionID, 
                                    SqlString _RawEvent)
        {
            // The initializer sets every property, so no constructor default survives. The
            // instance Execute then applies its own null and marker rules to these values.
            new Cmd_proc_InsertUpdateDralelioRawReportingEvents{
            // Besides plain copies, the initializer normalizes some arguments. CallID, the other
            // call ids, GroupNumber and CallerNumber turn empty into Null. Name-like strings,
            // SubjectLine and RawEvent pass through MakeSafe, and a Null IsWorktimerActive becomes
            // false. Other fields, such as CalledNumber, are copied as given.
            ConnectionString = connectionString, 
SequenceNumber = _SequenceNumber, 
EventTime = _EventTime, 
ServerTime = _ServerTime, 
EventTimeHourUtcOffSet = _EventTimeHourUtcOffSet, 
EventTimeMinuteUtcOffSet = _EventTimeMinuteUtcOffSet, 
NodeID = _NodeID, 
MonitoredDN = _MonitoredDN, 
EventClass = _EventClass, 
EventType = _EventType, 
EventState = _EventState, 
EventCause = _EventCause, 
CallID = (_CallID.IsNull || string.IsNullOrEmpty(_CallID.Value) ? null : _CallID), 
GlobalCallID = (_GlobalCallID.IsNull || string.IsNullOrEmpty(_GlobalCallID.Value) ? null : _GlobalCallID), 
PrimaryCallID = (_PrimaryCallID.IsNull || string.IsNullOrEmpty(_PrimaryCallID.Value) ? null : _PrimaryCallID), 
SecondaryCallID = (_SecondaryCallID.IsNull || string.IsNullOrEmpty(_SecondaryCallID.Value) ? null : _SecondaryCallID), 
FeatureType = _FeatureType, 
FeatureState = _FeatureState, 
GroupNumber = (_GroupNumber.IsNull || string.IsNullOrEmpty(_GroupNumber.Value) ? null : _GroupNumber), 
AnsweredTime = _AnsweredTime, 
QueuedAtTime = _QueuedAtTime, 
CallerNumber = (_CallerNumber.IsNull || string.IsNullOrEmpty(_CallerNumber.Value) ? null : _CallerNumber), 
CallerName = MakeSafe(_CallerName), 
CalledNumber = _CalledNumber, 
CalledName = MakeSafe(_CalledName), 
DigitsDialed = _DigitsDialed, 
ConnectedNumber = _ConnectedNumber, 
ConnectedName = MakeSafe(_ConnectedName), 
ControllerNumber = _ControllerNumber, 
ControllerName = MakeSafe(_ControllerName), 
DestinationDeviceNumber = _DestinationDeviceNumber, 
DestinationDeviceName = MakeSafe(_DestinationDeviceName), 
AgentDN = _AgentDN, 
AgentName = MakeSafe(_AgentName), 
OtherPartyDN = _OtherPartyDN, 
OtherPartyName = MakeSafe(_OtherPartyName), 
Code = _Code, 
CodeSetTime = _CodeSetTime, 
IsCodeVerified = _IsCodeVerified, 
IsWorktimerActive = _IsWorktimerActive.IsNull ? false : _IsWorktimerActive, 
AcdAgentGroupNumber = _AcdAgentGroupNumber, 
AcdAgentGroupName = MakeSafe(_AcdAgentGroupName), 
QueueNumber = _QueueNumber, 
QueueName = MakeSafe(_QueueName), 
GroupMember = _GroupMember, 
HoldingDevice = _HoldingDevice, 
WaitingDevice = _WaitingDevice, 
DroppedDevice = _DroppedDevice, 
RegistrationDN = _RegistrationDN, 
HotDeskingUser = _HotDeskingUser, 
HotDeskUserType = _HotDeskUserType, 
QueueExitDeviceNumber = _QueueExitDeviceNumber, 
QueueExitDeviceName = MakeSafe(_QueueExitDeviceName), 
QueueUnavailableAnswerPointNumber = _QueueUnavailableAnswerPointNumber, 
QueueUnavailableAnswerPointName = MakeSafe(_QueueUnavailableAnswerPointName), 
QueueInterflowNumber = _QueueInterflowNumber, 
QueueInterflowName = MakeSafe(_QueueInterflowName), 
ConferencingNumber = _ConferencingNumber, 
ConferencingName = MakeSafe(_ConferencingName), 
ConferencePartyCount = _ConferencePartyCount, 
ConferencedPartyNumber = _ConferencedPartyNumber, 
ConferencedPartyName = MakeSafe(_ConferencedPartyName), 
ForwardingNumber = _ForwardingNumber, 
ForwardingName = MakeSafe(_ForwardingName), 
ForwardDestination = _ForwardDestination, 
OverFlowDestination = _OverFlowDestination, 
CaseID = _CaseID, 
SubjectLine = MakeSafe(_SubjectLine), 
CaseHandleStatus = _CaseHandleStatus, 
MsgHandleStatus = _MsgHandleStatus, 
CausingName = MakeSafe(_CausingName), 
FromName = MakeSafe(_FromName), 
FromAddress = _FromAddress, 
ToName = MakeSafe(_ToName), 
ToAddress = _ToAddress, 
QueueDN = _QueueDN, 
ToDevice = _ToDevice, 
ToDeviceType = _ToDeviceType, 
OriginalOfferedTime = _OriginalOfferedTime, 
LastID = _LastID, 
LastAgent = _LastAgent, 
LastHandledDeviceType = _LastHandledDeviceType, 
BridgeStatus = _BridgeStatus, 
Actionee = _Actionee, 
BridgedParty = _BridgedParty, 
TransferringDevice = _TransferringDevice, 
TransferredToDevice = _TransferredToDevice, 
RoutingDevice = _RoutingDevice, 
RadDevice = _RadDevice, 
PositionInQueue = _PositionInQueue, 
TrunkNumber = _TrunkNumber, 
TrunkName = MakeSafe(_TrunkName), 
Line = _Line, 
ExtensionInUseUsingDeviceNumber = _ExtensionInUseUsingDeviceNumber, 
ExtensionInUseUsingDeviceName = MakeSafe(_ExtensionInUseUsingDeviceName), 
InteractionID = _InteractionID, 
RawEvent = MakeSafe(_RawEvent)}.Execute();
        }

        /// <summary>
        /// Replaces every single quote and every comma with a space, keeping the length unchanged:
        /// a,b'c becomes a b c. A Null value is returned as Null. Unlike EscapeQuotes, this changes
        /// the stored text itself rather than only its quoting.
        /// </summary>
        private static SqlString MakeSafe(SqlString fieldValue)
        {
            // The IsNull guard is needed because Value throws on a Null SqlString; the replaced
            // string converts back to SqlString implicitly.
            if (!fieldValue.IsNull)
                fieldValue = fieldValue.Value.Replace("\'", " ").Replace(",", " ");

            return fieldValue;
        }

        #endregion

    }  


}
