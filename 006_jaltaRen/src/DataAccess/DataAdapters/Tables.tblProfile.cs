/*
 * Builds SqlDataAdapter objects for several profile and report tables and writes changed DataTable
 * rows back through them. Most tables get a parameterless getter that makes its own unopened
 * connection, getters that take a caller's connection and optional transaction, and Update
 * overloads that either own a fresh adapter and connection or reuse what the caller passes in. In
 * every adapter built here, the insert and update commands run the same upsert batch, so a row is
 * written by key whether or not it already exists. For the two composite-key tables, the update
 * command also removes the row stored under the original key when the key has been edited.
 */
namespace jaltaRen.DataAccess.DataAdapters
{

    using System.Data;
    using System.Data.SqlClient;




    /// <summary>
    /// Represents the DataAdapters for the following tables:
    /// 
    ///     - tblProfile
    ///     - tblProfile_CardDesigns
    ///     - tblProfileByUser
    ///     - tblProfileData
    ///     - tblRDL_Reports
    ///     - tblReport_Base          
    /// 
    /// </summary>
    public partial class Tables
    {

        #region tblProfile

        /// <summary>
        /// Update function for tblProfile.
        /// </summary>
        public static void Update_tblProfile(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // The adapter is bound to the caller's connection and transaction, and neither it nor
            // the connection is disposed here. The caller keeps ownership and must commit or roll
            // back the transaction itself.
            SqlDataAdapter adapter = Get_tblProfileAdapter(connection, transaction);
            Update_tblProfile(table, adapter);
        }

        /// <summary>
        /// Update function for tblProfile.
        /// </summary>
        public static void Update_tblProfile(DataTable table, SqlDataAdapter adapter)
        {
            // SqlDataAdapter.Update runs the insert, update or delete command for each Added,
            // Modified or Deleted row of the table. With the default settings it calls
            // AcceptChanges on each row that succeeds, so calling it again on the same table sends
            // nothing for those rows.
            adapter.Update(table);
        }

        #endregion

        #region tblProfile_CardDesigns

