/*
 * Caches five typed configuration DataSets (extension, employee, agent, enterprise and queue) that
 * are fetched from an enterprise configuration service proxy created in every constructor. Each
 * parameterless or single-flag getter returns its cached set when the set's main table has rows.
 * Otherwise it replaces the cache with a new set, merges the service response into it, and throws
 * when the response reports errors. The per-employee overloads copy one employee's related rows
 * out of the cached set into a fresh set. When the service signals a change, the notification is
 * moved onto the main shell's UI thread, every cache is reset to null, and this class's own
 * ConfigurationDataChanged event is raised.
 */
using System;
using System.Data;

using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using System.Windows.Forms;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;

namespace jaltaRen.BAL.Client
{
    /// <summary>
    /// ConfigurationServiceClient Class
    /// </summary>
    public class ConfigurationServiceClient : IDisposable
    {
        /// <summary>
        /// Holds the shared instance that GetInstance creates on first use; the public constructors
        /// still create independent instances, each with its own caches.
        /// </summary>
        private static ConfigurationServiceClient s_instance = null;

        /// <summary>
        /// Each cache is null until its getter first runs, and is reset to null by
        /// OnConfigurationDataChanged so that the next getter call fetches the data again.
        /// </summary>
        private DSEmployee m_employeeData = null;
        private DSAgent m_agentData = null;
        private DSEnterprise m_enterpriseData = null;
        private DSQueue m_queueData = null;
        private DSExtension m_extensionData = null;

        /// <summary>
        /// Only stored and exposed through SecurityRoles; the parameterless constructor leaves it
        /// null.
        /// </summary>
        private Guid[] m_securityRoles = null;

        private EnterpriseConfigService m_enterpriseConfigService = null;

        public event ConfigurationDataChangedDelegate ConfigurationDataChanged;

        public Guid[] SecurityRoles
        {
            get { return m_securityRoles; }
            set { m_securityRoles = value; }
        }

        /// <summary>
        /// ConfigurationServiceClient Constructor
        /// </summary>
        public ConfigurationServiceClient()
        {
            // The proxy must exist before setConfigDataChangedEvent runs, because that method
            // attaches the change handler to it.
            m_enterpriseConfigService = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Configuration.CreateEnterpriseConfigService();

            setConfigDataChangedEvent();
        }

        /// <summary>
        /// ConfigurationServiceClient Constructor
        /// </summary>
        public ConfigurationServiceClient(Uri enterpriseServicesURL)
        {
            // Roles default to an array with a single Guid.Empty entry.
            m_securityRoles = new System.Guid[] { Guid.Empty };

            m_enterpriseConfigService = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Configuration.CreateEnterpriseConfigService();

            setConfigDataChangedEvent();
        }

        public ConfigurationServiceClient(Guid[] securityRoles)
        {
            m_securityRoles = securityRoles;

            m_enterpriseConfigService = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Configuration.CreateEnterpriseConfigService();

            setConfigDataChangedEvent();
        }

        private void setConfigDataChangedEvent()
        {
            // A client in teleworker mode never subscribes; its caches are only cleared through
            // FireConfigDataChangedEvent.
            if (jaltaRen.BAL.Settings.Client.TeleworkerLastKnownMode == false)
            {
                // The handler marshals the notification to the UI thread before it clears any
                // cache.
                m_enterpriseConfigService.ConfigurationDataChanged +=
                       new jaltaRen.Configuration.EnterpriseServices.Client.Communications.RemoteEventReceivedDelegate(
                  m_enterpriseConfigService_ConfigurationDataChanged);
            }
        }

        /// <summary>
        /// Uses the parameterless constructor, so SecurityRoles is null on the shared instance
        /// unless a caller sets it.
        /// </summary>
        public static ConfigurationServiceClient GetInstance()
        {
            if (null == s_instance)
                s_instance = new ConfigurationServiceClient();

            return s_instance;
        }

