namespace jaltaRen.DataAccess.DataAdapters {
    
    /// <summary>
    /// Provides static methods to create SqlDataAdapter instances configured with SqlCommands that select and manage data in the database tables.
    /// </summary>
    public partial class Tables {
        /// <summary>
        /// Generates and configures a SqlDataAdapter instance for selecting and managing data in dbo.tblConfig_CA_PhoneNumberGroup. This method returns a single-table SqlDataAdapter (the SelectCommand includes explicit column names rather than the `SELECT *` syntax).
        /// </summary>
        /// <param name="connection">The connection that will be used by the data adapter.</param>
        /// <param name="transaction">The transaction that will be used by the data adapter.</param>
        /// <returns>A configured instance of the <see cref="SqlDataAdapter"/> class.</returns>
        /// <remarks>This adapter performs an "upsert" operation. This means that if a record exists in the database with the same natural key for the updated row, that record will be updated with the values in the provided row. Otherwise a new row will be inserted using the values in the provided row.</remarks>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_CA_PhoneNumberGroupAdapter(
                System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Reporting], [Name], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], ["
                    + "CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_PhoneNumberGroup";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_CA_PhoneNumberGroup] WHERE [Pkey] = @Pkey) UPDATE [" +
                    "tblConfig_CA_PhoneNumberGroup] SET [Reporting] = @Reporting, [Name] = @Name, [C" +
                    "reatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [" +
                    "ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedB" +
                    "yClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfi" +
                    "g_CA_PhoneNumberGroup] ([Pkey], [Reporting], [Name], [CreatedOn], [CreatedBy], [" +
                    "ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@P" +
                    "key, @Reporting, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Creat" +
                    "edByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 250, "Name"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_CA_PhoneNumberGroup] WHERE [Pkey] = @Pkey) UPDATE [" +
                    "tblConfig_CA_PhoneNumberGroup] SET [Reporting] = @Reporting, [Name] = @Name, [C" +
                    "reatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [" +
                    "ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedB" +
                    "yClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfi" +
                    "g_CA_PhoneNumberGroup] ([Pkey], [Reporting], [Name], [CreatedOn], [CreatedBy], [" +
                    "ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@P" +
                    "key, @Reporting, @Name, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Creat" +
                    "edByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reporting", System.Data.SqlDbType.NVarChar, 50, "Reporting"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 250, "Name"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_PhoneNumberGroup] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            return adapter;
        }

        /// <summary>
        /// Updates dbo.tblConfig_CA_PhoneNumberGroup using a SqlDataAdapter configured to perform single-table, upsert operations.
        /// </summary>
        /// <param name="table">The DataTable to use when updating the database.</param>
        public static void Update_tblConfig_CA_PhoneNumberGroup(System.Data.DataTable table) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_CA_PhoneNumberGroupAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_CA_PhoneNumberGroup(table, adapter);
            }
        }

        /// <summary>
        /// Updates dbo.tblConfig_CA_PhoneNumberGroup using a SqlDataAdapter configured to perform single-table, upsert operations with the given connection and transaction.
        /// </summary>
        /// <param name="table">The DataTable to use when updating the database.</param>
        /// <param name="connection">The connection that will be used by the data adapter.</param>
        /// <param name="transaction">The transaction that will be used by the data adapter.</param>
        public static void Update_tblConfig_CA_PhoneNumberGroup(
                System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection,
                    System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_CA_PhoneNumberGroupAdapter(connection, transaction);
            Update_tblConfig_CA_PhoneNumberGroup(table, adapter);
        }

        /// <summary>
        /// Updates dbo.tblConfig_CA_PhoneNumberGroup using the SqlDataAdapter provided.
        /// </summary>
        /// <param name="table">The DataTable to use when updating the database.</param>
        /// <param name="adapter">The SqlDataAdapter to use when updating the database.</param>
        public static void Update_tblConfig_CA_PhoneNumberGroup(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            adapter.Update(table);
        }

        /// <summary>
        /// Generates and configures a SqlDataAdapter instance for selecting and managing data in dbo.tblConfig_CA_PhoneNumberGroupMembers. This method returns a single-table SqlDataAdapter (the SelectCommand includes explicit column names rather than the `SELECT *` syntax).
        /// </summary>
        /// <returns>A configured instance of the <see cref="SqlDataAdapter"/> class.</returns>
        /// <remarks>This adapter performs an "upsert" operation. This means that if a record exists in the database with the same natural key for the updated row, that record will be updated with the values in the provided row. Otherwise a new row will be inserted using the values in the provided row. The adapter uses a new SqlConnection to provide an independent connection.</remarks>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_CA_PhoneNumberGroupMembersAdapter() {
            return Get_tblConfig_CA_PhoneNumberGroupMembersAdapter(new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Generates and configures a SqlDataAdapter instance for selecting and managing data in dbo.tblConfig_CA_PhoneNumberGroupMembers using the given connection. This method returns a single-table SqlDataAdapter (the SelectCommand includes explicit column names rather than the `SELECT *` syntax).
        /// </summary>
        /// <param name="connection">The connection that will be used by the data adapter.</param>
        /// <returns>A configured instance of the <see cref="SqlDataAdapter"/> class.</returns>
        /// <remarks>This adapter performs an "upsert" operation. This means that if a record exists in the database with the same natural key for the updated row, that record will be updated with the values in the provided row. Otherwise a new row will be inserted using the values in the provided row.</remarks>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_CA_PhoneNumberGroupMembersAdapter(System.Data.SqlClient.SqlConnection connection) {
            return Get_tblConfig_CA_PhoneNumberGroupMembersAdapter(connection, null);
        }
        /// <summary>
        /// Generates and configures a SqlDataAdapter instance for selecting and managing data in dbo.tblConfig_CA_PhoneNumberGroupMembers using the given connection and transaction. This method returns a single-table SqlDataAdapter (the SelectCommand includes explicit column names rather than the `SELECT *` syntax).
        /// </summary>
        /// <param name="connection">The connection that will be used by the data adapter.</param>
        /// <param name="transaction">The transaction that will be used by the data adapter.</param>
        /// <returns>A configured instance of the <see cref="SqlDataAdapter"/> class.</returns>
        /// <remarks>This adapter performs an "upsert" operation. This means that if a record exists in the database with the same natural key for the updated row, that record will be updated with the values in the provided row. Otherwise a new row will be inserted using the values in the provided row.</remarks>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_CA_PhoneNumberGroupMembersAdapter(
                System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectCommand.CommandText = "SELECT [FKPhoneNumberGroup], [FKPhoneNumber], [CreatedOn], [CreatedBy], [ModifiedOn], [Modi" +
                    "fiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_CA_PhoneNumber" +
                    "GroupMembers";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKPhoneNumberGroup] , [FKPhoneNumber] FROM [tblConfig_CA_PhoneNumberGroup" +
                    "Members] WHERE [FKPhoneNumberGroup] = @FKPhoneNumberGroup AND [FKPhoneNumber] = " +
                    "@FKPhoneNumber) UPDATE [tblConfig_CA_PhoneNumberGroupMembers] SET [CreatedOn] = @" +
                    "CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = " +
                    "@ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @M" +
                    "odifiedByClientId WHERE [FKPhoneNumberGroup] = @FKPhoneNumberGroup AND [FKPhoneNu" +
                    "mber] = @FKPhoneNumber ELSE INSERT INTO [tblConfig_CA_PhoneNumberGroupMembers] ([" +
                    "FKPhoneNumberGroup], [FKPhoneNumber], [CreatedOn], [CreatedBy], [ModifiedOn], [Mo" +
                    "difiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKPhoneNumberGroup" +
                    ", @FKPhoneNumber, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClie" +
                    "ntId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPhoneNumberGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPhoneNumberGroup"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPhoneNumber", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPhoneNumber"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblConfig_CA_PhoneNumberGroupMembers] WHERE [FKPhoneNumberGroup] = @Original_FKPhoneNumberGroup AND [FKPhoneNumber] = @Original_FKPhoneNumber AND NOT ([FKPhoneNumberGroup] = @FKPhoneNumberGroup AND [FKPhoneNumber] = @FKPhoneNumber); " +
                    "IF EXISTS(SELECT [FKPhoneNumberGroup] , [FKPhoneNumber] FROM [tblConfig_CA_PhoneNumberGroup" +
                    "Members] WHERE [FKPhoneNumberGroup] = @FKPhoneNumberGroup AND [FKPhoneNumber] = " +
                    "@FKPhoneNumber) UPDATE [tblConfig_CA_PhoneNumberGroupMembers] SET [CreatedOn] = @" +
                    "CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = " +
                    "@ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @M" +
                    "odifiedByClientId WHERE [FKPhoneNumberGroup] = @FKPhoneNumberGroup AND [FKPhoneNu" +
                    "mber] = @FKPhoneNumber ELSE INSERT INTO [tblConfig_CA_PhoneNumberGroupMembers] ([" +
                    "FKPhoneNumberGroup], [FKPhoneNumber], [CreatedOn], [CreatedBy], [ModifiedOn], [Mo" +
                    "difiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@FKPhoneNumberGroup" +
                    ", @FKPhoneNumber, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClie" +
                    "ntId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPhoneNumberGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPhoneNumberGroup"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPhoneNumber", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPhoneNumber"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKPhoneNumberGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPhoneNumberGroup")).SourceVersion = System.Data.DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_FKPhoneNumber", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPhoneNumber")).SourceVersion = System.Data.DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_CA_PhoneNumberGroupMembers] WHERE [FKPhoneNumberGroup] = @FKPhoneNumberGroup AND [FKPhoneNumber] = @FKPhoneNumber";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPhoneNumberGroup", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPhoneNumberGroup"));
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FKPhoneNumber", System.Data.SqlDbType.UniqueIdentifier, 16, "FKPhoneNumber"));

            return adapter;
        }

        /// <summary>
        /// Updates dbo.tblConfig_CA_PhoneNumberGroupMembers using a SqlDataAdapter configured to perform single-table, upsert operations.
        /// </summary>
        /// <param name="table">The DataTable to use when updating the database.</param>
        public static void Update_tblConfig_CA_PhoneNumberGroupMembers(System.Data.DataTable table) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_CA_PhoneNumberGroupMembersAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_CA_PhoneNumberGroupMembers(table, adapter);
            }
        }

        /// <summary>
        /// Updates dbo.tblConfig_CA_PhoneNumberGroupMembers using a SqlDataAdapter configured to perform single-table, upsert operations with the given connection and transaction.
        /// </summary>
        /// <param name="table">The DataTable to use when updating the database.</param>
        /// <param name="connection">The connection that will be used by the data adapter.</param>
        /// <param name="transaction">The transaction that will be used by the data adapter.</param>
        public static void Update_tblConfig_CA_PhoneNumberGroupMembers(
                System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection,
                    System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_CA_PhoneNumberGroupMembersAdapter(connection, transaction);
            Update_tblConfig_CA_PhoneNumberGroupMembers(table, adapter);
        }

        /// <summary>
        /// Updates dbo.tblConfig_CA_PhoneNumberGroupMembers using the SqlDataAdapter provided.
        /// </summary>
        /// <param name="table">The DataTable to use when updating the database.</param>
        /// <param name="adapter">The SqlDataAdapter to use when updating the database.</param>
        public static void Update_tblConfig_CA_PhoneNumberGroupMembers(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            adapter.Update(table);
        }

        /// <summary>
        /// Generates and configures a SqlDataAdapter instance for selecting and managing data in dbo.tblConfig_CA_Rate. This method returns a single-table SqlDataAdapter (the SelectCommand includes explicit column names rather than the `SELECT *` syntax).
        /// </summary>
        /// <returns>A configured instance of the <see cref="SqlDataAdapter"/> class.</returns>
        /// <remarks>This adapter performs an "upsert" operation. This means that if a record exists in the database with the same natural key for the updated row, that record will be updated with the values in the provided row. Otherwise a new row will be inserted using the values in the provided row. The adapter uses a new SqlConnection to provide an independent connection.</remarks>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_CA_RateAdapter() {
            return Get_tblConfig_CA_RateAdapter(new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Generates and configures a SqlDataAdapter instance for selecting and managing data in dbo.tblConfig_CA_Rate using the given connection. This method returns a single-table SqlDataAdapter (the SelectCommand includes explicit column names rather than the `SELECT *` syntax).
        /// </summary>
        /// <param name="connection">The connection that will be used by the data adapter.</param>
        /// <returns>A configured instance of the <see cref="SqlDataAdapter"/> class.</returns>
        /// <remarks>This adapter performs an "upsert" operation. This means that if a record exists in the database with the same natural key for the updated row, that record will be updated with the values in the provided row. Otherwise a new row will be inserted using the values in the provided row.</remarks>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_CA_RateAdapter(System.Data.SqlClient.SqlConnection connection) {
            return Get_tblConfig_CA_RateAdapter(connection, null);
        }
        /// <summary>
        /// Generates and configures a SqlDataAdapter instance for selecting and managing data in dbo.tblConfig_CA_Rate using the given connection and transaction. This method returns a single-table SqlDataAdapter (the SelectCommand includes explicit column names rather than the `SELECT *` syntax).
        /// </summary>
        /// <param name="connection">The connection that will be used by the data adapter.</param>
        /// <param name="transaction">The transaction that will be used by the data adapter.</param>
        /// <returns>A configured instance of the <see cref="SqlDataAdapter"/> class.</returns>
        /// <remarks>This adapter performs an "upsert" operation. This means that if a record exists in the database with the same natural key for the updated row, that record will be updated with the values in the provided row. Otherwise a new row will be inserted using the values in the provided row.</remarks>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_CA_RateAdapter(
                System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [SurchargePerCall], [CostBoundarySeconds], [CostBoundaryPercentSurch" +
                    "arge], [CostBoundaryCostSurcharge], [CreatedOn], [CreatedBy], [ModifiedOn], [Mod" +
                    "ifiedBy], [RoundToCostInterval], [CreatedByClientId], [ModifiedByClientId] FROM " +
                    "tblConfig_CA_Rate";
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_CA_Rate] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CA" +
                    "_Rate] SET [Name] = @Name, [SurchargePerCall] = @SurchargePerCall, [CostBoundary" +
                    "Seconds] = @CostBoundarySeconds, [CostBoundaryPercentSurcharge] = @CostBoundaryPe" +
                    "rcentSurcharge, [CostBoundaryCostSurcharge] = @CostBoundaryCostSurcharge, [Create" +
                    "dOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [Modifie" +
                    "dBy] = @ModifiedBy, [RoundToCostInterval] = @RoundToCostInterval, [CreatedByClien" +
                    "tId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey" +
                    "] = @Pkey ELSE INSERT INTO [tblConfig_CA_Rate] ([Pkey], [Name], [SurchargePerCall]" +
                    ", [CostBoundarySeconds], [CostBoundaryPercentSurcharge], [CostBoundaryCostSurchar" +
                    "ge], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [RoundToCostInterval]," +
                    " [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @SurchargePerCa" +
                    "ll, @CostBoundarySeconds, @CostBoundaryPercentSurcharge, @CostBoundaryCostSurchar" +
                    "ge, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @RoundToCostInterval, @Crea" +
                    "tedByClientId, @ModifiedByClientId);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SurchargePerCall", System.Data.SqlDbType.Money, 8, "SurchargePerCall"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CostBoundarySeconds", System.Data.SqlDbType.Int, 4, "CostBoundarySeconds"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CostBoundaryPercentSurcharge", System.Data.SqlDbType.Money, 8, "CostBoundaryPercentSurcharge"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CostBoundaryCostSurcharge", System.Data.SqlDbType.Money, 8, "CostBoundaryCostSurcharge"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RoundToCostInterval", System.Data.SqlDbType.Bit, 1, "RoundToCostInterval"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_CA_Rate] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_CA" +
                    "_Rate] SET [Name] = @Name, [SurchargePerCall] = @SurchargePerCall, [CostBoundary" +
                    "Seconds] = @CostBoundarySeconds, [CostBoundaryPercentSurcharge] = @CostBoundaryPe" +
                    "rcentSurcharge, [CostBoundaryCostSurcharge] = @CostBoundaryCostSurcharge, [Create" +
                    "dOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [Modifie" +
                    "dBy] = @ModifiedBy, [RoundToCostInterval] = @RoundToCostInterval, [CreatedByClien" +
                    "tId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey" +
                    "] = @Pkey ELSE INSERT INTO [tblConfig_CA_Rate] ([Pkey], [Name], [SurchargePerCall]" +
                    ", [CostBoundarySeconds], [CostBoundaryPercentSurcharge], [CostBoundaryCostSurchar" +
                    "ge], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [RoundToCostInterval]," +
                    " [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @SurchargePerCa" +
                    "ll, @CostBoundarySeconds, @CostBoundaryPercentSurcharge, @CostBoundaryCostSurchar" +
                    "ge, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @RoundToCostInterval, @Crea" +
                    "tedByClientId, @ModifiedByClientId);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SurchargePerCall", System.Data.SqlDbType.Money, 8, "SurchargePerCall"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CostBoundarySeconds", System.Data.SqlDbType.Int, 4, "CostBoundarySeconds"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CostBoundaryPercentSurcharge", System.Data.SqlDbType.Money, 8, "CostBoundaryPercentSurcharge"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CostBoundaryCostSurcharge", System.Data.SqlDbType.Money, 8, "CostBoundaryCostSurcharge"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RoundToCostInterval", System.Data.SqlDbType.Bit, 1, "RoundToCostInterval"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_CA_Rate] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

            return adapter;
        }

        /// <summary>
        /// Updates dbo.tblConfig_CA_Rate using a SqlDataAdapter configured to perform single-table, upsert operations.
        /// </summary>
        /// <param name="table">The DataTable to use when updating the database.</param>
        public static void Update_tblConfig_CA_Rate(System.Data.DataTable table) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_CA_RateAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_CA_Rate(table, adapter);
            }
        }

        /// <summary>
        /// Updates dbo.tblConfig_CA_Rate using a SqlDataAdapter configured to perform single-table, upsert operations with the given connection and transaction.
        /// </summary>
        /// <param name="table">The DataTable to use when updating the database.</param>
        /// <param name="connection">The connection that will be used by the data adapter.</param>
        /// <param name="transaction">The transaction that will be used by the data adapter.</param>
        public static void Update_tblConfig_CA_Rate(
                System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection,
                    System.Data.SqlClient.SqlTransaction transaction) {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblConfig_CA_RateAdapter(connection, transaction);
            Update_tblConfig_CA_Rate(table, adapter);
        }

        /// <summary>
        /// Updates dbo.tblConfig_CA_Rate using the SqlDataAdapter provided.
        /// </summary>
        /// <param name="table">The DataTable to use when updating the database.</param>
        /// <param name="adapter">The SqlDataAdapter to use when updating the database.</param>
        public static void Update_tblConfig_CA_Rate(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter) {
            adapter.Update(table);
        }

        /// <summary>
        /// Generates and configures a SqlDataAdapter instance for selecting and managing data in dbo.tblConfig_CA_Subscriber. This method returns a single-table SqlDataAdapter (the SelectCommand includes explicit column names rather than the `SELECT *` syntax).
        /// </summary>
        /// <returns>A configured instance of the <see cref="SqlDataAdapter"/> class.</returns>
        /// <remarks>This adapter performs an "upsert" operation. This means that if a record exists in the database with the same natural key for the updated row, that record will be updated with the values in the provided row. Otherwise a new row will be inserted using the values in the provided row. The adapter uses a new SqlConnection to provide an independent connection.</remarks>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_CA_SubscriberAdapter() {
            return Get_tblConfig_CA_SubscriberAdapter(new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Generates and configures a SqlDataAdapter instance for selecting and managing data in dbo.tblConfig_CA_Subscriber using the given connection. This method returns a single-table SqlDataAdapter (the SelectCommand includes explicit column names rather than the `SELECT *` syntax).
        /// </summary>
        /// <param name="connection">The connection that will be used by the data adapter.</param>
        /// <returns>A configured instance of the <see cref="SqlDataAdapter"/> class.</returns>
        /// <remarks>This adapter performs an "upsert" operation. This means that if a record exists in the database with the same natural key for the updated row, that record will be updated with the values in the provided row. Otherwise a new row will be inserted using the values in the provided row.</remarks>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblConfig_CA_SubscriberAdapter(System.Data.SqlClient.SqlConnection connection) {
            return Get_tblConfig_CA_SubscriberAdapter(connection, null);
        }
    }
}
