/*
 * Base state for queue chart monitors. It fixes which QueueNow columns stay out of the series
 * table and which are recorded as double (the percentage and service-level figures). It also
 * limits the data view to rows whose Pkey is one of the displayed devices. Its monitor helper is
 * the queue-now one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorHelpers;
using System.Collections;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.SerializationServices;


namespace jaltaRen.WinForms.Monitors.Charts
{
    [Serializable]
    public abstract class QueueChartMonitorState : ChartMonitorState
    {
        /// <summary>
        /// The key, status, name and node columns of the QueueNow table, read once from the
        /// application configuration when the type is first used.
        /// </summary>
        private static readonly IList<string> mHiddenColumns = new List<string>
            { 
                WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().QueueNow.PkeyColumn.ColumnName,
                WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().QueueNow.MitaiQueueStatusColumn.ColumnName,
                WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().QueueNow.NameColumn.ColumnName,
                WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().QueueNow.FKNodeColumn.ColumnName,
            };

        /// <summary>
        /// Their series rows get type double, and ReplacePercentageData adds them again when it
        /// migrates saved series data.
        /// </summary>
        private static readonly IList<string> mForceDoubleColumns = new List<string>
            {
                "ServiceLevelPercentage",
                "HandledPercentage",
                "HandleBy1",
                "HandleBy2",
                "HandleBy3",
                "HandleBy4",
                "LastHourTSF",
                "Last15TSF",
                "LastHourHandlePerc",
                "Last15HandlePerc",
                "AbdnPerc",
                "LastHourAbdnPerc",
                "Last15AbdnPerc"
            };

        #region constructors
        protected QueueChartMonitorState(IStatePersistence statePersistenceProvider) : base(statePersistenceProvider)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected QueueChartMonitorState(SerializationInfo si, StreamingContext context) : base(si, context)
        {
        }

        protected QueueChartMonitorState()
        {
        }

        protected QueueChartMonitorState(Guid taskId) : base(taskId)
        {
        }

        protected QueueChartMonitorState(Guid taskId, string navGraph) : base(taskId, navGraph)
        {
        }

        protected QueueChartMonitorState(Guid taskId, string navGraph, string currentView) : base(taskId, navGraph, currentView)
        {
        }

        protected QueueChartMonitorState(Guid taskId, string navigationGraph, string currentView, string navigateValue,
                                 IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
        }
        #endregion
        #region properties
        public override IMonitorHelper MonitorHelper
        {
            get
            {
                // Returns a new queue-now helper on each read.
                return new QueueNowChartMonitorHelper();
            }
        }
        #endregion
        #region overridden methods

        protected override IList<string> HiddenColumns
        {
            get
            {
                return mHiddenColumns;
            }
        }

        protected override IList<string> ForceDoubleColumns
        {
            get
            {
                return mForceDoubleColumns;
            }
        }

        #endregion
        #region API
        /// <summary>
        /// Builds a filter such as Convert([Pkey], 'System.String') IN ('id1','id2'), which
        /// compares the key as text. Each id is written with a trailing comma, and RemoveLast is
        /// applied before the closing parenthesis.
        /// </summary>
        protected override string GetRowFilter()
        {
            IList<Guid> lDeviceIDs = GetDisplayedDevices();
            StringBuilder lBuilder = new StringBuilder("Convert([Pkey], 'System.String') IN (");
            if (lDeviceIDs.Any())
            {
                lDeviceIDs.ForEach(aDeviceId => lBuilder.AppendFormat("'{0}',", aDeviceId));
            }
            else
            {
                // With no displayed devices the list holds only the empty Guid, so the IN list is
                // never empty and only rows keyed by the empty Guid can match.
                lBuilder.AppendFormat("'{0}',", Guid.Empty);
            }
            lBuilder.RemoveLast();
            lBuilder.Append(")");
            return lBuilder.ToString();
        }

        protected override string GetSort()
        {
            // No sort order is applied.
            return string.Empty;
        }

        #endregion
    }
}
