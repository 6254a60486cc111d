/*
 * Gives the extension state monitor its property dialog and ties its state to the shared
 * IMStateProvider. AddListeners and RemoveListeners run the base wiring, then subscribe or
 * unsubscribe the ExtensionStateMonitorState handler on IMStateProvider.Instance. ShowProperties
 * always offers the same three modules: grid settings, style manager and card designs, with no
 * column order page. It shows them without an owner window and disposes the list afterwards.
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
    public class ExtensionStateMonitorController : DeviceControlMonitorController
    {
        #region public methods
        public ExtensionStateMonitorController(
            Navigator navigator)
            : base(navigator)
        { }

        /// <summary>
        /// The direct cast throws InvalidCastException if MonitorState is not an
        /// ExtensionStateMonitorState, after the base listeners have already been attached.
        /// </summary>
        protected override void AddListeners(IRealTimeClient aRealTimeClient)
        {
            base.AddListeners(aRealTimeClient);
            var state = (ExtensionStateMonitorState)MonitorState;
            jaltaRen.Application.Data.RealTime.Statistics.IMStateProvider.Instance.IMStateChanged += state.IMStateProvider_IMStateChanged;
        }

        /// <summary>
        /// Unsubscribing needs the same state instance as AddListeners, since the delegate is
        /// matched by target and method. Until then the singleton event keeps the state reachable.
        /// </summary>
        protected override void RemoveListeners(IRealTimeClient aRealTimeClient)
        {
            base.RemoveListeners(aRealTimeClient);
            var state = (ExtensionStateMonitorState)MonitorState;
            jaltaRen.Application.Data.RealTime.Statistics.IMStateProvider.Instance.IMStateChanged -= state.IMStateProvider_IMStateChanged;
        }

        /// <summary>
        /// Each group title is fetched through a new ResourceManager over GetType().Assembly. The
        /// two State casts give null to any module whose expected type does not match.
        /// </summary>
        public void ShowProperties()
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

            basePropList.AddModule(new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", GetType().Assembly).GetString("PropertyGroup.Layout"),
                                   new Properties_StyleManager
                                   {
                                       XceedGridMonitorState = State as XceedGridMonitorState
                                   });

            basePropList.AddModule(new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", GetType().Assembly).GetString("PropertyGroup.Layout"),
                                   new Properties_CardDesigns
                                   {
                                       MonitorController = this,
                                       MonitorState = State as CardMonitorState
                                   });
            // The parameterless ShowDialog gives no owner window, unlike the agent and employee
            // controllers, which pass one in.
            basePropList.ShowDialog();
            basePropList.Dispose();
        }
        #endregion
    }
}
