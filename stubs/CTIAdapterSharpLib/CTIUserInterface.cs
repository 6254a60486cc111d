// Stand-in for the CTI toolkit's user-interface layer (CTIUserInterface, CTILine, CTIParty,
// CTICallLog), the state of the softphone page that an adapter drives: its lines, the parties of
// each call, the call logs and the records found for them, the agent states, the status bar, the
// reason codes and the login form. The toolkit's own library is not in the tree and no registry
// serves it. Written from the calls of 277 and 120 only (the adapter's ElderixUserInterface
// overrides these members and calls them back), and compiled into jaltaRen beside 277, whose
// classes it names. The telephony itself is the adapter's: the base's call commands keep only the
// page's side of them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using jaltaRen.Framework.Common.Logging;

namespace CTIAdapterSharpLib
{
    /// <summary>
    /// The page's model: lines by number (the first ones fixed, more made for calls while those are
    /// busy), call logs by call id, the user's parameters, and the session values that the record
    /// searches read. Commands come in as MESSAGE XML; every change goes out as the page's XML
    /// through the adapter.
    /// </summary>
    public abstract class CTIUserInterface : CTIObject
    {
        protected CTIAdapter m_Adapter;
        protected int m_nFixedLines;
        protected readonly object mSyncLocker = new object();
        protected List<CTILine> m_listLines = new List<CTILine>();
        protected List<CTICallLog> m_listCallLogs = new List<CTICallLog>();
        protected Dictionary<string, string> m_mapUserParams = new Dictionary<string, string>();
        protected Dictionary<string, string> m_mapInfoFieldLabels = new Dictionary<string, string>();
        protected CTIAgent m_CTIAgent;
        protected CTIStatic m_statusBar;
        protected CTIStatic m_progressBar;
        protected CTIIdLabelObject m_logo;
        protected CTIReasonCodeSet m_ReasonCodeSet;
        protected CTIForm m_LoginForm;
        protected CTIPreviousCalls m_PreviousCalls;
        protected CTIAppExchange m_AppExchange;
        protected string m_LastEndedCallId = string.Empty;
        /// <summary>A login that waits for the connection (made with the user's saved parameters once connected).</summary>
        protected bool m_bQueuedLogin;
        /// <summary>The record the agent clicked to dial (its id and object name) and the number clicked.</summary>
        protected string m_Id = string.Empty;
        protected string m_EntityName = string.Empty;
        protected string m_LastDN = string.Empty;
        protected bool m_bDirty;

        protected CTIUserInterface(CTIAdapter Adapter, int nFixedLines)
        {
            m_Adapter = Adapter;
            m_nFixedLines = nFixedLines;
            Extension = string.Empty;
            LastTransferredCallId = string.Empty;
            E164ReplacmentPrefix = string.Empty;
            E164LocalCountryCode = string.Empty;
            E164LongDistanceCallPrefix = string.Empty;
            E164InternationalCallPrefix = string.Empty;
            MinimumLengthLocalPhoneDigits = 7;
            MaximumLengthLocalPhoneDigits = 10;
        }

        /// <summary>The client id sent in the API call options of every session (no partner key ships).</summary>
        public static string ClientId { get; set; } = CTIConstants.BROWSER_CONNECTOR_CTI_CLIENT_KEY;

        /// <summary>Set when the last command failed; the adapter copies it out and clears it.</summary>
        public virtual bool IsError { get; set; }

        /// <summary>Whether the call centre logs the agent in by itself (read from the user's record).</summary>
        public bool AutoLogin { get; set; }
        public string CurrentUserName { get; set; }
        public string Extension { get; set; }
        public bool Connected { get; protected set; }
        public bool LoggedIn { get; protected set; }
        public bool OneStepConferenceEnabled { get; set; }
        public bool OneStepTransferEnabled { get; set; }
        public bool WrapupCodeRequired { get; set; }
        public bool NotReadyReasonRequired { get; set; }
        public Dictionary<string, string> NotReadyReasonCodes { get; set; }
        public Dictionary<string, string> WrapupReasonCodes { get; set; }
        public bool UseAsynchronousSearch { get; set; } = true;
        public string LastTransferredCallId { get; set; }
        public string LastEndedCallId
        {
            get { return m_LastEndedCallId; }
        }
        public bool IsE164SearchEnabled { get; set; }
        public string E164ReplacmentPrefix { get; set; }
        public string E164LocalCountryCode { get; set; }
        public string E164LongDistanceCallPrefix { get; set; }
        public string E164InternationalCallPrefix { get; set; }
        public int MinimumLengthLocalPhoneDigits { get; set; }
        public int MaximumLengthLocalPhoneDigits { get; set; }
        /// <summary>The number last dialled, stripped to its digits.</summary>
        public string StrippedDN { get; set; } = string.Empty;
        /// <summary>The call centre's dialling prefixes: for an outside line, long distance and international.</summary>
        public string DialOutCode { get; set; } = string.Empty;
        public string DomesticDialCode { get; set; } = string.Empty;
        public string InternationalDialCode { get; set; } = string.Empty;

        public override string Tag
        {
            get { return "CTIUserInterface"; }
        }

        /// <summary>Builds the page: agent states, status and progress bars, reason codes, the fixed lines and the login form.</summary>
        public virtual void Initialize()
        {
            m_CTIAgent = new CTIAgent();
            m_CTIAgent.Visible = false;
            m_statusBar = new CTIStatic(Key.MESSAGE);
            m_statusBar.Visible = false;
            m_progressBar = new CTIStatic(Key.LOGGING_IN);
            m_progressBar.Visible = false;
            m_logo = new CTIIdLabelObject("LOGO");
            m_logo.Visible = false;
            m_ReasonCodeSet = new CTIReasonCodeSet(Key.REASON_CODE);
            m_ReasonCodeSet.Visible = false;
            m_PreviousCalls = new CTIPreviousCalls();
            m_listLines.Clear();
            for (int i = 1; i <= m_nFixedLines; i++)
            {
                CTILine line = new CTILine(this, i, true);
                line.Visible = false;
                m_listLines.Add(line);
            }
            m_LoginForm = CreateLoginForm();
            if (m_LoginForm != null)
            {
                m_LoginForm.Visible = false;
            }
        }

