/*
 * Adds two shortcut overloads for the tblCCS_EmployeeOvertimeTypeRelation adapter that forward
 * with a null transaction, one of them also creating an unopened connection from ConnectionUtilty.
 */
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.DataAdapters {
	public partial class Tables {

		public static SqlDataAdapter Get_tblCCS_EmployeeOvertimeTypeRelationAdapter() {

			SqlConnection connection = new SqlConnection(ConnectionUtilty.GetConnectionString());
			return Get_tblCCS_EmployeeOvertimeTypeRelationAdapter(connection, null);
		}

		public static SqlDataAdapter Get_tblCCS_EmployeeOvertimeTypeRelationAdapter(SqlConnection connection) {

			return Get_tblCCS_EmployeeOvertimeTypeRelationAdapter(connection, null);
		}
	}
}
