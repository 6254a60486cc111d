/*
 * Builds SqlDataAdapter objects that move rows between DataTables and several configuration
 * tables, and sends a DataTable's pending changes back through them. Each chain of Get_...Adapter
 * overloads ends in a version that takes a connection and a transaction and puts both on all four
 * of its commands, so every statement of one Update call runs on that connection and inside that
 * transaction when one is given. The insert and update commands are both upserts keyed on the
 * table's key, so a row's state picks which command text runs but not whether it inserts or
 * updates. Each table's Update_ methods either build and dispose their own adapter and connection,
 * join a caller's connection and transaction, or use an adapter the caller already holds, and all
 * of them end in SqlDataAdapter.Update.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters {
    public partial class Tables {
		/// <summary>
		/// Passes a null transaction, so the commands are bound to the connection alone and each
		/// statement commits on its own unless the caller manages a transaction some other way.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_VWM_PortGroupsAdapter(SqlConnection connection) {	return Get_tblConfig_VWM_PortGroupsAdapter(connection, null); }
		/// <summary>
		/// Builds the adapter for tblConfig_VWM_PortGroups. The same connection and transaction go
		/// on all four commands, because SqlClient requires a command's Transaction to match any
		/// transaction pending on its connection.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_VWM_PortGroupsAdapter(SqlConnection connection, SqlTransaction transaction) {
			// Create Instance of Adapter and Command Objects
			SqlDataAdapter adapter = new SqlDataAdapter();

			// All four commands are created first so the assignments below never reach a null
			// command; Update needs InsertCommand, UpdateCommand and DeleteCommand for rows in the
			// Added, Modified and Deleted states, and throws if a row needs one that is missing.
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// Reads every row with no filter; on Fill these column names become the DataTable's
			// columns, and the parameters below find their values by the same names, so renaming a
			// column here means renaming the parameter source columns too.
			adapter.SelectCommand.CommandText = @"SELECT " +
													 "[Pkey], " +
													 "[Name], " +
													 "[PortGroupType], " +
													 "[FKCallFlow], " +
													 "[CreatedOn], " +
													 "[CreatedBy], " +
													 "[ModifiedOn], " +
													 "[ModifiedBy], " +
													 "[PortGroupState], " +
													 "[Reporting], " +
													 "[CreatedByClientId], " +
													 "[ModifiedByClientId] " +
												 "FROM tblConfig_VWM_PortGroups";
			adapter.SelectCommand.CommandType	= CommandType.Text;
			// The connection is only stored, not opened; Fill and Update open a closed connection
			// themselves and close it afterwards, but leave an already open one open.
			adapter.SelectCommand.Connection	= connection;
            adapter.SelectCommand.Transaction	= transaction;

			// Runs for rows in the Added state. It is an upsert: if a row with the same Pkey
			// exists it is updated, otherwise a new row is inserted. For example, adding a row
			// whose Pkey is already stored overwrites that row, CreatedOn and CreatedBy included,
			// instead of inserting a second row with that key.
			adapter.InsertCommand.CommandText =
				@"IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_PortGroups] WHERE [Pkey] = @Pkey) " +
					"UPDATE [tblConfig_VWM_PortGroups] SET " +
						"[Name] = @Name, " +
						"[PortGroupType] = @PortGroupType, " +
						"[FKCallFlow] = @FKCallFlow, " +
						"[CreatedOn] = @CreatedOn, " +
						"[CreatedBy] = @CreatedBy, " +
						"[ModifiedOn] = @ModifiedOn, " +
						"[ModifiedBy] = @ModifiedBy, " +
						"[PortGroupState] = @PortGroupState, " +
						"[Reporting] = @Reporting, " +
						"[CreatedByClientId] = @CreatedByClientId, " +
						"[ModifiedByClientId] = @ModifiedByClientId " +
					"WHERE [Pkey] = @Pkey " +
				"ELSE " +
					"INSERT INTO [tblConfig_VWM_PortGroups](" +
						"[Pkey], " +
						"[Name], " +
						"[PortGroupType], " +
						"[FKCallFlow], " +
						"[CreatedOn], " +
						"[CreatedBy], " +
						"[ModifiedOn], " +
						"[ModifiedBy], " +
						"[PortGroupState], " +
						"[Reporting], " +
						"[CreatedByClientId], " +
						"[ModifiedByClientId]" +
					") VALUES (" +
						"@Pkey, " +
						"@Name, " +
						"@PortGroupType, " +
						"@FKCallFlow, " +
						"@CreatedOn, " +
						"@CreatedBy, " +
						"@ModifiedOn, " +
						"@ModifiedBy, " +
						"@PortGroupState, " +
						"@Reporting, " +
						"@CreatedByClientId, " +
						"@ModifiedByClientId" +
					");";

			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection  = connection;
            adapter.InsertCommand.Transaction = transaction;
			// The last argument of each parameter is the DataTable column it reads. For an insert
			// the adapter takes each value from the row's current version, and a DBNull in the row
			// is sent as SQL NULL. Types and sizes differ per column: Name is VarChar of 255 while
			// CreatedBy is NVarChar of 255.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@PortGroupType", SqlDbType.Int, 4, "PortGroupType"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKCallFlow", SqlDbType.UniqueIdentifier, 16, "FKCallFlow"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			// PortGroupState is sent as TinyInt, so the row's value must lie in the range 0 to
			// 255.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@PortGroupState", SqlDbType.TinyInt, 1, "PortGroupState"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.VarChar, 50, "Reporting"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));



			// Runs for rows in the Modified state, with the same upsert text as the insert
			// command. Because the existence check comes first, a modified row whose Pkey is no
			// longer in the database is inserted again instead of matching zero rows, which the
			// adapter would report as a concurrency error. No parameter reads the original
			// version, so the WHERE clause uses the row's current Pkey; changing Pkey in the
			// DataTable writes under the new key and leaves the row under the old key in place.
			adapter.UpdateCommand.CommandText =
				@"IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_PortGroups] WHERE [Pkey] = @Pkey) " +
					"UPDATE [tblConfig_VWM_PortGroups] SET " +
						"[Name] = @Name, " +
						"[PortGroupType] = @PortGroupType, " +
						"[FKCallFlow] = @FKCallFlow, " +
						"[CreatedOn] = @CreatedOn, " +
						"[CreatedBy] = @CreatedBy, " +
						"[ModifiedOn] = @ModifiedOn, " +
						"[ModifiedBy] = @ModifiedBy, " +
						"[PortGroupState] = @PortGroupState, " +
						"[Reporting] = @Reporting, " +
						"[CreatedByClientId] = @CreatedByClientId, " +
						"[ModifiedByClientId] = @ModifiedByClientId " +
					"WHERE [Pkey] = @Pkey" +
				" ELSE " +
					"INSERT INTO [tblConfig_VWM_PortGroups](" +
						"[Pkey], " +
						"[Name], " +
						"[PortGroupType], " +
						"[FKCallFlow], " +
						"[CreatedOn], " +
						"[CreatedBy], " +
						"[ModifiedOn], " +
						"[ModifiedBy], " +
						"[PortGroupState], " +
						"[Reporting], " +
						"[CreatedByClientId], " +
						"[ModifiedByClientId]" +
					") VALUES (" +
						"@Pkey, " +
						"@Name, " +
						"@PortGroupType, " +
						"@FKCallFlow, " +
						"@CreatedOn, " +
						"@CreatedBy, " +
						"@ModifiedOn, " +
						"@ModifiedBy, " +
						"@PortGroupState, " +
						"@Reporting, " +
						"@CreatedByClientId, " +
						"@ModifiedByClientId" +
					");";

			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection  = connection;
            adapter.UpdateCommand.Transaction = transaction;
			// Same parameter set as the insert command; for an update the adapter reads each value
			// from the version named by SourceVersion, which defaults to Current, so all of these
			// send the edited values.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PortGroupType", SqlDbType.Int, 4, "PortGroupType"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKCallFlow", SqlDbType.UniqueIdentifier, 16, "FKCallFlow"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PortGroupState", SqlDbType.TinyInt, 1, "PortGroupState"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.VarChar, 50, "Reporting"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));



			// Runs for rows in the Deleted state. A deleted row has no current version, so the
			// adapter fills @Pkey from its original values. If no stored row has that Pkey, zero
			// rows are affected and Update throws DBConcurrencyException at that row, because
			// ContinueUpdateOnError is left false.
			adapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_VWM_PortGroups] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection  = connection;
            adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			// The adapter holds the caller's connection and transaction but does not open or close
			// them; whoever created the connection must dispose it, as the single-argument Update
			// methods do.
			return adapter;
		}



		public static void Update_tblConfig_VWM_PortGroups(DataTable table) {
			// The two using blocks dispose the adapter first and then the connection taken from
			// its SelectCommand, even if Update throws; SelectCommand is used because all four
			// commands share that one connection.
			SqlDataAdapter adapter = Get_tblConfig_VWM_PortGroupsAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_VWM_PortGroups(table, adapter);
			}
		}

		/// <summary>
		/// Joins the caller's connection and transaction, so these writes commit or roll back with
		/// the caller's other work. Neither the connection nor the new adapter is disposed here;
		/// the connection stays the caller's.
		/// </summary>
		public static void Update_tblConfig_VWM_PortGroups(DataTable table, SqlConnection connection, SqlTransaction transaction) 
		{
			SqlDataAdapter adapter = Get_tblConfig_VWM_PortGroupsAdapter(connection, transaction);
			Update_tblConfig_VWM_PortGroups(table, adapter);
		}
		
		/// <summary>
		/// Every path ends here. Update walks the table's rows and runs the insert, update or
		/// delete command according to each row's state, skipping unchanged rows, and accepts the
		/// changes of each row that succeeds, so a second call sends nothing for that row. For
		/// example, one added, one modified and two unchanged rows cause two command executions.
		/// </summary>
		public static void Update_tblConfig_VWM_PortGroups(DataTable table, SqlDataAdapter adapter) {
			adapter.Update(table);
		}

        // BEGIN tblConfig_AccountCodeGroup  ///////////////////////////////////////////////////////////////
		public static SqlDataAdapter Get_tblConfig_AccountCodeGroupAdapter() {	return Get_tblConfig_AccountCodeGroupAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);}
		/// <summary>
		/// Passes a null transaction, as the port group overload does, leaving when the connection
		/// opens and how long it lives to the caller.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_AccountCodeGroupAdapter(SqlConnection connection) {	return Get_tblConfig_AccountCodeGroupAdapter(connection, null);}
		/// <summary>
		/// Same construction as the port group adapter, for tblConfig_AccountCodeGroup; its columns
		/// add FKSite and drop the port group columns, and the key is still the single Pkey column.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_AccountCodeGroupAdapter(SqlConnection connection, SqlTransaction transaction) {
			// Create Instance of Adapter and Command Objects
			SqlDataAdapter adapter = new SqlDataAdapter();

			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// Configure tblConfig_AccountCodeGroup.SelectCommand
			adapter.SelectCommand.CommandText = @"SELECT " +
													 "[Pkey], " +
													 "[Name], " +
													 "[Reporting], " +
													 "[CreatedOn], " +
													 "[CreatedBy], " +
													 "[ModifiedOn], " +
													 "[ModifiedBy], " +
													 "[CreatedByClientId], " +
													 "[ModifiedByClientId], " +
													 "[FKSite] " +
												 "FROM tblConfig_AccountCodeGroup";
			adapter.SelectCommand.CommandType	= CommandType.Text;
			adapter.SelectCommand.Connection	= connection;
            adapter.SelectCommand.Transaction	= transaction;

			// Configure tblConfig_AccountCodeGroup.InsertCommand
			adapter.InsertCommand.CommandText =
				@"IF EXISTS(SELECT [Pkey] FROM [tblConfig_AccountCodeGroup] WHERE [Pkey] = @Pkey) " +
					"UPDATE [tblConfig_AccountCodeGroup] SET " +
						"[Name] = @Name, " +
						"[Reporting] = @Reporting, " +
						"[CreatedOn] = @CreatedOn, " +
						"[CreatedBy] = @CreatedBy, " +
						"[ModifiedOn] = @ModifiedOn, " +
						"[ModifiedBy] = @ModifiedBy, " +
						"[CreatedByClientId] = @CreatedByClientId, " +
						"[ModifiedByClientId] = @ModifiedByClientId, " +
						"[FKSite] = @FKSite " +
					"WHERE [Pkey] = @Pkey " +
				"ELSE " +
					"INSERT INTO [tblConfig_AccountCodeGroup](" +
						"[Pkey], " +
						"[Name], " +
						"[Reporting], " +
						"[CreatedOn], " +
						"[CreatedBy], " +
						"[ModifiedOn], " +
						"[ModifiedBy], " +
						"[CreatedByClientId], " +
						"[ModifiedByClientId], " +
						"[FKSite]" +
					") VALUES (" +
						"@Pkey, " +
						"@Name, " +
						"@Reporting, " +
						"@CreatedOn, " +
						"@CreatedBy, " +
						"@ModifiedOn, " +
						"@ModifiedBy, " +
						"@CreatedByClientId, " +
						"@ModifiedByClientId, " +
						"@FKSite" +
					");";

			// The insert text above is the same Pkey-keyed upsert as for port groups, so an added
			// row whose Pkey already exists overwrites every column of that row, FKSite included.
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection  = connection;
            adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Name and Reporting are NVarChar of 50 here, unlike the VarChar Name of 255 for port
			// groups, so parameter blocks cannot be copied between tables without adjusting types
			// and sizes.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

			// Configure tblConfig_AccountCodeGroup.UpdateCommand
			adapter.UpdateCommand.CommandText =
				@"IF EXISTS(SELECT [Pkey] FROM [tblConfig_AccountCodeGroup] WHERE [Pkey] = @Pkey) " +
					"UPDATE [tblConfig_AccountCodeGroup] SET " +
						"[Name] = @Name, " +
						"[Reporting] = @Reporting, " +
						"[CreatedOn] = @CreatedOn, " +
						"[CreatedBy] = @CreatedBy, " +
						"[ModifiedOn] = @ModifiedOn, " +
						"[ModifiedBy] = @ModifiedBy, " +
						"[CreatedByClientId] = @CreatedByClientId, " +
						"[ModifiedByClientId] = @ModifiedByClientId, " +
						"[FKSite] = @FKSite " +
					"WHERE [Pkey] = @Pkey" +
				" ELSE " +
					"INSERT INTO [tblConfig_AccountCodeGroup](" +
						"[Pkey], " +
						"[Name], " +
						"[Reporting], " +
						"[CreatedOn], " +
						"[CreatedBy], " +
						"[ModifiedOn], " +
						"[ModifiedBy], " +
						"[CreatedByClientId], " +
						"[ModifiedByClientId], " +
						"[FKSite]" +
					") VALUES (" +
						"@Pkey, " +
						"@Name, " +
						"@Reporting, " +
						"@CreatedOn, " +
						"@CreatedBy, " +
						"@ModifiedOn, " +
						"@ModifiedBy, " +
						"@CreatedByClientId, " +
						"@ModifiedByClientId, " +
						"@FKSite" +
					");";

			// Modified rows use the same upsert; with no original-version parameter, a changed
			// Pkey is written as a new row and the row under the old key stays.
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection  = connection;
            adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));

			// Configure tblConfig_AccountCodeGroup.DeleteCommand
			adapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_AccountCodeGroup] WHERE [Pkey] = @Pkey";
			// Deleted rows are matched by their original Pkey; a Pkey no longer in the database
			// affects zero rows and makes Update throw DBConcurrencyException.
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection  = connection;
            adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			return adapter;
		}

		/// <summary>
		/// The parameterless overload creates a new SqlConnection from
		/// ConnectionUtilty.GetConnectionString() without opening it; the using blocks then dispose
		/// the adapter and that connection once Update returns or throws.
		/// </summary>
		public static void Update_tblConfig_AccountCodeGroup(DataTable table) {
			SqlDataAdapter adapter = Get_tblConfig_AccountCodeGroupAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_AccountCodeGroup(table, adapter);
			}
		}

		/// <summary>
		/// The caller supplies the connection and transaction and keeps ownership of both; this
		/// overload lets these writes join a larger transaction.
		/// </summary>
		public static void Update_tblConfig_AccountCodeGroup(DataTable table, SqlConnection connection, SqlTransaction transaction) {
			SqlDataAdapter adapter = Get_tblConfig_AccountCodeGroupAdapter(connection, transaction);
			Update_tblConfig_AccountCodeGroup(table, adapter);
		}
		
		/// <summary>
		/// The adapter picks the command for each row from its state; no row filtering or ordering
		/// happens here.
		/// </summary>
		public static void Update_tblConfig_AccountCodeGroup(DataTable table, SqlDataAdapter adapter) {
			adapter.Update(table);
		}

        // END tblConfig_AccountCodeGroup  /////////////////////////////////////////////////////////////////



        // BEGIN tblConfig_AccountCodeGroupMembers  ////////////////////////////////////////////////////////
		public static SqlDataAdapter Get_tblConfig_AccountCodeGroupMembersAdapter() {	return Get_tblConfig_AccountCodeGroupMembersAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);}
		/// <summary>
		/// Null-transaction shorthand for the membership adapter.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_AccountCodeGroupMembersAdapter(SqlConnection connection) {	return Get_tblConfig_AccountCodeGroupMembersAdapter(connection, null);}
		/// <summary>
		/// Builds the adapter for tblConfig_AccountCodeGroupMembers, which has no single key
		/// column: a row is identified by the pair FKAccountCode and FKAccountCodeGroup, and every
		/// command below matches on both.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_AccountCodeGroupMembersAdapter(SqlConnection connection, SqlTransaction transaction) {
			// Create Instance of Adapter and Command Objects
			SqlDataAdapter adapter = new SqlDataAdapter();

			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// Configure tblConfig_AccountCodeGroupMembers.SelectCommand
			adapter.SelectCommand.CommandText = @"SELECT " +
													 "[FKAccountCode], " +
													 "[FKAccountCodeGroup], " +
													 "[CreatedOn], " +
													 "[CreatedBy], " +
													 "[ModifiedOn], " +
													 "[ModifiedBy], " +
													 "[CreatedByClientId], " +
													 "[ModifiedByClientId] " +
												 "FROM tblConfig_AccountCodeGroupMembers";
			// Reads all membership pairs with their audit columns; this table has no Pkey column.
			adapter.SelectCommand.CommandType	= CommandType.Text;
			adapter.SelectCommand.Connection	= connection;
            adapter.SelectCommand.Transaction	= transaction;

			// Configure tblConfig_AccountCodeGroupMembers.InsertCommand
			adapter.InsertCommand.CommandText =
				@"IF EXISTS(SELECT [FKAccountCode], [FKAccountCodeGroup] FROM [tblConfig_AccountCodeGroupMembers] WHERE [FKAccountCode] = @FKAccountCode AND [FKAccountCodeGroup] = @FKAccountCodeGroup) " +
					"UPDATE [tblConfig_AccountCodeGroupMembers] SET " +
						"[CreatedOn] = @CreatedOn, " +
						"[CreatedBy] = @CreatedBy, " +
						"[ModifiedOn] = @ModifiedOn, " +
						"[ModifiedBy] = @ModifiedBy, " +
						"[CreatedByClientId] = @CreatedByClientId, " +
						"[ModifiedByClientId] = @ModifiedByClientId " +
					"WHERE [FKAccountCode] = @FKAccountCode AND [FKAccountCodeGroup] = @FKAccountCodeGroup " +
				"ELSE " +
					"INSERT INTO [tblConfig_AccountCodeGroupMembers](" +
						"[FKAccountCode], " +
						"[FKAccountCodeGroup], " +
						"[CreatedOn], " +
						"[CreatedBy], " +
						"[ModifiedOn], " +
						"[ModifiedBy], " +
						"[CreatedByClientId], " +
						"[ModifiedByClientId]" +
					") VALUES (" +
						"@FKAccountCode, " +
						"@FKAccountCodeGroup, " +
						"@CreatedOn, " +
						"@CreatedBy, " +
						"@ModifiedOn, " +
						"@ModifiedBy, " +
						"@CreatedByClientId, " +
						"@ModifiedByClientId" +
					");";

			// Added rows use this upsert on the pair: a pair that is already stored only has its
			// audit columns refreshed, so adding the same membership twice leaves one row.
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection  = connection;
            adapter.InsertCommand.Transaction = transaction;
			// Both key parameters read the current row values. If a key column is edited in the
			// table, the update command removes the old pair before the upsert on the new pair.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAccountCode", SqlDbType.UniqueIdentifier, 16, "FKAccountCode"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAccountCodeGroup", SqlDbType.UniqueIdentifier, 16, "FKAccountCodeGroup"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// Configure tblConfig_AccountCodeGroupMembers.UpdateCommand
			adapter.UpdateCommand.CommandText =
				@"DELETE FROM [tblConfig_AccountCodeGroupMembers] WHERE [FKAccountCode] = @Original_FKAccountCode AND [FKAccountCodeGroup] = @Original_FKAccountCodeGroup AND NOT ([FKAccountCode] = @FKAccountCode AND [FKAccountCodeGroup] = @FKAccountCodeGroup); " +
				"IF EXISTS(SELECT [FKAccountCode], [FKAccountCodeGroup] FROM [tblConfig_AccountCodeGroupMembers] WHERE [FKAccountCode] = @FKAccountCode AND [FKAccountCodeGroup] = @FKAccountCodeGroup) " +
					"UPDATE [tblConfig_AccountCodeGroupMembers] SET " +
						"[CreatedOn] = @CreatedOn, " +
						"[CreatedBy] = @CreatedBy, " +
						"[ModifiedOn] = @ModifiedOn, " +
						"[ModifiedBy] = @ModifiedBy, " +
						"[CreatedByClientId] = @CreatedByClientId, " +
						"[ModifiedByClientId] = @ModifiedByClientId " +
					"WHERE [FKAccountCode] = @FKAccountCode AND [FKAccountCodeGroup] = @FKAccountCodeGroup" +
				" ELSE " +
					"INSERT INTO [tblConfig_AccountCodeGroupMembers](" +
						"[FKAccountCode], " +
						"[FKAccountCodeGroup], " +
						"[CreatedOn], " +
						"[CreatedBy], " +
						"[ModifiedOn], " +
						"[ModifiedBy], " +
						"[CreatedByClientId], " +
						"[ModifiedByClientId]" +
					") VALUES (" +
						"@FKAccountCode, " +
						"@FKAccountCodeGroup, " +
						"@CreatedOn, " +
						"@CreatedBy, " +
						"@ModifiedOn, " +
						"@ModifiedBy, " +
						"@CreatedByClientId, " +
						"@ModifiedByClientId" +
					");";

			// Modified rows run the DELETE and the upsert as one batch on the same connection and
			// transaction. Example: a row loaded as (A, G1) and edited to (A, G2) sends originals
			// A and G1 and currents A and G2; the DELETE removes (A, G1) because NOT (A = A AND G1
			// = G2) is true, then (A, G2) is not found and is inserted. When only audit columns
			// change, the NOT clause is false, nothing is deleted and the stored row is updated.
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection  = connection;
            adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAccountCode", SqlDbType.UniqueIdentifier, 16, "FKAccountCode"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAccountCodeGroup", SqlDbType.UniqueIdentifier, 16, "FKAccountCodeGroup"));
			// SourceVersion Original makes these two read the row's values as they were when
			// loaded or last accepted, which lets the DELETE find the old pair; every other
			// parameter reads the edited values.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKAccountCode", SqlDbType.UniqueIdentifier, 16, "FKAccountCode")).SourceVersion = DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Original_FKAccountCodeGroup", SqlDbType.UniqueIdentifier, 16, "FKAccountCodeGroup")).SourceVersion = DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));

			// Configure tblConfig_AccountCodeGroupMembers.DeleteCommand
			adapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_AccountCodeGroupMembers] WHERE [FKAccountCode] = @FKAccountCode AND [FKAccountCodeGroup] = @FKAccountCodeGroup";
			// Deleted rows are matched on both key columns, filled from the row's original values
			// because a deleted row has no current ones. A pair that is already gone affects zero
			// rows and makes Update throw DBConcurrencyException.
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection  = connection;
            adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKAccountCode", SqlDbType.UniqueIdentifier, 16, "FKAccountCode"));
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@FKAccountCodeGroup", SqlDbType.UniqueIdentifier, 16, "FKAccountCodeGroup"));
            
			return adapter;
		}

		/// <summary>
		/// Self-contained path as for the other tables. With no transaction here, rows sent before
		/// a failing row stay written when Update throws.
		/// </summary>
		public static void Update_tblConfig_AccountCodeGroupMembers(DataTable table) {
			SqlDataAdapter adapter = Get_tblConfig_AccountCodeGroupMembersAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_AccountCodeGroupMembers(table, adapter);
			}
		}

		/// <summary>
		/// Runs membership changes inside the caller's transaction, so a failure at any row can be
		/// rolled back together with the caller's other writes.
		/// </summary>
		public static void Update_tblConfig_AccountCodeGroupMembers(DataTable table, SqlConnection connection, SqlTransaction transaction) {
			SqlDataAdapter adapter = Get_tblConfig_AccountCodeGroupMembersAdapter(connection, transaction);
			Update_tblConfig_AccountCodeGroupMembers(table, adapter);
		}
		
		/// <summary>
		/// For a modified row this runs the combined delete-and-upsert batch, so one row can delete
		/// one stored pair and insert another.
		/// </summary>
		public static void Update_tblConfig_AccountCodeGroupMembers(DataTable table, SqlDataAdapter adapter) {
			adapter.Update(table);
		}

        // END tblConfig_AccountCodeGroupMembers  //////////////////////////////////////////////////////////



        // BEGIN tblConfig_VWM_Prompts  ////////////////////////////////////////////////////////////////////
		public static SqlDataAdapter Get_tblConfig_VWM_PromptsAdapter() {	return Get_tblConfig_VWM_PromptsAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);}
		/// <summary>
		/// Passes a null transaction for the prompts adapter and forwards to the overload that
		/// takes a connection and a transaction.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_VWM_PromptsAdapter(SqlConnection connection) {	return Get_tblConfig_VWM_PromptsAdapter(connection, null);}
    }
}
