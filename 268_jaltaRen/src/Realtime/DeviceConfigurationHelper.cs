using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.BAL;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// This class contains helper methods for getting and setting configuration information for a device.
    /// </summary>
    public static class DeviceConfigurationHelper
    {
        #region Get Methods

        /// <summary>
        /// This method will get all of the associated agents when given the primary agent-id.
        /// Returns null if it cannot find the agent.
        /// </summary>
        /// <param name="agentId"></param>
        /// <remarks>
        /// This method is useful when used with the GenericStateModel in which it can be used to find the AgentID
        /// of all external HotDesk devices that are already logged in, and use these agents to send a request to
        /// logout these devices.
        /// </remarks>
        /// <returns></returns>
        public static List<Agent> GetAllAssociatedAgentsFromAgent(Guid agentId)
        {
            // Stays null when the agent row is not found. Callers must test for null here, while
            // the extension and employee lookups return an empty list instead.
            List<Agent> agents = null;

            var agentRow = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Agent.FindByPkey(agentId);
            // The node type of this agent's own node decides which sibling agents are returned, so
            // a voice agent yields only voice siblings and a chat agent only chat siblings. An
            // agent with no employee comes back alone, in a one-item list.
            if (agentRow != null)
            {
                // If employee ID exists, then we get all associated agents via their employee-gid.
                // If there is no EmployeeID, then the Agent is their own actual person.

                agents = agentRow.IsFKEmployeeNull() ?
                    new List<Agent>{ Agent.BuildAgent(agentRow) }
                    : GetAllAssociatedMediaAgents(agentRow.FKEmployee, agentRow.tblEnterpriseConfig_NodeRow.FKNodeType);
            }

            return agents;
        }

        /// <summary>
        /// This method will get all of the associated agents when given an extension-id, which uses tblConfig_EmployeeExtensionMembers
        /// to find employee-id's associated with the extension-id.
        /// </summary>
        /// <param name="extensionID"></param>
        /// <returns></returns>
        public static List<Agent> GetAllAssociatedAgentsFromExtension(Guid extensionID)
        {
            // Empty when the extension is unknown or has no member employees.
            var associatedAgents = new List<Agent>();

            var extRow = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Extension.FindByPkey(extensionID);
            if (extRow != null)
            {
                var eeMembers = extRow.GettblConfig_EmployeeExtensionMembersRows();
                foreach (var m in eeMembers)
                {
                    // The extension's node type is the filter, so each member contributes only
                    // agents of the extension's media family.
                    var agents = GetAllAssociatedMediaAgents(m.FKEmployee, extRow.tblEnterpriseConfig_NodeRow.FKNodeType);
                    foreach (var a in agents)
                    {
                        if (associatedAgents.Contains(a))
                        {
                            continue;
                        }

                        associatedAgents.Add(a);
                    }
                }
            }

            // This list is not sorted as a whole. It follows member-row order, with each member's
            // agents already sorted among themselves.
            return associatedAgents;
        }


        /// <summary>
        /// This method converts a NodeType to a meaningful name used for list display items in containers
        /// where agents and extensions are located.  i.e; when loading an Agent container, "Agent HotDesk
        /// will be displayed next to the agent name in the container.
        /// </summary>
        /// <param name="aNodeType"></param>
        /// <returns></returns>
        internal static string GetMediaServerTypeName(Int32 aNodeType)
        {
            var nodeType = (jaltaRen.Lookup.NodeTypes)aNodeType;

            // The first family that matches wins, in the order chat, email, SMS, fax, voice. Keep
            // this order the same in GetMediaServerTypeImage so a node's name and icon agree.
            if (jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControl.IsChatMediaFamily(nodeType))
            {
                return jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.ChatTitle;
            }

            if(jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControl.IsEmailMediaFamily(nodeType))
            {
                return jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Email;
            } 

            if(jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControl.IsSmsMediaFamily(nodeType))
            {
                return jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Sms;
            }

            if(jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControl.IsFaxMediaFamily(nodeType))
            {
                return jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Fax;
            }

            if(jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControl.IsVoiceMediaFamily(nodeType))
            {
                return jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Voice;
            }

            // Node types outside every family get this label and are not logged, unlike the image
            // lookup.
            return jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.Unknown;
        }

        /// <summary>
        /// This method converts a NodeType to a meaningful image used for list display items in containers.
        /// For instance, this method returns an Email image when given the node type Email.
        /// </summary>
        /// <param name="aNodeType"></param>
        /// <returns></returns>
        internal static Image GetMediaServerTypeImage(Int32 aNodeType)
        {
            var nodeType = (jaltaRen.Lookup.NodeTypes) aNodeType;

            if (jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControl.IsChatMediaFamily(nodeType))
            {
                return jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.chat16x16;
            }

            if(jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControl.IsEmailMediaFamily(nodeType))
            {
                return jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.email16x16;
            } 

            if(jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControl.IsSmsMediaFamily(nodeType))
            {
                return jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.sms16x16;
            }

            if(jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControl.IsFaxMediaFamily(nodeType))
            {
                return jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.fax16x16;
            }

            if(jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControl.IsVoiceMediaFamily(nodeType))
            {
                return jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.voice16x16;
            }

            // An unmatched type logs a warning with the current stack and falls back to the delete
            // image rather than null, so list rows still get an icon.
            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, string.Format("{0} nodeType Could not be found at {1}", aNodeType, System.Environment.StackTrace)); 
            return jaltaRen.WinForm_Applications.ClientShell.Properties.Resources.delete;
        }

        /// <summary>
        /// This method gets all associated agents, given the agent, extension, or employee Pkey and DeviceType.
        /// </summary>
        /// <param name="deviceType"></param>
        /// <param name="devicePkey"></param>
        /// <returns></returns>
        public static List<Agent> GetAllAssociatedAgentsForDevice(jaltaRen.Lookup.DeviceTypes deviceType, Guid devicePkey, bool voiceOnly=false)
        {
            // Device types other than Agent, Employee and Extension return null.
            List<Agent> associates = null;

            switch (deviceType)
            {
                case jaltaRen.Lookup.DeviceTypes.Agent:
                    associates = GetAllAssociatedAgentsFromAgent(devicePkey);
                    break;
                case jaltaRen.Lookup.DeviceTypes.Employee:
                    // voiceOnly affects only the Employee case. The Agent and Extension cases
                    // already filter by their own node type.
                    associates = voiceOnly ? GetAllAssociatedVoiceAgents(devicePkey) : GetAllAssociatedAgentsFromEmployee(devicePkey);
                    break;
                case jaltaRen.Lookup.DeviceTypes.VoiceExtension:
                    associates = GetAllAssociatedAgentsFromExtension(devicePkey);
                    break;
            }

            return associates;
        }
        /// <summary>
        /// This method converts the Primary Key for a device into its NodeId
        /// Returns -1 if not found
        /// </summary>
        /// <param name="pKey"></param>
        /// <returns></returns>
        public static int GetNodeId(Guid pKey)
        {
            var row = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblEnterpriseConfig_Node.FindByPkey(pKey);
            if (row == null)
            {
                // -1 is the not-found result, so callers must test for it before using the id.
                return -1;
            }
            return row.NodeID;
        }

        /// <summary>
        /// This method gets all agents associated with a single employee configuration pkey.
        /// (In the configuration database, an employee can be associated with several agents).
        /// </summary>
        /// <param name="employeeID"></param>
        /// <returns></returns>
        static List<Agent> GetAllAssociatedAgentsFromEmployee(Guid employeeID)
        {
            var associatedAgents = new List<Agent>();

            var eeRow = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Employee.FindByPkey(employeeID);
            if (eeRow != null)
            {
                // Every media type is included here with no filtering. Sorting uses
                // Agent.CompareTo.
                var agentRows = eeRow.GettblConfig_AgentRows();
                foreach (var row in agentRows)
                {
                    associatedAgents.Add(Agent.BuildAgent(row));
                }

                associatedAgents.Sort();
            }

            return associatedAgents;
        }

        /// <summary>
        /// This method is used for getting voice agents only when propagating to voice agents.
        /// </summary>
        /// <param name="employeeID"></param>
        /// <returns></returns>
        static List<Agent> GetAllAssociatedVoiceAgents(Guid employeeID)
        {
            var associatedAgents = new List<Agent>();

            var eeRow = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Employee.FindByPkey(employeeID);
            if (eeRow != null)
            {
                var agentRows = eeRow.GettblConfig_AgentRows();
                foreach (var row in agentRows)
                {
                    // An agent whose node is missing, or whose type check throws, counts as
                    // non-voice and is left out.
                    if (IsVoiceNode(row.FKNode))
                    {
                        associatedAgents.Add(Agent.BuildAgent(row));
                    }
                }

                associatedAgents.Sort();
            }

            return associatedAgents;
        }

        private static List<Agent> GetAllAssociatedMediaAgents(Guid employeeID, int mediaType)
        {
            var associatedAgents = new List<Agent>();

            var eeRow = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Employee.FindByPkey(employeeID);
            if (eeRow != null)
            {
                   // A voice media type matches any agent on a voice node. Codes 7, 14, 17, 22 and
                   // 23 match only agents whose node has exactly the same code. Any other media
                   // type yields an empty list.
                   bool bCMFType =   MediaTypeHelper.IsVoiceMedia((jaltaRen.BAL.NodeTypes) mediaType);
                   bool bType =   (mediaType == 7);
                   bool bCMFType14 =   (mediaType == 14);
                   bool bType22 =   (mediaType == 22);
                   bool bType17 =   (mediaType == 17);
                   bool bCMFType23 =   (mediaType == 23);
                var agentRows = eeRow.GettblConfig_AgentRows();
                foreach (var row in agentRows)
                {
                       // The voice test looks up the agent's node by FKNode, while the exact-code
                       // test reads the related node row directly.
                       bool bVoiceNode =  IsVoiceNode(row.FKNode);
                       int nMediaType = row.tblEnterpriseConfig_NodeRow.FKNodeType;
                       bool bRowType =   (nMediaType == 7);
                       bool bRowTypeCMF14 =   (nMediaType == 14);
                       bool bRowType22 =   (nMediaType == 22);
                       bool bRowType17 =   (nMediaType == 17);
                       bool bRowTypeCMF23 =   (nMediaType == 23);
                       if(bVoiceNode && bCMFType || bRowType && bType || bType22 && bRowType22 ||  bRowTypeCMF14 && bCMFType14 || bRowType17 && bType17 || bRowTypeCMF23 && bCMFType23)
                    {
                        associatedAgents.Add(Agent.BuildAgent(row));
                    }
                }

                associatedAgents.Sort();
            }

            return associatedAgents;
        }

        #endregion
        #region Set Methods
        #endregion

        #region Helper


        /// <summary>
        /// Returns false when the node is not found or when the type check throws. The exception is
        /// logged and not rethrown.
        /// </summary>
        public static bool IsVoiceNode(Guid nodeId)
        {
            bool devIsVoice = false;
            var row = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblEnterpriseConfig_Node.FindByPkey(nodeId);
            if (row != null)
            {
                try
                {
                    devIsVoice = MediaTypeHelper.IsVoiceMedia((jaltaRen.BAL.NodeTypes)row.FKNodeType);
                }
                catch (Exception ex)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "DeviceConfigurationHelper::IsVoiceNode - {0} {1}", ex.Message, ex.StackTrace);
                }
            }

            return devIsVoice;
        }

        /// <summary>
        /// Reports MediaTypeHelper.IsOffboardMedia for the node's type. It returns false when the
        /// node is missing or the check throws, and logs the error.
        /// </summary>
        public static bool IsSipNode(Guid nodeId)
        {
            bool isSip = false;
            var row = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblEnterpriseConfig_Node.FindByPkey(nodeId);
            if (row != null)
            {
                try
                {
                    isSip =  MediaTypeHelper.IsOffboardMedia((jaltaRen.BAL.NodeTypes)row.FKNodeType);
                }
                catch (Exception ex)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "DeviceConfigurationHelper::IsSipNode - {0} {1}", ex.Message, ex.StackTrace);
                }
            }

            return isSip;
        }

        
        #endregion
    }
}
