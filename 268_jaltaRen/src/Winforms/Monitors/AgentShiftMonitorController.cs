/*
 * Builds and shows the property dialog for the agent shift grid monitor. ShowProperties fills a
 * PropertyBase with one General module and three Layout modules, each bound to the controller's
 * State cast to XceedGridMonitorState. It shows the list through CccObjectModel.ShowDialog and
 * disposes it afterwards. The caller supplies the grid columns used for sizing and the names of
 * columns the column order page must leave out. When the monitor state is not resilient,
 * IsSecondary is added to those names.
 */
using System.Collections.Generic;
using System.Linq;

using Microsoft.ApplicationBlocks.UIProcess;

using Xceed.Grid.Collections;

using jaltaRen.WinForms.Controls;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties;

namespace jaltaRen.WinForms.Monitors
{
    public class AgentShiftMonitorController : DeviceControlMonitorController
    {
        #region public methods
        public AgentShiftMonitorController(
            Navigator navigator)
            : base(navigator)
        { }

        /// <summary>
        /// The `as` casts yield null rather than throwing when State is some other type, so in that
        /// case every module receives a null state.
        /// </summary>
        public void ShowProperties(ColumnList columns,
                                   IEnumerable<string> hiddenColumns)
        {
            var basePropList = new PropertyBase();
            
            //--------
            // unique properties first
            //--------
            basePropList.AddModule(Strings.PropertyGroup_General, new Properties_GridSettings
            {
                XceedGridMonitorState = State as XceedGridMonitorState
            });

            //--------
            // common shared properties
            //--------
			// hide if not resilient
			if (!MonitorState.IsResilient)
			{ hiddenColumns = hiddenColumns.Concat(new[] { "IsSecondary" }); }

            // ToArray copies the names at this point, so later changes to the caller's source do
            // not reach the module.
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

            // Properties_GridSize is the only module that receives the columns, through its
            // constructor.
            basePropList.AddModule(Strings.PropertyGroup_Layout,
                                   new Properties_GridSize(columns)
                                   {
                                       XceedGridMonitorState = State as XceedGridMonitorState
                                   });

            // The list is disposed as soon as the dialog call returns.
            CccObjectModel.ShowDialog(basePropList);
            basePropList.Dispose();
        }
        #endregion
    }
}
