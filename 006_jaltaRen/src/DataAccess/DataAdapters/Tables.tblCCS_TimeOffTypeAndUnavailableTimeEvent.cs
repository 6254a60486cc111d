/*
 * Builds SqlDataAdapter objects that read and write the tblCCS_TimeOffType and
 * tblCCS_UnavailableTimeEvent tables, and pushes a DataTable's pending changes through them. For
 * each table, three factory overloads lead into one that configures the adapter. Three update
 * overloads likewise end in a single adapter.Update call. All four commands of an adapter share
 * one connection and one optional transaction, so a caller who passes both gets every insert,
 * update and delete inside that transaction. The insert and update commands carry the same IF
 * EXISTS ... UPDATE ... ELSE INSERT text, so a row is written by its key whatever its row state
 * says.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
/// <summary>
/// Provides methods for working with the database tables.
/// </summary>
public partial class Tables
{
/// <summary>
/// Creates a new, unopened connection from ConnectionUtilty.GetConnectionString() and passes no
/// transaction. The returned adapter's commands hold that connection, and the caller has to dispose
/// it, as the one-argument Update overload does through SelectCommand.Connection.
/// </summary>
public static SqlDataAdapter Get_tblCCS_TimeOffTypeAdapter()
{
return Get_tblCCS_TimeOffTypeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
}
/// <summary>
/// Uses the caller's connection with no transaction; the connection stays owned by the caller and
/// is not opened, closed or disposed here.
/// </summary>
public static SqlDataAdapter Get_tblCCS_TimeOffTypeAdapter(SqlConnection connection)
{
return Get_tblCCS_TimeOffTypeAdapter(connection, null);
}
/// <summary>
/// The other time-off-type factory overloads end here. The connection may be passed closed, because
/// DataAdapter Fill and Update open a closed connection for the call and close it again afterwards.
/// A non-null transaction must have been begun on this same connection, or the commands fail when
/// they run.
/// </summary>
public static SqlDataAdapter Get_tblCCS_TimeOffTypeAdapter(SqlConnection connection, SqlTransaction transaction)
{
SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
sqlDataAdapter.SelectCommand = new SqlCommand();

// All three write commands are built even when the caller only reads, so the same adapter can
// later be handed to the Update overload that takes an adapter.
sqlDataAdapter.InsertCommand = new SqlCommand();
sqlDataAdapter.UpdateCommand = new SqlCommand();
sqlDataAdapter.DeleteCommand = new SqlCommand();

// sqlDataAdapter.SelectCommand Properties
sqlDataAdapter.SelectCommand.CommandText = "SELECT [TimeOffTypeID], [DisplayName], [IsPaid], [MinimumSchedulingLimit], [MinimumSchedulingLimitIntervalType], [MaximumSchedulingLimit], [MaximumSchedulingLimitIntervalType], [MinimumSeniorityToQualify], [MaximumSeniorityToQualify], [IsScheduleableAmountLimited], [IsFixedAnnualAmount], [FixedAnnualAmount], [IsFixedAnnualAmountAccrued], [FixedAnnualAmountAccrualMethod], [WorkedHoursPercentAmount], [IsFixedCarryOver], [FixedCarryOverAmount], [PercentCarryOverAmount], [Color], [CanRequest] FROM tblCCS_TimeOffType";
// The select has no WHERE clause, so Fill loads every row of the table. Its column list also gives
// the DataTable the column names that the parameters below read from.
sqlDataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
sqlDataAdapter.SelectCommand.Connection = connection;
sqlDataAdapter.SelectCommand.Transaction = transaction;

// sqlDataAdapter.InsertCommand Properties
sqlDataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [TimeOffTypeID] FROM [tblCCS_TimeOffType] WHERE [TimeOffTypeID] = @TimeOffTypeID) UPDATE [tblCCS_TimeOffType] SET [DisplayName] = @DisplayName, [IsPaid] = @IsPaid, [MinimumSchedulingLimit] = @MinimumSchedulingLimit, [MinimumSchedulingLimitIntervalType] = @MinimumSchedulingLimitIntervalType, [MaximumSchedulingLimit] = @MaximumSchedulingLimit, [MaximumSchedulingLimitIntervalType] = @MaximumSchedulingLimitIntervalType, [MinimumSeniorityToQualify] = @MinimumSeniorityToQualify, [MaximumSeniorityToQualify] = @MaximumSeniorityToQualify, [IsScheduleableAmountLimited] = @IsScheduleableAmountLimited, [IsFixedAnnualAmount] = @IsFixedAnnualAmount, [FixedAnnualAmount] = @FixedAnnualAmount, [IsFixedAnnualAmountAccrued] = @IsFixedAnnualAmountAccrued, [FixedAnnualAmountAccrualMethod] = @FixedAnnualAmountAccrualMethod, [WorkedHoursPercentAmount] = @WorkedHoursPercentAmount, [IsFixedCarryOver] = @IsFixedCarryOver, [FixedCarryOverAmount] = @FixedCarryOverAmount, [PercentCarryOverAmount] = @PercentCarryOverAmount, [Color] = @Color, [CanRequest] = @CanRequest WHERE [TimeOffTypeID] = @TimeOffTypeID ELSE INSERT INTO [tblCCS_TimeOffType] ([TimeOffTypeID], [DisplayName], [IsPaid], [MinimumSchedulingLimit], [MinimumSchedulingLimitIntervalType], [MaximumSchedulingLimit], [MaximumSchedulingLimitIntervalType], [MinimumSeniorityToQualify], [MaximumSeniorityToQualify], [IsScheduleableAmountLimited], [IsFixedAnnualAmount], [FixedAnnualAmount], [IsFixedAnnualAmountAccrued], [FixedAnnualAmountAccrualMethod], [WorkedHoursPercentAmount], [IsFixedCarryOver], [FixedCarryOverAmount], [PercentCarryOverAmount], [Color], [CanRequest]) VALUES (@TimeOffTypeID, @DisplayName, @IsPaid, @MinimumSchedulingLimit, @MinimumSchedulingLimitIntervalType, @MaximumSchedulingLimit, @MaximumSchedulingLimitIntervalType, @MinimumSeniorityToQualify, @MaximumSeniorityToQualify, @IsScheduleableAmountLimited, @IsFixedAnnualAmount, @FixedAnnualAmount, @IsFixedAnnualAmountAccrued, @FixedAnnualAmountAccrualMethod, @WorkedHoursPercentAmount, @IsFixedCarryOver, @FixedCarryOverAmount, @PercentCarryOverAmount, @Color, @CanRequest);";
// The insert text set above is an upsert. For example, an Added DataRow whose ID is already stored
// makes IF EXISTS true, so the UPDATE branch changes that one row and no duplicate-key error is
// raised.
sqlDataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
sqlDataAdapter.InsertCommand.Connection = connection;
sqlDataAdapter.InsertCommand.Transaction = transaction;

// The last argument of each parameter names the DataTable column it is filled from at Update time.
// Renaming a column in the select list or the table means changing it here too. The key is sent as
// a 16-byte uniqueidentifier, so the column must hold Guid or DBNull values.
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@TimeOffTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "TimeOffTypeID"));
// Size 50 is the largest number of characters sent for the name; keep it equal to the database
// column length.
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@DisplayName", System.Data.SqlDbType.NVarChar, 50, "DisplayName"));
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsPaid", System.Data.SqlDbType.Bit, 1, "IsPaid"));
// The BigInt, TinyInt and SmallInt parameters take Int64, Byte and Int16 values; a value outside
// the chosen type's range fails when the row is sent.
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MinimumSchedulingLimit", System.Data.SqlDbType.BigInt, 8, "MinimumSchedulingLimit"));
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MinimumSchedulingLimitIntervalType", System.Data.SqlDbType.TinyInt, 1, "MinimumSchedulingLimitIntervalType"));
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MaximumSchedulingLimit", System.Data.SqlDbType.BigInt, 8, "MaximumSchedulingLimit"));
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MaximumSchedulingLimitIntervalType", System.Data.SqlDbType.TinyInt, 1, "MaximumSchedulingLimitIntervalType"));
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MinimumSeniorityToQualify", System.Data.SqlDbType.SmallInt, 2, "MinimumSeniorityToQualify"));
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@MaximumSeniorityToQualify", System.Data.SqlDbType.SmallInt, 2, "MaximumSeniorityToQualify"));
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsScheduleableAmountLimited", System.Data.SqlDbType.Bit, 1, "IsScheduleableAmountLimited"));
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsFixedAnnualAmount", System.Data.SqlDbType.Bit, 1, "IsFixedAnnualAmount"));
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FixedAnnualAmount", System.Data.SqlDbType.BigInt, 8, "FixedAnnualAmount"));
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsFixedAnnualAmountAccrued", System.Data.SqlDbType.Bit, 1, "IsFixedAnnualAmountAccrued"));
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FixedAnnualAmountAccrualMethod", System.Data.SqlDbType.TinyInt, 1, "FixedAnnualAmountAccrualMethod"));
// Float is the 8-byte SQL floating type and takes double values; only the two percentage amounts
// use it.
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@WorkedHoursPercentAmount", System.Data.SqlDbType.Float, 8, "WorkedHoursPercentAmount"));
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@IsFixedCarryOver", System.Data.SqlDbType.Bit, 1, "IsFixedCarryOver"));
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@FixedCarryOverAmount", System.Data.SqlDbType.BigInt, 8, "FixedCarryOverAmount"));
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@PercentCarryOverAmount", System.Data.SqlDbType.Float, 8, "PercentCarryOverAmount"));
// Color travels as a plain 4-byte integer.
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Color", System.Data.SqlDbType.Int, 4, "Color"));
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@CanRequest", System.Data.SqlDbType.Bit, 1, "CanRequest"));

// sqlDataAdapter.UpdateCommand Properties

sqlDataAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [TimeOffTypeID] FROM [tblCCS_TimeOffType] WHERE [TimeOffTypeID] = @TimeOffTypeID) UPDATE [tblCCS_TimeOffType] SET [DisplayName] = @DisplayName, [IsPaid] = @IsPaid, [MinimumSchedulingLimit] = @MinimumSchedulingLimit, [MinimumSchedulingLimitIntervalType] = @MinimumSchedulingLimitIntervalType, [MaximumSchedulingLimit] = @MaximumSchedulingLimit, [MaximumSchedulingLimitIntervalType] = @MaximumSchedulingLimitIntervalType, [MinimumSeniorityToQualify] = @MinimumSeniorityToQualify, [MaximumSeniorityToQualify] = @MaximumSeniorityToQualify, [IsScheduleableAmountLimited] = @IsScheduleableAmountLimited, [IsFixedAnnualAmount] = @IsFixedAnnualAmount, [FixedAnnualAmount] = @FixedAnnualAmount, [IsFixedAnnualAmountAccrued] = @IsFixedAnnualAmountAccrued, [FixedAnnualAmountAccrualMethod] = @FixedAnnualAmountAccrualMethod, [WorkedHoursPercentAmount] = @WorkedHoursPercentAmount, [IsFixedCarryOver] = @IsFixedCarryOver, [FixedCarryOverAmount] = @FixedCarryOverAmount, [PercentCarryOverAmount] = @PercentCarryOverAmount, [Color] = @Color, [CanRequest] = @CanRequest WHERE [TimeOffTypeID] = @TimeOffTypeID ELSE INSERT INTO [tblCCS_TimeOffType] ([TimeOffTypeID], [DisplayName], [IsPaid], [MinimumSchedulingLimit], [MinimumSchedulingLimitIntervalType], [MaximumSchedulingLimit], [MaximumSchedulingLimitIntervalType], [MinimumSeniorityToQualify], [MaximumSeniorityToQualify], [IsScheduleableAmountLimited], [IsFixedAnnualAmount], [FixedAnnualAmount], [IsFixedAnnualAmountAccrued], [FixedAnnualAmountAccrualMethod], [WorkedHoursPercentAmount], [IsFixedCarryOver], [FixedCarryOverAmount], [PercentCarryOverAmount], [Color], [CanRequest]) VALUES (@TimeOffTypeID, @DisplayName, @IsPaid, @MinimumSchedulingLimit, @MinimumSchedulingLimitIntervalType, @MaximumSchedulingLimit, @MaximumSchedulingLimitIntervalType, @MinimumSeniorityToQualify, @MaximumSeniorityToQualify, @IsScheduleableAmountLimited, @IsFixedAnnualAmount, @FixedAnnualAmount, @IsFixedAnnualAmountAccrued, @FixedAnnualAmountAccrualMethod, @WorkedHoursPercentAmount, @IsFixedCarryOver, @FixedCarryOverAmount, @PercentCarryOverAmount, @Color, @CanRequest);";
// Same text as the insert command, so a Modified row whose ID has since been removed from the
// table is inserted again rather than matching nothing. Either branch touches exactly one row, so
// inserts and updates report one affected row and never trip the adapter's zero-row concurrency
// check.
sqlDataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
sqlDataAdapter.UpdateCommand.Connection = connection;
sqlDataAdapter.UpdateCommand.Transaction = transaction;

// This list repeats the insert parameters one for one, because each command owns its own parameter
// collection. A column added to the SQL needs a matching parameter in both lists.
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@TimeOffTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "TimeOffTypeID"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@DisplayName", System.Data.SqlDbType.NVarChar, 50, "DisplayName"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsPaid", System.Data.SqlDbType.Bit, 1, "IsPaid"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MinimumSchedulingLimit", System.Data.SqlDbType.BigInt, 8, "MinimumSchedulingLimit"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MinimumSchedulingLimitIntervalType", System.Data.SqlDbType.TinyInt, 1, "MinimumSchedulingLimitIntervalType"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaximumSchedulingLimit", System.Data.SqlDbType.BigInt, 8, "MaximumSchedulingLimit"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaximumSchedulingLimitIntervalType", System.Data.SqlDbType.TinyInt, 1, "MaximumSchedulingLimitIntervalType"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MinimumSeniorityToQualify", System.Data.SqlDbType.SmallInt, 2, "MinimumSeniorityToQualify"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaximumSeniorityToQualify", System.Data.SqlDbType.SmallInt, 2, "MaximumSeniorityToQualify"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsScheduleableAmountLimited", System.Data.SqlDbType.Bit, 1, "IsScheduleableAmountLimited"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsFixedAnnualAmount", System.Data.SqlDbType.Bit, 1, "IsFixedAnnualAmount"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FixedAnnualAmount", System.Data.SqlDbType.BigInt, 8, "FixedAnnualAmount"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsFixedAnnualAmountAccrued", System.Data.SqlDbType.Bit, 1, "IsFixedAnnualAmountAccrued"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FixedAnnualAmountAccrualMethod", System.Data.SqlDbType.TinyInt, 1, "FixedAnnualAmountAccrualMethod"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@WorkedHoursPercentAmount", System.Data.SqlDbType.Float, 8, "WorkedHoursPercentAmount"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsFixedCarryOver", System.Data.SqlDbType.Bit, 1, "IsFixedCarryOver"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@FixedCarryOverAmount", System.Data.SqlDbType.BigInt, 8, "FixedCarryOverAmount"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@PercentCarryOverAmount", System.Data.SqlDbType.Float, 8, "PercentCarryOverAmount"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Color", System.Data.SqlDbType.Int, 4, "Color"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@CanRequest", System.Data.SqlDbType.Bit, 1, "CanRequest"));

// sqlDataAdapter.DeleteCommand Properties
sqlDataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_TimeOffType] WHERE [TimeOffTypeID] = @TimeOffTypeID";
// The delete matches on the key alone and compares no other columns, so the last writer wins. A
// Deleted row whose ID is no longer in the table affects zero rows, and the adapter reports that
// as a DBConcurrencyException.
sqlDataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
sqlDataAdapter.DeleteCommand.Connection = connection;
sqlDataAdapter.DeleteCommand.Transaction = transaction;

// Only the key is bound, since it is the only name in the delete text.
sqlDataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@TimeOffTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "TimeOffTypeID"));

// Nothing has been sent to the database yet; the adapter is only configured and its connection is
// still in whatever state it was passed.
return sqlDataAdapter;
}

  /// <summary>
  /// Builds its own connection and adapter and disposes both once the update finishes or throws.
  /// The inner using disposes the adapter first, then the outer one disposes the connection. The
  /// connection starts closed and no transaction is set, so each row's command commits on its own,
  /// and rows written before a failing row stay written.
  /// </summary>
  public static void Update_tblCCS_TimeOffType(System.Data.DataTable table)
  {
	SqlDataAdapter adapter = Get_tblCCS_TimeOffTypeAdapter();
	using (adapter.SelectCommand.Connection)
	using (adapter)
	{
		Update_tblCCS_TimeOffType(table, adapter);
	}
  }

  /// <summary>
  /// Runs on the caller's connection and transaction. The adapter is not disposed here, and commit
  /// or rollback is left to the caller, which lets a failed row undo the whole batch when a
  /// transaction is passed.
  /// </summary>
  public static void Update_tblCCS_TimeOffType(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
  {
	SqlDataAdapter adapter = Get_tblCCS_TimeOffTypeAdapter(connection, transaction);
	Update_tblCCS_TimeOffType(table, adapter);
  }

  /// <summary>
  /// adapter.Update walks the table's rows and runs the insert, update or delete command according
  /// to each row's state. Unchanged rows send nothing, so an empty or unedited table makes no
  /// write. Rows that succeed have their changes accepted, so a second call does not resend them.
  /// The affected-row count it returns is discarded.
  /// </summary>
  public static void Update_tblCCS_TimeOffType(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
  {
	adapter.Update(table);
  }

/// <summary>
/// Same pattern as the time-off-type factory: a new connection owned by the caller, and no
/// transaction.
/// </summary>
public static SqlDataAdapter Get_tblCCS_UnavailableTimeEventAdapter()
{
return Get_tblCCS_UnavailableTimeEventAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
}
/// <summary>
/// Uses the caller's connection with no transaction, leaving ownership of the connection with the
/// caller.
/// </summary>
public static SqlDataAdapter Get_tblCCS_UnavailableTimeEventAdapter(SqlConnection connection)
{
return Get_tblCCS_UnavailableTimeEventAdapter(connection, null);
}
/// <summary>
/// Follows the same connection and transaction rules as the time-off-type factory, keyed on
/// TimeEventID instead.
/// </summary>
public static SqlDataAdapter Get_tblCCS_UnavailableTimeEventAdapter(SqlConnection connection, SqlTransaction transaction)
{
SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
sqlDataAdapter.SelectCommand = new SqlCommand();

// As above, the write commands are prepared up front so the returned adapter can serve both Fill
// and Update.
sqlDataAdapter.InsertCommand = new SqlCommand();
sqlDataAdapter.UpdateCommand = new SqlCommand();
sqlDataAdapter.DeleteCommand = new SqlCommand();

// sqlDataAdapter.SelectCommand Properties
sqlDataAdapter.SelectCommand.CommandText = "SELECT [TimeEventID], [EmployeeID], [StartDateTime], [EndDateTime], [RecurrenceID], [RecurrenceExempted], [Notes], [Locked] FROM tblCCS_UnavailableTimeEvent";
// The select has no filter, so Fill returns every stored event for every employee.
sqlDataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;
sqlDataAdapter.SelectCommand.Connection = connection;
sqlDataAdapter.SelectCommand.Transaction = transaction;

// sqlDataAdapter.InsertCommand Properties
sqlDataAdapter.InsertCommand.CommandText = "IF EXISTS(SELECT [TimeEventID] FROM [tblCCS_UnavailableTimeEvent] WHERE [TimeEventID] = @TimeEventID) UPDATE [tblCCS_UnavailableTimeEvent] SET [EmployeeID] = @EmployeeID, [StartDateTime] = @StartDateTime, [EndDateTime] = @EndDateTime, [RecurrenceID] = @RecurrenceID, [RecurrenceExempted] = @RecurrenceExempted, [Notes] = @Notes, [Locked] = @Locked WHERE [TimeEventID] = @TimeEventID ELSE INSERT INTO [tblCCS_UnavailableTimeEvent] ([TimeEventID], [EmployeeID], [StartDateTime], [EndDateTime], [RecurrenceID], [RecurrenceExempted], [Notes], [Locked]) VALUES (@TimeEventID, @EmployeeID, @StartDateTime, @EndDateTime, @RecurrenceID, @RecurrenceExempted, @Notes, @Locked);";
// This is an upsert keyed on TimeEventID. An existing event has its seven other columns
// overwritten, and otherwise a new row is inserted with all eight columns.
sqlDataAdapter.InsertCommand.CommandType = System.Data.CommandType.Text;
sqlDataAdapter.InsertCommand.Connection = connection;
sqlDataAdapter.InsertCommand.Transaction = transaction;

// Every parameter maps by name to the DataTable column given last, so the table must carry these
// exact column names.
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@TimeEventID", System.Data.SqlDbType.UniqueIdentifier, 16, "TimeEventID"));
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
// Both times use the SQL datetime type, whose range is narrower than .NET DateTime, so
// out-of-range values are rejected when the row is sent.
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@StartDateTime", System.Data.SqlDbType.DateTime, 8, "StartDateTime"));
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@EndDateTime", System.Data.SqlDbType.DateTime, 8, "EndDateTime"));
// RecurrenceID is a uniqueidentifier like the event and employee keys; a DBNull in the row is sent
// as SQL NULL.
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RecurrenceID", System.Data.SqlDbType.UniqueIdentifier, 16, "RecurrenceID"));
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@RecurrenceExempted", System.Data.SqlDbType.Bit, 1, "RecurrenceExempted"));
// Notes may carry up to 1000 characters.
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Notes", System.Data.SqlDbType.NVarChar, 1000, "Notes"));
sqlDataAdapter.InsertCommand.Parameters.Add(new SqlParameter("@Locked", System.Data.SqlDbType.Bit, 1, "Locked"));

// sqlDataAdapter.UpdateCommand Properties

sqlDataAdapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [TimeEventID] FROM [tblCCS_UnavailableTimeEvent] WHERE [TimeEventID] = @TimeEventID) UPDATE [tblCCS_UnavailableTimeEvent] SET [EmployeeID] = @EmployeeID, [StartDateTime] = @StartDateTime, [EndDateTime] = @EndDateTime, [RecurrenceID] = @RecurrenceID, [RecurrenceExempted] = @RecurrenceExempted, [Notes] = @Notes, [Locked] = @Locked WHERE [TimeEventID] = @TimeEventID ELSE INSERT INTO [tblCCS_UnavailableTimeEvent] ([TimeEventID], [EmployeeID], [StartDateTime], [EndDateTime], [RecurrenceID], [RecurrenceExempted], [Notes], [Locked]) VALUES (@TimeEventID, @EmployeeID, @StartDateTime, @EndDateTime, @RecurrenceID, @RecurrenceExempted, @Notes, @Locked);";
// Identical to the insert text, so whether a row is Added or Modified does not change which SQL
// runs.
sqlDataAdapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
sqlDataAdapter.UpdateCommand.Connection = connection;
sqlDataAdapter.UpdateCommand.Transaction = transaction;

// The update keeps its own copy of the eight parameters, in the same order as the insert list.
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@TimeEventID", System.Data.SqlDbType.UniqueIdentifier, 16, "TimeEventID"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@StartDateTime", System.Data.SqlDbType.DateTime, 8, "StartDateTime"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@EndDateTime", System.Data.SqlDbType.DateTime, 8, "EndDateTime"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@RecurrenceID", System.Data.SqlDbType.UniqueIdentifier, 16, "RecurrenceID"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@RecurrenceExempted", System.Data.SqlDbType.Bit, 1, "RecurrenceExempted"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Notes", System.Data.SqlDbType.NVarChar, 1000, "Notes"));
sqlDataAdapter.UpdateCommand.Parameters.Add(new SqlParameter("@Locked", System.Data.SqlDbType.Bit, 1, "Locked"));

// sqlDataAdapter.DeleteCommand Properties
sqlDataAdapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_UnavailableTimeEvent] WHERE [TimeEventID] = @TimeEventID";
// Matches on the key only; deleting an event that is already gone affects zero rows and raises
// DBConcurrencyException from Update.
sqlDataAdapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
sqlDataAdapter.DeleteCommand.Connection = connection;
sqlDataAdapter.DeleteCommand.Transaction = transaction;

// The key is the only value the delete needs.
sqlDataAdapter.DeleteCommand.Parameters.Add(new SqlParameter("@TimeEventID", System.Data.SqlDbType.UniqueIdentifier, 16, "TimeEventID"));

return sqlDataAdapter;
}

  /// <summary>
  /// Owns its connection and adapter and disposes both through the nested using blocks, even when
  /// Update throws. Each row commits separately because no transaction is set.
  /// </summary>
  public static void Update_tblCCS_UnavailableTimeEvent(System.Data.DataTable table)
  {
	SqlDataAdapter adapter = Get_tblCCS_UnavailableTimeEventAdapter();
	using (adapter.SelectCommand.Connection)
	using (adapter)
	{
		Update_tblCCS_UnavailableTimeEvent(table, adapter);
	}
  }

  /// <summary>
  /// Writes inside the caller's transaction when one is given; ending the transaction and disposing
  /// the connection stay with the caller.
  /// </summary>
  public static void Update_tblCCS_UnavailableTimeEvent(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
  {
	SqlDataAdapter adapter = Get_tblCCS_UnavailableTimeEventAdapter(connection, transaction);
	Update_tblCCS_UnavailableTimeEvent(table, adapter);
  }

  /// <summary>
  /// Every update overload for events ends here. Unchanged rows are skipped, and rows that succeed
  /// are accepted.
  /// </summary>
  public static void Update_tblCCS_UnavailableTimeEvent(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
  {
	adapter.Update(table);
  }



/// <summary>
/// Starts the account-code adapter the same way as the other tables: a new connection that the
/// caller has to dispose, and no transaction.
/// </summary>
public static SqlDataAdapter Get_tblConfig_AccountCodeAdapter()
{
return Get_tblConfig_AccountCodeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
}
/// <summary>
/// Keeps the caller's connection and passes a null transaction, as the other one-connection
/// overloads do.
/// </summary>
public static SqlDataAdapter Get_tblConfig_AccountCodeAdapter(SqlConnection connection)
{
return Get_tblConfig_AccountCodeAdapter(connection, null);
}
}
}
