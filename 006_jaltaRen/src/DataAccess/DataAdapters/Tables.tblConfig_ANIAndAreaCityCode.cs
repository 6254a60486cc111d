/*
 * Builds ADO.NET SqlDataAdapters for several configuration tables and writes DataTable changes
 * back to SQL Server through them. For each table, a chain of Get_*Adapter overloads ends in a
 * three-argument builder. That builder binds the select, insert, update and delete commands to one
 * connection and one transaction. Each Update_* overload either creates and disposes its own
 * connection or uses the caller's, then passes the table to SqlDataAdapter.Update. The insert and
 * update commands share one statement that first checks whether the key exists, so a saved row is
 * written whether or not its key is already stored, and a delete matches on the primary key alone.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{
		/// <summary>
		/// Builds the adapter for tblConfig_ANI with all four commands bound to the given
		/// connection and transaction. Nothing is opened or executed here, so the connection may
		/// still be closed when it is passed in.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_ANIAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			// All four commands are created up front so the adapter can save any mix of added,
			// modified and deleted rows; SqlDataAdapter.Update throws if a changed row's kind has
			// no matching command.
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
			// Reads every row with no filter, returning the same thirteen columns the write
			// parameters map. A table filled by this command therefore has exactly the column
			// names that the parameters' source columns read from.
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [ANI], [DigitsToFollow], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite] FROM tblConfig_ANI";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			// SqlClient refuses to run a command whose Transaction differs from a pending local
			// transaction on its connection. Passing null while the connection has begun a
			// transaction therefore makes Update throw.
			adapter.SelectCommand.Transaction = transaction;
			// This is an upsert rather than a plain insert. For example, an Added row with key K
			// that already exists runs IF EXISTS for K, finds it and takes the UPDATE branch,
			// overwriting every column including CreatedOn and CreatedBy instead of raising a
			// duplicate-key error. A key that is not yet stored takes the INSERT branch.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_ANI] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_ANI] SET [Name] = @Name, [ANI] = @ANI, [DigitsToFollow] = @DigitsToFollow, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_ANI] ([Pkey], [Name], [ANI], [DigitsToFollow], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @ANI, @DigitsToFollow, @Auto_Programmed, @Last_Modified, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			// Each parameter names its DataTable source column, so the adapter copies that
			// column's value from the row being saved, and a DBNull value is sent as NULL. The
			// text command binds parameters by name, so the order in which they are added does not
			// matter.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			// The size caps what is sent: a Name longer than 100 characters is cut to that length
			// by the parameter rather than rejected by the server.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 100, "Name"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ANI", SqlDbType.NVarChar, 50, "ANI"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DigitsToFollow", SqlDbType.Int, 4, "DigitsToFollow"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
			// DateTime parameters carry SQL Server datetime values. A .NET DateTime outside that
			// type's range, such as an unset DateTime.MinValue, makes the save throw an overflow
			// instead of storing a value.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			// This is the same statement as the insert command. A Modified row whose record was
			// removed from the database in the meantime is inserted again instead of being
			// reported as a concurrency conflict. Because the WHERE tests only Pkey, the last save
			// of a row overwrites whatever other writers stored.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_ANI] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_ANI] SET [Name] = @Name, [ANI] = @ANI, [DigitsToFollow] = @DigitsToFollow, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_ANI] ([Pkey], [Name], [ANI], [DigitsToFollow], [Auto_Programmed], [Last_Modified], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [FKSite]) VALUES (@Pkey, @Name, @ANI, @DigitsToFollow, @Auto_Programmed, @Last_Modified, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @FKSite);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			// The update parameters mirror the insert parameters one for one. Adding a column
			// means adding it to both statements, both parameter lists and the select.
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 100, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ANI", SqlDbType.NVarChar, 50, "ANI"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DigitsToFollow", SqlDbType.Int, 4, "DigitsToFollow"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			// Deletes by key only, with no check of the other column values. If the key is already
			// gone, zero rows are affected, and SqlDataAdapter.Update raises a
			// DBConcurrencyException for that row unless the adapter is set to continue on errors.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_ANI] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			return adapter;
		}
		/// <summary>
		/// Saves the table on a connection this method owns: the adapter from the parameterless
		/// overload is used once, and both it and its select connection are disposed when the save
		/// ends, whether it succeeds or throws.
		/// </summary>
		public static void Update_tblConfig_ANI(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_ANIAdapter();
			// The nested using statements dispose the adapter first and then the select command's
			// connection, so the connection stays usable for the whole call to Update.
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_ANI(table, adapter);
			}
		}
		/// <summary>
		/// Saves through a caller-supplied connection and transaction and leaves both open. The
		/// caller decides when to commit, roll back and dispose, so several tables can be saved in
		/// one transaction by calling these overloads in turn.
		/// </summary>
		public static void Update_tblConfig_ANI(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblConfig_ANIAdapter(connection, transaction);
			Update_tblConfig_ANI(table, adapter);
		}
		/// <summary>
		/// SqlDataAdapter.Update runs the insert, update or delete command for each Added, Modified
		/// or Deleted row. It opens the connection if it is closed, returns it to its prior state
		/// afterwards, and accepts each row's changes once that row's command succeeds. A table
		/// with no pending changes runs no commands, and the first failing row stops the save and
		/// throws.
		/// </summary>
		public static void Update_tblConfig_ANI(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}
		/// <summary>
		/// Creates a new, unopened connection from ConnectionUtilty.GetConnectionString() on every
		/// call, with no transaction. Whoever receives the adapter must dispose that connection, as
		/// the one-argument Update_tblConfig_AreaCityCode does.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_AreaCityCodeAdapter()
		{
			return Get_tblConfig_AreaCityCodeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
		/// <summary>
		/// Uses the given connection without a transaction, so that connection must not have a
		/// pending local transaction when the adapter runs.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_AreaCityCodeAdapter(SqlConnection connection)
		{
			return Get_tblConfig_AreaCityCodeAdapter(connection, null);
		}
		/// <summary>
		/// Builds the same command layout for tblConfig_AreaCityCode: thirteen columns, with
		/// FKCountry, AreaCityCode, UserDefined and TimeZoneId in place of the
		/// tblConfig_ANI-specific ones. Pkey is the only key used for update and delete.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_AreaCityCodeAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [FKCountry], [Name], [AreaCityCode], [UserDefined], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [TimeZoneId], [FKSite] FROM tblConfig_AreaCityCode";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// Upsert on Pkey: whether the row is Added or Modified, an existing key is overwritten
			// with every column value from the row, and a missing key is inserted.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_AreaCityCode] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_AreaCityCode] SET [FKCountry] = @FKCountry, [Name] = @Name, [AreaCityCode] = @AreaCityCode, [UserDefined] = @UserDefined, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [TimeZoneId] = @TimeZoneId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_AreaCityCode] ([Pkey], [FKCountry], [Name], [AreaCityCode], [UserDefined], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [TimeZoneId], [FKSite]) VALUES (@Pkey, @FKCountry, @Name, @AreaCityCode, @UserDefined, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @TimeZoneId, @FKSite);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKCountry", SqlDbType.UniqueIdentifier, 16, "FKCountry"));
			// Name is sized 255 here but 100 for tblConfig_ANI, so the same text can be cut at
			// different lengths depending on the table it is saved to.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			// AreaCityCode is sent as VarChar, not NVarChar. Characters outside the database's
			// code page can therefore be altered on the way in, while digits and plain ASCII pass
			// through unchanged.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@AreaCityCode", SqlDbType.VarChar, 50, "AreaCityCode"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@UserDefined", SqlDbType.Bit, 1, "UserDefined"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@TimeZoneId", SqlDbType.Int, 4, "TimeZoneId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			// This text is identical to the insert text; changing one statement without the other
			// would make Added and Modified rows persist differently.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_AreaCityCode] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_AreaCityCode] SET [FKCountry] = @FKCountry, [Name] = @Name, [AreaCityCode] = @AreaCityCode, [UserDefined] = @UserDefined, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [TimeZoneId] = @TimeZoneId, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_AreaCityCode] ([Pkey], [FKCountry], [Name], [AreaCityCode], [UserDefined], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId], [TimeZoneId], [FKSite]) VALUES (@Pkey, @FKCountry, @Name, @AreaCityCode, @UserDefined, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId, @TimeZoneId, @FKSite);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKCountry", SqlDbType.UniqueIdentifier, 16, "FKCountry"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@AreaCityCode", SqlDbType.VarChar, 50, "AreaCityCode"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@UserDefined", SqlDbType.Bit, 1, "UserDefined"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@TimeZoneId", SqlDbType.Int, 4, "TimeZoneId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
			// Deletes by Pkey; a key that no longer exists affects zero rows and makes Update
			// throw a DBConcurrencyException for that row.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_AreaCityCode] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			return adapter;
		}
		/// <summary>
		/// Uses a connection created by the parameterless builder and disposes it and the adapter
		/// afterwards. With a null transaction, each row's command commits on its own, so a failure
		/// part-way through leaves the earlier rows saved and their changes accepted.
		/// </summary>
		public static void Update_tblConfig_AreaCityCode(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_AreaCityCodeAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_AreaCityCode(table, adapter);
			}
		}
		/// <summary>
		/// Uses the caller's connection and transaction; nothing is committed, rolled back or
		/// disposed here.
		/// </summary>
		public static void Update_tblConfig_AreaCityCode(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblConfig_AreaCityCodeAdapter(connection, transaction);
			Update_tblConfig_AreaCityCode(table, adapter);
		}
		/// <summary>
		/// Thin wrapper over SqlDataAdapter.Update. The adapter may come from any of the builders
		/// above, and a null table makes Update throw ArgumentNullException.
		/// </summary>
		public static void Update_tblConfig_AreaCityCode(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}
		/// <summary>
		/// Creates a new, unopened connection on each call, with no transaction; the caller owns
		/// that connection and must dispose it.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_Attributes_6150_EmployeeAdapter()
		{
			return Get_tblConfig_Attributes_6150_EmployeeAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
		/// <summary>
		/// No transaction is attached, so the connection must not be in a pending local transaction
		/// when the adapter runs.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_Attributes_6150_EmployeeAdapter(SqlConnection connection)
		{
			return Get_tblConfig_Attributes_6150_EmployeeAdapter(connection, null);
		}
		/// <summary>
		/// Builds the same layout for tblConfig_Attributes_6150_Employee, with eleven columns and
		/// no FKSite. FKEmployee and the device fields are written by the same upsert and
		/// delete-by-Pkey pattern.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_Attributes_6150_EmployeeAdapter(SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = new SqlDataAdapter();
			adapter.SelectCommand = new SqlCommand();
			adapter.InsertCommand = new SqlCommand();
			adapter.UpdateCommand = new SqlCommand();
			adapter.DeleteCommand = new SqlCommand();
			adapter.SelectCommand.CommandText = "SELECT [Pkey], [BackOfficeURL], [FKEmployee], [DeviceIsOk], [DeviceLastTested], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId] FROM tblConfig_Attributes_6150_Employee";
			adapter.SelectCommand.CommandType = CommandType.Text;
			adapter.SelectCommand.Connection = connection;
			adapter.SelectCommand.Transaction = transaction;
			// Upsert keyed on Pkey, not FKEmployee, so two rows with the same FKEmployee but
			// different keys are not merged by this statement.
			adapter.InsertCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Attributes_6150_Employee] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Attributes_6150_Employee] SET [BackOfficeURL] = @BackOfficeURL, [FKEmployee] = @FKEmployee, [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @DeviceLastTested, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Attributes_6150_Employee] ([Pkey], [BackOfficeURL], [FKEmployee], [DeviceIsOk], [DeviceLastTested], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @BackOfficeURL, @FKEmployee, @DeviceIsOk, @DeviceLastTested, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.InsertCommand.CommandType = CommandType.Text;
			adapter.InsertCommand.Connection = connection;
			adapter.InsertCommand.Transaction = transaction;
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@BackOfficeURL", SqlDbType.NVarChar, 255, "BackOfficeURL"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceIsOk", SqlDbType.Bit, 1, "DeviceIsOk"));
			// DeviceLastTested must lie in the SQL Server datetime range when it is set; a DBNull
			// value is stored as NULL.
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@DeviceLastTested", SqlDbType.DateTime, 8, "DeviceLastTested"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// This matches the insert text, so Added and Modified rows are written by the same
			// existence check.
			adapter.UpdateCommand.CommandText = "IF EXISTS(SELECT [Pkey] FROM [tblConfig_Attributes_6150_Employee] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_Attributes_6150_Employee] SET [BackOfficeURL] = @BackOfficeURL, [FKEmployee] = @FKEmployee, [DeviceIsOk] = @DeviceIsOk, [DeviceLastTested] = @DeviceLastTested, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_Attributes_6150_Employee] ([Pkey], [BackOfficeURL], [FKEmployee], [DeviceIsOk], [DeviceLastTested], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [CreatedByClientId], [ModifiedByClientId]) VALUES (@Pkey, @BackOfficeURL, @FKEmployee, @DeviceIsOk, @DeviceLastTested, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @CreatedByClientId, @ModifiedByClientId);";
			adapter.UpdateCommand.CommandType = CommandType.Text;
			adapter.UpdateCommand.Connection = connection;
			adapter.UpdateCommand.Transaction = transaction;
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@BackOfficeURL", SqlDbType.NVarChar, 255, "BackOfficeURL"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceIsOk", SqlDbType.Bit, 1, "DeviceIsOk"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@DeviceLastTested", SqlDbType.DateTime, 8, "DeviceLastTested"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
			adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
			// Deletes by Pkey only; a key that is already missing makes Update raise a
			// DBConcurrencyException.
			adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_Attributes_6150_Employee] WHERE [Pkey] = @Pkey";
			adapter.DeleteCommand.CommandType = CommandType.Text;
			adapter.DeleteCommand.Connection = connection;
			adapter.DeleteCommand.Transaction = transaction;
			adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
			return adapter;
		}
		/// <summary>
		/// Owns its connection, which comes from the parameterless builder with no transaction, and
		/// disposes both it and the adapter when the save ends, even on failure.
		/// </summary>
		public static void Update_tblConfig_Attributes_6150_Employee(DataTable table)
		{
			SqlDataAdapter adapter = Get_tblConfig_Attributes_6150_EmployeeAdapter();
			using (adapter.SelectCommand.Connection)
			using (adapter)
			{
				Update_tblConfig_Attributes_6150_Employee(table, adapter);
			}
		}
		/// <summary>
		/// Uses the caller's connection and transaction and leaves committing and disposal to the
		/// caller.
		/// </summary>
		public static void Update_tblConfig_Attributes_6150_Employee(DataTable table, SqlConnection connection, SqlTransaction transaction)
		{
			SqlDataAdapter adapter = Get_tblConfig_Attributes_6150_EmployeeAdapter(connection, transaction);
			Update_tblConfig_Attributes_6150_Employee(table, adapter);
		}
		/// <summary>
		/// Hands the table to SqlDataAdapter.Update; rows are written one command at a time and
		/// accepted as each succeeds.
		/// </summary>
		public static void Update_tblConfig_Attributes_6150_Employee(DataTable table, SqlDataAdapter adapter)
		{
			adapter.Update(table);
		}
		/// <summary>
		/// Returns an adapter for tblConfig_Attributes_Chat_Queue on a new, unopened connection
		/// with no transaction; the caller owns that connection and must dispose it.
		/// </summary>
		public static SqlDataAdapter Get_tblConfig_Attributes_Chat_QueueAdapter()
		{
			return Get_tblConfig_Attributes_Chat_QueueAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}
	}
}
