/*
 * Keeps the monitor state for employee cards on top of CardMonitorState, which saves the card
 * layout and display options; this class adds no serialized fields of its own. It fixes the
 * displayed device type to Employee, adds AgentRole to the selected types, and names its primary
 * and state tables. An IM state change event writes the new state into the matching employee row
 * of DeviceData.EmployeeState.
 */
using System;
using System.Runtime.Serialization;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Lookup;
using Microsoft.ApplicationBlocks.UIProcess;
using Csla;
using jaltaRen.Application.Data;
using System.Windows.Forms;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;

namespace jaltaRen.WinForms.Monitors
{
    [Serializable]
    public class EmployeeStateMonitorState : CardMonitorState
    {
        public EmployeeStateMonitorState(IStatePersistence statePersistenceProvider) : base(statePersistenceProvider)
        {
        }

        /// <summary>
        /// deserialization consteructor
        /// </summary>
        /// <param name="si"></param>
        /// <param name="context"></param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand,
            SerializationFormatter = true)]
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected EmployeeStateMonitorState(SerializationInfo si, StreamingContext context) : base(si, context)
        {
        }

        public EmployeeStateMonitorState()
        {
        }

        public EmployeeStateMonitorState(Guid taskId) : base(taskId)
        {
        }

        public EmployeeStateMonitorState(Guid taskId, string navGraph) : base(taskId, navGraph)
        {
        }

        public EmployeeStateMonitorState(Guid taskId, string navGraph, string currentView) : base(taskId, navGraph,
            currentView)
        {
        }

        public EmployeeStateMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue,
            IStatePersistence statePersistence) : base(taskId, navigationGraph, currentView, navigateValue,
            statePersistence)
        {
        }

        public override IMonitorHelper MonitorHelper
        {
            // A new helper object is built on every read, so two reads never return the same
            // instance.
            get { return new EmployeeStateMonitorHelper(); }
        }

        public override DeviceTypes DisplayedDeviceType
        {
            get { return DeviceTypes.Employee; }
        }

        public override System.Collections.Generic.IList<DeviceTypes> SelectedDeviceTypes
        {
            // A new list is built on every read, so changing it does not affect later reads; it
            // holds Employee first, then AgentRole.
            get { return new System.Collections.Generic.List<DeviceTypes> {DisplayedDeviceType, DeviceTypes.AgentRole}; }
        }

        /// <summary>
        /// This method will be called when the IMState is changed in the services layer
        /// this will update the EmployeeState in the Monitor state so that the new IM State color can be populated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void IMStateProvider_IMStateChanged(object sender,
            jaltaRen.Application.Data.RealTime.Statistics.IMStateProvider.IMStateChangedEventArgs e)
        {
            // The row update runs through CccObjectModel.Invoke, not directly inside the event
            // handler.
            CccObjectModel.Invoke(new MethodInvoker(() =>
            {
                // The lookup uses the employee id carried by the event; it yields null when that
                // employee has no row in EmployeeState.
                var emp = DeviceData.EmployeeState.FindByPkey(e.EmployeeID);
                // An event for an employee without a row is dropped; nothing is logged and no row
                // is added.
                if (emp != null) emp.IMState = e.IMState;
            }));
        }

        protected override string StateTableName
        {
            // This is the table the IM state handler above updates through
            // DeviceData.EmployeeState.
            get { return "EmployeeState"; }
        }

        protected override string PrimaryTableName
        {
            // Fills the abstract PrimaryTableName declared by CardMonitorState.
            get { return "tblConfig_Employee"; }
        }
    }
}
