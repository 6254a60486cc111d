using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Lookup;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorHelpers;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Queue Period Monitor State object.
    /// </summary>
    [Serializable]
    public class QueuePeriodMonitorState : GridMonitorState
    {
        /// <summary>
        /// This state adds nothing to persist; the base does all saving and restoring.
        /// </summary>
        public QueuePeriodMonitorState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueuePeriodMonitorState"/> class with the serialized object.
        /// </summary>
        /// <param name="si">Serialized object</param>
        /// <param name="context">Streaming context.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected QueuePeriodMonitorState(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {

        }

        /// <summary>
        /// State for Queue Period Monitor.
        /// </summary>
        public QueuePeriodMonitorState()
        {
        }

        /// <summary>
        /// State for Queue Period Monitor.
        /// </summary>
        /// <param name="taskId">Specific task id.</param>
        public QueuePeriodMonitorState(Guid taskId)
            : base(taskId)
        {

        }

        /// <summary>
        /// State for Queue Period Monitor.
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="navGraph"></param>
        public QueuePeriodMonitorState(Guid taskId, string navGraph)
            : base(taskId, navGraph)
        {
        }

        /// <summary>
        /// State for Queue Period Monitor.
        /// </summary>
        /// <param name="taskId">Specific task id.</param>
        /// <param name="navGraph">Navigation graph.</param>
        /// <param name="currentView">The current view in the navigation graph unique in the scope of the aNavigationGraph parameter</param>
        public QueuePeriodMonitorState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
        {
        }

        /// <summary>
        /// State for Queue Period Monitor.
        /// </summary>
        /// <param name="taskId">Specific task id.</param>
        /// <param name="navigationGraph">Navigation graph.</param>
        /// <param name="currentView">The current view in the navigation graph unique in the scope of the aNavigationGraph parameter</param>
        /// <param name="navigateValue"></param>
        /// <param name="statePersistence"></param>
        public QueuePeriodMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue,
                          IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
        }

        /// <summary>
        /// The Monitor Helper returns helpers for Queue Period Monitor.
        /// </summary>
        public override IMonitorHelper MonitorHelper
        {
            get
            {
                // A new helper is returned on every read.
                return new QueueByPeriodMonitorHelper();
            }
        }

        /// <summary>
        /// The Display Device Type: Queue in this State.
        /// </summary>
        public override DeviceTypes DisplayedDeviceType
        {
            get
            {
                // Shows queues like the Queue Now state, but queue groups cannot be selected here.
                return DeviceTypes.Queue;
            }
        }

        /// <summary>
        /// The collection of Device Types that the monitor works with.
        /// </summary>
        public override IList<DeviceTypes> SelectedDeviceTypes
        {
            get
            {
                // A new list is built on each read, so callers cannot change the state through it.
                return new List<DeviceTypes> { DisplayedDeviceType };
            }
        }
    }
}