      public DSExtension GetExtensionData(Boolean realTimeOnly)
        {
            // A cache counts as loaded only when its main table has rows, so an empty service
            // response leaves it empty and the next call asks the service again.
            if ((null != m_extensionData) && (0 != m_extensionData.tblConfig_Extension.Rows.Count))
                return m_extensionData;

            // The new set is assigned before the request is sent, so if the service call throws,
            // the field holds an empty set and the next call retries.
            m_extensionData = new DSExtension();

            lock (m_extensionData)
            {
                // With constraints off, the merged response rows are accepted even when related
                // rows are missing.
                m_extensionData.EnforceConstraints = false;

                //get data from service
                GetExtensionDataRequest request = new GetExtensionDataRequest();
                // The filter affects only the request that fills the cache. For example,
                // GetExtensionData(true) followed by GetExtensionData(false) returns the filtered
                // set from the first call until the cache is cleared.
                request.FilterRealTimeOnly = realTimeOnly;

                GetExtensionDataResponse response = m_enterpriseConfigService.GetExtensionData(request);

                // On error the cache stays an empty set and the service error is rethrown as an
                // exception.
                if (!response.HasErrors)
                    m_extensionData.Merge(response.Data);
                else
                    throw jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromESException(response.Error);
            }

            // Returns the cached instance itself, so every caller shares the same rows until the
            // cache is reset.
            return m_extensionData;
      }

      public DSExtension GetExtensionData()
      {
          return GetExtensionData(false);
      }

      public DSEmployee GetEmployeeData()
      {
          return GetEmployeeData(false);
      }

      public DSEmployee GetEmployeeData(Boolean realTimeOnly)
        {
            if ((null != m_employeeData) && (0 != m_employeeData.tblConfig_Employee.Rows.Count))
                return m_employeeData;

            m_employeeData = new DSEmployee();

            lock (m_employeeData)
            {
                m_employeeData.EnforceConstraints = false;

                //get data from service
                GetEmployeeDataRequest request = new GetEmployeeDataRequest();
                request.FilterRealTimeOnly = realTimeOnly;

                GetEmployeeDataResponse response = m_enterpriseConfigService.GetEmployeeData(request);

                if (!response.HasErrors)
                    m_employeeData.Merge(response.Data);
                else
                    throw jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromESException(response.Error);
            }

            return m_employeeData;
        }

        /// <summary>
        /// Returns the same cached set as the single-flag overload.
        /// </summary>
        public DSEmployee GetEmployeeData(Boolean realTimeOnly, Boolean applyCurrentEmpFilter)
        {
            return GetEmployeeData(realTimeOnly);
        }

        /// <summary>
        /// Builds a new set with one employee, that employee's attribute and group-membership rows,
        /// and the groups those memberships point to. Merge copies the rows, so edits to the result
        /// do not touch the cache.
        /// </summary>
        public DSEmployee GetEmployeeData(Boolean realTimeOnly, Guid employeeID)
        {
            DSEmployee result = new DSEmployee();
            // Constraints stay off while rows are merged, so child rows can go in before the
            // parent groups they reference.
            result.EnforceConstraints = false;

            DSEmployee source = GetEmployeeData(realTimeOnly);
            // This turns constraint checking off on the shared cached set as well, and it stays
            // off after the method returns.
            source.EnforceConstraints = false;

            // If the ID is not found, the result contains the schema but no rows.
            DSEmployee.tblConfig_EmployeeRow sourceEmployee = source.tblConfig_Employee.FindByPkey(employeeID);

            if (null != sourceEmployee)
            {
                result.Merge(new DataRow[] { sourceEmployee });

                DSEmployee.tblConfig_Attributes_User_EmployeeRow[] attributeUserRows =
                    sourceEmployee.GettblConfig_Attributes_User_EmployeeRows();
                result.Merge(attributeUserRows);

                DSEmployee.tblConfig_EmployeeGroupMembersRow[] agentGroupMemberRows =
                    sourceEmployee.GettblConfig_EmployeeGroupMembersRows();
                result.Merge(agentGroupMemberRows);

                //get employee groups add to result
                foreach (DSEmployee.tblConfig_EmployeeGroupMembersRow memberRow in agentGroupMemberRows)
                {
                    // A group referenced by several memberships is merged again each time; Merge
                    // matches it by primary key instead of adding a duplicate.
                    DSEmployee.tblConfig_EmployeeGroupRow groupRow =
                        source.tblConfig_EmployeeGroup.FindByPkey(memberRow.FKEmployeeGroup);

                    if (null != groupRow)
                        result.Merge(new DataRow[] { groupRow });
                }
            }

            // Turning constraints back on validates the assembled rows, and the DataSet throws a
            // ConstraintException if any row breaks a key or relation.
            result.EnforceConstraints = true;
            return result;
        }

