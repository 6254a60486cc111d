/*
 * Filters reports, employees and agent groups down to what the session's security role may see,
 * and builds the period-interval lists used when submitting a report. The role key is read from
 * the session by LoginHelper and passed, with the site connection string and a media server
 * family, to security lookups. Each lookup returns a DataTable whose "Pkey" column holds the
 * permitted identifiers. The full set of reports or employees is then narrowed to those
 * identifiers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Specialized;

using System.Globalization;

using System.Threading;

using Microsoft.VisualBasic.CompilerServices;

using jaltaRen.Common;
using jaltaRen.Lookup;
using jaltaRen.Lookup.Translation;
using NodeFamilies = jaltaRen.Lookup.NodeFamilies;
using DeviceTypes = jaltaRen.Lookup.DeviceTypes;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;


using jaltaRen.Reporting.Translation;

namespace DalvoRia
{
    public partial class SubmitReportControllerVB
    {

        private static IEnumerable<ReportType> ApplySecurityRoleToReportsList(IEnumerable<ReportType> reports, ReportGroupClassifier aClassifier, NodeFamilies mediaServerFamily)
        {
            // The permitted rows come from the role stored in the session, so a session without
            // role properties cannot be filtered here.
            DataTable users = jaltaRen.Security.Utility.GetRDLForGroupClassifierForRole(
                SiteConfig.getConnectionString(),
                aClassifier, LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key, mediaServerFamily);

            // The ids are read from the "Pkey" column as Int32 and matched against each report's
            // ReportId after an int cast.
            List<int> allowedUsers = users.AsEnumerable().Select(dr => dr.Field<Int32>("Pkey")).ToList();
            
            // Where is deferred, so reports are only tested when the caller enumerates the result;
            // the list of ids is captured and stays fixed after this call.
            IEnumerable<ReportType> allowedReports = reports.Where(r => allowedUsers.Contains((int)r.ReportId));


            return allowedReports;
        }








        /// <summary>
        /// Loads the full employee collection, keeps only employees whose ID appears in the role's
        /// "Pkey" Guid list, and returns them as a DataView.
        /// </summary>
        public DataView GetSecuredEmployeesForReporting(NodeFamilies mediaServerFamily)
        {
            Guid roleId = LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key;

            DataTable employeesDataTable = jaltaRen.Security.Utility.GetEmployeesForReportingForRole(SiteConfig.getConnectionString(), roleId,mediaServerFamily);

            var employeesArray = employeesDataTable.AsEnumerable().Select(dr => dr.Field<Guid>("Pkey")).ToList();

            EmployeeCollection employees = new EmployeeCollection().Load();

            
            Func<Employee,bool> func =  e => employeesArray.Contains(e.ID);

            // Filtering happens in memory after the complete load, so the cost grows with the
            // total number of employees, not with the number allowed.
            return DataSetUtil.ToDataTable(employees.Where(func)).AsDataView();

        }




        /// <summary>
        /// Returns true for exactly four report identifiers; every other value, including unlisted
        /// enum members, falls through to false.
        /// </summary>
        public bool IsMultiSelectReport(ReportIndentifiers report)
        {
            bool returnVal = false;

            switch (report) { 
            case (ReportIndentifiers.CallAccountingCallDetailExport):
            case (ReportIndentifiers.CallAccountingCallTypeVolumeBarChart):
            case (ReportIndentifiers.CallAccountingCallSummaryExport):
            case (ReportIndentifiers.CallAccountingCallTypeVolumeExport):
                returnVal = true;
                break;
            }

            return returnVal;
        }


        /// <summary>
        /// The id is matched as text against the comma-split list, so for example 605 becomes "605"
        /// and matches an entry exactly; no partial or numeric-range match is done.
        /// </summary>
        public bool IsTraceReport(int aReportId)
        {
            bool returnVal = false;



            // trace: 605,606,609,610,611,613,624,635,636,649,651,655,656,665,668,676,679,690,697

            string traces = "605,606,609,610,611,613,624,635,636,649,651,655,656,665,668,676,679,690,697";

            List<string> traceIds = traces.Split(',').ToList();
            
            if (traceIds.Contains(aReportId.ToString()))
            {
                returnVal = true;
            }

            

            return returnVal;
        }



        /// <summary>
        /// Builds a value/display table of period intervals by one of three paths: the supplied
        /// list, every positive enum value when isCA is set, or the lookup helper otherwise.
        /// </summary>
        public DataTable GetReportIntervals(StringCollection supported, string displayName, string valueName, bool isCA)
        {
        

            DataTable returnVal;


            // first make sure we get the proper translations...
            var periodIntervals = new FRPeriodInterval(Utility.GetLookupLanguageEnumForSessionLangCode());
            returnVal = new DataTable();


            // An empty but non-null collection yields a table with both columns and no rows; it
            // does not fall back to the other paths.
            if (supported != null)
            {
                returnVal.Columns.Add(valueName, Type.GetType("System.Int32"));
                returnVal.Columns.Add(displayName, Type.GetType("System.String"));

                foreach (string aPeriodIntervalType in supported)
                {
                    DataRow dr = returnVal.NewRow();
                    // int.Parse throws on any entry that is not an integer, so every supported
                    // entry must be numeric text such as "3".
                    dr[valueName] = int.Parse(aPeriodIntervalType);
                    dr[displayName] = periodIntervals.getSingleStringValueForKey(Conversions.ToInteger(dr[valueName]));


                    returnVal.Rows.Add(dr);

                }


            }
            else
            {
                if (isCA == true)
                {
                    returnVal.Columns.Add(valueName, Type.GetType("System.Int32"));
                    returnVal.Columns.Add(displayName, Type.GetType("System.String"));


                    foreach (var bob in Enum.GetValues(typeof(FlexibleReportPeriodIntervals)))
                    {
                        int intervalValue = Conversions.ToInteger(bob);

                        // Values of zero or below are skipped, so only positive enum members
                        // become rows.
                        if ((intervalValue > 0))
                        {
                            DataRow dr = returnVal.NewRow();

                            dr[valueName] = intervalValue;
                            dr[displayName] = periodIntervals.getSingleStringValueForKey(intervalValue);

                            returnVal.Rows.Add(dr);
                        }
                    }

                }
                else
                {
                    // In this path the table, including its column names, comes from the helper,
                    // so valueName and displayName are not applied.
                    returnVal = LookupHelper.getAllReportPeriodIntervals((false));
                }
            }

            return returnVal;

        }




        /// <summary>
        /// Runs the historical agent group stored procedure for a role and media server family and
        /// returns its rows.
        /// </summary>
        private DataTable GetHistoricalAgentGroups(string connectionString, Guid roleId, int mediaServerFamilyId)
        {
            SqlDataAdapter adapter = null;
            SqlCommand command = null;
            SqlConnection connection = null;


            connection = new SqlConnection(connectionString);
            adapter = new System.Data.SqlClient.SqlDataAdapter();
            command = new System.Data.SqlClient.SqlCommand();


            DataTable returnVal = null;
            var dt = new DataTable();

            try
            {
                command.CommandText = "proc_Security_GetHistoricalAgentGroupsForReportingForRole";
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = connection;

                command.Parameters.Add("@RoleId", SqlDbType.UniqueIdentifier).Value = roleId;
                command.Parameters.Add("@MediaServerFamilyID", SqlDbType.Int).Value = mediaServerFamilyId;
               
                

                adapter.SelectCommand = command;
                // Fill opens and closes the connection itself when it is closed, so no explicit
                // Open is needed.
                adapter.Fill(dt);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed; the caller then receives the table as it
                // stands, which may be empty, and cannot tell a failure from a role with no
                // groups.
                Logger.Log(Level.Error, "There was an error connecting to ZENVAFENData while retrieving historical agent groups for reporting. The error was: ",
                    (ex.InnerException ?? ex).ToString());
            }

            // Disposal follows the try/catch, and every exception is caught there, so these calls
            // run on both the success and the error path.
            adapter.Dispose();
            adapter = null;
            connection.Dispose();
            command.Dispose();
            command = null;

            returnVal = dt;

            return returnVal;
        }


    }

}
