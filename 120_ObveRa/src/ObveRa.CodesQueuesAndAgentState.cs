/*
 * Loads telephony configuration from the DSYourSite data set (server ports, make-busy, account and
 * wrap-up codes, queues, extensions) into fields, and turns agent-state and call-received events
 * into m_EventSink notifications. Per-call fields such as m_CallingDeviceDomain1/2,
 * m_DeliveredCallID, m_IsAgentOnHold and m_AllClientDetailsReceived are shared with other
 * handlers. CurrentAgentStateChanged and SendCallReceivedDetails poll those fields with
 * Thread.Sleep, so they need other threads to update them. ResetStats returns those fields to
 * empty. Most methods catch their own exceptions and log them twice, in full locally and as a
 * short message to the sink, while ValidateExtension throws on purpose to reject a bad extension.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using System.Linq;
using System.Data;

using CTIAdapterSharpLib;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.Client.CallControl;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.RTClient;

namespace ObveRa
{
    public partial class ObveRa : IObveRa
    {
        /// <summary>
        /// Reads the two server ports from the first enterprise row. If the table has no rows,
        /// Rows[0] throws, the catch logs it, and both ports keep their earlier values.
        /// </summary>
        private void SetPorts()
        {
            try
            {
                // Get the ports from YourSite.
                DSYourSite.tblEnterpriseConfig_EnterpriseRow enterpriseRow = (DSYourSite.tblEnterpriseConfig_EnterpriseRow)DSYourSite.tblEnterpriseConfig_Enterprise.Rows[0];
                MiTAIProxyPort = enterpriseRow.MiTAIProxyServerPort;
                // SuperAdvisorPort is cast to int to fit RTPort; MiTAIProxyPort takes the column
                // value as it is.
                RTPort = (int)enterpriseRow.SuperAdvisorPort;
            }
            catch (Exception ex)
            {
                // Any failure here stays inside this method, so callers go on with whatever port
                // values were already set.
                LogLocal(String.Format("ObveRa::SetPorts() exception {0}", ex.ToString()));
                m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Fills the code dictionaries for one CodeType and announces each new or relabelled code
        /// to the sink. MKB codes are merged into the existing MKBCodes, so a code dropped from the
        /// table stays in the dictionary. ACCOUNT rebuilds AccountCodes and, for a known agent,
        /// WrapUpCodes from scratch. A CodeType other than these two does nothing.
        /// </summary>
        private void GetCodes(CodeType codeType)
        {
            try
            {
                switch (codeType)
                {
                    case CodeType.MKB:
                        // Make-busy codes are loaded only once an agent key is known; with
                        // Guid.Empty the MKB case does nothing.
                        if (AgentPKey != Guid.Empty)
                        {
                            // Rows whose Reporting starts with "-" are skipped, so "-3" is left
                            // out and "12" is kept. Each Reporting value needs at least one
                            // character, because Substring(0, 1) throws on an empty string and the
                            // catch then ends the whole load partway through.
                            foreach (DSYourSite.tblConfig_MakeBusyReasonCodeRow r in DSYourSite.tblConfig_MakeBusyReasonCode.AsEnumerable().Where((r) => !r.Field<string>("Reporting").Substring(0, 1).StringIsEqual("-")))
                            {
                                string m_label = r.Name;
                                string m_reporting = r.Reporting;

                                // MKBCodes is keyed by the reporting code. A code is announced
                                // when it is first seen, and again only when its label changes.
                                if (!MKBCodes.ContainsKey(m_reporting))
                                {
                                    MKBCodes.Add(m_reporting, m_label);

                                    m_EventSink.MKBCodeFound(m_reporting, m_label);

                                    m_EventSink.LogAdded(false, String.Format("[{0}] New make busy code found: reporting={1}, label={2}", MethodInfo.GetCurrentMethod().Name, m_reporting, m_label));
                                }
                                else
                                {
                                    // Worked case: MKBCodes holds "12"->"Lunch" and the row now
                                    // says "12"/"Break", so the label is replaced, MKBCodeFound
                                    // fires with "Break", and the log records old label "Lunch".
                                    // If the label is the same, nothing is sent.
                                    if (MKBCodes[m_reporting] != m_label)
                                    {
                                        string old_label = MKBCodes[m_reporting];
                                        MKBCodes[m_reporting] = m_label;

                                        m_EventSink.MKBCodeFound(m_reporting, m_label);

                                        m_EventSink.LogAdded(false, String.Format("[{0}] Existing make busy code updated: reporting={1}, label={2} [old label={3}]", MethodInfo.GetCurrentMethod().Name, m_reporting, m_label, old_label));
                                    }
                                }
                            }
                        }
                        break;
                    case CodeType.ACCOUNT:
                        // The UI's account-code map is emptied before the dictionary rebuild
                        // below.
                        m_UI.m_mapAccountCodes.Clear();

                        // This query is deferred and is evaluated by the foreach below, so any
                        // Substring failure on an empty Reporting is thrown there.
                        IEnumerable<DSYourSite.tblConfig_AccountCodeRow> accountCodes = DSYourSite.tblConfig_AccountCode.AsEnumerable().Where((r) => !r.Field<string>("Reporting").Substring(0, 1).StringIsEqual("-"));

                        // AccountCodes is created on the first call and emptied on later ones.
                        // Because of that, every ACCOUNT load announces each code again through
                        // AccountCodeFound.
                        if (AccountCodes == null)
                        {
                            AccountCodes = new Dictionary<string, string>();
                        }
                        else
                        {
                            AccountCodes.Clear();
                        }

                        foreach (DSYourSite.tblConfig_AccountCodeRow r in accountCodes)
                        {
                            string m_label = r.Name;
                            string m_reporting = r.Reporting;

                            // The dictionary was just cleared, so the update branch runs only when
                            // the table holds two rows with the same Reporting. Example:
                            // ("7","Sales") then ("7","Support") adds "Sales" first and then
                            // relabels it "Support".
                            if (!AccountCodes.ContainsKey(m_reporting))
                            {
                                AccountCodes.Add(m_reporting, m_label);

                                m_EventSink.AccountCodeFound(m_reporting, m_label);

                                m_EventSink.LogAdded(false, String.Format("[{0}] New account code found: reporting={1}, label={2}", MethodInfo.GetCurrentMethod().Name, m_reporting, m_label));
                            }
                            else
                            {
                                if (!AccountCodes[m_reporting].StringIsEqual(m_label))
                                {
                                    string old_label = AccountCodes[m_reporting];
                                    AccountCodes[m_reporting] = m_label;

                                    m_EventSink.AccountCodeFound(m_reporting, m_label);

                                    m_EventSink.LogAdded(false, String.Format("[{0}] Existing account code updated: reporting={1}, label={2} [old label={3}]", MethodInfo.GetCurrentMethod().Name, m_reporting, m_label, old_label));
                                }
                            }
                        }

                        /*
						 * Wrap up Codes
						 *
						 * In addition to account codes, also send Wrap up codes to SFDC.
						 */
                        m_UI.WrapupReasonCodes.Clear();

                        // Without an agent key, the UI wrap-up list above is still cleared, but
                        // WrapUpCodes keeps its previous contents.
                        if (AgentPKey != Guid.Empty)
                        {
                            // Wrap-up codes are the account-code rows that have
                            // IsClassificationCodeEnabled set, under the same "-" exclusion. A row
                            // with the flag false is an account code only.
                            IEnumerable<DSYourSite.tblConfig_AccountCodeRow> wrapUpCodes = DSYourSite.tblConfig_AccountCode.AsEnumerable().Where((r) => r.Field<bool>("IsClassificationCodeEnabled") && !r.Field<string>("Reporting").Substring(0, 1).StringIsEqual("-"));

                            // As with AccountCodes, the dictionary is created once and emptied on
                            // each later call, so every code is announced again.
                            if (WrapUpCodes == null)
                            {
                                WrapUpCodes = new Dictionary<string, string>();
                            }
                            else
                            {
                                WrapUpCodes.Clear();
                            }

                            foreach (DSYourSite.tblConfig_AccountCodeRow r in wrapUpCodes)
                            {
                                string m_label = r.Name;
                                string m_reporting = r.Reporting;

                                // Duplicate Reporting values work as they do for account codes:
                                // the last row's label wins and it is announced as an update.
                                if (!WrapUpCodes.ContainsKey(m_reporting))
                                {
                                    WrapUpCodes.Add(m_reporting, m_label);

                                    m_EventSink.WrapUpCodeFound(m_reporting, m_label);

                                    m_EventSink.LogAdded(false, String.Format("[{0}] New wrap up code found: reporting={1}, label={2}", MethodInfo.GetCurrentMethod().Name, m_reporting, m_label));
                                }
                                else
                                {
                                    if (!WrapUpCodes[m_reporting].StringIsEqual(m_label))
                                    {
                                        string old_label = WrapUpCodes[m_reporting];
                                        WrapUpCodes[m_reporting] = m_label;

                                        m_EventSink.WrapUpCodeFound(m_reporting, m_label);

                                        m_EventSink.LogAdded(false, String.Format("[{0}] Existing wrap up code updated: reporting={1}, label={2} [old label={3}]", MethodInfo.GetCurrentMethod().Name, m_reporting, m_label, old_label));
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The log entry includes codeType, so it shows which of the two loads failed.
                LogLocal(String.Format("ObveRa::GetCodes(codeType:'{0}') exception {1}", codeType, ex.ToString()));
                m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Rebuilds YSQueues as a new dictionary keyed by queue Pkey. Each row becomes a YSQueue
        /// that wraps a YSGroup (key, name, reporting) together with the two classification-code
        /// flags. If a row throws partway through, YSQueues keeps only the queues added before it.
        /// </summary>
        private void GetYSQueues()
        {
            try
            {
                YSQueues = new Dictionary<Guid, YSQueue>();

                foreach (DSYourSite.tblConfig_QueueRow r in DSYourSite.tblConfig_Queue.Rows)
                {
                    Guid m_pkey = r.Pkey;

                    // When two rows share a Pkey, the first row wins and later ones are ignored.
                    if (!YSQueues.ContainsKey(m_pkey))
                    {
                        string m_label = r.Name;
                        string m_reporting = r.Reporting;
                        bool isClassificationCodeMandatory = r.IsClassificationCodeMandatory;
                        bool classificationCodeCancelsWorkTimer = r.ClassificationCodeCancelsWorkTimer;

                        YSQueue queue = new YSQueue(new YSGroup(m_pkey, m_label, m_reporting), isClassificationCodeMandatory, classificationCodeCancelsWorkTimer);
                        YSQueues.Add(m_pkey, queue);
                    }
                }
            }
            catch (Exception ex)
            {
                LogLocal(String.Format("ObveRa::GetYSQueues() exception {0}", ex.ToString()));
                m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Handles one agent-state event. AgentState == -1 marks that no event has been handled
        /// yet. On the logged-out branch it either goes offline once or asks the UI to log out. On
        /// the available branch it may hold back briefly so call-ending events can land, then
        /// reports AgentStateChanged. The Idle path can return without reporting at all.
        /// </summary>
        private void CurrentAgentStateChanged(sbyte agentAvailableState, sbyte agentEventState, sbyte reasonCodeIfMKBOrDnd)
        {
            try
            {
                // On the first event, an agent found logged out is logged in and nothing is
                // reported; the later login event arrives as a new call. A first event in any
                // other state falls through to normal handling.
                if (AgentState == -1) // First time call.
                {
                    AgentState = agentAvailableState;
                    if (AgentState == (sbyte)AgentAvailableState.UnknownLoggedout)
                    {
                        LoginACDAgent();
                        return;
                    }
                }
                else
                {
                    // AgentState is updated before any waiting, so it holds the new value even
                    // when the Idle path below returns early.
                    AgentState = agentAvailableState;
                }

                if (agentAvailableState == (sbyte)AgentAvailableState.UnknownLoggedout)
                {
                    // Only a Logout event while m_GeneralConnectionState is 1 takes the agent
                    // offline. The flag drops to 0 first, so repeated Logout events give one
                    // offline transition only.
                    if (agentEventState == (sbyte)AgentStates.Logout)
                    {
                        if (m_GeneralConnectionState == 1)
                        {
                            m_GeneralConnectionState = 0;

                            if (AgentPKey != Guid.Empty)
                            {
                                // Monitors are removed before Disconnect, because
                                // RemoveAllAgentMonitors still talks to EnterpriseServerClient.
                                RemoveAllAgentMonitors();
                            }

                            m_EventSink.ConnectionStatusChanged(CallControlConnectionState.Offline.ToString().ToUpper(), AgentAvailableState.UnknownLoggedout.ToString());

                            Disconnect();
                            // ResetStats clears the per-call fields, so the next connection starts
                            // with no call marked in progress.
                            ResetStats();
                        }
                    }
                    else
                    {
                        // A logged-out state with any event other than Logout makes the UI run its
                        // logout with an empty reason dictionary.
                        var reason = new Dictionary<string, string>();
                        m_UI.CTILogout(reason);
                    }
                }
                else
                {
                    // The 0-to-1 transition reports Connected once. Later available states skip it
                    // and only send AgentStateChanged.
                    if (m_GeneralConnectionState == 0)
                    {
                        m_GeneralConnectionState = 1;
                        m_EventSink.ConnectionStatusChanged(CallControlConnectionState.Connected.ToString().ToUpper(), ((AgentAvailableState)agentAvailableState).ToString());
                    }

                    // A non-empty calling domain or delivered call ID means a call is still in
                    // progress, so the state report may need to wait for that call's terminating
                    // events.
                    if (!m_CallingDeviceDomain1.StringIsEqual(String.Empty) || !m_CallingDeviceDomain2.StringIsEqual(String.Empty) || !m_DeliveredCallID.StringIsEqual(String.Empty))
                    {
                        if (agentEventState == (sbyte)AgentStates.WrapUp)
                        {
                            /////////////////////////////////////////////////////////////////////
                            // Wait a maximum of 2 secs for call terminating events to occur.   /
                            /////////////////////////////////////////////////////////////////////
                            m_EventSink.LogAdded(false, String.Format("[{0}] Waiting up to 2 secs for call terminating events to occur...", MethodInfo.GetCurrentMethod().Name));
                            /////////////////////////////////////////////////////////////////////
                            for (int counter = 0; counter < 20; counter++)
                            {
                                // Each pass sleeps threadTimeout, for at most 20 passes. The loop
                                // can exit early only when another thread empties both calling
                                // domains; m_DeliveredCallID is not checked here. After the wait,
                                // the WrapUp state is reported anyway.
                                Thread.Sleep(threadTimeout);

                                if (m_CallingDeviceDomain1.StringIsEqual(String.Empty) && m_CallingDeviceDomain2.StringIsEqual(String.Empty))
                                {
                                    break;
                                }
                            }
                        }
                        else if (agentAvailableState == (sbyte)AgentAvailableState.Idle)
                        {
                            /////////////////////////////////////////////////////////////////////
                            // Wait a maximum of 1 sec for call terminating events to occur.    /
                            /////////////////////////////////////////////////////////////////////
                            m_EventSink.LogAdded(false, String.Format("[{0}] Waiting 1 sec for call terminating events to occur...", MethodInfo.GetCurrentMethod().Name));
                            /////////////////////////////////////////////////////////////////////
                            for (int counter = 0; counter < 10; counter++)
                            {
                                // The Idle wait has half as many passes (10), and it also needs
                                // m_DeliveredCallID to be empty before it exits early.
                                Thread.Sleep(threadTimeout);

                                if (m_CallingDeviceDomain1.StringIsEqual(String.Empty) && m_CallingDeviceDomain2.StringIsEqual(String.Empty) && m_DeliveredCallID.StringIsEqual(String.Empty))
                                {
                                    break;
                                }
                            }

                            // If the call still looks active after the Idle wait, the Idle state
                            // is dropped: the method returns and AgentStateChanged is not sent.
                            if (!m_CallingDeviceDomain1.StringIsEqual(String.Empty) || !m_CallingDeviceDomain2.StringIsEqual(String.Empty) || !m_DeliveredCallID.StringIsEqual(String.Empty))
                            {
                                m_EventSink.LogAdded(false, String.Format("[{0}] The call was not terminated so the 'Idle' AgentAvailableState will not be propagated to SFDC.", MethodInfo.GetCurrentMethod().Name));
                                return;
                            }
                        }
                        else if(m_IsAgentOnHold == true)
                        {
                            // A held agent that now shows Dialing or Talk is given up to 20 passes
                            // for another handler to clear m_IsAgentOnHold through a real retrieve
                            // event.
                            if (agentEventState == (sbyte)AgentStates.Dialing || agentEventState == (sbyte)AgentStates.Talk)
                            {
                                /////////////////////////////////////////////////////////////////////
                                // Wait a maximum of 2 secs for the call to be retrieved.           /
                                /////////////////////////////////////////////////////////////////////
                                for (int counter = 0; counter < 20; counter++)
                                {
                                    Thread.Sleep(threadTimeout);

                                    if (m_IsAgentOnHold == false)
                                    {
                                        break;
                                    }
                                }

                                // If the hold flag is still set after the wait, this code clears
                                // it and sends a CallRetrieved for DeviceDN/m_CallID with the
                                // ConfRetrieveInvoked cause itself. The sink then sees the call
                                // leave hold before it sees the new state.
                                if(m_IsAgentOnHold == true) //after the timeout
                                {
                                    m_IsAgentOnHold = false;
                                    m_EventSink.LogAdded(false, String.Format("[{0}] Simulated call retrieved", MethodInfo.GetCurrentMethod().Name));
                                    m_EventSink.CallRetrieved(DeviceDN, m_CallID, jaltaRen.CallControl.Events.CallRetreivedCause.ConfRetrieveInvoked.ToString().ToUpper(), String.Empty);
                                }
                            }
                        }
                    }

                    // The available state goes out as its upper-case enum name. The event state
                    // and reason code go out as numbers, so reason 0 is sent as "0". An undefined
                    // enum value is sent as its number.
                    m_EventSink.AgentStateChanged(((AgentAvailableState)agentAvailableState).ToString().ToUpper(), agentEventState.ToString(), reasonCodeIfMKBOrDnd.ToString());
                }
            }
            catch (Exception ex)
            {
                // All three raw state values go into the local log, so the failing event can be
                // traced.
                LogLocal(String.Format("ObveRa::CurrentAgentStateChanged(agentAvailableState:'{0}', agentEventState:'{1}', reasonCodeIfMKBOrDnd:'{2}') exception {3}", agentAvailableState, agentEventState, reasonCodeIfMKBOrDnd, ex.ToString()));
                m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Asks the enterprise server to log the agent in with AgentPKey and Extension. A failure
        /// is logged and not rethrown, so the first-event path in CurrentAgentStateChanged returns
        /// either way.
        /// </summary>
        private void LoginACDAgent()
        {
            try
            {
                LogLocal(String.Format("[{0}] EnterpriseServerClient.DeviceCtrl.AgentLogin(AgentPKey: '{1}', Extension: '{2}')", MethodInfo.GetCurrentMethod().Name, AgentPKey, Extension));
                EnterpriseServerClient.DeviceCtrl.AgentLogin(AgentPKey, Extension);
            }
            catch (Exception ex)
            {
                LogLocal(String.Format("ObveRa::LoginACDAgent() exception {0}", ex.ToString()));
                m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Removes the agent's own state monitor first, then the monitor of every other employee in
        /// m_YSAgentEmployees. The agent's own key is skipped in the loop so it is not removed a
        /// second time. An exception part way through stops the remaining removals.
        /// </summary>
        private void RemoveAllAgentMonitors()
        {
            try
            {
                LogLocal(String.Format("[{0}] EnterpriseServerClient.Monitors.RemoveAgentStateMonitor(AgentPKey: '{1}')", MethodInfo.GetCurrentMethod().Name, AgentPKey));
                EnterpriseServerClient.Monitors.RemoveAgentStateMonitor(AgentPKey);

                foreach (KeyValuePair<Guid, string> kvp in m_YSAgentEmployees)
                {
                    if (kvp.Key != AgentPKey)
                    {
                        LogLocal(String.Format("[{0}] EnterpriseServerClient.Monitors.RemoveAgentStateMonitor(kvp.Key: '{1}')", MethodInfo.GetCurrentMethod().Name, kvp.Key));
                        EnterpriseServerClient.Monitors.RemoveAgentStateMonitor(kvp.Key);
                    }
                }
            }
            catch (Exception ex)
            {
                LogLocal(String.Format("ObveRa::RemoveAllAgentMonitors() exception {0}", ex.ToString()));
                m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodInfo.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Takes an object so it can be passed where a one-argument object delegate is expected. An
        /// argument that is not a CallDetails throws InvalidCastException, which is not caught
        /// here. Every field is copied into a local first, and those copies are what gets sent.
        /// </summary>
        private void SendCallReceivedDetails(object objCallDetails)
        {
            CallDetails callDetails = (CallDetails)objCallDetails;

            string ANI = callDetails.ANI;
            string consultationCallerANI = callDetails.ConsultationCallerANI;
            string DNIS = callDetails.DNIS;
            string callerName = callDetails.CallerName;
            string consultationCallerName = callDetails.ConsultationCallerName;
            string queueName = callDetails.QueueName;
            string collectedDigits = callDetails.CollectedDigits;
            bool isWrapupCodeMandatory = callDetails.IsWrapUpCodeMandatory;
            bool isWrapUpCodeCancellingWorktimer = callDetails.IsWrapUpCodeCancellingWorktimer;
            string callingDeviceDomain = callDetails.CallingDeviceDomain;
            string callReceivedCause = callDetails.CallReceivedCause;

            LogLocal(String.Format("[{0}] ANI:'{1}'  DNIS: '{2}'  m_AllClientDetailsReceived: '{3}'  callReceivedCause: '{4}'  callingDeviceDomain: '{5}'  consultationCallerANI: '{6}'  callerName: '{7}'", MethodInfo.GetCurrentMethod().Name, ANI, DNIS, m_AllClientDetailsReceived, callReceivedCause, callingDeviceDomain, consultationCallerANI, callerName));

            // A private ANI or an empty DNIS means the details may still be incomplete. The method
            // polls m_AllClientDetailsReceived up to 20 times, and if it turns true it returns
            // without sending CallReceived.
            if (ANI.StringIsEqual(PRIVATE_CALL) || DNIS.StringIsEqual(String.Empty))
            {
                for (int counter = 0; counter < 20; counter++)
                {
                    Thread.Sleep(threadTimeout);

                    if (m_AllClientDetailsReceived)
                    {
                        return;
                    }
                }

                // After the wait times out, a private ANI clears the stored caller DNs and names.
                // When only DNIS was empty, the flag is set to true instead. In both cases the
                // call is then reported with the values captured on entry.
                if (ANI.StringIsEqual(PRIVATE_CALL))
                {
                    m_EventSink.LogAdded(false, String.Format("[{0}] No ANI received in the call details... DNIS '{1}', Queue '{2}', collectedDigits '{3}'", MethodInfo.GetCurrentMethod().Name, DNIS, queueName, collectedDigits));

                    m_PreviouslyReceivedCallingDeviceDn = String.Empty;
                    m_CallingDeviceDn1 = String.Empty;
                    m_CallingDeviceDn2 = String.Empty;
                    m_CallerName1 = String.Empty;
                    m_CallerName2 = String.Empty;
                }
                else
                {
                    m_AllClientDetailsReceived = true;
                }
            }

            m_EventSink.LogAdded(false, String.Format("[{0}] DeviceDN: {11}, CallID: {12}, callerName: {13}, ANI: '{1}', DNIS: '{2}', QueueName: '{3}', collectedDigits: '{4}', WrapUpCodeMandatory: '{5}', WrapUpCodeCancellingWorktimer: '{6}', ConsultationCallerANI: '{7}', ConsultationCallerName: '{8}', callingDeviceDomain: '{9}', callReceivedCause: '{10}'", MethodInfo.GetCurrentMethod().Name, ANI, DNIS, queueName, collectedDigits, isWrapupCodeMandatory.ToString(), isWrapUpCodeCancellingWorktimer.ToString(), consultationCallerANI, consultationCallerName, callingDeviceDomain, callReceivedCause, DeviceDN, m_CallID, callerName));
            // The received cause and calling domain are upper-cased before they are sent. The
            // wrap-up flags taken from CallDetails tell the sink whether a code is required and
            // whether it stops the work timer.
            m_EventSink.CallReceived(DeviceDN, m_CallID, ANI, callerName, consultationCallerANI, consultationCallerName, DNIS, queueName, collectedDigits, callReceivedCause.ToUpper(), callingDeviceDomain.ToUpper(), isWrapupCodeMandatory, isWrapUpCodeCancellingWorktimer);
        }

        /// <summary>
        /// Returns every per-call field to empty or false. The polling loops in
        /// CurrentAgentStateChanged treat empty domains and an empty delivered call ID as "no
        /// call", so stale values here would make them wait or drop Idle reports.
        /// </summary>
        private void ResetStats()
        {
            m_EventSink.LogAdded(false, String.Format("[{0}]", MethodInfo.GetCurrentMethod().Name));

            m_ClientDetailsReceived = false;
            m_AllClientDetailsReceived = false;
            m_CallingDeviceDomain1 = String.Empty;
            m_CallingDeviceDomain2 = String.Empty;
            m_CallReceivedCause1 = String.Empty;
            m_CallReceivedCause2 = String.Empty;
            m_PreviouslyReceivedCallingDeviceDn = String.Empty;
            m_CallingDeviceDn1 = String.Empty;
            m_CallingDeviceDn2 = String.Empty;
            m_CallerName1 = String.Empty;
            m_CallerName2 = String.Empty;
            m_DeliveredCallID = String.Empty;
            m_DeliveredTo = String.Empty;
            m_IsAgentOnHold = false;
        }

        /// <summary>
        /// Checks the logged-in Extension against the extensions assigned to
        /// UserIdentity.EmployeeID. Extension must exist in the extension table unless it equals
        /// the employee's first assigned extension. Example: the employee is assigned "2001" and
        /// the login gives "2002", so the mismatch is logged and "2002" must exist in the table, or
        /// an Exception is thrown.
        /// </summary>
        private void ValidateExtension()
        {
            string message = String.Empty;

            // Find the employee's extension or borrowed extension.
            List<DSYourSite.tblConfig_ExtensionRow> extension = (from e in DSYourSite.tblConfig_EmployeeExtensionMembers.AsEnumerable()
                                                                 join x in DSYourSite.tblConfig_Extension.AsEnumerable() on e.Field<Guid>("FKExtension") equals x.Field<Guid>("Pkey")
                                                                 where e.Field<Guid>("FKEmployee") == UserIdentity.EmployeeID
                                                                 select x).ToList<DSYourSite.tblConfig_ExtensionRow>();

            // If the employee has more than one assigned extension, only the first row from the
            // join is compared.
            DSYourSite.tblConfig_ExtensionRow extensionRow = null;
            if (extension.Count > 0)
            {
                extensionRow = extension[0];
            }
            else
            {
                // No extension for the given employee in YSE, which is ok.

                // Make sure the given extension is valid in YSE.
                message = String.Format("ObveRa::ValidateExtension() -- Salesforce login '{0}' does not have an extension assigned in YSE, which is ok.", UserIdentity.Name);
                LogLocal(message);

                // With no assigned extension, the given one only needs to exist. The thrown
                // message is the short form, without the method prefix used in the local log.
                if (!IsExtensionInYSE(Extension))
                {
                    message = String.Format("Extension '{0}' given by Salesforce login does not exist in YSE.", Extension);
                    LogLocal("ObveRa::ValidateExtension() -- " + message);
                    throw new Exception(message);
                }
            }

            if (extensionRow != null)
            {
                // A matching assigned extension passes without any lookup. A mismatch is logged
                // both locally and to the sink before the existence check.
                if (!extensionRow.Reporting.StringIsEqual(Extension))
                {
                    message = String.Format("ObveRa::ValidateExtension() -- Mismatch between YSE's Employee '{0}' extension '{1}' and the extension '{2}' given by Salesforce login.", UserIdentity.Name, extensionRow.Reporting, Extension);
                    LogLocal(message);
                    m_EventSink.LogAdded(false, message);

                    if (!IsExtensionInYSE(Extension))
                    {
                        message = String.Format("Extension '{0}' given by Salesforce login does not exist in YSE.", Extension);
                        LogLocal("ObveRa::ValidateExtension() -- " + message);
                        throw new Exception(message);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when at least one extension row's Reporting matches the given value under
        /// StringIsEqual. The matches are collected into a list and counted, so an empty table
        /// gives false.
        /// </summary>
        private bool IsExtensionInYSE(string extension)
        {
            return (from x in DSYourSite.tblConfig_Extension.AsEnumerable()
                    where x.Field<string>("Reporting").StringIsEqual(extension)
                    select x).ToList<DSYourSite.tblConfig_ExtensionRow>().Count > 0;
        }
    }
}