        public DSAgent GetAgentData(Boolean realTimeOnly, Boolean applyCurrentEmpFilter)
        {
            return GetAgentData(realTimeOnly);
        }

        /// <summary>
        /// Follows the same pattern for agents: the employee row, its agent rows, each agent's
        /// group memberships and groups, and then all node and site rows.
        /// </summary>
        public DSAgent GetAgentData(Boolean realTimeOnly, Guid employeeID)
        {
            DSAgent result = new DSAgent();
            result.EnforceConstraints = false;

            // Fills or reuses the agent cache, so the realTimeOnly value used on the first load
            // applies here too.
            DSAgent source = GetAgentData(realTimeOnly);
            source.EnforceConstraints = false;

            DSAgent.tblConfig_EmployeeRow sourceEmployee = source.tblConfig_Employee.FindByPkey(employeeID);
            
            if (null != sourceEmployee)
            {
                result.Merge(new DataRow[] { sourceEmployee });

                DSAgent.tblConfig_AgentRow[] sourceAgentRows = sourceEmployee.GettblConfig_AgentRows();
                result.Merge(sourceAgentRows);

                foreach(DSAgent.tblConfig_AgentRow sourceAgentRow in sourceAgentRows)
                {
                    DSAgent.tblConfig_AgentGroupMembersRow[] groupMembersRows =
                        sourceAgentRow.GettblConfig_AgentGroupMembersRows();
                    result.Merge(groupMembersRows);

                    foreach (DSAgent.tblConfig_AgentGroupMembersRow groupMemberRow in groupMembersRows)
                    {
                        DSAgent.tblConfig_AgentGroupRow groupRow =
                            source.tblConfig_AgentGroup.FindByPkey(groupMemberRow.FKAgentGroup);
                        
                        if (null != groupRow)
                            result.Merge(new DataRow[] { groupRow });
                    }
                }

                // Node and site tables are copied whole, not filtered by the employee.
                result.Merge(source.tblEnterpriseConfig_Node);
                result.Merge(source.tblEnterpriseConfig_Site);
            }

            result.EnforceConstraints = true;
            return result;
        }

        public DSAgent GetAgentData(Boolean realTimeOnly)
        {
            // Validity is judged only by the agent table, so other tables in the set are not
            // checked for rows.
            if ((null != m_agentData) && (0 != m_agentData.tblConfig_Agent.Rows.Count))
                return m_agentData;

            m_agentData = new DSAgent();

            lock (m_agentData)
            {
                m_agentData.EnforceConstraints = false;

                //get the agent data from service
                GetAgentDataRequest request = new GetAgentDataRequest();
                request.FilterRealTimeOnly = realTimeOnly;

                GetAgentDataResponse response = m_enterpriseConfigService.GetAgentData(request);

                if (!response.HasErrors)
                    m_agentData.Merge(response.Data);
                else
                    throw jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromESException(response.Error);
            }

            return m_agentData;
        }

        public DSAgent GetAgentData()
        {
            return GetAgentData(false);
        }

