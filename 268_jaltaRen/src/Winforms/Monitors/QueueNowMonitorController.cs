/*
 * Builds and shows the property dialog for the queue grid monitor, modal over a caller-supplied
 * owner. ShowProperties adds one General grid settings module and three Layout modules: column
 * order, style manager and grid size. Each is bound to State as XceedGridMonitorState. Group
 * titles come from the generated Strings class rather than a hand-built ResourceManager.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Microsoft.ApplicationBlocks.UIProcess;

using Xceed.Grid.Collections;

using jaltaRen.WinForms.Controls;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;

namespace jaltaRen.WinForms.Monitors
{
    public class QueueNowMonitorController : DeviceControlMonitorController
    {
        #region public methods
        public QueueNowMonitorController(
            Navigator navigator)
            : base(navigator)
        { }

        /// <summary>
        /// The `as` casts give every module null rather than throwing when State has another type.
        /// </summary>
        public void ShowProperties(ColumnList columns,
                                   IWin32Window owner,
                                   IEnumerable<string> hiddenColumns)
        {
            var basePropList = new PropertyBase();

            //--------
            // unique properties first
            //--------
            basePropList.AddModule(Strings.PropertyGroup_General,
                                   new Properties_GridSettings
                                   {
                                       XceedGridMonitorState = State as XceedGridMonitorState
                                   });

            // ToArray copies the excluded names at this point. A null hiddenColumns throws
            // ArgumentNullException before the dialog opens.
            basePropList.AddModule(Strings.PropertyGroup_Layout,
                                   new Properties_ColumnOrder
                                   {
                                       XceedGridMonitorState = State as XceedGridMonitorState,
                                       DeviceControlMonitorController = this,
                                       ExcludedColumns = hiddenColumns.ToArray()
                                   });

            basePropList.AddModule(Strings.PropertyGroup_Layout,
                                   new Properties_StyleManager
                                   {
                                       XceedGridMonitorState = State as XceedGridMonitorState
                                   });

            // The caller's column list reaches only the grid size module, through its constructor.
            basePropList.AddModule(Strings.PropertyGroup_Layout,
                                   new Properties_GridSize(columns)
                                   {
                                       XceedGridMonitorState = State as XceedGridMonitorState
                                   });

            // The dialog opens over the given owner, and the list is disposed once that call
            // returns.
            basePropList.ShowDialog(owner);
            basePropList.Dispose();
        }
        #endregion
    }
}
