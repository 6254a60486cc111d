/*
 * Drives a callback monitor view by connecting the monitor's CallbackGlobalState to server-time
 * ticks from the app-wide StateUpdater and to extension state changes from the real-time client.
 * RemoveListeners detaches those same handlers. It records each extension monitor it asks the
 * app-wide MonitorManager to start, so CloseMonitor can stop exactly those. ShowProperties builds
 * a modal grid settings dialog from general and layout modules, all bound to the same state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.CallControl.Events;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.RTClient;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForms.Controls;
using jaltaRen.WinForms.Monitors;
using System.Linq;
using System.ComponentModel;
using System.Resources;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties;
using Xceed.Grid.Collections;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorControllers
{
    [DesignTimeVisible(false)]
    public class CallbackGlobalController : DeviceControlMonitorController
    {
        public CallbackGlobalController(Navigator navigator) :base (navigator)
        {
        }

        /// <summary>
        /// This is an as-cast, so it is null when State is not a CallbackGlobalState. AddListeners
        /// and RemoveListeners build delegates from it, so both depend on State having that type.
        /// </summary>
        public CallbackGlobalState CallbackStatState
        {
            get { return State as CallbackGlobalState; }
        }

        /// <summary>
        /// Holds the keys this controller has registered with MonitorManager. AddExtensionMonitor
        /// keeps the list free of duplicates, so this controller registers each key only once.
        /// </summary>
        private readonly List<Guid> m_MonitoredExtensions = new List<Guid>();

        protected override void AddListeners(IRealTimeClient aRealTimeClient)
        {
            // The base listeners are attached first. RemoveListeners must detach these same two
            // handlers, or the app-wide StateUpdater keeps calling into this state after the view
            // is gone.
            base.AddListeners(aRealTimeClient);
            WinForm_Applications.ClientShell.Configuration.App.StateUpdater.MediaTimeChanged += CallbackStatState.OnServerTimeElapsed;
            aRealTimeClient.ExtensionStateChanged += CallbackStatState.OnExtensionStateChanged;
        }

        protected override void RemoveListeners(IRealTimeClient aRealTimeClient)
        {
            base.RemoveListeners(aRealTimeClient);
            WinForm_Applications.ClientShell.Configuration.App.StateUpdater.MediaTimeChanged -= CallbackStatState.OnServerTimeElapsed;
            aRealTimeClient.ExtensionStateChanged -= CallbackStatState.OnExtensionStateChanged;
        }

        public void AddCallbackMonitor(Guid pkey)
        {
            AddMonitor(pkey);
        }

        /// <summary>
        /// Only Idle is rejected; every other call state counts as a valid target.
        /// </summary>
        public bool IsValidTarget(CallState currentState)
        {
            return currentState != CallState.Idle;
        }

        public void CloseMonitor()
        {
            // Asks the manager to stop each extension monitor this controller started, in the
            // order the keys were added.
            m_MonitoredExtensions.ForEach(c =>
                                          WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveExtensionMonitor(c));
        }

        public void AddExtensionMonitor(Guid pKey)
        {
            if (!m_MonitoredExtensions.Contains(pKey))
            {
                m_MonitoredExtensions.Add(pKey);
                WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddExtensionMonitor(pKey);
            }
        }

        public void MakeCall(string destination)
        {
        }

        public void ShowProperties(ColumnList columns, IWin32Window owner, IList<string> hiddenColums)
        {
            // One general module and three layout modules are added, and the three layout modules
            // share one group title. Each module is bound to State as an XceedGridMonitorState,
            // which is null if State is of another type.
            var changes = new PropertyBase();
            var strings=  new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", GetType().Assembly);
            var properties1 = new Properties_GridSettings {XceedGridMonitorState = State as XceedGridMonitorState};
            changes.AddModule(strings.GetString("PropertyGroup.General"), properties1);
            var excludedColumns = hiddenColums;
            // hiddenColums is copied to an array for the column-order module, so a null list makes
            // ToArray throw ArgumentNullException.
            var properties2 = new Properties_ColumnOrder {XceedGridMonitorState = State as XceedGridMonitorState, ExcludedColumns = excludedColumns.ToArray()};
            changes.AddModule(strings.GetString("PropertyGroup.Layout"), properties2);
            var properties3 = new MonitorProperties.Properties_StyleManager { XceedGridMonitorState = State as XceedGridMonitorState };
            changes.AddModule(strings.GetString("PropertyGroup.Layout"), properties3);
            var properties4 = new Properties_GridSize(columns) {XceedGridMonitorState = State as XceedGridMonitorState};
            changes.AddModule(strings.GetString("PropertyGroup.Layout"), properties4);
            // ShowDialog blocks until the user closes the dialog, and only then is the dialog
            // disposed.
            changes.ShowDialog(owner);
            changes.Dispose();
        }
    }
}
