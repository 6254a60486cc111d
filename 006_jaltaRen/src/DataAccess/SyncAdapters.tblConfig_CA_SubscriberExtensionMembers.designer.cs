using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data.Server;
namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        public static SyncAdapter Get_tblConfig_CA_SubscriberExtensionMembersAdapter()
        {
            SyncAdapter adapter = new SyncAdapter();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            adapter.SelectConflictDeletedRowsCommand = new SqlCommand();
            adapter.SelectConflictUpdatedRowsCommand = new SqlCommand();
            adapter.SelectIncrementalInsertsCommand = new SqlCommand();
            adapter.SelectIncrementalDeletesCommand = new SqlCommand();
            adapter.SelectIncrementalUpdatesCommand = new SqlCommand();
            adapter.TableName = "tblConfig_CA_SubscriberExtensionMembers";
            #region Insert Command
            adapter.InsertCommand.CommandText = @"INSERT INTO [tblConfig_CA_SubscriberExtensionMembers] ([FKSubscriber], [FKExtension], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKSubscriber, @FKExtension, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @sync_client_id, @ModifiedByClientId) SET @sync_row_count = @@rowcount;";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSubscriber", SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKExtension", SqlDbType.UniqueIdentifier, 16, "FKExtension"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            SqlParameter parameterSync_row_count1 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameterSync_row_count1.Direction = ParameterDirection.Output;
            adapter.InsertCommand.Parameters.Add(parameterSync_row_count1);
            #endregion
            #region Update Command
            adapter.UpdateCommand.CommandText = @"UPDATE [tblConfig_CA_SubscriberExtensionMembers] SET [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id WHERE ([FKSubscriber] = @FKSubscriber AND [FKExtension] = @FKExtension) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSubscriber", SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKExtension", SqlDbType.UniqueIdentifier, 16, "FKExtension"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter parameterSync_row_count2 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameterSync_row_count2.Direction = ParameterDirection.Output;
            adapter.UpdateCommand.Parameters.Add(parameterSync_row_count2);
            #endregion
            #region Delete Command
            adapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_CA_SubscriberExtensionMembers] WHERE ([FKSubscriber] = @FKSubscriber AND [FKExtension] = @FKExtension) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1], [DeletedRecordId2] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_CA_SubscriberExtensionMembers') AND ([DeletedRecordId1] = @FKSubscriber) AND ([DeletedRecordId2] = @FKExtension)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedRecordId2], [DeletedByClientId]) VALUES ('tblConfig_CA_SubscriberExtensionMembers', @FKSubscriber, @FKExtension, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_CA_SubscriberExtensionMembers') AND ([DeletedRecordId1] = @FKSubscriber) AND ([DeletedRecordId2] = @FKExtension) END END";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKSubscriber", SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKExtension", SqlDbType.UniqueIdentifier, 16, "FKExtension"));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter parameterSync_row_count3 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameterSync_row_count3.Direction = ParameterDirection.Output;
            adapter.DeleteCommand.Parameters.Add(parameterSync_row_count3);
            #endregion
            #region SelectConflictDeletedRows Command
            adapter.SelectConflictDeletedRowsCommand.CommandText = @"SELECT [DeletedRecordId1], [DeletedRecordId2], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_CA_SubscriberExtensionMembers') AND ([DeletedRecordId1] = @FKSubscriber) AND ([DeletedRecordId2] = @FKExtension)";
            adapter.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            adapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKSubscriber", SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            adapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@FKExtension", SqlDbType.UniqueIdentifier, 16, "FKExtension"));
            #endregion
            #region SelectConflictUpdatedRows Command
            adapter.SelectConflictUpdatedRowsCommand.CommandText = @"SELECT [FKSubscriber], [FKExtension], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_SubscriberExtensionMembers WHERE ([FKSubscriber] = @FKSubscriber AND [FKExtension] = @FKExtension)";
            adapter.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            adapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKSubscriber", SqlDbType.UniqueIdentifier, 16, "FKSubscriber"));
            adapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@FKExtension", SqlDbType.UniqueIdentifier, 16, "FKExtension"));
            #endregion
            #region SelectIncrementalInserts Command
            adapter.SelectIncrementalInsertsCommand.CommandText = @"SELECT [FKSubscriber], [FKExtension], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_SubscriberExtensionMembers WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            adapter.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            adapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            adapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            adapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            #endregion
            #region SelectIncrementalDeletes Command
            adapter.SelectIncrementalDeletesCommand.CommandText = @"SELECT [DeletedRecordId1] as [FKSubscriber], [DeletedRecordId2] as [FKExtension], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_CA_SubscriberExtensionMembers') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            adapter.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            adapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            #endregion
            #region SelectIncrementalUpdates Command
            adapter.SelectIncrementalUpdatesCommand.CommandText = @"SELECT [FKSubscriber], [FKExtension], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_SubscriberExtensionMembers WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            adapter.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            adapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            #endregion
            return adapter;
        }
    }
}
