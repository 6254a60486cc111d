/*
 * Builds a SqlDataAdapter for the tblConfig_VWM_Variables table and writes DataTable changes back
 * through it. It also adds two shortcut overloads for the tblConfig_VWM_DBConnection adapter. The
 * adapter factory binds its select, insert, update and delete commands to one connection and
 * transaction given by the caller. The three Update overloads all end in the one that takes a
 * ready adapter. They differ in who owns the connection: the table-only overload disposes the
 * connection it gets, while the connection-and-transaction overload leaves the connection to the
 * caller.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using jaltaRen.Framework.Common;

namespace jaltaRen.DataAccess.DataAdapters
{
	/// <summary>
	/// Represents the DataTable Factory object.
	/// </summary>
	public partial class Tables
	{

#region "GetConfig_VWM_Variables"
/// <summary>
/// Creates a new adapter on each call, with all four commands on the same connection and
/// transaction. That way a single adapter.Update runs every row change inside the caller's
/// transaction, or with none when the transaction is null. The transaction, when given, must belong
/// to the same connection, or SqlCommand refuses to run.
/// </summary>
public static SqlDataAdapter Get_tblConfig_VWM_VariablesAdapter(SqlConnection connection, SqlTransaction transaction)
{
    SqlDataAdapter adapter = new SqlDataAdapter();
    adapter.SelectCommand = new SqlCommand();
    adapter.InsertCommand = new SqlCommand();
    adapter.UpdateCommand = new SqlCommand();
    adapter.DeleteCommand = new SqlCommand();

    // Reads every row with no filter, and the columns in the same order as the parameter lists
    // below. Filling a DataTable from this gives the column names that the parameters' source
    // columns refer to.
    adapter.SelectCommand.CommandText = @"SELECT 
[Pkey], 
[Name], 
[Category], 
[Description], 
[CategoryType], 
[VariableType], 
[IsReadOnly], 
[CreatedOn], 
[CreatedBy], 
[ModifiedOn], 
[ModifiedBy], 
[CreatedByClientId], 
[ModifiedByClientId], 
[SendToScreenPop], 
[ScreenPopDisplayName], 
[FormatDateType], 
[FormatTimeType], 
[FormatCurrencyType], 
[MaskType], 
[NumberofCharactersToShow], 
[IsVisible], 
[FKSite],
[IsSticky], 
[ShowOnAgentToaster] 
 FROM tblConfig_VWM_Variables";
    // Plain text SQL, not a stored procedure name, so the batch strings below are sent as they
    // are.
    adapter.SelectCommand.CommandType = System.Data.CommandType.Text;
    adapter.SelectCommand.Connection = connection;
    adapter.SelectCommand.Transaction = transaction;

    // Written as an upsert rather than a plain INSERT. An Added row whose Pkey already exists
    // overwrites that record instead of failing on a duplicate key. Because the batch always
    // touches exactly one row, the adapter never sees a zero-row result for it.
    adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_Variables] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_Variables] SET [Name] =@Name, [Category] =@Category, [Description] =@Description, [CategoryType] =@CategoryType, [VariableType] =@VariableType, [IsReadOnly] =@IsReadOnly, [CreatedOn] =@CreatedOn, [CreatedBy] =@CreatedBy, [ModifiedOn] =@ModifiedOn, [ModifiedBy] =@ModifiedBy, [CreatedByClientId] =@CreatedByClientId, [ModifiedByClientId] =@ModifiedByClientId, [SendToScreenPop] =@SendToScreenPop, [ScreenPopDisplayName] =@ScreenPopDisplayName, [FormatDateType] =@FormatDateType, [FormatTimeType] =@FormatTimeType, [FormatCurrencyType] =@FormatCurrencyType, [MaskType] =@MaskType, [NumberofCharactersToShow] =@NumberofCharactersToShow, [IsVisible] =@IsVisible, [FKSite] =@FKSite, [IsSticky] =@IsSticky, [ShowOnAgentToaster] =@ShowOnAgentToaster WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_Variables] ([Pkey], [Name], [Category], [Description], [CategoryType], [VariableType], [IsReadOnly], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [SendToScreenPop], [ScreenPopDisplayName], [FormatDateType], [FormatTimeType], [FormatCurrencyType], [MaskType], [NumberofCharactersToShow], [IsVisible], [FKSite], [IsSticky], [ShowOnAgentToaster]) VALUES (@Pkey, @Name, @Category, @Description, @CategoryType, @VariableType, @IsReadOnly, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @SendToScreenPop, @ScreenPopDisplayName, @FormatDateType, @FormatTimeType, @FormatCurrencyType, @MaskType, @NumberofCharactersToShow, @IsVisible, @FKSite, @IsSticky, @ShowOnAgentToaster);";
    adapter.InsertCommand.CommandType = System.Data.CommandType.Text;
    adapter.InsertCommand.Connection = connection;
    adapter.InsertCommand.Transaction = transaction;
    // Each parameter's fourth argument names the DataTable column whose value the adapter copies
    // into it for each row. Renaming a column in the select list without renaming it here breaks
    // that mapping.
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.VarChar, 255, "Name"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@Category", System.Data.SqlDbType.VarChar, 50, "Category"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@Description", System.Data.SqlDbType.VarChar, 255, "Description"));
    // CategoryType and VariableType go as smallint, while the four Format and Mask values below go
    // as int. The DataTable column types need to convert to those.
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@CategoryType", System.Data.SqlDbType.SmallInt, 2, "CategoryType"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@VariableType", System.Data.SqlDbType.SmallInt, 2, "VariableType"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsReadOnly", System.Data.SqlDbType.Bit, 1, "IsReadOnly"));
    // CreatedOn and the other audit columns are taken from the row as given. Nothing here stamps
    // them, so the caller must set them before calling Update.
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@SendToScreenPop", System.Data.SqlDbType.Bit, 1, "SendToScreenPop"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@ScreenPopDisplayName", System.Data.SqlDbType.VarChar, 255, "ScreenPopDisplayName"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@FormatDateType", System.Data.SqlDbType.Int, 4, "FormatDateType"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@FormatTimeType", System.Data.SqlDbType.Int, 4, "FormatTimeType"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@FormatCurrencyType", System.Data.SqlDbType.Int, 4, "FormatCurrencyType"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@MaskType", System.Data.SqlDbType.Int, 4, "MaskType"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@NumberofCharactersToShow", System.Data.SqlDbType.Int, 4, "NumberofCharactersToShow"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsVisible", System.Data.SqlDbType.Bit, 1, "IsVisible"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsSticky", System.Data.SqlDbType.Bit, 1, "IsSticky"));
    adapter.InsertCommand.Parameters.Add(new SqlParameter("@ShowOnAgentToaster", System.Data.SqlDbType.Bit, 1, "ShowOnAgentToaster"));

    // Same upsert batch as the insert command. A Modified row whose Pkey has since been deleted
    // from the database is inserted again rather than lost.
    adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_VWM_Variables] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_VWM_Variables] SET [Name] =@Name, [Category] =@Category, [Description] =@Description, [CategoryType] =@CategoryType, [VariableType] =@VariableType, [IsReadOnly] =@IsReadOnly, [CreatedOn] =@CreatedOn, [CreatedBy] =@CreatedBy, [ModifiedOn] =@ModifiedOn, [ModifiedBy] =@ModifiedBy, [CreatedByClientId] =@CreatedByClientId, [ModifiedByClientId] =@ModifiedByClientId, [SendToScreenPop] =@SendToScreenPop, [ScreenPopDisplayName] =@ScreenPopDisplayName, [FormatDateType] =@FormatDateType, [FormatTimeType] =@FormatTimeType, [FormatCurrencyType] =@FormatCurrencyType, [MaskType] =@MaskType, [NumberofCharactersToShow] =@NumberofCharactersToShow, [IsVisible] =@IsVisible, [FKSite] =@FKSite, [IsSticky] =@IsSticky, [ShowOnAgentToaster] =@ShowOnAgentToaster WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_VWM_Variables] ([Pkey], [Name], [Category], [Description], [CategoryType], [VariableType], [IsReadOnly], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [SendToScreenPop], [ScreenPopDisplayName], [FormatDateType], [FormatTimeType], [FormatCurrencyType], [MaskType], [NumberofCharactersToShow], [IsVisible], [FKSite], [IsSticky], [ShowOnAgentToaster]) VALUES (@Pkey, @Name, @Category, @Description, @CategoryType, @VariableType, @IsReadOnly, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @SendToScreenPop, @ScreenPopDisplayName, @FormatDateType, @FormatTimeType, @FormatCurrencyType, @MaskType, @NumberofCharactersToShow, @IsVisible, @FKSite, @IsSticky, @ShowOnAgentToaster);";
    adapter.UpdateCommand.CommandType = System.Data.CommandType.Text;
    adapter.UpdateCommand.Connection = connection;
    adapter.UpdateCommand.Transaction = transaction;
    // The parameter set repeats the insert's list one for one, because the SQL text is identical.
    // A column added to one list must be added to the other as well, and to the select.
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", System.Data.SqlDbType.VarChar, 255, "Name"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Category", System.Data.SqlDbType.VarChar, 50, "Category"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Description", System.Data.SqlDbType.VarChar, 255, "Description"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CategoryType", System.Data.SqlDbType.SmallInt, 2, "CategoryType"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@VariableType", System.Data.SqlDbType.SmallInt, 2, "VariableType"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsReadOnly", System.Data.SqlDbType.Bit, 1, "IsReadOnly"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", System.Data.SqlDbType.NVarChar, 255, "CreatedBy"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", System.Data.SqlDbType.DateTime, 8, "ModifiedOn"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", System.Data.SqlDbType.NVarChar, 255, "ModifiedBy"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", System.Data.SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@SendToScreenPop", System.Data.SqlDbType.Bit, 1, "SendToScreenPop"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ScreenPopDisplayName", System.Data.SqlDbType.VarChar, 255, "ScreenPopDisplayName"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FormatDateType", System.Data.SqlDbType.Int, 4, "FormatDateType"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FormatTimeType", System.Data.SqlDbType.Int, 4, "FormatTimeType"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FormatCurrencyType", System.Data.SqlDbType.Int, 4, "FormatCurrencyType"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@MaskType", System.Data.SqlDbType.Int, 4, "MaskType"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@NumberofCharactersToShow", System.Data.SqlDbType.Int, 4, "NumberofCharactersToShow"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsVisible", System.Data.SqlDbType.Bit, 1, "IsVisible"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", System.Data.SqlDbType.UniqueIdentifier, 16, "FKSite"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsSticky", System.Data.SqlDbType.Bit, 1, "IsSticky"));
    adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ShowOnAgentToaster", System.Data.SqlDbType.Bit, 1, "ShowOnAgentToaster"));

    // Deletes by primary key alone, with no check on the other columns. The last writer wins, and
    // no concurrency conflict is detected.
    adapter.DeleteCommand.CommandText = @"DELETE FROM [tblConfig_VWM_Variables] WHERE [Pkey] = @Pkey";
    adapter.DeleteCommand.CommandType = System.Data.CommandType.Text;
    adapter.DeleteCommand.Connection = connection;
    adapter.DeleteCommand.Transaction = transaction;
    // The only parameter the delete needs, read from the row's Pkey column.
    adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", System.Data.SqlDbType.UniqueIdentifier, 16, "Pkey"));

    return adapter;
}

/// <summary>
/// Convenience overload for callers that have no connection of their own. It takes its adapter from
/// the parameterless factory overload and runs without a transaction.
/// </summary>
public static void Update_tblConfig_VWM_Variables(DataTable table)
{
    SqlDataAdapter adapter = Get_tblConfig_VWM_VariablesAdapter();

    // Disposing the select command's connection closes it after the update. This works because all
    // four commands share that one connection object. The adapter is disposed as well, so neither
    // can be reused after this call.
    using (adapter.SelectCommand.Connection)
    using (adapter)
    {
        Update_tblConfig_VWM_Variables(table, adapter);
    }
}

/// <summary>
/// Use this overload to make the save part of a larger transaction. The caller keeps ownership of
/// the connection and the transaction, and must commit or roll back.
/// </summary>
public static void Update_tblConfig_VWM_Variables(DataTable table, SqlConnection connection, SqlTransaction transaction)
{
    // A fresh adapter is built on each call, and it is not disposed here.
    SqlDataAdapter adapter = Get_tblConfig_VWM_VariablesAdapter(connection, transaction);

    Update_tblConfig_VWM_Variables(table, adapter);
}

/// <summary>
/// Common end point of the overloads. Any prepared adapter whose commands match the table's columns
/// can be passed in.
/// </summary>
public static void Update_tblConfig_VWM_Variables(DataTable table, SqlDataAdapter adapter)
{
    // Runs the insert command for Added rows, the update command for Modified rows and the delete
    // command for Deleted rows. On success it accepts the changes on those rows. If a delete
    // affects no rows, the adapter raises a concurrency exception, since that command is not an
    // upsert.
    adapter.Update(table);
}
#endregion

#region "Config_VWM_DBConnection"
/// <summary>
/// Builds a new connection from the shared connection string, with no transaction. The returned
/// adapter owns this connection, so the caller should dispose it when done.
/// </summary>
public static SqlDataAdapter Get_tblConfig_VWM_DBConnectionAdapter()
{
    return Get_tblConfig_VWM_DBConnectionAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
}

/// <summary>
/// Reuses the caller's connection and passes a null transaction, so the commands run outside any
/// transaction.
/// </summary>
public static SqlDataAdapter Get_tblConfig_VWM_DBConnectionAdapter(SqlConnection connection)
{
    return Get_tblConfig_VWM_DBConnectionAdapter(connection, null);
}
#endregion

	}
}
