/*
 * State object for a card-style monitor of employees. All card settings and their persistence come
 * from CardMonitorState, and each constructor forwards its arguments unchanged to the matching
 * base constructor. It adds no serialized data. It differs from the agent card state only in the
 * device type it reports, and it likewise returns no device data set or helper.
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
    public class EmployeeStateMonitorState : CardMonitorState
    {             
        public EmployeeStateMonitorState(IStatePersistence statePersistenceProvider) 
            :base( statePersistenceProvider)
        { 
        }

        /// <summary>
        /// Restores a saved instance. CardMonitorState reads all stored keys, and this class writes
        /// none of its own.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        protected EmployeeStateMonitorState(SerializationInfo si, StreamingContext context)
    		: base(si,context)
		{
		}

        public EmployeeStateMonitorState()
            :base()
        {
        }

        public EmployeeStateMonitorState(Guid taskId)
            :base(taskId)
        {
        }

        public EmployeeStateMonitorState(Guid taskId, string navGraph)
            :base(taskId,navGraph)
        {
        }

        public EmployeeStateMonitorState(Guid taskId, string navGraph, string currentView)
            :base(taskId,navGraph,currentView)
        {
        }

        public  EmployeeStateMonitorState(Guid taskId,
											string navigationGraph, 
											string currentView, 
											string navigateValue, 
											IStatePersistence statePersistence)
            :base(taskId,navigationGraph,currentView,navigateValue,statePersistence)
        {
            
        }
		
        /// <summary>
        /// Returns null: the employee card state supplies no device data set.
        /// </summary>
        public override DataSet DeviceData
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null: no monitor helper is provided.
        /// </summary>
        public override IMonitorHelper MonitorHelper
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Employee device type, cast to int for comparison with the shared device-type numbering.
        /// </summary>
        public override int DeviceType
        {
            get
            {
                return (int)EnumDeviceType.eEmployee;
            }
        }
    }
}
