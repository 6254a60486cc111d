/*
 * Translates events from the ObveRa engine into updates on an ElderixUserInterface, and passes the
 * agent's own commands (answer, hold, transfer, conference, codes, logout) back to that engine.
 * The call events (received, established, held, retrieved, delivered, conferenced, dropped,
 * failed, ended) first check the device and, in most handlers, the UI's WRAPUP state. They then
 * change the call lines, line cookies and agent state, and rebuild each line's button set through
 * SetButtonEnablement from the line state and a flag bitmask. Several flags are shared across
 * events: connection, ACD login, DND, call-just-ended, call-failed and
 * established-before-received. So are the caller data of the current call, which CallEnded clears.
 * While call control is down, NOT_AVAILABLE state and reason are buffered and replayed on
 * reconnect. The constructor must be followed by Initialize, which creates the engine that every
 * forwarding method and GetAgentId rely on.
 */
using CTIAdapterSharpLib;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using static ObveRa.ElderixConstants;
using AgentState = CTIAdapterSharpLib.AgentState;
using Key = CTIAdapterSharpLib.Key;

namespace ObveRa
{
    /// <summary>
    /// Receives the events of the adapter engine and drives the user interface.
    /// </summary>
    public class ElderixEventSink
    {
        /// <summary>
        /// Bit flags OR-ed together and passed to CTIUtils.PlaySound. CallReceived combines async,
        /// no-default, loop and filename to start a looping ring. CallEstablished plays a single
        /// pickup sound without the loop bit. CallEnded and CallConferenced pass a null sound with
        /// SND_PURGE to stop whatever is playing.
        /// </summary>
        private const uint SND_ASYNC = 0x0001;
        private const uint SND_NODEFAULT = 0x0002;
        private const uint SND_LOOP = 0x0008;
        private const uint SND_PURGE = 0x0040;
        private const uint SND_FILENAME = 0x00020000;
        /// <summary>
        /// Compared with the sEventState argument of AgentStateChanged: the DND value sets
        /// m_bIsInDND. The wrap-up value chooses WRAPUP over NOT_READY, both live and when the
        /// buffered state is replayed after a call-control reconnect.
        /// </summary>
        private const string EVENT_STATE_DND = "9";
        private const string EVENT_STATE_WRAPUP = "10";
        /// <summary>
        /// Only used by CallEnded to write an extra log line when the event state matches it. It
        /// does not change how the call is ended.
        /// </summary>
        private const string ORIGINATED_STATE = "::";

        /// <summary>
        /// Builds a new Token on every read. Every log call in this class passes it as the logging
        /// category.
        /// </summary>
        private static Token TOKEN_CONTACT_CENTER_CONNECTOR
        {
            get { return new Token("CTIConnector"); }
        }

        /// <summary>
        /// Every display, line and agent-state change goes through this UI object. It also supplies
        /// the extension and agent id that IsDeviceOK matches event devices against.
        /// </summary>
        private ElderixUserInterface m_UI;
        /// <summary>
        /// Stays null until Initialize runs. Every command forwarder, GetAgentId, IsHotdeskingAgent
        /// and CallReceived's call-type check dereference it, so events and commands must not
        /// arrive before Initialize.
        /// </summary>
        private ObveRa m_Engine;
        /// <summary>
        /// This is the line number returned by the last OnCallRinging in the first CallReceived
        /// branch. At its end, CallReceived finds the line by call id rather than through this
        /// field.
        /// </summary>
        protected int nLine;
        /// <summary>
        /// Holds the ANI of the last accepted CallReceived, with an empty ANI already replaced by
        /// "Private". CallEstablished compares party ANIs with it on CONFERENCE_END to tell the
        /// original caller from the other parties. CallEnded and an error from LogAdded reset it to
        /// empty.
        /// </summary>
        protected string m_CallReceivedANI;
        /// <summary>
        /// CallEstablished appends the connected DN on every accepted event, empty values included.
        /// CallEnded reads only the first entry to decide on LOGGED_IN and then clears the list.
        /// </summary>
        protected List<string> m_listConnectedDevicesDNs;
        /// <summary>
        /// Caller name from the last CallReceived. CallEstablished reuses it as the first party's
        /// NAME after a consultation is answered. It is cleared when a call ends.
        /// </summary>
        protected string m_CallerNAME;
        /// <summary>
        /// Both feed the link of the new-lead button built in AddNonStandardButton. The phone is
        /// set from the connected DN in CallEstablished, and the DNIS from the incoming DNIS in
        /// CallReceived. CallEnded clears both.
        /// </summary>
        protected string m_NewLeadPhone;
        protected string m_NewLeadDNIS;
        protected Boolean SimulateCrashOnCallReceivedToTestProcdump;

        /// <summary>
        /// Not-ready reason codes, keyed by reporting code and mapped to display names.
        /// MKBCodeFound adds to it and StaleMKBCodeFound removes from it. The same dictionary
        /// instance is handed to m_UI.NotReadyReasonCodes after each change, so UI and sink share
        /// one map.
        /// </summary>
        protected Dictionary<string, string> mapReasonCodes;
        /// <summary>
        /// Wrap-up codes, maintained like mapReasonCodes by WrapUpCodeFound and
        /// StaleWrapUpCodeFound. GetWrapUpCodes returns this live instance rather than a snapshot.
        /// </summary>
        protected Dictionary<string, string> mapWrapUpCodes;
        protected Dictionary<string, string> mapWatchedGroups;
        /// <summary>
        /// Set by DeviceOutOfService. When it is set, the disconnect branch of
        /// ConnectionStatusChanged skips the engine Logout. ResetGlobalVariables clears it again.
        /// </summary>
        protected bool m_bIsLoggedOutUsingSoftphone;
        protected bool m_bIsACDLoggedIn;
        protected bool m_bIsInDND;
        protected bool m_bIsWorktimerCancelled;
        /// <summary>
        /// CallEnded sets this after tearing down the lines. The IDLE branch of AgentStateChanged
        /// uses it to make the agent available and is the only place that clears it, apart from
        /// ResetGlobalVariables.
        /// </summary>
        protected bool m_bIsCallJustEnded;
        /// <summary>
        /// Both are copied from the arguments of every accepted CallReceived, so they always
        /// describe the most recent incoming call. The UI reads them through the public getters
        /// below.
        /// </summary>
        protected bool m_bIsWrapUpCodeMandatory;
        protected bool m_bIsWrapUpCodeCancellingWorktimer;
        protected bool m_bIsWrapUpCodeSelected;
        protected bool m_bIsCallEstablishedBeforeDetailsRecieved;
        /// <summary>
        /// Filled only by AgentStateChanged for NOT_AVAILABLE while call control is disconnected.
        /// CALLCONTROLCLIENTRECONNECTED replays and clears them. ONLINE and any agent state other
        /// than NOT_AVAILABLE also clear them.
        /// </summary>
        protected string m_BufferedEventState;
        protected string m_BufferedReasonCode;
        protected static ElderixEventSink g_pEventSink;

        private bool m_bCallFailed;
        /// <summary>
        /// Set by ONLINE and CALLCONTROLCLIENTRECONNECTED, cleared by CALLCONTROLCLIENTRECONNECTING
        /// and by ResetGlobalVariables. While it is false, MakeAgentAvailable only logs, and
        /// NOT_AVAILABLE agent states are buffered instead of shown.
        /// </summary>
        protected bool m_bIsCallControlConnected;

        protected void SetIsACDLoggedIn(bool b)
        {
            m_bIsACDLoggedIn = b;
        }

        protected bool IsLoggedOutUsingSoftphone()
        {
            return m_bIsLoggedOutUsingSoftphone;
        }

        protected void SetInDND(bool b)
        {
            m_bIsInDND = b;
        }

        /// <summary>
        ///  Only if the device is the user's then we can handle the event,
        ///  otherwise ignore the event.
        /// </summary>
        /// <param name="sDeviceDN"></param>
        /// <returns></returns>
        protected bool IsDeviceOK(string sDeviceDN)
        {
            // Accepts an event when its device matches either the UI's extension or its agent id,
            // so events reported under either identity are handled. Any other device is logged as
            // a warning and rejected. Every call-event handler checks this before touching the UI.
            if (CTIUtils.StringIsEqual(sDeviceDN, m_UI.Extension) || CTIUtils.StringIsEqual(sDeviceDN, m_UI.GetAgentId()))
            {
                return true;
            }

            Logger.Log(Level.WARNING, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::IsDeviceOK('{0}') is not main Device Extension: '{1}', AgentId: '{2}'", sDeviceDN, m_UI.Extension, m_UI.GetAgentId()));
            return false;
        }

        protected bool AreMultipleLinesOpen()
        {
            int numLinesOpen = 0;
            int numLines = m_UI.GetNumberOfLines();
            for (int i = 1; i <= numLines; i++)
            {
                CTILine line = m_UI.GetLine(i);
                if (line != null && line.GetNumberOfParties() > 0)
                    numLinesOpen += 1;

            }
            return numLinesOpen > 1;
        }


        /// <summary>
        /// These three wrappers return the first line in the named state, or null, by way of
        /// GetLineInState.
        /// </summary>
        protected CTILine GetLineDialing()
        {
            return GetLineInState(CTILine.DIALING);
        }


        protected CTILine GetLineOnHold()
        {
            return GetLineInState(CTILine.ON_HOLD);
        }

        protected CTILine GetLineOnCall()
        {
            return GetLineInState(CTILine.ON_CALL);
        }

        protected CTILine GetLineInState(int state)
        {
            int currline = 1;
            int maxlines = m_UI.GetNumberOfLines();
            CTILine line = m_UI.GetLine(currline);
            while (line != null && currline != maxlines && line.State != state)
            {
                currline++;
                line = m_UI.GetLine(currline);
            }
            if (line != null && line.State == state)
                return line;
            return null;
        }

        protected CTILine GetLineNotOnHold()
        {
            return GetLineNotInState(CTILine.ON_HOLD);
        }


        protected CTILine GetLineNotOpen()
        {
            return GetLineNotInState(CTILine.OPEN);
        }

        /// <summary>
        /// Mirror of GetLineInState that returns the first line whose state differs from the given
        /// one, with the same stop rules and final re-check. DeviceDropped uses GetLineNotOpen to
        /// find the line still carrying a call after the held line is ended.
        /// </summary>
        protected CTILine GetLineNotInState(int state)
        {
            int currline = 1;
            int maxlines = m_UI.GetNumberOfLines();
            CTILine line = m_UI.GetLine(currline);
            while (line != null && currline != maxlines && line.State == state)
            {
                currline++;
                line = m_UI.GetLine(currline);
            }
            if (line != null && line.State != state)
                return line;
            return null;
        }


        protected void InitProcDump()
        {
        }

        /// <summary>
        /// Clears the connection flag, the login, DND and wrap-up flags and the buffered
        /// NOT_AVAILABLE data. It leaves the code maps, caller data and
        /// m_bIsCallEstablishedBeforeDetailsRecieved untouched. The constructor and the disconnect
        /// branch of ConnectionStatusChanged call it.
        /// </summary>
        protected void ResetGlobalVariables()
        {
            m_bIsCallControlConnected = false;
            m_bIsLoggedOutUsingSoftphone = false;
            m_bIsACDLoggedIn = false;
            m_bIsInDND = false;
            m_bIsWorktimerCancelled = false;
            m_bIsCallJustEnded = false;
            m_bIsWrapUpCodeMandatory = false;
            m_bIsWrapUpCodeCancellingWorktimer = false;
            m_bIsWrapUpCodeSelected = false;
            m_BufferedEventState = string.Empty;
            m_BufferedReasonCode = string.Empty;

        }

        /// <summary>
        /// Resolves the call id to its line and delegates to the line-number overload. An id with
        /// no line is ignored without logging.
        /// </summary>
        protected void SetButtonEnablement(string sCallObjectId, int nLineState, int nFlags, bool bUpdateUI)
        {
            CTILine line = m_UI.GetLineByCallId(sCallObjectId);
            if (line != null)
            {
                SetButtonEnablement(line.LineNumber, nLineState, nFlags, bUpdateUI);
            }
        }


        /// <summary>
        /// Builds the complete list of button ids for one line from its state and the flag bitmask,
        /// and passes it to m_UI.OnButtonEnablementChange. Custom buttons are first registered on
        /// the line with AddNonStandardButton, and then their ids are added to the list. Flags are
        /// tested with bitwise AND, so callers can combine several. Within each state the first
        /// matching flag branch decides.
        /// </summary>
        protected void SetButtonEnablement(int nLineNumber, int nLineState, int nFlags, bool bUpdateUI)
        {
            List<int> buttons = new List<int>();
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::SetButtonEnablement: LineNumber: '{0}' LineState: '{1}' Flags: '{2}'", nLineNumber, CTILine.GetStringFromState(nLineState), nFlags));
            // OPEN and any unrecognised state fall through with an empty list, which is how
            // callers clear a line's buttons, for example on a held line during a consultation.
            switch (nLineState)
            {
                // Dialing always offers the handset. The wait button is added only with
                // BUTTON_FLAG_CONSULT_FAILED_BUSY, which CallFailed passes when a non-consultation
                // call finds the number busy.
                case CTILine.DIALING:
                    buttons.Add(CTIButton.BUTTON_HANDSET);
                    if ((nFlags & BUTTON_FLAG_CONSULT_FAILED_BUSY) > 0)
                    {
                        AddNonStandardButton(nLineNumber, BUTTON_WAIT);
                        buttons.Add(BUTTON_WAIT);
                    }
                    break;

                // The multi-party check comes first, so its buttons replace handset, hangup,
                // camp-on and dialpad. Example: CallEstablished on CONFERENCE_END passes
                // multi-party, complete-transfer and complete-conference. That gives
                // cancel-consult, trade, transfer and conference.
                case CTILine.ON_CALL:
                    if ((nFlags & BUTTON_FLAG_IN_MULTI_PARTY_CALL) > 0)
                    {
                        AddNonStandardButton(nLineNumber, BUTTON_CANCEL_CONSULT_CALL);
                        buttons.Add(BUTTON_CANCEL_CONSULT_CALL);
                        AddNonStandardButton(nLineNumber, BUTTON_TRADE);
                        buttons.Add(BUTTON_TRADE);
                        if ((nFlags & BUTTON_FLAG_COMPLETE_TRANSFER) > 0)
                        {
                            buttons.Add(CTIButton.BUTTON_TRANSFER);
                        }
                        if ((nFlags & BUTTON_FLAG_COMPLETE_CONFERENCE) > 0)
                        {
                            buttons.Add(CTIButton.BUTTON_CONFERENCE);
                        }
                    }
                    else if ((nFlags & BUTTON_FLAG_IN_CONFERENCE) > 0)
                    {
                        // A conference line keeps the normal call controls. Split is added only
                        // when BUTTON_FLAG_SPLIT is set, and callers set it only when the party
                        // count is small enough.
                        buttons.Add(CTIButton.BUTTON_HANDSET);
                        buttons.Add(CTIButton.BUTTON_HANGUP);
                        buttons.Add(CTIButton.BUTTON_CAMPON);
                        buttons.Add(CTIButton.BUTTON_DIALPAD);
                        if ((nFlags & BUTTON_FLAG_SPLIT) > 0)
                        {
                            AddNonStandardButton(nLineNumber, BUTTON_SPLIT_CONFERENCE);
                            buttons.Add(BUTTON_SPLIT_CONFERENCE);
                        }
                    }
                    else
                    {
                        buttons.Add(CTIButton.BUTTON_HANDSET);
                        buttons.Add(CTIButton.BUTTON_HANGUP);
                        buttons.Add(CTIButton.BUTTON_CAMPON);
                        buttons.Add(CTIButton.BUTTON_DIALPAD);
                        // In the ON_CALL case the new-lead button depends on the flag alone. The
                        // ON_HOLD and RINGING cases below also require
                        // m_UI.GetEnableNewLeadButton().
                        if ((nFlags & BUTTON_FLAG_NEW_LEAD) > 0)
                        {
                            AddNonStandardButton(nLineNumber, BUTTON_NEW_LEAD);
                            buttons.Add(BUTTON_NEW_LEAD);
                        }
                    }
                    break;

                // Only the first matching flag applies, in this order: consult in progress,
                // consult failed invalid, consult failed busy, complete transfer, complete
                // conference, held by the other party. A busy consultation gets both release-me
                // and cancel-consult. Being held by the other party shows only the handset, so the
                // agent cannot retrieve.
                case CTILine.ON_HOLD:
                    if ((nFlags & BUTTON_FLAG_CONSULT_IN_PROGRESS) > 0)
                    {
                        AddNonStandardButton(nLineNumber, BUTTON_CANCEL_CONSULT_CALL);
                        buttons.Add(BUTTON_CANCEL_CONSULT_CALL);
                    }
                    else if ((nFlags & BUTTON_FLAG_CONSULT_FAILED_INVALID) > 0)
                    {
                        AddNonStandardButton(nLineNumber, BUTTON_CANCEL_CONSULT_CALL);
                        buttons.Add(BUTTON_CANCEL_CONSULT_CALL);
                    }

                    else if ((nFlags & BUTTON_FLAG_CONSULT_FAILED_BUSY) > 0)
                    {
                        AddNonStandardButton(nLineNumber, BUTTON_RELEASE_ME);
                        buttons.Add(BUTTON_RELEASE_ME);
                        AddNonStandardButton(nLineNumber, BUTTON_CANCEL_CONSULT_CALL);
                        buttons.Add(BUTTON_CANCEL_CONSULT_CALL);
                    }

                    else if ((nFlags & BUTTON_FLAG_COMPLETE_TRANSFER) > 0)
                    {
                        buttons.Add(CTIButton.BUTTON_TRANSFER);
                        AddNonStandardButton(nLineNumber, BUTTON_CANCEL_CONSULT_CALL);
                        buttons.Add(BUTTON_CANCEL_CONSULT_CALL);
                    }
                    else if ((nFlags & BUTTON_FLAG_COMPLETE_CONFERENCE) > 0)
                    {
                        buttons.Add(CTIButton.BUTTON_CONFERENCE);
                        AddNonStandardButton(nLineNumber, BUTTON_CANCEL_CONSULT_CALL);
                        buttons.Add(BUTTON_CANCEL_CONSULT_CALL);
                    }
                    else if ((nFlags & BUTTON_FLAG_HOLD_FROM_OTHER_PARTY) > 0)
                    {
                        buttons.Add(CTIButton.BUTTON_HANDSET);
                    }
                    else
                    {
                        // A plain hold offers retrieve, plus new-lead when the flag is set and the
                        // UI enables that button.
                        buttons.Add(CTIButton.BUTTON_RETRIEVE);
                        if (((nFlags & BUTTON_FLAG_NEW_LEAD) > 0) && m_UI.GetEnableNewLeadButton())
                        {
                            AddNonStandardButton(nLineNumber, BUTTON_NEW_LEAD);
                            buttons.Add(BUTTON_NEW_LEAD);
                        }
                    }
                    break;

                // A released call coming back shows only the answer-released-call button, without
                // reject. Other ringing calls offer reject and, when enabled, new-lead.
                case CTILine.RINGING:
                    if ((nFlags & BUTTON_FLAG_ANSWER_RELEASED_CALL) > 0)
                    {
                        AddNonStandardButton(nLineNumber, BUTTON_ANSWER_RELEASED_CALL);
                        buttons.Add(BUTTON_ANSWER_RELEASED_CALL);
                    }
                    else
                    {
                        buttons.Add(CTIButton.BUTTON_REJECT);
                        if ((nFlags & BUTTON_FLAG_NEW_LEAD) > 0 && m_UI.GetEnableNewLeadButton())
                        {
                            AddNonStandardButton(nLineNumber, BUTTON_NEW_LEAD);
                            buttons.Add(BUTTON_NEW_LEAD);
                        }
                    }
                    break;

                case CTILine.OPEN:
                    break;

                default:
                    break;
            }
            // The UI receives the whole button set for the line in one call. bUpdateUI is passed
            // through unchanged.
            m_UI.OnButtonEnablementChange(nLineNumber, buttons, bUpdateUI);
        }

        /// <summary>
        /// Recomputes every existing line from its current state with flags 0, so flag-dependent
        /// buttons such as consult, trade or split are dropped. It then refreshes the UI once at
        /// the end. CallEnded calls this after ending all lines.
        /// </summary>
        protected void SetButtonEnablementForAllLines()
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::SetButtonEnablementForAllLines"));
            // The upper bound is read again on each pass, so lines removed during the loop shorten
            // it.
            for (int i = 1; i <= m_UI.GetNumberOfLines(); i++)
            {
                CTILine line = m_UI.GetLine(i);
                if (line != null)
                {
                    SetButtonEnablement(i, line.State, 0, true);
                }
            }
            m_UI.UIRefresh();
        }

