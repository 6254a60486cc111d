using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess
{
    /// <summary>
    /// Runs stored procedures with positional argument values (the statistics deletes of
    /// StatStreamHelper and StatisticWriterStream): the procedure's parameters are read from the
    /// server and the values given in their order, a null as DBNull. CommandTimeOut (seconds) is
    /// shared by every command run through it; DataConnectionString is the configuration data's.
    /// </summary>
    public static class CommandWrapper
    {
        public static int CommandTimeOut { get; set; } = 30;

        public static string DataConnectionString => ConnectionUtilty.GetConnectionString();

        public static int ExecuteNonQuery(SqlTransaction transaction, string procedureName, params object[] values)
        {
            using (var cmd = new SqlCommand(procedureName, transaction.Connection, transaction))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = CommandTimeOut;
                SqlCommandBuilder.DeriveParameters(cmd);
                var i = 0;
                foreach (SqlParameter parameter in cmd.Parameters)
                {
                    if (parameter.Direction == ParameterDirection.ReturnValue)
                    {
                        continue;
                    }
                    parameter.Value = values != null && i < values.Length ? values[i] ?? System.DBNull.Value : System.DBNull.Value;
                    i++;
                }
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The same stored procedure call on an open connection, outside any transaction.
        /// </summary>
        public static int ExecuteNonQuery(SqlConnection connection, string procedureName, params object[] values)
        {
            using (var cmd = new SqlCommand(procedureName, connection))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = CommandTimeOut;
                SqlCommandBuilder.DeriveParameters(cmd);
                var i = 0;
                foreach (SqlParameter parameter in cmd.Parameters)
                {
                    if (parameter.Direction == ParameterDirection.ReturnValue)
                    {
                        continue;
                    }
                    parameter.Value = values != null && i < values.Length ? values[i] ?? System.DBNull.Value : System.DBNull.Value;
                    i++;
                }
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
