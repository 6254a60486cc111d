/*
 * Builds SqlDataAdapters for the tblReport_Base and tblReport_PreCanned tables and saves a
 * DataTable's pending row changes through them. Each three-argument Get_ method binds SELECT,
 * INSERT, UPDATE and DELETE commands to one connection and transaction supplied by the caller. The
 * shorter PreCanned and Schedules overloads either open nothing but create a new connection from
 * ConnectionUtilty.GetConnectionString, or pass a null transaction, and then delegate. Every
 * Update_ overload ends in adapter.Update(table), which sends each Added or Modified row through a
 * shared upsert statement keyed on the primary key and each Deleted row through a delete by that
 * key. The one-argument Update_ overloads dispose their own connection; the others leave the
 * connection and transaction to the caller.
 */
using System.Data.SqlClient;
using System.Data;
using jaltaRen.Framework.Common;

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        /// <summary>
        /// Creates an adapter for tblReport_Base whose four commands all share the given connection
        /// and transaction. A null transaction leaves the commands outside any transaction. If the
        /// connection has an open local transaction, that same transaction must be passed, because
        /// SqlClient refuses to run a command on such a connection unless the command is enlisted
        /// in it. Nothing is opened here, and the caller owns both the returned adapter and the
        /// connection.
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblReport_BaseAdapter(global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction)
        {
            global::System.Data.SqlClient.SqlDataAdapter _adapter = new global::System.Data.SqlClient.SqlDataAdapter();
            
            // All four commands are created up front so that the adapter can handle every row
            // state that DataAdapter.Update meets. A missing DeleteCommand, for example, would
            // make Update throw on the first Deleted row.
            _adapter.SelectCommand = new global::System.Data.SqlClient.SqlCommand();
            _adapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            _adapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            _adapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();

            // There is no WHERE clause, so a Fill through this command loads every row of
            // tblReport_Base. The 24 columns listed here match, one for one, the 24 parameters
            // bound below.
            _adapter.SelectCommand.CommandText = "SELECT [Pkey], [FKReport], [FKSchedule], [RequestDate], [FlatRequestDate], [FKUser], [FKState], [FKOutputLanguage], [DataSetFileName], [ExcelDistFKMailGroup], [ExcelDistPrintOut], [ExcelDistFKPrintState], [ExcelDistFKMailState], [ExcelDistFKMailContact], [ExcelDistEmailSpecifiedAddress], [FKFlexibleReport], [FKRenderType], [ReportParameters], [ForecastOptions], [StartDate], [EndDate], [ExcelDistFKEmployee], [BeginRender], [RenderComplete] FROM tblReport_Base";
            _adapter.SelectCommand.CommandType = global::System.Data.CommandType.Text;
            _adapter.SelectCommand.Connection = connection;
            _adapter.SelectCommand.Transaction = transaction;
            // Upsert rather than plain insert: if a row with this Pkey already exists it is
            // overwritten, otherwise it is inserted. An Added row whose key is already stored
            // therefore replaces the stored values instead of failing on a duplicate key. Either
            // branch writes one row, so the adapter sees a nonzero affected count.
            _adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblReport_Base] WHERE [Pkey] = @Pkey) UPDATE [tblReport_Base] SET [FKReport] = @FKReport, [FKSchedule] = @FKSchedule, [RequestDate] = @RequestDate, [FlatRequestDate] = @FlatRequestDate, [FKUser] = @FKUser, [FKState] = @FKState, [FKOutputLanguage] = @FKOutputLanguage, [DataSetFileName] = @DataSetFileName, [ExcelDistFKMailGroup] = @ExcelDistFKMailGroup, [ExcelDistPrintOut] = @ExcelDistPrintOut, [ExcelDistFKPrintState] = @ExcelDistFKPrintState, [ExcelDistFKMailState] = @ExcelDistFKMailState, [ExcelDistFKMailContact] = @ExcelDistFKMailContact, [ExcelDistEmailSpecifiedAddress] = @ExcelDistEmailSpecifiedAddress, [FKFlexibleReport] = @FKFlexibleReport, [FKRenderType] = @FKRenderType, [ReportParameters] = @ReportParameters, [ForecastOptions] = @ForecastOptions, [StartDate] = @StartDate, [EndDate] = @EndDate, [ExcelDistFKEmployee] = @ExcelDistFKEmployee, [BeginRender] = @BeginRender, [RenderComplete] = @RenderComplete WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblReport_Base] ([Pkey], [FKReport], [FKSchedule], [RequestDate], [FlatRequestDate], [FKUser], [FKState], [FKOutputLanguage], [DataSetFileName], [ExcelDistFKMailGroup], [ExcelDistPrintOut], [ExcelDistFKPrintState], [ExcelDistFKMailState], [ExcelDistFKMailContact], [ExcelDistEmailSpecifiedAddress], [FKFlexibleReport], [FKRenderType], [ReportParameters], [ForecastOptions], [StartDate], [EndDate], [ExcelDistFKEmployee], [BeginRender], [RenderComplete]) VALUES (@Pkey, @FKReport, @FKSchedule, @RequestDate, @FlatRequestDate, @FKUser, @FKState, @FKOutputLanguage, @DataSetFileName, @ExcelDistFKMailGroup, @ExcelDistPrintOut, @ExcelDistFKPrintState, @ExcelDistFKMailState, @ExcelDistFKMailContact, @ExcelDistEmailSpecifiedAddress, @FKFlexibleReport, @FKRenderType, @ReportParameters, @ForecastOptions, @StartDate, @EndDate, @ExcelDistFKEmployee, @BeginRender, @RenderComplete);";
            _adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            _adapter.InsertCommand.Connection = connection;
            _adapter.InsertCommand.Transaction = transaction;
            // The fourth argument names the DataTable column whose current value is copied into
            // the parameter for each row. The sizes given for fixed-width types such as
            // uniqueidentifier (16), int (4) and datetime (8) follow those types' byte widths.
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKReport", global::System.Data.SqlDbType.Int, 4, "FKReport"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKSchedule", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKSchedule"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RequestDate", global::System.Data.SqlDbType.DateTime, 8, "RequestDate"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FlatRequestDate", global::System.Data.SqlDbType.DateTime, 8, "FlatRequestDate"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKUser", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKUser"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKState", global::System.Data.SqlDbType.Int, 4, "FKState"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKOutputLanguage", global::System.Data.SqlDbType.Int, 4, "FKOutputLanguage"));
            // An explicit size of 255 caps the value sent. A 300-character DataSetFileName is cut
            // to its first 255 characters instead of being rejected.
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DataSetFileName", global::System.Data.SqlDbType.NVarChar, 255, "DataSetFileName"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistFKMailGroup", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ExcelDistFKMailGroup"));
            // A bit parameter takes the row's boolean value, and a DBNull in the column is sent as
            // SQL NULL.
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistPrintOut", global::System.Data.SqlDbType.Bit, 1, "ExcelDistPrintOut"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistFKPrintState", global::System.Data.SqlDbType.Int, 4, "ExcelDistFKPrintState"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistFKMailState", global::System.Data.SqlDbType.Int, 4, "ExcelDistFKMailState"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistFKMailContact", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ExcelDistFKMailContact"));
            // Size -1 marks nvarchar(max), so the address text is sent at any length without
            // truncation.
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistEmailSpecifiedAddress", global::System.Data.SqlDbType.NVarChar, -1, "ExcelDistEmailSpecifiedAddress"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKFlexibleReport", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKFlexibleReport"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKRenderType", global::System.Data.SqlDbType.Int, 4, "FKRenderType"));
            // 1073741823 (2^30 - 1) is the largest character count an ntext value can hold, so
            // ReportParameters and ForecastOptions are in practice never cut.
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ReportParameters", global::System.Data.SqlDbType.NText, 1073741823, "ReportParameters"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ForecastOptions", global::System.Data.SqlDbType.NText, 1073741823, "ForecastOptions"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@StartDate", global::System.Data.SqlDbType.DateTime, 8, "StartDate"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@EndDate", global::System.Data.SqlDbType.DateTime, 8, "EndDate"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistFKEmployee", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ExcelDistFKEmployee"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@BeginRender", global::System.Data.SqlDbType.DateTime, 8, "BeginRender"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RenderComplete", global::System.Data.SqlDbType.DateTime, 8, "RenderComplete"));
            // The text is the same upsert as the InsertCommand. An Added row and a Modified row
            // therefore take the same path. The WHERE clause uses the row's current Pkey, so a row
            // whose Pkey was edited in the DataTable is matched, or inserted, under its new value.
            _adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblReport_Base] WHERE [Pkey] = @Pkey) UPDATE [tblReport_Base] SET [FKReport] = @FKReport, [FKSchedule] = @FKSchedule, [RequestDate] = @RequestDate, [FlatRequestDate] = @FlatRequestDate, [FKUser] = @FKUser, [FKState] = @FKState, [FKOutputLanguage] = @FKOutputLanguage, [DataSetFileName] = @DataSetFileName, [ExcelDistFKMailGroup] = @ExcelDistFKMailGroup, [ExcelDistPrintOut] = @ExcelDistPrintOut, [ExcelDistFKPrintState] = @ExcelDistFKPrintState, [ExcelDistFKMailState] = @ExcelDistFKMailState, [ExcelDistFKMailContact] = @ExcelDistFKMailContact, [ExcelDistEmailSpecifiedAddress] = @ExcelDistEmailSpecifiedAddress, [FKFlexibleReport] = @FKFlexibleReport, [FKRenderType] = @FKRenderType, [ReportParameters] = @ReportParameters, [ForecastOptions] = @ForecastOptions, [StartDate] = @StartDate, [EndDate] = @EndDate, [ExcelDistFKEmployee] = @ExcelDistFKEmployee, [BeginRender] = @BeginRender, [RenderComplete] = @RenderComplete WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblReport_Base] ([Pkey], [FKReport], [FKSchedule], [RequestDate], [FlatRequestDate], [FKUser], [FKState], [FKOutputLanguage], [DataSetFileName], [ExcelDistFKMailGroup], [ExcelDistPrintOut], [ExcelDistFKPrintState], [ExcelDistFKMailState], [ExcelDistFKMailContact], [ExcelDistEmailSpecifiedAddress], [FKFlexibleReport], [FKRenderType], [ReportParameters], [ForecastOptions], [StartDate], [EndDate], [ExcelDistFKEmployee], [BeginRender], [RenderComplete]) VALUES (@Pkey, @FKReport, @FKSchedule, @RequestDate, @FlatRequestDate, @FKUser, @FKState, @FKOutputLanguage, @DataSetFileName, @ExcelDistFKMailGroup, @ExcelDistPrintOut, @ExcelDistFKPrintState, @ExcelDistFKMailState, @ExcelDistFKMailContact, @ExcelDistEmailSpecifiedAddress, @FKFlexibleReport, @FKRenderType, @ReportParameters, @ForecastOptions, @StartDate, @EndDate, @ExcelDistFKEmployee, @BeginRender, @RenderComplete);";
            _adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            _adapter.UpdateCommand.Connection = connection;
            _adapter.UpdateCommand.Transaction = transaction;
            // This set of parameters mirrors the insert parameters name for name. Both command
            // texts reference every one of them, so a column added to one list must be added to
            // the other as well as to both statements.
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKReport", global::System.Data.SqlDbType.Int, 4, "FKReport"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKSchedule", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKSchedule"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RequestDate", global::System.Data.SqlDbType.DateTime, 8, "RequestDate"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FlatRequestDate", global::System.Data.SqlDbType.DateTime, 8, "FlatRequestDate"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKUser", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKUser"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKState", global::System.Data.SqlDbType.Int, 4, "FKState"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKOutputLanguage", global::System.Data.SqlDbType.Int, 4, "FKOutputLanguage"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DataSetFileName", global::System.Data.SqlDbType.NVarChar, 255, "DataSetFileName"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistFKMailGroup", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ExcelDistFKMailGroup"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistPrintOut", global::System.Data.SqlDbType.Bit, 1, "ExcelDistPrintOut"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistFKPrintState", global::System.Data.SqlDbType.Int, 4, "ExcelDistFKPrintState"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistFKMailState", global::System.Data.SqlDbType.Int, 4, "ExcelDistFKMailState"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistFKMailContact", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ExcelDistFKMailContact"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistEmailSpecifiedAddress", global::System.Data.SqlDbType.NVarChar, -1, "ExcelDistEmailSpecifiedAddress"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKFlexibleReport", global::System.Data.SqlDbType.UniqueIdentifier, 16, "FKFlexibleReport"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKRenderType", global::System.Data.SqlDbType.Int, 4, "FKRenderType"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ReportParameters", global::System.Data.SqlDbType.NText, 1073741823, "ReportParameters"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ForecastOptions", global::System.Data.SqlDbType.NText, 1073741823, "ForecastOptions"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@StartDate", global::System.Data.SqlDbType.DateTime, 8, "StartDate"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@EndDate", global::System.Data.SqlDbType.DateTime, 8, "EndDate"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ExcelDistFKEmployee", global::System.Data.SqlDbType.UniqueIdentifier, 16, "ExcelDistFKEmployee"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@BeginRender", global::System.Data.SqlDbType.DateTime, 8, "BeginRender"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RenderComplete", global::System.Data.SqlDbType.DateTime, 8, "RenderComplete"));
            // Only Pkey is compared, so a delete removes the stored row whatever its other columns
            // now hold. If no row matches, the statement affects zero rows, and DataAdapter.Update
            // by default raises a DBConcurrencyException for that row.
            _adapter.DeleteCommand.CommandText = "DELETE FROM [tblReport_Base] WHERE [Pkey] = @Pkey";
            _adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            _adapter.DeleteCommand.Connection = connection;
            _adapter.DeleteCommand.Transaction = transaction;
            _adapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Pkey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
            // The connection is still in the state the caller passed. DataAdapter.Update opens a
            // closed connection for the duration of the call and closes it afterwards.
            return _adapter;
        }
        
        /// <summary>
        /// Saves the table's changes on a connection owned by this call. The adapter is built by
        /// the parameterless Get_tblReport_BaseAdapter overload, and its connection is disposed
        /// when the save ends.
        /// </summary>
        public static void Update_tblReport_Base(global::System.Data.DataTable table)
        {
            global::System.Data.SqlClient.SqlDataAdapter adapter = Get_tblReport_BaseAdapter();
            // Disposing the SelectCommand's connection closes the connection that all four
            // commands share. The inner using disposes the adapter first and the connection
            // second, even when Update throws part way through.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // Rows saved before a failure stay written, because no transaction is passed on
                // this path.
                Update_tblReport_Base(table, adapter);
            }
        }
        
        /// <summary>
        /// Saves through a connection and transaction owned by the caller. Committing, rolling back
        /// and disposing them is left to the caller, so a failure mid-table can be undone by
        /// rolling back the transaction.
        /// </summary>
        public static void Update_tblReport_Base(global::System.Data.DataTable table, global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction)
        {
            // A new adapter is built on each call. It is not disposed here, but its commands hold
            // only references to the caller's connection.
            global::System.Data.SqlClient.SqlDataAdapter adapter = Get_tblReport_BaseAdapter(connection, transaction);
            Update_tblReport_Base(table, adapter);
        }
        
        /// <summary>
        /// Common end point of the Update_ overloads. Each row is sent according to its RowState,
        /// and Unchanged rows are skipped. Rows that are written successfully have AcceptChanges
        /// applied, so calling this again with the same table sends nothing for them. Deleted rows
        /// are removed from the table.
        /// </summary>
        public static void Update_tblReport_Base(global::System.Data.DataTable table, global::System.Data.SqlClient.SqlDataAdapter adapter)
        {
            // With the default ContinueUpdateOnError of false, the first failing row throws. The
            // rows before it are already written and accepted, and the rows after it keep their
            // pending state.
            adapter.Update(table);
        }

        /// <summary>
        /// Creates a new, unopened SqlConnection from ConnectionUtilty.GetConnectionString and
        /// builds the adapter with no transaction. Whoever receives the adapter must dispose that
        /// connection, reaching it through the adapter's SelectCommand.Connection.
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblReport_PreCannedAdapter()
        {
            return Get_tblReport_PreCannedAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Same as the three-argument overload with a null transaction, for callers that do not use
        /// a transaction on the connection.
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblReport_PreCannedAdapter(global::System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblReport_PreCannedAdapter(connection, null);
        }

        /// <summary>
        /// Creates the tblReport_PreCanned adapter with the same layout as the base adapter. It has
        /// six columns keyed on PKey, and its four commands share the given connection and
        /// transaction.
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblReport_PreCannedAdapter(global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction)
        {
            global::System.Data.SqlClient.SqlDataAdapter _adapter = new global::System.Data.SqlClient.SqlDataAdapter();

            _adapter.SelectCommand = new global::System.Data.SqlClient.SqlCommand();
            _adapter.InsertCommand = new global::System.Data.SqlClient.SqlCommand();
            _adapter.UpdateCommand = new global::System.Data.SqlClient.SqlCommand();
            _adapter.DeleteCommand = new global::System.Data.SqlClient.SqlCommand();

            // Unfiltered SELECT, so a Fill loads the whole tblReport_PreCanned table.
            _adapter.SelectCommand.CommandText = "SELECT [PKey], [FKDeviceType], [FKReportType], [FileName], [Last_Updated_Datetime], [Supported] FROM tblReport_PreCanned";
            _adapter.SelectCommand.CommandType = global::System.Data.CommandType.Text;
            _adapter.SelectCommand.Connection = connection;
            _adapter.SelectCommand.Transaction = transaction;
            // Upsert keyed on PKey: it overwrites the existing row with that key or inserts a new
            // one. This makes Added and Modified rows behave the same.
            _adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [PKey] FROM [tblReport_PreCanned] WHERE [PKey] = @PKey) UPDATE [tblReport_PreCanned] SET [FKDeviceType] = @FKDeviceType, [FKReportType] = @FKReportType, [FileName] = @FileName, [Last_Updated_Datetime] = @Last_Updated_Datetime, [Supported] = @Supported WHERE [PKey] = @PKey ELSE INSERT INTO [tblReport_PreCanned] ([PKey], [FKDeviceType], [FKReportType], [FileName], [Last_Updated_Datetime], [Supported]) VALUES (@PKey, @FKDeviceType, @FKReportType, @FileName, @Last_Updated_Datetime, @Supported);";
            _adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            _adapter.InsertCommand.Connection = connection;
            _adapter.InsertCommand.Transaction = transaction;
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PKey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "PKey"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDeviceType", global::System.Data.SqlDbType.Int, 4, "FKDeviceType"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKReportType", global::System.Data.SqlDbType.Int, 4, "FKReportType"));
            // FileName is bound as nchar, a fixed-width type. Values are capped at 255 characters,
            // and shorter ones are stored padded with spaces to the column width, so values read
            // back may carry trailing blanks.
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FileName", global::System.Data.SqlDbType.NChar, 255, "FileName"));
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Last_Updated_Datetime", global::System.Data.SqlDbType.DateTime, 8, "Last_Updated_Datetime"));
            // Supported is bound as an int, not a bit, so the column's numeric value is sent
            // unchanged.
            _adapter.InsertCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Supported", global::System.Data.SqlDbType.Int, 4, "Supported"));
            // The text is the same upsert as the InsertCommand, and its six parameters below must
            // stay in step with it.
            _adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [PKey] FROM [tblReport_PreCanned] WHERE [PKey] = @PKey) UPDATE [tblReport_PreCanned] SET [FKDeviceType] = @FKDeviceType, [FKReportType] = @FKReportType, [FileName] = @FileName, [Last_Updated_Datetime] = @Last_Updated_Datetime, [Supported] = @Supported WHERE [PKey] = @PKey ELSE INSERT INTO [tblReport_PreCanned] ([PKey], [FKDeviceType], [FKReportType], [FileName], [Last_Updated_Datetime], [Supported]) VALUES (@PKey, @FKDeviceType, @FKReportType, @FileName, @Last_Updated_Datetime, @Supported);";
            _adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            _adapter.UpdateCommand.Connection = connection;
            _adapter.UpdateCommand.Transaction = transaction;
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PKey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "PKey"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKDeviceType", global::System.Data.SqlDbType.Int, 4, "FKDeviceType"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FKReportType", global::System.Data.SqlDbType.Int, 4, "FKReportType"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@FileName", global::System.Data.SqlDbType.NChar, 255, "FileName"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Last_Updated_Datetime", global::System.Data.SqlDbType.DateTime, 8, "Last_Updated_Datetime"));
            _adapter.UpdateCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Supported", global::System.Data.SqlDbType.Int, 4, "Supported"));
            // Delete matches on PKey alone. If no row has that key, the zero-row result raises
            // DBConcurrencyException from DataAdapter.Update by default.
            _adapter.DeleteCommand.CommandText = "DELETE FROM [tblReport_PreCanned] WHERE [PKey] = @PKey";
            _adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            _adapter.DeleteCommand.Connection = connection;
            _adapter.DeleteCommand.Transaction = transaction;
            _adapter.DeleteCommand.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@PKey", global::System.Data.SqlDbType.UniqueIdentifier, 16, "PKey"));
            // The caller owns the returned adapter and whatever connection it carries. The
            // connection is left unopened.
            return _adapter;
        }

        /// <summary>
        /// Builds an adapter on a new connection, saves the table through it, and disposes both the
        /// adapter and the connection. There is no transaction, so rows written before an error
        /// stay written.
        /// </summary>
        public static void Update_tblReport_PreCanned(global::System.Data.DataTable table)
        {
            global::System.Data.SqlClient.SqlDataAdapter adapter = Get_tblReport_PreCannedAdapter();
            // Disposing SelectCommand.Connection closes the one connection that every command of
            // this adapter shares.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblReport_PreCanned(table, adapter);
            }
        }

        /// <summary>
        /// Runs the save on the caller's connection and transaction. The connection and the
        /// transaction are not disposed, committed or closed here.
        /// </summary>
        public static void Update_tblReport_PreCanned(global::System.Data.DataTable table, global::System.Data.SqlClient.SqlConnection connection, global::System.Data.SqlClient.SqlTransaction transaction)
        {
            global::System.Data.SqlClient.SqlDataAdapter adapter = Get_tblReport_PreCannedAdapter(connection, transaction);
            Update_tblReport_PreCanned(table, adapter);
        }

        /// <summary>
        /// Sends each Added or Modified row through the upsert and each Deleted row through the
        /// delete by PKey. Rows that succeed are accepted, so their RowState becomes Unchanged and
        /// Deleted rows leave the table.
        /// </summary>
        public static void Update_tblReport_PreCanned(global::System.Data.DataTable table, global::System.Data.SqlClient.SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }

        /// <summary>
        /// Builds a new connection from ConnectionUtilty.GetConnectionString and delegates with a
        /// null transaction. The caller then owns that connection through the adapter.
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblReport_SchedulesAdapter()
        {
            return Get_tblReport_SchedulesAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Delegates with a null transaction, leaving the connection with the caller.
        /// </summary>
        public static global::System.Data.SqlClient.SqlDataAdapter Get_tblReport_SchedulesAdapter(global::System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblReport_SchedulesAdapter(connection, null);
        }
    }
}
