/*
 * Selection helper for extension monitors. It names the extension and extension group device types
 * and the grid headers, and shows devices with media server, reporting and name columns and groups
 * with reporting and name columns.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Lookup;
using jaltaRen.WinForm_Applications.ClientShell.Properties;
using jaltaRen.WinForms.CustomControls;
using System.Collections.Generic;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorStates.DeviceSelection
{
    internal class ExtensionSelectionHelper : SelectionHelperBase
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
            get { return ClientShell.Properties.Resources.Extensions; }
        }
        public override string GroupGridHeaderText
        {
            get { return ClientShell.Properties.Resources.ExtensionGroups; }
        }

        /// <summary>
        /// Through the base class's type map, DeviceType yields a new ExtensionCollection and
        /// GroupType a new ExtensionGroupCollection.
        /// </summary>
        public override EMonitorType MonitorType
        {
            get { return EMonitorType.Extension; }
        }
        public override DeviceTypes DeviceType
        {
            get { return DeviceTypes.VoiceExtension; }
        }
        public override DeviceTypes GroupType
        {
            get { return DeviceTypes.VoiceExtensionGroup; }
        }
        #endregion Public Overrides
    }
}
