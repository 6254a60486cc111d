/*
 * Chart monitor state for a queue group tracked by period, over the QueueGroupByPeriod state
 * table. A group's queues can sit on several nodes, so LoadMediaServers collects the node ID of
 * every member queue. ShouldUpdateMediaServerTime lets every time event through, and
 * GetMediaServerTimeFrom then decides whether the time moves forward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Application.Data.Configuration;
using Microsoft.ApplicationBlocks.UIProcess;
using System.Data;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.RTClient;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorHelpers;
using jaltaRen.Lookup;


namespace jaltaRen.WinForms.Monitors.Charts
{
    [Serializable]
    public class QueueGroupByPeriodChartMonitorState : ByPeriodChartMonitorState
    {
        /// <summary>
        /// Node IDs of the member queues, rebuilt from scratch on every LoadMediaServers call so
        /// that removed members drop out. Several queues on one node give repeated IDs, which does
        /// not affect Contains.
        /// </summary>
        private List<int> mMediaServerIds = new List<int>();

        public QueueGroupByPeriodChartMonitorState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected QueueGroupByPeriodChartMonitorState(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
        }

        public QueueGroupByPeriodChartMonitorState()
        {
        }

        public QueueGroupByPeriodChartMonitorState(Guid taskId)
            : base(taskId)
        {
        }

        public QueueGroupByPeriodChartMonitorState(Guid taskId, string navGraph)
            : base(taskId, navGraph)
        {
        }

        public QueueGroupByPeriodChartMonitorState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
        {
        }

        public QueueGroupByPeriodChartMonitorState(Guid taskId, string navigationGraph, string currentView,
                                              string navigateValue, IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
        }

        public override DeviceTypes DisplayedDeviceType
        {
            get
            {
                return DeviceTypes.QueueGroupByPeriodChartMonitor;
            }
        }

        public override IMonitorHelper MonitorHelper
        {
            get
            {
                return new QueueGroupByPeriodChartMonitorHelper();
            }
        }

        protected override string StateTableName
        {
            get
            {
                return "QueueGroupByPeriod";
            }
        }

        protected override bool ShouldUpdateMediaServerTime(MediaTimeChangedEventArgs aArgs)
        {
            // The filtering happens in GetMediaServerTimeFrom instead, which returns the current
            // time for events it rejects.
            return true;
        }

        /// <summary>
        /// Moves to the ACD time only if the update comes from a member node and is later than the
        /// current time. Otherwise it keeps the current time.
        /// </summary>
        protected override DateTime GetMediaServerTimeFrom(MediaTimeChangedEventArgs aArgs)
        {
            // For example, with members on nodes 3 and 5 and a current time of 10:00, an event
            // from node 5 at 10:02 gives 10:02, while node 7 at 10:05 or node 3 at 9:59 keeps
            // 10:00.
            return
                mMediaServerIds.Contains((int)aArgs.NodeID) && aArgs.ACDTime > MediaServerTime ? aArgs.ACDTime : MediaServerTime;
        }

        protected override void LoadMediaServers()
        {
            mMediaServerIds = new List<int>();
            // Only the first displayed device is looked up; if it is not found as a queue group,
            // the list stays empty and no event moves the time forward.
            var queueGroup = DeviceData.tblConfig_QueueGroup.FindByPkey(GetDisplayedDevices().FirstOrDefault());

            if (queueGroup != null)
            {
                mMediaServerIds.AddRange(queueGroup.GettblConfig_QueueGroupMembersRows().Select(aRow => aRow.tblConfig_QueueRow.tblEnterpriseConfig_NodeRow.NodeID));
            }
        }
    }
}
