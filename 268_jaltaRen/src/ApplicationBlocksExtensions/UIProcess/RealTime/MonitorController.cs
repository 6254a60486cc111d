using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Common;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;
using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using Strings = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Strings;

namespace jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime
{
    /// <summary>
    /// Monitor Controller.
    /// </summary>
    public class MonitorController : ControllerBase, IMonitorController
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorController"/> class.
        /// </summary>
        /// <param name="navigator"></param>
        public MonitorController(Navigator navigator)
            : base(navigator)
        {
        }

        /// <summary>
        /// Overridden to return current state properly cast.
        /// </summary>
        public MonitorState MonitorState
        {
            get
            {
                return State as MonitorState;
            }
        }

        /// <summary>
        /// Called when initially displaying the task
        /// </summary>
        /// <param name="aTaskArguments"></param>
        public override void EnterTask(TaskArgumentsHolder aTaskArguments)
        {
            // A null argument or an empty originating task ID leaves Parameters and ParentTaskID
            // untouched.
            if (null != aTaskArguments)
            {
                if (!aTaskArguments.OriginatingTaskID.Equals(Guid.Empty))
                {
                    // Called from another task
                    MonitorState.Parameters = aTaskArguments.TaskArguments as StringDictionary;
                    MonitorState.ParentTaskID = aTaskArguments.OriginatingTaskID;
                }
            }
            base.EnterTask(aTaskArguments);
        }

        /// <summary>
        /// Create the monitor and request device state
        /// </summary>
        /// <remarks>
        /// Adds the monitor add this point because this method is guaranteed to be called
        /// only once as part of the initial layout creation of the DockableForm
        /// </remarks>
        public void CreateMonitor()
        {
            // Every add in this block joins one batch; the batch ID is recorded when the helper is
            // disposed, after all adds.
            using (new BatchMonitorHelper(MonitorState))
            {
                // Listening starts before the batch ends, so the completion event is subscribed by
                // the time the batch ID is known.
                AddListeners(RealTimeFactory.GetRealtimeClient());

                // Devices are only re-monitored while a profile is loading; otherwise no monitors
                // are added here.
                if (CccObjectModel.IsLoadingProfile)
                {
                    MonitorState.GetDisplayedDevices().ForEach(AddMonitor);

                    if (MonitorState.GlobalDevicePkey != Guid.Empty)
                    {
                        AddMonitor(MonitorState.GlobalDevicePkey);
                    }
                }
            }
        }

        /// <summary>
        /// Clean up the monitor creation.
        /// </summary>
        public void DestroyMonitor()
        {
            RemoveListeners(RealTimeFactory.GetRealtimeClient());

            // During application shutdown the per-device unmonitor calls are skipped and only the
            // listener is removed.
            if (!WinForm_Applications.ClientShell.Configuration.App.IsApplicationClosing)
            {
                MonitorState.GetDisplayedDevices().ForEach(RemoveMonitor);
            }

            if (!WinForm_Applications.ClientShell.Configuration.App.IsApplicationClosing
                && MonitorState.GlobalDevicePkey != Guid.Empty)
            {
                RemoveMonitor(MonitorState.GlobalDevicePkey);
            }
        }

        /// <summary>
        /// If in the correct view state, navigate to device selection view.
        /// </summary>
        public void ShowDeviceSelection()
        {
            // Comparing against the previous navigate value keeps a repeat request from navigating
            // to the same view twice.
            if (State.PreviousNavigateValue != "deviceselect")
            {
                State.NavigateValue = "deviceselect";
                Navigate();
            }
        }

        /// <summary>
        /// Sets the list of selected devices and executes appropriate new devices are 
        /// now being displayed.
        /// </summary>
        /// <param name="aDeviceIds">List of selected devices.</param>
        public void SetSelectedDevices(IList<Guid> aDeviceIds)
        {
            FilterSelectedDevices(aDeviceIds);
        }

