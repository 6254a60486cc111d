/*
 * Builds SqlDataAdapters for the employee-to-overtime-type link table and the employee payroll
 * table, and writes DataTable changes back through them. Each Get_ factory fills in the Select,
 * Insert, Update and Delete commands on one shared connection and optional transaction. The
 * Update_ overloads hand a table to SqlDataAdapter.Update, which runs the insert, update or delete
 * command for each row according to its RowState. The single-argument Update_ overloads own their
 * connection and dispose it afterwards. The overloads that take a connection and transaction leave
 * opening, committing and disposing to the caller.
 */
using jaltaRen.Framework.Common;
using System;
using System.Data;


namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        /// <summary>
        /// Builds an adapter for the link table, whose rows are only (EmployeeID, OvertimeTypeID)
        /// pairs, so the whole row is its key. All four commands share the given connection and
        /// transaction; a null transaction leaves each command outside any transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_EmployeeOvertimeTypeRelationAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            // The adapter creates no commands of its own, so each of the four must be set here
            // before Update can use it.
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            //
            //Setup Select Command
            //
            adapter.SelectCommand.CommandText = "SELECT [EmployeeID], [OvertimeTypeID] FROM tblCCS_EmployeeOvertimeTypeRelation";
            // The select has no WHERE clause, so a Fill through this adapter loads every pair in
            // the table.
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            //
            //Setup Insert Command
            //
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [EmployeeID] , [OvertimeTypeID] FROM [tblCCS_EmployeeOvertimeTypeRelation] WHERE [EmployeeID] = @EmployeeID AND [OvertimeTypeID] = @OvertimeTypeID) UPDATE [tblCCS_EmployeeOvertimeTypeRelation] SET [EmployeeID] = @EmployeeID, [OvertimeTypeID] = @OvertimeTypeID WHERE [EmployeeID] = @EmployeeID AND [OvertimeTypeID] = @OvertimeTypeID ELSE INSERT INTO [tblCCS_EmployeeOvertimeTypeRelation] ([EmployeeID], [OvertimeTypeID]) VALUES (@EmployeeID, @OvertimeTypeID);";
            // The insert text is an upsert. If the pair already exists, the UPDATE writes the same
            // values back instead of failing on a duplicate; otherwise the pair is inserted.
            // Re-adding an existing pair therefore still affects one row.
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // Parameters read the current row version. If a key column is edited in place, the
            // update command deletes the old pair by its original values and writes the new pair.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OvertimeTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "OvertimeTypeID"));
            //
            //Setup Update Command
            //
            adapter.UpdateCommand.CommandText = "DELETE FROM [tblCCS_EmployeeOvertimeTypeRelation] WHERE [EmployeeID] = @Original_EmployeeID AND [OvertimeTypeID] = @Original_OvertimeTypeID AND NOT ([EmployeeID] = @EmployeeID AND [OvertimeTypeID] = @OvertimeTypeID); IF EXISTS(SELECT [EmployeeID] , [OvertimeTypeID] FROM [tblCCS_EmployeeOvertimeTypeRelation] WHERE [EmployeeID] = @EmployeeID AND [OvertimeTypeID] = @OvertimeTypeID) UPDATE [tblCCS_EmployeeOvertimeTypeRelation] SET [EmployeeID] = @EmployeeID, [OvertimeTypeID] = @OvertimeTypeID WHERE [EmployeeID] = @EmployeeID AND [OvertimeTypeID] = @OvertimeTypeID ELSE INSERT INTO [tblCCS_EmployeeOvertimeTypeRelation] ([EmployeeID], [OvertimeTypeID]) VALUES (@EmployeeID, @OvertimeTypeID);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OvertimeTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "OvertimeTypeID"));
            // The Original_ parameters carry the pair as it was loaded. The NOT(...) clause skips
            // the delete when the pair is unchanged. Example: editing (A, X) to (A, Y) deletes (A,
            // X), finds no (A, Y) and inserts it; a Modified row still holding (A, X) deletes
            // nothing and rewrites (A, X) in place.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID")).SourceVersion = System.Data.DataRowVersion.Original;
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_OvertimeTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "OvertimeTypeID")).SourceVersion = System.Data.DataRowVersion.Original;
            //
            //Setup Delete Command
            //
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_EmployeeOvertimeTypeRelation] WHERE [EmployeeID] = @EmployeeID AND [OvertimeTypeID] = @OvertimeTypeID";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            // Both delete parameters are matched against the stored pair, so the delete removes at
            // most one row. If no matching row is found, SqlDataAdapter reports a concurrency
            // error for that row by default.
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@OvertimeTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "OvertimeTypeID"));
            return adapter;
        }

        /// <summary>
        /// Gets an adapter from the no-argument factory and disposes the select command's
        /// connection, then the adapter, when the update ends. This also holds if the update
        /// throws. SqlDataAdapter.Update opens a closed connection for the call and closes it
        /// again. All four commands share that connection, so disposing it once is enough.
        /// </summary>
        public static void Update_tblCCS_EmployeeOvertimeTypeRelation(System.Data.DataTable table)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_EmployeeOvertimeTypeRelationAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblCCS_EmployeeOvertimeTypeRelation(table, adapter);
            }
        }

        /// <summary>
        /// Uses the caller's connection and transaction and disposes neither, so the caller must
        /// commit or roll back. The adapter built here is not disposed either. To group this write
        /// with other table writes, pass the same open connection and transaction to each.
        /// </summary>
        public static void Update_tblCCS_EmployeeOvertimeTypeRelation(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_EmployeeOvertimeTypeRelationAdapter(connection, transaction);
            Update_tblCCS_EmployeeOvertimeTypeRelation(table, adapter);
        }

        /// <summary>
        /// The lowest-level overload, which the other two call. Rows are processed in table order.
        /// Unchanged rows are skipped. If a command throws, the exception propagates and rows after
        /// it are not written.
        /// </summary>
        public static void Update_tblCCS_EmployeeOvertimeTypeRelation(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
            // After a row's command succeeds, Update calls AcceptChanges on that row by default,
            // so a second call does not write it again.
            adapter.Update(table);
        }

        /// <summary>
        /// Creates a new, unopened SqlConnection from the configured connection string, with no
        /// transaction. Whoever receives the adapter owns that connection and must dispose it. The
        /// single-argument Update_tblCCS_EmployeePayroll does this through
        /// adapter.SelectCommand.Connection.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_EmployeePayrollAdapter()
        {
            return Get_tblCCS_EmployeePayrollAdapter(new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Binds the adapter to the given connection without a transaction.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_EmployeePayrollAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblCCS_EmployeePayrollAdapter(connection, null);
        }

        /// <summary>
        /// Builds the payroll adapter. EmployeeID is the only key column, so the table holds one
        /// payroll row per employee.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_EmployeePayrollAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
            adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
            adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
            adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
            adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();
            //
            //Setup Select Command
            //
            adapter.SelectCommand.CommandText = "SELECT [EmployeeID], [IsFullTime], [PayType], [PayPeriod], [HourlySalary], [TypicalWeeklyHours], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblCCS_EmployeePayroll";
            // The select reads all twelve columns in the order the insert and update commands list
            // them.
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            //
            //Setup Insert Command
            //
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [EmployeeID] FROM [tblCCS_EmployeePayroll] WHERE [EmployeeID] = @EmployeeID) UPDATE [tblCCS_EmployeePayroll] SET [IsFullTime] = @IsFullTime, [PayType] = @PayType, [PayPeriod] = @PayPeriod, [HourlySalary] = @HourlySalary, [TypicalWeeklyHours] = @TypicalWeeklyHours, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [EmployeeID] = @EmployeeID ELSE INSERT INTO [tblCCS_EmployeePayroll] ([EmployeeID], [IsFullTime], [PayType], [PayPeriod], [HourlySalary], [TypicalWeeklyHours], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@EmployeeID, @IsFullTime, @PayType, @PayPeriod, @HourlySalary, @TypicalWeeklyHours, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            // As in the link adapter, the insert is an upsert keyed on EmployeeID. An Added row
            // for an employee who already has a payroll row overwrites every other column,
            // including CreatedOn and CreatedBy, with the values from the DataRow.
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsFullTime", System.Data.SqlDbType.Bit, 1, "IsFullTime"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PayType", System.Data.SqlDbType.TinyInt, 1, "PayType"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PayPeriod", System.Data.SqlDbType.TinyInt, 1, "PayPeriod"));
            // HourlySalary is sent as SQL float, an 8-byte double. TypicalWeeklyHours is sent as
            // bigint, so the DataRow values must convert to double and long.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HourlySalary", System.Data.SqlDbType.Float, 8, "HourlySalary"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TypicalWeeklyHours", System.Data.SqlDbType.BigInt, 8, "TypicalWeeklyHours"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            // For NVarChar parameters, Size is a character limit. A longer CreatedBy or ModifiedBy
            // string is cut to 255 characters when sent.
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            //
            //Setup Update Command
            //
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [EmployeeID] FROM [tblCCS_EmployeePayroll] WHERE [EmployeeID] = @EmployeeID) UPDATE [tblCCS_EmployeePayroll] SET [IsFullTime] = @IsFullTime, [PayType] = @PayType, [PayPeriod] = @PayPeriod, [HourlySalary] = @HourlySalary, [TypicalWeeklyHours] = @TypicalWeeklyHours, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [EmployeeID] = @EmployeeID ELSE INSERT INTO [tblCCS_EmployeePayroll] ([EmployeeID], [IsFullTime], [PayType], [PayPeriod], [HourlySalary], [TypicalWeeklyHours], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@EmployeeID, @IsFullTime, @PayType, @PayPeriod, @HourlySalary, @TypicalWeeklyHours, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
            // The update uses the same upsert text as the insert, so a Modified row whose database
            // row is gone is inserted again rather than failing.
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            // None of the payroll update parameters reads the Original row version. The row
            // written is the one matching the EmployeeID the DataRow holds now, so changing
            // EmployeeID in place targets or creates that employee's row.
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IsFullTime", System.Data.SqlDbType.Bit, 1, "IsFullTime"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PayType", System.Data.SqlDbType.TinyInt, 1, "PayType"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PayPeriod", System.Data.SqlDbType.TinyInt, 1, "PayPeriod"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HourlySalary", System.Data.SqlDbType.Float, 8, "HourlySalary"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TypicalWeeklyHours", System.Data.SqlDbType.BigInt, 8, "TypicalWeeklyHours"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            //
            //Setup Delete Command
            //
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_EmployeePayroll] WHERE [EmployeeID] = @EmployeeID";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            // The delete matches only on EmployeeID, so it removes at most that employee's single
            // payroll row, whatever the other columns hold.
            adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
            return adapter;
        }

        /// <summary>
        /// Has the same ownership as the link-table overload. The adapter's own new connection is
        /// disposed once the update finishes or throws.
        /// </summary>
        public static void Update_tblCCS_EmployeePayroll(System.Data.DataTable table)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_EmployeePayrollAdapter();
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblCCS_EmployeePayroll(table, adapter);
            }
        }

        /// <summary>
        /// Leaves the connection and transaction to the caller, so this write commits or rolls back
        /// together with whatever else runs in that transaction.
        /// </summary>
        public static void Update_tblCCS_EmployeePayroll(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
        {
            System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_EmployeePayrollAdapter(connection, transaction);
            Update_tblCCS_EmployeePayroll(table, adapter);
        }

        /// <summary>
        /// Only Added, Modified and Deleted rows cause a command. A table with no changes runs
        /// nothing against the database.
        /// </summary>
        public static void Update_tblCCS_EmployeePayroll(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }

        /// <summary>
        /// Creates a new, unopened connection from the configured connection string and no
        /// transaction. The caller must dispose that connection through the returned adapter.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_EmployeeSchedulingProfileAdapter()
        {
            return Get_tblCCS_EmployeeSchedulingProfileAdapter(new System.Data.SqlClient.SqlConnection(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()), null);
        }

        /// <summary>
        /// Passes a null transaction, so the commands run outside any transaction on the given
        /// connection.
        /// </summary>
        public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_EmployeeSchedulingProfileAdapter(System.Data.SqlClient.SqlConnection connection)
        {
            return Get_tblCCS_EmployeeSchedulingProfileAdapter(connection, null);
        }
    }
}
