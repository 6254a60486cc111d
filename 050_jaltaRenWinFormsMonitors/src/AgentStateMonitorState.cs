/*
 * State object for a card-style monitor of agents. It inherits every card design, layout and
 * display setting from CardMonitorState and adds nothing that is persisted. Each constructor
 * forwards its arguments unchanged to the matching base constructor. The overrides below only
 * declare the device kind and report that there is no device data set or helper.
 */
using System;
using System.Data;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Framework.ContactCenterManagement;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace jaltaRen.WinForms.Monitors
{
	[Serializable()]
    public class AgentStateMonitorState : CardMonitorState
    {             
        public AgentStateMonitorState(IStatePersistence statePersistenceProvider) 
            :base( statePersistenceProvider)
        { 
        }

        /// <summary>
        /// Restores a saved instance. CardMonitorState reads all stored card settings and falls
        /// back to defaults for optional ones, so nothing is read here.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        protected AgentStateMonitorState(SerializationInfo si, StreamingContext context)
    		: base(si,context)
		{
		}

        public AgentStateMonitorState()
            :base()
        {
        }

        public AgentStateMonitorState(Guid taskId)
            :base(taskId)
        {
        }

        public AgentStateMonitorState(Guid taskId, string navGraph)
            :base(taskId,navGraph)
        {
        }

        public AgentStateMonitorState(Guid taskId, string navGraph, string currentView)
            :base(taskId,navGraph,currentView)
        {
        }

        public  AgentStateMonitorState(Guid taskId, 
                               string navigationGraph, 
                               string currentView, 
                               string navigateValue, 
                               IStatePersistence statePersistence)
            :base(taskId,navigationGraph,currentView,navigateValue,statePersistence)
        {
                        
        }
        
        /// <summary>
        /// Returns null: agent cards get no device data set from this state object.
        /// </summary>
        public override DataSet DeviceData
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null: no monitor helper is attached to this state.
        /// </summary>
        public override IMonitorHelper MonitorHelper
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Agent, the same device kind as AgentShiftMonitorState. The two types differ only in
        /// their base class, card versus grid.
        /// </summary>
        public override int DeviceType
        {
            get
            {
                return (int)EnumDeviceType.eAgent;
            }
        }		
    }
}