        /// <summary>
        /// Sets the list of selected devices and executes appropriate new devices are 
        /// now being displayed.
        /// </summary>
        /// <param name="aDeviceIdsDictionary"></param>
        public void SetSelectedDevices(Dictionary<DeviceTypes, IList<Guid>> aDeviceIdsDictionary)
        {
            // Device IDs from every type are flattened into one list; the types themselves are not
            // passed on.
            var lDeviceIds = aDeviceIdsDictionary.SelectMany(x => x.Value);
            FilterSelectedDevices(lDeviceIds.ToList());
        }

        /// <summary>
        /// Used by the devices selection dialog to make changes effective.
        /// </summary>
        /// <param name="aChangedGroupIds"></param>
        public void RefreshDisplayedDevices(IList<Guid> aChangedGroupIds)
        {
            var lAllSelectedDevices = MonitorState.GetSelectedDevices();
            // Reapplies the selection only when a selected ID appears among the changed group IDs;
            // otherwise nothing happens.
            if (lAllSelectedDevices.Any(aChangedGroupIds.Contains))
            {
                SetSelectedDevices(lAllSelectedDevices);
            }
        }

        /// <summary>
        /// Drops the given devices (deleted from the configuration, or lost from a monitor's grid)
        /// from the selection; the selection is reapplied only when one of them was selected.
        /// </summary>
        public void RemoveDevices(IEnumerable<Guid> aDeviceIds)
        {
            var lAllSelectedDevices = MonitorState.GetSelectedDevices();
            var lRemaining = lAllSelectedDevices.Where(lId => !aDeviceIds.Contains(lId)).ToList();
            if (lRemaining.Count != lAllSelectedDevices.Count)
            {
                SetSelectedDevices(lRemaining);
            }
        }

        /// <summary>
        /// Used to change the devices being displayed.
        /// </summary>
        public void FilterSelectedDevices(IList<Guid> aSelectedDevices)
        {
            // Called before anything of consequence happens and within the context of this
            // function we also need to check security 
            var lFilteredDevices = MonitorState.FilterSelectedDevices(aSelectedDevices);

            // The changes are computed and monitors adjusted only after access is checked.
            var lDevicesWithoutAccess = new List<Guid>();
            var lDeviceWithAccess = new List<Guid>();
            var lNoAccessDeviceString = new StringBuilder();

            var lDisplayedDevices = MonitorState.FindDisplayedDevices(aSelectedDevices);

            // Split displayed devices into that which the user does have access
            // and that which they don't.
            foreach (var lDevice in lDisplayedDevices)
            {
                // Each device is checked on its own, so one access check runs per displayed
                // device.
                if (CheckDeviceAccess(lDevice))
                {
                    lDeviceWithAccess.Add(lDevice);
                }
                else
                {
                    // List of devices the user doesn't have access to propogated.
                    lDevicesWithoutAccess.Add(lDevice);
                    lNoAccessDeviceString.Append(lDevice).Append(Environment.NewLine);
                }
            }

            //If there are devices witout access, offer the user the option
            //of selecting success subsets or returning.
            if (lDevicesWithoutAccess.Any())
            {
                // The yes/no prompt can change the current view, so it is saved first and put back
                // afterwards.
                var lCurrentView = MonitorState.CurrentView; // Preserve the view as the user tries to sort the choice...
                if (DialogResult.Yes == MessageBox.Show(Strings.DeviceAccessDeniedQuery, string.Empty,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)) // Since NO = ABORT, default to the SAFE option.
                {
                    // Proceed with monitoring devices with access and simulate failure to 
                    // load devices without permission.
                    DeviceListChanged(lDeviceWithAccess);
                    MonitorState.SetSelectedDevices(lDeviceWithAccess.ToArray(), new List<Guid>(), lDevicesWithoutAccess);
                    MonitorState.CurrentView = lCurrentView; // Reset the view...
                }
                else
                {
                    // On No the exception lists every denied device ID, one per line, and the
                    // selection is left unchanged.
                    throw new ShellSecurityException(Strings.RestrictedDeviceIDMessage
                                                     + Environment.NewLine
                                                     + lNoAccessDeviceString);
                }
            }
            else
            {
                // With full access, the original selection is stored along with the added and
                // removed lists from the diff.
                var lChanges = DeviceListChanged(lFilteredDevices);
                MonitorState.SetSelectedDevices(aSelectedDevices, lChanges.First, lChanges.Second);
            }
        }

