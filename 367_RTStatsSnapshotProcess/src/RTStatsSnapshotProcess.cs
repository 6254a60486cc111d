/*
 * Connects one or more real-time clients to the enterprise server and subscribes them to live
 * device statistics. Every event they receive goes into a shared synchronized queue that a pool of
 * writer threads drains. Run loads the enterprise model, wires each client before connecting it,
 * then starts the EventConsumer writers and a watchdog thread. Each connection acknowledgement
 * triggers a login, each login reply triggers AddMonitors, and each monitored event lands in
 * AddEventToQueue. Configuration changes refresh the snapshot configuration and add monitors for
 * newly added extensions, agents, queues, nodes and employees.
 */
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTClient;
using jaltaRen.RTStream;
using RTStatsSnapshot;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace RTStatsSnapshotProcess
{
    class RTStatsSnapshotProcess
    {
        /// <summary>
        /// Enterprise nodes keyed by int, cached from Global in Run. AddMonitors and RemoveMonitors
        /// walk its values, so they must not run before Run has set it.
        /// </summary>
        SortedDictionary<int, Node> m_Nodes;

        private EnterpriseConfigService m_configService = null;
        /// <summary>
        /// Created lazily on first read. The getter and InitConfigService both check for null, so
        /// repeated reads reuse one instance.
        /// </summary>
        public EnterpriseConfigService ConfigService
        {
            get
            {
                if (m_configService == null)
                {
                    InitConfigService();
                }
                return m_configService;
            }
        }

        private void InitConfigService()
        {
            if (m_configService == null)
            {
                m_configService = ServiceFactory.Configuration.CreateEnterpriseConfigService();
            }
        }


        /// <summary>
        /// Read from common settings on every access rather than cached, so Run logs, loads and
        /// connects with whatever value the settings hold at each call.
        /// </summary>
        private string m_EnterpriseServerIPAddress
        {
            get
            {
                return jaltaRen.BAL.Settings.Common.EnterpriseIPAddress;
            }
        }

        /// <summary>
        /// Guards GetClient and the connection-ack bookkeeping. C# locks are reentrant, so
        /// OnRTConnectionAck can hold it while calling GetClient, which takes it again without
        /// deadlocking.
        /// </summary>
        private readonly Object m_syncObj = new Object();
        /// <summary>
        /// One snapshot interface shared by every EventConsumer and by OnConfigDataChanged, which
        /// pushes configuration category updates into it.
        /// </summary>
        private readonly RTStats m_SnapshotInterface = new RTStats(true);

        /// <summary>
        /// Writers created in Run. The watchdog thread stops each of them once the invoking process
        /// can no longer be found.
        /// </summary>
        private List<EventConsumer> m_SQLWriters = new List<EventConsumer>();

        // Manual Reset Event used to signal from signel events server to main thread
        private ManualResetEvent m_MainThreadTerminationTrigger = new ManualResetEvent(false);

        // the global queue instance
        private System.Collections.Queue m_EventQueue = new System.Collections.Queue();

        // Hook for event queue
        private System.Collections.Queue EventQueue;

        public RTStatsSnapshotProcess()
        {
            // All enqueues and all consumers go through this synchronized view of m_EventQueue,
            // because client events can arrive on several threads at once.
            EventQueue = System.Collections.Queue.Synchronized(m_EventQueue);
        }

        /// <summary>
        /// Setup order matters. Handlers are attached before Connect so an early acknowledgement is
        /// not missed. Any exception during setup is logged and Run returns before the writers or
        /// the watchdog start, so no worker threads are left running.
        /// </summary>
        public void Run()
        {
            try
            {
                Logger.Log(Level.INFO, "Enterprise server IP address: {0}", m_EnterpriseServerIPAddress);
                // Global must be loaded from the enterprise server before Nodes, Yoursite and
                // DeviceMgr are read below.
                Global.GetInstance().Load(m_EnterpriseServerIPAddress);
                Logger.Log(Level.INFO, "Enterprise server is loaded ...");
                
                // The node set is captured at startup; nodes added later are reached only through
                // the tblEnterpriseConfig_Node branch of OnConfigDataChanged.
                m_Nodes = Global.GetInstance().Nodes;
                Logger.Log(Level.INFO, "Number of nodes: {0}", m_Nodes.Count);

                // initialize and connect our clients
                Global.GetInstance().Init(1);
                Logger.Log(Level.INFO, "Client is initialized");

                // start listening for event
                int port = Global.GetInstance().Yoursite.tblEnterpriseConfig_Enterprise[0].SuperAdvisorPort;
                // Creates one wrapper per configured connection, all to the same address and to
                // the port taken from the first enterprise config row. Each is stored in
                // Clients[i] before connecting so that GetClient can find it when the
                // acknowledgement arrives.
                for (int i = 0; i < Global.GetInstance().NumberOfConnections; i++)
                {
                    RTClientWrapper wrapper = new RTClientWrapper(m_EnterpriseServerIPAddress, port, true);
                    Global.GetInstance().Clients[i] = wrapper;
                    // Paired with ConnectionAckReceived, which OnRTConnectionAck stamps when the
                    // server answers.
                    wrapper.ConnectionReqSent = DateTime.Now;
                    StartListeningForRealtimeEvents(wrapper);

                    // connect to the rtserver
                    wrapper.Client.Connect();
                    Logger.Log(Level.INFO, "Client {0} is connected ...", i);
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged here; the stack trace is dropped, unlike in the
                // handlers of OnConfigDataChanged.
                Logger.Log(Level.ERROR, ex.Message);
                return;
            }
            // Every writer gets the same snapshot interface and the same synchronized queue, so
            // events are shared out among Program.NumberOfWritingThreads consumers.
            for (int i = 0; i < Program.NumberOfWritingThreads; i++)
            {
                EventConsumer temp = new EventConsumer(m_SnapshotInterface);
                temp.StartProcessingEvents(EventQueue);
                m_SQLWriters.Add(temp);
            }

            // Watchdog loop that wakes every 10 seconds, or sooner when a disconnect sets the
            // trigger. Outside debug mode it checks whether the invoking process still exists.
            Thread terminationConditionThread = new Thread(() =>
            {
                while (true)
                {
                    m_MainThreadTerminationTrigger.WaitOne(10 * 1000); // Wait every 10 seconds
                        // In debug mode the process check is skipped and nothing breaks the loop,
                        // so the thread only waits and resets.
                        if (!Program._DEBUG)
                        {
                        try
                        {

                            // Looks the process up by name, so any running process with that name
                            // keeps the writers alive.
                            Process[] cw = Process.GetProcessesByName(Program.InvokingProcess);

                            // No process with that name was found: stop every writer and leave the
                            // loop, which ends this thread.
                            if (!cw.Any())
                            {
                                foreach (EventConsumer consumer in m_SQLWriters)
                                    consumer.Stop();

                                Logger.Log(Level.INFO, "{0} is not running anymore, Exitng", Program.InvokingProcess);

                                break;
                            }
                            else
                            {
                                if (Logger.ShouldLog(Level.DEBUG))
                                    Logger.Log(Level.DEBUG, "{0} is still running, Pending exiting for now", Program.InvokingProcess);
                                // Reset so that a disconnect signal already handled does not make
                                // the next WaitOne return at once.
                                m_MainThreadTerminationTrigger.Reset();
                                continue;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure while querying processes ends the watchdog without
                            // stopping the writers.
                            Logger.Log(Level.ERROR, ex.Message, ex.StackTrace);
                            Logger.Log(Level.WARNING, "Couldn't complete normally, killing out foregrond thread to stop!");
                            break;
                        }                            
                    }
                    // Reached only in debug mode; clears the trigger before the next 10-second
                    // wait.
                    m_MainThreadTerminationTrigger.Reset();
                }
            });
            terminationConditionThread.Priority = ThreadPriority.Lowest;
            // As a foreground thread it keeps the process alive after Run returns, until the loop
            // breaks.
            terminationConditionThread.IsBackground = false;
            terminationConditionThread.Name = "Termination Condition Thread";
            terminationConditionThread.Start();
        }

        
        /// <summary>
        /// gets the client wrapper object from the collection based on supplied client instance
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private RTClientWrapper GetClient(object sender)
        {
            // Matches by reference against each wrapped client. Returns null when sender is not an
            // RTClient or when no wrapper holds it.
            lock (m_syncObj)
            {
                RTClient client = sender as RTClient;
                RTClientWrapper wrapper = null;
                for (int i = 0; i < Global.GetInstance().Clients.Length; i++)
                {
                    if (Global.GetInstance().Clients[i].Client == client)
                    {
                        wrapper = Global.GetInstance().Clients[i];
                        break;
                    }
                }
                return wrapper;
            }
        }

        /// <summary>
        /// Registers monitors on every client: for each node its media time and IVR state, voice
        /// extensions, agents and queues, then every employee once per client. OnLoginRC calls it
        /// on each login, so every client login walks all wrappers again.
        /// </summary>
        private void AddMonitors()
        {
            foreach (RTClientWrapper wrapper in Global.GetInstance().Clients)
            {
                foreach (Node node in m_Nodes.Values)
                {
                    // get the device for the given node
                    MediaServer mediaServer = Global.GetInstance().DeviceMgr.GetDeviceByPkey(node.Pkey) as MediaServer;
                    // If the device is not a MediaServer, the cast yields null and this property
                    // access throws. OnLoginRC catches the exception, and any monitors not yet
                    // added stay unregistered. Proact nodes get no monitors at all, including
                    // their extensions, agents and queues.
                    if (mediaServer.NodeType == NodeTypes.Proact)
                    {
                        Logger.Log(Level.INFO, "Skipping node {0} id: {1} PKey: {2} Type:{3}", mediaServer.Name, mediaServer.ID, mediaServer.PKey, mediaServer.NodeType);
                        continue;
                    }
                    // Media time is monitored through DataLink, while all other monitors go
                    // through Monitor on the same wrapper.
                    wrapper.DataLink.AddMediaTimeMonitor(mediaServer.PKey);
                    wrapper.Monitor.AddIVRStateMonitor(mediaServer.PKey);


                    // Only extensions of type VoiceExtension are monitored; other extension types
                    // are filtered out.
                    foreach (Extn extn in mediaServer.Extns.Values.Where((Extn extn) => extn.Type == DeviceTypes.VoiceExtension))
                    {
                        {
                            // handle extension live updates
                            wrapper.Monitor.AddExtensionNowMonitor(extn.PKey);
                            wrapper.Monitor.AddExtensionStateMonitor(extn.PKey);                            
                        }
                    }
                    foreach (Agent agent in mediaServer.Agents.Values)
                    {
                        wrapper.Monitor.AddAgentStateMonitor(agent.PKey);
                        wrapper.Monitor.AddAgentInboxMonitor(agent.PKey);
                        wrapper.Monitor.AddAgentShiftMonitor(agent.PKey);
                    }
                    foreach (jaltaRen.BAL.DataAnalysis.Devices.Queue queue in mediaServer.Queues.Values)
                    {
                        wrapper.Monitor.AddQueueNowMonitor(queue.PKey);
                        wrapper.Monitor.AddQueueTotalsMonitor(queue.PKey);
                        wrapper.Monitor.AddVisualQueueMonitor(queue.PKey);
                        wrapper.Monitor.AddPresenceMonitor(queue.PKey);
                        wrapper.Monitor.AddQueueByPeriodMonitor(queue.PKey);
                    }
                }

                // Employees come from DeviceMgr rather than from a node, so each is registered
                // once per client regardless of the node count.
                foreach (Employee employee in Global.GetInstance().DeviceMgr.Employees.Values)
                {
                    wrapper.Monitor.AddEmployeeStateMonitor(employee.PKey);
                }

            }

        }

        /// <summary>
        /// Walks the same clients and nodes as AddMonitors and calls the matching Remove method for
        /// each monitor type except employee state.
        /// </summary>
        private void RemoveMonitors()
        {
            foreach (RTClientWrapper wrapper in Global.GetInstance().Clients)
            {
                foreach (Node node in m_Nodes.Values)
                {
                    // get the device for the given node
                    MediaServer mediaServer = Global.GetInstance().DeviceMgr.GetDeviceByPkey(node.Pkey) as MediaServer;
                    // Removal uses node.Pkey directly, while adding uses mediaServer.PKey. Removal
                    // does not skip Proact nodes.
                    wrapper.DataLink.RemoveMediaTimeMonitor(node.Pkey);
                    wrapper.Monitor.RemoveIVRStateMonitor(node.Pkey);

                    foreach (Extn extn in mediaServer.Extns.Values.Where((Extn extn) => extn.Type == DeviceTypes.VoiceExtension))
                    {
                        // handle extension live updates
                        wrapper.Monitor.RemoveExtensionNowMonitor(extn.PKey);
                        wrapper.Monitor.RemoveExtensionStateMonitor(extn.PKey);                        
                    } 
                    foreach (Agent agent in mediaServer.Agents.Values)
                    {
                        wrapper.Monitor.RemoveAgentStateMonitor(agent.PKey);
                        wrapper.Monitor.RemoveAgentInboxMonitor(agent.PKey);
                        wrapper.Monitor.RemoveAgentShiftMonitor(agent.PKey);
                    }
                    foreach (jaltaRen.BAL.DataAnalysis.Devices.Queue queue in mediaServer.Queues.Values)
                    {
                        wrapper.Monitor.RemoveQueueNowMonitor(queue.PKey);
                        wrapper.Monitor.RemoveQueueTotalsMonitor(queue.PKey);
                        wrapper.Monitor.RemoveVisualQueueMonitor(queue.PKey);
                        wrapper.Monitor.RemovePresenceMonitor(queue.PKey);
                        wrapper.Monitor.RemoveQueueByPeriodMonitor(queue.PKey);
                    }
                }
            }            
        }

        /// <summary>
        /// Routes every data and monitor event, whatever its argument type, to AddEventToQueue.
        /// Connection, login and disconnect events go to the handshake handlers.
        /// </summary>
        private void StartListeningForRealtimeEvents(RTClientWrapper clientWrapper)
        {
            // register the connection acknowledgement event handler

            clientWrapper.Client.ConnectionAck += OnRTConnectionAck;
            clientWrapper.Client.LoginRC += OnLoginRC;
            clientWrapper.Client.DisconnectEvent += Client_DisconnectEvent;

            clientWrapper.DataLink.MediaTimeChanged += AddEventToQueue;
            clientWrapper.Monitor.AgentStateChanged += AddEventToQueue;
            clientWrapper.Monitor.AgentInboxChanged += AddEventToQueue;
            clientWrapper.Monitor.AgentShift += AddEventToQueue;
            clientWrapper.Monitor.AgentPresence += AddEventToQueue;
            clientWrapper.Monitor.ExtensionStateChanged += AddEventToQueue;
            clientWrapper.Monitor.ExtensionNowChanged += AddEventToQueue;
            clientWrapper.Monitor.EmployeeStateChanged += AddEventToQueue;
            clientWrapper.Monitor.QueueNow += AddEventToQueue;
            clientWrapper.Monitor.QueueTotals += AddEventToQueue;
            clientWrapper.Monitor.QueueByPeriod += AddEventToQueue;
            clientWrapper.Monitor.VisualQueueSnapshot += AddEventToQueue;
            clientWrapper.Monitor.VisualQueueDelta += AddEventToQueue;
            clientWrapper.Monitor.IVRSnapshot += AddEventToQueue;
            clientWrapper.Monitor.IVRDelta += AddEventToQueue;


            // check if we are logged in
            if (Authentication.Instance.IsLoggedIn)
            {
                // Subscribed only if already authenticated at this point. Since this runs once per
                // wrapper, each call while logged in adds another subscription, and the event then
                // invokes OnConfigDataChanged once per subscription.
                ConfigService.ResilientConfigDataChanged += OnConfigDataChanged;
            }
        }

        /// <summary>
        /// Does not reconnect; it only wakes the watchdog early so the invoking-process check runs
        /// now.
        /// </summary>
        private void Client_DisconnectEvent(object sender, EventArgs e)
        {
            Logger.Log(Level.WARNING, "We got disconnected");
            m_MainThreadTerminationTrigger.Set();
        }

        /// <summary>
        /// Handles a client's login reply by adding monitors on all clients. Any failure is logged
        /// rather than rethrown.
        /// </summary>
        private void OnLoginRC(object sender, SrvrLoginAckEventArgs e)
        {
            try
            {
                // we will add our monitors now
                AddMonitors();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, ex.Message);
                return;
            }
        }

        /// <summary>
        /// Handshake step: finds the wrapper for the acknowledging client and stamps the ack time.
        /// On acceptance it counts the connection and sends a SuperAdvisor login, whose reply
        /// arrives in OnLoginRC. A rejected ack only records the time.
        /// </summary>
        private void OnRTConnectionAck(object sender, SrvrConnectionAckEventArgs args)
        {
            try
            {
                lock (m_syncObj)
                {
                    RTClientWrapper wrapper = GetClient(sender);
                    if (wrapper == null)
                    {
                        // how can we get here
                        return;
                    }
                    wrapper.ConnectionAckReceived = DateTime.Now;
                    if (args.Accepted == true)
                    {
                        // Incremented under m_syncObj so that concurrent acks from several clients
                        // are counted correctly.
                        ++Global.GetInstance().ClientsConnected;
                        wrapper.Client.Login("", "", ClientType.eSuperAdvisor);
                        Logger.Log(Level.INFO, "{0} - Clients connected: {1}", DateTime.Now.ToString("hh:mm:ss"), Global.GetInstance().ClientsConnected);
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, ex.Message);
                return;
            }

        }

        /// <summary>
        /// Runs on the client's event thread. Enqueues the raw EventArgs through the synchronized
        /// wrapper, then sets Program.ThreadSignal only after the item is already in the queue.
        /// </summary>
        private void AddEventToQueue(object sender, EventArgs args)
        {
            EventQueue.Enqueue(args);
            Program.ThreadSignal.Set();
        }

		#region "Configuration service handlers"

        /// <summary>
        /// handler for configuration data changed event
        /// we are listening here for
        /// </summary>
        /// <param name="e"></param>
        private void OnConfigDataChanged(ResilientConfigDataChangedArgs e)
        {
            // DataSet.GetChanges returns only added, modified or deleted rows, and returns null
            // when there are none.
            DataSet changes = e.YourSite.GetChanges();
            // should not happen
            if (changes == null)
            {
                return;
            }
            // Each table below has its own try block, so a failure in one category is logged and
            // the remaining categories are still processed.
            if (changes.Tables.Count > 0)
            {
                // check if there is changes in our table
                if (changes.Tables.Contains("tblConfig_Extension"))
                {
                    try
                    {
                        Logger.Log(Level.INFO, "Configuration changed: Extensions");
                        // The snapshot interface is told about the category before any monitors
                        // are added. Only rows in the Added state get new monitors; modified and
                        // deleted rows trigger nothing beyond this update.
                        m_SnapshotInterface.UpdateConfiguration("EXTENSION");
                        foreach (object row in changes.Tables["tblConfig_Extension"].Rows)
                        {
                            // Rows that are not of the typed row class are skipped.
                            DSYourSite.tblConfig_ExtensionRow r = row as DSYourSite.tblConfig_ExtensionRow;
                            if (r == null)
                            {
                                // should not happen
                                continue;
                            }
                            if (r.RowState == DataRowState.Added)
                            {
                                foreach (RTClientWrapper wrapper in Global.GetInstance().Clients)
                                {
                                    // Each new extension is monitored on every client, without the
                                    // VoiceExtension filter that AddMonitors applies.
                                    wrapper.Monitor.AddExtensionNowMonitor(r.Pkey);
                                    wrapper.Monitor.AddExtensionStateMonitor(r.Pkey);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.ERROR, ex.Message, ex.StackTrace);
                    }
                }


                // check if there is changes in our table
                if (changes.Tables.Contains("tblConfig_Agent"))
                {
                    try
                    {
                        Logger.Log(Level.INFO, "Configuration changed: Agent");
                        m_SnapshotInterface.UpdateConfiguration("AGENT");
                        foreach (object row in changes.Tables["tblConfig_Agent"].Rows)
                        {
                            DSYourSite.tblConfig_AgentRow r = row as DSYourSite.tblConfig_AgentRow;
                            if (r == null)
                            {
                                // should not happen
                                continue;
                            }
                            if (r.RowState == DataRowState.Added)
                            {
                                foreach (RTClientWrapper wrapper in Global.GetInstance().Clients)
                                {
                                    wrapper.Monitor.AddAgentStateMonitor(r.Pkey);
                                    wrapper.Monitor.AddAgentInboxMonitor(r.Pkey);
                                    wrapper.Monitor.AddAgentShiftMonitor(r.Pkey);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.ERROR, ex.Message, ex.StackTrace);
                    }
                }

                // check if there is changes in our table
                if (changes.Tables.Contains("tblConfig_Queue"))
                {
                    try
                    {
                        Logger.Log(Level.INFO, "Configuration changed: Queue");
                        m_SnapshotInterface.UpdateConfiguration("QUEUE");
                        foreach (object row in changes.Tables["tblConfig_Queue"].Rows)
                        {
                            DSYourSite.tblConfig_QueueRow r = row as DSYourSite.tblConfig_QueueRow;
                            if (r == null)
                            {
                                // should not happen
                                continue;
                            }
                            if (r.RowState == DataRowState.Added)
                            {
                                foreach (RTClientWrapper wrapper in Global.GetInstance().Clients)
                                {
                                    wrapper.Monitor.AddQueueNowMonitor(r.Pkey);
                                    wrapper.Monitor.AddQueueTotalsMonitor(r.Pkey);
                                    wrapper.Monitor.AddVisualQueueMonitor(r.Pkey);
                                    wrapper.Monitor.AddPresenceMonitor(r.Pkey);
                                    wrapper.Monitor.AddQueueByPeriodMonitor(r.Pkey);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.ERROR, ex.Message, ex.StackTrace);
                    }
                }
                // A new node gets only a media time monitor here; this branch adds neither its IVR
                // state monitor nor any device monitors.
                if (changes.Tables.Contains("tblEnterpriseConfig_Node"))
                {
                    try
                    {
                        Logger.Log(Level.INFO, "Configuration changed: Media");
                        m_SnapshotInterface.UpdateConfiguration("MEDIA");
                        foreach (object row in changes.Tables["tblEnterpriseConfig_Node"].Rows)
                        {
                            DSYourSite.tblEnterpriseConfig_NodeRow r = row as DSYourSite.tblEnterpriseConfig_NodeRow;
                            if (r == null)
                            {
                                // should not happen
                                continue;
                            }
                            if (r.RowState == DataRowState.Added)
                            {
                                foreach (RTClientWrapper wrapper in Global.GetInstance().Clients)
                                {
                                    wrapper.DataLink.AddMediaTimeMonitor(r.Pkey);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.ERROR, ex.Message, ex.StackTrace);
                    }
                }
                // Each new employee is registered once per client, as in AddMonitors.
                if (changes.Tables.Contains("tblConfig_Employee"))
                {
                    try
                    {
                        Logger.Log(Level.INFO, "Configuration changed: Employee");
                        m_SnapshotInterface.UpdateConfiguration("EMPLOYEE");
                        foreach (object row in changes.Tables["tblConfig_Employee"].Rows)
                        {
                            DSYourSite.tblConfig_EmployeeRow r = row as DSYourSite.tblConfig_EmployeeRow;
                            if (r == null)
                            {
                                // should not happen
                                continue;
                            }
                            if (r.RowState == DataRowState.Added)
                            {
                                foreach (RTClientWrapper wrapper in Global.GetInstance().Clients)
                                {
                                    wrapper.Monitor.AddEmployeeStateMonitor(r.Pkey);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.ERROR, ex.Message, ex.StackTrace);
                    }
                }
            }

        }

        #endregion
    }
}
