/*
 * Builds the set of SQL commands that synchronize the tblConfig_Queue table through a
 * Microsoft.Synchronization.Data.Server.SyncAdapter. Rows sent by a client are written with the
 * insert, update and delete commands. Two conflict lookups re-read a single row by key. Three
 * incremental selects return rows created, modified or deleted inside an anchor window, leaving
 * out changes made by the requesting client. The delete command records each removal in
 * tblConfig_DeleteTracking, and the conflict and incremental delete selects read it back, so all
 * three depend on the same table-name literal and key column. Every @sync_ parameter is declared
 * without a source column, so its value has to come from the synchronization runtime rather than
 * from a row.
 */
using System;


using System.Data;

using System.Data.SqlClient;




namespace jaltaRen.DataAccess

{
    /// <summary>

    /// Configures the SyncAdapters used by the SQLServer Provider to synchronize tblConfig_Queue with the Server.

    /// </summary>

    public partial class SyncAdapters

    {

        

		/// <summary>
		/// Each call returns a newly built adapter whose eight commands all use plain text SQL; no
		/// connection or transaction is attached here, so the caller or the provider that receives
		/// the adapter must supply one before any command runs.
		/// </summary>
		public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_QueueAdapter()

		{

			// A fresh adapter per call means command and parameter objects are never shared
			// between callers, so one caller's parameter values cannot leak into another's.
			Microsoft.Synchronization.Data.Server.SyncAdapter syncQueryCommands = new Microsoft.Synchronization.Data.Server.SyncAdapter();





			// All eight command objects are created before any CommandText or Parameters
			// assignment below, because those later lines dereference them and would throw
			// NullReferenceException on a missing command.
			syncQueryCommands.InsertCommand = new SqlCommand();

			syncQueryCommands.UpdateCommand = new SqlCommand();

			syncQueryCommands.DeleteCommand = new SqlCommand();

			syncQueryCommands.SelectConflictDeletedRowsCommand = new SqlCommand();

			syncQueryCommands.SelectConflictUpdatedRowsCommand = new SqlCommand();

			syncQueryCommands.SelectIncrementalInsertsCommand = new SqlCommand();

			syncQueryCommands.SelectIncrementalDeletesCommand = new SqlCommand();

			syncQueryCommands.SelectIncrementalUpdatesCommand = new SqlCommand();

			// The same table name appears as a string literal inside the delete-tracking SQL
			// further down, so renaming the table means changing this value and every one of those
			// literals together.
			syncQueryCommands.TableName = "tblConfig_Queue";

			//Insert Command

			syncQueryCommands.InsertCommand.CommandText = "INSERT INTO [tblConfig_Queue] ([Pkey], [Name], [Reporting], [Last_Modified], [Short_Abd], [Short_Talk], [Service_Level], [Dialable], [Auto_Programmed], [ServiceLevelGoalPercentage], [FKNode], [FKBusinessHourProfileForRealTimeAndReporting], [GenerateRealTimeStatsDuringBusHoursOnly], [Priority], [Interflow], [InterflowTimeSeconds], [InterflowDirectoryNumber], [AllowOverflowToInterflowBeforeTimeOut], [UnavailableAnswerPointDirectoryNumber], [RealTimeEventsEnabled], [ExistsOnPBX], [LastModifiedIdentity], [InterflowEnabled], [isActive], [IsRealTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsEnabledForMitai], [IncludeWorkTimer], [IsClassificationCodeMandatory], [WrapUpTimerValue], [IsWrapUpTimeEnabled], [ClassificationCodeCancelsWorkTimer], [CreatedByClientId], [ModifiedByClientId], [FKQueueDestinationAbandon], [FKCallbackQueueCondition], [EnableQueueForWebCallbacks], [CallbackQueueConditionData], [FKOutboundCallbackWorkflowAbandon], [FKInQueueRoutingWorkflow], [EnableQueueControl], [FKQueueControlPlan], [FKQueueControlSchedule], [QueueType], [IsReseizeTimeEnabled], [ReseizeTimerValue], [FKAgentWorkflow], [FKMusicOnHoldPlaylist], [FKMediaWorkflow], [IsAgentAutoAnswerEnabled], [FKHPiQWorkflow]) VALUES (@Pkey, @Name, @Reporting, @Last_Modified, @Short_Abd, @Short_Talk, @Service_Level, @Dialable, @Auto_Programmed, @ServiceLevelGoalPercentage, @FKNode, @FKBusinessHourProfileForRealTimeAndReporting, @GenerateRealTimeStatsDuringBusHoursOnly, @Priority, @Interflow, @InterflowTimeSeconds, @InterflowDirectoryNumber, @AllowOverflowToInterflowBeforeTimeOut, @UnavailableAnswerPointDirectoryNumber, @RealTimeEventsEnabled, @ExistsOnPBX, @LastModifiedIdentity, @InterflowEnabled, @isActive, @IsRealTime, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @IsEnabledForMitai, @IncludeWorkTimer, @IsClassificationCodeMandatory, @WrapUpTimerValue, @IsWrapUpTimeEnabled, @ClassificationCodeCancelsWorkTimer, @sync_client_id, @ModifiedByClientId, @FKQueueDestinationAbandon, @FKCallbackQueueCondition, @EnableQueueForWebCallbacks, @CallbackQueueConditionData, @FKOutboundCallbackWorkflowAbandon, @FKInQueueRoutingWorkflow, @EnableQueueControl, @FKQueueControlPlan, @FKQueueControlSchedule, @QueueType, @IsReseizeTimeEnabled, @ReseizeTimerValue, @FKAgentWorkflow, @FKMusicOnHoldPlaylist, @FKMediaWorkflow, @IsAgentAutoAnswerEnabled, @FKHPiQWorkflow) SET @sync_row_count = @@rowcount;";

			// Two columns are stamped in the INSERT rather than copied from the row:
			// CreatedByClientId takes @sync_client_id, so the new row is marked with the client
			// that sent it, and SelectIncrementalInsertsCommand uses that mark to avoid sending
			// the row back to the same client. The trailing SET copies @@rowcount into the output
			// parameter, giving 1 when the row was written.
			syncQueryCommands.InsertCommand.CommandType = CommandType.Text;

			// The four-argument constructor takes the parameter name, SQL type, size and source
			// column, and the source column is the DataRow column the value is read from.
			// SqlClient binds parameters by name, so their order here does not have to follow the
			// column order in the SQL text.
			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 10, "Reporting"));