        /// <summary>
        /// Checks for access to monitoring filters on devices of the specific type.
        /// </summary>
        /// <param name="aDevice">Device to check for access.</param>
        /// <returns>True or False based upon access rights to monitoring of the device.</returns>
        public bool CheckDeviceAccess(Guid aDevice)
        {
            return CheckDeviceAccess(new List<Guid> { aDevice } );
        }

        /// <summary>
        /// Returns an array of objects representing the value of the primary key in the data row.
        /// </summary>
        /// <param name="aRow">The data row for which we want to get the primary key value.</param>
        /// <returns>An array of objects containing a value for each primary key "column" in the aRow.</returns>
        /// <remarks>Created to deal with the issue of .NET not updating row metadata (DataTable.PrimaryKey property)
        /// when the row state is set to DataRowState.Deleted.</remarks>
        public object[] getKeyForRow(DataRow aRow)
        {
            // The result always has one slot per key column; a detached row returns it with every
            // slot null.
            object[] rKeyValue = new object[aRow.Table.PrimaryKey.Length];

            // Deleted rows only allow reads of the Original version, so their key values come from
            // there.
            if (aRow.RowState == DataRowState.Deleted && aRow.HasVersion(DataRowVersion.Original))
            {
                for (int i = 0; i < aRow.Table.PrimaryKey.Length; i++)
                {
                    rKeyValue[i] = aRow[aRow.Table.PrimaryKey[i], DataRowVersion.Original];
                }
            }
            else if (aRow.RowState != DataRowState.Detached)
            {
                for (int i = 0; i < aRow.Table.PrimaryKey.Length; i++)
                {
                    rKeyValue[i] = aRow[aRow.Table.PrimaryKey[i]];
                }
            }

            return rKeyValue;
        }

        /// <summary>
        /// If in the correct view state, navigate to the Global View
        /// </summary>
        public void ShowMonitor()
        {
            if (State.PreviousNavigateValue != "monitor")
            {
                State.NavigateValue = "monitor";
                Navigate();
            }
        }

        /// <summary>
        /// Monitor the specified device.
        /// </summary>
        /// <param name="aDeviceId">Device ID to monitor</param>
        /// <remarks>This method can only be called separately from the
        /// create monitor to add devices that will be added for the lifetime
        /// of the DockableForm.
        /// </remarks>
        public void AddMonitor(Guid aDeviceId)
        {
            MonitorState.MonitorHelper.AddMonitor(aDeviceId);
        }

        /// <summary>
        /// Unmonitor the specified device.
        /// </summary>
        /// <param name="aDeviceId">Device ID to stop monitoring.</param>
        public void RemoveMonitor(Guid aDeviceId)
        {
            MonitorState.MonitorHelper.RemoveMonitor(aDeviceId);
        }

        #region Protected Methods

        /// <summary>
        /// Adds listeners to the provided real time client to handle control
        /// event processing.
        /// </summary>
        /// <param name="aRealTimeClient"></param>
        protected virtual void AddListeners(IRealTimeClient aRealTimeClient)
        {
            // Subscribing the state's handler means AddListeners and RemoveListeners must come in
            // pairs, or a stale handler stays attached.
            aRealTimeClient.BatchMonitorCompleted += MonitorState.BatchMonitorCompleted;
        }

