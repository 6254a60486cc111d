/*
 * Resolves the configuration keys and node a CTI session needs, opens its two server connections
 * and puts a monitor on the phone device. CanGetAgentPKey and GetExtensionPKey search the
 * DSYourSite configuration tables by Reporting value. When there are duplicates they keep rows
 * whose node has type 16, then rows that share a node with the matching agent or extension.
 * CanGetDeviceNode turns DeviceNodePKey into DeviceNodeID. Connect_RTClient and
 * Connect_CallControlClient share m_RetryInitializingCounter, call themselves again on timeouts
 * and reset it to 3 on success. MonitorDevice acts only on an open call control client, uses
 * DeviceNodeID and DeviceDN, wires event handlers and retries once through m_RetryMonitorDevice;
 * RemoveMonitor removes that monitor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using System.Data;
using System.Reflection;

using CTIAdapterSharpLib;

using jaltaRen.Framework.Common;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.RTClient;
using jaltaRen.Client.CallControl;
using jaltaRen.Client.CallControl.Realtime;
using jaltaRen.CallControl.Events;

namespace ObveRa
{
    public partial class ObveRa : IObveRa
    {
        #region Private Methods

        // Converts the AgentID to an AgentPKey based on node number
        // that is the same as the extension's node number
        // AgentID (Reporting) -> AgentPKey (tblConfig_Agent.Pkey)
        // Assumes AgentID and Extension properties are set.
        private bool CanGetAgentPKey()
        {
            // The result is only whether AgentPKey is non-empty at the end; AgentPKey is never
            // cleared here, so a value set before this call still counts as success when every
            // lookup below fails.
            try
            {
                List<Guid> udIDs = null;
                // A null AgentIDs means no agent, but an empty collection is not treated as null
                // and falls through to the multiple-agents branch.
                if (this.UserIdentity.AgentIDs != null)
                {
                    udIDs = this.UserIdentity.AgentIDs.ToList();
                }

                // Agent not found
                if (udIDs == null)
                {
                    return false;
                }

                // Agent is found
                if (udIDs.Count == 1)
                {
                    // A single identity ID is taken as is, with no check against tblConfig_Agent.
                    this.AgentPKey = udIDs[0];
                }
                else // Found multiple agents
                {
                   // In this branch the udIDs values are not used; candidates are every agent row
                   // whose Reporting equals AgentID by CTIUtils.StringIsEqual.
                   var agents = DSYourSite.tblConfig_Agent.AsEnumerable().
                       Where(r => CTIUtils.StringIsEqual(r.Field<string>("Reporting"), this.AgentID));

                   List<DSYourSite.tblConfig_AgentRow> drAgents = new List<DSYourSite.tblConfig_AgentRow>();

                   foreach (DSYourSite.tblConfig_AgentRow drAgentRow in agents)
                   {
                       // An agent row is kept only if exactly one node row has its FKNode as PKey
                       // and FKNodeType 16.
                       if (DSYourSite.tblEnterpriseConfig_Node.AsEnumerable().
                           Where(r => r.Field<Guid>("PKey") == drAgentRow.FKNode &&
                           r.Field<int?>("FKNodeType") == 16).ToList().Count() == 1)
                       {
                           drAgents.Add(drAgentRow);
                       }
                   }

                   // With zero survivors nothing is assigned and nothing is logged, so the method
                   // returns false unless AgentPKey was already set.
                   if (drAgents.Count == 1)
                   {
                       this.AgentPKey = drAgents[0].Pkey;
                   }
                   else if (drAgents.Count > 1) // Found multiple agents on same node
                   {
                       // Several type-16 candidates are narrowed by the extension: an agent row
                       // stays only if its node holds exactly one extension whose Reporting equals
                       // Extension. Example: agent on nodes A and B with the extension only on B
                       // leaves just the B row.
                       List<DSYourSite.tblConfig_AgentRow> drAgents2 = new List<DSYourSite.tblConfig_AgentRow>();
                       foreach (DSYourSite.tblConfig_AgentRow drAgentRow in drAgents)
                       {
                           var extensions = DSYourSite.tblConfig_Extension.AsEnumerable().
                               Where(r => CTIUtils.StringIsEqual(r.Field<string>("Reporting"), this.Extension) &&
                               r.Field<Guid>("FKNode") == drAgentRow.FKNode);

                           if (extensions.ToList().Count() == 1)
                           {
                               drAgents2.Add(drAgentRow);
                           }
                       }

                       // No agent shares a node with the extension; this is only logged locally
                       // and AgentPKey stays unchanged.
                       if (drAgents2.Count == 0) // The extension and agent might not on same node
                        {
                           LogLocal(String.Format("ObveRa::CanGetAgentPKey() -- None of the MiTAI agents were on the same node as the extension '{0}'!", Extension));
                        }
                       else if (drAgents2.Count == 1)
                       {
                           this.AgentPKey = drAgents2[0].Pkey;
                       }
                       else // Found multiple extensions on same node
                        {
                           // Still ambiguous after both filters; the message goes to the local log
                           // and to the event sink with the false flag, and no key is chosen.
                           String msg = string.Format("ObveRa::CanGetAgentPKey() -- have the same agent ID '{0}' and the same extension '{1}' programmed on multiple MiTAI nodes!",
                                   this.AgentID, this.Extension);
                           LogLocal(msg);
                           m_EventSink.LogAdded(false, msg);
                       }
                   }
                }
            }
            catch (Exception e)
            {
                // Exceptions are swallowed: the full exception goes only to the local log, while
                // the sink gets a generic message flagged true.
                LogLocal(String.Format("ObveRa::CanGetAgentPKey() exception {0}", e.ToString()));
                m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name,
                    "The agent identifier could not be guessed, please contact your administrator"));
            }

            return (this.AgentPKey != Guid.Empty);
        }

        
        /// <summary>
        /// Gets the device node.
        /// </summary>
        private bool CanGetDeviceNode()
        {
            try
            {
                // With an empty DeviceNodePKey no lookup is made and the result depends only on
                // DeviceNodeID already held.
                if (DeviceNodePKey != Guid.Empty)
                {
                    var drNodes = DSYourSite.tblEnterpriseConfig_Node.AsEnumerable().
                        Where(r => r.Field<Guid>("Pkey") == DeviceNodePKey).ToList();

                    // Zero or several matching node rows are reported to the sink with the true
                    // flag and leave DeviceNodeID unchanged.
                    if (drNodes.Count == 1)
                    {
                        DSYourSite.tblEnterpriseConfig_NodeRow drNode = drNodes[0];
                        DeviceNodeID = drNode.NodeID;
                    }
                    else
                    {
                        m_EventSink.LogAdded(true, string.Format("{0}: No node matching the FKey [{1}] was found...",
                            MethodBase.GetCurrentMethod().Name, DeviceNodePKey.ToString()));
                    }
                }
            }
            catch (Exception e)
            {
                LogLocal(String.Format("ObveRa::CanGetDeviceNode() exception {0}", e.ToString()));
                m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, e.Message));
            }

            // Success means a non-zero DeviceNodeID, so a node whose NodeID is 0 reads as failure.
            return (this.DeviceNodeID != 0);
        }
        /// <summary>
        /// Returns Guid.Empty when the extension is missing, still ambiguous or the lookup throws,
        /// so callers must treat Empty as failure.
        /// </summary>
        private Guid GetExtensionPKey()
        {
            Guid extensionPKey = Guid.Empty;
            try
            {
                // Candidates are extension rows whose Reporting equals Extension by
                // CTIUtils.StringIsEqual.
                EnumerableRowCollection<DSYourSite.tblConfig_ExtensionRow> extensions = DSYourSite.tblConfig_Extension.AsEnumerable().
                    Where(r => CTIUtils.StringIsEqual(r.Field<string>("Reporting"), this.Extension));

                List<DSYourSite.tblConfig_ExtensionRow> drExtensions = new List<DSYourSite.tblConfig_ExtensionRow>();
                // The list allocated on the line above is replaced by the query result at once.
                drExtensions = extensions.ToList();

                // A single match is used directly, without the node-type check applied to
                // duplicates.
                if (drExtensions.Count == 1) // The extension is found
                {
                    DSYourSite.tblConfig_ExtensionRow drExtension = drExtensions[0];
                    // Pkey goes through ToString and back into a Guid, which yields the same value
                    // that is assigned directly further down.
                    extensionPKey = new Guid(drExtension.Pkey.ToString());
                }
                else // Found multiple extensions
                {
                    // This branch also runs for zero matches; the loop then adds nothing and the
                    // result stays Guid.Empty.
                    List<DSYourSite.tblConfig_ExtensionRow> drExtensions2 = new List<DSYourSite.tblConfig_ExtensionRow>();
                    foreach (DSYourSite.tblConfig_ExtensionRow drExtensionRow in extensions)
                    {
                        // The same node filter as in CanGetAgentPKey: exactly one node row with
                        // this FKNode as PKey and FKNodeType 16.
                        if (DSYourSite.tblEnterpriseConfig_Node.AsEnumerable().
                            Where(r => r.Field<Guid>("PKey") == drExtensionRow.FKNode &&
                            r.Field<int?>("FKNodeType") == 16).ToList().Count() == 1)
                        {
                            drExtensions2.Add(drExtensionRow);
                        }
                    }

                    // If no candidate sits on a type-16 node, Guid.Empty is returned with nothing
                    // logged.
                    if (drExtensions2.Count != 0) // Found MiTAI extension on node
                    {
                        if (drExtensions2.Count == 1) // The extension is found
                        {
                            extensionPKey = drExtensions2[0].Pkey;
                        }
                        else if (!CTIUtils.StringIsEqual(AgentID, String.Empty)) // Attempt to find on the same node as the agent
                        {
                            List<DSYourSite.tblConfig_ExtensionRow> drExtensions3 = new List<DSYourSite.tblConfig_ExtensionRow>();
                            foreach (DSYourSite.tblConfig_ExtensionRow drExtensionRow in drExtensions2)
                            {
                                // An extension is kept only if its node holds exactly one agent
                                // row whose Reporting equals AgentID.
                                if (DSYourSite.tblConfig_Agent.AsEnumerable().
                                    Where(r => CTIUtils.StringIsEqual(r.Field<string>("Reporting"), this.AgentID) &&
                                    r.Field<Guid>("FKNode") == drExtensionRow.FKNode).ToList().Count() == 1)
                                {
                                    drExtensions3.Add(drExtensionRow);
                                }
                            }

                            // No candidate shares a node with the agent; this is logged locally
                            // only and Guid.Empty is returned.
                            if (drExtensions3.Count == 0)
                            {
                                LogLocal(String.Format("ObveRa::GetExtensionPKey() -- None of the MiTAI extensions were on the same node as the agent '{0}'!", AgentID));
                            }
                            else if (drExtensions3.Count == 1)
                            {
                                extensionPKey = drExtensions3[0].Pkey;
                            }
                            else // Found multiple extensions on same node
                            {
                                // Several extensions remain on agent nodes; the message is logged
                                // both locally and to the sink, and no key is chosen.
                                String s = string.Format("ObveRa::GetExtensionPKey() -- have the same agent ID '{0}' and the same extension '{1}' programmed on multiple MiTAI nodes!",
                                        this.AgentID, this.Extension);
                                LogLocal(s);
                                m_EventSink.LogAdded(false, s);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                 // Exceptions are not rethrown; the caller sees only Guid.Empty.
                 LogLocal(String.Format("ObveRa::GetExtensionPKey() exception {0}", e.ToString()));
                 m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, e.Message));
            }

            return extensionPKey;
        }

        // Establish RT Client connection
        // Assumes that CCMIP has been set.
        private bool Connect_RTClient()
        {
            bool isConnected = false;
            try
            {            
                LogLocal(String.Format("[{0}] EnterpriseServerClient.Connect()", MethodBase.GetCurrentMethod().Name));
                // Connect alone does not settle success: the method then blocks for up to
                // m_ConnectionTimeout waiting for m_LoginSignal, and a missing signal is turned
                // into a TimeoutException.
                EnterpriseServerClient.Connect(); 
                if (!m_LoginSignal.WaitOne(m_ConnectionTimeout, false))
                {
                    throw new TimeoutException("Timed out waiting to establish server connection - You may have exceeded the maximum number of licenses.");
                }

                m_EventSink.LogAdded(false, String.Format("Successfully connected the RT Client on port {0}", RTPort));
                // Resetting the shared counter gives later timeouts a fresh budget. The counter is
                // shared with Connect_CallControlClient, so retries spent in one reduce those left
                // for the other.
                this.m_RetryInitializingCounter = 3;

                isConnected = true;
            }
            catch (TimeoutException tex)
            {
                LogLocal(String.Format("ObveRa::Connect_RTClient() exception {0}", tex.ToString()));

                // Each timeout with budget left calls this method again, which calls Connect
                // again. From a counter of 3 that is up to four attempts in all before giving up.
                if (m_RetryInitializingCounter > 0)
                {
                    m_RetryInitializingCounter--;
                    isConnected = Connect_RTClient();
                }
                else
                {
                    // isConnected is always false at this point, so Disconnect always runs once
                    // retries are exhausted.
                    if (isConnected == false)
                    {
                        this.Disconnect();
                    }

                    m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, tex.Message));
                }
            }
            catch (Exception e)
            {
                // Errors other than timeouts disconnect at once and are never retried.
                this.Disconnect();
                LogLocal(String.Format("ObveRa::Connect_RTClient() exception {0}", e.ToString()));
                m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, e.Message));
            }

            return isConnected;
        }

        /// <summary>
        /// Connects the call control client.
        /// </summary>
        private bool Connect_CallControlClient()
        {
            // A new RealtimeCallControlClient is created on every call, including every retry. Any
            // client held before is unsubscribed and disposed first.
            bool connected = false;
            try
            {
                if (MiTaiProxyCallControlClient != null)
                {
                    MiTaiProxyCallControlClient.ConnectionStatusChanged -= ConnectionStatus_Changed;
                    MiTaiProxyCallControlClient.Dispose();
                }
                MiTaiProxyCallControlClient = new RealtimeCallControlClient();
                // The initialize string is CCMIP, a pipe, the proxy port and a trailing pipe. With
                // CCMIP "host" and port 5000 it reads "host|5000|".
                StringBuilder initializeParams = new StringBuilder();
                initializeParams.Append(CCMIP);
                initializeParams.Append("|");
                initializeParams.Append(MiTAIProxyPort.ToString());
                initializeParams.Append("|");
                LogLocal(String.Format("[{0}] MiTaiProxyCallControlClient.Initialize(InitializeParams: '{1}')", MethodBase.GetCurrentMethod().Name, initializeParams.ToString()));
                MiTaiProxyCallControlClient.Initialize(initializeParams.ToString());
                
                // The status handler is attached after Initialize and before Connect, so status
                // changes raised while connecting reach ConnectionStatus_Changed.
                MiTaiProxyCallControlClient.ConnectionStatusChanged += ConnectionStatus_Changed;        

                LogLocal(String.Format("[{0}] MiTaiProxyCallControlClient.Connect('NOT USED', 0)", MethodBase.GetCurrentMethod().Name));
                // The returned bool is the result of the method; a false return is logged with the
                // false flag and is not retried, since only timeouts lead to a retry.
                connected = MiTaiProxyCallControlClient.Connect("NOT USED", 0);

                if (connected)
                {
                    this.m_RetryInitializingCounter = 3;
                    m_EventSink.LogAdded(false, String.Format("Successfully connected the MiTAI Proxy Call Control Client on port {0}", MiTAIProxyPort.ToString()));
                }
                else
                {
                    m_EventSink.LogAdded(false, String.Format("Failed to be connected to the MiTAI Proxy Call Control Client on port {0}", MiTAIProxyPort.ToString()));
                }
            }
            catch (TimeoutException tex)
            {
                LogLocal(String.Format("ObveRa::Connect_CallControlClient() exception {0}", tex.ToString()));

                // Timeouts retry recursively, spending the counter shared with Connect_RTClient;
                // each retry builds a new client.
                if (m_RetryInitializingCounter > 0)
                {
                    m_RetryInitializingCounter--;
                    connected = Connect_CallControlClient();
                }
                else
                {
                    m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, tex.Message));
                }

            }
            catch (Exception e)
            {
                // Other exceptions are logged and false is returned; unlike Connect_RTClient, no
                // Disconnect is called and the new client stays assigned.
                LogLocal(String.Format("ObveRa::Connect_CallControlClient() exception {0}", e.ToString()));
                m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, e.Message));
            }

            return connected;
        }

        /// <summary>
        /// Add the phone monitor
        /// </summary>
        private void MonitorDevice()
        {
            try
            {
                // Nothing happens and nothing is logged unless the client exists and is open.
                if (MiTaiProxyCallControlClient != null && ((RealtimeCallControlClient)MiTaiProxyCallControlClient).IsOpen)
                {
                    LogLocal(String.Format("[{0}] MiTaiProxyCallControlClient.AddPhoneMonitor(DeviceNodeID: '{1}', DeviceDN: '{2}')", MethodBase.GetCurrentMethod().Name, DeviceNodeID, DeviceDN));
                    // AddPhoneMonitor returns the device object kept in MiTaiDevice.
                    // RegisterMiTaiDeviceEvents reads that field, so the assignment must come
                    // before it.
                    MiTaiDevice = MiTaiProxyCallControlClient.AddPhoneMonitor(DeviceNodeID, DeviceDN);
                    MiTaiProxyCallControlClient.CallControlEventReceived += CallControlClient_CallControlEventReceived;
                    RegisterMiTaiDeviceEvents();
                    // After a success the retry flag is set again, so a later failure may again
                    // retry once.
                    if (m_RetryMonitorDevice == false)
                    {
                        m_RetryMonitorDevice = true;
                    }

                    m_EventSink.LogAdded(false, String.Format("Successfully added phone monitor on MiTaiDevice {0} (NodeID {1})", DeviceDN, DeviceNodeID.ToString()));
                }
            }
            catch (Exception ex)
            {
                LogLocal(String.Format("ObveRa::MonitorDevice() exception {0}", ex.ToString()));

                CallControlClientException ccce = ex as CallControlClientException;

                // A retry needs the client still open and the flag true. Clearing the flag before
                // the recursive call gives at most one retry per failure, after a one-second
                // pause.
                if (MiTaiProxyCallControlClient != null && ((RealtimeCallControlClient)MiTaiProxyCallControlClient).IsOpen && m_RetryMonitorDevice == true)
                {
                    if (ccce != null)
                    {
                        // For a hotdesking agent whose DeviceDN differs from AgentReportingId, a
                        // CallControlClientException switches DeviceDN and AgentID to
                        // AgentReportingId before the retry. The user is shown a message and the
                        // sink receives the new ID through AgentIDFound.
                        if (IsHotdeskingAgent == true)
                        {
                            if (!CTIUtils.StringIsEqual(DeviceDN, AgentReportingId))
                            {
                                String strDisplayMessage = String.Format("The agent ID you entered '{0}' is invalid. The system will attempt log you in using the agent id that is configured in YSE (agent ID '{1}').", DeviceDN, AgentReportingId);
                                LogLocal(String.Format("ObveRa::{0}() {1})", MethodBase.GetCurrentMethod().Name, strDisplayMessage));
                                m_EventSink.DisplayMessage(false, strDisplayMessage, 7000);
                                DeviceDN = AgentReportingId;
                                AgentID = AgentReportingId;

                                m_EventSink.AgentIDFound(AgentID);
                            }
                        }
                    }

                    m_RetryMonitorDevice = false;
                    Thread.Sleep(1000);
                    MonitorDevice();
                }
                else
                {
                    // When no retry is allowed, the flag is set to true again for the next
                    // attempt, then the session is logged out, stats are reset and the error is
                    // logged.
                    if (m_RetryMonitorDevice == false)
                    {
                        m_RetryMonitorDevice = true;
                    }

                    this.Logout();
                    this.ResetStats();
                    m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
                }
            }
        }

        /// <summary>
        /// register for events
        /// </summary>
        private void RegisterMiTaiDeviceEvents()
        {
            // All fifteen device events go to the single DeviceEventHandler. MiTaiDevice must
            // already be set, or these lines throw.
            MiTaiDevice.MonitorSet += DeviceEventHandler;
            MiTaiDevice.OutOfService += DeviceEventHandler;
            MiTaiDevice.CallReceived += DeviceEventHandler;
            MiTaiDevice.CallEstablished += DeviceEventHandler;
            MiTaiDevice.CallHeld += DeviceEventHandler;
            MiTaiDevice.CallRetreived += DeviceEventHandler;
            MiTaiDevice.CallCleared += DeviceEventHandler;
            MiTaiDevice.CallDelivered += DeviceEventHandler;
            MiTaiDevice.CallTransferred += DeviceEventHandler;
            MiTaiDevice.CallConferenced += DeviceEventHandler;
            MiTaiDevice.CallOriginated += DeviceEventHandler;
            MiTaiDevice.CallFailed += DeviceEventHandler;
            MiTaiDevice.CallQueued += DeviceEventHandler;
            MiTaiDevice.CallDiverted += DeviceEventHandler;
            MiTaiDevice.DeviceDropped += DeviceEventHandler;
        }

        /// <summary>
        /// unregister for events
        /// </summary>
        private void UnregisterMiTaiDeviceEvents()
        {
            // Removes exactly the fifteen subscriptions made in RegisterMiTaiDeviceEvents; a new
            // event added there needs a matching line here so the handler does not stay attached.
            MiTaiDevice.MonitorSet -= DeviceEventHandler;
            MiTaiDevice.OutOfService -= DeviceEventHandler;
            MiTaiDevice.CallReceived -= DeviceEventHandler;
            MiTaiDevice.CallEstablished -= DeviceEventHandler;
            MiTaiDevice.CallHeld -= DeviceEventHandler;
            MiTaiDevice.CallRetreived -= DeviceEventHandler;
            MiTaiDevice.CallCleared -= DeviceEventHandler;
            MiTaiDevice.CallDelivered -= DeviceEventHandler;
            MiTaiDevice.CallTransferred -= DeviceEventHandler;
            MiTaiDevice.CallConferenced -= DeviceEventHandler;
            MiTaiDevice.CallOriginated -= DeviceEventHandler;
            MiTaiDevice.CallFailed -= DeviceEventHandler;
            MiTaiDevice.CallQueued -= DeviceEventHandler;
            MiTaiDevice.CallDiverted -= DeviceEventHandler;
            MiTaiDevice.DeviceDropped -= DeviceEventHandler;
        }

        /// <summary>
        /// Global MiTAI events called here
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CallControlClient_CallControlEventReceived(object sender, CallControlEventArgs e)
        {
            // This handler only logs the raw event data, locally and to the sink; the event is
            // cast to BaseEvent to reach RawData.
            LogLocal(String.Format("[{0}] MiTaiProxyCallControlClient CallControlEventReceived event handler (sender, CallControlEventArgs) called: e.NodeID: '{1}',  e.CallControlEvent.RawData: '{2}'",
                MethodBase.GetCurrentMethod().Name, e.NodeID, ((BaseEvent)e.CallControlEvent).RawData));
            m_EventSink.LogAdded(false, String.Format("[{0}] Raw MiTAI event {1}", MethodBase.GetCurrentMethod().Name, ((BaseEvent)e.CallControlEvent).RawData));
        }

        /// <summary>
        /// Removes the phone monitor
        /// </summary>
        private void RemoveMonitor()
        {
            try
            {
                // The monitor is removed with the current DeviceNodeID and DeviceDN, so these must
                // still name the device that was monitored.
                if (MiTaiProxyCallControlClient != null)
                {
                    LogLocal(String.Format("[{0}] MiTaiProxyCallControlClient.RemovePhoneMonitor(DeviceNodeID: '{1}', DeviceDN: '{2}')", MethodBase.GetCurrentMethod().Name, DeviceNodeID, DeviceDN));
                    MiTaiProxyCallControlClient.RemovePhoneMonitor(DeviceNodeID, DeviceDN, false);
                    MiTaiProxyCallControlClient.CallControlEventReceived -= CallControlClient_CallControlEventReceived;
                    // A fixed one-second pause follows the removal before success is reported.
                    Thread.Sleep(1000);
                    m_EventSink.LogAdded(false, String.Format("Successfully removed phone monitor on MiTaiDevice {0} (NodeID {1})", DeviceDN, DeviceNodeID.ToString()));
                }

            }
            catch (Exception e)
            {
                // Failures are logged and not rethrown, so callers cannot tell whether the monitor
                // was removed.
                LogLocal(String.Format("ObveRa::RemoveMonitor() exception {0}", e.ToString()));
                m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, e.Message));
            }
        }

        #endregion
    }
}
