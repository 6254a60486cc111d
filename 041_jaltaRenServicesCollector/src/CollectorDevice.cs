using System;
using System.Linq;
using System.Collections.Generic;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.Framework.Common.Logging;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;


namespace jaltaRen.Services.Collector
{
    /// <summary>
    /// Peripheral device (extension, agent, trunk or queue) on the switch being monitored.
    /// </summary>
    public class CollectorDevice
    {
        /// <summary>
        /// New devices start valid and needing a monitor, with every type flag false until a
        /// LoadAttributes overload sets one.
        /// </summary>
        public CollectorDevice(int node)
        {
            IsExtension = false;
            IsAgent = false;
            IsRingGroup = false;
            IsConfiguredForCTIMonitoring = false;
            MitaiStats = new DeviceMonitorStats();

            Node = node;
            Valid = true;
            NeedsMonitor = true;
        }

        public int Node { get; protected set; }
        public string Name { get; protected set; }
        public string ID { get; set; }
        public bool IsMonitorSet { get; set; }
        public bool NeedsMonitor { get; set; }
        public bool Valid { get; set; }
        public DeviceMonitorStats MitaiStats { get; protected set; }
        public bool IsConfiguredForCTIMonitoring { get; protected set; }
        public bool IsAgent { get; protected set; }
        public Guid FKEmployee { get; private set; }

        /// <summary>
        /// Returns true if it is an Extension. 
        /// </summary>
        /// <returns> 
        /// Returns true if it is an Extension.
        /// </returns> 
        public bool IsExtension { get; protected set; }

        /// <summary>
        /// Returns true if it is a Ring Group. 
        /// </summary>
        /// <returns> 
        /// Returns true if it is a Ring Group.
        /// </returns> 
        public bool IsRingGroup { get; protected set; }

        /// <summary>
        /// Extension with an Agent on the same PBX.
        ///          <para>Some switches (e.g. Avaya) require Extensions to be monitored
        ///    for call status, while the same monitored thing is done
        ///    by an Agent on a platform like Elderix.</para>
        /// </summary>
        public bool IsExtensionWithAgentOnSameServer { get; set; }

        /// <summary>
        /// Load Device attributes
        /// </summary>
        /// <param name="row">Device attributes</param>
        public void LoadAttributes(tblConfig_ExtensionRow row)
        {
            Name = row.Name;
            ID = row.Reporting;
            // CTI monitoring requires active, real-time and MiTAI-enabled to all be true.
            IsConfiguredForCTIMonitoring = row.isActive && row.IsRealTime && row.IsEnabledForMitai;
            IsExtension = true;
            CheckForAgentOnSameMedia(row);
        }

        /// <summary>
        /// Determines if there is an agent on the same media server, if so sets the 'IsExtensionWithAgentOnSameServer' property value to true 
        /// </summary>
        /// <param name="row">Extension row</param>
        private void CheckForAgentOnSameMedia(tblConfig_ExtensionRow row)
        {
            // Some switches (e.g. Avaya) require Extensions to be monitored
            //  for call status, while the same monitored thing is done
            //  by an Agent on a platform like Elderix.  
            List<Guid> employeeIds;

            try
            {
                // Even though the elderix sdk allows you to send 2 forwarding requests on the same connection (1 that is consumed by agent and 1 that is consumed by extension)
                // Adding an extension that has an agent on the extension.  To fix this we are matching the extension employees to the agent employees.  If there is a matching employee on the extension and agent
                // then we are treating it as an agent and not an extension. 
                DSYourSite siteData = (row.Table.DataSet as DSYourSite);
                // Rows that are not part of a DSYourSite DataSet skip the check, so the flag keeps
                // its previous value.
                if (siteData != null)
                {
                    IEnumerable<DSYourSite.tblConfig_EmployeeExtensionMembersRow> employeeExtMembers = ((DSYourSite.tblConfig_EmployeeExtensionMembersDataTable)siteData.tblConfig_EmployeeExtensionMembers).Select(String.Format("FKExtension = '{0}'", row.Pkey)).OfType<DSYourSite.tblConfig_EmployeeExtensionMembersRow>();
                    employeeIds = new List<Guid>(employeeExtMembers.Count());
                    employeeIds.AddRange(employeeExtMembers.Select(employeeExtensionRow => employeeExtensionRow.FKEmployee));

                    List<DSYourSite.tblConfig_AgentRow> agentMatches = new List<DSYourSite.tblConfig_AgentRow>();
                    // A match requires an agent with the same employee on the same node; agents
                    // with no node or no employee are excluded.
                    agentMatches.AddRange(((DSYourSite.tblConfig_AgentDataTable)siteData.tblConfig_Agent).Rows.OfType<DSYourSite.tblConfig_AgentRow>().Where(agentRow => !agentRow.IsFKEmployeeNull() && employeeIds.Contains(agentRow.FKEmployee) && agentRow.tblEnterpriseConfig_NodeRow != null && agentRow.tblEnterpriseConfig_NodeRow == row.tblEnterpriseConfig_NodeRow));

                    // The flag is only ever set to true here, never reset, so reloading a device
                    // cannot clear it.
                    if (agentMatches.Count > 0)
                    {
                        IsExtensionWithAgentOnSameServer = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures only downgrade detection; they are logged at debug level and the
                // extension loads anyway.
                Logger.Log(Level.eDebug, this.GetType(), "Unable to determine if extension {0} has an agent on the same media server due to error: {1}  {2}", row.Pkey, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Load Agent attributes
        /// </summary>
        /// <param name="row">Device attributes</param>
        public void LoadAttributes(tblConfig_AgentRow row)
        {
            Name = row.FirstName;
            ID = row.Reporting;
            IsConfiguredForCTIMonitoring = row.isActive && row.IsRealTime && row.IsEnabledForMitai;
            IsAgent = true;
            // A null FKEmployee is stored as Guid.Empty.
            FKEmployee = row.IsFKEmployeeNull() ? Guid.Empty : row.FKEmployee;
        }

        /// <summary>
        /// Load Trunk attributes
        /// </summary>
        /// <param name="row">Device attributes</param>
        public void LoadAttributes(tblConfig_TrunkRow row)
        {
            Name = row.Name;
            ID = row.Reporting;
            // Trunks and queues have no real-time flag; active and MiTAI-enabled are enough for
            // monitoring.
            IsConfiguredForCTIMonitoring = row.isActive && row.IsEnabledForMitai;
        }

        /// <summary>
        /// Load Ring Group attributes
        /// </summary>
        /// <param name="row">Device attributes</param>
        public void LoadAttributes(tblConfig_QueueRow row)
        {
            Name = row.Name;
            ID = row.Reporting;
            IsConfiguredForCTIMonitoring = row.isActive && row.IsEnabledForMitai;
            IsRingGroup = (1 == row.QueueType);  // 0 = normal queue, 1 = ring group
        }

        public override string ToString()
        {
            // Example: node 3 with ID "1001" gives "3-1001".
            return string.Format("{0}-{1}", Node, ID);
        }

        public bool CanQueryPresence
        {
            get { return IsAgent || IsExtension || IsRingGroup; }
        }

        public void OnRemoveDNMonitorProcessed(IMiTAIReturn rc)
        {
            // Any removal result, success or failure, clears the flag, so the next monitor sweep
            // tries again.
            IsMonitorSet = false;
        }
    }
}
