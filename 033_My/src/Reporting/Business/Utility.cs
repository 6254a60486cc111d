using System.Data.SqlClient;
using System.Data;

/// <summary>
/// Summary description for Utility
/// </summary>

namespace Reporting.Business
{
	public class Utility
    {
		public Utility()
		{}

        public static DataTable GetAllSites(string sConnectionString)
        {
            //execute the query
            DataTable dt = ExecuteSPWithNoParams("proc_ReportingService_GetAllSitesForEnterpriseReports", sConnectionString);
            // Columns come straight from the procedure's result set; an empty list gives a table
            // with no rows, not null.
            return dt;
        }
        public static DataTable GetAllMediaServers(string sConnectionString)
        {
            //execute the query
            DataTable dt = ExecuteSPWithNoParams("proc_ReportingService_GetAllMediaServersForEnterpriseReports", sConnectionString);
            return dt;
        }

        ///
        /// Execute a stored procedure without parameters via a SqlCommand (that returns a resultset)
        ///
		/// sSPName - sql SP to be executed
        /// <returns>fills and returns DataTable after executing procedure</returns>
		private static DataTable ExecuteSPWithNoParams(string sSPName, string sConnectionString)
		{
            //Build connection, adapter and command
            SqlConnection my_connection = new SqlConnection(sConnectionString);
            SqlDataAdapter sqlDap = new SqlDataAdapter();
			SqlCommand cmd = new SqlCommand();

			//Filling command
            cmd.CommandText = sSPName;
            // StoredProcedure makes CommandText the procedure name alone; no parameters are added,
            // so the procedure must take none or have defaults.
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = my_connection;

            sqlDap.SelectCommand = cmd;

			DataTable dtAccountData = new DataTable();
            // Fill opens the connection itself when it is closed and closes it again afterwards,
            // so no explicit Open or Close is needed; a failing procedure or connection throws out
            // of here.
            sqlDap.Fill(dtAccountData);

			return dtAccountData;
		}
    }
}