        /// <summary>
        /// Returns a data adapter for the tblProfile_CardDesigns.
        /// </summary>
        /// <returns></returns>
        public static SqlDataAdapter Get_tblProfile_CardDesignsAdapter()
        {
            // The connection is created here and is not opened. Fill and Update open a closed
            // connection themselves and close it again afterwards. Only the table-only Update
            // overload disposes of the connection.
            return Get_tblProfile_CardDesignsAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Get tblProfile_CardDesigns 
        /// </summary> 
        /// <returns>SqlDataAdapter</returns>
        public static SqlDataAdapter Get_tblProfile_CardDesignsAdapter(SqlConnection connection)
        {
            // Forwards with a null transaction, so the commands run outside any transaction. A
            // SqlCommand whose connection has a pending local transaction fails unless its
            // Transaction is set, so this overload only suits connections without one.
            return Get_tblProfile_CardDesignsAdapter(connection, null);
        }

        /// <summary>
        /// Get tblProfile_CardDesigns 
        /// </summary> 
        /// <returns>SqlDataAdapter</returns>
        public static SqlDataAdapter Get_tblProfile_CardDesignsAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // Because of IF EXISTS, an Added row whose Pkey is already stored updates that row
            // instead of failing on a duplicate key. A Modified row whose Pkey is no longer stored
            // is inserted again. Matching is on the current Pkey only.
            const string upsert = "IF EXISTS(SELECT [Pkey] FROM [tblProfile_CardDesigns] WHERE [Pkey] = @Pkey) UPDATE [tblProfile_CardDesigns] SET [MonitorType] = @MonitorType, [DesignData] = @DesignData, [DesignName] = @DesignName, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblProfile_CardDesigns] ([Pkey], [MonitorType], [DesignData], [DesignName], [FKSite]) VALUES (@Pkey, @MonitorType, @DesignData, @DesignName, @FKSite);";

            // Each of the four commands is created empty and filled in below. Update needs the
            // insert, update and delete commands for rows in those states, and Fill needs the
            // select command.
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            SqlCommand select = adapter.SelectCommand;
            // The select has no WHERE clause, so Fill loads every row of the table. The column
            // names here must match the source columns named in the parameters below, or Update
            // cannot map row values onto them.
            select.CommandText = "SELECT [Pkey], [MonitorType], [DesignData], [DesignName], [FKSite] FROM tblProfile_CardDesigns";
            select.CommandType = CommandType.Text;
            select.Connection = connection;
            select.Transaction = transaction;

            // The insert and update commands get identical text, and each gets its own parameter
            // objects. A SqlParameter can belong to only one collection, so the parameters are
            // created inside the loop rather than shared.
            foreach (SqlCommand command in new SqlCommand[] { adapter.InsertCommand, adapter.UpdateCommand })
            {
                command.CommandText = upsert;
                command.CommandType = CommandType.Text;
                command.Connection = connection;
                command.Transaction = transaction;
                // The fourth argument is the DataTable column the adapter reads for this
                // parameter. Its SourceVersion is not set, so it takes the row's current value.
                command.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
                command.Parameters.Add(new SqlParameter("@MonitorType", SqlDbType.SmallInt, 2, "MonitorType"));
                // 1073741823 is 2^30 − 1 characters, the largest length an ntext value can have,
                // so design data is not cut short by the parameter size.
                command.Parameters.Add(new SqlParameter("@DesignData", SqlDbType.NText, 1073741823, "DesignData"));
                command.Parameters.Add(new SqlParameter("@DesignName", SqlDbType.NVarChar, 50, "DesignName"));
                command.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            }

            // The delete matches on Pkey alone, so removing a row from the DataTable removes
            // exactly one stored design.
            SqlCommand delete = adapter.DeleteCommand;
            delete.CommandText = "DELETE FROM [tblProfile_CardDesigns] WHERE [Pkey] = @Pkey";
            delete.CommandType = CommandType.Text;
            delete.Connection = connection;
            delete.Transaction = transaction;
            delete.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            return adapter;
        }

        /// <summary>
        /// Update function for tblProfile_CardDesigns.
        /// </summary>
        public static void Update_tblProfile_CardDesigns(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblProfile_CardDesignsAdapter();
            // The nested using blocks dispose the adapter first and then the connection it
            // created, even when Update throws. That is why this overload, unlike the others, may
            // close the connection for good.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblProfile_CardDesigns(table, adapter);
            }
        }

        /// <summary>
        /// Update function for tblProfile_CardDesigns.
        /// </summary>
        public static void Update_tblProfile_CardDesigns(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // A new adapter is built on each call, bound to the given connection and transaction.
            // Several tables can therefore be updated inside one transaction by calling the
            // matching overloads in turn with the same pair.
            SqlDataAdapter adapter = Get_tblProfile_CardDesignsAdapter(connection, transaction);
            Update_tblProfile_CardDesigns(table, adapter);
        }

        /// <summary>
        /// Update function for tblProfile_CardDesigns.
        /// </summary>
        public static void Update_tblProfile_CardDesigns(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }

        #endregion

        #region tblProfileByUser

