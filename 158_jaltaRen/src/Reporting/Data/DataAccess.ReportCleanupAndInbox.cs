/*
 * Wraps SQL Server stored procedures that delete stored reports and that read report and state
 * listings. The delete methods build a stored-procedure command on a new connection and add a
 * return-value parameter. They execute the command and hand back the procedure's integer RETURN
 * value, closing the connection in a finally block. The read methods give a command to a
 * SqlDataAdapter, which opens and closes the connection itself during Fill, and return the filled
 * DataTable. Each call builds its own connection from m_ConnectionString, so calls share no other
 * state and need no set order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Reporting.Data
{
    public partial class DataAccess
    {
        /// <summary>
        /// Deletes one user's reports for one state between the two dates. It returns the integer
        /// the procedure gives in its RETURN statement, not the affected-row count that
        /// ExecuteNonQuery reports.
        /// </summary>
        public int DeleteReportsInTimeRangeForState(int iUserID, jaltaRen.Lookup.States eState, DateTime datStartDate, DateTime datEndDate)
        {
            SqlCommand oSQLCommand = new SqlCommand("proc_DeleteReportsInTimeRangeForState", new SqlConnection(m_ConnectionString));
            oSQLCommand.CommandType = CommandType.StoredProcedure;
            // The return-value parameter has to be registered and marked ReturnValue before
            // execution, or the RETURN result is not captured. Its Value is filled in only after
            // ExecuteNonQuery completes.
            oSQLCommand.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
            oSQLCommand.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;
            oSQLCommand.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = datStartDate;
            oSQLCommand.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = datEndDate;
            oSQLCommand.Parameters.Add("@UserID", SqlDbType.Int).Value = iUserID;
            // The enum is passed as its underlying integer, so the database state IDs must match
            // the numeric values of jaltaRen.Lookup.States.
            oSQLCommand.Parameters.Add("@StateID", SqlDbType.Int).Value = eState;

            try
            {
                oSQLCommand.Connection.Open();
                oSQLCommand.ExecuteNonQuery();
                // Conversions.ToInteger turns the boxed parameter Value into an int for the
                // caller.
                return Conversions.ToInteger(oSQLCommand.Parameters[S_PARAM_NAME_RETVAL].Value);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                // If Open threw, the connection may still be closed, so the check only closes one
                // that actually opened. Running in finally means success, failure and the early
                // return all release the connection.
                if (oSQLCommand.Connection.State != ConnectionState.Closed)
                    oSQLCommand.Connection.Close();
            }
        }

        public int DeleteReportsOlderThanNDays(int iDaysOld)
        {
            SqlCommand oSQLCommand = new SqlCommand("proc_DeleteReportsOldThanNDays", new SqlConnection(m_ConnectionString));
            oSQLCommand.CommandType = CommandType.StoredProcedure;
            oSQLCommand.Parameters.Add(S_PARAM_NAME_RETVAL, SqlDbType.Int);
            oSQLCommand.Parameters[S_PARAM_NAME_RETVAL].Direction = ParameterDirection.ReturnValue;
            oSQLCommand.Parameters.Add("@Days", SqlDbType.Int).Value = iDaysOld;

            try
            {
                oSQLCommand.Connection.Open();
                oSQLCommand.ExecuteNonQuery();
                return Conversions.ToInteger(oSQLCommand.Parameters[S_PARAM_NAME_RETVAL].Value);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (oSQLCommand.Connection.State != ConnectionState.Closed)
                    oSQLCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Fill opens the closed connection for the query and closes it again afterwards, so this
        /// method never calls Open or Close. The procedure alone decides the columns and rows of
        /// the table.
        /// </summary>
        public DataTable getReportDayStatsForUser(int iUserID)
        {
            SqlConnection Con = new SqlConnection(m_ConnectionString);
            DataTable ReturnDT = new DataTable();
            SqlDataAdapter DA = new SqlDataAdapter();
            SqlCommand SqCmd = new SqlCommand();
            SqCmd.CommandText = "proc_getReportDayStatsForUser";
            SqCmd.CommandType = CommandType.StoredProcedure;
            SqCmd.Parameters.Add("@UserID", SqlDbType.Int).Value = iUserID;
            SqCmd.Connection = Con;
            DA.SelectCommand = SqCmd;
            DA.Fill(ReturnDT);
            return ReturnDT;
        }

        /// <summary>
        /// Takes no parameters and uses the same adapter pattern, returning whatever rows
        /// proc_GetAllReportFileNames produces.
        /// </summary>
        public DataTable GetAllReportFileNames()
        {
            SqlConnection Con = new SqlConnection(m_ConnectionString);
            DataTable ReturnDT = new DataTable();
            SqlDataAdapter DA = new SqlDataAdapter();
            SqlCommand SqCmd = new SqlCommand();
            SqCmd.CommandText = "proc_GetAllReportFileNames";
            SqCmd.CommandType = CommandType.StoredProcedure;
            SqCmd.Connection = Con;
            DA.SelectCommand = SqCmd;
            DA.Fill(ReturnDT);
            return ReturnDT;
        }

        public DataTable getAllReportsForDisplayForUser(int iUserID, int iMode, DateTime dtFlatDate)
        {
            SqlConnection Con = new SqlConnection(m_ConnectionString);
            DataTable ReturnDT = new DataTable();
            SqlDataAdapter DA = new SqlDataAdapter();
            SqlCommand SqCmd = new SqlCommand();
            SqCmd.CommandText = "proc_getAllReportsForDisplayForUser";
            SqCmd.CommandType = CommandType.StoredProcedure;
            SqCmd.Parameters.Add("@UserID", SqlDbType.Int).Value = iUserID;
            SqCmd.Parameters.Add("@Mode", SqlDbType.Int).Value = iMode;
            SqCmd.Parameters.Add("@FlatDate", SqlDbType.DateTime).Value = dtFlatDate;
            SqCmd.Connection = Con;
            DA.SelectCommand = SqCmd;
            DA.Fill(ReturnDT);
            return ReturnDT;
        }

        /// <summary>
        /// Same parameterless adapter pattern as GetAllReportFileNames, reading from
        /// proc_getAllStates_ForInboxManager.
        /// </summary>
        public DataTable getAllStates_ForInboxManager()
        {
            SqlConnection Con = new SqlConnection(m_ConnectionString);
            DataTable ReturnDT = new DataTable();
            SqlDataAdapter DA = new SqlDataAdapter();
            SqlCommand SqCmd = new SqlCommand();
            SqCmd.CommandText = "proc_getAllStates_ForInboxManager";
            SqCmd.CommandType = CommandType.StoredProcedure;
            SqCmd.Connection = Con;
            DA.SelectCommand = SqCmd;
            DA.Fill(ReturnDT);
            return ReturnDT;
        }                 

        /// <summary>
        /// Shared form of the single-key delete, where the caller names the procedure, the key
        /// parameter and the return-value parameter. The same sRetValParamName string both
        /// registers the parameter and reads it back afterwards. The key is always sent as an Int.
        /// </summary>
        private int DeleteSingleRowByParamWithReturnValue(string sSPName, string sKeyParamName, string sRetValParamName, int iKey)
        {
            SqlCommand oSQLCommand = new SqlCommand(sSPName, new SqlConnection(m_ConnectionString));
            oSQLCommand.CommandType = CommandType.StoredProcedure;
            oSQLCommand.Parameters.Add(sRetValParamName, SqlDbType.Int);
            oSQLCommand.Parameters[sRetValParamName].Direction = ParameterDirection.ReturnValue;
            oSQLCommand.Parameters.Add(sKeyParamName, SqlDbType.Int).Value = iKey;

            try
            {
                oSQLCommand.Connection.Open();
                oSQLCommand.ExecuteNonQuery();
                return Conversions.ToInteger(oSQLCommand.Parameters[sRetValParamName].Value);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                if (oSQLCommand.Connection.State != ConnectionState.Closed)
                    oSQLCommand.Connection.Close();
            }
        }
    }
}