			// Size is irrelevant for fixed-length types such as DateTime, Int and
			// UniqueIdentifier. A DateTime parameter accepts only the SQL Server datetime range,
			// so row values before 1753 fail conversion.
			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@Short_Abd", SqlDbType.Int, 4, "Short_Abd"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@Short_Talk", SqlDbType.Int, 4, "Short_Talk"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@Service_Level", SqlDbType.Int, 4, "Service_Level"));

			// A size of -1 declares the parameter as nvarchar(max), so Dialable is not truncated
			// at any fixed length.
			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@Dialable", SqlDbType.NVarChar, -1, "Dialable"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));

			// SmallInt holds only -32768 to 32767, so a larger value in the
			// ServiceLevelGoalPercentage column fails when the command runs.
			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@ServiceLevelGoalPercentage", SqlDbType.SmallInt, 2, "ServiceLevelGoalPercentage"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@FKBusinessHourProfileForRealTimeAndReporting", SqlDbType.UniqueIdentifier, 16, "FKBusinessHourProfileForRealTimeAndReporting"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@GenerateRealTimeStatsDuringBusHoursOnly", SqlDbType.Bit, 1, "GenerateRealTimeStatsDuringBusHoursOnly"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@Priority", SqlDbType.Int, 4, "Priority"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@Interflow", SqlDbType.Bit, 1, "Interflow"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@InterflowTimeSeconds", SqlDbType.Int, 4, "InterflowTimeSeconds"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@InterflowDirectoryNumber", SqlDbType.NVarChar, 250, "InterflowDirectoryNumber"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@AllowOverflowToInterflowBeforeTimeOut", SqlDbType.Bit, 1, "AllowOverflowToInterflowBeforeTimeOut"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@UnavailableAnswerPointDirectoryNumber", SqlDbType.NVarChar, 250, "UnavailableAnswerPointDirectoryNumber"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@RealTimeEventsEnabled", SqlDbType.Bit, 1, "RealTimeEventsEnabled"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@ExistsOnPBX", SqlDbType.Bit, 1, "ExistsOnPBX"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@LastModifiedIdentity", SqlDbType.NVarChar, 255, "LastModifiedIdentity"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@InterflowEnabled", SqlDbType.Bit, 1, "InterflowEnabled"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@isActive", SqlDbType.Bit, 1, "isActive"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@IsRealTime", SqlDbType.Bit, 1, "IsRealTime"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@IsEnabledForMitai", SqlDbType.Bit, 1, "IsEnabledForMitai"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@IncludeWorkTimer", SqlDbType.Bit, 1, "IncludeWorkTimer"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@IsClassificationCodeMandatory", SqlDbType.Bit, 1, "IsClassificationCodeMandatory"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@WrapUpTimerValue", SqlDbType.Int, 4, "WrapUpTimerValue"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@IsWrapUpTimeEnabled", SqlDbType.Bit, 1, "IsWrapUpTimeEnabled"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@ClassificationCodeCancelsWorkTimer", SqlDbType.Bit, 1, "ClassificationCodeCancelsWorkTimer"));