        public DSEnterprise GetEnterpriseData()
        {
            // Takes no filter flag and always requests unfiltered data; validity is judged by the
            // enterprise table.
            if ((null != m_enterpriseData) && (0 != m_enterpriseData.tblEnterpriseConfig_Enterprise.Rows.Count))
                return m_enterpriseData;

            m_enterpriseData = new DSEnterprise();

            // Unlike the other loaders, this one leaves constraint checking at its default while
            // merging the response.
            lock (m_enterpriseData)
            {
                //get the Enterprise data from service
                GetEnterpriseDataRequest request = new GetEnterpriseDataRequest();
                request.FilterRealTimeOnly = false;

                GetEnterpriseDataResponse response = m_enterpriseConfigService.GetEnterpriseData(request);

                if (!response.HasErrors)
                    m_enterpriseData.Merge(response.Data);
                else
                    throw jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromESException(response.Error);
            }

            return m_enterpriseData;
        }

        /// <summary>
        /// Walks from the employee through agents, agent-group memberships, agent groups, queue
        /// memberships, queues, queue-group memberships and queue groups, and then adds all node
        /// rows.
        /// </summary>
        public DSQueue GetQueueData(Boolean realTimeOnly, Guid employeeID)
        {
            DSQueue result = new DSQueue();
            result.EnforceConstraints = false;

            DSQueue source = GetQueueData(realTimeOnly);
            source.EnforceConstraints = false;

            DSQueue.tblConfig_EmployeeRow sourceEmployee = source.tblConfig_Employee.FindByPkey(employeeID);

            if (null != sourceEmployee)
            {
                result.Merge(new DataRow[] { sourceEmployee });

                DSQueue.tblConfig_AgentRow[] sourceAgentRows = sourceEmployee.GettblConfig_AgentRows();
                result.Merge(sourceAgentRows);

                foreach (DSQueue.tblConfig_AgentRow sourceAgentRow in sourceAgentRows)
                {
                    DSQueue.tblConfig_AgentGroupMembersRow[] groupMembersRows =
                        sourceAgentRow.GettblConfig_AgentGroupMembersRows();

                    foreach (DSQueue.tblConfig_AgentGroupMembersRow groupMemberRow in groupMembersRows)
                    {
                        DSQueue.tblConfig_AgentGroupRow groupRow =
                            source.tblConfig_AgentGroup.FindByPkey(groupMemberRow.FKAgentGroup);

                        if (null != groupRow)
                        {
                            // A membership row is added only when its agent group exists, so the
                            // result never holds a membership whose group is missing.
                            result.Merge(new DataRow[] { groupMemberRow });
                            result.Merge(new DataRow[] { groupRow });

                            DSQueue.tblConfig_QueueAgentGroupMembersRow[] queueMemberRows =
                                groupRow.GettblConfig_QueueAgentGroupMembersRows();

                            foreach (DSQueue.tblConfig_QueueAgentGroupMembersRow queueMemberRow in queueMemberRows)
                            {
                                DSQueue.tblConfig_QueueRow queueRow =
                                    source.tblConfig_Queue.FindByPkey(queueMemberRow.FKQueue);

                                // A member row without its queue is left out, as it would break
                                // the foreign key when constraints are turned back on below.
                                if (null == queueRow)
                                    continue;

                                result.Merge(new DataRow[] { queueMemberRow });
                                result.Merge(new DataRow[] { queueRow });

                                DSQueue.tblConfig_QueueGroupMembersRow[] queueGroupMemberRows =
                                    queueRow.GettblConfig_QueueGroupMembersRows();

                                foreach (DSQueue.tblConfig_QueueGroupMembersRow queueGroupMemberRow in queueGroupMemberRows)
                                {
                                    DSQueue.tblConfig_QueueGroupRow queueGroupRow =
                                        source.tblConfig_QueueGroup.FindByPkey(queueGroupMemberRow.FKQueueGroup);

                                    // Queue-group membership rows follow the same rule and are
                                    // added only together with their group.
                                    if (null != queueGroupRow)
                                    {
                                        result.Merge(new DataRow[] { queueGroupMemberRow });
                                        result.Merge(new DataRow[] { queueGroupRow });
                                    }
                                }
                            }
                        }
                    }
                }

                // The node table is copied whole regardless of the employee.
                result.Merge(source.tblEnterpriseConfig_Node);
            }

            result.EnforceConstraints = true;
            return result;
        }        
      
