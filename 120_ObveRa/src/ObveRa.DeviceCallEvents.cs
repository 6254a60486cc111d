/*
 * Turns call-control events for one monitored device into notifications on m_EventSink.
 * Device_CallReceived stores the calling party's domain, cause, DN and name in one of two slots (1
 * and 2). When EnterpriseServerClient is connected, it asks that client for call details and does
 * not notify the sink itself. ClientCallDetails_Received then parses the XML reply, picks a slot,
 * and queues SendCallReceivedDetails on the thread pool; m_AllClientDetailsReceived and
 * m_PreviouslyReceivedCallingDeviceDn stop duplicate requests and duplicate forwards.
 * ConnectionStatus_Changed adds or removes the device monitor as the connection changes, and the
 * remaining device handlers drop events from DNs other than DeviceDN before relaying them.
 */
using CTIAdapterSharpLib;
using jaltaRen.CallControl.Events;
using jaltaRen.Client.CallControl;
using jaltaRen.RTClient;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;

namespace ObveRa
{
    public partial class ObveRa : IObveRa
    {
        /// <summary>
        /// Handles the Enterprise Server's call-details reply for a request made in
        /// Device_CallReceived. It combines the XML fields with the slot data stored there and,
        /// unless m_AllClientDetailsReceived is already true, queues a CallDetails for
        /// SendCallReceivedDetails. Any exception ends the handler and is logged, not rethrown.
        /// </summary>
        private void ClientCallDetails_Received(object sender, ClientCallDetailsEventArgs e)
        {
            // Hides the text of every Password element before logging. The lazy .*? masks each
            // element on its own instead of everything from the first opening tag to the last
            // closing tag, and Singleline lets the match cross line breaks; a null CallInfo is
            // logged as null.
            string loggedCallInfo = e.CallInfo == null
                ? null
                : Regex.Replace(e.CallInfo, "<Password>.*?</Password>", "<Password>***</Password>", RegexOptions.Singleline);

            LogLocal(String.Format("[{0}] Enterprise Server CallDetails_Received event handler (sender, ClientCallDetailsEventArgs) called: CallInfo: '{1}', MiTAICallID: '{2}'",
                MethodBase.GetCurrentMethod().Name,
                loggedCallInfo,
                e.MiTAICallID));

            // Device_CallReceived checks this flag and writes the next calling party into slot 1.
            // It is set before parsing, so a malformed reply still has that effect.
            m_ClientDetailsReceived = true;

            try
            {
                XmlDocument xmlCallInfo = new XmlDocument();
                // With no resolver, loading the document does not fetch external DTDs or entities.
                xmlCallInfo.XmlResolver = null;
                // A null or malformed CallInfo makes LoadXml throw; the catch below then ends the
                // handler without forwarding anything.
                xmlCallInfo.LoadXml(e.CallInfo);

                string strCallerName = string.Empty;
                string strANI = string.Empty;
                string strDNIS = string.Empty;
                string strCollectedDigitsLongform = string.Empty;
                // Guid.Empty means no queue was given, and the queue lookup further down is then
                // skipped.
                Guid guidQueue = Guid.Empty;

                // <Root>
                //      <PFCALLERNAME>XXX</PFCALLERNAME>
                //      <PFANI>XXX</PFANI>
                //      <PFDNIS>XXX</PFDNIS>
                //      <PFCOLLECTEDINFO>XXX</PFCOLLECTEDINFO>
                // </Root>
                XmlNode xmlRoot = xmlCallInfo.SelectSingleNode(String.Format("//{0}", m_XML_CALLINFO_ROOT));
                // If no root element matches m_XML_CALLINFO_ROOT, SelectSingleNode returns null
                // and this line throws, which lands in the catch below.
                if (xmlRoot.HasChildNodes)
                {
                    // Each enum member name is looked up as a child element name. Both
                    // collected-digits members write the same variable, so when both elements
                    // exist, the one declared later in the enum overwrites the other.
                    foreach (CallInfoStreamType type in Enum.GetValues(typeof(CallInfoStreamType)))
                    {
                        // The path is relative to the root, and only the first child with that
                        // name is read.
                        XmlNode typeNode = xmlRoot.SelectSingleNode(type.ToString());
                        if (typeNode != null)
                        {
                            switch (type)
                            {
                                case CallInfoStreamType.PFCALLERNAME:
                                    strCallerName = typeNode.InnerText.ToString();
                                    break;

                                case CallInfoStreamType.PFANI:
                                    strANI = typeNode.InnerText.ToString();
                                    break;

                                case CallInfoStreamType.PFDNIS:
                                    strDNIS = typeNode.InnerText.ToString();
                                    break;

                                case CallInfoStreamType.PFVERIFIEDCOLLECTEDDIGITS:
                                case CallInfoStreamType.PFCOLLECTEDINFO:
                                    strCollectedDigitsLongform = typeNode.InnerText.ToString();
                                    break;

                                case CallInfoStreamType.AgentID:
                                    // A non-empty value that is not Guid text makes the
                                    // constructor throw FormatException, which aborts the whole
                                    // reply via the catch.
                                    if (!CTIUtils.StringIsEqual(typeNode.InnerText, string.Empty))
                                    {
                                        Guid guidAgentPKey = new Guid(typeNode.InnerText.ToString());
                                    }
                                    break;

                                case CallInfoStreamType.AgentExtension:
                                    if (!CTIUtils.StringIsEqual(typeNode.InnerText, string.Empty))
                                    {
                                        Guid guidAgentIDPkey = new Guid(typeNode.InnerText.ToString());
                                    }
                                    break;

                                case CallInfoStreamType.Queue:
                                    // An empty Queue element leaves guidQueue as Guid.Empty; text
                                    // that is not a Guid throws and aborts the reply.
                                    if (!CTIUtils.StringIsEqual(typeNode.InnerText, string.Empty))
                                    {
                                        guidQueue = new Guid(typeNode.InnerText.ToString());
                                    }
                                    break;
                            }
                        }
                    }
                }

                // Private Call handler for portal
                if (CTIUtils.StringIsEqual(strANI, string.Empty))
                {
                    // A withheld ANI becomes PRIVATE_CALL. This also keeps the check further down
                    // from marking the details as complete for this reply.
                    strANI = PRIVATE_CALL;
                }

                LogLocal(String.Format("[{0}] m_CallingDeviceDomain1:'{1}'  m_CallingDeviceDomain2: '{2}'  m_CallReceivedCause1: '{3}'  m_CallReceivedCause2: '{4}'  m_CallingDeviceDn1: '{5}'  m_CallingDeviceDn2: '{6}'  m_PreviouslyReceivedCallingDeviceDn: '{7}'  m_AllClientDetailsReceived: '{8}'",
                    MethodBase.GetCurrentMethod().Name,
                    m_CallingDeviceDomain1,
                    m_CallingDeviceDomain2,
                    m_CallReceivedCause1,
                    m_CallReceivedCause2,
                    m_CallingDeviceDn1,
                    m_CallingDeviceDn2,
                    m_PreviouslyReceivedCallingDeviceDn,
                    m_AllClientDetailsReceived));

                // The temporaries take their values from slot 1 or slot 2 below. The slots can
                // change between replies, so the values are read once here.
                string callingDeviceDomain_temp = string.Empty;
                string callReceivedCause_temp = string.Empty;
                string callingDeviceDn_temp = string.Empty;
                string callerName_temp = string.Empty;

                // Use temporary variables due to multiple callReceived events expected when answering a call!
                if (!CTIUtils.StringIsEqual(m_CallingDeviceDomain1, string.Empty) &&
                    !CTIUtils.StringIsEqual(m_CallingDeviceDomain2, string.Empty))
                {
                    // Both slots are filled, so slot 1 is used by default. Only slot 1's domain is
                    // cleared, which makes the next reply take the branch that moves slot 2 into
                    // slot 1.
                    callingDeviceDomain_temp = m_CallingDeviceDomain1;
                    callReceivedCause_temp = m_CallReceivedCause1;
                    callingDeviceDn_temp = m_CallingDeviceDn1;
                    callerName_temp = m_CallerName1;

                    m_CallingDeviceDomain1 = string.Empty;

                    // Handle ANI- and DN-Masking (for incoming calls)
                    if (CTIUtils.StringIsEqual(m_CallReceivedCause1, CallReceivedCause.CALL_RECEIVED.ToString()) &&
                        CTIUtils.StringIsEqual(m_CallReceivedCause2, CallReceivedCause.ON_MASKING.ToString()))
                    {
                        callingDeviceDomain_temp = m_CallingDeviceDomain2;
                        callReceivedCause_temp = m_CallReceivedCause2;
                        callingDeviceDn_temp = m_CallingDeviceDn2;
                        callerName_temp = m_CallerName2;
                    }
                }
                else
                {
                    if (CTIUtils.StringIsEqual(m_CallingDeviceDomain1, string.Empty) &&
                        !CTIUtils.StringIsEqual(m_CallingDeviceDomain2, string.Empty))
                    {
                        // Only slot 2 is filled: it is used, then moved into slot 1 and cleared,
                        // so a later reply sees only slot 1. Resetting m_AllClientDetailsReceived
                        // makes sure this reply is forwarded, and the thread then blocks for 500
                        // ms before continuing.
                        callingDeviceDomain_temp = m_CallingDeviceDomain2;
                        callReceivedCause_temp = m_CallReceivedCause2;
                        callingDeviceDn_temp = m_CallingDeviceDn2;
                        callerName_temp = m_CallerName2;
                        m_CallingDeviceDomain1 = m_CallingDeviceDomain2;
                        m_CallingDeviceDomain2 = string.Empty;

                        m_CallReceivedCause1 = m_CallReceivedCause2;
                        m_CallReceivedCause2 = string.Empty;

                        m_CallingDeviceDn1 = m_CallingDeviceDn2;
                        m_CallingDeviceDn2 = string.Empty;

                        m_CallerName1 = m_CallerName2;
                        m_CallerName2 = string.Empty;

                        m_AllClientDetailsReceived = false;
                        Thread.Sleep(500);
                    }
                    else if (!CTIUtils.StringIsEqual(m_CallingDeviceDomain1, string.Empty) &&
                            CTIUtils.StringIsEqual(m_CallingDeviceDomain2, string.Empty))
                    {
                        // Only slot 1 is filled, and it is read without being changed.
                        callingDeviceDomain_temp = m_CallingDeviceDomain1;
                        callReceivedCause_temp = m_CallReceivedCause1;
                        callingDeviceDn_temp = m_CallingDeviceDn1;
                        callerName_temp = m_CallerName1;
                    }
                    else
                    {
                        // Neither slot holds a domain. The temporaries stay empty, the DN becomes
                        // PRIVATE_CALL below, and processing continues.
                        m_EventSink.LogAdded(false, String.Format("[{0}] Domain variables are empty!",
                            MethodBase.GetCurrentMethod().Name));
                    }
                }

                // Private Call handler for portal
                if (CTIUtils.StringIsEqual(callingDeviceDn_temp, string.Empty))
                {
                    // An empty slot DN becomes PRIVATE_CALL, the same way Device_CallReceived
                    // treats an empty calling DN.
                    callingDeviceDn_temp = PRIVATE_CALL;
                }

                // For an External caller whose device-side DN differs from the reply's ANI,
                // forwarding is forced even if an earlier reply finished the details. Example: ANI
                // '201' and DN '5551234' reset the flag; ANI '201' and DN '201' leave it as it is.
                if (CTIUtils.StringIsEqual(callingDeviceDomain_temp, DeviceDomain.External.ToString()))
                {
                    if (!CTIUtils.StringIsEqual(strANI, callingDeviceDn_temp))
                    {
                        m_AllClientDetailsReceived = false;
                    }
                }

                m_EventSink.LogAdded(false, String.Format("[{0}] ANI: '{1}', DNIS: '{2}', QueuePkey: '{3}', collectedDigits: '{4}', CallingDeviceDomain: '{5}', CallReceivedCause: '{6}', CallReceivedCallingDeviceDn: '{7}', CallReceivedCallerName: '{8}', AreAllClientDetailsReceived: '{9}'",
                    MethodBase.GetCurrentMethod().Name,
                    strANI,
                    strDNIS,
                    guidQueue.ToString(),
                    strCollectedDigitsLongform,
                    callingDeviceDomain_temp,
                    callReceivedCause_temp,
                    callingDeviceDn_temp,
                    callerName_temp,
                    m_AllClientDetailsReceived.ToString()));

                // Once one reply has been forwarded with a real ANI and a DNIS, later replies for
                // the same caller are dropped. This lasts until Device_CallReceived or the
                // branches above set the flag back to false.
                if (!m_AllClientDetailsReceived)
                {
                    if (!CTIUtils.StringIsEqual(strANI, PRIVATE_CALL) &&
                        !CTIUtils.StringIsEqual(strDNIS, string.Empty))
                    {
                        // Only the next reply is suppressed by this; the current reply is still
                        // sent below.
                        m_AllClientDetailsReceived = true;
                    }

                    string queueName = string.Empty;
                    bool isWrapUpCodeMandatory = false;
                    bool isWrapUpCodeCancellingWorktimer = false;

                    if (guidQueue != Guid.Empty)
                    {
                        // A queue key missing from YSQueues leaves the name empty and both wrap-up
                        // flags false.
                        if (YSQueues.ContainsKey(guidQueue))
                        {
                            queueName = YSQueues[guidQueue].DisplayName;
                            isWrapUpCodeMandatory = YSQueues[guidQueue].IsWrapUpCodeMandatory;
                            isWrapUpCodeCancellingWorktimer = YSQueues[guidQueue].IsWrapUpCodeCancellingWorktimer;
                        }
                    }
                    
                    string consultationCallerANI = string.Empty;
                    string consultationCallerName = string.Empty;
                    // In the External mismatch case, the device-side DN and name become the
                    // consultation caller, and the reply's ANI stays the main ANI.
                    if (CTIUtils.StringIsEqual(callingDeviceDomain_temp, DeviceDomain.External.ToString()) &&
                        !CTIUtils.StringIsEqual(strANI, callingDeviceDn_temp))
                    {
                        consultationCallerANI = callingDeviceDn_temp;
                        consultationCallerName = callerName_temp;
                    }

                    // This reads slot 1 and slot 2 domains as they are after the shifting above.
                    // The inner branch can only run when the domain is External and the ANI equals
                    // the slot DN, because otherwise consultationCallerANI would already be set.
                    if (AgentState == (sbyte)jaltaRen.BAL.DataAnalysis.AgentAvailableState.Available &&
                        !CTIUtils.StringIsEqual(m_CallingDeviceDomain1, m_CallingDeviceDomain2))
                    {
                        // On consultation call: strANI is agent extension
                        if (CTIUtils.StringIsEqual(callingDeviceDomain_temp, DeviceDomain.External.ToString()) &&
                            CTIUtils.StringIsEqual(consultationCallerANI, string.Empty))
                        {
                            // ANI and consultation ANI are swapped. Example: ANI '201' and DN
                            // '201' become ANI PRIVATE_CALL (the empty value is replaced) and
                            // ConsultationCallerANI '201'. The caller name moves to
                            // ConsultationCallerName the same way, which leaves CallerName empty.
                            string asi_temp = strANI;
                            strANI = consultationCallerANI;
                            if (CTIUtils.StringIsEqual(strANI, string.Empty))
                            {
                                strANI = PRIVATE_CALL;
                            }
                            consultationCallerANI = asi_temp;

                            string sPC1_temp = callerName_temp;
                            callerName_temp = consultationCallerName;
                            consultationCallerName = sPC1_temp;
                        }
                    }

                    CallDetails callDetails = new CallDetails()
                    {
                        ANI = strANI,
                        ConsultationCallerANI = consultationCallerANI,
                        DNIS = strDNIS,
                        CallerName = callerName_temp,
                        ConsultationCallerName = consultationCallerName,
                        QueueName = queueName,
                        CollectedDigits = strCollectedDigitsLongform,
                        IsWrapUpCodeMandatory = isWrapUpCodeMandatory,
                        IsWrapUpCodeCancellingWorktimer = isWrapUpCodeCancellingWorktimer,
                        CallingDeviceDomain = callingDeviceDomain_temp,
                        CallReceivedCause = callReceivedCause_temp
                    };

                    // The send runs on a thread-pool thread, so this handler returns without
                    // waiting for SendCallReceivedDetails.
                    ThreadPool.QueueUserWorkItem(SendCallReceivedDetails, callDetails);
                }
            }
            catch (Exception ex)
            {
                // The local log gets the full exception text and the sink gets only the message.
                // m_ClientDetailsReceived stays true.
                LogLocal(String.Format("ObveRa::ClientCallDetails_Received(..) exception {0}", ex.ToString()));
                m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Reacts to call-control connection changes. Without an agent key, it reports connect and
        /// disconnect edges through the sink. In every case it adds the device monitor on Connected
        /// and removes it on Offline or Reconnecting.
        /// </summary>
        private void ConnectionStatus_Changed(object sender, ConnectionStatusEventArgs e)
        {
            // Argument {5} is a line break, so the state fields begin on a new log line.
            LogLocal(String.Format("[{0}] MiTaiProxyCallControlClient ConnectionStatusChanged event handler (sender, ConnectionStatusEventArgs) called: {5}e.ConnectionState: '{1}',  e.Reason: '{2}', m_IsCallControlClientReconnecting: '{3}',  AgentPKey: '{4}'",
                MethodBase.GetCurrentMethod().Name,
                e.ConnectionState,
                e.Reason,
                m_IsCallControlClientReconnecting,
                AgentPKey,
                Environment.NewLine));

            // Only the edges NOT_CONNECTED to Connected and CONNECTED to Offline are reported. A
            // repeated state, or Reconnecting, leaves m_GeneralConnectionState unchanged and
            // raises nothing here.
            if (AgentPKey == Guid.Empty)
            {
                // General Connection State
                if (m_GeneralConnectionState == (byte)ConnectionState.NOT_CONNECTED &&
                    e.ConnectionState == CallControlConnectionState.Connected)
                {
                    m_GeneralConnectionState = (byte)ConnectionState.CONNECTED;
                    m_EventSink.ConnectionStatusChanged(e.ConnectionState.ToString(), e.Reason);
                }
                else if (m_GeneralConnectionState == (byte)ConnectionState.CONNECTED &&
                         e.ConnectionState == CallControlConnectionState.Offline)
                {
                    m_GeneralConnectionState = (byte)ConnectionState.NOT_CONNECTED;
                    m_EventSink.ConnectionStatusChanged(e.ConnectionState.ToString(), e.Reason);
                }
            }

            if (e.ConnectionState == CallControlConnectionState.Connected)
            {
                // Runs on every Connected event, both at first connect and after each
                // reconnection.
                MonitorDevice();

                // CallControlClientReconnected is raised only if a Reconnecting event came first;
                // the flag is cleared here so it is raised once.
                if (m_IsCallControlClientReconnecting)
                {
                    m_IsCallControlClientReconnecting = false;
                    m_EventSink.ConnectionStatusChanged("CallControlClientReconnected", e.Reason);
                }
            }
            else if (e.ConnectionState == CallControlConnectionState.Offline ||
                     e.ConnectionState == CallControlConnectionState.Reconnecting)
            {
                // Reconnecting also raises its own sink notification and sets the flag that the
                // next Connected event checks.
                if (e.ConnectionState == CallControlConnectionState.Reconnecting)
                {
                    m_IsCallControlClientReconnecting = true;
                    m_EventSink.ConnectionStatusChanged("CallControlClientReconnecting", e.Reason);
                }

                // Both Offline and Reconnecting remove the monitor; the next Connected event adds
                // it again.
                RemoveMonitor();
            }
        }

        /// <summary>
        /// Generic device handler: it puts the sender, the event type's name and the arguments on
        /// EventQueue instead of handling the event on the raising thread.
        /// </summary>
        private void DeviceEventHandler(object sender, EventArgs e)
        {
            EventQueue.Enqueue(new DeviceEventQueueArgs(sender, e.GetType().Name, e));
        }

        private void Device_MonitorSet(object sender, MonitorSetEventArgs e)
        {
            // Unlike the call handlers below, no DeviceDN check is made here, so monitor changes
            // for any DN reach the sink.
            LogLocal(String.Format("[{0}] MiTaiDevice MonitorSet event handler (sender, MonitorSetEventArgs) called: GlobalCallId: '{1}', device DN: '{2}', MonitorState: '{3}', PrimaryGlobalCallId: '{4}', SecondaryGlobalCallId: '{5}'",
                MethodBase.GetCurrentMethod().Name,
                e.GlobalCallId,
                e.CallEventData.DN,
                e.MonitorState.ToString(),
                e.PrimaryGlobalCallId,
                e.SecondaryGlobalCallId));

            m_EventSink.MonitorChanged(e.CallEventData.DN, e.MonitorState.ToString());
        }

        private void Device_OutOfService(object sender, CallEventArgs e)
        {
            LogLocal(String.Format("[{0}] MiTaiDevice OutOfService event handler (sender, CallEventArgs) called: GlobalCallId: '{1}', device DN: '{2}', PrimaryGlobalCallId: '{3}', SecondaryGlobalCallId): '{4}'",
                MethodBase.GetCurrentMethod().Name,
                e.GlobalCallId,
                e.CallEventData.DN,
                e.PrimaryGlobalCallId,
                e.SecondaryGlobalCallId));

            // The direct cast throws InvalidCastException if the event data is not an
            // OutOfServiceEvent; this handler has no catch.
            OutOfServiceEvent eventData = (OutOfServiceEvent)e.CallEventData;

            // Ignore event in case of Mitai Server Reload!
            if (e.CallEventData.RawData == null &&
                eventData.EventCause == OutServiceCause.DeviceOutOfService)
            {
                m_EventSink.LogAdded(true, "Mitai hot reload detected...");
                return;
            }

            m_EventSink.DeviceOutOfService(e.CallEventData.DN);
        }

        /// <summary>
        /// Stores the calling party in a slot for ClientCallDetails_Received. If
        /// EnterpriseServerClient is connected, it requests call details; if not, it raises
        /// CallReceived on the sink at once.
        /// </summary>
        private void Device_CallReceived(object sender, CallReceivedEventArgs e)
        {
            // This log line reads e.CallingDevice before the try, so a null CallingDevice throws
            // outside the catch below.
            LogLocal(String.Format("[{0}] MiTaiDevice CallReceived event handler (sender, CallReceivedEventArgs) called: CallID: '{1}', device DN: '{2}', Cause: '{3}', EventState: '{4}', CallingDevice.Dn: '{5}'",
                MethodBase.GetCurrentMethod().Name,
                e.CallID.ID.ToString(),
                e.CallEventData.DN,
                e.Cause.ToString(),
                e.EventState.ToString(),
                e.CallingDevice.Dn));

            string callingDeviceDN = string.Empty;

            try
            {
                callingDeviceDN = e.CallingDevice.Dn;

                // Private Call handler for portal
                if (CTIUtils.StringIsEqual(callingDeviceDN, string.Empty))
                {
                    // An empty calling DN is stored, compared and reported as PRIVATE_CALL.
                    callingDeviceDN = PRIVATE_CALL;
                }

                m_EventSink.LogAdded(false, String.Format("[{0}] CallID: '{1}', device DN: '{2}', ANI: '{3}', DNIS: '{4}', Domain: '{5}', Cause: '{6}', CallReferenceID: '{7}', DialedDigits: '{8}'",
                    MethodBase.GetCurrentMethod().Name,
                    e.CallID.ID.ToString(),
                    e.CallEventData.DN,
                    callingDeviceDN,
                    e.CallingDevice.DialedDigits,
                    e.CallingDevice.DeviceDomain.ToString(),
                    e.Cause.ToString(),
                    e.CallingDevice.CallReferenceID.ID.ToString(),
                    e.DialedDigits));

                // Stale monitor handling for portal
                if (!CTIUtils.StringIsEqual(e.CallEventData.DN, DeviceDN))
                {
                    m_EventSink.LogAdded(false, String.Format("[{0}] Ignore the call event from device DN {1} (not from device DN {2}).",
                        MethodBase.GetCurrentMethod().Name,
                        e.CallEventData.DN,
                        DeviceDN));

                    return;
                }

                // Fill data for EMA Events
                m_CallID = e.CallID.ID.ToString();
                // Slot 1 is written when it is empty, after any details reply, or when slot 1
                // holds a RedirectedFrom cause; otherwise slot 2 is written. Example:
                // CALL_RECEIVED goes to slot 1, and an ON_MASKING event before any reply goes to
                // slot 2, which is the pair ClientCallDetails_Received checks for.
                if (CTIUtils.StringIsEqual(m_CallingDeviceDomain1, string.Empty) ||
                    m_ClientDetailsReceived ||
                    CTIUtils.StringIsEqual(m_CallReceivedCause1, CallReceivedCause.RedirectedFrom.ToString()))
                {
                    m_CallingDeviceDomain1 = e.CallingDevice.DeviceDomain.ToString();
                    m_CallReceivedCause1 = e.Cause.ToString();
                    m_CallingDeviceDn1 = callingDeviceDN;
                    m_CallerName1 = e.CallingDevice.Name;
                }
                else
                {
                    m_CallingDeviceDomain2 = e.CallingDevice.DeviceDomain.ToString();
                    m_CallReceivedCause2 = e.Cause.ToString();
                    m_CallingDeviceDn2 = callingDeviceDN;
                    m_CallerName2 = e.CallingDevice.Name;
                }

                // IsInternalCallType is recomputed only for CALL_RECEIVED, so other causes keep
                // its last value. A NETWORK_DEVICE caller counts as internal only for the four
                // listed line categories; if the as-cast gives null, the value stays false.
                if (e.Cause == CallReceivedCause.CALL_RECEIVED)
                {
                    IsInternalCallType = false;
                    if (e.CallingDevice.DeviceDomain == DeviceDomain.NETWORK_DEVICE)
                    {
                        ExternalDevice externDevice = e.CallingDevice as ExternalDevice;
                        if (externDevice != null)
                        {
                            IsInternalCallType = (externDevice.CallingLineCategory == CallingLineCategory.SUBSCRIBER_WITHOUT_BARGE_IN ||
                                                  externDevice.CallingLineCategory == CallingLineCategory.ATTENDANT_CONSOLE ||
                                                  externDevice.CallingLineCategory == CallingLineCategory.ATTENDANT_CONSOLE_INSTALLER ||
                                                  externDevice.CallingLineCategory == CallingLineCategory.ATTENDANT_CONSOLE_OLD);

                            LogLocal(String.Format("[{0}] e.CallingDevice.DeviceDomain: '{1}', externDevice.CallingLineCategory: '{2}'  IsInternalCallType: '{3}'",
                                MethodBase.GetCurrentMethod().Name,
                                e.CallingDevice.DeviceDomain.ToString(),
                                externDevice.CallingLineCategory.ToString(),
                                IsInternalCallType));
                        }
                    }
                }

                // When connected, the sink's call-received data comes from
                // ClientCallDetails_Received instead of this handler.
                if (EnterpriseServerClient != null && EnterpriseServerClient.IsConnected)
                {
                    // Only a NETWORK_DEVICE caller, or an External caller with one of the five
                    // listed causes, leads to a request. Other combinations produce no
                    // notification while connected.
                    if (e.CallingDevice.DeviceDomain == DeviceDomain.NETWORK_DEVICE ||
                        (e.CallingDevice.DeviceDomain == DeviceDomain.External &&
                            e.Cause == CallReceivedCause.ON_INTERNAL_CALL_RECEIVED) ||
                        (e.CallingDevice.DeviceDomain == DeviceDomain.External &&
                            e.Cause == CallReceivedCause.CALL_RECEIVED) ||
                        (e.CallingDevice.DeviceDomain == DeviceDomain.External &&
                            e.Cause == CallReceivedCause.ON_SETUP_TRANSFER) ||
                        (e.CallingDevice.DeviceDomain == DeviceDomain.External &&
                            e.Cause == CallReceivedCause.RedirectedFrom) ||
                        (e.CallingDevice.DeviceDomain == DeviceDomain.External &&
                            e.Cause == CallReceivedCause.ON_MASKING))
                    {
                        // A new request is sent only when the caller DN differs from the last one
                        // requested, or when the cause is ON_SETUP_TRANSFER. Example: two
                        // CALL_RECEIVED events from DN '5551234' during one answer lead to a
                        // single request.
                        if (!CTIUtils.StringIsEqual(callingDeviceDN, m_PreviouslyReceivedCallingDeviceDn) ||
                            CTIUtils.StringIsEqual(e.Cause.ToString(), CallReceivedCause.ON_SETUP_TRANSFER.ToString()) // Don't reset flag in case of intrusion
                           )
                        {
                            // Clearing the flag lets the reply to this request pass the check in
                            // ClientCallDetails_Received.
                            m_AllClientDetailsReceived = false;

                            m_PreviouslyReceivedCallingDeviceDn = callingDeviceDN;

                            LogLocal(String.Format("[{0}] EnterpriseServerClient.ClientCallDetailsCtrl.AddClientCallDetailMonitor(e.CallEventData.EventTime: '{1}', DeviceNodePKey: '{2}', e.CallingDevice.CallReferenceID.ID: '{3}')",
                                MethodBase.GetCurrentMethod().Name,
                                e.CallEventData.EventTime,
                                DeviceNodePKey,
                                e.CallingDevice.CallReferenceID.ID.ToString()));

                            // The call reference ID, not the event's CallID, is passed as the call
                            // ID.
                            EnterpriseServerClient.ClientCallDetailsCtrl.AddClientCallDetailMonitor(
                                e.CallEventData.EventTime,
                                DeviceNodePKey,
                                e.CallingDevice.CallReferenceID.ID.ToString(), // MiTAICallId
                                e.GlobalCallId);
                        }
                    }
                }
                else
                {
                    // Fallback when no Enterprise Server data can be had: the fields only it
                    // supplies are passed as empty strings and false. Cause and domain are
                    // upper-cased the same way as in the other sink calls.
                    m_EventSink.CallReceived(
                        e.CallEventData.DN,
                        m_CallID,
                        callingDeviceDN,
                        e.CallingDevice.Name,
                        string.Empty,
                        string.Empty,
                        e.CallingDevice.DialedDigits,
                        string.Empty,
                        string.Empty,
                        e.Cause.ToString().ToUpper(),
                        e.CallingDevice.DeviceDomain.ToString().ToUpper(),
                        false,
                        false);
                }
            }
            catch (Exception ex)
            {
                LogLocal(String.Format("ObveRa::Device_CallReceived(..) exception {0}", ex.ToString()));
                m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        private void Device_CallEstablished(object sender, CallEstablishedEventArgs e)
        {
            // Both casts run before the DeviceDN check, so event data of another type throws even
            // for events that would be ignored.
            string connectedDeviceDN = ((CallEstablishedEvent)((CallEventArgs)e).CallEventData).ConnectedDevice.Dn;
            string connectedDeviceDomain = ((CallEstablishedEvent)((CallEventArgs)e).CallEventData).ConnectedDevice.DeviceDomain.ToString();

            LogLocal(String.Format("[{0}] MiTaiDevice CallEstablished event handler (sender, CallEstablishedEventArgs) called: CallID: '{1}', device DN: '{2}', Cause: '{3}', EventState: '{4}', connectedDeviceDN: '{5}', connectedDeviceDomain: '{6}'",
                MethodBase.GetCurrentMethod().Name,
                e.CallID.ID.ToString(),
                e.CallEventData.DN,
                e.Cause.ToString(),
                e.EventState.ToString(),
                connectedDeviceDN,
                connectedDeviceDomain));

            // Stale monitor handling for portal
            if (!CTIUtils.StringIsEqual(e.CallEventData.DN, DeviceDN))
            {
                m_EventSink.LogAdded(false, String.Format("[{0}] Ignore the call event from device DN {1} (not from device DN {2}).",
                    MethodBase.GetCurrentMethod().Name,
                    e.CallEventData.DN,
                    DeviceDN));

                return;
            }

            // No shared state changes here; the event is only relayed, with the cause and the
            // connected domain upper-cased.
            m_EventSink.CallEstablished(
                e.CallEventData.DN,
                e.CallID.ID.ToString(),
                e.Cause.ToString().ToUpper(),
                connectedDeviceDN,
                connectedDeviceDomain.ToUpper());
        }

        private void Device_CallHeld(object sender, CallHeldEventArgs e)
        {
            LogLocal(String.Format("[{0}] MiTaiDevice CallHeld event handler (sender, CallHeldEventArgs) called: CallID: '{1}', device DN: '{2}', Cause: '{3}', EventState: '{4}'",
                MethodBase.GetCurrentMethod().Name,
                e.CallID.ID.ToString(),
                e.CallEventData.DN,
                e.Cause.ToString(),
                e.EventState.ToString()));

            // Stale monitor handling for portal
            if (!CTIUtils.StringIsEqual(e.CallEventData.DN, DeviceDN))
            {
                m_EventSink.LogAdded(false, String.Format("[{0}] Ignore the call event from device DN {1} (not from device DN {2}).",
                    MethodBase.GetCurrentMethod().Name,
                    e.CallEventData.DN,
                    DeviceDN));

                return;
            }

            m_EventSink.LogAdded(false, String.Format("[{0}] device DN '{1}', cause '{2}'",
                MethodBase.GetCurrentMethod().Name,
                e.CallEventData.DN,
                e.Cause.ToString()));
            // The hold flag is set only for events from DeviceDN, after the stale-monitor check.
            m_IsAgentOnHold = true;
            m_EventSink.CallHeld(e.CallEventData.DN, e.Cause.ToString().ToUpper());
        }

        private void Device_CallRetrieved(object sender, CallRetreivedEventArgs e)
        {
            string connectedDeviceDN = ((CallRetrievedEvent)((CallEventArgs)e).CallEventData).ConnectedDevice.Dn;

            LogLocal(String.Format("[{0}] MiTaiDevice CallRetrieved event handler (sender, CallRetreivedEventArgs) called: CallID: '{1}', device DN: '{2}', Cause: '{3}', EventState: '{4}', connectedDeviceDN: '{5}'",
                MethodBase.GetCurrentMethod().Name,
                e.CallID.ID.ToString(),
                e.CallEventData.DN,
                e.Cause.ToString(),
                e.EventState.ToString(),
                connectedDeviceDN));

            // Stale monitor handling for portal
            if (!CTIUtils.StringIsEqual(e.CallEventData.DN, DeviceDN))
            {
                m_EventSink.LogAdded(false, String.Format("[{0}] Ignore the call event from device DN {1} (not from device DN {2}).",
                    MethodBase.GetCurrentMethod().Name,
                    e.CallEventData.DN,
                    DeviceDN));

                return;
            }

            // A retrieve clears the hold flag and the delivered-call fields, and m_CallID takes
            // the retrieved call's ID.
            m_IsAgentOnHold = false;

            m_DeliveredCallID = string.Empty;
            m_DeliveredTo = string.Empty;

            if (!CTIUtils.StringIsEqual(e.CallID.ID.ToString(), m_CallID))
            {
                m_CallID = e.CallID.ID.ToString();
            }

            m_EventSink.CallRetrieved(e.CallEventData.DN, e.CallID.ID.ToString(), e.Cause.ToString().ToUpper(), connectedDeviceDN);
        }

        private void Device_CallCleared(object sender, CallClearedEventArgs e)
        {
            LogLocal(String.Format("[{0}] MiTaiDevice CallCleared event handler (sender, CallClearedEventArgs) called: CallID: '{1}', device DN: '{2}', Cause: '{3}', EventState: '{4}'",
                MethodBase.GetCurrentMethod().Name,
                e.CallID.ID.ToString(),
                e.CallEventData.DN,
                e.Cause.ToString(),
                e.EventState.ToString()));

            // Stale monitor handling for portal
            if (!CTIUtils.StringIsEqual(e.CallEventData.DN, DeviceDN))
            {
                m_EventSink.LogAdded(false, String.Format("[{0}] Ignore the call event from device DN {1} (not from device DN {2}).",
                    MethodBase.GetCurrentMethod().Name,
                    e.CallEventData.DN,
                    DeviceDN));

                return;
            }

            // ResetStats runs before CallEnded is raised on the sink.
            ResetStats();

            m_EventSink.CallEnded(
                e.CallEventData.DN,
                e.CallID.ID.ToString(),
                e.Cause.ToString().ToUpper(),
                e.EventState.ToString().ToUpper());
        }
    }
}
