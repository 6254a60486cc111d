/*
 * Builds a SqlDataAdapter for tblCCS_EmployeeAvailabilityRequest, which holds one request per
 * EmployeeID. A request has a start and end DateTime for each weekday, an effective date, approval
 * and viewed flags, two notes and a submission time. Defaulting overloads forward to the
 * three-argument factory, which binds all four commands to one connection and transaction. Insert
 * and update share one upsert keyed on EmployeeID alone, and delete matches that ID only. The
 * Update overloads then run adapter.Update over a DataTable and dispose the connection only when
 * they created it.
 */
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters {

	public partial class Tables {

		/// <summary>
		/// The new connection is not opened here; the adapter opens and closes it around each Fill
		/// or Update whenever it finds it closed.
		/// </summary>
		public static SqlDataAdapter Get_tblCCS_EmployeeAvailabilityRequestAdapter() {

			SqlConnection connection = new SqlConnection(ConnectionUtilty.GetConnectionString());
			return Get_tblCCS_EmployeeAvailabilityRequestAdapter(connection, null);
		}

		/// <summary>
		/// Passes a null transaction, so the commands are not enlisted in one.
		/// </summary>
		public static SqlDataAdapter Get_tblCCS_EmployeeAvailabilityRequestAdapter(SqlConnection connection) {

			return Get_tblCCS_EmployeeAvailabilityRequestAdapter(connection, null);
		}

		/// <summary>
		/// Nothing is opened or executed here, and the commands only run when the caller fills or
		/// updates with the returned adapter.
		/// </summary>
		public static SqlDataAdapter Get_tblCCS_EmployeeAvailabilityRequestAdapter(SqlConnection connection, SqlTransaction transaction) {

			SqlDataAdapter adapter = new SqlDataAdapter();

			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// Reads all 21 columns of every row with no filter, and the insert and update write
			// back the same 21 columns.
			adapter.SelectCommand.CommandText = "SELECT [EmployeeID], [SundayStart], [SundayEnd], [MondayStart], [MondayEnd], [TuesdayStart], [TuesdayEnd], [WednesdayStart], [WednesdayEnd], [ThursdayStart], [ThursdayEnd], [FridayStart], [FridayEnd], [SaturdayStart], [SaturdayEnd], [EffectiveDate], [IsApproved], [EmployeeNotes], [SupervisorNotes], [SupervisorNotesViewed], [SubmissionDateTime] FROM tblCCS_EmployeeAvailabilityRequest";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;

			// Keyed on EmployeeID alone: if a request for that employee exists, every other column
			// is overwritten by this row. An Added row for an employee who already has a request
			// therefore replaces it rather than adding a second.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [EmployeeID] FROM [tblCCS_EmployeeAvailabilityRequest] WHERE [EmployeeID] = @EmployeeID) UPDATE [tblCCS_EmployeeAvailabilityRequest] SET [SundayStart] = @SundayStart, [SundayEnd] = @SundayEnd, [MondayStart] = @MondayStart, [MondayEnd] = @MondayEnd, [TuesdayStart] = @TuesdayStart, [TuesdayEnd] = @TuesdayEnd, [WednesdayStart] = @WednesdayStart, [WednesdayEnd] = @WednesdayEnd, [ThursdayStart] = @ThursdayStart, [ThursdayEnd] = @ThursdayEnd, [FridayStart] = @FridayStart, [FridayEnd] = @FridayEnd, [SaturdayStart] = @SaturdayStart, [SaturdayEnd] = @SaturdayEnd, [EffectiveDate] = @EffectiveDate, [IsApproved] = @IsApproved, [EmployeeNotes] = @EmployeeNotes, [SupervisorNotes] = @SupervisorNotes, [SupervisorNotesViewed] = @SupervisorNotesViewed, [SubmissionDateTime] = @SubmissionDateTime WHERE [EmployeeID] = @EmployeeID ELSE INSERT INTO [tblCCS_EmployeeAvailabilityRequest] ([EmployeeID], [SundayStart], [SundayEnd], [MondayStart], [MondayEnd], [TuesdayStart], [TuesdayEnd], [WednesdayStart], [WednesdayEnd], [ThursdayStart], [ThursdayEnd], [FridayStart], [FridayEnd], [SaturdayStart], [SaturdayEnd], [EffectiveDate], [IsApproved], [EmployeeNotes], [SupervisorNotes], [SupervisorNotesViewed], [SubmissionDateTime]) VALUES (@EmployeeID, @SundayStart, @SundayEnd, @MondayStart, @MondayEnd, @TuesdayStart, @TuesdayEnd, @WednesdayStart, @WednesdayEnd, @ThursdayStart, @ThursdayEnd, @FridayStart, @FridayEnd, @SaturdayStart, @SaturdayEnd, @EffectiveDate, @IsApproved, @EmployeeNotes, @SupervisorNotes, @SupervisorNotesViewed, @SubmissionDateTime);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;

			// Each parameter reads the current version of the same-named DataRow column, and a
			// DBNull in the row is sent as SQL NULL.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
			// The fourteen weekday parameters pair a start and end DateTime for each day, Sunday
			// first. Size 8 is the width of the SQL datetime type.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SundayStart", SqlDbType.DateTime, 8, "SundayStart"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SundayEnd", SqlDbType.DateTime, 8, "SundayEnd"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@MondayStart", SqlDbType.DateTime, 8, "MondayStart"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@MondayEnd", SqlDbType.DateTime, 8, "MondayEnd"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@TuesdayStart", SqlDbType.DateTime, 8, "TuesdayStart"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@TuesdayEnd", SqlDbType.DateTime, 8, "TuesdayEnd"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@WednesdayStart", SqlDbType.DateTime, 8, "WednesdayStart"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@WednesdayEnd", SqlDbType.DateTime, 8, "WednesdayEnd"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ThursdayStart", SqlDbType.DateTime, 8, "ThursdayStart"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ThursdayEnd", SqlDbType.DateTime, 8, "ThursdayEnd"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FridayStart", SqlDbType.DateTime, 8, "FridayStart"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FridayEnd", SqlDbType.DateTime, 8, "FridayEnd"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SaturdayStart", SqlDbType.DateTime, 8, "SaturdayStart"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SaturdayEnd", SqlDbType.DateTime, 8, "SaturdayEnd"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@EffectiveDate", SqlDbType.DateTime, 8, "EffectiveDate"));
			// IsApproved and SupervisorNotesViewed go over as SQL bit, so a true row value is
			// stored as 1 and false as 0.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsApproved", SqlDbType.Bit, 1, "IsApproved"));
			// Size caps each note at 1000 characters sent to the server, and longer strings are
			// cut to that length rather than rejected.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@EmployeeNotes", SqlDbType.VarChar, 1000, "EmployeeNotes"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SupervisorNotes", SqlDbType.VarChar, 1000, "SupervisorNotes"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SupervisorNotesViewed", SqlDbType.Bit, 1, "SupervisorNotesViewed"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SubmissionDateTime", SqlDbType.DateTime, 8, "SubmissionDateTime"));

			// Uses the same text as the insert and has no Original-version parameters. The row is
			// found by its current EmployeeID and inserted if none exists, so a Modified row whose
			// request was deleted meanwhile is written back instead of raising a concurrency
			// error.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [EmployeeID] FROM [tblCCS_EmployeeAvailabilityRequest] WHERE [EmployeeID] = @EmployeeID) UPDATE [tblCCS_EmployeeAvailabilityRequest] SET [SundayStart] = @SundayStart, [SundayEnd] = @SundayEnd, [MondayStart] = @MondayStart, [MondayEnd] = @MondayEnd, [TuesdayStart] = @TuesdayStart, [TuesdayEnd] = @TuesdayEnd, [WednesdayStart] = @WednesdayStart, [WednesdayEnd] = @WednesdayEnd, [ThursdayStart] = @ThursdayStart, [ThursdayEnd] = @ThursdayEnd, [FridayStart] = @FridayStart, [FridayEnd] = @FridayEnd, [SaturdayStart] = @SaturdayStart, [SaturdayEnd] = @SaturdayEnd, [EffectiveDate] = @EffectiveDate, [IsApproved] = @IsApproved, [EmployeeNotes] = @EmployeeNotes, [SupervisorNotes] = @SupervisorNotes, [SupervisorNotesViewed] = @SupervisorNotesViewed, [SubmissionDateTime] = @SubmissionDateTime WHERE [EmployeeID] = @EmployeeID ELSE INSERT INTO [tblCCS_EmployeeAvailabilityRequest] ([EmployeeID], [SundayStart], [SundayEnd], [MondayStart], [MondayEnd], [TuesdayStart], [TuesdayEnd], [WednesdayStart], [WednesdayEnd], [ThursdayStart], [ThursdayEnd], [FridayStart], [FridayEnd], [SaturdayStart], [SaturdayEnd], [EffectiveDate], [IsApproved], [EmployeeNotes], [SupervisorNotes], [SupervisorNotesViewed], [SubmissionDateTime]) VALUES (@EmployeeID, @SundayStart, @SundayEnd, @MondayStart, @MondayEnd, @TuesdayStart, @TuesdayEnd, @WednesdayStart, @WednesdayEnd, @ThursdayStart, @ThursdayEnd, @FridayStart, @FridayEnd, @SaturdayStart, @SaturdayEnd, @EffectiveDate, @IsApproved, @EmployeeNotes, @SupervisorNotes, @SupervisorNotesViewed, @SubmissionDateTime);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;

			// The same 21 parameters as the insert, bound to current row values. SqlClient binds
			// them by name, so the order here does not have to match the SQL text.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SundayStart", SqlDbType.DateTime, 8, "SundayStart"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SundayEnd", SqlDbType.DateTime, 8, "SundayEnd"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MondayStart", SqlDbType.DateTime, 8, "MondayStart"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MondayEnd", SqlDbType.DateTime, 8, "MondayEnd"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TuesdayStart", SqlDbType.DateTime, 8, "TuesdayStart"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TuesdayEnd", SqlDbType.DateTime, 8, "TuesdayEnd"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@WednesdayStart", SqlDbType.DateTime, 8, "WednesdayStart"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@WednesdayEnd", SqlDbType.DateTime, 8, "WednesdayEnd"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ThursdayStart", SqlDbType.DateTime, 8, "ThursdayStart"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ThursdayEnd", SqlDbType.DateTime, 8, "ThursdayEnd"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FridayStart", SqlDbType.DateTime, 8, "FridayStart"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FridayEnd", SqlDbType.DateTime, 8, "FridayEnd"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SaturdayStart", SqlDbType.DateTime, 8, "SaturdayStart"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SaturdayEnd", SqlDbType.DateTime, 8, "SaturdayEnd"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EffectiveDate", SqlDbType.DateTime, 8, "EffectiveDate"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsApproved", SqlDbType.Bit, 1, "IsApproved"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EmployeeNotes", SqlDbType.VarChar, 1000, "EmployeeNotes"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SupervisorNotes", SqlDbType.VarChar, 1000, "SupervisorNotes"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SupervisorNotesViewed", SqlDbType.Bit, 1, "SupervisorNotesViewed"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SubmissionDateTime", SqlDbType.DateTime, 8, "SubmissionDateTime"));

			// Deletes by EmployeeID alone, so the stored request for that employee is removed
			// whatever the other columns hold.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_EmployeeAvailabilityRequest] WHERE [EmployeeID] = @EmployeeID";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;

			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));

			return adapter;
		}

		/// <summary>
		/// Disposes the connection built by the parameterless overload and the adapter once Update
		/// returns or throws.
		/// </summary>
		public static void Update_tblCCS_EmployeeAvailabilityRequest(DataTable table) {
			SqlDataAdapter adapter = Get_tblCCS_EmployeeAvailabilityRequestAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblCCS_EmployeeAvailabilityRequest(table, adapter);
			}
		}

		/// <summary>
		/// Saves inside the caller's transaction without disposing anything; the caller keeps
		/// ownership of the connection and must commit or roll back.
		/// </summary>
		public static void Update_tblCCS_EmployeeAvailabilityRequest(DataTable table, SqlConnection connection, SqlTransaction transaction) {
			SqlDataAdapter adapter = Get_tblCCS_EmployeeAvailabilityRequestAdapter(connection, transaction);
			Update_tblCCS_EmployeeAvailabilityRequest(table, adapter);
		}

		/// <summary>
		/// Rows are sent one at a time by RowState, and each row that saves is accepted. If a
		/// command throws or affects no rows, Update stops there, and earlier rows stay saved
		/// unless a transaction is rolled back.
		/// </summary>
		public static void Update_tblCCS_EmployeeAvailabilityRequest(DataTable table, SqlDataAdapter adapter) {
			adapter.Update(table);
		}
	}
}
