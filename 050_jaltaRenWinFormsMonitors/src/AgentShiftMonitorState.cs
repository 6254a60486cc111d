/*
 * State object for a monitor that shows agents in a grid. It adds no settings of its own. All
 * grid, filter and persistence data is handled by GridMonitorState, and each constructor passes
 * its arguments unchanged to the matching base constructor. The class only fixes what kind of
 * device the monitor covers and reports that it has no device data set or helper of its own.
 */
using System;
using System.Data;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Framework.ContactCenterManagement;

namespace jaltaRen.WinForms.Monitors
{
	[Serializable()]
    public class AgentShiftMonitorState : GridMonitorState
    {             
        public AgentShiftMonitorState(IStatePersistence statePersistenceProvider)
            :base(statePersistenceProvider)
        {
        }

        /// <summary>
        /// Restores a saved instance. The base classes read every stored key, since this type
        /// writes nothing extra in GetObjectData.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        protected AgentShiftMonitorState(SerializationInfo si, StreamingContext context)
    		: base(si,context)
		{
		}

        public AgentShiftMonitorState()
            :base()
        {
        }

        public AgentShiftMonitorState(Guid taskId)
            :base(taskId)
        {
        }

        public AgentShiftMonitorState(Guid taskId, string navGraph)
            :base(taskId,navGraph)
        {
        }

        public AgentShiftMonitorState(Guid taskId, string navGraph, string currentView)
            :base(taskId,navGraph,currentView)
        {
        }

        public  AgentShiftMonitorState(Guid taskId,
											string navigationGraph, 
											string currentView, 
											string navigateValue, 
											IStatePersistence statePersistence)
            :base(taskId,navigationGraph,currentView,navigateValue,statePersistence)
        {
            
        }
		
        /// <summary>
        /// Returns null, so this monitor provides no device data set, unlike the extension monitor,
        /// which builds one on demand.
        /// </summary>
        public override DataSet DeviceData
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null: no helper object is supplied for agent shift monitoring.
        /// </summary>
        public override IMonitorHelper MonitorHelper
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The enum value is cast to int so it can be compared with the shared device-type
        /// numbering used by the base state.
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
