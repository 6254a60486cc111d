/*
 * Wraps SQL Server stored-procedure calls for the security module. It covers login, role-filtered
 * lookups that feed a reporting tree, security lists and their members, and security roles. Every
 * method builds a new SqlConnection from the single stored connection string, so no connection is
 * held between calls. Most public methods are one-line wrappers that choose a procedure name and
 * parameter names and hand them to private helpers. Those helpers either fill a DataTable through
 * a SqlDataAdapter, or open the connection, run ExecuteNonQuery and read a return code or output
 * parameter. Several helpers also read the static ClientContext.AssociatedSite, so their results
 * depend on that shared value at the moment of the call.
 */
using System;
using System.Data.SqlClient;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;
using System.Data.SqlTypes;

namespace jaltaRen.Security.Data{
	/// <summary>
	/// Holds nothing but a connection string, so one instance can serve any number of calls. No
	/// method depends on another having run first; the constructor is the only setup.
	/// </summary>
	public class DataAccess{
		#region " Private Storage "

		/// <summary>
		/// Every method uses this value unchanged to create its own SqlConnection. It is not
		/// checked here, so a bad value only shows up when a method builds or opens a connection.
		/// </summary>
		private string m_ConnectionString;

		#endregion
		
		/// <summary>
		/// Stores the string as given. Null or malformed values are not examined until the first
		/// database call uses them.
		/// </summary>
		public DataAccess(string sConnectionString){
			m_ConnectionString = sConnectionString;
		}
		
		#region " General Stuff "
		
		/// <summary>
		/// Runs proc_LoginUserForWebSite with the user name and password and returns the
		/// procedure's integer RETURN code read as a Boolean. A code of 0 means false and any other
		/// value true. The three ref Guids are written only when the result is true; on false they
		/// keep whatever the caller passed in.
		/// </summary>
		public bool LoginUser(string sUserName, string sPassword, ref System.Guid iUserKey, ref System.Guid iEmployeeKey, ref System.Guid iSecurityRoleKey)
		{
			// The command and its connection are created together here; the connection stays
			// closed until the try block opens it.
			SqlCommand cmdLoginUser = new SqlCommand("proc_LoginUserForWebSite",new SqlConnection(m_ConnectionString));

			{
				// StoredProcedure makes the command text a procedure name, and parameters are then
				// matched to the procedure by name.
				cmdLoginUser.CommandType = System.Data.CommandType.StoredProcedure;
				// This ReturnValue parameter receives the procedure's RETURN status, and that
				// status alone decides the login result; no result rows are read.
				cmdLoginUser.Parameters.Add("@RetVal", SqlDbType.Int);
				cmdLoginUser.Parameters["@RetVal"].Direction = ParameterDirection.ReturnValue;
				cmdLoginUser.Parameters.Add("@sUserName", SqlDbType.NVarChar).Value = sUserName;
				cmdLoginUser.Parameters.Add("@sPassword", SqlDbType.NVarChar).Value = sPassword;
				
				//these parameters are passing back values
				cmdLoginUser.Parameters.Add("@iUserKey", SqlDbType.UniqueIdentifier) ;
				// Output parameters are declared without an input value. ADO.NET fills their Value
				// only once ExecuteNonQuery has finished, so they can only be read after the call.
				cmdLoginUser.Parameters["@iUserKey"].Direction = ParameterDirection.Output ;
				cmdLoginUser.Parameters.Add("@iEmployeeKey", SqlDbType.UniqueIdentifier) ;
				cmdLoginUser.Parameters["@iEmployeeKey"].Direction = ParameterDirection.Output ;
				cmdLoginUser.Parameters.Add("@iSecurityRoleKey", SqlDbType.UniqueIdentifier) ;
				cmdLoginUser.Parameters["@iSecurityRoleKey"].Direction = ParameterDirection.Output ;

			}

			try
			{
				object blnLOginUser;
				// ExecuteNonQuery needs an open connection, so it is opened explicitly. If Open
				// throws, the state stays Closed and the finally block does not call Close.
				cmdLoginUser.Connection.Open();
				cmdLoginUser.ExecuteNonQuery();
				// Conversions.ToBoolean maps the integer code to false for 0 and true otherwise,
				// so a return of 1 or of -1 both count as success. The result is kept boxed in an
				// object.
				blnLOginUser = Conversions.ToBoolean(cmdLoginUser.Parameters["@RetVal"].Value);
				if(Conversions.ToBoolean(blnLOginUser))
				{
				    // The "as Guid?" cast yields null when the output holds DBNull.Value instead
				    // of a Guid. The ?? operator then falls back to Guid.Empty, so each ref
				    // argument always gets a defined value on success.
				    iUserKey = (cmdLoginUser.Parameters["@iUserKey"].Value as Guid?)??default(System.Guid);
				    iEmployeeKey = (cmdLoginUser.Parameters["@iEmployeeKey"].Value as Guid?)??default(System.Guid);
				    iSecurityRoleKey = (cmdLoginUser.Parameters["@iSecurityRoleKey"].Value as Guid?)??default(System.Guid);;
				}
				// Converts the already-Boolean value once more, so the method returns the same
				// answer the if statement just tested.
				return Conversions.ToBoolean(blnLOginUser);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				// Close runs only when the connection is not already Closed, so a failed Open does
				// not cause a second exception inside finally.
				if( cmdLoginUser.Connection.State != System.Data.ConnectionState.Closed) 
					cmdLoginUser.Connection.Close();
			}
		
		}

		/// <summary>
		/// Fills a DataTable from proc_Security_GetReportsForGroupClassifierForRole, filtered by
		/// report group classifier, role key and node family. Both enums go out as Int parameters
		/// carrying their underlying numeric values. No explicit Open is needed, because
		/// SqlDataAdapter.Fill opens a closed connection and closes it again. The finally check
		/// therefore normally finds the connection already Closed. If the procedure returns no
		/// rows, the caller gets a table with no rows, not null.
		/// </summary>
		public System.Data.DataTable GetReportsForGroupClassifierForRole(jaltaRen.Lookup.ReportGroupClassifier eFKReportGroupClassifier, System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eNodeFamily)
		{
			SqlCommand cmdGetReports = null;
			DataTable tblDataToReturn = new DataTable();
			
			cmdGetReports = new SqlCommand("proc_Security_GetReportsForGroupClassifierForRole", new SqlConnection(m_ConnectionString));
			// argCn is the same object as cmdGetReports. Parameters added through it belong to the
			// command the adapter later runs.
			SqlCommand argCn = cmdGetReports;
			argCn.CommandType = System.Data.CommandType.StoredProcedure;
			argCn.Parameters.Add("@FKReportGroupClassifier", SqlDbType.Int).Value = eFKReportGroupClassifier;
			argCn.Parameters.Add("@RoleID", SqlDbType.UniqueIdentifier).Value = iSecurityRoleKey;
			argCn.Parameters.Add("@FKNodeFamily", SqlDbType.Int).Value = eNodeFamily;
			
			try
			{
				// The command becomes the adapter's SelectCommand. Fill then adds columns from the
				// result schema to the empty table and one DataRow per result row.
				SqlDataAdapter adapter = new SqlDataAdapter(cmdGetReports);
				adapter.Fill(tblDataToReturn);

				return tblDataToReturn;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if( cmdGetReports.Connection.State != System.Data.ConnectionState.Closed) 
					cmdGetReports.Connection.Close();
				cmdGetReports = null;
			}
			
		}
		
		
		private System.Data.DataTable GetDataTableForSPRequiringRoleWithSite(System.Guid iSecurityRoleKey, string sSPName, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			SqlCommand cmdGetData = null;
			DataTable tblDataToReturn = new DataTable();
			
			// Every caller of this private helper passes a literal procedure name from this class.
			cmdGetData = new SqlCommand(sSPName, new SqlConnection(m_ConnectionString));
			cmdGetData.CommandType = System.Data.CommandType.StoredProcedure;
			cmdGetData.Parameters.Add("@RoleID", SqlDbType.UniqueIdentifier).Value = iSecurityRoleKey;
			cmdGetData.Parameters.Add("@MediaServerFamilyID", SqlDbType.Int).Value = eMediaServerFamily;
			// The site comes from static context rather than from an argument, so callers of the
			// wrappers cannot choose a different site.
			cmdGetData.Parameters.Add("@FKSite", SqlDbType.UniqueIdentifier).Value=jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite;
			
			try
			{
				SqlDataAdapter adapter = new SqlDataAdapter(cmdGetData);
				adapter.Fill(tblDataToReturn);

				return tblDataToReturn;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if( cmdGetData.Connection.State != System.Data.ConnectionState.Closed) 
					cmdGetData.Connection.Close();
				cmdGetData = null;
			}
		}
		
