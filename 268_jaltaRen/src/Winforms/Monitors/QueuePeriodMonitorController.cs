/*
 * Builds and shows the property dialog for the queue period grid monitor. ShowProperties adds grid
 * settings, column order, style manager and grid size modules, each bound to State as
 * XceedGridMonitorState. The column order page hides a fixed pair of names instead of a list from
 * the caller. The list is shown through CccObjectModel.ShowDialog and then disposed.
 */
using System.Resources;
using System.Reflection;

using Microsoft.ApplicationBlocks.UIProcess;

using Xceed.Grid.Collections;

using jaltaRen.WinForms.Controls;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties;

namespace jaltaRen.WinForms.Monitors
{
    public class QueuePeriodMonitorController : DeviceControlMonitorController
    {
        #region public methods
        public QueuePeriodMonitorController(
            Navigator navigator)
            : base(navigator)
        { }

        /// <summary>
        /// Titles are read by name through a new ResourceManager over GetType().Assembly for each
        /// module. If State is not an XceedGridMonitorState, each module receives null.
        /// </summary>
        public void ShowProperties(ColumnList columns)
        {
            var basePropList = new PropertyBase();

            basePropList.AddModule(new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", GetType().Assembly).GetString("PropertyGroup.General"),
                                   new Properties_GridSettings
                                   {
                                     XceedGridMonitorState=State as XceedGridMonitorState
                                   });

            // These two names are always kept off the column order page; callers cannot add to or
            // remove from this list.
            var excluded = new[]
            {
                "Interval",
                "Pkey"
            };

            basePropList.AddModule(new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", GetType().Assembly).GetString("PropertyGroup.Layout"),
                                   new Properties_ColumnOrder
                                   {
                                       ExcludedColumns = excluded,
                                       XceedGridMonitorState = State as XceedGridMonitorState,
                                       DeviceControlMonitorController = this
                                   });

            basePropList.AddModule(new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", GetType().Assembly).GetString("PropertyGroup.Layout"),
                                   new Properties_StyleManager
                                   {
                                        XceedGridMonitorState = State as XceedGridMonitorState
                                   });
            // Grid size is the only module that sees the caller's columns, passed through its
            // constructor.
            basePropList.AddModule(new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", GetType().Assembly).GetString("PropertyGroup.Layout"),
                                   new Properties_GridSize(columns)
                                   {
                                       XceedGridMonitorState = State as XceedGridMonitorState
                                   });

            // Disposal runs right after the dialog call returns.
            CccObjectModel.ShowDialog(basePropList);
            basePropList.Dispose();
        }
        #endregion
    }
}
