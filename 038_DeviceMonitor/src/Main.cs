/*
 * Main window of a desktop monitor that talks to a call-control server through the DeviceManager
 * singleton. It lists retrieved devices with their state icons and last operation, logs call
 * events, and runs actions on the selected rows. Connect shows a login dialog, connects, then
 * blocks until the ConfigurationLoaded event sets configurationSignal or a timeout passes, and
 * only then loads devices from an autoload file. Device and call events can arrive off the UI
 * thread, so list and status updates go through wrappers that marshal with BeginInvoke. Menu
 * actions and menu-item enabling both run a delegate over each selected row through
 * ForSelectedDevices, which rebuilds a Device from the row's ID, PBX address and type columns.
 * Call detail pairs held in callDetailsMap are attached to a call when that caller's call is
 * received, and discarded when a call on that device clears, fails or drops.
 */
using jaltaRen.CallControl.Toolkit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace DeviceMonitor
{
    public partial class Main : Form
    {
        //
        // Used for authentication
        //
        private DeviceManager deviceManager = DeviceManager.Instance;

        //
        // Used for automatic device loading.
        //
        private AutoResetEvent configurationSignal = new AutoResetEvent(false);
        /// <summary>
        /// Command-line arguments kept by the constructor; only AutoLoadDevices reads them, and
        /// only the first entry, as the path of the device list file.
        /// </summary>
        private string[] args;

        //
        // Used to show exceptions while retrieving agents, etc
        //
        private BindingList<DeviceException> deviceExceptions = new BindingList<DeviceException>();
        /// <summary>
        /// A new instance is bound to the errors grid on every PerformActionOnSelectedDevices call,
        /// so the grid always shows the exceptions list as it stood after the latest action run.
        /// </summary>
        private BindingSource bindingSource;

        //
        // Used to store details about a particular call
        //
        private Dictionary<string, Dictionary<string, string>> callDetailsMap = new Dictionary<string, Dictionary<string, string>>();

        //
        // Device list view column numbers
        //
        public const int DEVICE_COLUMN_NAME                 = 0;
        /// <summary>
        /// These indexes must match the column order set in the designer and the order of sub-items
        /// built in UpdateDevicesListView(List&lt;Device&gt;). SubItems keep that logical order
        /// even when the user drags columns around (AllowColumnReorder is on), so reordering on
        /// screen does not shift these indexes.
        /// </summary>
        public const int DEVICE_COLUMN_ID                   = 1;
        public const int DEVICE_COLUMN_TYPE                 = 2;
        public const int DEVICE_COLUMN_PBX_ADDRESS          = 3;
        public const int DEVICE_COLUMN_MONITORS_SET         = 4;
        public const int DEVICE_COLUMN_LAST_OPERATION       = 5;
        public const int DEVICE_COLUMN_LAST_STATUS          = 6;
        public const int DEVICE_COLUMN_LAST_REASON          = 7;

        //
        // Call event names
        //
        private const string EVENT_NAME_CALL_INFO_RECEIVED  = "Call Info Received";
        /// <summary>
        /// Each name is written to the Event column of the call events list by the matching device_
        /// handler, and is the only text that tells the event kinds apart there.
        /// </summary>
        private const string EVENT_NAME_CALL_RECEIVED       = "Call Received";
        private const string EVENT_NAME_CALL_DELIVERED      = "Call Delivered";
        private const string EVENT_NAME_CALL_DIVERTED       = "Call Diverted";
        private const string EVENT_NAME_CALL_ORIGINATED     = "Call Originated";
        private const string EVENT_NAME_CALL_RETRIEVED      = "Call Retrieved";
        private const string EVENT_NAME_CALL_CLEARED        = "Call Cleared";
        private const string EVENT_NAME_CALL_TRANSFERRED    = "Call Transferred";
        private const string EVENT_NAME_CALL_CONFERENCED    = "Call Conferenced";
        private const string EVENT_NAME_CALL_ESTABLISHED    = "Call Established";
        private const string EVENT_NAME_CALL_FAILED         = "Call Failed";
        private const string EVENT_NAME_CALL_DEVICE_DROPPED = "Call Device Dropped";
        private const string EVENT_NAME_CALL_HELD           = "Call Held";

        /// <summary>
        /// Visual styles are enabled before InitializeComponent so the controls are created with
        /// them. The constructor then wires the handlers that the designer does not attach, and
        /// keeps args for the later autoload.
        /// </summary>
        public Main(string[] args)
        {
            Application.EnableVisualStyles();
            InitializeComponent();

            // Clicking a header re-sorts the device list; see devicesListView_ColumnClick for how
            // the direction toggles.
            devicesListView.ColumnClick += devicesListView_ColumnClick;

            // ConfigurationLoaded releases the wait inside Connect; ConnectionStateChanged updates
            // the status bar and caption, and clears stored call details on disconnect.
            deviceManager.ConfigurationLoaded    += deviceManager_ConfigurationLoaded;
            deviceManager.ConnectionStateChanged += deviceManager_ConnectionStateChanged;

            // Each of these handlers enables or disables its menu's items every time the drop-down
            // opens, from the connection state and from the rows selected at that moment.
            menuFile.DropDownOpening          += menuFile_DropDownOpening;
            menuDevices.DropDownOpening       += menuDevices_DropDownOpening;
            menuActions.DropDownOpening       += menuActions_DropDownOpening;

            menuActionsSetMonitor.DropDownOpening     += menuActionsSetMonitor_DropDownOpening;
            menuActionsRemoveMonitor.DropDownOpening  += menuActionsRemoveMonitor_DropDownOpening;

            // The context menu uses the same predicates as the Actions menu, but looks up its own
            // item names.
            contextActionsMenu.Opening            += devicesContextMenuStrip_Opening;

            contextActionsSetMonitor.DropDownOpening    += contextActionsSetMonitor_DropDownOpening;
            contextActionsRemoveMonitor.DropDownOpening += contextActionsRemoveMonitor_DropDownOpening;

            this.args = args;
        }

        // Returns the active Main window
        public static Main Instance
        {
            // Scans Application.OpenForms and returns the first form that is a Main, or null when
            // no Main is in the open forms list.
            get
            {
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    if (Application.OpenForms[i] is Main)
                        return (Application.OpenForms[i] as Main);
                }
                return null;
            }
        }

        //
        // List of devices that have been retrieved.
        //
        public ListView DevicesListView
        {
            // Exposes the list control itself, so callers read and change its items and selection
            // directly.
            get { return devicesListView; }
        }

        //
        // Details for active calls, keyed off of the line device number
        // and the switch IP address.
        //
        public Dictionary<string, Dictionary<string, string>> CallDetailsMap
        {
            // Outer key comes from Utility.MakeCallInfoKey over a caller number, PBX address and
            // device ID; the inner map holds detail name/value pairs. The setter replaces the
            // whole map object, and later handlers work on whatever map is set.
            get { return callDetailsMap; }
            set { callDetailsMap = value; }
        }

        public void deviceManager_ConfigurationLoaded(object sender, EventArgs e)
        {
            // Sets the auto-reset event that WaitForConfigurationLoad waits on; one Set releases
            // one wait, after which the event returns to unsignaled on its own.
            configurationSignal.Set();
        }

        public void deviceManager_ConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e)
        {
            // Only Connected and Disconnected change the UI here; any other connection state is
            // ignored.
            if (e.State == ConnectionState.Connected)
            {
                SetConnectionMessage(e.State.ToString());
                SetCaptionMessage();
            }
            else if (e.State == ConnectionState.Disconnected)
            {
                SetConnectionMessage(e.State.ToString());
                SetCaptionMessage();
                // Pending call details are dropped on disconnect, so details stored during one
                // connection are never attached to calls seen after reconnecting.
                CallDetailsMap.Clear();
            }
        }

        /// <summary>
        /// Subscribed for each device in RetrieveDevices. The wrapper moves the update onto the UI
        /// thread; any exception raised by the wrapper call is caught here so it does not propagate
        /// back into the device's event.
        /// </summary>
        public void device_DeviceStateChanged(object sender, DeviceStateChangedEventArgs e)
        {
            try
            {
                UpdateDeviceListViewWrapper(sender as Device, e);
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
        }

        /// <summary>
        /// Subscribed in RetrieveDevices next to the state handler; the control-status update
        /// refreshes the monitors column and the last operation columns of the device's row.
        /// </summary>
        public void device_DeviceControlStatus(object sender, DeviceControlStatusEventArgs e)
        {
            try
            {
                UpdateDeviceListViewWrapper(sender as Device, e);
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
        }

        /// <summary>
        /// Shown only while the matching Events menu item is checked. This row takes the local
        /// clock instead of an event time, puts caller name and number, collected digits and DNIS
        /// in their columns, and shows the XML data as the row tooltip.
        /// </summary>
        public void device_CallInfoReceived(object sender, CallInfoReceivedEventArgs e)
        {
            if (menuEventsCallInfoReceived.Checked)
            {
                //
                // Display the event
                //
                CallEventsListViewEventArgs args = new CallEventsListViewEventArgs(
                    sender as Device,
                    EVENT_NAME_CALL_INFO_RECEIVED,
                    DateTime.Now,
                    e.Info.CallerName,
                    e.Info.CallerNumber,
                    e.Info.CollectedDigits,
                    e.Info.DNIS,
                    e.Info.XMLData
                    );
                // Passed through the wrapper because device events may be raised on a thread other
                // than the one owning the list.
                UpdateCallEventsListViewWrapper(sender as Device, args);
            }
        }

        /// <summary>
        /// Notes are passed to the device list, where they replace the device row's tooltip; this
        /// handler is not filtered by any Events menu item.
        /// </summary>
        public void device_CallNotesReceived(object sender, CallNotesReceivedEventArgs e)
        {
            UpdateDeviceListViewWrapper(sender as Device, e);
        }

        /// <summary>
        /// Displays the event when its filter is checked, then, whether or not it was shown,
        /// attaches any stored details for this caller to the new call.
        /// </summary>
        public void device_CallReceived(object sender, CallReceivedEventArgs e)
        {
            if (menuEventsCallReceived.Checked)
            {
                //
                // Display the event
                //
                CallEventsListViewEventArgs args = new CallEventsListViewEventArgs(
                    sender as Device,
                    EVENT_NAME_CALL_RECEIVED,
                    e.EventTime,
                    e.CallingDevice.Name,
                    e.CallingDevice.DeviceNumber,
                    string.Empty,
                    e.DialedDigits,
                    string.Empty
                    );
                UpdateCallEventsListViewWrapper(sender as Device, args);
            }

            //
            // Populates the call details
            //
            Device device = sender as Device;
            // The key is built from the calling party's number plus this device's PBX address and
            // ID, so only details stored for that caller at this device are found.
            string key = Utility.MakeCallInfoKey(
                e.CallingDevice.DeviceNumber,
                device.PBXIPAddress,
                device.DeviceID
                );
            // Each stored pair is sent with the call's global ID, then the entry is removed so it
            // is applied to one call only. With no entry for the key, nothing is sent. Removal
            // comes after the loop because the inner map is being enumerated.
            if (CallDetailsMap.ContainsKey(key))
            {
                Dictionary<string, string> map = CallDetailsMap[key];
                foreach (string name in map.Keys)
                {
                    deviceManager.AddCallDetail(e.GlobalCallID, device.PBXIPAddress, device.DeviceID, name, map[name]);
                }
                CallDetailsMap.Remove(key);
            }
        }

        /// <summary>
        /// Shows the ringing party's name and number and the dialed digits; call details are left
        /// untouched by this event.
        /// </summary>
        public void device_CallDelivered(object sender, CallDeliveredEventArgs e)
        {
            if (menuEventsCallDelivered.Checked)
            {
                //
                // Display the event
                //
                CallEventsListViewEventArgs args = new CallEventsListViewEventArgs(
                    sender as Device,
                    EVENT_NAME_CALL_DELIVERED,
                    e.EventTime,
                    e.RingingParty.Name,
                    e.RingingParty.DeviceNumber,
                    string.Empty,
                    e.DialedDigits,
                    string.Empty
                    );
                UpdateCallEventsListViewWrapper(sender as Device, args);
            }
        }

        /// <summary>
        /// Shows the dropped line when its filter is checked, then discards stored call details for
        /// this device whether or not the event was shown.
        /// </summary>
        public void device_DeviceDropped(object sender, DeviceDroppedEventArgs e)
        {
            if (menuEventsCallDeviceDropped.Checked)
            {
                CallEventsListViewEventArgs args = new CallEventsListViewEventArgs(
                    sender as Device,
                    EVENT_NAME_CALL_DEVICE_DROPPED,
                    e.EventTime,
                    string.Empty,
                    e.Line,
                    string.Empty,
                    string.Empty,
                    string.Empty
                    );
                UpdateCallEventsListViewWrapper(sender as Device, args);
            }

            //
            // Removes the call details
            //
            Device device = sender as Device;
            string keyToRemove = null;
            // A key built with an empty number is the common ending of every key for this PBX and
            // device, so EndsWith finds details stored under any caller number for it.
            string substring = Utility.MakeCallInfoKey(string.Empty, device.PBXIPAddress, device.DeviceID);
            // The loop stops at the first match, so at most one entry is removed per event even if
            // several callers have details stored for this device. Removal waits until after the
            // loop because a Dictionary cannot be changed while it is being enumerated.
            foreach (string key in CallDetailsMap.Keys)
            {
                if (key.EndsWith(substring))
                {
                    keyToRemove = key;
                    break;
                }
            }
            if (!string.IsNullOrEmpty(keyToRemove))
                CallDetailsMap.Remove(keyToRemove);
        }

        /// <summary>
        /// Held calls show the line device number and a tooltip such as "Call ID 42" built from the
        /// event's call ID.
        /// </summary>
        public void device_CallHeld(object sender, CallHeldEventArgs e)
        {
            if (menuEventsCallHeld.Checked)
            {
                CallEventsListViewEventArgs args = new CallEventsListViewEventArgs(
                    sender as Device,
                    EVENT_NAME_CALL_HELD,
                    e.EventTime,
                    string.Empty,
                    e.LineDeviceNumber,
                    string.Empty,
                    string.Empty,
                    "Call ID " + e.CallID.ToString()
                    );
                UpdateCallEventsListViewWrapper(sender as Device, args);
            }
        }

        /// <summary>
        /// Diverted, retrieved, originated, transferred, conferenced and established events show
        /// only the device number and change no call details.
        /// </summary>
        public void device_CallDiverted(object sender, CallDivertedEventArgs e)
        {
            if (menuEventsCallDiverted.Checked)
            {
                CallEventsListViewEventArgs args = new CallEventsListViewEventArgs(
                    sender as Device,
                    EVENT_NAME_CALL_DIVERTED,
                    e.EventTime,
                    string.Empty,
                    e.DeviceNumber,
                    string.Empty,
                    string.Empty,
                    string.Empty
                    );
                UpdateCallEventsListViewWrapper(sender as Device, args);
            }
        }

        public void device_CallRetrieved(object sender, CallRetrievedEventArgs e)
        {
            if (menuEventsCallRetrieved.Checked)
            {
                CallEventsListViewEventArgs args = new CallEventsListViewEventArgs(
                    sender as Device,
                    EVENT_NAME_CALL_RETRIEVED,
                    e.EventTime,
                    string.Empty,
                    e.DeviceNumber,
                    string.Empty,
                    string.Empty,
                    string.Empty
                    );
                UpdateCallEventsListViewWrapper(sender as Device, args);
            }
        }

        public void device_CallOriginated(object sender, CallOriginatedEventArgs e)
        {
            if (menuEventsCallOriginated.Checked)
            {
                CallEventsListViewEventArgs args = new CallEventsListViewEventArgs(
                    sender as Device,
                    EVENT_NAME_CALL_ORIGINATED,
                    e.EventTime,
                    string.Empty,
                    e.DeviceNumber,
                    string.Empty,
                    string.Empty,
                    string.Empty
                    );
                UpdateCallEventsListViewWrapper(sender as Device, args);
            }
        }

        /// <summary>
        /// Like the dropped-device handler: displays the event if enabled, then discards at most
        /// one stored detail entry for this device.
        /// </summary>
        public void device_CallCleared(object sender, CallClearedEventArgs e)
        {
            if (menuEventsCallCleared.Checked)
            {
                CallEventsListViewEventArgs args = new CallEventsListViewEventArgs(
                    sender as Device,
                    EVENT_NAME_CALL_CLEARED,
                    e.EventTime,
                    string.Empty,
                    e.Line,
                    string.Empty,
                    string.Empty,
                    string.Empty
                    );
                UpdateCallEventsListViewWrapper(sender as Device, args);
            }

            //
            // Removes the call details
            //
            Device device = sender as Device;
            string keyToRemove = null;
            string substring = Utility.MakeCallInfoKey(string.Empty, device.PBXIPAddress, device.DeviceID);
            foreach (string key in CallDetailsMap.Keys)
            {
                if (key.EndsWith(substring))
                {
                    keyToRemove = key;
                    break;
                }
            }
            if (!string.IsNullOrEmpty(keyToRemove))
                CallDetailsMap.Remove(keyToRemove);
        }

        public void device_CallTransferred(object sender, CallTransferredEventArgs e)
        {
            if (menuEventsCallTransferred.Checked)
            {
                CallEventsListViewEventArgs args = new CallEventsListViewEventArgs(
                    sender as Device,
                    EVENT_NAME_CALL_TRANSFERRED,
                    e.EventTime,
                    string.Empty,
                    e.DeviceNumber,
                    string.Empty,
                    string.Empty,
                    string.Empty
                    );
                UpdateCallEventsListViewWrapper(sender as Device, args);
            }
        }

        public void device_CallConferenced(object sender, CallConferencedEventArgs e)
        {
            if (menuEventsCallConferenced.Checked)
            {
                CallEventsListViewEventArgs args = new CallEventsListViewEventArgs(
                    sender as Device,
                    EVENT_NAME_CALL_CONFERENCED,
                    e.EventTime,
                    string.Empty,
                    e.DeviceNumber,
                    string.Empty,
                    string.Empty,
                    string.Empty
                    );
                UpdateCallEventsListViewWrapper(sender as Device, args);
            }
        }

        /// <summary>
        /// Failed calls also discard stored call details for this device, using the same suffix
        /// match as the cleared and dropped handlers.
        /// </summary>
        public void device_CallFailed(object sender, CallFailedEventArgs e)
        {
            if (menuEventsCallFailed.Checked)
            {
                CallEventsListViewEventArgs args = new CallEventsListViewEventArgs(
                    sender as Device,
                    EVENT_NAME_CALL_FAILED,
                    e.EventTime,
                    string.Empty,
                    e.DeviceNumber,
                    string.Empty,
                    string.Empty,
                    string.Empty
                    );
                UpdateCallEventsListViewWrapper(sender as Device, args);
            }

            //
            // Removes the call details
            //
            Device device = sender as Device;
            string keyToRemove = null;
            string substring = Utility.MakeCallInfoKey(string.Empty, device.PBXIPAddress, device.DeviceID);
            foreach (string key in CallDetailsMap.Keys)
            {
                if (key.EndsWith(substring))
                {
                    keyToRemove = key;
                    break;
                }
            }
            if (!string.IsNullOrEmpty(keyToRemove))
                CallDetailsMap.Remove(keyToRemove);
        }

        public void device_CallEstablished(object sender, CallEstablishedEventArgs e)
        {
            if (menuEventsCallEstablished.Checked)
            {
                CallEventsListViewEventArgs args = new CallEventsListViewEventArgs(
                    sender as Device,
                    EVENT_NAME_CALL_ESTABLISHED,
                    e.EventTime,
                    string.Empty,
                    e.DeviceNumber,
                    string.Empty,
                    string.Empty,
                    string.Empty
                    );
                UpdateCallEventsListViewWrapper(sender as Device, args);
            }
        }

        //
        // Displays a Login dialog, then attempts a connection with the specified credentials.
        //
        public void Connect()
        {
            // Saved login values are loaded first so the dialog opens prefilled.
            string savedAddress;
            string savedPort;
            string savedUsername;
            string savedPassword;
            Utility.LoadLoginValues(out savedAddress, out savedPort, out savedUsername, out savedPassword);

            Login login = new Login(savedAddress, savedPort, savedUsername, savedPassword);
            // Any dialog result other than OK returns before the cursor, the signal or the
            // connection are touched.
            if (login.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Refresh repaints the window after the dialog closes, before the blocking connect
                // and wait.
                Refresh();

                deviceManager.ConnectTimeout = login.Timeout;
                // Reset before connecting, so a signal left from an earlier connection cannot
                // satisfy the wait below and let devices load before this connection's
                // configuration.
                configurationSignal.Reset();
                // With Windows identity no username or password is passed to the server.
                if (login.UseWindowsIdentity)
                {
                    deviceManager.Connect(login.ServerAddress, login.ServerPort);
                }
                else
                {
                    deviceManager.Connect(login.ServerAddress, login.ServerPort, login.Username, login.Password);
                }

                // If Connect returns without an exception but the manager is still not connected,
                // nothing more happens and the status bar is not changed.
                if (deviceManager.IsConnected)
                {
                    // Login values are saved or cleared, and devices autoloaded, only after
                    // configuration has loaded; on a timeout the new connection is closed again
                    // and the reason shown.
                    if (WaitForConfigurationLoad())
                    {
                        // Save login values
                        if (login.RememberLoginValues)
                            Utility.SaveLoginValues(login.ServerAddress, login.ServerPort.ToString(), login.Username, login.Password);
                        else
                            Utility.ClearLoginValues();

                        // Load the devices
                        AutoLoadDevices();

                        // Set UI
                        SetConnectionMessage(deviceManager.ConnectionState.ToString());
                        SetCaptionMessage();
                        SetStatusMessage(null);
                    }
                    else
                    {
                        Disconnect();
                        SetStatusMessage("configuration load failed or timed out");
                    }
                }
            }
            catch (CallControlException cce)
            {
                // Both catch branches only report to the status bar; the finally block restores
                // the cursor in every case.
                SetStatusMessage("CallControlException: " + cce.Message);
            }
            catch (Exception ex)
            {
                SetStatusMessage("Exception: " + ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds the device list from a text file of PBX address, device ID and type, one device
        /// per line, then hands the devices to RetrieveDevices.
        /// </summary>
        private void AutoLoadDevices()
        {
            string text = "autoload.txt";
            // A first command-line argument replaces the default file name; a relative name is
            // resolved against the working directory.
            if (args.Length > 0)
                text = args[0];

            // A missing file is not an error: current devices stay, and no message is shown.
            if (!System.IO.File.Exists(text))
                return;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Devices are released before the file is read. If reading or parsing then fails,
                // no device from the file is retrieved, while the list view still holds its
                // earlier rows.
                deviceManager.ReleaseAllDevices();
                string[] lines = System.IO.File.ReadAllLines(text);
                List<Device> devices = new List<Device>();
                foreach (String line in lines)
                {
                    // Each line is split on commas without trimming. Lines with fewer than three
                    // fields, blank lines included, are skipped, and fields past the third are
                    // ignored. Example: "P,1001,extension" gives PBX address P, ID 1001 and type
                    // text "extension", which must name a DeviceType member in any letter case.
                    string[] tokens = line.Split(',');
                    if (tokens.Length >= 3)
                    {
                        string pbxIPAddress = tokens[0];
                        string deviceID = tokens[1];
                        // An unknown type name throws, and the catch below then ends the whole
                        // load, not just this line.
                        DeviceType deviceType = (DeviceType)Enum.Parse(typeof(DeviceType), tokens[2], true);
                        devices.Add(deviceManager.GetDevice(deviceID, pbxIPAddress, deviceType));
                    }
                }
                
                // An empty file, or one where every line is skipped, retrieves nothing and leaves
                // the list as it was.
                if (devices.Count > 0)
                    RetrieveDevices(devices);
                
                SetStatusMessage(null);
            }
            catch (Exception ex)
            {
                // The message is shown and the exception also logged through the toolkit's
                // Utility, not the local one.
                SetStatusMessage(ex.Message);
                jaltaRen.CallControl.Toolkit.Utility.LogException(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Blocks the calling thread for up to Global.ConfigurationLoadTimeout seconds and returns
        /// true only if ConfigurationLoaded set the signal within that time.
        /// </summary>
        private bool WaitForConfigurationLoad()
        {
            SetStatusMessage(string.Format("loading configuration ({0} second timeout)", Global.ConfigurationLoadTimeout));
            return configurationSignal.WaitOne(TimeSpan.FromSeconds(Global.ConfigurationLoadTimeout));
        }

        // Disconnects from the CCToolkit server.
        public void Disconnect()
        {
            // The device list is cleared only after deviceManager.Disconnect returns; if it
            // throws, the rows stay and the exception text goes to the status bar.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Refresh();

                // Disconnect from the CCToolkit server
                deviceManager.Disconnect();

                // Clears the device list
                devicesListView.Items.Clear();
            }
            catch (Exception ex)
            {
                SetStatusMessage("Exception: " + ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Rows are filled before any handler is attached or monitor requested, so the first state
        /// or control-status event for a device can find its row by name. Each device then gets
        /// both handlers and a Realtime monitor request. On any failure the list is cleared and the
        /// message shown; handlers already attached to earlier devices stay attached.
        /// </summary>
        public void RetrieveDevices(List<Device> devices)
        {
            try
            {
                // Populate the device list
                UpdateDevicesListView(devices);

                // Register callbacks and monitor the devices
                foreach (Device device in devices)
                {
                    device.DeviceStateChanged += device_DeviceStateChanged;
                    device.DeviceControlStatus += device_DeviceControlStatus;
                    // A DeviceControlStatus event for a SetMonitor or RemoveMonitor command is
                    // what refreshes the Monitors Set column of the row.
                    device.SetMonitor(MonitorTypes.Realtime);
                }
            }
            catch (ConfigurationException cex)
            {
                devicesListView.Items.Clear();
                SetStatusMessage(string.Format("Cannot retrieve configuration data [{0}]", cex.Message));
            }
            catch (CallControlException cce)
            {
                devicesListView.Items.Clear();
                // The toolkit error code is appended in brackets after the message, e.g. "message
                // [code]".
                SetStatusMessage(string.Format("{0} [{1}]", cce.Message, cce.Code.ToString()));
            }
            catch (Exception ex)
            {
                devicesListView.Items.Clear();
                SetStatusMessage(ex.Message);
            }
        }

        /// <summary>
        /// Returns true when the action was carried out, or, for the Can predicates, when it
        /// applies to the device; ForSelectedDevices counts only true results.
        /// </summary>
        public delegate bool ActionDelegate(Device device, ListViewItem item);

        /// <summary>
        /// Runs one action over the selected rows, binds the errors from that run to the errors
        /// grid and reports how many devices succeeded.
        /// </summary>
        public void PerformActionOnSelectedDevices(ActionDelegate action, string description)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Cleared first so the errors shown belong to this run only.
                deviceExceptions.Clear();

                int processed = ForSelectedDevices(action, description);

                // A fresh BindingSource is bound each time; both views are then refreshed so row
                // text written during the run appears at once.
                bindingSource = new BindingSource();
                bindingSource.DataSource = deviceExceptions;
                deviceErrorsGridView.DataSource = bindingSource;
                deviceErrorsGridView.Refresh();

                devicesListView.Refresh();

                // Example: Login on three selected rows where one throws gives "Login performed
                // for 2 devices", with the failure listed in the errors grid.
                SetStatusMessage(string.Format("{0} performed for {1} devices", description, processed));
            }
            catch (Exception ex)
            {
                SetStatusMessage(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Overload used by the menu-opening predicates: with no description, no row text is
        /// changed and only the count matters.
        /// </summary>
        public int ForSelectedDevices(ActionDelegate action)
        {
            return ForSelectedDevices(action, null);
        }

        /// <summary>
        /// Returns how many selected rows produced a Device for which the action returned true;
        /// exceptions are collected per row instead of ending the loop.
        /// </summary>
        public int ForSelectedDevices(ActionDelegate action, string description)
        {
            Device device = null;
            string deviceID = string.Empty;
            string pbxIPAddress = string.Empty;
            DeviceType deviceType;
            int numDevices = 0;

            // When not connected it returns 0 at once, which disables every action item in the
            // opening menus.
            if (!deviceManager.IsConnected)
                return numDevices;

            foreach (ListViewItem item in devicesListView.SelectedItems)
            {
                try
                {
                    // Retrieve an agent or a device, depending on the specification
                    deviceID = item.SubItems[DEVICE_COLUMN_ID].Text;
                    pbxIPAddress = item.SubItems[DEVICE_COLUMN_PBX_ADDRESS].Text;
                    // The type text was written by DeviceType.ToString when the row was built, and
                    // parses back here ignoring case.
                    deviceType = (DeviceType)Enum.Parse(typeof(DeviceType), item.SubItems[DEVICE_COLUMN_TYPE].Text, true);
                    // GetDevice rebuilds the Device from these three column values; a null result
                    // is skipped and not counted.
                    device = deviceManager.GetDevice(deviceID, pbxIPAddress, deviceType);

                    // Invoke the specification
                    if (device != null && action(device, item))
                    {
                        // Only successful actions with a description write the Last Operation,
                        // Status and Reason columns, taken from the device's LastActionStatus and
                        // LastActionReason.
                        numDevices++;

                        // Display the status
                        if (!string.IsNullOrEmpty(description))
                            UpdateDevicesListView(device, description, device.LastActionStatus.ToString(), device.LastActionReason);
                    }
                }
                catch (CallControlException cce)
                {
                    // Each failure is recorded with the ID and PBX address read for that row, and
                    // the loop goes on, so one failing device does not stop the rest. These
                    // records also collect failures from predicates run while menus open.
                    deviceExceptions.Add(new DeviceException(deviceID, pbxIPAddress, cce));
                }
                catch (Exception ex)
                {
                    deviceExceptions.Add(new DeviceException(deviceID, pbxIPAddress, ex));
                }
            }
            // Zero when nothing is selected, when every row failed, or when the action returned
            // false for all.
            return numDevices;
        }

        /// <summary>
        /// BeginInvoke queues the update on the list's owning thread and returns without waiting;
        /// otherwise the update runs directly. Exceptions from scheduling are caught here.
        /// </summary>
        private void UpdateCallEventsListViewWrapper(Device device, CallEventsListViewEventArgs args)
        {
            try
            {
                if (callEventsListView.InvokeRequired)
                    callEventsListView.BeginInvoke(new DeviceEventArgsDelegate(UpdateCallEventsListView), new object[] { device, args });
                else
                    UpdateCallEventsListView(device, args);
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
        }

        /// <summary>
        /// Adds one event row under an hourly group, newest first.
        /// </summary>
        private void UpdateCallEventsListView(Device device, EventArgs e)
        {
            CallEventsListViewEventArgs arg = e as CallEventsListViewEventArgs;
            // Voice devices supply the logged-in agent for the Agent ID column; for other devices
            // it stays empty.
            Voice voice = device as Voice;

            // Display the timestamp in groups of an hour
            string dateTime;
            string time;
            string meridiem;
            DateTime todayDate = DateTime.Now;
            // The group header takes the date from the current clock and the 12-hour hour and
            // AM/PM marker from the event time. An event at 14:25 falls under the current date
            // followed by "02:00 to 02:59 PM".
            dateTime = todayDate.ToString("yyyy/MM/dd");
            time = arg.EventTime.ToString("hh");
            meridiem = arg.EventTime.ToString("tt");
            string groupName = string.Format("{0}   {1}:00 to {1}:59 {2}",
                dateTime,
                time,
                meridiem
                );
            // Groups are looked up by their name, so each hour's group is created once and reused;
            // groups are never removed here.
            if (callEventsListView.Groups[groupName] == null)
            {
                callEventsListView.Groups.Add(
                    new ListViewGroup(
                        groupName,
                        groupName
                        )
                    );
            }

            // Sub-items follow the designer's columns: Event, Time, Device, Agent ID, Name,
            // Number, Collected Digits, DNIS. The time is 12-hour without AM/PM, which the group
            // header carries.
            ListViewItem item = new ListViewItem(
                new string[] {
                    arg.EventName,
                    arg.EventTime.ToString("hh:mm:ss"),
                    device.DeviceID,
                    (voice != null ? voice.LoggedInAs : string.Empty),
                    arg.Name,
                    arg.Number,
                    arg.CollectedDigits,
                    arg.DigitsDialed,
                },
                callEventsListView.Groups[groupName]
                );
            item.ToolTipText = arg.TooltipText;
            // Inserted at index 0 so the newest event sits at the top of the list.
            callEventsListView.Items.Insert(0, item);
        }

        /// <summary>
        /// Same marshaling as the call events wrapper, aimed at the device list.
        /// </summary>
        private void UpdateDeviceListViewWrapper(Device device, EventArgs args)
        {
            try
            {
                if (devicesListView.InvokeRequired)
                    devicesListView.BeginInvoke(new DeviceEventArgsDelegate(UpdateDevicesListView), new object[] { device, args });
                else
                    UpdateDevicesListView(device, args);
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
        }

        /// <summary>
        /// Picks the overload from the runtime type of the args; args of any other type are
        /// ignored. Call notes are unwrapped to their CallNote array first.
        /// </summary>
        private void UpdateDevicesListView(Device device, EventArgs args)
        {
            if (args is DeviceControlStatusEventArgs)
            {
                UpdateDevicesListView(device, args as DeviceControlStatusEventArgs);
            }
            else if (args is DeviceStateChangedEventArgs)
            {
                UpdateDevicesListView(device, args as DeviceStateChangedEventArgs);
            }

            else if (args is CallNotesReceivedEventArgs)
            {
                CallNotesReceivedEventArgs newargs = args as CallNotesReceivedEventArgs;
                UpdateDevicesListView(device, newargs.Notes);
            }
        }

        /// <summary>
        /// Row key: PBX address, device ID and type text joined with "|". Every lookup by name in
        /// the update methods depends on this matching the Name set when rows are built.
        /// </summary>
        private string GetDevicesListViewItemName(Device device)
        {
            return device.PBXIPAddress + "|" + device.DeviceID + "|" + device.DeviceType.ToString();
        }

        /// <summary>
        /// Monitor commands rewrite the Monitors Set column from the device's current monitor
        /// flags; every control status then updates the last operation columns.
        /// </summary>
        private void UpdateDevicesListView(Device device, DeviceControlStatusEventArgs args)
        {
            if (args.CommandType == CommandType.SetMonitor ||
                args.CommandType == CommandType.RemoveMonitor)
            {
                string monitors = string.Empty;
                // Example: with both monitors set the column reads "Phone,Realtime"; with only the
                // realtime one, "Realtime"; with none it is emptied.
                if (device.IsMonitorSet(MonitorTypes.Phone))
                {
                    monitors += (monitors.Length > 0 ? "," : string.Empty) + "Phone";
                }
                if (device.IsMonitorSet(MonitorTypes.Realtime))
                {
                    monitors += (monitors.Length > 0 ? "," : string.Empty) + "Realtime";
                }

                // Items[name] returns null for a device without a row, for example after
                // Disconnect cleared the list, and the column is then left alone.
                ListViewItem item = devicesListView.Items[GetDevicesListViewItemName(device)];
                if (item != null)
                    item.SubItems[DEVICE_COLUMN_MONITORS_SET].Text = monitors;
            }

            // Every control status, not only monitor commands, lands in the Last Operation, Status
            // and Reason columns as its command type, status and reason text.
            UpdateDevicesListView(device, args.CommandType.ToString(), args.Status.ToString(), args.Reason);
        }

        /// <summary>
        /// Writes the three last-operation columns of the device's row; does nothing when the
        /// device has no row.
        /// </summary>
        private void UpdateDevicesListView(Device device, string operation, string status, string reason)
        {
            ListViewItem item = devicesListView.Items[GetDevicesListViewItemName(device)];
            if (item == null)
                return;

            item.SubItems[DEVICE_COLUMN_LAST_OPERATION].Text = operation;
            item.SubItems[DEVICE_COLUMN_LAST_STATUS].Text = status;
            item.SubItems[DEVICE_COLUMN_LAST_REASON].Text = reason;
        }

        /// <summary>
        /// Sets the row's icon and tooltip from the new state.
        /// </summary>
        private void UpdateDevicesListView(Device device, DeviceStateChangedEventArgs args)
        {
            ListViewItem item = devicesListView.Items[GetDevicesListViewItemName(device)];
            if (item == null)
                return;

            // The state's enum name is the image key. Both image lists hold the same keys at the
            // same indexes, so an index found in the small list is right in every view.
            string imageKey = args.State.ToString();

            // For names starting with QUEUE_ the index comes from the numeric state: -1 stays -1,
            // which shows no image, and any other value has 1000 subtracted, so a state of 1003
            // shows image 3.
            if (imageKey.StartsWith("QUEUE_"))
            {
                // Handle the negative value say in the case of -1
                item.ImageIndex = ((int)args.State == -1 ? (int)args.State : ((int)args.State - 1000));
            }
            else
            {
                // IndexOfKey returns -1 for a name not in the list, which shows no image.
                item.ImageIndex = smallImageList.Images.IndexOfKey(imageKey);
            }
            // The tooltip names the state and when it started; a voice event flagged IsExternal
            // adds a second line saying the device is logged in externally.
            item.ToolTipText = string.Format("{0} state started at {1}",
                args.State,
                args.EventStarted
                );
            VoiceStateChangedEventArgs voiceArgs = args as VoiceStateChangedEventArgs;
            if (voiceArgs != null && voiceArgs.IsExternal)
            {
                item.ToolTipText += Environment.NewLine + "This device is logged in externally";
            }
        }

        /// <summary>
        /// Replaces the device row's tooltip with its call notes.
        /// </summary>
        private void UpdateDevicesListView(Device device, CallNote[] notes)
        {
            ListViewItem item = devicesListView.Items[GetDevicesListViewItemName(device)];
            if (item == null)
                return;

            string tooltip = string.Empty;
            // Each note becomes one line "CreatedBy; TimeCreated; Text", lines joined with
            // newlines; an empty array leaves the tooltip as "No call notes".
            foreach (CallNote note in notes)
            {
                if (!string.IsNullOrEmpty(tooltip))
                    tooltip += Environment.NewLine;
                tooltip += note.CreatedBy + "; " + note.TimeCreated + "; " + note.Text;
            }
            if (string.IsNullOrEmpty(tooltip))
                tooltip = "No call notes";
            item.ToolTipText = tooltip;
        }

        /// <summary>
        /// Replaces all rows with the given devices, grouped by PBX name, and reports the count.
        /// </summary>
        private void UpdateDevicesListView(List<Device> devices)
        {
            // Rows are cleared but groups are not, so groups from earlier retrievals remain in the
            // collection.
            devicesListView.Items.Clear();
            foreach (Device device in devices)
            {
                // Groups are keyed and titled by PBX name, so rows are grouped per PBX.
                if (devicesListView.Groups[device.PBXName] == null)
                {
                    devicesListView.Groups.Add(
                        new ListViewGroup(
                            device.PBXName,
                            device.PBXName
                            )
                        );
                }
                // The last four columns start empty; monitor, control-status and action updates
                // fill them later.
                ListViewItem item = new ListViewItem(
                    new string[] {
                        device.Name,
                        device.DeviceID,
                        device.DeviceType.ToString(),
                        device.PBXIPAddress,
                        string.Empty,
                        string.Empty,
                        string.Empty,
                        string.Empty
                    },
                    devicesListView.Groups[device.PBXName]
                    );
                // The row's Name is the lookup key used by every later update for this device.
                item.Name = GetDevicesListViewItemName(device);
                devicesListView.Items.Add(item);
            }
            SetStatusMessage(string.Format("Retrieved {0} devices", devices.Count));
        }

        /// <summary>
        /// Clicking the column already sorted flips the direction; any other column sorts
        /// ascending. Example: two clicks on Name give ascending then descending; a click on Type
        /// then gives ascending. Assigning ListViewItemSorter re-sorts the list at once.
        /// </summary>
        private void devicesListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListViewSorter previousSorter = devicesListView.ListViewItemSorter as ListViewSorter;
            bool ascending = (previousSorter != null && previousSorter.Column == e.Column ? !previousSorter.Ascending : true);
            devicesListView.ListViewItemSorter = new ListViewSorter(e.Column, ascending);
        }

        // Displays a message in the main window's status bar.
        private void SetStatusMessage(string message)
        {
            MethodInvoker action = null;

            // Off the UI thread this queues a call to itself through BeginInvoke and returns, so
            // the text changes later; on the UI thread a null message clears the label.
            if (this.InvokeRequired)
            {
                if (action == null)
                    action = delegate { SetStatusMessage(message); };
                this.BeginInvoke(action);
            }
            else
            {
                statusMessage.Text = (message ?? string.Empty);
            }
        }

        // Displays a message in the main window's status bar.
        private void SetConnectionMessage(string message)
        {
            MethodInvoker action = null;

            // Same marshaling as SetStatusMessage; here the message goes to the connection label
            // without a null check.
            if (this.InvokeRequired)
            {
                if (action == null)
                    action = delegate { SetConnectionMessage(message); };
                this.BeginInvoke(action);
            }
            else
            {
                statusConnectionState.Text = message;
            }
        }

        // Displays the connected address in the main window's caption.
        private void SetCaptionMessage()
        {
            MethodInvoker action = null;

            // Same marshaling; the caption is "Device Monitor" followed by the connected address.
            if (this.InvokeRequired)
            {
                if (action == null)
                    action = delegate { SetCaptionMessage(); };
                this.BeginInvoke(action);
            }
            else
            {
                // ConnectedAddress is read when this runs on the UI thread, not when a call from
                // another thread was queued.
                Text = string.Format("Device Monitor {0}", deviceManager.ConnectedAddress);
            }
        }

        // Initiates a connection with the CCToolkit Server.
        private void menuFileConnect_Click(object sender, EventArgs e)
        {
            Connect();
        }

        // Disconnects from the CCToolkit Server.
        private void menuFileDisconnect_Click(object sender, EventArgs e)
        {
            Disconnect();
        }

        private void menuFileExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Current devices are released first. The retrieval call runs before RetrieveDevices is
        /// entered, so an exception from it is outside RetrieveDevices' catch blocks; only the
        /// cursor reset in finally runs.
        /// </summary>
        private void menuDevicesRetrieveAgentsForCurrentLogin_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                deviceManager.ReleaseAllDevices();
                // Agents are looked up by the username used for the current connection.
                RetrieveDevices(deviceManager.GetAgentsByLogin(deviceManager.ConnectedUsername));
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same release-then-retrieve pattern, for the agents of all employees.
        /// </summary>
        private void menuDevicesRetrieveAgentsForAllEmployees_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                deviceManager.ReleaseAllDevices();
                RetrieveDevices(deviceManager.GetAgentsForAllEmployees());
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same pattern, retrieving every device type at once.
        /// </summary>
        private void menuDevicesRetrieveAllDevices_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                deviceManager.ReleaseAllDevices();
                RetrieveDevices(deviceManager.GetAllDevices());
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same pattern for queues; their state icons use the QUEUE_ index rule in the state
        /// update.
        /// </summary>
        private void menuDevicesRetrieveAllQueues_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                deviceManager.ReleaseAllDevices();
                RetrieveDevices(deviceManager.GetAllQueues());
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same pattern for all agents.
        /// </summary>
        private void menuDevicesRetrieveAllAgents_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                deviceManager.ReleaseAllDevices();
                RetrieveDevices(deviceManager.GetAllAgents());
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same pattern for all extensions.
        /// </summary>
        private void menuDevicesRetrieveAllExtensions_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                deviceManager.ReleaseAllDevices();
                RetrieveDevices(deviceManager.GetAllExtensions());
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Each menu action passes a method from Action that matches ActionDelegate; the
        /// description text becomes the Last Operation column on success and starts the status
        /// message.
        /// </summary>
        private void menuActionsSetAllMonitors_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.SetAllMonitors, "Set monitor");
        }

        private void menuActionsSetPhoneMonitor_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.SetPhoneMonitor, "Set monitor");
        }

        private void menuActionsSetRealtimeMonitor_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.SetRealtimeMonitor, "Set monitor");
        }

        private void menuActionsRemoveAllMonitors_Click(object sender, EventArgs e)
        {
            // The three remove-monitor items share the description "Remove monitor", just as the
            // three set items share "Set monitor".
            PerformActionOnSelectedDevices(Action.RemoveAllMonitors, "Remove monitor");
        }

        private void menuActionsRemovePhoneMonitor_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.RemovePhoneMonitor, "Remove monitor");
        }

        private void menuActionsRemoveRealtimeMonitor_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.RemoveRealtimeMonitor, "Remove monitor");
        }

        /// <summary>
        /// Login and logout reach this point only if the menu enabled them, which needs at least
        /// one selected agent or extension.
        /// </summary>
        private void menuActionsLogin_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.Login, "Login");
        }

        private void menuActionsLogout_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.Logout, "Logout");
        }

        private void menuActionsSetMakeBusy_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.SetMakeBusy, "Set MakeBusy");
        }

        private void menuActionsRemoveMakeBusy_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.RemoveMakeBusy, "Remove MakeBusy");
        }

        private void menuActionsSetDND_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.SetDND, "Set DND");
        }

        private void menuActionsRemoveDND_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.RemoveDND, "Remove DND");
        }

        private void menuActionsCancelWorkTimer_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.CancelWorkTimer, "Cancel Work Timer");
        }

        private void menuActionsCancelReseizeTimer_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.CancelReseizeTimer, "Cancel Reseize Timer");
        }

        /// <summary>
        /// Enabled only while some selected Voice device has a phone monitor set; see CanMakeCall.
        /// </summary>
        private void menuActionsMakeCall_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.MakeCall, "Make Call");
        }

        private void menuActionsAnswerCall_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.AnswerCall, "Answer Call");
        }

        private void menuActionsHoldCall_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.HoldCall, "Hold Call");
        }

        private void menuActionsRetrieveCall_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.RetrieveCall, "Retrieve Call");
        }

        private void menuActionsTransferCall_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.TransferCall, "Transfer Call");
        }

        private void menuActionsConferenceCall_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.ConferenceCall, "Conference Call");
        }

        private void menuActionsClearCall_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.ClearCall, "Clear Call");
        }

        /// <summary>
        /// Notes added here come back as CallNotesReceived events, which rewrite the row tooltip.
        /// </summary>
        private void menuActionsAddCallNotes_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.AddCallNotes, "Add Call Notes");
        }

        private void menuActionsMakeConsultationCall_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.MakeConsultationCall, "Make Consultation Call");
        }

        private void menuActionsTransferConsultationCall_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.TransferConsultationCall, "Transfer Consultation Call");
        }

        private void menuActionsCancelConsultationCall_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.CancelConsultationCall, "Cancel Consultation Call");
        }

        private void menuActionsTradeCall_Click(object sender, EventArgs e)
        {
            PerformActionOnSelectedDevices(Action.TradeCall, "Trade Call");
        }

        private void menuEventsCallCleared_Click(object sender, EventArgs e)
        {

        }

        private void menuEventsCallConferenced_CheckStateChanged(object sender, EventArgs e)
        {

        }

        private void menuEventsCallDelivered_Click(object sender, EventArgs e)
        {

        }

        private void menuEventsCallDeviceDropped_CheckStateChanged(object sender, EventArgs e)
        {

        }

        private void menuEventsCallDiverted_CheckStateChanged(object sender, EventArgs e)
        {

        }

        private void menuEventsCallEstablished_CheckStateChanged(object sender, EventArgs e)
        {

        }

        private void menuEventsCallFailed_CheckStateChanged(object sender, EventArgs e)
        {

        }

        private void menuEventsCallHeld_CheckStateChanged(object sender, EventArgs e)
        {

        }

        private void menuEventsCallInfoReceived_CheckStateChanged(object sender, EventArgs e)
        {

        }

        private void menuEventsCallOriginated_CheckStateChanged(object sender, EventArgs e)
        {

        }

        private void menuEventsCallReceived_Click(object sender, EventArgs e)
        {

        }

        private void menuEventsCallRetrieved_CheckStateChanged(object sender, EventArgs e)
        {

        }

        private void menuEventsCallTransferred_CheckStateChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checks each of the 13 event filters that the device_ handlers read; each change also
        /// raises that item's CheckStateChanged.
        /// </summary>
        private void enableAllEventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            menuEventsCallCleared.Checked = true;
            menuEventsCallConferenced.Checked = true;
            menuEventsCallDelivered.Checked = true;
            menuEventsCallDeviceDropped.Checked = true;
            menuEventsCallDiverted.Checked = true;
            menuEventsCallEstablished.Checked = true;
            menuEventsCallFailed.Checked = true;
            menuEventsCallHeld.Checked = true;
            menuEventsCallInfoReceived.Checked = true;
            menuEventsCallOriginated.Checked = true;
            menuEventsCallReceived.Checked = true;
            menuEventsCallRetrieved.Checked = true;
            menuEventsCallTransferred.Checked = true;
        }

        /// <summary>
        /// Unchecks all 13 filters, so the device_ handlers stop adding rows; call details are
        /// still attached and discarded.
        /// </summary>
        private void disableAllEventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            menuEventsCallCleared.Checked = false;
            menuEventsCallConferenced.Checked = false;
            menuEventsCallDelivered.Checked = false;
            menuEventsCallDeviceDropped.Checked = false;
            menuEventsCallDiverted.Checked = false;
            menuEventsCallEstablished.Checked = false;
            menuEventsCallFailed.Checked = false;
            menuEventsCallHeld.Checked = false;
            menuEventsCallInfoReceived.Checked = false;
            menuEventsCallOriginated.Checked = false;
            menuEventsCallReceived.Checked = false;
            menuEventsCallRetrieved.Checked = false;
            menuEventsCallTransferred.Checked = false;
        }

        /// <summary>
        /// If both panes would be hidden, checking the other item raises its own CheckStateChanged,
        /// which shows its pane; so at least one of the two panes stays visible.
        /// </summary>
        private void menuViewDevices_CheckStateChanged(object sender, EventArgs e)
        {
            // Ensure either devices or events is checked
            if (!menuViewDevices.Checked && !menuViewCallEvents.Checked)
                menuViewCallEvents.Checked = true;

            devicesAndCallsSplitContainer.Panel1Collapsed = !menuViewDevices.Checked;
        }

        private void menuViewCallEvents_CheckStateChanged(object sender, EventArgs e)
        {
            // Ensure either devices or events is checked
            if (!menuViewDevices.Checked && !menuViewCallEvents.Checked)
                menuViewDevices.Checked = true;

            devicesAndCallsSplitContainer.Panel2Collapsed = !menuViewCallEvents.Checked;
        }

        /// <summary>
        /// The errors pane starts collapsed and this item starts unchecked, matching the designer
        /// settings.
        /// </summary>
        private void menuViewErrors_CheckStateChanged(object sender, EventArgs e)
        {
            mainSplitContainer.Panel2Collapsed = !menuViewErrors.Checked;
        }

        /// <summary>
        /// These four items lack CheckOnClick, so each handler sets all four checks itself to keep
        /// exactly one marked.
        /// </summary>
        private void menuViewLargeIcons_Click(object sender, EventArgs e)
        {
            menuViewLargeIcons.Checked = true;
            menuViewSmallIcons.Checked = false;
            menuViewList.Checked = false;
            menuViewDetails.Checked = false;
            devicesListView.View = View.LargeIcon;
        }

        private void menuViewSmallIcons_Click(object sender, EventArgs e)
        {
            menuViewLargeIcons.Checked = false;
            menuViewSmallIcons.Checked = true;
            menuViewList.Checked = false;
            menuViewDetails.Checked = false;
            devicesListView.View = View.SmallIcon;
        }

        private void menuViewList_Click(object sender, EventArgs e)
        {
            menuViewLargeIcons.Checked = false;
            menuViewSmallIcons.Checked = false;
            menuViewList.Checked = true;
            menuViewDetails.Checked = false;
            devicesListView.View = View.List;
        }

        private void menuViewDetails_Click(object sender, EventArgs e)
        {
            menuViewLargeIcons.Checked = false;
            menuViewSmallIcons.Checked = false;
            menuViewList.Checked = false;
            menuViewDetails.Checked = true;
            devicesListView.View = View.Details;
        }

        private void menuHelpAbout_Click(object sender, EventArgs e)
        {
            AboutBox about = new AboutBox();
            about.ShowDialog();
        }

        private void menuFile_DropDownOpening(object sender, EventArgs e)
        {
            // The items are found by the Name set in the designer; a renamed item makes the lookup
            // return null and the assignment throw.
            ToolStripMenuItem sender1 = (sender as ToolStripMenuItem);

            // Connect is enabled only while disconnected, and Disconnect only while connected.
            sender1.DropDownItems["menuFileConnect"].Enabled = !deviceManager.IsConnected;
            sender1.DropDownItems["menuFileDisconnect"].Enabled = deviceManager.IsConnected;
        }

        private void menuDevices_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripMenuItem sender1 = (sender as ToolStripMenuItem);

            // Every retrieval item needs a live connection.
            sender1.DropDownItems["menuDevicesRetrieveAgentsForCurrentLogin"].Enabled = deviceManager.IsConnected;
            sender1.DropDownItems["menuDevicesRetrieveAgentsForAllEmployees"].Enabled = deviceManager.IsConnected;
            sender1.DropDownItems["menuDevicesRetrieveAllDevices"].Enabled = deviceManager.IsConnected;
            sender1.DropDownItems["menuDevicesRetrieveAllAgents"].Enabled = deviceManager.IsConnected;
            sender1.DropDownItems["menuDevicesRetrieveAllExtensions"].Enabled = deviceManager.IsConnected;
            sender1.DropDownItems["menuDevicesRetrieveAllQueues"].Enabled = deviceManager.IsConnected;
        }

        /// <summary>
        /// Each item is enabled when at least one selected row passes its predicate. Every
        /// predicate call walks the whole selection and rebuilds each Device, so opening the menu
        /// costs one GetDevice per selected row per item.
        /// </summary>
        private void menuActions_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripMenuItem sender1 = (sender as ToolStripMenuItem);

            sender1.DropDownItems["menuActionsLogin"].Enabled               = (this.ForSelectedDevices(CanLogin) > 0);
            sender1.DropDownItems["menuActionsLogout"].Enabled              = (this.ForSelectedDevices(CanLogout) > 0);
            sender1.DropDownItems["menuActionsSetMakeBusy"].Enabled         = (this.ForSelectedDevices(CanSetMakeBusy) > 0);
            sender1.DropDownItems["menuActionsRemoveMakeBusy"].Enabled      = (this.ForSelectedDevices(CanRemoveMakeBusy) > 0);
            sender1.DropDownItems["menuActionsSetDND"].Enabled              = (this.ForSelectedDevices(CanSetDND) > 0);
            sender1.DropDownItems["menuActionsRemoveDND"].Enabled           = (this.ForSelectedDevices(CanRemoveDND) > 0);
            sender1.DropDownItems["menuActionsCancelWorkTimer"].Enabled     = (this.ForSelectedDevices(CanCancelWorkTimer) > 0);
            sender1.DropDownItems["menuActionsCancelReseizeTimer"].Enabled  = (this.ForSelectedDevices(CanCancelReseizeTimer) > 0);
            sender1.DropDownItems["menuActionsMakeCall"].Enabled            = (this.ForSelectedDevices(CanMakeCall) > 0);
            sender1.DropDownItems["menuActionsAnswerCall"].Enabled          = (this.ForSelectedDevices(CanAnswerCall) > 0);
            sender1.DropDownItems["menuActionsHoldCall"].Enabled            = (this.ForSelectedDevices(CanHoldCall) > 0);
            sender1.DropDownItems["menuActionsRetrieveCall"].Enabled        = (this.ForSelectedDevices(CanRetrieveCall) > 0);
            sender1.DropDownItems["menuActionsTransferCall"].Enabled        = (this.ForSelectedDevices(CanTransferCall) > 0);
            sender1.DropDownItems["menuActionsConferenceCall"].Enabled      = (this.ForSelectedDevices(CanConferenceCall) > 0);
            sender1.DropDownItems["menuActionsClearCall"].Enabled           = (this.ForSelectedDevices(CanClearCall) > 0);
            sender1.DropDownItems["menuActionsMakeConsultationCall"].Enabled = (this.ForSelectedDevices(CanMakeConsultationCall) > 0);
            sender1.DropDownItems["menuActionsTransferConsultationCall"].Enabled = (this.ForSelectedDevices(CanTransferConsultationCall) > 0);
            sender1.DropDownItems["menuActionsCancelConsultationCall"].Enabled = (this.ForSelectedDevices(CanCancelConsultationCall) > 0);
            sender1.DropDownItems["menuActionsTradeCall"].Enabled = (this.ForSelectedDevices(CanTradeCall) > 0);
            sender1.DropDownItems["menuActionsAddCallNotes"].Enabled        = (this.ForSelectedDevices(CanAddCallNotes) > 0);
        }

        /// <summary>
        /// Sub-menu items are checked separately, when the sub-menu itself opens.
        /// </summary>
        private void menuActionsSetMonitor_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripMenuItem sender1 = (sender as ToolStripMenuItem);

            sender1.DropDownItems["menuActionsSetPhoneMonitor"].Enabled     = (this.ForSelectedDevices(CanSetPhoneMonitor) > 0);
            sender1.DropDownItems["menuActionsSetRealtimeMonitor"].Enabled  = (this.ForSelectedDevices(CanSetRealtimeMonitor) > 0);
            sender1.DropDownItems["menuActionsSetAllMonitors"].Enabled      = (this.ForSelectedDevices(CanSetAllMonitors) > 0);
        }

        /// <summary>
        /// Remove items are enabled only for monitors currently set on some selected device.
        /// </summary>
        private void menuActionsRemoveMonitor_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripMenuItem sender1 = (sender as ToolStripMenuItem);

            sender1.DropDownItems["menuActionsRemovePhoneMonitor"].Enabled      = (this.ForSelectedDevices(CanRemovePhoneMonitor) > 0);
            sender1.DropDownItems["menuActionsRemoveRealtimeMonitor"].Enabled   = (this.ForSelectedDevices(CanRemoveRealtimeMonitor) > 0);
            sender1.DropDownItems["menuActionsRemoveAllMonitors"].Enabled       = (this.ForSelectedDevices(CanRemoveAllMonitors) > 0);
        }

        /// <summary>
        /// Same checks as the Actions menu; e.Cancel is never set, so the menu opens even with
        /// every item disabled.
        /// </summary>
        private void devicesContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip sender1 = sender as ContextMenuStrip;

            sender1.Items["contextActionsLogin"].Enabled             = (this.ForSelectedDevices(CanLogin) > 0);
            sender1.Items["contextActionsLogout"].Enabled            = (this.ForSelectedDevices(CanLogout) > 0);
            sender1.Items["contextActionsSetMakeBusy"].Enabled       = (this.ForSelectedDevices(CanSetMakeBusy) > 0);
            sender1.Items["contextActionsRemoveMakeBusy"].Enabled    = (this.ForSelectedDevices(CanRemoveMakeBusy) > 0);
            sender1.Items["contextActionsSetDND"].Enabled            = (this.ForSelectedDevices(CanSetDND) > 0);
            sender1.Items["contextActionsRemoveDND"].Enabled         = (this.ForSelectedDevices(CanRemoveDND) > 0);
            sender1.Items["contextActionsCancelWorkTimer"].Enabled   = (this.ForSelectedDevices(CanCancelWorkTimer) > 0);
            sender1.Items["contextActionsCancelReseizeTimer"].Enabled = (this.ForSelectedDevices(CanCancelReseizeTimer) > 0);
            sender1.Items["contextActionsMakeCall"].Enabled          = (this.ForSelectedDevices(CanMakeCall) > 0);
            sender1.Items["contextActionsAnswerCall"].Enabled        = (this.ForSelectedDevices(CanAnswerCall) > 0);
            sender1.Items["contextActionsHoldCall"].Enabled          = (this.ForSelectedDevices(CanHoldCall) > 0);
            sender1.Items["contextActionsRetrieveCall"].Enabled      = (this.ForSelectedDevices(CanRetrieveCall) > 0);
            sender1.Items["contextActionsTransferCall"].Enabled      = (this.ForSelectedDevices(CanTransferCall) > 0);
            sender1.Items["contextActionsConferenceCall"].Enabled    = (this.ForSelectedDevices(CanConferenceCall) > 0);
            sender1.Items["contextActionsClearCall"].Enabled         = (this.ForSelectedDevices(CanClearCall) > 0);
            sender1.Items["contextActionsMakeConsultationCall"].Enabled = (this.ForSelectedDevices(CanMakeConsultationCall) > 0);
            sender1.Items["contextActionsTransferConsultationCall"].Enabled = (this.ForSelectedDevices(CanTransferConsultationCall) > 0);
            sender1.Items["contextActionsCancelConsultationCall"].Enabled = (this.ForSelectedDevices(CanCancelConsultationCall) > 0);
            sender1.Items["contextActionsTradeCall"].Enabled = (this.ForSelectedDevices(CanTradeCall) > 0);
            sender1.Items["contextActionsAddCallNotes"].Enabled      = (this.ForSelectedDevices(CanAddCallNotes) > 0);
        }

        /// <summary>
        /// Same predicates as the Actions set-monitor sub-menu, under the context menu's item
        /// names.
        /// </summary>
        private void contextActionsSetMonitor_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripMenuItem sender1 = (sender as ToolStripMenuItem);

            sender1.DropDownItems["contextActionsSetPhoneMonitor"].Enabled          = (this.ForSelectedDevices(CanSetPhoneMonitor) > 0);
            sender1.DropDownItems["contextActionsSetRealtimeMonitor"].Enabled       = (this.ForSelectedDevices(CanSetRealtimeMonitor) > 0);
            sender1.DropDownItems["contextActionsSetAllMonitors"].Enabled           = (this.ForSelectedDevices(CanSetAllMonitors) > 0);
        }

        /// <summary>
        /// Same predicates as the Actions remove-monitor sub-menu.
        /// </summary>
        private void contextActionsRemoveMonitor_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripMenuItem sender1 = (sender as ToolStripMenuItem);
            
            sender1.DropDownItems["contextActionsRemovePhoneMonitor"].Enabled       = (this.ForSelectedDevices(CanRemovePhoneMonitor) > 0);
            sender1.DropDownItems["contextActionsRemoveRealtimeMonitor"].Enabled    = (this.ForSelectedDevices(CanRemoveRealtimeMonitor) > 0);
            sender1.DropDownItems["contextActionsRemoveAllMonitors"].Enabled        = (this.ForSelectedDevices(CanRemoveAllMonitors) > 0);
        }

        /// <summary>
        /// True if at least one of the two monitor types can be set and is not yet set. Example:
        /// phone set, realtime allowed and unset gives true; both already set gives false.
        /// </summary>
        private bool CanSetAllMonitors(Device device, ListViewItem item)
        {
            return (device.CanSetMonitor(MonitorTypes.Phone) && !device.IsMonitorSet(MonitorTypes.Phone)) ||
                   (device.CanSetMonitor(MonitorTypes.Realtime) && !device.IsMonitorSet(MonitorTypes.Realtime));
        }

        private bool CanSetPhoneMonitor(Device device, ListViewItem item)
        {
            return (device.CanSetMonitor(MonitorTypes.Phone) && !device.IsMonitorSet(MonitorTypes.Phone));
        }

        private bool CanSetRealtimeMonitor(Device device, ListViewItem item)
        {
            return (device.CanSetMonitor(MonitorTypes.Realtime) && !device.IsMonitorSet(MonitorTypes.Realtime));
        }

        /// <summary>
        /// True when either monitor is set, so "All" stays enabled while any monitor remains.
        /// </summary>
        private bool CanRemoveAllMonitors(Device device, ListViewItem item)
        {
            return (device.IsMonitorSet(MonitorTypes.Phone) || device.IsMonitorSet(MonitorTypes.Realtime));
        }

        private bool CanRemovePhoneMonitor(Device device, ListViewItem item)
        {
            return (device.IsMonitorSet(MonitorTypes.Phone));
        }

        private bool CanRemoveRealtimeMonitor(Device device, ListViewItem item)
        {
            return (device.IsMonitorSet(MonitorTypes.Realtime));
        }

        /// <summary>
        /// Login and logout apply to agents and extensions; make-busy and the two timers apply to
        /// agents only; DND also applies to queues.
        /// </summary>
        private bool CanLogin(Device device, ListViewItem item)
        {
            return (device is Agent || device is Extension);
        }

        private bool CanLogout(Device device, ListViewItem item)
        {
            return (device is Agent || device is Extension);
        }

        private bool CanSetMakeBusy(Device device, ListViewItem item)
        {
            return (device is Agent);
        }

        private bool CanRemoveMakeBusy(Device device, ListViewItem item)
        {
            return (device is Agent);
        }

        private bool CanSetDND(Device device, ListViewItem item)
        {
            return (device is Agent || device is Extension || device is Queue);
        }

        private bool CanRemoveDND(Device device, ListViewItem item)
        {
            return (device is Agent || device is Extension || device is Queue);
        }

        private bool CanCancelWorkTimer(Device device, ListViewItem item)
        {
            return (device is Agent);
        }

        private bool CanCancelReseizeTimer(Device device, ListViewItem item)
        {
            return (device is Agent);
        }

        /// <summary>
        /// Make Call needs a Voice device that already has a phone monitor.
        /// </summary>
        private bool CanMakeCall(Device device, ListViewItem item)
        {
            return (device is Voice && device.IsMonitorSet(MonitorTypes.Phone));
        }

        //
        // Can answer if in talk or answer state
        //
        private bool CanAnswerCall(Device device, ListViewItem item)
        {
            // Non-Voice devices give false; Voice devices defer to IsCallAvailable. The same test
            // enables hold, retrieve, transfer, conference, clear, notes, consultation and trade.
            Voice voice = device as Voice;
            return (voice != null ? voice.IsCallAvailable : false);
        }

        private bool CanHoldCall(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            return (voice != null ? voice.IsCallAvailable : false);
        }

        private bool CanRetrieveCall(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            return (voice != null ? voice.IsCallAvailable : false);
        }

        private bool CanTransferCall(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            return (voice != null ? voice.IsCallAvailable : false);
        }

        private bool CanConferenceCall(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            return (voice != null ? voice.IsCallAvailable : false);
        }

        private bool CanClearCall(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            return (voice != null ? voice.IsCallAvailable : false);
        }

        private bool CanAddCallNotes(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            return (voice != null ? voice.IsCallAvailable : false);
        }

        private bool CanTransferConsultationCall(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            return (voice != null ? voice.IsCallAvailable : false);
        }

        private bool CanMakeConsultationCall(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            return (voice != null ? voice.IsCallAvailable : false);
        }

        private bool CanCancelConsultationCall(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            return (voice != null ? voice.IsCallAvailable : false);
        }

        private bool CanTradeCall(Device device, ListViewItem item)
        {
            Voice voice = device as Voice;
            return (voice != null ? voice.IsCallAvailable : false);
        }

        /// <summary>
        /// One pending row of the call events list. Name, Number, CollectedDigits and DigitsDialed
        /// fill the Name, Number, Collected Digits and DNIS columns, and TooltipText becomes the
        /// row tooltip.
        /// </summary>
        private class CallEventsListViewEventArgs : EventArgs
        {
            public Device Device;
            public string EventName;
            public DateTime EventTime;
            public string Name;
            public string Number;
            public string CollectedDigits;
            public string DigitsDialed;
            public string TooltipText;

            public CallEventsListViewEventArgs(Device device, string eventName, DateTime eventTime, string name, string number, string collectedDigits, string digitsDialed, string tooltipText)
            {
                this.Device = device;
                this.EventName = eventName;
                this.EventTime = eventTime;
                this.Name = name;
                this.Number = number;
                this.CollectedDigits = collectedDigits;
                this.DigitsDialed = digitsDialed;
                this.TooltipText = tooltipText;
            }
        }

        /// <summary>
        /// Matches the (Device, EventArgs) update methods, so they can be queued through
        /// BeginInvoke with an object array holding the two arguments.
        /// </summary>
        private delegate void DeviceEventArgsDelegate(Device device, EventArgs args);

    }

}