		private System.Data.DataTable GetDataTableForSPRequiringRole(System.Guid iSecurityRoleKey, string sSPName, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			SqlCommand cmdGetData = null;
			DataTable tblDataToReturn = new DataTable();

			cmdGetData = new SqlCommand(sSPName, new SqlConnection(m_ConnectionString));
			cmdGetData.CommandType = System.Data.CommandType.StoredProcedure;
			cmdGetData.Parameters.Add("@RoleID", SqlDbType.UniqueIdentifier).Value = iSecurityRoleKey;
			cmdGetData.Parameters.Add("@MediaServerFamilyID", SqlDbType.Int).Value = eMediaServerFamily;
			
			try
			{
				SqlDataAdapter adapter = new SqlDataAdapter(cmdGetData);
				adapter.Fill(tblDataToReturn);

				return tblDataToReturn;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if( cmdGetData.Connection.State != System.Data.ConnectionState.Closed) 
					cmdGetData.Connection.Close();
				cmdGetData = null;
			}
		}
		
		/// <summary>
		/// Same steps and the same three named parameters as GetReportsForGroupClassifierForRole,
		/// but it calls proc_GetRDLReportsForGroupClassifierForRole. The classifier enum is again
		/// sent as its underlying integer.
		/// </summary>
		public System.Data.DataTable GetRDLForGroupClassifierForRole(jaltaRen.Lookup.ReportGroupClassifier reportClass, System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eNodeFamily)
		{
			SqlCommand cmdGetReports = null;
			DataTable tblDataToReturn = new DataTable();
			
			cmdGetReports = new SqlCommand("proc_GetRDLReportsForGroupClassifierForRole",new SqlConnection(m_ConnectionString));
			SqlCommand argCn = cmdGetReports;
			argCn.CommandType = System.Data.CommandType.StoredProcedure;
			argCn.Parameters.Add("@FKReportGroupClassifier", SqlDbType.Int).Value = reportClass;
			argCn.Parameters.Add("@RoleID", SqlDbType.UniqueIdentifier).Value = iSecurityRoleKey;
			argCn.Parameters.Add("@FKNodeFamily", SqlDbType.Int).Value = eNodeFamily;
			
			try
			{
				SqlDataAdapter adapter = new SqlDataAdapter(cmdGetReports);
				adapter.Fill(tblDataToReturn);
				return tblDataToReturn;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if( cmdGetReports.Connection.State != System.Data.ConnectionState.Closed) 
					cmdGetReports.Connection.Close();
				cmdGetReports = null;
			}
		}
		#endregion
		
		#region " Populate Reporting Node Tree for Role Specific items"
		
		/// <summary>
		/// Each method in this region only chooses a procedure name and one of the two role
		/// helpers, and that choice is fixed per entity. The site-filtered helper is used for
		/// agents, agent groups, account codes and their groups, ANI, DNIS, employees, voice
		/// extensions, queues, teams, trunks and their groups. Attendants, DTMF groups, schedules,
		/// routes, SmartChoice items and divisions go through the helper without the site filter.
		/// </summary>
		public System.Data.DataTable GetAgentsForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRoleWithSite(iSecurityRoleKey, "proc_Security_GetAgentsForReportingForRole", eMediaServerFamily);
		}
		
