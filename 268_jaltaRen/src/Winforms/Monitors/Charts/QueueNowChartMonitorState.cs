/*
 * Chart state for the QueueNow table, showing queue devices while also selecting media servers.
 * Public real-time handlers for queue-now and queue-total events wrap their work in a lambda
 * passed to CccObjectModel.Invoke. The lambda calls a private one-argument overload, which raises
 * DATAVIEWUPDATED only if the event's device key has a row in DeviceData.QueueNow.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Lookup;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.RTClient;

namespace jaltaRen.WinForms.Monitors.Charts
{
    [Serializable]
    public class QueueNowChartMonitorState : QueueChartMonitorState
    {
        #region Construction

        public QueueNowChartMonitorState(IStatePersistence statePersistenceProvider) : base(statePersistenceProvider) { }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        protected QueueNowChartMonitorState(SerializationInfo si, StreamingContext context) : base(si, context) { }

        public QueueNowChartMonitorState() { }

        public QueueNowChartMonitorState(Guid taskId) : base(taskId) { }

        public QueueNowChartMonitorState(Guid taskId, string navGraph) : base(taskId, navGraph) { }

        public QueueNowChartMonitorState(Guid taskId, string navGraph, string currentView) : base(taskId, navGraph, currentView) { }

        public QueueNowChartMonitorState(Guid taskId, System.String navigationGraph, System.String currentView,
                                      System.String navigateValue, IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence) { }

        #endregion

        #region IMonitorState Members

        public override DeviceTypes DisplayedDeviceType
        {
            get { return DeviceTypes.Queue; }
        }

        public override IList<DeviceTypes> SelectedDeviceTypes 
        {
            // Media servers come first, then the displayed queue type. A new list is returned on
            // each read, so changing it doesn't affect the state.
            get { return new List<DeviceTypes> { DeviceTypes.MediaServer, DisplayedDeviceType }; }
        }

        #endregion

        #region IRTEvents Handlers

        /// <summary>
        /// QueueNow event handler.
        /// </summary>
        /// <param name="aArgs">EventArgs parameter containing the QueueNowDataEvent to process.</param>
        public void QueueNowStateChangedHandler(object aSender, QueueNowEventArgs aArgs)
        {
            // The lambda calls with only aArgs, so it binds to the private overload below and does
            // not loop back into this method.
            CccObjectModel.Invoke(new System.Windows.Forms.MethodInvoker(() => QueueNowStateChangedHandler(aArgs)));
        }

        /// <summary>
        /// Queue total event handler.
        /// </summary>
        /// <param name="aArgs">EventArgs parameter containing the Queue Total event to process.</param>
        public void QueueTotalStateChangeHandler(object aSender, QueueTotalsEventArgs aArgs)
        {
            // Queue totals go through the same CccObjectModel.Invoke dispatch to the private
            // one-argument handler.
            CccObjectModel.Invoke(new System.Windows.Forms.MethodInvoker(() => QueueTotalStateChangeHandler(aArgs)));
        }
        #endregion

        #region IChartMonitorState override

        /// <summary>
        /// The table name matches the DeviceData.QueueNow lookups used to filter events below.
        /// </summary>
        protected override string StateTableName
        {
            get { return "QueueNow"; }
        }

        #endregion

        #region Private Event Members

        private void QueueNowStateChangedHandler(QueueNowEventArgs aArgs)
        {
            // Only devices with a QueueNow row trigger a refresh notification; unknown keys are
            // ignored.
            if (DeviceData.QueueNow.FindByPkey(aArgs.DevicePKey) != null)
            {
                FireStateChanged(DATAVIEWUPDATED);
            }
        }

        private void QueueTotalStateChangeHandler(QueueTotalsEventArgs aArgs)
        {
            // Queue totals are filtered against QueueNow as well, so totals for devices outside
            // that table produce no update.
            if (DeviceData.QueueNow.FindByPkey(aArgs.DevicePKey) != null)
            {
                FireStateChanged(DATAVIEWUPDATED);
            }
        }

        #endregion
    }
}
