/*
 * Gives the employee state monitor its property dialog and ties its state to the shared
 * IMStateProvider. AddListeners and RemoveListeners run the base real-time wiring, then subscribe
 * or unsubscribe the EmployeeStateMonitorState handler on IMStateProvider.Instance. ShowProperties
 * assembles grid settings, a column order page for one view only, style and card design modules,
 * then shows them modally over the owner and disposes the list. Group titles come from the Strings
 * resource looked up by name.
 */
using System.Windows.Forms;
using System.Resources;

using Microsoft.ApplicationBlocks.UIProcess;

using jaltaRen.WinForms.Controls;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties;
using jaltaRen.WinForms.Monitors.MonitorProperties;

using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;

namespace jaltaRen.WinForms.Monitors
{
    public class EmployeeStateMonitorController : DeviceControlMonitorController
    {
        #region public methods
        public EmployeeStateMonitorController(
            Navigator navigator)
            : base(navigator)
        { }

        /// <summary>
        /// The direct cast throws InvalidCastException if MonitorState is not an
        /// EmployeeStateMonitorState; in that case the base listeners are already attached when it
        /// throws.
        /// </summary>
        protected override void AddListeners(IRealTimeClient aRealTimeClient)
        {
            base.AddListeners(aRealTimeClient);
            var state = (EmployeeStateMonitorState)MonitorState;
            jaltaRen.Application.Data.RealTime.Statistics.IMStateProvider.Instance.IMStateChanged += state.IMStateProvider_IMStateChanged;
        }

        /// <summary>
        /// The handler must come from the same state instance that was subscribed, because removal
        /// matches delegate target and method. Until it is removed, the singleton event keeps the
        /// state reachable.
        /// </summary>
        protected override void RemoveListeners(IRealTimeClient aRealTimeClient)
        {
            base.RemoveListeners(aRealTimeClient);
            var state = (EmployeeStateMonitorState)MonitorState;
            jaltaRen.Application.Data.RealTime.Statistics.IMStateProvider.Instance.IMStateChanged -= state.IMStateProvider_IMStateChanged;
        }

        /// <summary>
        /// Each title lookup builds a new ResourceManager over GetType().Assembly. The `as` casts
        /// give a module null instead of throwing when State has another type.
        /// </summary>
        public void ShowProperties(IWin32Window owner)
        {
            var basePropList = new PropertyBase();

            //--------
            // common shared properties
            //--------
            basePropList.AddModule(new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", GetType().Assembly).GetString("PropertyGroup.General"),
                                   new Properties_GridSettings
                                   {
                                       XceedGridMonitorState=State as XceedGridMonitorState
                                   });

            // Only the EmployeeStateByTimeMonitor view gets the column order page; the comparison
            // is exact and case-sensitive, so a null or differently cased view name skips it.
            if (MonitorState.CurrentView == "EmployeeStateByTimeMonitor")
            {
                basePropList.AddModule(new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", GetType().Assembly).GetString("PropertyGroup.Layout"),
                                       new Properties_ColumnOrder
                                       {
                                           XceedGridMonitorState = State as XceedGridMonitorState,
                                           DeviceControlMonitorController = this
                                       });
            }

            basePropList.AddModule(new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", GetType().Assembly).GetString("PropertyGroup.Layout"),
                                   new Properties_StyleManager
                                   {
                                       XceedGridMonitorState = State as XceedGridMonitorState
                                   });

            // The card designs module receives the controller itself plus State as
            // CardMonitorState, unlike the grid modules above.
            basePropList.AddModule(new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", GetType().Assembly).GetString("PropertyGroup.Layout"),
                                   new Properties_CardDesigns
                                   {
                                       MonitorController = this,
                                       MonitorState = State as CardMonitorState
                                   });
            basePropList.ShowDialog(owner);
            basePropList.Dispose();
        }
        #endregion
    }
}
