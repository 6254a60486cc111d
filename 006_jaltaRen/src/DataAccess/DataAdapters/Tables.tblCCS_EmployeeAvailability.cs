/*
 * Builds a SqlDataAdapter for tblCCS_EmployeeAvailability and saves a DataTable's changes through
 * it, with rows keyed on EmployeeID, DayOfWeek and StartTimeOfDay. Two overloads fill in defaults,
 * either a fresh connection from ConnectionUtilty or a null transaction, and forward to the
 * three-argument factory. That factory sets up the select, the upsert-style insert and update, and
 * a key-matched delete. The Update overloads differ only in who creates and disposes the
 * connection and adapter.
 */
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters {

	public partial class Tables {

		/// <summary>
		/// Creates an unopened connection that the returned adapter holds on its commands. The
		/// caller owns it, and the one-argument Update overload disposes it.
		/// </summary>
		public static SqlDataAdapter Get_tblCCS_EmployeeAvailabilityAdapter() {

			SqlConnection connection = new SqlConnection(ConnectionUtilty.GetConnectionString());
			return Get_tblCCS_EmployeeAvailabilityAdapter(connection, null);
		}

		/// <summary>
		/// Same as the full factory with a null transaction, so the commands run outside any
		/// transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblCCS_EmployeeAvailabilityAdapter(SqlConnection connection) {

			return Get_tblCCS_EmployeeAvailabilityAdapter(connection, null);
		}

		public static SqlDataAdapter Get_tblCCS_EmployeeAvailabilityAdapter(SqlConnection connection, SqlTransaction transaction) {

			SqlDataAdapter adapter = new SqlDataAdapter();

			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			adapter.SelectCommand.CommandText = "SELECT [EmployeeID], [DayOfWeek], [StartTimeOfDay], [EndTimeOfDay] FROM tblCCS_EmployeeAvailability";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;

			// An Added row whose three key values already exist only replaces that row's
			// EndTimeOfDay, so re-adding a slot does not create a duplicate.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [EmployeeID] , [DayOfWeek] , [StartTimeOfDay] FROM [tblCCS_EmployeeAvailability] WHERE [EmployeeID] = @EmployeeID AND [DayOfWeek] = @DayOfWeek AND [StartTimeOfDay] = @StartTimeOfDay) UPDATE [tblCCS_EmployeeAvailability] SET [EndTimeOfDay] = @EndTimeOfDay WHERE [EmployeeID] = @EmployeeID AND [DayOfWeek] = @DayOfWeek AND [StartTimeOfDay] = @StartTimeOfDay ELSE INSERT INTO [tblCCS_EmployeeAvailability] ([EmployeeID], [DayOfWeek], [StartTimeOfDay], [EndTimeOfDay]) VALUES (@EmployeeID, @DayOfWeek, @StartTimeOfDay, @EndTimeOfDay);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;

			adapter.InsertCommand.Parameters.Add(new SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DayOfWeek", SqlDbType.TinyInt, 1, "DayOfWeek"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@StartTimeOfDay", SqlDbType.BigInt, 8, "StartTimeOfDay"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@EndTimeOfDay", SqlDbType.BigInt, 8, "EndTimeOfDay"));

			// Removes the row under its original key, then runs the insert text, so an update whose
			// key row was deleted meanwhile re-creates it instead of reporting a concurrency failure.
			adapter.UpdateCommand.CommandText = "DELETE FROM [tblCCS_EmployeeAvailability] WHERE [EmployeeID] = @Original_EmployeeID AND [DayOfWeek] = @Original_DayOfWeek AND [StartTimeOfDay] = @Original_StartTimeOfDay; IF EXISTS(SELECT [EmployeeID] , [DayOfWeek] , [StartTimeOfDay] FROM [tblCCS_EmployeeAvailability] WHERE [EmployeeID] = @EmployeeID AND [DayOfWeek] = @DayOfWeek AND [StartTimeOfDay] = @StartTimeOfDay) UPDATE [tblCCS_EmployeeAvailability] SET [EndTimeOfDay] = @EndTimeOfDay WHERE [EmployeeID] = @EmployeeID AND [DayOfWeek] = @DayOfWeek AND [StartTimeOfDay] = @StartTimeOfDay ELSE INSERT INTO [tblCCS_EmployeeAvailability] ([EmployeeID], [DayOfWeek], [StartTimeOfDay], [EndTimeOfDay]) VALUES (@EmployeeID, @DayOfWeek, @StartTimeOfDay, @EndTimeOfDay);";
			// Unlike the business-hours update, this delete runs even when the key is unchanged.
			// Example: (E, 1, 100) edited to start 200 deletes (E, 1, 100) and inserts (E, 1,
			// 200), or overwrites EndTimeOfDay if that key already exists. A row left at start 100
			// is deleted and then re-inserted with its new EndTimeOfDay.
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;

			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DayOfWeek", SqlDbType.TinyInt, 1, "DayOfWeek"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@StartTimeOfDay", SqlDbType.BigInt, 8, "StartTimeOfDay"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EndTimeOfDay", SqlDbType.BigInt, 8, "EndTimeOfDay"));
			// This constructor form sets the source version to Original, so these three parameters
			// carry the key as it was loaded, not as edited. The trailing null value is replaced
			// from the row at update time.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_EmployeeID", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, false, 0, 0, "EmployeeID", DataRowVersion.Original, null));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_DayOfWeek", SqlDbType.TinyInt, 1, ParameterDirection.Input, false, 0, 0, "DayOfWeek", DataRowVersion.Original, null));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_StartTimeOfDay", SqlDbType.BigInt, 8, ParameterDirection.Input, false, 0, 0, "StartTimeOfDay", DataRowVersion.Original, null));

			// Matches on the key only, so a Deleted row is removed whatever its EndTimeOfDay now
			// holds.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_EmployeeAvailability] WHERE [EmployeeID] = @EmployeeID AND [DayOfWeek] = @DayOfWeek AND [StartTimeOfDay] = @StartTimeOfDay";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;

			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@EmployeeID", SqlDbType.UniqueIdentifier, 16, "EmployeeID"));
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@DayOfWeek", SqlDbType.TinyInt, 1, "DayOfWeek"));
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@StartTimeOfDay", SqlDbType.BigInt, 8, "StartTimeOfDay"));

			return adapter;
		}

		/// <summary>
		/// Disposes the self-built connection and the adapter after the save, also when Update
		/// throws.
		/// </summary>
		public static void Update_tblCCS_EmployeeAvailability(DataTable table) {
			SqlDataAdapter adapter = Get_tblCCS_EmployeeAvailabilityAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblCCS_EmployeeAvailability(table, adapter);
			}
		}

		/// <summary>
		/// Works inside the caller's transaction, and the connection and transaction stay open for
		/// the caller to commit or roll back.
		/// </summary>
		public static void Update_tblCCS_EmployeeAvailability(DataTable table, SqlConnection connection, SqlTransaction transaction) {
			SqlDataAdapter adapter = Get_tblCCS_EmployeeAvailabilityAdapter(connection, transaction);
			Update_tblCCS_EmployeeAvailability(table, adapter);
		}

		/// <summary>
		/// Update picks insert, update or delete for each row from its RowState and skips Unchanged
		/// rows.
		/// </summary>
		public static void Update_tblCCS_EmployeeAvailability(DataTable table, SqlDataAdapter adapter) {
			adapter.Update(table);
		}
	}
}
