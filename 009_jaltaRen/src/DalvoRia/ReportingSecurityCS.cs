/*
 * Wraps one data-access call for the reporting pages: each call builds a new security DataAccess
 * from the given connection string and returns its DataTable of RDL entries that match the report
 * group classifier, security id and node family.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using jaltaRen.BAL.Client.ReportingServices;
using System.Data.SqlClient;
using jaltaRen.Lookup;
using jaltaRen.RDL;
using System.IO.Compression;  
using jaltaRen.Reporting.Rendering;

namespace DalvoRia
{
    /// <summary>
    /// ZENVAFENWeb helper for working with reporting security
    /// </summary>
    public class ReportingSecurityCS
    {
        public ReportingSecurityCS()
        {
        }

        /// <summary>
        /// Keeps no state between calls; the connection string is passed on each call rather than
        /// stored.
        /// </summary>
        public DataTable GetRdlForGroupClassifierForRole(string cnx, ReportGroupClassifier reportclassifier, Guid securityId, NodeFamilies nodeFamily)
        {
            jaltaRen.Security.Data.DataAccess dataAccess = new jaltaRen.Security.Data.DataAccess(cnx);
            return dataAccess.GetRDLForGroupClassifierForRole(reportclassifier, securityId, nodeFamily);
        }
    }
}
