/*
 * Builds SqlDataAdapter instances that read, upsert and delete rows in the
 * tblConfig_VWM_ConditionBranches and tblConfig_Contact tables, and applies a DataTable's pending
 * changes through them. Each table follows the same path: short factory overloads supply a new
 * connection from ConnectionUtilty and a null transaction, the full factory binds all four
 * commands to that one connection and transaction, and the Update overloads hand the table to
 * SqlDataAdapter.Update. An adapter's connection is shared by its commands and is disposed only
 * where the connection was created. Rows are matched only by their Pkey column, and inserts and
 * updates run identical upsert SQL.
 */
namespace jaltaRen.DataAccess.DataAdapters
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.CodeDom.Compiler;
    

    
    /// <summary>
    /// Represents the typed DataAdapters for assembly 'Tables'
    /// </summary>
    /// <remarks>
    /// Warning! Changes to this file may cause incorrect behavior and will be lost if
    /// the code is regenerated.
    /// </remarks>
    public partial class Tables
    {
                
        /// <summary>
        /// Builds the condition-branch adapter with all four commands bound to the given connection
        /// and transaction. The connection is not opened here; SqlDataAdapter opens a closed
        /// connection for Fill or Update and closes it again afterwards. A null transaction leaves
        /// the commands outside any transaction, but if the connection already has an open
        /// transaction, SqlClient requires that transaction on every command or execution fails.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_VWM_ConditionBranchesAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            
            SqlDataAdapter adapter = new SqlDataAdapter();
            
            // Set SqlDataADapter object's SelectCommand property.
            adapter.SelectCommand = new SqlCommand();
            // Reads every row and all fifteen columns with no filter, so Fill loads the whole
            // table; these column names become the DataTable column names that the parameter
            // source columns below must match.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [ConditionFriendlyName], [BranchFriendlyName], [BranchSystemName], [FKCallflow], [FKSubroutine], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [ConditionType], [ConditionSystemName], [FKSite] FROM tblConfig_VWM_ConditionBranches";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            
            // Set SqlDataADapter object's InsertCommand property.
            adapter.InsertCommand = new SqlCommand();
            // The insert command is an upsert: if a row with this Pkey exists it is overwritten
            // column by column, otherwise a new row is inserted. For example, a DataRow in Added
            // state whose Pkey is already stored updates that row instead of raising a primary-key
            // violation, and the stored CreatedOn and CreatedBy are replaced by the row's values
            // as well.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_ConditionBranches] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_ConditionBranches] SET [ConditionFriendlyName] = @ConditionFriendlyName, [BranchFriendlyName] = @BranchFriendlyName, [BranchSystemName] = @BranchSystemName, [FKCallflow] = @FKCallflow, [FKSubroutine] = @FKSubroutine, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [ConditionType] = @ConditionType, [ConditionSystemName] = @ConditionSystemName, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_ConditionBranches] ([Pkey], [ConditionFriendlyName], [BranchFriendlyName], [BranchSystemName], [FKCallflow], [FKSubroutine], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [ConditionType], [ConditionSystemName], [FKSite]) VALUES (@Pkey, @ConditionFriendlyName, @BranchFriendlyName, @BranchSystemName, @FKCallflow, @FKSubroutine, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @ConditionType, @ConditionSystemName, @FKSite);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // Each parameter takes its value from the DataTable column named as the fourth
            // argument, and SqlClient binds by name, so the order of these Add calls does not
            // matter. For uniqueidentifier, datetime and int the size argument is fixed by the
            // type; for string parameters it is the maximum length in characters sent.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ConditionFriendlyName", SqlDbType.NVarChar, 1024, "ConditionFriendlyName"));
            // The two branch names go as non-Unicode VarChar, unlike the NVarChar condition names,
            // so their values pass through the server's code page.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@BranchFriendlyName", SqlDbType.VarChar, 255, "BranchFriendlyName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@BranchSystemName", SqlDbType.VarChar, 255, "BranchSystemName"));
            // Foreign-key columns are GUIDs; a DBNull value in the DataTable column is sent as
            // NULL.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKCallflow", SqlDbType.UniqueIdentifier, 16, "FKCallflow"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSubroutine", SqlDbType.UniqueIdentifier, 16, "FKSubroutine"));
            // CreatedOn and ModifiedOn go as SQL datetime, whose range starts in 1753, so an
            // earlier DateTime in the row makes the command fail.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ConditionType", SqlDbType.Int, 4, "ConditionType"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ConditionSystemName", SqlDbType.NVarChar, 1024, "ConditionSystemName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            
            // Set SqlDataADapter object's UpdateCommand property.
            adapter.UpdateCommand = new SqlCommand();
            // Uses the same upsert text as the insert command, so a Modified row whose Pkey has
            // since been deleted from the database is inserted again rather than reported missing.
            // The UPDATE filters only on Pkey and compares no original values, so changes another
            // writer made since the row was read are overwritten with this row's values.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_ConditionBranches] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_ConditionBranches] SET [ConditionFriendlyName] = @ConditionFriendlyName, [BranchFriendlyName] = @BranchFriendlyName, [BranchSystemName] = @BranchSystemName, [FKCallflow] = @FKCallflow, [FKSubroutine] = @FKSubroutine, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [ConditionType] = @ConditionType, [ConditionSystemName] = @ConditionSystemName, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_ConditionBranches] ([Pkey], [ConditionFriendlyName], [BranchFriendlyName], [BranchSystemName], [FKCallflow], [FKSubroutine], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [ConditionType], [ConditionSystemName], [FKSite]) VALUES (@Pkey, @ConditionFriendlyName, @BranchFriendlyName, @BranchSystemName, @FKCallflow, @FKSubroutine, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @ConditionType, @ConditionSystemName, @FKSite);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // This list mirrors the insert command's parameters exactly; a column added to the
            // shared SQL needs a parameter in both lists, or the command fails for lack of that
            // parameter.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ConditionFriendlyName", SqlDbType.NVarChar, 1024, "ConditionFriendlyName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@BranchFriendlyName", SqlDbType.VarChar, 255, "BranchFriendlyName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@BranchSystemName", SqlDbType.VarChar, 255, "BranchSystemName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKCallflow", SqlDbType.UniqueIdentifier, 16, "FKCallflow"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSubroutine", SqlDbType.UniqueIdentifier, 16, "FKSubroutine"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ConditionType", SqlDbType.Int, 4, "ConditionType"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ConditionSystemName", SqlDbType.NVarChar, 1024, "ConditionSystemName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            
            // Set SqlDataADapter object's DeleteCommand property.
            adapter.DeleteCommand = new SqlCommand();
            // Deletes by key only. If no row with that Pkey exists, the statement affects zero
            // rows, which SqlDataAdapter.Update treats as a concurrency violation and reports with
            // DBConcurrencyException unless ContinueUpdateOnError is set.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_VWM_ConditionBranches] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
                        // The connection stays reachable through SelectCommand.Connection, which
                        // is how the single-argument Update overload finds and disposes it.
                        return adapter;
        }
                
        /// <summary>
        /// For callers without a connection: gets an adapter from the parameterless factory
        /// overload, runs the update, then disposes the adapter and its connection, in that order,
        /// even if Update throws. No transaction is used, so rows written before a failing row stay
        /// written.
        /// </summary>
        public static void Update_tblConfig_VWM_ConditionBranches(System.Data.DataTable table)
        {
            SqlDataAdapter adapter;
            
            // Get the Adapter with all the commands
            adapter = Get_tblConfig_VWM_ConditionBranchesAdapter();
            // Disposing SelectCommand.Connection releases the adapter's connection; every command
            // holds that same connection object, so one using covers all four.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_VWM_ConditionBranches(table, adapter);
            }
        }
        
        /// <summary>
        /// For callers that manage their own connection and transaction: nothing is disposed here,
        /// so the caller keeps ownership, commits or rolls back, and closes the connection. If a
        /// row fails partway through, the rows already written sit inside that transaction and can
        /// still be rolled back.
        /// </summary>
        public static void Update_tblConfig_VWM_ConditionBranches(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter;
            
            // Get the Adapter with all the commands
            adapter = Get_tblConfig_VWM_ConditionBranchesAdapter(connection, transaction);
            Update_tblConfig_VWM_ConditionBranches(table, adapter);
        }
        
        /// <summary>
        /// Core of every Update overload. SqlDataAdapter.Update walks the table's rows and runs
        /// InsertCommand for Added rows, UpdateCommand for Modified rows and DeleteCommand for
        /// Deleted rows, skipping Unchanged ones; each successful row is then accepted, so a second
        /// call does not resend it. A table with no pending changes executes nothing.
        /// </summary>
        public static void Update_tblConfig_VWM_ConditionBranches(System.Data.DataTable table, SqlDataAdapter adapter)
        {
            // Throws on the first failing row, as SqlException or as DBConcurrencyException when a
            // command affects no rows; rows handled before it keep their accepted state.
            adapter.Update(table);
        }
                
        /// <summary>
        /// Creates a new, unopened SqlConnection from ConnectionUtilty's connection string and uses
        /// no transaction; the caller owns that connection and reaches it through
        /// SelectCommand.Connection to dispose it.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_ContactAdapter()
        {
            return Get_tblConfig_ContactAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), ((SqlTransaction)(null)));
        }
                
        /// <summary>
        /// Uses the caller's connection with no transaction; execution fails if that connection
        /// already has an open transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_ContactAdapter(SqlConnection connection)
        {
            return Get_tblConfig_ContactAdapter(connection, ((SqlTransaction)(null)));
        }
                
        /// <summary>
        /// Contact counterpart of the condition-branch factory: the same command layout, one shared
        /// connection and transaction, and key-only matching, over the nineteen contact columns.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_ContactAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            
            SqlDataAdapter adapter = new SqlDataAdapter();
            
            // Set SqlDataADapter object's SelectCommand property.
            adapter.SelectCommand = new SqlCommand();
            // Loads every contact row with no filter.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [FirstName], [LastName], [NickName], [EmailAddress], [PhoneNumber], [SMSNumber], [FaxNumber], [ChatName], [FKLocation], [FKUser], [HideInReports], [IsAutogenerated], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Contact";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            
            // Set SqlDataADapter object's InsertCommand property.
            adapter.InsertCommand = new SqlCommand();
            // Upsert keyed on Pkey, as for condition branches: an Added row with an existing Pkey
            // overwrites that contact, including its creation fields.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Contact] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Contact] SET [FirstName] = @FirstName, [LastName] = @LastName, [NickName] = @NickName, [EmailAddress] = @EmailAddress, [PhoneNumber] = @PhoneNumber, [SMSNumber] = @SMSNumber, [FaxNumber] = @FaxNumber, [ChatName] = @ChatName, [FKLocation] = @FKLocation, [FKUser] = @FKUser, [HideInReports] = @HideInReports, [IsAutogenerated] = @IsAutogenerated, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Contact] ([Pkey], [FirstName], [LastName], [NickName], [EmailAddress], [PhoneNumber], [SMSNumber], [FaxNumber], [ChatName], [FKLocation], [FKUser], [HideInReports], [IsAutogenerated], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FirstName, @LastName, @NickName, @EmailAddress, @PhoneNumber, @SMSNumber, @FaxNumber, @ChatName, @FKLocation, @FKUser, @HideInReports, @IsAutogenerated, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FirstName", SqlDbType.NVarChar, 100, "FirstName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastName", SqlDbType.NVarChar, 100, "LastName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@NickName", SqlDbType.NVarChar, 50, "NickName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@EmailAddress", SqlDbType.NVarChar, 256, "EmailAddress"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@PhoneNumber", SqlDbType.NVarChar, 50, "PhoneNumber"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@SMSNumber", SqlDbType.NVarChar, 50, "SMSNumber"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FaxNumber", SqlDbType.NVarChar, 50, "FaxNumber"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ChatName", SqlDbType.NVarChar, 255, "ChatName"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKLocation", SqlDbType.UniqueIdentifier, 16, "FKLocation"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKUser", SqlDbType.UniqueIdentifier, 16, "FKUser"));
            // HideInReports and IsAutogenerated are bit parameters; a row value of true or false
            // is sent as 1 or 0, and DBNull as NULL.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@HideInReports", SqlDbType.Bit, 1, "HideInReports"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsAutogenerated", SqlDbType.Bit, 1, "IsAutogenerated"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            // CreatedBy and ModifiedBy are sent as fixed-length NChar here, whereas the
            // condition-branch adapter sends them as NVarChar; keep this in mind when comparing or
            // copying these values between the two tables.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            
            // Set SqlDataADapter object's UpdateCommand property.
            adapter.UpdateCommand = new SqlCommand();
            // Same upsert text as the insert command, so Added and Modified rows take identical
            // paths and a Modified contact missing from the database is recreated.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Contact] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Contact] SET [FirstName] = @FirstName, [LastName] = @LastName, [NickName] = @NickName, [EmailAddress] = @EmailAddress, [PhoneNumber] = @PhoneNumber, [SMSNumber] = @SMSNumber, [FaxNumber] = @FaxNumber, [ChatName] = @ChatName, [FKLocation] = @FKLocation, [FKUser] = @FKUser, [HideInReports] = @HideInReports, [IsAutogenerated] = @IsAutogenerated, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Contact] ([Pkey], [FirstName], [LastName], [NickName], [EmailAddress], [PhoneNumber], [SMSNumber], [FaxNumber], [ChatName], [FKLocation], [FKUser], [HideInReports], [IsAutogenerated], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FirstName, @LastName, @NickName, @EmailAddress, @PhoneNumber, @SMSNumber, @FaxNumber, @ChatName, @FKLocation, @FKUser, @HideInReports, @IsAutogenerated, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // Must list the same nineteen parameters as the insert command, since both run the
            // same SQL.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FirstName", SqlDbType.NVarChar, 100, "FirstName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastName", SqlDbType.NVarChar, 100, "LastName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@NickName", SqlDbType.NVarChar, 50, "NickName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EmailAddress", SqlDbType.NVarChar, 256, "EmailAddress"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PhoneNumber", SqlDbType.NVarChar, 50, "PhoneNumber"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SMSNumber", SqlDbType.NVarChar, 50, "SMSNumber"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FaxNumber", SqlDbType.NVarChar, 50, "FaxNumber"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ChatName", SqlDbType.NVarChar, 255, "ChatName"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKLocation", SqlDbType.UniqueIdentifier, 16, "FKLocation"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKUser", SqlDbType.UniqueIdentifier, 16, "FKUser"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@HideInReports", SqlDbType.Bit, 1, "HideInReports"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsAutogenerated", SqlDbType.Bit, 1, "IsAutogenerated"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            
            // Set SqlDataADapter object's DeleteCommand property.
            adapter.DeleteCommand = new SqlCommand();
            // Key-only delete; a Pkey that is already gone affects no rows and makes Update raise
            // DBConcurrencyException.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Contact] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
                        return adapter;
        }
                
        /// <summary>
        /// Uses no transaction: disposes the adapter and then its connection when done, even on
        /// failure, and rows written before a failure remain in the database.
        /// </summary>
        public static void Update_tblConfig_Contact(System.Data.DataTable table)
        {
            SqlDataAdapter adapter;
            
            // Get the Adapter with all the commands
            adapter = Get_tblConfig_ContactAdapter();
            // SelectCommand.Connection is the connection the parameterless factory created, shared
            // by every command, so disposing it once releases it for all of them.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_Contact(table, adapter);
            }
        }
        
        /// <summary>
        /// The caller's connection and transaction are used and left open; commit, rollback and
        /// disposal stay with the caller.
        /// </summary>
        public static void Update_tblConfig_Contact(System.Data.DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter;
            
            // Get the Adapter with all the commands
            adapter = Get_tblConfig_ContactAdapter(connection, transaction);
            Update_tblConfig_Contact(table, adapter);
        }
        
        /// <summary>
        /// Lets a caller reuse one prepared adapter for several tables of contact rows; the
        /// adapter's commands decide which connection and transaction are used.
        /// </summary>
        public static void Update_tblConfig_Contact(System.Data.DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }
                
        /// <summary>
        /// Same pattern as the contact factory: a fresh, unopened connection from ConnectionUtilty
        /// that the caller must dispose, and no transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_ContactGroupAdapter()
        {
            return Get_tblConfig_ContactGroupAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), ((SqlTransaction)(null)));
        }
                
        /// <summary>
        /// Uses the caller's connection without a transaction and delegates to the overload that
        /// takes both.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_ContactGroupAdapter(SqlConnection connection)
        {
            return Get_tblConfig_ContactGroupAdapter(connection, ((SqlTransaction)(null)));
        }
    }
}
