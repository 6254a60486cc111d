/*
 * Builds a SqlDataAdapter that loads the whole tblConfig_Queue table into a DataTable and writes
 * that table's row changes back under the caller's connection and transaction. One static method
 * creates four commands: a select with a fixed column list, an insert and an update that both run
 * the same keyed upsert statement, and a delete keyed on Pkey. The insert and update commands get
 * one parameter per selected column, each tied by source column name to the DataRow field of the
 * same name. A caller fills a DataTable, edits it, then calls Update, which picks one of the three
 * write commands for each row according to its row state.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
	    /// <summary>
	    /// Returns a fresh adapter on every call; nothing is cached or shared between calls, so
	    /// each adapter and its four commands belong to the caller. The connection may be closed,
	    /// because Fill and Update open a closed connection and close it again afterwards. The
	    /// transaction may be null only when the connection has no pending local transaction; when
	    /// it is not null it must have been started on this same connection, or executing any of
	    /// the commands throws InvalidOperationException.
	    /// </summary>
	    public static SqlDataAdapter Get_tblConfig_QueueAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // The default constructor leaves all four command properties null, so the next four
            // lines must run before any CommandText, Connection or Parameters access below, or
            // that access throws NullReferenceException.
            SqlDataAdapter dataAdapter = new SqlDataAdapter();
            // Only Fill uses the select command; Update never runs it.
            dataAdapter.SelectCommand = new SqlCommand();
            // Update runs this command for rows in the Added state. Each command gets its own
            // SqlCommand and so its own Parameters collection, which lets the insert and update
            // commands both declare @Pkey, @Name and the rest without clashing.
            dataAdapter.InsertCommand = new SqlCommand();
            // Update runs this command for rows in the Modified state.
            dataAdapter.UpdateCommand = new SqlCommand();
            // Update runs this command for rows in the Deleted state; it needs only the key, so
            // its collection ends up with a single parameter.
            dataAdapter.DeleteCommand = new SqlCommand();


			// _SelectCommand
			dataAdapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Last_Modified], [Short_Abd], [Short_Talk], [Service_Level], [Dialable], [Auto_Programmed], [ServiceLevelGoalPercentage], [FKNode], [FKBusinessHourProfileForRealTimeAndReporting], [GenerateRealTimeStatsDuringBusHoursOnly], [Priority], [Interflow], [InterflowTimeSeconds], [InterflowDirectoryNumber], [AllowOverflowToInterflowBeforeTimeOut], [UnavailableAnswerPointDirectoryNumber], [RealTimeEventsEnabled], [ExistsOnPBX], [LastModifiedIdentity], [InterflowEnabled], [isActive], [IsRealTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsEnabledForMitai], [IncludeWorkTimer], [IsClassificationCodeMandatory], [WrapUpTimerValue], [IsWrapUpTimeEnabled], [ClassificationCodeCancelsWorkTimer], [CreatedByClientId], [ModifiedByClientId], [FKQueueDestinationAbandon], [FKCallbackQueueCondition], [EnableQueueForWebCallbacks], [CallbackQueueConditionData], [FKOutboundCallbackWorkflowAbandon], [FKInQueueRoutingWorkflow], [EnableQueueControl], [FKQueueControlPlan], [FKQueueControlSchedule], [QueueType], [IsReseizeTimeEnabled], [ReseizeTimerValue], [FKAgentWorkflow], [FKMusicOnHoldPlaylist], [FKMediaWorkflow],[IsAgentAutoAnswerEnabled], [FKHPiQWorkflow] FROM tblConfig_Queue";
			// The select has no WHERE clause, so Fill loads every row of the table. Its 54 column
			// names become the DataTable's column names, and each parameter below finds its value
			// through a source column of exactly one of these names. A column added or renamed
			// here must be changed to match in the SET list, the INSERT column and VALUES lists of
			// both write statements, and both parameter lists.
			dataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			// Fill opens this connection if it is closed and closes it again when done; if it was
			// already open, it is left open.
			dataAdapter.SelectCommand.Connection = connection;
            // Binding the caller's transaction lets a Fill read rows that the same transaction has
            // already written but not yet committed.
            dataAdapter.SelectCommand.Transaction = transaction;
			
			// _InsertCommand
			dataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Queue] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Queue] SET [Name] = @Name, [Reporting] = @Reporting, [Last_Modified] = @Last_Modified, [Short_Abd] = @Short_Abd, [Short_Talk] = @Short_Talk, [Service_Level] = @Service_Level, [Dialable] = @Dialable, [Auto_Programmed] = @Auto_Programmed, [ServiceLevelGoalPercentage] = @ServiceLevelGoalPercentage, [FKNode] = @FKNode, [FKBusinessHourProfileForRealTimeAndReporting] = @FKBusinessHourProfileForRealTimeAndReporting, [GenerateRealTimeStatsDuringBusHoursOnly] = @GenerateRealTimeStatsDuringBusHoursOnly, [Priority] = @Priority, [Interflow] = @Interflow, [InterflowTimeSeconds] = @InterflowTimeSeconds, [InterflowDirectoryNumber] = @InterflowDirectoryNumber, [AllowOverflowToInterflowBeforeTimeOut] = @AllowOverflowToInterflowBeforeTimeOut, [UnavailableAnswerPointDirectoryNumber] = @UnavailableAnswerPointDirectoryNumber, [RealTimeEventsEnabled] = @RealTimeEventsEnabled, [ExistsOnPBX] = @ExistsOnPBX, [LastModifiedIdentity] = @LastModifiedIdentity, [InterflowEnabled] = @InterflowEnabled, [isActive] = @isActive, [IsRealTime] = @IsRealTime, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [IsEnabledForMitai] = @IsEnabledForMitai, [IncludeWorkTimer] = @IncludeWorkTimer, [IsClassificationCodeMandatory] = @IsClassificationCodeMandatory, [WrapUpTimerValue] = @WrapUpTimerValue, [IsWrapUpTimeEnabled] = @IsWrapUpTimeEnabled, [ClassificationCodeCancelsWorkTimer] = @ClassificationCodeCancelsWorkTimer, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKQueueDestinationAbandon] = @FKQueueDestinationAbandon, [FKCallbackQueueCondition] = @FKCallbackQueueCondition, [EnableQueueForWebCallbacks] = @EnableQueueForWebCallbacks, [CallbackQueueConditionData] = @CallbackQueueConditionData, [FKOutboundCallbackWorkflowAbandon] = @FKOutboundCallbackWorkflowAbandon, [FKInQueueRoutingWorkflow] = @FKInQueueRoutingWorkflow, [EnableQueueControl] = @EnableQueueControl, [FKQueueControlPlan] = @FKQueueControlPlan, [FKQueueControlSchedule] = @FKQueueControlSchedule, [QueueType] = @QueueType, [IsReseizeTimeEnabled] = @IsReseizeTimeEnabled, [ReseizeTimerValue] = @ReseizeTimerValue, [FKAgentWorkflow] = @FKAgentWorkflow, [FKMusicOnHoldPlaylist] = @FKMusicOnHoldPlaylist, [FKMediaWorkflow] = @FKMediaWorkflow, [IsAgentAutoAnswerEnabled] = @IsAgentAutoAnswerEnabled, [FKHPiQWorkflow] = @FKHPiQWorkflow WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Queue] ([Pkey], [Name], [Reporting], [Last_Modified], [Short_Abd], [Short_Talk], [Service_Level], [Dialable], [Auto_Programmed], [ServiceLevelGoalPercentage], [FKNode], [FKBusinessHourProfileForRealTimeAndReporting], [GenerateRealTimeStatsDuringBusHoursOnly], [Priority], [Interflow], [InterflowTimeSeconds], [InterflowDirectoryNumber], [AllowOverflowToInterflowBeforeTimeOut], [UnavailableAnswerPointDirectoryNumber], [RealTimeEventsEnabled], [ExistsOnPBX], [LastModifiedIdentity], [InterflowEnabled], [isActive], [IsRealTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsEnabledForMitai], [IncludeWorkTimer], [IsClassificationCodeMandatory], [WrapUpTimerValue], [IsWrapUpTimeEnabled], [ClassificationCodeCancelsWorkTimer], [CreatedByClientId], [ModifiedByClientId], [FKQueueDestinationAbandon], [FKCallbackQueueCondition], [EnableQueueForWebCallbacks], [CallbackQueueConditionData], [FKOutboundCallbackWorkflowAbandon], [FKInQueueRoutingWorkflow], [EnableQueueControl], [FKQueueControlPlan], [FKQueueControlSchedule], [QueueType], [IsReseizeTimeEnabled], [ReseizeTimerValue], [FKAgentWorkflow], [FKMusicOnHoldPlaylist], [FKMediaWorkflow],[IsAgentAutoAnswerEnabled], [FKHPiQWorkflow]) VALUES (@Pkey, @Name, @Reporting, @Last_Modified, @Short_Abd, @Short_Talk, @Service_Level, @Dialable, @Auto_Programmed, @ServiceLevelGoalPercentage, @FKNode, @FKBusinessHourProfileForRealTimeAndReporting, @GenerateRealTimeStatsDuringBusHoursOnly, @Priority, @Interflow, @InterflowTimeSeconds, @InterflowDirectoryNumber, @AllowOverflowToInterflowBeforeTimeOut, @UnavailableAnswerPointDirectoryNumber, @RealTimeEventsEnabled, @ExistsOnPBX, @LastModifiedIdentity, @InterflowEnabled, @isActive, @IsRealTime, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @IsEnabledForMitai, @IncludeWorkTimer, @IsClassificationCodeMandatory, @WrapUpTimerValue, @IsWrapUpTimeEnabled, @ClassificationCodeCancelsWorkTimer, @CreatedByClientId, @ModifiedByClientId, @FKQueueDestinationAbandon, @FKCallbackQueueCondition, @EnableQueueForWebCallbacks, @CallbackQueueConditionData, @FKOutboundCallbackWorkflowAbandon, @FKInQueueRoutingWorkflow, @EnableQueueControl, @FKQueueControlPlan, @FKQueueControlSchedule, @QueueType, @IsReseizeTimeEnabled, @ReseizeTimerValue, @FKAgentWorkflow, @FKMusicOnHoldPlaylist, @FKMediaWorkflow, @IsAgentAutoAnswerEnabled, @FKHPiQWorkflow);";
			// The insert statement is an upsert: it first tests whether a row with @Pkey exists
			// and updates it if so, inserting only otherwise. A DataRow in the Added state whose
			// Pkey is already in the table therefore overwrites that row's 53 other columns
			// instead of failing on a duplicate key. Example: a new row with key K and Name
			// 'Sales', where K already exists, leaves one row for K, now named 'Sales'. Both
			// branches assign every column from the DataRow, including CreatedOn and CreatedBy.
			dataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			// Update also opens a closed connection for the length of the call, so the caller need
			// not open it unless a transaction is in use.
			dataAdapter.InsertCommand.Connection = connection;
            // With a transaction bound, all rows written by one Update call take part in it, so
            // rolling the transaction back undoes every insert, update and delete the adapter
            // issued.
            dataAdapter.InsertCommand.Transaction = transaction;
			// Each parameter takes four arguments: the placeholder name used in the SQL, the SQL
			// type, a size and the DataRow column to read. SqlClient binds by name, so the order
			// of these Add calls does not matter, but every placeholder in the statement needs
			// exactly one matching parameter here. For an inserted row the value comes from the
			// row's current version, and a DBNull value is sent as SQL NULL. Sizes on fixed-width
			// types such as UniqueIdentifier, Int, Bit and DateTime do not limit the value.
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// For variable-length types the size caps what is sent: a Name of 60 characters
			// reaches the server as its first 50, and a Reporting value longer than 10 characters
			// is cut to 10 the same way.
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 10, "Reporting"));
			// A SqlDbType.DateTime parameter cannot carry values below that type's minimum, so a
			// row holding DateTime.MinValue here or in CreatedOn or ModifiedOn makes Update throw
			// SqlTypeException; values are also stored at that type's reduced sub-second
			// precision.
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Short_Abd", System.Data.SqlDbType.Int, 4, "Short_Abd"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Short_Talk", System.Data.SqlDbType.Int, 4, "Short_Talk"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Service_Level", System.Data.SqlDbType.Int, 4, "Service_Level"));
			// A size of -1 maps to nvarchar(max), so Dialable is sent in full with no truncation.
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Dialable", System.Data.SqlDbType.NVarChar, -1, "Dialable"));
			// Bit parameters send true as 1 and false as 0.
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Auto_Programmed", System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
			// SmallInt holds 16-bit values only, so ServiceLevelGoalPercentage must fit between
			// -32768 and 32767; 80 is sent as is, while 40000 fails the conversion.
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ServiceLevelGoalPercentage", System.Data.SqlDbType.SmallInt, 2, "ServiceLevelGoalPercentage"));
			// Foreign-key columns are GUIDs; a row with DBNull in one of them writes NULL rather
			// than a reference.
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKBusinessHourProfileForRealTimeAndReporting", System.Data.SqlDbType.UniqueIdentifier, 16, "FKBusinessHourProfileForRealTimeAndReporting"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@GenerateRealTimeStatsDuringBusHoursOnly", System.Data.SqlDbType.Bit, 1, "GenerateRealTimeStatsDuringBusHoursOnly"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Priority", System.Data.SqlDbType.Int, 4, "Priority"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Interflow", System.Data.SqlDbType.Bit, 1, "Interflow"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@InterflowTimeSeconds", System.Data.SqlDbType.Int, 4, "InterflowTimeSeconds"));
            // Directory number fields allow up to 250 characters; longer values are cut to 250 as
            // with Name.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@InterflowDirectoryNumber", System.Data.SqlDbType.NVarChar, 250, "InterflowDirectoryNumber"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AllowOverflowToInterflowBeforeTimeOut", System.Data.SqlDbType.Bit, 1, "AllowOverflowToInterflowBeforeTimeOut"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UnavailableAnswerPointDirectoryNumber", System.Data.SqlDbType.NVarChar, 250, "UnavailableAnswerPointDirectoryNumber"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RealTimeEventsEnabled", System.Data.SqlDbType.Bit, 1, "RealTimeEventsEnabled"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExistsOnPBX", System.Data.SqlDbType.Bit, 1, "ExistsOnPBX"));
			// The identity text columns LastModifiedIdentity, CreatedBy and ModifiedBy are each
			// capped at 255 characters.
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastModifiedIdentity", System.Data.SqlDbType.NVarChar, 255, "LastModifiedIdentity"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@InterflowEnabled", System.Data.SqlDbType.Bit, 1, "InterflowEnabled"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@isActive", System.Data.SqlDbType.Bit, 1, "isActive"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsRealTime", System.Data.SqlDbType.Bit, 1, "IsRealTime"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsEnabledForMitai", System.Data.SqlDbType.Bit, 1, "IsEnabledForMitai"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncludeWorkTimer", System.Data.SqlDbType.Bit, 1, "IncludeWorkTimer"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsClassificationCodeMandatory", System.Data.SqlDbType.Bit, 1, "IsClassificationCodeMandatory"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@WrapUpTimerValue", System.Data.SqlDbType.Int, 4, "WrapUpTimerValue"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsWrapUpTimeEnabled", System.Data.SqlDbType.Bit, 1, "IsWrapUpTimeEnabled"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClassificationCodeCancelsWorkTimer", System.Data.SqlDbType.Bit, 1, "ClassificationCodeCancelsWorkTimer"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueDestinationAbandon", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueDestinationAbandon"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCallbackQueueCondition", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallbackQueueCondition"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableQueueForWebCallbacks", System.Data.SqlDbType.Bit, 1, "EnableQueueForWebCallbacks"));
			// NText is given 1073741823, the largest character count an ntext value can hold, so
			// CallbackQueueConditionData is not cut short by this size.
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CallbackQueueConditionData", System.Data.SqlDbType.NText, 1073741823, "CallbackQueueConditionData"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKOutboundCallbackWorkflowAbandon", System.Data.SqlDbType.UniqueIdentifier, 16, "FKOutboundCallbackWorkflowAbandon"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKInQueueRoutingWorkflow", System.Data.SqlDbType.UniqueIdentifier, 16, "FKInQueueRoutingWorkflow"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableQueueControl", System.Data.SqlDbType.Bit, 1, "EnableQueueControl"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueControlPlan", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueControlPlan"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueControlSchedule", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueControlSchedule"));
			// QueueType is sent as a 32-bit integer exactly as stored in the row; no range or
			// allowed-value check is made before sending.
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@QueueType", System.Data.SqlDbType.Int, 4, "QueueType"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsReseizeTimeEnabled", System.Data.SqlDbType.Bit, 1, "IsReseizeTimeEnabled"));
			dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ReseizeTimerValue", System.Data.SqlDbType.Int, 4, "ReseizeTimerValue"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAgentWorkflow", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentWorkflow"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKMusicOnHoldPlaylist", System.Data.SqlDbType.UniqueIdentifier, 16, "FKMusicOnHoldPlaylist"));
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKMediaWorkflow", System.Data.SqlDbType.UniqueIdentifier, 16, "FKMediaWorkflow"));
            // Written with the short SqlParameter name that the using directive allows; it builds
            // the same kind of parameter as its neighbours.
            dataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsAgentAutoAnswerEnabled", System.Data.SqlDbType.Bit, 1, "IsAgentAutoAnswerEnabled"));
            // Last insert parameter; its name must match the trailing placeholder in both the
            // UPDATE branch and the VALUES list of the statement.
            dataAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKHPiQWorkflow", System.Data.SqlDbType.UniqueIdentifier, 16, "FKHPiQWorkflow"));
			
			// _UpdateCommand
			dataAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Queue] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Queue] SET [Name] = @Name, [Reporting] = @Reporting, [Last_Modified] = @Last_Modified, [Short_Abd] = @Short_Abd, [Short_Talk] = @Short_Talk, [Service_Level] = @Service_Level, [Dialable] = @Dialable, [Auto_Programmed] = @Auto_Programmed, [ServiceLevelGoalPercentage] = @ServiceLevelGoalPercentage, [FKNode] = @FKNode, [FKBusinessHourProfileForRealTimeAndReporting] = @FKBusinessHourProfileForRealTimeAndReporting, [GenerateRealTimeStatsDuringBusHoursOnly] = @GenerateRealTimeStatsDuringBusHoursOnly, [Priority] = @Priority, [Interflow] = @Interflow, [InterflowTimeSeconds] = @InterflowTimeSeconds, [InterflowDirectoryNumber] = @InterflowDirectoryNumber, [AllowOverflowToInterflowBeforeTimeOut] = @AllowOverflowToInterflowBeforeTimeOut, [UnavailableAnswerPointDirectoryNumber] = @UnavailableAnswerPointDirectoryNumber, [RealTimeEventsEnabled] = @RealTimeEventsEnabled, [ExistsOnPBX] = @ExistsOnPBX, [LastModifiedIdentity] = @LastModifiedIdentity, [InterflowEnabled] = @InterflowEnabled, [isActive] = @isActive, [IsRealTime] = @IsRealTime, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [IsEnabledForMitai] = @IsEnabledForMitai, [IncludeWorkTimer] = @IncludeWorkTimer, [IsClassificationCodeMandatory] = @IsClassificationCodeMandatory, [WrapUpTimerValue] = @WrapUpTimerValue, [IsWrapUpTimeEnabled] = @IsWrapUpTimeEnabled, [ClassificationCodeCancelsWorkTimer] = @ClassificationCodeCancelsWorkTimer, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKQueueDestinationAbandon] = @FKQueueDestinationAbandon, [FKCallbackQueueCondition] = @FKCallbackQueueCondition, [EnableQueueForWebCallbacks] = @EnableQueueForWebCallbacks, [CallbackQueueConditionData] = @CallbackQueueConditionData, [FKOutboundCallbackWorkflowAbandon] = @FKOutboundCallbackWorkflowAbandon, [FKInQueueRoutingWorkflow] = @FKInQueueRoutingWorkflow, [EnableQueueControl] = @EnableQueueControl, [FKQueueControlPlan] = @FKQueueControlPlan, [FKQueueControlSchedule] = @FKQueueControlSchedule, [QueueType] = @QueueType, [IsReseizeTimeEnabled] = @IsReseizeTimeEnabled, [ReseizeTimerValue] = @ReseizeTimerValue, [FKAgentWorkflow] = @FKAgentWorkflow, [FKMusicOnHoldPlaylist] = @FKMusicOnHoldPlaylist, [FKMediaWorkflow] = @FKMediaWorkflow,  [IsAgentAutoAnswerEnabled] = @IsAgentAutoAnswerEnabled,[FKHPiQWorkflow] = @FKHPiQWorkflow WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Queue] ([Pkey], [Name], [Reporting], [Last_Modified], [Short_Abd], [Short_Talk], [Service_Level], [Dialable], [Auto_Programmed], [ServiceLevelGoalPercentage], [FKNode], [FKBusinessHourProfileForRealTimeAndReporting], [GenerateRealTimeStatsDuringBusHoursOnly], [Priority], [Interflow], [InterflowTimeSeconds], [InterflowDirectoryNumber], [AllowOverflowToInterflowBeforeTimeOut], [UnavailableAnswerPointDirectoryNumber], [RealTimeEventsEnabled], [ExistsOnPBX], [LastModifiedIdentity], [InterflowEnabled], [isActive], [IsRealTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsEnabledForMitai], [IncludeWorkTimer], [IsClassificationCodeMandatory], [WrapUpTimerValue], [IsWrapUpTimeEnabled], [ClassificationCodeCancelsWorkTimer], [CreatedByClientId], [ModifiedByClientId], [FKQueueDestinationAbandon], [FKCallbackQueueCondition], [EnableQueueForWebCallbacks], [CallbackQueueConditionData], [FKOutboundCallbackWorkflowAbandon], [FKInQueueRoutingWorkflow], [EnableQueueControl], [FKQueueControlPlan], [FKQueueControlSchedule], [QueueType], [IsReseizeTimeEnabled], [ReseizeTimerValue], [FKAgentWorkflow], [FKMusicOnHoldPlaylist], [FKMediaWorkflow], [IsAgentAutoAnswerEnabled] ,[FKHPiQWorkflow]) VALUES (@Pkey, @Name, @Reporting, @Last_Modified, @Short_Abd, @Short_Talk, @Service_Level, @Dialable, @Auto_Programmed, @ServiceLevelGoalPercentage, @FKNode, @FKBusinessHourProfileForRealTimeAndReporting, @GenerateRealTimeStatsDuringBusHoursOnly, @Priority, @Interflow, @InterflowTimeSeconds, @InterflowDirectoryNumber, @AllowOverflowToInterflowBeforeTimeOut, @UnavailableAnswerPointDirectoryNumber, @RealTimeEventsEnabled, @ExistsOnPBX, @LastModifiedIdentity, @InterflowEnabled, @isActive, @IsRealTime, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @IsEnabledForMitai, @IncludeWorkTimer, @IsClassificationCodeMandatory, @WrapUpTimerValue, @IsWrapUpTimeEnabled, @ClassificationCodeCancelsWorkTimer, @CreatedByClientId, @ModifiedByClientId, @FKQueueDestinationAbandon, @FKCallbackQueueCondition, @EnableQueueForWebCallbacks, @CallbackQueueConditionData, @FKOutboundCallbackWorkflowAbandon, @FKInQueueRoutingWorkflow, @EnableQueueControl, @FKQueueControlPlan, @FKQueueControlSchedule, @QueueType, @IsReseizeTimeEnabled, @ReseizeTimerValue, @FKAgentWorkflow, @FKMusicOnHoldPlaylist, @FKMediaWorkflow, @IsAgentAutoAnswerEnabled, @FKHPiQWorkflow);";
			// The update statement is the same upsert as the insert command, differing only in
			// spacing. A Modified row whose database row has since been deleted is therefore
			// inserted again rather than affecting zero rows. Because @Pkey reads the row's
			// current value, changing Pkey on a loaded row and calling Update writes the row under
			// the new key, inserting it if that key is absent, and leaves the row under the old
			// key in place.
			dataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			dataAdapter.UpdateCommand.Connection = connection;
            // Bound like the insert command, so a Fill and a later Update through this adapter run
            // in the same transaction.
            dataAdapter.UpdateCommand.Transaction = transaction;
			// New parameter instances are needed here: a SqlParameter can belong to only one
			// collection, and adding the insert command's instances again would throw
			// ArgumentException. This list must stay identical to the insert list, name for name,
			// type for type and size for size, since both commands run the same statement.
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 10, "Reporting"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Short_Abd", System.Data.SqlDbType.Int, 4, "Short_Abd"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Short_Talk", System.Data.SqlDbType.Int, 4, "Short_Talk"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Service_Level", System.Data.SqlDbType.Int, 4, "Service_Level"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Dialable", System.Data.SqlDbType.NVarChar, -1, "Dialable"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Auto_Programmed", System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ServiceLevelGoalPercentage", System.Data.SqlDbType.SmallInt, 2, "ServiceLevelGoalPercentage"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKBusinessHourProfileForRealTimeAndReporting", System.Data.SqlDbType.UniqueIdentifier, 16, "FKBusinessHourProfileForRealTimeAndReporting"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@GenerateRealTimeStatsDuringBusHoursOnly", System.Data.SqlDbType.Bit, 1, "GenerateRealTimeStatsDuringBusHoursOnly"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Priority", System.Data.SqlDbType.Int, 4, "Priority"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Interflow", System.Data.SqlDbType.Bit, 1, "Interflow"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@InterflowTimeSeconds", System.Data.SqlDbType.Int, 4, "InterflowTimeSeconds"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@InterflowDirectoryNumber", System.Data.SqlDbType.NVarChar, 250, "InterflowDirectoryNumber"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AllowOverflowToInterflowBeforeTimeOut", System.Data.SqlDbType.Bit, 1, "AllowOverflowToInterflowBeforeTimeOut"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UnavailableAnswerPointDirectoryNumber", System.Data.SqlDbType.NVarChar, 250, "UnavailableAnswerPointDirectoryNumber"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RealTimeEventsEnabled", System.Data.SqlDbType.Bit, 1, "RealTimeEventsEnabled"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExistsOnPBX", System.Data.SqlDbType.Bit, 1, "ExistsOnPBX"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastModifiedIdentity", System.Data.SqlDbType.NVarChar, 255, "LastModifiedIdentity"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@InterflowEnabled", System.Data.SqlDbType.Bit, 1, "InterflowEnabled"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@isActive", System.Data.SqlDbType.Bit, 1, "isActive"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsRealTime", System.Data.SqlDbType.Bit, 1, "IsRealTime"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsEnabledForMitai", System.Data.SqlDbType.Bit, 1, "IsEnabledForMitai"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IncludeWorkTimer", System.Data.SqlDbType.Bit, 1, "IncludeWorkTimer"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsClassificationCodeMandatory", System.Data.SqlDbType.Bit, 1, "IsClassificationCodeMandatory"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@WrapUpTimerValue", System.Data.SqlDbType.Int, 4, "WrapUpTimerValue"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsWrapUpTimeEnabled", System.Data.SqlDbType.Bit, 1, "IsWrapUpTimeEnabled"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ClassificationCodeCancelsWorkTimer", System.Data.SqlDbType.Bit, 1, "ClassificationCodeCancelsWorkTimer"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueDestinationAbandon", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueDestinationAbandon"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCallbackQueueCondition", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallbackQueueCondition"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableQueueForWebCallbacks", System.Data.SqlDbType.Bit, 1, "EnableQueueForWebCallbacks"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CallbackQueueConditionData", System.Data.SqlDbType.NText, 1073741823, "CallbackQueueConditionData"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKOutboundCallbackWorkflowAbandon", System.Data.SqlDbType.UniqueIdentifier, 16, "FKOutboundCallbackWorkflowAbandon"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKInQueueRoutingWorkflow", System.Data.SqlDbType.UniqueIdentifier, 16, "FKInQueueRoutingWorkflow"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EnableQueueControl", System.Data.SqlDbType.Bit, 1, "EnableQueueControl"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueControlPlan", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueControlPlan"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKQueueControlSchedule", System.Data.SqlDbType.UniqueIdentifier, 16, "FKQueueControlSchedule"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@QueueType", System.Data.SqlDbType.Int, 4, "QueueType"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsReseizeTimeEnabled", System.Data.SqlDbType.Bit, 1, "IsReseizeTimeEnabled"));
			dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ReseizeTimerValue", System.Data.SqlDbType.Int, 4, "ReseizeTimerValue"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAgentWorkflow", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentWorkflow"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKMusicOnHoldPlaylist", System.Data.SqlDbType.UniqueIdentifier, 16, "FKMusicOnHoldPlaylist"));
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKMediaWorkflow", System.Data.SqlDbType.UniqueIdentifier, 16, "FKMediaWorkflow"));
            dataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsAgentAutoAnswerEnabled", System.Data.SqlDbType.Bit, 1, "IsAgentAutoAnswerEnabled"));
            // Ends the update list, which has one parameter for each selected column and so
            // mirrors the insert list; comparing the two lists line by line is the quickest check
            // after editing either.
            dataAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKHPiQWorkflow", System.Data.SqlDbType.UniqueIdentifier, 16, "FKHPiQWorkflow"));
			
			// _DeleteCommand
			dataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Queue] WHERE [Pkey] = @Pkey";
			// Deletion matches on Pkey alone, with no comparison of the other columns, so a row
			// deleted in the DataTable removes the database row even if another writer changed it
			// after Fill. If the row is already gone the statement affects zero rows, which Update
			// treats as a concurrency violation and reports with DBConcurrencyException unless
			// ContinueUpdateOnError is set.
			dataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			dataAdapter.DeleteCommand.Connection = connection;
            // Bound like the other commands, so a delete can be rolled back together with the
            // inserts and updates of the same Update call.
            dataAdapter.DeleteCommand.Transaction = transaction;
			// For a deleted row only original values remain, and the adapter reads this key from
			// them, so the key deleted is the one loaded by Fill even if Pkey was edited before
			// the row was deleted, unless AcceptChanges ran in between.
			dataAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // The returned adapter keeps references to the connection and transaction it was
            // given; once that transaction commits or rolls back, running Fill or Update with this
            // adapter throws, so work under a later transaction needs a new adapter.
            return dataAdapter;
        }
	}
}