        public virtual CTIForm CreateLoginForm()
        {
            return new CTIForm();
        }

        public void UIAddAgentState(string Id, int nOrder, string Label)
        {
            m_CTIAgent.AddAgentState(Id, nOrder, Label);
        }

        /// <summary>The label shown for an info field of a party.</summary>
        public void SetInfoFieldLabel(string Id, string Label)
        {
            m_mapInfoFieldLabels[Id] = Label;
        }

        public string GetInfoFieldLabel(string Id)
        {
            string label;
            return m_mapInfoFieldLabels.TryGetValue(Id, out label) ? label : string.Empty;
        }

        public void SetLogoImageUrl(string Url)
        {
            m_logo.SetAttribute("URL", Url);
            m_logo.Visible = !string.IsNullOrEmpty(Url);
        }

        /// <summary>Takes the user's parameters as read from the custom setup.</summary>
        public virtual void SetUserParametersMap(Dictionary<string, string> mapParams)
        {
            m_mapUserParams = mapParams ?? new Dictionary<string, string>();
        }

        // ---- the page's commands ----

        /// <summary>Parses a MESSAGE element (ITEM children carry the parameters) and handles it.</summary>
        public virtual void UIParseIncomingXMLMessage(string Message)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(Message);
                XmlElement root = doc.DocumentElement;
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                foreach (XmlNode node in root.SelectNodes("ITEM"))
                {
                    XmlElement item = (XmlElement)node;
                    parameters[item.GetAttribute("ID")] = item.GetAttribute("VALUE");
                }
                UIHandleMessage(root.GetAttribute("ID"), parameters);
            }
            catch (Exception e)
            {
                IsError = true;
                Logger.Log(Level.ERROR, new Token("CTIConnector"), string.Format("CTIUserInterface::UIParseIncomingXMLMessage: {0}", e.Message));
            }
        }

        /// <summary>Hands a page command to the member that does it.</summary>
        public virtual void UIHandleMessage(string message, Dictionary<string, string> parameters)
        {
            parameters = parameters ?? new Dictionary<string, string>();
            switch (message)
            {
                case "CONNECT": CTIConnect(parameters); break;
                case "EXIT": CTIDisconnect(parameters); break;
                case "LOGIN": CTILogin(parameters); break;
                case "LOGOUT": CTILogout(parameters); break;
                case "UPDATE_SID": UIUpdateSid(parameters); break;
                case "UPDATE_XML": UIRefresh(); break;
                case "AGENT_STATE": QueueCTIChangeAgentState(parameters); break;
                case "DIAL":
                    SanitizeDN(parameters);
                    CallInitiate(parameters);
                    break;
                case "CLICK_TO_DIAL":
                    SanitizeDN(parameters);
                    CallClickToDial(parameters);
                    break;
                case "ANSWER": CallAnswer(parameters); break;
                case "HANGUP": CallRelease(parameters); break;
                case "HOLD": CallHold(parameters); break;
                case "RETRIEVE": CallRetrieve(parameters); break;
                case "ALTERNATE": CallAlternate(parameters); break;
                case "INITIATE_TRANSFER":
                    SanitizeDN(parameters);
                    CallInitiateTransfer(parameters);
                    break;
                case "INITIATE_CONFERENCE":
                    SanitizeDN(parameters);
                    CallInitiateConference(parameters);
                    break;
                case "ONE_STEP_TRANSFER":
                    SanitizeDN(parameters);
                    CallOneStepTransfer(parameters);
                    break;
                case "ONE_STEP_CONFERENCE":
                    SanitizeDN(parameters);
                    CallOneStepConference(parameters);
                    break;
                case "COMPLETE_TRANSFER": CallCompleteTransfer(parameters); break;
                case "COMPLETE_CONFERENCE": CallCompleteConference(parameters); break;
                case "SHOW_DIALPAD": UIShowDialpad(LineOf(parameters), 0, true); break;
                case "HIDE_DIALPAD": UIHideDialpad(LineOf(parameters), 0, true); break;
                case "UPDATE_COMMENTS": CallUpdateComments(parameters); break;
                case "UPDATE_SUBJECT": CallUpdateSubject(parameters); break;
                case "SELECT_LOG_OBJECT": CallSelectLogObject(parameters); break;
                case "EDIT_CALL_LOG": UIEditCallLog(parameters); break;
                case "SAVE_CALL_LOG": UISaveCallLog(parameters); break;
                case "CANCEL_EDIT_CALL_LOG": UICancelEditCallLog(parameters); break;
                case "SET_WRAPUP_CODE": CallSetWrapupCode(parameters); break;
                case "SAVE_WRAPUP": CallSaveWrapup(); break;
            }
        }

        static int LineOf(Dictionary<string, string> parameters)
        {
            string value;
            return parameters.TryGetValue(Key.LINE_NUMBER, out value) ? CTIUtils.ToInt32(value) : 1;
        }

        /// <summary>Keeps the call centre's settings; the adapter reads its own from them.</summary>
        public virtual void CTIConnect(Dictionary<string, string> parameters)
        {
            string value;
            if (parameters.TryGetValue("/reqDialingOptions/reqOutsidePrefix", out value))
            {
                DialOutCode = value ?? string.Empty;
            }
            if (parameters.TryGetValue("/reqDialingOptions/reqLongDistPrefix", out value))
            {
                DomesticDialCode = value ?? string.Empty;
            }
            if (parameters.TryGetValue("/reqDialingOptions/reqInternationalPrefix", out value))
            {
                InternationalDialCode = value ?? string.Empty;
            }
            UIHideStatusBar();
        }

        public virtual void CTIDisconnect(Dictionary<string, string> parameters)
        {
            OnCTIConnectionClosed();
        }

        public virtual void CTILogin(Dictionary<string, string> parameters)
        {
        }

        public virtual void CTILogout(Dictionary<string, string> parameters)
        {
            OnAgentStateChange(AgentState.LOGOUT);
        }

        /// <summary>The agent picked a state: a not-ready or logout state waits for its reason code when one is required.</summary>
        public virtual void CTIChangeAgentState(Dictionary<string, string> parameters)
        {
        }

        public virtual void QueueCTIChangeAgentState(Dictionary<string, string> parameters)
        {
            CTIChangeAgentState(parameters);
        }

        /// <summary>Keeps only the dialable characters of the number to dial.</summary>
        public virtual void SanitizeDN(Dictionary<string, string> parameters)
        {
            string dn;
            if (parameters.TryGetValue(Key.DN, out dn) && dn != null)
            {
                parameters[Key.DN] = new string(dn.Where(c => char.IsDigit(c) || c == '*' || c == '#' || c == '+').ToArray());
            }
        }

        // The call commands: the adapter places them with its phone system and reports back
        // through the On* members; the page's side starts here.
        public virtual void CallInitiate(Dictionary<string, string> parameters)
        {
            UIHideStatusBar();
        }

        /// <summary>A number clicked on a record: the record is kept, so the call's log is filed under it.</summary>
        public virtual void CallClickToDial(Dictionary<string, string> parameters)
        {
            string value;
            m_Id = parameters.TryGetValue(Key.ID, out value) ? value : string.Empty;
            m_EntityName = parameters.TryGetValue("ENTITY_NAME", out value) ? value : string.Empty;
            m_LastDN = parameters.TryGetValue(Key.DN, out value) ? value : string.Empty;
            CallInitiate(parameters);
        }

        public virtual void CallRelease(Dictionary<string, string> parameters) { }
        public virtual void CallAnswer(Dictionary<string, string> parameters) { }
        public virtual void CallHold(Dictionary<string, string> parameters) { }
        public virtual void CallAlternate(Dictionary<string, string> parameters) { }
        public virtual void CallRetrieve(Dictionary<string, string> parameters) { }
        public virtual void CallInitiateTransfer(Dictionary<string, string> parameters) { }
        public virtual void CallInitiateConference(Dictionary<string, string> parameters) { }
        public virtual void CallOneStepTransfer(Dictionary<string, string> parameters) { }
        public virtual void CallOneStepConference(Dictionary<string, string> parameters) { }
        public virtual void CallCompleteTransfer(Dictionary<string, string> parameters) { }
        public virtual void CallCompleteConference(Dictionary<string, string> parameters) { }

        /// <summary>The wrap-up code picked on the page becomes the reason code set's selection.</summary>
        public virtual void CallSetWrapupCode(Dictionary<string, string> parameters)
        {
            string code;
            if (m_ReasonCodeSet != null && parameters.TryGetValue(Key.REASON_CODE, out code))
            {
                m_ReasonCodeSet.SelectedReasonCode = code;
            }
        }

        /// <summary>Wrap-up is over: the reason codes go away.</summary>
        public virtual void CallSaveWrapup()
        {
            if (m_ReasonCodeSet != null)
            {
                m_ReasonCodeSet.Visible = false;
            }
            UIRefresh();
        }

        public virtual void CallUpdateComments(Dictionary<string, string> parameters)
        {
            CTICallLog log = LogOf(parameters);
            string comments;
            if (log != null && parameters.TryGetValue(Key.COMMENTS, out comments))
            {
                log.Comments = comments;
                log.Dirty = true;
            }
        }

        public virtual void CallUpdateSubject(Dictionary<string, string> parameters)
        {
            CTICallLog log = LogOf(parameters);
            string subject;
            if (log != null && parameters.TryGetValue("SUBJECT", out subject))
            {
                log.Label = subject;
                log.Dirty = true;
            }
        }

        CTICallLog LogOf(Dictionary<string, string> parameters)
        {
            string id;
            return parameters.TryGetValue(Key.CALL_OBJECT_ID, out id) ? GetCallLogForCallId(id) : null;
        }

        /// <summary>Files the call's log under the record the agent picked.</summary>
        public virtual void CallSelectLogObject(Dictionary<string, string> parameters)
        {
            CTICallLog log = LogOf(parameters);
            string id, selected;
            if (log != null && parameters.TryGetValue(Key.ID, out id))
            {
                log.SelectObject(id, !parameters.TryGetValue(Key.SELECTED, out selected) || CTIUtils.ToBoolean(selected));
                UIRefresh();
            }
        }

        public virtual void CallAttachSingleItem(string sCallObjectId, string sKey, string sValue)
        {
            CTILine line = GetLineByCallId(sCallObjectId);
            if (line != null)
            {
                line.Payload[sKey] = sValue;
            }
        }

        public virtual void CallAttachData(string sCallObjectId, Dictionary<string, string> mapAttachedData)
        {
            foreach (KeyValuePair<string, string> pair in mapAttachedData)
            {
                CallAttachSingleItem(sCallObjectId, pair.Key, pair.Value);
            }
        }

        public virtual void CallUnattachData(string sCallObjectId, string sKey)
        {
            CTILine line = GetLineByCallId(sCallObjectId);
            if (line != null)
            {
                line.Payload.Remove(sKey);
            }
        }

        /// <summary>The page's new session: the record searches use its instance and session id.</summary>
        public virtual void UIUpdateSid(Dictionary<string, string> parameters)
        {
            string instance, sid;
            parameters.TryGetValue("instance", out instance);
            parameters.TryGetValue("sessionId", out sid);
            if (!string.IsNullOrEmpty(sid))
            {
                GetAppExchange().UpdateSid(instance, sid);
            }
        }

        public virtual CTIAppExchange GetAppExchange()
        {
            if (m_AppExchange == null)
            {
                m_AppExchange = new CTIAppExchange(this);
            }
            return m_AppExchange;
        }

        // ---- what the adapter reports ----

        public virtual void OnCTIConnection()
        {
            Connected = true;
            if (m_bQueuedLogin)
            {
                m_bQueuedLogin = false;
                CTILogin(m_mapUserParams);
            }
            if (m_LoginForm != null && !LoggedIn)
            {
                m_LoginForm.Visible = true;
            }
            UIRefresh();
        }

        public virtual void OnCTIConnectionFailed(string sErrorMessage = "")
        {
            Connected = false;
            UIShowStatusBar(true, Key.CONNECTION_FAILED, sErrorMessage);
        }

        public virtual void OnCTIConnectionClosed()
        {
            Connected = false;
            LoggedIn = false;
            UIRefresh();
        }

        /// <summary>The agent's state: logged in unless LOGOUT; the login form shows while logged out.</summary>
        public virtual void OnAgentStateChange(string sAgentState)
        {
            LoggedIn = !CTIUtils.StringIsEqual(sAgentState, AgentState.LOGOUT);
            if (m_progressBar != null)
            {
                m_progressBar.Visible = false;
            }
            if (m_CTIAgent != null)
            {
                try
                {
                    m_CTIAgent.SetAgentState(sAgentState);
                }
                catch (KeyNotFoundException)
                {
                    // a state of the adapter's own that the page doesn't offer yet
                    m_CTIAgent.AddAgentState(sAgentState, 0);
                    m_CTIAgent.SetAgentState(sAgentState);
                }
                m_CTIAgent.Visible = LoggedIn;
            }
            if (m_LoginForm != null)
            {
                m_LoginForm.Visible = !LoggedIn && Connected;
            }
            foreach (CTILine line in m_listLines.Where(l => l.Fixed))
            {
                line.Visible = LoggedIn;
            }
            UIRefresh();
        }

        public virtual string GetCurrentAgentState()
        {
            return m_CTIAgent == null ? string.Empty : m_CTIAgent.GetAgentState();
        }

        /// <summary>Busy and wrap-up are states of an agent on a call.</summary>
        public virtual bool CTIIsOccupiedAgentState(string sAgentState)
        {
            return CTIUtils.StringIsEqual(sAgentState, AgentState.BUSY) || CTIUtils.StringIsEqual(sAgentState, AgentState.WRAPUP);
        }

        public virtual void OnAgentStateEnablementChange(List<string> listEnabledAgentStates, string sAgentState)
        {
            m_CTIAgent.EnableAgentStates(listEnabledAgentStates);
        }

        /// <summary>The buttons enabled on every fixed line.</summary>
        public virtual void OnButtonEnablementChange(List<int> listEnabledButtons, bool bSendUpdatedXML = true)
        {
            foreach (CTILine line in m_listLines.Where(l => l.Fixed))
            {
                line.EnableButtons(listEnabledButtons);
            }
            if (bSendUpdatedXML)
            {
                UIRefresh();
            }
        }

        public virtual void OnButtonEnablementChange(int nLine, List<int> listEnabledButtons, bool bSendUpdatedXML = true)
        {
            CTILine line = GetLine(nLine);
            if (line != null)
            {
                line.EnableButtons(listEnabledButtons);
            }
            if (bSendUpdatedXML)
            {
                UIRefresh();
            }
        }

        public virtual void OnCallEstablished(string sCallObjectId)
        {
            SetLineState(sCallObjectId, CTILine.ON_CALL);
        }

        public virtual void OnCallHeld(string sCallObjectId)
        {
            SetLineState(sCallObjectId, CTILine.ON_HOLD);
        }

        public virtual void OnCallRetrieved(string sCallObjectId)
        {
            SetLineState(sCallObjectId, CTILine.ON_CALL);
        }

        void SetLineState(string sCallObjectId, int nState)
        {
            CTILine line = GetLineByCallId(sCallObjectId);
            if (line != null)
            {
                line.State = nState;
                line.Visible = true;
            }
            UIRefresh();
        }

        /// <summary>The agent handed the call on: it ends here, and its log waits for the agent.</summary>
        public virtual void OnCallTransferred(string sCallObjectId)
        {
            LastTransferredCallId = sCallObjectId;
            OnCallEnd(sCallObjectId, true);
        }

        /// <summary>The consultation joined the call: the other parties move to its line.</summary>
        public virtual void OnCallConferenced(string sCallObjectId, List<string> listParties)
        {
            CTILine line = GetLineByCallId(sCallObjectId);
            if (line != null && listParties != null)
            {
                foreach (string ani in listParties.Where(a => line.GetPartyByANI(a) == null))
                {
                    line.AddParty(CreateParty(ani));
                }
                line.State = CTILine.ON_CALL;
            }
            UIRefresh();
        }

        public virtual void OnCallPartyDropped(string sCallObjectId, string sANI)
        {
            CTILine line = GetLineByCallId(sCallObjectId);
            if (line != null)
            {
                line.RemoveParty(sANI);
            }
            UIRefresh();
        }

        /// <summary>A call could not be placed: the line (or the page) shows why.</summary>
        public virtual void OnCallAttemptFailed(string sErrorMessageId, string sErrorMessage, string sCallObjectId = "", int nLine = 0)
        {
            CTILine line = nLine > 0 ? GetLine(nLine) : GetLineByCallId(sCallObjectId);
            if (line != null)
            {
                line.ShowLineStatusBar(true, sErrorMessageId, sErrorMessage);
            }
            else
            {
                UIShowStatusBar(true, sErrorMessageId, sErrorMessage);
            }
            UIRefresh();
        }

        /// <summary>
        /// The call is over: its line is cleared (a virtual one goes), and its log, with the custom
        /// fields given, either moves to the previous calls or stays for the agent to finish.
        /// </summary>
        public virtual void OnCallEnd(string sCallObjectId, bool bMoveCallLogToPrevious, Dictionary<string, string> mapCustomFields)
        {
            lock (mSyncLocker)
            {
                CTILine line = GetLineByCallId(sCallObjectId);
                if (line != null)
                {
                    if (line.Fixed)
                    {
                        line.Reset();
                    }
                    else
                    {
                        DestroyVirtualLine(line);
                    }
                }
                CTICallLog log = GetCallLogForCallId(sCallObjectId);
                if (log != null)
                {
                    if (mapCustomFields != null)
                    {
                        foreach (KeyValuePair<string, string> pair in mapCustomFields)
                        {
                            log.CallLogData[pair.Key] = pair.Value;
                        }
                    }
                    if (bMoveCallLogToPrevious)
                    {
                        UIMoveCallLogToPreviousCalls(log);
                    }
                }
                m_LastEndedCallId = sCallObjectId;
            }
            UIRefresh();
        }

        public virtual void OnCallEnd(string sCallObjectId, bool bMoveCallLogToPrevious = true)
        {
            OnCallEnd(sCallObjectId, bMoveCallLogToPrevious, null);
        }

        // ---- lines, parties and call logs ----

        public virtual CTILine GetLine(int nLineNumber)
        {
            return m_listLines.FirstOrDefault(line => line.LineNumber == nLineNumber);
        }

        public virtual CTILine GetLineByCallId(string CallObjectId)
        {
            return m_listLines.FirstOrDefault(line => !string.IsNullOrEmpty(line.CallObjectId) && line.CallObjectId == CallObjectId);
        }

        public virtual CTICallLog GetCallLogForCallId(string CallObjectId)
        {
            return m_listCallLogs.FirstOrDefault(log => log.CallObjectId == CallObjectId);
        }

        public int GetNumberOfLines()
        {
            return m_listLines.Count;
        }

        public int GetNumberOfFixedLines()
        {
            return m_nFixedLines;
        }

        /// <summary>The first fixed line with no call on it.</summary>
        public CTILine GetNextAvailableFixedLine()
        {
            for (int i = 1; i <= m_nFixedLines; i++)
            {
                CTILine line = GetLine(i);
                if (line != null && line.GetNumberOfParties() == 0 && string.IsNullOrEmpty(line.CallObjectId))
                {
                    return line;
                }
            }
            return null;
        }

        /// <summary>A line of its own for a call that comes while the fixed lines are busy.</summary>
        public CTILine CreateVirtualLine(string sCallObjectId)
        {
            int number = m_listLines.Count == 0 ? 1 : m_listLines.Max(l => l.LineNumber) + 1;
            CTILine line = new CTILine(this, number, false);
            line.CallObjectId = sCallObjectId;
            m_listLines.Add(line);
            return line;
        }

        public virtual void DestroyVirtualLine(CTILine Line)
        {
            if (Line != null && !Line.Fixed)
            {
                m_listLines.Remove(Line);
            }
        }

        public void SetAllowDialpadForAllLines(bool bAllow)
        {
            foreach (CTILine line in m_listLines)
            {
                line.AllowDialpad = bAllow;
            }
        }

        /// <summary>Shows or hides the agent states, the lines, the reason codes and the call logs.</summary>
        public void SetChildrenVisible(bool bAgent, bool bLines, bool bReasonCodes, bool bCallLogs)
        {
            if (m_CTIAgent != null)
            {
                m_CTIAgent.Visible = bAgent;
            }
            foreach (CTILine line in m_listLines)
            {
                line.Visible = bLines;
            }
            if (m_ReasonCodeSet != null)
            {
                m_ReasonCodeSet.Visible = bReasonCodes;
            }
            foreach (CTICallLog log in m_listCallLogs)
            {
                log.Visible = bCallLogs;
            }
        }

        protected virtual CTIParty CreateParty(string sANI, int nPartyType = 0)
        {
            CTIParty party = new CTIParty(sANI);
            party.PartyType = nPartyType;
            return party;
        }

        /// <summary>A call log for the call, shown under the page's lines.</summary>
        protected virtual CTICallLog CreateCallLog(int nLineNumber, string sCallObjectId, int nCallType)
        {
            CTICallLog log = GetCallLogForCallId(sCallObjectId);
            if (log == null)
            {
                log = new CTICallLog(sCallObjectId, nCallType);
                log.SetAttribute(Key.LINE_NUMBER, nLineNumber);
                m_listCallLogs.Add(log);
            }
            return log;
        }

        protected virtual void DestroyParties()
        {
            foreach (CTILine line in m_listLines)
            {
                line.Reset();
            }
        }

        /// <summary>Drops the calls: virtual lines, parties and current call logs.</summary>
        public virtual void DestroyChildren()
        {
            lock (mSyncLocker)
            {
                m_listLines.RemoveAll(l => !l.Fixed);
                DestroyParties();
                m_listCallLogs.Clear();
            }
        }

        public virtual void UIMoveCallLogToPreviousCalls(CTICallLog Log, bool bRemoveFromCurrentList = true)
        {
            if (Log == null)
            {
                return;
            }
            m_PreviousCalls?.Add(Log);
            if (bRemoveFromCurrentList)
            {
                m_listCallLogs.Remove(Log);
            }
        }

        public virtual void UIMakePreviousCallLogCurrent(CTICallLog Log)
        {
            if (Log != null && !m_listCallLogs.Contains(Log))
            {
                m_PreviousCalls?.Remove(Log);
                m_listCallLogs.Add(Log);
            }
        }

        /// <summary>The agent opens a previous call's log to change it.</summary>
        public virtual void UIEditCallLog(Dictionary<string, string> parameters)
        {
            string id;
            if (m_PreviousCalls != null && parameters.TryGetValue(Key.CALL_OBJECT_ID, out id))
            {
                UIMakePreviousCallLogCurrent(m_PreviousCalls.Find(id));
                UIRefresh();
            }
        }

        /// <summary>Saves the log through the record store.</summary>
        public virtual void UISaveCallLog(Dictionary<string, string> parameters)
        {
            CTICallLog log = LogOf(parameters);
            if (log != null)
            {
                GetAppExchange().UpsertCallLog(log);
                UIMoveCallLogToPreviousCalls(log);
                UIRefresh();
            }
        }

        public virtual void UICancelEditCallLog(Dictionary<string, string> parameters)
        {
            CTICallLog log = LogOf(parameters);
            if (log != null)
            {
                UIMoveCallLogToPreviousCalls(log);
                UIRefresh();
            }
        }

        /// <summary>A saved call log gets the id that the save gave it, and is clean again.</summary>
        public virtual void UIUpdateSavedCallLog(string CallObjectId, string Id)
        {
            CTICallLog log = GetCallLogForCallId(CallObjectId) ?? m_PreviousCalls?.Find(CallObjectId);
            if (log != null)
            {
                log.Id = Id;
                log.Dirty = false;
                UIRefresh();
            }
        }

        // ---- status bar, progress bar, dial pad, reason codes ----

        public virtual void UIShowStatusBar(bool bError, string sId, string sLabel, int messageDisplayTimeInMilliseconds = 0)
        {
            m_statusBar.Id = sId;
            m_statusBar.Label = sLabel;
            m_statusBar.Error = bError;
            m_statusBar.MessageDelay = messageDisplayTimeInMilliseconds;
            m_statusBar.Visible = true;
        }

        public virtual void UIHideStatusBar()
        {
            if (m_statusBar != null)
            {
                m_statusBar.Visible = false;
            }
        }

        public void UIShowProgressBar(string sId, string sLabel)
        {
            m_progressBar.Id = sId;
            m_progressBar.Label = sLabel;
            m_progressBar.Visible = true;
        }

        public virtual void UIShowDialpad(int nLineNumber, int nDialpadType, bool bUpdateXML)
        {
            CTILine line = GetLine(nLineNumber);
            if (line != null)
            {
                line.ShowDialpad(nDialpadType);
            }
            if (bUpdateXML)
            {
                UIRefresh();
            }
        }

        public virtual void UIHideDialpad(int nLineNumber, int nDialpadType, bool bUpdateXML)
        {
            CTILine line = GetLine(nLineNumber);
            if (line != null)
            {
                line.HideDialpad();
            }
            if (bUpdateXML)
            {
                UIRefresh();
            }
        }

        /// <summary>Shows the codes to pick from, for the reason named.</summary>
        public virtual void UIShowReasonCodes(Dictionary<string, string> mapReasonCodes, string sReasonCodeId)
        {
            m_ReasonCodeSet.Id = sReasonCodeId;
            m_ReasonCodeSet.SetReasonCodes(mapReasonCodes ?? new Dictionary<string, string>());
            m_ReasonCodeSet.SelectedReasonCode = string.Empty;
            m_ReasonCodeSet.Visible = true;
            UIRefresh();
        }

        public virtual void UIShowNotReadyReasonCodes()
        {
            UIShowReasonCodes(NotReadyReasonCodes, Key.REASON_CODE_NOT_READY);
        }

        public virtual void UIShowLogoutReasonCodes()
        {
            UIShowReasonCodes(NotReadyReasonCodes, "REASON_CODE_LOGOUT");
        }

        /// <summary>Sends the page's XML through the adapter.</summary>
        public virtual void UIRefresh()
        {
            m_bDirty = true;
            if (m_Adapter == null)
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(SerializeToXML(doc));
            m_Adapter.SendUIRefreshEvent(doc.OuterXml);
        }

        public override XmlDocumentFragment SerializeToXML(XmlDocument XMLDoc)
        {
            XmlDocumentFragment fragment = XMLDoc.CreateDocumentFragment();
            XmlElement element = XMLDoc.CreateElement(Tag);
            AddAttributesToElement(XMLDoc, element);
            AddChildIfVisible(XMLDoc, element, m_statusBar);
            AddChildIfVisible(XMLDoc, element, m_CTIAgent);
            AddChildIfVisible(XMLDoc, element, m_LoginForm);
            foreach (CTILine line in m_listLines)
            {
                AddChildIfVisible(XMLDoc, element, line);
            }
            foreach (CTICallLog log in m_listCallLogs)
            {
                AddChildIfVisible(XMLDoc, element, log);
            }
            fragment.AppendChild(element);
            return fragment;
        }
    }

    /// <summary>The logs of the calls that ended, newest first.</summary>
    public class CTIPreviousCalls : CTIObject
    {
        protected List<CTICallLog> m_listCallLogs = new List<CTICallLog>();

        public override string Tag
        {
            get { return "CTIPreviousCalls"; }
        }

        public void Add(CTICallLog Log)
        {
            m_listCallLogs.Remove(Log);
            m_listCallLogs.Insert(0, Log);
        }

        public void Remove(CTICallLog Log)
        {
            m_listCallLogs.Remove(Log);
        }

        public CTICallLog Find(string CallObjectId)
        {
            return m_listCallLogs.FirstOrDefault(log => log.CallObjectId == CallObjectId);
        }

        public override XmlDocumentFragment SerializeToXML(XmlDocument XMLDoc)
        {
            XmlDocumentFragment fragment = XMLDoc.CreateDocumentFragment();
            if (Visible && m_listCallLogs.Count > 0)
            {
                XmlElement element = XMLDoc.CreateElement(Tag);
                foreach (CTICallLog log in m_listCallLogs)
                {
                    AddChildIfVisible(XMLDoc, element, log);
                }
                fragment.AppendChild(element);
            }
            return fragment;
        }
    }

    /// <summary>
    /// One line of the softphone: its number, whether it is one of the fixed lines, the call on it
    /// (state, type, attached data) and the parties of that call, its buttons and its cookies
    /// (marks the adapter leaves on a line while a transfer or consultation is under way).
    /// </summary>
    public class CTILine : CTIObject
    {
        // line states
        public const int OPEN = 0;
        public const int RINGING = 1;
        public const int ON_CALL = 2;
        public const int DIALING = 3;
        public const int ON_HOLD = 4;
        public const int PENDING_HANGUP_ACKNOWLEDGENT = 5;

        // call types: 1 and 2 as the searches read them (internal, outbound), inbound 0
        public const int EXTERNAL = 0;
        public const int INTERNAL_PBX = 1;
        public const int OUTBOUND = 2;
        public const int AGENTCALL = 3;

        protected CTIUserInterface m_UI;
        protected List<CTIParty> m_listParties = new List<CTIParty>();
        protected Dictionary<int, CTIButton> m_mapButtons = new Dictionary<int, CTIButton>();
        protected Dictionary<string, string> m_mapCookies = new Dictionary<string, string>();
        protected CTIStatic m_statusBar;
        int m_nState;

        public CTILine(int nLineNumber)
            : this(null, nLineNumber, true)
        {
        }

        public CTILine(CTIUserInterface UI, int nLineNumber, bool bFixed)
        {
            m_UI = UI;
            LineNumber = nLineNumber;
            Fixed = bFixed;
            Payload = new Dictionary<string, string>();
            AllowDialpad = true;
        }

        public static string GetStringFromState(int nState)
        {
            switch (nState)
            {
                case OPEN: return "OPEN";
                case RINGING: return "RINGING";
                case ON_CALL: return "ON_CALL";
                case DIALING: return "DIALING";
                case ON_HOLD: return "ON_HOLD";
                case PENDING_HANGUP_ACKNOWLEDGENT: return "PENDING_HANGUP_ACKNOWLEDGENT";
                default: return nState.ToString();
            }
        }

        public int LineNumber
        {
            get { return int.Parse(GetAttribute(Key.LINE_NUMBER)); }
            set { SetAttribute(Key.LINE_NUMBER, value); }
        }

        public string CallObjectId
        {
            get { return GetAttribute(Key.CALL_OBJECT_ID) ?? string.Empty; }
            set { SetAttribute(Key.CALL_OBJECT_ID, value); }
        }

        public bool Fixed { get; set; }

        public int State
        {
            get { return m_nState; }
            set
            {
                m_nState = value;
                SetAttribute("STATE", GetStringFromState(value));
            }
        }

        public int CallType { get; set; }
        public int NumCallsWaiting { get; set; }
        public Dictionary<string, string> Payload { get; set; }

        public bool AllowDialpad
        {
            get { return GetAttribute("ALLOW_DIALPAD") != Key.FALSE; }
            set { SetAttribute("ALLOW_DIALPAD", value); }
        }

        public override string Tag
        {
            get { return "CTILine"; }
        }

        public virtual CTIParty GetPartyByANI(string ANI)
        {
            return m_listParties.FirstOrDefault(party => party.ANI == ANI);
        }

        public int GetNumberOfParties()
        {
            return m_listParties.Count;
        }

        public CTIParty GetParty(int nIndex)
        {
            return nIndex >= 0 && nIndex < m_listParties.Count ? m_listParties[nIndex] : null;
        }

        public CTIParty GetFirstParty()
        {
            return GetParty(0);
        }

        /// <summary>Adds a party at the end, or at the index given.</summary>
        public void AddParty(CTIParty Party, int nIndex = -1)
        {
            if (nIndex < 0 || nIndex > m_listParties.Count)
            {
                m_listParties.Add(Party);
            }
            else
            {
                m_listParties.Insert(nIndex, Party);
            }
            Visible = true;
        }

        public void RemoveAllParties()
        {
            m_listParties.Clear();
        }

        /// <summary>The call's time on the line starts now (the page counts it up).</summary>
        public void StartCallDurationTimer()
        {
            SetAttribute("CALL_START", DateTime.UtcNow.ToString("o"));
        }

        public void RemoveParty(string ANI)
        {
            m_listParties.RemoveAll(party => party.ANI == ANI);
        }

        /// <summary>Clears the call from the line: parties, cookies, attached data, buttons and status.</summary>
        public void Reset()
        {
            m_listParties.Clear();
            m_mapCookies.Clear();
            m_mapButtons.Clear();
            Payload = new Dictionary<string, string>();
            RemoveAttribute(Key.CALL_OBJECT_ID);
            RemoveAttribute("CALL_START");
            State = OPEN;
            CallType = EXTERNAL;
            NumCallsWaiting = 0;
            HideLineStatusBar();
            HideDialpad();
        }

        public void SetLineCookie(string Key, string Value)
        {
            m_mapCookies[Key] = Value;
        }

        public bool HasLineCookie(string Key)
        {
            return m_mapCookies.ContainsKey(Key);
        }

        public void ClearLineCookie(string Key)
        {
            m_mapCookies.Remove(Key);
        }

        /// <summary>A button of the adapter's own kind for this line (its id is the button type).</summary>
        public void AddButton(int nButtonType, CTIButton Button)
        {
            Button.SetAttribute(Key.ID, nButtonType);
            m_mapButtons[nButtonType] = Button;
        }

        /// <summary>Only the listed buttons are shown; a standard one is made when first listed.</summary>
        public void EnableButtons(List<int> listEnabledButtons)
        {
            foreach (int id in listEnabledButtons.Where(id => !m_mapButtons.ContainsKey(id)))
            {
                m_mapButtons[id] = new CTIButton(id.ToString(), string.Empty);
            }
            foreach (KeyValuePair<int, CTIButton> pair in m_mapButtons)
            {
                pair.Value.Visible = listEnabledButtons.Contains(pair.Key);
            }
        }

        public void ShowDialpad(int nDialpadType)
        {
            if (AllowDialpad)
            {
                SetAttribute("DIALPAD", nDialpadType);
            }
        }

        public void HideDialpad()
        {
            RemoveAttribute("DIALPAD");
        }

        /// <summary>Shows a status message on the line.</summary>
        public virtual void ShowLineStatusBar(bool bError, string MessageKey, string Label = "")
        {
            m_statusBar = new CTIStatic(MessageKey, Label);
            m_statusBar.Error = bError;
        }

        public void HideLineStatusBar()
        {
            m_statusBar = null;
        }

        public override XmlDocumentFragment SerializeToXML(XmlDocument XMLDoc)
        {
            XmlDocumentFragment fragment = XMLDoc.CreateDocumentFragment();
            if (Visible)
            {
                XmlElement element = XMLDoc.CreateElement(Tag);
                AddAttributesToElement(XMLDoc, element);
                AddChildIfVisible(XMLDoc, element, m_statusBar);
                foreach (CTIButton button in m_mapButtons.Values)
                {
                    AddChildIfVisible(XMLDoc, element, button);
                }
                foreach (CTIParty party in m_listParties)
                {
                    AddChildIfVisible(XMLDoc, element, party);
                }
                fragment.AppendChild(element);
            }
            return fragment;
        }
    }

    /// <summary>One party of a call, by its number, with its info fields and the records found for it.</summary>
    public class CTIParty : CTIObject
    {
        protected List<CTIRelatedObjectSet> m_listRelatedObjectSets = new List<CTIRelatedObjectSet>();
        protected List<CTIInfoField> m_listInfoFields = new List<CTIInfoField>();

        public CTIParty(string ANI)
        {
            this.ANI = ANI;
        }

        public string ANI
        {
            get { return GetAttribute(Key.ANI); }
            set { SetAttribute(Key.ANI, value); }
        }

        /// <summary>0 the caller; 2 who transferred the call, 3 who conferenced it in.</summary>
        public int PartyType
        {
            get { return CTIUtils.ToInt32(GetAttribute("TYPE") ?? "0"); }
            set { SetAttribute("TYPE", value); }
        }

        public override string Tag
        {
            get { return "CTIParty"; }
        }

        public string GetInfoFieldValue(string Id)
        {
            CTIInfoField field = m_listInfoFields.FirstOrDefault(f => f.Id == Id);
            return field == null ? string.Empty : field.Value ?? string.Empty;
        }

        public void ClearInfoFields()
        {
            m_listInfoFields.Clear();
        }

        public void AddInfoField(CTIInfoField Field)
        {
            m_listInfoFields.RemoveAll(f => f.Id == Field.Id);
            m_listInfoFields.Add(Field);
        }

        /// <summary>The call's info fields that the layout shows, in the layout's order.</summary>
        public void SetInfoFields(Dictionary<string, string> mapInfoFields, List<string> listInfoFieldsToDisplay)
        {
            IEnumerable<string> ids = listInfoFieldsToDisplay ?? mapInfoFields.Keys.ToList();
            foreach (string id in ids.Where(mapInfoFields.ContainsKey))
            {
                CTIInfoField field = new CTIInfoField(id);
                field.Value = mapInfoFields[id];
                AddInfoField(field);
            }
        }

        public virtual void AddRelatedObjectSets(List<CTIRelatedObjectSet> listRelatedObjectSets)
        {
            m_listRelatedObjectSets.AddRange(listRelatedObjectSets);
        }

        /// <summary>The search found nothing: the party shows an empty set saying so.</summary>
        public virtual void AddNoRelatedObjectSet()
        {
            m_listRelatedObjectSets.Add(new CTIRelatedObjectSet(Key.NO_RESULTS_FOUND, string.Empty, string.Empty));
        }

        public override XmlDocumentFragment SerializeToXML(XmlDocument XMLDoc)
        {
            XmlDocumentFragment fragment = XMLDoc.CreateDocumentFragment();
            if (Visible)
            {
                XmlElement element = XMLDoc.CreateElement(Tag);
                AddAttributesToElement(XMLDoc, element);
                foreach (CTIInfoField field in m_listInfoFields)
                {
                    AddChildIfVisible(XMLDoc, element, field);
                }
                foreach (CTIRelatedObjectSet set in m_listRelatedObjectSets)
                {
                    AddChildIfVisible(XMLDoc, element, set);
                }
                fragment.AppendChild(element);
            }
            return fragment;
        }
    }

    /// <summary>One info field of a party (ANI, DNIS, a queue's name ...): id, label and value.</summary>
    public class CTIInfoField : CTIValueObject
    {
        public CTIInfoField(string Id, string Label = "")
            : base(Id, Label)
        {
        }

        public override string Tag
        {
            get { return "CTIInfoField"; }
        }
    }
}