        /// <summary>
        /// Returns a data adapter for the tblProfileByUser.
        /// </summary>
        /// <returns></returns>
        public static SqlDataAdapter Get_tblProfileByUserAdapter()
        {
            // The new connection uses the application's connection string and is not opened here.
            // The adapter opens and closes it as needed.
            return Get_tblProfileByUserAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Get tblProfileByUser 
        /// </summary> 
        /// <returns>SqlDataAdapter</returns>
        public static SqlDataAdapter Get_tblProfileByUserAdapter(SqlConnection connection)
        {
            return Get_tblProfileByUserAdapter(connection, null);
        }

        /// <summary>
        /// Get tblProfileByUser 
        /// </summary> 
        /// <returns>SqlDataAdapter</returns>
        public static SqlDataAdapter Get_tblProfileByUserAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // The table holds only its two key columns, so the UPDATE branch sets them to the
            // values its WHERE clause already matched and changes nothing. An existing pair is
            // just confirmed, and a missing pair is inserted.
            const string upsert = "IF EXISTS(SELECT [FKprofile] , [FKuser] FROM [tblProfileByUser] WHERE [FKprofile] = @FKprofile AND [FKuser] = @FKuser) UPDATE [tblProfileByUser] SET [FKprofile] = @FKprofile, [FKuser] = @FKuser WHERE [FKprofile] = @FKprofile AND [FKuser] = @FKuser ELSE INSERT INTO [tblProfileByUser] ([FKprofile], [FKuser]) VALUES (@FKprofile, @FKuser);";

            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            SqlCommand select = adapter.SelectCommand;
            select.CommandText = "SELECT [FKprofile], [FKuser] FROM tblProfileByUser";
            select.CommandType = CommandType.Text;
            select.Connection = connection;
            select.Transaction = transaction;

            // The shared upsert and parameters are set up here first. The update command's text is
            // then replaced below, but its parameter collection keeps these two current-value
            // parameters.
            foreach (SqlCommand command in new SqlCommand[] { adapter.InsertCommand, adapter.UpdateCommand })
            {
                command.CommandText = upsert;
                command.CommandType = CommandType.Text;
                command.Connection = connection;
                command.Transaction = transaction;
                command.Parameters.Add(new SqlParameter("@FKprofile", SqlDbType.UniqueIdentifier, 16, "FKprofile"));
                command.Parameters.Add(new SqlParameter("@FKuser", SqlDbType.UniqueIdentifier, 16, "FKuser"));
            }
            // This reassignment has to come after the loop, or the loop would overwrite it with
            // the plain upsert. Example: a Modified row changed from (P1, U1) to (P1, U2). The
            // DELETE removes (P1, U1) because it differs from the current pair, and the upsert
            // then inserts (P1, U2). If the pair was not changed, the NOT clause leaves the row in
            // place.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblProfileByUser] WHERE [FKprofile] = @Original_FKprofile AND [FKuser] = @Original_FKuser AND NOT ([FKprofile] = @FKprofile AND [FKuser] = @FKuser); " + upsert;
            // SourceVersion Original makes the adapter read the value the row had when it was
            // loaded or last accepted, not the edited value. Only the update command needs this,
            // because Added rows have no original version.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKprofile", SqlDbType.UniqueIdentifier, 16, "FKprofile")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKuser", SqlDbType.UniqueIdentifier, 16, "FKuser")).SourceVersion = DataRowVersion.Original;

            SqlCommand delete = adapter.DeleteCommand;
            // The delete is matched on both key columns, since neither alone identifies a row in
            // this table.
            delete.CommandText = "DELETE FROM [tblProfileByUser] WHERE [FKprofile] = @FKprofile AND [FKuser] = @FKuser";
            delete.CommandType = CommandType.Text;
            delete.Connection = connection;
            delete.Transaction = transaction;
            // These parameters have the same names and source columns as the insert's parameters,
            // but they are new objects added to the delete command's own collection.
            delete.Parameters.Add(new SqlParameter("@FKprofile", SqlDbType.UniqueIdentifier, 16, "FKprofile"));
            delete.Parameters.Add(new SqlParameter("@FKuser", SqlDbType.UniqueIdentifier, 16, "FKuser"));

            return adapter;
        }

