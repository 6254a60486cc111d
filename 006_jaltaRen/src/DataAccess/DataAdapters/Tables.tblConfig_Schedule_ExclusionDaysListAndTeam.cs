/*
 * Builds SqlDataAdapter objects that map three configuration tables to DataTables, and pushes a
 * DataTable's pending changes back to SQL Server through them. Each table has a factory that takes
 * a connection and an optional transaction and fills all four commands. Thin overloads default the
 * connection or the transaction, and three Update overloads all end in adapter.Update. The insert
 * and update commands share the same upsert text keyed on the primary key, so the row state the
 * adapter sees does not decide whether SQL inserts or updates. Callers either pass a connection
 * and transaction they keep owning, or use the table-only overload, which disposes the adapter and
 * its connection when done.
 */
namespace jaltaRen.DataAccess.DataAdapters
{
	using System;
    using System.Data;
    using System.Data.SqlClient;
    using jaltaRen.Framework.Common;
    using System.Data.Odbc;

    public partial class Tables
    {
        /// <summary>
        /// Creates an adapter whose four commands all share the given connection and transaction.
        /// The caller keeps ownership of both, and nothing is opened here. Pass null for
        /// transaction only when the connection has no local transaction pending, because
        /// SqlCommand throws when a connection has one and the command's Transaction is not set.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_Schedule_ExclusionDaysListAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // Each command is created empty and filled below. Fill uses only SelectCommand, while
            // Update picks among the other three by each row's RowState.
            SqlDataAdapter ret = new SqlDataAdapter();
            ret.SelectCommand = new SqlCommand();
            ret.InsertCommand = new SqlCommand();
            ret.UpdateCommand = new SqlCommand();
            ret.DeleteCommand = new SqlCommand();

            // Selects every column that the write commands bind, so a table filled from this query
            // has a column for each parameter source name below.
            ret.SelectCommand.CommandText = "SELECT [PKey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_Schedule_ExclusionDaysList";
            ret.SelectCommand.CommandType = CommandType.Text;
            ret.SelectCommand.Connection=connection;
            ret.SelectCommand.Transaction=transaction;
            
            // Upsert: if a row with @PKey exists it is overwritten, otherwise a row is inserted.
            // An Added row whose key is already stored therefore updates that row instead of
            // failing on a duplicate key.
            ret.InsertCommand.CommandText = "IF EXISTS(SELECT [PKey] FROM [tblConfig_Schedule_ExclusionDaysList] WHERE [PKey] = @PKey) UPDATE [tblConfig_Schedule_ExclusionDaysList] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [PKey] = @PKey ELSE INSERT INTO [tblConfig_Schedule_ExclusionDaysList] ([PKey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@PKey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
            ret.InsertCommand.CommandType = CommandType.Text;
            ret.InsertCommand.Connection=connection;
            ret.InsertCommand.Transaction=transaction;
            // The fourth argument is the source column, and during Update the adapter copies that
            // column of the row into the parameter. The UniqueIdentifier, DateTime, Bit and Int
            // sizes are fixed by their types, so only the NVarChar sizes limit a value.
            ret.InsertCommand.Parameters.Add(new SqlParameter("@PKey", SqlDbType.UniqueIdentifier, 16, "PKey"));
            // Name is sent as at most 40 characters, and a longer string in the row is cut to 40
            // when sent instead of raising an error.
            ret.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 40, "Name"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            
            // Same text as the insert command, so a Modified row whose key has been deleted from
            // the database is inserted again rather than affecting zero rows. The WHERE clause
            // tests only the key, so the row's values replace the stored ones without any
            // comparison to the old values.
            ret.UpdateCommand.CommandText = "IF EXISTS(SELECT [PKey] FROM [tblConfig_Schedule_ExclusionDaysList] WHERE [PKey] = @PKey) UPDATE [tblConfig_Schedule_ExclusionDaysList] SET [Name] = @Name, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [PKey] = @PKey ELSE INSERT INTO [tblConfig_Schedule_ExclusionDaysList] ([PKey], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@PKey, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
            ret.UpdateCommand.CommandType = CommandType.Text;
            ret.UpdateCommand.Connection=connection;
            ret.UpdateCommand.Transaction=transaction;
            // This list must mirror the insert list exactly, because both commands run the same
            // SQL. Adding a column means editing the select, both command texts and both parameter
            // lists.
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@PKey", SqlDbType.UniqueIdentifier, 16, "PKey"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 40, "Name"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            
            // Deletes by key alone. If no row has that key the statement affects zero rows, which
            // the adapter by default treats as a concurrency failure and raises
            // DBConcurrencyException.
            ret.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Schedule_ExclusionDaysList] WHERE [PKey] = @PKey";
            ret.DeleteCommand.CommandType = CommandType.Text;
            ret.DeleteCommand.Connection=connection;
            ret.DeleteCommand.Transaction=transaction;
            ret.DeleteCommand.Parameters.Add(new SqlParameter("@PKey", SqlDbType.UniqueIdentifier, 16, "PKey"));
            
