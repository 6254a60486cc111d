namespace jaltaRen.DataAccess
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

using Microsoft.Synchronization;
    using Microsoft.Synchronization.Data;
    using Microsoft.Synchronization.Data.Server;

    /// <summary>
    /// Configures and creates instances of SyncAdapter objects for use as "GlobalSyncAdapters" in your DbSyncProvider
    /// </summary>
    public partial class SyncAdapters
    {
        /// <summary>
        /// Configure and create the SyncAdapter for the  table
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Synchronization.Tools.CodeGenerators.DbSyncSchemaAndSproc", "4.0.0.0 - 5.4.5")]
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_AgentGroupMembersAdapter()
        {
            // Create Adapter
            Microsoft.Synchronization.Data.Server.SyncAdapter syncAdapter1 = new Microsoft.Synchronization.Data.Server.SyncAdapter();

            // Create Commands
            syncAdapter1.InsertCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter1.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter1.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter1.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter1.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter1.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter1.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter1.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();

            // Configure Table Mapping
            syncAdapter1.TableName = "tblConfig_AgentGroupMembers";

            // 
            // -- INSERT Command -- 
            // 
            syncAdapter1.InsertCommand.CommandText = "INSERT INTO [tblConfig_AgentGroupMembers] ([Pkey], [FKAgent], [FKAgentGroup], [Skil" +
                "lLevel], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId" +
                "], [ModifiedByClientId], [Presence]) VALUES (@Pkey, @FKAgent, @FKAgentGroup, @Sk" +
                "illLevel, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @Mo" +
                "difiedByClientId, @Presence) SET @sync_row_count = @@rowcount;";

            syncAdapter1.InsertCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAgent", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgent"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAgentGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SkillLevel", System.Data.SqlDbType.Int, 4, "SkillLevel"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Presence", System.Data.SqlDbType.Int, 4, "Presence"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            System.Data.SqlClient.SqlParameter Param1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            Param1.Direction = System.Data.ParameterDirection.Output;
            syncAdapter1.InsertCommand.Parameters.Add(Param1);

            // 
            // -- UPDATE Command -- 
            // 
            syncAdapter1.UpdateCommand.CommandText = "UPDATE [tblConfig_AgentGroupMembers] SET [FKAgent] = @FKAgent, [FKAgentGroup] = @FKA" +
                "gentGroup, [SkillLevel] = @SkillLevel, [CreatedOn] = @CreatedOn, [CreatedBy] = @" +
                "CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByCli" +
                "entId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [Presence] " +
                "= @Presence WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <=" +
                " @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";

            syncAdapter1.UpdateCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAgent", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgent"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKAgentGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKAgentGroup"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SkillLevel", System.Data.SqlDbType.Int, 4, "SkillLevel"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Presence", System.Data.SqlDbType.Int, 4, "Presence"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter Param2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            Param2.Direction = System.Data.ParameterDirection.Output;
            syncAdapter1.UpdateCommand.Parameters.Add(Param2);

            // 
            // -- DELETE Command -- 
            // 
            syncAdapter1.DeleteCommand.CommandText = "DELETE FROM [tblConfig_AgentGroupMembers] WHERE ([Pkey] = @Pkey) AND (@sync_force_" +
                "write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count =" +
                " @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfi" +
                "g_DeleteTracking] WHERE ([Tablename] = \'tblConfig_AgentGroupMembers\') AND ([Delet" +
                "edRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] " +
                ", [DeletedRecordId1], [DeletedByClientId]) VALUES (\'tblConfig_AgentGroupMembers\', " +
                "@Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [Del" +
                "etedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_AgentGroupMembe" +
                "rs\') AND ([DeletedRecordId1] = @Pkey) END END";

            syncAdapter1.DeleteCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter1.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter1.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter1.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter1.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter Param3 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            Param3.Direction = System.Data.ParameterDirection.Output;
            syncAdapter1.DeleteCommand.Parameters.Add(Param3);

            // 
            // -- SELECT Command for Conflict Table (tblConfig_AgentGroupMembers) -- 
            // 
            syncAdapter1.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablena" +
                "me = \'tblConfig_AgentGroupMembers\') AND ([DeletedRecordId1] = @Pkey)";
            syncAdapter1.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter1.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // 
            // -- SELECT Command for Conflict Table (tblConfig_AgentGroupMembers) -- 
            // 
            syncAdapter1.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [FKAgent], [FKAgentGroup], [SkillLevel], [CreatedOn], [CreatedBy], [" +
                "ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [Presence] " +
                "FROM tblConfig_AgentGroupMembers WHERE ([Pkey] = @Pkey)";
            syncAdapter1.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter1.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // 
            // -- SELECT Command for Incremental Inserts (tblConfig_AgentGroupMembers) -- 
            // 
            syncAdapter1.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [FKAgent], [FKAgentGroup], [SkillLevel], [CreatedOn], [CreatedBy], [" +
                "ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [Presence] " +
                "FROM tblConfig_AgentGroupMembers WHERE (([CreatedOn] > @sync_last_received_anchor" +
                " AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_" +
                "client_id OR [CreatedByClientId] is NULL))";
            syncAdapter1.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter1.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter1.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter1.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // 
            // -- SELECT Command for Incremental Deletes (tblConfig_AgentGroupMembers) -- 
            // 
            syncAdapter1.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHER" +
                "E (Tablename = \'tblConfig_AgentGroupMembers\') AND ([DeletedByClientId] <> @sync_c" +
                "lient_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_ancho" +
                "r AND [DeletedOn] <= @sync_new_received_anchor)";
            syncAdapter1.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter1.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter1.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            syncAdapter1.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter1.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // 
            // -- SELECT Command for Incremental Updates (tblConfig_AgentGroupMembers) -- 
            // 
            syncAdapter1.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [FKAgent], [FKAgentGroup], [SkillLevel], [CreatedOn], [CreatedBy], [" +
                "ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [Presence] " +
                "FROM tblConfig_AgentGroupMembers WHERE (([ModifiedOn] > @sync_last_received_anch" +
                "or AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClien" +
                "tId] is NULL))";
            syncAdapter1.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter1.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter1.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter1.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // 
            // Return the new adapter object
            // 
            return syncAdapter1;
        }

        /// <summary>
        /// Configure and create the SyncAdapter for the  table
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Synchronization.Tools.CodeGenerators.DbSyncSchemaAndSproc", "4.0.0.0 - 5.4.5")]
        public static Microsoft.Synchronization.Data.Server.SyncAdapter Get_tblConfig_ANIAdapter()
        {
            // Create Adapter
            Microsoft.Synchronization.Data.Server.SyncAdapter syncAdapter1 = new Microsoft.Synchronization.Data.Server.SyncAdapter();

            // Create Commands
            syncAdapter1.InsertCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter1.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter1.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter1.SelectConflictDeletedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter1.SelectConflictUpdatedRowsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter1.SelectIncrementalInsertsCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter1.SelectIncrementalDeletesCommand = new System.Data.SqlClient.SqlCommand();
            syncAdapter1.SelectIncrementalUpdatesCommand = new System.Data.SqlClient.SqlCommand();

            // Configure Table Mapping
            syncAdapter1.TableName = "tblConfig_ANI";

            // 
            // -- INSERT Command -- 
            // 
            syncAdapter1.InsertCommand.CommandText = "INSERT INTO [tblConfig_ANI] ([Pkey], [Name], [ANI], [DigitsToFollow], [Auto_Program" +
                "med], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Cre" +
                "atedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @ANI, @Di" +
                "gitsToFollow, @Auto_Programmed, @Last_Modified, @CreatedOn, @CreatedBy, @Modifie" +
                "dOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId, @FKSite) SET @sync_row_c" +
                "ount = @@rowcount;";

            syncAdapter1.InsertCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 100, "Name"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ANI", System.Data.SqlDbType.NVarChar, 50, "ANI"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitsToFollow", System.Data.SqlDbType.Int, 4, "DigitsToFollow"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Auto_Programmed", System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            syncAdapter1.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            System.Data.SqlClient.SqlParameter Param1 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            Param1.Direction = System.Data.ParameterDirection.Output;
            syncAdapter1.InsertCommand.Parameters.Add(Param1);

            // 
            // -- UPDATE Command -- 
            // 
            syncAdapter1.UpdateCommand.CommandText = "UPDATE [tblConfig_ANI] SET [Name] = @Name, [ANI] = @ANI, [DigitsToFollow] = @Digit" +
                "sToFollow, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modifie" +
                "d, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn" +
                ", [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [Modified" +
                "ByClientId] = @sync_client_id, [FKSite] = @FKSite WHERE ([Pkey] = @Pkey) AND (@sy" +
                "nc_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row" +
                "_count = @@rowcount";

            syncAdapter1.UpdateCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 100, "Name"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ANI", System.Data.SqlDbType.NVarChar, 50, "ANI"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DigitsToFollow", System.Data.SqlDbType.Int, 4, "DigitsToFollow"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Auto_Programmed", System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter1.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter Param2 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            Param2.Direction = System.Data.ParameterDirection.Output;
            syncAdapter1.UpdateCommand.Parameters.Add(Param2);

            // 
            // -- DELETE Command -- 
            // 
            syncAdapter1.DeleteCommand.CommandText = "DELETE FROM [tblConfig_ANI] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR (" +
                "[ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF" +
                " NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking" +
                "] WHERE ([Tablename] = \'tblConfig_ANI\') AND ([DeletedRecordId1] = @Pkey)) BEGIN I" +
                "NSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [Deleted" +
                "ByClientId]) VALUES (\'tblConfig_ANI\', @Pkey, @sync_client_id) END ELSE BEGIN UPDAT" +
                "E [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Ta" +
                "blename] = \'tblConfig_ANI\') AND ([DeletedRecordId1] = @Pkey) END END";

            syncAdapter1.DeleteCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter1.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            syncAdapter1.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter1.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit));
            syncAdapter1.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            System.Data.SqlClient.SqlParameter Param3 = new System.Data.SqlClient.SqlParameter("@sync_row_count", System.Data.SqlDbType.Int);
            Param3.Direction = System.Data.ParameterDirection.Output;
            syncAdapter1.DeleteCommand.Parameters.Add(Param3);

            // 
            // -- SELECT Command for Conflict Table (tblConfig_ANI) -- 
            // 
            syncAdapter1.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablena" +
                "me = \'tblConfig_ANI\') AND ([DeletedRecordId1] = @Pkey)";
            syncAdapter1.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter1.SelectConflictDeletedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // 
            // -- SELECT Command for Conflict Table (tblConfig_ANI) -- 
            // 
            syncAdapter1.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [ANI], [DigitsToFollow], [Auto_Programmed], [Last_Modified]" +
                ", [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Mod" +
                "ifiedByClientId], [FKSite] FROM tblConfig_ANI WHERE ([Pkey] = @Pkey)";
            syncAdapter1.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter1.SelectConflictUpdatedRowsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // 
            // -- SELECT Command for Incremental Inserts (tblConfig_ANI) -- 
            // 
            syncAdapter1.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [ANI], [DigitsToFollow], [Auto_Programmed], [Last_Modified]" +
                ", [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Mod" +
                "ifiedByClientId], [FKSite] FROM tblConfig_ANI WHERE (([CreatedOn] > @sync_last_re" +
                "ceived_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClient" +
                "Id] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            syncAdapter1.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter1.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter1.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter1.SelectIncrementalInsertsCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // 
            // -- SELECT Command for Incremental Deletes (tblConfig_ANI) -- 
            // 
            syncAdapter1.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHE" +
                "RE (Tablename = \'tblConfig_ANI\') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND" +
                " (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [Deleted" +
                "On] <= @sync_new_received_anchor)";
            syncAdapter1.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter1.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter1.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit));
            syncAdapter1.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter1.SelectIncrementalDeletesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // 
            // -- SELECT Command for Incremental Updates (tblConfig_ANI) -- 
            // 
            syncAdapter1.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [ANI], [DigitsToFollow], [Auto_Programmed], [Last_Modified]" +
                ", [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [Mod" +
                "ifiedByClientId], [FKSite] FROM tblConfig_ANI WHERE (([ModifiedOn] > @sync_last_r" +
                "eceived_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
                "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [Modi" +
                "fiedByClientId] is NULL))";
            syncAdapter1.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            syncAdapter1.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            syncAdapter1.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime));
            syncAdapter1.SelectIncrementalUpdatesCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime));

            // 
            // Return the new adapter object
            // 
            return syncAdapter1;
        }
    }
}
