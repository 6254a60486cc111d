/*
 * Builds and runs ADO.NET data adapters that keep a DataTable in step with the tblConfig_COS
 * table, and offers entry points for a tblConfig_Country adapter. Get_tblConfig_COSAdapter wires
 * select, insert, update and delete commands to one connection and one transaction supplied by the
 * caller. The Update_tblConfig_COS overloads all end in a single adapter.Update call. One takes a
 * ready adapter, one builds an adapter on the caller's connection and transaction, and one gets an
 * adapter from the parameterless factory and disposes it afterwards. The insert and update
 * commands run the same SQL, which checks for Pkey first, so every save of an added or edited row
 * is an upsert keyed on Pkey.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
		/// <summary>
		/// Returns an adapter whose four commands share the given connection and transaction, so
		/// one Update call runs every row's statement inside that transaction. The connection is
		/// neither opened nor disposed here, so it stays the caller's to manage. With a null
		/// transaction each statement commits on its own. SqlClient rejects that when the commands
		/// run if the connection already has a local transaction pending.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_COSAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// All four command objects are created first, so the lines below can configure them
			// through the adapter's properties.
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
			// The select has no WHERE clause, so Fill reads every row. Fill names the DataTable
			// columns after this list, and the parameters below find their values by those names.
			// Renaming a column here without also renaming its parameter source column stops that
			// value from being saved.
			adapter.SelectCommand.CommandText = @"SELECT [Pkey], [Name], [Comment], [FKNode], [HCI_CTI_TAPI_Call_Control_Allowed], [HCI_CTI_TAPI_Monitor_Allowed], [SMDRExternal], [SMDRInternal], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [SinglePresenceControl], [ThirdPartyPresenceControl], [NoPresenceControl], [CallForwardDelaySeconds], [CallForwardNoAnswerTimerSeconds], [MessageWaiting], [MessageWaitingAudibleToneNotification], [DoNotDisbturb], [DoNotDisbturbPermanent], [PublicNetworkAccessViaDpnss], [SuppressSimulatedCallConnectMessageAfterIsdnProgress], [RecordedAnnouncementDevice], [DefaultType], [AcceptHotDeskLogin], [VoiceMailPort], [MessageLengthTimerSeconds], [ExpectedOffHookTimerSeconds], [ExternalHotDeskUserAnswerConfirmation], [WorkTimerSeconds] FROM tblConfig_COS";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// The SQL is an upsert. If a row with @Pkey exists it is updated in place, otherwise a
			// new row is inserted. For example, an Added DataRow whose Pkey some other process has
			// already saved overwrites that stored row instead of failing on a duplicate key.
			// Either branch writes the row for @Pkey, so an added row does not come back from the
			// adapter as zero rows affected.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_COS] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_COS] SET [Name] = @Name, [Comment] = @Comment, [FKNode] = @FKNode, [HCI_CTI_TAPI_Call_Control_Allowed] = @HCI_CTI_TAPI_Call_Control_Allowed, [HCI_CTI_TAPI_Monitor_Allowed] = @HCI_CTI_TAPI_Monitor_Allowed, [SMDRExternal] = @SMDRExternal, [SMDRInternal] = @SMDRInternal, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [SinglePresenceControl] = @SinglePresenceControl, [ThirdPartyPresenceControl] = @ThirdPartyPresenceControl, [NoPresenceControl] = @NoPresenceControl, [CallForwardDelaySeconds] = @CallForwardDelaySeconds, [CallForwardNoAnswerTimerSeconds] = @CallForwardNoAnswerTimerSeconds, [MessageWaiting] = @MessageWaiting, [MessageWaitingAudibleToneNotification] = @MessageWaitingAudibleToneNotification, [DoNotDisbturb] = @DoNotDisbturb, [DoNotDisbturbPermanent] = @DoNotDisbturbPermanent, [PublicNetworkAccessViaDpnss] = @PublicNetworkAccessViaDpnss, [SuppressSimulatedCallConnectMessageAfterIsdnProgress] = @SuppressSimulatedCallConnectMessageAfterIsdnProgress, [RecordedAnnouncementDevice] = @RecordedAnnouncementDevice, [DefaultType] = @DefaultType, [AcceptHotDeskLogin] = @AcceptHotDeskLogin, [VoiceMailPort] = @VoiceMailPort, [MessageLengthTimerSeconds] = @MessageLengthTimerSeconds, [ExpectedOffHookTimerSeconds] = @ExpectedOffHookTimerSeconds, [ExternalHotDeskUserAnswerConfirmation] = @ExternalHotDeskUserAnswerConfirmation, [WorkTimerSeconds] = @WorkTimerSeconds WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_COS] ([Pkey], [Name], [Comment], [FKNode], [HCI_CTI_TAPI_Call_Control_Allowed], [HCI_CTI_TAPI_Monitor_Allowed], [SMDRExternal], [SMDRInternal], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [SinglePresenceControl], [ThirdPartyPresenceControl], [NoPresenceControl], [CallForwardDelaySeconds], [CallForwardNoAnswerTimerSeconds], [MessageWaiting], [MessageWaitingAudibleToneNotification], [DoNotDisbturb], [DoNotDisbturbPermanent], [PublicNetworkAccessViaDpnss], [SuppressSimulatedCallConnectMessageAfterIsdnProgress], [RecordedAnnouncementDevice], [DefaultType], [AcceptHotDeskLogin], [VoiceMailPort], [MessageLengthTimerSeconds], [ExpectedOffHookTimerSeconds], [ExternalHotDeskUserAnswerConfirmation], [WorkTimerSeconds]) VALUES (@Pkey, @Name, @Comment, @FKNode, @HCI_CTI_TAPI_Call_Control_Allowed, @HCI_CTI_TAPI_Monitor_Allowed, @SMDRExternal, @SMDRInternal, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @SinglePresenceControl, @ThirdPartyPresenceControl, @NoPresenceControl, @CallForwardDelaySeconds, @CallForwardNoAnswerTimerSeconds, @MessageWaiting, @MessageWaitingAudibleToneNotification, @DoNotDisbturb, @DoNotDisbturbPermanent, @PublicNetworkAccessViaDpnss, @SuppressSimulatedCallConnectMessageAfterIsdnProgress, @RecordedAnnouncementDevice, @DefaultType, @AcceptHotDeskLogin, @VoiceMailPort, @MessageLengthTimerSeconds, @ExpectedOffHookTimerSeconds, @ExternalHotDeskUserAnswerConfirmation, @WorkTimerSeconds);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// The fourth argument names the DataTable column that supplies the value for each row.
			// The third argument is the size sent to the server. Pkey is also the value the
			// existence check in the SQL matches on.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Name goes out as non-Unicode VarChar capped at 50 and Comment as VarChar capped at
			// 255. CreatedBy and ModifiedBy below use Unicode NVarChar capped at 255.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 50, "Name"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Comment", SqlDbType.VarChar, 255, "Comment"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@HCI_CTI_TAPI_Call_Control_Allowed", SqlDbType.Bit, 1, "HCI_CTI_TAPI_Call_Control_Allowed"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@HCI_CTI_TAPI_Monitor_Allowed", SqlDbType.Bit, 1, "HCI_CTI_TAPI_Monitor_Allowed"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SMDRExternal", SqlDbType.Bit, 1, "SMDRExternal"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SMDRInternal", SqlDbType.Bit, 1, "SMDRInternal"));
			// The update branch also sets CreatedOn, CreatedBy and CreatedByClientId. Whatever the
			// DataRow holds for them replaces the stored creation data on every save, so callers
			// must carry the loaded values forward.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SinglePresenceControl", SqlDbType.Bit, 1, "SinglePresenceControl"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ThirdPartyPresenceControl", SqlDbType.Bit, 1, "ThirdPartyPresenceControl"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@NoPresenceControl", SqlDbType.Bit, 1, "NoPresenceControl"));
			// The Seconds and type values pass through as plain ints, with no range check or unit
			// conversion here, so any limits have to be enforced before Update is called.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CallForwardDelaySeconds", SqlDbType.Int, 4, "CallForwardDelaySeconds"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CallForwardNoAnswerTimerSeconds", SqlDbType.Int, 4, "CallForwardNoAnswerTimerSeconds"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@MessageWaiting", SqlDbType.Bit, 1, "MessageWaiting"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@MessageWaitingAudibleToneNotification", SqlDbType.Bit, 1, "MessageWaitingAudibleToneNotification"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DoNotDisbturb", SqlDbType.Bit, 1, "DoNotDisbturb"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DoNotDisbturbPermanent", SqlDbType.Bit, 1, "DoNotDisbturbPermanent"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@PublicNetworkAccessViaDpnss", SqlDbType.Bit, 1, "PublicNetworkAccessViaDpnss"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SuppressSimulatedCallConnectMessageAfterIsdnProgress", SqlDbType.Bit, 1, "SuppressSimulatedCallConnectMessageAfterIsdnProgress"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@RecordedAnnouncementDevice", SqlDbType.Bit, 1, "RecordedAnnouncementDevice"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DefaultType", SqlDbType.Int, 4, "DefaultType"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@AcceptHotDeskLogin", SqlDbType.Bit, 1, "AcceptHotDeskLogin"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@VoiceMailPort", SqlDbType.Bit, 1, "VoiceMailPort"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@MessageLengthTimerSeconds", SqlDbType.Int, 4, "MessageLengthTimerSeconds"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ExpectedOffHookTimerSeconds", SqlDbType.Int, 4, "ExpectedOffHookTimerSeconds"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ExternalHotDeskUserAnswerConfirmation", SqlDbType.Bit, 1, "ExternalHotDeskUserAnswerConfirmation"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@WorkTimerSeconds", SqlDbType.Int, 4, "WorkTimerSeconds"));
			// This is the same upsert text as the insert. A Modified row whose database row has
			// been deleted in the meantime is inserted again rather than reported as a concurrency
			// failure. The WHERE clause matches on Pkey alone, with no comparison of original
			// values.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_COS] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_COS] SET [Name] = @Name, [Comment] = @Comment, [FKNode] = @FKNode, [HCI_CTI_TAPI_Call_Control_Allowed] = @HCI_CTI_TAPI_Call_Control_Allowed, [HCI_CTI_TAPI_Monitor_Allowed] = @HCI_CTI_TAPI_Monitor_Allowed, [SMDRExternal] = @SMDRExternal, [SMDRInternal] = @SMDRInternal, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [SinglePresenceControl] = @SinglePresenceControl, [ThirdPartyPresenceControl] = @ThirdPartyPresenceControl, [NoPresenceControl] = @NoPresenceControl, [CallForwardDelaySeconds] = @CallForwardDelaySeconds, [CallForwardNoAnswerTimerSeconds] = @CallForwardNoAnswerTimerSeconds, [MessageWaiting] = @MessageWaiting, [MessageWaitingAudibleToneNotification] = @MessageWaitingAudibleToneNotification, [DoNotDisbturb] = @DoNotDisbturb, [DoNotDisbturbPermanent] = @DoNotDisbturbPermanent, [PublicNetworkAccessViaDpnss] = @PublicNetworkAccessViaDpnss, [SuppressSimulatedCallConnectMessageAfterIsdnProgress] = @SuppressSimulatedCallConnectMessageAfterIsdnProgress, [RecordedAnnouncementDevice] = @RecordedAnnouncementDevice, [DefaultType] = @DefaultType, [AcceptHotDeskLogin] = @AcceptHotDeskLogin, [VoiceMailPort] = @VoiceMailPort, [MessageLengthTimerSeconds] = @MessageLengthTimerSeconds, [ExpectedOffHookTimerSeconds] = @ExpectedOffHookTimerSeconds, [ExternalHotDeskUserAnswerConfirmation] = @ExternalHotDeskUserAnswerConfirmation, [WorkTimerSeconds] = @WorkTimerSeconds WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_COS] ([Pkey], [Name], [Comment], [FKNode], [HCI_CTI_TAPI_Call_Control_Allowed], [HCI_CTI_TAPI_Monitor_Allowed], [SMDRExternal], [SMDRInternal], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [SinglePresenceControl], [ThirdPartyPresenceControl], [NoPresenceControl], [CallForwardDelaySeconds], [CallForwardNoAnswerTimerSeconds], [MessageWaiting], [MessageWaitingAudibleToneNotification], [DoNotDisbturb], [DoNotDisbturbPermanent], [PublicNetworkAccessViaDpnss], [SuppressSimulatedCallConnectMessageAfterIsdnProgress], [RecordedAnnouncementDevice], [DefaultType], [AcceptHotDeskLogin], [VoiceMailPort], [MessageLengthTimerSeconds], [ExpectedOffHookTimerSeconds], [ExternalHotDeskUserAnswerConfirmation], [WorkTimerSeconds]) VALUES (@Pkey, @Name, @Comment, @FKNode, @HCI_CTI_TAPI_Call_Control_Allowed, @HCI_CTI_TAPI_Monitor_Allowed, @SMDRExternal, @SMDRInternal, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @SinglePresenceControl, @ThirdPartyPresenceControl, @NoPresenceControl, @CallForwardDelaySeconds, @CallForwardNoAnswerTimerSeconds, @MessageWaiting, @MessageWaitingAudibleToneNotification, @DoNotDisbturb, @DoNotDisbturbPermanent, @PublicNetworkAccessViaDpnss, @SuppressSimulatedCallConnectMessageAfterIsdnProgress, @RecordedAnnouncementDevice, @DefaultType, @AcceptHotDeskLogin, @VoiceMailPort, @MessageLengthTimerSeconds, @ExpectedOffHookTimerSeconds, @ExternalHotDeskUserAnswerConfirmation, @WorkTimerSeconds);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			// These parameters mirror the insert list name for name. When adding a column, extend
			// the select list, both SQL texts and both parameter lists together. SQL Server
			// rejects a batch that uses a variable with no matching parameter, and a parameter the
			// SQL never mentions is simply not written.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 50, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Comment", SqlDbType.VarChar, 255, "Comment"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@HCI_CTI_TAPI_Call_Control_Allowed", SqlDbType.Bit, 1, "HCI_CTI_TAPI_Call_Control_Allowed"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@HCI_CTI_TAPI_Monitor_Allowed", SqlDbType.Bit, 1, "HCI_CTI_TAPI_Monitor_Allowed"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SMDRExternal", SqlDbType.Bit, 1, "SMDRExternal"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SMDRInternal", SqlDbType.Bit, 1, "SMDRInternal"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SinglePresenceControl", SqlDbType.Bit, 1, "SinglePresenceControl"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ThirdPartyPresenceControl", SqlDbType.Bit, 1, "ThirdPartyPresenceControl"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@NoPresenceControl", SqlDbType.Bit, 1, "NoPresenceControl"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CallForwardDelaySeconds", SqlDbType.Int, 4, "CallForwardDelaySeconds"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CallForwardNoAnswerTimerSeconds", SqlDbType.Int, 4, "CallForwardNoAnswerTimerSeconds"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MessageWaiting", SqlDbType.Bit, 1, "MessageWaiting"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MessageWaitingAudibleToneNotification", SqlDbType.Bit, 1, "MessageWaitingAudibleToneNotification"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DoNotDisbturb", SqlDbType.Bit, 1, "DoNotDisbturb"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DoNotDisbturbPermanent", SqlDbType.Bit, 1, "DoNotDisbturbPermanent"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PublicNetworkAccessViaDpnss", SqlDbType.Bit, 1, "PublicNetworkAccessViaDpnss"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SuppressSimulatedCallConnectMessageAfterIsdnProgress", SqlDbType.Bit, 1, "SuppressSimulatedCallConnectMessageAfterIsdnProgress"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RecordedAnnouncementDevice", SqlDbType.Bit, 1, "RecordedAnnouncementDevice"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DefaultType", SqlDbType.Int, 4, "DefaultType"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AcceptHotDeskLogin", SqlDbType.Bit, 1, "AcceptHotDeskLogin"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@VoiceMailPort", SqlDbType.Bit, 1, "VoiceMailPort"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MessageLengthTimerSeconds", SqlDbType.Int, 4, "MessageLengthTimerSeconds"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ExpectedOffHookTimerSeconds", SqlDbType.Int, 4, "ExpectedOffHookTimerSeconds"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ExternalHotDeskUserAnswerConfirmation", SqlDbType.Bit, 1, "ExternalHotDeskUserAnswerConfirmation"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@WorkTimerSeconds", SqlDbType.Int, 4, "WorkTimerSeconds"));
			// The delete matches on Pkey only. If no row matches, it affects zero rows, and
			// adapter.Update then throws DBConcurrencyException unless ContinueUpdateOnError is
			// set on the adapter.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_COS] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			// The delete needs only the key, so Pkey is its one parameter.
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// Nothing runs against the database until the caller uses the adapter in Fill or
			// Update.
			return adapter;
		}
		/// <summary>
		/// This overload manages its own resources. It takes an adapter from the parameterless
		/// factory, saves the table with it and then disposes both the adapter and that adapter's
		/// select connection.
		/// </summary>
		public static void Update_tblConfig_COS(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_COSAdapter();
			// The using blocks are nested, so the adapter is disposed first and the select
			// command's connection last. When all the commands share one connection, as the
			// two-argument factory sets up, this single disposal releases it for all of them.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				// adapter.Update opens a closed connection itself and closes it again afterwards,
				// so no explicit Open is needed here.
				Update_tblConfig_COS(table, adapter);
			}
		}
		/// <summary>
		/// Saves inside the caller's transaction. Nothing here commits, rolls back or disposes, so
		/// the caller decides whether the changes persist and must close the connection.
		/// </summary>
		public static void Update_tblConfig_COS(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			// This adapter lives only for this call and its commands use the caller's connection.
			SqlDataAdapter adapter = Get_tblConfig_COSAdapter(connection, transaction);
			Update_tblConfig_COS(table, adapter);
		}
		/// <summary>
		/// All the overloads finish here. A caller that already holds a configured adapter, for
		/// example one bound to a transaction, can call this directly.
		/// </summary>
		public static void Update_tblConfig_COS(DataTable table, SqlDataAdapter adapter)
		{
			// Update sends one statement per changed row: Added rows go to InsertCommand, Modified
			// rows to UpdateCommand and Deleted rows to DeleteCommand. Unchanged rows are skipped.
			// Each row that succeeds is accepted, so a second call with the same table sends
			// nothing. For example, a table with one added, one edited and one deleted row runs
			// three statements.
			adapter.Update(table);
		}
		/// <summary>
		/// Creates a new SqlConnection from ConnectionUtilty's connection string and hands it, with
		/// a null transaction, to the two-argument overload. Nothing else keeps a reference to that
		/// connection, so the caller must dispose it through the returned adapter.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_CountryAdapter()
		{
			// The connection is created closed. The adapter opens it on demand when Fill or Update
			// runs.
			return Get_tblConfig_CountryAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
		/// <summary>
		/// For callers that supply their own connection but no transaction. That connection must
		/// not have a local transaction pending, or the commands fail when they run.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_CountryAdapter(SqlConnection connection)
		{
			// A null transaction here means each statement the adapter runs commits on its own.
			return Get_tblConfig_CountryAdapter(connection, null);
		}
	}
}