        /// <summary>
        /// Remove listeners to the provided real time client.
        /// </summary>
        /// <param name="aRealTimeClient"></param>
        protected virtual void RemoveListeners(IRealTimeClient aRealTimeClient)
        {
            aRealTimeClient.BatchMonitorCompleted -= MonitorState.BatchMonitorCompleted;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Determines the difference between the devices before and after the device changed.
        /// </summary>
        /// <param name="aDevices"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private Pair<IList<Guid>, IList<Guid>> DeviceListChanged(IEnumerable<Guid> aDevices)
        {
            var lNewDisplayedDevices = MonitorState.FindDisplayedDevices(aDevices);
            return NewDevicesToMonitor(lNewDisplayedDevices);
        }

        /// <summary>
        /// Determines the difference between the devices before and after the device changed.
        /// </summary>
        /// <param name="aDevicesDictionary"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private Pair<IList<Guid>, IList<Guid>> DeviceListChanged(IDictionary<DeviceTypes, IList<Guid>> aDevicesDictionary)
        {
            var lNewDisplayedDevices = MonitorState.FindDisplayedDevices(aDevicesDictionary);
            return NewDevicesToMonitor(lNewDisplayedDevices);
        }

        /// <summary>
        /// Synchronized locks on this controller instance, which serializes the diff against the
        /// other DeviceListChanged overloads.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private Pair<IList<Guid>, IList<Guid>> NewDevicesToMonitor(IList<Guid> aNewDevicesToMonitor)
        {
            //List of devices that are currently monitored within the ActiveX control.
            var lCurrentMonitoredDevices = MonitorState.GetDisplayedDevices();

            // Required as FindDisplayedDevices caches the value of the GetDisplayedDevices() list.
            // Should never get stale value because we always want to announce the full changed set
            // of devices before notifying the interested parties.
            MonitorState.ResetDisplayedDevices();

            // Removals and additions in this block form one batch, so the completion event is
            // fired once for the whole change.
            using (new BatchMonitorHelper(MonitorState))
            {
                //Monitor Devices Logic
                if (!lCurrentMonitoredDevices.IsNullOrEmpty())
                {
                    // Example: current {A,B} and new {B,C} give added {C} and removed {A}; B is
                    // not touched.
                    var lDeviceAdded = aNewDevicesToMonitor
                        .Where(lId => !lCurrentMonitoredDevices.Contains(lId)).ToList();

                    var lDeviceRemoved = lCurrentMonitoredDevices
                        .Where(lId => !aNewDevicesToMonitor.Contains(lId)).ToList();

                    // Removals go before additions within the batch.
                    lDeviceRemoved.ForEach(RemoveMonitor);
                    lDeviceAdded.ForEach(AddMonitor);

                    return new Pair<IList<Guid>, IList<Guid>>(lDeviceAdded, lDeviceRemoved);
                }

                // With nothing currently monitored, every new device is added and the removed list
                // is empty.
                aNewDevicesToMonitor.ForEach(AddMonitor);
                return new Pair<IList<Guid>, IList<Guid>>(aNewDevicesToMonitor, new List<Guid>());
            }
        }

        private bool CheckDeviceAccess(IEnumerable<Guid> aDevices)
        {
            return CheckDeviceAccess(aDevices, MonitorState.DisplayedDeviceType);
        }

        /// <summary>
        /// Checks for access to monitoring filters on devices of the specific type.
        /// </summary>
        /// <param name="aDevices">Devices to check for access.</param>
        /// <param name="aDeviceType">Type of devices to check for access.</param>
        /// <returns>True or False based upon access rights to monitoring of devices in list.</returns>
        private static bool CheckDeviceAccess(IEnumerable<Guid> aDevices, DeviceTypes aDeviceType)
        {
            //Monitor filters on devices for access to those devices.
            var lPrincipal = WinForm_Applications.ClientShell.Configuration.App.GetPrincipal();

            lPrincipal.AuthorizationParameters["operation"] = (from aDeviceId in aDevices
                select "uuid://DEVICE/" + (int) aDeviceType + '/' + aDeviceId).ToArray();

            return lPrincipal.CheckAccess();
        }

        /// <summary>
        /// Begins a batch on construction and ends it on Dispose, so it must be used inside a using
        /// block.
        /// </summary>
        private class BatchMonitorHelper : IDisposable
        {
            private readonly MonitorState mMonitorState;

            public BatchMonitorHelper(MonitorState aMonitorState)
            {
                mMonitorState = aMonitorState;
                // The waiting flag is set before the batch starts so a completion that arrives
                // early can still be matched by ID.
                mMonitorState.IsWaitingOnBatchMonitorID = true;
                RealTimeFactory.GetRealtimeClient().BeginBatchMonitor();
            }

            public void Dispose()
            {
                // The end call returns the batch ID; the completion handler compares against it.
                mMonitorState.BatchMonitorID = RealTimeFactory.GetRealtimeClient().EndBatchMonitor();
            }
        }

        #endregion
    }
}
