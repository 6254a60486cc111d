/*
 * Builds a Sync Framework SyncAdapter through which the server side of a synchronization applies
 * and serves changes for the tblConfig_Extension table. Eight SqlCommands are created: three apply
 * a client's inserts, updates and deletes, two look up the server's current state of a single row,
 * and three select the inserts, updates and deletes falling in the window between a client's last
 * and new received anchors. Rows carry CreatedOn/ModifiedOn times and
 * CreatedByClientId/ModifiedByClientId stamps. The write commands set those stamps from
 * @sync_client_id, and the select commands leave out rows stamped with the requesting client's id.
 * The DeleteCommand records tombstones in tblConfig_DeleteTracking, which the delete-related
 * selects read.
 */
using Microsoft.Synchronization.Data.Server;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace jaltaRen.DataAccess
{
    public partial class SyncAdapters
    {
        public static SyncAdapter Get_tblConfig_ExtensionAdapter()
        {
            // Every command slot is filled with an empty SqlCommand first, so the CommandText and
            // Parameters assignments below never dereference a null property.
            SyncAdapter newSyncAdapterLocal = new SyncAdapter();
            newSyncAdapterLocal.InsertCommand = new SqlCommand();
            newSyncAdapterLocal.UpdateCommand = new SqlCommand();
            newSyncAdapterLocal.DeleteCommand = new SqlCommand();
            newSyncAdapterLocal.SelectConflictDeletedRowsCommand = new SqlCommand();
            newSyncAdapterLocal.SelectConflictUpdatedRowsCommand = new SqlCommand();
            newSyncAdapterLocal.SelectIncrementalInsertsCommand = new SqlCommand();
            newSyncAdapterLocal.SelectIncrementalDeletesCommand = new SqlCommand();
            newSyncAdapterLocal.SelectIncrementalUpdatesCommand = new SqlCommand();
            // This name ties the adapter to the synchronized table. The same name also appears as
            // a string literal in the tombstone SQL below, so renaming the table means changing
            // both.
            newSyncAdapterLocal.TableName = "tblConfig_Extension";
            // The row is inserted with its values as sent, except that CreatedByClientId is filled
            // from @sync_client_id, which stamps the inserting client for the incremental inserts
            // filter. ModifiedByClientId keeps the row's own value. No anchor or conflict test is
            // made, and @sync_row_count receives the INSERT's count.
            newSyncAdapterLocal.InsertCommand.CommandText = "INSERT INTO [tblConfig_Extension] ([Pkey], [Name], [Reporting], [Last_Modified], [Auto_Programmed], [FKNode], [FKVoiceNode], [FKExtensionType], [IsCosted], [FKFailOver], [IQPortID], [isActive], [IsRealTime], [IsEnabledForMitai], [ExistsOnPBX], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [PreviousOwner], [CreatedByClientId], [ModifiedByClientId], [FKComputer], [PortState], [FKCallflow], [IPAddress], [FkCos], [IsExternalHotDeskUserEnabled], [HotDeskUserExternalDialingPrefix], [HotDeskUserExternalNumber], [ServiceLevel], [AcdEnabled]) VALUES (@Pkey, @Name, @Reporting, @Last_Modified, @Auto_Programmed, @FKNode, @FKVoiceNode, @FKExtensionType, @IsCosted, @FKFailOver, @IQPortID, @isActive, @IsRealTime, @IsEnabledForMitai, @ExistsOnPBX, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @PreviousOwner, @sync_client_id, @ModifiedByClientId, @FKComputer, @PortState, @FKCallflow, @IPAddress, @FkCos, @IsExternalHotDeskUserEnabled, @HotDeskUserExternalDialingPrefix, @HotDeskUserExternalNumber, @ServiceLevel, @AcdEnabled) SET @sync_row_count = @@rowcount;";
            newSyncAdapterLocal.InsertCommand.CommandType = CommandType.Text;
            // Each row-bound parameter reads its value from the DataRow column named in the fourth
            // argument. Sizes are bytes for fixed types (16 uniqueidentifier, 8 datetime, 4 int, 1
            // bit) and characters for the string types.
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@FKVoiceNode", SqlDbType.UniqueIdentifier, 16, "FKVoiceNode"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@FKExtensionType", SqlDbType.Int, 4, "FKExtensionType"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@IsCosted", SqlDbType.Bit, 1, "IsCosted"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@FKFailOver", SqlDbType.UniqueIdentifier, 16, "FKFailOver"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@IQPortID", SqlDbType.Int, 4, "IQPortID"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@isActive", SqlDbType.Bit, 1, "isActive"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@IsRealTime", SqlDbType.Bit, 1, "IsRealTime"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@IsEnabledForMitai", SqlDbType.Bit, 1, "IsEnabledForMitai"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@ExistsOnPBX", SqlDbType.Bit, 1, "ExistsOnPBX"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@PreviousOwner", SqlDbType.NVarChar, 255, "PreviousOwner"));
            // The insert has no @CreatedByClientId parameter because the INSERT text puts
            // @sync_client_id in that column's position.
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@FKComputer", SqlDbType.UniqueIdentifier, 16, "FKComputer"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@PortState", SqlDbType.Int, 4, "PortState"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@FKCallflow", SqlDbType.UniqueIdentifier, 16, "FKCallflow"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@IPAddress", SqlDbType.VarChar, 255, "IPAddress"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@FkCos", SqlDbType.UniqueIdentifier, 16, "FkCos"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@IsExternalHotDeskUserEnabled", SqlDbType.Bit, 1, "IsExternalHotDeskUserEnabled"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@HotDeskUserExternalDialingPrefix", SqlDbType.VarChar, 26, "HotDeskUserExternalDialingPrefix"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@HotDeskUserExternalNumber", SqlDbType.VarChar, 26, "HotDeskUserExternalNumber"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@ServiceLevel", SqlDbType.Int, 4, "ServiceLevel"));
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@AcdEnabled", SqlDbType.Bit, 1, "AcdEnabled"));
            // The @sync_ parameters have no source column, so nothing from the row fills them. The
            // sync framework supplies these session values by name.
            newSyncAdapterLocal.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // This output parameter is written by the trailing SET from @@rowcount, so the caller
            // can read back how many rows the statement wrote.
            SqlParameter parameter64 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter64.Direction = ParameterDirection.Output;
            newSyncAdapterLocal.InsertCommand.Parameters.Add(parameter64);
            // Every column except Pkey is overwritten with the client's values, including
            // ModifiedOn and CreatedByClientId. ModifiedByClientId is set to @sync_client_id, so
            // the updates query skips the change for the client that made it. The write happens
            // only if the server row's ModifiedOn is not after the client's last received anchor,
            // or if @sync_force_write is 1.
            newSyncAdapterLocal.UpdateCommand.CommandText = "UPDATE [tblConfig_Extension] SET [Name] = @Name, [Reporting] = @Reporting, [Last_Modified] = @Last_Modified, [Auto_Programmed] = @Auto_Programmed, [FKNode] = @FKNode, [FKVoiceNode] = @FKVoiceNode, [FKExtensionType] = @FKExtensionType, [IsCosted] = @IsCosted, [FKFailOver] = @FKFailOver, [IQPortID] = @IQPortID, [isActive] = @isActive, [IsRealTime] = @IsRealTime, [IsEnabledForMitai] = @IsEnabledForMitai, [ExistsOnPBX] = @ExistsOnPBX, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [PreviousOwner] = @PreviousOwner, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [FKComputer] = @FKComputer, [PortState] = @PortState, [FKCallflow] = @FKCallflow, [IPAddress] = @IPAddress, [FkCos] = @FkCos, [IsExternalHotDeskUserEnabled] = @IsExternalHotDeskUserEnabled, [HotDeskUserExternalDialingPrefix] = @HotDeskUserExternalDialingPrefix, [HotDeskUserExternalNumber] = @HotDeskUserExternalNumber, [ServiceLevel] = @ServiceLevel, [AcdEnabled] = @AcdEnabled WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            newSyncAdapterLocal.UpdateCommand.CommandType = CommandType.Text;
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@FKVoiceNode", SqlDbType.UniqueIdentifier, 16, "FKVoiceNode"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@FKExtensionType", SqlDbType.Int, 4, "FKExtensionType"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@IsCosted", SqlDbType.Bit, 1, "IsCosted"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@FKFailOver", SqlDbType.UniqueIdentifier, 16, "FKFailOver"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@IQPortID", SqlDbType.Int, 4, "IQPortID"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@isActive", SqlDbType.Bit, 1, "isActive"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@IsRealTime", SqlDbType.Bit, 1, "IsRealTime"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@IsEnabledForMitai", SqlDbType.Bit, 1, "IsEnabledForMitai"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@ExistsOnPBX", SqlDbType.Bit, 1, "ExistsOnPBX"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@PreviousOwner", SqlDbType.NVarChar, 255, "PreviousOwner"));
            // Unlike the insert, the update takes CreatedByClientId from the row, keeping the
            // creator's stamp. There is no @ModifiedByClientId parameter because that column comes
            // from @sync_client_id.
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@FKComputer", SqlDbType.UniqueIdentifier, 16, "FKComputer"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@PortState", SqlDbType.Int, 4, "PortState"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@FKCallflow", SqlDbType.UniqueIdentifier, 16, "FKCallflow"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@IPAddress", SqlDbType.VarChar, 255, "IPAddress"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@FkCos", SqlDbType.UniqueIdentifier, 16, "FkCos"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@IsExternalHotDeskUserEnabled", SqlDbType.Bit, 1, "IsExternalHotDeskUserEnabled"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@HotDeskUserExternalDialingPrefix", SqlDbType.VarChar, 26, "HotDeskUserExternalDialingPrefix"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@HotDeskUserExternalNumber", SqlDbType.VarChar, 26, "HotDeskUserExternalNumber"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@ServiceLevel", SqlDbType.Int, 4, "ServiceLevel"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@AcdEnabled", SqlDbType.Bit, 1, "AcdEnabled"));
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            // When @sync_force_write is 1, the ModifiedOn test is skipped and the client's row
            // replaces the server's even after newer server edits. When it is 0, the anchor
            // comparison decides.
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            // Take a last anchor of 10:00. A server row with ModifiedOn 09:58 is updated and the
            // count is 1. One with 10:03 is left unchanged and the count is 0. A NULL ModifiedOn
            // makes the comparison unknown, so such a row is written only when forced.
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            // The count comes from the UPDATE itself, so 0 means either the key was not found or
            // the ModifiedOn test rejected the write.
            SqlParameter parameter65 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter65.Direction = ParameterDirection.Output;
            newSyncAdapterLocal.UpdateCommand.Parameters.Add(parameter65);
            // The row is removed under the same ModifiedOn test as the update. Only when a row was
            // actually deleted is a tombstone written for its key. If a tombstone for that key
            // already exists, it is reused: DeletedByClientId is overwritten and DeletedOn is
            // reset to its column default, matching a new tombstone, where DeletedOn is omitted
            // and so also takes the default. @sync_row_count keeps the DELETE's count because the
            // tombstone statements never reassign it.
            newSyncAdapterLocal.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Extension] WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@rowcount; IF (@sync_row_count > 0) BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WHERE ([Tablename] = 'tblConfig_Extension') AND ([DeletedRecordId1] = @Pkey)) BEGIN INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId]) VALUES ('tblConfig_Extension', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = 'tblConfig_Extension') AND ([DeletedRecordId1] = @Pkey) END END";
            newSyncAdapterLocal.DeleteCommand.CommandType = CommandType.Text;
            newSyncAdapterLocal.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            newSyncAdapterLocal.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            newSyncAdapterLocal.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", SqlDbType.Bit));
            // With a last anchor of 10:00, a row the server modified at 10:03 is kept, the count
            // is 0 and no tombstone is written unless @sync_force_write is 1. A key that is
            // already gone likewise gives 0 and no tombstone.
            newSyncAdapterLocal.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            SqlParameter parameter66 = new SqlParameter("@sync_row_count", SqlDbType.Int);
            parameter66.Direction = ParameterDirection.Output;
            newSyncAdapterLocal.DeleteCommand.Parameters.Add(parameter66);
            // Returns the tombstone, with its DeletedOn, for one key if one exists, so a row the
            // server has already deleted can be recognised as deleted.
            newSyncAdapterLocal.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Extension') AND ([DeletedRecordId1] = @Pkey)";
            newSyncAdapterLocal.SelectConflictDeletedRowsCommand.CommandType = CommandType.Text;
            newSyncAdapterLocal.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Returns the server's current version of one row by key, with the same column list as
            // the incremental selects.
            newSyncAdapterLocal.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Last_Modified], [Auto_Programmed], [FKNode], [FKVoiceNode], [FKExtensionType], [IsCosted], [FKFailOver], [IQPortID], [isActive], [IsRealTime], [IsEnabledForMitai], [ExistsOnPBX], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [PreviousOwner], [CreatedByClientId], [ModifiedByClientId], [FKComputer], [PortState], [FKCallflow], [IPAddress], [FkCos], [IsExternalHotDeskUserEnabled], [HotDeskUserExternalDialingPrefix], [HotDeskUserExternalNumber], [ServiceLevel], [AcdEnabled] FROM tblConfig_Extension WHERE ([Pkey] = @Pkey)";
            newSyncAdapterLocal.SelectConflictUpdatedRowsCommand.CommandType = CommandType.Text;
            newSyncAdapterLocal.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Rows created in the window (last anchor, new anchor] are selected, except those
            // whose CreatedByClientId is the requesting client. With anchors 10:00 and 10:05, a
            // row created at exactly 10:00 belonged to the previous window and is excluded, while
            // one created at 10:05 is included. The IS NULL branch keeps rows with no creator
            // stamp, which '<>' alone would drop.
            newSyncAdapterLocal.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Last_Modified], [Auto_Programmed], [FKNode], [FKVoiceNode], [FKExtensionType], [IsCosted], [FKFailOver], [IQPortID], [isActive], [IsRealTime], [IsEnabledForMitai], [ExistsOnPBX], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [PreviousOwner], [CreatedByClientId], [ModifiedByClientId], [FKComputer], [PortState], [FKCallflow], [IPAddress], [FkCos], [IsExternalHotDeskUserEnabled], [HotDeskUserExternalDialingPrefix], [HotDeskUserExternalNumber], [ServiceLevel], [AcdEnabled] FROM tblConfig_Extension WHERE (([CreatedOn] > @sync_last_received_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_client_id OR [CreatedByClientId] is NULL))";
            newSyncAdapterLocal.SelectIncrementalInsertsCommand.CommandType = CommandType.Text;
            newSyncAdapterLocal.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            newSyncAdapterLocal.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            // @sync_new_received_anchor is the window's inclusive upper bound, so rows stamped
            // after it are not returned by this call.
            newSyncAdapterLocal.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // Tombstones are returned only when @sync_initialized = 1, so a client on its first
            // sync receives no deletes. Deletes made by the requesting client are filtered out.
            // This filter has an IS NULL branch, so tombstones with a NULL DeletedByClientId still
            // match. The window is (last anchor, new anchor], the same half-open range used for
            // inserts and updates.
            newSyncAdapterLocal.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename = 'tblConfig_Extension') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_anchor)";
            newSyncAdapterLocal.SelectIncrementalDeletesCommand.CommandType = CommandType.Text;
            // In the query, the [Pkey] alias gives each tombstone the same key column name that
            // the other selects return for table rows.
            newSyncAdapterLocal.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            newSyncAdapterLocal.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", SqlDbType.Bit));
            newSyncAdapterLocal.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            newSyncAdapterLocal.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // CreatedOn <= last anchor keeps rows created inside this window out of the update
            // list, so they are sent only once, as inserts. For example, with anchors 10:00 and
            // 10:05, a row created at 10:02 and edited at 10:04 is an insert only. A row created
            // at 09:00 and edited at 10:04 is an update. A NULL ModifiedByClientId is matched
            // explicitly, because "<> @sync_client_id" is never true for NULL.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            newSyncAdapterLocal.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Last_Modified], [Auto_Programmed], [FKNode], [FKVoiceNode], [FKExtensionType], [IsCosted], [FKFailOver], [IQPortID], [isActive], [IsRealTime], [IsEnabledForMitai], [ExistsOnPBX], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [PreviousOwner], [CreatedByClientId], [ModifiedByClientId], [FKComputer], [PortState], [FKCallflow], [IPAddress], [FkCos], [IsExternalHotDeskUserEnabled], [HotDeskUserExternalDialingPrefix], [HotDeskUserExternalNumber], [ServiceLevel], [AcdEnabled] FROM tblConfig_Extension WHERE (([ModifiedOn] > @sync_last_received_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR ([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL))";
            newSyncAdapterLocal.SelectIncrementalUpdatesCommand.CommandType = CommandType.Text;
            // Take requesting client A and anchors 10:00 and 10:05. A row created at 09:00 and
            // edited by B at 10:04 is returned. The same row edited by A is not returned. A row
            // created by A at 10:02 and edited by B at 10:04 is returned through the
            // CreatedByClientId branch.
            newSyncAdapterLocal.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", SqlDbType.UniqueIdentifier));
            newSyncAdapterLocal.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", SqlDbType.DateTime));
            newSyncAdapterLocal.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", SqlDbType.DateTime));
            // Nothing has been executed at this point, so a mismatch between this SQL and the
            // table's schema only surfaces when one of the commands runs.
            return newSyncAdapterLocal;
        }
    }
}
