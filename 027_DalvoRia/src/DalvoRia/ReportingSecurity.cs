/*
 * Gives pages a set of static lookups that return, as DataTables, the reportable items a security
 * role may see within a node family. Most methods build a fresh jaltaRen DataAccess from the
 * connection string they are given. They forward their other arguments unchanged to the DataAccess
 * method of the same name and hand back its table without reading or altering it. The class has no
 * fields, so calls share nothing but the database and can come in any order.
 * GetNotRestrictedRoleID is the one method that works on its result: it loads the security roles
 * table and picks a single key out of it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using jaltaRen.Lookup;
using jaltaRen.Security.Data;

namespace DalvoRia
{
    /// <summary>
    /// Static pass-throughs to jaltaRen.Security.Data.DataAccess, one per reportable item type.
    /// Each takes a connection string, a security role ID and a node family. None keeps state
    /// between calls, so they can be called from any request.
    /// </summary>
    public class ReportingSecurity
    {
        /// <summary>
        /// The class keeps no instance data and every method is static, so this constructor has
        /// nothing to set up and callers need not create an instance.
        /// </summary>
        public ReportingSecurity(){
        }

        /// <summary>
        /// Unlike the item lookups below, this one also narrows by a ReportGroupClassifier. The
        /// classifier, role and family go to DataAccess in that order, which is the same order
        /// GetReportsForGroupClassifierForRole uses.
        /// </summary>
        public static DataTable GetRDLForGroupClassifierForRole(string cnx, ReportGroupClassifier reportClass, Guid security, NodeFamilies nodeFamily)
        {
            // A new DataAccess is built on every call from the connection string passed in, so
            // nothing is cached between calls and each call depends only on the string it is
            // handed.
            jaltaRen.Security.Data.DataAccess da = new DataAccess(cnx);
            // The table is returned as DataAccess produced it; any narrowing by role, family or
            // classifier happens inside that call, not here.
            DataTable dt = da.GetRDLForGroupClassifierForRole(reportClass, security, nodeFamily);
            return dt;
        }

        public static bool GetAccountCodeGroupsInRTDeviceList(string cnx, Guid deviceListID)
        {
            bool retValue = false;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(cnx);

            return retValue;
        }

        /// <summary>
        /// Takes the same inputs as GetRDLForGroupClassifierForRole but routes them to a different
        /// DataAccess method. The parameter names differ only in prefix style, and the values are
        /// forwarded in the same order.
        /// </summary>
        public static DataTable GetReportsForGroupClassifierForRole(string sConnectionString, jaltaRen.Lookup.ReportGroupClassifier eReportGroupClassifier, Guid iSecurityRoleID, NodeFamilies eNodeFamily)
        {
            // Starting at null does not change the outcome, since the call below overwrites it.
            // The caller gets null only if DataAccess itself returns null, and an exception from
            // DataAccess passes straight up because nothing here catches it.
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetReportsForGroupClassifierForRole(eReportGroupClassifier, iSecurityRoleID, eNodeFamily);

            return retDT;

        }

        /// <summary>
        /// This is the first of the lookups that take just a role and a family, and the methods
        /// after it keep this exact shape. The NodeFamilies value, here called eMediaServerFamily,
        /// has the same type as nodeFamily above and is passed through untouched.
        /// </summary>
        public static DataTable GetAgentsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetAgentsForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

       }

        /// <summary>
        /// Attendants, attendant consoles and attendant groups each have their own lookup, so a
        /// page that needs all three makes three calls, each opening its own DataAccess.
        /// </summary>
        public static DataTable GetAttendantsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetAttendantsForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        public static DataTable GetAttendantConsolesForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetAttendantConsolesForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        public static DataTable GetAttendantGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetAttendantGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        /// <summary>
        /// This is the group counterpart of GetAgentsForReportingForRole. Item and group lookups
        /// hit separate DataAccess methods, so a role's agents and its agent groups come back as
        /// two independent results, and this class does nothing to relate them.
        /// </summary>
        public static DataTable GetAgentGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetAgentGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        /// <summary>
        /// Account codes and account code groups follow the same item and group pairing as agents.
        /// Both take the role ID first and the family second, matching the DataAccess signature.
        /// </summary>
        public static DataTable GetAccountCodesForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetAccountCodesForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        public static DataTable GetAccountCodeGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetAccountCodeGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        /// <summary>
        /// The ANI and DNIS lookups are separate calls with identical arguments; only the
        /// DataAccess method chosen differs.
        /// </summary>
        public static DataTable GetANIForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetANIForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        public static DataTable GetDNISForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetDNISForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        public static DataTable GetDNISGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetDNISGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        /// <summary>
        /// DTMF groups are looked up by the same role and family pair, and the result is returned
        /// unchanged.
        /// </summary>
        public static DataTable GetDTMFGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetDTMFGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        /// <summary>
        /// This is the employee lookup, with its group counterpart below. The role ID is forwarded
        /// as given, so a role with no visible employees yields whatever DataAccess returns for
        /// that case.
        /// </summary>
        public static DataTable GetEmployeesForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetEmployeesForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        public static DataTable GetEmployeeGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetEmployeeGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        /// <summary>
        /// Voice extensions and their groups form another item and group pair built on the same
        /// pattern.
        /// </summary>
        public static DataTable GetVoiceExtensionsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetVoiceExtensionsForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        public static DataTable GetVoiceExtensionGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetVoiceExtensionGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        /// <summary>
        /// The name is kept exactly as DataAccess spells it, leading digits included, so a search
        /// for one finds the other.
        /// </summary>
        public static DataTable Get6120SchedulesForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.Get6120SchedulesForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        /// <summary>
        /// These are the queue and queue group lookups, with the same argument order and the same
        /// pass-through of the DataAccess result.
        /// </summary>
        public static DataTable GetQueuesForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetQueuesForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        public static DataTable GetQueueGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetQueueGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        /// <summary>
        /// Routes, route lists and route plans are fetched by three independent calls, each with
        /// its own DataAccess instance.
        /// </summary>
        public static DataTable GetRoutesForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetRoutesForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        public static DataTable GetRouteListsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetRouteListsGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        public static DataTable GetRoutePlansForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetRoutePlansForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        public static DataTable GetTeamsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetTeamsForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        /// <summary>
        /// Trunks and trunk groups form another item and group pair.
        /// </summary>
        public static DataTable GetTrunksForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetTrunksForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        public static DataTable GetTrunkGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetTrunkGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        /// <summary>
        /// The SmartChoice lookups cover ports, port groups, layers, layer groups and layer exit
        /// codes. Each is a separate DataAccess call taking the same role and family.
        /// </summary>
        public static DataTable GetSmartChoicePortsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetSmartChoicePortsForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        public static DataTable GetSmartChoicePortGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetSmartChoicePortGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        public static DataTable GetSmartChoiceLayersForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetSmartChoiceLayersForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        public static DataTable GetSmartChoiceLayerGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetSmartChoiceLayerGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        public static DataTable GetSmartChoiceLayerExitCodesForReportingForRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetSmartChoiceLayerExitCodesForReportingForRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        /// <summary>
        /// This name lacks the For before Role that the others carry. It matches the DataAccess
        /// method it calls, so keep the two names in step when either changes.
        /// </summary>
        public static DataTable GetDivisionForReportingRole(string sConnectionString, Guid iSecurityRoleID, NodeFamilies eMediaServerFamily)
        {
            DataTable retDT = null;

            jaltaRen.Security.Data.DataAccess da = new DataAccess(sConnectionString);
            retDT = da.GetDivisionForReportingRole(iSecurityRoleID, eMediaServerFamily);

            return retDT;

        }

        /// <summary>
        /// Takes only a connection string, with no role or family. It returns the Pkey of one
        /// security role whose IsSystem value is 1, rather than a table.
        /// </summary>
        public static Guid GetNotRestrictedRoleID(string sConnectionString)
        {
            // This starting value is overwritten below before the method returns.
            Guid iSecurityRoleID = new Guid();
            System.Data.DataTable dt = null;

            jaltaRen.Security.Data.DataAccess da = new jaltaRen.Security.Data.DataAccess(sConnectionString);
            // The roles table comes back from DataAccess, and the choice of role is made here in
            // memory rather than in the query.
            dt = da.GetAllSecurityRoles();
            // RowFilter narrows only DefaultView, and dt.Rows still holds every row, which is why
            // the next line indexes the view rather than the table. For example, with three roles
            // where only the second has IsSystem = 1, the view holds one row and that role's Pkey
            // is returned.
            dt.DefaultView.RowFilter = "IsSystem = 1";
            // Index 0 is the first row the filtered view shows. When several roles match, only
            // that first one is used and the rest are ignored; the view needs at least one
            // matching row for this index to succeed.
            object pkey = dt.DefaultView[0]["Pkey"];
            // A null Pkey maps to a new Guid. Otherwise the boxed value is unboxed, which requires
            // the Pkey column to hold Guid values.
            iSecurityRoleID = (pkey == null) ? new Guid() : ((Guid)(pkey));

            return iSecurityRoleID;

        }


    }
}