			// ModifiedByClientId is taken from the row on insert. CreatedByClientId has no
			// row-bound parameter in this command because the SQL fills it from @sync_client_id.
			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@FKQueueDestinationAbandon", SqlDbType.UniqueIdentifier, 16, "FKQueueDestinationAbandon"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@FKCallbackQueueCondition", SqlDbType.UniqueIdentifier, 16, "FKCallbackQueueCondition"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@EnableQueueForWebCallbacks", SqlDbType.Bit, 1, "EnableQueueForWebCallbacks"));

			// 1073741823 is 2^30 - 1, the largest character count an ntext value can hold.
			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@CallbackQueueConditionData", SqlDbType.NText, 1073741823, "CallbackQueueConditionData"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@FKOutboundCallbackWorkflowAbandon", SqlDbType.UniqueIdentifier, 16, "FKOutboundCallbackWorkflowAbandon"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@FKInQueueRoutingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKInQueueRoutingWorkflow"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@EnableQueueControl", SqlDbType.Bit, 1, "EnableQueueControl"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@FKQueueControlPlan", SqlDbType.UniqueIdentifier, 16, "FKQueueControlPlan"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@FKQueueControlSchedule", SqlDbType.UniqueIdentifier, 16, "FKQueueControlSchedule"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@QueueType", SqlDbType.Int, 4, "QueueType"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@IsReseizeTimeEnabled", SqlDbType.Bit, 1, "IsReseizeTimeEnabled"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@ReseizeTimerValue", SqlDbType.Int, 4, "ReseizeTimerValue"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@FKAgentWorkflow", SqlDbType.UniqueIdentifier, 16, "FKAgentWorkflow"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@FKMusicOnHoldPlaylist", SqlDbType.UniqueIdentifier, 16, "FKMusicOnHoldPlaylist"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@FKMediaWorkflow", SqlDbType.UniqueIdentifier, 16, "FKMediaWorkflow"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@IsAgentAutoAnswerEnabled", SqlDbType.Bit, 1, "IsAgentAutoAnswerEnabled"));

			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@FKHPiQWorkflow", SqlDbType.UniqueIdentifier, 16, "FKHPiQWorkflow"));

