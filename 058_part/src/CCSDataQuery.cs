using System;
using System.Data.SqlClient;
using jaltaRen.CCS.Common;

/// <summary>
/// Queries of the employee portal's shift bulletin board pages.
/// </summary>
public static class CCSDataQuery
{
    /// <summary>
    /// The bid status of a shift time event (tblCCS_ShiftTimeEvent's BidStatus: 0 not offered,
    /// 1 offered on the board); NotFound when no time event has that id.
    /// </summary>
    public static BidStatus GetBidStatus(string timeEventId, string connectionString)
    {
        using (SqlConnection conn = new SqlConnection(connectionString))
        {
            conn.Open();
            using (SqlCommand command = new SqlCommand("SELECT [BidStatus] FROM [ZENVAFENData].[dbo].[tblCCS_ShiftTimeEvent] WHERE [TimeEventID] = @timeEventID", conn))
            {
                command.Parameters.AddWithValue("@timeEventID", timeEventId);
                object value = command.ExecuteScalar();
                if (value == null || value == DBNull.Value)
                {
                    return BidStatus.NotFound;
                }
                return (BidStatus)Convert.ToInt16(value);
            }
        }
    }
}
