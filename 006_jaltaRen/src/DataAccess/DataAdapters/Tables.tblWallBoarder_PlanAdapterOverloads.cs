/*
 * Shortcut overloads for the tblWallBoarder_Plan adapter: one creates a new connection from the
 * connection string, and both pass a null transaction to the overload that takes a connection and
 * a transaction.
 */
using System.Data;
using System.Data.SqlClient;
using jaltaRen.DataAccess;

namespace jaltaRen.DataAccess.DataAdapters {
    /// <summary>
    /// Represents a collection of data table adapters (Typed DataSet).
    /// </summary>    
    public partial class Tables {

        public static SqlDataAdapter Get_tblWallBoarder_PlanAdapter() {
            // The returned adapter carries the new, unopened connection, which the caller must
            // dispose.
            return Get_tblWallBoarder_PlanAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
        }

        public static SqlDataAdapter Get_tblWallBoarder_PlanAdapter(SqlConnection connection) {
            return Get_tblWallBoarder_PlanAdapter(connection, null);
        }
    }
}
