/*
 * Holds navigation and persistence state for an error monitor shown as a grid. Every constructor
 * passes its arguments unchanged to GridMonitorState, and the three properties that describe a
 * monitor throw NotSupportedException, so callers must not read MonitorHelper, DisplayedDeviceType
 * or SelectedDeviceTypes from this state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Lookup;
using jaltaRen.WinForm_Applications.ClientShell.Winforms;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Marked serializable so the state can be persisted; restoring goes through the protected
    /// SerializationInfo constructor below.
    /// </summary>
    [Serializable]
    class ErrorMonitorState : GridMonitorState
    {
        public ErrorMonitorState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
        }

        /// <summary>
        ///     If overriding GetObjectData(SerializationInfo, StreamingContext) in a derived class,
        ///     a constructor accessible to the derived class must be supplied in order to satisfy
        ///     the ISerializable pattern.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        protected ErrorMonitorState(
            SerializationInfo si,
            StreamingContext context) : base(si, context)
        {
        }

        /// <summary>
        /// Leaves all setup to the base default constructor.
        /// </summary>
        public ErrorMonitorState()
        { }

        public ErrorMonitorState(Guid taskId)
            : base(taskId)
        { }

        public ErrorMonitorState(Guid taskId, string navGraph)
            : base(taskId, navGraph)
        { }

        public ErrorMonitorState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
        { }

        /// <summary>
        /// Full form: task id, navigation graph, current view, navigate value and persistence
        /// provider, all handed to the base unchanged.
        /// </summary>
        public ErrorMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        { }

        public override IMonitorHelper MonitorHelper
        {
            // Reading this throws at once, so an error monitor supplies no helper.
            get { throw new NotSupportedException(); }
        }

        public override DeviceTypes DisplayedDeviceType
        {
            // Throws as well; an error monitor reports no displayed device type.
            get { throw new NotSupportedException(); }
        }

        public override IList<DeviceTypes> SelectedDeviceTypes
        {
            // Throws as well; there is no list of selected device types to return.
            get { throw new NotSupportedException(); }
        }
    }
}
