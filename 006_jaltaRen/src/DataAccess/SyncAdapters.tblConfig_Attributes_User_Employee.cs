/*
 * Builds the Microsoft Sync Framework server adapter for tblConfig_Attributes_User_Employee. It
 * holds eight parameterised SQL commands: three apply a client's inserts, updates and deletes, two
 * fetch the server's copy of a row when a change clashes, and three list the server's changes for
 * a client. The sync runtime fills the @sync_* parameters for each session. Its anchors are
 * DateTime bounds compared against CreatedOn, ModifiedOn and DeletedOn. The apply commands stamp
 * the calling client's id, and the select commands use that id to skip the client's own changes.
 * Deletes are recorded in tblConfig_DeleteTracking, which the conflict and incremental delete
 * queries read back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Synchronization.Data.Server;

namespace jaltaRen.DataAccess {
    /// <summary>
    ///Represents the sync adapters for each table in scope
    ///</summary>
    public partial class SyncAdapters {
        
        /// <summary>
        /// Each call builds and returns a new adapter with new command objects, so callers share no
        /// state. Each command starts with no text and no parameters, and is filled in by one block
        /// below. Command text and parameter lists are matched by name, so a column added to the
        /// table must go into the INSERT and UPDATE statements, the three row SELECTs and both
        /// parameter lists.
        /// </summary>
        public static SyncAdapter Get_tblConfig_Attributes_User_EmployeeAdapter() {
            SyncAdapter p_syncadapter = new SyncAdapter();
            // The commands are created as SqlCommand and cast to IDbCommand, the type that
            // SyncAdapter exposes. Their parameters are therefore SqlParameter instances with
            // SqlDbType values.
            p_syncadapter.InsertCommand = ((IDbCommand)(new SqlCommand()));
            p_syncadapter.UpdateCommand = ((IDbCommand)(new SqlCommand()));
            p_syncadapter.DeleteCommand = ((IDbCommand)(new SqlCommand()));
            p_syncadapter.SelectConflictDeletedRowsCommand = ((IDbCommand)(new SqlCommand()));
            p_syncadapter.SelectConflictUpdatedRowsCommand = ((IDbCommand)(new SqlCommand()));
            p_syncadapter.SelectIncrementalInsertsCommand = ((IDbCommand)(new SqlCommand()));
            p_syncadapter.SelectIncrementalDeletesCommand = ((IDbCommand)(new SqlCommand()));
            p_syncadapter.SelectIncrementalUpdatesCommand = ((IDbCommand)(new SqlCommand()));
            // TableName links this adapter to the table of that name in the sync schema. The same
            // table name is also written as a literal inside the delete, conflict and incremental
            // delete SQL, so renaming the table means changing every one of those literals too.
            p_syncadapter.TableName = "tblConfig_Attributes_User_Employee";
            
            // 
            // tblConfig_Attributes_User_EmployeeAdapter_InsertCommand
            // 
            p_syncadapter.InsertCommand.CommandText = "INSERT INTO [tblConfig_Attributes_User_Employee] ([Pkey], [LoginUserName], [Password], [Create" +
    "d], [LastLogin], [FKRealtimeSite], [FKSecurityRole], [FKEmployee], [MailServer], [PreferredPr" +
    "inter], [PrintLocally], [UseEmpEmailForReportDistribution], [CreatedOn], [CreatedBy], [Modifie" +
    "dOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [TemporaryPasswordCreated], [Fo" +
    "rceChangePassword], [FailedLoginAttemptCount]) VALUES (@Pkey, @LoginUserName, @Password, @Crea" +
    "ted, @LastLogin, @FKRealtimeSite, @FKSecurityRole, @FKEmployee, @MailServer, @PreferredPrinter" +
    ", @PrintLocally, @UseEmpEmailForReportDistribution, @CreatedOn, @CreatedBy, @ModifiedOn, @Modi" +
    "fiedBy, @sync_client_id, @ModifiedByClientId, @TemporaryPasswordCreated, @ForceChangePassword" +
    ", @FailedLoginAttemptCount) SET @sync_row_count = @@rowcount;";
            // CreatedByClientId is filled from @sync_client_id rather than from the row, which
            // stamps the inserting client's id on the new row. SelectIncrementalInsertsCommand
            // later uses that column so the row is not sent back to that client.
            // ModifiedByClientId, by contrast, is copied from the incoming row's own column.
            p_syncadapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            // The fourth argument is the source column. When the runtime applies a change, each of
            // these parameters takes its value from the incoming row's column of that name. GUID
            // columns have size 16 and DateTime columns size 8.
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@LoginUserName", System.Data.SqlDbType.NVarChar, 50, "LoginUserName"));
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@Password", System.Data.SqlDbType.NVarChar, 50, "Password"));
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@Created", System.Data.SqlDbType.DateTime, 8, "Created"));
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@LastLogin", System.Data.SqlDbType.DateTime, 8, "LastLogin"));
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@FKRealtimeSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRealtimeSite"));
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSecurityRole", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSecurityRole"));
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@MailServer", System.Data.SqlDbType.NVarChar, 100, "MailServer"));
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@PreferredPrinter", System.Data.SqlDbType.NVarChar, 200, "PreferredPrinter"));
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@PrintLocally", System.Data.SqlDbType.Bit, 1, "PrintLocally"));
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@UseEmpEmailForReportDistribution", System.Data.SqlDbType.Int, 4, "UseEmpEmailForReportDistribution"));
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@TemporaryPasswordCreated", System.Data.SqlDbType.DateTime,  8, "TemporaryPasswordCreated"));
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@ForceChangePassword", System.Data.SqlDbType.Bit, 1, "ForceChangePassword"));
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@FailedLoginAttemptCount", System.Data.SqlDbType.Int, 4, "FailedLoginAttemptCount"));
            // No source column is given, so the value does not come from the row. The sync runtime
            // supplies the id of the client whose changes are being applied.
            p_syncadapter.InsertCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier, 0));
            // @sync_row_count is an output parameter set from @@rowcount straight after the
            // INSERT. A value of 0 tells the sync runtime that the row was not applied.
            SqlParameter param1275 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int, 0);
            param1275.Direction = System.Data.ParameterDirection.Output;
            p_syncadapter.InsertCommand.Parameters.Add(param1275);
            
            // 
            // tblConfig_Attributes_User_EmployeeAdapter_UpdateCommand
            // 
            p_syncadapter.UpdateCommand.CommandText = "UPDATE [tblConfig_Attributes_User_Employee] SET [LoginUserName] = @LoginUserName, [Passw" +
    "ord] = @Password, [Created] = @Created, [LastLogin] = @LastLogin, [FKRealtimeSite] = @FKRealt" +
    "imeSite, [FKSecurityRole] = @FKSecurityRole, [FKEmployee] = @FKEmployee, [MailServer] = @Mail" +
    "Server, [PreferredPrinter] = @PreferredPrinter, [PrintLocally] = @PrintLocally, [UseEmpEmailFo" +
    "rReportDistribution] = @UseEmpEmailForReportDistribution, [CreatedOn] = @CreatedOn, [CreatedBy" +
    "] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @" +
    "CreatedByClientId, [ModifiedByClientId] = @sync_client_id, [TemporaryPasswordCreated] = @Tempo" +
    "raryPasswordCreated, [ForceChangePassword] = @ForceChangePassword, [FailedLoginAttemptCount] =" +
    " @FailedLoginAttemptCount WHERE ([Pkey] = @Pkey) AND (@sync_force_write = 1 OR ([ModifiedOn] <= @s" +
    "ync_last_received_anchor)) SET @sync_row_count = @@rowcount";
            // The update is applied only if the server row has not changed since the client last
            // received data, unless the runtime forces the write. Example: with a last received
            // anchor of 10:00 and a server ModifiedOn of 10:05, the WHERE clause matches nothing
            // and @sync_row_count is 0, so the runtime treats the change as a conflict. If
            // @sync_force_write is 1, the same row is overwritten. Pkey is used only to find the
            // row and is never changed. The roles of the two client-id columns are the reverse of
            // the insert: ModifiedByClientId is stamped from @sync_client_id and CreatedByClientId
            // is copied from the row.
            p_syncadapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@LoginUserName", System.Data.SqlDbType.NVarChar, 50, "LoginUserName"));
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Password", System.Data.SqlDbType.NVarChar, 50, "Password"));
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@Created", System.Data.SqlDbType.DateTime, 8, "Created"));
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastLogin", System.Data.SqlDbType.DateTime, 8, "LastLogin"));
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKRealtimeSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKRealtimeSite"));
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSecurityRole", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSecurityRole"));
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@MailServer", System.Data.SqlDbType.NVarChar, 100, "MailServer"));
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@PreferredPrinter", System.Data.SqlDbType.NVarChar, 200, "PreferredPrinter"));
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@PrintLocally", System.Data.SqlDbType.Bit, 1, "PrintLocally"));
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@UseEmpEmailForReportDistribution", System.Data.SqlDbType.Int, 4, "UseEmpEmailForReportDistribution"));
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@TemporaryPasswordCreated", System.Data.SqlDbType.DateTime,  8, "TemporaryPasswordCreated"));
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@ForceChangePassword", System.Data.SqlDbType.Bit, 1, "ForceChangePassword"));
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@FailedLoginAttemptCount", System.Data.SqlDbType.Int, 4, "FailedLoginAttemptCount"));
            // Unlike the parameters above, the next three carry no source column and are set by
            // the runtime for the session.
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier, 0));
            // This is 1 only when the runtime is retrying a conflicting write with force-write
            // semantics. In that case the anchor comparison is bypassed.
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit, 0));
            // This is compared with the server's ModifiedOn. A row modified after it counts as
            // changed on the server since the client's last download.
            p_syncadapter.UpdateCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime, 0));
            SqlParameter param1276 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int, 0);
            param1276.Direction = System.Data.ParameterDirection.Output;
            p_syncadapter.UpdateCommand.Parameters.Add(param1276);
            
            // 
            // tblConfig_Attributes_User_EmployeeAdapter_DeleteCommand
            // 
            p_syncadapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Attributes_User_Employee] WHERE ([Pkey] = @Pkey) AND (@sync" +
    "_force_write = 1 OR ([ModifiedOn] <= @sync_last_received_anchor)) SET @sync_row_count = @@row" +
    "count; IF @sync_row_count > 0 BEGIN IF NOT EXISTS(SELECT [Tablename], [DeletedRecordId1] FROM [tblConfig_DeleteTracking] WH" +
    "ERE ([Tablename] = \'tblConfig_Attributes_User_Employee\') AND ([DeletedRecordId1] = @Pkey)) BEGIN " +
    "INSERT INTO [tblConfig_DeleteTracking] ([Tablename] , [DeletedRecordId1], [DeletedByClientId" +
    "]) VALUES (\'tblConfig_Attributes_User_Employee\', @Pkey, @sync_client_id) END ELSE BEGIN UPDATE" +
    " [tblConfig_DeleteTracking] SET [DeletedByClientId] = @sync_client_id, [DeletedOn] = DEFAULT WHERE ([Tablename] = " +
    "\'tblConfig_Attributes_User_Employee\') AND ([DeletedRecordId1] = @Pkey) END END";
            // The row count is captured straight after the DELETE, before the tracking statements
            // run, because the IF and the INSERT or UPDATE that follow would overwrite @@rowcount.
            // The tracking upsert runs only when the DELETE removed a row. When the anchor
            // check fails and nothing is deleted, no tracking row is written or updated.
            // The IF NOT EXISTS branch keeps one tracking row per
            // table name and key, so deleting the same key again updates DeletedByClientId instead
            // of adding a duplicate.
            p_syncadapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            // Only the key is read from the deleted row. Every other value in the DELETE comes
            // from session parameters.
            p_syncadapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            p_syncadapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier, 0));
            p_syncadapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_force_write", System.Data.SqlDbType.Bit, 0));
            // The anchor check here is the same as the update's. A row edited on the server after
            // the client's last download is not deleted, and the zero row count is reported as a
            // conflict unless the write is forced.
            p_syncadapter.DeleteCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime, 0));
            SqlParameter param1277 = new SqlParameter("@sync_row_count", System.Data.SqlDbType.Int, 0);
            param1277.Direction = System.Data.ParameterDirection.Output;
            p_syncadapter.DeleteCommand.Parameters.Add(param1277);
            
            // 
            // tblConfig_Attributes_User_EmployeeAdapter_SelectConflictDeletedRowsCommand
            // 
            p_syncadapter.SelectConflictDeletedRowsCommand.CommandText = "SELECT [DeletedRecordId1], [DeletedOn] FROM tblConfig_DeleteTracking WHERE (Tablename" +
    " = \'tblConfig_Attributes_User_Employee\') AND ([DeletedRecordId1] = @Pkey)";
            // The runtime can run this when an update or delete affects no row, to find out
            // whether the server deleted that key itself. It reads the tracking row written by the
            // delete command, not the user table.
            p_syncadapter.SelectConflictDeletedRowsCommand.CommandType = System.Data.CommandType.Text;
            p_syncadapter.SelectConflictDeletedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // 
            // tblConfig_Attributes_User_EmployeeAdapter_SelectConflictUpdatedRowsCommand
            // 
            p_syncadapter.SelectConflictUpdatedRowsCommand.CommandText = "SELECT [Pkey], [LoginUserName], [Password], [Created], [LastLogin], [FKRealtimeSit" +
    "e], [FKSecurityRole], [FKEmployee], [MailServer], [PreferredPrinter], [PrintLocally], [UseEmpE" +
    "mailForReportDistribution], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedBy" +
    "ClientId], [ModifiedByClientId], [TemporaryPasswordCreated], [ForceChangePassword], [FailedLogin" +
    "AttemptCount] FROM tblConfig_Attributes_User_Employee WHERE ([Pkey] = @Pkey)";
            // This returns the server's current row for the key with no anchor filter. The runtime
            // can therefore compare it with the client's change that hit a conflict.
            p_syncadapter.SelectConflictUpdatedRowsCommand.CommandType = System.Data.CommandType.Text;
            p_syncadapter.SelectConflictUpdatedRowsCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            
            // 
            // tblConfig_Attributes_User_EmployeeAdapter_SelectIncrementalInsertsCommand
            // 
            p_syncadapter.SelectIncrementalInsertsCommand.CommandText = "SELECT [Pkey], [LoginUserName], [Password], [Created], [LastLogin], [FKRealtimeSit" +
    "e], [FKSecurityRole], [FKEmployee], [MailServer], [PreferredPrinter], [PrintLocally], [UseEmpE" +
    "mailForReportDistribution], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedBy" +
    "ClientId], [ModifiedByClientId], [TemporaryPasswordCreated], [ForceChangePassword], [FailedLogin" +
    "AttemptCount] FROM tblConfig_Attributes_User_Employee WHERE (([CreatedOn] > @sync_last_received" +
    "_anchor AND [CreatedOn] <= @sync_new_received_anchor) AND ([CreatedByClientId] <> @sync_cl" +
    "ient_id OR [CreatedByClientId] is NULL))";
            // The window is open at the last anchor and closed at the new one, so a row on a
            // boundary is sent in exactly one session. Example: with a last anchor of 10:00 and a
            // new anchor of 11:00, a row created at 10:00 was sent in the previous session and is
            // skipped, while one created at 11:00 is sent now. Rows created by the requesting
            // client are skipped. Rows with a NULL creator are still sent, because the IS NULL
            // test covers the case that <> cannot match.
            p_syncadapter.SelectIncrementalInsertsCommand.CommandType = System.Data.CommandType.Text;
            p_syncadapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier, 0));
            p_syncadapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime, 0));
            p_syncadapter.SelectIncrementalInsertsCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime, 0));
            
            // 
            // tblConfig_Attributes_User_EmployeeAdapter_SelectIncrementalDeletesCommand
            // 
            p_syncadapter.SelectIncrementalDeletesCommand.CommandText = "SELECT [DeletedRecordId1] as [Pkey], [DeletedOn] FROM tblConfig_DeleteTracking WH" +
    "ERE (Tablename = \'tblConfig_Attributes_User_Employee\') AND ([DeletedByClientId] <> @sync_client_id OR [DeletedByClientId] is NULL) AND (@sync_initialized = 1 AND" +
    " [DeletedOn] > @sync_last_received_anchor AND [DeletedOn] <= @sync_new_received_an" +
    "chor)";
            // The [Pkey] alias makes each tracking row look like a key-only row of this table, so
            // the runtime can match it to the client's records. Nothing is returned unless
            // @sync_initialized is 1, which means a client's first sync receives no deletes.
            // Deletes made by the requesting client are filtered out, the same way as in the
            // inserts query.
            p_syncadapter.SelectIncrementalDeletesCommand.CommandType = System.Data.CommandType.Text;
            // Unlike the other @sync_client_id parameters, this one is created without a size
            // argument. For UniqueIdentifier this does not change the value that is sent.
            p_syncadapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier));
            // The runtime sets this to 1 once the client has synchronized before. Only then can
            // the deletes query return rows.
            p_syncadapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_initialized", System.Data.SqlDbType.Bit, 0));
            p_syncadapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime, 0));
            p_syncadapter.SelectIncrementalDeletesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime, 0));
            
            // 
            // tblConfig_Attributes_User_EmployeeAdapter_SelectIncrementalUpdatesCommand
            // 
            p_syncadapter.SelectIncrementalUpdatesCommand.CommandText = "SELECT [Pkey], [LoginUserName], [Password], [Created], [LastLogin], [FKRealtimeSit" +
    "e], [FKSecurityRole], [FKEmployee], [MailServer], [PreferredPrinter], [PrintLocally], [UseEmpE" +
    "mailForReportDistribution], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedBy" +
    "ClientId], [ModifiedByClientId], [TemporaryPasswordCreated], [ForceChangePassword], [FailedLogin" +
    "AttemptCount] FROM tblConfig_Attributes_User_Employee WHERE (([ModifiedOn] > @sync_last_received" +
    "_anchor AND [ModifiedOn] <= @sync_new_received_anchor AND ([CreatedOn] <= @sync_last_received_anchor OR " +
    "([CreatedByClientId] = @sync_client_id AND [ModifiedByClientId] <> @sync_client_id))) AND ([ModifiedByClientId] <> @sync_client_id OR [ModifiedByClientId] is NULL" +
    "))";
            // Rows created inside the current window are excluded by CreatedOn <=
            // @sync_last_received_anchor, because the inserts query already returns them. Without
            // this, a row created and then edited between two syncs would be sent as both an
            // insert and an update. Rows whose ModifiedByClientId is NULL are kept, because a
            // comparison with NULL using <> is never true.
            // A row's creating client gets no insert, so it still receives other clients' edits as updates.
            p_syncadapter.SelectIncrementalUpdatesCommand.CommandType = System.Data.CommandType.Text;
            // These three parameters bound the same window as the inserts query. Using the same
            // last and new anchors in both keeps their results disjoint, as the comment above
            // explains.
            p_syncadapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_client_id", System.Data.SqlDbType.UniqueIdentifier, 0));
            p_syncadapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_last_received_anchor", System.Data.SqlDbType.DateTime, 0));
            p_syncadapter.SelectIncrementalUpdatesCommand.Parameters.Add(new SqlParameter("@sync_new_received_anchor", System.Data.SqlDbType.DateTime, 0));
            // The adapter is returned fully configured but with no connection set on its commands.
            // The caller or the sync provider must supply the connection before any command runs.
            return p_syncadapter;
        }
    }
}
