/*
 * Reads and saves the link rows between shift types and adherence parameters, where each row is
 * only a pair of GUIDs that together form its key. The builder makes a SqlDataAdapter with select,
 * upsert, re-key and delete commands that share one connection and transaction. The Update
 * overloads either build that adapter on a new connection they dispose or use the caller's
 * connection and transaction, and all of them end in adapter.Update.
 */
using System.Data;

using System.Data.Common;

using System.Data.SqlClient;



namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{

		/// <summary>
		/// The adapter runs the insert command for Added rows, the update command for Modified rows
		/// and the delete command for Deleted rows. A null transaction lets each command commit on
		/// its own.
		/// </summary>
		public static SqlDataAdapter Get_tblCCS_SA_ShiftTypeAdherenceParameterRelationAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
			adapter.SelectCommand.CommandText = "SELECT [ShiftTypeID], [AdherenceParameterID] FROM tblCCS_SA_ShiftTypeAdherenceParameterRelation";
			adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// When the pair already exists, the UPDATE writes the same values back, so adding a
			// pair that is already stored writes no second copy of it.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [ShiftTypeID]" +
				" , [AdherenceParameterID] FROM [tblCCS_SA_ShiftTypeAdherenceParameterRelation] W" +
				"HERE [ShiftTypeID] = @ShiftTypeID AND [AdherenceParameterID] = @AdherenceParamet" +
				"erID) UPDATE [tblCCS_SA_ShiftTypeAdherenceParameterRelation] SET [ShiftTypeID] =" +
				" @ShiftTypeID, [AdherenceParameterID] = @AdherenceParameterID WHERE [ShiftTypeID" +
				"] = @ShiftTypeID AND [AdherenceParameterID] = @AdherenceParameterID ELSE INSERT " +
				"INTO [tblCCS_SA_ShiftTypeAdherenceParameterRelation] ([ShiftTypeID], [AdherenceP" +
				"arameterID]) VALUES (@ShiftTypeID, @AdherenceParameterID);";
			adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ShiftTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "ShiftTypeID"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceParameterID"));
			// Removes the link that the row originally held, then runs the same upsert text as the
			// insert command for the row's current values.
			adapter.UpdateCommand.CommandText = "DELETE FROM [tblCCS_SA_ShiftTypeAdherenceParameterRelation] WHERE [ShiftTypeID] = @Original_ShiftTypeID AND [AdherenceParameterID] = @Original_AdherenceParameterID; " +
				"IF EXISTS(SELECT [ShiftTypeID] , [AdherenceParameterID] FROM [tblCCS_SA_ShiftTypeAdh" +
				"erenceParameterRelation] WHERE [ShiftTypeID] = @ShiftTypeID AND [AdherenceParame" +
				"terID] = @AdherenceParameterID) UPDATE [tblCCS_SA_ShiftTypeAdherenceParameterRelation] SET [ShiftTypeID] = @ShiftTypeID, [AdherenceParameterID] = @AdherenceParameterID WHERE [ShiftTypeID] = @ShiftTypeID AND [AdherenceParameterID] = @AdherenceParameterID ELSE INSERT INTO [tblCCS_SA_ShiftTypeAdherenceParameterRelation] ([ShiftTypeID], [AdherenceParameterID]) VALUES (@ShiftTypeID, @AdherenceParameterID);";
			adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ShiftTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "ShiftTypeID"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceParameterID"));
			// These parameters read the row's values from before its edit. For example, a row
			// changed from (A, B) to (A, C) deletes (A, B) and then inserts (A, C), while an
			// unchanged pair is deleted and then inserted again.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_ShiftTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, false, 0, 0, "ShiftTypeID", DataRowVersion.Original, null));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, false, 0, 0, "AdherenceParameterID", DataRowVersion.Original, null));
			// For a deleted row the adapter reads the values the row held before deletion. If no
			// stored row matches, zero rows are affected and SqlDataAdapter raises a concurrency
			// error.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_SA_ShiftTypeAdherenceParameterRelation] WHERE [ShiftTypeID] = @" +
				"ShiftTypeID AND [AdherenceParameterID] = @AdherenceParameterID";
			adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@ShiftTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "ShiftTypeID"));
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceParameterID"));
			return adapter;
		}

		/// <summary>
		/// The using blocks dispose the adapter and then its connection, even if the save throws.
		/// Update opens the closed connection itself, and because no transaction is used, rows
		/// written before a failure stay written.
		/// </summary>
		public static void Update_tblCCS_SA_ShiftTypeAdherenceParameterRelation(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblCCS_SA_ShiftTypeAdherenceParameterRelationAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblCCS_SA_ShiftTypeAdherenceParameterRelation(table, adapter);
			}
		}

		/// <summary>
		/// The caller owns the connection and the transaction, which must belong to that
		/// connection, and must commit or roll back afterwards.
		/// </summary>
		public static void Update_tblCCS_SA_ShiftTypeAdherenceParameterRelation(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblCCS_SA_ShiftTypeAdherenceParameterRelationAdapter(connection, transaction);
			Update_tblCCS_SA_ShiftTypeAdherenceParameterRelation(table, adapter);
		}

		public static void Update_tblCCS_SA_ShiftTypeAdherenceParameterRelation(DataTable table, SqlDataAdapter adapter)
		{
			// Rows that save without error have their changes accepted, so a second call with no
			// new edits sends nothing.
			adapter.Update(table);
		}
	}
}
