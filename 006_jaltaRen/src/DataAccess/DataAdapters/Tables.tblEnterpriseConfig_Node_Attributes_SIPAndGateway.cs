/*
 * Builds SqlDataAdapter objects that move rows between a DataTable and the tables
 * tblEnterpriseConfig_Node_Attributes_SIP, tblEnterprise_Gateway and tblConfig_WarningReason, and
 * saves changed tables back through them. Each builder fills in a select command plus insert,
 * update and delete commands, and binds every command to the same connection and optional
 * transaction supplied by the caller. The Update overloads all end in SqlDataAdapter.Update, which
 * runs the insert, update or delete command for each row according to its row state. The
 * one-argument Update overloads open and dispose their own connection, while the
 * connection-and-transaction overloads leave the connection's lifetime to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;

namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
		/// <summary>
		/// Returns an adapter whose four commands share the given connection and transaction. The
		/// connection is not opened here; SqlDataAdapter opens a closed connection for Fill or
		/// Update and closes it again afterwards, so callers may pass it either open or closed.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterpriseConfig_Node_Attributes_SIPAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			// Each command object is created before any of its properties are set, because the
			// assignments below reach through adapter.SelectCommand and the others and would fail
			// on a null command.
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// The select has no WHERE clause, so Fill reads every row of the table; its column
			// list matches the parameters below, which lets a table filled here be passed straight
			// back to Update.
			adapter.SelectCommand.CommandText = @"SELECT [Pkey], [FKNode], [IsProtocolUDP], [IsTLS_Supported], [SRTP_Cert_Pass], [Use_SIP_Port_Range], [SIP_Port_Range_Min], [SIP_Port_Range_Max], [Use_RTP_Port_Ranges], [RTP_Audio_Port_Range_Min], [RTP_Audio_Port_Range_Max], [IsDirectMediaEnabled], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKGateway], [AudioCodecsSupported], [ServerType], [CTIServer], [PresenceServer], [ConferenceDN], [LocalOfficeNumber] FROM tblEnterpriseConfig_Node_Attributes_SIP";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// The insert command is an upsert: when a row in Added state carries a Pkey that
			// already exists, the stored row is overwritten instead of a duplicate-key error being
			// raised. For example, adding a row with an existing Pkey and calling Update changes
			// the stored values in place.
			adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_Attributes_SIP] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_Attributes_SIP] SET [FKNode] = @FKNode, [IsProtocolUDP] = @IsProtocolUDP, [IsTLS_Supported] = @IsTLS_Supported, [SRTP_Cert_Pass] = @SRTP_Cert_Pass, [Use_SIP_Port_Range] = @Use_SIP_Port_Range, [SIP_Port_Range_Min] = @SIP_Port_Range_Min, [SIP_Port_Range_Max] = @SIP_Port_Range_Max, [Use_RTP_Port_Ranges] = @Use_RTP_Port_Ranges, [RTP_Audio_Port_Range_Min] = @RTP_Audio_Port_Range_Min, [RTP_Audio_Port_Range_Max] = @RTP_Audio_Port_Range_Max, [IsDirectMediaEnabled] = @IsDirectMediaEnabled, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKGateway] = @FKGateway, [AudioCodecsSupported] = @AudioCodecsSupported, [ServerType] = @ServerType, [CTIServer] = @CTIServer, [PresenceServer] = @PresenceServer, [ConferenceDN] = @ConferenceDN, [LocalOfficeNumber] = @LocalOfficeNumber WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_Attributes_SIP] ([Pkey], [FKNode], [IsProtocolUDP], [IsTLS_Supported], [SRTP_Cert_Pass], [Use_SIP_Port_Range], [SIP_Port_Range_Min], [SIP_Port_Range_Max], [Use_RTP_Port_Ranges], [RTP_Audio_Port_Range_Min], [RTP_Audio_Port_Range_Max], [IsDirectMediaEnabled], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKGateway], [AudioCodecsSupported], [ServerType], [CTIServer], [PresenceServer], [ConferenceDN], [LocalOfficeNumber]) VALUES (@Pkey, @FKNode, @IsProtocolUDP, @IsTLS_Supported, @SRTP_Cert_Pass, @Use_SIP_Port_Range, @SIP_Port_Range_Min, @SIP_Port_Range_Max, @Use_RTP_Port_Ranges, @RTP_Audio_Port_Range_Min, @RTP_Audio_Port_Range_Max, @IsDirectMediaEnabled, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKGateway, @AudioCodecsSupported, @ServerType, @CTIServer, @PresenceServer, @ConferenceDN, @LocalOfficeNumber);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// Each parameter's last argument names the DataTable column whose value is sent, so
			// the table given to Update must have columns with exactly these names; the size is
			// the declared length, counted in characters for NVarChar and in bytes for the fixed
			// types.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsProtocolUDP", SqlDbType.Bit, 1, "IsProtocolUDP"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsTLS_Supported", SqlDbType.Bit, 1, "IsTLS_Supported"));
			// Unicode string parameters are limited to 255 characters; SqlClient sends a longer
			// input value cut down to the declared size.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SRTP_Cert_Pass", SqlDbType.NVarChar, 255, "SRTP_Cert_Pass"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Use_SIP_Port_Range", SqlDbType.Bit, 1, "Use_SIP_Port_Range"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SIP_Port_Range_Min", SqlDbType.Int, 4, "SIP_Port_Range_Min"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@SIP_Port_Range_Max", SqlDbType.Int, 4, "SIP_Port_Range_Max"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Use_RTP_Port_Ranges", SqlDbType.Bit, 1, "Use_RTP_Port_Ranges"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@RTP_Audio_Port_Range_Min", SqlDbType.Int, 4, "RTP_Audio_Port_Range_Min"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@RTP_Audio_Port_Range_Max", SqlDbType.Int, 4, "RTP_Audio_Port_Range_Max"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsDirectMediaEnabled", SqlDbType.Bit, 1, "IsDirectMediaEnabled"));
			// CreatedOn and ModifiedOn are written as given in the row; nothing here stamps the
			// time, so the caller sets them before saving.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKGateway", SqlDbType.UniqueIdentifier, 16, "FKGateway"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@AudioCodecsSupported", SqlDbType.NVarChar, 255, "AudioCodecsSupported"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ServerType", SqlDbType.Int, 4, "ServerType"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CTIServer", SqlDbType.NVarChar, 255, "CTIServer"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@PresenceServer", SqlDbType.NVarChar, 255, "PresenceServer"));
			// ConferenceDN is the only non-Unicode string here and holds at most 10 characters, so
			// a value of 12 characters would reach the database as its first 10.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ConferenceDN", SqlDbType.VarChar, 10, "ConferenceDN"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@LocalOfficeNumber", SqlDbType.NVarChar, 50, "LocalOfficeNumber"));
			// The update command uses the same upsert text as the insert, so a Modified row whose
			// Pkey is no longer stored is inserted again rather than reported as a concurrency
			// failure. The WHERE clause tests only Pkey, so the row's current values replace
			// whatever is stored.
			adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblEnterpriseConfig_Node_Attributes_SIP] WHERE [Pkey] = @Pkey) UPDATE [tblEnterpriseConfig_Node_Attributes_SIP] SET [FKNode] = @FKNode, [IsProtocolUDP] = @IsProtocolUDP, [IsTLS_Supported] = @IsTLS_Supported, [SRTP_Cert_Pass] = @SRTP_Cert_Pass, [Use_SIP_Port_Range] = @Use_SIP_Port_Range, [SIP_Port_Range_Min] = @SIP_Port_Range_Min, [SIP_Port_Range_Max] = @SIP_Port_Range_Max, [Use_RTP_Port_Ranges] = @Use_RTP_Port_Ranges, [RTP_Audio_Port_Range_Min] = @RTP_Audio_Port_Range_Min, [RTP_Audio_Port_Range_Max] = @RTP_Audio_Port_Range_Max, [IsDirectMediaEnabled] = @IsDirectMediaEnabled, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKGateway] = @FKGateway, [AudioCodecsSupported] = @AudioCodecsSupported, [ServerType] = @ServerType, [CTIServer] = @CTIServer, [PresenceServer] = @PresenceServer, [ConferenceDN] = @ConferenceDN, [LocalOfficeNumber] = @LocalOfficeNumber WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterpriseConfig_Node_Attributes_SIP] ([Pkey], [FKNode], [IsProtocolUDP], [IsTLS_Supported], [SRTP_Cert_Pass], [Use_SIP_Port_Range], [SIP_Port_Range_Min], [SIP_Port_Range_Max], [Use_RTP_Port_Ranges], [RTP_Audio_Port_Range_Min], [RTP_Audio_Port_Range_Max], [IsDirectMediaEnabled], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKGateway], [AudioCodecsSupported], [ServerType], [CTIServer], [PresenceServer], [ConferenceDN], [LocalOfficeNumber]) VALUES (@Pkey, @FKNode, @IsProtocolUDP, @IsTLS_Supported, @SRTP_Cert_Pass, @Use_SIP_Port_Range, @SIP_Port_Range_Min, @SIP_Port_Range_Max, @Use_RTP_Port_Ranges, @RTP_Audio_Port_Range_Min, @RTP_Audio_Port_Range_Max, @IsDirectMediaEnabled, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKGateway, @AudioCodecsSupported, @ServerType, @CTIServer, @PresenceServer, @ConferenceDN, @LocalOfficeNumber);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			// The update parameter list repeats the insert list one for one, because the two
			// commands share one statement and each needs its own parameter collection.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKNode", SqlDbType.UniqueIdentifier, 16, "FKNode"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsProtocolUDP", SqlDbType.Bit, 1, "IsProtocolUDP"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsTLS_Supported", SqlDbType.Bit, 1, "IsTLS_Supported"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SRTP_Cert_Pass", SqlDbType.NVarChar, 255, "SRTP_Cert_Pass"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Use_SIP_Port_Range", SqlDbType.Bit, 1, "Use_SIP_Port_Range"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SIP_Port_Range_Min", SqlDbType.Int, 4, "SIP_Port_Range_Min"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SIP_Port_Range_Max", SqlDbType.Int, 4, "SIP_Port_Range_Max"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Use_RTP_Port_Ranges", SqlDbType.Bit, 1, "Use_RTP_Port_Ranges"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RTP_Audio_Port_Range_Min", SqlDbType.Int, 4, "RTP_Audio_Port_Range_Min"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RTP_Audio_Port_Range_Max", SqlDbType.Int, 4, "RTP_Audio_Port_Range_Max"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsDirectMediaEnabled", SqlDbType.Bit, 1, "IsDirectMediaEnabled"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKGateway", SqlDbType.UniqueIdentifier, 16, "FKGateway"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AudioCodecsSupported", SqlDbType.NVarChar, 255, "AudioCodecsSupported"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ServerType", SqlDbType.Int, 4, "ServerType"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CTIServer", SqlDbType.NVarChar, 255, "CTIServer"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@PresenceServer", SqlDbType.NVarChar, 255, "PresenceServer"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ConferenceDN", SqlDbType.VarChar, 10, "ConferenceDN"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LocalOfficeNumber", SqlDbType.NVarChar, 50, "LocalOfficeNumber"));
			// Deletion matches on Pkey alone, so a Deleted row removes the stored row with that
			// key regardless of its other values.
			adapter.DeleteCommand.CommandText = @"DELETE FROM [tblEnterpriseConfig_Node_Attributes_SIP] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			// The adapter is returned unopened and not disposed; the caller owns it and the
			// connection passed in.
			return adapter;
		}

		/// <summary>
		/// Saves all pending changes in the table using a fresh connection. The first using
		/// statement disposes that connection and the second disposes the adapter, both on success
		/// and on an exception, so no connection is left open.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_Attributes_SIP(DataTable table)
		{
			// The adapter comes from the parameterless builder, which supplies its own connection
			// and no transaction.
			SqlDataAdapter SqlDataAdapterVariable = Get_tblEnterpriseConfig_Node_Attributes_SIPAdapter();
			// Disposing SelectCommand.Connection also covers the other three commands, since the
			// builder gave all four the same connection object.
			using (SqlDataAdapterVariable.SelectCommand.Connection)
			using (SqlDataAdapterVariable)
			{
				// Changes are saved through the adapter-taking overload, so every path runs the
				// same adapter.Update call.
				Update_tblEnterpriseConfig_Node_Attributes_SIP(table, SqlDataAdapterVariable);
			}
		}

		/// <summary>
		/// Saves the table inside the caller's connection and transaction; nothing is disposed or
		/// committed here, so the caller commits or rolls back and closes the connection.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_Attributes_SIP(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			// A new adapter is built for each call, binding its commands to the given transaction
			// so the writes become part of it.
			SqlDataAdapter SqlDataAdapterVariable = Get_tblEnterpriseConfig_Node_Attributes_SIPAdapter(connection, transaction);
			Update_tblEnterpriseConfig_Node_Attributes_SIP(table, SqlDataAdapterVariable);
		}

		/// <summary>
		/// Runs the adapter's insert, update or delete command for each Added, Modified or Deleted
		/// row; unchanged rows are skipped. For a table with one added, one modified and one
		/// deleted row, three statements run, and on success the rows are accepted so a second call
		/// writes nothing.
		/// </summary>
		public static void Update_tblEnterpriseConfig_Node_Attributes_SIP(DataTable table, SqlDataAdapter adapter)
		{
			// When a statement throws, Update stops and rethrows by default, so rows after the
			// failing one stay pending; with a transaction the caller can roll back the rows
			// already written.
			adapter.Update(table);
		}

		/// <summary>
		/// Builds a gateway adapter on a new, unopened connection made from the string
		/// ConnectionUtilty.GetConnectionString returns, with no transaction; the caller disposes
		/// that connection, as the one-argument Update overload does.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterprise_GatewayAdapter()
		{
			return Get_tblEnterprise_GatewayAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// Uses the caller's connection without a transaction. If that connection already has an
		/// open SqlTransaction, SqlClient rejects the commands because they do not carry it, so
		/// that case needs the three-argument overload.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterprise_GatewayAdapter(SqlConnection connection)
		{
			return Get_tblEnterprise_GatewayAdapter(connection, null);
		}

		/// <summary>
		/// Same construction as the SIP builder, for the gateway table: all four commands share the
		/// given connection and transaction, and nothing is opened.
		/// </summary>
		public static SqlDataAdapter Get_tblEnterprise_GatewayAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();

			// Reads every gateway row, including the Username and Password columns, so a table
			// filled here holds those values in memory.
			adapter.SelectCommand.CommandText = @"SELECT [Pkey], [Name], [Proxy], [IsProtocolUDP], [Username], [Password], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblEnterprise_Gateway";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// Upsert on Pkey, as for the SIP table: an Added row whose key already exists
			// overwrites the stored row, including Name and the credentials.
			adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblEnterprise_Gateway] WHERE [Pkey] = @Pkey) UPDATE [tblEnterprise_Gateway] SET [Name] = @Name, [Proxy] = @Proxy, [IsProtocolUDP] = @IsProtocolUDP, [Username] = @Username, [Password] = @Password, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterprise_Gateway] ([Pkey], [Name], [Proxy], [IsProtocolUDP], [Username], [Password], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @Proxy, @IsProtocolUDP, @Username, @Password, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// Parameter source columns must match the DataTable's column names; the string columns
			// accept up to 255 characters each.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Proxy", SqlDbType.NVarChar, 255, "Proxy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsProtocolUDP", SqlDbType.Bit, 1, "IsProtocolUDP"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Username", SqlDbType.NVarChar, 255, "Username"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Password", SqlDbType.NVarChar, 255, "Password"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// The update uses the same upsert text, so a Modified gateway row missing from the
			// table is inserted again; only Pkey is matched, and current row values overwrite the
			// stored ones.
			adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblEnterprise_Gateway] WHERE [Pkey] = @Pkey) UPDATE [tblEnterprise_Gateway] SET [Name] = @Name, [Proxy] = @Proxy, [IsProtocolUDP] = @IsProtocolUDP, [Username] = @Username, [Password] = @Password, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblEnterprise_Gateway] ([Pkey], [Name], [Proxy], [IsProtocolUDP], [Username], [Password], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @Name, @Proxy, @IsProtocolUDP, @Username, @Password, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Proxy", SqlDbType.NVarChar, 255, "Proxy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsProtocolUDP", SqlDbType.Bit, 1, "IsProtocolUDP"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Username", SqlDbType.NVarChar, 255, "Username"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Password", SqlDbType.NVarChar, 255, "Password"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// A Deleted gateway row is removed by Pkey alone.
			adapter.DeleteCommand.CommandText = @"DELETE FROM [tblEnterprise_Gateway] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));

			// Returned unopened and undisposed; ownership passes to the caller.
			return adapter;
		}

		/// <summary>
		/// Saves gateway changes on a connection of its own and disposes both the connection and
		/// the adapter when done, even if a row fails.
		/// </summary>
		public static void Update_tblEnterprise_Gateway(DataTable table)
		{
			SqlDataAdapter SqlDataAdapterVariable = Get_tblEnterprise_GatewayAdapter();
			// One dispose of the select command's connection closes the connection that all four
			// gateway commands share.
			using (SqlDataAdapterVariable.SelectCommand.Connection)
			using (SqlDataAdapterVariable)
			{
				Update_tblEnterprise_Gateway(table, SqlDataAdapterVariable);
			}
		}

		/// <summary>
		/// Joins the caller's transaction and leaves committing, rollback and closing the
		/// connection to the caller.
		/// </summary>
		public static void Update_tblEnterprise_Gateway(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter SqlDataAdapterVariable = Get_tblEnterprise_GatewayAdapter(connection, transaction);
			Update_tblEnterprise_Gateway(table, SqlDataAdapterVariable);
		}

		/// <summary>
		/// Writes each Added, Modified or Deleted row through the matching command and skips
		/// unchanged rows.
		/// </summary>
		public static void Update_tblEnterprise_Gateway(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}

		/// <summary>
		/// Builds a warning-reason adapter on a new, unopened connection from the configured
		/// connection string and no transaction; the caller must dispose that connection.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_WarningReasonAdapter()
		{
			return Get_tblConfig_WarningReasonAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		/// <summary>
		/// Passes the caller's connection on with a null transaction, so a connection already
		/// inside a transaction needs the overload that takes one.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_WarningReasonAdapter(SqlConnection connection)
		{
			return Get_tblConfig_WarningReasonAdapter(connection, null);
		}
	}
}