            return ret;
        }
        
        /// <summary>
        /// Table-only overload: it takes its adapter from the parameterless factory. Once Update
        /// returns or throws, it disposes the adapter and then the connection held by the select
        /// command, so that connection does not outlive the call.
        /// </summary>
        public static void Update_tblConfig_Schedule_ExclusionDaysList(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblConfig_Schedule_ExclusionDaysListAdapter();
            // Both using blocks end together: the inner adapter is disposed first, then the
            // connection reached through SelectCommand.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_Schedule_ExclusionDaysList(table, adapter);
            }
        }
        
        /// <summary>
        /// Runs the changes on the caller's connection and transaction without disposing either.
        /// Several tables can therefore be saved in one transaction that the caller commits or
        /// rolls back as a whole.
        /// </summary>
        public static void Update_tblConfig_Schedule_ExclusionDaysList(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblConfig_Schedule_ExclusionDaysListAdapter(connection, transaction);
            Update_tblConfig_Schedule_ExclusionDaysList(table, adapter);
        }
        
        /// <summary>
        /// Sends each Added, Modified and Deleted row through the matching command and accepts the
        /// rows that succeed. Unchanged rows are skipped, so an empty or unchanged table sends
        /// nothing. A closed connection is opened for the call and closed again, while an open one
        /// is left open. The first failing row throws and stops the rest, but rows already sent
        /// stay sent.
        /// </summary>
        public static void Update_tblConfig_Schedule_ExclusionDaysList(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }
        
        /// <summary>
        /// Builds a fresh SqlConnection from ConnectionUtilty.GetConnectionString() with no
        /// transaction. The returned adapter's commands hold the only reference to it, so whoever
        /// holds the adapter must dispose that connection.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_SystemOptionsAdapter()
        {
            return Get_tblConfig_SystemOptionsAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Uses the given connection with a null transaction, so it fits only a connection that has
        /// no pending local transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_SystemOptionsAdapter(SqlConnection connection)
        {
            return Get_tblConfig_SystemOptionsAdapter(connection, null);
        }

        /// <summary>
        /// Built the same way as the exclusion-days factory but for the system options table, whose
        /// key column is spelled Pkey. Each source column name below must match a column name in
        /// the DataTable passed to Update.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_SystemOptionsAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter ret = new SqlDataAdapter();
            ret.SelectCommand = new SqlCommand();
            ret.InsertCommand = new SqlCommand();
            ret.UpdateCommand = new SqlCommand();
            ret.DeleteCommand = new SqlCommand();

            // Reads the fourteen columns bound below, including the two access-code columns, so a
            // table filled here has a column for every write parameter.
            ret.SelectCommand.CommandText = "SELECT [Pkey], [ACD2000_LastLogOn], [ACD_MB_Walk_Away_Codes], [ACD_Real_Time_Event_Feature_Level], [ACD_MB_Login_Reason_Code], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKNode], [CreatedByClientId], [ModifiedByClientId], [RegistrationAccessCode], [ReplacementAccessCode] FROM tblConfig_SystemOptions";
            ret.SelectCommand.CommandType = CommandType.Text;
            ret.SelectCommand.Connection=connection;
            ret.SelectCommand.Transaction=transaction;
            
            // Upsert keyed on Pkey: an existing row is overwritten in full and a missing one is
            // inserted, whether the DataRow was Added or Modified.
            ret.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_SystemOptions] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_SystemOptions] SET [ACD2000_LastLogOn] = @ACD2000_LastLogOn, [ACD_MB_Walk_Away_Codes] = @ACD_MB_Walk_Away_Codes, [ACD_Real_Time_Event_Feature_Level] = @ACD_Real_Time_Event_Feature_Level, [ACD_MB_Login_Reason_Code] = @ACD_MB_Login_Reason_Code, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [FKNode] = @FKNode, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [RegistrationAccessCode] = @RegistrationAccessCode, [ReplacementAccessCode] = @ReplacementAccessCode WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_SystemOptions] ([Pkey], [ACD2000_LastLogOn], [ACD_MB_Walk_Away_Codes], [ACD_Real_Time_Event_Feature_Level], [ACD_MB_Login_Reason_Code], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKNode], [CreatedByClientId], [ModifiedByClientId], [RegistrationAccessCode], [ReplacementAccessCode]) VALUES (@Pkey, @ACD2000_LastLogOn, @ACD_MB_Walk_Away_Codes, @ACD_Real_Time_Event_Feature_Level, @ACD_MB_Login_Reason_Code, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @FKNode, @CreatedByClientId, @ModifiedByClientId, @RegistrationAccessCode, @ReplacementAccessCode);";
            ret.InsertCommand.CommandType = CommandType.Text;
            ret.InsertCommand.Connection=connection;
            ret.InsertCommand.Transaction=transaction;
            ret.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The two Bit flags and the two Int settings take their values straight from the row,
            // and a DBNull in the row is sent as SQL NULL.
            ret.InsertCommand.Parameters.Add(new SqlParameter("@ACD2000_LastLogOn", SqlDbType.Bit, 1, "ACD2000_LastLogOn"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@ACD_MB_Walk_Away_Codes", SqlDbType.Bit, 1, "ACD_MB_Walk_Away_Codes"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@ACD_Real_Time_Event_Feature_Level", SqlDbType.Int, 4, "ACD_Real_Time_Event_Feature_Level"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@ACD_MB_Login_Reason_Code", SqlDbType.Int, 4, "ACD_MB_Login_Reason_Code"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // Access codes longer than 255 characters are cut to 255 when sent.
            ret.InsertCommand.Parameters.Add(new SqlParameter("@RegistrationAccessCode", SqlDbType.NVarChar, 255, "RegistrationAccessCode"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@ReplacementAccessCode", SqlDbType.NVarChar, 255, "ReplacementAccessCode"));
            
            // Kept identical to the insert text so that either row state ends in the same upsert.
            // Change both together.
            ret.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_SystemOptions] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_SystemOptions] SET [ACD2000_LastLogOn] = @ACD2000_LastLogOn, [ACD_MB_Walk_Away_Codes] = @ACD_MB_Walk_Away_Codes, [ACD_Real_Time_Event_Feature_Level] = @ACD_Real_Time_Event_Feature_Level, [ACD_MB_Login_Reason_Code] = @ACD_MB_Login_Reason_Code, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [FKNode] = @FKNode, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [RegistrationAccessCode] = @RegistrationAccessCode, [ReplacementAccessCode] = @ReplacementAccessCode WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_SystemOptions] ([Pkey], [ACD2000_LastLogOn], [ACD_MB_Walk_Away_Codes], [ACD_Real_Time_Event_Feature_Level], [ACD_MB_Login_Reason_Code], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [FKNode], [CreatedByClientId], [ModifiedByClientId], [RegistrationAccessCode], [ReplacementAccessCode]) VALUES (@Pkey, @ACD2000_LastLogOn, @ACD_MB_Walk_Away_Codes, @ACD_Real_Time_Event_Feature_Level, @ACD_MB_Login_Reason_Code, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @FKNode, @CreatedByClientId, @ModifiedByClientId, @RegistrationAccessCode, @ReplacementAccessCode);";
            ret.UpdateCommand.CommandType = CommandType.Text;
            ret.UpdateCommand.Connection=connection;
            ret.UpdateCommand.Transaction=transaction;
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@ACD2000_LastLogOn", SqlDbType.Bit, 1, "ACD2000_LastLogOn"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@ACD_MB_Walk_Away_Codes", SqlDbType.Bit, 1, "ACD_MB_Walk_Away_Codes"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@ACD_Real_Time_Event_Feature_Level", SqlDbType.Int, 4, "ACD_Real_Time_Event_Feature_Level"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@ACD_MB_Login_Reason_Code", SqlDbType.Int, 4, "ACD_MB_Login_Reason_Code"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@RegistrationAccessCode", SqlDbType.NVarChar, 255, "RegistrationAccessCode"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@ReplacementAccessCode", SqlDbType.NVarChar, 255, "ReplacementAccessCode"));
            
            // Deleting a Pkey that is no longer stored affects zero rows and, with default adapter
            // settings, throws DBConcurrencyException.
            ret.DeleteCommand.CommandText = "DELETE FROM [tblConfig_SystemOptions] WHERE [Pkey] = @Pkey";
            ret.DeleteCommand.CommandType = CommandType.Text;
            ret.DeleteCommand.Connection=connection;
            ret.DeleteCommand.Transaction=transaction;
            ret.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            
            return ret;
        }

        
        
        /// <summary>
        /// The parameterless factory supplies a new connection with no transaction. Update opens
        /// and closes it, and the using blocks then dispose the adapter and that connection.
        /// </summary>
        public static void Update_tblConfig_SystemOptions(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblConfig_SystemOptionsAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_SystemOptions(table, adapter);
            }
        }
        
        /// <summary>
        /// Lets the caller include system options in a wider transaction. The connection and
        /// transaction stay open and remain the caller's to finish.
        /// </summary>
        public static void Update_tblConfig_SystemOptions(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblConfig_SystemOptionsAdapter(connection, transaction);
            Update_tblConfig_SystemOptions(table, adapter);
        }
        
        /// <summary>
        /// Accepts an adapter the caller has already configured, for example one from the
        /// single-argument factory. The table's row states decide which of its commands run.
        /// </summary>
        public static void Update_tblConfig_SystemOptions(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }
        
        /// <summary>
        /// Creates a new connection from the configured connection string with no transaction.
        /// Whoever holds the adapter must dispose the connection on its commands.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_TeamAdapter()
        {
            return Get_tblConfig_TeamAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        public static SqlDataAdapter Get_tblConfig_TeamAdapter(SqlConnection connection)
        {
            return Get_tblConfig_TeamAdapter(connection, null);
        }

        /// <summary>
        /// Team adapter built the same way. Besides the audit and site columns, it maps Name,
        /// Reporting, Auto_Programmed and Last_Modified, twelve columns in all.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_TeamAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter ret = new SqlDataAdapter();
            ret.SelectCommand = new SqlCommand();
            ret.InsertCommand = new SqlCommand();
            ret.UpdateCommand = new SqlCommand();
            ret.DeleteCommand = new SqlCommand();

            ret.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_Team";
            ret.SelectCommand.CommandType = CommandType.Text;
            ret.SelectCommand.Connection=connection;
            ret.SelectCommand.Transaction=transaction;
            
            // Upsert on Pkey. Because the key is the only match condition, when two saves target
            // the same team, whichever runs last leaves its values stored.
            ret.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Team] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Team] SET [Name] = @Name, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Team] ([Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @Auto_Programmed, @Last_Modified, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
            ret.InsertCommand.CommandType = CommandType.Text;
            ret.InsertCommand.Connection=connection;
            ret.InsertCommand.Transaction=transaction;
            ret.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // Name and Reporting are limited to 50 characters here, against the 40 used for
            // exclusion-day list names, and longer strings are cut when sent.
            ret.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
            // Last_Modified is bound from the row like any other column. Nothing here sets it or
            // ModifiedOn, so whatever the row holds is what gets stored.
            ret.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            ret.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            
            // Mirrors the insert text and parameters, so an edit to one must be repeated in the
            // other.
            ret.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Team] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Team] SET [Name] = @Name, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Team] ([Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @Auto_Programmed, @Last_Modified, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
            ret.UpdateCommand.CommandType = CommandType.Text;
            ret.UpdateCommand.Connection=connection;
            ret.UpdateCommand.Transaction=transaction;
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            ret.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            
            // Deletes by Pkey alone. A key that is already gone gives zero affected rows and, by
            // default, a DBConcurrencyException.
            ret.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Team] WHERE [Pkey] = @Pkey";
            ret.DeleteCommand.CommandType = CommandType.Text;
            ret.DeleteCommand.Connection=connection;
            ret.DeleteCommand.Transaction=transaction;
            ret.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            
            return ret;
        }

        
        
        /// <summary>
        /// Saves team changes on a private connection, which is disposed together with the adapter
        /// as soon as Update finishes or throws.
        /// </summary>
        public static void Update_tblConfig_Team(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblConfig_TeamAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_Team(table, adapter);
            }
        }
        
        /// <summary>
        /// Joins the save to the caller's transaction. Nothing is disposed, so the caller commits
        /// or rolls back and then closes the connection.
        /// </summary>
        public static void Update_tblConfig_Team(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblConfig_TeamAdapter(connection, transaction);
            Update_tblConfig_Team(table, adapter);
        }
        
        /// <summary>
        /// Calls Update on the given adapter. On success, Added and Modified rows become Unchanged
        /// and Deleted rows are removed from the table, so a second call sends nothing.
        /// </summary>
        public static void Update_tblConfig_Team(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }
        
        /// <summary>
        /// Builds a new connection from ConnectionUtilty.GetConnectionString() and passes it with a
        /// null transaction to the two-argument factory. The caller must dispose the connection
        /// held by the returned adapter's commands.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_TeamAgentGroupMembersAdapter()
        {
            return Get_tblConfig_TeamAgentGroupMembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }
    }
}