        /// <summary>
        /// Creates the custom button that matches buttonType, with its label and color, marks it
        /// long-styled and adds it to the line under the same id. An id with no case here is only
        /// logged. A missing line makes the whole call a no-op.
        /// </summary>
        protected void AddNonStandardButton(int nLine, int buttonType)
        {
            CTILine line = m_UI.GetLine(nLine);
            if (line != null)
            {
                CTIButton button = null;
                if (buttonType == BUTTON_CANCEL_CONSULT_CALL)
                {
                    button = new CTIButton(CANCEL_CONSULT_CALL, LABEL_CANCEL_CONSULT_CALL);
                    button.Color = CTIAdapterSharpLib.Color.BEIGE;
                    Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::AddNonStandardButton: [{0}]", "BUTTON_CANCEL_CONSULT_CALL"));
                }
                else if (buttonType == BUTTON_TRADE)
                {
                    button = new CTIButton(TRADE, LABEL_TRADE_CALL);
                    button.Color = CTIAdapterSharpLib.Color.BEIGE;
                    Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::AddNonStandardButton: [{0}]", "BUTTON_TRADE"));
                }
                else if (buttonType == BUTTON_ANSWER_RELEASED_CALL)
                {
                    button = new CTIButton(ANSWER_RELEASED_CALL, LABEL_ANSWER_RELEASED_CALL);
                    button.Color = CTIAdapterSharpLib.Color.GREEN;
                    Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::AddNonStandardButton: [{0}]", "BUTTON_ANSWER_RELEASED_CALL"));
                }
                else if (buttonType == BUTTON_SPLIT_CONFERENCE)
                {
                    button = new CTIButton(SPLIT_CONFERENCE, LABEL_SPLIT_CONFERENCE);
                    button.Color = CTIAdapterSharpLib.Color.BEIGE;
                    Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::AddNonStandardButton: [{0}]", "BUTTON_SPLIT_CONFERENCE"));
                }
                else if (buttonType == BUTTON_RELEASE_ME)
                {
                    button = new CTIButton(RELEASE_ME, LABEL_RELEASE_ME);
                    button.Color = CTIAdapterSharpLib.Color.RED;
                    Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::AddNonStandardButton: [{0}]", "BUTTON_RELEASE_ME"));
                }
                else if (buttonType == BUTTON_WAIT)
                {
                    button = new CTIButton(WAIT, LABEL_WAIT);
                    button.Color = CTIAdapterSharpLib.Color.BEIGE;
                    Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::AddNonStandardButton: [{0}]", "BUTTON_WAIT"));
                }
                else if (buttonType == BUTTON_NEW_LEAD)
                {
                    button = new CTIButton(NEW_LEAD, LABEL_NEW_LEAD);
                    button.Color = CTIAdapterSharpLib.Color.BEIGE;
                    Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::AddNonStandardButton: [{0}]", "BUTTON_NEW_LEAD"));
                    // The new-lead link is the fixed relative path followed by the stored phone. A
                    // null phone adds nothing, because C# concatenation treats null as empty.
                    string sURL = "/00Q/e?lea8=" + m_NewLeadPhone;
                    string sDNIS = m_UI.GetNewLeadDNISField();
                    // The DNIS is appended only when both the stored DNIS and the UI's field name
                    // are non-empty. Example: phone 5551234, field name X and DNIS 800 give
                    // "/00Q/e?lea8=5551234&X=800".
                    if (!CTIUtils.StringIsEqual(m_NewLeadDNIS, string.Empty) && !CTIUtils.StringIsEqual(sDNIS, string.Empty))
                    {
                        sURL = sURL + "&" + sDNIS + "=" + m_NewLeadDNIS;
                    }
                    button.LinkURL = sURL;
                }


                // The button is null only when buttonType matched none of the cases above.
                if (button != null)
                {
                    button.LongStyle = true;
                    line.AddButton(buttonType, button.Clone());
                }
                else
                {
                    Logger.Log(Level.WARNING, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::AddNonStandardButton: non handled button detected--ID= [{0}]", buttonType));
                }

            }
        }

        /// <summary>
        /// Initialize the event sink.
        /// </summary>
        /// <param name="UI">The user interface.</param>
        public ElderixEventSink(ElderixUserInterface UI)
        {
            // Creates the maps and list and resets the flags, but not the engine. Initialize must
            // run next, before any event or command reaches this sink.
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, "ElderixEventSink::ElderixEventSink: Create Event Sink");
            nLine = 0;
            m_UI = UI;
            m_listConnectedDevicesDNs = new List<string>();
            mapReasonCodes = new Dictionary<string, string>();
            mapWatchedGroups = new Dictionary<string, string>();
            mapWrapUpCodes = new Dictionary<string, string>();
            ResetGlobalVariables();
            m_bIsCallEstablishedBeforeDetailsRecieved = false;
        }

