/*
 * Holds the state of the adherence time-bars monitor, plus a static layer that loads schedule data
 * and rebuilds the adherence tables for one day. The first time DeviceData is read, it adds a
 * schedule table and calls GetTimeEventData. That call initializes CCSDataWrapper once, adds
 * employee adherence columns, copies schedules and adds an "All Employees" schedule keyed by
 * Guid.Empty. Each media time event reaches NodeTimeChangedHandler, which moves the wrapper to the
 * event's day and updates the shown time when the event's node qualifies. After the wrapper raises
 * AdherenceDataReset, the handler re-adds monitors for the displayed devices. CCSDataWrapper keeps
 * the current date and device data in static fields shared by all states, and it sends day moves
 * and monitor refreshes through CccObjectModel.Invoke.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.CCS.Data;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Lookup;
using jaltaRen.RTClient;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

namespace jaltaRen.WinForms.Monitors.CCSMonitors
{
    /// <summary>
    /// AdherenceTimebarsMonitorState, inherits from MonitorState class. This class handles the stateing
    /// of the Adherence based time graphs monitor.
    /// </summary>
    [Serializable]
    public class AdherenceTimebarsMonitorState : MonitorState
    {
        /// <summary>
        /// GetObjectData writes CellHeight under this key and the serialization constructor reads
        /// it back, so both must use the same string or saved heights are lost.
        /// </summary>
        private const string CELL_HEIGHT = "cellHeight";
        /// <summary>
        /// Name of the extra table that DeviceData adds to the base application data: one row per
        /// schedule, with ScheduleID as primary key plus DisplayName.
        /// </summary>
        private const string cScheduleTable = "tblCCS_Schedules";
        /// <summary>
        /// Latest ACD time accepted by updateMonitorTime. Until a qualifying time event arrives, it
        /// holds the local clock at the moment of construction.
        /// </summary>
        private DateTime m_currentDateTime = DateTime.Now;
        private int m_cellHeight = 20;
        /// <summary>
        /// In auditor mode, this node's time events drive the shown time. short.MinValue means no
        /// node is chosen yet, so the next event's node is latched.
        /// </summary>
        private short m_auditorLastNodeID;
        /// <summary>
        /// Set when the wrapper reports rebuilt adherence data, or by ForceRefreshOfAllMonitors.
        /// NodeTimeChangedHandler clears it only after a refresh succeeds, so a refresh that does
        /// not run is tried again on the next time event.
        /// </summary>
        private bool m_forceRefreshAllMonitors;

        #region Constructors
        /// <summary>
        /// Constructor for AdherenceTimebarsMonitorState class
        /// <param name="si">Serialization context info</param>
        /// <param name="context">Streaming context info</param>
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected AdherenceTimebarsMonitorState(SerializationInfo si, StreamingContext context)
            : base(si, context)
        {
            //retrieve the saved value of cell height of the monitor
            m_cellHeight = si.GetInt32(CELL_HEIGHT);
            // GetObjectData does not save the latched node, so a deserialized state starts
            // unlatched and picks its auditor node again from the first event.
            this.m_auditorLastNodeID = short.MinValue;
        }

        #region Deprecies Constructors

        /// <summary>
        /// Constructor for AdherenceTimebarsMonitorState class
        /// <param name="statePersistenceProvider">IStatePersistence</param>
        /// </summary>
        public AdherenceTimebarsMonitorState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
            // Every constructor resets the latch to short.MinValue, the value updateMonitorTime
            // tests for before it latches a node.
            this.m_auditorLastNodeID = short.MinValue;
        }

        public AdherenceTimebarsMonitorState()
        {
            this.m_auditorLastNodeID = short.MinValue;
        }
        public AdherenceTimebarsMonitorState(Guid taskId)
            : base(taskId)
        {
            this.m_auditorLastNodeID = short.MinValue;
        }
        public AdherenceTimebarsMonitorState(Guid taskId, string navGraph)
            : base(taskId, navGraph)
        {
            this.m_auditorLastNodeID = short.MinValue;
        }
        public AdherenceTimebarsMonitorState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
        {
            this.m_auditorLastNodeID = short.MinValue;
        }
        public AdherenceTimebarsMonitorState(Guid taskId, string navigationGraph, string currentView,
            string navigateValue, IStatePersistence statePersistence)
            : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {
            this.m_auditorLastNodeID = short.MinValue;
        }
        #endregion
        #endregion

        #region Public properties
        /// <summary>
        /// Overridden protected property containing ApplicationData stored in the MonitorState.
        /// </summary>
        /// <value>ApplicationData.</value>
        public override ApplicationData DeviceData
        {
            get
            {
                ApplicationData deviceData = base.DeviceData;

                // The schedule table is built only once. Later reads find it present and return
                // the data without touching the scheduling tables.
                if (!deviceData.Tables.Contains(cScheduleTable))
                {
                    DataTable tblSchedule = deviceData.Tables.Add(cScheduleTable);
                    // ScheduleID is the primary key so that Rows.Contains in GetTimeEventData can
                    // look rows up by schedule id.
                    tblSchedule.PrimaryKey = new DataColumn[] { tblSchedule.Columns.Add("ScheduleID", typeof(Guid)) };
                    tblSchedule.Columns.Add("DisplayName", typeof(string));
                    // GetTimeEventData reads DeviceData again. The table already exists at that
                    // point, so the nested read returns at once instead of recursing. On first use
                    // this same data object is handed to CCSDataWrapper.Initialize.
                    GetTimeEventData();
                }
                return deviceData;
            }
        }
        /// <summary>
        /// Current ACD time.
        /// </summary>
        public DateTime CurrentDateTime { get { return m_currentDateTime; } }

        /// <summary>
        /// Current cell heigth(role) of the monitor.
        /// </summary>
        public int CellHeight { get { return m_cellHeight; } set { m_cellHeight = value; } }

        /// <summary>
        /// IMonitorHelper, AdherenceTimebarsMonitorHelper in this case.
        /// </summary>
        /// <value>IMonitorHelper.</value>
        public override IMonitorHelper MonitorHelper
        {
            get
            {
                // Each read returns a new helper. The helper holds no state and only forwards add
                // and remove calls for employee adherence monitors to the monitor manager.
                return new AdherenceTimebarsMonitorHelper();
            }
        }

        public override jaltaRen.Lookup.DeviceTypes DisplayedDeviceType
        {
            get { return jaltaRen.Lookup.DeviceTypes.Employee; }
        }

        public override IList<jaltaRen.Lookup.DeviceTypes> SelectedDeviceTypes
        {
            get
            {
                // Rows show employees, but both employee and employee-group devices may be
                // selected for the monitor.
                return new List<jaltaRen.Lookup.DeviceTypes>() { DisplayedDeviceType, jaltaRen.Lookup.DeviceTypes.EmployeeGroup };
            }
        }
        #endregion

        #region Static/Public Methods
        /// <summary>
        /// Overridden method to serialize the protected variables of class AdherenceTimebarsMonitorState.
        /// <param name="info">Serialization info</param>
        /// <param name="context">Streaming context info</param>
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base state is written first and the cell height is added under its own key; no other
            // field of this class is saved.
            base.GetObjectData(info, context);

            //add a value for cell Height of the monitor
            info.AddValue(CELL_HEIGHT, m_cellHeight);
        }

        /// <summary>
        /// Method that is a handler for Time change in Adhrence moitor.
        /// <param name="sender">Source of the function call.</param>
        /// <param name="e">MediaTimeChangedEventArgs</param>
        /// </summary>
        public void NodeTimeChangedHandler(object sender, MediaTimeChangedEventArgs e)
        {
            // Events that arrive before a monitor is attached are ignored completely, including
            // the day move and any pending refresh.
            if (Monitor != null)
            {
                DateTime currentDate = e.ACDTime.Date;
                // Only the date parts are compared. For example, an event at 23:59 followed by one
                // at 00:01 the next day moves the wrapper on the second event only.
                if (currentDate != CCSDataWrapper.CurrentDate)
                    CCSDataWrapper.ThreadSafeMoveToDay(currentDate);

                // A hidden monitor still follows day changes and pending refreshes but does not
                // update its shown time.
                if (((MonitorBase)Monitor).Visible)
                {
                    updateMonitorTime(e);
                }

                IRealTimeClient clientStream = RealTimeFactory.GetRealtimeClient();

                // A refresh needs auditor playback or a live connection. Without either, the flag
                // stays set and the refresh waits for a later event.
                if (m_forceRefreshAllMonitors)
                {
                    if (clientStream.IsAuditor || clientStream.IsConnected)
                    {
                        try
                        {
                            // Re-adds a monitor for each displayed device through this monitor's
                            // controller, so the rebuilt adherence rows get picked up.
                            CCSDataWrapper.ThreadSafeRefreshAllMonitors(GetDisplayedDevices().ToList(), ((MonitorBase)this.Monitor).MonitorController);
                            m_forceRefreshAllMonitors = false;
                        }
                        catch (Exception ex)
                        {
                            // A NotConnectedException is absorbed and leaves the flag set for a
                            // retry. Any other exception propagates to whoever raised the time
                            // event.
                            if (!(ex is NotConnectedException))
                                throw; //only handle not connected, throw all other exceptions
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prepares the shared scheduling data for this monitor and returns the scheduling
        /// singleton's TimeEventData. Each step is guarded, so calling it again only adds what is
        /// missing.
        /// </summary>
        public TimeEventData GetTimeEventData()
        {
            //checks to see if CCSDataWrapper is already initialized, if not, initialize it
            //then sets the controls with the new data
            //reset class after init, in case the wrappere was init at a different device data
            if (!CCSDataWrapper.Initialized)
            {
                // Only the state that performs initialization supplies the device data kept by the
                // wrapper, and only that state subscribes to AdherenceDataReset here.
                CCSDataWrapper.Initialize(this.DeviceData);
                CCSDataWrapper.AdherenceDataReset += new EventHandler(CCSDataWrapper_AdherenceDataReset);
            }

            // Both columns are added together, so checking one of them is enough to know both
            // exist.
            if (!SchedulingData.Instance.ConfigurationData.tblEmployee.Columns.Contains("CurrentOutOfAdherence"))
            {
                SchedulingData.Instance.ConfigurationData.tblEmployee.Columns.Add("CurrentOutOfAdherence", typeof(double));
                SchedulingData.Instance.ConfigurationData.tblEmployee.Columns.Add("TotalOutOfAdherence", typeof(double));
            }

            //Populate the schedules table with active schedules
            if (DeviceData.Tables[cScheduleTable].Rows.Count != SchedulingData.Instance.ConfigurationData.tblSchedule.Count)
            {
                // Runs only when the row counts differ, and schedules already present by id are
                // skipped. Worked example: on the first call tblSchedule has 3 rows and all 3 are
                // copied. The All Employees row then raises it to 4. The next call sees 3 against
                // 4 and copies that row too.
                foreach (ConfigurationData.tblScheduleRow scheduleRow
                    in SchedulingData.Instance.ConfigurationData.tblSchedule)
                {
                    if (!DeviceData.Tables[cScheduleTable].Rows.Contains(scheduleRow.ScheduleID))
                        DeviceData.Tables[cScheduleTable].Rows.Add(new object[] { scheduleRow.ScheduleID, scheduleRow.DisplayName });
                }
            }

            //add ALL option incase its not already in there
            if (SchedulingData.Instance.ConfigurationData.tblSchedule.FindByScheduleID(Guid.Empty) == null)
            {
                // The All Employees schedule uses Guid.Empty as its id, is marked active and gets
                // a fixed annual start date.
                ConfigurationData.tblScheduleRow scheduleRow = SchedulingData.Instance.ConfigurationData.tblSchedule.NewtblScheduleRow();
                scheduleRow.ScheduleID = Guid.Empty;
                scheduleRow.DisplayName = "All Employees";
                scheduleRow.IsActive = true;
                scheduleRow.AnnualStartDate = new DateTime(1970, 1, 1);
                SchedulingData.Instance.ConfigurationData.tblSchedule.AddtblScheduleRow(scheduleRow);
                // AcceptChanges leaves the row Unchanged, so it is not reported as a pending
                // addition to the configuration data.
                scheduleRow.AcceptChanges();
                //add an employee/schedule relation for all employees for every employee incase another type of monitor 
                //decides to load the all employee schedule
                foreach (ConfigurationData.tblEmployeeRow empRow
                    in SchedulingData.Instance.ConfigurationData.tblEmployee.Rows)
                {
                    // Links each employee present right now to the Guid.Empty schedule. Employees
                    // added later get no such relation from this method.
                    ConfigurationData.tblScheduleEmployeeRelationRow relationRow =
                        SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.NewtblScheduleEmployeeRelationRow();
                    relationRow.EmployeeID = empRow.EmployeeID;
                    relationRow.ScheduleID = Guid.Empty;
                    SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.AddtblScheduleEmployeeRelationRow(relationRow);
                    relationRow.AcceptChanges();
                }
            }

            //load default schedule
            if (SchedulingData.Instance.TimeEventData.tblLoadedSchedule.FindByScheduleID(Guid.Empty) == null)
            {
                // Guid.Empty is marked loaded directly, without a LoadSchedules call, so the All
                // Employees schedule counts as loaded from here on.
                SchedulingData.Instance.TimeEventData.tblLoadedSchedule.AddtblLoadedScheduleRow(Guid.Empty).AcceptChanges();
            }

            return SchedulingData.Instance.TimeEventData;
        }

        /// <summary>
        /// Custom Time changed handler routine.
        /// <param name="newDateTime">DateTime value of the new time.</param>
        /// </summary>
        protected virtual void OnTimeChanged(DateTime newDateTime)
        {
            // Listeners get the new time only after updateMonitorTime has stored it, so
            // CurrentDateTime already matches the value they receive.
            if (TimeChanged != null)
                TimeChanged(newDateTime);

        }

        /// <summary>
        /// Raised by OnTimeChanged with each ACD time accepted by updateMonitorTime.
        /// </summary>
        public event TimeChangedHandler TimeChanged;

        #endregion

        #region Private Methods

        /// <summary>
        /// Decides whether a time event should become the shown time, since events can arrive from
        /// several nodes.
        /// </summary>
        private void updateMonitorTime(MediaTimeChangedEventArgs e)
        {
            //Figure out whether we're in the licensed node version or in the enterprise node version
            int numberOfEnterpriseNodes = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblEnterpriseConfig_Node.Count;
            // The auditor flag comes from a shared property; a missing value counts as not
            // auditing.
            object isInAuditorModeProp = GetSharedProperty("IsInAuditorMode", true);
            bool bIsInAuditorMode = isInAuditorModeProp != null && Convert.ToBoolean(isInAuditorModeProp);

            bool updateMonitorTime;
            if (bIsInAuditorMode)
            {
                if (m_auditorLastNodeID == short.MinValue)
                    m_auditorLastNodeID = e.NodeID;

                // Example: the first auditor event comes from node 3, so 3 is latched. Later
                // events from node 5 are ignored until the state is rebuilt.
                updateMonitorTime = m_auditorLastNodeID == e.NodeID;
            }
            else
            {
                // Outside auditor mode, exactly one configured enterprise node means events with a
                // non-zero node id are used. With zero or several configured nodes, only node id 0
                // is used. For example, count 1 with NodeID 2 updates, while count 2 with NodeID 2
                // is skipped.
                updateMonitorTime = (numberOfEnterpriseNodes == 1 && e.NodeID != 0)
                                         || (numberOfEnterpriseNodes != 1 && e.NodeID == 0);
            }

            if (updateMonitorTime)
            {
                // The time is stored before the event is raised, so handlers that read
                // CurrentDateTime see the new value.
                m_currentDateTime = e.ACDTime;
                OnTimeChanged(e.ACDTime);
            }
        }

        /// <summary>
        /// Only sets the flag. The refresh itself happens on the next time event handled by
        /// NodeTimeChangedHandler.
        /// </summary>
        private void CCSDataWrapper_AdherenceDataReset(object sender, EventArgs e)
        {
            m_forceRefreshAllMonitors = true;
        }
        #endregion

        /// <summary>
        /// Requests the same refresh as an adherence reset. It runs on the next time event while a
        /// monitor is attached and a connection or auditor playback exists.
        /// </summary>
        public void ForceRefreshOfAllMonitors()
        {
            m_forceRefreshAllMonitors = true;
        }
    }

    /// <summary>
    /// Static state shared by all adherence monitor states: the current date, the device data,
    /// event subscriptions and the server connection, all set up once by Initialize.
    /// </summary>
    public static class CCSDataWrapper
    {
        //This is the minimum time that the current datetime will automatically change to.
        //If the server is set to a time that's earlier than this, the server's date will be used.
        private static readonly DateTime m_minDateTime = new DateTime(1970, 1, 1);

        /// <summary>
        /// Lower bound checked by RepositionCurrentDateTime. Days on or before this are neither
        /// loaded nor rebuilt.
        /// </summary>
        public static DateTime MinDateTime
        {
            get { return m_minDateTime; }
        }

        /// <summary>
        /// Raised with a null sender after every reset and rebuild, whether caused by a day move or
        /// by schedule activation.
        /// </summary>
        public static event EventHandler AdherenceDataReset;
        private static void OnAdherenceDataReset()
        {
            if (AdherenceDataReset != null)
                AdherenceDataReset(null, EventArgs.Empty);
        }

        //This is the current date. It is moved each time time updates arrive in
        //the media stream.
        private static DateTime m_currentDate = DateTime.MinValue;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first valid move always counts as a day change and
        /// loads that day's time spans.
        /// </summary>
        public static DateTime CurrentDate
        {
            get { return m_currentDate; }
            set { m_currentDate = value; }
        }

        //Call this as soon as the ApplicationData is initialized
        private static jaltaRen.Application.Data.Configuration.ApplicationData m_deviceData;
        /// <summary>
        /// Steps run in a fixed order: connection settings, then schedule configuration and active
        /// schedules, then the device data, auditor events, the server login and schedule
        /// activation. Initialized is set last, so if a step throws, a later call runs all steps
        /// again.
        /// </summary>
        public static void Initialize(ApplicationData deviceData)
        {
            if (!Initialized)
            {
                initRemoteDataAccessManager();
                initSchedulingData();

                m_deviceData = deviceData;

                subscribeToAuditorEvents();

                loginToCCSServer();

                jaltaRen.CCS.Data.ServerUpdateManager.ScheduleActivated += new ServerUpdateManager.ScheduleActivatedHandler(ServerUpdateManager_ScheduleActivated);
                Initialized = true;
            }
        }
        /// <summary>
        /// This is in its own method to switch from beginInvoke to Invoke or vice versa.
        /// We have to do this because Invoke can block the GUI if we're making backend database calls from
        /// this method.
        /// </summary>
        /// <param name="date"></param>
        internal static void ThreadSafeMoveToDay(DateTime date)
        {
            // The repositioning runs through CccObjectModel.Invoke, with the time-of-day stripped
            // before and again inside RepositionCurrentDateTime.
            jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.Invoke(new MethodInvoker(delegate() { CCSDataWrapper.RepositionCurrentDateTime(date = date.Date); }));
        }

        internal static void ThreadSafeRefreshAllMonitors(List<Guid> selectedDevices, MonitorController monitorController)
        {
            // Re-adding monitors is routed through the same CccObjectModel.Invoke call as day
            // moves.
            jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.Invoke(new MethodInvoker(() =>
            {
                RefreshAllMonitors(selectedDevices, monitorController);
            }));
        }

        private static void subscribeToAuditorEvents()
        {
            // Both handlers are static, so they stay subscribed to the real-time client for the
            // life of the process.
            IRealTimeClient clientStream = RealTimeFactory.GetRealtimeClient();
            clientStream.AuditorPlaying += new EventHandler<AuditorEventArgs>(CCSDataWrapper_AuditorPlaying);
            clientStream.ReplayModeChanged += new EventHandler(CCSDataWrapper_ReplayModeChanged);
        }

        private static void initRemoteDataAccessManager()
        {
            UserIdentity identity = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.GetIdentity();
            //The connection string contains an extra connect timeout of 15 seconds.
            string connectionString = String.Empty;
            // A non-empty registry value takes priority. An empty or missing one falls back to the
            // identity's connection string.
            Microsoft.Win32.RegistryKey key
                = jaltaRen.Framework.Common.Registry.RegistryKeyEx.OpenSubKey32Bit(
                    Microsoft.Win32.Registry.LocalMachine, @"Software\jaltaRen Software Inc\ZENVAFEN\Client");
            if (key != null)
            {
                string cachedConnString = (string)key.GetValue("CCSConnectionString");
                if (!String.IsNullOrEmpty(cachedConnString))
                    connectionString = cachedConnString;
                key.Close();
            }
            if (connectionString == string.Empty)
            {
                connectionString = identity.DBConnectionString;
            }

            // Worked example: in "Server=x;Connect Timeout=30;Db=y", index points just after
            // "Timeout=" and endIndex at the next ';'. The "30" is removed and "15" inserted. If
            // no ';' follows, the value runs to the end of the string.
            if (connectionString.Contains("Timeout="))
            {
                int index = connectionString.IndexOf("Timeout=") + 8;
                int endIndex = connectionString.IndexOf(';', index);
                if (endIndex < 0)
                    endIndex = connectionString.Length;
                connectionString = connectionString.Remove(index, endIndex - index);
                connectionString = connectionString.Insert(index, "15");
            }
            else
            {
                // With no timeout setting at all, one is appended as a new key.
                connectionString += ";Connect Timeout=15";
            }

            RemoteDataAccessManager.DBConnectionString = connectionString;
            RemoteDataAccessManager.LoggedInEmployeeID = identity.EmployeeID;

            // ServerUpdateManager is given the main form as its invocation target.
            ServerUpdateManager.InvocationTarget = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm;
        }

        /// <summary>
        /// Looks up the text against the device data stored by Initialize, so it depends on
        /// Initialize having run first.
        /// </summary>
        public static string GetStringForACDState(int acdState, Guid reasonCode)
        {
            return ApplicationDataUtil.GetStringForAcdState(m_deviceData, acdState, reasonCode);
        }


        /// <summary>
        /// Only Initialize sets this, after all its setup steps finish; the private setter blocks
        /// outside changes.
        /// </summary>
        public static bool Initialized { get; private set; }

        private static void initSchedulingData()
        {
            SchedulingData.Instance.LoadConfigurationData();

            //Load the active schedules
            foreach (ConfigurationData.tblScheduleRow scheduleRow
                in SchedulingData.Instance.ConfigurationData.tblSchedule)
            {
                // Only active schedules are marked loaded here. The Guid.Empty schedule is added
                // later by GetTimeEventData.
                if (scheduleRow.IsActive)
                {
                    TimeEventData.tblLoadedScheduleRow loadedScheduleRow =
                        SchedulingData.Instance.TimeEventData.tblLoadedSchedule.NewtblLoadedScheduleRow();
                    loadedScheduleRow.ScheduleID = scheduleRow.ScheduleID;
                    SchedulingData.Instance.TimeEventData.tblLoadedSchedule.AddtblLoadedScheduleRow(loadedScheduleRow);
                }
            }
        }


        #region Create/maintain Adherence tables
        /// <summary>
        /// Loads the day's time spans if needed and records the day. It then rebuilds adherence
        /// rows, even when the day has not changed, as long as it lies after MinDateTime.
        /// </summary>
        private static void RepositionCurrentDateTime(DateTime date)
        {
            date = date.Date;

            // The comparison is strict, so a date of exactly 1970-01-01 is neither recorded nor
            // rebuilt.
            if (date != m_currentDate && m_minDateTime < date && date < DateTime.MaxValue)
            {
                // Spans are loaded only when the day is not already covered by loaded data.
                if (!SchedulingData.Instance.IsWithinLoadedTimeSpans(date))
                {
                    SchedulingData.Instance.LoadDateTimeSpans(date, date);
                }

                m_currentDate = date;
            }

            // The rebuild does not depend on the date having changed. For example, repeated
            // auditor events for the same day each clear and rebuild the tables.
            if (m_minDateTime < date && date < DateTime.MaxValue)
            {
                resetAndRebuildAdherenceData(date);
            }
        }

        private static void resetAndRebuildAdherenceData(DateTime date)
        {
            // Clearing first means the rebuild starts from empty shift and embedded tables. The
            // event is raised last, so listeners see finished data.
            resetAdherenceData();
            rebuildAdherenceData(date);
            OnAdherenceDataReset(); 
        }

        private static void resetAdherenceData()
        {
            m_deviceData.EmbeddedOutOfAdherenceEvent.Clear();
            m_deviceData.EmbeddedAdherence.Clear();

            m_deviceData.ShiftOutOfAdherenceEvent.Clear();
            m_deviceData.ShiftAdherence.Clear();

            // Employee rows are kept but reset in place: in adherence, no scheduled event, empty
            // states and null timings. BeginEdit and EndEdit commit the changes as one edit per
            // row.
            foreach (ApplicationData.EmployeeAdherenceRow row in m_deviceData.EmployeeAdherence)
            {
                row.BeginEdit();
                row.IsInAdherence = true;
                row.CurrentlyScheduledTimeEventID = Guid.Empty;
                row.ExpectedStates = String.Empty;
                row.ActualState = String.Empty;
                row.SetScheduledStartNull();
                row.SetActualStartNull();
                row.SetScheduledEndNull();
                row.SetCurrentOutOfAdherenceTimeNull();
                row.SetTotalOutOfAdherenceNull();
                row.SetCurrentShiftDurationNull();
                row.SetPercentOutOfAdherenceNull();
                row.EndEdit();
            }
        }

        /// <summary>
        /// For each loaded shift, adds adherence rows when the shift overlaps the day and has none
        /// yet, or deletes an existing row that no longer overlaps. Overlap means the shift starts
        /// before the next midnight and ends after this midnight. A shift from 22:00 the day before
        /// to 06:00 overlaps; one ending exactly at this day's midnight does not.
        /// </summary>
        private static void rebuildAdherenceData(DateTime date)
        {
            foreach (TimeEventData.tblShiftTimeEventRow shift in SchedulingData.Instance.TimeEventData.tblShiftTimeEvent)
            {
                //Create the shift
                if (m_deviceData.ShiftAdherence.FindByShiftID(shift.TimeEventID) == null
                    //Only add a shift row if the active date falls within the shift
                    && shift.tblPrimaryTimeEventRow.StartDateTime < date.AddDays(1) && shift.tblPrimaryTimeEventRow.EndDateTime > date)
                {

                    ApplicationData.ShiftAdherenceRow shiftRow = m_deviceData.ShiftAdherence.NewShiftAdherenceRow();
                    shiftRow.EmployeeID = shift.tblPrimaryTimeEventRow.EmployeeID;
                    shiftRow.ShiftID = shift.TimeEventID;
                    // Expected states for the whole shift come from ApplicationDataUtil, using the
                    // stored device data.
                    shiftRow.ExpectedStates = ApplicationDataUtil.GetShiftExpectedStates(m_deviceData, shift);
                    shiftRow.ScheduledStart = shift.tblPrimaryTimeEventRow.StartDateTime;
                    shiftRow.ScheduledEnd = shift.tblPrimaryTimeEventRow.EndDateTime;
                    shiftRow.TotalOutOfAdherence = TimeSpan.Zero;
                    m_deviceData.ShiftAdherence.AddShiftAdherenceRow(shiftRow);

                    //Create the Embedded Events
                    TimeEventData.tblEmbeddedTimeEventRow[] embeddedRows = shift.GettblEmbeddedTimeEventRows();
                    foreach (TimeEventData.tblEmbeddedTimeEventRow embeddedRow in embeddedRows)
                    {
                        // Embedded events already present are skipped, so one event is never added
                        // twice.
                        if (m_deviceData.EmbeddedAdherence.FindByEmbeddedID(embeddedRow.TimeEventID) == null)
                        {
                            ApplicationData.EmbeddedAdherenceRow outofAdherenceRow = m_deviceData.EmbeddedAdherence.NewEmbeddedAdherenceRow();
                            outofAdherenceRow.ShiftID = shift.TimeEventID;
                            outofAdherenceRow.EmbeddedID = embeddedRow.TimeEventID;
                            outofAdherenceRow.ExpectedStates = ApplicationDataUtil.GetEmbeddedExpectedStates(m_deviceData, embeddedRow);
                            // An embedded event is placed relative to its shift. For example, a
                            // shift starting at 08:00 with StartDelta 2h and Duration 15m gives
                            // 10:00 to 10:15.
                            outofAdherenceRow.ScheduledStart = shift.tblPrimaryTimeEventRow.StartDateTime.Add(embeddedRow.StartDelta);
                            outofAdherenceRow.ScheduledEnd = outofAdherenceRow.ScheduledStart.Add(embeddedRow.Duration);
                            outofAdherenceRow.TotalOutOfAdherence = TimeSpan.Zero;
                            m_deviceData.EmbeddedAdherence.AddEmbeddedAdherenceRow(outofAdherenceRow);
                        }
                    }
                }
                else if (m_deviceData.ShiftAdherence.FindByShiftID(shift.TimeEventID) != null)
                {
                    //It already exists, but we're repositioning, remove it
                    if (!(shift.tblPrimaryTimeEventRow.StartDateTime < date.AddDays(1) && shift.tblPrimaryTimeEventRow.EndDateTime > date))
                    {
                        ApplicationData.ShiftAdherenceRow obj = m_deviceData.ShiftAdherence.FindByShiftID(shift.TimeEventID);
                        obj.Delete();
                    }
                }
            }
        }
        #endregion Create/maintain Adherence tables

        private static void RefreshAllMonitors(IEnumerable<Guid> selectedDevices, MonitorController monitorController)
        {
            foreach (Guid deviceID in selectedDevices)
            {
                // AddMonitor is called once per device id, in the order the list gives them.
                monitorController.AddMonitor(deviceID);
            }
        }

        private static void loginToCCSServer()
        {
            // Uses this default channel unless the ccsServerChannel app setting supplies one;
            // int.Parse throws if that setting is not numeric.
            int serverChannel = 42440;
            string appSettingsValue = System.Configuration.ConfigurationManager.AppSettings["ccsServerChannel"];
            if (appSettingsValue != null)
                serverChannel = int.Parse(appSettingsValue);

            string serverIPAddress = Authentication.Instance.ServerIPAddress;

            string hostName = System.Net.Dns.GetHostName();
            System.Net.IPAddress[] localIPs = System.Net.Dns.GetHostAddresses(hostName);
            // Passes the first four-byte (IPv4) address of this host, or null when the host has
            // none.
            string localIPAddress = localIPs.Where(localAddress => localAddress.GetAddressBytes().Length == 4).Select(localAddress => localAddress.ToString()).FirstOrDefault();
            jaltaRen.CCS.Data.ServerUpdateManager.ConnectToCCSServer(jaltaRen.CCS.ClientRemoting.ClientType.ClientManager,
                serverIPAddress, serverChannel, localIPAddress, 0);

        }

        private static void CCSDataWrapper_AuditorPlaying(object sender, AuditorEventArgs e)
        {
            IRealTimeClient clientStream = RealTimeFactory.GetRealtimeClient();
            if (clientStream.IsAuditor)
            {
                // Acts only while the client is auditing and playback carries a real date.
                if (e.AuditorTime.Date != DateTime.MinValue)
                    CCSDataWrapper.ThreadSafeMoveToDay(e.AuditorTime.Date);
            }
        }

        private static void CCSDataWrapper_ReplayModeChanged(object sender, EventArgs e)
        {
            //move to current
            IRealTimeClient client = RealTimeFactory.GetRealtimeClient();
            // When replay mode ends and the client is not auditing, the wrapper goes back to
            // today's local date.
            if (!client.IsAuditor)
            {
                CCSDataWrapper.ThreadSafeMoveToDay(DateTime.Now);
            }
        }
        private static void ServerUpdateManager_ScheduleActivated(Guid scheduleID)
        {
            // Rebuilds for CurrentDate directly, skipping the date checks and span loading done by
            // RepositionCurrentDateTime.
            resetAndRebuildAdherenceData(CurrentDate);
        }
    }

}
