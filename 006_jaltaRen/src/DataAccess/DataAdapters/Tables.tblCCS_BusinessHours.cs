/*
 * Builds a SqlDataAdapter for tblCCS_BusinessHours and pushes a DataTable's pending changes
 * through it, with rows keyed on the pair ScheduleID and StartOffset. The core factory wires all
 * four commands to one connection and an optional transaction. The Update overloads either take
 * the caller's connection and transaction, or dispose a self-built connection when done. Every
 * path ends in adapter.Update.
 */
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters {

	public partial class Tables {

		/// <summary>
		/// Binds every command to the given connection and transaction, and a null transaction
		/// leaves the commands outside any transaction. The connection is not opened here; nothing
		/// runs until the caller fills or updates with the returned adapter.
		/// </summary>
		public static SqlDataAdapter Get_tblCCS_BusinessHoursAdapter(SqlConnection connection, SqlTransaction transaction) {

			SqlDataAdapter adapter = new SqlDataAdapter();

			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// There is no WHERE clause, so Fill loads every row of the table.
			adapter.SelectCommand.CommandText = "SELECT [ScheduleID], [StartOffset], [EndOffset] FROM tblCCS_BusinessHours";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;

			// Upsert on the key pair: an Added row whose ScheduleID and StartOffset already exist
			// overwrites that row's EndOffset instead of adding a second row.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [ScheduleID] , [StartOffset] FROM [tblCCS_BusinessHours] WHERE [ScheduleID] = @ScheduleID AND [StartOffset] = @StartOffset) UPDATE [tblCCS_BusinessHours] SET [EndOffset] = @EndOffset WHERE [ScheduleID] = @ScheduleID AND [StartOffset] = @StartOffset ELSE INSERT INTO [tblCCS_BusinessHours] ([ScheduleID], [StartOffset], [EndOffset]) VALUES (@ScheduleID, @StartOffset, @EndOffset);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;

			// The fourth argument is the source column, so each value is read from the current
			// version of the DataRow being saved.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ScheduleID", SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@StartOffset", SqlDbType.BigInt, 8, "StartOffset"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@EndOffset", SqlDbType.BigInt, 8, "EndOffset"));

			// Same upsert text as the insert, so a Modified row whose key is no longer in the table is
			// inserted again rather than affecting zero rows and raising a concurrency error.
			adapter.UpdateCommand.CommandText = "DELETE FROM [tblCCS_BusinessHours] WHERE [ScheduleID] = @Original_ScheduleID AND [StartOffset] = @Original_StartOffset AND NOT ([ScheduleID] = @ScheduleID AND [StartOffset] = @StartOffset); IF EXISTS(SELECT [ScheduleID] , [StartOffset] FROM [tblCCS_BusinessHours] WHERE [ScheduleID] = @ScheduleID AND [StartOffset] = @StartOffset) UPDATE [tblCCS_BusinessHours] SET [EndOffset] = @EndOffset WHERE [ScheduleID] = @ScheduleID AND [StartOffset] = @StartOffset ELSE INSERT INTO [tblCCS_BusinessHours] ([ScheduleID], [StartOffset], [EndOffset]) VALUES (@ScheduleID, @StartOffset, @EndOffset);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;

			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ScheduleID", SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@StartOffset", SqlDbType.BigInt, 8, "StartOffset"));
			// These two parameters read the DataRow's Original version, which is the key as it was
			// loaded. Example: a row loaded as (S, 100) and edited to (S, 200) deletes (S, 100),
			// then inserts (S, 200), or overwrites its EndOffset if that pair already exists. If
			// the key is unchanged, the NOT clause skips the delete.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_ScheduleID", SqlDbType.UniqueIdentifier, 16, "ScheduleID")).SourceVersion = DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_StartOffset", SqlDbType.BigInt, 8, "StartOffset")).SourceVersion = DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@EndOffset", SqlDbType.BigInt, 8, "EndOffset"));

			// Only the key columns are matched, so a delete succeeds whatever EndOffset now holds;
			// changing StartOffset in a row makes the update delete the old key and write the new
			// one.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_BusinessHours] WHERE [ScheduleID] = @ScheduleID AND [StartOffset] = @StartOffset";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;

			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@ScheduleID", SqlDbType.UniqueIdentifier, 16, "ScheduleID"));
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@StartOffset", SqlDbType.BigInt, 8, "StartOffset"));

			return adapter;
		}

		/// <summary>
		/// The using blocks dispose the connection taken from the adapter's select command and then
		/// the adapter itself, even when Update throws.
		/// </summary>
		public static void Update_tblCCS_BusinessHours(DataTable table) {
			SqlDataAdapter adapter = Get_tblCCS_BusinessHoursAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblCCS_BusinessHours(table, adapter);
			}
		}

		/// <summary>
		/// The caller's connection and transaction are left open and undisposed, and committing or
		/// rolling back is the caller's job.
		/// </summary>
		public static void Update_tblCCS_BusinessHours(DataTable table, SqlConnection connection, SqlTransaction transaction) {
			SqlDataAdapter adapter = Get_tblCCS_BusinessHoursAdapter(connection, transaction);
			Update_tblCCS_BusinessHours(table, adapter);
		}

		/// <summary>
		/// Sends each Added, Modified and Deleted row through the insert, update or delete command.
		/// A command that affects no rows raises DBConcurrencyException.
		/// </summary>
		public static void Update_tblCCS_BusinessHours(DataTable table, SqlDataAdapter adapter) {
			adapter.Update(table);
		}
	}
}
