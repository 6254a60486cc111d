#pragma warning disable 1591

namespace jaltaRen.DataAccess.DataAdapters {
    
    public partial class Tables {
        /// <summary>
        /// The caller keeps ownership of the connection, and the connection is not opened here. The
        /// transaction may be null, as the shorter overloads pass it. The same connection and
        /// transaction are given to all four commands so that a single Update call stays inside one
        /// transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_HuntGroupAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // The adapter starts with no commands, so each of the four is created and assigned
            // before use.
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            
            // These names become the DataTable column names when the table is filled. Every
            // parameter's source column below must match one of them exactly, or Update cannot
            // find the row value.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Mode], [Dialable], [FKCallflow], [FKCOS], [Priority], [Type" +
    "], [PhaseTimerRing], [PortState], [FKNode], [ExistsOnPBX], [isActive], [IsRealTim" +
    "e], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [M" +
    "odifiedByClientId], [FKFailover] FROM tblConfig_HuntGroup";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            // SqlClient throws InvalidOperationException if a command runs on a connection with a
            // pending local transaction but has no Transaction set, so each command is given it,
            // not only the select.
            adapter.SelectCommand.Transaction = transaction;
            // The insert is an upsert. For an Added row whose Pkey already exists, the IF EXISTS
            // branch updates every other column instead of failing on the key. For example, a new
            // row with an existing Pkey overwrites that row's Name, audit fields and foreign keys.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_HuntGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_HuntGroup] SET [Name] = @Name, [Mode] = @Mode, [Dialable] = @Dialable, [FKCallflow] = @FKCallflow, [FKCOS] = @FKCOS, [Priority] = @Priority, [Type] = @Type, [PhaseTimerRing] = @PhaseTimerRing, [PortState] = @PortState, [FKNode] = @FKNode, [ExistsOnPBX] = @ExistsOnPBX, [isActive] = @isActive, [IsRealTime] = @IsRealTime, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKFailover] = @FKFailover WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_HuntGroup] ([Pkey], [Name], [Mode], [Dialable], [FKCallflow], [FKCOS], [Priority], [Type], [PhaseTimerRing], [PortState], [FKNode], [ExistsOnPBX], [isActive], [IsRealTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKFailover]) VALUES (@Pkey, @Name, @Mode, @Dialable, @FKCallflow, @FKCOS, @Priority, @Type, @PhaseTimerRing, @PortState, @FKNode, @ExistsOnPBX, @isActive, @IsRealTime, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKFailover);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
			// Each parameter takes its value from the current version of the named column in the
			// row being saved. Size is the most data sent, so a Name longer than 255 characters is
			// cut to 255 before it reaches the server.
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Name and Dialable go out as non-Unicode VarChar, while CreatedBy and ModifiedBy
            // below use NVarChar, so characters outside the server's code page can change in the
            // first two.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.VarChar, 255, "Name"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Mode", System.Data.SqlDbType.Int, 4, "Mode"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Dialable", System.Data.SqlDbType.VarChar, 50, "Dialable"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCallflow", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallflow"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCOS", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCOS"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Priority", System.Data.SqlDbType.Int, 4, "Priority"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Type", System.Data.SqlDbType.Int, 4, "Type"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PhaseTimerRing", System.Data.SqlDbType.Int, 4, "PhaseTimerRing"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PortState", System.Data.SqlDbType.Int, 4, "PortState"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            // Bit parameters take boolean column values, and a DBNull value sends SQL NULL.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExistsOnPBX", System.Data.SqlDbType.Bit, 1, "ExistsOnPBX"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@isActive", System.Data.SqlDbType.Bit, 1, "isActive"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsRealTime", System.Data.SqlDbType.Bit, 1, "IsRealTime"));
            // SqlDbType.DateTime accepts only dates from 1753 onward, so a column holding
            // DateTime.MinValue makes the save throw instead of storing it.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKFailover", System.Data.SqlDbType.UniqueIdentifier, 16, "FKFailover"));
            // This is the same upsert text as the insert. A Modified row whose Pkey was deleted in
            // the meantime is inserted again instead of being reported as a concurrency conflict.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_HuntGroup] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_HuntGroup] SET [Name] = @Name, [Mode] = @Mode, [Dialable] = @Dialable, [FKCallflow] = @FKCallflow, [FKCOS] = @FKCOS, [Priority] = @Priority, [Type] = @Type, [PhaseTimerRing] = @PhaseTimerRing, [PortState] = @PortState, [FKNode] = @FKNode, [ExistsOnPBX] = @ExistsOnPBX, [isActive] = @isActive, [IsRealTime] = @IsRealTime, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKFailover] = @FKFailover WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_HuntGroup] ([Pkey], [Name], [Mode], [Dialable], [FKCallflow], [FKCOS], [Priority], [Type], [PhaseTimerRing], [PortState], [FKNode], [ExistsOnPBX], [isActive], [IsRealTime], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKFailover]) VALUES (@Pkey, @Name, @Mode, @Dialable, @FKCallflow, @FKCOS, @Priority, @Type, @PhaseTimerRing, @PortState, @FKNode, @ExistsOnPBX, @isActive, @IsRealTime, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKFailover);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
			// The parameter list is rebuilt instead of being shared, because a SqlParameter can
			// belong to only one command's parameter collection at a time.
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.VarChar, 255, "Name"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Mode", System.Data.SqlDbType.Int, 4, "Mode"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Dialable", System.Data.SqlDbType.VarChar, 50, "Dialable"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCallflow", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCallflow"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKCOS", System.Data.SqlDbType.UniqueIdentifier, 16, "FKCOS"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Priority", System.Data.SqlDbType.Int, 4, "Priority"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Type", System.Data.SqlDbType.Int, 4, "Type"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PhaseTimerRing", System.Data.SqlDbType.Int, 4, "PhaseTimerRing"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PortState", System.Data.SqlDbType.Int, 4, "PortState"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKNode", System.Data.SqlDbType.UniqueIdentifier, 16, "FKNode"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ExistsOnPBX", System.Data.SqlDbType.Bit, 1, "ExistsOnPBX"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@isActive", System.Data.SqlDbType.Bit, 1, "isActive"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsRealTime", System.Data.SqlDbType.Bit, 1, "IsRealTime"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKFailover", System.Data.SqlDbType.UniqueIdentifier, 16, "FKFailover"));
            // The delete matches on Pkey alone, so any other values changed since the row was read
            // do not block it. If the key is already gone, no rows are affected and the adapter
            // raises DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_HuntGroup] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            // Only Pkey is bound, so the other columns of a deleted row are never sent.
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The adapter does not need an open connection. Update opens a closed connection
            // itself and closes it again afterwards.
            return adapter;
        }
        
        /// <summary>
        /// This convenience path gets a fresh adapter from the parameterless getter, uses no
        /// transaction, and disposes the connection and adapter when it finishes.
        /// </summary>
        public static void Update_tblConfig_HuntGroup(System.Data.DataTable table)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_HuntGroupAdapter();
            // All four commands share the select command's connection, so disposing this one
            // connection releases it for every command. The nested using blocks dispose the
            // adapter first and then the connection.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_HuntGroup(table, adapter);
            }
        }
        
        /// <summary>
        /// Nothing is disposed here. The caller owns the connection and must commit or roll back
        /// the transaction. Pass null for the transaction when the connection has no pending
        /// transaction.
        /// </summary>
        public static void Update_tblConfig_HuntGroup(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_HuntGroupAdapter(connection, transaction);
            Update_tblConfig_HuntGroup(table, adapter);
        }
        
        /// <summary>
        /// All overloads end here. adapter.Update sends each Added, Modified and Deleted row
        /// through the matching command, skips Unchanged rows and accepts the changes on rows that
        /// succeed. A table with no changes runs no commands. By default the first failing row
        /// throws, and rows already sent stay written unless a transaction is rolled back.
        /// </summary>
        public static void Update_tblConfig_HuntGroup(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
            // Update the specified table.
            adapter.Update(table);
        }
        
        /// <summary>
        /// Creates a new, unopened connection from ConnectionUtilty.GetConnectionString() with no
        /// transaction. Whoever receives the adapter owns that connection and must dispose it.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_HuntGroupMembersAdapter()
        {
            return Get_tblConfig_HuntGroupMembersAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        
        /// <summary>
        /// Reuses the caller's connection with a null transaction, so it must not be used while
        /// that connection has a pending local transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_HuntGroupMembersAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblConfig_HuntGroupMembersAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        
        /// <summary>
        /// This follows the hunt group getter step for step, for tblConfig_HuntGroupMembers. Each
        /// member row links an extension to a hunt group through FKExtension and FKHuntGroup and
        /// carries its own Priority.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_HuntGroupMembersAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            
            // The source column names of the member parameters below must match these selected
            // names.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [FKExtension], [FKHuntGroup], [Priority], [CreatedOn], [CreatedBy]" +
    ", [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblC" +
    "onfig_HuntGroupMembers";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // Same upsert pattern, keyed on the member's Pkey. An added member row with an
            // existing Pkey rewrites that row's FKExtension, FKHuntGroup and Priority.
            adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_HuntGroupMembers] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_HuntGroupMembers] SET [FKExtension] = @FKExtension, [FKHuntGroup] = @FKHuntGroup, [Priority] = @Priority, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_HuntGroupMembers] ([Pkey], [FKExtension], [FKHuntGroup], [Priority], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKExtension, @FKHuntGroup, @Priority, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
			// All keys and foreign keys are UniqueIdentifier, so each of these columns must hold a
			// Guid or DBNull.
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtension", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtension"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKHuntGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKHuntGroup"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Priority", System.Data.SqlDbType.Int, 4, "Priority"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // The update uses the same text as the insert, so a modified member row that no longer
            // exists on the server is inserted again.
            adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_HuntGroupMembers] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_HuntGroupMembers] SET [FKExtension] = @FKExtension, [FKHuntGroup] = @FKHuntGroup, [Priority] = @Priority, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_HuntGroupMembers] ([Pkey], [FKExtension], [FKHuntGroup], [Priority], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKExtension, @FKHuntGroup, @Priority, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
			// These are separate parameter objects from the insert ones, because a parameter
			// cannot sit in two commands' collections at once.
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKExtension", System.Data.SqlDbType.UniqueIdentifier, 16, "FKExtension"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKHuntGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKHuntGroup"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Priority", System.Data.SqlDbType.Int, 4, "Priority"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // The delete matches on Pkey alone. A member row already removed on the server makes
            // the adapter raise DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_HuntGroupMembers] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return adapter;
        }
        
        /// <summary>
        /// This builds its own connection and adapter with no transaction and disposes both
        /// afterwards, as the hunt group overload does.
        /// </summary>
        public static void Update_tblConfig_HuntGroupMembers(System.Data.DataTable table)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_HuntGroupMembersAdapter();
            // Disposing the shared select connection covers all four commands, and the adapter is
            // disposed before it.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_HuntGroupMembers(table, adapter);
            }
        }
        
        /// <summary>
        /// This runs inside the caller's transaction when one is given, and the caller keeps
        /// ownership of the connection and the transaction. Saving hunt groups and their members
        /// through the same connection and transaction lets both tables commit or roll back
        /// together.
        /// </summary>
        public static void Update_tblConfig_HuntGroupMembers(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_HuntGroupMembersAdapter(connection, transaction);
            Update_tblConfig_HuntGroupMembers(table, adapter);
        }
        
        /// <summary>
        /// Calls adapter.Update directly, so the row-state handling, error handling and
        /// AcceptChanges rules described for the hunt group overload apply here too.
        /// </summary>
        public static void Update_tblConfig_HuntGroupMembers(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
            // Update the specified table.
            adapter.Update(table);
        }
        
        /// <summary>
        /// Like the members getter, this gives the adapter a new, unopened connection from
        /// ConnectionUtilty.GetConnectionString() with no transaction. The receiver must dispose
        /// that connection.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_ApplicationConfigurationSettingsAdapter()
        {
            return Get_ApplicationConfigurationSettingsAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), ((System.Data.SqlClient.SqlTransaction)(null)));
        }
        
        /// <summary>
        /// Wraps the given connection with a null transaction, so the caller must not have a
        /// pending local transaction on that connection.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_ApplicationConfigurationSettingsAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_ApplicationConfigurationSettingsAdapter(connection, ((System.Data.SqlClient.SqlTransaction)(null)));
        }
    }
}

#pragma warning restore 1591
