using System;
using System.Data;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.CCS.Data;
using jaltaRen.RTClient;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties;
using jaltaRen.WinForms.Controls;


namespace jaltaRen.WinForms.Monitors.CCSMonitors
{
    /// <summary>
    /// AdherenceTimebarsMonitorController, inherits from MonitorController class. This class handles the controlling
    /// of the Adherence based time graphs monitor.
    /// </summary>
    class AdherenceTimebarsMonitorController : MonitorController
    {
        /// <summary>
        /// Constructor for AdherenceTimebarsMonitorController class
        /// <param name="navigator">Navigator object of the monitor</param>
        /// </summary>
        public AdherenceTimebarsMonitorController(Navigator navigator)
            : base(navigator)
        {
        }

        /// <summary>
        /// Mandatory override that adds time changed event handlers.
        /// <param name="aRealTimeClient">RealTime client object.</param>
        /// </summary>
        protected override void AddListeners(IRealTimeClient aRealTimeClient)
        {
            // Base listeners are attached first, then the time and schedule handlers;
            // RemoveListeners detaches in the same order.
            base.AddListeners(aRealTimeClient);

            AdherenceTimebarsMonitorState state = (AdherenceTimebarsMonitorState)MonitorState;
            // The handler lives on the state object, so MonitorState must already be an
            // AdherenceTimebarsMonitorState when listeners are added or the cast throws.
            WinForm_Applications.ClientShell.Configuration.App.StateUpdater.MediaTimeChanged += new EventHandler<MediaTimeChangedEventArgs>(state.NodeTimeChangedHandler);
            // Subscribes to the shared schedule table, so every controller adds one handler;
            // RemoveListeners must run to undo it.
            SchedulingData.Instance.ConfigurationData.tblSchedule.RowChanged +=
                new DataRowChangeEventHandler(tblSchedule_RowChanged);
        }

        /// <summary>
        /// Mandatory override that removes time changed event handlers.
        /// <param name="aRealTimeClient">RealTime client object.</param>
        /// </summary>
        protected override void RemoveListeners(IRealTimeClient aRealTimeClient)
        {
            base.RemoveListeners(aRealTimeClient);

            AdherenceTimebarsMonitorState state = (AdherenceTimebarsMonitorState)MonitorState;
            // Removing a freshly built delegate works because delegate equality compares target
            // and method, not instance.
            WinForm_Applications.ClientShell.Configuration.App.StateUpdater.MediaTimeChanged -= new EventHandler<MediaTimeChangedEventArgs>(state.NodeTimeChangedHandler);
            SchedulingData.Instance.ConfigurationData.tblSchedule.RowChanged -=
                new DataRowChangeEventHandler(tblSchedule_RowChanged);
        }

        /// <summary>
        /// Method that shows properties dialog.
        /// <param name="owner">Form that is supposed to own this dialog that is being shown.</param>
        /// </summary>
        public void ShowProperties(IWin32Window owner)
        {
            PropertyBase properties = new PropertyBase();

            // Only the general property page is offered for this monitor.
            Properties_MonitorGeneral Module1 = new Properties_MonitorGeneral();
            Module1.MonitorState = this.State as MonitorState;
            // The resource base name must match the embedded Strings resource in this assembly, or
            // GetString returns null.
            ResourceManager rm =
                new ResourceManager(
                    "jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings",
                    this.GetType().Assembly);
            properties.AddModule(rm.GetString("PropertyGroup.General"), Module1);

            try
            {
                properties.ShowDialog(owner);
            }
            finally
            {
                properties.Dispose();
            }
        }

        /// <summary>
        /// Handler for when a row is added to the tblSchedule table on the server.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void tblSchedule_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Only added rows matter; edits and deletes of schedules are ignored here.
            if (e.Action == DataRowAction.Add)
            {
                Guid scheduleID = (Guid)e.Row["ScheduleID"];
                bool isActive = (bool)e.Row["IsActive"];
                // Loads a new active schedule once; a schedule already in tblLoadedSchedule is not
                // loaded again.
                if (isActive && SchedulingData.Instance.TimeEventData.tblLoadedSchedule.FindByScheduleID(scheduleID) == null)
                    SchedulingData.Instance.LoadSchedules(new Guid[] { scheduleID });
            }
        }
    }
}
