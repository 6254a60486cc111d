/*
 * Reads agent, employee, extension, queue, node and make-busy data from the shared configuration
 * service client. It turns that data into keys, names and sorted Agent or MakeBusy lists. Most
 * lookups read the configuration data again on every call. Only the node-ID-to-node-key map is
 * cached, and that cache is replaced whenever the service raises ConfigurationDataChanged. The
 * alert-filter methods go from a device, agent or employee key to the agents of the same employee.
 * They filter by the type of each agent's node, through IsVoiceNode and the node type column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using jaltaRen.BAL;
using jaltaRen.BAL.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.EventLogger.ClientEventLogger;

namespace jaltaRen.Realtime {
	public static class DeviceConfigurationHelper {
		/// <summary>
		/// Holds node ID to node key pairs found by GetNodePkey. Only hits are stored, so an ID
		/// with no node row is queried again on every call.
		/// </summary>
		private static Dictionary<System.Int16, System.Guid> s_nodeIdPkeyMap;
		/// <summary>
		/// Kept separate from the map, and readonly, so the same lock object stays in place when
		/// the map reference is swapped.
		/// </summary>
		private static readonly object s_nodeIdPkeyMapLock = new object();
		/// <summary>
		/// A static constructor runs once, before the class is first used, so the change handler is
		/// attached to the configuration client a single time.
		/// </summary>
		static DeviceConfigurationHelper() {
			s_nodeIdPkeyMap = new Dictionary<System.Int16, System.Guid>();
			ConfigurationServiceClient client = ConfigurationServiceClient.GetInstance();
			client.ConfigurationDataChanged += new ConfigurationDataChangedDelegate(DeviceConfigurationHelper_ConfigurationDataChanged);
		}

		/// <summary>
		/// Swaps in a fresh map rather than clearing the old one, under the same lock that lookups
		/// take.
		/// </summary>
		private static void DeviceConfigurationHelper_ConfigurationDataChanged(object sender, EventArgs e) {
			lock(s_nodeIdPkeyMapLock) {
				s_nodeIdPkeyMap = new Dictionary<System.Int16, System.Guid>();
			}
		}

		#region accessors

		/// <summary>
		/// Passes on what FindByPkey returns, which for a typed data table is null when no row has
		/// the key. The other Get...Row accessors below behave the same way.
		/// </summary>
		public static DSAgent.tblConfig_AgentRow GetAgentRow(System.Guid pkey) {
			DSAgent.tblConfig_AgentRow row = ConfigurationServiceClient.GetInstance().GetAgentData().tblConfig_Agent.FindByPkey(pkey);
			return row;
		}

		public static DSEmployee.tblConfig_EmployeeRow GetEmployeeRow(System.Guid pKey) {
			DSEmployee.tblConfig_EmployeeRow employeeRow = ConfigurationServiceClient.GetInstance().GetEmployeeData().tblConfig_Employee.FindByPkey(pKey);
			return employeeRow;
		}

		public static DSExtension.tblConfig_ExtensionRow GetExtensionRow(System.Guid pKey) {
			DSExtension.tblConfig_ExtensionRow extensionRow = ConfigurationServiceClient.GetInstance().GetExtensionData().tblConfig_Extension.FindByPkey(pKey);
			return extensionRow;
		}

		public static DSQueue.tblConfig_QueueRow GetQueueRow(System.Guid pKey) {
			DSQueue.tblConfig_QueueRow queueRow = ConfigurationServiceClient.GetInstance().GetQueueData().tblConfig_Queue.FindByPkey(pKey);
			return queueRow;
		}
		public static DSQueue.tblConfig_QueueGroupRow GetQueueGroupRow(System.Guid pKey) {
			DSQueue.tblConfig_QueueGroupRow queueGroupRow = ConfigurationServiceClient.GetInstance().GetQueueData().tblConfig_QueueGroup.FindByPkey(pKey);
			return queueGroupRow;
		}

		public static string GetAgentName(System.Guid pKey) {
			// Returns an empty string, not null, when no agent row has the key. Otherwise it joins
			// the first and last name with one space, so "First" and "Last" give "First Last".
			string name = string.Empty;
			DSAgent.tblConfig_AgentRow agent = GetAgentRow(pKey);
			if(agent != null) {
				name = agent.FirstName + " " + agent.LastName;
			}
			return name;
		}

		public static string GetAgentReporting(System.Guid pKey) {
			// Returns an empty string when the agent row is missing.
			string rep = string.Empty;
			DSAgent.tblConfig_AgentRow agent = GetAgentRow(pKey);
			if(agent != null) {
				rep = agent.Reporting;
			}
			return rep;
		}

		public static System.Guid[] GetAllNodePkeys() {
			// Collects each node key in table order. An empty node table yields an empty array.
			ArrayList pkeys = new ArrayList();
			DSEnterprise enterpriseData = ConfigurationServiceClient.GetInstance().GetEnterpriseData();
			foreach(DSEnterprise.tblEnterpriseConfig_NodeRow row in enterpriseData.tblEnterpriseConfig_Node) {
				pkeys.Add(row.Pkey);
			}
			System.Guid[] retVal = new Guid[pkeys.Count];
			pkeys.CopyTo(retVal, 0);
			return retVal;
		}

		public static List<MakeBusy> GetMakeBusyReasonCodes() {
			List<MakeBusy> retVal = new List<MakeBusy>();
			DSEnterprise enterprise = ConfigurationServiceClient.GetInstance().GetEnterpriseData();
			MakeBusy makeBusy;
			foreach(DSEnterprise.tblConfig_MakeBusyReasonCodeRow row in enterprise.tblConfig_MakeBusyReasonCode) {
				// The reporting column is the code text. BuildMakeBusy returns null unless that
				// text parses to a number from 0 to 255, so rows that fail are dropped here.
				makeBusy = MakeBusy.BuildMakeBusy(row.Reporting,row.Name);
				if(makeBusy != null) {
					retVal.Add(makeBusy);
				}
			}
			// MakeBusy compares by code, so the list comes back in ascending code order.
			retVal.Sort();
			return retVal;
		}
		#endregion accessors

		#region Alert Filter Support
		public static List<Agent> GetAllAssociatedVoiceAgents(System.Guid employeeID) {
			// Stays an empty list, never null, when the employee key has no row. Agents on nodes
			// that IsVoiceNode rejects are left out, and the rest are sorted by reporting value in
			// descending order.
			List<Agent> retVal = new List<Agent>();
			//get the employee row
			DSAgent.tblConfig_EmployeeRow employee = ConfigurationServiceClient.GetInstance().GetAgentData().tblConfig_Employee.FindByPkey(employeeID);
			if(employee != null) {
				DSAgent.tblConfig_AgentRow[] agents = employee.GettblConfig_AgentRows();
				Agent newAgent;
				foreach(DSAgent.tblConfig_AgentRow agentRow in agents) {
					if(IsVoiceNode(agentRow.FKNode)) {
						newAgent = Agent.BuildAgent(agentRow);
						retVal.Add(newAgent);
					}
				}
				retVal.Sort();
			}
			return retVal;
		}

		public static List<Agent> GetAllAssociatedMediaAgents(System.Guid employeeID, int mediaType) {
			List<Agent> retVal = new List<Agent>();
			//get the employee row
			DSAgent.tblConfig_EmployeeRow employee = ConfigurationServiceClient.GetInstance().GetAgentData().tblConfig_Employee.FindByPkey(employeeID);
			if(employee != null) {
				// These flags record which node category the caller asked for. For example, with
				// ntChatProcessor, computeChat is true, and an agent passes below when its node's
				// type is ntChatProcessor.
				bool computeVoice = MediaTypeHelper.IsVoiceMedia((NodeTypes)mediaType);
				bool computeEmail =  (mediaType == (int)NodeTypes.ntEmailProcessor);
				bool computeFax =  (mediaType == (int)NodeTypes.ntFaxProcessor);
				bool computeChat =  (mediaType == (int)NodeTypes.ntChatProcessor);
				DSAgent.tblConfig_AgentRow[] agents = employee.GettblConfig_AgentRows();
				bool nodeIsVoice, nodeIsEmail, nodeIsFax, nodeIsChat;
				Agent newAgent;
				foreach(DSAgent.tblConfig_AgentRow agentRow in agents) {
					// The voice test looks the node up again through IsVoiceNode by FKNode. The
					// other three tests read the type from the agent row's related node row.
					nodeIsVoice = IsVoiceNode(agentRow.FKNode);
					nodeIsEmail = (agentRow.tblEnterpriseConfig_NodeRow.FKNodeType == (int)NodeTypes.ntEmailProcessor);
					nodeIsFax =  (agentRow.tblEnterpriseConfig_NodeRow.FKNodeType == (int)NodeTypes.ntFaxProcessor);
					nodeIsChat = (agentRow.tblEnterpriseConfig_NodeRow.FKNodeType == (int)NodeTypes.ntChatProcessor);
					if((nodeIsVoice && computeVoice) || (nodeIsEmail && computeEmail) || (nodeIsFax && computeFax) || (nodeIsChat && computeChat)) {
						newAgent = Agent.BuildAgent(agentRow);
						retVal.Add(newAgent);
					}
				}
				retVal.Sort();
			}
			return retVal;
		}

		public static bool IsVoiceNode(System.Guid nodeId) {
			bool retVal = false;
			// Returns false when no node has this key, or when the type check throws; in that case
			// the exception is logged and not rethrown.
			DSEnterprise.tblEnterpriseConfig_NodeRow node = ConfigurationServiceClient.GetInstance().GetEnterpriseData().tblEnterpriseConfig_Node.FindByPkey(nodeId);
			if(node != null) {
				try {
					retVal = MediaTypeHelper.IsVoiceMedia((NodeTypes)node.FKNodeType);
				} catch(Exception e) {
					//just not a number
					ClientEventLogger.GetInstance().LogError("DeviceConfigurationHelper::IsVoiceNode",e.Message + " " + e.StackTrace);
				}
			}
			return retVal;
		}
		
		public static List<Agent> GetAllAssociatedAgentsFromAgent(System.Guid AgentID) {
			//returns all agents associated with the agent's employee.
			List<Agent> retVal = null;

			DSAgent.tblConfig_AgentRow agentRow = ConfigurationServiceClient.GetInstance().GetAgentData().tblConfig_Agent.FindByPkey(AgentID);
			if(agentRow != null) {
				if(agentRow.IsFKEmployeeNull()) {
					retVal = new List<Agent>();
					retVal.Add(Agent.BuildAgent(agentRow));
				} else {
					retVal = GetAllAssociatedMediaAgents(agentRow.FKEmployee,agentRow.tblEnterpriseConfig_NodeRow.FKNodeType);
				}
			}
			return retVal;
		}

		public static List<Agent> GetAllAssociatedAgentsForDevice(int deviceType, System.Guid devicePkey) {
			// Device keys are treated as agent keys, and employee keys give the employee's voice
			// agents. Extension throws NotImplementedException, and any other type returns null.
			switch(deviceType) {
				case (int)RTDeviceTypes.Device:
					return GetAllAssociatedAgentsFromAgent(devicePkey);
				case (int)RTDeviceTypes.Employee:
					return GetAllAssociatedVoiceAgents(devicePkey);
				case (int)RTDeviceTypes.Extension:
					throw new NotImplementedException("GetAllAssociatedAgentsForDevice missing extension");
				default:
					return null;
			}
		}



		public static System.Guid GetAgentPkey(int deviceType, System.Guid pkey) {
			// Only the Device type returns a value, which is the key unchanged. Every other type
			// throws NotImplementedException.
			switch(deviceType) {
				case (int)RTDeviceTypes.Device:
					return pkey;
				case (int)RTDeviceTypes.Employee:
					DSEmployee.tblConfig_EmployeeRow row = ConfigurationServiceClient.GetInstance().GetEmployeeData().tblConfig_Employee.FindByPkey(pkey);
					throw new NotImplementedException("DeviceConfigurationHelper::GetAgentPkey");
				case (int)RTDeviceTypes.Extension:
					throw new NotImplementedException("DeviceConfigurationHelper::GetAgentPkey");
				default:
					throw new NotImplementedException("DeviceConfigurationHelper::GetAgentPkey");
			}
		}
		#endregion
		#region Node Ids

		public static System.Guid GetNodePkey(System.Int16 nodeId) {
			// Stays Guid.Empty when the configuration data is null or no node row has the ID.
			System.Guid pkey = System.Guid.Empty;
			// Takes the same lock as a configuration reset, so the map is never replaced mid-lookup.
			lock(s_nodeIdPkeyMapLock) {
				if(s_nodeIdPkeyMap.ContainsKey(nodeId)) {
					pkey = s_nodeIdPkeyMap[nodeId];
				} else {
					DSEnterprise enterpriseConfigurationData = ConfigurationServiceClient.GetInstance().GetEnterpriseData();
					if(enterpriseConfigurationData != null) {
						// The filter expression is built from the number, so ID 7 gives
						// "NodeID=7". The first matching row's key is used and cached.
						DataRow[] rows = enterpriseConfigurationData.tblEnterpriseConfig_Node.Select("NodeID="+nodeId);
						if(rows != null && rows.Length > 0) {
							pkey = (System.Guid)rows[0]["Pkey"];
							s_nodeIdPkeyMap[nodeId] = pkey;
						}
					}
				}
			}
			return pkey;
		}

		public static int GetNodeId(System.Guid pKey) {
			// Returns -1 when no node has the key.
			int nodeId = -1;
			DSEnterprise.tblEnterpriseConfig_NodeRow row = ConfigurationServiceClient.GetInstance().GetEnterpriseData().tblEnterpriseConfig_Node.FindByPkey(pKey);
			if(row != null) {
				nodeId = row.NodeID;
			}
			return nodeId;
		}
		#endregion
	}
}
