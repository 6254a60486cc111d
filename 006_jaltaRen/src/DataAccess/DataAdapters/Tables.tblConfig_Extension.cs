/*
 * Builds SqlDataAdapter objects that read and write the tblConfig_Extension and
 * tblConfig_ExtensionGroup tables, and pushes the pending changes of a DataTable back through
 * them. Each Get_..Adapter method wires four text commands to one connection and an optional
 * transaction: an unfiltered SELECT, an INSERT and an UPDATE that both run the same upsert keyed
 * on Pkey, and a DELETE keyed on Pkey. The Update_ methods only pick or build an adapter and hand
 * the table to SqlDataAdapter.Update, which chooses a command for each row by its state. The
 * overloads differ in who owns the connection: those taking only a table dispose it, while those
 * given a connection and transaction leave both to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using jaltaRen.DataAccess.DataAdapters;

namespace jaltaRen.DataAccess.DataAdapters {
    public partial class Tables {
        /// <summary>
        /// Returns a fresh adapter whose four commands all share the given connection and
        /// transaction; a null transaction runs every command outside one. Nothing is opened or
        /// executed here, so the connection may still be closed, because SqlDataAdapter.Fill and
        /// Update open a closed connection for the call and close it again. A caller that passes a
        /// transaction must already have the connection open and must commit or roll back itself,
        /// since nothing here does either.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_ExtensionAdapter(SqlConnection connection, SqlTransaction transaction) {
            // Each command starts empty and is filled in below; the SELECT gets no parameters and
            // no WHERE clause, so Fill loads every row of the table.
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            #region tblConfig_Extension Configuration

            // tblConfig_Extension SELECT Command
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Last_Modified], [Auto_Programmed], [FKNode], [FKVoiceNode], " +
                                                "[FKExtensionType], [IsCosted], [FKFailOver], [IQPortID], [isActive], [IsRealTime], [IsEnabledForMitai], " +
                                                "[ExistsOnPBX], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [PreviousOwner], [CreatedByClientId], [ModifiedByClientId], " +
                                                "[FKComputer], [PortState], [FKCallflow], [IPAddress], [FkCos], [IsExternalHotDeskUserEnabled], [HotDeskUserExternalDialingPrefix], " +
                                                "[HotDeskUserExternalNumber], [ServiceLevel], [AcdEnabled] FROM tblConfig_Extension";
            // The 32 columns listed are the same ones the parameters below map back to, so a
            // column added to the table needs an entry in the SELECT, in both upsert texts and in
            // both parameter lists before it round-trips through this adapter.
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            // SqlClient requires every command run on a connection with an open local transaction
            // to carry that same transaction, which is why each of the four commands is given it
            // rather than only the writes.
            adapter.SelectCommand.Transaction = transaction;

            // tblConfig_Extension INSERT Command
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Extension] WHERE [Pkey] = @Pkey) " +
                                                "UPDATE [tblConfig_Extension] SET [Name] = @Name, [Reporting] = @Reporting, [Last_Modified] = @Last_Modified, [Auto_Programmed] = @Auto_Programmed, [FKNode] = @FKNode, [FKVoiceNode] = @FKVoiceNode, " +
                                                "[FKExtensionType] = @FKExtensionType, [IsCosted] = @IsCosted, [FKFailOver] = @FKFailOver, [IQPortID] = @IQPortID, [isActive] = @isActive, [IsRealTime] = @IsRealTime, [IsEnabledForMitai] = @IsEnabledForMitai, " +
                                                "[ExistsOnPBX] = @ExistsOnPBX, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [PreviousOwner] = @PreviousOwner, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, " +
                                                "[FKComputer] = @FKComputer, [PortState] = @PortState, [FKCallflow] = @FKCallflow, [IPAddress] = @IPAddress, [FkCos] = @FkCos, [IsExternalHotDeskUserEnabled] = @IsExternalHotDeskUserEnabled, [HotDeskUserExternalDialingPrefix] = @HotDeskUserExternalDialingPrefix, " +
                                                "[HotDeskUserExternalNumber] = @HotDeskUserExternalNumber, [ServiceLevel] = @ServiceLevel, [AcdEnabled] = @AcdEnabled WHERE [Pkey] = @Pkey " +
                                                "ELSE INSERT INTO [tblConfig_Extension] ([Pkey], [Name], [Reporting], [Last_Modified], [Auto_Programmed], [FKNode], [FKVoiceNode], " +
                                                "[FKExtensionType], [IsCosted], [FKFailOver], [IQPortID], [isActive], [IsRealTime], [IsEnabledForMitai], " +
                                                "[ExistsOnPBX], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [PreviousOwner], [CreatedByClientId], [ModifiedByClientId], " +
                                                "[FKComputer], [PortState], [FKCallflow], [IPAddress], [FkCos], [IsExternalHotDeskUserEnabled], [HotDeskUserExternalDialingPrefix], " +
                                                "[HotDeskUserExternalNumber], [ServiceLevel], [AcdEnabled]) " +
                                                "VALUES (@Pkey, @Name, @Reporting, @Last_Modified, @Auto_Programmed, @FKNode, @FKVoiceNode, " +
                                                "@FKExtensionType, @IsCosted, @FKFailOver, @IQPortID, @isActive, @IsRealTime, @IsEnabledForMitai, " +
                                                "@ExistsOnPBX, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @PreviousOwner, @CreatedByClientId, @ModifiedByClientId, " +
                                                "@FKComputer, @PortState, @FKCallflow, @IPAddress, @FkCos, @IsExternalHotDeskUserEnabled, @HotDeskUserExternalDialingPrefix, " +
                                                "@HotDeskUserExternalNumber, @ServiceLevel, @AcdEnabled);";
            // The INSERT text is an upsert: when a row with @Pkey already exists it overwrites
            // every other column, otherwise it inserts the whole row. An Added DataRow whose Pkey
            // is already stored therefore replaces that row instead of failing on a duplicate key;
            // for example, adding a row with key K in two separate Update calls leaves one row
            // holding the second call's values. Either branch writes one row, so the adapter's
            // affected-row check passes in both cases.
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // The fourth argument names the DataTable source column; during Update the current
            // value of that column in the row being saved is copied into the parameter. These
            // names must match the DataTable's column names, not only the placeholders in the SQL
            // text.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Name is declared at 255 characters and Reporting at 50 here, while the group adapter
            // below uses 50 and 10 for columns of the same names, so the two parameter lists
            // cannot be swapped.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            // For fixed-width types the size matches the SQL Server storage width: 8 bytes for
            // datetime, 1 for bit, 4 for int, 16 for uniqueidentifier.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKVoiceNode", SqlDbType.UniqueIdentifier, 16, "FKVoiceNode"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKExtensionType", SqlDbType.Int, 4, "FKExtensionType"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsCosted", SqlDbType.Bit, 1, "IsCosted"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKFailOver", SqlDbType.UniqueIdentifier, 16, "FKFailOver"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IQPortID", SqlDbType.Int, 4, "IQPortID"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@isActive", SqlDbType.Bit, 1, "isActive"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsRealTime", SqlDbType.Bit, 1, "IsRealTime"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsEnabledForMitai", SqlDbType.Bit, 1, "IsEnabledForMitai"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ExistsOnPBX", SqlDbType.Bit, 1, "ExistsOnPBX"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@PreviousOwner", SqlDbType.NVarChar, 255, "PreviousOwner"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKComputer", SqlDbType.UniqueIdentifier, 16, "FKComputer"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@PortState", SqlDbType.Int, 4, "PortState"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKCallflow", SqlDbType.UniqueIdentifier, 16, "FKCallflow"));
            // IPAddress and the two hot-desk dialing fields are sent as non-Unicode varchar,
            // unlike the nvarchar text columns above.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IPAddress", SqlDbType.VarChar, 255, "IPAddress"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FkCos", SqlDbType.UniqueIdentifier, 16, "FkCos"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsExternalHotDeskUserEnabled", SqlDbType.Bit, 1, "IsExternalHotDeskUserEnabled"));
            // The dialing prefix and external number are both declared at 26 characters.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@HotDeskUserExternalDialingPrefix", SqlDbType.VarChar, 26, "HotDeskUserExternalDialingPrefix"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@HotDeskUserExternalNumber", SqlDbType.VarChar, 26, "HotDeskUserExternalNumber"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ServiceLevel", SqlDbType.Int, 4, "ServiceLevel"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@AcdEnabled", SqlDbType.Bit, 1, "AcdEnabled"));

            // tblConfig_Extension UPDATE Command
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Extension] WHERE [Pkey] = @Pkey) " +
                                                "UPDATE [tblConfig_Extension] SET [Name] = @Name, [Reporting] = @Reporting, [Last_Modified] = @Last_Modified, [Auto_Programmed] = @Auto_Programmed, [FKNode] = @FKNode, [FKVoiceNode] = @FKVoiceNode, " +
                                                "[FKExtensionType] = @FKExtensionType, [IsCosted] = @IsCosted, [FKFailOver] = @FKFailOver, [IQPortID] = @IQPortID, [isActive] = @isActive, [IsRealTime] = @IsRealTime, [IsEnabledForMitai] = @IsEnabledForMitai, " +
                                                "[ExistsOnPBX] = @ExistsOnPBX, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [PreviousOwner] = @PreviousOwner, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, " +
                                                "[FKComputer] = @FKComputer, [PortState] = @PortState, [FKCallflow] = @FKCallflow, [IPAddress] = @IPAddress, [FkCos] = @FkCos, [IsExternalHotDeskUserEnabled] = @IsExternalHotDeskUserEnabled, [HotDeskUserExternalDialingPrefix] = @HotDeskUserExternalDialingPrefix, " +
                                                "[HotDeskUserExternalNumber] = @HotDeskUserExternalNumber, [ServiceLevel] = @ServiceLevel, [AcdEnabled] = @AcdEnabled WHERE [Pkey] = @Pkey " +
                                                "ELSE INSERT INTO [tblConfig_Extension] ([Pkey], [Name], [Reporting], [Last_Modified], [Auto_Programmed], [FKNode], [FKVoiceNode], " +
                                                "[FKExtensionType], [IsCosted], [FKFailOver], [IQPortID], [isActive], [IsRealTime], [IsEnabledForMitai], " +
                                                "[ExistsOnPBX], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [PreviousOwner], [CreatedByClientId], [ModifiedByClientId], " +
                                                "[FKComputer], [PortState], [FKCallflow], [IPAddress], [FkCos], [IsExternalHotDeskUserEnabled], [HotDeskUserExternalDialingPrefix], " +
                                                "[HotDeskUserExternalNumber], [ServiceLevel], [AcdEnabled]) " +
                                                "VALUES (@Pkey, @Name, @Reporting, @Last_Modified, @Auto_Programmed, @FKNode, @FKVoiceNode, " +
                                                "@FKExtensionType, @IsCosted, @FKFailOver, @IQPortID, @isActive, @IsRealTime, @IsEnabledForMitai, " +
                                                "@ExistsOnPBX, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @PreviousOwner, @CreatedByClientId, @ModifiedByClientId, " +
                                                "@FKComputer, @PortState, @FKCallflow, @IPAddress, @FkCos, @IsExternalHotDeskUserEnabled, @HotDeskUserExternalDialingPrefix, " +
                                                "@HotDeskUserExternalNumber, @ServiceLevel, @AcdEnabled);";
            // The UPDATE text is identical to the INSERT text, so a Modified row whose Pkey is no
            // longer in the table is inserted again instead of raising a concurrency error. The
            // WHERE matches on Pkey alone and compares no original values, so whatever others
            // wrote to the row since it was loaded is overwritten by this row's current values.
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // This list repeats the INSERT parameters one for one because a SqlParameter can
            // belong to only one parameter collection at a time; each command needs its own
            // objects, with the same names, types, sizes and source columns.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKVoiceNode", SqlDbType.UniqueIdentifier, 16, "FKVoiceNode"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKExtensionType", SqlDbType.Int, 4, "FKExtensionType"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsCosted", SqlDbType.Bit, 1, "IsCosted"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKFailOver", SqlDbType.UniqueIdentifier, 16, "FKFailOver"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IQPortID", SqlDbType.Int, 4, "IQPortID"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@isActive", SqlDbType.Bit, 1, "isActive"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsRealTime", SqlDbType.Bit, 1, "IsRealTime"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsEnabledForMitai", SqlDbType.Bit, 1, "IsEnabledForMitai"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ExistsOnPBX", SqlDbType.Bit, 1, "ExistsOnPBX"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PreviousOwner", SqlDbType.NVarChar, 255, "PreviousOwner"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKComputer", SqlDbType.UniqueIdentifier, 16, "FKComputer"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PortState", SqlDbType.Int, 4, "PortState"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKCallflow", SqlDbType.UniqueIdentifier, 16, "FKCallflow"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IPAddress", SqlDbType.VarChar, 255, "IPAddress"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FkCos", SqlDbType.UniqueIdentifier, 16, "FkCos"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsExternalHotDeskUserEnabled", SqlDbType.Bit, 1, "IsExternalHotDeskUserEnabled"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@HotDeskUserExternalDialingPrefix", SqlDbType.VarChar, 26, "HotDeskUserExternalDialingPrefix"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@HotDeskUserExternalNumber", SqlDbType.VarChar, 26, "HotDeskUserExternalNumber"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ServiceLevel", SqlDbType.Int, 4, "ServiceLevel"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AcdEnabled", SqlDbType.Bit, 1, "AcdEnabled"));
            
            // tblConfig_Extension DELETE Command
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Extension] WHERE [Pkey] = @Pkey";
            // Deleted rows are removed by key only. If no row has that Pkey the command affects
            // zero rows, which SqlDataAdapter.Update reports as a DBConcurrencyException unless
            // ContinueUpdateOnError is set.
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            // Only the key is bound for the delete; no other column is compared.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            #endregion

            // The caller owns the returned adapter and its commands; nothing in this method
            // disposes them or the connection.
            return (adapter);
        }

        /// <summary>
        /// Saves every pending change in table through an adapter from the overload without
        /// arguments, then disposes that adapter and the connection its SELECT command holds,
        /// whether the update finishes or throws. No transaction is involved, so each row's
        /// statement commits on its own: if row three of five fails, the first two stay saved in
        /// the database while rows three to five remain pending in table.
        /// </summary>
        public static void Update_tblConfig_Extension(DataTable table) {
            SqlDataAdapter adapter = Get_tblConfig_ExtensionAdapter();
            // Only the SELECT command's connection is disposed; in the adapters built in this file
            // every command shares that one connection object, so disposing it also ends the
            // connection the writes used.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // Rows are saved through the shared overload, so the same row-state rules apply
                // here as on the transactional path.
                Update_tblConfig_Extension(table, adapter);
            }
        }

        /// <summary>
        /// Saves table on the caller's connection inside the caller's transaction. Nothing is
        /// disposed, committed or rolled back here; if Update throws partway, the rows already sent
        /// stay pending inside the transaction until the caller ends it.
        /// </summary>
        public static void Update_tblConfig_Extension(DataTable table, SqlConnection connection, SqlTransaction transaction) {
            // A new adapter is built on every call and is not disposed here, while the connection
            // and transaction stay with the caller.
            SqlDataAdapter adapter = Get_tblConfig_ExtensionAdapter(connection, transaction);
            Update_tblConfig_Extension(table, adapter);
       }

        /// <summary>
        /// Every Update_tblConfig_Extension overload ends here, with the adapter's commands
        /// deciding which table and columns are written.
        /// </summary>
        public static void Update_tblConfig_Extension(DataTable table, 
                                            SqlDataAdapter adapter) {
            // SqlDataAdapter.Update walks the rows and runs InsertCommand for Added rows,
            // UpdateCommand for Modified rows and DeleteCommand for Deleted rows, skipping
            // Unchanged ones. Each row saved is accepted, so a second call straight after writes
            // nothing. The returned count of saved rows is discarded. By default the first failing
            // row stops the loop and throws, leaving that row and the later ones pending.
            adapter.Update(table);
        }

        /// <summary>
        /// Builds a group adapter on a new connection made from
        /// ConnectionUtilty.GetConnectionString(), with no transaction. The connection is created
        /// but not opened; whoever takes the adapter owns it and must dispose it, as
        /// Update_tblConfig_ExtensionGroup does through SelectCommand.Connection.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_ExtensionGroupAdapter() {
            return Get_tblConfig_ExtensionGroupAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
        /// <summary>
        /// Uses the caller's connection with a null transaction, which SqlClient accepts only while
        /// that connection has no local transaction open.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_ExtensionGroupAdapter(SqlConnection connection) {
            return Get_tblConfig_ExtensionGroupAdapter(connection, null);
        }
        /// <summary>
        /// Same shape as the extension adapter, for the 13 columns of tblConfig_ExtensionGroup: an
        /// unfiltered SELECT, one upsert text shared by insert and update, and a delete by Pkey,
        /// all on the given connection and transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_ExtensionGroupAdapter(SqlConnection connection, SqlTransaction transaction) {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            #region tblConfig_ExtensionGroup Configuration

            // tblConfig_ExtensionGroup SELECT Command
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Last_Modified], [Auto_Programmed], [Reporting], [FKExtensionType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_ExtensionGroup";
            // Column order here differs from the extension table, with Reporting after
            // Auto_Programmed; this matters only to code reading the filled table by ordinal,
            // since parameters bind by column name.
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;

            // tblConfig_ExtensionGroup INSERT Command
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_ExtensionGroup] WHERE [Pkey] = @Pkey) " +
                                                "UPDATE [tblConfig_ExtensionGroup] SET [Name] = @Name, [Last_Modified] = @Last_Modified, [Auto_Programmed] = @Auto_Programmed, [Reporting] = @Reporting, [FKExtensionType] = @FKExtensionType, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE " +
                                                "INSERT INTO [tblConfig_ExtensionGroup] ([Pkey], [Name], [Last_Modified], [Auto_Programmed], [Reporting], [FKExtensionType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Last_Modified, @Auto_Programmed, @Reporting, @FKExtensionType, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
            // As with extensions, inserting a group whose Pkey already exists rewrites that row's
            // other 12 columns instead of failing on a duplicate key.
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Name is limited to 50 and Reporting to 10 characters here, narrower than the 255 and
            // 50 used for the extension table.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 10, "Reporting"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKExtensionType", SqlDbType.Int, 4, "FKExtensionType"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

            // tblConfig_ExtensionGroup UPDATE Command
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_ExtensionGroup] WHERE [Pkey] = @Pkey) " +
                                                "UPDATE [tblConfig_ExtensionGroup] SET [Name] = @Name, [Last_Modified] = @Last_Modified, [Auto_Programmed] = @Auto_Programmed, [Reporting] = @Reporting, [FKExtensionType] = @FKExtensionType, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE " +
                                                "INSERT INTO [tblConfig_ExtensionGroup] ([Pkey], [Name], [Last_Modified], [Auto_Programmed], [Reporting], [FKExtensionType], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Last_Modified, @Auto_Programmed, @Reporting, @FKExtensionType, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
            // Identical to the INSERT text, so saving a Modified group row whose Pkey was deleted
            // from the table re-creates it, and no original values are checked before overwriting.
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // These are separate parameter objects from the INSERT list, since one SqlParameter
            // cannot sit in two collections.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 10, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKExtensionType", SqlDbType.Int, 4, "FKExtensionType"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            
            // tblConfig_ExtensionGroup DELETE Command
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_ExtensionGroup] WHERE [Pkey] = @Pkey";
            // Deleting a group whose Pkey is not stored affects zero rows, which Update reports as
            // a DBConcurrencyException unless ContinueUpdateOnError is set.
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));


            #endregion

            // The returned adapter, with its commands, belongs to the caller, who also decides
            // when its connection is disposed.
            return (adapter);
        }

        /// <summary>
        /// Saves pending group changes on the new connection from the overload without arguments
        /// and disposes that connection and the adapter afterwards. With no transaction each row's
        /// statement commits by itself, so a failure partway leaves earlier rows written and
        /// accepted while the failing row and later ones stay pending in table.
        /// </summary>
        public static void Update_tblConfig_ExtensionGroup(DataTable table) {
            SqlDataAdapter adapter = Get_tblConfig_ExtensionGroupAdapter();
            // Disposing the connection closes it even if the update throws; it is opened, if at
            // all, only for the duration of the update.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // The table and the freshly built adapter are passed to the two-argument group
                // overload inside both using blocks, so the adapter is still alive while rows are
                // written.
                Update_tblConfig_ExtensionGroup(table, adapter);
            }
        }

    }
}
