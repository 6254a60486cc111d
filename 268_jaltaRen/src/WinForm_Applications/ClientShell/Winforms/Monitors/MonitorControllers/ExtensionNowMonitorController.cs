/*
 * Controls an extension grid monitor. Its settings dialog is built from one general module and
 * three layout modules, all bound to the grid state the caller passes in.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties;
using jaltaRen.WinForms.Controls;
using jaltaRen.WinForms.Monitors;
using Xceed.Grid.Collections;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorControllers
{
    public class ExtensionNowMonitorController : DeviceControlMonitorController
    {
        public ExtensionNowMonitorController(Navigator navigator) :base(navigator)
        {
        }

        public void ShowProperties(XceedGridMonitorState state, ColumnList columns, IEnumerable<string> hiddenColumns)
        {
            var changes = new PropertyBase();
            changes.AddModule(Strings.PropertyGroup_General, new Properties_GridSettings { XceedGridMonitorState = state });
            // For a non-resilient monitor, the IsSecondary column is also kept out of the
            // column-order list. Concat makes a new sequence and leaves the caller's collection
            // unchanged.
            if (!MonitorState.IsResilient)
                hiddenColumns = hiddenColumns.Concat(new[] {"IsSecondary"});


            // Unlike the other modules, the column-order module is also given this controller.
            changes.AddModule(Strings.PropertyGroup_Layout, new Properties_ColumnOrder { XceedGridMonitorState = state, DeviceControlMonitorController=this, ExcludedColumns = hiddenColumns.ToArray() });
            changes.AddModule(Strings.PropertyGroup_Layout, new MonitorProperties.Properties_StyleManager { XceedGridMonitorState = state });
            changes.AddModule(Strings.PropertyGroup_Layout, new Properties_GridSize(columns) { XceedGridMonitorState = state });
            // The dialog is shown through CccObjectModel rather than with an owner window, and is
            // disposed once it closes.
            CccObjectModel.ShowDialog(changes);
            changes.Dispose();
        }
    }
}
