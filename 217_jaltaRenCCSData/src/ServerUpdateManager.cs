/*
 * Coordinates the client's outgoing server updates and incoming server synchronization through
 * shared static state. A caller opens an update with BeginSendServerUpdate, which suspends
 * synchronization, creates the pending m_currentUpdate and attaches data-table listeners. One of
 * the Send... methods then completes it through finishServerUpdate, or CancelServerUpdate rolls
 * the local data sets back, raises EndServerUpdate and unsuspends synchronization. Only one update
 * may be pending at a time, and every Send... method except SendTimeEventCollisionsUpdate throws
 * unless an update was begun. The static constructor reads timeouts, retry counts and a registry
 * flag, then starts background threads for server update synchronization and employee portal
 * messages. Progress is reported through static events.
 */
namespace jaltaRen.CCS.Data
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Configuration;
	using System.Data;
	using System.Diagnostics;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Threading;
	using System.Windows.Forms;

	using Microsoft.Win32;
	
	using jaltaRen.CCS.ClientRemoting;
	using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;
	using jaltaRen.CCS.Common;
	using jaltaRen.Framework.Common.Configuration;
	using jaltaRen.Framework.Common.Logging;
	using jaltaRen.Framework.Common.Registry;

    public static partial class ServerUpdateManager
    {
        /// <summary>
        /// Handler signatures for the static events below; each begin/end pair carries the
        /// DataUpdateType of the update or synchronization it reports.
        /// </summary>
        public delegate void BeginServerUpdateHandler(DataUpdateType updateType);
        public delegate void EndServerUpdateHandler(DataUpdateType updateType, string caption, string message);
        public delegate void BeginServerSynchHandler(jaltaRen.CCS.Common.DataUpdateType updateType);
        public delegate void EndServerSynchHandler(jaltaRen.CCS.Common.DataUpdateType updateType);
        public delegate void SchedulesDeletedSynchHandler(string[] scheduleNames);
        public delegate void InactiveShiftsDeletedSynchHandler(List<ShiftDetails> deletedInactiveShifts);
        public delegate void DataChangeRequiresResummarizeHandler();
        public delegate void SendChangesToDatabaseExceptionHandler(System.Exception ex);
        public delegate void ScheduleActivatedHandler(System.Guid scheduleID);
        public delegate void ShutDownCommandReceivedHandler(System.String message);

        #region Events

        public static event BeginServerUpdateHandler BeginServerUpdate;
        /// <summary>
        /// Each On... raiser below follows the same pattern: it checks for subscribers, logs under
        /// the WFSTrace token only when there is one, then invokes the handlers synchronously on
        /// the calling thread. The begin/end update and synch raisers also log
        /// Environment.StackTrace.
        /// </summary>
        private static void OnBeginServerUpdate(DataUpdateType updateType)
        {
            if (BeginServerUpdate != null)
            {
				Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::ServerUpdateManager::OnBeginServerUpdate; updateType: {0};\n {1}", updateType, Environment.StackTrace);
				BeginServerUpdate(updateType);
            }
        }

        public static event EndServerUpdateHandler EndServerUpdate;
        /// <summary>
        /// CancelServerUpdate raises this with the update-failed caption and an optional message,
        /// which may be null.
        /// </summary>
        private static void OnEndServerUpdate(DataUpdateType updateType, string caption, string message)
        {
            if (EndServerUpdate != null)
            {
				Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::ServerUpdateManager::OnEndServerUpdate; updateType: {0}; caption: {1}; message: {2};\n {3}", updateType, caption, message, Environment.StackTrace);
				EndServerUpdate(updateType, caption, message);
            }
        }

        public static event BeginServerSynchHandler BeginServerSynch;
        private static void OnBeginServerSynch(DataUpdateType updateType)
        {
            if (BeginServerSynch != null)
            {
                Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::ServerUpdateManager::OnBeginServerSynch; updateType: {0};\n {1}", updateType, Environment.StackTrace);
                BeginServerSynch(updateType);
            }
        }

        public static event EndServerSynchHandler EndServerSynch;
        private static void OnEndServerSynch(DataUpdateType updateType)
        {
            if (EndServerSynch != null)
            {
                Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::ServerUpdateManager::OnEndServerSynch; updateType: {0};\n {1}", updateType, Environment.StackTrace);
                EndServerSynch(updateType);
            }
        }

        public static event SchedulesDeletedSynchHandler SchedulesDeletedSynch;
        private static void OnSchedulesDeletedSynch(string[] scheduleNames)
        {
            if (SchedulesDeletedSynch != null)
            {
                Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::ServerUpdateManager::OnSchedulesDeletedSynch; scheduleNames: {0};", scheduleNames);
                SchedulesDeletedSynch(scheduleNames);
            }
        }

        public static event InactiveShiftsDeletedSynchHandler InactiveShiftsDeletedSynch;
        /// <summary>
        /// Unlike the other raisers this one is public, so code outside this class can report
        /// deleted inactive shifts directly.
        /// </summary>
        public static void OnInactiveShiftsDeletedSynch(List<ShiftDetails> deletedInactiveShifts)
        {
            if (InactiveShiftsDeletedSynch != null)
            {
                Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::ServerUpdateManager::OnInactiveShiftsDeletedSynch; deletedInactiveShifts: {0};", deletedInactiveShifts);
                InactiveShiftsDeletedSynch(deletedInactiveShifts);
            }
        }

        public static event DataChangeRequiresResummarizeHandler DataChangeRequiresResummarize;
        private static void OnDataChangeRequiresResummarize()
        {
            if (DataChangeRequiresResummarize != null)
            {
				Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::ServerUpdateManager::OnDataChangeRequiresResummarize;");
				DataChangeRequiresResummarize();
            }
        }


        public static event SendChangesToDatabaseExceptionHandler SendChangesToDatabaseException;
        private static void OnSendChangesToDatabaseException(Exception ex)
        {
            if (SendChangesToDatabaseException != null)
            {
				Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::ServerUpdateManager::OnSendChangesToDatabaseException; ex: {0};", ex);
				SendChangesToDatabaseException(ex);
            }
        }

        public static event ScheduleActivatedHandler ScheduleActivated;
        private static void OnScheduleActivated(System.Guid scheduleID)
        {
            if (ScheduleActivated != null)
            {
				Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::ServerUpdateManager::OnScheduleActivated; scheduleID: {0};", scheduleID);
				ScheduleActivated(scheduleID);
            }
        }

		public static event ShutDownCommandReceivedHandler ShutDownCommandReceived;
		private static void OnShutDownCommandReceived(System.String message)
		{
			if (ShutDownCommandReceived != null)
			{
				Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::ServerUpdateManager::OnShutDownCommandReceived;message: {0};", message);
				ShutDownCommandReceived(message);
			}
		}
        #endregion

        #region Private Instance Variables

        /// <summary>
        /// The single pending outgoing update. BeginSendServerUpdate sets it, some Send... methods
        /// replace it, and CancelServerUpdate sets it back to null. HasPendingUpdateToSend and
        /// ResumeServerUpdate test it.
        /// </summary>
        private static DataUpdate m_currentUpdate = null;
        private static ClientRemoteMessenger m_remoteMessenger;

        /// <summary>
        /// Lookup of deleted rows by key; CancelServerUpdate empties it when an update is
        /// abandoned.
        /// </summary>
        private static Dictionary<DataRowKey, DataRow> m_deletedDataRowLookup;
        private static Queue<DataUpdate> m_serverUpdateQueue;

        /// <summary>
        /// These three auto-reset events start unsignaled; an auto-reset event releases one waiter
        /// per Set and then resets itself.
        /// </summary>
        private static AutoResetEvent m_currentUpdateSignalledForSendToDB;
        private static AutoResetEvent m_currentUpdateBroadcasted;
        private static AutoResetEvent m_serverUpdateEnqueued;
        /// <summary>
        /// A manual-reset event created signaled, so waiters on it pass through until it is reset.
        /// </summary>
        private static ManualResetEvent m_serverSynchronizationCanResume;
        private static bool m_serverSynchronizationSuspended;

        private static bool m_waitToProcessQueue;
        /// <summary>
        /// Both timeouts are held in milliseconds and set in the static constructor.
        /// </summary>
        private static int m_serverUpdateTimeout;
        private static int m_serverMassUpdateTimeout;
        private static int m_updateAttempts;

        private static Thread m_serverUpdateSynchronizationThread;

        private static bool m_dataTableListenersActive = false;

        private static bool m_requiresReSummarize = false;

        private static Form m_invocationTarget;

        /// <summary>
        /// Nesting depth of SuspendServerUpdate calls; listeners are detached on the step from 0 to
        /// 1 and reattached on the step back to 0 while an update is pending.
        /// </summary>
        private static int m_suspendCount = 0;

        private static string m_serverIP = String.Empty;
        private static string m_loginUserName = String.Empty;

        private static string m_finishServerUpdateStackTrace = String.Empty;

        /// <summary>
        /// Adherence engine message built during an update; null when none is needed, and reset to
        /// null by CancelServerUpdate.
        /// </summary>
        private static AdherenceEngineMessage m_adherenceEngineMessage = null;

        private static List<EmployeePortalMessage> m_employeePortalMessageQueue;
        private static AutoResetEvent m_employeePortalMessageEnqueued;

        private static Thread m_employeePortalMessageThread;

        private static TimeEventBulkTransaction m_bulkTransactions;

        private static List<ShiftDetails> m_deletedInactiveShifts = null;
        #endregion

        #region Constructor

        /// <summary>
        /// Runs once before the class is first used. Configuration, queues and wait handles are all
        /// created before the background thread that uses each of them is started.
        /// </summary>
        static ServerUpdateManager()
        {
            Properties.Settings.Default.WatchConfiguration();

            m_remoteMessenger = new ClientRemoteMessenger();
            
            m_deletedDataRowLookup = new Dictionary<DataRowKey, DataRow>();
            m_serverUpdateQueue = new Queue<DataUpdate>();

            m_currentUpdateSignalledForSendToDB = new AutoResetEvent(false);
            m_currentUpdateBroadcasted = new AutoResetEvent(false);
            m_serverUpdateEnqueued = new AutoResetEvent(false);
            m_serverSynchronizationCanResume = new ManualResetEvent(true);
            m_serverSynchronizationSuspended = false;

            // The default is 5000 ms. ServerUpdateTimeoutSeconds is in seconds: "10" gives 10000
            // ms, and "0" becomes int.MaxValue. A non-numeric value makes int.Parse throw inside
            // the static constructor, which surfaces as a TypeInitializationException on first use
            // of the class.
            m_serverUpdateTimeout = 5000;
            string timeout = ConfigurationManager.AppSettings["ServerUpdateTimeoutSeconds"];
            if (timeout != null)
            {
                m_serverUpdateTimeout = int.Parse(timeout) * 1000;
                if(m_serverUpdateTimeout == 0)
                {
                    m_serverUpdateTimeout = int.MaxValue;
                }
                Logger.Log(Level.Information, "Using ServerUpdateTimeoutSeconds = [{0}]", m_serverUpdateTimeout);
                
            }

            // The default is 120000 ms, two minutes. MassServerUpdateTimeoutMinutes is in minutes:
            // "3" gives 180000 ms, and "0" again becomes int.MaxValue.
            m_serverMassUpdateTimeout = 120000;
            timeout = ConfigurationManager.AppSettings["MassServerUpdateTimeoutMinutes"];
            if (timeout != null)
            {
                m_serverMassUpdateTimeout = int.Parse(timeout) * 60000;
                if (m_serverMassUpdateTimeout == 0)
                {
                    m_serverMassUpdateTimeout = int.MaxValue;
                }
            }

            // The default is 3 attempts. A configured 0 is replaced by 1, and any other value is
            // used as given.
            m_updateAttempts = 3;
            string attempts = ConfigurationManager.AppSettings["UpdateAttempts"];
            if (attempts != null)
            {
                m_updateAttempts = int.Parse(attempts);
                if (m_updateAttempts == 0)
                {
                    m_updateAttempts = 1;
                }
            }

            m_waitToProcessQueue = false;
            // The flag is read from the 32-bit registry view under HKEY_LOCAL_MACHINE. Only an int
            // (DWORD) value greater than zero counts. A missing key or value, a string value or 0
            // leaves m_waitToProcessQueue false and synchronization not suspended here.
            RegistryKey systemSettingsKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, @"Software\jaltaRen Software Inc\ZENVAFEN\Client");

            if (systemSettingsKey != null)
            {
                object val = systemSettingsKey.GetValue("CCSClientWaitToUpdate");
                if (val != null && val is int && (int)val > 0)
                {
                    m_waitToProcessQueue = true;
                    // This suspension happens before the synchronization thread below is created,
                    // so it is already in place when that thread first runs.
                    SuspendServerSynchronization();

                }
            }

            // Background threads do not keep the process alive when the application exits.
            m_serverUpdateSynchronizationThread = new Thread(synchronizeServerUpdates);
            m_serverUpdateSynchronizationThread.Name = "Server update synchronization thread";
            m_serverUpdateSynchronizationThread.IsBackground = true;
            m_serverUpdateSynchronizationThread.Start();

            m_dataTableListenersActive = false;

            m_adherenceEngineMessage = null;

            // Adherence licensing starts off. While it is false, none of the methods below create
            // an AdherenceEngineMessage.
            IsLicensedForAdherence = false;

            m_employeePortalMessageQueue = new List<EmployeePortalMessage>();
            m_employeePortalMessageEnqueued = new AutoResetEvent(false);

            m_employeePortalMessageThread = new Thread(processEmployeePortalMessages);
            m_employeePortalMessageThread.Name = "Employee portal processor";
            m_employeePortalMessageThread.IsBackground = true;
            m_employeePortalMessageThread.Start();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// True from the moment an update is opened until m_currentUpdate is cleared, for example
        /// by CancelServerUpdate.
        /// </summary>
        public static bool HasPendingUpdateToSend
        {
            get
            {
                return m_currentUpdate != null;
            }
        }

        public static bool DataTableListenersActive
        {
            get
            {
                return m_dataTableListenersActive;
            }
        }

        public static Form InvocationTarget
        {
            get
            {
                return m_invocationTarget;
            }
            set
            {
                m_invocationTarget = value;
            }
        }

        /// <summary>
        /// CancelServerUpdate sets this to null; BeginSendServerUpdate and the Send... methods may
        /// replace it during an update.
        /// </summary>
        public static AdherenceEngineMessage AdherenceEngineMsg
        {
            get
            {
                return m_adherenceEngineMessage;
            }
            set
            {
                m_adherenceEngineMessage = value;
            }
        }

        public static bool IsLicensedForAdherence
        {
            get;
            private set;
        }

        public static bool IsLicensedForEmployeePortal
        {
            get;
            private set;
        }

        public static ClientRemoteMessenger ClientRemoteMessenger
        {
            get { return m_remoteMessenger; }
        }


        public static String ServerIPString
        {
            get
            {
                return m_serverIP;
            }
            set
            {
                m_serverIP = value;
            }
        }

		public static String LoginUserName
		{
			get
			{
				return m_loginUserName;
			}
			set
			{
				m_loginUserName = value;
			}
		}

        public static Boolean LogAllServerTransactions
        {
            get;
            set;
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Connects through the shared messenger and returns its result. The broadcast handler is
        /// attached for every client type, but the send-to-database and employee-portal handlers
        /// are attached only for CCSClient. All of these handlers are attached whether or not the
        /// connection succeeded.
        /// </summary>
        public static bool ConnectToCCSServer(ClientType clientType, string serverIP, int serverChannel, string clientIP, int clientChannel)
        {
            Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::ServerUpdateManager::ConnectToCCSServer; clientType: {0}; serverIP: {1}; serverChannel: {2}; clientIP: {3}; clientChannel: {4};", clientType, serverIP, serverChannel, clientIP, clientChannel);
			
			bool retVal = m_remoteMessenger.ConnectToCCSServer(clientType, serverIP, serverChannel, clientIP);

            m_remoteMessenger.ServerUpdateBroadcast += new ServerUpdateBroadcastHandler(m_remoteMessenger_ServerUpdateBroadcast);

            if (clientType == ClientType.CCSClient)
            {
                m_remoteMessenger.SendChangesToDatabaseSignalled += new SendChangesToDatabaseSignalledHandler(m_remoteMessenger_SendChangesToDatabaseSignalled);
                m_remoteMessenger.MessageFromEmployeePortal += new MessageFromEmployeePortalHandler(m_remoteMessenger_MessageFromEmployeePortal);
            }
            return retVal;
        }

        /// <summary>
        /// Does nothing beyond logging if the messenger is null.
        /// </summary>
        public static void DisconnectFromCCSServer()
        {
            Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::ServerUpdateManager::DisconnectFromCCSServer;");
			if (m_remoteMessenger != null)
            {
                m_remoteMessenger.DisconnectFromCCSServer();
            }
        }

        /// <summary>
        /// Opens the single pending update. It throws if one is already pending, so every Begin
        /// must be followed by a send or by CancelServerUpdate. Synchronization is suspended before
        /// the update object exists. Listeners are attached only after m_currentUpdate is set,
        /// because ResumeServerUpdate uses that field to decide whether to reattach them.
        /// </summary>
        internal static void BeginSendServerUpdate(DataUpdateType updateType)
        {
            if (m_currentUpdate != null)
            {
                throw new System.Exception("The previous server update was not completed.");
            }

            SuspendServerSynchronization();
            m_currentUpdate = new DataRowUpdate(m_remoteMessenger.ClientID, updateType);

            // For licensed clients, the four listed update types get an empty adherence message
            // unless an inactive schedule is loaded. Other types leave m_adherenceEngineMessage as
            // it was.
            if (IsLicensedForAdherence)
            {
                switch (updateType)
                {
                    case DataUpdateType.TimeEventEdit:
                    case DataUpdateType.MassDelete:
                    case DataUpdateType.ActivateDeactivateSchedule:
                    case DataUpdateType.TimeEventCollisionsDelete:
                        if (!SchedulingData.Instance.IsInactiveScheduleLoaded)
                        {
                            m_adherenceEngineMessage = new AdherenceEngineMessage();
                        }
                        break;
                }
            }

            addDataTableListeners();

            // Undo logging covers only these three types; CancelServerUpdate cancels it if it is
            // still running.
            switch (updateType)
            {
                case DataUpdateType.MassDelete:
                case DataUpdateType.TimeEventEdit:
                case DataUpdateType.TimeEventCollisionsDelete:
                    UndoManager.StartLoggingUserAction();
                    break;
            }
        }

        /// <summary>
        /// Has no effect when no update is pending.
        /// </summary>
        public static void AvailabilityRequestSetEmployeeID(Guid employeeID)
        {
            Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::ServerUpdateManager::AvailabilityRequestSetEmployeeID; employeeID: {0};", employeeID);
			if (m_currentUpdate != null)
            {
                m_currentUpdate.AvailabilityRequestEmployeeID = employeeID;
            }
        }

        /// <summary>
        /// Calls nest. The sequence Suspend, Suspend, Resume, Resume detaches listeners on the
        /// first call and reattaches them only on the last, and only if an update is still pending
        /// at that point.
        /// </summary>
        public static void SuspendServerUpdate()
        {
            Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::ServerUpdateManager::SuspendServerUpdate;");
            if (m_suspendCount == 0 && m_dataTableListenersActive)
            {
                removeDataTableListeners();
            }
            m_suspendCount++;
        }

        public static void ResumeServerUpdate()
        {
            Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::ServerUpdateManager::ResumeServerUpdate;\n {0}", Environment.StackTrace);
			m_suspendCount--;
            if (m_suspendCount == 0 && m_currentUpdate != null)
            {
                addDataTableListeners();
            }
        }

        /// <summary>
        /// Cancels with no message, passing null to the overload below.
        /// </summary>
        public static void CancelServerUpdate(bool isUnhandledException)
        {
            Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::ServerUpdateManager::CancelServerUpdate; isUnhandledException: {0}; \n {1}", isUnhandledException, Environment.StackTrace);
            CancelServerUpdate(isUnhandledException, null);

        }

        /// <summary>
        /// Rolls back a pending update. It returns at once when none is pending, so a second call
        /// does nothing.
        /// </summary>
        public static void CancelServerUpdate(bool isUnhandledException, string message)
        {
            Logger.Log(Level.Debug, new Token("WFSTrace"), "jaltaRen::CCS:Data::ServerUpdateManager::CancelServerUpdate; isUnhandledException{0}; message:{1}; \n {2}", isUnhandledException, message, Environment.StackTrace);
            if (m_currentUpdate == null)
            {
                return;
            }

            // Only a cancel caused by an unhandled exception tells SchedulingData to abort the
            // update of this type.
            if (isUnhandledException)
            {
                SchedulingData.Instance.AbortUpdate(m_currentUpdate.UpdateType);
            }

            m_deletedDataRowLookup.Clear();

            // Listeners are removed before the rejects below, because RejectChanges raises row
            // events that attached listeners would otherwise receive.
            if (m_dataTableListenersActive)
            {
                removeDataTableListeners();
            }

            // Time event rejection is bracketed by the mass-change start and completion
            // notifications.
            if (SchedulingData.Instance.TimeEventData.HasChanges())
            {
                SchedulingData.Instance.OnTimeEventMassChangesStarting();
                safeRejectTimeEventChanges(SchedulingData.Instance.TimeEventData);
                SchedulingData.Instance.OnTimeEventMassChangesCompleted();
            }

            if (SchedulingData.Instance.ConfigurationData.HasChanges())
            {
                SchedulingData.Instance.ConfigurationData.RejectChanges();
            }

            if (UndoManager.CurrentlyLogging)
            {
                UndoManager.CancelLoggingUserAction();
            }

            // EndServerUpdate is raised while m_currentUpdate still supplies the update type. The
            // state is cleared and synchronization unsuspended only afterwards.
            OnEndServerUpdate(m_currentUpdate.UpdateType, Strings.CaptionUpdateFailed, message);

            m_currentUpdate = null;
            m_adherenceEngineMessage = null;
            UnsuspendServerSychronization();
        }

        /// <summary>
        /// Rolls back time event changes with constraint checking off, restoring EnforceConstraints
        /// only if it was on at entry. Added rows are rejected table by table, in the order
        /// embedded, shift, time-off, primary, before the whole data set is rejected. Rejecting an
        /// added row removes it from its table. The final RejectChanges acts on
        /// SchedulingData.Instance.TimeEventData, which is the object CancelServerUpdate passes in.
        /// </summary>
        private static void safeRejectTimeEventChanges(TimeEventData timeEventData)
        {
            bool turnBackOn = false;
            if (timeEventData.EnforceConstraints)
            {
                timeEventData.EnforceConstraints = false;
                turnBackOn = true;
            }

            rejectChangesOnAddedTimeEventRows(timeEventData.tblEmbeddedTimeEvent);
            rejectChangesOnAddedTimeEventRows(timeEventData.tblShiftTimeEvent);
            rejectChangesOnAddedTimeEventRows(timeEventData.tblTimeOffTimeEvent);
            rejectChangesOnAddedTimeEventRows(timeEventData.tblPrimaryTimeEvent);

            SchedulingData.Instance.TimeEventData.RejectChanges();

            if (turnBackOn)
            {
                timeEventData.EnforceConstraints = true;
            }
        }

        /// <summary>
        /// GetChanges returns a copy holding the added rows, or null when there are none. Iterating
        /// the copy lets the loop remove rows from the real table without changing the collection
        /// being enumerated. Each copied row is matched back to its real row through the
        /// TimeEventID key in the same-named table.
        /// </summary>
        private static void rejectChangesOnAddedTimeEventRows(DataTable dataTable)
        {
            DataTable addDT = dataTable.GetChanges(DataRowState.Added);
            if (addDT != null)
            {
                foreach (DataRow timeEvent in addDT.Rows)
                {
                    SchedulingData.Instance.TimeEventData.Tables[dataTable.TableName].Rows.Find(timeEvent["TimeEventID"]).RejectChanges();
                }
            }
        }

        /// <summary>
        /// Completes the pending update synchronously as a configuration update, overwriting its
        /// type. Both ID arrays must be non-null, though they may be empty.
        /// </summary>
        internal static void SendConfigurationServerUpdate(DataUpdateType updateType, Guid[] cascadingPrimaryDeletes, Guid[] cascadingEmbeddedDeletes)
        {
            if (m_currentUpdate == null)
            {
                throw new System.Exception("No update was begun.");
            }

            m_currentUpdate.UpdateType = updateType;

            foreach (Guid id in cascadingPrimaryDeletes)
            {
                m_currentUpdate.AddCascadingPrimaryDeleteID(id);
            }

            foreach (Guid id in cascadingEmbeddedDeletes)
            {
                m_currentUpdate.AddCascadingEmbeddedDeleteID(id);
            }
            // For licensed clients, deleting an event category type yields a (false, true, false)
            // message. Otherwise, any cascading delete yields (false, false, true). With no
            // cascades, any message set at Begin is kept.
            if (IsLicensedForAdherence)
            {
                if (updateType == DataUpdateType.SchedDataDeleteEventCategoryType)
                {
                    m_adherenceEngineMessage = new AdherenceEngineMessage(false, true, false);
                }
                else if (cascadingPrimaryDeletes.Length != 0 || cascadingEmbeddedDeletes.Length != 0)
                {
                    m_adherenceEngineMessage = new AdherenceEngineMessage(false, false, true);
                }
            }

            finishServerUpdate();
        }

		/// <summary>
		/// When asynch is true the call returns at once and the update finishes on a new background
		/// thread, so the caller gets no result and no exception from finishServerUpdate. When
		/// false, it finishes on the calling thread.
		/// </summary>
		internal static void SendServerUpdate(bool asynch)
		{
            Logger.Log(Level.Information, "Calling SendServerUpdate({0})", asynch);
			if (m_currentUpdate == null)
			{
				throw new System.Exception("No update was begun.");
			}

            if (asynch)
            {
                asynchFinishServerUpdate();
            }
            else
            {
                finishServerUpdate();
            }
		}

        /// <summary>
        /// Does not check for a begun update; it replaces m_currentUpdate with a collisions update
        /// built from the IDs. Duplicate IDs make Dictionary.Add throw ArgumentException. An empty
        /// array cancels the pending update instead, with isUnhandledException false.
        /// </summary>
        internal static void SendTimeEventCollisionsUpdate(Guid[] eventIDsToDelete)
        {
            if (eventIDsToDelete.Length > 0)
            {
                Dictionary<Guid, object> timeEvents = new Dictionary<Guid, object>();
                foreach (Guid eventid in eventIDsToDelete)
                {
                    timeEvents.Add(eventid, null);
                }

                m_currentUpdate = new TimeEventCollisionsDeleteUpdate(m_remoteMessenger.ClientID, timeEvents);

                if (IsLicensedForAdherence)
                {
                    m_adherenceEngineMessage = new AdherenceEngineMessage(false, false, true);
                }

                finishServerUpdate();
            }
            else
            {
                CancelServerUpdate(false);
            }
        }

        /// <summary>
        /// Replaces the pending DataRowUpdate with a MassDeleteUpdate and returns
        /// finishServerUpdate's result.
        /// </summary>
        internal static bool SendMassDeleteUpdate(DateTime startDate, DateTime endDate, Guid scheduleID, bool[] eventTypes, bool deleteRecurring, Dictionary<Guid, object> deletedPrimaryTimeEvents, Dictionary<Guid, object> deletedEmbeddedTimeEvents)
        {
            bool abt = false;
            if (m_currentUpdate == null)
            {
                throw new System.Exception("No update was begun.");
            }

            m_currentUpdate = new MassDeleteUpdate(m_remoteMessenger.ClientID, startDate, endDate, scheduleID, eventTypes, deleteRecurring, deletedPrimaryTimeEvents, deletedEmbeddedTimeEvents);

            // A message is created only if some primary or embedded event was deleted and no
            // inactive schedule is loaded. The adherence window ends one day after endDate: an end
            // date of day 10 gives a window ending at day 11.
            if (IsLicensedForAdherence && !SchedulingData.Instance.IsInactiveScheduleLoaded)
            {
                if (deletedEmbeddedTimeEvents.Count > 0 || deletedPrimaryTimeEvents.Count > 0)
                {
                    m_adherenceEngineMessage = new AdherenceEngineMessage(startDate, endDate.AddDays(1));
                }
            }
            abt = finishServerUpdate();
			return abt;
		}

        /// <summary>
        /// Replaces the pending update with an activation (flag true) carrying the override choice,
        /// then finishes synchronously. The deactivation below passes false and no override.
        /// </summary>
        internal static void SendActivateScheduleUpdate(Guid scheduleID, Boolean overrideShiftsInOtherSchedules)
        {
            if (m_currentUpdate == null)
            {
                throw new System.Exception("No update was begun.");
            }

            m_currentUpdate = new ActivateDeactivateScheduleUpdate(m_remoteMessenger.ClientID, scheduleID, true, overrideShiftsInOtherSchedules);
            finishServerUpdate();
        }

        internal static void SendDeactivateScheduleUpdate(Guid scheduleID)
        {
            if (m_currentUpdate == null)
            {
                throw new System.Exception("No update was begun.");
            }

            m_currentUpdate = new ActivateDeactivateScheduleUpdate(m_remoteMessenger.ClientID, scheduleID, false);
            finishServerUpdate();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs finishServerUpdate on a new background thread. Its return value is discarded, and
        /// any exception stays on that thread.
        /// </summary>
        private static void asynchFinishServerUpdate()
        {
            Thread thread = new Thread(delegate() { finishServerUpdate(); });
            thread.IsBackground = true;
            thread.Name = "Server Update Process Thread";
            thread.Start();
        }

        /// <summary>
        /// Logs a warning for each operation whose recurrence row is missing while primary time
        /// events still reference it. The recurrence ID comes either from a
        /// PrimaryTimeEventOperation or from the first key of an operation on tblRecurrence. Any
        /// other operation gives Guid.Empty and is skipped.
        /// </summary>
        private static void LogPotentialRecurrenceWarnings()
        {
            Guid recID = Guid.Empty;
            foreach (DataRowOperation op in m_currentUpdate.DataRowOperations)
            {
                if (op is PrimaryTimeEventOperation)
                {
                    recID = (op as PrimaryTimeEventOperation).RecurrenceID;
                }
                else if (op != null && op.DataTableName == "tblRecurrence")
                {
                    recID = ((Guid)((object[])op.DataRowKeys.Keys)[0]);
                }
                else
                {
                    recID = Guid.Empty;
                }

                if (recID != Guid.Empty)
                {
                    TimeEventData.tblRecurrenceRow recRow = SchedulingData.Instance.TimeEventData.tblRecurrence.FindByRecurrenceID(recID);
                    // The filter quotes the Guid as a string literal to compare it against the
                    // RecurrenceID column.
                    DataRow[] rows = SchedulingData.Instance.TimeEventData.tblPrimaryTimeEvent.Select(String.Format("RecurrenceID = '{0}'", recID));
                    if (recRow == null && rows.Length > 0)
                    {
                        Logger.Log(Level.Warn, "While performing a \"{0}\" operation on \"{1}\", a foreing key constraint on RecurrenceID \"{2}\" was broken.  Details: {3} ", op.DataOperationType, op.DataTableName, recID, RecurrenceManager.LogDump);
                    }
                }
            }
        }

        #endregion
    }
}
