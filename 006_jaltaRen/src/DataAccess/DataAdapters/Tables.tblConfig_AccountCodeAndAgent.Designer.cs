using SD = System.Diagnostics;
using System.Data;
using System;
using System.Data.SqlClient;

#pragma warning disable 1591

namespace jaltaRen.DataAccess.DataAdapters
{
    public partial class Tables
    {
        /// <summary>
        /// Gets an adapter for tblConfig_AccountCode with select, insert, update and delete commands.
        /// </summary>
        /// <returns>Configured adapter</returns>
        public static SqlDataAdapter Get_tblConfig_AccountCodeAdapter(SqlConnection connection, SqlTransaction transaction)
        {
            SqlDataAdapter Adapter = new SqlDataAdapter();
            Adapter.SelectCommand = new SqlCommand();
            Adapter.InsertCommand = new SqlCommand();
            Adapter.UpdateCommand = new SqlCommand();
            Adapter.DeleteCommand = new SqlCommand();
            Adapter.SelectCommand.CommandText = "SELECT [Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [FKEmployee" +
    "], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsClassificationCodeEna" +
    "bled], [CreatedByClientId], [ModifiedByClientId], [CategoryPath], [FKSite] FROM t" +
    "blConfig_AccountCode";
            Adapter.SelectCommand.CommandType = CommandType.Text;
            Adapter.SelectCommand.Connection = connection;
            Adapter.SelectCommand.Transaction = transaction;
            Adapter.InsertCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_AccountCode] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_AccountCode] SET [Name] = @Name, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [FKEmployee] = @FKEmployee, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [IsClassificationCodeEnabled] = @IsClassificationCodeEnabled, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [CategoryPath] = @CategoryPath, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_AccountCode] ([Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [FKEmployee], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsClassificationCodeEnabled], [CreatedByClientId], [ModifiedByClientId], [CategoryPath], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @Auto_Programmed, @Last_Modified, @FKEmployee, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @IsClassificationCodeEnabled, @CreatedByClientId, @ModifiedByClientId, @CategoryPath, @FKSite);";
            Adapter.InsertCommand.CommandType = CommandType.Text;
            Adapter.InsertCommand.Connection = connection;
            Adapter.InsertCommand.Transaction = transaction;
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@IsClassificationCodeEnabled", SqlDbType.Bit, 1, "IsClassificationCodeEnabled"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@CategoryPath", SqlDbType.NVarChar, -1, "CategoryPath"));
            Adapter.InsertCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            Adapter.UpdateCommand.CommandText = @"IF EXISTS(SELECT [Pkey] FROM [tblConfig_AccountCode] WHERE [Pkey] = @Pkey) UPDATE [tblConfig_AccountCode] SET [Name] = @Name, [Reporting] = @Reporting, [Auto_Programmed] = @Auto_Programmed, [Last_Modified] = @Last_Modified, [FKEmployee] = @FKEmployee, [CreatedOn] = @CreatedOn, [CreatedBy] = @CreatedBy, [ModifiedOn] = @ModifiedOn, [ModifiedBy] = @ModifiedBy, [IsClassificationCodeEnabled] = @IsClassificationCodeEnabled, [CreatedByClientId] = @CreatedByClientId, [ModifiedByClientId] = @ModifiedByClientId, [CategoryPath] = @CategoryPath, [FKSite] = @FKSite WHERE [Pkey] = @Pkey ELSE INSERT INTO [tblConfig_AccountCode] ([Pkey], [Name], [Reporting], [Auto_Programmed], [Last_Modified], [FKEmployee], [CreatedOn], [CreatedBy], [ModifiedOn], [ModifiedBy], [IsClassificationCodeEnabled], [CreatedByClientId], [ModifiedByClientId], [CategoryPath], [FKSite]) VALUES (@Pkey, @Name, @Reporting, @Auto_Programmed, @Last_Modified, @FKEmployee, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @IsClassificationCodeEnabled, @CreatedByClientId, @ModifiedByClientId, @CategoryPath, @FKSite);";
            Adapter.UpdateCommand.CommandType = CommandType.Text;
            Adapter.UpdateCommand.Connection = connection;
            Adapter.UpdateCommand.Transaction = transaction;
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 255, "Name"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Reporting", SqlDbType.NVarChar, 50, "Reporting"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Auto_Programmed", SqlDbType.Bit, 1, "Auto_Programmed"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@Last_Modified", SqlDbType.DateTime, 8, "Last_Modified"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKEmployee", SqlDbType.UniqueIdentifier, 16, "FKEmployee"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedOn", SqlDbType.DateTime, 8, "CreatedOn"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedBy", SqlDbType.NVarChar, 255, "CreatedBy"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedOn", SqlDbType.DateTime, 8, "ModifiedOn"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedBy", SqlDbType.NVarChar, 255, "ModifiedBy"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@IsClassificationCodeEnabled", SqlDbType.Bit, 1, "IsClassificationCodeEnabled"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CreatedByClientId", SqlDbType.UniqueIdentifier, 16, "CreatedByClientId"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@ModifiedByClientId", SqlDbType.UniqueIdentifier, 16, "ModifiedByClientId"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@CategoryPath", SqlDbType.NVarChar, -1, "CategoryPath"));
            Adapter.UpdateCommand.Parameters.Add(new SqlParameter("@FKSite", SqlDbType.UniqueIdentifier, 16, "FKSite"));
            Adapter.DeleteCommand.CommandText = "DELETE FROM [tblConfig_AccountCode] WHERE [Pkey] = @Pkey";
            Adapter.DeleteCommand.CommandType = CommandType.Text;
            Adapter.DeleteCommand.Connection = connection;
            Adapter.DeleteCommand.Transaction = transaction;
            Adapter.DeleteCommand.Parameters.Add(new SqlParameter("@Pkey", SqlDbType.UniqueIdentifier, 16, "Pkey"));
            return Adapter;
        }

        /// <summary>
        /// Update tblConfig_AccountCode
        /// </summary>
        public static void Update_tblConfig_AccountCode(DataTable table)
        {
            var Adapter = Get_tblConfig_AccountCodeAdapter();

            using (Adapter.SelectCommand.Connection)
            using (Adapter)
            {
                Update_tblConfig_AccountCode(table, Adapter);
            }
        }

        /// <summary>
        /// Update tblConfig_AccountCode
        /// </summary>
        public static void Update_tblConfig_AccountCode(DataTable table, SqlConnection connection, SqlTransaction transaction)
        {
            var Adapter = Get_tblConfig_AccountCodeAdapter(connection, transaction);

            Update_tblConfig_AccountCode(table, Adapter);
        }

        /// <summary>
        /// Update tblConfig_AccountCode
        /// </summary>
        public static void Update_tblConfig_AccountCode(DataTable table, SqlDataAdapter adapter)
        {
            adapter.Update(table);
        }

        #region tblConfig_Agent
        /// <summary>
        /// Gets an adapter for tblConfig_Agent.
        /// </summary>
        /// <returns>Configured adapter</returns>
        public static SqlDataAdapter Get_tblConfig_AgentAdapter()
        {
            return Get_tblConfig_AgentAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        public static SqlDataAdapter Get_tblConfig_AgentAdapter(SqlConnection connection)
        {
            return Get_tblConfig_AgentAdapter(connection, null);
        }
        #endregion
    }
}
