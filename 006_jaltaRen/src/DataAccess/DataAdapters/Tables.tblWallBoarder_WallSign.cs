using System;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.DataAccess;

namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
		/// <summary>
		/// Creates and configures a new <see cref="SqlDataAdapter" /> for the [tblWallBoarder_WallSign_FirmWare] table.
		/// </summary>
		/// <param name="connection">The <see cref="SqlConnection" /> to configure the adapter for. If not supplied, <see cref="ConnectionUtilty.GetConnectionString()" /> will be used to create a new connection.</param>
		/// <param name="transaction">The <see cref="SqlTransaction" /> to configure the adapter for.</param>
		/// <returns>The configured <see cref="SqlDataAdapter" />.</returns>
		public static SqlDataAdapter Get_tblWallBoarder_WallSign_FirmWareAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// All four commands are built here even though the select is used only for Fill.
			// Update needs the insert, update and delete commands for rows in the Added, Modified
			// and Deleted states.
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// The select reads every row with no filter and names columns explicitly, so Fill
			// yields columns whose names match the SourceColumn values of the parameters below.
			adapter.SelectCommand.CommandText = "SELECT [FKSign], [LastReplyDate], [LastRequestDate], [FirmWareRelease], [FirmWareSignType], [SkrEnabled], [TotalMemory], [FreeMemory], [DayOfWeek], [CurrentYear], [CurrentMonth], [CurrentDay], [CurrentHour], [CurrentMin], [ClockIs24Format], [NumberOfActiveFiles], [IllegalCommandsToday], [CheckSumErrorsToday], [SerialBufferOverflowToday], [BitFramingErrorsToday], [BitParityErrorsToday], [CorruptedResponsesToday], [ResetsDueToNoResponseToday], [MessagePkey], [DateMsgLastChanged], [DateMsgLastRefreshed], [DateVarLastRefreshed], [MsgPlayType], [MsgRunningState], [VariablesForMessage] FROM tblWallBoarder_WallSign_FirmWare";
			adapter.SelectCommand.CommandType = CommandType.Text;
			// All four commands get the same connection and transaction. When transaction is not
			// null, it must belong to this connection, or the commands throw when they run.
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// The insert command is an upsert keyed on FKSign, so a row in the Added state whose
			// FKSign already exists updates that row rather than failing on a duplicate key. Keep
			// this text identical to the update command's text so both row states write the same
			// way.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [FKSign] FROM [tblWallBoarder_WallSign_FirmWare] WHERE [FKSign] = @FKSign) UPDATE [tblWallBoarder_WallSign_FirmWare] SET [LastReplyDate] = @LastReplyDate, [LastRequestDate] = @LastRequestDate, [FirmWareRelease] = @FirmWareRelease, [FirmWareSignType] = @FirmWareSignType, [SkrEnabled] = @SkrEnabled, [TotalMemory] = @TotalMemory, [FreeMemory] = @FreeMemory, [DayOfWeek] = @DayOfWeek, [CurrentYear] = @CurrentYear, [CurrentMonth] = @CurrentMonth, [CurrentDay] = @CurrentDay, [CurrentHour] = @CurrentHour, [CurrentMin] = @CurrentMin, [ClockIs24Format] = @ClockIs24Format, [NumberOfActiveFiles] = @NumberOfActiveFiles, [IllegalCommandsToday] = @IllegalCommandsToday, [CheckSumErrorsToday] = @CheckSumErrorsToday, [SerialBufferOverflowToday] = @SerialBufferOverflowToday, [BitFramingErrorsToday] = @BitFramingErrorsToday, [BitParityErrorsToday] = @BitParityErrorsToday, [CorruptedResponsesToday] = @CorruptedResponsesToday, [ResetsDueToNoResponseToday] = @ResetsDueToNoResponseToday, [MessagePkey] = @MessagePkey, [DateMsgLastChanged] = @DateMsgLastChanged, [DateMsgLastRefreshed] = @DateMsgLastRefreshed, [DateVarLastRefreshed] = @DateVarLastRefreshed, [MsgPlayType] = @MsgPlayType, [MsgRunningState] = @MsgRunningState, [VariablesForMessage] = @VariablesForMessage WHERE [FKSign] = @FKSign ELSE INSERT INTO [tblWallBoarder_WallSign_FirmWare] ([FKSign], [LastReplyDate], [LastRequestDate], [FirmWareRelease], [FirmWareSignType], [SkrEnabled], [TotalMemory], [FreeMemory], [DayOfWeek], [CurrentYear], [CurrentMonth], [CurrentDay], [CurrentHour], [CurrentMin], [ClockIs24Format], [NumberOfActiveFiles], [IllegalCommandsToday], [CheckSumErrorsToday], [SerialBufferOverflowToday], [BitFramingErrorsToday], [BitParityErrorsToday], [CorruptedResponsesToday], [ResetsDueToNoResponseToday], [MessagePkey], [DateMsgLastChanged], [DateMsgLastRefreshed], [DateVarLastRefreshed], [MsgPlayType], [MsgRunningState], [VariablesForMessage]) VALUES (@FKSign, @LastReplyDate, @LastRequestDate, @FirmWareRelease, @FirmWareSignType, @SkrEnabled, @TotalMemory, @FreeMemory, @DayOfWeek, @CurrentYear, @CurrentMonth, @CurrentDay, @CurrentHour, @CurrentMin, @ClockIs24Format, @NumberOfActiveFiles, @IllegalCommandsToday, @CheckSumErrorsToday, @SerialBufferOverflowToday, @BitFramingErrorsToday, @BitParityErrorsToday, @CorruptedResponsesToday, @ResetsDueToNoResponseToday, @MessagePkey, @DateMsgLastChanged, @DateMsgLastRefreshed, @DateVarLastRefreshed, @MsgPlayType, @MsgRunningState, @VariablesForMessage);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// Each SourceColumn must match a DataTable column name, and each parameter name must
			// match a placeholder in the command text above. A missing or misspelled column makes
			// Update fail for that row.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSign", SqlDbType.UniqueIdentifier, 16, "FKSign"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastReplyDate", SqlDbType.DateTime, 8, "LastReplyDate"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastRequestDate", SqlDbType.DateTime, 8, "LastRequestDate"));
			// With Size set to 100, longer strings are cut to 100 characters before they are sent,
			// so an over-long firmware text is stored truncated without an error.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FirmWareRelease", SqlDbType.NVarChar, 100, "FirmWareRelease"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FirmWareSignType", SqlDbType.NVarChar, 100, "FirmWareSignType"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SkrEnabled", SqlDbType.Bit, 1, "SkrEnabled"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@TotalMemory", SqlDbType.Int, 4, "TotalMemory"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FreeMemory", SqlDbType.Int, 4, "FreeMemory"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DayOfWeek", SqlDbType.Int, 4, "DayOfWeek"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CurrentYear", SqlDbType.Int, 4, "CurrentYear"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CurrentMonth", SqlDbType.Int, 4, "CurrentMonth"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CurrentDay", SqlDbType.Int, 4, "CurrentDay"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CurrentHour", SqlDbType.Int, 4, "CurrentHour"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CurrentMin", SqlDbType.Int, 4, "CurrentMin"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ClockIs24Format", SqlDbType.Bit, 1, "ClockIs24Format"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@NumberOfActiveFiles", SqlDbType.Int, 4, "NumberOfActiveFiles"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IllegalCommandsToday", SqlDbType.Int, 4, "IllegalCommandsToday"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CheckSumErrorsToday", SqlDbType.Int, 4, "CheckSumErrorsToday"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SerialBufferOverflowToday", SqlDbType.Int, 4, "SerialBufferOverflowToday"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@BitFramingErrorsToday", SqlDbType.Int, 4, "BitFramingErrorsToday"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@BitParityErrorsToday", SqlDbType.Int, 4, "BitParityErrorsToday"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CorruptedResponsesToday", SqlDbType.Int, 4, "CorruptedResponsesToday"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ResetsDueToNoResponseToday", SqlDbType.Int, 4, "ResetsDueToNoResponseToday"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@MessagePkey", SqlDbType.UniqueIdentifier, 16, "MessagePkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DateMsgLastChanged", SqlDbType.DateTime, 8, "DateMsgLastChanged"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DateMsgLastRefreshed", SqlDbType.DateTime, 8, "DateMsgLastRefreshed"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DateVarLastRefreshed", SqlDbType.DateTime, 8, "DateVarLastRefreshed"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@MsgPlayType", SqlDbType.Int, 4, "MsgPlayType"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@MsgRunningState", SqlDbType.Int, 4, "MsgRunningState"));
			// Size 500 applies here, not 100, and must stay in step with the column width, since
			// longer values are cut to this length.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@VariablesForMessage", SqlDbType.NVarChar, 500, "VariablesForMessage"));
			// Same upsert text as the insert command, so a Modified row whose FKSign no longer
			// exists in the database is inserted again rather than affecting zero rows. FKSign
			// appears only in the WHERE clause and never in SET, so changing a row's FKSign in the
			// DataTable writes to or creates the row for the new key; the old row is left
			// untouched.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [FKSign] FROM [tblWallBoarder_WallSign_FirmWare] WHERE [FKSign] = @FKSign) UPDATE [tblWallBoarder_WallSign_FirmWare] SET [LastReplyDate] = @LastReplyDate, [LastRequestDate] = @LastRequestDate, [FirmWareRelease] = @FirmWareRelease, [FirmWareSignType] = @FirmWareSignType, [SkrEnabled] = @SkrEnabled, [TotalMemory] = @TotalMemory, [FreeMemory] = @FreeMemory, [DayOfWeek] = @DayOfWeek, [CurrentYear] = @CurrentYear, [CurrentMonth] = @CurrentMonth, [CurrentDay] = @CurrentDay, [CurrentHour] = @CurrentHour, [CurrentMin] = @CurrentMin, [ClockIs24Format] = @ClockIs24Format, [NumberOfActiveFiles] = @NumberOfActiveFiles, [IllegalCommandsToday] = @IllegalCommandsToday, [CheckSumErrorsToday] = @CheckSumErrorsToday, [SerialBufferOverflowToday] = @SerialBufferOverflowToday, [BitFramingErrorsToday] = @BitFramingErrorsToday, [BitParityErrorsToday] = @BitParityErrorsToday, [CorruptedResponsesToday] = @CorruptedResponsesToday, [ResetsDueToNoResponseToday] = @ResetsDueToNoResponseToday, [MessagePkey] = @MessagePkey, [DateMsgLastChanged] = @DateMsgLastChanged, [DateMsgLastRefreshed] = @DateMsgLastRefreshed, [DateVarLastRefreshed] = @DateVarLastRefreshed, [MsgPlayType] = @MsgPlayType, [MsgRunningState] = @MsgRunningState, [VariablesForMessage] = @VariablesForMessage WHERE [FKSign] = @FKSign ELSE INSERT INTO [tblWallBoarder_WallSign_FirmWare] ([FKSign], [LastReplyDate], [LastRequestDate], [FirmWareRelease], [FirmWareSignType], [SkrEnabled], [TotalMemory], [FreeMemory], [DayOfWeek], [CurrentYear], [CurrentMonth], [CurrentDay], [CurrentHour], [CurrentMin], [ClockIs24Format], [NumberOfActiveFiles], [IllegalCommandsToday], [CheckSumErrorsToday], [SerialBufferOverflowToday], [BitFramingErrorsToday], [BitParityErrorsToday], [CorruptedResponsesToday], [ResetsDueToNoResponseToday], [MessagePkey], [DateMsgLastChanged], [DateMsgLastRefreshed], [DateVarLastRefreshed], [MsgPlayType], [MsgRunningState], [VariablesForMessage]) VALUES (@FKSign, @LastReplyDate, @LastRequestDate, @FirmWareRelease, @FirmWareSignType, @SkrEnabled, @TotalMemory, @FreeMemory, @DayOfWeek, @CurrentYear, @CurrentMonth, @CurrentDay, @CurrentHour, @CurrentMin, @ClockIs24Format, @NumberOfActiveFiles, @IllegalCommandsToday, @CheckSumErrorsToday, @SerialBufferOverflowToday, @BitFramingErrorsToday, @BitParityErrorsToday, @CorruptedResponsesToday, @ResetsDueToNoResponseToday, @MessagePkey, @DateMsgLastChanged, @DateMsgLastRefreshed, @DateVarLastRefreshed, @MsgPlayType, @MsgRunningState, @VariablesForMessage);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			// This list must stay in the same order and use the same types and sizes as the insert
			// parameters, because both commands run the same SQL text.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSign", SqlDbType.UniqueIdentifier, 16, "FKSign"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastReplyDate", SqlDbType.DateTime, 8, "LastReplyDate"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastRequestDate", SqlDbType.DateTime, 8, "LastRequestDate"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FirmWareRelease", SqlDbType.NVarChar, 100, "FirmWareRelease"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FirmWareSignType", SqlDbType.NVarChar, 100, "FirmWareSignType"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SkrEnabled", SqlDbType.Bit, 1, "SkrEnabled"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TotalMemory", SqlDbType.Int, 4, "TotalMemory"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FreeMemory", SqlDbType.Int, 4, "FreeMemory"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DayOfWeek", SqlDbType.Int, 4, "DayOfWeek"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CurrentYear", SqlDbType.Int, 4, "CurrentYear"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CurrentMonth", SqlDbType.Int, 4, "CurrentMonth"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CurrentDay", SqlDbType.Int, 4, "CurrentDay"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CurrentHour", SqlDbType.Int, 4, "CurrentHour"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CurrentMin", SqlDbType.Int, 4, "CurrentMin"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ClockIs24Format", SqlDbType.Bit, 1, "ClockIs24Format"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@NumberOfActiveFiles", SqlDbType.Int, 4, "NumberOfActiveFiles"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IllegalCommandsToday", SqlDbType.Int, 4, "IllegalCommandsToday"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CheckSumErrorsToday", SqlDbType.Int, 4, "CheckSumErrorsToday"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SerialBufferOverflowToday", SqlDbType.Int, 4, "SerialBufferOverflowToday"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@BitFramingErrorsToday", SqlDbType.Int, 4, "BitFramingErrorsToday"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@BitParityErrorsToday", SqlDbType.Int, 4, "BitParityErrorsToday"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CorruptedResponsesToday", SqlDbType.Int, 4, "CorruptedResponsesToday"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ResetsDueToNoResponseToday", SqlDbType.Int, 4, "ResetsDueToNoResponseToday"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MessagePkey", SqlDbType.UniqueIdentifier, 16, "MessagePkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DateMsgLastChanged", SqlDbType.DateTime, 8, "DateMsgLastChanged"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DateMsgLastRefreshed", SqlDbType.DateTime, 8, "DateMsgLastRefreshed"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DateVarLastRefreshed", SqlDbType.DateTime, 8, "DateVarLastRefreshed"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MsgPlayType", SqlDbType.Int, 4, "MsgPlayType"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MsgRunningState", SqlDbType.Int, 4, "MsgRunningState"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@VariablesForMessage", SqlDbType.NVarChar, 500, "VariablesForMessage"));
			// The delete is keyed only on FKSign, so it removes the single row for that sign and
			// checks no other column for concurrent changes.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblWallBoarder_WallSign_FirmWare] WHERE [FKSign] = @FKSign";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKSign", SqlDbType.UniqueIdentifier, 16, "FKSign"));
			return adapter;
		}

		/// <summary>
		/// Executes the <paramref name="table" />'s insert, update, and delete statements against the database using the <see cref="SqlDataAdapter" /> generated by <see cref="Get_tblWallBoarder_WallSign_FirmWareAdapter(SqlConnection, SqlTransaction)" />
		/// </summary>
		/// <param name="table">A <see cref="DataTable" /> object with the statements to update the database.</param>
		public static void Update_tblWallBoarder_WallSign_FirmWare(DataTable table)
		{
			// Uses the overload with no connection, so each call writes through its own connection
			// and outside any caller transaction.
			SqlDataAdapter adapter = Get_tblWallBoarder_WallSign_FirmWareAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblWallBoarder_WallSign_FirmWare(table, adapter);
			}
		}

		/// <summary>
		/// Executes the <paramref name="table" />'s insert, update, and delete statements against the database using the <see cref="SqlDataAdapter" /> generated by <see cref="Get_tblWallBoarder_WallSign_FirmWareAdapter(SqlConnection, SqlTransaction)" />
		/// </summary>
		/// <param name="table">A <see cref="DataTable" /> with the statements to update the database.</param>
		/// <param name="connection">The <see cref="SqlConnection" /> to configure the adapter for. If not supplied, <see cref="ConnectionUtilty.GetConnectionString()" /> will be used to create a new connection.</param>
		/// <param name="transaction">The <see cref="SqlTransaction" /> to configure the adapter for.</param>
		public static void Update_tblWallBoarder_WallSign_FirmWare(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			// Lets a caller group this save with other work in one transaction. The connection
			// passed in must be the one the transaction was started on.
			SqlDataAdapter adapter = Get_tblWallBoarder_WallSign_FirmWareAdapter(connection, transaction);
			Update_tblWallBoarder_WallSign_FirmWare(table, adapter);
		}

		/// <summary>
		/// Executes the <paramref name="table" />'s insert, update, and delete statements against the database using the supplied <see cref="SqlDataAdapter" />.
		/// </summary>
		/// <param name="table">A <see cref="DataTable" /> with the statements to update the database.</param>
		/// <param name="adapter">The <see cref="SqlDataAdapter" /> to use to update the database.</param>
		public static void Update_tblWallBoarder_WallSign_FirmWare(DataTable table, SqlDataAdapter adapter)
		{
			// Update sends one command per changed row and then accepts the changes on the rows it
			// saved. If the connection is closed, the adapter opens it for the call and closes it
			// again. A null table or adapter throws here. A failing row stops the call unless
			// ContinueUpdateOnError is set on the adapter, and without a transaction, rows saved
			// before the failure stay saved.
			adapter.Update(table);
		}

		/// <summary>
		/// Creates and configures a new <see cref="SqlDataAdapter" /> for the [tblWallBoarder_WallSignResponse] table.
		/// </summary>
		/// <returns>The configured <see cref="SqlDataAdapter" />.</returns>
		public static SqlDataAdapter Get_tblWallBoarder_WallSignResponseAdapter()
		{
			// A new connection is created on every call, and the adapter does not open it until
			// Fill or Update runs. Nothing here disposes it, so the caller owns that cleanup
			// through the returned adapter's commands.
			return Get_tblWallBoarder_WallSignResponseAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null);
		}

		/// <summary>
		/// Creates and configures a new <see cref="SqlDataAdapter" /> for the [tblWallBoarder_WallSignResponse] table.
		/// </summary>
		/// <param name="connection">The <see cref="SqlConnection" /> to configure the adapter for. If not supplied, <see cref="ConnectionUtilty.GetConnectionString()" /> will be used to create a new connection.</param>
		/// <returns>The configured <see cref="SqlDataAdapter" />.</returns>
		public static SqlDataAdapter Get_tblWallBoarder_WallSignResponseAdapter(SqlConnection connection)
		{
			// A null transaction means each command commits on its own when Update runs.
			return Get_tblWallBoarder_WallSignResponseAdapter(connection, (SqlTransaction)null);
		}

		/// <summary>
		/// Creates and configures a new <see cref="SqlDataAdapter" /> for the [tblWallBoarder_WallSignResponse] table.
		/// </summary>
		/// <param name="connection">The <see cref="SqlConnection" /> to configure the adapter for. If not supplied, <see cref="ConnectionUtilty.GetConnectionString()" /> will be used to create a new connection.</param>
		/// <param name="transaction">The <see cref="SqlTransaction" /> to configure the adapter for.</param>
		/// <returns>The configured <see cref="SqlDataAdapter" />.</returns>
		public static SqlDataAdapter Get_tblWallBoarder_WallSignResponseAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// Columns are named explicitly, so a DataTable filled from this adapter carries the
			// exact column names the parameters map to.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [ResponseDate], [ComportString], [FKSign], [SignReportedAddress], [SignType], [FKSite] FROM tblWallBoarder_WallSignResponse";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// Upsert keyed on Pkey: an Added row with an existing Pkey overwrites that record, and
			// a Modified row whose record was deleted is inserted again. Pkey is never in SET, so
			// editing Pkey in the DataTable targets or creates a different record.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblWallBoarder_WallSignResponse] WHERE [Pkey] = @Pkey) UPDATE [tblWallBoarder_WallSignResponse] SET [ResponseDate] = @ResponseDate, [ComportString] = @ComportString, [FKSign] = @FKSign, [SignReportedAddress] = @SignReportedAddress, [SignType] = @SignType, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblWallBoarder_WallSignResponse] ([Pkey], [ResponseDate], [ComportString], [FKSign], [SignReportedAddress], [SignType], [FKSite]) VALUES (@Pkey, @ResponseDate, @ComportString, @FKSign, @SignReportedAddress, @SignType, @FKSite);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// Pkey is a uniqueidentifier taken from the row. The SQL gives no default, so a row
			// with a DBNull Pkey matches nothing in EXISTS and is inserted with a null key, or
			// rejected if the column does not allow nulls.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ResponseDate", SqlDbType.DateTime, 8, "ResponseDate"));
			// Strings longer than 100 characters are truncated to this size before they are sent.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ComportString", SqlDbType.NVarChar, 100, "ComportString"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSign", SqlDbType.UniqueIdentifier, 16, "FKSign"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SignReportedAddress", SqlDbType.Int, 4, "SignReportedAddress"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SignType", SqlDbType.NVarChar, 100, "SignType"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			// Must remain the same SQL and parameter set as the insert command, so Added and
			// Modified rows are saved the same way.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblWallBoarder_WallSignResponse] WHERE [Pkey] = @Pkey) UPDATE [tblWallBoarder_WallSignResponse] SET [ResponseDate] = @ResponseDate, [ComportString] = @ComportString, [FKSign] = @FKSign, [SignReportedAddress] = @SignReportedAddress, [SignType] = @SignType, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblWallBoarder_WallSignResponse] ([Pkey], [ResponseDate], [ComportString], [FKSign], [SignReportedAddress], [SignType], [FKSite]) VALUES (@Pkey, @ResponseDate, @ComportString, @FKSign, @SignReportedAddress, @SignType, @FKSite);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ResponseDate", SqlDbType.DateTime, 8, "ResponseDate"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ComportString", SqlDbType.NVarChar, 100, "ComportString"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSign", SqlDbType.UniqueIdentifier, 16, "FKSign"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SignReportedAddress", SqlDbType.Int, 4, "SignReportedAddress"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SignType", SqlDbType.NVarChar, 100, "SignType"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			// Deletes by Pkey alone, with no check of other columns, so a row changed by someone
			// else since Fill is still removed.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblWallBoarder_WallSignResponse] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			return adapter;
		}

		/// <summary>
		/// Executes the <paramref name="table" />'s insert, update, and delete statements against the database using the <see cref="SqlDataAdapter" /> generated by <see cref="Get_tblWallBoarder_WallSignResponseAdapter(SqlConnection, SqlTransaction)" />
		/// </summary>
		/// <param name="table">A <see cref="DataTable" /> object with the statements to update the database.</param>
		public static void Update_tblWallBoarder_WallSignResponse(DataTable table)
		{
			// Saves through a fresh connection and with no transaction, so each row commits
			// separately.
			SqlDataAdapter adapter = Get_tblWallBoarder_WallSignResponseAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblWallBoarder_WallSignResponse(table, adapter);
			}
		}

		/// <summary>
		/// Executes the <paramref name="table" />'s insert, update, and delete statements against the database using the <see cref="SqlDataAdapter" /> generated by <see cref="Get_tblWallBoarder_WallSignResponseAdapter(SqlConnection, SqlTransaction)" />
		/// </summary>
		/// <param name="table">A <see cref="DataTable" /> with the statements to update the database.</param>
		/// <param name="connection">The <see cref="SqlConnection" /> to configure the adapter for. If not supplied, <see cref="ConnectionUtilty.GetConnectionString()" /> will be used to create a new connection.</param>
		/// <param name="transaction">The <see cref="SqlTransaction" /> to configure the adapter for.</param>
		public static void Update_tblWallBoarder_WallSignResponse(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			// Both the connection and the transaction come from the caller. A transaction from
			// another connection makes the commands throw at Update time.
			SqlDataAdapter adapter = Get_tblWallBoarder_WallSignResponseAdapter(connection, transaction);
			Update_tblWallBoarder_WallSignResponse(table, adapter);
		}

		/// <summary>
		/// Executes the <paramref name="table" />'s insert, update, and delete statements against the database using the supplied <see cref="SqlDataAdapter" />.
		/// </summary>
		/// <param name="table">A <see cref="DataTable" /> with the statements to update the database.</param>
		/// <param name="adapter">The <see cref="SqlDataAdapter" /> to use to update the database.</param>
		public static void Update_tblWallBoarder_WallSignResponse(DataTable table, SqlDataAdapter adapter)
		{
			// Runs insert, update or delete per row according to each row's state. Unchanged rows
			// send nothing, and an empty table or one with no changes makes no database call.
			adapter.Update(table);
		}


		/// <summary>
		/// Creates and configures a new <see cref="SqlDataAdapter" /> for the [tblConfig_SMDROptions] table.
		/// </summary>
		/// <returns>The configured <see cref="SqlDataAdapter" />.</returns>
		public static SqlDataAdapter Get_tblConfig_SMDROptionsAdapter()
		{
			// Each call creates a new connection from the configured string. The adapter opens and
			// closes it only around Fill or Update.
			return Get_tblConfig_SMDROptionsAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), (SqlTransaction)null);
		}
		
		/// <summary>
		/// Creates and configures a new <see cref="SqlDataAdapter" /> for the [tblConfig_SMDROptions] table.
		/// </summary>
		/// <param name="connection">The <see cref="SqlConnection" /> to configure the adapter for. If not supplied, <see cref="ConnectionUtilty.GetConnectionString()" /> will be used to create a new connection.</param>
		/// <returns>The configured <see cref="SqlDataAdapter" />.</returns>
		public static SqlDataAdapter Get_tblConfig_SMDROptionsAdapter(SqlConnection connection)
		{
			// Passes a null transaction, so commands built this way run outside any caller
			// transaction.
			return Get_tblConfig_SMDROptionsAdapter(connection, (SqlTransaction)null);
		}
	}
}
