using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Lookup;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorHelpers;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Queue Group Now state object.
    /// </summary>
    [Serializable]
    public class QueueGroupNowMonitorState : GridMonitorState
    {
        /// <summary>
        /// This state adds nothing to persist; it relies on the base for saving and restoring and
        /// only fixes the helper and the device types.
        /// </summary>
        public QueueGroupNowMonitorState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueueGroupNowMonitorState"/> class with the serialized object.
        /// </summary>
        /// <param name="si">Serialized object</param>
        /// <param name="context">Streaming context.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected QueueGroupNowMonitorState(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
        }


        /// <summary>
        /// State for Queue Group Now Monitor.
        /// </summary>
        public QueueGroupNowMonitorState()
        {
            
        }

        /// <summary>
        /// State for Queue Group Now Monitor.
        /// </summary>
        /// <param name="taskId">Specific task id.</param>
        public QueueGroupNowMonitorState(Guid taskId)
            : base(taskId)
        {
            
        }

        /// <summary>
        /// State for Queue Group Now Monitor.
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="navGraph"></param>
        public QueueGroupNowMonitorState(Guid taskId, string navGraph)
            : base(taskId, navGraph)
        {
            
        }

        /// <summary>
        /// State for Queue Group Now Monitor.
        /// </summary>
        /// <param name="taskId">Specific task id.</param>
        /// <param name="navGraph">Navigation graph.</param>
        /// <param name="currentView">The current view in the navigation graph unique in the scope of the aNavigationGraph parameter</param>
        public QueueGroupNowMonitorState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
        {
        }

        /// <summary>
        /// State for Queue Group Now Monitor.
        /// </summary>
        /// <param name="taskId">Specific task id.</param>
        /// <param name="navigationGraph">Navigation graph.</param>
        /// <param name="currentView">The current view in the navigation graph unique in the scope of the aNavigationGraph parameter</param>
        /// <param name="navigateValue"></param>
        /// <param name="statePersistence"></param>
        public QueueGroupNowMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue,
                          IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
        }

        /// <summary>
        /// The Monitor Helper returns helpers for Queue Group Now Monitor.
        /// </summary>
        public override IMonitorHelper MonitorHelper
        {
            get
            {
                // A new helper is returned on every read, unlike the Queue Now state, which keeps
                // one helper.
                return new QueueGroupNowMonitorHelper();
            }
        }

        /// <summary>
        /// The Display Device Type: Queue Group in this State.
        /// </summary>
        public override DeviceTypes DisplayedDeviceType
        {
            get
            {
                // Queue groups are both the displayed type and the only selectable type.
                return DeviceTypes.QueueGroup;
            }
        }

        /// <summary>
        /// The collection of Device Types that the monitor works with.
        /// </summary>
        public override IList<DeviceTypes> SelectedDeviceTypes
        {
            get
            {
                // A new list is built on every read, so changing it does not change the state.
                return new List<DeviceTypes> { DisplayedDeviceType };
            }
        }
    }
}
