/*
 * Builds SqlDataAdapter objects for two tables so that a DataTable's pending changes can be read
 * and written back in one Update call. Each adapter has a SELECT of the whole table, a delete by
 * GUID key, and the same IF EXISTS upsert text as both its insert and its update command. Each
 * builder binds all four commands to the one connection and optional transaction it is given. The
 * Update_tblCCS_Recurrence overloads all end in a single adapter.Update call and differ only in
 * who supplies and disposes the adapter and its connection. The shorter adherence builders fill in
 * a new connection and a null transaction, then delegate to the full builder.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        /// <summary>
        /// Returns a new adapter for tblCCS_Recurrence whose select, insert, update and delete
        /// commands all use the given connection and transaction. A null transaction leaves the
        /// commands outside any transaction. When one is passed, it must belong to the same
        /// connection, because SqlCommand refuses to run with a transaction from another
        /// connection. The adapter does not own the connection: disposing the adapter does not
        /// close it, so the caller keeps that responsibility.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_RecurrenceAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // All four commands are created before any of them is configured, because each later
            // line sets a property on one of them and would throw NullReferenceException if that
            // command were still null.
            System.Data.SqlClient.SqlDataAdapter _recurrenceAdapter = new System.Data.SqlClient.SqlDataAdapter();
            _recurrenceAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            _recurrenceAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            _recurrenceAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            _recurrenceAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The SELECT has no WHERE clause, so Fill through this adapter loads every row of the
            // table. The column names listed here are the ones the parameters below map to as
            // source columns.
            _recurrenceAdapter.SelectCommand.CommandText = "SELECT [RecurrenceID], [StartDate], [StartTime], [EndChoice], [MaxOccurrences], [E"+
                "ndDate], [RecurrenceChoice], [DailyChoice], [DailyEveryNthDay], [WeeklyEveryNthW"+
                "eek], [DaysOfWeek], [MonthlyChoice], [MonthlyEveryNthMonth], [MonthlyDay], [Mon"+
                "thlyNthOccurrence], [MonthlyDayOfWeek], [MonthlyDayOccurrence], [MonthlyWeekDayT"+
                "ype], [YearlyChoice], [YearlyEveryNthYear], [YearlyDayMonth], [YearlyDay], [Yea"+
                "rlyDayOfWeekMonth], [YearlyNthOccurrence], [YearlyDayOfWeek], [YearlyDayOccurrenc"+
                "e], [YearlyWeekDayMonth], [YearlyWeekDayType], [Duration], [Name], [CreatedBy], "+
                "[ModifiedBy], [CreatedOn], [ModifiedOn], [UseAsDefault], [CreatedByClientId], [M"+
                "odifiedByClientId] FROM tblCCS_Recurrence";
            // The select command is given the same connection and transaction as the write
            // commands. This lets one adapter both Fill and Update inside a caller's transaction
            // without a second connection.
            _recurrenceAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            _recurrenceAdapter.SelectCommand.Connection = connection;
            _recurrenceAdapter.SelectCommand.Transaction = transaction;
            // Both branches match on RecurrenceID alone. A row the DataTable marks as Added whose
            // key already exists is updated in place instead of failing on the primary key. For
            // example, re-inserting a GUID already stored replaces all its other columns with the
            // row's current values. No original values are compared, so the last write overwrites
            // whatever is stored.
            _recurrenceAdapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [RecurrenceID] FROM [tblCCS_Recurrence] WHERE [RecurrenceID] = @RecurrenceID) 
	UPDATE [tblCCS_Recurrence] SET [StartDate] = @StartDate, [StartTime] = @StartTime, [EndChoice] = @EndChoice, [MaxOccurrences] = @MaxOccurrences, [EndDate] = @EndDate, [RecurrenceChoice] = @RecurrenceChoice, [DailyChoice] = @DailyChoice, [DailyEveryNthDay] = @DailyEveryNthDay, [WeeklyEveryNthWeek] = @WeeklyEveryNthWeek, [DaysOfWeek] = @DaysOfWeek, [MonthlyChoice] = @MonthlyChoice, [MonthlyEveryNthMonth] = @MonthlyEveryNthMonth, [MonthlyDay] = @MonthlyDay, [MonthlyNthOccurrence] = @MonthlyNthOccurrence, [MonthlyDayOfWeek] = @MonthlyDayOfWeek, [MonthlyDayOccurrence] = @MonthlyDayOccurrence, [MonthlyWeekDayType] = @MonthlyWeekDayType, [YearlyChoice] = @YearlyChoice, [YearlyEveryNthYear] = @YearlyEveryNthYear, [YearlyDayMonth] = @YearlyDayMonth, [YearlyDay] = @YearlyDay, [YearlyDayOfWeekMonth] = @YearlyDayOfWeekMonth, [YearlyNthOccurrence] = @YearlyNthOccurrence, [YearlyDayOfWeek] = @YearlyDayOfWeek, [YearlyDayOccurrence] = @YearlyDayOccurrence, [YearlyWeekDayMonth] = @YearlyWeekDayMonth, [YearlyWeekDayType] = @YearlyWeekDayType, [Duration] = @Duration, [Name] = @Name, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [UseAsDefault] = @UseAsDefault, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [RecurrenceID] = @RecurrenceID
ELSE
	INSERT INTO [tblCCS_Recurrence] ([RecurrenceID], [StartDate], [StartTime], [EndChoice], [MaxOccurrences], [EndDate], [RecurrenceChoice], [DailyChoice], [DailyEveryNthDay], [WeeklyEveryNthWeek], [DaysOfWeek], [MonthlyChoice], [MonthlyEveryNthMonth], [MonthlyDay], [MonthlyNthOccurrence], [MonthlyDayOfWeek], [MonthlyDayOccurrence], [MonthlyWeekDayType], [YearlyChoice], [YearlyEveryNthYear], [YearlyDayMonth], [YearlyDay], [YearlyDayOfWeekMonth], [YearlyNthOccurrence], [YearlyDayOfWeek], [YearlyDayOccurrence], [YearlyWeekDayMonth], [YearlyWeekDayType], [Duration], [Name], [CreatedBy], [ModifiedBy], [CreatedOn], [ModifiedOn], [UseAsDefault], [CreatedByClientId], [ModifiedByClientId]) VALUES (@RecurrenceID, @StartDate, @StartTime, @EndChoice, @MaxOccurrences, @EndDate, @RecurrenceChoice, @DailyChoice, @DailyEveryNthDay, @WeeklyEveryNthWeek, @DaysOfWeek, @MonthlyChoice, @MonthlyEveryNthMonth, @MonthlyDay, @MonthlyNthOccurrence, @MonthlyDayOfWeek, @MonthlyDayOccurrence, @MonthlyWeekDayType, @YearlyChoice, @YearlyEveryNthYear, @YearlyDayMonth, @YearlyDay, @YearlyDayOfWeekMonth, @YearlyNthOccurrence, @YearlyDayOfWeek, @YearlyDayOccurrence, @YearlyWeekDayMonth, @YearlyWeekDayType, @Duration, @Name, @CreatedBy, @ModifiedBy, @CreatedOn, @ModifiedOn, @UseAsDefault, @CreatedByClientId, @ModifiedByClientId);";
            _recurrenceAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            _recurrenceAdapter.InsertCommand.Connection = connection;
            _recurrenceAdapter.InsertCommand.Transaction = transaction;
            // Each parameter names its DataTable source column as the last argument, so the
            // DataTable must carry columns with exactly these names. Update copies each changed
            // row's current value of that column into the parameter. The third argument is the
            // size: 16 for a GUID, 8 for datetime and bigint, 4 for int, and 1 for tinyint and
            // bit.
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RecurrenceID", System.Data.SqlDbType.UniqueIdentifier, 16, "RecurrenceID"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StartDate", System.Data.SqlDbType.DateTime, 8, "StartDate"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StartTime", System.Data.SqlDbType.BigInt, 8, "StartTime"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndChoice", System.Data.SqlDbType.Int, 4, "EndChoice"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxOccurrences", System.Data.SqlDbType.Int, 4, "MaxOccurrences"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndDate", System.Data.SqlDbType.DateTime, 8, "EndDate"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RecurrenceChoice", System.Data.SqlDbType.Int, 4, "RecurrenceChoice"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DailyChoice", System.Data.SqlDbType.Int, 4, "DailyChoice"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DailyEveryNthDay", System.Data.SqlDbType.Int, 4, "DailyEveryNthDay"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@WeeklyEveryNthWeek", System.Data.SqlDbType.Int, 4, "WeeklyEveryNthWeek"));
            // DaysOfWeek is the only tinyint column, so its DataTable column must hold values that
            // fit in 0 to 255.
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DaysOfWeek", System.Data.SqlDbType.TinyInt, 1, "DaysOfWeek"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyChoice", System.Data.SqlDbType.Int, 4, "MonthlyChoice"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyEveryNthMonth", System.Data.SqlDbType.Int, 4, "MonthlyEveryNthMonth"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyDay", System.Data.SqlDbType.Int, 4, "MonthlyDay"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyNthOccurrence", System.Data.SqlDbType.Int, 4, "MonthlyNthOccurrence"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyDayOfWeek", System.Data.SqlDbType.Int, 4, "MonthlyDayOfWeek"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyDayOccurrence", System.Data.SqlDbType.Int, 4, "MonthlyDayOccurrence"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyWeekDayType", System.Data.SqlDbType.Int, 4, "MonthlyWeekDayType"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyChoice", System.Data.SqlDbType.Int, 4, "YearlyChoice"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyEveryNthYear", System.Data.SqlDbType.Int, 4, "YearlyEveryNthYear"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyDayMonth", System.Data.SqlDbType.Int, 4, "YearlyDayMonth"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyDay", System.Data.SqlDbType.Int, 4, "YearlyDay"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyDayOfWeekMonth", System.Data.SqlDbType.Int, 4, "YearlyDayOfWeekMonth"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyNthOccurrence", System.Data.SqlDbType.Int, 4, "YearlyNthOccurrence"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyDayOfWeek", System.Data.SqlDbType.Int, 4, "YearlyDayOfWeek"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyDayOccurrence", System.Data.SqlDbType.Int, 4, "YearlyDayOccurrence"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyWeekDayMonth", System.Data.SqlDbType.Int, 4, "YearlyWeekDayMonth"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyWeekDayType", System.Data.SqlDbType.Int, 4, "YearlyWeekDayType"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Duration", System.Data.SqlDbType.BigInt, 8, "Duration"));
            // Name is declared as nvarchar with size 50, and CreatedBy and ModifiedBy below with
            // size 255. These sizes are what SqlClient sends as the parameter length.
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UseAsDefault", System.Data.SqlDbType.Bit, 1, "UseAsDefault"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _recurrenceAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // The update command carries the same upsert text as the insert command. A Modified
            // row whose key has since been removed from the table is inserted again rather than
            // affecting zero rows. As a result the adapter never raises a concurrency error for a
            // missing row.
            _recurrenceAdapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [RecurrenceID] FROM [tblCCS_Recurrence] WHERE [RecurrenceID] = @RecurrenceID) 
	UPDATE [tblCCS_Recurrence] SET [StartDate] = @StartDate, [StartTime] = @StartTime, [EndChoice] = @EndChoice, [MaxOccurrences] = @MaxOccurrences, [EndDate] = @EndDate, [RecurrenceChoice] = @RecurrenceChoice, [DailyChoice] = @DailyChoice, [DailyEveryNthDay] = @DailyEveryNthDay, [WeeklyEveryNthWeek] = @WeeklyEveryNthWeek, [DaysOfWeek] = @DaysOfWeek, [MonthlyChoice] = @MonthlyChoice, [MonthlyEveryNthMonth] = @MonthlyEveryNthMonth, [MonthlyDay] = @MonthlyDay, [MonthlyNthOccurrence] = @MonthlyNthOccurrence, [MonthlyDayOfWeek] = @MonthlyDayOfWeek, [MonthlyDayOccurrence] = @MonthlyDayOccurrence, [MonthlyWeekDayType] = @MonthlyWeekDayType, [YearlyChoice] = @YearlyChoice, [YearlyEveryNthYear] = @YearlyEveryNthYear, [YearlyDayMonth] = @YearlyDayMonth, [YearlyDay] = @YearlyDay, [YearlyDayOfWeekMonth] = @YearlyDayOfWeekMonth, [YearlyNthOccurrence] = @YearlyNthOccurrence, [YearlyDayOfWeek] = @YearlyDayOfWeek, [YearlyDayOccurrence] = @YearlyDayOccurrence, [YearlyWeekDayMonth] = @YearlyWeekDayMonth, [YearlyWeekDayType] = @YearlyWeekDayType, [Duration] = @Duration, [Name] = @Name, [CreatedBy] = @CreatedBy, [ModifiedBy] = @ModifiedBy, [CreatedOn] = @CreatedOn, [ModifiedOn] = @ModifiedOn, [UseAsDefault] = @UseAsDefault, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [RecurrenceID] = @RecurrenceID
ELSE
	INSERT INTO [tblCCS_Recurrence] ([RecurrenceID], [StartDate], [StartTime], [EndChoice], [MaxOccurrences], [EndDate], [RecurrenceChoice], [DailyChoice], [DailyEveryNthDay], [WeeklyEveryNthWeek], [DaysOfWeek], [MonthlyChoice], [MonthlyEveryNthMonth], [MonthlyDay], [MonthlyNthOccurrence], [MonthlyDayOfWeek], [MonthlyDayOccurrence], [MonthlyWeekDayType], [YearlyChoice], [YearlyEveryNthYear], [YearlyDayMonth], [YearlyDay], [YearlyDayOfWeekMonth], [YearlyNthOccurrence], [YearlyDayOfWeek], [YearlyDayOccurrence], [YearlyWeekDayMonth], [YearlyWeekDayType], [Duration], [Name], [CreatedBy], [ModifiedBy], [CreatedOn], [ModifiedOn], [UseAsDefault], [CreatedByClientId], [ModifiedByClientId]) VALUES (@RecurrenceID, @StartDate, @StartTime, @EndChoice, @MaxOccurrences, @EndDate, @RecurrenceChoice, @DailyChoice, @DailyEveryNthDay, @WeeklyEveryNthWeek, @DaysOfWeek, @MonthlyChoice, @MonthlyEveryNthMonth, @MonthlyDay, @MonthlyNthOccurrence, @MonthlyDayOfWeek, @MonthlyDayOccurrence, @MonthlyWeekDayType, @YearlyChoice, @YearlyEveryNthYear, @YearlyDayMonth, @YearlyDay, @YearlyDayOfWeekMonth, @YearlyNthOccurrence, @YearlyDayOfWeek, @YearlyDayOccurrence, @YearlyWeekDayMonth, @YearlyWeekDayType, @Duration, @Name, @CreatedBy, @ModifiedBy, @CreatedOn, @ModifiedOn, @UseAsDefault, @CreatedByClientId, @ModifiedByClientId);";
            _recurrenceAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            _recurrenceAdapter.UpdateCommand.Connection = connection;
            _recurrenceAdapter.UpdateCommand.Transaction = transaction;
            // The update command gets its own parameter objects, in the same order and with the
            // same mappings as the insert list. A SqlParameter can belong to only one command's
            // collection, so the insert list cannot be reused here. Any column added to the table
            // needs an entry in both lists and in both SQL texts.
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RecurrenceID", System.Data.SqlDbType.UniqueIdentifier, 16, "RecurrenceID"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StartDate", System.Data.SqlDbType.DateTime, 8, "StartDate"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StartTime", System.Data.SqlDbType.BigInt, 8, "StartTime"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndChoice", System.Data.SqlDbType.Int, 4, "EndChoice"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MaxOccurrences", System.Data.SqlDbType.Int, 4, "MaxOccurrences"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndDate", System.Data.SqlDbType.DateTime, 8, "EndDate"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RecurrenceChoice", System.Data.SqlDbType.Int, 4, "RecurrenceChoice"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DailyChoice", System.Data.SqlDbType.Int, 4, "DailyChoice"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DailyEveryNthDay", System.Data.SqlDbType.Int, 4, "DailyEveryNthDay"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@WeeklyEveryNthWeek", System.Data.SqlDbType.Int, 4, "WeeklyEveryNthWeek"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DaysOfWeek", System.Data.SqlDbType.TinyInt, 1, "DaysOfWeek"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyChoice", System.Data.SqlDbType.Int, 4, "MonthlyChoice"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyEveryNthMonth", System.Data.SqlDbType.Int, 4, "MonthlyEveryNthMonth"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyDay", System.Data.SqlDbType.Int, 4, "MonthlyDay"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyNthOccurrence", System.Data.SqlDbType.Int, 4, "MonthlyNthOccurrence"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyDayOfWeek", System.Data.SqlDbType.Int, 4, "MonthlyDayOfWeek"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyDayOccurrence", System.Data.SqlDbType.Int, 4, "MonthlyDayOccurrence"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MonthlyWeekDayType", System.Data.SqlDbType.Int, 4, "MonthlyWeekDayType"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyChoice", System.Data.SqlDbType.Int, 4, "YearlyChoice"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyEveryNthYear", System.Data.SqlDbType.Int, 4, "YearlyEveryNthYear"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyDayMonth", System.Data.SqlDbType.Int, 4, "YearlyDayMonth"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyDay", System.Data.SqlDbType.Int, 4, "YearlyDay"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyDayOfWeekMonth", System.Data.SqlDbType.Int, 4, "YearlyDayOfWeekMonth"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyNthOccurrence", System.Data.SqlDbType.Int, 4, "YearlyNthOccurrence"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyDayOfWeek", System.Data.SqlDbType.Int, 4, "YearlyDayOfWeek"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyDayOccurrence", System.Data.SqlDbType.Int, 4, "YearlyDayOccurrence"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyWeekDayMonth", System.Data.SqlDbType.Int, 4, "YearlyWeekDayMonth"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@YearlyWeekDayType", System.Data.SqlDbType.Int, 4, "YearlyWeekDayType"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Duration", System.Data.SqlDbType.BigInt, 8, "Duration"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UseAsDefault", System.Data.SqlDbType.Bit, 1, "UseAsDefault"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            _recurrenceAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            // A delete matches only on RecurrenceID. A Deleted row whose key is already gone
            // affects zero rows, and DataAdapter.Update reports that as a DBConcurrencyException
            // by default.
            _recurrenceAdapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_Recurrence] WHERE [RecurrenceID] = @RecurrenceID";
            _recurrenceAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            _recurrenceAdapter.DeleteCommand.Connection = connection;
            _recurrenceAdapter.DeleteCommand.Transaction = transaction;
            _recurrenceAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RecurrenceID", System.Data.SqlDbType.UniqueIdentifier, 16, "RecurrenceID"));
            // The adapter is returned without opening the connection. DataAdapter.Fill and Update
            // open a closed connection themselves and close it again afterwards, but leave an
            // already open one open.
            return _recurrenceAdapter;
        }
        
        /// <summary>
        /// Writes the table's pending changes using an adapter from the parameterless builder
        /// overload. It disposes both that adapter and the connection on its select command when it
        /// finishes, even if Update throws. Because the update runs without a transaction, rows
        /// written before a failing row stay written.
        /// </summary>
        public static void Update_tblCCS_Recurrence(System.Data.DataTable table)
        {
            // The adapter comes from the overload that takes no connection, so this method treats
            // the connection on its SelectCommand as its own to dispose.
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_RecurrenceAdapter();
            // Disposing the connection here closes it once the update ends, even after an
            // exception. The using block on the adapter then releases the adapter itself.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // The call goes through the adapter overload so that all three overloads share one
                // update path.
                Update_tblCCS_Recurrence(table, adapter);
            }
        }
        
        /// <summary>
        /// Writes the table's pending changes on a connection and transaction owned by the caller.
        /// Nothing is disposed or committed here, so the caller must commit or roll back
        /// afterwards. A failure part way leaves the earlier row commands inside that transaction,
        /// where rolling back undoes them.
        /// </summary>
        public static void Update_tblCCS_Recurrence(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // A fresh adapter is built on each call, binding its commands to the given connection
            // and transaction.
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_RecurrenceAdapter(connection, transaction);
            Update_tblCCS_Recurrence(table, adapter);
        }

        /// <summary>
        /// Each row is sent according to its RowState: Added to InsertCommand, Modified to
        /// UpdateCommand, Deleted to DeleteCommand, and Unchanged rows are skipped. A table with no
        /// changes executes nothing. By default each row that succeeds has its changes accepted, so
        /// calling this twice sends nothing the second time.
        /// </summary>
        public static void Update_tblCCS_Recurrence(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
            // Update stops at the first row that throws unless ContinueUpdateOnError is set on the
            // adapter. Rows already sent keep their accepted state.
            adapter.Update(table);
        }
        
        /// <summary>
        /// Creates a new SqlConnection from ConnectionUtilty.GetConnectionString and builds the
        /// adherence adapter on it with no transaction. The returned adapter holds the only
        /// reference to that connection. The caller must dispose adapter.SelectCommand.Connection
        /// when done, as Update_tblCCS_Recurrence does for its own adapter.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_SA_AdherenceParameterAdapter()
        {
            // The connection is constructed but not opened. Fill or Update on the adapter opens it
            // for each call and closes it again.
            return Get_tblCCS_SA_AdherenceParameterAdapter(new SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Builds the adherence adapter on a connection the caller already owns, passing a null
        /// transaction so its commands run outside any transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_SA_AdherenceParameterAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblCCS_SA_AdherenceParameterAdapter(connection, null);
        }

        /// <summary>
        /// Builds the tblCCS_SA_AdherenceParameter adapter in the same shape as the recurrence one:
        /// a full-table select, the same upsert text on both insert and update, and a delete by
        /// key. All four commands use the given connection and transaction, and disposing the
        /// adapter leaves the connection open.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_SA_AdherenceParameterAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter _tblCCS_SA_AdherenceParameterAdapter = new System.Data.SqlClient.SqlDataAdapter();
            _tblCCS_SA_AdherenceParameterAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            _tblCCS_SA_AdherenceParameterAdapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            _tblCCS_SA_AdherenceParameterAdapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            _tblCCS_SA_AdherenceParameterAdapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            // The select returns five columns, the GUID key and four bigint values. Filling a
            // DataTable from it gives the column names that the parameters below expect as source
            // columns.
            _tblCCS_SA_AdherenceParameterAdapter.SelectCommand.CommandText = "SELECT [AdherenceParameterID], [BeforeStart], [AfterStart], [BeforeEnd], [AfterEn" +
                "d] FROM tblCCS_SA_AdherenceParameter";
            _tblCCS_SA_AdherenceParameterAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            _tblCCS_SA_AdherenceParameterAdapter.SelectCommand.Connection = connection;
            _tblCCS_SA_AdherenceParameterAdapter.SelectCommand.Transaction = transaction;
            // Matching on AdherenceParameterID alone means an Added row whose key already exists
            // updates the stored row instead of raising a primary-key error. The four value
            // columns are overwritten with the row's current values.
            _tblCCS_SA_AdherenceParameterAdapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [AdherenceParameterID] FROM [tblCCS_SA_AdherenceParameter] WHERE [AdherenceParameterID] = @AdherenceParameterID) 
	UPDATE [tblCCS_SA_AdherenceParameter] SET [BeforeStart] = @BeforeStart, [AfterStart] = @AfterStart, [BeforeEnd] = @BeforeEnd, [AfterEnd] = @AfterEnd WHERE [AdherenceParameterID] = @AdherenceParameterID
ELSE
	INSERT INTO [tblCCS_SA_AdherenceParameter] ([AdherenceParameterID], [BeforeStart], [AfterStart], [BeforeEnd], [AfterEnd]) VALUES (@AdherenceParameterID, @BeforeStart, @AfterStart, @BeforeEnd, @AfterEnd);";
            _tblCCS_SA_AdherenceParameterAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            _tblCCS_SA_AdherenceParameterAdapter.InsertCommand.Connection = connection;
            _tblCCS_SA_AdherenceParameterAdapter.InsertCommand.Transaction = transaction;
            // The key is sent as a 16-byte uniqueidentifier and the four value columns as 8-byte
            // bigint. The DataTable columns must therefore hold Guid and Int64-compatible values
            // under these names.
            _tblCCS_SA_AdherenceParameterAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceParameterID"));
            _tblCCS_SA_AdherenceParameterAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BeforeStart", System.Data.SqlDbType.BigInt, 8, "BeforeStart"));
            _tblCCS_SA_AdherenceParameterAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AfterStart", System.Data.SqlDbType.BigInt, 8, "AfterStart"));
            _tblCCS_SA_AdherenceParameterAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BeforeEnd", System.Data.SqlDbType.BigInt, 8, "BeforeEnd"));
            _tblCCS_SA_AdherenceParameterAdapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AfterEnd", System.Data.SqlDbType.BigInt, 8, "AfterEnd"));
            // The update command uses the same upsert text as the insert command. A Modified row
            // whose key has been removed from the table is inserted again instead of affecting
            // zero rows.
            _tblCCS_SA_AdherenceParameterAdapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [AdherenceParameterID] FROM [tblCCS_SA_AdherenceParameter] WHERE [AdherenceParameterID] = @AdherenceParameterID) 
	UPDATE [tblCCS_SA_AdherenceParameter] SET [BeforeStart] = @BeforeStart, [AfterStart] = @AfterStart, [BeforeEnd] = @BeforeEnd, [AfterEnd] = @AfterEnd WHERE [AdherenceParameterID] = @AdherenceParameterID
ELSE
	INSERT INTO [tblCCS_SA_AdherenceParameter] ([AdherenceParameterID], [BeforeStart], [AfterStart], [BeforeEnd], [AfterEnd]) VALUES (@AdherenceParameterID, @BeforeStart, @AfterStart, @BeforeEnd, @AfterEnd);";
            _tblCCS_SA_AdherenceParameterAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            _tblCCS_SA_AdherenceParameterAdapter.UpdateCommand.Connection = connection;
            _tblCCS_SA_AdherenceParameterAdapter.UpdateCommand.Transaction = transaction;
            // These are a second set of parameter objects for the update command, mapped to the
            // same source columns as the insert list. A change to the column list must be made in
            // both lists and in both SQL texts.
            _tblCCS_SA_AdherenceParameterAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceParameterID"));
            _tblCCS_SA_AdherenceParameterAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BeforeStart", System.Data.SqlDbType.BigInt, 8, "BeforeStart"));
            _tblCCS_SA_AdherenceParameterAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AfterStart", System.Data.SqlDbType.BigInt, 8, "AfterStart"));
            _tblCCS_SA_AdherenceParameterAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BeforeEnd", System.Data.SqlDbType.BigInt, 8, "BeforeEnd"));
            _tblCCS_SA_AdherenceParameterAdapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AfterEnd", System.Data.SqlDbType.BigInt, 8, "AfterEnd"));
            // A delete removes by key only. A Deleted row whose key is already gone affects zero
            // rows, which DataAdapter.Update by default raises as a DBConcurrencyException.
            _tblCCS_SA_AdherenceParameterAdapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_SA_AdherenceParameter] WHERE [AdherenceParameterID] = @Adher" +
                "enceParameterID";
            _tblCCS_SA_AdherenceParameterAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            _tblCCS_SA_AdherenceParameterAdapter.DeleteCommand.Connection = connection;
            _tblCCS_SA_AdherenceParameterAdapter.DeleteCommand.Transaction = transaction;
            _tblCCS_SA_AdherenceParameterAdapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceParameterID"));
            // The adapter is returned unopened. The caller or the adapter's own Fill and Update
            // calls control when the connection is open.
            return _tblCCS_SA_AdherenceParameterAdapter;
        }
    }
}
