/*
 * Builds a SqlDataAdapter that reads every column of tblAction_VWM_CallbackRequest and writes a
 * DataTable's pending changes back to it, then offers overloads that push those changes through
 * such an adapter. The insert and update commands share one upsert statement keyed on Pkey, and
 * the delete command removes rows by Pkey. The Update overloads differ only in who supplies and
 * owns the connection: one builds its own adapter and disposes it afterwards, one uses a caller's
 * connection and transaction, and both end in the overload that calls adapter.Update. The last two
 * methods give connection-defaulting overloads for the
 * tblConfig_VWM_CallbackCaller_CollectedDigits adapter in the same way.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using jaltaRen.DataAccess;
namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {

        /// <summary>
        /// Creates a fully wired adapter whose four commands all share the given connection and
        /// transaction, so a later Update runs inside the caller's transaction, or without one when
        /// transaction is null. Nothing is opened or executed here. The adapter does not own the
        /// connection; disposing it is left to whoever supplied it. The row-to-parameter mapping is
        /// by column name, so the DataTable passed to Update must carry columns named exactly as
        /// the source columns listed below.
        /// </summary>
        public static SqlDataAdapter Get_tblAction_VWM_CallbackRequestAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            // All four commands are created up front because SqlDataAdapter.Update throws when a
            // row's state needs a command that is missing, such as a deleted row with no
            // DeleteCommand.
            SqlDataAdapter adapter = new SqlDataAdapter();
            adapter.SelectCommand = new SqlCommand();
            adapter.InsertCommand = new SqlCommand();
            adapter.UpdateCommand = new SqlCommand();
            adapter.DeleteCommand = new SqlCommand();

            // Loads every row with no WHERE clause, so filling a table through this adapter pulls
            // the whole table. The column list matches the parameter lists below one to one, which
            // keeps a filled table directly usable for Update.
            adapter.SelectCommand.CommandText = "SELECT [Pkey], [CallerPhoneNumber], [Name], [Status], [AttemptedCallsAgent], [LastAttemptedAgent], [Priority], [RequestExpiry], [TimeReceived], [IPAddressWeb], [LastAttemptedClient], [AttemptedCallsClient], [ClientAvailableFrom], [ClientAvailableTo], [ANI], [DNIS], [FKComputer], [LanguageType], [DestinationNumber], [TimeZoneId], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Reason], [FKAreaCityCode], [FKCountryCode], [RecordedFileName], [AreaCityName], [CountryName], [Port], [GlobalCallId], [FKRegionCode], [RegionName], [OutboundWorkflowId], [RequestTimeExpirationDuration], [Type], [LastAgentHandled], [MediaType], [MediaRecord], [FKSite] FROM tblAction_VWM_CallbackRequest";
            // Text means the string is sent as a SQL batch rather than treated as a stored
            // procedure name.
            adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
            adapter.SelectCommand.Connection = connection;
            // A SqlCommand run on a connection that has an open transaction must carry that
            // transaction, so each command gets the same one.
            adapter.SelectCommand.Transaction = transaction;

            // This is an upsert, not a plain insert: if a row with the same Pkey already exists it
            // is updated in place, otherwise a new row is inserted. For example, an Added row
            // whose Pkey is already stored overwrites the stored row instead of failing on a
            // duplicate key. When Pkey matches one row, either branch touches one row, so the
            // adapter sees a nonzero affected count and accepts the row.
            adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblAction_VWM_CallbackRequest] WHERE [Pkey] = @Pkey) UPDATE [tblAction_VWM_CallbackRequest] SET [CallerPhoneNumber] = @CallerPhoneNumber, [Name] = @Name, [Status] = @Status, [AttemptedCallsAgent] = @AttemptedCallsAgent, [LastAttemptedAgent] = @LastAttemptedAgent, [Priority] = @Priority, [RequestExpiry] = @RequestExpiry, [TimeReceived] = @TimeReceived, [IPAddressWeb] = @IPAddressWeb, [LastAttemptedClient] = @LastAttemptedClient, [AttemptedCallsClient] = @AttemptedCallsClient, [ClientAvailableFrom] = @ClientAvailableFrom, [ClientAvailableTo] = @ClientAvailableTo, [ANI] = @ANI, [DNIS] = @DNIS, [FKComputer] = @FKComputer, [LanguageType] = @LanguageType, [DestinationNumber] = @DestinationNumber, [TimeZoneId] = @TimeZoneId, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [Reason] = @Reason, [FKAreaCityCode] = @FKAreaCityCode, [FKCountryCode] = @FKCountryCode, [RecordedFileName] = @RecordedFileName, [AreaCityName] = @AreaCityName, [CountryName] = @CountryName, [Port] = @Port, [GlobalCallId] = @GlobalCallId, [FKRegionCode] = @FKRegionCode, [RegionName] = @RegionName, [OutboundWorkflowId] = @OutboundWorkflowId, [RequestTimeExpirationDuration] = @RequestTimeExpirationDuration, [Type] = @Type, [LastAgentHandled] = @LastAgentHandled, [MediaType] = @MediaType, [MediaRecord] = @MediaRecord, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblAction_VWM_CallbackRequest] ([Pkey], [CallerPhoneNumber], [Name], [Status], [AttemptedCallsAgent], [LastAttemptedAgent], [Priority], [RequestExpiry], [TimeReceived], [IPAddressWeb], [LastAttemptedClient], [AttemptedCallsClient], [ClientAvailableFrom], [ClientAvailableTo], [ANI], [DNIS], [FKComputer], [LanguageType], [DestinationNumber], [TimeZoneId], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Reason], [FKAreaCityCode], [FKCountryCode], [RecordedFileName], [AreaCityName], [CountryName], [Port], [GlobalCallId], [FKRegionCode], [RegionName], [OutboundWorkflowId], [RequestTimeExpirationDuration], [Type], [LastAgentHandled], [MediaType], [MediaRecord], [FKSite]) VALUES (@Pkey, @CallerPhoneNumber, @Name, @Status, @AttemptedCallsAgent, @LastAttemptedAgent, @Priority, @RequestExpiry, @TimeReceived, @IPAddressWeb, @LastAttemptedClient, @AttemptedCallsClient, @ClientAvailableFrom, @ClientAvailableTo, @ANI, @DNIS, @FKComputer, @LanguageType, @DestinationNumber, @TimeZoneId, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Reason, @FKAreaCityCode, @FKCountryCode, @RecordedFileName, @AreaCityName, @CountryName, @Port, @GlobalCallId, @FKRegionCode, @RegionName, @OutboundWorkflowId, @RequestTimeExpirationDuration, @Type, @LastAgentHandled, @MediaType, @MediaRecord, @FKSite);";
            adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
            adapter.InsertCommand.Connection = connection;
            // Binding the transaction here means inserted rows commit or roll back together with
            // the caller's other work.
            adapter.InsertCommand.Transaction = transaction;

            // Each parameter uses the constructor that names a source column, so for every row the
            // adapter copies that column's current value into the parameter. Precision and scale
            // are zero and the initial value is null because the value comes from the row at
            // update time. UniqueIdentifier is a 16-byte GUID, which is why the size is 16.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, 0, 0, "Pkey", DataRowVersion.Current, false, null, "", "", ""));
            // For variable-length types the size caps how much data is sent, so a 300-character
            // CallerPhoneNumber goes out as its first 255 characters. VarChar sends non-Unicode
            // text, while several later columns use NVarChar.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CallerPhoneNumber", SqlDbType.VarChar, 255, ParameterDirection.Input, 0, 0, "CallerPhoneNumber", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, ParameterDirection.Input, 0, 0, "Name", DataRowVersion.Current, false, null, "", "", ""));
            // Int and DateTime are fixed-size types, so their sizes of 4 and 8 only restate the
            // storage width and do not trim values.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Status", SqlDbType.Int, 4, ParameterDirection.Input, 0, 0, "Status", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@AttemptedCallsAgent", SqlDbType.Int, 4, ParameterDirection.Input, 0, 0, "AttemptedCallsAgent", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastAttemptedAgent", SqlDbType.DateTime, 8, ParameterDirection.Input, 0, 0, "LastAttemptedAgent", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Priority", SqlDbType.Int, 4, ParameterDirection.Input, 0, 0, "Priority", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@RequestExpiry", SqlDbType.DateTime, 8, ParameterDirection.Input, 0, 0, "RequestExpiry", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@TimeReceived", SqlDbType.DateTime, 8, ParameterDirection.Input, 0, 0, "TimeReceived", DataRowVersion.Current, false, null, "", "", ""));
            // The cap here is 50 rather than 255, so longer IPAddressWeb strings are cut to 50
            // characters when sent.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@IPAddressWeb", SqlDbType.VarChar, 50, ParameterDirection.Input, 0, 0, "IPAddressWeb", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastAttemptedClient", SqlDbType.DateTime, 8, ParameterDirection.Input, 0, 0, "LastAttemptedClient", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@AttemptedCallsClient", SqlDbType.Int, 4, ParameterDirection.Input, 0, 0, "AttemptedCallsClient", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ClientAvailableFrom", SqlDbType.DateTime, 8, ParameterDirection.Input, 0, 0, "ClientAvailableFrom", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ClientAvailableTo", SqlDbType.DateTime, 8, ParameterDirection.Input, 0, 0, "ClientAvailableTo", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ANI", SqlDbType.VarChar, 255, ParameterDirection.Input, 0, 0, "ANI", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DNIS", SqlDbType.VarChar, 255, ParameterDirection.Input, 0, 0, "DNIS", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKComputer", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, 0, 0, "FKComputer", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@LanguageType", SqlDbType.Int, 4, ParameterDirection.Input, 0, 0, "LanguageType", DataRowVersion.Current, false, null, "", "", ""));
            // NVarChar keeps Unicode characters; the 255 limit counts characters, not bytes.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@DestinationNumber", SqlDbType.NVarChar, 255, ParameterDirection.Input, 0, 0, "DestinationNumber", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@TimeZoneId", SqlDbType.Int, 4, ParameterDirection.Input, 0, 0, "TimeZoneId", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, ParameterDirection.Input, 0, 0, "CreatedOn", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, ParameterDirection.Input, 0, 0, "CreatedBy", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, ParameterDirection.Input, 0, 0, "ModifiedOn", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, ParameterDirection.Input, 0, 0, "ModifiedBy", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Reason", SqlDbType.Int, 4, ParameterDirection.Input, 0, 0, "Reason", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKAreaCityCode", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, 0, 0, "FKAreaCityCode", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKCountryCode", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, 0, 0, "FKCountryCode", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@RecordedFileName", SqlDbType.VarChar, 255, ParameterDirection.Input, 0, 0, "RecordedFileName", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@AreaCityName", SqlDbType.NVarChar, 255, ParameterDirection.Input, 0, 0, "AreaCityName", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@CountryName", SqlDbType.NVarChar, 255, ParameterDirection.Input, 0, 0, "CountryName", DataRowVersion.Current, false, null, "", "", ""));
            // Port is sent as text, not a number, so the row's Port column must hold a
            // string-compatible value.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Port", SqlDbType.NVarChar, 255, ParameterDirection.Input, 0, 0, "Port", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@GlobalCallId", SqlDbType.VarChar, 255, ParameterDirection.Input, 0, 0, "GlobalCallId", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKRegionCode", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, 0, 0, "FKRegionCode", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@RegionName", SqlDbType.VarChar, 255, ParameterDirection.Input, 0, 0, "RegionName", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@OutboundWorkflowId", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, 0, 0, "OutboundWorkflowId", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@RequestTimeExpirationDuration", SqlDbType.Int, 4, ParameterDirection.Input, 0, 0, "RequestTimeExpirationDuration", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@Type", SqlDbType.Int, 4, ParameterDirection.Input, 0, 0, "Type", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@LastAgentHandled", SqlDbType.NVarChar, 255, ParameterDirection.Input, 0, 0, "LastAgentHandled", DataRowVersion.Current, false, null, "", "", ""));
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MediaType", SqlDbType.Int, 4, ParameterDirection.Input, 0, 0, "MediaType", DataRowVersion.Current, false, null, "", "", ""));
            // 8000 is the largest fixed size for a non-max VarChar parameter, so MediaRecord
            // values longer than 8000 characters are trimmed before reaching the server.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@MediaRecord", SqlDbType.VarChar, 8000, ParameterDirection.Input, 0, 0, "MediaRecord", DataRowVersion.Current, false, null, "", "", ""));
            // FKSite is the last column in both the SET list and the INSERT list; adding a column
            // means extending the SELECT text, both command texts and both parameter lists
            // together.
            adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, 0, 0, "FKSite", DataRowVersion.Current, false, null, "", "", ""));

            // Uses the same upsert text as the insert command, so a Modified row whose Pkey no
            // longer exists in the database is inserted again rather than reported as a
            // concurrency failure. Because the WHERE clause reads the current Pkey, editing Pkey
            // in a row makes the command look up the new key, and if that key is absent a new row
            // is inserted while the old row stays.
            adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblAction_VWM_CallbackRequest] WHERE [Pkey] = @Pkey) UPDATE [tblAction_VWM_CallbackRequest] SET [CallerPhoneNumber] = @CallerPhoneNumber, [Name] = @Name, [Status] = @Status, [AttemptedCallsAgent] = @AttemptedCallsAgent, [LastAttemptedAgent] = @LastAttemptedAgent, [Priority] = @Priority, [RequestExpiry] = @RequestExpiry, [TimeReceived] = @TimeReceived, [IPAddressWeb] = @IPAddressWeb, [LastAttemptedClient] = @LastAttemptedClient, [AttemptedCallsClient] = @AttemptedCallsClient, [ClientAvailableFrom] = @ClientAvailableFrom, [ClientAvailableTo] = @ClientAvailableTo, [ANI] = @ANI, [DNIS] = @DNIS, [FKComputer] = @FKComputer, [LanguageType] = @LanguageType, [DestinationNumber] = @DestinationNumber, [TimeZoneId] = @TimeZoneId, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [Reason] = @Reason, [FKAreaCityCode] = @FKAreaCityCode, [FKCountryCode] = @FKCountryCode, [RecordedFileName] = @RecordedFileName, [AreaCityName] = @AreaCityName, [CountryName] = @CountryName, [Port] = @Port, [GlobalCallId] = @GlobalCallId, [FKRegionCode] = @FKRegionCode, [RegionName] = @RegionName, [OutboundWorkflowId] = @OutboundWorkflowId, [RequestTimeExpirationDuration] = @RequestTimeExpirationDuration, [Type] = @Type, [LastAgentHandled] = @LastAgentHandled, [MediaType] = @MediaType, [MediaRecord] = @MediaRecord, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblAction_VWM_CallbackRequest] ([Pkey], [CallerPhoneNumber], [Name], [Status], [AttemptedCallsAgent], [LastAttemptedAgent], [Priority], [RequestExpiry], [TimeReceived], [IPAddressWeb], [LastAttemptedClient], [AttemptedCallsClient], [ClientAvailableFrom], [ClientAvailableTo], [ANI], [DNIS], [FKComputer], [LanguageType], [DestinationNumber], [TimeZoneId], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [Reason], [FKAreaCityCode], [FKCountryCode], [RecordedFileName], [AreaCityName], [CountryName], [Port], [GlobalCallId], [FKRegionCode], [RegionName], [OutboundWorkflowId], [RequestTimeExpirationDuration], [Type], [LastAgentHandled], [MediaType], [MediaRecord], [FKSite]) VALUES (@Pkey, @CallerPhoneNumber, @Name, @Status, @AttemptedCallsAgent, @LastAttemptedAgent, @Priority, @RequestExpiry, @TimeReceived, @IPAddressWeb, @LastAttemptedClient, @AttemptedCallsClient, @ClientAvailableFrom, @ClientAvailableTo, @ANI, @DNIS, @FKComputer, @LanguageType, @DestinationNumber, @TimeZoneId, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Reason, @FKAreaCityCode, @FKCountryCode, @RecordedFileName, @AreaCityName, @CountryName, @Port, @GlobalCallId, @FKRegionCode, @RegionName, @OutboundWorkflowId, @RequestTimeExpirationDuration, @Type, @LastAgentHandled, @MediaType, @MediaRecord, @FKSite);";
            adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
            adapter.UpdateCommand.Connection = connection;
            // Sharing the transaction with the select, insert and delete commands keeps all
            // changes from one Update call in the same unit of work.
            adapter.UpdateCommand.Transaction = transaction;

            // This list mirrors the insert command's parameters exactly; both command texts
            // reference the same parameter names, so a name missing here would make the update
            // batch fail for every modified row.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, 0, 0, "Pkey", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CallerPhoneNumber", SqlDbType.VarChar, 255, ParameterDirection.Input, 0, 0, "CallerPhoneNumber", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.VarChar, 255, ParameterDirection.Input, 0, 0, "Name", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Status", SqlDbType.Int, 4, ParameterDirection.Input, 0, 0, "Status", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AttemptedCallsAgent", SqlDbType.Int, 4, ParameterDirection.Input, 0, 0, "AttemptedCallsAgent", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastAttemptedAgent", SqlDbType.DateTime, 8, ParameterDirection.Input, 0, 0, "LastAttemptedAgent", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Priority", SqlDbType.Int, 4, ParameterDirection.Input, 0, 0, "Priority", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RequestExpiry", SqlDbType.DateTime, 8, ParameterDirection.Input, 0, 0, "RequestExpiry", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TimeReceived", SqlDbType.DateTime, 8, ParameterDirection.Input, 0, 0, "TimeReceived", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IPAddressWeb", SqlDbType.VarChar, 50, ParameterDirection.Input, 0, 0, "IPAddressWeb", DataRowVersion.Current, false, null, "", "", ""));
            // DateTime parameters carry the row's DateTime value; a DBNull in the column is sent
            // as SQL NULL.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastAttemptedClient", SqlDbType.DateTime, 8, ParameterDirection.Input, 0, 0, "LastAttemptedClient", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AttemptedCallsClient", SqlDbType.Int, 4, ParameterDirection.Input, 0, 0, "AttemptedCallsClient", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ClientAvailableFrom", SqlDbType.DateTime, 8, ParameterDirection.Input, 0, 0, "ClientAvailableFrom", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ClientAvailableTo", SqlDbType.DateTime, 8, ParameterDirection.Input, 0, 0, "ClientAvailableTo", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ANI", SqlDbType.VarChar, 255, ParameterDirection.Input, 0, 0, "ANI", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DNIS", SqlDbType.VarChar, 255, ParameterDirection.Input, 0, 0, "DNIS", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKComputer", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, 0, 0, "FKComputer", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LanguageType", SqlDbType.Int, 4, ParameterDirection.Input, 0, 0, "LanguageType", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DestinationNumber", SqlDbType.NVarChar, 255, ParameterDirection.Input, 0, 0, "DestinationNumber", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TimeZoneId", SqlDbType.Int, 4, ParameterDirection.Input, 0, 0, "TimeZoneId", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, ParameterDirection.Input, 0, 0, "CreatedOn", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, ParameterDirection.Input, 0, 0, "CreatedBy", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, ParameterDirection.Input, 0, 0, "ModifiedOn", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, ParameterDirection.Input, 0, 0, "ModifiedBy", DataRowVersion.Current, false, null, "", "", ""));
            // Reason, Status, Type, MediaType and LanguageType are all sent as plain integers
            // taken straight from the row.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reason", SqlDbType.Int, 4, ParameterDirection.Input, 0, 0, "Reason", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKAreaCityCode", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, 0, 0, "FKAreaCityCode", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKCountryCode", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, 0, 0, "FKCountryCode", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RecordedFileName", SqlDbType.VarChar, 255, ParameterDirection.Input, 0, 0, "RecordedFileName", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AreaCityName", SqlDbType.NVarChar, 255, ParameterDirection.Input, 0, 0, "AreaCityName", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CountryName", SqlDbType.NVarChar, 255, ParameterDirection.Input, 0, 0, "CountryName", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Port", SqlDbType.NVarChar, 255, ParameterDirection.Input, 0, 0, "Port", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@GlobalCallId", SqlDbType.VarChar, 255, ParameterDirection.Input, 0, 0, "GlobalCallId", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKRegionCode", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, 0, 0, "FKRegionCode", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RegionName", SqlDbType.VarChar, 255, ParameterDirection.Input, 0, 0, "RegionName", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@OutboundWorkflowId", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, 0, 0, "OutboundWorkflowId", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@RequestTimeExpirationDuration", SqlDbType.Int, 4, ParameterDirection.Input, 0, 0, "RequestTimeExpirationDuration", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Type", SqlDbType.Int, 4, ParameterDirection.Input, 0, 0, "Type", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@LastAgentHandled", SqlDbType.NVarChar, 255, ParameterDirection.Input, 0, 0, "LastAgentHandled", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MediaType", SqlDbType.Int, 4, ParameterDirection.Input, 0, 0, "MediaType", DataRowVersion.Current, false, null, "", "", ""));
            // Same 8000-character cap as the insert command, so MediaRecord is trimmed identically
            // whichever path saves a row.
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MediaRecord", SqlDbType.VarChar, 8000, ParameterDirection.Input, 0, 0, "MediaRecord", DataRowVersion.Current, false, null, "", "", ""));
            adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, 0, 0, "FKSite", DataRowVersion.Current, false, null, "", "", ""));

            // Deletes by Pkey only, so removal does not depend on any other column matching the
            // stored row.
            adapter.DeleteCommand.CommandText = "DELETE FROM [tblAction_VWM_CallbackRequest] WHERE [Pkey] = @Pkey";
            adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
            adapter.DeleteCommand.Connection = connection;
            adapter.DeleteCommand.Transaction = transaction;

            // Pkey is the only parameter, bound to the Pkey source column of the deleted row.
            adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, ParameterDirection.Input, 0, 0, "Pkey", DataRowVersion.Current, false, null, "", "", ""));

            // The returned adapter still holds the caller's connection, which stays open or closed
            // as it was; Update opens a closed connection for the call and closes it afterwards.
            return adapter;
        }

        /// <summary>
        /// Saves pending changes using an adapter from the parameterless factory, which supplies
        /// its own connection. The using blocks dispose that connection and then the adapter once
        /// the update finishes or throws, so nothing from this call is left open.
        /// </summary>
        public static void Update_tblAction_VWM_CallbackRequest(DataTable table)
        {
            SqlDataAdapter adapter = Get_tblAction_VWM_CallbackRequestAdapter();
            // The connection is taken from the select command because all four commands share it;
            // disposing it once releases the connection used by every command.
            using (adapter.SelectCommand.Connection)
            using (adapter)
            {
                // Work is delegated to the adapter overload so both ownership styles apply changes
                // the same way.
                Update_tblAction_VWM_CallbackRequest(table, adapter);
            }
        }

        /// <summary>
        /// Saves pending changes on a connection and transaction the caller controls. Nothing is
        /// disposed and nothing is committed here, so the caller must commit or roll back the
        /// transaction and close the connection afterwards.
        /// </summary>
        public static void Update_tblAction_VWM_CallbackRequest(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            // A fresh adapter is built for each call, binding its commands to the given
            // transaction.
            SqlDataAdapter adapter = Get_tblAction_VWM_CallbackRequestAdapter(connection, transaction);
            Update_tblAction_VWM_CallbackRequest(table, adapter);
        }

        /// <summary>
        /// Every Update overload ends here. adapter.Update sends each Added row through
        /// InsertCommand, each Modified row through UpdateCommand and each Deleted row through
        /// DeleteCommand, skipping Unchanged rows. After a row succeeds its changes are accepted,
        /// so a second call with no new edits sends nothing. An error stops the update and throws,
        /// and rows not yet saved keep their pending state.
        /// </summary>
        public static void Update_tblAction_VWM_CallbackRequest(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }
        /// <summary>
        /// Builds a new SqlConnection from ConnectionUtilty.GetConnectionString and passes no
        /// transaction, so the adapter's commands run in auto-commit mode. The connection is
        /// created but not opened; the caller owns it and should dispose it, for example through
        /// the adapter's select command connection.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_VWM_CallbackCaller_CollectedDigitsAdapter()
        {
            // Delegates to the overload taking a connection and transaction, passing null for the
            // transaction.
            return Get_tblConfig_VWM_CallbackCaller_CollectedDigitsAdapter(new SqlConnection(
                        ConnectionUtilty.GetConnectionString ()),
                        null);
        }

        /// <summary>
        /// Uses the caller's connection without a transaction by forwarding null for it, so each
        /// command commits on its own.
        /// </summary>
        public static SqlDataAdapter Get_tblConfig_VWM_CallbackCaller_CollectedDigitsAdapter(SqlConnection connection)
        {
            return Get_tblConfig_VWM_CallbackCaller_CollectedDigitsAdapter(connection, null);
        }
    }
}
