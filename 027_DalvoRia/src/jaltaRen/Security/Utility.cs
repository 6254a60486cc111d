using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Data;
using System.Web.Security;

namespace jaltaRen.Security
{
    /// <summary>
    /// Every member is static and builds its own Data.DataAccess from the connection string passed
    /// in, so no connection or accessor state carries over between calls. Callers must supply the
    /// connection string on each call.
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// Instances hold no state. All of the work is done through the static members.
        /// </summary>
        public Utility()
        { }



		/// <summary>
		/// Passes the report class, role and node family to DataAccess unchanged. The returned
		/// DataTable is whatever the accessor produces, and any filtering by role happens there.
		/// </summary>
		public static DataTable GetRDLForGroupClassifierForRole(string cnx, jaltaRen.Lookup.ReportGroupClassifier reportClass, Guid security, Lookup.NodeFamilies nodeFamily)
		{
            DataTable reportList;
            // A fresh accessor is created per call. Sharing one across requests would couple
            // otherwise independent callers to the same connection string and accessor state.
            Data.DataAccess accessor = new Data.DataAccess(cnx);
            reportList = accessor.GetRDLForGroupClassifierForRole(reportClass, security, nodeFamily);

            return reportList;
		}

        /// <summary>
        /// Returns whether Account Code Groups are present in the specified device list
        /// </summary>
        /// <param name="cnx">Connection string for database</param>
        public static bool GetAccountCodeGroupsInRTDeviceList(string cnx, System.Guid deviceListID)
        {
            bool accountCodeGroupsInList = false;
            Data.DataAccess accessor = new Data.DataAccess(cnx);
            return (accountCodeGroupsInList);
        }

