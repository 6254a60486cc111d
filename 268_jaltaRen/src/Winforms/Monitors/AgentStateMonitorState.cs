/*
 * Holds the state of an agent card monitor: which device types it selects, which tables it reads,
 * and a flag that is saved and restored through serialization. It also applies instant-messaging
 * state changes to the AgentState rows of the loaded DeviceData. An external IMStateProvider event
 * enters through IMStateProvider_IMStateChanged, goes through CccObjectModel.Invoke, and then
 * reaches IMStateChanged. IMStateChanged walks from the employee row to that employee's agent rows
 * and then to their AgentState rows.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.SerializationServices;
using jaltaRen.Lookup;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using IMStateProvider = jaltaRen.Application.Data.RealTime.Statistics.IMStateProvider;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// This class defines the state for an AgentState Card monitor. 
    /// </summary>
    /// <remarks>
    /// 	It exposes the Monitor Helper, Displayed Device Type (which will be an agent) and the
    /// 	Selected Device Types (agents and agent groups, or queues when monitoring by queue).
    /// 	</remarks>
    [Serializable]
    public class AgentStateMonitorState : CardMonitorState
    {
        /// <summary>
        /// Backing field, which stays null until MonitoredGroups is first read.
        /// </summary>
        List<Guid> mMonitoredGroups;
        /// <summary>
        /// Agent Groups with Individual statistics switched on
        /// </summary>
        public List<Guid> MonitoredGroups {
            get {
                // Lazy creation through the private setter, so the getter never returns null and
                // every caller gets the same list instance.
                if (mMonitoredGroups == null)
                {
                    MonitoredGroups = new List<Guid>();
                }
                return mMonitoredGroups;
            }

            private set {
                mMonitoredGroups = value;
            }
        }

        public AgentStateMonitorState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected AgentStateMonitorState(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
            // Reads back the flag that GetObjectData stored under the same key constant. The two
            // methods must use the same key name.
            var dataSet = new SerializationInfoHelper(si);
            DisplayAgentAvailabilityByAgentGroup = dataSet.GetObject<Boolean>(Display_Agent_Availability_By_AgentGroup);
        }

        public AgentStateMonitorState()
        {
        }

        public AgentStateMonitorState(ApplicationData deviceData)
            : base(deviceData)
        {
        }

        public AgentStateMonitorState(Guid taskId)
            : base(taskId)
        {
        }

        public AgentStateMonitorState(Guid taskId, string navGraph)
            : base(taskId, navGraph)
        {
        }

        public AgentStateMonitorState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
        {
        }

        public AgentStateMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
        }
        #region GetObjectData Members
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written first, and the flag is added after it. The serialization
            // constructor reads the flag only after base(si, context) has run.
            base.GetObjectData(info, context);
            info.AddValue(Display_Agent_Availability_By_AgentGroup, DisplayAgentAvailabilityByAgentGroup);
        }
        #endregion
        /// <summary>
        /// Agent State Monitor Helper used.
        /// </summary>
        public override IMonitorHelper MonitorHelper
        {
            get
            {
                return new AgentStateMonitorHelper();
            }
        }


        public override DeviceTypes DisplayedDeviceType
        {
            get
            {
                return DeviceTypes.Agent;
            }
        }

        public override IList<DeviceTypes> SelectedDeviceTypes
        {
            get
            {
                // This is an exact, case-sensitive match against the navigation graph name. Any
                // other value, including null, takes the agent branch.
                if (NavigationGraph != "AgentStateByQueueByTimeTask")
                {
                    // Returns a new list on every call, so a caller that changes the returned list
                    // does not change the monitor.
                    return new List<DeviceTypes>()
                        {
                            DisplayedDeviceType, 
                            DeviceTypes.AgentGroup
                        };
                }
                else
                {
                    // When monitoring by queue, only queues are selectable, not agents or agent
                    // groups.
                    return new List<DeviceTypes>()
                        {
                            DeviceTypes.Queue
                        };

                }

            }
        }
        /// <summary>
        /// If we have a group loaded then we display agent availability with reference to group
        /// </summary>
        public bool DisplayAgentAvailabilityByAgentGroup { get; set; }

        /// <summary>
        /// Key for the flag in SerializationInfo. Changing it stops previously serialized state
        /// from restoring the flag.
        /// </summary>
        private const string Display_Agent_Availability_By_AgentGroup = "DisplayAgentAvailabilityByAgentGroup";


        /// <summary>
        /// This method will be called each time an IM state is received
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void IMStateProvider_IMStateChanged(object sender, 
            IMStateProvider.IMStateChangedEventArgs e)
        {
            // Any exception from Invoke or from the update itself is caught and dropped, so this
            // handler always returns normally to the event source.
            try
            {
                // The row update is wrapped as a MethodInvoker and handed to
                // CccObjectModel.Invoke, which decides where and when it runs.
                CccObjectModel.Invoke((System.Windows.Forms.MethodInvoker)(() =>
                {
                    {
                        IMStateChanged(e);
                    }
                }));
            }
            catch (Exception)
            { 
            }
        }

        protected override string StateTableName
        {
            get
            {
                return ApplicationDataTableNames.AgentState.ToString();
            }
        }

        protected override string PrimaryTableName
        {
            get
            {
                return ApplicationDataTableNames.tblConfig_Agent.ToString();
            }
        }

        private void IMStateChanged(IMStateProvider.IMStateChangedEventArgs e)
        {
            // An employee ID that is not in tblConfig_Employee is ignored, so no rows change.
            ApplicationData.tblConfig_EmployeeRow emplRow = DeviceData.tblConfig_Employee.FindByPkey(e.EmployeeID);
            if (emplRow != null)
            {
                // One employee can own several agent rows, and each one is updated. For example,
                // if an employee has two agent rows and only one has an AgentState row, only that
                // one receives the new IMState.
                foreach (ApplicationData.tblConfig_AgentRow agentRow in emplRow.GettblConfig_AgentRows())
                {
                    ApplicationData.AgentStateRow agentStateRow = DeviceData.AgentState.FindByPkey(agentRow.Pkey);
                    // An agent that has no live state row is skipped rather than given a new row.
                    if (agentStateRow != null)
                    {
                        agentStateRow.IMState = e.IMState;
                    }
                }
            }
        }


    }
}