		/// <summary>
		/// Attendant lookups use the helper without a site filter, so their rows depend only on the
		/// role key and the family.
		/// </summary>
		public System.Data.DataTable GetAttendantsForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRole(iSecurityRoleKey, "proc_Security_GetTrafficAttendantsForReportingForRole", eMediaServerFamily);
		}
	
		public System.Data.DataTable GetAttendantConsolesForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRole(iSecurityRoleKey, "proc_Security_GetTrafficAttendantConsolesForReportingForRole", eMediaServerFamily);
		}
		
		public System.Data.DataTable GetAttendantGroupsForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRole(iSecurityRoleKey, "proc_Security_GetTrafficAttendantGroupsForReportingForRole", eMediaServerFamily);
		}
		
		public System.Data.DataTable GetAgentGroupsForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRoleWithSite(iSecurityRoleKey, "proc_Security_GetAgentGroupsForReportingForRole", eMediaServerFamily);
		}

		/// <summary>
		/// Both arguments are ignored. The call always sends Guid.Empty as the role and
		/// NodeFamilies.MediaServer as the family, while the site from ClientContext is still
		/// added.
		/// </summary>
		public System.Data.DataTable GetAccountCodesForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			//account codes are very odd because the role-based classifiers are not attached to them in the 
			//stored procedure they are assigned to a div and the div has a FK to the role classifier
			return GetDataTableForSPRequiringRoleWithSite(System.Guid.Empty, "proc_Security_GetAllAccountCodesForReportingForRole" ,jaltaRen.Lookup.NodeFamilies.MediaServer);
		}

		/// <summary>
		/// Uses the caller's role key but fixes the family to NodeFamilies.MediaServer, so
		/// eMediaServerFamily has no effect.
		/// </summary>
		public System.Data.DataTable GetAccountCodeGroupsForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRoleWithSite(iSecurityRoleKey, "proc_Security_GetAllAccountCodeGroupsForReportingForRole" , jaltaRen.Lookup.NodeFamilies.MediaServer);
		}

		/// <summary>
		/// Like the account-code lookup, it sends Guid.Empty and NodeFamilies.MediaServer whatever
		/// the arguments are. Only the site read from ClientContext can differ from one call to the
		/// next.
		/// </summary>
		public System.Data.DataTable GetANIForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			//All calling party numbers can be attached to a site, not just wild cards
			return GetDataTableForSPRequiringRoleWithSite(System.Guid.Empty, "proc_Security_GetAllANIForReportingForRole" , jaltaRen.Lookup.NodeFamilies.MediaServer);
		}
		
		public System.Data.DataTable GetDNISForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRoleWithSite(iSecurityRoleKey, "proc_Security_GetDNISForReportingForRole", eMediaServerFamily);
		}
		
		public System.Data.DataTable GetDNISGroupsForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRoleWithSite(iSecurityRoleKey, "proc_Security_GetDNISGroupsForReportingForRole", eMediaServerFamily);
		}
		
		/// <summary>
		/// DTMF groups go through the helper without a site filter.
		/// </summary>
		public System.Data.DataTable GetDTMFGroupsForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRole(iSecurityRoleKey, "proc_Security_GetTrafficDTMFGroupsForReportingForRole", eMediaServerFamily);
		}
		
		public System.Data.DataTable GetEmployeesForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRoleWithSite(iSecurityRoleKey, "proc_Security_GetEmployeesForReportingForRole", eMediaServerFamily);
		}
	
		public System.Data.DataTable GetEmployeeGroupsForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRoleWithSite(iSecurityRoleKey, "proc_Security_GetEmployeeGroupsForReportingForRole", eMediaServerFamily);
		}
	
		public System.Data.DataTable GetVoiceExtensionsForReportingForRole(System.Guid iSecurityRoleKey , jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRoleWithSite(iSecurityRoleKey, "proc_Security_GetVoiceExtensionsForReportingForRole", eMediaServerFamily);
		}
		
		public System.Data.DataTable GetVoiceExtensionGroupsForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRoleWithSite(iSecurityRoleKey, "proc_Security_GetVoiceExtensionGroupsForReportingForRole", eMediaServerFamily);
		}
		
		public System.Data.DataTable Get6120SchedulesForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRole(iSecurityRoleKey, "proc_Security_Get6120SchedulesForReportingForRole", eMediaServerFamily);
		}
		
		public System.Data.DataTable GetQueuesForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRoleWithSite(iSecurityRoleKey, "proc_Security_GetQueuesForReportingForRole", eMediaServerFamily);
		}
		
		public System.Data.DataTable GetQueueGroupsForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRoleWithSite(iSecurityRoleKey, "proc_Security_GetQueueGroupsForReportingForRole", eMediaServerFamily);
		}
		
		public System.Data.DataTable GetRoutesForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRole(iSecurityRoleKey, "proc_Security_GetTrafficRoutesForReportingForRole", eMediaServerFamily);
		}
		
		/// <summary>
		/// Calls proc_Security_GetTrafficRouteListsForReportingForRole without a site filter; no
		/// separate group procedure is involved.
		/// </summary>
		public System.Data.DataTable GetRouteListsGroupsForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRole(iSecurityRoleKey, "proc_Security_GetTrafficRouteListsForReportingForRole", eMediaServerFamily);
		}
		
		public System.Data.DataTable GetRoutePlansForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRole(iSecurityRoleKey, "proc_Security_GetTrafficRoutePlansForReportingForRole", eMediaServerFamily);
		}
		
		public System.Data.DataTable GetTeamsForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRoleWithSite(iSecurityRoleKey, "proc_Security_GetTeamsForReportingForRole", eMediaServerFamily);
		}
		
		public System.Data.DataTable GetTrunksForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRoleWithSite(iSecurityRoleKey, "proc_Security_GetTrunksForReportingForRole", eMediaServerFamily);
		}
		
		public System.Data.DataTable GetTrunkGroupsForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRoleWithSite(iSecurityRoleKey, "proc_Security_GetTrunkGroupsForReportingForRole", eMediaServerFamily);
		}
		
		/// <summary>
		/// The SmartChoice lookups in this block all skip the site filter and send only the role
		/// key and the family.
		/// </summary>
		public System.Data.DataTable GetSmartChoicePortsForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRole(iSecurityRoleKey, "proc_Security_GetSmartChoicePortsForReportingForRole", eMediaServerFamily);
		}
		
		public System.Data.DataTable GetSmartChoicePortGroupsForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRole(iSecurityRoleKey, "proc_Security_GetSmartChoicePortGroupsForReportingForRole", eMediaServerFamily);
		}
		
		public System.Data.DataTable GetSmartChoiceLayersForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRole(iSecurityRoleKey, "proc_Security_GetSmartChoiceLayersForReportingForRole", eMediaServerFamily);
		}
		
		public System.Data.DataTable GetSmartChoiceLayerGroupsForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRole(iSecurityRoleKey, "proc_Security_GetSmartChoiceLayerGroupsForReportingForRole", eMediaServerFamily);
		}
		
		public System.Data.DataTable GetSmartChoiceLayerExitCodesForReportingForRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRole(iSecurityRoleKey, "proc_Security_GetSmartChoiceLayerExitCodesForReportingForRole", eMediaServerFamily);
		}
		
		/// <summary>
		/// Divisions are also read without the site filter.
		/// </summary>
		public System.Data.DataTable GetDivisionForReportingRole(System.Guid iSecurityRoleKey, jaltaRen.Lookup.NodeFamilies eMediaServerFamily)
		{
			return GetDataTableForSPRequiringRole(iSecurityRoleKey, "proc_Security_GetDivisionsForReportingForRole", eMediaServerFamily);
		}
		
		#endregion
		
		#region " Lists - User,Site,RealTimeGlobalProfile,RealTimeMonitor,Device,Report "
		
		public System.Data.DataTable GetAllPossibleSecurityUserListMembers(System.Guid iListKey)
		{
			//filters users based on the site of the security role assigned to those users
			return ExecuteSPWithOneGuidParamAndSiteFilter("proc_getAllPossibleSecurityUserListMembers", "@Pkey", iListKey);
		}
		
		public System.Data.DataTable GetAllPossibleSecurityCardDesignListMembers(System.Guid iListKey)
		{
			return ExecuteSPWithOneGuidParam("proc_getAllPossibleSecurityCardDesignListMembers", "@Pkey", iListKey);
		}
		
		public System.Data.DataTable GetAllPossibleSecuritySiteListMembers(System.Guid iListKey)
		{
			return ExecuteSPWithOneGuidParam("proc_getAllPossibleSecuritySiteListMembers", "@Pkey", iListKey);
		}
		
		public System.Data.DataTable GetAllPossibleSecurityRealTimeGlobalProfileListMembers(System.Guid iListKey)
		{
			return ExecuteSPWithOneGuidParam("proc_getAllPossibleSecurityRealTimeGlobalProfileListMembers", "@Pkey", iListKey);
		}
		
		public System.Data.DataTable GetAllPossibleSecurityRealTimeMonitorListMembers(System.Guid iListKey)
		{
			return ExecuteSPWithOneGuidParam("proc_getAllPossibleSecurityRealTimeMonitorListMembers", "@Pkey", iListKey);
		}

		public System.Data.DataTable GetAllPossibleSecurityDeviceListMembers(System.Guid iListKey)
		{
			return ExecuteSPWithOneGuidParam("proc_getAllPossibleSecurityDeviceListMembers", "@Pkey", iListKey);
		}
		
		public System.Data.DataTable GetAllPossibleSecurityDeviceListMembersMembers(System.Guid iListKey)
		{
			return ExecuteSPWithOneGuidParam("proc_GetAllPossibleSecurityDeviceListMembersMembers", "@Pkey", iListKey);
		}
		
		public System.Data.DataTable GetAllPossibleSecurityReportListMembers(System.Guid iListKey)
		{
			return ExecuteSPWithOneGuidParam("proc_getAllPossibleSecurityReportListMembers", "@Pkey", iListKey);
		}
		
		/// <summary>
		/// The GetIndividual methods read one list by key through the same one-parameter helper.
		/// When the procedure returns no rows, the table is empty rather than null.
		/// </summary>
		public System.Data.DataTable GetIndividualUserList(System.Guid iListKey)
		{
			return ExecuteSPWithOneGuidParam("proc_getIndividualSecurityUserList", "@Pkey", iListKey);
		}

		public System.Data.DataTable GetIndividualCardDesignList(System.Guid iListKey)
		{
			return ExecuteSPWithOneGuidParam("proc_getIndividualSecurityCardDesignList", "@Pkey", iListKey);
		}

		public System.Data.DataTable GetIndividualSiteList(System.Guid iListKey)
		{
			return ExecuteSPWithOneGuidParam("proc_getIndividualSecuritySiteList", "@Pkey", iListKey);
		}

		public System.Data.DataTable GetIndividualRealTimeGlobalProfileList(System.Guid iListKey)
		{
			return ExecuteSPWithOneGuidParam("proc_getIndividualSecurityRealTimeGlobalProfileList", "@Pkey", iListKey);
		}
		
		public System.Data.DataTable GetIndividualRealTimeMonitorList(System.Guid iListKey)
		{
			return ExecuteSPWithOneGuidParam("proc_getIndividualSecurityRealTimeMonitorList", "@Pkey", iListKey);
		}
		
		public System.Data.DataTable GetIndividualDeviceList(System.Guid iListKey)
		{
			return ExecuteSPWithOneGuidParam("proc_getIndividualSecurityDeviceList", "@Pkey", iListKey);
		}
		
		public System.Data.DataTable GetIndividualReportList(System.Guid iListKey)
		{
			return ExecuteSPWithOneGuidParam("proc_getIndividualSecurityReportList", "@Pkey", iListKey);
		}
		
		/// <summary>
		/// The GetAll list methods send no parameters, so nothing in this class narrows their
		/// results by role or by ClientContext.AssociatedSite.
		/// </summary>
		public System.Data.DataTable GetAllUserLists()
		{
			return ExecuteSPWithNoParams("proc_getAllSecurityUserLists");
		}
		public System.Data.DataTable GetAllCardDesignLists()
		{

			return ExecuteSPWithNoParams("proc_getAllSecurityCardDesignLists");
		}

		public System.Data.DataTable GetAllSiteLists()
		{
			return ExecuteSPWithNoParams("proc_getAllSecuritySiteLists");
		}
		
		public System.Data.DataTable GetAllRealTimeGlobalProfileLists()
		{
			return ExecuteSPWithNoParams("proc_getAllSecurityRealTimeGlobalProfileLists");
		}
		
		public System.Data.DataTable GetAllRealTimeMonitorLists()
		{
			return ExecuteSPWithNoParams("proc_getAllSecurityRealTimeMonitorLists");
		}
		
		public System.Data.DataTable GetAllDeviceLists()
		{
			return ExecuteSPWithNoParams("proc_GetAllSecurityDeviceLists");
		}
		
		public System.Data.DataTable GetAllReportLists()
		{
			return ExecuteSPWithNoParams("proc_GetAllSecurityReportLists");
		}
		
		public System.Data.DataTable GetAllAccountCodeGroupLists()
		{
			return ExecuteSPWithNoParams("proc_Security_GetAllAccountCodeGroupLists");
		}
		
		public bool DeleteSecurityUserList(System.Guid iListKey)
		{
			return DeleteSecurityList(iListKey, "proc_DeleteSecurityUserList", "@Pkey");
		}
		
		public bool DeleteSecurityCardDesignList(System.Guid iListKey)
		{
			return DeleteSecurityList(iListKey, "proc_DeleteSecurityCardDesignList", "@Pkey");
		}
		
		public bool DeleteSecuritySiteList(System.Guid iListKey)
		{
			return DeleteSecurityList(iListKey, "proc_DeleteSecuritySiteList", "@Pkey");
		}

		public bool DeleteSecurityRealTimeGlobalProfileList(System.Guid iListKey)
		{
			return DeleteSecurityList(iListKey, "proc_DeleteSecurityRealTimeGlobalProfileList", "@Pkey");
		}

		public bool DeleteSecurityRealTimeMonitorList(System.Guid iListKey)
		{
			return DeleteSecurityList(iListKey, "proc_DeleteSecurityRealTimeMonitorList", "@Pkey");
		}

		public bool DeleteSecurityDeviceList(System.Guid iListKey)
		{
			return DeleteSecurityList(iListKey, "proc_DeleteSecurityDeviceList", "@Pkey");
		}

		public bool DeleteSecurityReportList(System.Guid iListKey)
		{
			return DeleteSecurityList(iListKey, "proc_DeleteSecurityReportList", "@Pkey");
		}

		/// <summary>
		/// The Update wrappers pass the same four parameter names to UpdateSecurityList and differ
		/// only in the procedure. No creation date is sent on update.
		/// </summary>
		public bool UpdateSecurityUserList(System.Guid iListKey, string sListName, string sListDescription, System.DateTime datLastModified)
		{
			return UpdateSecurityList(iListKey, "proc_UpdateSecurityUserList", sListName, sListDescription, datLastModified, "@Pkey", "@ListName", "@ListDescription", "@LastModified");
		}

		public bool UpdateSecurityCardDesignList(System.Guid iListKey, string sListName, string sListDescription, System.DateTime datLastModified)
		{
			return UpdateSecurityList(iListKey, "proc_UpdateSecurityCardDesignList", sListName, sListDescription, datLastModified, "@Pkey", "@ListName", "@ListDescription", "@LastModified");
		}

		public bool UpdateSecuritySiteList(System.Guid iListKey, string sListName, string sListDescription, System.DateTime datLastModified)
		{
		 return UpdateSecurityList(iListKey, "proc_UpdateSecuritySiteList", sListName, sListDescription, datLastModified, "@Pkey", "@ListName", "@ListDescription", "@LastModified");
		}

		public bool UpdateSecurityRealTimeGlobalProfileList(System.Guid iListKey, string sListName, string sListDescription, System.DateTime datLastModified)
		{
			 return UpdateSecurityList(iListKey, "proc_UpdateSecurityRealTimeGlobalProfileList", sListName, sListDescription, datLastModified, "@Pkey", "@ListName", "@ListDescription", "@LastModified");
		}

		public bool UpdateSecurityRealTimeMonitorList(System.Guid iListKey, string sListName, string sListDescription, System.DateTime datLastModified)
		{
			 return UpdateSecurityList(iListKey, "proc_UpdateSecurityRealTimeMonitorList", sListName, sListDescription, datLastModified, "@Pkey", "@ListName", "@ListDescription", "@LastModified");
		}

		public bool UpdateSecurityDeviceList(System.Guid iListKey, string sListName, string sListDescription, System.DateTime datLastModified)
		{
			 return UpdateSecurityList(iListKey, "proc_UpdateSecurityDeviceList", sListName, sListDescription, datLastModified, "@Pkey", "@ListName", "@ListDescription", "@LastModified");
		}

		public bool UpdateSecurityReportList(System.Guid iListKey, string sListName, string sListDescription, System.DateTime datLastModified)
		{
			 return UpdateSecurityList(iListKey, "proc_UpdateSecurityReportList", sListName, sListDescription, datLastModified, "@Pkey", "@ListName", "@ListDescription", "@LastModified");
		}

		/// <summary>
		/// Each Add wrapper in this block passes ClientContext.AssociatedSite as the site.
		/// AddSecurityList then decides whether it is sent as a value, sent as DBNull, or left out.
		/// </summary>
		public System.Guid AddSecurityUserList(string sListName, string sListDescription, System.DateTime datCreated, System.DateTime datLastModified)
		{
			//everytime somebody creates a new list, set the fkSite to the default site of the admin who's creating it
			return AddSecurityList("proc_AddSecurityUserList", sListName, sListDescription, datCreated, datLastModified, jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite , "@ListName", "@ListDescription", "@Created", "@LastModified" , "@FKSite");
		}
		
		public System.Guid AddSecurityCardDesignList(string sListName, string sListDescription, System.DateTime datCreated, System.DateTime datLastModified)
		{
			return AddSecurityList("proc_AddSecurityCardDesignList", sListName, sListDescription, datCreated, datLastModified , jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite , "@ListName", "@ListDescription", "@Created", "@LastModified", "@FKSite");
		}

		public System.Guid AddSecuritySiteList(string sListName, string sListDescription, System.DateTime datCreated, System.DateTime datLastModified)
		{
			return AddSecurityList("proc_AddSecuritySiteList", sListName, sListDescription, datCreated, datLastModified, jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite, "@ListName", "@ListDescription", "@Created", "@LastModified", "@FKSite");
		}
		
		public System.Guid AddSecurityRealTimeGlobalProfileList(string sListName, string sListDescription, System.DateTime datCreated, System.DateTime datLastModified)
		{
			return AddSecurityList("proc_AddSecurityRealTimeGlobalProfileList", sListName, sListDescription, datCreated, datLastModified, jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite, "@ListName", "@ListDescription", "@Created", "@LastModified", "@FKSite");
		}

		public System.Guid AddSecurityRealTimeMonitorList(string sListName, string sListDescription, System.DateTime datCreated, System.DateTime datLastModified)
		{
			return AddSecurityList("proc_AddSecurityRealTimeMonitorList", sListName, sListDescription, datCreated, datLastModified, jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite, "@ListName", "@ListDescription", "@Created", "@LastModified", "@FKSite");
		}

		public System.Guid AddSecurityReportList(string sListName, string sListDescription, System.DateTime datCreated, System.DateTime datLastModified)
		{
			return AddSecurityList("proc_AddSecurityReportList", sListName, sListDescription, datCreated, datLastModified, jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite, "@ListName", "@ListDescription", "@Created", "@LastModified", "@FKSite");
		}

		public System.Guid AddSecurityDeviceList(string sListName, string sListDescription, System.DateTime datCreated, System.DateTime datLastModified)
		{
			return AddSecurityList("proc_AddSecurityDeviceList", sListName, sListDescription, datCreated, datLastModified, jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite, "@ListName", "@ListDescription", "@Created", "@LastModified", "@FKSite");
		}
		
		/// <summary>
		/// Opens the connection, runs the named delete procedure with the list key under the
		/// caller-supplied parameter name, and converts the RETURN code to a Boolean. The result
		/// comes from that code, not from a count of affected rows.
		/// </summary>
		private bool DeleteSecurityList(System.Guid iListKey, string sSPName, string sListKeyParamName)
		{
			SqlCommand cmdDeleteSecurityList = new SqlCommand(sSPName , new SqlConnection(m_ConnectionString));
			
			{
				cmdDeleteSecurityList.CommandType = System.Data.CommandType.StoredProcedure;
				cmdDeleteSecurityList.Parameters.Add("@RetVal", SqlDbType.Int);
				cmdDeleteSecurityList.Parameters["@RetVal"].Direction = ParameterDirection.ReturnValue;
				//because of the n!= parameters above, I'm not certain about the order of the following, so give them names
				cmdDeleteSecurityList.Parameters.Add(sListKeyParamName, SqlDbType.UniqueIdentifier).Value = iListKey;
			}

			try
			{
				cmdDeleteSecurityList.Connection.Open();
				cmdDeleteSecurityList.ExecuteNonQuery();
				// The ReturnValue parameter is populated only when ExecuteNonQuery returns, so the
				// read has to follow the call.
				return Conversions.ToBoolean(cmdDeleteSecurityList.Parameters["@RetVal"].Value);
				
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if( cmdDeleteSecurityList.Connection.State != System.Data.ConnectionState.Closed) 
					cmdDeleteSecurityList.Connection.Close();
			}
		}
		
		private System.Guid AddSecurityList(string sSPName, string sListName, string sListDescription, System.DateTime datCreated, System.DateTime datLastModified, System.Guid siteId, string sListNameParam , string sListDescriptionParamName, string sCreatedParamName , string sLastModifiedParamName, string sFkSiteParamName)
		{
			SqlCommand cmdAddSecurityList = new SqlCommand(sSPName , new SqlConnection(m_ConnectionString));

			{
				cmdAddSecurityList.CommandType = System.Data.CommandType.StoredProcedure;
				// @ListID is output-only and needs no input value. The procedure sets it, and it
				// is read after execution.
				cmdAddSecurityList.Parameters.Add("@ListID" , SqlDbType.UniqueIdentifier);
				cmdAddSecurityList.Parameters["@ListID"].Direction = ParameterDirection.Output;			

				// The NVarChar parameters have no explicit Size, so each length is taken from the
				// string value being sent.
				cmdAddSecurityList.Parameters.Add(sListNameParam, SqlDbType.NVarChar).Value = sListName;
				cmdAddSecurityList.Parameters.Add(sListDescriptionParamName, SqlDbType.NVarChar).Value = sListDescription;
				cmdAddSecurityList.Parameters.Add(sCreatedParamName, SqlDbType.DateTime).Value = datCreated;
				cmdAddSecurityList.Parameters.Add(sLastModifiedParamName, SqlDbType.DateTime).Value = datLastModified;
				
				//set fkSite, remember the site lists dont have sites assigned
				if (string.Compare(sSPName, "proc_AddSecuritySiteList", true) != 0) {
					// With proc_AddSecurityUserList and siteId equal to Guid.Empty, @FKSite goes
					// out as SQL NULL. With any other Guid it carries that Guid.
					if (siteId == System.Guid.Empty) {
						cmdAddSecurityList.Parameters.Add(sFkSiteParamName, SqlDbType.UniqueIdentifier).Value = System.DBNull.Value;
					}
					else {
						cmdAddSecurityList.Parameters.Add(sFkSiteParamName, SqlDbType.UniqueIdentifier).Value = siteId;
					}
				}
			}

			try
			{
				cmdAddSecurityList.Connection.Open();
				cmdAddSecurityList.ExecuteNonQuery();
				// The ?? operator only replaces a null reference. If the procedure leaves @ListID
				// unset, Value holds DBNull.Value, which is not null. The unboxing cast then
				// throws InvalidCastException instead of returning Guid.Empty.
				return (Guid)(cmdAddSecurityList.Parameters["@ListID"].Value??default(System.Guid));
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if( cmdAddSecurityList.Connection.State != System.Data.ConnectionState.Closed) 
					cmdAddSecurityList.Connection.Close();
			}
		}
		
		/// <summary>
		/// Runs the named update procedure with the key, name, description and last-modified time,
		/// then returns the RETURN code as a Boolean. The parameter names are passed in, though
		/// every caller in this class passes the same four.
		/// </summary>
		private bool UpdateSecurityList(System.Guid iListKey, string sSPName, string sListName, string sListDescription, System.DateTime datLastModified, string sListKeyParamName, string sListNameParam , string sListDescriptionParamName  , string sLastModifiedParamName)
		{
			SqlCommand cmdUpdateSecurityList = new SqlCommand(sSPName , new SqlConnection(m_ConnectionString));

			{
				cmdUpdateSecurityList.CommandType = System.Data.CommandType.StoredProcedure;
				cmdUpdateSecurityList.Parameters.Add("@RetVal", SqlDbType.Int);
				cmdUpdateSecurityList.Parameters["@RetVal"].Direction = ParameterDirection.ReturnValue;	

				cmdUpdateSecurityList.Parameters.Add(sListKeyParamName, SqlDbType.UniqueIdentifier).Value = iListKey;
				cmdUpdateSecurityList.Parameters.Add(sListNameParam, SqlDbType.NVarChar).Value = sListName;
				cmdUpdateSecurityList.Parameters.Add(sListDescriptionParamName, SqlDbType.NVarChar).Value = sListDescription;					
				cmdUpdateSecurityList.Parameters.Add(sLastModifiedParamName, SqlDbType.DateTime).Value = datLastModified;
			}

			try
			{
				cmdUpdateSecurityList.Connection.Open();
				cmdUpdateSecurityList.ExecuteNonQuery();
				return Conversions.ToBoolean(cmdUpdateSecurityList.Parameters["@RetVal"].Value);
				
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if( cmdUpdateSecurityList.Connection.State != System.Data.ConnectionState.Closed) 
					cmdUpdateSecurityList.Connection.Close();
			}
		}

		#endregion
		
		#region " Security Roles "
		
		public System.Data.DataTable GetIndividualSecurityRole(System.Guid iKey)
		{
			return ExecuteSPWithOneGuidParam("proc_GetIndividualSecurityRole" , "@ID", iKey);
		}
		
		public bool DeleteSecurityRole(System.Guid iRoleKey)
		{
			SqlCommand cmdDeleteSecurityRole = new SqlCommand("proc_DeleteSecurityRole" , new SqlConnection(m_ConnectionString));
			
			{
				cmdDeleteSecurityRole.CommandType = System.Data.CommandType.StoredProcedure;
				cmdDeleteSecurityRole.Parameters.Add("@RetVal", SqlDbType.Int);
				cmdDeleteSecurityRole.Parameters["@RetVal"].Direction = ParameterDirection.ReturnValue;
				//because of the n!= parameters above, I'm not certain about the order of the following, so give them names
				cmdDeleteSecurityRole.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier).Value = iRoleKey;
			}

			try
			{
				cmdDeleteSecurityRole.Connection.Open();
				cmdDeleteSecurityRole.ExecuteNonQuery();
				return Conversions.ToBoolean(cmdDeleteSecurityRole.Parameters["@RetVal"].Value);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if( cmdDeleteSecurityRole.Connection.State != System.Data.ConnectionState.Closed) 
					cmdDeleteSecurityRole.Connection.Close();
			}
		}

