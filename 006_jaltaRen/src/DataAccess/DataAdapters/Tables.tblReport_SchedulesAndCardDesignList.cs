/*
 * Builds SqlDataAdapter objects that load and save four tables (tblReport_Schedules,
 * tblReport_Schedules_AutoMailDevices, tblSecurity_CardDesignList and
 * tblSecurity_CardDesignList_Members) through DataTable rows. Each table has a Get_...Adapter
 * overload chain and an Update_... overload chain. The Get chain ends in one method that wires
 * Select, Insert, Update and Delete commands to the same connection and transaction, and the
 * Update chain ends in adapter.Update(table). For three of the tables both the Insert and the
 * Update command are the same "update if the key exists, else insert" batch keyed on Pkey. The
 * Members table is keyed on its FKCardDesign and FKCardDesignList pair instead, and its Update
 * command can move a row from one pair to another.
 */
namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        /// <summary>
        ///Gets typed dataAdapter for the tblReport_Schedules
        ///</summary>
        /// <param name="connection">Sql Connection Object</param> 
        /// <param name="transaction">Database Transaction Object</param> 
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblReport_SchedulesAdapter(global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction)
        {
            // All four commands are created here and then given the same connection and
            // transaction, so one adapter can read and write a table within a single transaction
            // when the caller supplies one.
            global::System.Data.SqlClient.SqlDataAdapter _tabledataAdapter = new global::System.Data.SqlClient.SqlDataAdapter();
            _tabledataAdapter.SelectCommand = new global::System.Data.SqlClient.SqlCommand();
            _tabledataAdapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            _tabledataAdapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            _tabledataAdapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            // Selects 14 columns. When this adapter fills a DataTable, these column names become
            // the DataTable's column names, and every parameter below finds its row value through
            // one of these names, so renaming a column here means renaming the matching source
            // column in both parameter lists.
            _tabledataAdapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [RunNextDate], [FromDate], [FKUser], [FKRunTime], [FKTimeSp" +
        "an], [FKStartInterval], [ExcelDistFKMailGroup], [ExcelDistPrintOut], [ExcelDistF" +
        "KMailContact], [ExcelDistEmailSpecifiedAddress], [ScheduleType], [ExcelDistFKEmpl" +
        "oyee] FROM tblReport_Schedules";
            _tabledataAdapter.SelectCommand.CommandType = global::System.Data.CommandType.Text;
            _tabledataAdapter.SelectCommand.Connection = connection;
            // A null transaction runs the commands outside any transaction. If the connection
            // already has an open local SqlTransaction, that transaction must be passed here,
            // because SqlCommand will not run on such a connection without it.
            _tabledataAdapter.SelectCommand.Transaction = transaction;
            // An upsert keyed on Pkey. With a row whose Pkey is G, the batch updates every other
            // column of the stored row G if that row exists, and otherwise inserts a new row G
            // with all 14 values. So an Added DataTable row whose key is already stored overwrites
            // that stored row instead of failing on a duplicate key.
            _tabledataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblReport_Schedules] WHERE [Pkey] = @Pkey) UPDATE [t" +
        "blReport_Schedules] SET [Name] = @Name, [RunNextDate] = @RunNextDate, [FromDate]" +
        " = @FromDate, [FKUser] = @FKUser, [FKRunTime] = @FKRunTime, [FKTimeSpan] = @FKTi" +
        "meSpan, [FKStartInterval] = @FKStartInterval, [ExcelDistFKMailGroup] = @ExcelDis" +
        "tFKMailGroup, [ExcelDistPrintOut] = @ExcelDistPrintOut, [ExcelDistFKMailContact]" +
        " = @ExcelDistFKMailContact, [ExcelDistEmailSpecifiedAddress] = @ExcelDistEmailSp" +
        "ecifiedAddress, [ScheduleType] = @ScheduleType, [ExcelDistFKEmployee] = @ExcelDi" +
        "stFKEmployee WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblReport_Schedules] ([Pkey]," +
        " [Name], [RunNextDate], [FromDate], [FKUser], [FKRunTime], [FKTimeSpan], [FKStart" +
        "Interval], [ExcelDistFKMailGroup], [ExcelDistPrintOut], [ExcelDistFKMailContact]," +
        " [ExcelDistEmailSpecifiedAddress], [ScheduleType], [ExcelDistFKEmployee]) VALUES" +
        " (@Pkey, @Name, @RunNextDate, @FromDate, @FKUser, @FKRunTime, @FKTimeSpan, @FKSt" +
        "artInterval, @ExcelDistFKMailGroup, @ExcelDistPrintOut, @ExcelDistFKMailContact, " +
        "@ExcelDistEmailSpecifiedAddress, @ScheduleType, @ExcelDistFKEmployee);";
            _tabledataAdapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            _tabledataAdapter.InsertCommand.Connection = connection;
            _tabledataAdapter.InsertCommand.Transaction = transaction;
            // The last argument of each parameter is the DataTable column the adapter reads the
            // value from. The default source version is Current, so the edited value is sent. A
            // DBNull value in the row goes to the database as NULL.
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 255, "Name"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RunNextDate", global::System.Data.SqlDbType.DateTime, 8, "RunNextDate"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FromDate", global::System.Data.SqlDbType.DateTime, 8, "FromDate"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKUser", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKUser"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKRunTime", global::System.Data.SqlDbType.Int, 4, "FKRunTime"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKTimeSpan", global::System.Data.SqlDbType.Int, 4, "FKTimeSpan"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKStartInterval", global::System.Data.SqlDbType.Int, 4, "FKStartInterval"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistFKMailGroup", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ExcelDistFKMailGroup"));
            // The Bit column takes the row's boolean value. Size 1 matches the single-byte width
            // given to it here.
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistPrintOut", global::System.Data.SqlDbType.Bit, 1, "ExcelDistPrintOut"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistFKMailContact", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ExcelDistFKMailContact"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistEmailSpecifiedAddress", global::System.Data.SqlDbType.NVarChar, 255, "ExcelDistEmailSpecifiedAddress"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ScheduleType", global::System.Data.SqlDbType.Int, 4, "ScheduleType"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistFKEmployee", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ExcelDistFKEmployee"));
            // Same text as the insert command. A Modified row whose Pkey no longer exists in the
            // database is therefore inserted again rather than affecting zero rows. Because the
            // batch only looks at the current Pkey, editing the Pkey in a row writes a row under
            // the new key and leaves the row under the old key untouched.
            _tabledataAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblReport_Schedules] WHERE [Pkey] = @Pkey) UPDATE [t" +
        "blReport_Schedules] SET [Name] = @Name, [RunNextDate] = @RunNextDate, [FromDate]" +
        " = @FromDate, [FKUser] = @FKUser, [FKRunTime] = @FKRunTime, [FKTimeSpan] = @FKTi" +
        "meSpan, [FKStartInterval] = @FKStartInterval, [ExcelDistFKMailGroup] = @ExcelDis" +
        "tFKMailGroup, [ExcelDistPrintOut] = @ExcelDistPrintOut, [ExcelDistFKMailContact]" +
        " = @ExcelDistFKMailContact, [ExcelDistEmailSpecifiedAddress] = @ExcelDistEmailSp" +
        "ecifiedAddress, [ScheduleType] = @ScheduleType, [ExcelDistFKEmployee] = @ExcelDi" +
        "stFKEmployee WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblReport_Schedules] ([Pkey]," +
        " [Name], [RunNextDate], [FromDate], [FKUser], [FKRunTime], [FKTimeSpan], [FKStart" +
        "Interval], [ExcelDistFKMailGroup], [ExcelDistPrintOut], [ExcelDistFKMailContact]," +
        " [ExcelDistEmailSpecifiedAddress], [ScheduleType], [ExcelDistFKEmployee]) VALUES" +
        " (@Pkey, @Name, @RunNextDate, @FromDate, @FKUser, @FKRunTime, @FKTimeSpan, @FKSt" +
        "artInterval, @ExcelDistFKMailGroup, @ExcelDistPrintOut, @ExcelDistFKMailContact, " +
        "@ExcelDistEmailSpecifiedAddress, @ScheduleType, @ExcelDistFKEmployee);";
            _tabledataAdapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            _tabledataAdapter.UpdateCommand.Connection = connection;
            _tabledataAdapter.UpdateCommand.Transaction = transaction;
            // These 14 parameters must match the names used in the update text. A name missing
            // from this list makes the statement fail at run time with an undeclared-variable
            // error from SQL Server.
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Name", global::System.Data.SqlDbType.NVarChar, 255, "Name"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RunNextDate", global::System.Data.SqlDbType.DateTime, 8, "RunNextDate"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FromDate", global::System.Data.SqlDbType.DateTime, 8, "FromDate"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKUser", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKUser"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKRunTime", global::System.Data.SqlDbType.Int, 4, "FKRunTime"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKTimeSpan", global::System.Data.SqlDbType.Int, 4, "FKTimeSpan"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKStartInterval", global::System.Data.SqlDbType.Int, 4, "FKStartInterval"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistFKMailGroup", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ExcelDistFKMailGroup"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistPrintOut", global::System.Data.SqlDbType.Bit, 1, "ExcelDistPrintOut"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistFKMailContact", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ExcelDistFKMailContact"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistEmailSpecifiedAddress", global::System.Data.SqlDbType.NVarChar, 255, "ExcelDistEmailSpecifiedAddress"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ScheduleType", global::System.Data.SqlDbType.Int, 4, "ScheduleType"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistFKEmployee", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ExcelDistFKEmployee"));
            // Deletes by Pkey only. If no stored row has that key the statement affects zero rows,
            // and SqlDataAdapter.Update treats that as a concurrency failure and throws
            // DBConcurrencyException.
            _tabledataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblReport_Schedules] WHERE [Pkey] = @Pkey";
            _tabledataAdapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            _tabledataAdapter.DeleteCommand.Connection = connection;
            _tabledataAdapter.DeleteCommand.Transaction = transaction;
            _tabledataAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The adapter does not own the connection. The caller opens, closes and disposes it,
            // or passes it to an Update overload that does this.
            return _tabledataAdapter;
        }

        /// <summary>
        ///Update(DataTable)
        ///</summary>
        /// <param name="table">The System.Data.DataTable used to update the data source.</param>
        public static void Update_tblReport_Schedules(global::System.Data.DataTable table)
        {
            // This overload supplies no connection of its own, so both the adapter and the
            // connection it carries are released here once the update ends.
            global::System.Data.SqlClient.SqlDataAdapter _tabledataAdapter = Get_tblReport_SchedulesAdapter();
            // The connection is read from SelectCommand because the same connection object is set
            // on every command. Nested using blocks dispose the adapter first and the connection
            // last, also when Update throws.
            using (_tabledataAdapter.SelectCommand.Connection)
            using (_tabledataAdapter)
            {
                // Delegates the real work, so all three overloads save rows the same way.
                Update_tblReport_Schedules(table, _tabledataAdapter);
            }
        }

        /// <summary>
        ///Update(DataTable)
        ///</summary>
        /// <param name="table">The System.Data.DataTable used to update the data source.</param>
        /// <param name="connection">Sql Connection Object</param> 
        /// <param name="transaction">Database Transaction Object</param> 
        public static void Update_tblReport_Schedules(global::System.Data.DataTable table, global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction)
        {
            // The caller owns the connection and transaction, so nothing is disposed here.
            // Committing or rolling back is left to the caller, and a rollback also undoes any
            // rows this call already wrote.
            global::System.Data.SqlClient.SqlDataAdapter _tabledataAdapter = Get_tblReport_SchedulesAdapter(connection, transaction);
            Update_tblReport_Schedules(table, _tabledataAdapter);
        }

        /// <summary>
        ///Update(Datatable, Adapter)
        ///</summary>
        /// <param name="table">The System.Data.DataTable used to update the data source.</param>
        /// <param name="adapter">The System.Data.Sql.DataAdapter used to update the data source.</param>
        public static void Update_tblReport_Schedules(global::System.Data.DataTable table, global::System.Data.SqlClient.SqlDataAdapter adapter)
        {
            // SqlDataAdapter.Update sends InsertCommand for Added rows, UpdateCommand for Modified
            // rows and DeleteCommand for Deleted rows, and skips Unchanged ones. If the connection
            // is closed, Update opens it for the call and closes it again afterwards. By default
            // it stops at the first failing row, and rows sent before that failure stay written
            // unless a transaction is rolled back. The count of updated rows it returns is dropped
            // here.
            adapter.Update(table);
        }

        /// <summary>
        ///Gets typed dataAdapter for the tblReport_Schedules_AutoMailDevices
        ///</summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblReport_Schedules_AutoMailDevicesAdapter()
        {
            // Creates a new, unopened connection from the configured connection string and uses no
            // transaction. The Update overload that takes only a table disposes this connection.
            return Get_tblReport_Schedules_AutoMailDevicesAdapter(new global::System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        ///Gets typed dataAdapter for the tblReport_Schedules_AutoMailDevices
        ///</summary>
        /// <param name="connection">Sql Connection Object</param> 
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblReport_Schedules_AutoMailDevicesAdapter(global::System.Data.SqlClient.SqlConnection connection)
        {
            // Passes a null transaction, so the commands run under the connection's own autocommit
            // behaviour.
            return Get_tblReport_Schedules_AutoMailDevicesAdapter(connection, null);
        }

        /// <summary>
        ///Gets typed dataAdapter for the tblReport_Schedules_AutoMailDevices
        ///</summary>
        /// <param name="connection">Sql Connection Object</param> 
        /// <param name="transaction">Database Transaction Object</param> 
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblReport_Schedules_AutoMailDevicesAdapter(global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction)
        {
            // Same layout as the schedules adapter: four commands that share one connection and
            // one transaction.
            global::System.Data.SqlClient.SqlDataAdapter _tabledataAdapter = new global::System.Data.SqlClient.SqlDataAdapter();
            _tabledataAdapter.SelectCommand = new global::System.Data.SqlClient.SqlCommand();
            _tabledataAdapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            _tabledataAdapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            _tabledataAdapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            // Four columns. The Select is also what gives a filled DataTable the column names that
            // the parameters below refer to.
            _tabledataAdapter.SelectCommand.CommandText = "SELECT [Pkey], [FKReportSchedule], [FKDeviceType], [FKDevice] FROM tblReport_Sched" +
        "ules_AutoMailDevices";
            _tabledataAdapter.SelectCommand.CommandType = global::System.Data.CommandType.Text;
            _tabledataAdapter.SelectCommand.Connection = connection;
            _tabledataAdapter.SelectCommand.Transaction = transaction;
            // An upsert keyed on Pkey. For a row with Pkey G it updates FKReportSchedule,
            // FKDeviceType and FKDevice of the stored row G, or inserts G with those three values
            // if no row G exists.
            _tabledataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblReport_Schedules_AutoMailDevices] WHERE [Pkey] = " +
        "@Pkey) UPDATE [tblReport_Schedules_AutoMailDevices] SET [FKReportSchedule] = @FKR" +
        "eportSchedule, [FKDeviceType] = @FKDeviceType, [FKDevice] = @FKDevice WHERE [Pke" +
        "y] = @Pkey ELSE INSERT INTO [tblReport_Schedules_AutoMailDevices] ([Pkey], [FKRep" +
        "ortSchedule], [FKDeviceType], [FKDevice]) VALUES (@Pkey, @FKReportSchedule, @FKDe" +
        "viceType, @FKDevice);";
            _tabledataAdapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            _tabledataAdapter.InsertCommand.Connection = connection;
            _tabledataAdapter.InsertCommand.Transaction = transaction;
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKReportSchedule", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKReportSchedule"));
            // FKDeviceType is sent as an Int, while the two other foreign keys are
            // uniqueidentifiers. The DataTable values must convert to those types, or sending the
            // command fails.
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDeviceType", global::System.Data.SqlDbType.Int, 4, "FKDeviceType"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDevice", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKDevice"));
            // Identical to the insert text, so a Modified row that is missing from the database is
            // recreated, and a changed Pkey leaves the row stored under the old key in place.
            _tabledataAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblReport_Schedules_AutoMailDevices] WHERE [Pkey] = " +
        "@Pkey) UPDATE [tblReport_Schedules_AutoMailDevices] SET [FKReportSchedule] = @FKR" +
        "eportSchedule, [FKDeviceType] = @FKDeviceType, [FKDevice] = @FKDevice WHERE [Pke" +
        "y] = @Pkey ELSE INSERT INTO [tblReport_Schedules_AutoMailDevices] ([Pkey], [FKRep" +
        "ortSchedule], [FKDeviceType], [FKDevice]) VALUES (@Pkey, @FKReportSchedule, @FKDe" +
        "viceType, @FKDevice);";
            _tabledataAdapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            _tabledataAdapter.UpdateCommand.Connection = connection;
            _tabledataAdapter.UpdateCommand.Transaction = transaction;
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKReportSchedule", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKReportSchedule"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDeviceType", global::System.Data.SqlDbType.Int, 4, "FKDeviceType"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDevice", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKDevice"));
            // Removes only the row with this Pkey. If no row matches, the adapter raises
            // DBConcurrencyException.
            _tabledataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblReport_Schedules_AutoMailDevices] WHERE [Pkey] = @Pkey";
            _tabledataAdapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            _tabledataAdapter.DeleteCommand.Connection = connection;
            _tabledataAdapter.DeleteCommand.Transaction = transaction;
            _tabledataAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The returned adapter holds the caller's connection, so disposing the adapter alone
            // leaves that connection open.
            return _tabledataAdapter;
        }

        /// <summary>
        ///Update(DataTable)
        ///</summary>
        /// <param name="table">The System.Data.DataTable used to update the data source.</param>
        public static void Update_tblReport_Schedules_AutoMailDevices(global::System.Data.DataTable table)
        {
            // Gets an adapter on a connection that belongs to this call, so the connection is
            // disposed below.
            global::System.Data.SqlClient.SqlDataAdapter _tabledataAdapter = Get_tblReport_Schedules_AutoMailDevicesAdapter();
            // Disposing the connection closes it. The inner using disposes the adapter first.
            using (_tabledataAdapter.SelectCommand.Connection)
            using (_tabledataAdapter)
            {
                // Saves the table through the shared overload that takes an adapter.
                Update_tblReport_Schedules_AutoMailDevices(table, _tabledataAdapter);
            }
        }

        /// <summary>
        ///Update(DataTable)
        ///</summary>
        /// <param name="table">The System.Data.DataTable used to update the data source.</param>
        /// <param name="connection">Sql Connection Object</param> 
        /// <param name="transaction">Database Transaction Object</param> 
        public static void Update_tblReport_Schedules_AutoMailDevices(global::System.Data.DataTable table, global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction)
        {
            // No using here, because the connection and transaction stay with the caller for later
            // statements or for the commit.
            global::System.Data.SqlClient.SqlDataAdapter _tabledataAdapter = Get_tblReport_Schedules_AutoMailDevicesAdapter(connection, transaction);
            // Rows are saved under the caller's transaction if one was given.
            Update_tblReport_Schedules_AutoMailDevices(table, _tabledataAdapter);
        }

        /// <summary>
        ///Update(Datatable, Adapter)
        ///</summary>
        /// <param name="table">The System.Data.DataTable used to update the data source.</param>
        /// <param name="adapter">The System.Data.Sql.DataAdapter used to update the data source.</param>
        public static void Update_tblReport_Schedules_AutoMailDevices(global::System.Data.DataTable table, global::System.Data.SqlClient.SqlDataAdapter adapter)
        {
            // The row state of each row picks the command to run, and on success the adapter
            // accepts the changes, so the rows become Unchanged and a second call sends nothing.
            adapter.Update(table);
        }

        /// <summary>
        ///Gets typed dataAdapter for the tblSecurity_CardDesignList
        ///</summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblSecurity_CardDesignListAdapter()
        {
            // Creates a new, unopened connection and uses no transaction. Only the Update overload
            // that takes just a table disposes it.
            return Get_tblSecurity_CardDesignListAdapter(new global::System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        ///Gets typed dataAdapter for the tblSecurity_CardDesignList
        ///</summary>
        /// <param name="connection">Sql Connection Object</param> 
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblSecurity_CardDesignListAdapter(global::System.Data.SqlClient.SqlConnection connection)
        {
            // Passes a null transaction.
            return Get_tblSecurity_CardDesignListAdapter(connection, null);
        }

        /// <summary>
        ///Gets typed dataAdapter for the tblSecurity_CardDesignList
        ///</summary>
        /// <param name="connection">Sql Connection Object</param> 
        /// <param name="transaction">Database Transaction Object</param> 
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblSecurity_CardDesignListAdapter(global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction)
        {
            // Builds the four commands for tblSecurity_CardDesignList on one shared connection and
            // transaction.
            global::System.Data.SqlClient.SqlDataAdapter _tabledataAdapter = new global::System.Data.SqlClient.SqlDataAdapter();
            _tabledataAdapter.SelectCommand = new global::System.Data.SqlClient.SqlCommand();
            _tabledataAdapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            _tabledataAdapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            _tabledataAdapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            // Six columns. FKSite and Pkey are uniqueidentifiers, as their parameters below show.
            _tabledataAdapter.SelectCommand.CommandText = "SELECT [Pkey], [ListName], [ListDescription], [Created], [LastModified], [FKSite] " +
        "FROM tblSecurity_CardDesignList";
            _tabledataAdapter.SelectCommand.CommandType = global::System.Data.CommandType.Text;
            _tabledataAdapter.SelectCommand.Connection = connection;
            _tabledataAdapter.SelectCommand.Transaction = transaction;
            // An upsert keyed on Pkey. Created and LastModified are written from the row in both
            // branches, so an update also overwrites Created with whatever value the DataTable row
            // holds.
            _tabledataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblSecurity_CardDesignList] WHERE [Pkey] = @Pkey) U" +
        "PDATE [tblSecurity_CardDesignList] SET [ListName] = @ListName, [ListDescription]" +
        " = @ListDescription, [Created] = @Created, [LastModified] = @LastModified, [FKSi" +
        "te] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblSecurity_CardDesignList]" +
        " ([Pkey], [ListName], [ListDescription], [Created], [LastModified], [FKSite]) VAL" +
        "UES (@Pkey, @ListName, @ListDescription, @Created, @LastModified, @FKSite);";
            _tabledataAdapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            _tabledataAdapter.InsertCommand.Connection = connection;
            _tabledataAdapter.InsertCommand.Transaction = transaction;
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // ListName and ListDescription are sent as NVarChar with size 50, which is counted in
            // characters for this type.
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ListName", global::System.Data.SqlDbType.NVarChar, 50, "ListName"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ListDescription", global::System.Data.SqlDbType.NVarChar, 50, "ListDescription"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Created", global::System.Data.SqlDbType.DateTime, 8, "Created"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LastModified", global::System.Data.SqlDbType.DateTime, 8, "LastModified"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKSite", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Same upsert as the insert command, so Added and Modified rows are handled alike and
            // both depend only on the current Pkey.
            _tabledataAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblSecurity_CardDesignList] WHERE [Pkey] = @Pkey) U" +
        "PDATE [tblSecurity_CardDesignList] SET [ListName] = @ListName, [ListDescription]" +
        " = @ListDescription, [Created] = @Created, [LastModified] = @LastModified, [FKSi" +
        "te] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblSecurity_CardDesignList]" +
        " ([Pkey], [ListName], [ListDescription], [Created], [LastModified], [FKSite]) VAL" +
        "UES (@Pkey, @ListName, @ListDescription, @Created, @LastModified, @FKSite);";
            _tabledataAdapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            _tabledataAdapter.UpdateCommand.Connection = connection;
            _tabledataAdapter.UpdateCommand.Transaction = transaction;
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ListName", global::System.Data.SqlDbType.NVarChar, 50, "ListName"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ListDescription", global::System.Data.SqlDbType.NVarChar, 50, "ListDescription"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Created", global::System.Data.SqlDbType.DateTime, 8, "Created"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@LastModified", global::System.Data.SqlDbType.DateTime, 8, "LastModified"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKSite", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
            // Deletes by Pkey. A key that is no longer stored affects zero rows, which the adapter
            // reports as DBConcurrencyException.
            _tabledataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_CardDesignList] WHERE [Pkey] = @Pkey";
            _tabledataAdapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            _tabledataAdapter.DeleteCommand.Connection = connection;
            _tabledataAdapter.DeleteCommand.Transaction = transaction;
            _tabledataAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The caller owns the connection on the returned adapter.
            return _tabledataAdapter;
        }

        /// <summary>
        ///Update(DataTable)
        ///</summary>
        /// <param name="table">The System.Data.DataTable used to update the data source.</param>
        public static void Update_tblSecurity_CardDesignList(global::System.Data.DataTable table)
        {
            // Builds an adapter on a connection that exists only for this call.
            global::System.Data.SqlClient.SqlDataAdapter _tabledataAdapter = Get_tblSecurity_CardDesignListAdapter();
            // Releases the connection when the block ends, including after an exception thrown by
            // Update.
            using (_tabledataAdapter.SelectCommand.Connection)
            using (_tabledataAdapter)
            {
                // Delegates to the overload that takes an adapter.
                Update_tblSecurity_CardDesignList(table, _tabledataAdapter);
            }
        }

        /// <summary>
        ///Update(DataTable)
        ///</summary>
        /// <param name="table">The System.Data.DataTable used to update the data source.</param>
        /// <param name="connection">Sql Connection Object</param> 
        /// <param name="transaction">Database Transaction Object</param> 
        public static void Update_tblSecurity_CardDesignList(global::System.Data.DataTable table, global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction)
        {
            // Uses the caller's connection and transaction and disposes nothing.
            global::System.Data.SqlClient.SqlDataAdapter _tabledataAdapter = Get_tblSecurity_CardDesignListAdapter(connection, transaction);
            // Rows are sent within the caller's transaction when one is given, so a rollback
            // undoes them.
            Update_tblSecurity_CardDesignList(table, _tabledataAdapter);
        }

        /// <summary>
        ///Update(Datatable, Adapter)
        ///</summary>
        /// <param name="table">The System.Data.DataTable used to update the data source.</param>
        /// <param name="adapter">The System.Data.Sql.DataAdapter used to update the data source.</param>
        public static void Update_tblSecurity_CardDesignList(global::System.Data.DataTable table, global::System.Data.SqlClient.SqlDataAdapter adapter)
        {
            // Runs Insert, Update or Delete per row, based on its RowState, and accepts each row's
            // changes after it succeeds.
            adapter.Update(table);
        }

        /// <summary>
        ///Gets typed dataAdapter for the tblSecurity_CardDesignList_Members
        ///</summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblSecurity_CardDesignList_MembersAdapter()
        {
            // Creates a new, unopened connection from the configured connection string, with no
            // transaction.
            return Get_tblSecurity_CardDesignList_MembersAdapter(new global::System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        ///Gets typed dataAdapter for the tblSecurity_CardDesignList_Members
        ///</summary>
        /// <param name="connection">Sql Connection Object</param> 
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblSecurity_CardDesignList_MembersAdapter(global::System.Data.SqlClient.SqlConnection connection)
        {
            // Passes a null transaction.
            return Get_tblSecurity_CardDesignList_MembersAdapter(connection, null);
        }

        /// <summary>
        ///Gets typed dataAdapter for the tblSecurity_CardDesignList_Members
        ///</summary>
        /// <param name="connection">Sql Connection Object</param> 
        /// <param name="transaction">Database Transaction Object</param> 
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblSecurity_CardDesignList_MembersAdapter(global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction)
        {
            // Unlike the other three tables, every command of this adapter finds a row by the
            // FKCardDesign and FKCardDesignList pair rather than by Pkey.
            global::System.Data.SqlClient.SqlDataAdapter _tabledataAdapter = new global::System.Data.SqlClient.SqlDataAdapter();
            _tabledataAdapter.SelectCommand = new global::System.Data.SqlClient.SqlCommand();
            _tabledataAdapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            _tabledataAdapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            _tabledataAdapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();
            // Seven columns, the key pair first. Column order does not matter to the parameters,
            // which match columns by name.
            _tabledataAdapter.SelectCommand.CommandText = "SELECT [FKCardDesign], [FKCardDesignList], [Pkey], [CreatedOn], [ModifiedOn], [Cr" +
        "eatedBy], [ModifiedBy] FROM tblSecurity_CardDesignList_Members";
            _tabledataAdapter.SelectCommand.CommandType = global::System.Data.CommandType.Text;
            _tabledataAdapter.SelectCommand.Connection = connection;
            _tabledataAdapter.SelectCommand.Transaction = transaction;
            // Members rows are keyed by the pair FKCardDesign and FKCardDesignList, not by Pkey.
            // The upsert matches on that pair and overwrites Pkey, so changing Pkey in a row never
            // makes a new row, while changing either FK column moves the row to the new pair.
            _tabledataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKCardDesign] , [FKCardDesignList] FROM [tblSecurity_CardDesignLi" +
        "st_Members] WHERE [FKCardDesign] = @FKCardDesign AND [FKCardDesignList] = @FKCard" +
        "DesignList) UPDATE [tblSecurity_CardDesignList_Members] SET [Pkey] = @Pkey, [Crea" +
        "tedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [Modif" +
        "iedBy] = @ModifiedBy WHERE [FKCardDesign] = @FKCardDesign AND [FKCardDesignList] " +
        "= @FKCardDesignList ELSE INSERT INTO [tblSecurity_CardDesignList_Members] ([FKCard" +
        "Design], [FKCardDesignList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [Mod" +
        "ifiedBy]) VALUES (@FKCardDesign, @FKCardDesignList, @Pkey, @CreatedOn, @ModifiedO" +
        "n, @CreatedBy, @ModifiedBy);";
            // The insert command has no Original parameters, because an Added row has no original
            // version to read them from.
            _tabledataAdapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            _tabledataAdapter.InsertCommand.Connection = connection;
            _tabledataAdapter.InsertCommand.Transaction = transaction;
            // The two key-pair parameters come first, but SqlClient binds parameters by name, so
            // their order in this list does not change which value each placeholder gets.
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKCardDesign", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKCardDesign"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKCardDesignList", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKCardDesignList"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tabledataAdapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // A two-step batch. It first deletes the stored row under the row's original pair, but
            // only if the pair changed, and then upserts under the current pair. For example, a
            // row edited from (A, L1) to (A, L2) deletes (A, L1) and then updates or inserts (A,
            // L2). If the pair is unchanged, the NOT condition is false, nothing is deleted, and
            // the upsert updates the row in place. If (A, L2) was already stored, it is
            // overwritten, so the two rows merge into one.
            _tabledataAdapter.UpdateCommand.CommandText = "DELETE FROM [tblSecurity_CardDesignList_Members] WHERE [FKCardDesign] = @Original_FKCardDesign AND [FKCardDesignList] = @Original_FKCardDesignList AND NOT ([FKCardDesign] = @FKCardDesign AND [FKCardDesignList] = @FKCardDesignList); " +
        "IF EXISTS(SELECT [FKCardDesign] , [FKCardDesignList] FROM [tblSecurity_CardDesignLi" +
        "st_Members] WHERE [FKCardDesign] = @FKCardDesign AND [FKCardDesignList] = @FKCard" +
        "DesignList) UPDATE [tblSecurity_CardDesignList_Members] SET [Pkey] = @Pkey, [Crea" +
        "tedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [CreatedBy] = @CreatedBy, [Modif" +
        "iedBy] = @ModifiedBy WHERE [FKCardDesign] = @FKCardDesign AND [FKCardDesignList] " +
        "= @FKCardDesignList ELSE INSERT INTO [tblSecurity_CardDesignList_Members] ([FKCard" +
        "Design], [FKCardDesignList], [Pkey], [CreatedOn], [ModifiedOn], [CreatedBy], [Mod" +
        "ifiedBy]) VALUES (@FKCardDesign, @FKCardDesignList, @Pkey, @CreatedOn, @ModifiedO" +
        "n, @CreatedBy, @ModifiedBy);";
            _tabledataAdapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            _tabledataAdapter.UpdateCommand.Connection = connection;
            _tabledataAdapter.UpdateCommand.Transaction = transaction;
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKCardDesign", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKCardDesign"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKCardDesignList", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKCardDesignList"));
            // SourceVersion Original makes the adapter read the value the row had when it was
            // loaded or last accepted, not the edited value. This is what lets the batch find and
            // delete the stored row under the old pair.
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Original_FKCardDesign", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKCardDesign")).SourceVersion = global::System.Data.DataRowVersion.Original;
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Original_FKCardDesignList", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKCardDesignList")).SourceVersion = global::System.Data.DataRowVersion.Original;
            // Pkey is sent as a plain value column and is never used to find the row.
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedOn", global::System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedOn", global::System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@CreatedBy", global::System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _tabledataAdapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModifiedBy", global::System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            // Deletes every stored row with this key pair. Pkey plays no part, so two stored rows
            // that share a pair would both be removed.
            _tabledataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblSecurity_CardDesignList_Members] WHERE [FKCardDesign] = @FKCardDe" +
        "sign AND [FKCardDesignList] = @FKCardDesignList";
            _tabledataAdapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            _tabledataAdapter.DeleteCommand.Connection = connection;
            _tabledataAdapter.DeleteCommand.Transaction = transaction;
            _tabledataAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKCardDesign", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKCardDesign"));
            _tabledataAdapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKCardDesignList", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKCardDesignList"));
            // As with the other adapters, the connection stays with the caller. This adapter is
            // returned without an Update overload of its own, so a caller saves through it by
            // calling adapter.Update directly.
            return _tabledataAdapter;
        }
    }
}
