/*
 * Builds SqlDataAdapters with hand-written SQL for several adherence tables, and writes DataTable
 * changes back through them. The factory overloads take no argument (a new connection from
 * ConnectionUtilty), a connection, or a connection plus transaction. All of them hand off to the
 * fullest overload, which wires every command to that one connection and transaction. The update
 * overloads either own the connection, reuse a caller's connection and transaction, or reuse a
 * ready adapter. Each path ends in SqlDataAdapter.Update, which sends every Added, Modified or
 * Deleted row to the matching command. Insert and update SQL are written as upserts, so a row is
 * saved whether or not its key is already stored.
 */
namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
		#region tblCCS_SA_AdherenceParameter

		/// <summary>
		/// Updates database table tblCCS_SA_AdherenceParameter based on data provided within DataTable passed
		/// </summary>
		public static void Update_tblCCS_SA_AdherenceParameter(System.Data.DataTable table)
		{
			// Only this overload takes the connection from the factory rather than from the
			// caller, so it is the one that must release it.
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_SA_AdherenceParameterAdapter();
			// The adapter built here has a new, closed connection. DataAdapter.Update opens a
			// closed connection for the call and closes it afterwards; it is disposed here.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				// Both using blocks end after the save, even when Update throws, so the connection
				// and adapter are released on failure as well as on success.
				Update_tblCCS_SA_AdherenceParameter(table, adapter);
			}

		}

		/// <summary>
		/// Updates database table tblCCS_SA_AdherenceParameter within an exisitng connection
		/// and transaction. Data is based on data provided within DataTable passed
		/// </summary>
		public static void Update_tblCCS_SA_AdherenceParameter(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			// A new adapter is built on every call and is not disposed here. The connection and
			// transaction stay with the caller, who must keep the connection open for the
			// transaction and commit or roll back afterwards.
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_SA_AdherenceParameterAdapter(connection, transaction);
			// Rows saved before a failing row stay written unless the caller rolls back the
			// transaction, because Update stops at the first error it meets.
			Update_tblCCS_SA_AdherenceParameter(table, adapter);
		}

		/// <summary>
		/// Updates database table tblCCS_SA_AdherenceParameter using an existing SqlDataAdapter.
		/// Data is based on data provided within DataTable passed
		/// </summary>
		public static void Update_tblCCS_SA_AdherenceParameter(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
		{
			// Update walks the table's rows by RowState: Added rows go to InsertCommand, Modified
			// rows to UpdateCommand and Deleted rows to DeleteCommand. Unchanged rows are skipped.
			// Each saved row is then accepted, so calling this again with the same table sends
			// nothing.
			adapter.Update(table);
		}


		#endregion
	
		#region tblCCS_SA_AdherenceParameterStateGroupRelation

		/// <summary>
		/// takes tblCCS_SA_AdherenceParameterStateGroupRelation adapter.
		/// </summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_SA_AdherenceParameterStateGroupRelationAdapter()
		{
			// The new connection is not opened here. Whoever calls this overload owns that
			// connection and must dispose it, as the single-argument Update overload does through
			// adapter.SelectCommand.Connection.
			return Get_tblCCS_SA_AdherenceParameterStateGroupRelationAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// Takes tblCCS_SA_AdherenceParameterStateGroupRelation adapter object using
		/// an existing connection.
		/// </summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_SA_AdherenceParameterStateGroupRelationAdapter(System.Data.SqlClient.SqlConnection connection)
		{
			// A null transaction leaves every command outside any transaction. This suits a
			// connection that has no local transaction pending, since SqlCommand refuses to run on
			// such a connection unless the transaction is assigned to it.
			return Get_tblCCS_SA_AdherenceParameterStateGroupRelationAdapter(connection, null);
		}

		/// <summary>
		/// Takes tblCCS_SA_AdherenceParameterStateGroupRelation adapter object using
		///  an existing connection and transaction .
		/// </summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_SA_AdherenceParameterStateGroupRelationAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			// All four commands are created empty and then filled in, so a caller gets an adapter
			// that can both Fill and Update without a SqlCommandBuilder.
			System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
			adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
			adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
			adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
			adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();

			//select isntructions
			adapter.SelectCommand.CommandText = "SELECT [AdherenceParameterID], [StateGroupID] FROM tblCCS_SA_AdherenceParameterStateGroupRelation";
			adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			// Every command is bound to the same connection and transaction. The connection-owning
			// Update overload therefore disposes only SelectCommand.Connection and still releases
			// the one connection used by all four.
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;

			//insert instructions
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [AdherenceParameterID] , [StateGroupID] FROM [tblCCS_SA_AdherenceParameterStateGroupRelation] WHERE [AdherenceParameterID] = @AdherenceParameterID AND [StateGroupID] = @StateGroupID)"
				+ " UPDATE [tblCCS_SA_AdherenceParameterStateGroupRelation]"
				+ " SET [AdherenceParameterID] = @AdherenceParameterID, [StateGroupID] = @StateGroupID"
				+ " WHERE [AdherenceParameterID] = @AdherenceParameterID AND [StateGroupID] = @StateGroupID"
				+ " ELSE"
				+ " INSERT INTO [tblCCS_SA_AdherenceParameterStateGroupRelation] ([AdherenceParameterID], [StateGroupID]) VALUES (@AdherenceParameterID, @StateGroupID);";
			adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// The Insert and Update commands use the same upsert text. An Added row whose pair
			// already exists does not raise a duplicate-key error, and a Modified row whose pair
			// is gone is inserted again. Either way the statement affects at least one row, so Update never
			// reports a concurrency error for these rows.
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceParameterID"));
			// Size 16 is the byte length of a uniqueidentifier. Each parameter reads its value
			// from the DataTable column named in its fourth argument, so the table's column names
			// must match these strings.
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StateGroupID", System.Data.SqlDbType.UniqueIdentifier, 16, "StateGroupID"));

			//update instructions
			adapter.UpdateCommand.CommandText = "DELETE FROM [tblCCS_SA_AdherenceParameterStateGroupRelation] WHERE [AdherenceParameterID] = @Original_AdherenceParameterID AND [StateGroupID] = @Original_StateGroupID AND NOT ([AdherenceParameterID] = @AdherenceParameterID AND [StateGroupID] = @StateGroupID); IF EXISTS(SELECT [AdherenceParameterID] , [StateGroupID] FROM [tblCCS_SA_AdherenceParameterStateGroupRelation] WHERE [AdherenceParameterID] = @AdherenceParameterID AND [StateGroupID] = @StateGroupID)"
				+ " UPDATE [tblCCS_SA_AdherenceParameterStateGroupRelation]"
				+ " SET [AdherenceParameterID] = @AdherenceParameterID, [StateGroupID] = @StateGroupID"
				+ " WHERE [AdherenceParameterID] = @AdherenceParameterID AND [StateGroupID] = @StateGroupID"
				+ " ELSE"
					+ " INSERT INTO [tblCCS_SA_AdherenceParameterStateGroupRelation] ([AdherenceParameterID], [StateGroupID]) VALUES (@AdherenceParameterID, @StateGroupID);";
			// Worked trace of the update text. Take a row edited from (P1,G1) to (P1,G2): the
			// DELETE removes (P1,G1) and reports 1 row, then (P1,G2) is not found, so it is
			// inserted, for 2 rows in all. If (P1,G2) already existed, the UPDATE runs instead and
			// the count is still 2. If a row is Modified but keeps the same pair, the NOT clause
			// makes the DELETE match nothing and only the UPDATE counts, giving 1.
			adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			// Parameters read the row's current values. If an edit changes either ID of a pair,
			// the WHERE clause matches the new pair and not the old one. The new pair is then
			// inserted, and the old pair is first deleted through the original-value parameters.
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceParameterID"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StateGroupID", System.Data.SqlDbType.UniqueIdentifier, 16, "StateGroupID"));
			// The Original version gives the pair as it stood when the row was loaded or last
			// accepted. Modified rows, the only rows this command sees, always carry that version.
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceParameterID")).SourceVersion = System.Data.DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_StateGroupID", System.Data.SqlDbType.UniqueIdentifier, 16, "StateGroupID")).SourceVersion = System.Data.DataRowVersion.Original;

			//delete instructions
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_SA_AdherenceParameterStateGroupRelation] WHERE [AdherenceParameterID] = @AdherenceParameterID AND [StateGroupID] = @StateGroupID";
			// The relation row is named by both IDs together, so deleting a pair leaves other rows
			// that share one of its IDs in place.
			adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			// For Deleted rows the adapter fills these parameters from the row's Original values.
			// If that pair is already gone, the DELETE affects no rows, and Update treats a zero
			// count as a concurrency failure.
			adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceParameterID"));
			adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StateGroupID", System.Data.SqlDbType.UniqueIdentifier, 16, "StateGroupID"));

			// The returned adapter has not run any command yet. Fill or Update opens the
			// connection when it finds it closed.
			return adapter;
		}

		/// <summary>
		/// Updates database table tblCCS_SA_AdherenceParameterStateGroupRelation based on data provided within DataTable passed
		/// </summary>
		public static void Update_tblCCS_SA_AdherenceParameterStateGroupRelation(System.Data.DataTable table)
		{
			// The connection built by the factory is released at the end of this method, whether
			// Update succeeds or throws.
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_SA_AdherenceParameterStateGroupRelationAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				// This overload and the connection-plus-transaction overload both end in the
				// adapter overload below, so the save logic lives in one place.
				Update_tblCCS_SA_AdherenceParameterStateGroupRelation(table, adapter);
			}

		}

		/// <summary>
		/// Updates database table tblCCS_SA_AdherenceParameterStateGroupRelation within an exisitng connection
		/// and transaction. Data is based on data provided within DataTable passed
		/// </summary>
		public static void Update_tblCCS_SA_AdherenceParameterStateGroupRelation(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			// The caller's transaction is attached to every command. Rolling it back therefore
			// undoes the DELETE half of a pair change together with the matching insert.
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_SA_AdherenceParameterStateGroupRelationAdapter(connection, transaction);
			// No using block here: disposing would not close the caller's connection, and the
			// short-lived adapter holds nothing else that needs releasing.
			Update_tblCCS_SA_AdherenceParameterStateGroupRelation(table, adapter);
		}

		/// <summary>
		/// Updates database table tblCCS_SA_AdherenceParameterStateGroupRelation using an existing SqlDataAdapter.
		/// Data is based on data provided within DataTable passed
		/// </summary>
		public static void Update_tblCCS_SA_AdherenceParameterStateGroupRelation(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
		{
			// Row order within the table decides the order in which pairs are deleted, upserted or
			// inserted, because Update handles rows one at a time.
			adapter.Update(table);
		}


		#endregion
	
		#region tblCCS_SA_AdherenceState

		/// <summary>
		/// takes tblCCS_SA_AdherenceState adapter.
		/// </summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_SA_AdherenceStateAdapter()
		{
			// Same ownership rule as the other parameterless factories: the new connection is
			// unopened and belongs to the caller.
			return Get_tblCCS_SA_AdherenceStateAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// Takes tblCCS_SA_AdherenceState adapter object using
		/// an existing connection.
		/// </summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_SA_AdherenceStateAdapter(System.Data.SqlClient.SqlConnection connection)
		{
			// Passing null for the transaction keeps these commands out of any transaction on this
			// connection.
			return Get_tblCCS_SA_AdherenceStateAdapter(connection, null);
		}

		/// <summary>
		/// Takes tblCCS_SA_AdherenceState adapter object using
		///  an existing connection and transaction .
		/// </summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_SA_AdherenceStateAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			// This table is keyed by the single column AdherenceStateID, so none of the commands
			// carry original-value parameters.
			System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
			adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
			adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
			adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
			adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();

			//select isntructions
			adapter.SelectCommand.CommandText = "SELECT [AdherenceStateID], [ACDEvent], [ReasonCode], [AdherenceParameterID], [StateGroupID] FROM tblCCS_SA_AdherenceState";
			// The SELECT column list fixes the columns that Fill creates. The parameter source
			// columns below use these same names.
			adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;

			//insert instructions
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [AdherenceStateID] FROM [tblCCS_SA_AdherenceState] WHERE [AdherenceStateID] = @AdherenceStateID)"
				+ " UPDATE [tblCCS_SA_AdherenceState]"
				+ " SET [ACDEvent] = @ACDEvent, [ReasonCode] = @ReasonCode, [AdherenceParameterID] = @AdherenceParameterID, [StateGroupID] = @StateGroupID"
				+ " WHERE [AdherenceStateID] = @AdherenceStateID"
				+ " ELSE"
				+ " INSERT INTO [tblCCS_SA_AdherenceState] ([AdherenceStateID], [ACDEvent], [ReasonCode], [AdherenceParameterID], [StateGroupID]) VALUES (@AdherenceStateID, @ACDEvent, @ReasonCode, @AdherenceParameterID, @StateGroupID);";
			// The insert text is an upsert on AdherenceStateID. If an Added row carries an ID that
			// is already stored, the other four columns of that stored row are overwritten instead
			// of raising a duplicate-key error.
			adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AdherenceStateID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceStateID"));
			// ACDEvent is sent as SmallInt with size 2, the byte width of that type. The column
			// values must fit a 16-bit signed range, from -32768 to 32767.
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACDEvent", System.Data.SqlDbType.SmallInt, 2, "ACDEvent"));
			// ReasonCode is typed as a uniqueidentifier, like the ID columns, so the DataTable
			// column must hold Guid values or DBNull.
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ReasonCode", System.Data.SqlDbType.UniqueIdentifier, 16, "ReasonCode"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceParameterID"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StateGroupID", System.Data.SqlDbType.UniqueIdentifier, 16, "StateGroupID"));

			//update instructions
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [AdherenceStateID] FROM [tblCCS_SA_AdherenceState] WHERE [AdherenceStateID] = @AdherenceStateID)"
				+ " UPDATE [tblCCS_SA_AdherenceState]"
				+ " SET [ACDEvent] = @ACDEvent, [ReasonCode] = @ReasonCode, [AdherenceParameterID] = @AdherenceParameterID, [StateGroupID] = @StateGroupID"
				+ " WHERE [AdherenceStateID] = @AdherenceStateID"
				+ " ELSE"
					+ " INSERT INTO [tblCCS_SA_AdherenceState] ([AdherenceStateID], [ACDEvent], [ReasonCode], [AdherenceParameterID], [StateGroupID]) VALUES (@AdherenceStateID, @ACDEvent, @ReasonCode, @AdherenceParameterID, @StateGroupID);";
			// The update text matches the insert text. A Modified row is located by its current
			// AdherenceStateID; if no stored row has that ID, a new row is inserted, so the
			// statement reports one affected row either way.
			adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			// All five parameters read Current values. Changing AdherenceStateID in a row
			// therefore addresses the row with the new ID, and the row stored under the earlier ID
			// is left as it was.
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AdherenceStateID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceStateID"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ACDEvent", System.Data.SqlDbType.SmallInt, 2, "ACDEvent"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ReasonCode", System.Data.SqlDbType.UniqueIdentifier, 16, "ReasonCode"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceParameterID"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@StateGroupID", System.Data.SqlDbType.UniqueIdentifier, 16, "StateGroupID"));

			//delete instructions
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_SA_AdherenceState] WHERE [AdherenceStateID] = @AdherenceStateID";
			// Delete matches only on the key. A Deleted row's ID is read from its Original
			// version, and any other column edits made before the delete are ignored.
			adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AdherenceStateID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceStateID"));

			// The caller receives an adapter whose four commands share one connection and
			// transaction, ready for Fill or Update.
			return adapter;
		}

		/// <summary>
		/// Updates database table tblCCS_SA_AdherenceState based on data provided within DataTable passed
		/// </summary>
		public static void Update_tblCCS_SA_AdherenceState(System.Data.DataTable table)
		{
			// The adapter and its connection are created together and released together at the end
			// of this call.
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_SA_AdherenceStateAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				// Delegates to the adapter overload, so the saving behaviour is the same whichever
				// Update overload is used.
				Update_tblCCS_SA_AdherenceState(table, adapter);
			}

		}

		/// <summary>
		/// Updates database table tblCCS_SA_AdherenceState within an exisitng connection
		/// and transaction. Data is based on data provided within DataTable passed
		/// </summary>
		public static void Update_tblCCS_SA_AdherenceState(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			// The adapter is rebuilt for each call, with the caller's connection and transaction
			// attached to its commands.
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_SA_AdherenceStateAdapter(connection, transaction);
			// The caller controls commit and rollback, so a batch of states can be saved together
			// with rows from the related tables in one transaction.
			Update_tblCCS_SA_AdherenceState(table, adapter);
		}

		/// <summary>
		/// Updates database table tblCCS_SA_AdherenceState using an existing SqlDataAdapter.
		/// Data is based on data provided within DataTable passed
		/// </summary>
		public static void Update_tblCCS_SA_AdherenceState(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
		{
			// Rows are accepted one by one as they are saved. After a failure, the rows that were
			// already written no longer show as changed.
			adapter.Update(table);
		}


		#endregion

		#region tblCCS_SA_BreakTypeAdherenceParameterRelation

		/// <summary>
		/// takes tblCCS_SA_BreakTypeAdherenceParameterRelation adapter.
		/// </summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_SA_BreakTypeAdherenceParameterRelationAdapter()
		{
			// Opens no connection. The single-argument Update overload disposes this connection
			// once the save is done.
			return Get_tblCCS_SA_BreakTypeAdherenceParameterRelationAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// Takes tblCCS_SA_BreakTypeAdherenceParameterRelation adapter object using
		/// an existing connection.
		/// </summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_SA_BreakTypeAdherenceParameterRelationAdapter(System.Data.SqlClient.SqlConnection connection)
		{
			// The null transaction leaves the commands free of any transaction, which needs a
			// connection with no local transaction pending.
			return Get_tblCCS_SA_BreakTypeAdherenceParameterRelationAdapter(connection, null);
		}

		/// <summary>
		/// Takes tblCCS_SA_BreakTypeAdherenceParameterRelation adapter object using
		///  an existing connection and transaction .
		/// </summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_SA_BreakTypeAdherenceParameterRelationAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			// This table has the same pair-key rules as the state-group relation: the upsert makes
			// Added and Modified alike, and editing an ID replaces the old pair with the new one.
			System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
			// The four commands start empty and each gets its text, connection, transaction and
			// parameters below.
			adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
			adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
			adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
			adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();

			//select isntructions
			adapter.SelectCommand.CommandText = "SELECT [BreakTypeID], [AdherenceParameterID] FROM tblCCS_SA_BreakTypeAdherenceParameterRelation";
			// The SELECT lists BreakTypeID first while the WHERE clauses test AdherenceParameterID
			// first. The order does not matter, because columns and parameters are matched by
			// name.
			adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;

			//insert instructions
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [AdherenceParameterID] , [BreakTypeID] FROM [tblCCS_SA_BreakTypeAdherenceParameterRelation] WHERE [AdherenceParameterID] = @AdherenceParameterID AND [BreakTypeID] = @BreakTypeID)"
				+ " UPDATE [tblCCS_SA_BreakTypeAdherenceParameterRelation]"
				+ " SET [BreakTypeID] = @BreakTypeID, [AdherenceParameterID] = @AdherenceParameterID"
				+ " WHERE [AdherenceParameterID] = @AdherenceParameterID AND [BreakTypeID] = @BreakTypeID"
				+ " ELSE"
				+ " INSERT INTO [tblCCS_SA_BreakTypeAdherenceParameterRelation] ([BreakTypeID], [AdherenceParameterID]) VALUES (@BreakTypeID, @AdherenceParameterID);";
			// As with the other pair tables, the IF EXISTS branch sets both columns to the values
			// it just matched on, so an existing pair is rewritten unchanged and counted as one
			// affected row.
			adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// SqlClient binds parameters by name, so the order in which they are added does not
			// have to follow their order in the SQL text.
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BreakTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "BreakTypeID"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceParameterID"));

			//update instructions
			adapter.UpdateCommand.CommandText = "DELETE FROM [tblCCS_SA_BreakTypeAdherenceParameterRelation] WHERE [AdherenceParameterID] = @Original_AdherenceParameterID AND [BreakTypeID] = @Original_BreakTypeID AND NOT ([AdherenceParameterID] = @AdherenceParameterID AND [BreakTypeID] = @BreakTypeID); IF EXISTS(SELECT [AdherenceParameterID] , [BreakTypeID] FROM [tblCCS_SA_BreakTypeAdherenceParameterRelation] WHERE [AdherenceParameterID] = @AdherenceParameterID AND [BreakTypeID] = @BreakTypeID)"
				+ " UPDATE [tblCCS_SA_BreakTypeAdherenceParameterRelation]"
				+ " SET [BreakTypeID] = @BreakTypeID, [AdherenceParameterID] = @AdherenceParameterID"
				+ " WHERE [AdherenceParameterID] = @AdherenceParameterID AND [BreakTypeID] = @BreakTypeID"
				+ " ELSE"
					+ " INSERT INTO [tblCCS_SA_BreakTypeAdherenceParameterRelation] ([BreakTypeID], [AdherenceParameterID]) VALUES (@BreakTypeID, @AdherenceParameterID);";
			// Example: a row changed from (B1,A1) to (B2,A1) deletes (B1,A1) through the Original
			// parameters, then upserts (B2,A1). The old pair must be removed first, or both pairs
			// would stay in the table.
			adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			// These Current-value parameters address the new pair in the NOT guard and in the
			// upsert.
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BreakTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "BreakTypeID"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceParameterID"));
			// The Original-value pair is used only by the leading DELETE. Without it the edit
			// would add the new pair and leave the old one stored.
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceParameterID")).SourceVersion = System.Data.DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_BreakTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "BreakTypeID")).SourceVersion = System.Data.DataRowVersion.Original;

			//delete instructions
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_SA_BreakTypeAdherenceParameterRelation] WHERE [AdherenceParameterID] = @AdherenceParameterID AND [BreakTypeID] = @BreakTypeID";
			// Deletes match on both IDs. For Deleted rows the adapter reads the parameter values
			// from the Original version.
			adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			// A pair that no longer exists matches no rows here, and the adapter then reports a
			// concurrency failure for that row.
			adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceParameterID"));
			adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BreakTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "BreakTypeID"));

			// The same adapter can be passed to the adapter overload of the update method for
			// several tables of changes.
			return adapter;
		}

		/// <summary>
		/// Updates database table tblCCS_SA_BreakTypeAdherenceParameterRelation based on data provided within DataTable passed
		/// </summary>
		public static void Update_tblCCS_SA_BreakTypeAdherenceParameterRelation(System.Data.DataTable table)
		{
			// This path owns both adapter and connection, releasing them when the save ends or
			// throws.
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_SA_BreakTypeAdherenceParameterRelationAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				// Control passes to the adapter overload, where the single Update call sends each
				// changed row to its command.
				Update_tblCCS_SA_BreakTypeAdherenceParameterRelation(table, adapter);
			}

		}

		/// <summary>
		/// Updates database table tblCCS_SA_BreakTypeAdherenceParameterRelation within an exisitng connection
		/// and transaction. Data is based on data provided within DataTable passed
		/// </summary>
		public static void Update_tblCCS_SA_BreakTypeAdherenceParameterRelation(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			// Every command gets the caller's transaction, so the pair delete and the following
			// upsert commit or roll back together.
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_SA_BreakTypeAdherenceParameterRelationAdapter(connection, transaction);
			// The adapter is left for garbage collection. The caller's connection stays open for
			// further work in the same transaction.
			Update_tblCCS_SA_BreakTypeAdherenceParameterRelation(table, adapter);
		}

		/// <summary>
		/// Updates database table tblCCS_SA_BreakTypeAdherenceParameterRelation using an existing SqlDataAdapter.
		/// Data is based on data provided within DataTable passed
		/// </summary>
		public static void Update_tblCCS_SA_BreakTypeAdherenceParameterRelation(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
		{
			// Added, Modified and Deleted rows go to the three commands in the order the rows
			// appear in the table.
			adapter.Update(table);
		}


		#endregion

		#region tblCCS_SA_JobTypeAdherenceParameterRelation

		/// <summary>
		/// takes tblCCS_SA_JobTypeAdherenceParameterRelation adapter.
		/// </summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_SA_JobTypeAdherenceParameterRelationAdapter()
		{
			// Same pattern as the other parameterless factories: a fresh, unopened connection that
			// the caller must dispose.
			return Get_tblCCS_SA_JobTypeAdherenceParameterRelationAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// Takes tblCCS_SA_JobTypeAdherenceParameterRelation adapter object using
		/// an existing connection.
		/// </summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_SA_JobTypeAdherenceParameterRelationAdapter(System.Data.SqlClient.SqlConnection connection)
		{
			// No transaction is attached, so every statement commits on its own as soon as it
			// runs.
			return Get_tblCCS_SA_JobTypeAdherenceParameterRelationAdapter(connection, null);
		}

		/// <summary>
		/// Takes tblCCS_SA_JobTypeAdherenceParameterRelation adapter object using
		///  an existing connection and transaction .
		/// </summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_SA_JobTypeAdherenceParameterRelationAdapter(System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			// JobTypeID and AdherenceParameterID together form the row's identity for every
			// command built here.
			System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter();
			adapter.SelectCommand = new System.Data.SqlClient.SqlCommand();
			adapter.InsertCommand = new System.Data.SqlClient.SqlCommand();
			adapter.UpdateCommand = new System.Data.SqlClient.SqlCommand();
			adapter.DeleteCommand = new System.Data.SqlClient.SqlCommand();

			//select isntructions
			adapter.SelectCommand.CommandText = "SELECT [JobTypeID], [AdherenceParameterID] FROM tblCCS_SA_JobTypeAdherenceParameterRelation";
			// Fill creates the JobTypeID and AdherenceParameterID columns that the parameters
			// below read by name.
			adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;

			//insert instructions
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [JobTypeID] , [AdherenceParameterID] FROM [tblCCS_SA_JobTypeAdherenceParameterRelation] WHERE [JobTypeID] = @JobTypeID AND [AdherenceParameterID] = @AdherenceParameterID)"
				+ " UPDATE [tblCCS_SA_JobTypeAdherenceParameterRelation]"
				+ " SET [JobTypeID] = @JobTypeID, [AdherenceParameterID] = @AdherenceParameterID"
				+ " WHERE [JobTypeID] = @JobTypeID AND [AdherenceParameterID] = @AdherenceParameterID"
				+ " ELSE"
				+ " INSERT INTO [tblCCS_SA_JobTypeAdherenceParameterRelation] ([JobTypeID], [AdherenceParameterID]) VALUES (@JobTypeID, @AdherenceParameterID);";
			// An Added pair that is already stored is rewritten in place rather than rejected, so
			// duplicate Added rows in one table save without error.
			adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// Insert parameters always read the row's Current values.
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@JobTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "JobTypeID"));
			adapter.InsertCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceParameterID"));

			//update instructions
			adapter.UpdateCommand.CommandText = "DELETE FROM [tblCCS_SA_JobTypeAdherenceParameterRelation] WHERE [JobTypeID] = @Original_JobTypeID AND [AdherenceParameterID] = @Original_AdherenceParameterID AND NOT ([JobTypeID] = @JobTypeID AND [AdherenceParameterID] = @AdherenceParameterID); IF EXISTS(SELECT [JobTypeID] , [AdherenceParameterID] FROM [tblCCS_SA_JobTypeAdherenceParameterRelation] WHERE [JobTypeID] = @JobTypeID AND [AdherenceParameterID] = @AdherenceParameterID)"
				+ " UPDATE [tblCCS_SA_JobTypeAdherenceParameterRelation]"
				+ " SET [JobTypeID] = @JobTypeID, [AdherenceParameterID] = @AdherenceParameterID"
				+ " WHERE [JobTypeID] = @JobTypeID AND [AdherenceParameterID] = @AdherenceParameterID"
				+ " ELSE"
					+ " INSERT INTO [tblCCS_SA_JobTypeAdherenceParameterRelation] ([JobTypeID], [AdherenceParameterID]) VALUES (@JobTypeID, @AdherenceParameterID);";
			// Example: (J1,P1) edited to (J1,P2) where (J1,P2) already exists. The DELETE drops
			// (J1,P1) and the UPDATE rewrites (J1,P2), so the table ends with one row for that
			// pair, not two.
			adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			// Current-value parameters for the new pair, used in the NOT guard, the IF EXISTS test
			// and the upsert.
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@JobTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "JobTypeID"));
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceParameterID"));
			// Original-value parameters name the pair as it was loaded, so a changed pair can be
			// found and removed before the new one is written.
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_JobTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "JobTypeID")).SourceVersion = System.Data.DataRowVersion.Original;
			adapter.UpdateCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceParameterID")).SourceVersion = System.Data.DataRowVersion.Original;

			//delete instructions
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblCCS_SA_JobTypeAdherenceParameterRelation] WHERE [JobTypeID] = @JobTypeID AND [AdherenceParameterID] = @AdherenceParameterID";
			// The delete text holds no NOT guard or upsert. It removes at most the one row that
			// matches both IDs.
			adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			// For Deleted rows these parameters take the row's Original values, which are the pair
			// as it was loaded or last accepted.
			adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@JobTypeID", System.Data.SqlDbType.UniqueIdentifier, 16, "JobTypeID"));
			adapter.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier, 16, "AdherenceParameterID"));

			// The adapter returned here is used unchanged by the three update overloads below.
			return adapter;
		}

		/// <summary>
		/// Updates database table tblCCS_SA_JobTypeAdherenceParameterRelation based on data provided within DataTable passed
		/// </summary>
		public static void Update_tblCCS_SA_JobTypeAdherenceParameterRelation(System.Data.DataTable table)
		{
			// The connection built by the parameterless factory is released here after the save,
			// even if Update throws.
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_SA_JobTypeAdherenceParameterRelationAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				// Saving goes through the adapter overload, so every path writes the rows the same
				// way.
				Update_tblCCS_SA_JobTypeAdherenceParameterRelation(table, adapter);
			}

		}

		/// <summary>
		/// Updates database table tblCCS_SA_JobTypeAdherenceParameterRelation within an exisitng connection
		/// and transaction. Data is based on data provided within DataTable passed
		/// </summary>
		public static void Update_tblCCS_SA_JobTypeAdherenceParameterRelation(System.Data.DataTable table, System.Data.SqlClient.SqlConnection connection, System.Data.SqlClient.SqlTransaction transaction)
		{
			// The caller supplies an open connection with its transaction; a new adapter is
			// attached to both for this one save.
			System.Data.SqlClient.SqlDataAdapter adapter = Get_tblCCS_SA_JobTypeAdherenceParameterRelationAdapter(connection, transaction);
			// The caller decides whether to commit, so job-type pairs can be saved atomically with
			// the other relation tables.
			Update_tblCCS_SA_JobTypeAdherenceParameterRelation(table, adapter);
		}

		/// <summary>
		/// Updates database table tblCCS_SA_JobTypeAdherenceParameterRelation using an existing SqlDataAdapter.
		/// Data is based on data provided within DataTable passed
		/// </summary>
		public static void Update_tblCCS_SA_JobTypeAdherenceParameterRelation(System.Data.DataTable table, System.Data.SqlClient.SqlDataAdapter adapter)
		{
			// Each row is accepted after it is saved, so the same DataTable can be passed again
			// and only later edits are sent.
			adapter.Update(table);
		}

		#endregion

		#region tblCCS_SA_ShiftTypeAdherenceParameterRelation

		/// <summary>
		/// takes tblCCS_SA_ShiftTypeAdherenceParameterRelation adapter.
		/// </summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_SA_ShiftTypeAdherenceParameterRelationAdapter()
		{
			// Builds its own unopened connection from ConnectionUtilty and hands it, with no
			// transaction, to the two-argument factory.
			return Get_tblCCS_SA_ShiftTypeAdherenceParameterRelationAdapter(new System.Data.SqlClient.SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// Takes tblCCS_SA_ShiftTypeAdherenceParameterRelation adapter object using
		/// an existing connection.
		/// </summary>
		public static System.Data.SqlClient.SqlDataAdapter Get_tblCCS_SA_ShiftTypeAdherenceParameterRelationAdapter(System.Data.SqlClient.SqlConnection connection)
		{
			// Passes a null transaction, so the commands of the adapter returned here run outside
			// any transaction on the given connection.
			return Get_tblCCS_SA_ShiftTypeAdherenceParameterRelationAdapter(connection, null);
		}

		#endregion
    }
}
