using System;
using System.Collections.Generic;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Framework.Common;
using jaltaRen.Lookup;
using System.Runtime.Serialization;
using System.Security.Permissions;
using AgentShiftMonitorHelper = jaltaRen.WinForms.Monitors.AgentShiftMonitorHelper;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// This class defines the state for an AgentShift Grid monitor. 
    /// </summary>
    /// <remarks>
    /// 	It exposes the Monitor Helper, Displayed Device Type (which will be an agent) and the
    /// 	Selected Device Types (which will be the agent and agent group device types).
    /// 	</remarks>
    [Serializable]
    public class AgentShiftMonitorState : GridMonitorState
    {
        public AgentShiftMonitorState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
        }


        public AgentShiftMonitorState()
        {
        }

        public AgentShiftMonitorState(Guid taskId)
            : base(taskId)
        {
        }

        public AgentShiftMonitorState(Guid taskId, string navGraph)
            : base(taskId, navGraph)
        {
        }

        public AgentShiftMonitorState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
        {
        }

        public AgentShiftMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
        }
        
        /// <summary>
        /// Agent Shift Monitor Helper used.
        /// </summary>
        public override IMonitorHelper MonitorHelper
        {
            // A new helper is returned on every read, so callers should hold on to one instance
            // rather than read the property again.
            get
            {
                return new AgentShiftMonitorHelper();
            }
        }


        /// <summary>
        /// The device type the monitor is displaying.
        /// </summary>
        public override DeviceTypes DisplayedDeviceType
        {
            get
            {
                return DeviceTypes.Agent;
            }
        }

        /// <summary>
        /// Contains the agent and agent group device types
        /// </summary>
        public override IList<DeviceTypes> SelectedDeviceTypes
        {
            // The list is rebuilt on each call. Callers may change it without affecting later
            // reads.
            get
            {
                return new List<DeviceTypes>()
                    {
                        DisplayedDeviceType,
                        DeviceTypes.AgentGroup
                    };
            }
        }

        #region GetObjectData Members

        /// <summary>
        /// Deserialisation constructor. It adds no fields of its own, so everything is restored by
        /// the base class.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected AgentShiftMonitorState(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
        }

        #endregion

        /// <summary>
        /// The shift monitor reads its live rows from the same AgentState table as the agent-state
        /// monitor.
        /// </summary>
        protected override string StateTableName
        {
            get
            {
                return ApplicationDataTableNames.AgentState.ToString();
            }
        }
    }
}
