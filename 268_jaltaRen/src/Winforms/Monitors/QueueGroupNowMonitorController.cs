/*
 * Builds and shows the property dialog for the queue group grid monitor. ShowProperties adds a
 * General grid settings module and three Layout modules: column order, style manager and grid
 * size. Each module receives State as XceedGridMonitorState. Column order leaves out the caller's
 * hidden columns and grid size uses the caller's columns. The list is shown through
 * CccObjectModel.ShowDialog and then disposed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;

using Microsoft.ApplicationBlocks.UIProcess;

using Xceed.Grid.Collections;

using jaltaRen.WinForms.Controls;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties;


namespace jaltaRen.WinForms.Monitors
{
    public class QueueGroupNowMonitorController : DeviceControlMonitorController
    {
        #region public methods
        public QueueGroupNowMonitorController(
            Navigator navigator)
            : base(navigator)
        { }

        /// <summary>
        /// Group titles come from a new ResourceManager over GetType().Assembly for each module. A
        /// State of another type gives each module null instead of an exception.
        /// </summary>
        public void ShowProperties(ColumnList columns,
                                         IEnumerable<string> hiddenColumns)
        {
            var basePropList = new PropertyBase();
            
            //--------
            // unique properties first
            //--------
            basePropList.AddModule(new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", GetType().Assembly).GetString("PropertyGroup.General"),
                                   new Properties_GridSettings
                                   {
                                       XceedGridMonitorState=State as XceedGridMonitorState
                                   });

            // ToArray copies the hidden names now, so later changes to the caller's sequence do
            // not reach the page. A null hiddenColumns throws ArgumentNullException here, before
            // any dialog is shown.
            basePropList.AddModule(new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", GetType().Assembly).GetString("PropertyGroup.Layout"),
                                   new Properties_ColumnOrder
                                   {
                                       XceedGridMonitorState = State as XceedGridMonitorState,
                                       DeviceControlMonitorController = this,
                                       ExcludedColumns = hiddenColumns.ToArray()
                                   });

            basePropList.AddModule(new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", GetType().Assembly).GetString("PropertyGroup.Layout"),
                                   new Properties_StyleManager
                                   {
                                       XceedGridMonitorState = State as XceedGridMonitorState
                                   });

            // Only the grid size module takes the columns, passed through its constructor.
            basePropList.AddModule(new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", GetType().Assembly).GetString("PropertyGroup.Layout"),
                                   new Properties_GridSize(columns)
                                   {
                                       XceedGridMonitorState = State as XceedGridMonitorState
                                   });

            // Disposal follows as soon as the dialog call returns.
            CccObjectModel.ShowDialog(basePropList);
            basePropList.Dispose();
        }
        #endregion
    }
}
