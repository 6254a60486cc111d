/*
 * Acts as the single server-side remoting endpoint: it relays data updates among connected
 * clients, forwards queued messages to adherence-engine and employee-portal subscribers, and turns
 * enterprise-service change notifications into broadcasts. The constructor starts four background
 * threads: three queue consumers and a login loop that subscribes to enterprise events once login
 * succeeds. A client update flows through EnqueueClientUpdate and processUpdateQueue.
 * SignalSendChangesToDatabase then asks that client to save, and the client hands its update back
 * through BroadcastClientUpdate. BroadcastServerUpdate then fans it out to the other clients.
 * Clients are keyed by Guid in two lookup dictionaries, and any client that fails a call is
 * unsubscribed from both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Configuration;
using System.Diagnostics; 
using jaltaRen.CCS.Common;
using System.Threading.Tasks;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Client.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.CCSServer.ServerRemoting;

namespace jaltaRen.CCSServer.ServerRemoting
{
    /// <summary>
    /// This is an MBRO meant to be easily accessible across the .NET Remoting boundary.
    /// </summary>
    public class ServerRemoteMessenger : MarshalByRefObject, IServerRemoteMessenger
    {
        /// <summary>
        /// Pending save requests from clients. EnqueueClientUpdate adds to it under a lock, and
        /// only processUpdateQueue removes from it.
        /// </summary>
        private Queue<UpdateParameters> m_clientUpdateQueue;
        /// <summary>
        /// Auto-reset, so each Set wakes the consumer once. The consumer also wakes every 5 seconds
        /// on its own, so a signal that arrives while it is busy delays an item by at most that
        /// long.
        /// </summary>
        private AutoResetEvent m_clientUpdateQueuedEvent;
        /// <summary>
        /// Milliseconds. It bounds how long BroadcastServerUpdate waits for all of its per-client
        /// tasks together, not each client separately.
        /// </summary>
        private int m_clientTimeout;

        /// <summary>
        /// Signalled by EnqueueAdherenceEngineMessage to wake processAdherenceEngineMessages.
        /// </summary>
        private readonly AutoResetEvent m_adherenceEngineMessageQueuedEvent;
        /// <summary>
        /// Messages for adherence-engine subscribers. It is filled both by remote callers and by
        /// YSE_EntityDataChanged.
        /// </summary>
        private Queue<AdherenceEngineMessage> m_adherenceEngineMessageQueue;

        private readonly AutoResetEvent m_employeePortalMessageQueuedEvent;
        private Queue<EmployeePortalMessage> m_employeePortalMessageQueue;

        /// <summary>
        /// Client Guid to broadcast handler. Its count is what GetNumberOfClients reports, and it
        /// also serves as the lock object for broadcast subscriptions and for fan-out.
        /// </summary>
        private Dictionary<Guid, ServerUpdateBroadcastHandler> m_updateBroadcastLookup;
        /// <summary>
        /// Client Guid to the handler that asks that client to write its changes to the database. A
        /// key's presence is what TestServerConnection reports.
        /// </summary>
        private Dictionary<Guid, SendChangesToDatabaseSignalledHandler> m_dbHandlerLookup;
        /// <summary>
        /// Set by BroadcastClientUpdate once the requesting client has handed over its update.
        /// processUpdateQueue waits on it.
        /// </summary>
        private AutoResetEvent m_updateObjectReceivedEvent;
        /// <summary>
        /// Single-slot handoff from BroadcastClientUpdate to processUpdateQueue. It holds only the
        /// most recently supplied update.
        /// </summary>
        private DataUpdate m_nextUpdateToBroadcast;
        /// <summary>
        /// Upper bound on how long Dispose waits for the enterprise logout.
        /// </summary>
        private static readonly TimeSpan LogoutTimeout = TimeSpan.FromSeconds(5);

        public ServerRemoteMessenger()
        {
            m_clientUpdateQueue = new Queue<UpdateParameters>();
            m_clientUpdateQueuedEvent = new AutoResetEvent(false);

            m_updateObjectReceivedEvent = new AutoResetEvent(false);
            m_updateBroadcastLookup = new Dictionary<Guid, ServerUpdateBroadcastHandler>();
            m_dbHandlerLookup = new Dictionary<Guid, SendChangesToDatabaseSignalledHandler>();

            // By default wait up to 30 seconds for the client to respond.
            m_clientTimeout = 30000;
            // Read in milliseconds. A missing key keeps 30000, and "45000" gives 45 seconds. A
            // non-numeric value makes int.Parse throw, so construction fails.
            string clientTimeoutStr = ConfigurationManager.AppSettings["ClientTimeout"];
            if (clientTimeoutStr != null)
            {
                m_clientTimeout = int.Parse(clientTimeoutStr);
                // Just in case a zero is defined.                    
                if (m_clientTimeout == 0)
                {
                    m_clientTimeout = 60000;
                }
            }

            // The consumer threads are background threads, so they do not keep the process alive.
            // Their endless loops end only when the process exits.
            Thread processQueueThread = new Thread(new ThreadStart(processUpdateQueue));
            processQueueThread.Name = "Update queue processing thread";
            processQueueThread.IsBackground = true;
            processQueueThread.Start();

            m_adherenceEngineMessageQueue = new Queue<AdherenceEngineMessage>();
            m_adherenceEngineMessageQueuedEvent = new AutoResetEvent(false);
            Thread adherenceEngineMessageQueueProcessingThread = new Thread(new ThreadStart(processAdherenceEngineMessages));
            adherenceEngineMessageQueueProcessingThread.Name = "Adherence Engine message processing thread";
            adherenceEngineMessageQueueProcessingThread.IsBackground = true;
            adherenceEngineMessageQueueProcessingThread.Start();

            m_employeePortalMessageQueue = new Queue<EmployeePortalMessage>();
            m_employeePortalMessageQueuedEvent = new AutoResetEvent(false);
            Thread employeePortalMessageQueueProcessingThread = new Thread(new ThreadStart(processEmployeePortalMessages));
            employeePortalMessageQueueProcessingThread.Name = "Employe Portal message processing thread";
            employeePortalMessageQueueProcessingThread.IsBackground = true;
            employeePortalMessageQueueProcessingThread.Start();

            // Login retries can take minutes, so they run on their own thread and the constructor
            // returns without waiting for enterprise services.
            Thread loginThread = new Thread(new ThreadStart(loginToEnterpriseServices));
            loginThread.Name = "Enterprise Services login thread";
            loginThread.IsBackground = true;
            loginThread.Start();
        }

        /// <summary>
        /// Returning null gives the remoted object an infinite lease, so .NET Remoting never
        /// disconnects it for inactivity.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Retries until LoginProcess reports Success, then wires up event handlers once and exits.
        /// No handler is attached before a successful login.
        /// </summary>
        private void loginToEnterpriseServices()
        {
            try
            {
                // The value is in seconds. It is multiplied by 1000 before
                // sleeping, so the default of 120 gives a two-minute retry interval.
                int delaySeconds = 120;
                string delaySecondsStr = ConfigurationManager.AppSettings["EnterpriseServerConnectIntervalSeconds"];
                if (delaySecondsStr != null)
                {
                    // The value is in seconds, so "30" gives a 30-second retry interval. A
                    // non-numeric value throws and is handled by the catch below.
                    delaySeconds = int.Parse(delaySecondsStr);
                }

                LoginStatus loginStatus = default(LoginStatus);
                while (loginStatus != LoginStatus.Success)
                {
                    loginStatus = Authentication.Instance.LoginProcess(BAL.Settings.Common.EnterpriseIPAddress, true, null, null);
                    if (loginStatus == LoginStatus.Success)
                    {
                        // Entity-based data changed.
                        EntityCollection<EmployeeCollection, Employee>.EntityDataChanged += (YSE_EntityDataChanged);
                        EntityCollection<TimeOffCollection, TimeOff>.EntityDataChanged += (YSE_EntityDataChanged);
                        EntityCollection<HolidayCollection, Holiday>.EntityDataChanged += (YSE_EntityDataChanged);
                        EntityCollection<SkillCollection, Skill>.EntityDataChanged += (YSE_EntityDataChanged);
                        EntityCollection<OvertimeCollection, Overtime>.EntityDataChanged += (YSE_EntityDataChanged);
                        EntityCollection<DNDReasonCodeCollection, DNDReasonCode>.EntityDataChanged += (YSE_EntityDataChanged);
                        EntityCollection<MakeBusyReasonCollection, MakeBusyReason>.EntityDataChanged += (YSE_EntityDataChanged);

                        // DB Restore operations
                        EnterpriseConfigService config = ServiceFactory.Configuration.CreateEnterpriseConfigService();
                        config.RestoreStarted += (config_RestoreStarted);
                        config.RestoreComplete += (config_RestoreComplete);

                        // Forecast data
                        EnterpriseReportingService reporting = ServiceFactory.Reporting.CreateEnterpriseReportingService();
                        reporting.ForecastDataChanged += (reporting_ForecastDataChanged);
                        Logger.Log(Level.Info,
                            "Logged into to Enterprise Services. Subscribed to YSE changes.");
                    }
                    else
                    {
                        Logger.Log(
                            Level.Info,
                            string.Format("Failed to Login process to Enterprise Services with LoginStatus: {0}. Trying again in {1} seconds.", loginStatus.ToString(), delaySeconds));
                        Thread.Sleep(delaySeconds * 1000);
                    }
                }
            }
            catch (Exception ex)
            {
                // The loop only changes what is logged. The bare throw still rethrows the original
                // outer exception and ends this thread.
                while (ex.InnerException != null)
                    ex = ex.InnerException;
                Logger.Log(Level.Error, "loginToEnterpriseServices() Exception: " + ex.Message, ex.StackTrace);

                throw;
            }
        }

        #region Update Broadcast

        /// <summary>
        /// Per-client calls go through m_dbHandlerLookup. The combined event is only used as a
        /// non-null test in SignalSendChangesToDatabase.
        /// </summary>
        public event SendChangesToDatabaseSignalledHandler SendChangesToDatabaseSignalled;

        public void SubscribeToSendChangesToDatabaseSignalled(Guid clientID, SendChangesToDatabaseSignalledHandler handler)
        {
            Logger.Log(Level.Info, "SubscribeToSendChangesToDatabaseSignalled from ClientID '{0}'", clientID);
            // Dictionary.Add throws for a Guid already registered. That happens before the event
            // is touched, so a duplicate subscription leaves the existing registration as it was.
            m_dbHandlerLookup.Add(clientID, handler);
            this.SendChangesToDatabaseSignalled += handler;
        }

        /// <summary>
        /// Does nothing for an unknown Guid. That lets unsubscribeRemoteEvents and unsubscribeAll
        /// call it for clients that may already be gone.
        /// </summary>
        public void UnsubscribeToSendChangesToDatabaseSignalled(Guid clientID)
        {
            if (m_dbHandlerLookup.ContainsKey(clientID))
            {
                Logger.Log(Level.Info, "UnsubscribeToSendChangesToDatabaseSignalled from ClientID '{0}'", clientID);
                this.SendChangesToDatabaseSignalled -= this.m_dbHandlerLookup[clientID];
                m_dbHandlerLookup.Remove(clientID);
            }
        }

        /// <summary>
        /// Invokes only the requesting client's handler, not the whole event. Returns true only
        /// when that handler returns without throwing. Any exception unsubscribes the client from
        /// both lookups, and processUpdateQueue then treats the result as a failure.
        /// </summary>
        private bool SignalSendChangesToDatabase(Guid updateID, Guid clientID)
        {
            bool isSuccess = false;
            Logger.Log(Level.Info, "ServerRemoteMessenger:  SignalSendChangesToDatabase ClientID '{0}', UpdateID '{1}'", clientID, updateID);
            if (this.SendChangesToDatabaseSignalled != null)
            {
                if (this.m_dbHandlerLookup.ContainsKey(clientID))
                {
                    try
                    {
                        Logger.Log(Level.Info, "Calling SendChangesToDatabaseSignalled event for Client '{0}' UpdateID '{1}'", clientID, updateID);
                        this.m_dbHandlerLookup[clientID].Invoke(updateID);
                        isSuccess = true;
                        Logger.Log(Level.Info, "Finished SendChangesToDatabaseSignalled for ClientID '{0}' UpdateID '{1}'.", clientID, updateID);
                    }
                    catch (System.Net.Sockets.SocketException )
                    {
                        unsubscribeRemoteEvents(clientID);
                        Logger.Log(Level.Error, "Remote client failed to respond to SignalSendChangesToDatabase.  The client may have been closed unexpectedly.  Closing the connection.");
                    }
                    catch (Exception ex)
                    {
                        unsubscribeRemoteEvents(clientID);
                        Logger.Log(Level.Error, "SignalSendChangesToDatabase exception: {0}, {1}", ex.Message, ex.StackTrace);
                    }
                }
                else
                {
                    Logger.Log(Level.Error, "Handler not found while processing ClientID '{0}', UpdateID '{1}'", clientID, updateID);
                }
            }
            else
            {
                Logger.Log(Level.Error, "SendChangesToDatabaseSignalled event is null while processing ClientID '{0}', UpdateID '{1}'", clientID, updateID);
            }
            return isSuccess;
        }

        /// <summary>
        /// Kept private. Per-client handlers are called through m_updateBroadcastLookup, and this
        /// combined delegate only serves the null check in BroadcastServerUpdate.
        /// </summary>
        private event ServerUpdateBroadcastHandler ServerUpdateBroadcast;

        public void SubscribeToServerUpdateBroadcast(Guid clientID, ServerUpdateBroadcastHandler handler)
        {
            Logger.Log(Level.Info, "SubscribeToServerUpdateBroadcast from ClientID '{0}'", clientID);
            // Holding the lock while changing both the dictionary and the event keeps them in step
            // for BroadcastServerUpdate and GetClientsStatus.
            lock (this.m_updateBroadcastLookup)
            {
                this.m_updateBroadcastLookup.Add(clientID, handler);
                this.ServerUpdateBroadcast += handler;
            }
        }

        public void UnsubscribeToServerUpdateBroadcast(Guid clientID)
        {
            Logger.Log(Level.Info, "UnsubscribeToServerUpdateBroadcast from ClientID '{0}'", clientID);
            lock (this.m_updateBroadcastLookup)
            {
                if (this.m_updateBroadcastLookup.ContainsKey(clientID))
                {
                    this.ServerUpdateBroadcast -= this.m_updateBroadcastLookup[clientID];
                    this.m_updateBroadcastLookup.Remove(clientID);
                }
            }
        }

        /// <summary>
        /// Starts one task per subscriber and skips the handler call for the update's originator,
        /// though that client is still counted alive. After the shared wait, any client whose task
        /// did not mark it alive is unsubscribed, whether it threw or was still running. Example:
        /// clients A, B and C with an update from A. A is marked at once, B returns, and C throws a
        /// SocketException, so only C is unsubscribed.
        /// </summary>
        private void BroadcastServerUpdate(DataUpdate update)
        {
            Logger.Log(Level.Info, "ServerRemoteMessenger:  BroadcastServerUpdate ClientID '{0}', UpdateID '{1}'", update.ClientID, update.ID);
            if (this.ServerUpdateBroadcast != null)
            {
                List<Guid> aliveClients = new List<Guid>();
                List<Task> tasksList = new List<Task>();
                Stopwatch overallStopwatch = new Stopwatch();

                // The lock covers only creating and starting the tasks. The tasks themselves run
                // after it is released and read the dictionary by key.
                lock (this.m_updateBroadcastLookup)
                {
                    Logger.Log(Level.Info, "Broadcasting amount of clients equals '{0}'", this.m_updateBroadcastLookup.Keys.Count);

                    overallStopwatch = Stopwatch.StartNew();
                    foreach (Guid clientID in this.m_updateBroadcastLookup.Keys)
                    {
                        Task thisTask = new Task(() =>
                        {
                            Stopwatch broadcastStopWatch = new Stopwatch();
                            try
                            {
                                if (clientID != update.ClientID)
                                {
                                    Logger.Log(Level.Info, "Broadcasting UpdateID '{0}' to ClientID '{1}'", update.ID, clientID);
                                    
                                    broadcastStopWatch.Start();
                                    this.m_updateBroadcastLookup[clientID].Invoke(update);

                                    Logger.Log(Level.Info, "Finished broadcasting UpdateID '{0}' to ClientID '{1}'", update.ID, clientID);
                                }

                                // Tasks run concurrently on the thread pool, and List<T> is not
                                // thread-safe, so adds are serialized.
                                lock (aliveClients)
                                    aliveClients.Add(clientID);

                            }
                            catch (System.Net.Sockets.SocketException ex)
                            {
                                broadcastStopWatch.Stop();
                                Logger.Log(Level.Error, "Remote client failed to respond to BroadcastServerUpdate. The client may have been closed unexpectedly.  Closing the connection. ClientID {0} {1} {2}", clientID, ex.Message, ex.StackTrace);
                                Logger.Log(Level.Info, "Elapsed time for broadcasting this update: {0}", broadcastStopWatch.Elapsed);
                            }
                            catch (Exception ex)
                            {
                                broadcastStopWatch.Stop();
                                Logger.Log(Level.Info, "Finished broadcasting UpdateID '{0}' to ClientID '{1}' Elapsed time for broadcasting this update: {2} {3}", update.ID, clientID, broadcastStopWatch.Elapsed, ex);
                            }
                        });
                        tasksList.Add(thisTask);

                        thisTask.Start();
                    }
                }

                // The bool result is ignored. A task still running when m_clientTimeout expires
                // has not added its client, so the loop below treats that client as dead.
                Task.WaitAll(tasksList.ToArray(), m_clientTimeout);
                overallStopwatch.Stop();
                Logger.Log(Level.Info, "End of broadcating update, Elapsed time {0}", overallStopwatch.Elapsed);

                // Iterates over a copied key list because unsubscribeRemoteEvents removes entries
                // from the dictionary during the loop.
                foreach (Guid clientID in m_updateBroadcastLookup.Keys.ToList())
                {
                    if (!aliveClients.Contains(clientID))
                    {
                        unsubscribeRemoteEvents(clientID);
                    }
                }
            }
        }

        /// <summary>
        /// Pings each listed client that has a broadcast handler by invoking it with a null update,
        /// so client handlers must accept null. Unknown Guids are ignored. Clients that throw are
        /// unsubscribed after the lock is released. Returns true if at least one client answered,
        /// and false for an empty or entirely unknown list.
        /// </summary>
        public bool GetClientsStatus(List<Guid> clientID)
        {
            Logger.Log(Level.Info, "ServerRemoteMessenger:  GetClientsStatus ClientID '{0}'", clientID);
            List<Guid> aliveConnections = new List<Guid>();
            List<Guid> DeadConnections = new List<Guid>();
            lock (this.m_updateBroadcastLookup)
            {
                foreach (Guid item in clientID)
                {
                    if (this.m_updateBroadcastLookup.ContainsKey(item))
                    {
                        try
                        {
                            Logger.Log(Level.Info, "Status of ClientID '{0}'", item);
                            this.m_updateBroadcastLookup[item].Invoke(null);
                            Logger.Log(Level.Info, "ClientID '{0}' isAlive", item);
                            aliveConnections.Add(item);
                        }
                        catch (System.Net.Sockets.SocketException)
                        {
                            DeadConnections.Add(item);
                            Logger.Log(Level.Error, "Remote client failed to respond to BroadcastServerUpdate. The client may have been closed unexpectedly.  Closing the connection.");
                        }
                        catch (Exception ex)
                        {
                            DeadConnections.Add(item);
                            Logger.Log(Level.Error, "ServerUpdateBroadcast exception: ", ex.Message, ex.StackTrace);
                        }
                    }
                }
            }
            foreach (Guid item in DeadConnections)
            {
                unsubscribeRemoteEvents(item);
            }
            if (aliveConnections.Count > 0)
                return true;
            else
                return false;

        }

        #endregion

        /// <summary>
        /// Handles one save request at a time. The next client is not signalled until the previous
        /// update has been broadcast, skipped or timed out, which keeps broadcasts in request
        /// order.
        /// </summary>
        private void processUpdateQueue()
        {
            while (true)
            {
                // Check for a queued update.
                if (m_clientUpdateQueue.Count == 0)
                {
                    // The 5-second timeout makes the loop recheck the queue even when no signal
                    // arrives.
                    m_clientUpdateQueuedEvent.WaitOne(5000, false);
                }

                if (m_clientUpdateQueue.Count > 0)
                {
                    UpdateParameters updateParams;
                    lock (m_clientUpdateQueue)
                    {
                        updateParams = m_clientUpdateQueue.Dequeue();
                    }

                    Logger.Log(Level.Debug,
                        "Update {0} from Client {1} was dequeued for SignalSendChangesToDatabase",
                        updateParams.UpdateID,
                        updateParams.ClientID
                        );

                    // Blocks on the remote client's handler, so a slow client stalls every request
                    // queued behind it.
                    bool isSuccess = SignalSendChangesToDatabase(updateParams.UpdateID, updateParams.ClientID);

                    Logger.Log(Level.Debug,
                        "SignalSendChangesToDatabase returned {0} for Update {1} from Client {2}",
                        isSuccess,
                        updateParams.UpdateID,
                        updateParams.ClientID
                        );

                    if (isSuccess)
                    {
                        // Counts broadcast subscribers. With one or none there is no other client
                        // to inform, so the handoff and broadcast are skipped.
                        if (GetNumberOfClients() > 1)
                        {
                            // Wait for that client to broadcast its update.
                            if (m_updateObjectReceivedEvent.WaitOne(updateParams.TimeoutMilliseconds))
                            {
                                // Broadcasts whatever BroadcastClientUpdate last stored. Its ID is
                                // not compared with updateParams.UpdateID.
                                BroadcastServerUpdate(m_nextUpdateToBroadcast);
                                Logger.Log(Level.Debug, string.Format("Update '{0}' was broadcast and dequeued", m_nextUpdateToBroadcast.ID));
                            }
                            else
                            {
                                Logger.Log(
                                    Level.Error,
                                    "CCS Client '{0}' that requested update '{1}', did not broadcast its changes.",
                                    updateParams.ClientID, updateParams.UpdateID);
                                // A client that saved but never handed over its update causes
                                // every client to be unsubscribed and all queued requests to be
                                // dropped. Clients must subscribe again.
                                unsubscribeAll();
                            }
                        }
                        else
                        {
                            Logger.Log(
                                Level.Debug, "No need to broadcast update '{0}'. There is only one client.", updateParams.UpdateID);
                        }
                    }
                    else
                    {
                        Logger.Log(
                            Level.Error,
                            "CCS Client '{0}' that requested update '{1}', did not aknowledge SignalSendChangesToDatabase.",
                            updateParams.ClientID, updateParams.UpdateID);
                        // A failed or missing save handler has the same effect as a missed
                        // handoff: all subscriptions are cleared and the queue is emptied.
                        unsubscribeAll();
                    }
                }
            }
        }

        /// <summary>
        /// Walks a copy of the database-handler keys, because unsubscribeRemoteEvents removes them
        /// during the loop. A client registered only for broadcasts is not in that key set and
        /// stays subscribed.
        /// </summary>
        private void unsubscribeAll()
        {
            lock (this.m_dbHandlerLookup)
            {
                foreach (Guid clientID in new List<Guid>(this.m_dbHandlerLookup.Keys))
                {
                    this.unsubscribeRemoteEvents(clientID);
                }
            }
            lock (this.m_clientUpdateQueue)
            {
                this.m_clientUpdateQueue.Clear();
            }
        }

        /// <summary>
        /// Only logs the caller's message. It gives a remote client a cheap call that fails if the
        /// server cannot be reached.
        /// </summary>
        public  void TestServerConnection(string machineName, string message)
        {
            Logger.Log(Level.Debug,
                string.Format("Server connection tested from {0}: {1}",
                    machineName,
                    message
                )          
            );
        }

        /// <summary>
        /// Returns true only while the client still has a database handler registered. A client
        /// that was unsubscribed after a failure can detect this and subscribe again.
        /// </summary>
        public  bool TestServerConnection(string machineName, string message, Guid clientID)
        {
            if(this.m_dbHandlerLookup.ContainsKey(clientID))
            {
                Logger.Log(Level.Debug,
                    string.Format("Server connection tested from {0}: {1}",
                        machineName,
                        message
                    )
                );
                return true;
            }
            else
            {
                Logger.Log(Level.Warn,
                    string.Format("Client with ID {0} machine name {1} was not found",
                        clientID,
                        machineName
                    )
                );
                return false;
            }
           
        }

        /// <summary>
        /// The event is signalled inside the same lock as the enqueue, so the consumer never wakes
        /// for an item that is not yet in the queue. Exceptions are logged and swallowed, so the
        /// remote caller is not told of a failure.
        /// </summary>
        public void EnqueueClientUpdate(UpdateParameters updateParams)
        {
            lock (m_clientUpdateQueue)
            {
                try
                {
                    m_clientUpdateQueue.Enqueue(updateParams);
                    Logger.Log(Level.Debug,
                        string.Format("update '{0}' from Client {1} was enqueued",
                            updateParams.UpdateID,
                            updateParams.ClientID
                        )
                    );
                    m_clientUpdateQueuedEvent.Set();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error,
                           string.Format("Failed to enqueue update '{0}': {1}",
                               updateParams.UpdateID,
                               ex.Message
                           ),
                           ex.StackTrace
                       );
                }
            }
        }        

        /// <summary>
        /// Called by the client that was asked to save, after it has written its changes. A later
        /// call overwrites an earlier update that processUpdateQueue has not yet taken. If no one
        /// is waiting, the auto-reset event stays set, and the next wait returns at once.
        /// </summary>
        public void BroadcastClientUpdate(DataUpdate update)
        {
            Logger.Log(Level.Debug,
                string.Format("update '{0}' was requested to be broadcast by client {1}",
                    update.ID,
                    update.ClientID
                )
            );

            this.m_nextUpdateToBroadcast = update;
            m_updateObjectReceivedEvent.Set();
                
        }
        #region AdherenceEngine

        /// <summary>
        /// Adherence-engine subscribers attach here. MessageAdherenceEngine calls them one by one.
        /// </summary>
        public event AdherenceEngineMessageHandler AdherenceEngineMessaged;

        /// <summary>
        /// Calls each subscriber separately so that one failing remote subscriber neither stops
        /// delivery to the rest nor stays attached. A subscriber that throws is removed from the
        /// event.
        /// </summary>
        private void MessageAdherenceEngine(AdherenceEngineMessage message)
        {
            if (AdherenceEngineMessaged != null)
            {
                AdherenceEngineMessageHandler temp = null;
                Delegate[] delegates = AdherenceEngineMessaged.GetInvocationList();
                if (delegates != null)
                {
                    foreach (Delegate d in delegates)
                    {
                        try
                        {
                            // temp is assigned before the call, so the catch blocks remove exactly
                            // the delegate that failed.
                            temp = (AdherenceEngineMessageHandler)d;
                            temp(message);
                        }

                        catch (System.Net.Sockets.SocketException)
                        {
                            AdherenceEngineMessaged -= temp;
                            Logger.Log(Level.Info, "Remote client failed to respond to MessageAdherenceEngine.  The client may have been closed unexpectedly.  Closing the connection.");
                        }
                        catch (Exception ex)
                        {
                            AdherenceEngineMessaged -= temp;
                            Logger.Log(Level.Error,
                                "AdherenceEngineMessaged exception: " + ex.Message,
                                ex.StackTrace);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called from CCS Client.
        /// </summary>
        /// <param name="message"></param>
        public void EnqueueAdherenceEngineMessage(AdherenceEngineMessage message)
        {
            //Add msg for service adherence to the queue
            lock (m_adherenceEngineMessageQueue)
            {
                // Also called in-process by YSE_EntityDataChanged when employee or reason-code
                // data changes. Delivery happens later on the adherence thread, not on the
                // caller's thread.
                m_adherenceEngineMessageQueue.Enqueue(message);
                m_adherenceEngineMessageQueuedEvent.Set(); //then signal that we added something to the  queue
            }
        }

        /// <summary>
        /// A single consumer thread, so messages reach subscribers in the order they were enqueued.
        /// It wakes on a signal or every 5 seconds.
        /// </summary>
        private void processAdherenceEngineMessages()
        {
            while (true)
            {
                //If queue has no messages, wait for 5 seconds or until signaled that we added an AdherencetengineMSG
                if (m_adherenceEngineMessageQueue.Count == 0)
                {
                    m_adherenceEngineMessageQueuedEvent.WaitOne(5000, false);
                }

                //if messages in the queues, remove and notify ADherenceEngine class
                if (m_adherenceEngineMessageQueue.Count > 0)
                {
                    // Delivery happens outside the lock, so a slow subscriber does not block
                    // producers from enqueuing.
                    AdherenceEngineMessage messageForAdherenceEngine = null;
                    lock (m_adherenceEngineMessageQueue)
                    {
                        //Remove that msg for ADherence From queue
                        messageForAdherenceEngine = m_adherenceEngineMessageQueue.Dequeue();
                    }
                    //Adherence engine listens to msg that we send here
                    MessageAdherenceEngine(messageForAdherenceEngine);
                }
            }
        }	

        #endregion


        #region Employee Portal

        /// <summary>
        /// Subscribers attach here to receive employee-portal messages. Delivery goes through
        /// ForwardMessageFromEmployeePortal.
        /// </summary>
        public event MessageFromEmployeePortalHandler MessageFromEmployeePortal;

        /// <summary>
        /// Same per-delegate loop as MessageAdherenceEngine. A subscriber that throws is detached,
        /// and the remaining subscribers still receive the message.
        /// </summary>
        private void ForwardMessageFromEmployeePortal(EmployeePortalMessage message)
        {
            if (MessageFromEmployeePortal != null)
            {
                MessageFromEmployeePortalHandler temp = null;
                Delegate[] delegates = MessageFromEmployeePortal.GetInvocationList();
                if (delegates != null)
                {
                    foreach (Delegate d in delegates)
                    {
                        try
                        {
                            temp = (MessageFromEmployeePortalHandler)d;
                            temp(message);
                        }
                        catch (System.Net.Sockets.SocketException)
                        {
                            MessageFromEmployeePortal -= temp;
                            Logger.Log(Level.Info, "Remote client failed to respond to MessageFromEmployeePortal.  The client may have been closed unexpectedly.  Closing the connection.");
                        }
                        catch (Exception ex)
                        {
                            MessageFromEmployeePortal -= temp;
                            Logger.Log(Level.Error,
                                "MessageFromEmployeePortal exception: " + ex.Message,
                                ex.StackTrace);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only enqueues and signals. The forwarding happens on the employee-portal thread.
        /// </summary>
        public void EnqueueMessageFromEmployeePortal(EmployeePortalMessage message)
        {
            lock (m_employeePortalMessageQueue)
            {
                m_employeePortalMessageQueue.Enqueue(message);
                m_employeePortalMessageQueuedEvent.Set();
            }
        }

        /// <summary>
        /// A single consumer with a 5-second poll, delivering portal messages in arrival order
        /// outside the queue lock.
        /// </summary>
        private void processEmployeePortalMessages()
        {
            while (true)
            {
                if (m_employeePortalMessageQueue.Count == 0)
                {
                    m_employeePortalMessageQueuedEvent.WaitOne(5000, false);
                }

                if (m_employeePortalMessageQueue.Count > 0)
                {
                    EmployeePortalMessage messageForAdherenceEngine = null;
                    lock (m_employeePortalMessageQueue)
                    {
                        messageForAdherenceEngine = m_employeePortalMessageQueue.Dequeue();
                    }
                    ForwardMessageFromEmployeePortal(messageForAdherenceEngine);
                }

            }
        }	

        #endregion



        #region Public Methods

        /// <summary>
        /// Returns the server's local time, not UTC.
        /// </summary>
        public DateTime GetServerCurrentDateTime()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Counts only broadcast subscribers. A client registered only for database signals is not
        /// included.
        /// </summary>
        public int GetNumberOfClients()
        {
            return this.m_updateBroadcastLookup.Count;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gathers every recognised change in one event into a single DataRowUpdate and broadcasts
        /// it only if at least one row operation was added. Example: one Employee change from
        /// another process yields one tblEmployee operation, one queued
        /// AdherenceEngineMessage(true, false, false), and one broadcast.
        /// </summary>
        private void YSE_EntityDataChanged(object sender, EntityDataChangedEventArgs e)
        {
            try
            {
                DataUpdate newUpdate = new DataRowUpdate(DataUpdateType.YSEConfigurationChange);
                foreach (EntityDataChange change in e.ChangeList)
                {
                    string table = getTableForEntityType(change.DeviceType);
                    // getTableForEntityType returns string.Empty for entity types it does not map,
                    // so those changes are skipped.
                    if (table != string.Empty)
                    {
                        // add to newUpdate
                        DataOperationType changeType = (DataOperationType)change.ChangeType;
                        // Rows are identified only by the change's ID. The two nulls supply no row
                        // data, so receivers get the key and the operation type.
                        DataRowKey key = new DataRowKey(change.ID);
                        DataRowOperation operation = new DataRowOperation(DataSetType.ConfigurationData, table, changeType, key, null, null);
                        if (!change.ProcessName.Contains("CCSClient")) // Configuration Express client would signal YSE_EntityDataChanged no matter what the changes are
                        {
                            newUpdate.AddDataRowOperation(operation);

                            // One adherence message is queued per matching change, so a batch of
                            // three employee changes queues three messages.
                            if (table == "tblReasonCode")
                            {
                                EnqueueAdherenceEngineMessage(new AdherenceEngineMessage(false, true, false));
                            }
                            else if (table == "tblEmployee")
                            {
                                EnqueueAdherenceEngineMessage(new AdherenceEngineMessage(true, false, false));
                            }
                        }
                    }
                }

                if (newUpdate.DataRowOperations.Length > 0)
                {
                    BroadcastServerUpdate(newUpdate);
                }
            }
            catch (Exception ex)
            {
                // Logs the innermost exception and rethrows that inner exception to whoever raised
                // the event, not the wrapper that was caught.
                while (ex.InnerException != null)
                    ex = ex.InnerException;
                Logger.Log(Level.Error, "YSE_EntityDataChanged() Exception: ", ex.Message, ex.StackTrace);
                throw ex;
            }
        }

        /// <summary>
        /// Carries only an update type and no row operations, which tells clients that an
        /// enterprise restore has begun.
        /// </summary>
        private void config_RestoreStarted(object sender, RestoreStartedEventArgs e)
        {
            BroadcastServerUpdate(new DataRowUpdate(DataUpdateType.EnterpriseConfigRestoreStarted));
        }

		/// <summary>
		/// Tells clients that the restore has finished, again with no row operations.
		/// </summary>
		private void config_RestoreComplete(object sender, RestoreCompleteEventArgs e)
        {
            BroadcastServerUpdate(new DataRowUpdate(DataUpdateType.EnterpriseConfigRestoreComplete));
        }

        /// <summary>
        /// Forwards the schedule and date range from the event to every subscribed client.
        /// </summary>
        private void reporting_ForecastDataChanged(object sender, ForecastDataChangedEventArgs e)
        {
            BroadcastServerUpdate(new ForecastUpdate(e.Schedule, e.StartDate, e.EndDate));
        }

        #endregion

        /// <summary>
        /// Compares against the unqualified class name. MakeBusyReason and DNDReasonCode both map
        /// to tblReasonCode, and any other name yields string.Empty.
        /// </summary>
        private string getTableForEntityType(string entityType)
        {
            string table = string.Empty;

            if (entityType == typeof(Employee).Name) { table = "tblEmployee"; }
            else if (entityType == typeof(TimeOff).Name) { table = "tblTimeOffType"; }
            else if (entityType == typeof(Holiday).Name) { table = "tblHoliday"; }
            else if (entityType == typeof(Skill).Name) { table = "tblSkillType"; }
            else if (entityType == typeof(Overtime).Name) { table = "tblOvertimeType"; }
            else if (entityType == typeof(MakeBusyReason).Name || entityType == typeof(DNDReasonCode).Name) { table = "tblReasonCode"; }

            return table;
        }

        /// <summary>
        /// Removes a client from both lookups. Each call does nothing for a Guid that is not
        /// registered, so partial registrations are also handled.
        /// </summary>
        private void unsubscribeRemoteEvents(Guid clientID)
        {
            // Unsubscribe
            UnsubscribeToSendChangesToDatabaseSignalled(clientID);
            UnsubscribeToServerUpdateBroadcast(clientID);
        }

        /// <summary>
        /// Logout runs on a task bounded by LogoutTimeout. If it takes longer, Dispose logs this
        /// and continues while the task keeps running. The queue events are disposed afterwards.
        /// </summary>
        public void Dispose()
        {
            Logger.Log(Level.Debug, "Logging out...");
            if (!Task.Factory.StartNew(() =>
            {
                Authentication.Instance.Logout();
            }).Wait(LogoutTimeout))
            {
                Logger.Log(Level.Info, string.Format("Failed to logout within {0} seconds.", LogoutTimeout.TotalSeconds));
            }

            m_clientUpdateQueuedEvent.
                Dispose();
            m_adherenceEngineMessageQueuedEvent.Dispose();
            m_employeePortalMessageQueuedEvent.Dispose();
        }

    }
}
