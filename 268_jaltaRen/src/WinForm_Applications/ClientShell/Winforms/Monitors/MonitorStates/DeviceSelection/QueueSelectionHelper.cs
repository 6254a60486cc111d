/*
 * Selection helper for queue monitors. Devices are queues shown with media server, reporting and
 * name columns, and groups are queue groups shown with reporting and name columns, under the
 * Queues and QueueGroups headers.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Lookup;
using jaltaRen.WinForm_Applications.ClientShell.Properties;
using jaltaRen.WinForms.CustomControls;
using System.Collections.Generic;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorStates.DeviceSelection
{
    internal class QueueSelectionHelper : SelectionHelperBase
    {
        #region Public Overrides
        /// <summary>
        /// These lists are shared static instances from the base class, so changing one affects
        /// every helper.
        /// </summary>
        public override IEnumerable<SelectionColumnInfo> DeviceColumns
        {
            get { return mNodeReportingNameColumns; }
        }
        public override IEnumerable<SelectionColumnInfo> GroupColumns
        {
            get { return mReportingNameColumns; }
        }

        public override string DeviceGridHeaderText
        {
            get { return ClientShell.Properties.Resources.Queues; }
        }
        public override string GroupGridHeaderText
        {
            get { return ClientShell.Properties.Resources.QueueGroups; }
        }

        public override EMonitorType MonitorType
        {
            get { return EMonitorType.Queue; }
        }
        /// <summary>
        /// Through the base class's type map, DeviceType yields a new QueueCollection and GroupType
        /// a new QueueGroupCollection.
        /// </summary>
        public override DeviceTypes DeviceType
        {
            get { return DeviceTypes.Queue; }
        }
        public override DeviceTypes GroupType
        {
            get { return DeviceTypes.QueueGroup; }
        }
        #endregion Public Overrides
    }
}