			// Declared with no size and no source column, so its value is not taken from the row
			// and must be set on the parameter before execution.
			syncQueryCommands.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));

			// Output parameter that receives @@rowcount from the SQL text, so the caller can tell
			// whether the insert wrote a row (1) or not (0).
			SqlParameter param = new SqlParameter("@sync_row_count", SqlDbType.Int);

			param.Direction = ParameterDirection.Output;

			syncQueryCommands.InsertCommand.Parameters.Add(param);

			//Update Command

			syncQueryCommands.UpdateCommand.CommandText = "UPDATE [tblConfig_Queue] SET [Name] = @Name, [Reporting] = @Reporting, [Last_Modified] = @Last_Modified, [Short_Abd] = @Short_Abd, [Short_Talk] = @Short_Talk, [Service_Level] = @Service_Level, [Dialable] = @Dialable, [Auto_Programmed] = @Auto_Programmed, [ServiceLevelGoalPercentage] = @ServiceLevelGoalPercentage, [FKNode] = @FKNode, [FKBusinessHourProfileForRealTimeAndReporting] = @FKBusinessHourProfileForRealTimeAndReporting, [GenerateRealTimeStatsDuringBusHoursOnly] = @GenerateRealTimeStatsDuringBusHoursOnly, [Priority] = @Priority, [Interflow] = @Interflow, [InterflowTimeSeconds] = @InterflowTimeSeconds, [InterflowDirectoryNumber] = @InterflowDirectoryNumber, [AllowOverflowToInterflowBeforeTimeOut] = @AllowOverflowToInterflowBeforeTimeOut, [UnavailableAnswerPointDirectoryNumber] = @UnavailableAnswerPointDirectoryNumber, [RealTimeEventsEnabled] = @RealTimeEventsEnabled, [ExistsOnPBX] = @ExistsOnPBX, [LastModifiedIdentity] = @LastModifiedIdentity, [InterflowEnabled] = @InterflowEnabled, [isActive] = @isActive, [IsRealTime] = @IsRealTime, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [IsEnabledForMitai] = @IsEnabledForMitai, [IncludeWorkTimer] = @IncludeWorkTimer, [IsClassificationCodeMandatory] = @IsClassificationCodeMandatory, [WrapUpTimerValue] = @WrapUpTimerValue, [IsWrapUpTimeEnabled] = @IsWrapUpTimeEnabled, [ClassificationCodeCancelsWorkTimer] = @ClassificationCodeCancelsWorkTimer, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [FKQueueDestinationAbandon] = @FKQueueDestinationAbandon, [FKCallbackQueueCondition] = @FKCallbackQueueCondition, [EnableQueueForWebCallbacks] = @EnableQueueForWebCallbacks, [CallbackQueueConditionData] = @CallbackQueueConditionData, [FKOutboundCallbackWorkflowAbandon] = @FKOutboundCallbackWorkflowAbandon, [FKInQueueRoutingWorkflow] = @FKInQueueRoutingWorkflow, [EnableQueueControl] = @EnableQueueControl, [FKQueueControlPlan] = @FKQueueControlPlan, [FKQueueControlSchedule] = @FKQueueControlSchedule, [QueueType] = @QueueType, [IsReseizeTimeEnabled] = @IsReseizeTimeEnabled, [ReseizeTimerValue] = @ReseizeTimerValue, [FKAgentWorkflow] = @FKAgentWorkflow, [FKMusicOnHoldPlaylist] = @FKMusicOnHoldPlaylist, [FKMediaWorkflow] = @FKMediaWorkflow, [IsAgentAutoAnswerEnabled] = @IsAgentAutoAnswerEnabled, [FKHPiQWorkflow] = @FKHPiQWorkflow WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";

			// The UPDATE matches by Pkey and applies only when @sync_force_write = 1 or the stored
			// ModifiedOn is at or before @sync_last_received_anchor. For example, with an anchor
			// of 10:00 and a stored ModifiedOn of 10:05, nothing is updated and @sync_row_count is
			// 0 unless force write is set. Pkey appears only in the WHERE clause,
			// ModifiedByClientId is stamped with @sync_client_id, and ModifiedOn is copied from
			// the incoming row.
			syncQueryCommands.UpdateCommand.CommandType = CommandType.Text;

			// @Pkey is used only to locate the row. The key itself is never rewritten by this
			// command.
			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 10, "Reporting"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@Short_Abd", SqlDbType.Int, 4, "Short_Abd"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@Short_Talk", SqlDbType.Int, 4, "Short_Talk"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@Service_Level", SqlDbType.Int, 4, "Service_Level"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@Dialable", SqlDbType.NVarChar, -1, "Dialable"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@ServiceLevelGoalPercentage", SqlDbType.SmallInt, 2, "ServiceLevelGoalPercentage"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@FKBusinessHourProfileForRealTimeAndReporting", SqlDbType.UniqueIdentifier, 16, "FKBusinessHourProfileForRealTimeAndReporting"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@GenerateRealTimeStatsDuringBusHoursOnly", SqlDbType.Bit, 1, "GenerateRealTimeStatsDuringBusHoursOnly"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@Priority", SqlDbType.Int, 4, "Priority"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@Interflow", SqlDbType.Bit, 1, "Interflow"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@InterflowTimeSeconds", SqlDbType.Int, 4, "InterflowTimeSeconds"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@InterflowDirectoryNumber", SqlDbType.NVarChar, 250, "InterflowDirectoryNumber"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@AllowOverflowToInterflowBeforeTimeOut", SqlDbType.Bit, 1, "AllowOverflowToInterflowBeforeTimeOut"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@UnavailableAnswerPointDirectoryNumber", SqlDbType.NVarChar, 250, "UnavailableAnswerPointDirectoryNumber"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@RealTimeEventsEnabled", SqlDbType.Bit, 1, "RealTimeEventsEnabled"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@ExistsOnPBX", SqlDbType.Bit, 1, "ExistsOnPBX"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@LastModifiedIdentity", SqlDbType.NVarChar, 255, "LastModifiedIdentity"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@InterflowEnabled", SqlDbType.Bit, 1, "InterflowEnabled"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@isActive", SqlDbType.Bit, 1, "isActive"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@IsRealTime", SqlDbType.Bit, 1, "IsRealTime"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));

			// The incoming ModifiedOn overwrites the stored value, so the next anchor comparison
			// for this row works against the client's timestamp.
			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@IsEnabledForMitai", SqlDbType.Bit, 1, "IsEnabledForMitai"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@IncludeWorkTimer", SqlDbType.Bit, 1, "IncludeWorkTimer"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@IsClassificationCodeMandatory", SqlDbType.Bit, 1, "IsClassificationCodeMandatory"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@WrapUpTimerValue", SqlDbType.Int, 4, "WrapUpTimerValue"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@IsWrapUpTimeEnabled", SqlDbType.Bit, 1, "IsWrapUpTimeEnabled"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@ClassificationCodeCancelsWorkTimer", SqlDbType.Bit, 1, "ClassificationCodeCancelsWorkTimer"));

			// Unlike the insert, CreatedByClientId is copied from the row here. ModifiedByClientId
			// has no row-bound parameter because the SQL sets it from @sync_client_id.
			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueueDestinationAbandon", SqlDbType.UniqueIdentifier, 16, "FKQueueDestinationAbandon"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@FKCallbackQueueCondition", SqlDbType.UniqueIdentifier, 16, "FKCallbackQueueCondition"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@EnableQueueForWebCallbacks", SqlDbType.Bit, 1, "EnableQueueForWebCallbacks"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@CallbackQueueConditionData", SqlDbType.NText, 1073741823, "CallbackQueueConditionData"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@FKOutboundCallbackWorkflowAbandon", SqlDbType.UniqueIdentifier, 16, "FKOutboundCallbackWorkflowAbandon"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@FKInQueueRoutingWorkflow", SqlDbType.UniqueIdentifier, 16, "FKInQueueRoutingWorkflow"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@EnableQueueControl", SqlDbType.Bit, 1, "EnableQueueControl"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueueControlPlan", SqlDbType.UniqueIdentifier, 16, "FKQueueControlPlan"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@FKQueueControlSchedule", SqlDbType.UniqueIdentifier, 16, "FKQueueControlSchedule"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@QueueType", SqlDbType.Int, 4, "QueueType"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@IsReseizeTimeEnabled", SqlDbType.Bit, 1, "IsReseizeTimeEnabled"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@ReseizeTimerValue", SqlDbType.Int, 4, "ReseizeTimerValue"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@FKAgentWorkflow", SqlDbType.UniqueIdentifier, 16, "FKAgentWorkflow"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@FKMusicOnHoldPlaylist", SqlDbType.UniqueIdentifier, 16, "FKMusicOnHoldPlaylist"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@FKMediaWorkflow", SqlDbType.UniqueIdentifier, 16, "FKMediaWorkflow"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@IsAgentAutoAnswerEnabled", SqlDbType.Bit, 1, "IsAgentAutoAnswerEnabled"));

			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@FKHPiQWorkflow", SqlDbType.UniqueIdentifier, 16, "FKHPiQWorkflow"));

			// This value is written into ModifiedByClientId, and SelectIncrementalUpdatesCommand
			// later excludes rows with that value for the same client.
			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));

			// When this is 1, the ModifiedOn comparison is skipped and the incoming values
			// overwrite the stored row regardless of when it last changed.
			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));

			// This is the upper bound for the stored ModifiedOn. A row changed on the server after
			// this point is left untouched and reported as 0 rows.
			syncQueryCommands.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));

			// A separate output parameter object is needed for each command because a SqlParameter
			// can belong to only one SqlParameterCollection; reusing the earlier one throws
			// ArgumentException.
			SqlParameter param2 = new SqlParameter("@sync_row_count", SqlDbType.Int);

			param2.Direction = ParameterDirection.Output;

			syncQueryCommands.UpdateCommand.Parameters.Add(param2);

			//Delete Command

			syncQueryCommands.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Queue] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_Queue') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_Queue', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_Queue') AND ([DeletedRecordId1] = @Pkey) END END";

			// @sync_row_count is taken right after the DELETE, so it reflects only the removed
			// queue row. The delete-tracking statements that follow do not change it. The tracking
			// upsert runs only when the DELETE removed a row. It keeps at most one tracking
			// entry per key for this table, overwriting DeletedByClientId when an entry already
			// exists. DeletedOn is set from its default in both cases.
			syncQueryCommands.DeleteCommand.CommandType = CommandType.Text;

			// Only the key comes from the row. The row's other column values play no part in the
			// delete, which uses only the key and the two sync values.
			syncQueryCommands.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			// This value is stored as DeletedByClientId in the tracking table, and
			// SelectIncrementalDeletesCommand uses it to avoid reporting the delete back to the
			// client that made it.
			syncQueryCommands.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));

			syncQueryCommands.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));

			// The delete uses the same guard as the update: a row modified on the server after
			// this anchor is kept unless @sync_force_write is 1, and the tracking upsert is then
			// skipped because the row count is 0.
			syncQueryCommands.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));

			// Receives the count from the DELETE alone, so 0 means no row was removed, either
			// because the key was absent or because the anchor guard blocked it.
			SqlParameter param3 = new SqlParameter("@sync_row_count", SqlDbType.Int);

			param3.Direction = ParameterDirection.Output;

			syncQueryCommands.DeleteCommand.Parameters.Add(param3);



			// Conflict lookups select a row by Pkey, either from the tracking table or from
			// tblConfig_Queue. Incremental selects use a window that excludes its lower bound and
			// includes its upper bound: with anchors 10:00 and 11:00, a row with CreatedOn at
			// 10:30 is returned as an insert, but one created at 10:00 is not. Deletes are
			// returned only when @sync_initialized = 1, so a first sync gets none, and
			// DeletedRecordId1 is aliased to Pkey to match the table key. An update is returned
			// only if the row was created at or before the lower anchor, or was created by this
			// client and last modified by another. This keeps rows created inside the window out
			// of the update set for other clients, since they already arrive as inserts. Each
			// client-id filter adds an IS NULL test, because a NULL id compared with <> is not
			// true and the row would otherwise be dropped.
			syncQueryCommands.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Queue') AND ([DeletedRecordId1] = @Pkey)"; syncQueryCommands.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text; syncQueryCommands.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));syncQueryCommands.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Last_Modified], [Short_Abd], [Short_Talk], [Service_Level], [Dialable], [Auto_Programmed], [ServiceLevelGoalPercentage], [FKNode], [FKBusinessHourProfileForRealTimeAndReporting], [GenerateRealTimeStatsDuringBusHoursOnly], [Priority], [Interflow], [InterflowTimeSeconds], [InterflowDirectoryNumber], [AllowOverflowToInterflowBeforeTimeOut], [UnavailableAnswerPointDirectoryNumber], [RealTimeEventsEnabled], [ExistsOnPBX], [LastModifiedIdentity], [InterflowEnabled], [isActive], [IsRealTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsEnabledForMitai], [IncludeWorkTimer], [IsClassificationCodeMandatory], [WrapUpTimerValue], [IsWrapUpTimeEnabled], [ClassificationCodeCancelsWorkTimer], [CreatedByClientId], [ModifiedByClientId], [FKQueueDestinationAbandon], [FKCallbackQueueCondition], [EnableQueueForWebCallbacks], [CallbackQueueConditionData], [FKOutboundCallbackWorkflowAbandon], [FKInQueueRoutingWorkflow], [EnableQueueControl], [FKQueueControlPlan], [FKQueueControlSchedule], [QueueType], [IsReseizeTimeEnabled], [ReseizeTimerValue], [FKAgentWorkflow], [FKMusicOnHoldPlaylist], [FKMediaWorkflow], [IsAgentAutoAnswerEnabled], [FKHPiQWorkflow] FROM tblConfig_Queue WHERE ([Pkey] = @Pkey)"; syncQueryCommands.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text; syncQueryCommands.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));syncQueryCommands.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Last_Modified], [Short_Abd], [Short_Talk], [Service_Level], [Dialable], [Auto_Programmed], [ServiceLevelGoalPercentage], [FKNode], [FKBusinessHourProfileForRealTimeAndReporting], [GenerateRealTimeStatsDuringBusHoursOnly], [Priority], [Interflow], [InterflowTimeSeconds], [InterflowDirectoryNumber], [AllowOverflowToInterflowBeforeTimeOut], [UnavailableAnswerPointDirectoryNumber], [RealTimeEventsEnabled], [ExistsOnPBX], [LastModifiedIdentity], [InterflowEnabled], [isActive], [IsRealTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsEnabledForMitai], [IncludeWorkTimer], [IsClassificationCodeMandatory], [WrapUpTimerValue], [IsWrapUpTimeEnabled], [ClassificationCodeCancelsWorkTimer], [CreatedByClientId], [ModifiedByClientId], [FKQueueDestinationAbandon], [FKCallbackQueueCondition], [EnableQueueForWebCallbacks], [CallbackQueueConditionData], [FKOutboundCallbackWorkflowAbandon], [FKInQueueRoutingWorkflow], [EnableQueueControl], [FKQueueControlPlan], [FKQueueControlSchedule], [QueueType], [IsReseizeTimeEnabled], [ReseizeTimerValue], [FKAgentWorkflow], [FKMusicOnHoldPlaylist], [FKMediaWorkflow], [IsAgentAutoAnswerEnabled], [FKHPiQWorkflow] FROM tblConfig_Queue WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))"; syncQueryCommands.SelectIncrementalInsertsCommand.CommandType = CommandType.Text; syncQueryCommands.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));syncQueryCommands.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));syncQueryCommands.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));syncQueryCommands.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Queue') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)"; syncQueryCommands.SelectIncrementalDeletesCommand.CommandType = CommandType.Text; syncQueryCommands.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));syncQueryCommands.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));syncQueryCommands.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));syncQueryCommands.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));syncQueryCommands.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Last_Modified], [Short_Abd], [Short_Talk], [Service_Level], [Dialable], [Auto_Programmed], [ServiceLevelGoalPercentage], [FKNode], [FKBusinessHourProfileForRealTimeAndReporting], [GenerateRealTimeStatsDuringBusHoursOnly], [Priority], [Interflow], [InterflowTimeSeconds], [InterflowDirectoryNumber], [AllowOverflowToInterflowBeforeTimeOut], [UnavailableAnswerPointDirectoryNumber], [RealTimeEventsEnabled], [ExistsOnPBX], [LastModifiedIdentity], [InterflowEnabled], [isActive], [IsRealTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsEnabledForMitai], [IncludeWorkTimer], [IsClassificationCodeMandatory], [WrapUpTimerValue], [IsWrapUpTimeEnabled], [ClassificationCodeCancelsWorkTimer], [CreatedByClientId], [ModifiedByClientId], [FKQueueDestinationAbandon], [FKCallbackQueueCondition], [EnableQueueForWebCallbacks], [CallbackQueueConditionData], [FKOutboundCallbackWorkflowAbandon], [FKInQueueRoutingWorkflow], [EnableQueueControl], [FKQueueControlPlan], [FKQueueControlSchedule], [QueueType], [IsReseizeTimeEnabled], [ReseizeTimerValue], [FKAgentWorkflow], [FKMusicOnHoldPlaylist], [FKMediaWorkflow], [IsAgentAutoAnswerEnabled], [FKHPiQWorkflow] FROM tblConfig_Queue WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))"; syncQueryCommands.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text; syncQueryCommands.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));syncQueryCommands.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));syncQueryCommands.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));

			// The adapter is returned with no connection attached. All of its parameter values
			// except the fixed types and sizes are set later, per row or per sync session.
			return syncQueryCommands;

		}
	}
}