        /// <summary>
        /// Update function for tblProfileByUser.
        /// </summary>
        public static void Update_tblProfileByUser(DataTable table)
        {
            // Uses a new unopened connection with no transaction, so each row's command commits on
            // its own. A failure part way through leaves the earlier rows written.
            SqlDataAdapter adapter = Get_tblProfileByUserAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblProfileByUser(table, adapter);
            }
        }

        /// <summary>
        /// Update function for tblProfileByUser.
        /// </summary>
        public static void Update_tblProfileByUser(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // Same pattern as the other tables: the caller's connection and transaction are used
            // and kept open.
            SqlDataAdapter adapter = Get_tblProfileByUserAdapter(connection, transaction);
            Update_tblProfileByUser(table, adapter);
        }

        /// <summary>
        /// Update function for tblProfileByUser.
        /// </summary>
        public static void Update_tblProfileByUser(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }

        #endregion

        #region tblProfileData

        /// <summary>
        /// Returns a data adapter for the tblProfileData.
        /// </summary>
        /// <returns></returns>
        public static SqlDataAdapter Get_tblProfileDataAdapter()
        {
            return Get_tblProfileDataAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Get tblProfileData 
        /// </summary> 
        /// <returns>SqlDataAdapter</returns>
        public static SqlDataAdapter Get_tblProfileDataAdapter(SqlConnection connection)
        {
            return Get_tblProfileDataAdapter(connection, null);
        }

        /// <summary>
        /// Get tblProfileData 
        /// </summary> 
        /// <returns>SqlDataAdapter</returns>
        public static SqlDataAdapter Get_tblProfileDataAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // A profile setting is identified by FKProfile and ProfileKey together, and only
            // ProfileValue is written on update. If a key is edited, the update command first
            // deletes the row under the original key.
            const string upsert = "IF EXISTS(SELECT [FKProfile] , [ProfileKey] FROM [tblProfileData] WHERE [FKProfile] = @FKProfile AND [ProfileKey] = @ProfileKey) UPDATE [tblProfileData] SET [ProfileValue] = @ProfileValue WHERE [FKProfile] = @FKProfile AND [ProfileKey] = @ProfileKey ELSE INSERT INTO [tblProfileData] ([FKProfile], [ProfileKey], [ProfileValue]) VALUES (@FKProfile, @ProfileKey, @ProfileValue);";

            // Unlike the tblProfileByUser upsert, this upsert's UPDATE branch changes only the
            // non-key column, so an existing setting keeps its key and only its value changes.
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            SqlCommand select = adapter.SelectCommand;
            select.CommandText = "SELECT [FKProfile], [ProfileKey], [ProfileValue] FROM tblProfileData";
            select.CommandType = CommandType.Text;
            select.Connection = connection;
            select.Transaction = transaction;

            foreach (SqlCommand command in new SqlCommand[] { adapter.InsertCommand, adapter.UpdateCommand })
            {
                command.CommandText = upsert;
                command.CommandType = CommandType.Text;
                command.Connection = connection;
                command.Transaction = transaction;
                command.Parameters.Add(new SqlParameter("@FKProfile", SqlDbType.UniqueIdentifier, 16, "FKProfile"));
                // 255 matches the length stated for ProfileKey. The same length is used for the
                // original-key parameter below, so the old and new key values are sent with equal
                // sizes.
                command.Parameters.Add(new SqlParameter("@ProfileKey", SqlDbType.NVarChar, 255, "ProfileKey"));
                command.Parameters.Add(new SqlParameter("@ProfileValue", SqlDbType.NText, 1073741823, "ProfileValue"));
            }
            // Example: a row edited from (P1, "Color") to (P1, "Theme") with value "Blue". The
            // DELETE removes (P1, "Color"), and the upsert writes (P1, "Theme", "Blue"), updating
            // the value if that key already exists for P1.
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblProfileData] WHERE [FKProfile] = @Original_FKProfile AND [ProfileKey] = @Original_ProfileKey AND NOT ([FKProfile] = @FKProfile AND [ProfileKey] = @ProfileKey); " + upsert;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKProfile", SqlDbType.UniqueIdentifier, 16, "FKProfile")).SourceVersion = DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_ProfileKey", SqlDbType.NVarChar, 255, "ProfileKey")).SourceVersion = DataRowVersion.Original;

            SqlCommand delete = adapter.DeleteCommand;
            delete.CommandText = "DELETE FROM [tblProfileData] WHERE [FKProfile] = @FKProfile AND [ProfileKey] = @ProfileKey";
            delete.CommandType = CommandType.Text;
            delete.Connection = connection;
            delete.Transaction = transaction;
            // The delete command matches on both key columns and takes each key's current value
            // from the row.
            delete.Parameters.Add(new SqlParameter("@FKProfile", SqlDbType.UniqueIdentifier, 16, "FKProfile"));
            delete.Parameters.Add(new SqlParameter("@ProfileKey", SqlDbType.NVarChar, 255, "ProfileKey"));

            return adapter;
        }

        /// <summary>
        /// Update function for tblProfileData.
        /// </summary>
        public static void Update_tblProfileData(DataTable table)
        {
            // The adapter and its connection exist only for this call and are disposed inside it,
            // so the adapter cannot be reused after it returns.
            SqlDataAdapter adapter = Get_tblProfileDataAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblProfileData(table, adapter);
            }
        }

        /// <summary>
        /// Update function for tblProfileData.
        /// </summary>
        public static void Update_tblProfileData(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblProfileDataAdapter(connection, transaction);
            Update_tblProfileData(table, adapter);
        }

        /// <summary>
        /// Update function for tblProfileData.
        /// </summary>
        public static void Update_tblProfileData(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }

        #endregion

        #region tblRDL_Reports

        /// <summary>
        /// Returns a data adapter for the tblRDL_Reports.
        /// </summary>
        /// <returns></returns>
        public static SqlDataAdapter Get_tblRDL_ReportsAdapter()
        {
            return Get_tblRDL_ReportsAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Get tblRDL_Reports 
        /// </summary> 
        /// <returns>SqlDataAdapter</returns>
        public static SqlDataAdapter Get_tblRDL_ReportsAdapter(SqlConnection connection)
        {
            return Get_tblRDL_ReportsAdapter(connection, null);
        }

        /// <summary>
        /// Get tblRDL_Reports 
        /// </summary> 
        /// <returns>SqlDataAdapter</returns>
        public static SqlDataAdapter Get_tblRDL_ReportsAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // All ten non-key columns are overwritten on update, so a Modified row must carry
            // every column's intended value, not just the changed ones.
            const string upsert = "IF EXISTS(SELECT [Pkey] FROM [tblRDL_Reports] WHERE [Pkey] = @Pkey) UPDATE [tblRDL_Reports] SET [ReportTitle] = @ReportTitle, [FKMediaServer] = @FKMediaServer, [FKDeviceType] = @FKDeviceType, [FKReportGroupClassifier] = @FKReportGroupClassifier, [RDLContent] = @RDLContent, [ReportStyle] = @ReportStyle, [FKSecondaryDeviceType] = @FKSecondaryDeviceType, [SecurityReportID] = @SecurityReportID, [ReportType] = @ReportType, [CustomReportIsVisible] = @CustomReportIsVisible WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblRDL_Reports] ([Pkey], [ReportTitle], [FKMediaServer], [FKDeviceType], [FKReportGroupClassifier], [RDLContent], [ReportStyle], [FKSecondaryDeviceType], [SecurityReportID], [ReportType], [CustomReportIsVisible]) VALUES (@Pkey, @ReportTitle, @FKMediaServer, @FKDeviceType, @FKReportGroupClassifier, @RDLContent, @ReportStyle, @FKSecondaryDeviceType, @SecurityReportID, @ReportType, @CustomReportIsVisible);";

            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            SqlCommand select = adapter.SelectCommand;
            // The column order here is the same as in the upsert and in the parameter list below,
            // which keeps the mapping easy to check when a column is added.
            select.CommandText = "SELECT [Pkey], [ReportTitle], [FKMediaServer], [FKDeviceType], [FKReportGroupClassifier], [RDLContent], [ReportStyle], [FKSecondaryDeviceType], [SecurityReportID], [ReportType], [CustomReportIsVisible] FROM tblRDL_Reports";
            select.CommandType = CommandType.Text;
            select.Connection = connection;
            select.Transaction = transaction;

            foreach (SqlCommand command in new SqlCommand[] { adapter.InsertCommand, adapter.UpdateCommand })
            {
                command.CommandText = upsert;
                command.CommandType = CommandType.Text;
                command.Connection = connection;
                command.Transaction = transaction;
                command.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
                command.Parameters.Add(new SqlParameter("@ReportTitle", SqlDbType.NVarChar, 100, "ReportTitle"));
                // The integer columns are sent as SqlDbType.Int with a size of 4 bytes. A DBNull
                // in the DataRow is passed through as a SQL NULL.
                command.Parameters.Add(new SqlParameter("@FKMediaServer", SqlDbType.Int, 4, "FKMediaServer"));
                command.Parameters.Add(new SqlParameter("@FKDeviceType", SqlDbType.Int, 4, "FKDeviceType"));
                command.Parameters.Add(new SqlParameter("@FKReportGroupClassifier", SqlDbType.Int, 4, "FKReportGroupClassifier"));
                command.Parameters.Add(new SqlParameter("@RDLContent", SqlDbType.VarChar, 50, "RDLContent"));
                command.Parameters.Add(new SqlParameter("@ReportStyle", SqlDbType.Int, 4, "ReportStyle"));
                command.Parameters.Add(new SqlParameter("@FKSecondaryDeviceType", SqlDbType.Int, 4, "FKSecondaryDeviceType"));
                command.Parameters.Add(new SqlParameter("@SecurityReportID", SqlDbType.Int, 4, "SecurityReportID"));
                command.Parameters.Add(new SqlParameter("@ReportType", SqlDbType.Int, 4, "ReportType"));
                // The Bit parameter takes the row's Boolean value for the visibility flag.
                command.Parameters.Add(new SqlParameter("@CustomReportIsVisible", SqlDbType.Bit, 1, "CustomReportIsVisible"));
            }

            SqlCommand delete = adapter.DeleteCommand;
            // Reports are removed by Pkey alone, just as the upsert matches them.
            delete.CommandText = "DELETE FROM [tblRDL_Reports] WHERE [Pkey] = @Pkey";
            delete.CommandType = CommandType.Text;
            delete.Connection = connection;
            delete.Transaction = transaction;
            delete.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

            return adapter;
        }

        /// <summary>
        /// Update function for tblRDL_Reports.
        /// </summary>
        public static void Update_tblRDL_Reports(DataTable table)
        {
            // The adapter's select command holds the connection that all four commands share, so
            // disposing that one connection covers every command.
            SqlDataAdapter adapter = Get_tblRDL_ReportsAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblRDL_Reports(table, adapter);
            }
        }

        /// <summary>
        /// Update function for tblRDL_Reports.
        /// </summary>
        public static void Update_tblRDL_Reports(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // The caller keeps responsibility for opening, committing and disposing the connection
            // and transaction.
            SqlDataAdapter adapter = Get_tblRDL_ReportsAdapter(connection, transaction);
            Update_tblRDL_Reports(table, adapter);
        }

        /// <summary>
        /// Update function for tblRDL_Reports.
        /// </summary>
        public static void Update_tblRDL_Reports(DataTable table, SqlDataAdapter adapter)
        {
            // Any exception from the adapter's Update, such as a constraint violation, is passed
            // on to the caller unchanged.
            adapter.Update(table);
        }

        #endregion

        #region tblReport_Base

        /// <summary>
        /// Returns a data adapter for the tblReport_Base.
        /// </summary>
        /// <returns></returns>
        public static SqlDataAdapter Get_tblReport_BaseAdapter()
        {
            // Creates an unopened connection from the application's connection string and passes
            // no transaction.
            return Get_tblReport_BaseAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Get tblReport_Base 
        /// </summary> 
        /// <returns>SqlDataAdapter</returns>
        public static SqlDataAdapter Get_tblReport_BaseAdapter(SqlConnection connection)
        {
            // Forwards with a null transaction, so commands run without a transaction on the given
            // connection.
            return Get_tblReport_BaseAdapter(connection, null);
        }

        #endregion
    }
}