public object AddSecurityRole(string sRoleName, string sRoleDescription, System.DateTime datCreated, System.DateTime datLastModified, Int64 iAccessMask, int iAccessMask2, System.Guid iFKReportList, System.Guid iFKReportDeviceList, System.Guid iFKRealTimeGlobalProfileList, System.Guid iFKRealTimeMonitorList, System.Guid iFKSiteList, int iMaxActivity, System.Guid iFKCardDesignList, System.Guid iFKRealTimeUserChatList, System.Guid iFKRealTimeInteractiveDeviceList, System.Guid iFKRealTimeDeviceList, bool isDefaultRole, bool AccessSoftPhone, bool AccessManagementConsole, bool MayManageGlobalCardDesigner, bool MayManageLocalCardDesigner, bool MayAccessLifeCycleReports, int MayManageEnterpriseConfig, int MaymanageDeviceConfig, int RoleType, bool MayChangePresenceOfOwnAgent, bool MayChangePresenceOfOtherAgents, System.Guid FKAgentGroupPresenceDeviceList, int MayManageVWMDeviceConfiguration, int MayManageVWMCallflowPortDeviceConfiguration, bool MayAccessEmployeePortal, bool MayViewOtherEmployeesInSchedule, bool MayTradeShifts, bool MayRequestTimeOff, bool MayRequestChangesToAvailability, int MayManageVWMPromptDeviceConfiguration, bool MayPickAndReplyContacts, bool MayTransferContacts, bool MayJunkContacts, bool MayAccessCDRReports, System.Guid FKSite, bool MaySeeSuggestions, bool MayEditContacts, bool MayDeleteContacts, bool MayImportContacts, Guid iFKSilentMonitorDeviceList)
		{
			SqlCommand cmdAddSecurityRole = new SqlCommand("proc_AddSecurityRole", new SqlConnection(m_ConnectionString));

			{
				cmdAddSecurityRole.CommandType = System.Data.CommandType.StoredProcedure;
				// @AutoNumber is the output parameter that carries the new role's key back to the
				// caller.
				cmdAddSecurityRole.Parameters.Add("@AutoNumber", SqlDbType.UniqueIdentifier);
				cmdAddSecurityRole.Parameters["@AutoNumber"].Direction = ParameterDirection.Output;			

				cmdAddSecurityRole.Parameters.Add("@RoleName", SqlDbType.NVarChar).Value = sRoleName;
				cmdAddSecurityRole.Parameters.Add("@RoleDescription", SqlDbType.NVarChar).Value = sRoleDescription;
				cmdAddSecurityRole.Parameters.Add("@Created", SqlDbType.DateTime).Value = datCreated;
				cmdAddSecurityRole.Parameters.Add("@LastModified", SqlDbType.DateTime).Value = datLastModified;
				// The 64-bit access mask is sent under BigInt without any conversion.
				cmdAddSecurityRole.Parameters.Add("@AccessMask", SqlDbType.BigInt).Value = iAccessMask;
				// iAccessMask2 is an int but is declared BigInt here. The value widens to 64 bits,
				// so -1 still arrives as -1.
				cmdAddSecurityRole.Parameters.Add("@AccessMask2", SqlDbType.BigInt).Value = iAccessMask2;
				// CheckForDBNull turns Guid.Empty into DBNull.Value, so an unset list key is
				// stored as NULL rather than as a zero Guid.
				cmdAddSecurityRole.Parameters.Add("@FKReportList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(iFKReportList);
				cmdAddSecurityRole.Parameters.Add("@FKReportDeviceList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(iFKReportDeviceList);
				cmdAddSecurityRole.Parameters.Add("@FKRealTimeGlobalProfileList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(iFKRealTimeGlobalProfileList);
				cmdAddSecurityRole.Parameters.Add("@FKRealTimeMonitorList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(iFKRealTimeMonitorList);
				cmdAddSecurityRole.Parameters.Add("@FKSiteList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(iFKSiteList);
				// @MaxActivity is sent unchanged, without the Math.Abs applied to the other int
				// settings.
				cmdAddSecurityRole.Parameters.Add("@MaxActivity", SqlDbType.Int).Value = iMaxActivity;
				cmdAddSecurityRole.Parameters.Add("@FKRealTimeUserChatList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(iFKRealTimeUserChatList);
				cmdAddSecurityRole.Parameters.Add("@FKRealTimeInteractiveDeviceList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(iFKRealTimeInteractiveDeviceList);
				cmdAddSecurityRole.Parameters.Add("@FKRealTimeDeviceList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(iFKRealTimeDeviceList);
				// The ternary gives 0 or 1, so negating and taking System.Math.Abs still yields 0 or 1.
				// This overload infers the SQL type from the boxed value, so each flag goes out as
				// Int, not Bit.
				cmdAddSecurityRole.Parameters.Add("@IsDefaultRole", System.Math.Abs(-(isDefaultRole ? 1 : 0)));
				cmdAddSecurityRole.Parameters.Add("@MayUseSoftPhone", System.Math.Abs(-(AccessSoftPhone ? 1 : 0)));
				cmdAddSecurityRole.Parameters.Add("@MayUseManagementConsole", System.Math.Abs(-(AccessManagementConsole ? 1 : 0)));
				cmdAddSecurityRole.Parameters.Add("@MayManageGlobalCardDesigner", System.Math.Abs(-(MayManageGlobalCardDesigner ? 1 : 0)));
				cmdAddSecurityRole.Parameters.Add("@FKCardDesignList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(iFKCardDesignList);
				cmdAddSecurityRole.Parameters.Add("@MayManageLocalCardDesigner", System.Math.Abs(-(MayManageLocalCardDesigner ? 1 : 0)));
				cmdAddSecurityRole.Parameters.Add("@MayAccessLifeCycleReports", System.Math.Abs(-(MayAccessLifeCycleReports ? 1 : 0)));
				// System.Math.Abs turns a negative level into a positive one, so -2 is sent as 2. Passing
				// int.MinValue throws OverflowException before the command runs.
				cmdAddSecurityRole.Parameters.Add("@MayManageEnterpriseConfig", System.Math.Abs(MayManageEnterpriseConfig));
				cmdAddSecurityRole.Parameters.Add("@MayManageDeviceConfig", System.Math.Abs(MaymanageDeviceConfig));
				cmdAddSecurityRole.Parameters.Add("@RoleType", System.Math.Abs(RoleType));
				cmdAddSecurityRole.Parameters.Add("@MayChangePresenceOfOwnAgent", System.Math.Abs(-(MayChangePresenceOfOwnAgent ? 1 : 0)));
				cmdAddSecurityRole.Parameters.Add("@MayChangePresenceOfOtherAgents", System.Math.Abs(-(MayChangePresenceOfOtherAgents ? 1 : 0)));
				cmdAddSecurityRole.Parameters.Add("@FKAgentGroupPresenceDeviceList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(FKAgentGroupPresenceDeviceList);
				cmdAddSecurityRole.Parameters.Add("@MayManageVWMDeviceConfiguration", System.Math.Abs(MayManageVWMDeviceConfiguration));
				cmdAddSecurityRole.Parameters.Add("@MayManageVWMCallflowPortDeviceConfiguration", System.Math.Abs(MayManageVWMCallflowPortDeviceConfiguration));
				cmdAddSecurityRole.Parameters.Add("@MayAccessEmployeePortal", System.Math.Abs(-(MayAccessEmployeePortal ? 1 : 0)));
				cmdAddSecurityRole.Parameters.Add("@MayViewOtherEmployeesOfSchedule", System.Math.Abs(-(MayViewOtherEmployeesInSchedule ? 1 : 0)));
				cmdAddSecurityRole.Parameters.Add("@MayTradeShifts", System.Math.Abs(-(MayTradeShifts ? 1 : 0)));
				cmdAddSecurityRole.Parameters.Add("@MayRequestTimeOff", System.Math.Abs(-(MayRequestTimeOff ? 1 : 0)));
				cmdAddSecurityRole.Parameters.Add("@MayRequestAvailabilityChanges", System.Math.Abs(-(MayRequestChangesToAvailability ? 1 : 0)));
				cmdAddSecurityRole.Parameters.Add("@MayManageVWMPromptDeviceConfiguration", System.Math.Abs(MayManageVWMPromptDeviceConfiguration));
				cmdAddSecurityRole.Parameters.Add("@MayPickAndReplyContacts", System.Math.Abs(-(MayPickAndReplyContacts ? 1 : 0)));
				cmdAddSecurityRole.Parameters.Add("@MayTransferContacts", System.Math.Abs(-(MayTransferContacts ? 1 : 0)));
				cmdAddSecurityRole.Parameters.Add("@MayJunkContacts", System.Math.Abs(-(MayJunkContacts ? 1 : 0)));
				cmdAddSecurityRole.Parameters.Add("@MayAccessCDRReports", System.Math.Abs(-(MayAccessCDRReports ? 1 : 0)));
				// @FKSite does not go through CheckForDBNull, and its SQL type is inferred from
				// the Guid. Guid.Empty therefore reaches the procedure as a value, not as NULL.
				cmdAddSecurityRole.Parameters.Add("@FKSite", FKSite);
				cmdAddSecurityRole.Parameters.Add("@MaySeeSuggestions", System.Math.Abs(-(MaySeeSuggestions ? 1 : 0)));
				cmdAddSecurityRole.Parameters.Add("@MayEditContacts", System.Math.Abs(-(MayEditContacts ? 1 : 0)));
				cmdAddSecurityRole.Parameters.Add("@MayDeleteContacts", System.Math.Abs(-(MayDeleteContacts ? 1 : 0)));
				cmdAddSecurityRole.Parameters.Add("@MayImportContacts", System.Math.Abs(-(MayImportContacts ? 1 : 0)));
				cmdAddSecurityRole.Parameters.Add("@FKSilentMonitorDeviceList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(iFKSilentMonitorDeviceList);
			}

			try
			{
				cmdAddSecurityRole.Connection.Open();
				cmdAddSecurityRole.ExecuteNonQuery();
				// The output value is returned unconverted, boxed in the object return type.
				return cmdAddSecurityRole.Parameters["@AutoNumber"].Value;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if( cmdAddSecurityRole.Connection.State != System.Data.ConnectionState.Closed) 
					cmdAddSecurityRole.Connection.Close();
			}
		 }

		public object UpdateSecurityRole(System.Guid iRoleKey, string sRoleName, string sRoleDescription, System.DateTime datLastModified, Int64 iAccessMask, int iAccessMask2, System.Guid iFKReportList, System.Guid iFKReportDeviceList, System.Guid iFKRealTimeGlobalProfileList, System.Guid iFKRealTimeMonitorList, System.Guid iFKSiteList, int iMaxActivity, System.Guid iFKCardDesignList, System.Guid iFKRealTimeUserChatList, System.Guid iFKRealTimeInteractiveDeviceList, System.Guid iFKRealTimeDeviceList, bool AccessSoftPhone, bool AccessManagementConsole, bool MayManageGlobalCardDesigner, bool MayManageLocalCardDesigner, bool MayAccessLifeCycleReports, int MayManageEnterpriseConfig, int MaymanageDeviceConfig, int RoleType, bool MayChangePresenceOfOwnAgent, bool MayChangePresenceOfOtherAgents, System.Guid FKAgentGroupPresenceDeviceList, int MayManageVWMDeviceConfiguration, int MayManageVWMCallflowPortDeviceConfiguration, bool MayAccessEmployeePortal, bool MayViewOtherEmployeesInSchedule, bool MayTradeShifts, bool MayRequestTimeOff, bool MayRequestChangesToAvailability, int MayManageVWMPromptDeviceConfiguration, bool MayPickAndReplyContacts, bool MayTransferContacts, bool MayJunkContacts, bool MayAccessCDRReports, bool MaySeeSuggestions, bool MayEditContacts, bool MayDeleteContacts, bool MayImportContacts, Guid FKSilentMonitorDeviceList)
		{
				SqlCommand cmdUpdateSecurityRole = new SqlCommand("proc_UpdateSecurityRole", new SqlConnection(m_ConnectionString));

			{
				cmdUpdateSecurityRole.CommandType = System.Data.CommandType.StoredProcedure;
				// The RETURN code decides the result. No output key is needed because the role
				// already exists and is identified by @Pkey.
				cmdUpdateSecurityRole.Parameters.Add("@RetVal", SqlDbType.Int);
				cmdUpdateSecurityRole.Parameters["@RetVal"].Direction = ParameterDirection.ReturnValue;	
										    		
				cmdUpdateSecurityRole.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier).Value = iRoleKey;
				cmdUpdateSecurityRole.Parameters.Add("@RoleName", SqlDbType.NVarChar).Value = sRoleName;
				cmdUpdateSecurityRole.Parameters.Add("@RoleDescription", SqlDbType.NVarChar).Value = sRoleDescription;					
				cmdUpdateSecurityRole.Parameters.Add("@LastModified", SqlDbType.DateTime).Value = datLastModified;
				cmdUpdateSecurityRole.Parameters.Add("@AccessMask", SqlDbType.BigInt).Value = iAccessMask;
				cmdUpdateSecurityRole.Parameters.Add("@AccessMask2", SqlDbType.BigInt).Value = iAccessMask2;
				cmdUpdateSecurityRole.Parameters.Add("@FKReportList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(iFKReportList);				
				cmdUpdateSecurityRole.Parameters.Add("@FKReportDeviceList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(iFKReportDeviceList);				
				cmdUpdateSecurityRole.Parameters.Add("@FKRealTimeGlobalProfileList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(iFKRealTimeGlobalProfileList);				
				cmdUpdateSecurityRole.Parameters.Add("@FKRealTimeMonitorList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(iFKRealTimeMonitorList);
				cmdUpdateSecurityRole.Parameters.Add("@FKSiteList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(iFKSiteList);
				cmdUpdateSecurityRole.Parameters.Add("@MaxActivity", SqlDbType.Int).Value = iMaxActivity;
				cmdUpdateSecurityRole.Parameters.Add("@FKRealTimeUserChatList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(iFKRealTimeUserChatList);
				cmdUpdateSecurityRole.Parameters.Add("@FKRealTimeInteractiveDeviceList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(iFKRealTimeInteractiveDeviceList);
				cmdUpdateSecurityRole.Parameters.Add("@FKRealTimeDeviceList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(iFKRealTimeDeviceList);
				cmdUpdateSecurityRole.Parameters.Add("@MayUseSoftPhone", System.Math.Abs(-(AccessSoftPhone ? 1 : 0)));
				cmdUpdateSecurityRole.Parameters.Add("@MayUseManagementConsole", System.Math.Abs(-(AccessManagementConsole ? 1 : 0)));
				cmdUpdateSecurityRole.Parameters.Add("@MayManageGlobalCardDesigner", System.Math.Abs(-(MayManageGlobalCardDesigner ? 1 : 0)));
				cmdUpdateSecurityRole.Parameters.Add("@FKCardDesignList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(iFKCardDesignList);
				cmdUpdateSecurityRole.Parameters.Add("@MayManageLocalCardDesigner", System.Math.Abs(-(MayManageLocalCardDesigner ? 1 : 0)));
				cmdUpdateSecurityRole.Parameters.Add("@MayAccessLifeCycleReports", System.Math.Abs(-(MayAccessLifeCycleReports ? 1 : 0)));
				cmdUpdateSecurityRole.Parameters.Add("@MayManageEnterpriseConfig", System.Math.Abs(MayManageEnterpriseConfig));
				cmdUpdateSecurityRole.Parameters.Add("@MayManageDeviceConfig", System.Math.Abs(MaymanageDeviceConfig));
				cmdUpdateSecurityRole.Parameters.Add("@RoleType", System.Math.Abs(RoleType));
				cmdUpdateSecurityRole.Parameters.Add("@MayChangePresenceOfOwnAgent", System.Math.Abs(-(MayChangePresenceOfOwnAgent ? 1 : 0)));
				cmdUpdateSecurityRole.Parameters.Add("@MayChangePresenceOfOtherAgents", System.Math.Abs(-(MayChangePresenceOfOtherAgents ? 1 : 0)));
				cmdUpdateSecurityRole.Parameters.Add("@FKAgentGroupPresenceDeviceList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(FKAgentGroupPresenceDeviceList);
				cmdUpdateSecurityRole.Parameters.Add("@MayManageVWMDeviceConfiguration", System.Math.Abs(MayManageVWMDeviceConfiguration));
				cmdUpdateSecurityRole.Parameters.Add("@MayManageVWMCallflowPortDeviceConfiguration", System.Math.Abs(MayManageVWMCallflowPortDeviceConfiguration));
				cmdUpdateSecurityRole.Parameters.Add("@MayAccessEmployeePortal", System.Math.Abs(-(MayAccessEmployeePortal ? 1 : 0)));
				cmdUpdateSecurityRole.Parameters.Add("@MayViewOtherEmployeesOfSchedule", System.Math.Abs(-(MayViewOtherEmployeesInSchedule ? 1 : 0)));
				cmdUpdateSecurityRole.Parameters.Add("@MayTradeShifts", System.Math.Abs(-(MayTradeShifts ? 1 : 0)));
				// These two parameters are added in the reverse order from AddSecurityRole.
				// Binding is by name, so the order has no effect.
				cmdUpdateSecurityRole.Parameters.Add("@MayRequestAvailabilityChanges", System.Math.Abs(-(MayRequestChangesToAvailability ? 1 : 0)));
				cmdUpdateSecurityRole.Parameters.Add("@MayRequestTimeOff", System.Math.Abs(-(MayRequestTimeOff ? 1 : 0)));
				cmdUpdateSecurityRole.Parameters.Add("@MayManageVWMPromptDeviceConfiguration", System.Math.Abs(MayManageVWMPromptDeviceConfiguration));
				cmdUpdateSecurityRole.Parameters.Add("@MayPickAndReplyContacts", System.Math.Abs(-(MayPickAndReplyContacts ? 1 : 0)));
				cmdUpdateSecurityRole.Parameters.Add("@MayTransferContacts", System.Math.Abs(-(MayTransferContacts ? 1 : 0)));
				cmdUpdateSecurityRole.Parameters.Add("@MayJunkContacts", System.Math.Abs(-(MayJunkContacts ? 1 : 0)));
				cmdUpdateSecurityRole.Parameters.Add("@MayAccessCDRReports", System.Math.Abs(-(MayAccessCDRReports ? 1 : 0)));
				cmdUpdateSecurityRole.Parameters.Add("@MaySeeSuggestions", System.Math.Abs(-(MaySeeSuggestions ? 1 : 0)));
				cmdUpdateSecurityRole.Parameters.Add("@MayEditContacts", System.Math.Abs(-(MayEditContacts ? 1 : 0)));
				cmdUpdateSecurityRole.Parameters.Add("@MayDeleteContacts", System.Math.Abs(-(MayDeleteContacts ? 1 : 0)));
				cmdUpdateSecurityRole.Parameters.Add("@MayImportContacts", System.Math.Abs(-(MayImportContacts ? 1 : 0)));
				cmdUpdateSecurityRole.Parameters.Add("@FKSilentMonitorDeviceList", SqlDbType.UniqueIdentifier).Value = CheckForDBNull(FKSilentMonitorDeviceList);
				}

			try
			{
				cmdUpdateSecurityRole.Connection.Open();
				cmdUpdateSecurityRole.ExecuteNonQuery();
				// Conversions.ToBoolean gives a bool that is boxed by the object return type.
				// Callers therefore see true or false, never the raw integer.
				return Conversions.ToBoolean(cmdUpdateSecurityRole.Parameters["@RetVal"].Value);
				
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if( cmdUpdateSecurityRole.Connection.State != System.Data.ConnectionState.Closed) 
					cmdUpdateSecurityRole.Connection.Close();
			}
		}
		
		/// <summary>
		/// Both role lookups take no parameters and differ only in the procedure they call.
		/// </summary>
		public System.Data.DataTable GetAllSecurityRoles()
		{
			return ExecuteSPWithNoParams("proc_GetAllSecurityRoles");
		}
		
		public System.Data.DataTable GetAllSecurityRoles_NoZero()
		{
			return ExecuteSPWithNoParams("proc_GetAllSecurityRoles_NoZero");
		}
		
		#endregion
		
		#region " List Members - User,CardDesign,Site,RealTimeGlobalProfile,RealTimeMonitor,Device,Report "
		
		public bool AddSingleSecurityUserListMember(System.Guid iFKList, System.Guid iFKMember)
		{
			return AddSingleListMember(iFKList, iFKMember, "proc_AddSingleSecurityUserListMember", "@FKUserList", "@FKUser");
		}
		
		public bool AddSingleSecurityCardDesignListMember(System.Guid iFKList, System.Guid iFKMember)
		{
			return AddSingleListMember(iFKList, iFKMember, "proc_AddSingleSecurityCardDesignListMember", "@FKCardDesignList", "@FKCardDesign");
		}
		
		public bool AddSingleSecuritySiteListMember(System.Guid iFKList, System.Guid iFKMember)
		{
			return AddSingleListMember(iFKList, iFKMember, "proc_AddSingleSecuritySiteListMember", "@FKSiteList", "@FKSite");
		}
		
		public bool AddSingleSecurityRealTimeGlobalProfileListMember(System.Guid iFKList, System.Guid iFKMember)
		{
			return AddSingleListMember(iFKList, iFKMember, "proc_AddSingleSecurityRealTimeGlobalProfileListMember", "@FKProfileList", "@FKProfile");
		}
		
		/// <summary>
		/// The member is an int here, not a Guid. AddSingleListMember takes it as object, and the
		/// SQL type is inferred from the boxed value, so it goes out as Int.
		/// </summary>
		public bool AddSingleSecurityRealTimeMonitorListMember(System.Guid iFKList, int iFKMember)
		{
			return AddSingleListMember(iFKList, iFKMember, "proc_AddSingleSecurityRealTimeMonitorListMember", "@FKMonitorList", "@FKMonitorType");
		}
		
		public bool AddSingleSecurityDeviceListMember(System.Guid iFKList, System.Guid iFKMember, jaltaRen.Lookup.DeviceTypes eDeviceType)
		{
		//context: in 3.0 restriction of reporting ivr/ran devices wasn't possible because the report didn't 
		//have a direct connection to the restricted device.  in 3.1+ it does.  therefore, the type of element is passed
		//in for the sake of disambiguitation
			return AddSingleDeviceListMember(iFKList, iFKMember, eDeviceType, "proc_AddSingleSecurityDeviceListMember", "@FKDeviceList", "@FKDevice", "@FKDeviceType");
		}
		
		/// <summary>
		/// Report members are int keys as well and take the same inferred-type path as the
		/// real-time monitor members.
		/// </summary>
		public bool AddSingleSecurityReportListMember(System.Guid iFKList, int iFKMember)
		{
			return AddSingleListMember(iFKList, iFKMember, "proc_AddSingleSecurityReportListMember", "@FKReportList", "@FKReport");
		}
		
		public void DeleteAllSecurityUserListMembers(System.Guid iFKList)
		{
			DeleteAllListMembers(iFKList, "proc_DeleteAllSecurityUserListMembers", "@FKList");
		}
		
		public void DeleteAllSecurityCardDesignListMembers(System.Guid iFKList)
		{
			DeleteAllListMembers(iFKList, "proc_DeleteAllSecurityCardDesignListMembers", "@FKList");
		}
		
		public void DeleteAllSecuritySiteListMembers(System.Guid iFKList)
		{
			DeleteAllListMembers(iFKList, "proc_DeleteAllSecuritySiteListMembers", "@FKList");
		}
		
		public void DeleteAllSecurityRealTimeGlobalProfileListMembers(System.Guid iFKList)
		{
			DeleteAllListMembers(iFKList, "proc_DeleteAllSecurityRealTimeGlobalProfileListMembers", "@FKList");
		}
		
		public void DeleteAllSecurityRealTimeMonitorListMembers(System.Guid iFKList)
		{
			DeleteAllListMembers(iFKList, "proc_DeleteAllSecurityRealTimeMonitorListMembers", "@FKList");
		}
		
		public void DeleteAllSecurityDeviceListMembers(System.Guid iFKList)
		{
			DeleteAllListMembers(iFKList, "proc_DeleteAllSecurityDeviceListMembers", "@FKList");
		}
		
		public void DeleteAllSecurityReportListMembers(System.Guid iFKList)
		{
			DeleteAllListMembers(iFKList, "proc_DeleteAllSecurityReportListMembers", "@FKList");
		}
		
		/// <summary>
		/// Runs the named procedure with the list key and reads no result or return code. The
		/// caller cannot tell how many members were removed, or whether any were.
		/// </summary>
		private void DeleteAllListMembers(System.Guid iFKList, string sSPName , string sListParamName)
		{
			SqlCommand cmdDeleteMembers = new SqlCommand(sSPName , new SqlConnection(m_ConnectionString));

			{
				cmdDeleteMembers.CommandType = System.Data.CommandType.StoredProcedure;
				cmdDeleteMembers.Parameters.Add(sListParamName, SqlDbType.UniqueIdentifier).Value = iFKList;
			}

			try
			{
				cmdDeleteMembers.Connection.Open();
				cmdDeleteMembers.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if( cmdDeleteMembers.Connection.State != System.Data.ConnectionState.Closed) 
					cmdDeleteMembers.Connection.Close();
			}
			cmdDeleteMembers = null;
		}

	
		/// <summary>
		/// Adds one member to a list. Both keys are added with Parameters.Add(string, object), so
		/// ADO.NET infers each SQL type from the runtime value. A Guid becomes UniqueIdentifier and
		/// a boxed int becomes Int, which lets Guid-keyed and int-keyed lists share this helper.
		/// The RETURN code is converted to false for 0 and true otherwise.
		/// </summary>
		private bool AddSingleListMember(System.Guid iFKList, object iFKMember, string sSPName, string sListParamName, string sMemberParamName)
		{
			SqlCommand cmdAddMember = new SqlCommand(sSPName , new SqlConnection(m_ConnectionString));
			
			{
				cmdAddMember.CommandType = System.Data.CommandType.StoredProcedure;
				cmdAddMember.Parameters.Add("@RetVal", SqlDbType.Int);
				cmdAddMember.Parameters["@RetVal"].Direction = ParameterDirection.ReturnValue;
				cmdAddMember.Parameters.Add(sListParamName, iFKList);
				cmdAddMember.Parameters.Add(sMemberParamName, iFKMember);
			}

			try
			{
				cmdAddMember.Connection.Open();
				cmdAddMember.ExecuteNonQuery();
				return Conversions.ToBoolean(cmdAddMember.Parameters["@RetVal"].Value);
				
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if( cmdAddMember.Connection.State != System.Data.ConnectionState.Closed) 
					cmdAddMember.Connection.Close();
			}
		}

		/// <summary>
		/// Device variant of AddSingleListMember, with explicitly typed parameters. The device type
		/// enum is sent as Int using its underlying value.
		/// </summary>
		private bool AddSingleDeviceListMember(System.Guid iFKList, System.Guid iFKMember, jaltaRen.Lookup.DeviceTypes eDeviceType, string sSPName, string sListParamName, string sMemberParamName, string sDeviceTypeParamName)
		{
			SqlCommand cmdAddMember = new SqlCommand(sSPName , new SqlConnection(m_ConnectionString));
			
			{
				cmdAddMember.CommandType = System.Data.CommandType.StoredProcedure;
				cmdAddMember.Parameters.Add("@RetVal", SqlDbType.Int);
				cmdAddMember.Parameters["@RetVal"].Direction = ParameterDirection.ReturnValue;
				// The types are set explicitly here, so this path accepts only Guid keys for both
				// the list and the member.
				cmdAddMember.Parameters.Add(sListParamName, SqlDbType.UniqueIdentifier).Value = iFKList;
				cmdAddMember.Parameters.Add(sMemberParamName, SqlDbType.UniqueIdentifier).Value = iFKMember;
				cmdAddMember.Parameters.Add(sDeviceTypeParamName, SqlDbType.Int).Value = eDeviceType;
			}

			try
			{
				cmdAddMember.Connection.Open();
				cmdAddMember.ExecuteNonQuery();
				return Conversions.ToBoolean(cmdAddMember.Parameters["@RetVal"].Value);
				
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if( cmdAddMember.Connection.State != System.Data.ConnectionState.Closed) 
					cmdAddMember.Connection.Close();
			}
		}
		
		#endregion
		
		#region " Low Level Stuff "
		
		/// <summary>
		/// Fills a DataTable from a procedure that takes no parameters. The connection is never
		/// opened here. Fill opens it because it is closed, and closes it again afterwards, even
		/// when the procedure fails.
		/// </summary>
		private System.Data.DataTable ExecuteSPWithNoParams(string sSPName)
		{
			SqlConnection cn = new SqlConnection(m_ConnectionString);
			DataTable dt = new DataTable();
			SqlDataAdapter da = new SqlDataAdapter();
			SqlCommand cmd = new SqlCommand();

			cmd.CommandText = sSPName;
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			cmd.Connection = cn;
			// Fill runs whatever command is in SelectCommand, so this assignment is what makes the
			// procedure execute.
			da.SelectCommand = cmd;

			da.Fill(dt);
			return dt;
		}

		private System.Data.DataTable ExecuteSPWithOneGuidParam(string sSPName , string sParamName , System.Guid guidParamValue )
		{
			SqlConnection cn = new SqlConnection(m_ConnectionString);
			DataTable dt = new DataTable();
			SqlDataAdapter da = new SqlDataAdapter();
			SqlCommand cmd = new SqlCommand();

			cmd.CommandText = sSPName;
			cmd.CommandType = System.Data.CommandType.StoredProcedure;

			// argCn is only another reference to cmd; the parameter and the connection set through
			// it belong to the same command.
			SqlCommand argCn = cmd;
			argCn.Parameters.Add(sParamName, SqlDbType.UniqueIdentifier).Value = guidParamValue;
			argCn.Connection = cn;

			da.SelectCommand = cmd;

			da.Fill(dt);
			return dt;
		}
		
		//The security users list is limited to security roles for the site of the admin
		private System.Data.DataTable ExecuteSPWithOneGuidParamAndSiteFilter(string sSPName, string sParamName, System.Guid guidParamValue) {
			// Same steps as ExecuteSPWithOneGuidParam, plus an @FKSite value read from
			// ClientContext.AssociatedSite when the call runs.
			SqlConnection cn = new SqlConnection(m_ConnectionString);
			DataTable dt = new DataTable();
			SqlDataAdapter da = new SqlDataAdapter();
			SqlCommand cmd = new SqlCommand();

			cmd.CommandText = sSPName;
			cmd.CommandType = System.Data.CommandType.StoredProcedure;

			SqlCommand argCn = cmd;
			argCn.Parameters.Add(sParamName, SqlDbType.UniqueIdentifier).Value = guidParamValue;
			argCn.Parameters.Add("@FKSite", SqlDbType.UniqueIdentifier).Value = jaltaRen.Configuration.BusinessObjects.ClientContext.AssociatedSite;
			argCn.Connection = cn;
			da.SelectCommand = cmd;

			da.Fill(dt);
			return dt;
		}

		/// <summary>
		/// Maps Guid.Empty to DBNull.Value so that optional foreign keys reach SQL as NULL; any
		/// other Guid is returned boxed. The object return type lets either result be assigned
		/// directly to SqlParameter.Value. Being protected, it can also be called from derived
		/// classes.
		/// </summary>
		protected object CheckForDBNull(System.Guid iValue)
		{
			if((iValue.Equals(System.Guid.Empty)))
			{
				return System.DBNull.Value;
			}
			else
			{
				return iValue;
			}
		}
		
		#endregion
	}
}
