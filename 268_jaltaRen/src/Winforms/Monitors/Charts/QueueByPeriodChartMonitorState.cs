/*
 * Chart monitor state for a single queue tracked by period, reading the QueueByPeriod state table.
 * LoadMediaServers resolves the first displayed queue to the node ID of its media server.
 * ShouldUpdateMediaServerTime then accepts only time events from that node, and
 * GetMediaServerTimeFrom takes their ACD time unchanged.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.RTClient;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorHelpers;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.Common.SerializationServices;
using Exception = System.Exception;


namespace jaltaRen.WinForms.Monitors.Charts
{
    [Serializable]
    public class QueueByPeriodChartMonitorState : ByPeriodChartMonitorState
    {
        /// <summary>
        /// Node ID of the displayed queue, set only by LoadMediaServers. It keeps its earlier value
        /// (0 at first) when the queue is not found, and this class adds nothing to the serialized
        /// data.
        /// </summary>
        private int mMediaServerId;

        public QueueByPeriodChartMonitorState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected QueueByPeriodChartMonitorState(SerializationInfo si, StreamingContext context) : base(si, context)
        {
        }

        public QueueByPeriodChartMonitorState()
        {
        }

        public QueueByPeriodChartMonitorState(Guid taskId)
            : base(taskId)
        {
        }

        public QueueByPeriodChartMonitorState(Guid taskId, string navGraph)
            : base(taskId, navGraph)
        {
        }

        public QueueByPeriodChartMonitorState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
        {
        }

        public QueueByPeriodChartMonitorState(Guid taskId, string navigationGraph, string currentView,
                                              string navigateValue, IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
        }

        /// <summary>
        /// Returns a new, stateless helper on each read.
        /// </summary>
        public override IMonitorHelper MonitorHelper
        {
            get
            {
                return new QueueByPeriodChartMonitorHelper();
            }
        }

        public override DeviceTypes DisplayedDeviceType
        {
            get
            {
                return DeviceTypes.QueueByPeriodChartMonitor;
            }
        }

        /// <summary>
        /// Name of the state table handed to the base class.
        /// </summary>
        protected override string StateTableName
        {
            get
            {
                return "QueueByPeriod";
            }
        }

        /// <summary>
        /// Ignores events from any other node; for example, with mMediaServerId 4, an event from
        /// node 7 is dropped.
        /// </summary>
        protected override bool ShouldUpdateMediaServerTime(MediaTimeChangedEventArgs aArgs)
        {
            return aArgs.NodeID == mMediaServerId;
        }

        protected override DateTime GetMediaServerTimeFrom(MediaTimeChangedEventArgs aArgs)
        {
            return aArgs.ACDTime;
        }

        protected override void LoadMediaServers()
        {
            // Only the first displayed device is used; when none is displayed, FirstOrDefault
            // makes the lookup run with Guid.Empty.
            var queue = DeviceData.tblConfig_Queue.FindByPkey(GetDisplayedDevices().FirstOrDefault());

            if (queue != null)
            {
                this.mMediaServerId = queue.tblEnterpriseConfig_NodeRow.NodeID;
            }
        }
    }
}
