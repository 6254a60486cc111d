/*
 * Shortcut builders for the schedule-to-shift-type link adapter: one makes a new connection from
 * ConnectionUtilty and the other takes the caller's, and both pass a null transaction.
 */
using System.Data.Common;

using System.Data.SqlClient;



namespace jaltaRen.DataAccess.DataAdapters
{
	public partial class Tables
	{

		public static SqlDataAdapter Get_tblCCS_ScheduleShiftTypeRelationAdapter()
		{
			return Get_tblCCS_ScheduleShiftTypeRelationAdapter(new SqlConnection(ConnectionUtilty.GetConnectionString()), null);
		}

		public static SqlDataAdapter Get_tblCCS_ScheduleShiftTypeRelationAdapter(SqlConnection connection)
		{
			return Get_tblCCS_ScheduleShiftTypeRelationAdapter(connection, null);
		}
	}
}
