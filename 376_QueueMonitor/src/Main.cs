/*
 * Monitors call queues through the shared DeviceManager connection and shows each opened queue as
 * a tab holding two grids: calls waiting and call history. Connecting blocks until the
 * configuration-loaded event sets configurationSignal or a timeout passes, and queues can only be
 * opened after that. Every open queue is tracked in parallel dictionaries keyed by the tab's Name,
 * which is Utility.MakeKey(queue); OpenQueue fills them and CloseQueue empties them. Toolkit
 * events are posted to the UI thread by the wrapper methods, and their handlers update the bound
 * lists and the shared statistics grids. Menu items are enabled each time a menu opens, from the
 * connection state and the selected or right-clicked tab.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Threading;

using jaltaRen.CallControl.Toolkit;
using DeviceMonitor;
using Queue = jaltaRen.CallControl.Toolkit.Queue;
using ConnectionState = jaltaRen.CallControl.Toolkit.ConnectionState;

namespace QueueMonitor
{
    public partial class Main : Form
    {
        /// <summary>
        /// Filled from the command line in the constructor, then overwritten only after a
        /// dialog-driven Connect succeeds.
        /// </summary>
        public string Server { get; set;}
        public int Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Read live from the singleton, so every menu check reflects the toolkit's current state.
        /// </summary>
        public bool IsConnected { get { return deviceManager.IsConnected; } }
        public int MonitoredQueueCount { get { return queues.Count; } }
        /// <summary>
        /// Never returns null, so callers can read Count directly.
        /// </summary>
        public BindingList<Call> CallsInCurrentQueue 
        {
            get
            {
                // Without a selected tab, or before the tab's list is registered, the result is a
                // fresh empty list that is not stored, so anything added to it is lost.
                if (selectedTabPageKey != null && callsInQueueData.ContainsKey(selectedTabPageKey))
                {
                    return callsInQueueData[selectedTabPageKey];
                }
                return new BindingList<Call>();
            }
        }
        /// <summary>
        /// Set by tabControl_Selected; it is null when no tab is selected. QueueNow and QueueTotals
        /// events only rebind the grids when their key equals this value.
        /// </summary>
        private string selectedTabPageKey;
        private DeviceManager deviceManager = DeviceManager.Instance;
        /// <summary>
        /// ConfigurationLoaded sets this event and WaitForConfigurationLoad waits on it.
        /// Connect(Login) resets it first so that a signal left over from an earlier connection
        /// cannot end the wait early.
        /// </summary>
        private AutoResetEvent configurationSignal = new AutoResetEvent(false);
        /// <summary>
        /// Every per-queue dictionary below uses the tab Name as its key. A key is present in all
        /// of them from OpenQueue until CloseQueue.
        /// </summary>
        private Dictionary<string, Queue> queues = new Dictionary<string, Queue>();
        private Dictionary<string, DeviceState> queueStates = new Dictionary<string, DeviceState>();
        /// <summary>
        /// Each QueueNow event replaces the whole entry with a new list rather than editing it.
        /// </summary>
        private Dictionary<string, BindingList<PropertyValue<int>>> queueNowData = new Dictionary<string, BindingList<PropertyValue<int>>>();
        private Dictionary<string, BindingList<PropertyValue<int>>> queueTotalsData = new Dictionary<string, BindingList<PropertyValue<int>>>();
        private Dictionary<string, BindingList<Call>> callsInQueueData = new Dictionary<string, BindingList<Call>>();
        private Dictionary<string, BindingList<Call>> callHistoryData = new Dictionary<string, BindingList<Call>>();
        /// <summary>
        /// One binding source per statistics grid is shared by all tabs. Switching tabs swaps its
        /// DataSource.
        /// </summary>
        private BindingSource bindingSourceQueueNow = new BindingSource();
        private BindingSource bindingSourceQueueTotals = new BindingSource();
        private Dictionary<string, DataGridView> callsInQueueGrids = new Dictionary<string, DataGridView>();
        private Dictionary<string, DataGridView> callHistoryGrids = new Dictionary<string, DataGridView>();
        private List<Device> listOfConfiguredQueues = new List<Device>();
        /// <summary>
        /// Shown in the statistics grids for a key with no data, such as String.Empty after the
        /// last tab closes.
        /// </summary>
        private BindingList<PropertyValue<int>> emptyListOfProperties = new BindingList<PropertyValue<int>>();
        /// <summary>
        /// Name of the tab under the last right-click. It keeps that value after the tab closes,
        /// and the context actions then find no queue for it.
        /// </summary>
        private string lastTabPageRightClicked = String.Empty;
        /// <summary>
        /// Maps each MessageType to a pair of caption (First) and body text (Second).
        /// </summary>
        private static Dictionary<int, Pair<String, String>> messages =
            new Dictionary<int, Pair<String, String>>();

        /// <summary>
        /// Holds one entry for each MessageType value, so ShowMessage finds every enum member.
        /// </summary>
        static Main()
        {
            messages.Add((int)MessageType.UnableToConnect, new Pair<String, String>("Unable to connect", "Either the server address or username was not specified."));
            messages.Add((int)MessageType.ConfigurationLoadTimedOut, new Pair<String, String>("Configuration load timeout", "Unable to load configuration data - disconnecting."));
        }

        public Main()
        {
            InitializeComponent();
            // Subscribed before any connection attempt so that a configuration load during the
            // auto-connect below still sets the signal.
            deviceManager.ConfigurationLoaded += new EventHandler<EventArgs>(deviceManager_ConfigurationLoaded);
            deviceManager.ConnectionStateChanged += new EventHandler<ConnectionStateChangedEventArgs>(deviceManager_ConnectionStateChanged);

            // Port 5024 is the default, and /port: can override it. Null server or username leaves
            // the form disconnected.
            this.Server = null;
            this.Port = 5024;
            this.Username = null;
            this.Password = null;
            List<Pair<string, string>> list = ParseCommandLine();
            // Auto-connect runs only when both server and username came from the command line. The
            // password may stay null.
            if (!String.IsNullOrEmpty(Server) && !String.IsNullOrEmpty(Username))
            {
                this.Connect(new Login(Server, Port.ToString(), Username, Password));
            }
            // Runs even when not connected. OpenQueue then returns false for each entry, so the
            // listed queues are skipped without a message.
            OpenListOfQueues(list);

            tabControl.MouseDown += new MouseEventHandler(tabControl_MouseDown);
            tabControl.Selected += new TabControlEventHandler(tabControl_Selected);
            tabControl.ContextMenuStrip = contextMenuQueueControl;
            menuFile.DropDownOpening += new EventHandler(menuFile_DropDownOpening);
            menuActions.DropDownOpening += new EventHandler(menuActions_DropDownOpening);
            contextMenuQueueControl.Opening += new System.ComponentModel.CancelEventHandler(contextMenuQueueControl_Opening);
            contextMenuCallControl.Opening += new System.ComponentModel.CancelEventHandler(contextMenuCallControl_Opening);

            // Binds the statistics grids and sets selectedTabPageKey for the first tab, because
            // the Selected handler was attached only after the queues were opened.
            if (tabControl.TabCount > 0)
            {
                tabControl_Selected(tabControl, new TabControlEventArgs(tabControl.TabPages[0], 0, TabControlAction.Selected));
            }
        }

        /// <summary>
        /// Splits the raw command line on spaces, so a value cannot contain a space. Split(':')[1]
        /// keeps only the text between the first and second colon, so "/password:a:b" yields "a".
        /// </summary>
        private List<Pair<String, String>> ParseCommandLine()
        {
            List<Pair<String, String>> list = new List<Pair<String, String>>();
            String[] items = Environment.CommandLine.Split(' ');
            String[] temps;
            foreach (String item in items)
            {
                if (item.StartsWith("/server:"))
                {
                    Server = item.Split(':')[1];
                }
                else if (item.StartsWith("/port:"))
                {
                    try
                    {
                        // A missing or non-numeric value falls back to 5024 instead of failing
                        // start-up.
                        Port = Convert.ToInt32(item.Split(':')[1]);
                    }
                    catch (Exception)
                    {
                        Port = 5024;
                    }
                }
                else if (item.StartsWith("/username:"))
                {
                    Username = item.Split(':')[1];
                }
                else if (item.StartsWith("/password:"))
                {
                    Password = item.Split(':')[1];
                }
                else if (item.StartsWith("/queue:"))
                {
                    // "/queue:5001/pbx1" becomes the pair ("5001", "pbx1"). An entry without a '/'
                    // is ignored.
                    String param = item.Split(':')[1];
                    temps = param.Split('/');
                    if (temps.Length > 1)
                    {
                        list.Add(new Pair<String, String>(temps[0], temps[1]));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// First is passed as the device id and Second as the PBX address.
        /// </summary>
        private void OpenListOfQueues(List<Pair<string, string>> list)
        {
            foreach (Pair<string, string> queue in list)
            {
                OpenQueue(queue.First, queue.Second);
            }
        }

        /// <summary>
        /// With no open queues the list is left unchanged. Otherwise its contents are replaced by
        /// one (DeviceID, PBXIPAddress) pair per open queue.
        /// </summary>
        private void SaveListOfQueues(List<Pair<string, string>> list)
        {
            if (queues.Count < 1)
            {
                return;
            }
            list.Clear();

            foreach (Queue queue in queues.Values)
            {
                list.Add(new Pair<string, string>(queue.DeviceID, queue.PBXIPAddress));
            }
        }

        private static void ShowMessage(MessageType messageType)
        {
            // The body text is passed as the message and the pair's First as the caption.
            MessageBox.Show(messages[(int)messageType].Second, messages[(int)messageType].First);
        }

        private enum MessageType
        {
            UnableToConnect,
            ConfigurationLoadTimedOut
        }

        #region SetupGUI
        /// <summary>
        /// Items are looked up by the Name strings set in the designer, so renaming a designer item
        /// breaks these lookups.
        /// </summary>
        private void menuFile_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            menu.DropDownItems["menuFileConnect"].Enabled = !IsConnected;
            menu.DropDownItems["menuFileDisconnect"].Enabled = IsConnected;
        }

        /// <summary>
        /// Recomputed each time the menu opens. Remove DND needs state QUEUE_DND and Set DND needs
        /// QUEUE_BASE, so any other state, including UNMONITORED, disables both. The call actions
        /// need at least one waiting call in the selected tab.
        /// </summary>
        private void menuActions_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            menu.DropDownItems["menuActionsOpenQueue"].Enabled = IsConnected;
            menu.DropDownItems["menuActionsCloseQueue"].Enabled = (IsConnected && MonitoredQueueCount > 0);
            menu.DropDownItems["menuActionsRemoveDND"].Enabled = (IsConnected && IsCurrentQueueInState(DeviceState.QUEUE_DND));
            menu.DropDownItems["menuActionsSetDND"].Enabled = (IsConnected && IsCurrentQueueInState(DeviceState.QUEUE_BASE));
            menu.DropDownItems["menuActionsRedirectCall"].Enabled = (IsConnected && CallsInCurrentQueue.Count > 0);
            menu.DropDownItems["menuActionsRemoveCall"].Enabled = (IsConnected && CallsInCurrentQueue.Count > 0);
        }

        /// <summary>
        /// The DND items here check the right-clicked tab rather than the selected one, which
        /// matches the context_ handlers they trigger.
        /// </summary>
        private void contextMenuQueueControl_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMenuStrip menu = sender as ContextMenuStrip;
            menu.Items["contextMenuOpenQueue"].Enabled = IsConnected;
            menu.Items["contextMenuCloseQueue"].Enabled = (IsConnected && MonitoredQueueCount > 0);
            menu.Items["contextMenuRemoveDND"].Enabled = (IsConnected && IsRightClickedQueueInState(DeviceState.QUEUE_DND));
            menu.Items["contextMenuSetDND"].Enabled = (IsConnected && IsRightClickedQueueInState(DeviceState.QUEUE_BASE));
        }

        /// <summary>
        /// Uses the selected tab's waiting calls. The call grid sits inside the selected tab, so
        /// that is the grid being right-clicked.
        /// </summary>
        private void contextMenuCallControl_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMenuStrip menu = sender as ContextMenuStrip;
            menu.Items["contextMenuRedirectCall"].Enabled = (IsConnected && CallsInCurrentQueue.Count > 0);
            menu.Items["contextMenuRemoveCall"].Enabled = (IsConnected && CallsInCurrentQueue.Count > 0);
        }

        /// <summary>
        /// False when the key is unknown, for example after the right-clicked tab was closed.
        /// </summary>
        private bool IsRightClickedQueueInState(DeviceState state)
        {
            return (lastTabPageRightClicked != null && queueStates.ContainsKey(lastTabPageRightClicked) && queueStates[lastTabPageRightClicked] == state);
        }

        /// <summary>
        /// Uses the selected tab's Name as the key into queueStates.
        /// </summary>
        private bool IsCurrentQueueInState(DeviceState state)
        {
            return (tabControl.SelectedTab != null && queueStates.ContainsKey(tabControl.SelectedTab.Name) && queueStates[tabControl.SelectedTab.Name] == state);
        }
        #endregion

        #region MenuActions
        /// <summary>
        /// Prefills the login dialog with saved values. Login values are kept on the form only if
        /// the connection succeeds. With Remember checked they are saved only on success. With it
        /// unchecked, stored values are cleared even when connecting failed.
        /// </summary>
        public void Connect()
        {
            String serverAddress, serverPort, username, password;
            Utility.LoadLoginValues(out serverAddress, out serverPort, out username, out password);
            Login login = new Login(serverAddress, serverPort, username, password);
            if (login.ShowDialog() == DialogResult.OK)
            {
                Connect(login);
                if (IsConnected)
                {
                    Server = login.ServerAddress;
                    Port = login.ServerPort;
                    Username = login.Username;
                    Password = login.Password;
                }
                if (login.RememberLoginValues)
                {
                    if (IsConnected)
                    {
                        Utility.SaveLoginValues(login.ServerAddress, login.ServerPort.ToString(), login.Username, login.Password);
                    }
                }
                else
                {
                    Utility.ClearLoginValues();
                }
            }
        }

        /// <summary>
        /// Does nothing when already connected. The finally block restores the cursor even if the
        /// toolkit throws.
        /// </summary>
        public void Connect(Login login)
        {
            if (IsConnected)
            {
                return;
            }
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Must come before deviceManager.Connect, because the configuration event can fire
                // during that call.
                configurationSignal.Reset();
                deviceManager.Connect(login.ServerAddress, login.ServerPort, login.Username, login.Password);
                if (deviceManager.IsConnected)
                {
                    // Blocks here until configuration arrives or the timeout passes. The queue
                    // list used by the Open Queue dialog is then refreshed from the toolkit.
                    WaitForConfigurationLoad();
                    listOfConfiguredQueues.Clear();
                    listOfConfiguredQueues.AddRange(deviceManager.GetAllQueues());
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// An AutoResetEvent stays set until a wait consumes it, so a load that finishes before
        /// WaitOne starts still returns at once. On timeout the user is told and the connection is
        /// dropped. In both cases the progress label is cleared.
        /// </summary>
        private void WaitForConfigurationLoad()
        {
            SetProgressStatusWrapper(String.Format("loading configuration ({0} second timeout)", Global.ConfigurationLoadTimeout));
            if (!configurationSignal.WaitOne(TimeSpan.FromSeconds(Global.ConfigurationLoadTimeout)))
            {
                ShowMessage(MessageType.ConfigurationLoadTimedOut);
                Disconnect();
            }
            SetProgressStatusWrapper(String.Empty);
        }

        /// <summary>
        /// Closes every queue while the link is still up, so their monitors can be removed, and
        /// then disconnects. The Disconnected event that follows finds no tabs left to close.
        /// </summary>
        public void Disconnect()
        {
            if (!deviceManager.IsConnected)
            {
                return;
            }
            try
            {
                this.Cursor = Cursors.WaitCursor;
                CloseAllQueues();
                deviceManager.Disconnect();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns false when not connected, when the device is not a known queue, or when
        /// monitoring cannot be set. In these cases no tab or dictionary entry is created.
        /// </summary>
        public bool OpenQueue(string id, string pbxIPAddress)
        {
            if (!IsConnected)
            {
                return false;
            }

            Queue queue = deviceManager.GetDevice(id, pbxIPAddress, DeviceType.Queue) as Queue;
            if (queue == null)
            {
                return false;
            }
            // Replaced by the queue's own address, so the grid registrations below use the same
            // key that MakeKey(queue) produces in the event handlers.
            pbxIPAddress = queue.PBXIPAddress;

            // Handlers are attached before SetMonitor so that events raised once monitoring starts
            // have a target.
            queue.DeviceStateChanged += new EventHandler<DeviceStateChangedEventArgs>(queue_DeviceStateChanged);
            queue.QueueNow += new EventHandler<QueueNowEventArgs>(queue_QueueNow);
            queue.QueueTotals += new EventHandler<QueueTotalsEventArgs>(queue_QueueTotals);
            queue.VisualQueueDelta += new EventHandler<VisualQueueDeltaEventArgs>(queue_VisualQueueDelta);
            queue.VisualQueueSnapshot += new EventHandler<VisualQueueSnapshotEventArgs>(queue_VisualQueueSnapshot);

            if (!queue.SetMonitor())
            {
                // A newly created delegate for the same instance method compares equal, so these
                // lines detach the handlers added above and a failed open leaves no subscriptions
                // behind.
                queue.DeviceStateChanged -= new EventHandler<DeviceStateChangedEventArgs>(queue_DeviceStateChanged);
                queue.QueueNow -= new EventHandler<QueueNowEventArgs>(queue_QueueNow);
                queue.QueueTotals -= new EventHandler<QueueTotalsEventArgs>(queue_QueueTotals);
                queue.VisualQueueDelta -= new EventHandler<VisualQueueDeltaEventArgs>(queue_VisualQueueDelta);
                queue.VisualQueueSnapshot -= new EventHandler<VisualQueueSnapshotEventArgs>(queue_VisualQueueSnapshot);
                return false;
            }

            string key = Utility.MakeKey(queue);
            string name = Utility.MakeName(queue);
            // The key becomes the tab's Name. This is how menus, handlers and CloseQueue get from
            // a tab back to its queue.
            tabControl.TabPages.Add(key, name);

            // Creating each grid also registers its BindingList under MakeKey(DeviceID,
            // pbxIPAddress). That key must equal key, and an already-open key makes these Add
            // calls throw, so callers check queues first.
            callsInQueueGrids.Add(key, CreateGridForCallsInQueue(queue.DeviceID, pbxIPAddress));
            callHistoryGrids.Add(key, CreateGridForCallHistory(queue.DeviceID, pbxIPAddress));
            
            TabPage tabPage = tabControl.TabPages[key];

            SplitContainer splitContainer = new SplitContainer();
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Name = "splitContainer";
            splitContainer.Orientation = Orientation.Horizontal;
            // Computed before the container is docked into the tab, so the 75% split uses the
            // control's own initial height, not the tab's.
            splitContainer.SplitterDistance = (int)(splitContainer.Height * 0.75);
            splitContainer.Panel1.Controls.Add(callsInQueueGrids[key]);
            splitContainer.Panel2.Controls.Add(callHistoryGrids[key]);
            // New tabs follow the current View > Show Call History setting. action_ShowCallHistory
            // updates tabs that already exist.
            splitContainer.Panel2Collapsed = !menuViewShowCallHistory.Checked;
            tabPage.Controls.Add(splitContainer);

            queues.Add(key, queue);
            // The state starts as UNMONITORED until the first DeviceStateChanged event arrives.
            // Until then neither Set DND nor Remove DND is enabled.
            queueStates.Add(key, DeviceState.UNMONITORED);

            // The statistics lists start empty and are filled by the first QueueNow and
            // QueueTotals events.
            if (!queueNowData.ContainsKey(key))
            {
                queueNowData.Add(key, new BindingList<PropertyValue<int>>());
            }
            if (!queueTotalsData.ContainsKey(key))
            {
                queueTotalsData.Add(key, new BindingList<PropertyValue<int>>());
            }
            // Called directly for the first tab so that the statistics grids and
            // selectedTabPageKey point at it.
            if (tabControl.TabCount == 1)
            {
                tabControl_Selected(tabControl, new TabControlEventArgs(tabControl.TabPages[0], 0, TabControlAction.Selected));
            }
            return true;
        }

        /// <summary>
        /// Names are copied first because CloseQueue removes pages from the collection that would
        /// otherwise be enumerated.
        /// </summary>
        public void CloseAllQueues()
        {
            List<string> keys = new List<string>();
            foreach (TabPage tabPage in tabControl.TabPages)
            {
                keys.Add(tabPage.Name);
            }

            foreach (string key in keys)
            {
                CloseQueue(key);
            }
        }

        public void CloseQueue(string deviceID, string pbxIPAddress)
        {
            CloseQueue(Utility.MakeKey(deviceID, pbxIPAddress));
        }

        /// <summary>
        /// Returns without effect when no tab is selected or the key is not an open queue.
        /// </summary>
        public void CloseQueue(string key)
        {
            if (tabControl.SelectedTab == null)
            {
                return;
            }
            
            if (!queues.ContainsKey(key))
            {
                return;
            }

            Queue queue = queues[key];
            // The monitor is removed only if still active, for example when the connection was
            // lost first.
            if (queue.IsMonitored)
            {
                queue.RemoveMonitor();
            }

            queue.DeviceStateChanged -= new EventHandler<DeviceStateChangedEventArgs>(queue_DeviceStateChanged);
            queue.QueueNow -= new EventHandler<QueueNowEventArgs>(queue_QueueNow);
            queue.QueueTotals -= new EventHandler<QueueTotalsEventArgs>(queue_QueueTotals);
            queue.VisualQueueDelta -= new EventHandler<VisualQueueDeltaEventArgs>(queue_VisualQueueDelta);
            queue.VisualQueueSnapshot -= new EventHandler<VisualQueueSnapshotEventArgs>(queue_VisualQueueSnapshot);

            TabPage tabPage = tabControl.TabPages[key];
            // Disposing the removed page also disposes the split container and grids that
            // OpenQueue placed on it.
            tabControl.TabPages.RemoveByKey(key);
            if (tabPage != null)
            {
                tabPage.Dispose();
            }
            queues.Remove(key);
            queueStates.Remove(key);

            if (queueNowData.ContainsKey(key))
            {
                queueNowData.Remove(key);
            }
            if (queueTotalsData.ContainsKey(key))
            {
                queueTotalsData.Remove(key);
            }
            if (callsInQueueData.ContainsKey(key))
            {
                callsInQueueData.Remove(key);
            }
            if (callHistoryData.ContainsKey(key))
            {
                callHistoryData.Remove(key);
            }
            if (callsInQueueGrids.ContainsKey(key))
            {
                callsInQueueGrids.Remove(key);
            }
            if (callHistoryGrids.ContainsKey(key))
            {
                callHistoryGrids.Remove(key);
            }
            // When no tab is left selected, both statistics grids are bound to the empty list,
            // because String.Empty is never a key.
            if (tabControl.SelectedTab == null)
            {
                QueueNowWrapper(String.Empty);
                QueueTotalsWrapper(String.Empty);
            }
        }

        /// <summary>
        /// Short-circuits, so the toolkit is called only for a connected, open queue. The new state
        /// shows later through DeviceStateChanged.
        /// </summary>
        public bool RemoveDND(string key)
        {
            return (IsConnected && queues.ContainsKey(key) && queues[key].RemoveDND());
        }

        public bool SetDND(string key)
        {
            return (IsConnected && queues.ContainsKey(key) && queues[key].SetDND());
        }

        /// <summary>
        /// Only the first selected row is redirected. Returns false if nothing is selected or the
        /// row is not bound to a Call.
        /// </summary>
        public bool RedirectCall(string key, string numberToCall)
        {
            if (!IsConnected)
            {
                return false;
            }
            
            if (!queues.ContainsKey(key))
            {
                return false;
            }
            Queue queue = queues[key];

            if (!callsInQueueGrids.ContainsKey(key))
            {
                return false;
            }
            DataGridView grid = callsInQueueGrids[key];

            if (grid.SelectedRows.Count < 1)
            {
                return false;
            }
            Call call = grid.SelectedRows[0].DataBoundItem as Call;
            if (call == null)
            {
                return false;
            }

            return queue.RedirectCall(call.CallID, numberToCall);
        }

        /// <summary>
        /// Every selected row is tried even after a failure. The result is true only when each Call
        /// removal succeeded, and rows without a Call are skipped without affecting it.
        /// </summary>
        public bool RemoveCall(string key)
        {
            if (!IsConnected)
            {
                return false;
            }

            if (!queues.ContainsKey(key))
            {
                return false;
            }
            Queue queue = queues[key];

            if (!callsInQueueGrids.ContainsKey(key))
            {
                return false;
            }
            DataGridView grid = callsInQueueGrids[key];

            if (grid.SelectedRows.Count < 1)
            {
                return false;
            }
            bool result = true;
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                Call call = row.DataBoundItem as Call;
                if (call != null)
                {
                    result &= queue.RemoveCall(call.CallID);
                }
            }
            return result;
        }
        #endregion

        #region TabControlData
        /// <summary>
        /// Registers the new list in callsInQueueData as a side effect, which CloseQueue later
        /// undoes. The grid reads the list through its own BindingSource, so list changes show
        /// without rebinding.
        /// </summary>
        private DataGridView CreateGridForCallsInQueue(string deviceID, string pbxIPAddress)
        {
            DataGridView grid = new DataGridView();
            Utility.SetGridProperties(grid, "gridCallsInQueue", false, true);

            BindingList<Call> dataSource = new BindingList<Call>();
            callsInQueueData.Add(Utility.MakeKey(deviceID, pbxIPAddress), dataSource);
            BindingSource bindingSource = new BindingSource();
            bindingSource.DataSource = dataSource;
            grid.DataSource = bindingSource;

            // The call context menu is attached only to the waiting-calls grid, not to the history
            // grid.
            grid.ContextMenuStrip = contextMenuCallControl;

            return grid;
        }

        /// <summary>
        /// Same registration as the waiting grid, into callHistoryData, and it gets no context
        /// menu.
        /// </summary>
        private DataGridView CreateGridForCallHistory(string deviceID, string pbxIPAddress)
        {
            DataGridView grid = new DataGridView();
            Utility.SetGridProperties(grid, "gridCallHistory", false, true);

            BindingList<Call> dataSource = new BindingList<Call>();
            callHistoryData.Add(Utility.MakeKey(deviceID, pbxIPAddress), dataSource);
            BindingSource bindingSource = new BindingSource();
            bindingSource.DataSource = dataSource;
            grid.DataSource = bindingSource;

            return grid;
        }
        #endregion

        #region StatusBarUpdates
        delegate void SetTextDelegate(String text);

        /// <summary>
        /// The lambda ignores its argument and uses the captured text. Off the UI thread
        /// BeginInvoke only posts the work, so the label changes after this method returns.
        /// </summary>
        public void SetConnectionStatusWrapper(String text)
        {
            SetTextDelegate work = (param0) => { labelConnectionStatus.Text = text; };
            if (this.InvokeRequired)
            {
                this.BeginInvoke(work, new Object[] { text });
            }
            else
            {
                work(text);
            }
        }

        public void SetProgressStatusWrapper(string text)
        {
            // The lambda captures the variable text, so the null-to-empty replacement on the next
            // line is what it sees when it runs.
            SetTextDelegate work = (param0) => { labelProgressStatus.Text = text; };
            text = text ?? String.Empty;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(work, new Object[] { text });
            }
            else
            {
                work(text);
            }
        }

        public void SetCaptionBarTextWrapper(String text) 
        { 
            // Sets the form's caption: the address appears when connected, and the plain title is
            // restored when disconnected.
            SetTextDelegate work = (param0) => { this.Text = text; };
            if (this.InvokeRequired)
            {
                this.BeginInvoke(work, new Object[] { text });
            }
            else
            {
                work(text);
            }
        }
        #endregion

        #region TabControlEventsOfInterest
        delegate void DeviceStateChangedDelegate(object sender, DeviceStateChangedEventArgs eventArgs);

        /// <summary>
        /// Each wrapper below queues its handler on the UI thread when called from another thread,
        /// and otherwise runs it at once. The handlers touch controls and bound lists, so they must
        /// only run on the UI thread.
        /// </summary>
        public void DeviceStateChangedWrapper(object sender, DeviceStateChangedEventArgs eventArgs)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DeviceStateChangedDelegate(DeviceStateChangedHandler), new object[] { sender, eventArgs });
            }
            else 
            {
                DeviceStateChangedHandler(sender, eventArgs);
            }
        }

        delegate void QueueStatisticsDelegate(string key);

        /// <summary>
        /// An empty or unknown key binds the empty property list.
        /// </summary>
        public void QueueNowWrapper(string key)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new QueueStatisticsDelegate(QueueNowHandler), new object[] { key });
            }
            else
            {
                QueueNowHandler(key);
            }
        }

        public void QueueTotalsWrapper(string key)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new QueueStatisticsDelegate(QueueTotalsHandler), new object[] { key });
            }
            else
            {
                QueueTotalsHandler(key);
            }
        }

        delegate void VisualQueueDeltaDelegate(object sender, VisualQueueDeltaEventArgs eventArgs);

        public void VisualQueueDeltaWrapper(object sender, VisualQueueDeltaEventArgs eventArgs)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new VisualQueueDeltaDelegate(VisualQueueDeltaHandler), new object[] { sender, eventArgs });
            }
            else
            {
                VisualQueueDeltaHandler(sender, eventArgs);
            }
        }

        delegate void VisualQueueSnapshotDelegate(object sender, VisualQueueSnapshotEventArgs eventArgs);

        public void VisualQueueSnapshotWrapper(object sender, VisualQueueSnapshotEventArgs eventArgs)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new VisualQueueSnapshotDelegate(VisualQueueSnapshotHandler), new object[] { sender, eventArgs });
            }
            else
            {
                VisualQueueSnapshotHandler(sender, eventArgs);
            }
        }

        private void DeviceStateChangedHandler(object sender, DeviceStateChangedEventArgs eventArgs)
        {
            // Events for a queue that is no longer open leave queueStates unchanged, and no tab
            // matches them.
            string key = Utility.MakeKey(sender as Queue);
            if (queueStates.ContainsKey(key))
            {
                queueStates[key] = eventArgs.State;
            }
            foreach (TabPage tabPage in tabControl.TabPages)
            {
                if (tabPage.Name.Equals(key))
                {
                    // UNMONITORED keeps its own enum value (-1, no image) as the image index. Every
                    // other state has 1000 subtracted to map it onto a slot in smallImageList, so a
                    // new DeviceState value needs an icon at its value minus 1000.
                    tabPage.ImageIndex = (eventArgs.State == DeviceState.UNMONITORED ? (int)eventArgs.State : (int)eventArgs.State - 1000);
                    break;
                }
            }
        }

        private void QueueNowHandler(string key)
        {
            // Replacing DataSource swaps which queue's list the shared grid shows, without copying
            // it.
            bindingSourceQueueNow.DataSource = queueNowData.ContainsKey(key) ? queueNowData[key] : emptyListOfProperties;
            dataGridViewQueueNow.DataSource = bindingSourceQueueNow;
        }

        private void QueueTotalsHandler(string key)
        {
            bindingSourceQueueTotals.DataSource = queueTotalsData.ContainsKey(key) ? queueTotalsData[key] : emptyListOfProperties;
            dataGridViewQueueTotals.DataSource = bindingSourceQueueTotals;
        }

        private void VisualQueueDeltaHandler(object sender, VisualQueueDeltaEventArgs eventArgs)
        {
            Queue queue = sender as Queue;

            // TryGetValue leaves the list null if the key is absent. The lists exist only while
            // the queue's tab is open, because both are added in OpenQueue and removed in CloseQueue.
            BindingList<Call> calls;
            // Every call in a delta is inserted at the top of the history, newest first, so a call
            // appears there once for each delta that reports it.
            callHistoryData.TryGetValue(Utility.MakeKey(queue), out calls);
            if (calls != null)
            {
                foreach (VisualQueueDeltaCall visualQueueDeltaCall in eventArgs.Calls)
                {
                    Call call = new Call(visualQueueDeltaCall);
                    calls.Insert(0, call);
                }
            }

            callsInQueueData.TryGetValue(Utility.MakeKey(queue), out calls);
            if (calls != null)
            {
                int index;
                foreach (VisualQueueDeltaCall visualQueueDeltaCall in eventArgs.Calls)
                {
                    // A call is matched by both CallID and Pkey; a result of -1 means it is not in
                    // the list.
                    index = Utility.FindInListOfCalls(calls, visualQueueDeltaCall.CallID, visualQueueDeltaCall.Pkey);
                    // A non-negative Position means the call is still waiting: an existing row is
                    // replaced, or a new row is appended. A negative Position removes the call if
                    // it is present.
                    if (visualQueueDeltaCall.Position >= 0)
                    {
                        if (index >= 0)
                        {
                            calls[index] = new Call(visualQueueDeltaCall);
                        }
                        else
                        {
                            calls.Add(new Call(visualQueueDeltaCall));
                        }
                    }
                    else
                    {
                        if (index >= 0)
                        {
                            calls.RemoveAt(index);
                        }
                    }

                    // Positions are renumbered from 0 in list order after each delta entry. With
                    // [A,B,C] and B removed, A and C get 0 and 1.
                    int position = 0;
                    foreach (Call call in calls)
                    {
                        call.Position = position++;
                    }
                }
            }
        }

        /// <summary>
        /// A snapshot replaces both lists completely. The history is rebuilt in reverse snapshot
        /// order because each call is inserted at index 0, and the waiting list keeps snapshot
        /// order.
        /// </summary>
        private void VisualQueueSnapshotHandler(object sender, VisualQueueSnapshotEventArgs eventArgs)
        {
            Queue queue = sender as Queue;

            BindingList<Call> calls;
            BindingList<Call> callsCurrentOnly;
            callHistoryData.TryGetValue(Utility.MakeKey(queue), out calls);
            callsInQueueData.TryGetValue(Utility.MakeKey(queue), out callsCurrentOnly);
            if (calls != null)
            {
                calls.Clear();
            }
            if (callsCurrentOnly != null)
            {
                callsCurrentOnly.Clear();
            }

            int position = 0;
            foreach (VisualQueueSnapshotCall visualQueueSnapshotCall in eventArgs.Calls)
            {
                // The same Call instance may be placed in both lists. The snapshot's Pkey is
                // applied to every call, which lets later deltas match them by CallID and Pkey.
                Call call = new Call(visualQueueSnapshotCall, ++position, eventArgs.Pkey);
                if (calls != null)
                {
                    calls.Insert(0, call);
                }
                // Only calls not yet finished go into the waiting list: abandoned calls and calls
                // that left the queue appear in the history only.
                if (callsCurrentOnly != null 
                    && call.State != QueueCallState.Abandoned && call.State != QueueCallState.ExitedQueue)
                {
                    callsCurrentOnly.Add(call);
                }
            }
        }
        #endregion

        #region DeviceManagerEventsOfInterest
        /// <summary>
        /// May be raised on a toolkit thread. Setting the event releases WaitForConfigurationLoad
        /// on the UI thread.
        /// </summary>
        private void deviceManager_ConfigurationLoaded(object sender, EventArgs e)
        {
            configurationSignal.Set();
        }

        /// <summary>
        /// Only Connected and Disconnected change the UI. Other states are ignored.
        /// </summary>
        private void deviceManager_ConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e)
        {
            if (e.State == ConnectionState.Connected)
            {
                SetConnectionStatusWrapper(e.State.ToString());
                SetCaptionBarTextWrapper(String.Format("{0} [{1}]", "Queue Monitor", deviceManager.ConnectedAddress));
            }
            else if (e.State == ConnectionState.Disconnected)
            {
                SetConnectionStatusWrapper(e.State.ToString());
                SetCaptionBarTextWrapper("Queue Monitor");
                // From another thread CloseAllQueues is always posted. On the UI thread it runs
                // only when tabs remain, as after a Disconnect, which has already closed them.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(CloseAllQueues));
                }
                else if (tabControl.TabCount > 0)
                {
                    CloseAllQueues();
                }
            }
        }
        #endregion

        #region TabControlEventsOfInterest
        /// <summary>
        /// Keeps selectedTabPageKey in step with the selection so that statistics events know which
        /// queue is shown.
        /// </summary>
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            if (tabControl.SelectedTab == null)
            {
                selectedTabPageKey = null;
                return;
            }
            selectedTabPageKey = tabControl.SelectedTab.Name;

            string deviceID;
            string pbxIPAddress;
            // The key is split and rebuilt. The statistics are found only if MakeKey(ParseKey(k))
            // gives back k.
            Utility.ParseKey(selectedTabPageKey, out deviceID, out pbxIPAddress);
            string key = Utility.MakeKey(deviceID, pbxIPAddress);
            QueueNowWrapper(key);
            QueueTotalsWrapper(key);
        }

        /// <summary>
        /// Runs on mouse down, before the context menu opens, so the Opening handler and the
        /// context_ actions see the tab that was clicked. A right-click outside every tab header
        /// keeps the previous value.
        /// </summary>
        private void tabControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            for (int i = 0; i < tabControl.TabCount; i++)
            {
                if (tabControl.GetTabRect(i).Contains(e.Location))
                {
                    lastTabPageRightClicked = tabControl.TabPages[i].Name;
                    return;
                }
            }
        }
        #endregion

        #region QueueEventsOfInterest
        private void queue_DeviceStateChanged(object sender, DeviceStateChangedEventArgs e)
        {
            Queue queue = sender as Queue;
            string key = Utility.MakeKey(queue);
            string name = Utility.MakeName(queue);
            // Only forwards to the marshalling wrapper; the handler works out the key again from
            // the sender.
            DeviceStateChangedWrapper(queue, e);
        }

        private void queue_QueueNow(object sender, QueueNowEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Posts itself back to the UI thread and returns, so the remainder always runs on
                // the UI thread.
                this.BeginInvoke(new EventHandler<QueueNowEventArgs>(queue_QueueNow), new object[] { sender, e });
                return;
            }
            Queue queue = sender as Queue;
            string key = Utility.MakeKey(queue);
            string name = Utility.MakeName(queue);
            // The stored statistics of an open queue are always refreshed, but the grid is rebound
            // only for the selected tab. Other tabs show their latest figures when selected.
            if (!queueNowData.ContainsKey(key))
            {
                return;
            }
            // The shared binding source still holds the old list until QueueNowWrapper rebinds it,
            // which only happens for the selected tab.
            queueNowData[key] = Utility.MakeListOfProperties(e);
            if (selectedTabPageKey == null || !selectedTabPageKey.Equals(key))
            {
                return;
            }
            QueueNowWrapper(key);
        }

        private void queue_QueueTotals(object sender, QueueTotalsEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<QueueTotalsEventArgs>(queue_QueueTotals), new object[] { sender, e });
                return;
            }
            Queue queue = sender as Queue;
            string key = Utility.MakeKey(queue);
            string name = Utility.MakeName(queue);
            // Same rule as queue_QueueNow: store for an open queue, display only for the selected tab.
            if (!queueTotalsData.ContainsKey(key))
            {
                return;
            }
            // As with QueueNow, the new list is shown only after QueueTotalsWrapper rebinds the
            // grid.
            queueTotalsData[key] = Utility.MakeListOfProperties(e);
            if (selectedTabPageKey == null || !selectedTabPageKey.Equals(key))
            {
                return;
            }
            QueueTotalsWrapper(key);
        }

        private void queue_VisualQueueDelta(object sender, VisualQueueDeltaEventArgs e)
        {
            // Forwarded so that the list changes happen on the UI thread.
            VisualQueueDeltaWrapper(sender, e);
        }

        private void queue_VisualQueueSnapshot(object sender, VisualQueueSnapshotEventArgs e)
        {
            // Forwarded so that the lists are cleared and refilled on the UI thread.
            VisualQueueSnapshotWrapper(sender, e);
        }
        #endregion

        #region UserActions
        private void action_Exit(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void action_Connect(object sender, EventArgs e)
        {
            Connect();
        }

        private void action_Disconnect(object sender, EventArgs e)
        {
            Disconnect();
        }

        private void action_OpenQueue(object sender, EventArgs e)
        {
            // The dialog lists the queues cached at the last successful connect. The context
            // menu's Open Queue item also runs this handler.
            OpenQueueForm form = new OpenQueueForm(listOfConfiguredQueues);
            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string key;
            foreach (Device device in form.SelectedQueues)
            {
                key = Utility.MakeKey(device.DeviceID, device.PBXIPAddress);
                // Queues that are already open, matched by DeviceID and PBX address, are skipped,
                // which keeps OpenQueue's Dictionary.Add calls from throwing.
                if (!queues.ContainsKey(key))
                {
                    // The dialog's lookup choice decides whether the reporting number (DeviceID)
                    // or the Dialable number is passed to the toolkit.
                    if (form.LookupUsing.Equals("Reporting Number", StringComparison.CurrentCultureIgnoreCase))
                    {
                        OpenQueue(device.DeviceID, device.PBXIPAddress);
                    }
                    else 
                    {
                        OpenQueue(device.Dialable, device.PBXIPAddress);
                    }
                }
            }
            if (tabControl.TabCount > 0)
            {
                // Selects the last tab, which is the newest queue if any was opened.
                tabControl.SelectTab(tabControl.TabCount - 1);
            }
        }

        /// <summary>
        /// The menu version acts on the selected tab. The context_ variants act on the tab that was
        /// last right-clicked.
        /// </summary>
        private void action_CloseQueue(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == null)
            {
                return;
            }
            CloseQueue(tabControl.SelectedTab.Name);
        }

        private void context_CloseQueue(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(lastTabPageRightClicked))
            {
                return;
            }
            CloseQueue(lastTabPageRightClicked);
        }

        private void action_RemoveDND(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == null)
            {
                return;
            }
            RemoveDND(tabControl.SelectedTab.Name);
        }

        private void context_RemoveDND(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(lastTabPageRightClicked))
            {
                return;
            }
            RemoveDND(lastTabPageRightClicked);
        }

        private void action_SetDND(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == null)
            {
                return;
            }
            SetDND(tabControl.SelectedTab.Name);
        }

        private void context_SetDND(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(lastTabPageRightClicked))
            {
                return;
            }
            SetDND(lastTabPageRightClicked);
        }

        /// <summary>
        /// The number dialog appears only when a tab is selected. The entered text is passed on as
        /// typed.
        /// </summary>
        private void action_RedirectCall(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == null)
            {
                return;
            }

            PhoneNumberForm form = new PhoneNumberForm("Redirect Call");
            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            RedirectCall(tabControl.SelectedTab.Name, form.NumberToCall);
        }

        private void action_RemoveCall(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == null)
            {
                return;
            }
            RemoveCall(tabControl.SelectedTab.Name);
        }

        private void action_ShowCallHistory(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
            {
                return;
            }

            // The designer does not set CheckOnClick, so the check mark is toggled here.
            menuItem.Checked = !menuItem.Checked;
            foreach (TabPage tabPage in tabControl.TabPages)
            {
                // Searches only direct children for the name OpenQueue gave each tab's split
                // container.
                Control[] controls = tabPage.Controls.Find("splitContainer", false);
                if (controls.Length > 0)
                {
                    SplitContainer splitContainer = controls[0] as SplitContainer;
                    if (splitContainer != null)
                    {
                        splitContainer.Panel2Collapsed = !menuItem.Checked;
                    }
                }
            }
        }

        private void action_ShowStatistics(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
            {
                return;
            }

            menuItem.Checked = !menuItem.Checked;
            // Refers to the form's own split container, not the per-tab ones, and collapses the
            // statistics panel on the right.
            splitContainer.Panel2Collapsed = !menuItem.Checked;
        }

        private void action_About(object sender, EventArgs e)
        {
            AboutBox box = new AboutBox();
            box.ShowDialog();
        }
        #endregion
    }
}
