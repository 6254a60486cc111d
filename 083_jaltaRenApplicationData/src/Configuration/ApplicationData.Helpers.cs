using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using jaltaRen.Application.Data.Properties;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.CCS.Data;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Lookup;
using jaltaRen.Realtime;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace jaltaRen.Application.Data.Configuration
{
	public static class ApplicationDataUtil
	{
		/// <summary>
		/// A make busy code meaning a reseize countdown, not a reason chosen by the agent.
		/// </summary>
		private const Int32 mReseizeMakeBusy = -2;

		private static readonly BidirectionalLookup<DeviceTypes, String> mDeviceTableMap = new BidirectionalLookup<DeviceTypes, String>
																					 {
																						 {DeviceTypes.Agent, "tblConfig_Agent"},
																						 {DeviceTypes.AgentGroup, "tblConfig_AgentGroup"},
																						 {DeviceTypes.Queue, "tblConfig_Queue"},
																						 {DeviceTypes.QueueGroup, "tblConfig_QueueGroup"},
																						 {DeviceTypes.VoiceExtension, "tblConfig_Extension"},
																						 {DeviceTypes.VoiceExtensionGroup, "tblConfig_ExtensionGroup"},
																						 {DeviceTypes.Employee, "tblConfig_Employee"},
																						 {DeviceTypes.EmployeeGroup, "tblConfig_EmployeeGroup"},
																						 {DeviceTypes.Schedule6120, "tblCCS_Schedule"},
																						 {DeviceTypes.HuntGroup, "tblConfig_HuntGroup"},
																					 };


		/// <summary>
		/// Maps each table name to every chain node that names it. It is filled only by the static
		/// constructor, and every lookup by table name depends on it.
		/// </summary>
		private static readonly IDictionary<String, List<LinkedListNode<LinkInfo>>> mLinkMap = new Dictionary<String, List<LinkedListNode<LinkInfo>>>();

		/// <remarks>A LinkInfo represents the relationship between two tables in the ApplicationData data set.</remarks>
		private class LinkInfo
		{
			public readonly String CurrentTable;
			public readonly String CurrentColumn;
			public readonly String PreviousColumn;

			public LinkInfo(String currentTable, String currentColumn, String previousColumn)
			{
				CurrentTable = currentTable;
				CurrentColumn = currentColumn;
				PreviousColumn = previousColumn;
			}
		}

		/// <summary>
		/// Every chain runs from a group or queue table, through a member table, down to a device
		/// table; each step's PreviousColumn is the column the next table uses to point back. The
		/// queue chain goes queue group, then queue, then agent group, then agent.
		/// </summary>
		static ApplicationDataUtil()
		{
			MapLinks(
				new LinkInfo("tblConfig_QueueGroup", "Pkey", "FKQueueGroup"),
				new LinkInfo("tblConfig_QueueGroupMembers", "FKQueueGroup", "Pkey"),
				new LinkInfo("tblConfig_Queue", "Pkey", "FKQueue"),
				new LinkInfo("tblConfig_QueueAgentGroupMembers", "FKQueue", "Pkey"),
				new LinkInfo("tblConfig_AgentGroup", "Pkey", "FKAgentGroup"),
				new LinkInfo("tblConfig_AgentGroupMembers", "FKAgentGroup", "Pkey"),
				new LinkInfo("tblConfig_Agent", "Pkey", "FKAgent")
			);

			MapLinks(
				new LinkInfo("tblConfig_EmployeeGroup", "Pkey", "FKEmployeeGroup"),
				new LinkInfo("tblConfig_EmployeeGroupMembers", "FKEmployeeGroup", "Pkey"),
				new LinkInfo("tblConfig_Employee", "Pkey", "FKEmployee")
			);

			MapLinks(
				new LinkInfo("tblConfig_ExtensionGroup", "Pkey", "FKExtensionGroup"),
				new LinkInfo("tblConfig_ExtensionGroupMembers", "FKExtensionGroup", "Pkey"),
				new LinkInfo("tblConfig_Extension", "Pkey", "FKExtension")
			);

			MapLinks(
				new LinkInfo("tblCCS_Schedule", "ScheduleID", "ScheduleID"),
				new LinkInfo("tblCCS_ScheduleEmployeeRelation", "ScheduleID", "ScheduleID"),
				new LinkInfo("tblConfig_Employee", "Pkey", "EmployeeID")
			);

			// The agent group chain is also a tail of the queue chain, so agent group and agent
			// tables each get two nodes and the lookups see both paths.
			MapLinks(
				new LinkInfo("tblConfig_AgentGroup", "Pkey", "FKAgentGroup"),
				new LinkInfo("tblConfig_AgentGroupMembers", "FKAgentGroup", "Pkey"),
				new LinkInfo("tblConfig_Agent", "Pkey", "FKAgent")
			);

			MapLinks(
				new LinkInfo("tblConfig_HuntGroup", "Pkey", "FKHuntGroup"),
				new LinkInfo("tblConfig_HuntGroupMembers", "FKHuntGroup", "Pkey"),
				new LinkInfo("tblConfig_Extension", "Pkey", "FKExtension")
			);
		}

		#region DataRowAction extension methods

		/// <summary>Extension method added to DataRowAction</summary>
		/// <param name="action">this DataRowAction</param>
		/// <returns>true if the DataRowAction represents a change.</returns>
		public static Boolean IsChange(this DataRowAction action)
		{
			return action != DataRowAction.Commit && action != DataRowAction.Nothing;
		}

		#endregion

		#region DataRow extension methods

		/// <summary>Gets the primary key value from a table where the primary key column name is always "Pkey"</summary>
		/// <param name="dataRow">this DataRow</param>
		/// <returns>the primary key value</returns>
		public static Guid GetPkeyFrom(this DataRow dataRow)
		{
			return (Guid) dataRow["Pkey"];
		}

		/// <summary>Gets all the DataRows for a table with the specified FKNode value (where the column containing the FKNode is always "FKNode").</summary>
		/// <param name="table">this DataTable</param>
		/// <param name="fkNode">the FKNode to search the specified table for</param>
		/// <returns>a collection of DataRows with the specified FKNode value</returns>
		public static DataRow[] GetRowsWithFkNode(this DataTable table, Guid fkNode)
		{
			return table.SelectByColumn("FKNode", fkNode);
		}

		#endregion

		#region DataTable extension methods

		/// <summary>Gets the DataRow with the specified primary key (in a table where the primary key column name is always "Pkey").</summary>
		/// <param name="table">this DataTable</param>
		/// <param name="id">the primary key</param>
		/// <returns>the DataRow with the specified primary key</returns>
		public static DataRow FindByPkey(this DataTable table, Guid id)
		{
			return table.SelectSingle("PKey", id);
		}

		#endregion

		/// <summary>Returns the list of groups where the agent is currently present.</summary>
		/// <param name="applicationData">this typed DataSet</param>
		/// <param name="agentId">the identifier of the Agent to query</param>
		/// <returns>the groups where the agent is currently present</returns>
		public static ICollection<Guid> PresentInGroups(this ApplicationData applicationData, Guid agentId)
		{
			// Throws when there is no AgentState row for the id; a null collection gives a new
			// empty one.
			return applicationData.AgentState.FindByPkey(agentId).ObservablePresentInGroups ?? new ObservableCollection<Guid>();
		}

		/// <summary>Returns a collection of Agent identifiers for the Agents logged into the queue specified.</summary>
		/// <param name="applicationData">this typed DataSet</param>
		/// <param name="queueID">the identifier of the Queue to query</param>
		/// <returns>the collection of agent identifiers</returns>
		public static ICollection<Guid> PresentInQueue(this ApplicationData applicationData, Guid queueID)
		{
			return applicationData.CollectAgentsFor(queueID, (agentGroupId, agentId) => applicationData.PresentInGroups(agentId).Contains(agentGroupId));
		}

		/// <summary>Returns the list of queues being monitored where the extension is currently present.</summary>
		/// <param name="applicationData">this typed DataSet</param>
		/// <param name="extensionId">the identifier of the Extension to query</param>
		/// <returns>the queues being monitored where the extension is currently present</returns>
		public static ICollection<Guid> ExtensionPresentInQueues(this ApplicationData applicationData, Guid extensionId)
		{
			var result = new ObservableCollection<Guid>();
			var extensionNowRow = applicationData.ExtensionNow.FindByPkey(extensionId);
			if (extensionNowRow != null && !extensionNowRow.IsPresentInQueuesNull())
			{
				// The stored collection itself is returned, not a copy.
				result = extensionNowRow.ObservablePresentInGroups;
			}

			return result;
		}

		/// <summary>Gets a collection of Agent identifiers for the agents logged out for the specified queue</summary>
		/// <param name="applicationData">this typed DataSet</param>
		/// <param name="queueID">the identifier of the queue to query</param>
		/// <returns>the collection of agent identifiers that are logged out for the specified queue</returns>
		public static ICollection<Guid> LoggedOutForQueue(this ApplicationData applicationData, Guid queueID)
		{
			return applicationData.CollectAgentsFor(queueID, (agentGroupId, agentId) => applicationData.AgentState.FindByPkey(agentId).EventState == (Int32) eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT);
		}

		/// <summary>Gets the dn to use when invoking an Agent API based on the logged in agent and employee and the agent identifier to invoke against.</summary>
		/// <param name="applicationData">this typed DataSet</param>
		/// <param name="agentId">the agent identifer to invoke an API on</param>
		/// <returns>an empty string if the Media Server is an Avaya or the dn to pass to the API if Elderix ("0" or Employee reporting number)</returns>
		public static String GetInvokerDn(this ApplicationData applicationData, Guid agentId)
		{
			var agentConfig = applicationData.tblConfig_Agent.FindByPkey(agentId);
			// Only agents on Elderix node types get a dn; other media servers get an empty string,
			// as does an unknown agent.
			if (agentConfig == null || !MediaServerCollection.ElderixNodeTypes.Contains((NodeTypes) agentConfig.tblEnterpriseConfig_NodeRow.FKNodeType))
			{
				return String.Empty;
			}

			ApplicationData.tblConfig_EmployeeRow loggedInEmployeeConfig;
			if (Authentication.Instance.CurrentIdentity is UserIdentity identity)
			{
				loggedInEmployeeConfig = applicationData.tblConfig_Employee.FindByPkey(identity.EmployeeID);
				if (loggedInEmployeeConfig == null)
				{
					// Null, not empty, means no dn could be found: there is no logged-in employee
					// identity or it has no config row.
					return null;
				}
			}
			else
			{
				return null;
			}

			var agentNode = agentConfig.tblEnterpriseConfig_NodeRow;
			String retVal = null;
			if (agentConfig.FKEmployee == loggedInEmployeeConfig.Pkey)
			{
				// An empty dn when the logged-in employee owns the agent.
				retVal = String.Empty;
			}
			else
			{
				var loggedInEmployeeExtensions = loggedInEmployeeConfig.GettblConfig_EmployeeExtensionMembersRows().Select(member => member.tblConfig_ExtensionRow).Where(aExtension => aExtension != null);
				foreach (var aExtension in loggedInEmployeeExtensions)
				{
					var extensionNode = aExtension.tblEnterpriseConfig_NodeRow;
					// An extension qualifies when it is on the agent's node, or when both nodes
					// have a cluster name and the names match.
					if (extensionNode.Pkey == agentNode.Pkey || (!agentNode.IsFKClusterNameNull() && !extensionNode.IsFKClusterNameNull() && agentNode.FKClusterName == extensionNode.FKClusterName))
					{
						retVal = aExtension.Reporting;
						break;
					}
				}

				// Still null when no extension matched; if no agent matches either, null is
				// returned.
				if (retVal == null)
				{
					//Could not determine invoker DN using employee extension, try the employee agents.
					var loggedInEmployeeAgents = loggedInEmployeeConfig.GettblConfig_AgentRows();
					foreach (var employeeAgent in loggedInEmployeeAgents)
					{
						var employeeAgentNode = employeeAgent.tblEnterpriseConfig_NodeRow;
						if (employeeAgentNode.Pkey == agentNode.Pkey || (!agentNode.IsFKClusterNameNull() && !employeeAgentNode.IsFKClusterNameNull() && agentNode.FKClusterName == employeeAgentNode.FKClusterName))
						{
							retVal = employeeAgent.Reporting;
							break;
						}
					}
				}
			}

			return retVal;
		}

		/// <summary>Returns the list of groups the agent is assigned to.</summary>
		/// <param name="applicationData">this typed DataSet</param>
		/// <param name="agentId">the identifier of the Agent to query</param>
		/// <returns>the groups for which the agent is assigned</returns>
		public static ICollection<Guid> MemberOfGroups(this ApplicationData applicationData, Guid agentId)
		{
			var agentConfig = applicationData.tblConfig_Agent.FindByPkey(agentId);

			// Throws when no config row matches agentId.
			return agentConfig.GettblConfig_AgentGroupMembersRows().Select(lMembersRow => lMembersRow.FKAgentGroup).ToList();
		}

		/// <summary>Filters out a specific site based on the provided configured data set.</summary>
		/// <param name="applicationData">this typed DataSet</param>
		/// <param name="siteToFilter">the site to filter out of the data set.</param>
		/// <returns>the filtered out ApplicationData without the specified site.</returns>
		public static ApplicationData FilterSiteDevices(this ApplicationData applicationData, Guid siteToFilter)
		{
			// First throws when the site is absent. Deleting marks the row only, and child rows
			// follow only as far as the data set's relations cascade.
			var site = applicationData.tblEnterpriseConfig_Site.First(row => row.Pkey == siteToFilter);
			site.Delete();

			return applicationData;
		}

		#region Filter Sites

		/// <summary>Filters out a specific site based on the provided configured data set.</summary>
		/// <param name="dsYourSite">this data set in context</param>
		/// <param name="siteToFilter">the site to filter out of the data set.</param>
		/// <returns>the filtered out data set without the specified site.</returns>
		public static DSYourSite FilterSiteDevices(this DSYourSite dsYourSite, Guid siteToFilter)
		{
			return dsYourSite.FilterSiteDevices(new List<Guid> {siteToFilter});
		}

		/// <summary>Filters out sites based on the provided configured data set.</summary>
		/// <param name="dsYourSite">this data set in context</param>
		/// <param name="sitesToFilter">the list of sites to filter out of the data set.</param>
		/// <returns>the filtered out data set without the specified site.</returns>
		public static DSYourSite FilterSiteDevices(this DSYourSite dsYourSite, List<Guid> sitesToFilter)
		{
			// Deferred query: it is run at each use, including after the deletes below.
			var sitesToDelete = dsYourSite.tblEnterpriseConfig_Site.Where(site => site.IsAccessible() && sitesToFilter.Contains(site.Pkey));

			dsYourSite.tblConfig_AccountCodeGroup.DeleteAllAssociatedToSite(sitesToFilter);
			dsYourSite.tblConfig_SmsProvider.DeleteAllAssociatedToSite(sitesToFilter);
			dsYourSite.tblSecurity_Role.DeleteAllAssociatedToSite(sitesToFilter);
			dsYourSite.tblConfig_VWM_Subroutine.DeleteAllAssociatedToSite(sitesToFilter);

			// DNIS rows are removed through the nodes of the sites, because they refer to a node
			// rather than a site.
			FilterNodeAssociatedSiteDevices(dsYourSite, sitesToDelete.SelectMany(site => site.GettblEnterpriseConfig_NodeRows().Where(row => row.IsAccessible())));
			// The employee ids are taken before the attribute rows are deleted, because those rows
			// are the only link from employee to site.
			var employeesToDelete = dsYourSite.tblConfig_Attributes_User_Employee.Where(row => sitesToFilter.Contains(row.FKRealtimeSite)).Select(row => row.FKEmployee).ToList();
			dsYourSite.tblConfig_Employee.Where(row => employeesToDelete.Contains(row.Pkey)).DeleteAllRows();
			dsYourSite.tblConfig_Attributes_User_Employee.DeleteAllAssociatedToSite(sitesToFilter, new ApplicationData.tblConfig_Attributes_User_EmployeeDataTable().FKRealtimeSiteColumn.ColumnName);
			dsYourSite.tblConfig_WorkLoad.DeleteAllAssociatedToSite(sitesToFilter);

			// Sites go last, after the rows that refer to them.
			sitesToDelete.DeleteAllRows();
			return dsYourSite;
		}

		/// <summary>Deletes all DataRows from the specified table where the "FKSite" column value matches against the list of Site Identifiers provided.</summary>
		/// <param name="dataTable">the table to delete from</param>
		/// <param name="siteKeys">the collection of identifiers to filter against</param>
		/// <param name="siteColumnName">"FKSite" by default, or the related column name to filter against</param>
		/// <typeparam name="T">is a strongly typed DataRow</typeparam>
		[SuppressMessage("ReSharper", "RedundantNameQualifier")]
		public static void DeleteAllAssociatedToSite<T>(this System.Data.TypedTableBase<T> dataTable, IEnumerable<Guid> siteKeys, String siteColumnName = "FKSite") where T : DataRow
		{
			// Rows already deleted or detached are skipped, as are rows whose site column is null.
			dataTable.Where(dataRow => dataRow.IsAccessible() && !dataRow.IsNull(siteColumnName) && siteKeys.Contains((Guid) dataRow[siteColumnName])).DeleteAllRows();
		}

		/// <summary>Filters out DNIS Site devices from the DataSet based on the provided nodes.</summary>
		/// <param name="nodesToFilter">nodes to filter from the DataSet</param>
		/// <param name="yourSite">this DSYourSite in context</param>
		private static void FilterNodeAssociatedSiteDevices(DSYourSite yourSite, IEnumerable<DSYourSite.tblEnterpriseConfig_NodeRow> nodesToFilter)
		{
			var nodePkeys = nodesToFilter.Select(node => node.Pkey);
			yourSite.tblConfig_DNIS.Where(dnis => nodePkeys.Contains(dnis.FKNode)).DeleteAllRows();
		}

		/// <summary>Deletes all rows from a DataSet.</summary>
		/// <param name="dataRowsToDelete">rows to delete</param>
		private static void DeleteAllRows(this IEnumerable<DataRow> dataRowsToDelete)
		{
			// ToList first, since Delete during the deferred enumeration could change the source
			// table while it is read.
			dataRowsToDelete.ToList().ForEach(delegate(DataRow row) { row.Delete(); });
		}

		#endregion

		#region Time In State Calculations

		/// <summary>Calculates the Time In State for the provided employee state.</summary>
		/// <param name="appData">this application data set</param>
		/// <param name="stateRow">provides the current state for the employee.</param>
		/// <returns>the calculated time in state value.</returns>
		public static TimeSpan ExtractTimeInState(this ApplicationData appData, ApplicationData.EmployeeStateRow stateRow)
		{
			var timeInState = TimeSpan.Zero;
			// A start time of DateTime.MinValue means no event has started, and zero is returned.
			if (stateRow.EventStartedAt > DateTime.MinValue)
			{
				// FindByPkey gives null when Path is not a queue.
				var agentQueue = appData.tblConfig_Queue.FindByPkey(stateRow.Path); //can be null for non-supervisor agent.
				if (stateRow.EventState == (Int32) eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER)
				{
					timeInState = appData.ExtractWorkTimer(stateRow);
				}
				else if (stateRow.EventState == (Int32) eAGENT_STATES.eAGENT_STATE_VOICE_MAKE_BUSY && stateRow.MakeBusyCode == mReseizeMakeBusy)
				{
					// Counts down: a 30 second reseize timer, 12 seconds in, gives 18 seconds.
					// Unlike the agent overload, agentQueue is not null-checked here.
					timeInState = TimeSpan.FromSeconds(agentQueue.ReseizeTimerValue) - agentQueue.FKNode.OffsetByMediaServer(stateRow.EventStartedAt);
				}
				else
				{
					// The employee row's own TimeInState is used as stored, with no media server
					// offset.
					timeInState = stateRow.TimeInState;
				}
			}

			return timeInState;
		}

		/// <summary>Extracts the current work timer for an employee only in the work timer state</summary>
		/// <param name="appData">this application data set</param>
		/// <param name="stateRow">the current employee state</param>
		/// <returns>the length of the work timer for the current employee state or the remaining time of the work timer for the agent that invoked the employee to go into work timer</returns>
		private static TimeSpan ExtractWorkTimer(this ApplicationData appData, ApplicationData.EmployeeStateRow stateRow)
		{
			var employee = stateRow.GetConfigRow();
			// Only agent states of the same employee on the same Path are used; the employee's
			// work timer is the one of the first such agent.
			var relatedAgentStates = employee.GettblConfig_AgentRows().Select(row => row.GetStateRow()).Where(row => row != null && row.IsAccessible() && !row.IsPathNull() && row.Path == stateRow.Path).ToArray();
			var timeInWorkTimerState = TimeSpan.Zero;
			if (relatedAgentStates.Any())
			{
				timeInWorkTimerState = appData.ExtractTimeInState(relatedAgentStates.First());
			}

			return timeInWorkTimerState;
		}

		/// <summary>Calculates the Time In State for the provided agent state.</summary>
		/// <param name="appData">this application data set</param>
		/// <param name="stateRow">provides the current state for the agent.</param>
		/// <returns>the calculated time in state value.</returns>
		public static TimeSpan ExtractTimeInState(this ApplicationData appData, ApplicationData.AgentStateRow stateRow)
		{
			var timeInState = TimeSpan.Zero;
			if (stateRow.EventStartedAt > DateTime.MinValue)
			{
				if (!stateRow.IsPathNull() && stateRow.EventState == (Int32) eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER)
				{
					var agentQueue = appData.tblConfig_Queue.FindByPkey(stateRow.Path); //can be null for non-supervisor agent.
					timeInState = appData.CalculateAgentWorkTimer(stateRow, agentQueue);
				}
				else if (!stateRow.IsPathNull() && stateRow.EventState == (Int32) eAGENT_STATES.eAGENT_STATE_VOICE_MAKE_BUSY && stateRow.MakeBusyCode == mReseizeMakeBusy)
				{
					var agentQueue = appData.tblConfig_Queue.FindByPkey(stateRow.Path);
					// With no queue row the timer counts as 0, so the value goes negative as time
					// passes.
					timeInState = TimeSpan.FromSeconds(agentQueue?.ReseizeTimerValue ?? 0) - stateRow.MediaServerId.OffsetByMediaServer(stateRow.EventStartedAt);
				}
				else
				{
					// Time elapsed since the event started, per the media server's clock offset.
					timeInState = stateRow.MediaServerId.OffsetByMediaServer(stateRow.EventStartedAt);
				}
			}

			return timeInState;
		}

		/// <summary>Calculates the agent's work timer.</summary>
		/// <param name="appData">this application data set</param>
		/// <param name="stateRow">provides the current state for the agent.</param>
		/// <param name="agentQueue">the agent queue going into work timer</param>
		/// <returns>the calculated work timer value.</returns>
		/// <remarks>
		/// <para>There are a couple of scenarios as relates to work time timer. The correct calculation for remaining time in work timer is as follows:</para>
		/// <para>COS limiter on work timer set, queue has work timer disabled or larger than COS value - Use COS value for calculation - this agent does not have to wait for all other agents to complete</para>
		/// <para>COS limiter on work timer set, queue work timer set and set to a smaller value - Use queue value for calculation - this agent has to wait for all other agents to complete with SW</para>
		/// <para>COS limiter on work timer not set, queue work timer disabled (one clears the other)- This is a contradictionary state - do not allow this ****</para>
		/// <para>COS limiter on work timer not set, queue work timer enabled - Use queue work timer value</para>
		/// </remarks>
		private static TimeSpan CalculateAgentWorkTimer(this ApplicationData appData, ApplicationData.AgentStateRow stateRow, ApplicationData.tblConfig_QueueRow agentQueue)
		{
			var agentConfig = stateRow.GetConfigRow();
			if (!agentConfig.IsFKCOSNull())
			{
				var cosWorkTimerSeconds = appData.tblConfig_COS.FindByPkey(agentConfig.FKCOS).WorkTimerSeconds;
				// The queue timer wins only when it is enabled and shorter than the COS limit.
				// Queue 20s, COS 60s gives 20s; queue 90s, or disabled, gives 60s. A null queue
				// gives a false comparison, so the COS value is used.
				return TimeSpan.FromSeconds(agentQueue?.WrapUpTimerValue < cosWorkTimerSeconds && agentQueue.IsWrapUpTimeEnabled ? agentQueue.WrapUpTimerValue : cosWorkTimerSeconds) - stateRow.MediaServerId.OffsetByMediaServer(stateRow.EventStartedAt);
			}

			// With no COS, an enabled queue timer is used; otherwise it counts from 0 and goes
			// negative.
			return TimeSpan.FromSeconds(agentQueue is {IsWrapUpTimeEnabled: true} ? agentQueue.WrapUpTimerValue : 0) - stateRow.MediaServerId.OffsetByMediaServer(stateRow.EventStartedAt);
		}

		#endregion

		/// <summary>Filters out unassigned sites.</summary>
		/// <param name="dsYourSite">this data set in context</param>
		/// <returns>the filtered out data set without the specified site.</returns>
		public static DSYourSite FilterUnassociatedSites(this DSYourSite dsYourSite)
		{
			Guid loggedInSite = ClientContext.AssociatedSite;
			// Guid.Empty means no associated site, and every site is kept.
			if (loggedInSite != Guid.Empty)
			{
				// Every accessible site except the user's own is filtered out.
				return dsYourSite.FilterSiteDevices(dsYourSite.tblEnterpriseConfig_Site.Where(siteRow => siteRow.IsAccessible() && siteRow.Pkey != loggedInSite).Select(siteRow => siteRow.Pkey).ToList());
			}

			return dsYourSite;
		}

		/// <summary>
		/// <para>Method returns the collection of errors for the current data set</para>
		/// <para>This method does nothing to detect data source errors, it only checks the cached records of the data set.</para>
		/// </summary>
		/// <param name="dataSet">data set to check if valid</param>
		/// <returns>collection of errors for each data row, null if the data set is null.</returns>
		public static String GetDataSetErrors(this DataSet dataSet)
		{
			if (dataSet != null)
			{
				var errorStringBuilder = new System.Text.StringBuilder();
				// Only rows holding a RowError are listed, one per line; with no errors an empty
				// string is returned.
				if (dataSet.HasErrors)
				{
					foreach (var dataRow in dataSet.Tables.AsEnumerable().SelectMany(table => table.GetErrors()))
					{
						errorStringBuilder.AppendLine(dataRow.RowError);
					}
				}

				return errorStringBuilder.ToString();
			}

			return null;
		}

		/// <summary>Handles mapping the integer values to the localized state names.</summary>
		/// <param name="state">state to get the name for</param>
		/// <returns>the localized name for the state</returns>
		/// <remarks>Currently must be static as AcdStateExtensions uses it.</remarks>
		public static String GetState(Int32 state)
		{
			// Only states from LOGGED_OUT to ALERTING have an "ACD_STATE_n" resource; any other
			// value gives the N/A text.
			if (state >= (Int32) eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT && state <= (Int32) eAGENT_STATES.eAGENT_STATE_VOICE_RINGING)
			{
				return Strings.ResourceManager.GetString("ACD_STATE_" + state);
			}

			return Strings.ACD_STATE_NA;
		}

		/// <summary>Returns the localized string for the queue state specified</summary>
		/// <param name="applicationData">this application data set</param>
		/// <param name="queueId">the queue identifier</param>
		/// <param name="state">the queue state</param>
		/// <returns>a localized string for the queue state specified.</returns>
		public static String GetQueueState(this ApplicationData applicationData, Guid queueId, Int32 state)
		{
			switch (state)
			{
				case (Int32) eQUEUE_STATES.NA: return Strings.NA;
				case (Int32) eQUEUE_STATES.OPEN: return Strings.Open;
				case (Int32) eQUEUE_STATES.DND:
					// Throws when the queue id has no config row; on Callator nodes the DND state
					// reads as Redirect.
					if (!applicationData.tblConfig_Queue.FindByPkey(queueId).tblEnterpriseConfig_NodeRow.IsCallator())
					{
						return Strings.DoNotDisturbShort;
					}

					return Strings.Redirect;
				case (Int32) eQUEUE_STATES.CLOSED: return Strings.Closed;
				default:
					// Unknown states are logged and shown as "???" instead of throwing.
					Logger.Log(Level.WARNING, new Token(typeof(ApplicationDataUtil)), "Unknown state, {0}, for queue with id {1}", state, queueId);
					return "???";
			}
		}

		#region IList Extension Methods

		/// <summary>Gets the complete collection of agent group identifiers, queue identifiers, employee group identifiers, and extension group identifiers for the specified list of device identifiers.</summary>
		/// <param name="applicationData">this typed DataSet</param>
		/// <param name="deviceIds">the list of device identifiers to find all overlapping device identifiers</param>
		/// <param name="deviceIdsType">the list of device identifiers to get all device identifiers from in the "deviceIds" list</param>
		/// <param name="desiredDeviceType">the type of listing to look for overlapping device identifiers</param>
		/// <returns>the complete list of overlapping device identifiers</returns>
		public static IList<Guid> GetDeviceIdsFor(this ApplicationData applicationData, IEnumerable<Guid> deviceIds, IList<DeviceTypes> deviceIdsType, DeviceTypes desiredDeviceType)
		{
			var returnDevices = new List<Guid>();
			foreach (var aDeviceType in deviceIdsType)
			{
				returnDevices.AddRange(applicationData.GetDeviceIdsFor(deviceIds, aDeviceType, desiredDeviceType));
			}

			// Each source type is converted separately and the results merged; Distinct removes
			// ids reached from more than one source type.
			return returnDevices.Distinct().ToList();
		}

		/// <summary>Get all the device identifiers for the desired device type "desiredDeviceType" for the identifiers types "deviceIdsType" provided in "deviceIds".</summary>
		/// <param name="applicationData">this typed DataSet</param>
		/// <param name="deviceIds">the list of device identifiers to find all overlapping device identifiers based on their type "deviceIdsType"</param>
		/// <param name="desiredDeviceType">the desired type of device identifiers to return</param>
		/// <returns>the complete list of overlapping device identifiers for the "desiredDeviceType"</returns>
		public static IList<Guid> GetDeviceIdsFor(this ApplicationData applicationData, IDictionary<DeviceTypes, IList<Guid>> deviceIds, DeviceTypes desiredDeviceType)
		{
			var returnDevices = new List<Guid>();
			foreach (var deviceType in deviceIds)
			{
				if (deviceType.Key == desiredDeviceType)
				{
					// Ids already of the target type are copied as they are, without checking them
					// against the table.
					returnDevices.AddRange(deviceType.Value);
				}
				else
				{
					returnDevices.AddRange(applicationData.GetDeviceIdsFor(deviceType.Value, deviceType.Key, desiredDeviceType));
				}
			}

			return returnDevices.Distinct().ToList();
		}

		/// <summary>Filters the device identifiers to those of the device type specified.</summary>
		/// <param name="applicationData">this typed DataSet</param>
		/// <param name="deviceType">the type of device to filter to</param>
		/// <param name="deviceIds">the list of device identifiers to filter</param>
		/// <returns>the filtered list of device identifiers</returns>
		public static IList<Guid> FilterIdsByType(this ApplicationData applicationData, DeviceTypes deviceType, IList<Guid> deviceIds)
		{
			// Going from a type to itself keeps only the ids that have a row in that type's table.
			return applicationData.GetDeviceIdsFor(deviceIds, deviceType, deviceType).ToList();
		}

		/// <summary>Extracts the agent group identifiers for the changes within the DataSet.</summary>
		/// <param name="applicationData">this typed DataSet</param>
		/// <returns>the list of agents group identifiers whose contained members have changed</returns>
		[SuppressMessage("ReSharper", "ReplaceWithSingleCallToAny")]
		public static IList<Guid> GetChangedGroupIds(this ApplicationData applicationData)
		{
			var modifiedTables = new List<Guid>();
			var devicesChanged = applicationData.GetChanges();
			if (devicesChanged != null)
			{
				// Only tables that appear in some link chain and hold at least one changed row are
				// walked.
				foreach (DataTable dataTable in devicesChanged.Tables.AsEnumerable().Where(aTable => ApplicationDataUtil.mLinkMap.ContainsKey(aTable.TableName) && aTable.AsEnumerable().Any()))
				{
					// Only added, deleted and modified rows are seen, so an unchanged row in the
					// change set does not start a walk.
					var viewTable = new DataView(dataTable, null, null, DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);
					foreach (var links in ApplicationDataUtil.mLinkMap[dataTable.TableName])
					{
						var resultRows = viewTable.Cast<DataRowView>().Select(viewRow => viewRow.Row);
						// Walks backwards from the changed table toward the head of its chain,
						// narrowing the row set one hop at a time; stops early at the head or once
						// no rows remain.
						for (var link = links.Previous; link != null && !resultRows.IsNullOrEmpty(); link = link.Previous)
						{
							var linkInfo = link.Value;
							var table = applicationData.Tables[linkInfo.CurrentTable];
							// link.Next is the hop just left; its PreviousColumn is matched in
							// this table against its CurrentColumn values from the rows found so
							// far.
							var previous = link.Next.Value;
							if (!String.IsNullOrEmpty(link.Value.PreviousColumn))
							{
								resultRows = table.SelectIn<Guid>(previous.PreviousColumn, resultRows.CollectFieldValuesOf<Guid>(previous.CurrentColumn));
								// Only ids from device tables are kept, so member tables on the
								// path add nothing to the result.
								if (ApplicationDataUtil.mDeviceTableMap.ContainsReverse(table.TableName))
								{
									modifiedTables.AddRange(resultRows.CollectFieldValuesOf<Guid>(linkInfo.CurrentColumn));
								}
							}
						}
					}
				}
			}

			//the modifiedTables may contain duplicates - can happen quite often, just make sure we only modify each media source once.
			return modifiedTables.Distinct().ToList();
		}

		#endregion

		/// <summary>Collects all the DataRows from the queue specified where the agent group is not null and the provided condition has been met.</summary>
		/// <param name="applicationData">this typed DataSet</param>
		/// <param name="queueId">the identifier of the Queue to query</param>
		/// <param name="collectCondition">the condition that must be met for a row to be included in the final result</param>
		/// <returns>the collection of Agents which are logged into a Queue and also present in a group.</returns>
		private static ICollection<Guid> CollectAgentsFor(this ApplicationData applicationData, Guid queueId, Func<Guid, Guid, Boolean> collectCondition)
		{
			var collection = new List<Guid>();
			// Throws when the queue id has no config row; member rows whose agent group row is
			// missing are skipped.
			foreach (var member in applicationData.tblConfig_Queue.FindByPkey(queueId).GettblConfig_QueueAgentGroupMembersRows()
				.Select(row => row.tblConfig_AgentGroupRow).Where(row => row != null).SelectMany(row => row.GettblConfig_AgentGroupMembersRows()))
			{
				var agentId = member.tblConfig_AgentRow.Pkey;
				// An agent reached through several groups of the queue is tested and added once,
				// at its first group that passes the test.
				if (!collection.Contains(agentId) && collectCondition(member.FKAgentGroup, agentId))
				{
					collection.Add(agentId);
				}
			}

			return collection;
		}

		/// <summary>Returns the table for the device type specified.</summary>
		/// <param name="applicationData">this typed DataSet</param>
		/// <param name="deviceType">the device type to retrieve.</param>
		/// <returns>the table for the device type specified.</returns>
		private static DataTable GetTableFor(this ApplicationData applicationData, DeviceTypes deviceType)
		{
			// Throws for a device type not in mDeviceTableMap.
			return applicationData.Tables[mDeviceTableMap.ForwardLookup(deviceType)];
		}

		/// <summary>Gets an enumerable list of field values from the current column name of each DataRow provided.</summary>
		/// <param name="dataRows">the DataRows to extract the fields from</param>
		/// <param name="column">the Column name to extract</param>
		/// <typeparam name="T">the data type of the specified column</typeparam>
		/// <returns>a enumerable list of values for the specified column</returns>
		private static IEnumerable<T> CollectFieldValuesOf<T>(this IEnumerable<DataRow> dataRows, String column)
		{
			// Deleted rows have no Current version, so their Original values are read; without
			// this, removed members could not be traced back to their group.
			return dataRows.Select(aDataRow => aDataRow.GetFieldOrDefault<T>(column, aDataRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current));
		}

		/// <summary>Returns a unique collection of device identifiers based on an initial collection and a device type to convert to.</summary>
		/// <param name="applicationData">this typed DataSet</param>
		/// <param name="deviceIds">initial collection of device identifiers</param>
		/// <param name="aDeviceType">the device type of the device identifiers passed in</param>
		/// <param name="desiredDeviceType">the type of device identifiers that should be returned</param>
		/// <returns>the unique collection of device identifiers of the converted device type</returns>
		private static IEnumerable<Guid> GetDeviceIdsFor(this ApplicationData applicationData, IEnumerable<Guid> deviceIds, DeviceTypes aDeviceType, DeviceTypes desiredDeviceType)
		{
			var previousTable = applicationData.GetTableFor(aDeviceType);
			var currentTable = applicationData.GetTableFor(desiredDeviceType);
			var resultDevices = new List<Guid>();
			// Each chain holding the source table is tried; ids found along any of them are merged
			// and made distinct.
			foreach (var linkInfo in ApplicationDataUtil.mLinkMap[previousTable.TableName])
			{
				// Incoming ids are matched against the source table's own key column for this
				// chain.
				var resultRows = previousTable.SelectIn<Guid>(linkInfo.Value.CurrentColumn, deviceIds); //get the initial set of identifiers from the incoming set based on their device type
				// When source and target type match, the ids just found already exist in the table
				// and are returned as they stand.
				if (currentTable == previousTable)
				{
					resultDevices.AddRange(resultRows.CollectFieldValuesOf<Guid>(linkInfo.Value.CurrentColumn)); //match the requested device type return the device identifiers
				}
				else
				{
					// Walks forward only, so a target type above the source in a chain, such as an
					// agent up to its group, gives nothing from that chain.
					for (var link = linkInfo.Next; link != null && !resultRows.IsNullOrEmpty(); link = link.Next) //continue to collect device identifiers from the data source if given a different targeted device type
					{
						var currentLink = link.Value;
						var table = applicationData.Tables[currentLink.CurrentTable];
						resultRows = table.SelectIn<Guid>(currentLink.CurrentColumn, resultRows.CollectFieldValuesOf<Guid>(currentLink.PreviousColumn));
						// Tables on the way, such as member tables, only carry ids forward; values
						// are collected only at the target table.
						if (table == currentTable)
						{
							resultDevices.AddRange(resultRows.CollectFieldValuesOf<Guid>(currentLink.CurrentColumn));
						}
					}
				}
			}

			return resultDevices.Distinct();
		}

		/// <summary>Performs the linking functions for the ApplicationData data set.</summary>
		/// <param name="linkInfos">the list of LinkInfos which provides all necessary information for this function do to proper linking</param>
		private static void MapLinks(params LinkInfo[] linkInfos)
		{
			// Each chain is a doubly linked list so a node can be walked both ways: forward when
			// converting device ids, backward when finding groups hit by a change.
			var chain = new LinkedList<LinkInfo>();
			// Needs at least one LinkInfo; First throws on an empty list.
			chain.AddFirst(linkInfos.First());
			linkInfos.Skip(1).ForEach(aInfo => chain.AddAfter(chain.Last, aInfo));
			for (var link = chain.First; link != null; link = link.Next)
			{
				var currentTable = link.Value.CurrentTable;
				List<LinkedListNode<LinkInfo>> links;
				if (!ApplicationDataUtil.mLinkMap.TryGetValue(currentTable, out links))
				{
					links = new List<LinkedListNode<LinkInfo>>();
					ApplicationDataUtil.mLinkMap.Add(currentTable, links);
				}

				// One table can sit in several chains, such as tblConfig_Agent in the queue chain
				// and the agent group chain, so every node for a table is kept and each one is
				// walked.
				links.Add(link);
			}
		}

		/// <summary>Creates the filter syntax to filter a DataView</summary>
		/// <param name="filterColumns">Pair list where the left pair values are the column to use and the right pair value is the list of values to include in the filter. If the Pair value is empty the result of the filter is an empty string.</param>
		/// <returns>the filter syntax to filter a specific DataView</returns>
		private static String CreateFilter(IEnumerable<Pair<DataColumn, IEnumerable<Guid>>> filterColumns)
		{
			var builder = new System.Text.StringBuilder();
			foreach (var filterColumn in filterColumns)
			{
				// A column with no values adds nothing but the " AND " joiner, so the result can
				// hold an empty term, such as " AND " between two clauses.
				if (filterColumn.Second.Any())
				{
					// The column is converted to a string and compared with quoted Guid text, so
					// the filter expression compares text on both sides.
					builder.AppendFormat("Convert([{0}], System.String) in (", filterColumn.First.ColumnName);
					filterColumn.Second.ForEach(delegate(Guid aDeviceId) { builder.AppendFormat("'{0}',", aDeviceId); }); //Bug#:26429 - convert to string so the Guid can be compared in the filter
					builder.RemoveLast();
					builder.Append(")");
				}

				builder.Append(" AND ");
			}

			// Removes the trailing " AND "; for no columns this needs RemoveLast to cope with an
			// empty builder.
			builder.RemoveLast(5); //strip last " AND "
			return builder.ToString();
		}

		/// <param name="dataTable">the DataTable to filter</param>
		/// <param name="filterColumns">the list of columns to filter on</param>
		/// <returns>the datatable as a "filtered" view based on the provided filter columns</returns>
		public static DataView CreateView(this DataTable dataTable, params Pair<DataColumn, IEnumerable<Guid>>[] filterColumns)
		{
			return new DataView(dataTable, CreateFilter(filterColumns), null, DataViewRowState.CurrentRows);
		}

		/// <summary>Gets the localized description for the ACD state passed in.</summary>
		/// <param name="applicationData">this typed DataSet</param>
		/// <param name="acdState">the ACD state to describe.</param>
		/// <param name="reasonCode">the reason code associated with the acdState to lookup the name</param>
		/// <returns>the description of the ACD state, or an empty string if there is no corresponding ACD state.</returns>
		public static String GetStringForAcdState(this ApplicationData applicationData, Int32 acdState, Guid reasonCode)
		{
			switch ((eAGENT_STATES) acdState)
			{
				case eAGENT_STATES.eAGENT_STATE_VOICE_TALK_ACD:
					return Properties.Resources.eAGENT_STATE_VOICE_TALK_ACD;
				case eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_ACD:
					return Properties.Resources.eAGENT_STATE_VOICE_HOLD_ACD;
				case eAGENT_STATES.eAGENT_STATE_VOICE_IDLE:
					return Properties.Resources.eAGENT_STATE_VOICE_IDLE;
				case eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_IN_NOT_PRESENT:
					return Properties.Resources.eAGENT_STATE_VOICE_LOGGED_IN_NOT_PRESENT;
				case eAGENT_STATES.eAGENT_STATE_VOICE_TALK_NONACD:
					return Properties.Resources.eAGENT_STATE_VOICE_TALK_NONACD;
				case eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_NONACD:
					return Properties.Resources.eAGENT_STATE_VOICE_HOLD_NONACD;
				case eAGENT_STATES.eAGENT_STATE_VOICE_TALK_OUT:
					return Properties.Resources.eAGENT_STATE_VOICE_TALK_OUT;
				case eAGENT_STATES.eAGENT_STATE_VOICE_HOLD_OUT:
					return Properties.Resources.eAGENT_STATE_VOICE_HOLD_OUT;
				case eAGENT_STATES.eAGENT_STATE_VOICE_RINGING:
					return Properties.Resources.eAGENT_STATE_VOICE_RINGING;
				case eAGENT_STATES.eAGENT_STATE_VOICE_MAKE_BUSY:
					var mkbReason = applicationData.tblConfig_MakeBusyReasonCode.FindByPkey(reasonCode);
					const String mkbFormat = "{0}: {1}";
					// Shown as "Make Busy: name"; with an unknown reason code the name is left
					// empty and the colon remains.
					return String.Format(mkbFormat, Properties.Resources.eAGENT_STATE_VOICE_MAKE_BUSY, (mkbReason != null) ? mkbReason.Name : String.Empty);
				case eAGENT_STATES.eAGENT_STATE_VOICE_SYSTEM_MAKE_BUSY:
					return Properties.Resources.eAGENT_STATE_VOICE_SYSTEM_MAKE_BUSY;
				case eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER:
					return Properties.Resources.eAGENT_STATE_VOICE_WORK_TIMER;
				case eAGENT_STATES.eAGENT_STATE_VOICE_DND:
					var dndReason = applicationData.tblConfig_DNDReasonCode.FindByPkey(reasonCode);
					const String dndFormat = "{0}: {1}";
					return String.Format(dndFormat, Properties.Resources.eAGENT_STATE_VOICE_DND, (dndReason != null) ? dndReason.Name : String.Empty);
				case eAGENT_STATES.eAGENT_STATE_VOICE_UNKNOWN:
					return Properties.Resources.eAGENT_STATE_VOICE_UNKNOWN;
				case eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT:
					return Properties.Resources.eAGENT_STATE_VOICE_LOGGED_OUT;
				default: //all media server events that aren't handled by media notification AcdStates enum, and all states for non-telephony media sources
					return String.Empty;
			}
		}

		/// <summary>Get the expected state descriptions for the provided shift time event.</summary>
		/// <param name="applicationData">this typed DataSet</param>
		/// <param name="shiftTimeEvent">shift to get the expected state descriptions for</param>
		/// <returns>the expected states for the shift parameter - or empty string if no expected states</returns>
		public static String GetShiftExpectedStates(this ApplicationData applicationData, TimeEventData.tblShiftTimeEventRow shiftTimeEvent)
		{
			var expectedSb = new System.Text.StringBuilder();
			var shiftType = SchedulingData.Instance.ConfigurationData.tblShiftType.FindByShiftTypeID(shiftTimeEvent.ShiftTypeID);
			foreach (var shiftTypeParameter in shiftType.GettblShiftTypeAdherenceParameterRelationRows())
			{
				var adherenceParameter = shiftTypeParameter.tblAdherenceParameterRow;
				foreach (var expectedState in adherenceParameter.GettblAdherenceStateRows())
				{
					// A null reason code is passed as Guid.Empty, which FindByPkey is not expected
					// to match, so no reason name is shown.
					expectedSb.Append(applicationData.GetStringForAcdState(expectedState.ACDEvent, (expectedState.IsReasonCodeNull()) ? Guid.Empty : expectedState.ReasonCode)).Append(", ");
				}

				foreach (var expectedStateGroup in adherenceParameter.GettblAdherenceParameterStateGroupRelationRows())
				{
					foreach (var expectedState in expectedStateGroup.tblStateGroupRow.GettblAdherenceStateRows())
					{
						expectedSb.Append(applicationData.GetStringForAcdState(expectedState.ACDEvent, (expectedState.IsReasonCodeNull()) ? Guid.Empty : expectedState.ReasonCode)).Append(", ");
					}
				}
			}

			if (expectedSb.Length > 0)
			{
				// Every part ends with ", "; the last two characters are cut off, so "Idle, DND:
				// Lunch, " becomes "Idle, DND: Lunch".
				return expectedSb.ToString(0, expectedSb.Length - 2); //strip last ", "
			}

			return String.Empty;
		}

		/// <summary>Get the expected state descriptions for the provided embedded time event.</summary>
		/// <param name="applicationData">this typed DataSet</param>
		/// <param name="embeddedTimeEvent">shift to get the expected state descriptions for</param>
		/// <returns>the expected states for the embedded time event - or empty string if no expected states</returns>
		public static String GetEmbeddedExpectedStates(this ApplicationData applicationData, TimeEventData.tblEmbeddedTimeEventRow embeddedTimeEvent)
		{
			var expectedSb = new System.Text.StringBuilder();
			// Only Break and Job events have expected states; any other type returns an empty
			// string.
			switch (embeddedTimeEvent.EventType)
			{
				case (Int32) TimeEventTypes.Break:
					var breakType = SchedulingData.Instance.ConfigurationData.tblBreakType.FindByBreakTypeID(embeddedTimeEvent.EventTypeID);
					foreach (var shiftTypeParameter in breakType.GettblBreakTypeAdherenceParameterRelationRows())
					{
						var adherenceParameter = shiftTypeParameter.tblAdherenceParameterRow;
						foreach (var expectedState in adherenceParameter.GettblAdherenceStateRows())
						{
							expectedSb.Append(applicationData.GetStringForAcdState(expectedState.ACDEvent, (expectedState.IsReasonCodeNull()) ? Guid.Empty : expectedState.ReasonCode)).Append(", ");
						}

						foreach (var expectedStateGroup in adherenceParameter.GettblAdherenceParameterStateGroupRelationRows())
						{
							foreach (var expectedState in expectedStateGroup.tblStateGroupRow.GettblAdherenceStateRows())
							{
								expectedSb.Append(applicationData.GetStringForAcdState(expectedState.ACDEvent, (expectedState.IsReasonCodeNull()) ? Guid.Empty : expectedState.ReasonCode)).Append(", ");
							}
						}
					}

					break;
				case (Int32) TimeEventTypes.Job:
					var jobType = SchedulingData.Instance.ConfigurationData.tblJobType.FindByJobTypeID(embeddedTimeEvent.EventTypeID);
					foreach (var jobTypeParameter in jobType.GettblJobTypeAdherenceParameterRelationRows())
					{
						var adherenceParameter = jobTypeParameter.tblAdherenceParameterRow;
						foreach (var expectedState in adherenceParameter.GettblAdherenceStateRows())
						{
							expectedSb.Append(applicationData.GetStringForAcdState(expectedState.ACDEvent, (expectedState.IsReasonCodeNull()) ? Guid.Empty : expectedState.ReasonCode)).Append(", ");
						}

						foreach (var expectedStateGroup in adherenceParameter.GettblAdherenceParameterStateGroupRelationRows())
						{
							foreach (var expectedState in expectedStateGroup.tblStateGroupRow.GettblAdherenceStateRows())
							{
								expectedSb.Append(applicationData.GetStringForAcdState(expectedState.ACDEvent, (expectedState.IsReasonCodeNull()) ? Guid.Empty : expectedState.ReasonCode)).Append(", ");
							}
						}
					}

					break;
			}

			if (expectedSb.Length > 0)
			{
				return expectedSb.ToString(0, expectedSb.Length - 2); //strip last ", "
			}

			return String.Empty;
		}
	}
}
