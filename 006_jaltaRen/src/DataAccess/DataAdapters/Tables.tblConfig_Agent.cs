/*
 * Builds and uses a SqlDataAdapter that reads every row of tblConfig_Agent and writes a
 * DataTable's pending changes back to it, keyed by the Pkey GUID. Get_tblConfig_AgentAdapter binds
 * its select, insert, update and delete commands to one connection and one transaction supplied by
 * the caller. The Update_tblConfig_Agent overloads all end in the overload that takes an adapter,
 * which hands the table to SqlDataAdapter.Update. The overloads differ in who owns the connection:
 * the table-only form disposes what it obtained, while the others leave the connection to the
 * caller. The two Get_tblConfig_AgentGroupAdapter overloads at the end only supply a connection
 * and a null transaction to another overload of that name.
 */
namespace jaltaRen.DataAccess.DataAdapters
{
    using System;
    using System.Data;
    using jaltaRen.DataAccess;
    using System.Data.SqlClient;
    
    
    public partial class Tables
    {   
        /// <summary>
        /// Returns a new adapter whose four commands share the given connection and transaction, so
        /// a later Fill or Update runs every statement on that one connection and, when transaction
        /// is not null, inside it. Nothing is opened here. SqlDataAdapter opens a closed connection
        /// for the length of a Fill or Update and closes it again, and it leaves an already open
        /// connection open. A transaction that belongs to a different connection is rejected only
        /// when a command actually runs.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_AgentAdapter(
            System.Data.SqlClient.SqlConnection connection,
            System.Data.SqlClient.SqlTransaction transaction)
        {
            // Each call builds a fresh adapter and fresh commands. They refer to the connection
            // and transaction but do not take them over, so the caller still decides when those
            // are committed, closed or disposed.
            var adapter = new System.Data.SqlClient.SqlDataAdapter();

            //
            // SelectCommand
            //
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            // With no WHERE clause, Fill loads the whole table. The string pieces are joined at
            // compile time, so a split such as "Repo" + "rting" still reads [Reporting]. These
            // column names must match the SourceColumn names of the insert and update parameters,
            // because those parameters take their values from the DataTable columns this query
            // produces.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [FKMasterAgent], [FirstName], [LastName], [Last_Modified], [Repo" +
    "rting], [Auto_Programmed], [FKEmployee], [FKSite], [FKNode], [FKFailOver], [Exis" +
    "tsOnPBX], [LastModifiedIdentity], [isActive], [CreatedOn], [CreatedBy], [Modifie" +
    "dOn], [ModifiedBy], [IsRealTime], [IsEnabledForMitai], [IsHotDesking], [FKCOS], [F" +
    "KCOR], [CreatedByClientId], [ModifiedByClientId], [IsExternalHotDeskUserEnabled]," +
    " [HotDeskUserExternalDialingPrefix], [HotDeskUserExternalNumber], [IsOffboardVoic" +
    "e], [IntegratedSoftphonePassword], [FKGatewayMediaServer] FROM tblConfig_Agent";

            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            // A null transaction runs the command outside any explicit transaction. If the
            // connection already has a transaction in progress, SqlClient refuses to execute a
            // command that does not carry it.
            adapter.SelectCommand.Transaction = transaction;

            //
            // InsertCommand
            //
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            // The adapter uses this for Added rows, but the statement is an upsert. If a row with
            // @Pkey already exists, it is updated rather than inserted, so adding a row whose key
            // is already stored overwrites that row's 30 non-key columns instead of raising a
            // primary key violation. The text is identical to the UpdateCommand text, so any edit
            // has to be made in both places.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_Agent] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Agent] SET [FKMasterAgent] = @FKMasterAgent, [FirstName] = @FirstName, [LastName] = @LastName, [Last_Modified] = @Last_Modified, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [FKEmployee] = @FKEmployee, [FKSite] = @FKSite, [FKNode] = @FKNode, [FKFailOver] = @FKFailOver, [ExistsOnPBX] = @ExistsOnPBX, [LastModifiedIdentity] = @LastModifiedIdentity, [isActive] = @isActive, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [IsRealTime] = @IsRealTime, [IsEnabledForMitai] = @IsEnabledForMitai, [IsHotDesking] = @IsHotDesking, [FKCOS] = @FKCOS, [FKCOR] = @FKCOR, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [IsExternalHotDeskUserEnabled] = @IsExternalHotDeskUserEnabled, [HotDeskUserExternalDialingPrefix] = @HotDeskUserExternalDialingPrefix, [HotDeskUserExternalNumber] = @HotDeskUserExternalNumber, [IsOffboardVoice] = @IsOffboardVoice, [IntegratedSoftphonePassword] = @IntegratedSoftphonePassword, [FKGatewayMediaServer] = @FKGatewayMediaServer WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Agent] ([Pkey], [FKMasterAgent], [FirstName], [LastName], [Last_Modified], [Reporting], [Auto_Programmed], [FKEmployee], [FKSite], [FKNode], [FKFailOver], [ExistsOnPBX], [LastModifiedIdentity], [isActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsRealTime], [IsEnabledForMitai], [IsHotDesking], [FKCOS], [FKCOR], [CreatedByClientId], [ModifiedByClientId], [IsExternalHotDeskUserEnabled], [HotDeskUserExternalDialingPrefix], [HotDeskUserExternalNumber], [IsOffboardVoice], [IntegratedSoftphonePassword], [FKGatewayMediaServer]) VALUES (@Pkey, @FKMasterAgent, @FirstName, @LastName, @Last_Modified, @Reporting, @Auto_Programmed, @FKEmployee, @FKSite, @FKNode, @FKFailOver, @ExistsOnPBX, @LastModifiedIdentity, @isActive, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @IsRealTime, @IsEnabledForMitai, @IsHotDesking, @FKCOS, @FKCOR, @CreatedByClientId, @ModifiedByClientId, @IsExternalHotDeskUserEnabled, @HotDeskUserExternalDialingPrefix, @HotDeskUserExternalNumber, @IsOffboardVoice, @IntegratedSoftphonePassword, @FKGatewayMediaServer);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // SqlClient binds parameters by name, so their order here need not follow the SQL, but
            // every @name in the text needs exactly one entry. The last argument names the
            // DataTable column whose current value is read for each row, and a DBNull in that
            // column is sent as SQL NULL.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKMasterAgent", System.Data.SqlDbType.UniqueIdentifier, 16, "FKMasterAgent"));
            // For NVarChar the size counts characters. A longer string is cut to that size before
            // it is sent, so a 60-character FirstName is stored as its first 50 characters rather
            // than raising an error.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FirstName", System.Data.SqlDbType.NVarChar, 50, "FirstName"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastName", System.Data.SqlDbType.NVarChar, 50, "LastName"));
            // On fixed-length types the sizes only restate the storage size: UniqueIdentifier 16,
            // DateTime 8, Bit 1.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Auto_Programmed", System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKFailOver", System.Data.SqlDbType.UniqueIdentifier, 16, "FKFailOver"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExistsOnPBX", System.Data.SqlDbType.Bit, 1, "ExistsOnPBX"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastModifiedIdentity", System.Data.SqlDbType.NVarChar, 255, "LastModifiedIdentity"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@isActive", System.Data.SqlDbType.Bit, 1, "isActive"));
            // CreatedOn and CreatedBy are written from the row on both branches of the upsert. A
            // row that reaches the update branch therefore replaces the stored creation values
            // with whatever the DataTable holds.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsRealTime", System.Data.SqlDbType.Bit, 1, "IsRealTime"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsEnabledForMitai", System.Data.SqlDbType.Bit, 1, "IsEnabledForMitai"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsHotDesking", System.Data.SqlDbType.Bit, 1, "IsHotDesking"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCOS", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCOS"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCOR", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCOR"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExternalHotDeskUserEnabled", System.Data.SqlDbType.Bit, 1, "IsExternalHotDeskUserEnabled"));
            // These two columns are sent as non-Unicode VarChar with size 26, unlike the NVarChar
            // name and audit fields.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HotDeskUserExternalDialingPrefix", System.Data.SqlDbType.VarChar, 26, "HotDeskUserExternalDialingPrefix"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HotDeskUserExternalNumber", System.Data.SqlDbType.VarChar, 26, "HotDeskUserExternalNumber"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOffboardVoice", System.Data.SqlDbType.Bit, 1, "IsOffboardVoice"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IntegratedSoftphonePassword", System.Data.SqlDbType.NVarChar, 250, "IntegratedSoftphonePassword"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKGatewayMediaServer", System.Data.SqlDbType.UniqueIdentifier, 16, "FKGatewayMediaServer"));

            //
            // UpdateCommand
            //
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            // The adapter uses this for Modified rows. Because it falls back to INSERT when no row
            // has @Pkey, a row deleted elsewhere after it was loaded is recreated instead of being
            // reported as a concurrency violation. No original values are compared, so the last
            // save wins. The WHERE uses the row's current Pkey, so changing Pkey in memory writes
            // to, or creates, the row with the new key and leaves the old row in place.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_Agent] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Agent] SET [FKMasterAgent] = @FKMasterAgent, [FirstName] = @FirstName, [LastName] = @LastName, [Last_Modified] = @Last_Modified, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [FKEmployee] = @FKEmployee, [FKSite] = @FKSite, [FKNode] = @FKNode, [FKFailOver] = @FKFailOver, [ExistsOnPBX] = @ExistsOnPBX, [LastModifiedIdentity] = @LastModifiedIdentity, [isActive] = @isActive, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [IsRealTime] = @IsRealTime, [IsEnabledForMitai] = @IsEnabledForMitai, [IsHotDesking] = @IsHotDesking, [FKCOS] = @FKCOS, [FKCOR] = @FKCOR, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [IsExternalHotDeskUserEnabled] = @IsExternalHotDeskUserEnabled, [HotDeskUserExternalDialingPrefix] = @HotDeskUserExternalDialingPrefix, [HotDeskUserExternalNumber] = @HotDeskUserExternalNumber, [IsOffboardVoice] = @IsOffboardVoice, [IntegratedSoftphonePassword] = @IntegratedSoftphonePassword, [FKGatewayMediaServer] = @FKGatewayMediaServer WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Agent] ([Pkey], [FKMasterAgent], [FirstName], [LastName], [Last_Modified], [Reporting], [Auto_Programmed], [FKEmployee], [FKSite], [FKNode], [FKFailOver], [ExistsOnPBX], [LastModifiedIdentity], [isActive], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsRealTime], [IsEnabledForMitai], [IsHotDesking], [FKCOS], [FKCOR], [CreatedByClientId], [ModifiedByClientId], [IsExternalHotDeskUserEnabled], [HotDeskUserExternalDialingPrefix], [HotDeskUserExternalNumber], [IsOffboardVoice], [IntegratedSoftphonePassword], [FKGatewayMediaServer]) VALUES (@Pkey, @FKMasterAgent, @FirstName, @LastName, @Last_Modified, @Reporting, @Auto_Programmed, @FKEmployee, @FKSite, @FKNode, @FKFailOver, @ExistsOnPBX, @LastModifiedIdentity, @isActive, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @IsRealTime, @IsEnabledForMitai, @IsHotDesking, @FKCOS, @FKCOR, @CreatedByClientId, @ModifiedByClientId, @IsExternalHotDeskUserEnabled, @HotDeskUserExternalDialingPrefix, @HotDeskUserExternalNumber, @IsOffboardVoice, @IntegratedSoftphonePassword, @FKGatewayMediaServer);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // These are the same 31 parameters as the insert command, but built as separate
            // objects, because a SqlParameter that is already in one parameter collection cannot
            // be added to another.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKMasterAgent", System.Data.SqlDbType.UniqueIdentifier, 16, "FKMasterAgent"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FirstName", System.Data.SqlDbType.NVarChar, 50, "FirstName"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastName", System.Data.SqlDbType.NVarChar, 50, "LastName"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Last_Modified", System.Data.SqlDbType.DateTime, 8, "Last_Modified"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Auto_Programmed", System.Data.SqlDbType.Bit, 1, "Auto_Programmed"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKEmployee", System.Data.SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKFailOver", System.Data.SqlDbType.UniqueIdentifier, 16, "FKFailOver"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExistsOnPBX", System.Data.SqlDbType.Bit, 1, "ExistsOnPBX"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastModifiedIdentity", System.Data.SqlDbType.NVarChar, 255, "LastModifiedIdentity"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@isActive", System.Data.SqlDbType.Bit, 1, "isActive"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsRealTime", System.Data.SqlDbType.Bit, 1, "IsRealTime"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsEnabledForMitai", System.Data.SqlDbType.Bit, 1, "IsEnabledForMitai"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsHotDesking", System.Data.SqlDbType.Bit, 1, "IsHotDesking"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCOS", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCOS"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCOR", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCOR"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsExternalHotDeskUserEnabled", System.Data.SqlDbType.Bit, 1, "IsExternalHotDeskUserEnabled"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HotDeskUserExternalDialingPrefix", System.Data.SqlDbType.VarChar, 26, "HotDeskUserExternalDialingPrefix"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HotDeskUserExternalNumber", System.Data.SqlDbType.VarChar, 26, "HotDeskUserExternalNumber"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsOffboardVoice", System.Data.SqlDbType.Bit, 1, "IsOffboardVoice"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IntegratedSoftphonePassword", System.Data.SqlDbType.NVarChar, 250, "IntegratedSoftphonePassword"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKGatewayMediaServer", System.Data.SqlDbType.UniqueIdentifier, 16, "FKGatewayMediaServer"));

            //
            // DeleteCommand
            //
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The adapter uses this for Deleted rows. When no row has the key, the command affects
            // zero rows and SqlDataAdapter.Update raises DBConcurrencyException unless
            // ContinueUpdateOnError is set. The insert and update commands do not behave this way,
            // because they write a row on either branch.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Agent] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            // Only the key is bound, so the other columns of a deleted row play no part in the
            // delete.
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));


            // The adapter is returned unopened. Its first Fill or Update is what touches the
            // database.
            return adapter;
        }


        #region "Update Methods"

        /// <summary>
        /// Saves all pending changes in table using an adapter from the parameterless overload,
        /// then disposes that adapter and its select connection whether the save succeeds or
        /// throws. Update sends rows one at a time, so unless the adapter's commands carry a
        /// transaction, rows written before a failing row are not undone.
        /// </summary>
        public static void Update_tblConfig_Agent(System.Data.DataTable table)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_AgentAdapter();
            // The connection is taken from SelectCommand when this using starts. That is the
            // connection the save uses only when all four commands share it, as they do in
            // adapters built by Get_tblConfig_AgentAdapter. Because the usings nest, the adapter
            // is disposed first and this connection last.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_Agent(table, adapter);
            }
        }

        /// <summary>
        /// Saves on the caller's connection and within the caller's transaction, so several tables
        /// can be saved and then committed or rolled back together. Nothing is disposed here. The
        /// connection is left open or closed exactly as the caller had it, apart from the temporary
        /// open and close that Update performs on a closed connection.
        /// </summary>
        public static void Update_tblConfig_Agent(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_AgentAdapter(connection, transaction);
            Update_tblConfig_Agent(table, adapter);
        }

        /// <summary>
        /// Every save path ends here. SqlDataAdapter.Update walks the rows and runs the insert
        /// command for Added rows, the update command for Modified rows and the delete command for
        /// Deleted rows, skipping Unchanged ones. It accepts each row's changes once that row's
        /// command succeeds. With default settings the first failing row stops the run with an
        /// exception, leaving earlier rows written and accepted and later rows still pending.
        /// </summary>
        public static void Update_tblConfig_Agent(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }

        #endregion


        /// <summary>
        /// Builds a new SqlConnection from ConnectionUtilty.GetConnectionString() and passes it,
        /// with a null transaction, to the two-argument overload. Constructing the connection does
        /// not open it. Each call creates its own connection, and the caller is responsible for
        /// disposing it.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_AgentGroupAdapter()
        {
            return Tables.Get_tblConfig_AgentGroupAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Passes the caller's connection with a null transaction, so the caller keeps ownership of
        /// the connection. This form suits work done outside any explicit transaction on that
        /// connection.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_AgentGroupAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Tables.Get_tblConfig_AgentGroupAdapter(connection, null);
        }
    }
}