        /// <summary>
        /// Does Initialization for the event sink.
        /// </summary>
        public void Initialize()
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, "ElderixEventSink::Initialize");
            // Creates the engine with this sink and the UI. Every forwarding method and GetAgentId
            // need the engine, so this has to run before connecting.
            m_Engine = new ObveRa(this, m_UI);
        }

        /// <summary>
        /// The finalizer only writes a log line; it releases nothing.
        /// </summary>
        ~ElderixEventSink()
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, "ElderixEventSink::~ElderixEventSink");
        }

        /// <summary>
        /// Determines if agent is logged into ACD. If he isn't he's a non-ACD agent.
        /// </summary>
        /// <returns>true/false</returns>
        public bool IsACDLoggedIn()
        {
            return m_bIsACDLoggedIn;
        }
        public void SetIsLoggedOutUsingSoftphone(bool b)
        {
            m_bIsLoggedOutUsingSoftphone = b;
        }
        public bool IsInDND()
        {
            return m_bIsInDND;
        }

        public void SetIsWrapUpCodeSelected(bool b)
        {
            m_bIsWrapUpCodeSelected = b;
        }

        public bool IsWrapUpCodeCancellingWorktimer()
        {
            return m_bIsWrapUpCodeCancellingWorktimer;
        }

        public bool IsWrapUpCodeMandatory()
        {
            return m_bIsWrapUpCodeMandatory;
        }

        public bool IsWrapUpCodeSelected()
        {
            return m_bIsWrapUpCodeSelected;
        }

        /// <summary>
        /// Always returns true. The map is the live dictionary, so later WrapUpCodeFound and
        /// StaleWrapUpCodeFound calls change what the caller holds.
        /// </summary>
        public bool GetWrapUpCodes(out Dictionary<string, string> map)
        {
            map = mapWrapUpCodes;
            return true;
        }

        /// <summary>
        /// Without call control it only logs, so the agent state stays as it was. With call
        /// control, an agent logged into ACD is moved to LOGGED_IN and any other agent to READY.
        /// The IDLE branch of AgentStateChanged and the wrap-up DND case in CallReceived call this.
        /// </summary>
        public void MakeAgentAvailable()
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, "ElderixEventSink::MakeAgentAvailable");
            if (m_bIsCallControlConnected)
            {
                if (IsACDLoggedIn())
                {
                    Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, "ElderixEventSink::MakeAgentAvailable: AgentState LOGGED_IN");
                    m_UI.OnAgentStateChange(AgentState.LOGGED_IN);
                }
                else
                {
                    Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, "ElderixEventSink::MakeAgentAvailable: AgentState READY");
                    m_UI.OnAgentStateChange(AgentState.READY);
                }
            }
            else
            {
                Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, "ElderixEventSink::MakeAgentAvailable: We lost call control client connection.");
            }
        }

        /// <summary>
        /// Forwards all the login data to the engine. The log line lists every argument except the
        /// password.
        /// </summary>
        public void Connect(bool isSoftphone, string ZenvafenIp, string username, string password, string agentID, string extension, string registeredQueuesAndAgentGroups, bool isHotdeskingAgent)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::Connect(isSoftphone: '{0}', ccmip: '{1}', username: '{2}', agentId: '{3}', extension: '{4}', registeredQueuesAndAgentGroups: '{5}', isHotdeskingAgent: '{6}')", isSoftphone, ZenvafenIp, username, agentID, extension, registeredQueuesAndAgentGroups, isHotdeskingAgent));
            m_Engine.Connect(isSoftphone, ZenvafenIp, username, password, agentID, extension, registeredQueuesAndAgentGroups, isHotdeskingAgent);
        }

        public void Logout()
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, "ElderixEvenkSink::Logout");
            m_Engine.Logout();
        }

        public void AnswerCall(string callID)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::AnswerCall CallId: '{0}'", callID));
            m_Engine.AnswerCall(callID);
        }

        public void EndCall(string callID)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::EndCall CallId: '{0}'", callID));
            m_Engine.EndCall(callID);
        }

        public void HoldCall(string callID)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::HoldCall CallId: '{0}'", callID));
            m_Engine.HoldCall(callID);
        }

        public void RetrieveCall(string callID)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::RetrieveCall CallId: '{0}'", callID));
            // The retrieve request goes to the engine's RetreiveCall.
            m_Engine.RetreiveCall(callID);
        }

        public void MakeConsultationCall(string callID, string numberToDial)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::MakeConsultationCall CallId: '{0}' NumberToDial: '{1}'", callID, numberToDial));
            m_Engine.MakeConsultationCall(callID, numberToDial);
        }

        public void CancelConsultationCall(string callID)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::CancelConsultationCall CallId: '{0}'", callID));
            m_Engine.CancelConsultationCall(callID);
        }


        public void TransferCall(string callID)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::TransferCall CallId: '{0}'", callID));
            m_Engine.TransferCall(callID);
        }

        public void ConferenceCall(string callID)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::ConferenceCall CallId: '{0}'", callID));
            m_Engine.ConferenceCall(callID);
        }

        public void SplitConferenceCall(string callID)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::SplitConferenceCall CallId: '{0}'", callID));
            m_Engine.SplitConferenceCall(callID);
        }

        public void MakeCall(string numberToCall, string accountCode)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::MakeCall NumberToCall: '{0}' AccountCode: '{1}'", numberToCall, accountCode));
            m_Engine.MakeCall(numberToCall, accountCode);
        }

        public void CampOnCall(string callID)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::CampOnCall CallId: '{0}'", callID));
            m_Engine.CampOnCall(callID);
        }

        public void AlternateCall(string callID)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::AlternateCall CallId: '{0}'", callID));
            m_Engine.AlternateCall(callID);
        }

        /// <summary>
        /// Make-busy codes are forwarded only while the agent is logged into ACD; otherwise the
        /// request is logged and dropped.
        /// </summary>
        public void SetMKBStatus(string MKBCode, bool enable)
        {
            if (IsACDLoggedIn())
            {
                Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::SetMKBStatus MKBCode: '{0}' Enable: '{1}'", MKBCode, enable));
                m_Engine.SetMKBStatus(MKBCode, enable);
            }
            else
            {
                Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::SetMKBStatus: Ignore as not logged in!"));
            }
        }

        public void SetDNDStatus(bool enable)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::SetDNDStatus Enable: '{0}'", enable));
            m_Engine.SetDNDStatus(enable);
        }

        public void SetAccountCode(string callID, string accountCode)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::SetAccountCode CallId: '{0}' AccountCode: '{1}'", callID, accountCode));
            m_Engine.SetAccountCode(callID, accountCode);
        }

        public void SetWrapUpCode(string wrapUpCode)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::SetWrapUpCode WrapUpCode: '{0}'", wrapUpCode));
            m_Engine.SetWrapUpCode(wrapUpCode);
        }

        public void CancelWorktimer()
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, "ElderixEventSink::cancelWorktimer()");
            m_Engine.CancelWorktimer();
        }

        /// <summary>
        /// Non-error messages are only logged. An error is handled as a failed connection, and the
        /// path depends on whether the login form is showing.
        /// </summary>
        public void LogAdded(bool isError, string Msg)
        {
            if (!isError)
            {
                Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::LogAdded Msg: '{0}'", Msg));
            }
            else
            {
                Logger.Log(Level.WARNING, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::LogAdded: ERROR FLAG SET! Clear All Status Flags! Treat like connection has failed.{0}{1}", Environment.NewLine, Msg));

                // Login form hidden: show CONNECTION_FAILED, drop the current call's caller data,
                // wait five seconds, then either drive the agent to LOGOUT or hide the bar if the
                // UI still reports itself logged in.
                if (!m_UI.IsLoginFormVisible())
                {
                    m_UI.UIShowStatusBar(true, Key.CONNECTION_FAILED, Msg, 0);
                    m_UI.UIRefresh();
                    // Clears the same per-call caller fields that CallEnded clears. It does not
                    // clear the new-call flags or the lines.
                    m_CallReceivedANI = string.Empty;
                    m_listConnectedDevicesDNs.Clear();
                    m_CallerNAME = string.Empty;
                    m_NewLeadDNIS = string.Empty;
                    m_NewLeadPhone = string.Empty;

                    // Blocks the calling thread for five seconds, so no further engine event is
                    // handled on this thread meanwhile.
                    Thread.Sleep(5000);

                    // LOGOUT is driven only when the UI reports it is not logged in. Otherwise the
                    // error banner is simply removed.
                    if (!m_UI.LoggedIn)
                    {
                        m_UI.OnAgentStateChange(AgentState.LOGOUT);
                    }
                    else
                    {
                        m_UI.UIHideStatusBar();
                        m_UI.UIRefresh();
                    }
                }
                else
                {
                    // While the login form is visible the error is shown as LOGIN_FAILED for five
                    // seconds and then hidden. Agent state is not changed.
                    m_UI.UIShowStatusBar(true, Key.LOGIN_FAILED, Msg, 0);
                    m_UI.UIRefresh();
                    Thread.Sleep(5000);
                    m_UI.UIHideStatusBar();
                    m_UI.UIRefresh();
                }

            }

        }

        /// <summary>
        /// Switches on the upper-cased state name, where each case changes flags and agent state.
        /// Every path, including the disconnect default, ends with one UI refresh. A non-ACD agent
        /// is one with an empty agent id who is not hotdesking.
        /// </summary>
        public void ConnectionStatusChanged(string sState, string sReason)
        {

            // Determines if icon should be updated based on the non-ACD agent flag. Will be false if non-ACD agent
            // Otherwise it is assumed to be an ACD agent.
            bool isNonACDAgent = (CTIUtils.StringIsEqual(GetAgentId(), string.Empty) && !IsHotdeskingAgent());

            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::ConnectionStatusChanged(sState: '{0}', sReason: '{1}') isNonACDagent: '{2}'", sState, sReason, isNonACDAgent));
            // sState must not be null, since ToUpper is called on it. The comparison ignores case,
            // so "Online" matches ONLINE.
            switch (sState.ToUpper())
            {
                // A fresh connection marks call control as up, discards any buffered NOT_AVAILABLE
                // data and shows the agent READY.
                case "ONLINE":
                    m_bIsCallControlConnected = true;
                    m_BufferedEventState = String.Empty;
                    m_BufferedReasonCode = String.Empty;
                    m_UI.OnAgentStateChange(AgentState.READY);
                    break;

                // Marks call control as down. From now on NOT_AVAILABLE events are buffered and
                // MakeAgentAvailable does nothing, until a reconnect arrives.
                case "CALLCONTROLCLIENTRECONNECTING":
                    m_bIsCallControlConnected = false;
                    m_UI.UIShowStatusBar(false, Key.CONNECTION_FAILED, LABEL_DISCONNECTION_CALLCONTROL, 0);
                    break;

                // Clears the ACD login and shows a LOGGED_IN agent as READY. Example: an agent
                // logged in and shown as LOGGED_IN is reported as READY.
                case "ACDCONTROLCLIENTRECONNECTING":
                    bool wasLoggedIn = IsACDLoggedIn();
                    SetIsACDLoggedIn(false);

                    string sAgentstate = m_UI.GetCurrentAgentState();
                    string original_sAgentstate = sAgentstate;
                    if (CTIUtils.StringIsEqual(sAgentstate, CTIAdapterSharpLib.AgentState.LOGGED_IN))
                        sAgentstate = CTIAdapterSharpLib.AgentState.READY;

                    // The state is pushed to the UI only when either the login flag or the
                    // displayed state actually changed.
                    if (wasLoggedIn != IsACDLoggedIn() || sAgentstate != original_sAgentstate)
                    {
                        m_UI.OnAgentStateChange(sAgentstate);
                    }
                    // The ACD disconnection banner is skipped for a logged-out agent. Account
                    // codes are hidden in every case.
                    if (!CTIUtils.StringIsEqual(sAgentstate, CTIAdapterSharpLib.AgentState.LOGOUT))
                    {
                        m_UI.UIShowStatusBar(false, Key.CONNECTION_FAILED, LABEL_DISCONNECTION_ACDCONTROL, 0);
                    }
                    m_UI.HideAccountCodesLink();
                    break;

                // Hides the banner, marks call control as up, and replays a NOT_AVAILABLE state
                // that arrived while it was down.
                case "CALLCONTROLCLIENTRECONNECTED":
                    m_UI.UIHideStatusBar();
                    m_bIsCallControlConnected = true;
                    // Nothing is replayed for a logged-out agent or when no event state was
                    // buffered.
                    if (CTIUtils.StringIsEqual(m_UI.GetCurrentAgentState(), CTIAdapterSharpLib.AgentState.LOGOUT) || CTIUtils.StringIsEqual(m_BufferedEventState, string.Empty))
                        break;
                    // A buffered wrap-up event state restores WRAPUP; any other buffered state
                    // restores NOT_READY.
                    if (CTIUtils.StringIsEqual(m_BufferedEventState, EVENT_STATE_WRAPUP))
                        m_UI.OnAgentStateChange(AgentState.WRAPUP);
                    else
                    {
                        m_UI.OnAgentStateChange(AgentState.NOT_READY);
                        // No reason is shown for an empty code or for -1, -3 or -99. A code
                        // missing from the map is shown as "0". Unlike AgentStateChanged, the code
                        // itself is passed to the status bar, not its mapped name.
                        if (!CTIUtils.StringIsEqual(m_BufferedReasonCode, string.Empty) && !CTIUtils.StringIsEqual(m_BufferedReasonCode, "-1") && !CTIUtils.StringIsEqual(m_BufferedReasonCode, "-3") && !CTIUtils.StringIsEqual(m_BufferedReasonCode, "-99"))
                        {
                            String sReasonCode = m_BufferedReasonCode;
                            if (!mapReasonCodes.ContainsKey(m_BufferedReasonCode))
                            {
                                sReasonCode = "0";
                            }
                            m_UI.UIShowStatusBar(false, Key.REASON_CODE_NOT_READY, sReasonCode, 0);
                        }
                    }
                    // The buffer is emptied after replay, so a second reconnect does not replay it
                    // again.
                    m_BufferedReasonCode = string.Empty;
                    m_BufferedEventState = String.Empty;

                    break;

                // Restores the ACD login for agents that have an agent id or are hotdesking. A
                // non-ACD agent is left logged out of ACD.
                case "ACDCONTROLCLIENTRECONNECTED":
                    m_UI.UIHideStatusBar();
                    // For a logged-out UI, a non-ACD agent is moved to READY. An ACD agent stays
                    // logged out, and nothing is reported for it.
                    if (isNonACDAgent)
                        SetIsACDLoggedIn(false);
                    else
                        SetIsACDLoggedIn(true);

                    string sAgentState = m_UI.GetCurrentAgentState();
                    // Any other current state is re-sent unchanged, so the UI redraws it after the
                    // reconnect.
                    if (CTIUtils.StringIsEqual(sAgentState, CTIAdapterSharpLib.AgentState.LOGOUT))
                    {
                        if (isNonACDAgent)
                            sAgentState = AgentState.READY;
                    }
                    if (CTIUtils.StringIsEqual(sAgentState, CTIAdapterSharpLib.AgentState.LOGOUT))
                        break;

                    m_UI.OnAgentStateChange(sAgentState);
                    break;

                // Any state name not matched above is treated as a lost connection: log out, end
                // every call, reset the flags, hide the account codes and show LOGOUT.
                default:
                    // The engine Logout is skipped after DeviceOutOfService, which has already set
                    // the softphone-logout flag.
                    if (!IsLoggedOutUsingSoftphone())
                    {
                        Logout();
                    }

                    // Remove any active lines i.e. remove any calls we might have
                    int lineNum = 1;
                    // Walks the lines from 1 until GetLine returns null. Lines with parties are
                    // ended through CallEnded with the UI's own extension, so its device check
                    // passes.
                    CTILine line = m_UI.GetLine(lineNum);
                    while (line != null)
                    {
                        if (line.GetNumberOfParties() > 0)
                        {
                            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::ConnectionStatusChanged closing one pre existing line by calling CallEnded(extension: '{0}', callID: '{1}', ...)", m_UI.Extension, line.CallObjectId));
                            CallEnded(m_UI.Extension, line.CallObjectId, string.Empty, string.Empty);
                        }
                        lineNum++;
                        line = m_UI.GetLine(lineNum);
                    }


                    // reset the global state variables.
                    ResetGlobalVariables();

                    // Get rid of the Account Codes
                    m_UI.HideAccountCodesLink();

                    // Finally drive the Agent state to proper state.
                    m_UI.OnAgentStateChange(AgentState.LOGOUT);
                    break;
            }

            // Every branch, including the disconnect path, ends with this refresh.
            m_UI.UIRefresh();
        }

        public void AgentIDFound(string sAgentID)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::AgentIDFound AgentId: '{0}'", sAgentID));
            // This and ExtensionFound change the identities that IsDeviceOK matches event devices
            // against.
            m_UI.UpdateAgentID(sAgentID);
        }

        public void ExtensionFound(string sExtension)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::ExtensionFound Extension: '{0}'", sExtension));
            m_UI.UpdateExtension(sExtension);
        }

        public void MKBCodeFound(string sCodeReporting, string sCodeName)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::MKBCodeFound CodeReporting: '{0}' CodeName: '{1}'", sCodeReporting, sCodeName));
            // Any reason code at all makes a not-ready reason required. Removing every code later
            // does not turn that back off.
            if (!m_UI.NotReadyReasonRequired) 
            {
                m_UI.NotReadyReasonRequired = true;
            }
            // A repeated reporting code overwrites its earlier name. The same dictionary instance
            // is then assigned to the UI again.
            mapReasonCodes[sCodeReporting] = sCodeName;
            m_UI.NotReadyReasonCodes = mapReasonCodes;
        }

        /// <summary>
        /// Removing a code that is not present is a silent no-op, as Dictionary.Remove simply
        /// returns false.
        /// </summary>
        public void StaleMKBCodeFound(string sCodeReporting)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::StaleMKBCodeFound CodeReporting: '{0}'", sCodeReporting));
            mapReasonCodes.Remove(sCodeReporting);
            m_UI.NotReadyReasonCodes = mapReasonCodes;
        }

        public void AccountCodeFound(string sCodeReporting, string sCodeName)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::AccountCodeFound CodeReporting: '{0}' CodeName: '{1}'", sCodeReporting, sCodeName));
            m_UI.SetAccountCodeMap(sCodeReporting, sCodeName);
        }

        public void StaleAccountCodeFound(string sCodeReporting)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::StaleAccountCodeFound CodeReporting: '{0}'", sCodeReporting));
            m_UI.RemoveAccountCodeMap(sCodeReporting);
        }

        /// <summary>
        /// Works like MKBCodeFound, but for wrap-up codes, and it does not touch any "required"
        /// flag. A repeated code overwrites its name.
        /// </summary>
        public void WrapUpCodeFound(string sCodeReporting, string sCodeName)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::WrapUpCodeFound CodeReporting: '{0}' CodeName: '{1}'", sCodeReporting, sCodeName));
            mapWrapUpCodes[sCodeReporting] = sCodeName;
            m_UI.WrapupReasonCodes = mapWrapUpCodes;
        }

        public void StaleWrapUpCodeFound(string sCodeReporting)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::StaleWrapUpCodeFound CodeReporting: '{0}'", sCodeReporting));
            // A missing code is ignored. The UI is given the same shared dictionary again.
            mapWrapUpCodes.Remove(sCodeReporting);
            m_UI.WrapupReasonCodes = mapWrapUpCodes;
        }

        /// <summary>
        /// Updates the ACD login, DND and wrap-up requirement from the new state. It then handles
        /// NOT_AVAILABLE (shown live, or buffered while call control is down) and IDLE (end of
        /// wrap-up, which may make the agent available).
        /// </summary>
        public void AgentStateChanged(string sAgentState, string sEventState, string sIfMakeBusyThisIsTheReason)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::AgentStateChanged AgentState: '{0}' EventState: '{1}' MakeBusyReason: '{2}'", sAgentState, sEventState, sIfMakeBusyThisIsTheReason));
            // Determines if icon should be updated based on the non-ACD agent flag. Will be false if non-ACD agent
            // Otherwise it is assumed to be an ACD agent.
            bool isNonACDAgent = (CTIUtils.StringIsEqual(GetAgentId(), string.Empty) && !IsHotdeskingAgent());

            // The first state other than UNKNOWN_LOGGED_OUT marks an agent with an id, or a
            // hotdesking agent, as logged into ACD. This method never clears that flag.
            if ((!IsACDLoggedIn()) && (!CTIUtils.StringIsEqual(sAgentState, CTIAdapterSharpLib.AgentState.UNKNOWN_LOGGED_OUT)) && (!isNonACDAgent))
            {
                SetIsACDLoggedIn(true);
            }
            // DND is re-derived from every event, so any event state other than the DND value
            // turns DND off.
            if (CTIUtils.StringIsEqual(sEventState, EVENT_STATE_DND))
            {
                SetInDND(true);
            }
            else
            {
                SetInDND(false);
            }

            // Determine if Wrapup code is required.
            if (CTIUtils.StringIsEqual(sAgentState, CTIAdapterSharpLib.AgentState.ACD))
            {
                // A wrap-up code is required only while the agent is in the ACD state. CallEnded
                // passes the inverse of this flag to OnCallEnd for lines that still have parties.
                m_UI.WrapupCodeRequired = true;
            }
            else
            {
                m_UI.WrapupCodeRequired = false;
            }
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::AgentStateChanged Set WrapupCodeRequired to '{0}'", m_UI.WrapupCodeRequired));

            // NOT_AVAILABLE has three live outcomes (WRAPUP, NOT_READY with reason, or the
            // cancelled-worktimer path) and is buffered while call control is down.
            if (CTIUtils.StringIsEqual(sAgentState, CTIAdapterSharpLib.AgentState.NOT_AVAILABLE))
            {
                // Without call control, the state and reason are stored for
                // CALLCONTROLCLIENTRECONNECTED to replay.
                if (m_bIsCallControlConnected)
                {
                    // The wrap-up event state wins over the reason code: the agent goes to WRAPUP
                    // and no reason is shown.
                    if (CTIUtils.StringIsEqual(sEventState, EVENT_STATE_WRAPUP))
                    {
                        m_UI.OnAgentStateChange(AgentState.WRAPUP);
                    }
                    else if (!CTIUtils.StringIsEqual(m_UI.GetCurrentAgentState(), CTIAdapterSharpLib.AgentState.WRAPUP))
                    {
                        m_UI.OnAgentStateChange(AgentState.NOT_READY);
                        // No reason is shown while in DND, or for reason -1, -3, 99 or an empty
                        // reason. A reason absent from the map is shown under key "0", or as the
                        // code itself when the map holds no "0".
                        if (!IsInDND() && !CTIUtils.StringIsEqual(sIfMakeBusyThisIsTheReason, String.Empty) && !CTIUtils.StringIsEqual(sIfMakeBusyThisIsTheReason, "-1") && !CTIUtils.StringIsEqual(sIfMakeBusyThisIsTheReason, "-3") && !CTIUtils.StringIsEqual(sIfMakeBusyThisIsTheReason, "99"))
                        {
                            // Example: with code 5 in the map, its name is shown. With 7 missing
                            // but "0" present, the name stored under "0" is shown. With neither
                            // present, the raw 7 is shown.
                            string sReasonCode = sIfMakeBusyThisIsTheReason;
                            if (!mapReasonCodes.ContainsKey(sIfMakeBusyThisIsTheReason))
                            {
                                sReasonCode = "0";
                            }
                            m_UI.UIShowStatusBar(false, Key.REASON_CODE_NOT_READY, mapReasonCodes.ContainsKey(sReasonCode) ? mapReasonCodes[sReasonCode] : sIfMakeBusyThisIsTheReason, 0);
                            m_UI.UIRefresh();
                        }
                    }
                    else
                    {
                        // Worktimer has been cancelled first before receiving the event AGENTSTATECHANGED which has state NOT_AVAILABLE
                        CancelWorktimer();
                        // The call log is saved after the engine worktimer cancel and before
                        // NOT_READY. Here the reason is shown even in DND and for empty or special
                        // codes.
                        m_UI.SaveCallLog();
                        m_UI.OnAgentStateChange(AgentState.NOT_READY);
                        // A code missing from the map falls back to "0" only if "0" exists.
                        // Otherwise the raw code is displayed.
                        if (!mapReasonCodes.ContainsKey(sIfMakeBusyThisIsTheReason) && mapReasonCodes.ContainsKey("0"))
                        {
                            sIfMakeBusyThisIsTheReason = "0";
                        }
                        m_UI.UIShowStatusBar(false, Key.REASON_CODE_NOT_READY, mapReasonCodes.ContainsKey(sIfMakeBusyThisIsTheReason) ? mapReasonCodes[sIfMakeBusyThisIsTheReason] : sIfMakeBusyThisIsTheReason, 0);
                        m_UI.UIRefresh();
                    }
                }
                else
                {
                    // Overwrites any earlier buffered pair, so only the latest NOT_AVAILABLE event
                    // is replayed on reconnect.
                    m_BufferedEventState = sEventState;
                    m_BufferedReasonCode = sIfMakeBusyThisIsTheReason;
                }
                m_bCallFailed = false;
            }
            else
            {
                // Reset the reason variables, we only need them if we move into NOT_AVAILABLE
                m_BufferedReasonCode = string.Empty;
                m_BufferedEventState = string.Empty;

                // Any state other than NOT_AVAILABLE removes a shown reason banner, but only while
                // call control is up.
                if (m_bIsCallControlConnected)
                {
                    m_UI.UIHideStatusBar();
                    m_UI.UIRefresh();
                }
            }

            // Handle when an agent completes the wrap-up.
            if (CTIUtils.StringIsEqual(sAgentState, CTIAdapterSharpLib.AgentState.IDLE))
            {
                Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, "ElderixEventSink::AgentStateChanged: Agent is now in the idle state");
                // Agent has finished wrap-up.
                CTILine line = m_UI.GetLine(1);

                // Try to clean-up call just in-case the audio path wasn't cleaned up because
                // it wasn't shown to user.
                if (line != null && !m_bCallFailed && !string.IsNullOrEmpty(line.CallObjectId))
                {
                    // Passes the agent id as the device, which IsDeviceOK accepts. Because
                    // CallEnded sets m_bIsCallJustEnded, this clean-up lets the later
                    // call-just-ended branch fire even without a real end-of-call event.
                    CallEnded(m_UI.GetAgentId(), string.Empty, "IDLESTATE", "IDLESTATE");
                }

                // if it is in between calls -- i.e. we have no call log then we need to do the work here
                // that is typically done on CALL_EVENT_ENDED
                if (!m_UI.IsCallLogPresent())
                {
                    Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, "ElderixEventSink::AgentStateChanged: Make Agent Available because No Call Log.");
                    // With no call log the agent is made available at once. The branches below are
                    // tried only when a call log exists.
                    MakeAgentAvailable();
                }
                // after the worktimer is done change the agent state
                else if (m_UI.GetCurrentAgentState() == CTIAdapterSharpLib.AgentState.WRAPUP)
                {
                    Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, "ElderixEventSink::AgentStateChanged: We are in Wrapup");
                    m_UI.UIShowStatusBar(false, WORKTIMER_EXPIRED, LABEL_WORKTIMER_EXPIRED, 0);
                    m_UI.UIRefresh();
                    // Keeps the worktimer-expired banner visible for three seconds by blocking
                    // this thread, then hides it and makes the agent available.
                    Thread.Sleep(3000);
                    m_UI.UIHideStatusBar();
                    m_UI.UIRefresh();
                    MakeAgentAvailable();
                }
                // when work timer is cancelled agent comes to this state
                else if (m_bIsCallJustEnded)
                {
                    Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, "ElderixEventSink::AgentStateChanged: IsCallJustEnded");
                    MakeAgentAvailable();
                }
                // The flag is cleared here whatever branch ran above, so one ended call makes the
                // agent available at most once.
                if (m_bIsCallJustEnded)
                {
                    m_bIsCallJustEnded = false;
                    Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, "ElderixEventSink::AgentStateChanged: Reset IsCallJustEnded");
                }
            }
        }

        public void MonitorChanged(string sDeviceDN, string sDeviceState)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::MonitorChanged: DeviceDN: '{0}' DeviceState: '{1}' -- This does nothing to UI", sDeviceDN, sDeviceState));
        }

        /// <summary>
        /// Marks the softphone as logged out, so a following disconnect does not call Logout again.
        /// It then shows an error banner naming the device.
        /// </summary>
        public void DeviceOutOfService(string sDeviceDN)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::DeviceOutOfService: DeviceDN: '{0}'", sDeviceDN));
            // The banner is not hidden here. The five-second sleep only blocks this thread before
            // returning.
            SetIsLoggedOutUsingSoftphone(true);
            m_UI.UIShowStatusBar(true, DEVICE_OUT_OF_SERVICE, "Device " + sDeviceDN + " is OUT OF SERVICE", 0);
            m_UI.UIRefresh();
            // Blocks the event thread for five seconds while the out-of-service banner stays up.
            Thread.Sleep(5000);
        }

        public void CallReceived(string sDeviceDN, string sCallID, string sANI, string sCallerName, string sConsultationCallerANI, string sConsultationCallerName, string sDNIS, string sQueue, string sCollectedDigits, string sCause, string sCallingDeviceDomain, bool bisWrapUpCodeMandatory, bool bisWrapUpCodeCancellingWorktimer)
        {
            // An empty ANI is shown and stored as "Private". Every later use of the ANI in this
            // method, including the new-lead and case-search fields, sees that value.
            if (CTIUtils.StringIsEqual(sANI, String.Empty))
            {
                sANI = "Private";
            }

            StringBuilder sb = new StringBuilder();
            sb.Append("ElderixEventSink::CallReceived: ");
            sb.AppendFormat("DeviceDN: '{0}', CallID: '{1}', ANI: '{2}', ConsultationCallerANI: '{3}', DNIS: '{4}', CallerName: '{5}', ConsultationCallerName: '{6}', QueueName: '{7}', CollectedDigits: '{8}', Cause: '{9}', CallingDeviceDomain: '{10}', IsWrapCodeMandatory: '{11}', IsWrapUpCodeCancellingWorkTimer: '{12}'", sDeviceDN, sCallID, sANI, sConsultationCallerANI, sDNIS, sCallerName, sConsultationCallerName, sQueue, sCollectedDigits, sCause, sCallingDeviceDomain, bisWrapUpCodeMandatory, bisWrapUpCodeCancellingWorktimer);
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, sb.ToString());
            // A rejected device or a WRAPUP state stops the method before the ring sound, line
            // creation or flag updates.
            bool isDNok = IsDeviceOK(sDeviceDN);

            // During wrap-up, a DND-reject call for an ACD agent ends the wrap-up display with the
            // expired banner and makes the agent available. The check below reads the state again,
            // so the call goes on only if the UI no longer reports WRAPUP.
            if (isDNok && CTIUtils.StringIsEqual(m_UI.GetCurrentAgentState(), CTIAdapterSharpLib.AgentState.WRAPUP))
            {
                if (CTIUtils.StringIsEqual(sCause, CallReceivedCause.SS_DND_CALL_REJECT.ToString()) && IsACDLoggedIn())
                {
                    m_UI.UIShowStatusBar(false, ElderixConstants.WORKTIMER_EXPIRED, ElderixConstants.LABEL_WORKTIMER_EXPIRED, 0);
                    m_UI.UIRefresh();
                    Thread.Sleep(3000);
                    m_UI.UIHideStatusBar();
                    m_UI.UIRefresh();
                    MakeAgentAvailable();
                }
            }

            // The agent state is read again after the wrap-up handling above. A foreign device, or
            // a UI still in WRAPUP, drops the call after logging why.
            if (!isDNok || CTIUtils.StringIsEqual(m_UI.GetCurrentAgentState(), CTIAdapterSharpLib.AgentState.WRAPUP))
            {
                sb.Clear();
                sb.Append("ElderixEventSink::CallReceived(..) Cannot receive call as ");
                sb.AppendFormat("isDNok: '{0}', GetCurrentAgentState: '{1}'", isDNok, m_UI.GetCurrentAgentState());
                Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, sb.ToString());
                return;
            }
            // Starts a looping ring, which keeps playing until CallEnded or CallConferenced purges
            // it.
            CTIUtils.PlaySound("phone_ring.wav", UIntPtr.Zero, SND_ASYNC | SND_NODEFAULT | SND_LOOP | SND_FILENAME);

            // Overwrites the wrap-up flags with this call's values, even if an earlier call is
            // still on another line.
            m_bIsWrapUpCodeMandatory = bisWrapUpCodeMandatory;
            m_bIsWrapUpCodeCancellingWorktimer = bisWrapUpCodeCancellingWorktimer;

            // Stuff the info into an appropriate data structure so that UI handles the data needed for each scenario.
            Dictionary<string, string> mapAgentInfoFields = new Dictionary<string, string>();
            // The two maps are passed to OnCallRinging: agent-info fields describe the caller, and
            // non-agent fields carry extra lookup values such as case phones and collected digits.
            Dictionary<string, string> mapNonAgentInfoFields = new Dictionary<string, string>();

            // Add all the CTI event information received in the CallReceivedExtended event so other adapters can use
            // it (i.e. TapiMedia Adapter needs it).
            m_CallReceivedANI = sANI;
            m_NewLeadDNIS = m_CallReceivedANI;

            // If there was a CONSULTATION CALL then the ANI for the original call moves to the OriginalANI parameter
            // and the ANI of the new call is placed in the ANI parameter.
            if (!CTIUtils.StringIsEqual(sConsultationCallerANI, string.Empty))
            {
                // With a consultation ANI, the agent sees the consulting party's number. Example:
                // ANI 2001 and consultation ANI 3005 give ANI 3005, with 2001 under both
                // ORIGINAL_ANI and ORIGINAL_CALLER_ANI.
                mapNonAgentInfoFields[Key.ORIGINAL_ANI] = m_CallReceivedANI;
                mapAgentInfoFields[Key.ANI] = sConsultationCallerANI;

                // If there was consultation call and it had a name then set this as the Caller name, and place the
                // original caller name in the OriginalCallerName parameter.
                if (!CTIUtils.StringIsEqual(sCallerName, string.Empty))
                {
                    mapAgentInfoFields[Key.ORIGINAL_CALLER_NAME] = sCallerName;
                }
                mapAgentInfoFields[Key.ORIGINAL_CALLER_ANI] = m_CallReceivedANI;
            }
            else
            {
                mapAgentInfoFields[Key.ANI] = m_CallReceivedANI;
            }

            // m_NewLeadDNIS ends up holding the DNIS, which the new-lead link appends.
            m_NewLeadDNIS = sDNIS;
            mapAgentInfoFields[Key.DNIS] = sDNIS;

            if (!CTIUtils.StringIsEqual(sQueue, string.Empty))
            {
                mapAgentInfoFields[Key.QUEUE] = sQueue;
            }
            if (!CTIUtils.StringIsEqual(sCollectedDigits, string.Empty))
            {
                // Collected digits are shown to the agent. They are also copied to the non-agent
                // map under the field name the UI supplies, when that name is non-empty.
                mapAgentInfoFields[Key.COLLECTEDDIGITS] = sCollectedDigits;

                if (!CTIUtils.StringIsEqual(m_UI.GetCollectedDigits(), string.Empty))
                {
                    mapNonAgentInfoFields[m_UI.GetCollectedDigits()] = sCollectedDigits;
                }
            }

            // If the call is coming in from external (off-premise), PBX still considers it to be from Internal
            // devices though because the DNIS it receives is it's local DN number. When there are consultation
            // callers then it is always considered an external device.
            m_CallerNAME = sCallerName;
            if (!CTIUtils.StringIsEqual(sConsultationCallerANI, string.Empty))
            {
                // For a consulted call, NAME is always the consultation caller name, even if
                // empty. The original caller name goes under ORIGINAL_CALLER only when it exists.
                // Without a consultation, NAME is set only from a non-empty caller name.
                if (!CTIUtils.StringIsEqual(m_CallerNAME, string.Empty))
                {
                    mapAgentInfoFields[Key.NAME] = sConsultationCallerName;
                    mapAgentInfoFields[Key.ORIGINAL_CALLER] = m_CallerNAME;
                }
                else
                {
                    mapAgentInfoFields[Key.NAME] = sConsultationCallerName;
                }
            }
            else if (!CTIUtils.StringIsEqual(m_CallerNAME, string.Empty))
            {
                mapAgentInfoFields[Key.NAME] = m_CallerNAME;
            }
            // Check if we are in CASE mode and search for cases by ANI, and add the name parameter if we can.
            if (m_UI.GetSearchingCasesByANI())
            {
                // In case-search mode, the ANI is written under five case phone keys so the call
                // can be matched against case phone fields.
                mapNonAgentInfoFields["Case.Account.Phone"] = m_CallReceivedANI;
                mapNonAgentInfoFields["Case.Contact.Phone"] = m_CallReceivedANI;
                mapNonAgentInfoFields["Case.Contact.HomePhone"] = m_CallReceivedANI;
                mapNonAgentInfoFields["Case.Contact.MobilePhone"] = m_CallReceivedANI;
                mapNonAgentInfoFields["Case.Contact.OtherPhone"] = m_CallReceivedANI;
            }

            // Hold is always allowed. Transfer is refused only for a plain internal call.
            int lineType = 0;
            bool allowHold = true;
            bool allowTransfer = true;
            // An internal call with a consultation ANI is marked external here. The code after the
            // cause branches later marks its line INTERNAL_PBX. A plain internal call is
            // INTERNAL_PBX with transfer off.
            if (CTIUtils.StringIsEqual(sCallingDeviceDomain, DeviceDomain.Internal.ToString()))
            {
                if (!CTIUtils.StringIsEqual(sConsultationCallerANI, string.Empty))
                {
                    lineType = CTILine.EXTERNAL;
                }
                else
                {
                    lineType = CTILine.INTERNAL_PBX;
                    allowTransfer = false;
                }
            }
            else if (CTIUtils.StringIsEqual(sCallingDeviceDomain, DeviceDomain.External.ToString()))
            {
                // For external callers the engine's IsInternalCallType decides between internal
                // and external. An unknown domain string is always treated as external.
                if (m_Engine.IsInternalCallType)
                {
                    lineType = CTILine.INTERNAL_PBX;
                }
                else
                {
                    lineType = CTILine.EXTERNAL;
                }
            }
            else
            {
                lineType = CTILine.EXTERNAL;
            }

            int nFlags = 0;
            String sCallObjectId = sCallID;
            // These causes open a normal ringing line: NORMAL, TransferredCall and ACDCallReceived
            // always, and DND reject and Forwarded only for an ACD-logged-in agent. Any other
            // cause falls through to the branches below or creates no line.
            if (CTIUtils.StringIsEqual(sCause, CallReceivedCause.NORMAL.ToString()) || 
                CTIUtils.StringIsEqual(sCause, CallReceivedCause.TransferredCall.ToString()) || 
                (CTIUtils.StringIsEqual(sCause, CallReceivedCause.SS_DND_CALL_REJECT.ToString()) && IsACDLoggedIn()) ||
                (CTIUtils.StringIsEqual(sCause, CallReceivedCause.Forwarded.ToString()) && IsACDLoggedIn()) || CTIUtils.StringIsEqual(sCause, CallReceivedCause.ACDCallReceived.ToString()))
            {
                // nLine keeps the line number OnCallRinging returns. The ringing line offers
                // reject and, when enabled, new-lead, and the agent becomes BUSY.
                nLine = m_UI.OnCallRinging(sCallObjectId, lineType, allowTransfer, allowHold, mapAgentInfoFields, mapNonAgentInfoFields, 0);
                nFlags |= BUTTON_FLAG_NEW_LEAD;
                SetButtonEnablement(nLine, CTILine.RINGING, nFlags, true);
                // BUSY is set before any deferred established work, so a call that was already
                // answered ends this method in BUSY too.
                m_UI.OnAgentStateChange(AgentState.BUSY);

                // CallEstablished came in before the CallReceived so the enablement will not have been done by the CallEstablished event
                // because the UI was waiting for the CallReceived event. We can now do all the work needed for
                // CallEstablished.
                if (m_bIsCallEstablishedBeforeDetailsRecieved)
                {
                    m_UI.ShowAccountCodesIfNotVisible();
                    nFlags |= BUTTON_FLAG_NEW_LEAD;
                    SetButtonEnablement(sCallID, CTILine.ON_CALL, nFlags, true);
                    m_UI.OnCallEstablished(sCallID);
                }

                // Cleared on every normal-cause call, so a later CallEstablished with no open line
                // is treated as new again.
                m_bIsCallEstablishedBeforeDetailsRecieved = false;

            }
            else if (CTIUtils.StringIsEqual(sCause, CallReceivedCause.SS_QUEUE_ANSWERED.ToString()) || CTIUtils.StringIsEqual(sCause, CallReceivedCause.SS_EM_FORCE_ANSWERED.ToString()))
            {
                // means we are on the active line....
                int lineNumber = 1; // always 1 
                CTILine lineFirst = m_UI.GetLine(lineNumber);

                // Queue-answered and force-answered calls ring with only the answer-released-call
                // button, replacing reject and new-lead.
                nFlags |= BUTTON_FLAG_ANSWER_RELEASED_CALL;
                lineNumber = m_UI.OnCallRinging(sCallObjectId, lineType, allowTransfer, allowHold, mapAgentInfoFields, mapNonAgentInfoFields, 0);
                SetButtonEnablement(lineNumber, CTILine.RINGING, nFlags, true);
                if (CTIUtils.StringIsEqual(sCause, CallReceivedCause.SS_EM_FORCE_ANSWERED.ToString()))
                {
                    if (lineFirst != null)
                    {
                        // the CallRinging event will create a CTICallLog that will replace the Existing CallObject....
                        // we need to set the Calllog Object ID to reflect this change....
                        CTICallLog callLog = m_UI.GetCallLogForCallId(lineFirst.CallObjectId);
                        if (callLog != null)
                        {
                            if (!CTIUtils.StringIsEqual(callLog.CallObjectId, sCallObjectId))
                                callLog.CallObjectId = sCallObjectId;
                        }
                        lineFirst.ShowLineStatusBar(true, string.Empty, "Ringing you back");
                    }
                    else
                    {
                        // don't have a call..we most likely lost a race with this..
                        m_UI.UIShowStatusBar(true, string.Empty, "Ringing you back", 0);
                    }
                    m_UI.UIRefresh();
                }
                m_UI.OnAgentStateChange(AgentState.BUSY);
            }
            else if (CTIUtils.StringIsEqual(sCause, CallReceivedCause.BargedIn.ToString()))
            {
                int lineNumber = 1; // always 1
                // Find the first line that is not open
                CTILine lineFirst = m_UI.GetLine(lineNumber);

                // Barge-in finds the first line that has parties. If no such line exists, the
                // event changes nothing except the final line-type step.
                while (lineFirst != null && lineFirst.GetNumberOfParties() == 0)
                {
                    lineNumber++;
                    lineFirst = m_UI.GetLine(lineNumber);
                }

                // The active call log is re-pointed to the new id and the old parties are removed,
                // then the barged call is created on a fresh ringing line.
                if (lineFirst != null)
                {
                    // get our existing CallLog..we should re-point this to the new call..
                    string activeCallId = lineFirst.CallObjectId;
                    CTICallLog callLog = m_UI.GetCallLogForCallId(activeCallId);
                    if (callLog != null)
                        callLog.CallObjectId = sCallObjectId;
                    lineFirst.RemoveAllParties();


                    // need to assume we are far enough along in our call that pickup's don't require us to press answer..
                    lineNumber = m_UI.OnCallRinging(sCallObjectId, lineType, false, allowHold, mapAgentInfoFields, mapNonAgentInfoFields, 1);
                    nFlags |= BUTTON_FLAG_NEW_LEAD;
                    SetButtonEnablement(lineNumber, CTILine.RINGING, nFlags, true);
                    m_UI.OnAgentStateChange(AgentState.BUSY);
                }
            }

            // Runs for every cause that gets here, using the line that carries this call id. An internal
            // consultation call is thereby shown as an internal PBX call even though it rang as
            // external.
            if (CTIUtils.StringIsEqual(sCallingDeviceDomain, DeviceDomain.Internal.ToString())
                && !CTIUtils.StringIsEqual(sConsultationCallerANI, string.Empty))
            {
                CTILine lineReceived = m_UI.GetLineByCallId(sCallObjectId);
                if (lineReceived != null)
                {
                    lineReceived.CallType = CTILine.INTERNAL_PBX;
                }
            }
        }

        public void CallEstablished(string sDeviceDN, string sCallID, string sCause, string sConnectedToDN, string sConnectedToDeviceDomain)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::CallEstablished: DeviceDN: '{0}' CallId: '{1}' Cause: '{2}' ConnectedToDN: '{3}' ConnectedToDeviceDomain: '{4}'", sDeviceDN, sCallID, sCause, sConnectedToDN, sConnectedToDeviceDomain));
            // Ignored for foreign devices and during WRAPUP. Otherwise it plays a single pickup
            // sound and records the connected DN before choosing a case.
            if (IsDeviceOK(sDeviceDN) && !CTIUtils.StringIsEqual(m_UI.GetCurrentAgentState(), CTIAdapterSharpLib.AgentState.WRAPUP))
            {
                CTIUtils.PlaySound("phone_pickup.wav", UIntPtr.Zero, SND_ASYNC | SND_NODEFAULT | SND_FILENAME);
                int nFlags = 0;
                // Every accepted event appends its DN, empty values included. CallEnded uses only
                // the first entry.
                m_listConnectedDevicesDNs.Add(sConnectedToDN);
                // Need to convert these to CallEstablished events.
                if (m_UI.GetLine(2) != null)
                {
                    SetButtonEnablement(1, CTILine.OPEN, 0, true);
                    m_UI.GetLine(1).State = CTILine.ON_HOLD;
                }

                // See if we are actually in the middle of a call already. If we
                // are already in conversation then this even must be a CONFERENCE_END or a
                // TRANSFER_END event
                CTILine line = m_UI.GetLine(1);
                if (line != null && line.GetNumberOfParties() > 0)
                {
                    // On CONFERENCE_END, the first party whose ANI differs from the connected DN
                    // is split onto its own held line, and the method returns. If every party
                    // matches the connected DN, nothing is changed.
                    if (CTIUtils.StringIsEqual(sCause, CallEstablishedCause.CONFERENCE_END.ToString()))
                    {
                        for (int i = 1; i <= line.GetNumberOfParties(); ++i)
                        {
                            string partyANI = line.GetParty(i).ANI;
                            // The party's ANI is compared with the newly connected DN to find the
                            // party that is leaving the conference.
                            if (!CTIUtils.StringIsEqual(partyANI, sConnectedToDN))
                            {
                                nFlags = BUTTON_FLAG_IN_MULTI_PARTY_CALL;
                                string newCallObjectID = m_UI.CreateCallObjectId();

                                int lineNumber = 0;

                                // The original caller is recreated as an external ringing call,
                                // with transfer allowed and hold disallowed. Any other party
                                // becomes a dialed agent call with that party's number as DNIS.
                                if (CTIUtils.StringIsEqual(partyANI, m_CallReceivedANI))
                                {
                                    Dictionary<string, string> agentInfoFields = new Dictionary<string, string>();
                                    Dictionary<string, string> nonAgentInfoFields = new Dictionary<string, string>();
                                    agentInfoFields[Key.ANI] = partyANI;
                                    agentInfoFields[Key.DNIS] = m_UI.Extension;

                                    // The returned line number is used below to clear the new
                                    // line's buttons once it is held.
                                    lineNumber = m_UI.OnCallRinging(newCallObjectID, CTILine.EXTERNAL, true, false, agentInfoFields, nonAgentInfoFields, 0);

                                }
                                else
                                {
                                    Dictionary<string, string> agentInfoFields = new Dictionary<string, string>();
                                    agentInfoFields[Key.DNIS] = partyANI;

                                    // The number used as DNIS is the party's ANI.
                                    lineNumber = m_UI.OnCallDialing(newCallObjectID, agentInfoFields, true, false, 0, CTILine.AGENTCALL, true, true, true, true);
                                }

                                // The split-off call is marked established and then held, its
                                // line's buttons are cleared, and the party is dropped from the
                                // original call.
                                m_UI.OnCallEstablished(newCallObjectID);
                                m_UI.OnCallHeld(newCallObjectID);
                                SetButtonEnablement(lineNumber, CTILine.OPEN, 0, true);
                                m_UI.OnCallPartyDropped(sCallID, partyANI);
                                nFlags |= BUTTON_FLAG_COMPLETE_TRANSFER;
                                nFlags |= BUTTON_FLAG_COMPLETE_CONFERENCE;
                                SetButtonEnablement(sCallID, CTILine.ON_CALL, nFlags, true);
                                m_UI.OnCallEstablished(sCallID);
                                // The original line is shown as a multi-party call with
                                // complete-transfer and complete-conference, and only one party is
                                // split per event.
                                return;
                            }
                        }
                    }
                    else if (CTIUtils.StringIsEqual(sCause, CallEstablishedCause.SS_CONSULTATION_ANSWERED.ToString())
                            || CTIUtils.StringIsEqual(sCause, CallEstablishedCause.SS_CONSULT_MAKECALL.ToString()))
                    {
                        // On a consultation answer or consult make-call, the dialing line is the
                        // consultation. Its state becomes ON_CALL, and the held line, if any,
                        // decides which completion buttons appear.
                        CTILine lineConsultationCall = GetLineDialing();
                        if (lineConsultationCall != null)
                        {
                            CTILine lineOnHold = GetLineOnHold();
                            if (lineOnHold != null)
                            {
                                nFlags = BUTTON_FLAG_IN_MULTI_PARTY_CALL;
                                SetButtonEnablement(lineOnHold.LineNumber, CTILine.OPEN, 0, true);
                                // A CONFERENCED_FROM cookie suppresses complete-transfer and a
                                // TRANSFERRED_FROM cookie suppresses complete-conference, and each
                                // cookie is cleared once read. Example: TRANSFERRED_FROM alone
                                // gives multi-party plus complete-transfer, so the agent sees
                                // cancel-consult, trade and transfer.
                                if (lineOnHold.HasLineCookie(Key.CONFERENCED_FROM))
                                {
                                    lineOnHold.ClearLineCookie(Key.CONFERENCED_FROM);
                                }
                                else
                                {
                                    nFlags |= BUTTON_FLAG_COMPLETE_TRANSFER;
                                }
                                if (lineOnHold.HasLineCookie(Key.TRANSFERRED_FROM))
                                {
                                    lineOnHold.ClearLineCookie(Key.TRANSFERRED_FROM);
                                }
                                else
                                {
                                    nFlags |= BUTTON_FLAG_COMPLETE_CONFERENCE;
                                }
                                if (lineOnHold.HasLineCookie(CANCEL_CONSULT_CALL))
                                {
                                    lineOnHold.ClearLineCookie(CANCEL_CONSULT_CALL);
                                }
                            }
                            else
                            {
                                // Without a held line the consultation is shown as an ordinary
                                // call, and the account codes link is shown.
                                m_UI.ShowAccountCodesIfNotVisible();
                            }
                            // The consulted party becomes the new-lead phone. In the multi-party
                            // button branch the new-lead flag has no effect.
                            m_NewLeadPhone = sConnectedToDN;
                            nFlags |= BUTTON_FLAG_NEW_LEAD;
                            SetButtonEnablement(lineConsultationCall.LineNumber, CTILine.ON_CALL, nFlags, true);
                            m_UI.OnCallEstablished(lineConsultationCall.CallObjectId);
                        }

                        // when Agent A places Agent B on hold and consults with Agent C, Agent C's answer to the
                        // consultation call set the cause to CallEstablishedCause.SS_CONSULTATION_ANSWERED
                        // in this call, we are trying to attach the newly etablished call between Agent B and Agent C
                        // to CTILine
                        if (CTIUtils.StringIsEqual(sCause, CallEstablishedCause.SS_CONSULTATION_ANSWERED.ToString()))
                        {
                            Dictionary<string, string> agentInfoFields = new Dictionary<string, string>();
                            List<string> agentInfoKeyOrderList = new List<string>();

                            // check if the make call will use a different CTILine's line
                            // e.g. will use Line 2 instead of Line 1
                            if (line.CallType == CTILine.INTERNAL_PBX)
                            {
                                // An internal line is switched to external when the newly
                                // connected device is external. It is never switched back here.
                                if (CTIUtils.StringIsEqual(sConnectedToDeviceDomain, DeviceDomain.External.ToString()))
                                {
                                    line.CallType = CTILine.EXTERNAL;
                                }
                            }

                            // The queue is kept only when the first party already has a non-empty
                            // one.
                            if (!CTIUtils.StringIsEqual(line.GetFirstParty().GetInfoFieldValue(Key.QUEUE), String.Empty))
                            {
                                agentInfoFields[Key.QUEUE] = line.GetFirstParty().GetInfoFieldValue(Key.QUEUE);
                                agentInfoKeyOrderList.Add(Key.QUEUE);
                            }

                            agentInfoKeyOrderList.Add(Key.ANI);
                            if (CTIUtils.StringIsEqual(sConnectedToDN, string.Empty))
                            {
                                agentInfoFields[Key.ANI] = "Private";
                            }
                            else
                            {
                                agentInfoFields[Key.ANI] = sConnectedToDN;
                            }

                            agentInfoKeyOrderList.Add(Key.DNIS);
                            agentInfoFields[Key.DNIS] = line.GetFirstParty().GetInfoFieldValue(Key.DNIS);

                            // The DNIS was read into the map before this clear, which is why it
                            // survives the rebuild.
                            line.GetFirstParty().ClearInfoFields();

                            line.GetFirstParty().SetInfoFields(agentInfoFields, agentInfoKeyOrderList);

                            // Caller's Name
                            if (!CTIUtils.StringIsEqual(sConnectedToDN, string.Empty))
                            {
                                // The name field is added only for a known connected DN. It uses
                                // the caller name stored by CallReceived, not a name for the
                                // connected party.
                                var agentInfoField = new CTIInfoField(Key.NAME, "")
                                {
                                    Value = m_CallerNAME,
                                    Visible = true
                                };
                                line.GetFirstParty().AddInfoField(agentInfoField);
                            }

                            m_UI.OnCallEstablished(sCallID);
                        }
                    }
                    else if (CTIUtils.StringIsEqual(sCause, CallEstablishedCause.SS_TRANSFER_ANSWERED.ToString()))
                    {
                        m_UI.ShowAccountCodesIfNotVisible();
                        m_NewLeadPhone = sConnectedToDN;
                        nFlags |= BUTTON_FLAG_NEW_LEAD;
                        SetButtonEnablement(sCallID, CTILine.ON_CALL, nFlags, true);
                        m_UI.OnCallEstablished(sCallID);
                    }
                    else
                    {
                        Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::CallEstablished: Unrecognized event '{0}'", sCause));
                    }
                }
                else
                {
                    // No lines open. So this is a brand new call!
                    m_bIsCallEstablishedBeforeDetailsRecieved = true;
                }
            }

        }

        public void CallHeld(string sDeviceDN, string sCause)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::CallHeld: DeviceDN: '{0}' Cause: '{1}'", sDeviceDN, sCause));
            if (IsDeviceOK(sDeviceDN) && !CTIUtils.StringIsEqual(m_UI.GetCurrentAgentState(), CTIAdapterSharpLib.AgentState.WRAPUP))
            {
                CTILine line = m_UI.GetLine(1);
                if (line != null && line.GetNumberOfParties() > 0)
                {
                    string sCallObjectId = line.CallObjectId;
                    // A normal hold offers retrieve and, when enabled, new-lead.
                    if (CTIUtils.StringIsEqual(sCause, CallHeldCause.NORMAL.ToString()))
                    {
                        int nFlags = BUTTON_FLAG_NEW_LEAD;
                        SetButtonEnablement(sCallObjectId, CTILine.ON_HOLD, nFlags, true);
                        m_UI.OnCallHeld(sCallObjectId);
                    }
                    else if (CTIUtils.StringIsEqual(sCause, CallHeldCause.CallerHolds.ToString()))
                    {
                        // A hold by the other party shows only the handset, so the agent cannot
                        // retrieve it.
                        int nFlags = BUTTON_FLAG_HOLD_FROM_OTHER_PARTY;
                        SetButtonEnablement(sCallObjectId, CTILine.ON_HOLD, nFlags, true);
                        m_UI.OnCallHeld(sCallObjectId);
                    }
                    else if (CTIUtils.StringIsEqual(sCause, CallHeldCause.BUSY_TONE.ToString()))
                    {
                        // On a busy tone the buttons change only when a second line exists. The UI
                        // is told the call is held in either case.
                        if (m_UI.GetLine(2) != null)
                        {
                            SetButtonEnablement(sCallObjectId, CTILine.ON_HOLD, BUTTON_FLAG_HOLD_FROM_OTHER_PARTY, true);
                        }
                        m_UI.OnCallHeld(sCallObjectId);
                    }
                    else
                    {
                        Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::CallHeld: Unrecognized event '{0}'", sCause));
                    }
                }
            }
        }

        public void CallRetrieved(string sDeviceDN, string sNewCallID, string sCause, string sConnectedToDeviceDN)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::CallRetrieved(DeviceDN: '{0}', NewCallId: '{1}', Cause: '{2}', ConnectedToDeviceDN: '{3}')", sDeviceDN, sNewCallID, sCause, sConnectedToDeviceDN));
            int nFlags = 0;
            if (IsDeviceOK(sDeviceDN) && !CTIUtils.StringIsEqual(m_UI.GetCurrentAgentState(), CTIAdapterSharpLib.AgentState.WRAPUP))
            {
                CTILine lineOnHold = GetLineOnHold();
                if (lineOnHold == null)
                {
                    // No lines on hold? Maybe revert was after waiting timer expired...
                    CTILine lineFirst = m_UI.GetLine(1);
                    if (lineFirst != null)
                    {
                        // The call log is fetched before the line is renamed, because the lookup
                        // uses the old id.
                        CTICallLog callLog = m_UI.GetCallLogForCallId(lineFirst.CallObjectId);
                        if (!CTIUtils.StringIsEqual(lineFirst.CallObjectId, sNewCallID))
                        {
                            lineFirst.CallObjectId = sNewCallID;
                        }
                        if (callLog != null && !CTIUtils.StringIsEqual(callLog.CallObjectId, sNewCallID))
                        {
                            callLog.CallObjectId = sNewCallID;
                        }

                        // Only a line marked WAIT by CallQueued is restored here. Without that
                        // cookie the revert just renames the line and its log.
                        if (lineFirst.HasLineCookie(WAIT))
                        {
                            lineFirst.ClearLineCookie(WAIT);

                            int partyCount = lineFirst.GetNumberOfParties();
                            string newCallObjectID = lineFirst.CallObjectId;

                            string strCurrAgentState = m_UI.GetCurrentAgentState();

                            bool bIsNonAcdAgent = (CTIUtils.StringIsEqual(GetAgentId(), String.Empty) && !IsHotdeskingAgent());

                            bool loggedIn = IsACDLoggedIn();

                            if (!CTIUtils.StringIsEqual(strCurrAgentState, CTIAdapterSharpLib.AgentState.LOGOUT))
                            {
                                // A logged-out agent is not pushed to BUSY. Otherwise the line
                                // returns to ON_CALL with new-lead and is marked retrieved.
                                m_UI.OnAgentStateChange(AgentState.BUSY);
                            }

                            nFlags |= BUTTON_FLAG_NEW_LEAD;
                            SetButtonEnablement(lineFirst.LineNumber, CTILine.ON_CALL, nFlags, true);

                            Dictionary<string, string> agentInfoFields = new Dictionary<string, string>();
                            agentInfoFields[Key.DNIS] = sConnectedToDeviceDN;
                            m_UI.OnCallRetrieved(lineFirst.CallObjectId);
                            // An agent call also restarts its duration timer and is re-shown as
                            // dialing to the connected device.
                            if (lineFirst.CallType == CTILine.AGENTCALL)
                            {
                                lineFirst.StartCallDurationTimer();
                                m_UI.OnCallDialing(lineFirst.CallObjectId, agentInfoFields, true, true, lineFirst.LineNumber, CTILine.AGENTCALL, true, true, true, true);
                            }
                        }
                    }
                }
                else
                {
                    // As in the revert case, the call log is fetched by the old id before the held
                    // line adopts the new one.
                    CTICallLog callLog = m_UI.GetCallLogForCallId(lineOnHold.CallObjectId);
                    if (!CTIUtils.StringIsEqual(lineOnHold.CallObjectId, sNewCallID))
                    {
                        lineOnHold.CallObjectId = sNewCallID;
                    }
                    if (callLog != null && !CTIUtils.StringIsEqual(callLog.CallObjectId, sNewCallID))
                    {
                        callLog.CallObjectId = sNewCallID;
                    }
                    // Only one of TRANSFERRED_FROM and CONFERENCED_FROM is cleared, the transfer
                    // cookie first. The cancel-consult cookie is always cleared.
                    if (lineOnHold.HasLineCookie(Key.TRANSFERRED_FROM))
                    {
                        lineOnHold.ClearLineCookie(Key.TRANSFERRED_FROM);
                    }
                    else if (lineOnHold.HasLineCookie(Key.CONFERENCED_FROM))
                    {
                        lineOnHold.ClearLineCookie(Key.CONFERENCED_FROM);
                    }
                    if (lineOnHold.HasLineCookie(CANCEL_CONSULT_CALL))
                    {
                        lineOnHold.ClearLineCookie(CANCEL_CONSULT_CALL);
                    }
                    // Normal or timeout retrieve: when more than one line has parties, the first
                    // line not on hold is ended and the retrieved line is fixed. A single line
                    // just gets the new-lead flag.
                    if (CTIUtils.StringIsEqual(sCause, CallRetreivedCause.Normal.ToString()) || CTIUtils.StringIsEqual(sCause, CallRetreivedCause.TIMEOUT.ToString()))
                    {
                        // The Fixed flags move from the line being ended to the retrieved line.
                        if (AreMultipleLinesOpen())
                        {
                            CTILine line = GetLineNotOnHold();
                            if (line == null)
                            {
                                // Something is wrong, should never happen.
                                return;
                            }
                            if (line.Fixed)
                            {
                                line.Fixed = false;
                            }
                            // The other line is ended with true as the second argument, the value
                            // CallEnded uses for lines with no parties or when no wrap-up code is
                            // required.
                            m_UI.OnCallEnd(line.CallObjectId, true);
                            if (!lineOnHold.Fixed)
                            {
                                lineOnHold.Fixed = true;
                            }
                        }
                        else
                        {
                            nFlags |= BUTTON_FLAG_NEW_LEAD;
                        }
                    }
                    else if (CTIUtils.StringIsEqual(sCause, CallRetreivedCause.CONFERENCE_END.ToString()) || CTIUtils.StringIsEqual(sCause, "CONFRETRIEVE"))
                    {
                        // A retrieved conference shows conference buttons, and split when the
                        // parties on all lines plus one come to three or fewer. Example: 2 parties
                        // on the held line and none elsewhere give 1 + 2 = 3, so split is offered.
                        if (lineOnHold.GetNumberOfParties() > 1)
                        {
                            nFlags |= BUTTON_FLAG_IN_CONFERENCE;
                            int totalPartyAcrossLine = 1; // add the active call we are retrieving
                            for (int i = 1, maxLine = m_UI.GetNumberOfLines(); i <= maxLine; ++i)
                            {
                                totalPartyAcrossLine += m_UI.GetLine(i).GetNumberOfParties();
                            }

                            // The loop reads each line from 1 to GetNumberOfLines, so every line
                            // in that range is expected to exist.
                            if (totalPartyAcrossLine <= 3)
                            {
                                nFlags |= BUTTON_FLAG_SPLIT;
                            }
                        }
                    }
                    else if (CTIUtils.StringIsEqual(sCause, CallRetreivedCause.SS_TIMEOUT_REVERT.ToString()))
                    {
                        // Timeout revert assigns the flags rather than OR-ing them. The other line
                        // is held with its buttons cleared, and the retrieved line shows
                        // multi-party with complete-transfer and complete-conference.
                        nFlags = BUTTON_FLAG_IN_MULTI_PARTY_CALL;
                        CTILine line = GetLineNotOnHold();
                        if (line == null)
                        {
                            // Something is wrong, should never happen.
                            return;
                        }
                        m_UI.OnCallHeld(line.CallObjectId);
                        SetButtonEnablement(line.LineNumber, CTILine.OPEN, 0, true);
                        nFlags |= BUTTON_FLAG_COMPLETE_TRANSFER;
                        nFlags |= BUTTON_FLAG_COMPLETE_CONFERENCE;
                    }

                    // Every branch ends by showing the held line as ON_CALL with the flags
                    // collected above and telling the UI it was retrieved.
                    SetButtonEnablement(lineOnHold.LineNumber, CTILine.ON_CALL, nFlags, true);
                    m_UI.OnCallRetrieved(lineOnHold.CallObjectId);
                    if (CTIUtils.StringIsEqual(sCause, CallRetreivedCause.SS_TIMEOUT_REVERT.ToString()))
                    {
                        // for SS_TIMEOUT_REVERT there is also a call established event, so update the call log
                        // with the new ID in the mean time
                        CTICallLog mycalllog = m_UI.GetCallLogForCallId(lineOnHold.CallObjectId);

                        if (!CTIUtils.StringIsEqual(lineOnHold.CallObjectId, sNewCallID))
                        {
                            lineOnHold.CallObjectId = sNewCallID;
                        }
                        if (mycalllog != null && !CTIUtils.StringIsEqual(mycalllog.CallObjectId, sNewCallID))
                        {
                            mycalllog.CallObjectId = sNewCallID;
                        }
                    }
                }
            }
        }

        public void CallEnded(string sDeviceDN, string sNewCallID, string sCause, string sEventState)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::CallEnded: DeviceDN: '{0}' NewCallId: '{1}' Cause: '{2}' EventState: '{3}'", sDeviceDN, sNewCallID, sCause, sEventState));
            // Both flags are reset before the device check, so even an event from a foreign device
            // clears them.
            m_bCallFailed = false;
            m_bIsCallEstablishedBeforeDetailsRecieved = false;
            if (IsDeviceOK(sDeviceDN))
            {
                // Stop any ringing sound that may still be playing.
                CTIUtils.PlaySound(null, UIntPtr.Zero, SND_ASYNC | SND_NODEFAULT | SND_PURGE);

                if (CTIUtils.StringIsEqual(sEventState, ORIGINATED_STATE))
                {
                    Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, "ElderixEventSink::CallEnded: Received an OriginatedState eventstate");
                }

                m_UI.HideAccountCodesLink();

                // With no lines this only logs, and the loop below then does nothing.
                if (m_UI.GetNumberOfLines() < 1)
                {
                    Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, "ElderixEventSink::CallEnded: No Line is available");
                }

                int lastLine = m_UI.GetNumberOfLines();
                Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::CallEnded: LastLine '{0}'", lastLine));

                bool bIsCurrentCallLogCTICallTypeAgentCall = false;
                // Every line is ended, not only the one for sNewCallID, which appears only in the
                // log. The cancel-consult and wait cookies are cleared first.
                for (int i = 1; i <= lastLine; i++)
                {
                    CTILine line = m_UI.GetLine(i);
                    if (line != null)
                    {
                        // Clearing these cookies means later CallDelivered, CallFailed or
                        // CallRetrieved events no longer treat the line as a consultation or a
                        // waiting call.
                        if (line.HasLineCookie(CANCEL_CONSULT_CALL))
                        {
                            line.ClearLineCookie(CANCEL_CONSULT_CALL);
                        }

                        if (line.HasLineCookie(WAIT))
                        {
                            line.ClearLineCookie(WAIT);
                        }

                        // Lines without parties end with true. Lines with parties end with the
                        // inverse of WrapupCodeRequired.
                        if (line.GetNumberOfParties() == 0)
                        {
                            m_UI.OnCallEnd(line.CallObjectId, true);
                        }
                        else
                        {
                            // The agent-call flag is overwritten by each line with parties, so the
                            // last such line decides it.
                            bIsCurrentCallLogCTICallTypeAgentCall = (line.CallType == CTILine.AGENTCALL);
                            m_UI.OnCallEnd(line.CallObjectId, (!m_UI.WrapupCodeRequired));
                        }
                    }
                    else
                    {
                        Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::CallEnded: line '{0}' doesn't actually exist", i));
                    }
                }
                // After the lines are ended, every remaining line is redrawn with flags 0.
                SetButtonEnablementForAllLines();
                // A non-ACD agent returns to READY at once. An ACD agent is moved to LOGGED_IN
                // only after an agent call that never connected to a device. Otherwise
                // AgentStateChanged decides.
                if (!IsACDLoggedIn())
                {
                    m_UI.OnAgentStateChange(AgentState.READY);
                }
                else
                {
                    // mainly for Chile
                    string agentConnectedToDeviceDN = String.Empty;
                    // Takes only the first recorded connected DN. An empty list leaves the value
                    // empty.
                    foreach (var item in m_listConnectedDevicesDNs)
                    {
                        agentConnectedToDeviceDN = item;
                        break; // do once
                    }

                    // Example: an ACD agent's outgoing agent call ends without any
                    // CallEstablished. The list is empty, so the agent is set to LOGGED_IN.
                    if (bIsCurrentCallLogCTICallTypeAgentCall && CTIUtils.StringIsEqual(agentConnectedToDeviceDN, String.Empty))
                    {
                        m_UI.OnAgentStateChange(AgentState.LOGGED_IN);
                    }
                }
                // The current call's caller data, the connected DNs and the wrap-up selection are
                // dropped, so they do not leak into the next call.
                m_CallReceivedANI = string.Empty;
                m_listConnectedDevicesDNs.Clear();
                m_CallerNAME = string.Empty;
                m_NewLeadDNIS = string.Empty;
                m_NewLeadPhone = string.Empty;
                m_bIsWrapUpCodeSelected = false;
                
                // Tells the next IDLE agent state that a call has just ended, so it can make the
                // agent available.
                m_bIsCallJustEnded = true;
                m_UI.ResetMostRecentlyDialedCallVariables();
            }
            else
            {
                // Filter out the event from non monitored DeviceDN
                Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, "ElderixEventSink::CallEnded: Filter out the event from non main DeviceDN");
            }
        }

        public void CallDelivered(string sDeviceDN, string sCallID, string sCause, string sDeliveredToDN)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::CallDelivered: DeviceDN: '{0}' CallId: '{1}' Cause: '{2}' DeliveredToDN: '{3}'", sDeviceDN, sCallID, sCause, sDeliveredToDN));
            if (IsDeviceOK(sDeviceDN) && !CTIUtils.StringIsEqual(m_UI.GetCurrentAgentState(), CTIAdapterSharpLib.AgentState.WRAPUP))
            {
                // Picks the first line with a cancel-consult cookie. If none has it, the walk
                // stops on the last line, which is then used anyway.
                int lineNumber = 1;
                int lastLine = m_UI.GetNumberOfLines();
                CTILine line = m_UI.GetLine(lineNumber);

                // The walk also stops at the first missing line, and that null line skips all
                // handling below.
                while (line != null && lineNumber != lastLine && !line.HasLineCookie(CANCEL_CONSULT_CALL))
                {
                    lineNumber++;
                    line = m_UI.GetLine(lineNumber);
                }

                if (line != null)
                {
                    // A pending single-step transfer is completed by asking the engine to transfer
                    // the delivered call. The cookie is cleared first so this runs once.
                    if (line.HasLineCookie(Key.SS_TRANSFER))
                    {
                        line.ClearLineCookie(Key.SS_TRANSFER);
                        TransferCall(sCallID);
                    }
                    else if (!line.HasLineCookie(Key.TRANSFERRED_FROM) && !line.HasLineCookie(Key.CONFERENCED_FROM))
                    {
                        // Handles the callback feature of DID ring back.
                        if (CTIUtils.StringIsEqual(line.CallObjectId, String.Empty) || line.HasLineCookie(WAIT))
                        {
                            // An empty call id or a WAIT cookie means our own outgoing call, such
                            // as a ring-back. The line takes the delivered call id, becomes a
                            // dialing agent call and the agent is made BUSY.
                            if (line.HasLineCookie(WAIT))
                            {
                                line.ClearLineCookie(WAIT);
                            }
                            if (!CTIUtils.StringIsEqual(m_UI.GetCurrentAgentState(), CTIAdapterSharpLib.AgentState.BUSY))
                            {
                                m_UI.OnAgentStateChange(AgentState.BUSY);
                            }

                            line.CallObjectId = sCallID;
                            SetButtonEnablement(lineNumber, CTILine.DIALING, 0, true);
                            Dictionary<string, string> agentInfoFields = new Dictionary<string, string>();
                            agentInfoFields[Key.DNIS] = sDeliveredToDN;
                            m_UI.OnCallDialing(sCallID, agentInfoFields, true, true, lineNumber, CTILine.AGENTCALL, true, true, true, true);
                        }

                        // Handles the call back from Hot Transfer to SOC agent when call is not
                        // answered, see if we have more lines.
                        else if (m_UI.GetNumberOfLines() == lineNumber)
                        {
                            // No other lines so we better go back to our orignal
                            // call which is always the B call, even if C is in
                            // the middle of a transfer with A.

                            Dictionary<string, string> agentInfoFields = new Dictionary<string, string>();
                            // When the chosen line is the last line and none of the cases above
                            // applied, a new dialing agent call to the delivered DN is opened. An
                            // empty DN adds nothing.
                            if (!CTIUtils.StringIsEqual(sDeliveredToDN, string.Empty))
                            {
                                agentInfoFields[Key.DN] = sDeliveredToDN;
                            }

                            if (agentInfoFields.ContainsKey(Key.DN))
                            {
                                string newCallObjectID = m_UI.CreateCallObjectId();

                                Dictionary<string, string> agentInfoFields2 = new Dictionary<string, string>();
                                agentInfoFields2[Key.DNIS] = agentInfoFields[Key.DN];
                                m_UI.OnCallDialing(newCallObjectID, agentInfoFields2, true, false, 0, CTILine.AGENTCALL, true, true,
                                                   true, true);
                            }
                        }
                        // The dialpad is hidden after either delivered case, but not after a
                        // transfer completion or on a line with transfer or conference cookies.
                        line.HideDialpad();
                    }
                }
            }
        }

        public void CallTransferred(string sDeviceDN, string sCallID, string sDeliveredToDN)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::CallTransferred: DeviceDN: '{0}' CallId: '{1}' DeliveredToDN: '{2}'", sDeviceDN, sCallID, sDeliveredToDN));
            if (IsDeviceOK(sDeviceDN) && !CTIUtils.StringIsEqual(m_UI.GetCurrentAgentState(), CTIAdapterSharpLib.AgentState.WRAPUP))
            {
                /* Keep this call ID around should we need it in the case of pickup of the DDI user
                 * pressing the hook-flash key on the tapi line.
                 */
                m_UI.LastTransferredCallId = sCallID;
                CTILine line = m_UI.GetLine(1);
                if (line != null && line.GetNumberOfParties() > 0)
                {
                    CallEnded(sDeviceDN, sCallID, string.Empty, string.Empty);
                }
            }
        }

        public void CallConferenced(string sDeviceDN, string sCallID, string sCause, string sConferenceMembersDNs, string sConferenceMembersNames)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::CallConferenced: DeviceDN: '{0}' CallId: '{1}' Cause: '{2}' ConferenceMembersDNs: '{3}' ConferenceMembersNames: '{4}'", sDeviceDN, sCallID, sCause, sConferenceMembersDNs, sConferenceMembersNames));
            // Silent-monitor conferences are ignored entirely. Any other accepted event stops the
            // ring first.
            if (IsDeviceOK(sDeviceDN) && !CTIUtils.StringIsEqual(m_UI.GetCurrentAgentState(), CTIAdapterSharpLib.AgentState.WRAPUP) && !CTIUtils.StringIsEqual(sCause, "ACDSILENTMONITOR"))
            {
                CTIUtils.PlaySound(null, UIntPtr.Zero, SND_ASYNC | SND_NODEFAULT | SND_PURGE);

                CTILine line = m_UI.GetLine(1);
                if (line != null && line.GetNumberOfParties() > 0)
                {
                    // Both CSV lists are expected to align by position, one name per DN, including
                    // the agent's own entry.
                    List<string> strConferenceMembersDNs = m_UI.ConvertCSVToList(sConferenceMembersDNs);
                    List<string> strConferenceMembersNames = m_UI.ConvertCSVToList(sConferenceMembersNames);

                    if (CTIUtils.StringIsEqual(sCause, CallConferencedCause.ConferenceAdded.ToString()))
                    {
                        // Hide the last Line which is alway the new call Dialing screen, since it is more than likely
                        // the conference/transfer fails because he didn't answer, and we may be creating one to edit
                        // permissions.
                        int numLines = m_UI.GetNumberOfLines();
                        // When more than one line is open, ConferenceAdded ends the last line,
                        // treated as the consultation dialing line.
                        if (numLines != 1)
                        {
                            CTILine lineDialing = m_UI.GetLine(numLines);
                            if (lineDialing != null)
                            {
                                m_UI.OnCallEnd(lineDialing.CallObjectId, true);
                            }
                        }
                    }

                    // Parse the dialed DNs and the call member names into their respective structures...
                    List<string> conferenceMembersList = new List<string>();
                    int nMemeber = 0;
                    int mydn = 0;

                    // Records the 1-based position of the agent's own DN and collects every other
                    // DN. Example: DNs 2001,3005,4007 with device 3005 give mydn 2 and members
                    // [2001, 4007]. If the device is absent, mydn stays 0.
                    foreach (string DN in strConferenceMembersDNs)
                    {
                        nMemeber++;
                        if (CTIUtils.StringIsEqual(DN, sDeviceDN))
                        {
                            mydn = nMemeber;
                        }
                        else
                        {
                            conferenceMembersList.Add(DN);
                        }
                    }

                    if (!CTIUtils.StringIsEqual(line.GetFirstParty().GetInfoFieldValue(Key.ORIGINAL_CALLER_ANI), string.Empty))
                    {
                        // If the first party name is the name of our current "caller".

                        List<string> agentInfoFieldKeyOrderList = new List<string>();
                        Dictionary<string, string> agentInfoFields = new Dictionary<string, string>();
                        // The name is read before SetInfoFields replaces the fields, so it can be
                        // added back afterwards.
                        string originalName = line.GetFirstParty().GetInfoFieldValue(Key.NAME);

                        // the queue name
                        if (!CTIUtils.StringIsEqual(line.GetFirstParty().GetInfoFieldValue(Key.QUEUE), String.Empty))
                        {
                            agentInfoFields[Key.QUEUE] = line.GetFirstParty().GetInfoFieldValue(Key.QUEUE);
                            agentInfoFieldKeyOrderList.Add(Key.QUEUE);
                        }
                        // the ANI
                        agentInfoFieldKeyOrderList.Add(Key.ANI);
                        agentInfoFields[Key.ANI] = line.GetFirstParty().ANI;

                        // the DNIS
                        agentInfoFieldKeyOrderList.Add(Key.DNIS);
                        agentInfoFields[Key.DNIS] = line.GetFirstParty().GetInfoFieldValue(Key.DNIS);

                        // Update the line with the info from the first party. This results in updating the
                        // display with the original ANI and corresponding name.
                        line.GetFirstParty().SetInfoFields(agentInfoFields, agentInfoFieldKeyOrderList);
                        // the caller's name
                        var agentInfoField = new CTIInfoField(Key.NAME, "")
                        {
                            Value = originalName,
                            Visible = true
                        };
                        line.GetFirstParty().AddInfoField(agentInfoField);
                    }

                    int nFlags = 0;
                    nFlags |= BUTTON_FLAG_IN_CONFERENCE;

                    // The count includes the agent's own DN. Example: three DNs allow split; four
                    // do not; an empty list gives no split.
                    int howManyPartiesInConference = strConferenceMembersDNs.Count;

                    // Can only split conferences with 3 callers max on the Elderix 5330
                    if (howManyPartiesInConference <= 3 && howManyPartiesInConference > 0)
                    {
                        nFlags |= BUTTON_FLAG_SPLIT;
                    }
                    SetButtonEnablement(1, CTILine.ON_CALL, nFlags, true);
                    string sActiveLineCallObjectId = line.CallObjectId;
                    m_UI.OnCallConferenced(sActiveLineCallObjectId, conferenceMembersList);

                    // Name the Conference Members. CallerList is never updated by the call to OnCallConferenced.
                    // The only way to get the conferenced parties is from the conference members reported by the PBX.
                    int nCallConferencedAdded = 0;
                    int nCount = 0;
                    // Names are matched to parties by position, skipping the agent's own position.
                    // Example: names A,B,C with mydn 2 name party 1 A and party 2 C. An empty name
                    // leaves its party unnamed but still uses up that party's slot.
                    foreach (string DN in strConferenceMembersNames)
                    {
                        nCount++;
                        // nCount advances for every name, so the skipped position lines up with
                        // the DN list.
                        if (nCount != mydn)
                        {
                            nCallConferencedAdded++;
                            if (!CTIUtils.StringIsEqual(DN, string.Empty))
                            {
                                var agentInfoField = new CTIInfoField(Key.NAME, "")
                                {
                                    Value = DN
                                };
                                line.GetParty(nCallConferencedAdded).AddInfoField(agentInfoField);
                            }
                        }
                    }
                    // update the display with new conference members
                    m_UI.OnCallRetrieved(sActiveLineCallObjectId);
                }
            }
        }

        public void CallOriginated(string sDeviceDN, string sCallID, string sCause)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::CallOriginated: DeviceDN: '{0}' CallId: '{1}' Cause: '{2}'", sDeviceDN, sCallID, sCause));
            if (IsDeviceOK(sDeviceDN) && !CTIUtils.StringIsEqual(m_UI.GetCurrentAgentState(), CTIAdapterSharpLib.AgentState.WRAPUP))
            {
                // A remote origination only makes the agent BUSY, without looking at any line.
                if (CTIUtils.StringIsEqual(sCause, CallOriginatedCause.SS_REMOTE.ToString()))
                {
                    m_UI.OnAgentStateChange(AgentState.BUSY);
                }
                else
                {
                    CTILine line = m_UI.GetLine(1);
                    if (line != null && line.GetNumberOfParties() > 0)
                    {
                        if (CTIUtils.StringIsEqual(sCause, CallOriginatedCause.Consultation.ToString()))
                        {
                            line.SetLineCookie(CANCEL_CONSULT_CALL, Key.TRUE);
                            int nFlags = 0;
                            nFlags |= BUTTON_FLAG_CONSULT_IN_PROGRESS;
                            SetButtonEnablement(line.LineNumber, CTILine.ON_HOLD, nFlags, true);
                            m_UI.OnCallHeld(sCallID);
                        }
                        else if (CTIUtils.StringIsEqual(sCause, CallOriginatedCause.SS_SINGLESTEP_TRANSFER.ToString()))
                        {
                            // A single-step transfer ends the call identified in the event through
                            // the engine.
                            EndCall(sCallID);
                        }
                    }
                }
            }
        }

        public void CallFailed(string sDeviceDN, string sCallID, string sCause)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::CallFailed: DeviceDN: '{0}' CallId: '{1}' Cause: '{2}'", sDeviceDN, sCallID, sCause));
            m_bCallFailed = true;
            m_bIsCallEstablishedBeforeDetailsRecieved = false;
            if (IsDeviceOK(sDeviceDN) && !CTIUtils.StringIsEqual(m_UI.GetCurrentAgentState(), CTIAdapterSharpLib.AgentState.WRAPUP))
            {
                CTILine line = m_UI.GetLine(1);
                if (line != null)
                {
                    // wipe out the dialpad and just serve up the call to disposition
                    if (line.GetNumberOfParties() <= 0)
                    {
                        line.CallObjectId = sCallID;
                        line.HideDialpad();
                        line.HideLineStatusBar();
                        line.State = CTILine.DIALING;
                        line.CallType = CTILine.AGENTCALL;
                        line.AllowDialpad = false;
                        m_UI.UIRefresh();
                    }
                    // we need to assign the originalcall id to this call..

                    if (!line.HasLineCookie(CANCEL_CONSULT_CALL) && m_UI.GetNumberOfLines() == 1)
                    {
                        line.CallObjectId = sCallID;
                        line.State = CTILine.DIALING;
                        line.CallType = CTILine.AGENTCALL;
                    }

                    // Different Call Fail Causes
                    if (CTIUtils.StringIsEqual(sCause, CallFailedCause.INVALID_DESTINATION.ToString()))
                    {
                        m_UI.OnCallAttemptFailed(Key.ENTER_VALID_NUMBER, string.Empty, string.Empty, CTILine.PENDING_HANGUP_ACKNOWLEDGENT);
                        if (line.HasLineCookie(CANCEL_CONSULT_CALL))
                        {
                            int nFlags = 0;
                            nFlags |= BUTTON_FLAG_CONSULT_FAILED_INVALID;
                            SetButtonEnablement(1, CTILine.ON_HOLD, nFlags, true);
                        }
                        else
                        {
                            SetButtonEnablement(1, CTILine.DIALING, 0, true);
                        }
                    }
                    else if (CTIUtils.StringIsEqual(sCause, CallFailedCause.Busy.ToString()) || CTIUtils.StringIsEqual(sCause, CallFailedCause.NONMON_DN.ToString()))
                    {
                        // Busy and non-monitored destinations share the busy message.
                        m_UI.OnCallAttemptFailed(string.Empty, "The number you have specified is busy.", string.Empty, CTILine.PENDING_HANGUP_ACKNOWLEDGENT);

                        if (line.HasLineCookie(CANCEL_CONSULT_CALL))
                        {
                            int nFlags = 0;
                            nFlags |= BUTTON_FLAG_CONSULT_FAILED_BUSY;
                            SetButtonEnablement(1, CTILine.ON_HOLD, nFlags, true);
                        }
                        else
                        {
                            // Both busy paths pass CONSULT_FAILED_BUSY. On hold this gives
                            // release-me and cancel-consult, and when dialing it gives handset and
                            // wait.
                            int nFlags = 0;
                            nFlags |= BUTTON_FLAG_CONSULT_FAILED_BUSY;
                            SetButtonEnablement(1, CTILine.DIALING, nFlags, true);
                        }
                    }
                    else
                    {
                        // Any other cause is shown by its raw cause text and handled like an
                        // invalid destination for the buttons.
                        m_UI.OnCallAttemptFailed(string.Empty, sCause, string.Empty, CTILine.PENDING_HANGUP_ACKNOWLEDGENT);
                        if (line.HasLineCookie(CANCEL_CONSULT_CALL))
                        {
                            int nFlags = 0;
                            nFlags |= BUTTON_FLAG_CONSULT_FAILED_INVALID;
                            SetButtonEnablement(1, CTILine.ON_HOLD, nFlags, true);
                        }
                        else
                        {
                            SetButtonEnablement(1, CTILine.DIALING, 0, true);
                        }
                    }
                }
            }
        }

        public void CallQueued(string sDeviceDN, string sCallID, string sCause)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::CallQueued(DeviceDN: '{0}', CallId: '{1}', Cause: '{2}')", sDeviceDN, sCallID, sCause));
            if (IsDeviceOK(sDeviceDN) && !CTIUtils.StringIsEqual(m_UI.GetCurrentAgentState(), CTIAdapterSharpLib.AgentState.WRAPUP))
            {
                if (!CTIUtils.StringIsEqual(sCause, CallQueuedCause.BARGE.ToString()))
                {
                    CTILine line = m_UI.GetLine(1);
                    if (line != null)
                    {
                        // The WAIT cookie is what CallRetrieved and CallDelivered look for later.
                        // CallEnded clears it.
                        line.SetLineCookie(WAIT, Key.TRUE);
                        SetButtonEnablement(1, CTILine.DIALING, 0, true);
                        line.ShowLineStatusBar(true, string.Empty, "Waiting...");
                    }
                }
                else
                {
                    CTILine line = m_UI.GetLine(1);
                    if (line != null)
                    {
                        // A barge only raises the line's waiting count. DeviceDropped lowers it
                        // instead of ending the call.
                        line.NumCallsWaiting++;
                    }
                }
            }
        }

        public void CallDiverted(string sDeviceDN, string sCallID, string sCause, string sEventState)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::CallDiverted: DeviceDN: '{0}' CallId: '{1}' Cause: '{2}' EventState: '{3}'", sDeviceDN, sCallID, sCause, sEventState));
            if (IsDeviceOK(sDeviceDN) && !CTIUtils.StringIsEqual(m_UI.GetCurrentAgentState(), CTIAdapterSharpLib.AgentState.WRAPUP))
            {
                CTILine line = m_UI.GetLine(1);
                if (line != null && line.GetNumberOfParties() > 0)
                {
                    CallEnded(sDeviceDN, sCallID, sCause, sEventState);
                }
            }
        }

        public void DeviceDropped(string sDeviceDN, string sCallID, string sCause, string sDroppedDeviceDN)
        {
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::DeviceDropped: DeviceDN: '{0}' CallId: '{1}' Cause: '{2}' DroppedDeviceDN: '{3}'", sDeviceDN, sCallID, sCause, sDroppedDeviceDN));
            if (IsDeviceOK(sDeviceDN) && !CTIUtils.StringIsEqual(m_UI.GetCurrentAgentState(), CTIAdapterSharpLib.AgentState.WRAPUP))
            {
                CTILine line = m_UI.GetLine(1);
                if (line != null && line.GetNumberOfParties() > 0)
                {
                    // The drop is handled in three ways: one line with one party, one line with a
                    // conference, or more than one line.
                    int lines = m_UI.GetNumberOfLines();
                    if (lines == 1 && line.GetNumberOfParties() == 1)
                    {
                        // No parties left? Remove the party from line 1 and hide the call line
                        if (line.HasLineCookie(CANCEL_CONSULT_CALL))
                        {
                            line.ClearLineCookie(CANCEL_CONSULT_CALL);
                            SetButtonEnablement(1, CTILine.DIALING, 0, true);
                        }
                        else if (line.NumCallsWaiting < 1)
                        {
                            CallEnded(sDeviceDN, sCallID, string.Empty, string.Empty);
                        }
                        else
                        {
                            // A barged-in waiting call absorbs this drop, so the line stays up.
                            line.NumCallsWaiting--;
                        }
                    }
                    else if (lines == 1 && line.GetNumberOfParties() > 1)
                    {
                        // Removing parties from a conference call on line 1
                        // no parties left? Remove the party from line 1 and hide the call line
                        string sDropPartyANI = string.Empty;
                        // The dropped party is the reported DN when one is given. Otherwise it is
                        // the first party whose ANI has at least seven characters, else party 2.
                        // Example: ANIs 2001 and 5551234567 pick the second, since 2001 has only
                        // four characters.
                        if (!CTIUtils.StringIsEqual(sDroppedDeviceDN, string.Empty))
                        {
                            sDropPartyANI = sDroppedDeviceDN;
                        }
                        else
                        {
                            // Try to find the first phone that could be a dropped party, that is digits
                            for (int i = 1; i <= line.GetNumberOfParties(); i++)
                            {
                                string strANI = line.GetParty(i).ANI;
                                // ANI length is the only test for a phone-like value, so short
                                // internal extensions are passed over.
                                if (strANI.Length >= 7)
                                {
                                    sDropPartyANI = strANI;
                                    break;
                                }
                            }
                            // No phone number in the string so fall back to the second party
                            if (CTIUtils.StringIsEqual(sDropPartyANI, string.Empty))
                            {
                                sDropPartyANI = line.GetParty(2).ANI;
                            }
                        }

                        // Remove the party from line 1
                        m_UI.OnCallPartyDropped(sCallID, sDropPartyANI);

                        int nFlags = 0;
                        // The party count is read again after the drop. More than one remaining
                        // party keeps the conference buttons, and at most two also offer split.
                        // Example: three parties minus one leave 2, so conference plus split; one
                        // left gives plain ON_CALL.
                        int numLeftInThisLine = line.GetNumberOfParties();

                        if (line != null && numLeftInThisLine > 1)
                        {
                            nFlags |= BUTTON_FLAG_IN_CONFERENCE;

                            // Can only split conferences with 3 callers max on the Elderix 5330
                            if (numLeftInThisLine <= 2)
                            {
                                nFlags |= BUTTON_FLAG_SPLIT;
                            }
                        }
                        SetButtonEnablement(1, CTILine.ON_CALL, nFlags, true);
                    }
                    else
                    {
                        // This is where we are in a tansfer or conference to another call scenario and we have two lines
                        // open.
                        // Remove the party from line 1
                        // no parties left? Remove the party from line 1 and hide the call line

                        // alway drop the OnHold line, no matter the DeviceDN, too much neeeded code to do it correctly
                        CTILine fromLine = GetLineOnHold();

                        // With several lines, the held line is always the one ended, whatever
                        // device was dropped. Nothing happens if no line is on hold.
                        if (fromLine != null)
                        {
                            if (fromLine.Fixed) fromLine.Fixed = false;
                            m_UI.OnCallEnd(fromLine.CallObjectId, true);

                            // The first line not OPEN becomes the fixed line. It loses its
                            // cancel-consult cookie and takes the event's call id.
                            CTILine toLine = GetLineNotOpen();// hopefully the other line with an active call on it
                            if (toLine != null)
                            {
                                if (!toLine.Fixed) toLine.Fixed = true;
                                if (toLine.HasLineCookie(CANCEL_CONSULT_CALL))
                                {
                                    toLine.ClearLineCookie(CANCEL_CONSULT_CALL);
                                }
                                toLine.CallObjectId = sCallID;
                                // The surviving line keeps ON_CALL buttons only if it is already
                                // on a call; any other state is shown as dialing.
                                if (toLine.State != CTILine.ON_CALL)
                                {
                                    SetButtonEnablement(toLine.LineNumber, CTILine.DIALING, 0, true);
                                }
                                else
                                {
                                    SetButtonEnablement(toLine.LineNumber, CTILine.ON_CALL, 0, true);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the Agent ID
        /// </summary>
        /// <returns>the Agent ID</returns>
        public string GetAgentId()
        {
            // This and the following accessors delegate to the engine. ConnectionStatusChanged,
            // AgentStateChanged and CallRetrieved call GetAgentId and IsHotdeskingAgent, so they
            // too need Initialize to have run.
            return m_Engine.GetAgentID();
        }

        /// <summary>
        /// Gets the agent's extension.
        /// </summary>
        /// <returns>the agent's extension</returns>
        public string GetAgentExtension()
        {
            return m_Engine.GetAgentExtension();
        }


        public bool IsHotdeskingAgent()
        {
            // A hotdesking agent without an agent id is still treated as an ACD agent by the
            // isNonACDAgent checks in this class.
            return m_Engine.CheckHotdeskingAgent();
        }
        public bool IsIdentityLoginEnabled()
        {
            return m_Engine.IsIdentityLoginEnabled();
        }
        public bool IsInWorkTimer()
        {
            return m_Engine.IsInWorktimer();
        }

        public void Disconnect()
        {
            m_Engine.Disconnect();
        }

        public void CloseEventQueue()
        {
            m_Engine.CloseEventQueue();
        }
        #region INTERFACE CONNECTOR IMPLEMENTATION

        // this will display a status bar message to the user.  by default status bar messages will be cleared
        // after 5 seconds.  however, the worktimer will override this until it is complete!
        public void DisplayMessage(bool isError, string msg, int messageDisplayTimeInMilliseconds = 5000)
        {
            // Shows the message with the given display time and refreshes, then hides the bar and
            // refreshes again right away. How long it stays visible depends on how UIShowStatusBar
            // treats the time argument.
            Logger.Log(Level.DEBUG, TOKEN_CONTACT_CENTER_CONNECTOR, String.Format("ElderixEventSink::DisplayMessage(isError: '{0}', msg: '{1}')", isError, msg));

            m_UI.UIShowStatusBar(isError, Key.USER_MESSAGE_ID, msg, messageDisplayTimeInMilliseconds);
            m_UI.UIRefresh();
            m_UI.UIHideStatusBar();
            m_UI.UIRefresh();
        }


        #endregion
    }
}
