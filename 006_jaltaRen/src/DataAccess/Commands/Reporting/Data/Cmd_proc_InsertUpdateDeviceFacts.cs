/*
 * Sends one row of per-device interaction figures (keys, counts, durations, flags, date and time
 * keys and two timestamps) to the SQL Server stored procedure
 * [dbo].[proc_InsertUpdateDeviceFacts]. A caller creates an instance, which Init fills with zero,
 * empty or minimum defaults. The caller then sets ConnectionString and the parameter properties
 * and calls Execute. Execute opens a fresh connection, binds each property as a named input
 * parameter, runs the procedure and stores the row count in RecordsAffected. Along the way it
 * turns empty strings and SqlDateTime.MinValue timestamps into database NULL and sends
 * TransferOutWasSupervised as a bit. ToString renders the same values as a positional T-SQL exec
 * statement, and the static Execute overload does construct, assign and run in a single call.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.Commands.Reporting.Data
{
    /// <summary>
    /// Keeps only parameter values and results between calls; no connection lives on the instance,
    /// because Execute creates and disposes its own each time. Values are not reset after Execute,
    /// so running the same instance again resends whatever was last assigned.
    /// </summary>
    public class Cmd_proc_InsertUpdateDeviceFacts
    {
        /// <summary>
        /// Leaves ConnectionString empty, so the caller has to assign it before Execute;
        /// SqlConnection cannot open with an empty connection string, and Execute would throw at
        /// Open.
        /// </summary>
        public Cmd_proc_InsertUpdateDeviceFacts()
        {
            // Init matters here because the parameter properties are auto-properties of SqlTypes
            // structs, whose default value is the SQL null state (IsNull is true); without Init
            // every number, key, string and timestamp would start as null instead of 0,
            // Guid.Empty, empty text or MinValue.
            Init();
        }

        /// <summary>
        /// Convenience form used by the static Execute; the connection string is stored alongside
        /// the same Init defaults as the parameterless constructor.
        /// </summary>
        public Cmd_proc_InsertUpdateDeviceFacts(string connectionString)
        {
            // Init touches only the parameter properties and never ConnectionString, so calling it
            // before or after the assignment gives the same result.
            Init();
            // Stored without any check; a malformed value only surfaces inside Execute, when the
            // SqlConnection is constructed with it or opened.
            ConnectionString = connectionString;
        }

        /// <summary>
        /// Gives each parameter property a non-null starting value: Guid.Empty for the three keys,
        /// 0 for every integer, string.Empty for the four text values and SqlDateTime.MinValue for
        /// both timestamps. Execute treats these defaults differently: empty text and MinValue
        /// timestamps are turned into NULL, while zeros and the empty GUID are sent as real values.
        /// </summary>
        void Init()
        {
            // Guid.Empty is a real, non-null SqlGuid, so Execute passes it through as a value and
            // ToString writes it as a quoted GUID; unlike the text and timestamp defaults, no code
            // here maps it to NULL.
            this.DeviceInteractionKey = (SqlGuid)Guid.Empty;
            this.InteractionKey = (SqlGuid)Guid.Empty;
            this.QueueInteractionKey = (SqlGuid)Guid.Empty;
            // A NodeID of 0 is sent to the procedure as 0; ToString writes null for this parameter
            // only if the caller has replaced the default with SqlInt32.Null.
            this.NodeID = (SqlInt32)0;
            // string.Empty converts implicitly to a non-null SqlString with no characters. Execute
            // sees empty text and sends DBNull, so an untouched DeviceID reaches the procedure as
            // NULL, while ToString writes it as an empty quoted literal ''.
            this.DeviceID = string.Empty;
            // From here through the hold, requeue, decline, non-ACD, outbound, work timer and
            // abandon figures, every value starts at 0 and Execute sends it unchanged, so an unset
            // counter or duration is recorded as 0 rather than NULL.
            this.ACDRingingTime = (SqlInt32)0;
            this.ACDCount = (SqlInt32)0;
            this.ACDDuration = (SqlInt32)0;
            this.ACDHoldCount = (SqlInt32)0;
            this.ACDHoldDuration = (SqlInt32)0;
            this.CustomerHoldCount = (SqlInt32)0;
            this.CustomerHoldDuration = (SqlInt32)0;
            this.ACDRequeueCount = (SqlInt32)0;
            this.ACDRequeueTime = (SqlInt32)0;
            this.ACDDeclineCount = (SqlInt32)0;
            this.NonACDRingingTime = (SqlInt32)0;
            this.NonACDCount = (SqlInt32)0;
            this.NonACDDuration = (SqlInt32)0;
            this.NonACDHoldCount = (SqlInt32)0;
            this.NonACDHoldDuration = (SqlInt32)0;
            this.OutCount = (SqlInt32)0;
            this.OutDialtime = (SqlInt32)0;
            this.OutDuration = (SqlInt32)0;
            this.OutHoldCount = (SqlInt32)0;
            this.OutHoldDuration = (SqlInt32)0;
            this.WorkTimerCount = (SqlInt32)0;
            this.WorkTimerDuration = (SqlInt32)0;
            this.AbandonCount = (SqlInt32)0;
            this.AbandonDuration = (SqlInt32)0;
            // The transfer-out counters follow the same rule: 0 by default and passed through
            // unchanged as Int parameters.
            this.TransferOutCount = (SqlInt32)0;
            this.TransferOutDialTime = (SqlInt32)0;
            this.TransferOutConsultDuration = (SqlInt32)0;
            this.TransferOutConsultHoldCount = (SqlInt32)0;
            this.TransferOutConsultHoldDuration = (SqlInt32)0;
            // Empty by default, which Execute converts to DBNull; assigning any non-empty text,
            // even a single space, sends that text instead.
            this.TransferOutToDevice = string.Empty;
            // Same empty-to-NULL treatment in Execute as TransferOutToDevice and DeviceID.
            this.TransferOutToQueue = string.Empty;
            // Holds an integer, but Execute sends it as a bit through ToSqlBoolean: the default 0
            // becomes false and any non-zero value, for example 1 or 5, becomes true.
            this.TransferOutWasSupervised = (SqlInt32)0;
            // Despite the flag-like name, this and TransferOutResultIsConferenced are sent as Int
            // parameters, so whatever integer is assigned reaches the procedure unchanged.
            this.TransferOutResultIsTransferred = (SqlInt32)0;
            this.TransferOutResultIsConferenced = (SqlInt32)0;
            // Transfer-in counters and durations start at 0 and are passed through as Int values,
            // like the ACD figures above.
            this.TransferInCount = (SqlInt32)0;
            this.TransferInConsultDuration = (SqlInt32)0;
            this.TransferInConsultHoldCount = (SqlInt32)0;
            this.TransferInConsultHoldDuration = (SqlInt32)0;
            // Third text parameter with the empty-to-NULL rule; ToString writes the empty default
            // as '' instead.
            this.TransferInFromDevice = string.Empty;
            this.TransferInWasComplete = (SqlInt32)0;
            // Shaped like TransferOutWasSupervised but bound as an Int, not a bit, so a value such
            // as 2 reaches the procedure as 2 rather than being collapsed to true.
            this.TransferInWasSupervised = (SqlInt32)0;
            this.TransferInResultIsConference = (SqlInt32)0;
            // Conference figures default to 0 and are sent unchanged.
            this.ConferenceInitiatorDuration = (SqlInt32)0;
            this.ConferenceInitiatorHoldDuration = (SqlInt32)0;
            this.ConferenceInitiatorCount = (SqlInt32)0;
            this.ConferenceJoinCount = (SqlInt32)0;
            this.ConferenceJoinDuration = (SqlInt32)0;
            this.ConferenceJoinHoldDuration = (SqlInt32)0;
            // DateKey and TimeKey are plain integers with no conversion in Execute; the default 0
            // is sent as 0. In ToString a null DateKey is written as 0 while a null TimeKey is
            // written as null.
            this.DateKey = (SqlInt32)0;
            this.TimeKey = (SqlInt32)0;
            // MinValue is the earliest value SqlDateTime can hold and serves as the "not set"
            // marker: Execute compares against it and sends DBNull instead. ToString does not
            // apply that rule and writes the minimum date as a literal.
            this.HangUpTimeStamp = SqlDateTime.MinValue;
            // Same MinValue-to-NULL rule in Execute as HangUpTimeStamp.
            this.CompleteTimeStamp = SqlDateTime.MinValue;
            // The remaining ring group, Junk, NoReply, Parked and Picked values start at 0 and are
            // sent unchanged as Int parameters.
            this.RingGroupRingAllCount = (SqlInt32)0;
            this.RingGroupRingAllRinging = (SqlInt32)0;
            this.Junk = (SqlInt32)0;
            this.NoReply = (SqlInt32)0;
            this.Parked = (SqlInt32)0;
            this.Picked = (SqlInt32)0;
        }

        #region connection string

        /// <summary>
        /// Backing field for ConnectionString; protected, so a derived class can read or replace it
        /// directly without going through the property.
        /// </summary>
        protected string _connectionString = string.Empty;

        /// <summary>
        ///     Gets or Sets the connection string
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionString; }
            // No validation or trimming; the value is read only when Execute constructs its
            // SqlConnection.
            set { _connectionString = value; }
        }

        #endregion

        #region return value

        protected int _returnValue;

        public int ReturnValue
        {
            get { return _returnValue; }
        }

        #endregion

        #region recordsaffected

        /// <summary>
        /// Starts at -1 and is overwritten only after ExecuteNonQuery returns, so it stays -1
        /// before the first run and keeps its previous value when Execute throws.
        /// </summary>
        protected int _recordsAffected = -1;

        /// <summary>
        /// 	Gets the number of rows affected by the SQL statement after 
        /// 	<see cref="Execute"/> is called.
        ///		<remarks>
        /// 		For <c>select</c> statements, <b>RecordsAffected</b> equals -1.
        /// 	</remarks>
        /// </summary>
        public int RecordsAffected
        {
            get { return _recordsAffected; }
        }

        #endregion

        #region parameters

        /// <summary>
        /// 	Gets or sets the value of parameter @DeviceInteractionKey.
        /// </summary>
        public SqlGuid DeviceInteractionKey { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @InteractionKey.
        /// </summary>
        public SqlGuid InteractionKey { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @QueueInteractionKey.
        /// </summary>
        public SqlGuid QueueInteractionKey { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @NodeID.
        /// </summary>
        public SqlInt32 NodeID { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @DeviceID.
        /// </summary>
        public SqlString DeviceID { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @ACDRingingTime.
        /// </summary>
        public SqlInt32 ACDRingingTime { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @ACDCount.
        /// </summary>
        public SqlInt32 ACDCount { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @ACDDuration.
        /// </summary>
        public SqlInt32 ACDDuration { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @ACDHoldCount.
        /// </summary>
        public SqlInt32 ACDHoldCount { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @ACDHoldDuration.
        /// </summary>
        public SqlInt32 ACDHoldDuration { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @CustomerHoldCount.
        /// </summary>
        public SqlInt32 CustomerHoldCount { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @CustomerHoldDuration.
        /// </summary>
        public SqlInt32 CustomerHoldDuration { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @ACDRequeueCount.
        /// </summary>
        public SqlInt32 ACDRequeueCount { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @ACDRequeueTime.
        /// </summary>
        public SqlInt32 ACDRequeueTime { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @ACDDeclineCount.
        /// </summary>
        public SqlInt32 ACDDeclineCount { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @NonACDRingingTime.
        /// </summary>
        public SqlInt32 NonACDRingingTime { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @NonACDCount.
        /// </summary>
        public SqlInt32 NonACDCount { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @NonACDDuration.
        /// </summary>
        public SqlInt32 NonACDDuration { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @NonACDHoldCount.
        /// </summary>
        public SqlInt32 NonACDHoldCount { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @NonACDHoldDuration.
        /// </summary>
        public SqlInt32 NonACDHoldDuration { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @OutCount.
        /// </summary>
        public SqlInt32 OutCount { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @OutDialtime.
        /// </summary>
        public SqlInt32 OutDialtime { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @OutDuration.
        /// </summary>
        public SqlInt32 OutDuration { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @OutHoldCount.
        /// </summary>
        public SqlInt32 OutHoldCount { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @OutHoldDuration.
        /// </summary>
        public SqlInt32 OutHoldDuration { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @WorkTimerCount.
        /// </summary>
        public SqlInt32 WorkTimerCount { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @WorkTimerDuration.
        /// </summary>
        public SqlInt32 WorkTimerDuration { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @AbandonCount.
        /// </summary>
        public SqlInt32 AbandonCount { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @AbandonDuration.
        /// </summary>
        public SqlInt32 AbandonDuration { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @TransferOutCount.
        /// </summary>
        public SqlInt32 TransferOutCount { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @TransferOutDialTime.
        /// </summary>
        public SqlInt32 TransferOutDialTime { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @TransferOutConsultDuration.
        /// </summary>
        public SqlInt32 TransferOutConsultDuration { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @TransferOutConsultHoldCount.
        /// </summary>
        public SqlInt32 TransferOutConsultHoldCount { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @TransferOutConsultHoldDuration.
        /// </summary>
        public SqlInt32 TransferOutConsultHoldDuration { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @TransferOutToDevice.
        /// </summary>
        public SqlString TransferOutToDevice { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @TransferOutToQueue.
        /// </summary>
        public SqlString TransferOutToQueue { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @TransferOutWasSupervised.
        /// </summary>
        public SqlInt32 TransferOutWasSupervised { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @TransferOutResultIsTransferred.
        /// </summary>
        public SqlInt32 TransferOutResultIsTransferred { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @TransferOutResultIsConferenced.
        /// </summary>
        public SqlInt32 TransferOutResultIsConferenced { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @TransferInCount.
        /// </summary>
        public SqlInt32 TransferInCount { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @TransferInConsultDuration.
        /// </summary>
        public SqlInt32 TransferInConsultDuration { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @TransferInConsultHoldCount.
        /// </summary>
        public SqlInt32 TransferInConsultHoldCount { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @TransferInConsultHoldDuration.
        /// </summary>
        public SqlInt32 TransferInConsultHoldDuration { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @TransferInFromDevice.
        /// </summary>
        public SqlString TransferInFromDevice { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @TransferInWasComplete.
        /// </summary>
        public SqlInt32 TransferInWasComplete { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @TransferInWasSupervised.
        /// </summary>
        public SqlInt32 TransferInWasSupervised { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @TransferInResultIsConference.
        /// </summary>
        public SqlInt32 TransferInResultIsConference { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @ConferenceInitiatorDuration.
        /// </summary>
        public SqlInt32 ConferenceInitiatorDuration { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @ConferenceInitiatorHoldDuration.
        /// </summary>
        public SqlInt32 ConferenceInitiatorHoldDuration { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @ConferenceInitiatorCount.
        /// </summary>
        public SqlInt32 ConferenceInitiatorCount { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @ConferenceJoinCount.
        /// </summary>
        public SqlInt32 ConferenceJoinCount { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @ConferenceJoinDuration.
        /// </summary>
        public SqlInt32 ConferenceJoinDuration { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @ConferenceJoinHoldDuration.
        /// </summary>
        public SqlInt32 ConferenceJoinHoldDuration { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @DateKey.
        /// </summary>
        public SqlInt32 DateKey { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @TimeKey.
        /// </summary>
        public SqlInt32 TimeKey { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @HangupTimeStamp.
        /// </summary>
        public SqlDateTime HangUpTimeStamp { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @CompleteTimeStamp.
        /// </summary>
        public SqlDateTime CompleteTimeStamp { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @RingGroupRingAllCount.
        /// </summary>
        public SqlInt32 RingGroupRingAllCount { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @RingGroupRingAllRinging.
        /// </summary>
        public SqlInt32 RingGroupRingAllRinging { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @Junk.
        /// </summary>
        public SqlInt32 Junk { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @NoReply.
        /// </summary>
        public SqlInt32 NoReply { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @Parked.
        /// </summary>
        public SqlInt32 Parked { get; set; }

        /// <summary>
        /// 	Gets or sets the value of parameter @Picked.
        /// </summary>
        public SqlInt32 Picked { get; set; }

        #endregion

        /// <summary>
        /// 	Executes the stored procedure and populates <see cref="RecordsAffected"/>.
        /// </summary>
        public virtual void Execute()
        {
            // Both objects are created before the try so the finally block can reach them; each
            // call gets its own command and connection.
            SqlCommand cmd = new SqlCommand();
            // SqlClient pools connections by default, so a new SqlConnection per call normally
            // reuses a pooled physical connection rather than opening a new network session.
            SqlConnection cn = new SqlConnection(this.ConnectionString);

            // There is no catch: any failure while binding, opening or executing propagates to the
            // caller after the finally block has closed and disposed everything.
            try {
                cmd.Connection = cn;
                // With CommandType.StoredProcedure, SqlClient passes the parameters by name, so
                // the order of the Parameters.Add calls below does not affect the call; ToString,
                // which builds a positional exec, does depend on order.
                cmd.CommandText = "[dbo].[proc_InsertUpdateDeviceFacts]";
                cmd.CommandType = CommandType.StoredProcedure;

                // Input is also the default direction of a new SqlParameter, so these Direction
                // lines state the direction rather than change it.
                SqlParameter parameterDeviceInteractionKey = cmd.Parameters.Add("@DeviceInteractionKey", SqlDbType.UniqueIdentifier);
                parameterDeviceInteractionKey.Direction = ParameterDirection.Input;
                // SqlClient accepts System.Data.SqlTypes values directly as parameter values, so
                // the SqlGuid is bound without converting to System.Guid first.
                parameterDeviceInteractionKey.Value = this.DeviceInteractionKey;

                SqlParameter parameterInteractionKey = cmd.Parameters.Add("@InteractionKey", SqlDbType.UniqueIdentifier);
                parameterInteractionKey.Direction = ParameterDirection.Input;
                parameterInteractionKey.Value = this.InteractionKey;

                SqlParameter parameterQueueInteractionKey = cmd.Parameters.Add("@QueueInteractionKey", SqlDbType.UniqueIdentifier);
                parameterQueueInteractionKey.Direction = ParameterDirection.Input;
                parameterQueueInteractionKey.Value = this.QueueInteractionKey;

                SqlParameter parameterNodeID = cmd.Parameters.Add("@NodeID", SqlDbType.Int);
                parameterNodeID.Direction = ParameterDirection.Input;
                parameterNodeID.Value = this.NodeID;

                // No size is given for NVarChar, so SqlClient derives the parameter length from
                // the value at execution time.
                SqlParameter parameterDeviceID = cmd.Parameters.Add("@DeviceID", SqlDbType.NVarChar);
                parameterDeviceID.Direction = ParameterDirection.Input;
                // Empty text is sent as DBNull and any other text as the SqlString itself; the
                // cast to object is needed because the two branches of the conditional have
                // different types. Example: "" becomes NULL, "x1" is sent as N'x1'.
                parameterDeviceID.Value = !string.IsNullOrEmpty(this.DeviceID.ToString()) ? this.DeviceID : (object)System.DBNull.Value;

                SqlParameter parameterACDRingingTime = cmd.Parameters.Add("@ACDRingingTime", SqlDbType.Int);
                parameterACDRingingTime.Direction = ParameterDirection.Input;
                // Integer properties go through unchanged, so the zeros from Init arrive at the
                // procedure as 0.
                parameterACDRingingTime.Value = this.ACDRingingTime;

                SqlParameter parameterACDCount = cmd.Parameters.Add("@ACDCount", SqlDbType.Int);
                parameterACDCount.Direction = ParameterDirection.Input;
                parameterACDCount.Value = this.ACDCount;

                SqlParameter parameterACDDuration = cmd.Parameters.Add("@ACDDuration", SqlDbType.Int);
                parameterACDDuration.Direction = ParameterDirection.Input;
                parameterACDDuration.Value = this.ACDDuration;

                SqlParameter parameterACDHoldCount = cmd.Parameters.Add("@ACDHoldCount", SqlDbType.Int);
                parameterACDHoldCount.Direction = ParameterDirection.Input;
                parameterACDHoldCount.Value = this.ACDHoldCount;

                SqlParameter parameterACDHoldDuration = cmd.Parameters.Add("@ACDHoldDuration", SqlDbType.Int);
                parameterACDHoldDuration.Direction = ParameterDirection.Input;
                parameterACDHoldDuration.Value = this.ACDHoldDuration;

                SqlParameter parameterCustomerHoldCount = cmd.Parameters.Add("@CustomerHoldCount", SqlDbType.Int);
                parameterCustomerHoldCount.Direction = ParameterDirection.Input;
                parameterCustomerHoldCount.Value = this.CustomerHoldCount;

                SqlParameter parameterCustomerHoldDuration = cmd.Parameters.Add("@CustomerHoldDuration", SqlDbType.Int);
                parameterCustomerHoldDuration.Direction = ParameterDirection.Input;
                parameterCustomerHoldDuration.Value = this.CustomerHoldDuration;

                SqlParameter parameterACDRequeueCount = cmd.Parameters.Add("@ACDRequeueCount", SqlDbType.Int);
                parameterACDRequeueCount.Direction = ParameterDirection.Input;
                parameterACDRequeueCount.Value = this.ACDRequeueCount;

                SqlParameter parameterACDRequeueTime = cmd.Parameters.Add("@ACDRequeueTime", SqlDbType.Int);
                parameterACDRequeueTime.Direction = ParameterDirection.Input;
                parameterACDRequeueTime.Value = this.ACDRequeueTime;

                SqlParameter parameterACDDeclineCount = cmd.Parameters.Add("@ACDDeclineCount", SqlDbType.Int);
                parameterACDDeclineCount.Direction = ParameterDirection.Input;
                parameterACDDeclineCount.Value = this.ACDDeclineCount;

                SqlParameter parameterNonACDRingingTime = cmd.Parameters.Add("@NonACDRingingTime", SqlDbType.Int);
                parameterNonACDRingingTime.Direction = ParameterDirection.Input;
                parameterNonACDRingingTime.Value = this.NonACDRingingTime;

                SqlParameter parameterNonACDCount = cmd.Parameters.Add("@NonACDCount", SqlDbType.Int);
                parameterNonACDCount.Direction = ParameterDirection.Input;
                parameterNonACDCount.Value = this.NonACDCount;

                SqlParameter parameterNonACDDuration = cmd.Parameters.Add("@NonACDDuration", SqlDbType.Int);
                parameterNonACDDuration.Direction = ParameterDirection.Input;
                parameterNonACDDuration.Value = this.NonACDDuration;

                SqlParameter parameterNonACDHoldCount = cmd.Parameters.Add("@NonACDHoldCount", SqlDbType.Int);
                parameterNonACDHoldCount.Direction = ParameterDirection.Input;
                parameterNonACDHoldCount.Value = this.NonACDHoldCount;

                SqlParameter parameterNonACDHoldDuration = cmd.Parameters.Add("@NonACDHoldDuration", SqlDbType.Int);
                parameterNonACDHoldDuration.Direction = ParameterDirection.Input;
                parameterNonACDHoldDuration.Value = this.NonACDHoldDuration;

                SqlParameter parameterOutCount = cmd.Parameters.Add("@OutCount", SqlDbType.Int);
                parameterOutCount.Direction = ParameterDirection.Input;
                parameterOutCount.Value = this.OutCount;

                SqlParameter parameterOutDialtime = cmd.Parameters.Add("@OutDialtime", SqlDbType.Int);
                parameterOutDialtime.Direction = ParameterDirection.Input;
                parameterOutDialtime.Value = this.OutDialtime;

                SqlParameter parameterOutDuration = cmd.Parameters.Add("@OutDuration", SqlDbType.Int);
                parameterOutDuration.Direction = ParameterDirection.Input;
                parameterOutDuration.Value = this.OutDuration;

                SqlParameter parameterOutHoldCount = cmd.Parameters.Add("@OutHoldCount", SqlDbType.Int);
                parameterOutHoldCount.Direction = ParameterDirection.Input;
                parameterOutHoldCount.Value = this.OutHoldCount;

                SqlParameter parameterOutHoldDuration = cmd.Parameters.Add("@OutHoldDuration", SqlDbType.Int);
                parameterOutHoldDuration.Direction = ParameterDirection.Input;
                parameterOutHoldDuration.Value = this.OutHoldDuration;

                SqlParameter parameterWorkTimerCount = cmd.Parameters.Add("@WorkTimerCount", SqlDbType.Int);
                parameterWorkTimerCount.Direction = ParameterDirection.Input;
                parameterWorkTimerCount.Value = this.WorkTimerCount;

                SqlParameter parameterWorkTimerDuration = cmd.Parameters.Add("@WorkTimerDuration", SqlDbType.Int);
                parameterWorkTimerDuration.Direction = ParameterDirection.Input;
                parameterWorkTimerDuration.Value = this.WorkTimerDuration;

                SqlParameter parameterAbandonCount = cmd.Parameters.Add("@AbandonCount", SqlDbType.Int);
                parameterAbandonCount.Direction = ParameterDirection.Input;
                parameterAbandonCount.Value = this.AbandonCount;

                SqlParameter parameterAbandonDuration = cmd.Parameters.Add("@AbandonDuration", SqlDbType.Int);
                parameterAbandonDuration.Direction = ParameterDirection.Input;
                parameterAbandonDuration.Value = this.AbandonDuration;

                SqlParameter parameterTransferOutCount = cmd.Parameters.Add("@TransferOutCount", SqlDbType.Int);
                parameterTransferOutCount.Direction = ParameterDirection.Input;
                parameterTransferOutCount.Value = this.TransferOutCount;

                SqlParameter parameterTransferOutDialTime = cmd.Parameters.Add("@TransferOutDialTime", SqlDbType.Int);
                parameterTransferOutDialTime.Direction = ParameterDirection.Input;
                parameterTransferOutDialTime.Value = this.TransferOutDialTime;

                SqlParameter parameterTransferOutConsultDuration = cmd.Parameters.Add("@TransferOutConsultDuration", SqlDbType.Int);
                parameterTransferOutConsultDuration.Direction = ParameterDirection.Input;
                parameterTransferOutConsultDuration.Value = this.TransferOutConsultDuration;

                SqlParameter parameterTransferOutConsultHoldCount = cmd.Parameters.Add("@TransferOutConsultHoldCount", SqlDbType.Int);
                parameterTransferOutConsultHoldCount.Direction = ParameterDirection.Input;
                parameterTransferOutConsultHoldCount.Value = this.TransferOutConsultHoldCount;

                SqlParameter parameterTransferOutConsultHoldDuration = cmd.Parameters.Add("@TransferOutConsultHoldDuration", SqlDbType.Int);
                parameterTransferOutConsultHoldDuration.Direction = ParameterDirection.Input;
                parameterTransferOutConsultHoldDuration.Value = this.TransferOutConsultHoldDuration;

                SqlParameter parameterTransferOutToDevice = cmd.Parameters.Add("@TransferOutToDevice", SqlDbType.NVarChar);
                parameterTransferOutToDevice.Direction = ParameterDirection.Input;
                // Same rule as DeviceID: empty text becomes DBNull, anything else is sent as
                // given.
                parameterTransferOutToDevice.Value = !string.IsNullOrEmpty(this.TransferOutToDevice.ToString()) ? this.TransferOutToDevice : (object)System.DBNull.Value;

                SqlParameter parameterTransferOutToQueue = cmd.Parameters.Add("@TransferOutToQueue", SqlDbType.NVarChar);
                parameterTransferOutToQueue.Direction = ParameterDirection.Input;
                // Same empty-to-NULL rule; a queue name such as "Q1" is sent as that text, while
                // the Init default is sent as NULL.
                parameterTransferOutToQueue.Value = !string.IsNullOrEmpty(this.TransferOutToQueue.ToString()) ? this.TransferOutToQueue : (object)System.DBNull.Value;

                // Bound as Bit, unlike TransferInWasSupervised, which is bound as Int.
                SqlParameter parameterTransferOutWasSupervised = cmd.Parameters.Add("@TransferOutWasSupervised", SqlDbType.Bit);
                parameterTransferOutWasSupervised.Direction = ParameterDirection.Input;
                // ToSqlBoolean maps 0 to false, any other integer to true and SqlInt32.Null to
                // SqlBoolean.Null. Example: the Init default 0 sends false, an assigned 3 sends
                // true.
                parameterTransferOutWasSupervised.Value = this.TransferOutWasSupervised.ToSqlBoolean();

                SqlParameter parameterTransferOutResultIsTransferred = cmd.Parameters.Add("@TransferOutResultIsTransferred", SqlDbType.Int);
                parameterTransferOutResultIsTransferred.Direction = ParameterDirection.Input;
                // Int, not Bit, so the exact integer assigned is what the procedure receives.
                parameterTransferOutResultIsTransferred.Value = this.TransferOutResultIsTransferred;

                SqlParameter parameterTransferOutResultIsConferenced = cmd.Parameters.Add("@TransferOutResultIsConferenced", SqlDbType.Int);
                parameterTransferOutResultIsConferenced.Direction = ParameterDirection.Input;
                parameterTransferOutResultIsConferenced.Value = this.TransferOutResultIsConferenced;

                SqlParameter parameterTransferInCount = cmd.Parameters.Add("@TransferInCount", SqlDbType.Int);
                parameterTransferInCount.Direction = ParameterDirection.Input;
                parameterTransferInCount.Value = this.TransferInCount;

                SqlParameter parameterTransferInConsultDuration = cmd.Parameters.Add("@TransferInConsultDuration", SqlDbType.Int);
                parameterTransferInConsultDuration.Direction = ParameterDirection.Input;
                parameterTransferInConsultDuration.Value = this.TransferInConsultDuration;

                SqlParameter parameterTransferInConsultHoldCount = cmd.Parameters.Add("@TransferInConsultHoldCount", SqlDbType.Int);
                parameterTransferInConsultHoldCount.Direction = ParameterDirection.Input;
                parameterTransferInConsultHoldCount.Value = this.TransferInConsultHoldCount;

                SqlParameter parameterTransferInConsultHoldDuration = cmd.Parameters.Add("@TransferInConsultHoldDuration", SqlDbType.Int);
                parameterTransferInConsultHoldDuration.Direction = ParameterDirection.Input;
                parameterTransferInConsultHoldDuration.Value = this.TransferInConsultHoldDuration;

                SqlParameter parameterTransferInFromDevice = cmd.Parameters.Add("@TransferInFromDevice", SqlDbType.NVarChar);
                parameterTransferInFromDevice.Direction = ParameterDirection.Input;
                // Empty-to-NULL rule again; the check uses the SqlString's text, so a value of
                // only spaces is not treated as empty.
                parameterTransferInFromDevice.Value = !string.IsNullOrEmpty(this.TransferInFromDevice.ToString()) ? this.TransferInFromDevice : (object)System.DBNull.Value;

                SqlParameter parameterTransferInWasComplete = cmd.Parameters.Add("@TransferInWasComplete", SqlDbType.Int);
                parameterTransferInWasComplete.Direction = ParameterDirection.Input;
                parameterTransferInWasComplete.Value = this.TransferInWasComplete;

                SqlParameter parameterTransferInWasSupervised = cmd.Parameters.Add("@TransferInWasSupervised", SqlDbType.Int);
                parameterTransferInWasSupervised.Direction = ParameterDirection.Input;
                // Bound as Int, so no conversion to boolean happens for the transfer-in
                // supervision value.
                parameterTransferInWasSupervised.Value = this.TransferInWasSupervised;

                SqlParameter parameterTransferInResultIsConference = cmd.Parameters.Add("@TransferInResultIsConference", SqlDbType.Int);
                parameterTransferInResultIsConference.Direction = ParameterDirection.Input;
                parameterTransferInResultIsConference.Value = this.TransferInResultIsConference;

                SqlParameter parameterConferenceInitiatorDuration = cmd.Parameters.Add("@ConferenceInitiatorDuration", SqlDbType.Int);
                parameterConferenceInitiatorDuration.Direction = ParameterDirection.Input;
                parameterConferenceInitiatorDuration.Value = this.ConferenceInitiatorDuration;

                SqlParameter parameterConferenceInitiatorHoldDuration = cmd.Parameters.Add("@ConferenceInitiatorHoldDuration", SqlDbType.Int);
                parameterConferenceInitiatorHoldDuration.Direction = ParameterDirection.Input;
                parameterConferenceInitiatorHoldDuration.Value = this.ConferenceInitiatorHoldDuration;

                SqlParameter parameterConferenceInitiatorCount = cmd.Parameters.Add("@ConferenceInitiatorCount", SqlDbType.Int);
                parameterConferenceInitiatorCount.Direction = ParameterDirection.Input;
                parameterConferenceInitiatorCount.Value = this.ConferenceInitiatorCount;

                SqlParameter parameterConferenceJoinCount = cmd.Parameters.Add("@ConferenceJoinCount", SqlDbType.Int);
                parameterConferenceJoinCount.Direction = ParameterDirection.Input;
                parameterConferenceJoinCount.Value = this.ConferenceJoinCount;

                SqlParameter parameterConferenceJoinDuration = cmd.Parameters.Add("@ConferenceJoinDuration", SqlDbType.Int);
                parameterConferenceJoinDuration.Direction = ParameterDirection.Input;
                parameterConferenceJoinDuration.Value = this.ConferenceJoinDuration;

                SqlParameter parameterConferenceJoinHoldDuration = cmd.Parameters.Add("@ConferenceJoinHoldDuration", SqlDbType.Int);
                parameterConferenceJoinHoldDuration.Direction = ParameterDirection.Input;
                parameterConferenceJoinHoldDuration.Value = this.ConferenceJoinHoldDuration;

                SqlParameter parameterDateKey = cmd.Parameters.Add("@DateKey", SqlDbType.Int);
                parameterDateKey.Direction = ParameterDirection.Input;
                parameterDateKey.Value = this.DateKey;

                SqlParameter parameterTimeKey = cmd.Parameters.Add("@TimeKey", SqlDbType.Int);
                parameterTimeKey.Direction = ParameterDirection.Input;
                parameterTimeKey.Value = this.TimeKey;

                // The SQL parameter is named @HangupTimeStamp with a lowercase u, while the
                // property is HangUpTimeStamp; the name string here is what the procedure sees.
                SqlParameter parameterHangupTimeStamp = cmd.Parameters.Add("@HangupTimeStamp", SqlDbType.DateTime);
                parameterHangupTimeStamp.Direction = ParameterDirection.Input;
                // The == on SqlDateTime returns a SqlBoolean, whose operator true drives the
                // conditional: MinValue gives true and sends DBNull; any other non-null timestamp
                // is sent as is; a null timestamp makes the comparison SqlBoolean.Null, which
                // counts as not true, so the null SqlDateTime itself is assigned.
                parameterHangupTimeStamp.Value = (HangUpTimeStamp == SqlDateTime.MinValue) ? System.DBNull.Value : (object)this.HangUpTimeStamp;

                SqlParameter parameterCompleteTimeStamp = cmd.Parameters.Add("@CompleteTimeStamp", SqlDbType.DateTime);
                parameterCompleteTimeStamp.Direction = ParameterDirection.Input;
                // Same comparison and three outcomes as HangUpTimeStamp: MinValue becomes DBNull,
                // other values pass through.
                parameterCompleteTimeStamp.Value = (CompleteTimeStamp == SqlDateTime.MinValue) ? System.DBNull.Value : (object)this.CompleteTimeStamp;

                SqlParameter parameterRingGroupRingAllCount = cmd.Parameters.Add("@RingGroupRingAllCount", SqlDbType.Int);
                parameterRingGroupRingAllCount.Direction = ParameterDirection.Input;
                parameterRingGroupRingAllCount.Value = this.RingGroupRingAllCount;

                SqlParameter parameterRingGroupRingAllRinging = cmd.Parameters.Add("@RingGroupRingAllRinging", SqlDbType.Int);
                parameterRingGroupRingAllRinging.Direction = ParameterDirection.Input;
                parameterRingGroupRingAllRinging.Value = this.RingGroupRingAllRinging;

                SqlParameter parameterJunk = cmd.Parameters.Add("@Junk", SqlDbType.Int);
                parameterJunk.Direction = ParameterDirection.Input;
                parameterJunk.Value = this.Junk;

                SqlParameter parameterNoReply = cmd.Parameters.Add("@NoReply", SqlDbType.Int);
                parameterNoReply.Direction = ParameterDirection.Input;
                parameterNoReply.Value = this.NoReply;

                SqlParameter parameterParked = cmd.Parameters.Add("@Parked", SqlDbType.Int);
                parameterParked.Direction = ParameterDirection.Input;
                parameterParked.Value = this.Parked;

                SqlParameter parameterPicked = cmd.Parameters.Add("@Picked", SqlDbType.Int);
                parameterPicked.Direction = ParameterDirection.Input;
                parameterPicked.Value = this.Picked;

                // The connection is opened only after every parameter has been built, so an error
                // in building never leaves a connection open, and the connection is held just for
                // the call.
                cn.Open();
                // ExecuteNonQuery returns the number of rows the procedure reports as affected; if
                // the procedure runs with SET NOCOUNT ON, the count comes back as -1.
                _recordsAffected = cmd.ExecuteNonQuery();
            } finally {
                // Close only when the connection actually reached Open; if Open itself threw, the
                // state is not Open and this step is skipped.
                if (cn.State == ConnectionState.Open) {
                    cn.Close();
                }

                // Disposal runs on both success and failure, releasing the connection back to the
                // pool and freeing the command.
                cn.Dispose();
                cmd.Dispose();
            }
        }

        public override string ToString()
        {
            // ToString only builds text and never runs it. The statement starts with set
            // dateformat mdy so that the MM/dd/yyyy timestamp literals written further down are
            // read month first by SQL Server.
            System.Text.StringBuilder commandText = new System.Text.StringBuilder("set dateformat mdy;exec [dbo].[proc_InsertUpdateDeviceFacts]");

            // Values are emitted by position, so this sequence has to follow the procedure's
            // declared parameter order. A null key writes the keyword null; otherwise the GUID
            // text is quoted, including the Init default.
            if (this.DeviceInteractionKey.IsNull) 
                commandText.Append(" null, ");
            else
                commandText.Append(string.Format(" '{0}',", this.DeviceInteractionKey.Value));

            if (this.InteractionKey.IsNull) 
                commandText.Append(" null, ");
            else
                commandText.Append(string.Format(" '{0}',", this.InteractionKey.Value));

            if (this.QueueInteractionKey.IsNull) 
                commandText.Append(" null, ");
            else
                commandText.Append(string.Format(" '{0}',", this.QueueInteractionKey.Value));

            // Numbers are written unquoted; a null NodeID writes null.
            if (this.NodeID.IsNull) 
                commandText.Append(" null, ");
            else
                commandText.Append(string.Format(" {0},", this.NodeID.Value));

            // Single quotes are doubled so the text stays one literal: a'b is written as 'a''b'.
            // The empty default is written as '', whereas Execute sends NULL for it.
            if (this.DeviceID.IsNull) 
                commandText.Append(" null, ");
            else
                commandText.Append(string.Format(" '{0}',", this.DeviceID.Value.Replace("'", "''")));

            // ACDRingingTime writes null when null, but from the next parameter on most integer
            // values write 0 when null instead.
            if (this.ACDRingingTime.IsNull) 
                commandText.Append(" null, ");
            else
                commandText.Append(string.Format(" {0},", this.ACDRingingTime.Value));

            // A null ACDCount is written as 0, so the script may show 0 where Execute would pass
            // the null SqlInt32 itself.
            if (this.ACDCount.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.ACDCount.Value));

            if (this.ACDDuration.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.ACDDuration.Value));

            if (this.ACDHoldCount.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.ACDHoldCount.Value));

            if (this.ACDHoldDuration.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.ACDHoldDuration.Value));

            if (this.CustomerHoldCount.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.CustomerHoldCount.Value));

            if (this.CustomerHoldDuration.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.CustomerHoldDuration.Value));

            if (this.ACDRequeueCount.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.ACDRequeueCount.Value));

            if (this.ACDRequeueTime.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.ACDRequeueTime.Value));

            if (this.ACDDeclineCount.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.ACDDeclineCount.Value));

            if (this.NonACDRingingTime.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.NonACDRingingTime.Value));

            if (this.NonACDCount.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.NonACDCount.Value));

            if (this.NonACDDuration.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.NonACDDuration.Value));

            if (this.NonACDHoldCount.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.NonACDHoldCount.Value));

            if (this.NonACDHoldDuration.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.NonACDHoldDuration.Value));

            if (this.OutCount.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.OutCount.Value));

            if (this.OutDialtime.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.OutDialtime.Value));

            if (this.OutDuration.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.OutDuration.Value));

            if (this.OutHoldCount.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.OutHoldCount.Value));

            if (this.OutHoldDuration.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.OutHoldDuration.Value));

            if (this.WorkTimerCount.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.WorkTimerCount.Value));

            if (this.WorkTimerDuration.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.WorkTimerDuration.Value));

            if (this.AbandonCount.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.AbandonCount.Value));

            if (this.AbandonDuration.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.AbandonDuration.Value));

            if (this.TransferOutCount.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.TransferOutCount.Value));

            if (this.TransferOutDialTime.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.TransferOutDialTime.Value));

            if (this.TransferOutConsultDuration.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.TransferOutConsultDuration.Value));

            if (this.TransferOutConsultHoldCount.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.TransferOutConsultHoldCount.Value));

            // One of the few integers in this run that writes null rather than 0 when null.
            if (this.TransferOutConsultHoldDuration.IsNull) 
                commandText.Append(" null, ");
            else
                commandText.Append(string.Format(" {0},", this.TransferOutConsultHoldDuration.Value));

            // Quote doubling as for DeviceID; a null value writes null, empty text writes ''.
            if (this.TransferOutToDevice.IsNull) 
                commandText.Append(" null, ");
            else
                commandText.Append(string.Format(" '{0}',", this.TransferOutToDevice.Value.Replace("'", "''")));

            if (this.TransferOutToQueue.IsNull) 
                commandText.Append(" null, ");
            else
                commandText.Append(string.Format(" '{0}',", this.TransferOutToQueue.Value.Replace("'", "''")));

            // The integer is written, not a bit literal; when the statement runs, SQL Server
            // converts the number to the bit parameter, 0 to 0 and any other value to 1.
            if (this.TransferOutWasSupervised.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.TransferOutWasSupervised.Value));

            if (this.TransferOutResultIsTransferred.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.TransferOutResultIsTransferred.Value));

            if (this.TransferOutResultIsConferenced.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.TransferOutResultIsConferenced.Value));

            // TransferInCount writes null when null, unlike its neighbours, which write 0.
            if (this.TransferInCount.IsNull) 
                commandText.Append(" null, ");
            else
                commandText.Append(string.Format(" {0},", this.TransferInCount.Value));

            if (this.TransferInConsultDuration.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.TransferInConsultDuration.Value));

            if (this.TransferInConsultHoldCount.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.TransferInConsultHoldCount.Value));

            if (this.TransferInConsultHoldDuration.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.TransferInConsultHoldDuration.Value));

            // Same quoting rule as the other text values.
            if (this.TransferInFromDevice.IsNull) 
                commandText.Append(" null, ");
            else
                commandText.Append(string.Format(" '{0}',", this.TransferInFromDevice.Value.Replace("'", "''")));

            if (this.TransferInWasComplete.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.TransferInWasComplete.Value));

            if (this.TransferInWasSupervised.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.TransferInWasSupervised.Value));

            if (this.TransferInResultIsConference.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.TransferInResultIsConference.Value));

            if (this.ConferenceInitiatorDuration.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.ConferenceInitiatorDuration.Value));

            if (this.ConferenceInitiatorHoldDuration.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.ConferenceInitiatorHoldDuration.Value));

            if (this.ConferenceInitiatorCount.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.ConferenceInitiatorCount.Value));

            if (this.ConferenceJoinCount.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.ConferenceJoinCount.Value));

            if (this.ConferenceJoinDuration.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.ConferenceJoinDuration.Value));

            if (this.ConferenceJoinHoldDuration.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.ConferenceJoinHoldDuration.Value));

            // A null DateKey writes 0, while a null TimeKey on the next line writes null.
            if (this.DateKey.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.DateKey.Value));

            if (this.TimeKey.IsNull) 
                commandText.Append(" null, ");
            else
                commandText.Append(string.Format(" {0},", this.TimeKey.Value));

            // Only a true null writes null here; the MinValue default from Init is not null and is
            // written as a literal, unlike Execute, which sends NULL for it. Invariant culture
            // keeps "/" and ":" fixed whatever the machine culture is, and HH gives 24-hour time,
            // so 2:05:09 PM becomes 14:05:09.
            if (this.HangUpTimeStamp.IsNull) 
                commandText.Append(" null, ");
            else
                commandText.Append(string.Format(" '{0}',", this.HangUpTimeStamp.Value.ToString("MM/dd/yyyy HH:mm:ss", 
                    System.Globalization.CultureInfo.InvariantCulture)));

            // Same formatting and MinValue behaviour as HangUpTimeStamp.
            if (this.CompleteTimeStamp.IsNull) 
                commandText.Append(" null, ");
            else
                commandText.Append(string.Format(" '{0}',", this.CompleteTimeStamp.Value.ToString("MM/dd/yyyy HH:mm:ss", 
                    System.Globalization.CultureInfo.InvariantCulture)));

            if (this.RingGroupRingAllCount.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.RingGroupRingAllCount.Value));

            if (this.RingGroupRingAllRinging.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.RingGroupRingAllRinging.Value));

            if (this.Junk.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.Junk.Value));

            if (this.NoReply.IsNull) 
                commandText.Append(" 0, ");
            else
                commandText.Append(string.Format(" {0},", this.NoReply.Value));

            // The null branch writes " 0," without a trailing space; the resulting text is still a
            // valid argument list.
            if (this.Parked.IsNull) 
                commandText.Append(" 0,");
            else
                commandText.Append(string.Format(" {0},", this.Parked.Value));

            // The last argument carries no comma, so the exec statement ends cleanly.
            if (this.Picked.IsNull) 
                commandText.Append(" 0 ");
            else
                commandText.Append(string.Format(" {0}", this.Picked.Value));

            // The returned text can be run as a script, but it reflects ToString's null and
            // default rules, not the exact NULL conversions Execute applies.
            return commandText.ToString();
        }

        /// <summary>
        /// One-call form: constructs an instance with the connection string, assigns every argument
        /// to the matching property and runs the instance Execute. The instance is discarded
        /// afterwards, so RecordsAffected is not returned to the caller, and any exception from
        /// Execute reaches the caller unchanged.
        /// </summary>
        public static void Execute(string connectionString, SqlGuid _DeviceInteractionKey, SqlGuid _InteractionKey, SqlGuid _QueueInteractionKey, SqlInt32 _NodeID, SqlString _DeviceID, SqlInt32 _ACDRingingTime, SqlInt32 _ACDCount, SqlInt32 _ACDDuration, SqlInt32 _ACDHoldCount, SqlInt32 _ACDHoldDuration, SqlInt32 _CustomerHoldCount, SqlInt32 _CustomerHoldDuration, SqlInt32 _ACDRequeueCount, SqlInt32 _ACDRequeueTime, SqlInt32 _ACDDeclineCount, SqlInt32 _NonACDRingingTime, SqlInt32 _NonACDCount, SqlInt32 _NonACDDuration, SqlInt32 _NonACDHoldCount, SqlInt32 _NonACDHoldDuration, SqlInt32 _OutCount, SqlInt32 _OutDialtime, SqlInt32 _OutDuration, SqlInt32 _OutHoldCount, SqlInt32 _OutHoldDuration, SqlInt32 _WorkTimerCount, SqlInt32 _WorkTimerDuration, SqlInt32 _AbandonCount, SqlInt32 _AbandonDuration, SqlInt32 _TransferOutCount, SqlInt32 _TransferOutDialTime, SqlInt32 _TransferOutConsultDuration, SqlInt32 _TransferOutConsultHoldCount, SqlInt32 _TransferOutConsultHoldDuration, SqlString _TransferOutToDevice, SqlString _TransferOutToQueue, SqlInt32 _TransferOutWasSupervised, SqlInt32 _TransferOutResultIsTransferred, SqlInt32 _TransferOutResultIsConferenced, SqlInt32 _TransferInCount, SqlInt32 _TransferInConsultDuration, SqlInt32 _TransferInConsultHoldCount, SqlInt32 _TransferInConsultHoldDuration, SqlString _TransferInFromDevice, SqlInt32 _TransferInWasComplete, SqlInt32 _TransferInWasSupervised, SqlInt32 _TransferInResultIsConference, SqlInt32 _ConferenceInitiatorDuration, SqlInt32 _ConferenceInitiatorHoldDuration, SqlInt32 _ConferenceInitiatorCount, SqlInt32 _ConferenceJoinCount, SqlInt32 _ConferenceJoinDuration, SqlInt32 _ConferenceJoinHoldDuration, SqlInt32 _DateKey, SqlInt32 _TimeKey, SqlDateTime _HangupTimeStamp, SqlDateTime _CompleteTimeStamp, SqlInt32 _RingGroupRingAllCount, SqlInt32 _RingGroupRingAllRinging, SqlInt32 _Junk, SqlInt32 _NoReply, SqlInt32 _Parked, SqlInt32 _Picked)
        {
            // Init has already set the defaults, but each of them is overwritten below, so passing
            // SqlInt32.Null or SqlString.Null for an argument leaves that property null rather
            // than 0 or empty.
            Cmd_proc_InsertUpdateDeviceFacts command = new Cmd_proc_InsertUpdateDeviceFacts(connectionString);

            command.DeviceInteractionKey = _DeviceInteractionKey;
            command.InteractionKey = _InteractionKey;
            command.QueueInteractionKey = _QueueInteractionKey;
            command.NodeID = _NodeID;
            // Passing empty text still results in NULL at the procedure, because the instance
            // Execute applies its empty-to-DBNull rule.
            command.DeviceID = _DeviceID;
            command.ACDRingingTime = _ACDRingingTime;
            command.ACDCount = _ACDCount;
            command.ACDDuration = _ACDDuration;
            command.ACDHoldCount = _ACDHoldCount;
            command.ACDHoldDuration = _ACDHoldDuration;
            command.CustomerHoldCount = _CustomerHoldCount;
            command.CustomerHoldDuration = _CustomerHoldDuration;
            command.ACDRequeueCount = _ACDRequeueCount;
            command.ACDRequeueTime = _ACDRequeueTime;
            command.ACDDeclineCount = _ACDDeclineCount;
            command.NonACDRingingTime = _NonACDRingingTime;
            command.NonACDCount = _NonACDCount;
            command.NonACDDuration = _NonACDDuration;
            command.NonACDHoldCount = _NonACDHoldCount;
            command.NonACDHoldDuration = _NonACDHoldDuration;
            command.OutCount = _OutCount;
            command.OutDialtime = _OutDialtime;
            command.OutDuration = _OutDuration;
            command.OutHoldCount = _OutHoldCount;
            command.OutHoldDuration = _OutHoldDuration;
            command.WorkTimerCount = _WorkTimerCount;
            command.WorkTimerDuration = _WorkTimerDuration;
            command.AbandonCount = _AbandonCount;
            command.AbandonDuration = _AbandonDuration;
            command.TransferOutCount = _TransferOutCount;
            command.TransferOutDialTime = _TransferOutDialTime;
            command.TransferOutConsultDuration = _TransferOutConsultDuration;
            command.TransferOutConsultHoldCount = _TransferOutConsultHoldCount;
            command.TransferOutConsultHoldDuration = _TransferOutConsultHoldDuration;
            command.TransferOutToDevice = _TransferOutToDevice;
            command.TransferOutToQueue = _TransferOutToQueue;
            // The integer passed here is converted to a bit inside the instance Execute, so 0
            // sends false and any other value true.
            command.TransferOutWasSupervised = _TransferOutWasSupervised;
            command.TransferOutResultIsTransferred = _TransferOutResultIsTransferred;
            command.TransferOutResultIsConferenced = _TransferOutResultIsConferenced;
            command.TransferInCount = _TransferInCount;
            command.TransferInConsultDuration = _TransferInConsultDuration;
            command.TransferInConsultHoldCount = _TransferInConsultHoldCount;
            command.TransferInConsultHoldDuration = _TransferInConsultHoldDuration;
            command.TransferInFromDevice = _TransferInFromDevice;
            command.TransferInWasComplete = _TransferInWasComplete;
            command.TransferInWasSupervised = _TransferInWasSupervised;
            command.TransferInResultIsConference = _TransferInResultIsConference;
            command.ConferenceInitiatorDuration = _ConferenceInitiatorDuration;
            command.ConferenceInitiatorHoldDuration = _ConferenceInitiatorHoldDuration;
            command.ConferenceInitiatorCount = _ConferenceInitiatorCount;
            command.ConferenceJoinCount = _ConferenceJoinCount;
            command.ConferenceJoinDuration = _ConferenceJoinDuration;
            command.ConferenceJoinHoldDuration = _ConferenceJoinHoldDuration;
            command.DateKey = _DateKey;
            command.TimeKey = _TimeKey;
            // The argument spelled _HangupTimeStamp feeds the HangUpTimeStamp property; passing
            // SqlDateTime.MinValue results in NULL at the procedure.
            command.HangUpTimeStamp = _HangupTimeStamp;
            // Same MinValue-to-NULL behaviour applies to the completion timestamp.
            command.CompleteTimeStamp = _CompleteTimeStamp;
            command.RingGroupRingAllCount = _RingGroupRingAllCount;
            command.RingGroupRingAllRinging = _RingGroupRingAllRinging;
            command.Junk = _Junk;
            command.NoReply = _NoReply;
            command.Parked = _Parked;
            command.Picked = _Picked;
            // Runs on a fresh connection opened and disposed inside the instance Execute; nothing
            // from this call survives once the method returns.
            command.Execute();
        }
    }
}
