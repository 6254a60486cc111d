/*
 * Chart state for the QueueGroupNow table, shown for media server devices. Real-time queue-group
 * and queue-total events go into the public handlers. Each handler passes a lambda to
 * CccObjectModel.Invoke, which calls the matching one-argument private overload. That overload
 * raises DATAVIEWUPDATED only when the event's device key is in DeviceData.QueueGroupNow, so
 * events for other devices are dropped.
 */
using System;
using System.Runtime.Serialization;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Lookup;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.RTClient;

namespace jaltaRen.WinForms.Monitors.Charts
{
    [Serializable]
    public class QueueGroupNowChartMonitorState : QueueChartMonitorState
    {
        #region Construction

        public QueueGroupNowChartMonitorState(IStatePersistence statePersistenceProvider) : base(statePersistenceProvider) { }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        protected QueueGroupNowChartMonitorState(SerializationInfo si, StreamingContext context) : base(si, context) { }

        public QueueGroupNowChartMonitorState() { }

        public QueueGroupNowChartMonitorState(Guid taskId) : base(taskId) { }

        public QueueGroupNowChartMonitorState(Guid taskId, string navGraph) : base(taskId, navGraph) { }

        public QueueGroupNowChartMonitorState(Guid taskId, string navGraph, string currentView) : base(taskId, navGraph, currentView) { }

        public QueueGroupNowChartMonitorState(Guid taskId, System.String navigationGraph, System.String currentView,
                                      System.String navigateValue, IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence) { }

        #endregion

        #region IMonitorState Members

        public override DeviceTypes DisplayedDeviceType
        {
            get { return DeviceTypes.MediaServer; }
        }

        /// <summary>
        /// A new helper is built on every read, so callers don't share one instance.
        /// </summary>
        public override IMonitorHelper MonitorHelper
        {
            get { return new QueueGroupNowChartMonitorHelper(); }
        }

        #endregion

        #region IRTEvents Handlers

        /// <summary>
        /// QueueGroupNow event handler.
        /// </summary>
        /// <param name="aArgs">EventArgs parameter containing the QueueGroupNowDataEvent to process.</param>
        public void QueueGroupNowStateChangedHandler(object aSender, QueueNowEventArgs aArgs)
        {
            // The lambda passes only aArgs, so overload resolution picks the private one-argument
            // handler, not this public method, and there is no recursion.
            CccObjectModel.Invoke(new System.Windows.Forms.MethodInvoker(() => QueueGroupNowStateChangedHandler(aArgs)));
        }

        /// <summary>
        /// Queue total event handler.
        /// </summary>
        /// <param name="aArgs">EventArgs parameter containing the Queue Total event to process.</param>
        public void QueueTotalStateChangeHandler(object aSender, QueueTotalsEventArgs aArgs)
        {
            // Same dispatch as above: the single-argument call binds to the private queue-total
            // handler, run through CccObjectModel.Invoke.
            CccObjectModel.Invoke(new System.Windows.Forms.MethodInvoker(() => QueueTotalStateChangeHandler(aArgs)));
        }
        #endregion

        #region IChartMonitorState override

        /// <summary>
        /// Names the table this state charts; the lookups in the handlers below use the same
        /// QueueGroupNow table.
        /// </summary>
        protected override string StateTableName
        {
            get { return "QueueGroupNow"; }
        }

        #endregion

        #region Private Event Members

        private void QueueGroupNowStateChangedHandler(QueueNowEventArgs aArgs)
        {
            // Notifies only for devices that have a QueueGroupNow row; a key with no row produces
            // no update.
            if (DeviceData.QueueGroupNow.FindByPkey(aArgs.DevicePKey) != null)
            {
                FireStateChanged(DATAVIEWUPDATED);
            }
        }

        private void QueueTotalStateChangeHandler(QueueTotalsEventArgs aArgs)
        {
            // Queue-total events use the same membership test, so a total for a device outside
            // QueueGroupNow is ignored.
            if (DeviceData.QueueGroupNow.FindByPkey(aArgs.DevicePKey) != null)
            {
                FireStateChanged(DATAVIEWUPDATED);
            }
        }

        #endregion
    }
}
