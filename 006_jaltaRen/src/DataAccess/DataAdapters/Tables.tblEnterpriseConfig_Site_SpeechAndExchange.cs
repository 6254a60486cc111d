/*
 * Builds ADO.NET SqlDataAdapter objects that read and save four SQL Server tables through
 * DataTable instances, and pushes DataTable changes back through them. For each table, the factory
 * overloads lead into one overload that takes a connection and a transaction. That overload wires
 * a full-table SELECT, a key-only DELETE, and one upsert statement used for both inserting and
 * updating. The Update overloads differ only in who owns the connection: one creates and disposes
 * its own, one runs on the caller's connection and transaction, and one reuses an adapter the
 * caller already holds. Each DataRow's RowState decides which command runs for it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.Framework.Common.Data;

namespace jaltaRen.DataAccess.DataAdapters
{
    /// <summary>
    /// Provides data adapter access methods for the database tables.
    /// </summary>
    public partial class Tables
    {
        #region tblEnterpriseConfig_Site_Speech Adapter Method

        /// <summary>
        /// Every command gets the same connection and transaction, so all statements from one
        /// Update call run inside that transaction when it is non-null. SqlClient rejects a command
        /// at execution if the transaction does not belong to the given connection. The adapter is
        /// returned unopened, and nothing here contacts the database.
        /// </summary>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Site_SpeechAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            /// <summary>
            /// Creates a new SqlDataAdapter for use with the tblEnterpriseConfig_Site_Speech table.
            /// </summary>
            /// <returns>The SqlDataAdapter for the tblEnterpriseConfig_Site_Speech table.</returns>

            SqlDataAdapter Adapter = new SqlDataAdapter();
            // All four commands are created up front because DbDataAdapter.Update needs a command
            // for each row state it meets. If one is missing, Update throws as soon as a row in
            // that state is present.
            Adapter.SelectCommand = new SqlCommand();
            Adapter.InsertCommand = new SqlCommand();
            Adapter.UpdateCommand = new SqlCommand();
            Adapter.DeleteCommand = new SqlCommand();

            // There is no WHERE or ORDER BY, so Fill through this adapter loads every row in
            // whatever order the server returns. The listed column names are also the DataTable
            // column names that the parameters below bind to by SourceColumn.
            Adapter.SelectCommand.CommandText = "SELECT [Pkey], [FKSite], [IpAddressTTS], [ServerPortTTS], [ClientPortTTS], [IpAddressASR], [ServerPortASR], [ClientPortASR], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Site_Speech";
            Adapter.SelectCommand.CommandType = CommandType.Text;
            Adapter.SelectCommand.Connection = connection;
            Adapter.SelectCommand.Transaction = transaction;

            // The insert is an upsert keyed on Pkey: an existing row with that key is overwritten,
            // otherwise a new row is inserted. So an Added DataRow whose Pkey is already stored
            // replaces the stored values instead of raising a duplicate-key error. Every non-key
            // column is set, including CreatedOn and CreatedBy, so the stored creation values
            // become whatever the DataRow holds.
            Adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Site_Speech] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Site_Speech] SET [FKSite] = @FKSite, [IpAddressTTS] = @IpAddressTTS, [ServerPortTTS] = @ServerPortTTS, [ClientPortTTS] = @ClientPortTTS, [IpAddressASR] = @IpAddressASR, [ServerPortASR] = @ServerPortASR, [ClientPortASR] = @ClientPortASR, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Site_Speech] ([Pkey], [FKSite], [IpAddressTTS], [ServerPortTTS], [ClientPortTTS], [IpAddressASR], [ServerPortASR], [ClientPortASR], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKSite, @IpAddressTTS, @ServerPortTTS, @ClientPortTTS, @IpAddressASR, @ServerPortASR, @ClientPortASR, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            Adapter.InsertCommand.CommandType = CommandType.Text;
            Adapter.InsertCommand.Connection = connection;
            Adapter.InsertCommand.Transaction = transaction;
            // Each parameter reads its value from the named column of the row being saved (the
            // fourth constructor argument is the SourceColumn). The key also comes from the row,
            // and these commands never generate one. A row with a DBNull Pkey matches nothing in
            // IF EXISTS and goes to the INSERT branch with a null key.
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // For NVarChar the size caps how many characters are sent, so a 60-character
            // IpAddressTTS reaches the server as its first 50. For the fixed-length Int and
            // DateTime types the size has no effect.
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@IpAddressTTS", SqlDbType.NVarChar, 50, "IpAddressTTS"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ServerPortTTS", SqlDbType.Int, 4, "ServerPortTTS"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ClientPortTTS", SqlDbType.Int, 4, "ClientPortTTS"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@IpAddressASR", SqlDbType.NVarChar, 50, "IpAddressASR"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ServerPortASR", SqlDbType.Int, 4, "ServerPortASR"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ClientPortASR", SqlDbType.Int, 4, "ClientPortASR"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            // CreatedBy and ModifiedBy are capped at 255 characters here, while the TTSVoice
            // adapter below caps the same columns at 250.
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // The update uses the same text as the insert, so a Modified DataRow whose key no
            // longer exists on the server is inserted again. Parameters read the row's current
            // values, so the statement matches on the new key if Pkey was edited. For example, a
            // row edited from key A to key B leaves A stored and writes B as a new or overwritten
            // row.
            Adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Site_Speech] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Site_Speech] SET [FKSite] = @FKSite, [IpAddressTTS] = @IpAddressTTS, [ServerPortTTS] = @ServerPortTTS, [ClientPortTTS] = @ClientPortTTS, [IpAddressASR] = @IpAddressASR, [ServerPortASR] = @ServerPortASR, [ClientPortASR] = @ClientPortASR, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Site_Speech] ([Pkey], [FKSite], [IpAddressTTS], [ServerPortTTS], [ClientPortTTS], [IpAddressASR], [ServerPortASR], [ClientPortASR], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKSite, @IpAddressTTS, @ServerPortTTS, @ClientPortTTS, @IpAddressASR, @ServerPortASR, @ClientPortASR, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            Adapter.UpdateCommand.CommandType = CommandType.Text;
            Adapter.UpdateCommand.Connection = connection;
            Adapter.UpdateCommand.Transaction = transaction;
            // This parameter list duplicates the insert set because a SqlParameter cannot belong
            // to two commands' collections at once. Its names and SourceColumns must stay in step
            // with both the SQL text and the insert list.
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IpAddressTTS", SqlDbType.NVarChar, 50, "IpAddressTTS"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ServerPortTTS", SqlDbType.Int, 4, "ServerPortTTS"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ClientPortTTS", SqlDbType.Int, 4, "ClientPortTTS"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IpAddressASR", SqlDbType.NVarChar, 50, "IpAddressASR"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ServerPortASR", SqlDbType.Int, 4, "ServerPortASR"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ClientPortASR", SqlDbType.Int, 4, "ClientPortASR"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // Deletion compares only the key, so the stored row is removed even if another writer
            // changed its other columns after it was read.
            Adapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Site_Speech] WHERE [Pkey] = @Pkey";
            Adapter.DeleteCommand.CommandType = CommandType.Text;
            Adapter.DeleteCommand.Connection = connection;
            Adapter.DeleteCommand.Transaction = transaction;
            Adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            // The caller owns the returned adapter and decides when the connection it carries is
            // opened, closed and disposed.
            return Adapter;
        }

        /// <summary>
        /// This overload saves on a private new connection with no transaction. Each row's
        /// statement therefore commits on its own, and if one row fails, the rows sent before it
        /// stay written.
        /// </summary>
        public static void Update_tblEnterpriseConfig_Site_Speech(DataTable table)
        {
            /// <summary>
            /// Updates the tblEnterpriseConfig_Site_Speech table with the provided DataTable.
            /// </summary>

            SqlDataAdapter Adapter = Get_tblEnterpriseConfig_Site_SpeechAdapter();
            // The nested usings dispose the adapter first and then the connection, even when
            // Update throws. No Open call is needed because Update opens a closed connection
            // itself and closes it again when done.
            using (Adapter.SelectCommand.Connection)
            using (Adapter)
            {
                // Rows that save successfully get AcceptChanges from the adapter, so calling again
                // with the same table sends only the rows still pending.
                Update_tblEnterpriseConfig_Site_Speech(table, Adapter);
            }
        }

        /// <summary>
        /// This overload joins the save to the caller's connection and transaction. Committing or
        /// rolling back is left to the caller, and nothing here closes or disposes either object.
        /// </summary>
        public static void Update_tblEnterpriseConfig_Site_Speech(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            /// <summary>
            /// Updates the tblEnterpriseConfig_Site_Speech table with the provided DataTable.
            /// </summary>

            SqlDataAdapter Adapter = Get_tblEnterpriseConfig_Site_SpeechAdapter(connection, transaction);
            // If the connection is closed and the transaction is null, Update opens the connection
            // for this call only and closes it afterwards.
            Update_tblEnterpriseConfig_Site_Speech(table, Adapter);
        }

        /// <summary>
        /// Every Update overload ends here. DbDataAdapter.Update walks the table's rows and runs
        /// DeleteCommand, InsertCommand or UpdateCommand according to each row's RowState, skipping
        /// Unchanged rows. An empty table, or one with no pending changes, sends nothing. Any
        /// adapter whose parameters map to this table's columns can be passed in.
        /// </summary>
        public static void Update_tblEnterpriseConfig_Site_Speech(DataTable table, SqlDataAdapter adapter)
        {
            /// <summary>
            /// Updates the tblEnterpriseConfig_Site_Speech table with the provided DataTable.
            /// </summary>

            adapter.Update(table);
        }

        #endregion
        #region tblEnterpriseConfig_Site_TTSVoice Adapter Method

        /// <summary>
        /// Creates a new SqlConnection from ConnectionUtilty.GetConnectionString, without opening
        /// it and without a transaction. Whoever receives the adapter must dispose that connection,
        /// as the single-argument Update overload does.
        /// </summary>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Site_TTSVoiceAdapter()
        {
            /// <summary>
            /// Creates a new SqlDataAdapter for use with the tblEnterpriseConfig_Site_TTSVoice table.
            /// </summary>
            /// <returns>The SqlDataAdapter for the tblEnterpriseConfig_Site_TTSVoice table.</returns>

            return Get_tblEnterpriseConfig_Site_TTSVoiceAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Passes a null transaction, so the commands run outside any transaction. They fail at
        /// execution if the connection already has a pending local transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Site_TTSVoiceAdapter(SqlConnection connection)
        {
            /// <summary>
            /// Creates a new SqlDataAdapter for use with the tblEnterpriseConfig_Site_TTSVoice table.
            /// </summary>
            /// <returns>The SqlDataAdapter for the tblEnterpriseConfig_Site_TTSVoice table.</returns>

            return Get_tblEnterpriseConfig_Site_TTSVoiceAdapter(connection, null);
        }

        /// <summary>
        /// Same wiring as the Speech adapter, for a table keyed by the uniqueidentifier Pkey with a
        /// site reference, a voice Name, an integer FKLanguage and four audit columns. All four
        /// commands share the given connection and transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Site_TTSVoiceAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            /// <summary>
            /// Creates a new SqlDataAdapter for use with the tblEnterpriseConfig_Site_TTSVoice table.
            /// </summary>
            /// <returns>The SqlDataAdapter for the tblEnterpriseConfig_Site_TTSVoice table.</returns>

            SqlDataAdapter Adapter = new SqlDataAdapter();
            Adapter.SelectCommand = new SqlCommand();
            Adapter.InsertCommand = new SqlCommand();
            Adapter.UpdateCommand = new SqlCommand();
            Adapter.DeleteCommand = new SqlCommand();

            // Reads all rows unfiltered. These column names are the SourceColumn names the
            // parameters below expect to find in the DataTable.
            Adapter.SelectCommand.CommandText = "SELECT [Pkey], [FKSite], [Name], [FKLanguage], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Site_TTSVoice";
            Adapter.SelectCommand.CommandType = CommandType.Text;
            Adapter.SelectCommand.Connection = connection;
            Adapter.SelectCommand.Transaction = transaction;

            // Upsert on Pkey. For an Added row whose Pkey already exists, the UPDATE branch runs
            // and overwrites FKSite, Name, FKLanguage and all four audit columns with the row's
            // values.
            Adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Site_TTSVoice] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Site_TTSVoice] SET [FKSite] = @FKSite, [Name] = @Name, [FKLanguage] = @FKLanguage, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Site_TTSVoice] ([Pkey], [FKSite], [Name], [FKLanguage], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKSite, @Name, @FKLanguage, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            Adapter.InsertCommand.CommandType = CommandType.Text;
            Adapter.InsertCommand.Connection = connection;
            Adapter.InsertCommand.Transaction = transaction;
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Name is capped at 250 characters, so a 260-character Name is sent as its first 250;
            // CreatedBy and ModifiedBy use the same cap.
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 250, "Name"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKLanguage", SqlDbType.Int, 4, "FKLanguage"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 250, "CreatedBy"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 250, "ModifiedBy"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // The text is identical to the insert, so RowState only decides which parameter
            // collection supplies the values, not which SQL runs.
            Adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Site_TTSVoice] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Site_TTSVoice] SET [FKSite] = @FKSite, [Name] = @Name, [FKLanguage] = @FKLanguage, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Site_TTSVoice] ([Pkey], [FKSite], [Name], [FKLanguage], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @FKSite, @Name, @FKLanguage, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            Adapter.UpdateCommand.CommandType = CommandType.Text;
            Adapter.UpdateCommand.Connection = connection;
            Adapter.UpdateCommand.Transaction = transaction;
            // This is a separate copy of the insert parameters, one per command. A rename here
            // must also be made in the SQL text and the insert list.
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 250, "Name"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKLanguage", SqlDbType.Int, 4, "FKLanguage"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 250, "CreatedBy"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 250, "ModifiedBy"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

            // Removes the row by Pkey alone; no other column is compared.
            Adapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Site_TTSVoice] WHERE [Pkey] = @Pkey";
            Adapter.DeleteCommand.CommandType = CommandType.Text;
            Adapter.DeleteCommand.Connection = connection;
            Adapter.DeleteCommand.Transaction = transaction;
            Adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            return Adapter;
        }

        /// <summary>
        /// Saves on a private connection with no transaction, which is disposed when the save ends
        /// whether or not it throws. Rows written before a failing row stay committed.
        /// </summary>
        public static void Update_tblEnterpriseConfig_Site_TTSVoice(DataTable table)
        {
            /// <summary>
            /// Updates the tblEnterpriseConfig_Site_TTSVoice table with the provided DataTable.
            /// </summary>

            SqlDataAdapter Adapter = Get_tblEnterpriseConfig_Site_TTSVoiceAdapter();
            // The connection is disposed after the adapter. Update opens and closes it around the
            // save, so it is never opened explicitly.
            using (Adapter.SelectCommand.Connection)
            using (Adapter)
            {
                Update_tblEnterpriseConfig_Site_TTSVoice(table, Adapter);
            }
        }

        /// <summary>
        /// Runs inside the caller's transaction, which the caller commits or rolls back; the
        /// connection stays open or closed as the caller left it.
        /// </summary>
        public static void Update_tblEnterpriseConfig_Site_TTSVoice(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            /// <summary>
            /// Updates the tblEnterpriseConfig_Site_TTSVoice table with the provided DataTable.
            /// </summary>

            SqlDataAdapter Adapter = Get_tblEnterpriseConfig_Site_TTSVoiceAdapter(connection, transaction);
            Update_tblEnterpriseConfig_Site_TTSVoice(table, Adapter);
        }

        /// <summary>
        /// Shared end point of the TTSVoice overloads. Each changed row runs one statement, chosen
        /// by its RowState.
        /// </summary>
        public static void Update_tblEnterpriseConfig_Site_TTSVoice(DataTable table, SqlDataAdapter adapter)
        {
            /// <summary>
            /// Updates the tblEnterpriseConfig_Site_TTSVoice table with the provided DataTable.
            /// </summary>

            adapter.Update(table);
        }

        #endregion
        #region tblExchange_Case Adapter Method

        /// <summary>
        /// Builds the adapter on a new, unopened connection from
        /// ConnectionUtilty.GetConnectionString, with no transaction. The receiver takes ownership
        /// of that connection.
        /// </summary>
        public static SqlDataAdapter Get_tblExchange_CaseAdapter()
        {
            /// <summary>
            /// Creates a new SqlDataAdapter for use with the tblExchange_Case table.
            /// </summary>
            /// <returns>The SqlDataAdapter for the tblExchange_Case table.</returns>

            return Get_tblExchange_CaseAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Null transaction: the commands fail at execution if the connection has a pending local
        /// transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblExchange_CaseAdapter(SqlConnection connection)
        {
            /// <summary>
            /// Creates a new SqlDataAdapter for use with the tblExchange_Case table.
            /// </summary>
            /// <returns>The SqlDataAdapter for the tblExchange_Case table.</returns>

            return Get_tblExchange_CaseAdapter(connection, null);
        }

        /// <summary>
        /// Case rows are keyed by a bigint CaseID rather than a GUID. The other columns are a
        /// creation date, a bigint FKCustomerID and a uniqueidentifier FKPreferredAgentID.
        /// </summary>
        public static SqlDataAdapter Get_tblExchange_CaseAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            /// <summary>
            /// Creates a new SqlDataAdapter for use with the tblExchange_Case table.
            /// </summary>
            /// <returns>The SqlDataAdapter for the tblExchange_Case table.</returns>

            SqlDataAdapter Adapter = new SqlDataAdapter();
            Adapter.SelectCommand = new SqlCommand();
            Adapter.InsertCommand = new SqlCommand();
            Adapter.UpdateCommand = new SqlCommand();
            Adapter.DeleteCommand = new SqlCommand();

            // Loads every case row, with no filter or ordering.
            Adapter.SelectCommand.CommandText = "SELECT [CaseID], [DateCreated], [FKCustomerID], [FKPreferredAgentID] FROM tblExchange_Case";
            Adapter.SelectCommand.CommandType = CommandType.Text;
            Adapter.SelectCommand.Connection = connection;
            Adapter.SelectCommand.Transaction = transaction;

            // Upsert on CaseID. A DataRow with CaseID 42 overwrites stored row 42 if it exists and
            // otherwise inserts 42 with the row's values. The key value must already be in the
            // DataRow, because the statement takes it from there.
            Adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [CaseID] FROM [tblExchange_Case] WHERE [CaseID] = @CaseID) UPDATE [tblExchange_Case] SET [DateCreated] = @DateCreated, [FKCustomerID] = @FKCustomerID, [FKPreferredAgentID] = @FKPreferredAgentID WHERE [CaseID] = @CaseID ELSE INSERT INTO [tblExchange_Case] ([CaseID], [DateCreated], [FKCustomerID], [FKPreferredAgentID]) VALUES (@CaseID, @DateCreated, @FKCustomerID, @FKPreferredAgentID);";
            Adapter.InsertCommand.CommandType = CommandType.Text;
            Adapter.InsertCommand.Connection = connection;
            Adapter.InsertCommand.Transaction = transaction;
            // BigInt expects Int64 values in the DataTable column; the size argument has no effect
            // for this fixed-length type.
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CaseID", SqlDbType.BigInt, 8, "CaseID"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@DateCreated", SqlDbType.DateTime, 8, "DateCreated"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKCustomerID", SqlDbType.BigInt, 8, "FKCustomerID"));
            // FKPreferredAgentID is a GUID, whereas FKCustomerID has the same bigint type as
            // CustomerID in tblExchange_Customer below.
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKPreferredAgentID", SqlDbType.UniqueIdentifier, 16, "FKPreferredAgentID"));

            // The same upsert as the insert, so a Modified row whose CaseID was deleted on the
            // server is inserted again instead of being reported as changing no rows.
            Adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [CaseID] FROM [tblExchange_Case] WHERE [CaseID] = @CaseID) UPDATE [tblExchange_Case] SET [DateCreated] = @DateCreated, [FKCustomerID] = @FKCustomerID, [FKPreferredAgentID] = @FKPreferredAgentID WHERE [CaseID] = @CaseID ELSE INSERT INTO [tblExchange_Case] ([CaseID], [DateCreated], [FKCustomerID], [FKPreferredAgentID]) VALUES (@CaseID, @DateCreated, @FKCustomerID, @FKPreferredAgentID);";
            Adapter.UpdateCommand.CommandType = CommandType.Text;
            Adapter.UpdateCommand.Connection = connection;
            Adapter.UpdateCommand.Transaction = transaction;
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CaseID", SqlDbType.BigInt, 8, "CaseID"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DateCreated", SqlDbType.DateTime, 8, "DateCreated"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKCustomerID", SqlDbType.BigInt, 8, "FKCustomerID"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKPreferredAgentID", SqlDbType.UniqueIdentifier, 16, "FKPreferredAgentID"));

            // Deletes by CaseID only. Rows in other tables that refer to the case are not touched
            // by this statement.
            Adapter.DeleteCommand.CommandText = "DELETE FROM [tblExchange_Case] WHERE [CaseID] = @CaseID";
            Adapter.DeleteCommand.CommandType = CommandType.Text;
            Adapter.DeleteCommand.Connection = connection;
            Adapter.DeleteCommand.Transaction = transaction;
            Adapter.DeleteCommand.Parameters.Add(new SqlParameter("@CaseID", SqlDbType.BigInt, 8, "CaseID"));

            return Adapter;
        }

        /// <summary>
        /// Self-contained save on a private connection with no transaction, disposed after the
        /// adapter even when Update throws.
        /// </summary>
        public static void Update_tblExchange_Case(DataTable table)
        {
            /// <summary>
            /// Updates the tblExchange_Case table with the provided DataTable.
            /// </summary>

            SqlDataAdapter Adapter = Get_tblExchange_CaseAdapter();
            using (Adapter.SelectCommand.Connection)
            using (Adapter)
            {
                Update_tblExchange_Case(table, Adapter);
            }
        }

        /// <summary>
        /// Joins the case save to the caller's connection and transaction, so case rows can be
        /// written in the same unit of work as other tables.
        /// </summary>
        public static void Update_tblExchange_Case(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            /// <summary>
            /// Updates the tblExchange_Case table with the provided DataTable.
            /// </summary>

            SqlDataAdapter Adapter = Get_tblExchange_CaseAdapter(connection, transaction);
            Update_tblExchange_Case(table, Adapter);
        }

        /// <summary>
        /// Shared end point of the case overloads; rows run in table order, each by its RowState.
        /// </summary>
        public static void Update_tblExchange_Case(DataTable table, SqlDataAdapter adapter)
        {
            /// <summary>
            /// Updates the tblExchange_Case table with the provided DataTable.
            /// </summary>

            adapter.Update(table);
        }

        #endregion
        #region tblExchange_Customer Adapter Method

        /// <summary>
        /// Creates a new SqlConnection from ConnectionUtilty.GetConnectionString, without opening
        /// it, for the receiver to dispose.
        /// </summary>
        public static SqlDataAdapter Get_tblExchange_CustomerAdapter()
        {
            /// <summary>
            /// Creates a new SqlDataAdapter for use with the tblExchange_Customer table.
            /// </summary>
            /// <returns>The SqlDataAdapter for the tblExchange_Customer table.</returns>

            return Get_tblExchange_CustomerAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Null transaction: the commands run outside any transaction on the given connection.
        /// </summary>
        public static SqlDataAdapter Get_tblExchange_CustomerAdapter(SqlConnection connection)
        {
            /// <summary>
            /// Creates a new SqlDataAdapter for use with the tblExchange_Customer table.
            /// </summary>
            /// <returns>The SqlDataAdapter for the tblExchange_Customer table.</returns>

            return Get_tblExchange_CustomerAdapter(connection, null);
        }

        /// <summary>
        /// Customer rows have only a bigint CustomerID, an EmailAddress and a DateCreated. As in
        /// the other tables, all four commands share the given connection and transaction.
        /// </summary>
        public static SqlDataAdapter Get_tblExchange_CustomerAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            /// <summary>
            /// Creates a new SqlDataAdapter for use with the tblExchange_Customer table.
            /// </summary>
            /// <returns>The SqlDataAdapter for the tblExchange_Customer table.</returns>

            SqlDataAdapter Adapter = new SqlDataAdapter();
            Adapter.SelectCommand = new SqlCommand();
            Adapter.InsertCommand = new SqlCommand();
            Adapter.UpdateCommand = new SqlCommand();
            Adapter.DeleteCommand = new SqlCommand();

            // Loads every customer row; these names are the SourceColumns the parameters below
            // read.
            Adapter.SelectCommand.CommandText = "SELECT [CustomerID], [EmailAddress], [DateCreated] FROM tblExchange_Customer";
            Adapter.SelectCommand.CommandType = CommandType.Text;
            Adapter.SelectCommand.Connection = connection;
            Adapter.SelectCommand.Transaction = transaction;

            // Upsert on CustomerID. EmailAddress and DateCreated are written exactly as the
            // DataRow holds them, and this statement does not check whether another customer
            // already has the same address.
            Adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [CustomerID] FROM [tblExchange_Customer] WHERE [CustomerID] = @CustomerID) UPDATE [tblExchange_Customer] SET [EmailAddress] = @EmailAddress, [DateCreated] = @DateCreated WHERE [CustomerID] = @CustomerID ELSE INSERT INTO [tblExchange_Customer] ([CustomerID], [EmailAddress], [DateCreated]) VALUES (@CustomerID, @EmailAddress, @DateCreated);";
            Adapter.InsertCommand.CommandType = CommandType.Text;
            Adapter.InsertCommand.Connection = connection;
            Adapter.InsertCommand.Transaction = transaction;
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CustomerID", SqlDbType.BigInt, 8, "CustomerID"));
            // At most 255 characters of EmailAddress are sent; longer values are cut to that
            // length.
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@EmailAddress", SqlDbType.NVarChar, 255, "EmailAddress"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@DateCreated", SqlDbType.DateTime, 8, "DateCreated"));

            // Identical to the insert text, so Added and Modified rows both reach the stored row
            // by CustomerID.
            Adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [CustomerID] FROM [tblExchange_Customer] WHERE [CustomerID] = @CustomerID) UPDATE [tblExchange_Customer] SET [EmailAddress] = @EmailAddress, [DateCreated] = @DateCreated WHERE [CustomerID] = @CustomerID ELSE INSERT INTO [tblExchange_Customer] ([CustomerID], [EmailAddress], [DateCreated]) VALUES (@CustomerID, @EmailAddress, @DateCreated);";
            Adapter.UpdateCommand.CommandType = CommandType.Text;
            Adapter.UpdateCommand.Connection = connection;
            Adapter.UpdateCommand.Transaction = transaction;
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CustomerID", SqlDbType.BigInt, 8, "CustomerID"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EmailAddress", SqlDbType.NVarChar, 255, "EmailAddress"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DateCreated", SqlDbType.DateTime, 8, "DateCreated"));

            // Deletes by CustomerID only; cases whose FKCustomerID holds that value are not
            // changed here.
            Adapter.DeleteCommand.CommandText = "DELETE FROM [tblExchange_Customer] WHERE [CustomerID] = @CustomerID";
            Adapter.DeleteCommand.CommandType = CommandType.Text;
            Adapter.DeleteCommand.Connection = connection;
            Adapter.DeleteCommand.Transaction = transaction;
            Adapter.DeleteCommand.Parameters.Add(new SqlParameter("@CustomerID", SqlDbType.BigInt, 8, "CustomerID"));

            return Adapter;
        }

        /// <summary>
        /// Saves on a private connection with no transaction, so each customer row commits
        /// separately and earlier rows stay written if a later one fails.
        /// </summary>
        public static void Update_tblExchange_Customer(DataTable table)
        {
            /// <summary>
            /// Updates the tblExchange_Customer table with the provided DataTable.
            /// </summary>

            SqlDataAdapter Adapter = Get_tblExchange_CustomerAdapter();
            // Disposed after the adapter, even on failure; Update itself opens and closes it.
            using (Adapter.SelectCommand.Connection)
            using (Adapter)
            {
                Update_tblExchange_Customer(table, Adapter);
            }
        }

        /// <summary>
        /// Joins the customer save to the caller's transaction, for example to write customers and
        /// their cases together and commit once.
        /// </summary>
        public static void Update_tblExchange_Customer(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            /// <summary>
            /// Updates the tblExchange_Customer table with the provided DataTable.
            /// </summary>

            SqlDataAdapter Adapter = Get_tblExchange_CustomerAdapter(connection, transaction);
            Update_tblExchange_Customer(table, Adapter);
        }

        /// <summary>
        /// Shared end point of the customer overloads. Successfully saved rows are accepted, so a
        /// second call sends only rows that are still pending.
        /// </summary>
        public static void Update_tblExchange_Customer(DataTable table, SqlDataAdapter adapter)
        {
            /// <summary>
            /// Updates the tblExchange_Customer table with the provided DataTable.
            /// </summary>

            adapter.Update(table);
        }

        #endregion
    }
}
