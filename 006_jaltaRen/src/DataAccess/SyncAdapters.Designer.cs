namespace jaltaRen.DataAccess
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.CodeDom.Compiler;
    using Microsoft.Synchronization.Data.Server;

    /// <summary>
    ///Provides the configured SyncAdapter objects used by the Synchronization agent to synchronize tables.
    ///</summary>
	public partial class SyncAdapters
	{
		/// <summary>
		/// Get an initialized SyncAdapter instance for tblConfig_Agent
		/// </summary>
		
		public static SyncAdapter Get_tblConfig_AgentAdapter()
		{
            SyncAdapter tblConfig_AgentSyncAdapter = new SyncAdapter();
            tblConfig_AgentSyncAdapter.InsertCommand = new SqlCommand();
            tblConfig_AgentSyncAdapter.UpdateCommand = new SqlCommand();
            tblConfig_AgentSyncAdapter.DeleteCommand = new SqlCommand();
            tblConfig_AgentSyncAdapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            tblConfig_AgentSyncAdapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            tblConfig_AgentSyncAdapter.SelectIncrementalInsertsCommand = new SqlCommand();
            tblConfig_AgentSyncAdapter.SelectIncrementalDeletesCommand = new SqlCommand();
            tblConfig_AgentSyncAdapter.SelectIncrementalUpdatesCommand = new SqlCommand();
			tblConfig_AgentSyncAdapter.TableName = "tblConfig_Agent";
			tblConfig_AgentSyncAdapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_Agent] ([Pkey], [FKMasterAgent], [FirstName], [LastName]" +
						", [Last_Modified], [Reporting], [Auto_Programmed], [FKEmployee], [FKSite], [FKNo" +
						"de], [FKFailOver], [ExistsOnPBX], [LastModifiedIdentity], [isActive], [CreatedOn" +
						"], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsRealTime], [IsEnabledForMitai], [" +
						"IsHotDesking], [FKCOS], [FKCOR], [CreatedByClientId], [ModifiedByClientId], [IsEx" +
						"ternalHotDeskUserEnabled], [HotDeskUserExternalDialingPrefix], [HotDeskUserExter" +
						"nalNumber], [IsOffboardVoice], [IntegratedSoftphonePassword], [FKGatewayMediaSer" +
						"ver]) VALUES (@Pkey, @FKMasterAgent, @FirstName, @LastName, @Last_Modified, @Rep" +
						"orting, @Auto_Programmed, @FKEmployee, @FKSite, @FKNode, @FKFailOver, @ExistsOnP" +
						"BX, @LastModifiedIdentity, @isActive, @CreatedOn, @CreatedBy, @ModifiedOn, @Modi" +
						"fiedBy, @IsRealTime, @IsEnabledForMitai, @IsHotDesking, @FKCOS, @FKCOR, @sync_cl" +
						"ient_id, @ModifiedByClientId, @IsExternalHotDeskUserEnabled, @HotDeskUserExterna" +
						"lDialingPrefix, @HotDeskUserExternalNumber, @IsOffboardVoice, @IntegratedSoftpho" +
						"nePassword, @FKGatewayMediaServer) SET @sync_row_count = @@rowcount;";
			tblConfig_AgentSyncAdapter.InsertCommand.CommandType = CommandType.Text;
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKMasterAgent", SqlDbType.UniqueIdentifier, 16, "FKMasterAgent"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FirstName", SqlDbType.NVarChar, 50, "FirstName"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LastName", SqlDbType.NVarChar, 50, "LastName"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKFailOver", SqlDbType.UniqueIdentifier, 16, "FKFailOver"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ExistsOnPBX", SqlDbType.Bit, 1, "ExistsOnPBX"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@LastModifiedIdentity", SqlDbType.NVarChar, 255, "LastModifiedIdentity"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@isActive", SqlDbType.Bit, 1, "isActive"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsRealTime", SqlDbType.Bit, 1, "IsRealTime"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsEnabledForMitai", SqlDbType.Bit, 1, "IsEnabledForMitai"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsHotDesking", SqlDbType.Bit, 1, "IsHotDesking"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKCOS", SqlDbType.UniqueIdentifier, 16, "FKCOS"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKCOR", SqlDbType.UniqueIdentifier, 16, "FKCOR"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsExternalHotDeskUserEnabled", SqlDbType.Bit, 1, "IsExternalHotDeskUserEnabled"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@HotDeskUserExternalDialingPrefix", SqlDbType.VarChar, 26, "HotDeskUserExternalDialingPrefix"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@HotDeskUserExternalNumber", SqlDbType.VarChar, 26, "HotDeskUserExternalNumber"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsOffboardVoice", SqlDbType.Bit, 1, "IsOffboardVoice"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IntegratedSoftphonePassword", SqlDbType.NVarChar, 250, "IntegratedSoftphonePassword"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FKGatewayMediaServer", SqlDbType.UniqueIdentifier, 16, "FKGatewayMediaServer"));
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			SqlParameter parameter3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			parameter3.Direction = ParameterDirection.Output;
			tblConfig_AgentSyncAdapter.InsertCommand.Parameters.Add(parameter3);
			tblConfig_AgentSyncAdapter.UpdateCommand.CommandText = "UPDATE [tblConfig_Agent] SET [FKMasterAgent] = @FKMasterAgent, [FirstName] = @Fi" +
						"rstName, [LastName] = @LastName, [Last_Modified] = @Last_Modified, [Reporting] =" +
						" @Reporting, [Auto_Programmed] = @Auto_Programmed, [FKEmployee] = @FKEmployee, " +
						"[FKSite] = @FKSite, [FKNode] = @FKNode, [FKFailOver] = @FKFailOver, [ExistsOnPBX" +
						"] = @ExistsOnPBX, [LastModifiedIdentity] = @LastModifiedIdentity, [isActive] = @i" +
						"sActive, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @Modi" +
						"fiedOn, [ModifiedBy] = @ModifiedBy, [IsRealTime] = @IsRealTime, [IsEnabledForMita" +
						"i] = @IsEnabledForMitai, [IsHotDesking] = @IsHotDesking, [FKCOS] = @FKCOS, [FKCO" +
						"R] = @FKCOR, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sy" +
						"nc_client_id, [IsExternalHotDeskUserEnabled] = @IsExternalHotDeskUserEnabled, [Ho" +
						"tDeskUserExternalDialingPrefix] = @HotDeskUserExternalDialingPrefix, [HotDeskUser" +
						"ExternalNumber] = @HotDeskUserExternalNumber, [IsOffboardVoice] = @IsOffboardVoic" +
						"e, [IntegratedSoftphonePassword] = @IntegratedSoftphonePassword, [FKGatewayMediaS" +
						"erver] = @FKGatewayMediaServer WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 " +
						"OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcoun" +
						"t";
			tblConfig_AgentSyncAdapter.UpdateCommand.CommandType = CommandType.Text;
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKMasterAgent", SqlDbType.UniqueIdentifier, 16, "FKMasterAgent"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FirstName", SqlDbType.NVarChar, 50, "FirstName"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastName", SqlDbType.NVarChar, 50, "LastName"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKFailOver", SqlDbType.UniqueIdentifier, 16, "FKFailOver"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ExistsOnPBX", SqlDbType.Bit, 1, "ExistsOnPBX"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastModifiedIdentity", SqlDbType.NVarChar, 255, "LastModifiedIdentity"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@isActive", SqlDbType.Bit, 1, "isActive"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsRealTime", SqlDbType.Bit, 1, "IsRealTime"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsEnabledForMitai", SqlDbType.Bit, 1, "IsEnabledForMitai"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsHotDesking", SqlDbType.Bit, 1, "IsHotDesking"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKCOS", SqlDbType.UniqueIdentifier, 16, "FKCOS"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKCOR", SqlDbType.UniqueIdentifier, 16, "FKCOR"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsExternalHotDeskUserEnabled", SqlDbType.Bit, 1, "IsExternalHotDeskUserEnabled"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@HotDeskUserExternalDialingPrefix", SqlDbType.VarChar, 26, "HotDeskUserExternalDialingPrefix"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@HotDeskUserExternalNumber", SqlDbType.VarChar, 26, "HotDeskUserExternalNumber"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsOffboardVoice", SqlDbType.Bit, 1, "IsOffboardVoice"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IntegratedSoftphonePassword", SqlDbType.NVarChar, 250, "IntegratedSoftphonePassword"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKGatewayMediaServer", SqlDbType.UniqueIdentifier, 16, "FKGatewayMediaServer"));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			SqlParameter parameter10 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			parameter10.Direction = ParameterDirection.Output;
			tblConfig_AgentSyncAdapter.UpdateCommand.Parameters.Add(parameter10);
			tblConfig_AgentSyncAdapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Agent] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1" +
						" OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowco" +
						"unt; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_Delete" +
						"Tracking] WHERE ([Tablename] = \'tblConfig_Agent\') AND ([DeletedRecordId1] = @Pkey" +
						")) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedReco" +
						"rdId1], [DeletedByClientId]) VALUES (\'tblConfig_Agent\', @Pkey, @sync_cl" +
						"ient_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClie" +
						"ntId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = \'tblConfig_Agent\') AND ([DeletedReco" +
						"rdId1] = @Pkey) END END";
			tblConfig_AgentSyncAdapter.DeleteCommand.CommandType = CommandType.Text;
			tblConfig_AgentSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			tblConfig_AgentSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblConfig_AgentSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
			tblConfig_AgentSyncAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			SqlParameter parameter14 = new SqlParameter("@sync_row_count", SqlDbType.Int);
			parameter14.Direction = ParameterDirection.Output;
			tblConfig_AgentSyncAdapter.DeleteCommand.Parameters.Add(parameter14);
			tblConfig_AgentSyncAdapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tab" +
						"lename = \'tblConfig_Agent\') AND ([DeletedRecordId1] = @Pkey)";
			tblConfig_AgentSyncAdapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
			tblConfig_AgentSyncAdapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			tblConfig_AgentSyncAdapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [FKMasterAgent], [FirstName], [LastName], [Last_Modified], [Repo" +
						"rting], [Auto_Programmed], [FKEmployee], [FKSite], [FKNode], [FKFailOver], [Exist" +
						"sOnPBX], [LastModifiedIdentity], [isActive], [CreatedOn], [CreatedBy], [ModifiedO" +
						"n], [ModifiedBy], [IsRealTime], [IsEnabledForMitai], [IsHotDesking], [FKCOS], [FK" +
						"COR], [CreatedByClientId], [ModifiedByClientId], [IsExternalHotDeskUserEnabled], " +
						"[HotDeskUserExternalDialingPrefix], [HotDeskUserExternalNumber], [IsOffboardVoice" +
						"], [IntegratedSoftphonePassword], [FKGatewayMediaServer] FROM tblConfig_Agent WHE" +
						"RE ([Pkey] = @Pkey)";
			tblConfig_AgentSyncAdapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
			tblConfig_AgentSyncAdapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			tblConfig_AgentSyncAdapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [FKMasterAgent], [FirstName], [LastName], [Last_Modified], [Repo" +
						"rting], [Auto_Programmed], [FKEmployee], [FKSite], [FKNode], [FKFailOver], [Exist" +
						"sOnPBX], [LastModifiedIdentity], [isActive], [CreatedOn], [CreatedBy], [ModifiedO" +
						"n], [ModifiedBy], [IsRealTime], [IsEnabledForMitai], [IsHotDesking], [FKCOS], [FK" +
						"COR], [CreatedByClientId], [ModifiedByClientId], [IsExternalHotDeskUserEnabled], " +
						"[HotDeskUserExternalDialingPrefix], [HotDeskUserExternalNumber], [IsOffboardVoice" +
						"], [IntegratedSoftphonePassword], [FKGatewayMediaServer] FROM tblConfig_Agent WHE" +
						"RE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_receiv" +
						"ed_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is " +
						"NULL))";
			tblConfig_AgentSyncAdapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
			tblConfig_AgentSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblConfig_AgentSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			tblConfig_AgentSyncAdapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			tblConfig_AgentSyncAdapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking" +
						" WHERE (Tablename = \'tblConfig_Agent\') AND ([DeletedByClientId] <> @sync_client_id" +
						" OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [De" +
						"letedOn] <= @sync_new_received_anchor)";
			tblConfig_AgentSyncAdapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
			tblConfig_AgentSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblConfig_AgentSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
			tblConfig_AgentSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			tblConfig_AgentSyncAdapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			tblConfig_AgentSyncAdapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [FKMasterAgent], [FirstName], [LastName], [Last_Modified], [Repo" +
						"rting], [Auto_Programmed], [FKEmployee], [FKSite], [FKNode], [FKFailOver], [Exist" +
						"sOnPBX], [LastModifiedIdentity], [isActive], [CreatedOn], [CreatedBy], [ModifiedO" +
						"n], [ModifiedBy], [IsRealTime], [IsEnabledForMitai], [IsHotDesking], [FKCOS], [FK" +
						"COR], [CreatedByClientId], [ModifiedByClientId], [IsExternalHotDeskUserEnabled], " +
						"[HotDeskUserExternalDialingPrefix], [HotDeskUserExternalNumber], [IsOffboardVoice" +
						"], [IntegratedSoftphonePassword], [FKGatewayMediaServer] FROM tblConfig_Agent WHE" +
						"RE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_rece" +
						"ived_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
						"([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClient" +
						"Id] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
			tblConfig_AgentSyncAdapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
			tblConfig_AgentSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
			tblConfig_AgentSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
			tblConfig_AgentSyncAdapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
			return tblConfig_AgentSyncAdapter;
		}
	}
}