      public DSQueue GetQueueData(Boolean realTimeOnly, Boolean applyCurrentEmpFilter)
      {
          return GetQueueData(realTimeOnly);
      }

        public DSQueue GetQueueData(Boolean realTimeOnly)
        {
            // Validity is judged only by the queue table.
            if ((null != m_queueData) && (0 != m_queueData.tblConfig_Queue.Rows.Count))
                return m_queueData;

            m_queueData = new DSQueue();

            lock (m_queueData)
            {
                m_queueData.EnforceConstraints = false;

                //get the queue data from service
                GetQueueDataRequest request = new GetQueueDataRequest();
                request.FilterRealTimeOnly = realTimeOnly;

                GetQueueDataResponse response = m_enterpriseConfigService.GetQueueData(request);

                if (!response.HasErrors)
                    m_queueData.Merge(response.Data);
                else
                    throw jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromESException(response.Error);
            }

            return m_queueData;
        }

        public DSQueue GetQueueData()
        {
            return GetQueueData(false);
        }

        /// <summary>
        /// Clears every cache and raises ConfigurationDataChanged without waiting for a service
        /// notification.
        /// </summary>
        public void FireConfigDataChangedEvent()
        {
            OnConfigurationDataChanged();
        }


        #region Event Handlers

        /// <summary>
        /// Runs when the service signals a change; any exception thrown while dispatching is caught
        /// and discarded here.
        /// </summary>
        protected void m_enterpriseConfigService_ConfigurationDataChanged(
            object sender, EventArgs e)
        {
            try
            {
                // BeginInvoke queues the work and returns at once, so the caches are cleared later
                // on the UI thread, and exceptions thrown there are not caught by this try.
                if (CCCObjectModel.MainShellContainer.InvokeRequired)
                    CCCObjectModel.MainShellContainer.BeginInvoke(
                        new System.EventHandler<System.EventArgs>(configurationDataChanged), sender, e);
                else
                    configurationDataChanged(sender, e);
            }
            catch (Exception)
            {
            }            
        }

        private void configurationDataChanged(object sender, EventArgs e)
        {
            OnConfigurationDataChanged();
        }

        #endregion

        /// <summary>
        /// Each cache is reset to null rather than emptied, so callers that already hold a set keep
        /// the old rows while the next getter call fetches new data.
        /// </summary>
        protected void OnConfigurationDataChanged()
        {
            if (null != m_employeeData)
                lock (m_employeeData)
                {
                    m_employeeData = null;
                }

            if (null != m_agentData)
                lock (m_agentData)
                {
                    m_agentData = null;
                }

            if (null != m_enterpriseData)
                lock (m_enterpriseData)
                {
                    m_enterpriseData = null;
                }

            if (null != m_queueData)
                lock (m_queueData)
                {
                    m_queueData = null;
                }
            if (null != m_extensionData)
                lock (m_extensionData)
                {
                    m_extensionData = null;
                }

            // Raised only after all caches are cleared, so a subscriber that calls a getter from
            // its handler gets fresh data; the null check covers the case where nobody has
            // subscribed.
            if (null != this.ConfigurationDataChanged)
                this.ConfigurationDataChanged(this, new EventArgs());
        }

        #region IDisposable Members

        /// <summary>
        /// Clears rows but keeps the set objects. Because each getter treats zero rows as not
        /// loaded, a getter called after Dispose fetches from the service again. Any exception is
        /// discarded.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (null != m_employeeData)
                    m_employeeData.Clear();

                if (null != m_agentData)
                    m_agentData.Clear();

                if (null != m_enterpriseData)
                    m_enterpriseData.Clear();

                if (null != m_queueData)
                    m_queueData.Clear();
                if (null != m_extensionData)
                    m_extensionData.Clear();
            }
            catch { }
        }

        #endregion
    }

    /// <summary>
    /// The signature used by ConfigurationDataChanged, which is raised with this client as sender
    /// and an empty EventArgs.
    /// </summary>
    public delegate void ConfigurationDataChangedDelegate(object sender, EventArgs e);
}
