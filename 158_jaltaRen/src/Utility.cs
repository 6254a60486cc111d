/*
 * Static helpers: ExecuteNonQuery runs a stored procedure on a caller's connection, opening then
 * closing it. DeleteAllNonAssoicatedSiteRows trims a DataTable in place by its FKSite column. The
 * rest each build a fresh Security.Data.DataAccess from the connection string and return its
 * result, keeping no state between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using jaltaRen.Security.Data;

namespace jaltaRen
{
    public class Utility
    {
        public Utility()
        {
        }

        /// <summary>
        /// rCNN must arrive closed, as SqlConnection.Open throws on an open connection; it leaves
        /// closed whether the procedure succeeds or throws.
        /// </summary>
        public static void ExecuteNonQuery(string vSprocName, ref SqlConnection rCNN, params SqlParameter[] vParameters)
        {
            SqlCommand cmd = new SqlCommand(vSprocName);
            // The timeout is in seconds; a longer run fails with a SqlException.
            cmd.CommandTimeout = 120;

            // An empty params array runs the procedure with no parameters; a SqlParameter still
            // attached to another command throws ArgumentException here.
            if (vParameters.Length > 0)
            {
                for (int i = 0; i <= vParameters.Length - 1; i++)
                {
                    cmd.Parameters.Add(vParameters[i]);
                }
            }

            cmd.Connection = rCNN;
            cmd.CommandType = CommandType.StoredProcedure;
            rCNN.Open();

            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception d)
            {
                throw d;
            }
            finally
            {
                if (rCNN.State != ConnectionState.Closed)
                {
                    rCNN.Close();
                }

                cmd = null;
            }

            cmd = null;
        }

        // Deletes any rows not associated with the admins siteKeys
        public static DataTable DeleteAllNonAssoicatedSiteRows(Guid siteKeys, DataTable myDT)
        {
            // Without an FKSite column the table is returned untouched.
            if (myDT.Columns.Contains("FKSite"))
            {
                // Keeps rows whose FKSite is Guid.Empty or siteKeys; DBNull or any other Guid is
                // selected. With siteKeys A, rows holding A or Guid.Empty stay and rows holding B
                // or DBNull go; a non-Guid value throws InvalidCastException.
                var selection = from row in myDT.Rows.Cast<DataRow>()
                                where row["FKSite"] is DBNull || !(((Guid)row["FKSite"] == Guid.Empty) || ((Guid)row["FKSite"] == siteKeys))
                                select row;
                // ToList fixes the selection first, so deleting rows does not disturb enumeration
                // of Rows.
                foreach (DataRow dataRow in selection.ToList())
                {
                    dataRow.Delete();
                }
                // Removes the deleted rows and also commits every other pending change, so the
                // returned table, the same instance passed in, carries no row states to save.
                myDT.AcceptChanges();
            }
            return myDT;
        }

        // Returns a True/False result to indicate if the login was sucessful based on the provided parameters.
        public static bool LoginUser(string sConnectionString, string sUserName, string sPassword, ref Guid iUserKey, ref Guid iEmployeeKey, ref Guid iSecurityRoleKey)
        {
            Security.Data.DataAccess oDataAccess = new Security.Data.DataAccess(sConnectionString);
            // The three keys are passed by ref straight through, so the caller sees whatever
            // DataAccess.LoginUser leaves in them.
            if (oDataAccess.LoginUser(sUserName, sPassword, ref iUserKey, ref iEmployeeKey, ref iSecurityRoleKey))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Each list getter opens nothing itself; it constructs a new DataAccess per call and
        /// returns its table unchanged.
        /// </summary>
        public static DataTable GetAllDeviceLists(string sDBConnectionString)
        {
            Security.Data.DataAccess oDataAccess = new Security.Data.DataAccess(sDBConnectionString);
            return oDataAccess.GetAllDeviceLists();
        }

        public static DataTable GetAllReportLists(string sDBConnectionString)
        {
            Security.Data.DataAccess oDataAccess = new Security.Data.DataAccess(sDBConnectionString);
            return oDataAccess.GetAllReportLists();
        }

        public static DataTable GetAllRealTimeMonitorLists(string sDBConnectionString)
        {
            Security.Data.DataAccess oDataAccess = new Security.Data.DataAccess(sDBConnectionString);
            return oDataAccess.GetAllRealTimeMonitorLists();
        }

        public static DataTable GetAllRealTimeGlobalProfileLists(string sDBConnectionString)
        {
            Security.Data.DataAccess oDataAccess = new Security.Data.DataAccess(sDBConnectionString);
            return oDataAccess.GetAllRealTimeGlobalProfileLists();
        }

        public static DataTable GetAllSiteLists(string sDBConnectionString)
        {
            Security.Data.DataAccess oDataAccess = new Security.Data.DataAccess(sDBConnectionString);
            return oDataAccess.GetAllSiteLists();
        }

        public static DataTable GetAllUserLists(string sDBConnectionString)
        {
            Security.Data.DataAccess oDataAccess = new Security.Data.DataAccess(sDBConnectionString);
            return oDataAccess.GetAllUserLists();
        }

        public static DataTable GetAllCardDesignLists(string sDBConnectionString)
        {
            Security.Data.DataAccess oDataAccess = new Security.Data.DataAccess(sDBConnectionString);
            return oDataAccess.GetAllCardDesignLists();
        }

        public static DataTable GetAllRoles(string sDBConnectionString)
        {
            Security.Data.DataAccess oDataAccess = new Security.Data.DataAccess(sDBConnectionString);
            return oDataAccess.GetAllSecurityRoles();
        }

        public static DataTable GetAllRoles_NoZero(string sDBConnectionString)
        {
            Security.Data.DataAccess oDataAccess = new Security.Data.DataAccess(sDBConnectionString);
            return oDataAccess.GetAllSecurityRoles_NoZero();
        }

        public static void DeleteSingleSecurityRole(Guid iID, string sDBConnectionString)
        {
            // Guid.Empty is refused before any DataAccess is created, so the role with the empty
            // key is never deleted here.
            if (iID.Equals(Guid.Empty))
            {
                throw new InvalidOperationException("The default Security Role may not be changed.");
            }
            else
            {
                Security.Data.DataAccess oDataAccess = new Security.Data.DataAccess(sDBConnectionString);
                oDataAccess.DeleteSecurityRole(iID);
            }
        }
    }
}