		/**<summary>Gets the reports that the selected role has permission to see</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="eReportGroupClassifier">The report group classifier</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eNodeFamily">The node family identifier</param>
		<returns>A DataTable containing the reports</returns>*/
		public static DataTable GetReportsForGroupClassifierForRole(string sConnectionString, jaltaRen.Lookup.ReportGroupClassifier eReportGroupClassifier, Guid iSecurityRoleID, Lookup.NodeFamilies eNodeFamily)
		{
            // Same pattern as the RDL lookup: the role ID and node family are passed through
            // untouched. This method does nothing extra for an empty Guid or an unknown node
            // family.
            DataTable reports;
            Data.DataAccess accessor = new Data.DataAccess(sConnectionString);
            reports = accessor.GetReportsForGroupClassifierForRole(eReportGroupClassifier, iSecurityRoleID, eNodeFamily);

            return reports;
		}
		/**<summary>Gets the Agents that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the Agents</returns>*/
		public static DataTable GetAgentsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			// Each of the per-item wrappers below follows this shape. A new accessor is built, one
			// DataAccess query runs for the role and media server family, and its DataTable is
			// returned as is. Changing how permissions are applied means changing DataAccess, not
			// these wrappers.
			DataTable dtAgentsForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			// The role ID is the Guid of the security role whose reporting permissions are wanted.
			// Pass the ID from GetNotRestrictedRoleID when the unrestricted role is needed.
			dtAgentsForReportingForRole = DataAccessor.GetAgentsForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtAgentsForReportingForRole;
		}
		/**<summary>Gets the Attendants that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the Attendants</returns>*/
		public static DataTable GetAttendantsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtAttendantsForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtAttendantsForReportingForRole = DataAccessor.GetAttendantsForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtAttendantsForReportingForRole;
		}
		/**<summary>Gets the Attendant Consoles that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the Attendant Consoles</returns>*/
		public static DataTable GetAttendantConsolesForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtAttendantConsolesForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtAttendantConsolesForReportingForRole = DataAccessor.GetAttendantConsolesForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtAttendantConsolesForReportingForRole;
		}
		/**<summary>Gets the Extension Groups that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the Extension Groups</returns>*/
		public static DataTable GetAttendantGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtAttendantGroupsForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtAttendantGroupsForReportingForRole = DataAccessor.GetAttendantGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtAttendantGroupsForReportingForRole;
		}
		/**<summary>Gets the Agent Groups that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the Agent Groups</returns>*/
		public static DataTable GetAgentGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtAgentGroupsForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			// Agent groups are fetched separately from agents. A caller that needs both must make
			// two calls, and each call opens its own accessor.
			dtAgentGroupsForReportingForRole = DataAccessor.GetAgentGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtAgentGroupsForReportingForRole;
		}

		/**<summary>Gets the Account Codes that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the Account Codes</returns>*/
		public static DataTable GetAccountCodesForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtAccountCodesForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtAccountCodesForReportingForRole = DataAccessor.GetAccountCodesForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtAccountCodesForReportingForRole;
		}

		/**<summary>Gets the Account Code Groups that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the Account Code Groups</returns>*/
		public static DataTable GetAccountCodeGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtAccountCodeGroupsForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtAccountCodeGroupsForReportingForRole = DataAccessor.GetAccountCodeGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtAccountCodeGroupsForReportingForRole;
		}

		/**<summary>Gets the ANIs that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the ANIs</returns>*/
		public static DataTable GetANIForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtANIsForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtANIsForReportingForRole = DataAccessor.GetANIForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtANIsForReportingForRole;
		}
		/**<summary>Gets the DNISs that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the DNISs</returns>*/
		public static DataTable GetDNISForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtDNISsForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtDNISsForReportingForRole = DataAccessor.GetDNISForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtDNISsForReportingForRole;
		}
		/**<summary>Gets the DNIS Groups that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the DNIS Groups</returns>*/
		public static DataTable GetDNISGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtDNISGroupsForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtDNISGroupsForReportingForRole = DataAccessor.GetDNISGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtDNISGroupsForReportingForRole;
		}
		/**<summary>Gets the DTMF Groups that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the DTMF Groups</returns>*/
		public static DataTable GetDTMFGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtDTMFGroupsForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtDTMFGroupsForReportingForRole = DataAccessor.GetDTMFGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtDTMFGroupsForReportingForRole;
		}
		/**<summary>Gets the Employees that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the Employees</returns>*/
		public static DataTable GetEmployeesForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtEmployeesForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtEmployeesForReportingForRole = DataAccessor.GetEmployeesForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtEmployeesForReportingForRole;
		}
		/**<summary>Gets the Employee Groups that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the Employee Groups</returns>*/
		public static DataTable GetEmployeeGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtEmployeeGroupsForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtEmployeeGroupsForReportingForRole = DataAccessor.GetEmployeeGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtEmployeeGroupsForReportingForRole;
		}
		/**<summary>Gets the Voice Extensions that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the Voice Extensions</returns>*/
		public static DataTable GetVoiceExtensionsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtVoiceExtensionsForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtVoiceExtensionsForReportingForRole = DataAccessor.GetVoiceExtensionsForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtVoiceExtensionsForReportingForRole;
		}
		/**<summary>Gets the Voice Extension Groups that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the Voice Extension Groups</returns>*/
		public static DataTable GetVoiceExtensionGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtVoiceExtensionGroupsForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtVoiceExtensionGroupsForReportingForRole = DataAccessor.GetVoiceExtensionGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtVoiceExtensionGroupsForReportingForRole;
		}
		/**<summary>Gets the 6120 Schedules that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the 6120 Schedules</returns>*/
		public static DataTable Get6120SchedulesForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dt6120SchedulesForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			// The method name begins with a digit after "Get", so it must be called exactly as
			// written.
			dt6120SchedulesForReportingForRole = DataAccessor.Get6120SchedulesForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dt6120SchedulesForReportingForRole;
		}
		/**<summary>Gets the Queues that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the Queues</returns>*/
		public static DataTable GetQueuesForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtQueuesForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtQueuesForReportingForRole = DataAccessor.GetQueuesForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtQueuesForReportingForRole;
		}
		/**<summary>Gets the Queue Groups that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the Queue Groups</returns>*/
		public static DataTable GetQueueGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtQueueGroupsForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtQueueGroupsForReportingForRole = DataAccessor.GetQueueGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtQueueGroupsForReportingForRole;
		}
		/**<summary>Gets the Routes that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the Routes</returns>*/
		public static DataTable GetRoutesForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtRoutesForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtRoutesForReportingForRole = DataAccessor.GetRoutesForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtRoutesForReportingForRole;
		}
		/**<summary>Gets the Route Lists that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the Route Lists</returns>*/
		public static DataTable GetRouteListsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtRouteListsForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			// The DataAccess member called here has a different name from this wrapper. Renaming
			// either side must keep the two matched.
			dtRouteListsForReportingForRole = DataAccessor.GetRouteListsGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtRouteListsForReportingForRole;
		}
		/**<summary>Gets the Route Plans that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the Route Plans</returns>*/
		public static DataTable GetRoutePlansForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtRoutePlansForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtRoutePlansForReportingForRole = DataAccessor.GetRoutePlansForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtRoutePlansForReportingForRole;
		}
		/**<summary>Gets the Teams that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the Teams</returns>*/
		public static DataTable GetTeamsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtTeamsForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtTeamsForReportingForRole = DataAccessor.GetTeamsForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtTeamsForReportingForRole;
		}
		/**<summary>Gets the Trunks that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the Trunks</returns>*/
		public static DataTable GetTrunksForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtTrunksForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtTrunksForReportingForRole = DataAccessor.GetTrunksForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtTrunksForReportingForRole;
		}
		/**<summary>Gets the Trunk Groups that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the Trunk Groups</returns>*/
		public static DataTable GetTrunkGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtTrunkGroupsForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtTrunkGroupsForReportingForRole = DataAccessor.GetTrunkGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtTrunkGroupsForReportingForRole;
		}

		/**<summary>Gets the SmartChoice Ports that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the SmartChoice Ports</returns>*/
		public static DataTable GetSmartChoicePortsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtSmartChoicePortsForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtSmartChoicePortsForReportingForRole = DataAccessor.GetSmartChoicePortsForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtSmartChoicePortsForReportingForRole;
		}

		/**<summary>Gets the SmartChoice Ports Groups that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the SmartChoice Ports Groups</returns>*/
		public static DataTable GetSmartChoicePortGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtSmartChoicePortGroupsForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtSmartChoicePortGroupsForReportingForRole = DataAccessor.GetSmartChoicePortGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtSmartChoicePortGroupsForReportingForRole;
		}

		/**<summary>Gets the SmartChoice Layers that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the SmartChoice Layers</returns>*/
		public static DataTable GetSmartChoiceLayersForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtSmartChoiceLayersForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtSmartChoiceLayersForReportingForRole = DataAccessor.GetSmartChoiceLayersForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtSmartChoiceLayersForReportingForRole;
		}

		/**<summary>Gets the SmartChoice Layer Groups that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the SmartChoice Layer Groups</returns>*/
		public static DataTable GetSmartChoiceLayerGroupsForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtSmartChoiceLayerGroupsForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtSmartChoiceLayerGroupsForReportingForRole = DataAccessor.GetSmartChoiceLayerGroupsForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtSmartChoiceLayerGroupsForReportingForRole;
		}

		/**<summary>Gets the SmartChoice Layer Exit Codes that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the SmartChoice Layer Exit Codes</returns>*/
		public static DataTable GetSmartChoiceLayerExitCodesForReportingForRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			DataTable dtSmartChoiceLayerExitCodesForReportingForRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtSmartChoiceLayerExitCodesForReportingForRole = DataAccessor.GetSmartChoiceLayerExitCodesForReportingForRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtSmartChoiceLayerExitCodesForReportingForRole;
		}
		/**<summary>Gets the Division Manager Range that the selected role has permission to see for reporting</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<param name="iSecurityRoleID">The ID of the desired role</param>
		<param name="eMediaServerFamily">The media server family identifier</param>
		<returns>A DataTable containing the Division Manager Range</returns>*/
		public static DataTable GetDivisionForReportingRole(string sConnectionString, Guid iSecurityRoleID, Lookup.NodeFamilies eMediaServerFamily)
		{
			// Unlike its neighbours, this name has no "For" before "Role" on either the wrapper or
			// the accessor call. Callers must use the spelling as shown.
			DataTable dtDivisionForReportingRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			dtDivisionForReportingRole = DataAccessor.GetDivisionForReportingRole(iSecurityRoleID, eMediaServerFamily);
		
			return dtDivisionForReportingRole;
		}
		/**<summary>Gets the ID of the Not Restricted Security Role</summary>
		<param name="sConnectionString">The connection string pointing to the Security Authentication Database</param>
		<returns>The ID of the Not Restricted Security Role</returns>*/
		public static Guid GetNotRestrictedRoleID(string sConnectionString)
		{
			// Finds the role flagged as a system role and treats it as the Not Restricted role.
			DataTable dtSecurityRoles;
			Guid iNRRole;
			Data.DataAccess DataAccessor = new Data.DataAccess(sConnectionString);
			// Every security role is loaded and then filtered in memory, so the cost grows with
			// the number of roles rather than being a single-row lookup.
			dtSecurityRoles = DataAccessor.GetAllSecurityRoles();
			// Setting RowFilter changes the DefaultView of this DataTable. Any later code that
			// reads DefaultView from the same table sees only the IsSystem = 1 rows until the
			// filter is cleared. The filter expression needs a column named IsSystem, or setting
			// it throws.
			dtSecurityRoles.DefaultView.RowFilter = "IsSystem = 1";
			// Only the first row of the filtered view is used. If several roles have IsSystem = 1,
			// the one that comes first in view order is returned. If none match, indexing row 0 of
			// the empty view throws instead of returning a value. The column must be named Pkey.
			object oPkey = dtSecurityRoles.DefaultView[0]["Pkey"];
			// The cast requires the Pkey value to be a boxed Guid. Any other stored type throws
			// InvalidCastException here.
			iNRRole = oPkey == null ? Guid.Empty : (Guid) oPkey;
		
			return iNRRole;
		}

	}

	/**<summary>Sets the list types</summary>*/
	public enum ListType
	{
		/**<summary>Device list</summary>*/
		DeviceList = 1,
		/**<summary>Global profile list</summary>*/
		RealTimeGlobalProfileList = 2,
		/**<summary>Real time monitor list</summary>*/
		RealTimeMonitorList = 3,
		/**<summary>Report list</summary>*/
		ReportList = 4,
		/**<summary>Site list</summary>*/
		SiteList = 5,
		/**<summary>User list</summary>*/
		UserList = 6,
		/**<summary>Card design list</summary>*/
		CardDesignList = 7
	}
}
