/*
 * Builds SqlDataAdapter objects that read and write whole rows of several configuration tables,
 * and pushes DataTable changes back through them. For each table, the zero- and one-argument
 * factories fall through to the connection-and-transaction factory, which gives all four commands
 * the same connection and transaction. The insert and update commands share one statement that
 * upserts on Pkey. Of the Update overloads, the table-only one builds and disposes its own adapter
 * and connection, the connection-and-transaction one leaves their lifetime to the caller, and both
 * end in the adapter overload, which runs adapter.Update.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;


namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        /// <summary>
        /// Every command gets the same connection and transaction, so a caller's transaction covers
        /// reads and writes alike. A null transaction leaves the commands unenlisted. When a
        /// transaction is passed, the connection must be the one it was begun on and must be open,
        /// or SqlCommand throws when the command runs.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_SmsProviderAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();
            // There is no WHERE clause, so a Fill through this adapter loads every row of the
            // table. The column names selected here are the source columns that the parameters
            // below bind to.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [ProviderInfo], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSIte] FROM tblConfig_SmsProvider";
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.Transaction = transaction;
            // The insert text is the same upsert as the update text. An Added row whose Pkey
            // already exists overwrites that row, and a Modified row whose Pkey has since been
            // deleted is inserted again. Only Pkey is compared, so the last write wins. Either
            // branch reports one affected row, so Update raises no DBConcurrencyException for
            // these rows.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_SmsProvider] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_SmsProvider] SET [Name] = @Name, [ProviderInfo] = @ProviderInfo, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSIte] = @FKSIte WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_SmsProvider] ([Pkey], [Name], [ProviderInfo], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSIte]) VALUES (@Pkey, @Name, @ProviderInfo, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSIte);";
            adapter.InsertCommand.CommandType = CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            adapter.InsertCommand.Transaction = transaction;
            // The fourth argument names the DataTable column that Update reads the row's value
            // from, so it must match a column in the table being saved.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
            // For variable-length types, SqlParameter sends at most Size characters. A
            // 4100-character ProviderInfo goes to the server as its first 4000 characters.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ProviderInfo", SqlDbType.VarChar, 4000, "ProviderInfo"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSIte", SqlDbType.UniqueIdentifier, 16, "FKSIte"));
            // This text is identical to the insert text. Adding or renaming a column means editing
            // the SELECT, both command texts and both parameter lists together.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_SmsProvider] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_SmsProvider] SET [Name] = @Name, [ProviderInfo] = @ProviderInfo, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSIte] = @FKSIte WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_SmsProvider] ([Pkey], [Name], [ProviderInfo], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSIte]) VALUES (@Pkey, @Name, @ProviderInfo, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSIte);";
            adapter.UpdateCommand.CommandType = CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            adapter.UpdateCommand.Transaction = transaction;
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, "Name"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ProviderInfo", SqlDbType.VarChar, 4000, "ProviderInfo"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSIte", SqlDbType.UniqueIdentifier, 16, "FKSIte"));
            // Deletes match on Pkey alone. If the row is already gone, the statement affects zero
            // rows and adapter.Update throws DBConcurrencyException for that row.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_SmsProvider] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return adapter;
        }
        /// <summary>
        /// Without a caller transaction, each statement commits on its own. A failure partway
        /// through therefore leaves earlier rows saved in the database, with AcceptChanges already
        /// applied to them.
        /// </summary>
        public static void Update_tblConfig_SmsProvider(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblConfig_SmsProviderAdapter();
            // The nested using blocks dispose the adapter first and then the connection.
            // adapter.Update opens a closed connection itself and closes it afterwards, so no
            // explicit Open is needed here.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                Update_tblConfig_SmsProvider(table, adapter);
            }
        }
        /// <summary>
        /// The caller owns the connection and the transaction, so nothing is disposed here.
        /// Committing or rolling back after the call is the caller's job, which lets several tables
        /// be saved as one unit.
        /// </summary>
        public static void Update_tblConfig_SmsProvider(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter adapter = Get_tblConfig_SmsProviderAdapter(connection, transaction);
            Update_tblConfig_SmsProvider(table, adapter);
        }
        /// <summary>
        /// adapter.Update walks the rows by RowState: Added rows go to InsertCommand, Modified rows
        /// to UpdateCommand and Deleted rows to DeleteCommand, while Unchanged rows are skipped.
        /// Each row that succeeds gets AcceptChanges. For example, 2 Added, 1 Modified and 1
        /// Deleted row run three upserts and one delete; the returned count of 4 is discarded.
        /// </summary>
        public static void Update_tblConfig_SmsProvider(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }
        /// <summary>
        /// A new SqlConnection is built from ConnectionUtilty.GetConnectionString() and used
        /// without a transaction. Whoever calls this overload must dispose both the adapter and
        /// that connection, as the table-only Update does.
        /// </summary>
        public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_SX200Adapter() {
			return Get_tblEnterpriseConfig_Node_Attributes_SX200Adapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), ((SqlTransaction)(null)));
		}
		
		/// <summary>
		/// Passes a null transaction, so the commands run on the given connection without
		/// enlisting.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_SX200Adapter(SqlConnection connection) {
			return Get_tblEnterpriseConfig_Node_Attributes_SX200Adapter(connection, ((SqlTransaction)(null)));
		}
		
		/// <summary>
		/// Has the same shape as the SMS provider factory, covering Pkey plus 18 further columns.
		/// Every command shares the connection and transaction passed in.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_SX200Adapter(SqlConnection connection, SqlTransaction transaction) {
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
			// Loads every row, with no filter. The selected names are the source columns the
			// parameters below rely on.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [IsMDREnabled], [SMDRComportSettings], [FKNode], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [CalcRingState], [TrafficComportSettings], [ClusterID], [Is24HourClockFormat], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterpriseConfig_Node_Attributes_SX200";
			adapter.SelectCommand.CommandType=CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction=transaction;
			// This is the same Pkey-keyed upsert as the update text, so Added and Modified rows
			// take the same path and overwrite without comparing original values.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_Attributes_SX200] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_Attributes_SX200] SET [IsMDREnabled] = @IsMDREnabled, [SMDRComportSettings] = @SMDRComportSettings, [FKNode] = @FKNode, [RunSimulationForThisManyPBXDays] = @RunSimulationForThisManyPBXDays, [RunSimulationSpeedAtThisMultiplier] = @RunSimulationSpeedAtThisMultiplier, [RunSimulationStartTime] = @RunSimulationStartTime, [RunSimulationEndTime] = @RunSimulationEndTime, [RunInSimulationMode] = @RunInSimulationMode, [CalcRingState] = @CalcRingState, [TrafficComportSettings] = @TrafficComportSettings, [ClusterID] = @ClusterID, [Is24HourClockFormat] = @Is24HourClockFormat, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_Attributes_SX200] ([Pkey], [IsMDREnabled], [SMDRComportSettings], [FKNode], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [CalcRingState], [TrafficComportSettings], [ClusterID], [Is24HourClockFormat], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @IsMDREnabled, @SMDRComportSettings, @FKNode, @RunSimulationForThisManyPBXDays, @RunSimulationSpeedAtThisMultiplier, @RunSimulationStartTime, @RunSimulationEndTime, @RunInSimulationMode, @CalcRingState, @TrafficComportSettings, @ClusterID, @Is24HourClockFormat, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType=CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction=transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// For fixed-size types such as Bit and Int, the size argument limits nothing. A null
			// in the DataTable column is sent as a database NULL.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsMDREnabled", SqlDbType.Bit, 1, "IsMDREnabled"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SMDRComportSettings", SqlDbType.NVarChar, 250, "SMDRComportSettings"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationForThisManyPBXDays", SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationSpeedAtThisMultiplier", SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationStartTime", SqlDbType.Int, 4, "RunSimulationStartTime"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@RunSimulationEndTime", SqlDbType.Int, 4, "RunSimulationEndTime"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@RunInSimulationMode", SqlDbType.Bit, 1, "RunInSimulationMode"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CalcRingState", SqlDbType.Bit, 1, "CalcRingState"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@TrafficComportSettings", SqlDbType.NVarChar, 250, "TrafficComportSettings"));
			// Because ClusterID is capped at 7 characters, a 9-character value is sent as its
			// first 7.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ClusterID", SqlDbType.NVarChar, 7, "ClusterID"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Is24HourClockFormat", SqlDbType.Bit, 1, "Is24HourClockFormat"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// This text is identical to the insert text and must stay in step with it, with the
			// SELECT, and with both parameter lists.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_Attributes_SX200] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_Attributes_SX200] SET [IsMDREnabled] = @IsMDREnabled, [SMDRComportSettings] = @SMDRComportSettings, [FKNode] = @FKNode, [RunSimulationForThisManyPBXDays] = @RunSimulationForThisManyPBXDays, [RunSimulationSpeedAtThisMultiplier] = @RunSimulationSpeedAtThisMultiplier, [RunSimulationStartTime] = @RunSimulationStartTime, [RunSimulationEndTime] = @RunSimulationEndTime, [RunInSimulationMode] = @RunInSimulationMode, [CalcRingState] = @CalcRingState, [TrafficComportSettings] = @TrafficComportSettings, [ClusterID] = @ClusterID, [Is24HourClockFormat] = @Is24HourClockFormat, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_Attributes_SX200] ([Pkey], [IsMDREnabled], [SMDRComportSettings], [FKNode], [RunSimulationForThisManyPBXDays], [RunSimulationSpeedAtThisMultiplier], [RunSimulationStartTime], [RunSimulationEndTime], [RunInSimulationMode], [CalcRingState], [TrafficComportSettings], [ClusterID], [Is24HourClockFormat], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @IsMDREnabled, @SMDRComportSettings, @FKNode, @RunSimulationForThisManyPBXDays, @RunSimulationSpeedAtThisMultiplier, @RunSimulationStartTime, @RunSimulationEndTime, @RunInSimulationMode, @CalcRingState, @TrafficComportSettings, @ClusterID, @Is24HourClockFormat, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType=CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction=transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsMDREnabled", SqlDbType.Bit, 1, "IsMDREnabled"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SMDRComportSettings", SqlDbType.NVarChar, 250, "SMDRComportSettings"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationForThisManyPBXDays", SqlDbType.Int, 4, "RunSimulationForThisManyPBXDays"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationSpeedAtThisMultiplier", SqlDbType.Int, 4, "RunSimulationSpeedAtThisMultiplier"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationStartTime", SqlDbType.Int, 4, "RunSimulationStartTime"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunSimulationEndTime", SqlDbType.Int, 4, "RunSimulationEndTime"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RunInSimulationMode", SqlDbType.Bit, 1, "RunInSimulationMode"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CalcRingState", SqlDbType.Bit, 1, "CalcRingState"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TrafficComportSettings", SqlDbType.NVarChar, 250, "TrafficComportSettings"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ClusterID", SqlDbType.NVarChar, 7, "ClusterID"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Is24HourClockFormat", SqlDbType.Bit, 1, "Is24HourClockFormat"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// A missing Pkey makes this affect zero rows, which Update reports as a
			// DBConcurrencyException.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblEnterpriseConfig_Node_Attributes_SX200] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType=CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction=transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			return adapter;
		}
		
		/// <summary>
		/// Builds a self-contained adapter on a fresh connection, saves the table, and disposes
		/// both. Rows are committed one statement at a time, with no enclosing transaction.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_Attributes_SX200(DataTable table) {
			SqlDataAdapter adapter = Get_tblEnterpriseConfig_Node_Attributes_SX200Adapter();
			// The factory set this one connection on all four commands, so disposing it here
			// closes the connection the writes ran on.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblEnterpriseConfig_Node_Attributes_SX200(table, adapter);
			}
		}

		/// <summary>
		/// Leaves the connection and transaction open for the caller to commit or roll back, so
		/// this save can join others in one transaction.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_Attributes_SX200(DataTable table, SqlConnection connection, SqlTransaction transaction) {
			SqlDataAdapter adapter = Get_tblEnterpriseConfig_Node_Attributes_SX200Adapter(connection, transaction) ;
			Update_tblEnterpriseConfig_Node_Attributes_SX200(table, adapter);
		}
		
		/// <summary>
		/// Dispatches each changed row by RowState to the upsert or delete command. The number of
		/// affected rows is discarded.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_Attributes_SX200(DataTable table, SqlDataAdapter adapter) {
			adapter.Update(table);
		}

		/// <summary>
		/// Opens nothing itself: a new, closed SqlConnection from
		/// ConnectionUtilty.GetConnectionString() is handed on with a null transaction, and the
		/// caller must dispose both the adapter and that connection.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_SX2000ACDAdapter() {
			return Get_tblEnterpriseConfig_Node_Attributes_SX2000ACDAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), ((SqlTransaction)(null)));
		}

		/// <summary>
		/// Supplies a null transaction so the commands use the given connection without enlisting.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_SX2000ACDAdapter(SqlConnection connection) {
			return Get_tblEnterpriseConfig_Node_Attributes_SX2000ACDAdapter(connection, ((SqlTransaction)(null)));
		}
	}
}
