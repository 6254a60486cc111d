/*
 * Gives the agent state monitor its property dialog and ties its state to the shared
 * IMStateProvider. ShowProperties assembles grid settings, an optional column order page, style
 * and card design modules, then shows them modally over the given owner and disposes the list.
 * AddListeners and RemoveListeners extend the base real-time wiring by subscribing and
 * unsubscribing the state's IMStateProvider_IMStateChanged handler on IMStateProvider.Instance.
 * Group titles are read by name from the Strings resource each time they are needed.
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
    public class AgentStateMonitorController : DeviceControlMonitorController
    {
        #region public methods
        public AgentStateMonitorController(
            Navigator navigator)
            : base(navigator)
        { }

        /// <summary>
        /// Each AddModule creates a new ResourceManager for the Strings resource in
        /// GetType().Assembly. That is the assembly of the runtime type, so a subclass defined
        /// elsewhere would look up its titles there.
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

            // The column order page appears only for these two view names. String == is exact and
            // case-sensitive, so any other name or a null CurrentView skips it.
            if (MonitorState.CurrentView == "AgentStateByTimeMonitor" ||
                MonitorState.CurrentView == "AgentStateByQueueByTimeMonitor")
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

            // The card designs module takes State as CardMonitorState while the grid modules take
            // it as XceedGridMonitorState; whichever cast does not match gives that module null.
            basePropList.AddModule(new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", GetType().Assembly).GetString("PropertyGroup.Layout"),
                                   new Properties_CardDesigns
                                   {
                                       MonitorController = this,
                                       MonitorState = State as CardMonitorState
                                   });
            basePropList.ShowDialog(owner);
            basePropList.Dispose();
        }

        /// <summary>
        /// Base listeners attach first, then the state's handler joins the singleton event. The
        /// direct cast throws InvalidCastException if MonitorState is not an
        /// AgentStateMonitorState.
        /// </summary>
        protected override void AddListeners(IRealTimeClient aRealTimeClient)
        {
            base.AddListeners(aRealTimeClient);
            var state = (AgentStateMonitorState) MonitorState;
            jaltaRen.Application.Data.RealTime.Statistics.IMStateProvider.Instance.IMStateChanged += state.IMStateProvider_IMStateChanged;
        }

        /// <summary>
        /// Removal only succeeds for the same state instance that was subscribed, because the
        /// delegate is matched by target and method. Until it is removed, the singleton event keeps
        /// that state reachable.
        /// </summary>
        protected override void RemoveListeners(IRealTimeClient aRealTimeClient)
        {
            base.RemoveListeners(aRealTimeClient);
            var state = (AgentStateMonitorState)MonitorState;
            jaltaRen.Application.Data.RealTime.Statistics.IMStateProvider.Instance.IMStateChanged -= state.IMStateProvider_IMStateChanged;
        }
        #endregion
    }
}
