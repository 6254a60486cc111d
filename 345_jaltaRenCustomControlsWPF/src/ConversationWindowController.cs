/*
 * Connects a running Lync client to WPF wrapper windows through the Lync SDK, and docks a Lync
 * conversation window into a WindowWrapper once a tracked conversation has a matching call subject
 * and has been accepted. Conversations are tracked in a dictionary keyed by the string form of
 * their Modalities property. Each ConversationItem holds the subject, acceptance, docking and
 * wrapper state that the event handlers share. Control runs from InitLync through WireUpLync into
 * OnConversationAdded, OnModalityStateChanged and OnConversationPropertyChanged, then ends in
 * TryToInitConversationWindow and CreateSnapWindow on the UI thread. When the client is absent,
 * signed out or disconnected, a 20-second retry timer calls InitLync again, and clicks in wrapper
 * windows are passed on through the public events.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Conversation;
using Microsoft.Lync.Model.Extensibility;
using Microsoft.Win32;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.CustomControls.WPF.Resources;
using jaltaRen.CustomControls.WPF;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;
using Button = System.Windows.Controls.Button;
using Timer = System.Threading.Timer;

namespace jaltaRen.CustomControls.WPF
{
    using Application = System.Windows.Application;
    using Contact = Microsoft.Lync.Model.Contact;
    public partial class ConversationWindowController : System.Windows.Controls.Control
    {
        /// <summary>
        /// Label passed as the Token on every log entry this class writes.
        /// </summary>
        private readonly string EVENT_HEADER = "ConversationWindowController";

        /// <summary>
        /// Availability codes with explicit values, so casts to and from int keep exactly these
        /// numbers.
        /// </summary>
        public enum CommunicatorAvailability
        {
            Unknown = 0,
            Online = 1,
            OnlineIdle = 2,
            DoNotDisturb = 3,
            Offline = 4,
            Busy = 5,
            BusyIdle = 6,
            BeRightBack = 7,
            Away = 8
        }

        /// <summary>
        /// Status codes written as unchecked int casts, so each member holds exactly the
        /// hexadecimal value shown beside it.
        /// </summary>
        public enum CommunicatorStatus
        {
            Unknown = unchecked((int)0x00000000),
            Offline = unchecked((int)0x00000001),    /* Offline and unable to communicate */
            Online = unchecked((int)0x00000002),    /* Online and available for communications */
            Invisible = unchecked((int)0x00000006),    /* Online but appearing to others as offline */
            Busy = unchecked((int)0x0000000a),    /* Online but either in a call, in a meeting or both */
            BeRightBack = unchecked((int)0x0000000e),    /* Online but expected to return shortly */
            Idle = unchecked((int)0x00000012),    /* Online but has been idle for a while */
            Away = unchecked((int)0x00000022),    /* Online but expected to be away or otherwise occupied */
            OnThePhone = unchecked((int)0x00000032),    /* No longer used - left in for backwards compatibility */
            OutToLunch = unchecked((int)0x00000042),    /* No longer used - left in for backwards compatibility */
            InAMeeting = unchecked((int)0x00000052),    /* No longer used - left in for backwards compatibility */
            OutOfOffice = unchecked((int)0x00000062),   /* Online but expected to be away or otherwise occupied */
            DoNotDisturb = unchecked((int)0x00000072),   /* Online but wishes not to be disturbed */
            InAConference = unchecked((int)0x00000082),    /* No longer used - left in for backwards compatibility */
            UrgentInterruptionsOnly = unchecked((int)0x00000092),    /* Online but wishes not to be disturbed */
            Inactive = unchecked((int)0x000000A2), /* Preserved for 16.0 version compatibility only. Previously a LKF_UCR user state */
            Custom = unchecked((int)0x000000B2), /* Indicates that a custom state is being used, the custom state itself can be found with LkFolder::GetCustomState */
            LocalFindingServer = unchecked((int)0x00000100), /* Indicates that a local application is in the process of discovering a server on which to log in */
            LocalConnectingToServer = unchecked((int)0x00000200), /* Indicates that a local application is currently contacting a server to log in */
            LocalSynchronizingWithServer = unchecked((int)0x00000300), /* Indicates that a local application is currently exchanging data with a server */
            LocalDisconnectingFromServer = unchecked((int)0x00000400)  /* Indicates that a local application is disconnecting from the server */
        }

        //delegates
        public event NewConversationDelegate NewConversationEvent;
        /// <summary>
        /// Raised from OnConversationRemoved after the conversation's property handler has been
        /// detached.
        /// </summary>
        public event ConversationRemovedDelegate ConversationRemoveEvent;
        /// <summary>
        /// Raised with the client's state change before this controller reacts to it by
        /// reconnecting or starting the retry timer.
        /// </summary>
        public event LyncStateChangedDelegate StateChangedEvent;
        /// <summary>
        /// Raised without arguments when the client disconnects, just before the retry timer is
        /// started.
        /// </summary>
        public event ClientDisconnectedDelegate ClientDisconnectedEvent;
        /// <summary>
        /// The click events carry the clicked button's CommandParameter as text, or an empty string
        /// when it has none.
        /// </summary>
        public event ConversationWindowButtonDelegate ShowTransferClicked;
        public event ConversationWindowButtonDelegate WhisperClicked;
        public event ConversationWindowButtonDelegate BargeInClicked;
        /// <summary>
        /// Forwarded from a wrapper window's TransferToClicked with the conferencing URI and target
        /// SIP text it supplies.
        /// </summary>
        public event TransferToButtonDelegate TransferToClicked;

        //public properties
        public bool IsBargeInButtonVisible { get; set; }
        public bool IsTransferButtonVisible { get; set; }
        public bool IsWhisperButtonVisible { get; set; }
        public bool IsLoggingEnabled { get; set; }

        //private members
        private LyncClient _LyncClient;
        /// <summary>
        /// Automation entry point that returns the ConversationWindow for a conversation, used for
        /// docking and undocking.
        /// </summary>
        private Automation _LyncAutomation;
        /// <summary>
        /// Chooses which subjects open a window: agents dock incoming ACD calls, and supervisors
        /// dock silent-monitor and request-session calls.
        /// </summary>
        private bool _IsSupervisor;
        /// <summary>
        /// Title set through SetTitle; when it is empty or equals the default resource title,
        /// CreateSnapWindow uses the second participant's display name instead.
        /// </summary>
        private string _Title;
        /// <summary>
        /// Windows Forms control used to move window work onto its thread when no WPF Application
        /// is running.
        /// </summary>
        private Control _Control;
        /// <summary>
        /// Key of the last window CreateSnapWindow began to build. CloseWindow clears it, and while
        /// it is set an agent's activity change can close that window.
        /// </summary>
        private string _CurrentConversationWindowId;
        /// <summary>
        /// Used as both the first delay and the repeat period of the retry timer.
        /// </summary>
        private readonly TimeSpan _RetryInterval = TimeSpan.FromSeconds(20);
        /// <summary>
        /// Created with only a callback, so it stays idle until StartLyncTimer gives it a due time.
        /// </summary>
        private readonly Timer _RetryTimer;
        /// <summary>
        /// Tracked conversations keyed by the string form of the Modalities property.
        /// OnConversationAdded keeps at most one key by removing every other one when a new key
        /// arrives.
        /// </summary>
        private Dictionary<string, ConversationItem> _ConversationList;
        /// <summary>
        /// Whether a Reserved2 property change may close the wrapper window of a conversation that
        /// has fewer than two participants.
        /// </summary>
        private bool _IsCloseConversationWindow;

        /// <summary>
        /// Chains to the main constructor first, which already runs InitLync, and only then stores
        /// the control. That first InitLync therefore sees _Control as null.
        /// </summary>
        public ConversationWindowController(bool isSupervisor, Control control)
            : this(isSupervisor)
        {
            this._Control = control;
        }


        /// <summary>
        /// Sets the flags and shared state, then tries to connect at once. Any exception is logged
        /// and the object is left as far as it got.
        /// </summary>
        public ConversationWindowController(bool isSupervisor)
        {
            try
            {
                Logger.Log(Level.Info, new Token(EVENT_HEADER), "Conversation window controller connecting to Lync Client...");

                this._IsSupervisor = isSupervisor;
                // Supervisors get barge-in and whisper buttons, and agents get the transfer
                // button.
                this.IsTransferButtonVisible = !isSupervisor;
                this.IsBargeInButtonVisible = isSupervisor;
                this.IsWhisperButtonVisible = isSupervisor;
                // A missing or empty setting means true. Other text goes through
                // Convert.ToBoolean, which accepts "true" or "false" in any case and throws on
                // anything else. That throw lands in the catch below before the dictionary and the
                // timer are created.
                this._IsCloseConversationWindow = string.IsNullOrEmpty(ConfigurationManager.AppSettings["CloseConversationWindow"]) ? true : Convert.ToBoolean(ConfigurationManager.AppSettings["CloseConversationWindow"]);
                this._ConversationList = new Dictionary<string, ConversationItem>();
                // The timer must exist before InitLync runs, because InitLync starts it whenever
                // the client cannot be reached.
                this._RetryTimer = new Timer(OnRetryTimerElapsed);
                this.InitLync();
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Error, new Token(this.EVENT_HEADER), "Unable to initiate Conversation Window Controller , Error: {0}", exception.ToString());
            }

        }

        #region event handlers

        /// <summary>
        /// On IM Activity Change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            try
            {
                // The sender is the signed-in user's own contact, which WireUpLync subscribed to.
                Contact c = ((Contact)sender);

                if (c != null)
                {
                    // The activity is read as text and compared below against two resource
                    // strings.
                    string myActivity = c.GetContactInformation(ContactInformationType.Activity).ToString();

                    Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Activity: " + myActivity);

                    // Applies only to agents who have a window in progress. Supervisors' windows
                    // are not closed by activity changes.
                    if (!string.IsNullOrEmpty(_CurrentConversationWindowId) && !_IsSupervisor)
                    {
                        //if silent monitoring is over Activity change event will trigger this code and close the Conversation window
                        if (myActivity == Resource.AvailableForACD || myActivity == Resource.WorkTimer)
                        {
                            // An activity equal to either resource value means the call or silent
                            // monitoring is over, so the current window is closed and the tracked
                            // ID cleared.
                            Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Closing Conversation Window " + _CurrentConversationWindowId + " Since Activity Changed To: " + myActivity);
                            CloseWindow(_CurrentConversationWindowId);
                        }
                    }
                }
            }
            catch (NotSignedInException) { }
            catch (System.Exception ex)
            {
                // NotSignedInException is ignored above because the contact can raise events while
                // the client is signing out. Any other error is only logged.
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Error while Contact Information Changed , Error: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// On New Incoming Conversations
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConversationAdded(object sender, ConversationManagerEventArgs e)
        {
            try
            {
                Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "New Conversation Event");

                if (e != null && e.Conversation != null)
                {
                    // The conversation key is the text of the Modalities property, and the same
                    // key is read in every other handler. When the property is missing, the key is
                    // empty and the conversation is not tracked.
                    string Id = e.Conversation.Properties[ConversationProperty.Modalities] != null ? e.Conversation.Properties[ConversationProperty.Modalities].ToString() : string.Empty;
                    string Subject = e.Conversation.Properties[ConversationProperty.Subject] != null ? e.Conversation.Properties[ConversationProperty.Subject].ToString() : string.Empty;
                    string ConferencingUri = e.Conversation.Properties[ConversationProperty.SimpleUri] != null ? e.Conversation.Properties[ConversationProperty.SimpleUri].ToString() : string.Empty;

                    if (!string.IsNullOrEmpty(Id))
                    {
                        // An existing key keeps its item, so a repeated ConversationAdded for the
                        // same key keeps its subject, acceptance and wrapper.
                        if (!_ConversationList.ContainsKey(Id))
                        {

                            Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Creating New Conversation Item, ID: " + Id + ", ConferencingUri: " + ConferencingUri);
                            _ConversationList.Add(Id, new ConversationItem(Id));

                            // The keys are copied first, because removing entries while
                            // enumerating the dictionary's own Keys would throw. For example, with
                            // "A" tracked and "B" arriving, the list becomes just "B".
                            List<string> cList = _ConversationList.Keys.ToList();
                            if (_ConversationList.Count > 1)
                            {
                                foreach (string cid in cList)
                                {
                                    if (cid != Id)
                                    {
                                        Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Removing previous Conversation Item, ID: " + cid);
                                        _ConversationList.Remove(cid);
                                    }
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(Subject))
                        {
                            Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Subject: " + Subject);

                            // The subject is stored only if it contains one of the three call
                            // markers. Otherwise the item keeps an empty Subject until
                            // OnConversationPropertyChanged sees a matching subject.
                            if (Subject.Contains(Resource.SilentMonitorSession) || Subject.Contains(Resource.IncomingACDCallFrom) || Subject.Contains(Resource.RequestSessionForAgent))
                            {
                                _ConversationList[Id].Subject = Subject;
                                Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "ACD Call Detected, ID: " + Id + ", ConferencingUri: " + ConferencingUri + ", Subject: " + Subject);
                            }
                        }
                        else
                        {
                            Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Subject is Empty or NULL");
                        }

                        // Watching the audio/video modality is what later attaches
                        // OnConversationPropertyChanged. Each ConversationAdded for the
                        // conversation adds another subscription here.
                        e.Conversation.Modalities[ModalityTypes.AudioVideo].ModalityStateChanged += OnModalityStateChanged;
                        Logger.Log(Level.Info, new Token(EVENT_HEADER), "New Conversation Added, ID: " + Id);
                    }
                    else
                    {
                        Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Unable to Create a Window Since Conversation ID is Empty or Null!");
                    }


                }
                else
                {
                    Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Unable to Create New Conversation Window Since Conversation is Empty or Null!");
                }

                // Subscribers are notified whether or not the conversation was tracked, including
                // when e or its conversation is null.
                if (NewConversationEvent != null)
                {
                    NewConversationEvent(e);
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Unable to Create New Conversation Window, Error: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// On Conversation End
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConversationRemoved(object sender, ConversationManagerEventArgs e)
        {
            // Stops property tracking for the ended conversation. Its item stays in the dictionary
            // until OnWindowClosed, CloseWindow or the next new conversation removes it.
            e.Conversation.PropertyChanged -= OnConversationPropertyChanged;

            // The removal is passed on after the handler is detached, so subscribers see a
            // conversation this controller no longer follows.
            if (ConversationRemoveEvent != null)
            {
                ConversationRemoveEvent(e);
            }
        }

        /// <summary>
        /// On Audio Video Modality State Change: from the first live state on, the conversation's
        /// property changes (subject, acceptance, end) are followed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnModalityStateChanged(object sender, ModalityStateChangedEventArgs e)
        {
            try
            {
                Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Modality State Changed: Old State = " + e.OldState + ", New State = " + e.NewState);

                // The sender is the audio/video modality subscribed in OnConversationAdded.
                Conversation conversation = ((Modality)sender).Conversation;

                // Disconnected states are skipped, so a finished call does not re-attach the
                // property handler.
                if (conversation != null && e.NewState != ModalityState.Disconnected)
                {
                    // Detaching before attaching leaves exactly one OnConversationPropertyChanged
                    // handler, however many state changes arrive.
                    conversation.PropertyChanged -= OnConversationPropertyChanged;
                    conversation.PropertyChanged += OnConversationPropertyChanged;
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Error while Modality State Changed, Error: {0}", ex.ToString());
            }
        }

        private void OnConversationPropertyChanged(object sender, ConversationPropertyChangedEventArgs e)
        {
            try
            {
                // The sender is a conversation whose property handler was attached in
                // OnModalityStateChanged.
                var senderConversation = ((Conversation)sender);

                if (senderConversation != null)
                {
                    // The same key as OnConversationAdded, taken from the Modalities property
                    // text.
                    string id = senderConversation.Properties[ConversationProperty.Modalities].ToString();

                    if (e != null)
                    {
                        if (e.Value != null)
                        {
                            if (e.Property == ConversationProperty.Subject)
                            {
                                // A matching subject creates the item if it is missing and
                                // overwrites the stored subject either way. This lets a subject
                                // that arrives after ConversationAdded still qualify the
                                // conversation.
                                if (e.Value.ToString().Contains(Resource.SilentMonitorSession) || e.Value.ToString().Contains(Resource.IncomingACDCallFrom) || e.Value.ToString().Contains(Resource.RequestSessionForAgent))
                                {
                                    if (!_ConversationList.ContainsKey(id))
                                    {
                                        Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Adding Conversation through Property Changeded Event, ID: " + id + "...");
                                        _ConversationList.Add(id, new ConversationItem(id));
                                    }
                                    {
                                        Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Changing Subject of ID: " + id + " from: " + _ConversationList[id].Subject + " to: " + e.Value.ToString());
                                        _ConversationList[id].Subject = e.Value.ToString();
                                    }
                                }
                            }

                            if (e.Property == ConversationProperty.IsAccepted)
                            {
                                // The acceptance value is converted to a number, and only 1 marks
                                // the item accepted. Other values leave the flag unchanged, so
                                // acceptance is never cleared here.
                                var accepted = Convert.ToInt16(e.Value);

                                if (accepted == 1)
                                {
                                    if (_ConversationList.ContainsKey(id))
                                    {
                                        _ConversationList[id].IsAccepted = true;
                                    }
                                }
                            }
                            else if (e.Property == ConversationProperty.Reserved2)
                            {
                                // For Reserved2, the new property value replaces the key, and both
                                // the close check and the final docking check below use that
                                // value.
                                id = (e.Value.ToString());

                                if (_ConversationList.ContainsKey(id))
                                {
                                    if (_IsCloseConversationWindow)
                                    {
                                        // The window is closed only when fewer than two
                                        // participants remain, meaning the other side has left.
                                        if (senderConversation.Participants.Count < 2)
                                        {
                                            Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Reserved2 Property Change Event Detected, Closing Conversation Window, ID: " + id + "...");

                                            // Detached first, so property changes that arrive
                                            // while the window closes do not start another docking
                                            // attempt.
                                            senderConversation.PropertyChanged -= OnConversationPropertyChanged;

                                            // The close is marshalled to the WPF dispatcher when
                                            // one exists, or else to the Windows Forms control
                                            // when a cross-thread call is needed.
                                            if (Application.Current != null)
                                            {
                                                if (_ConversationList[id].WindowWrapper != null)
                                                {
                                                    Application.Current.Dispatcher.Invoke((Action)(() => _ConversationList[id].WindowWrapper.Close()));
                                                }
                                            }
                                            else if (_Control != null && _Control.InvokeRequired)
                                            {
                                                if (_ConversationList[id].WindowWrapper != null)
                                                {
                                                    _Control.Invoke((Action)(() => _ConversationList[id].WindowWrapper.Close()));
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Every change with a value is logged as property name and value,
                            // after the special cases above.
                            Logger.Log(Level.Verbose, new Token(EVENT_HEADER), e.Property + " : " + e.Value);
                        }
                        else
                        {
                            Logger.Log(Level.Verbose, new Token(EVENT_HEADER), e.Property.ToString());
                        }
                    }

                    // Docking needs all three: a matching subject, acceptance and no earlier dock.
                    // The check runs after every property change, so whichever of subject or
                    // acceptance arrives last triggers it. For example, a subject change alone
                    // does nothing, and a later IsAccepted change of 1 calls
                    // TryToInitConversationWindow.
                    if (_ConversationList.ContainsKey(id))
                    {
                        if (!string.IsNullOrEmpty(_ConversationList[id].Subject))
                        {
                            if (_ConversationList[id].IsAccepted)
                            {
                                if (!_ConversationList[id].IsDocked)
                                {
                                    if (_ConversationList[id].Subject.Contains(Resource.SilentMonitorSession) || _ConversationList[id].Subject.Contains(Resource.IncomingACDCallFrom) || _ConversationList[id].Subject.Contains(Resource.RequestSessionForAgent))
                                    {
                                        TryToInitConversationWindow(senderConversation);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors are logged and swallowed, so one failing property event does not stop
                // later events for the same conversation.
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Error occured while conversation property changed event, Error: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// On Transfer Button Clicked
        /// </summary>
        /// <param name="ConferencingUri"></param>
        /// <param name="transferToSip"></param>
        private void OnTransferToClicked(string ConferencingUri, string transferToSip)
        {
            // Passed on only when something subscribed. The log entry is written either way.
            if (TransferToClicked != null)
            {
                TransferToClicked(ConferencingUri, transferToSip);
            }
            Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Transfered to Clicked: " + ConferencingUri);
        }

        /// <summary>
        /// On Window Close
        /// </summary>
        /// <param name="windowId"></param>
        private void OnWindowClosed(string windowId)
        {
            Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Closing Wrapper Window, ID: " + windowId);

            try
            {
                // The item is dropped when its wrapper reports it closed, so a later conversation
                // with the same key starts from a fresh item.
                if (_ConversationList.ContainsKey(windowId))
                {
                    _ConversationList.Remove(windowId);
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Error closing Wrapper Window {0}", ex.ToString());
            }
        }

        /// <summary>
        /// On Lync State Change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLyncStateChanged(object sender, ClientStateChangedEventArgs e)
        {
            Logger.Log(Level.Verbose, new Token(EVENT_HEADER), " State Changed: Old State = " + e.OldState + ", New State = " + e.NewState);

            // Subscribers hear the state change before the reconnect logic below runs.
            if (StateChangedEvent != null)
            {
                StateChangedEvent(e);
            }

            // Signing in runs InitLync again. WireUpLync detaches its handlers before attaching,
            // so this does not double them.
            if (e.NewState == ClientState.SignedIn)
            {
                Logger.Log(Level.Info, new Token(EVENT_HEADER), "Lync Client SignedIn... Initiating Conversation Window...");
                this.InitLync();
            }
            else if (e.NewState == ClientState.SigningOut)
            {
                // Signing out only arms the retry timer. Each tick calls InitLync, which waits
                // until the client reports SignedIn again.
                Logger.Log(Level.Info, new Token(EVENT_HEADER), "Lync Client Signed Out ... Starting Reconnect Timer...");
                this.StartLyncTimer();
            }

        }

        /// <summary>
        /// On Lync Disconnect
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLyncDisconnected(object sender, EventArgs e)
        {
            // The header and message text are concatenated into the token argument here.
            Logger.Log(Level.Warning, new Token(this.EVENT_HEADER) + " LyncClient Client Disconnected", "Client has shut down, starting reconnect timer.");

            if (ClientDisconnectedEvent != null)
            {
                ClientDisconnectedEvent();
            }

            // Reconnection is left to the timer, which calls InitLync every 20 seconds until it
            // succeeds.
            this.StartLyncTimer();
        }

        /// <summary>
        /// On Retry Timer Elapsed
        /// </summary>
        /// <param name="aState"></param>
        private void OnRetryTimerElapsed(object aState)
        {
            Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Trying to Reconnect to Lync...");

            // Runs on a thread-pool thread. The timer is stopped before InitLync so a successful
            // connect leaves it off, and any failure path in InitLync starts it again.
            this.StopLyncTimer();
            this.InitLync();
        }

        /// <summary>
        /// On Whisper Button Clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnWhisperClick(object sender, RoutedEventArgs e)
        {
            // Raised only when someone is listening and the sender is a WPF button. The button's
            // CommandParameter carries the conference URI.
            if (WhisperClicked != null && sender is Button)
            {
                var thisButton = (Button)sender;
                var ConferenceUri = thisButton.CommandParameter != null ? thisButton.CommandParameter.ToString() : string.Empty;

                WhisperClicked(ConferenceUri);
                Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Whisper In Clicked!");
            }
        }

        /// <summary>
        /// On Barge In Clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBargeInClick(object sender, RoutedEventArgs e)
        {
            // Same pattern as whisper: the conference URI comes from the clicked button's
            // CommandParameter, or is empty when none is set.
            if (BargeInClicked != null && sender is Button)
            {
                var thisButton = (Button)sender;
                var ConferenceUri = thisButton.CommandParameter != null ? thisButton.CommandParameter.ToString() : string.Empty;

                BargeInClicked(ConferenceUri);
                Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Barge In Clicked!");
            }
        }

        /// <summary>
        /// OnShow Transfer Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnShowTransferClick(object sender, RoutedEventArgs e)
        {
            // The button's CommandParameter is passed on as the SIP text of the transfer target
            // list to show.
            if (ShowTransferClicked != null && sender is Button)
            {
                var thisButton = (Button)sender;
                var sipId = thisButton.CommandParameter != null ? thisButton.CommandParameter.ToString() : string.Empty;

                ShowTransferClicked(sipId);
                Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Show Transfer Clicked!");
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Gets the SipID of Currently Logged User
        /// </summary>
        /// <returns></returns>
        public string GetMySip()
        {
            try
            {
                // Returns the signed-in user's contact URI, or null when no client is connected or
                // the lookup throws.
                if (_LyncClient != null)
                {
                    return _LyncClient.Self.Contact.Uri;
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Error occured while Getting the Sip ID, Error: {0}", ex.ToString());
            }

            return null;
        }

        public void SetTitle(string title)
        {
            // Read only when CreateSnapWindow builds a window, so it affects windows created
            // afterwards.
            this._Title = title;
        }

        /// <summary>
        /// The single-argument overloads pass a null window ID, which applies the state to every
        /// tracked window.
        /// </summary>
        public void SetTransferButtonState(bool isEnabled)
        {
            SetTransferButtonState(isEnabled, null);
        }

        public void SetBargeInButtonState(bool isEnabled)
        {
            SetBargeInButtonState(isEnabled, null);
        }

        public void SetWhisperButtonState(bool isEnabled)
        {
            SetWhisperButtonState(isEnabled, null);
        }

        public void SetTransferButtonState(bool isEnabled, string windowId)
        {
            // An entry is selected when its key equals windowId, or for every entry when windowId
            // is null or empty.
            IEnumerable<WindowWrapper> wrappers = _ConversationList.Where(c => c.Key == windowId || string.IsNullOrEmpty(windowId)).Select(c => c.Value.WindowWrapper);

            foreach (var window in wrappers)
            {
                window.butTransfer.IsEnabled = isEnabled;
            }
        }

        public void SetBargeInButtonState(bool isEnabled, string windowId)
        {
            // Same selection as the transfer overload, applied to the barge-in button.
            IEnumerable<WindowWrapper> wrappers = _ConversationList.Where(c => c.Key == windowId || string.IsNullOrEmpty(windowId)).Select(c => c.Value.WindowWrapper); 

            foreach(var window in wrappers)
            {
                window.butBargeIn.IsEnabled = isEnabled;
            }
        }

        public void SetWhisperButtonState(bool isEnabled, string windowId)
        {
            // Same selection as the transfer overload, applied to the whisper button.
            IEnumerable<WindowWrapper> wrappers = _ConversationList.Where(c => c.Key == windowId || string.IsNullOrEmpty(windowId)).Select(c => c.Value.WindowWrapper);

            foreach (var window in wrappers)
            {
                window.butWhisper.IsEnabled = isEnabled;
            }
        }

        /// <summary>
        /// Docks the Lync conversation window in a window panel handle
        /// </summary>
        /// <param name="panelHandle"></param>
        /// <returns></returns>
        public ConversationWindow WindowPanelHandle(IntPtr panelHandle, Conversation conversation, string Id)
        {
            try
            {
                // Looks up the Lync window for the conversation and docks it into the given native
                // panel handle, unless an earlier attempt for this ID failed.
                ConversationWindow convWin = _LyncAutomation.GetConversationWindow(conversation);

                // After one failure, later calls return the window without docking it, so a bad
                // conversation is not retried.
                if (!_ConversationList[Id].IsDockingError)
                {
                    convWin.Dock(panelHandle);
                    _ConversationList[Id].IsDocked = true;
                }

                return convWin;
            }
            catch (System.Exception ex)
            {
                // The error flag also stops CreateSnapWindow from trying again. Returning null
                // tells it to abandon the wrapper it just built.
                _ConversationList[Id].IsDockingError = true;

                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Error occured while Docking Conversation Window, Error: {0}", ex.ToString());

                return null;
            }
        }

        /// <summary>
        /// Closes  the window specified by the tapID/Conversation ID
        /// </summary>
        /// <param name="windowToBeClosedId"></param>
        public void CloseWindow(string windowToBeClosedId)
        {
            try
            {
                Logger.Log(Level.Info, new Token(EVENT_HEADER), "Closing Conversation Window, ID: " + windowToBeClosedId + "...");

                // Nothing is closed for an empty or unknown ID, but the current ID is still
                // cleared below.
                if (string.IsNullOrEmpty(windowToBeClosedId) == false && _ConversationList.ContainsKey(windowToBeClosedId))
                {
                    var window = _ConversationList[windowToBeClosedId].WindowWrapper;

                    if (window != null)
                    {
                        if (Application.Current != null)
                        {
                            // The close runs on the WPF dispatcher at Background priority, and
                            // Invoke waits until it has run.
                            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, (Action)(window.Close));
                        }
                        else if (_Control != null && _Control.InvokeRequired)
                        {
                            _Control.Invoke((Action)(window.Close));
                        }

                        // The item is removed only when it had a wrapper. An item without one
                        // stays tracked.
                        _ConversationList.Remove(windowToBeClosedId);
                    }
                }

                // Cleared on every path that does not throw, which stops
                // OnContactInformationChanged from closing anything until the next window is
                // created.
                _CurrentConversationWindowId = string.Empty;
            }
            catch (System.Exception ex)
            {
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Error occured while Closing Window, Error: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Check if Lync Client is Running
        /// </summary>
        /// <returns>bool</returns>
        public bool IsRunning()
        {
            try
            {
                // Reads the UpAndRunning value under HKCU\Software\IM Providers\Communicator, and
                // treats the number 2 as running.
                RegistryKey localmachine = Registry.CurrentUser.OpenSubKey("Software");

                if (localmachine != null)
                {
                    // Each using disposes the parent key once the child key has been opened from
                    // it. A missing key at any level returns false.
                    using (RegistryKey software = localmachine)
                        localmachine = software.OpenSubKey("IM Providers");

                    if (localmachine != null)
                    {
                        using (RegistryKey providers = localmachine)
                            localmachine = providers.OpenSubKey("Communicator");

                        if (localmachine != null)
                        {
                            using (localmachine)
                            {
                                // A missing value defaults to 2, so an existing Communicator key
                                // without UpAndRunning counts as running.
                                int r = Convert.ToInt32(localmachine.GetValue("UpAndRunning", 2));

                                if (r == 2)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Unable to determine if Lync is running. Error: {0}", ex.ToString());
            }

            return false;
        }

        public void UnDockAllConversations()
        {
            // Runs only when something is tracked, but then undocks every docked conversation the
            // client has, tracked or not.
            if (_ConversationList.Count > 0)
            {
                foreach (Conversation Conversation in _LyncClient.ConversationManager.Conversations)
                {
                    ConversationWindow convWindow;
                    convWindow = _LyncAutomation.GetConversationWindow(Conversation);

                    if (convWindow.IsDocked)
                    {
                        convWindow.Undock();
                    }
                }
            }
        }

        public void Close()
        {
            // Closing only undocks. Event handlers and the retry timer are left as they are.
            this.UnDockAllConversations();
        }
        #endregion

        #region private methods

        /// <summary>
        /// Tries to Create Wrapper Window
        /// </summary>
        /// <param name="sender"></param>
        private void TryToInitConversationWindow(Conversation sender)
        {
            string Modalities = sender.Properties[ConversationProperty.Modalities].ToString();

            if (_ConversationList.ContainsKey(Modalities))
            {
                // Agents open windows only for incoming ACD calls, and supervisors only for
                // request-session or silent-monitor calls. A supervisor's subject that contains
                // only the ACD marker opens nothing.
                string Subject = _ConversationList[Modalities].Subject;

                if (Subject.Contains(Resource.IncomingACDCallFrom) && !_IsSupervisor)
                {
                    InitiateConversationWindow(sender);
                }
                else if (Subject.Contains(Resource.RequestSessionForAgent) || Subject.Contains(Resource.SilentMonitorSession))
                {
                    if (_IsSupervisor)
                    {
                        InitiateConversationWindow(sender);
                    }
                }
            }
        }

        /// <summary>
        /// Initiates the creation of Conversatioon Window
        /// </summary>
        /// <param name="sender"></param>
        private void InitiateConversationWindow(Conversation sender)
        {
            // Recomputes the key and proceeds only if the conversation is still tracked.
            string id = sender.Properties[ConversationProperty.Modalities].ToString();

            if (_ConversationList.ContainsKey(id))
            {
                // The wrapper must be built on the UI thread. When neither a WPF application nor a
                // control that needs a cross-thread call is present, no window is created.
                if (Application.Current != null)
                {
                    Application.Current.Dispatcher.Invoke((Action)(() => CreateSnapWindow(sender)));
                }
                else if (_Control != null && _Control.InvokeRequired)
                {
                    _Control.Invoke((Action)(() => CreateSnapWindow(sender)));
                }
            }
        }

        /// <summary>
        /// Creates Wrapper Window which will be used to dock the Lync Conversation Window
        /// </summary>
        /// <param name="conversation"></param>
        private void CreateSnapWindow(Conversation conversation)
        {
            Logger.Log(Level.Info, new Token(EVENT_HEADER), "Creating window for Conversation Window docking. ");

            try
            {
                // The same Modalities-based key as the event handlers. Empty or untracked keys are
                // ignored.
                string id = conversation.Properties[ConversationProperty.Modalities].ToString();

                if (string.IsNullOrEmpty(id) == false && _ConversationList.ContainsKey(id))
                {
                    ConversationWindow convWindow = _LyncAutomation.GetConversationWindow(conversation);

                    // Leaves at once if Lync already shows the window docked or an earlier docking
                    // attempt for this key failed.
                    if (convWindow.IsDocked || _ConversationList[id].IsDockingError)
                    {
                        return;
                    }

                    // Recorded before docking, so an agent's activity change can close this window
                    // from here on.
                    _CurrentConversationWindowId = id;

                    var iTitle = _Title;
                    // Title choice: with _Title empty and participants self plus caller, the
                    // caller's display name (index 1) is used. With only self present, the default
                    // resource title is used.
                    if (string.IsNullOrEmpty(iTitle) || iTitle == Resource.DefaultTitleName)
                    {
                        if (conversation.Participants.Count > 1)
                        {
                            iTitle = conversation.Participants[1].Contact.GetContactInformation(ContactInformationType.DisplayName).ToString();
                        }
                    }

                    if (string.IsNullOrEmpty(iTitle))
                    {
                        iTitle = Resource.DefaultTitleName;
                    }

                    // The wrapper gets the supervisor flag and the user's own URI, and its panel
                    // handle is used as the docking target.
                    var docWindow = new WindowWrapper(_IsSupervisor, convWindow.Conversation.SelfParticipant.Contact.Uri);
                    ConversationWindow win = WindowPanelHandle(docWindow.PART_ConversationPanel.Handle, conversation, id);

                    // A null result means docking failed, so the wrapper is dropped without being
                    // shown or stored.
                    if (win == null)
                    {
                        return;
                    }

                    docWindow.LyncConversationWindow = win;
                    docWindow.IsBargeVisible = IsBargeInButtonVisible;
                    docWindow.IsTransferVisible = IsTransferButtonVisible;
                    docWindow.IsWhisperVisible = IsWhisperButtonVisible;

                    #region Event Wiring
                    // Wrapper button clicks and its close notice are routed back to this
                    // controller's handlers, which update the dictionary or raise the public
                    // events.
                    docWindow.TransferToClicked += OnTransferToClicked;
                    docWindow.WindowClosedEvent += OnWindowClosed;
                    docWindow.ShowTransferClicked += OnShowTransferClick;
                    docWindow.BargeInClicked += this.OnBargeInClick;
                    docWindow.WhisperClicked += this.OnWhisperClick;
                    #endregion

                    // The wrapper opens at the docked Lync window's width and height.
                    docWindow.InitConversationWindow(iTitle, new Size(win.Width, win.Height));
                    // Stored last, so the button-state setters and CloseWindow only find fully
                    // set-up wrappers.
                    _ConversationList[id].WindowWrapper = docWindow;
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Error occured while Docking the Conversation Window. Error: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Initiate Lync Connection and wire up the events
        /// </summary>
        private void InitLync()
        {
            try
            {
                Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Initiating Lync Events...");

                // Stays true when wiring succeeds or an asynchronous sign-in has been started.
                // Every other path sets it false, and the finally block then arms the retry timer.
                bool lyncConnected = true;

                // Without the registry signal, nothing is attempted and the timer retries in 20
                // seconds.
                if (this.IsRunning())
                {
                    try
                    {
                        _LyncClient = LyncClient.GetClient();
                        _LyncAutomation = LyncClient.GetAutomation();

                        try
                        {
                            // SignedIn with a URI wires events now, and SignedOut starts an
                            // asynchronous sign-in that wires them in SignInCallback. Any other
                            // state, such as signing in, is retried later.
                            if (_LyncClient.State == ClientState.SignedIn && !string.IsNullOrEmpty(_LyncClient.Uri))
                            {
                                this.WireUpLync();
                            }
                            else if (_LyncClient.State == ClientState.SignedOut)
                            {
                                _LyncClient.BeginSignIn(null, null, null, this.SignInCallback, null);
                            }
                            else
                            {
                                lyncConnected = false;
                            }
                        }
                        catch (NullReferenceException)
                        {
                            lyncConnected = false;
                            Logger.Log(Level.Warning, new Token(this.EVENT_HEADER), "Lync Sip URI is Null. User may not be signed into the Lync Client.");
                        }
                        catch (System.Exception ex)
                        {
                            lyncConnected = false;
                            Logger.Log(Level.Error, new Token(this.EVENT_HEADER), "Failed to retrieve user Client data, Error: {0}", ex.ToString());
                        }
                    }
                    catch (ClientNotFoundException ex)
                    {
                        lyncConnected = false;
                        Logger.Log(Level.Error, new Token(this.EVENT_HEADER), "ClientNotFoundException. Error: {0}", ex.ToString());
                    }
                    catch (NotStartedByUserException ex)
                    {
                        lyncConnected = false;
                        Logger.Log(Level.Error, new Token(this.EVENT_HEADER), "NotStartedByUserException. Error: {0}", ex.ToString());
                    }
                    catch (LyncClientException ex)
                    {
                        lyncConnected = false;
                        Logger.Log(Level.Error, new Token(this.EVENT_HEADER), "LyncClientException. Error: {0}", ex.ToString());
                    }
                    catch (System.Exception ex)
                    {
                        lyncConnected = false;
                        Logger.Log(Level.Error, new Token(this.EVENT_HEADER), "Unable to connect to the Lync Client!, Error: {0}", ex.ToString());
                    }
                    finally
                    {
                        if (!lyncConnected)
                        {
                            Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Starting Retry Timer...");
                            this.StartLyncTimer();
                        }
                    }
                }
                else
                {
                    this.StartLyncTimer();
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log(Level.Error, new Token(this.EVENT_HEADER), "Could not instantiate Lync: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Start Lync Timer
        /// </summary>
        private void StartLyncTimer()
        {
            Logger.Log(Level.Warning, new Token(this.EVENT_HEADER), "Lync client is not available, initializing reconnect timer ...");
            // The first tick comes after 20 seconds and then every 20 seconds. Calling this again
            // restarts the countdown and does not add a second timer.
            this._RetryTimer.Change(this._RetryInterval, this._RetryInterval);
        }

        /// <summary>
        /// Stop Lync Timer
        /// </summary>
        private void StopLyncTimer()
        {
            Logger.Log(Level.Verbose, new Token(EVENT_HEADER), "Stopping Reconnect Timer to Lync...");
            // A span of -1 milliseconds is Timeout.Infinite for both due time and period, which
            // disables the timer without disposing it.
            var disableTimeSpan = TimeSpan.FromMilliseconds(-1);
            _RetryTimer.Change(disableTimeSpan, disableTimeSpan);
        }

        /// <summary>
        /// Callback from Lync Initiated Sign-in
        /// </summary>
        /// <param name="result"></param>
        private void SignInCallback(IAsyncResult result)
        {
            try
            {
                Logger.Log(Level.Info, new Token(EVENT_HEADER), "Signing-in to Lync...");
                // EndSignIn rethrows any sign-in failure, so events are wired only after a
                // successful sign-in. A failure is logged and does not arm the retry timer.
                _LyncClient.EndSignIn(result);
                this.WireUpLync();
            }
            catch (LyncClientException ex)
            {
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Error: {0}", ex.ToString());
            }
            catch (SystemException ex)
            {
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Error: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Wire up Lync Events
        /// </summary>
        private void WireUpLync()
        {
            try
            {
                // Detaching first keeps exactly one subscription per event, even when InitLync
                // runs again after each SignedIn state.
                this.UnWireLync();
                Logger.Log(Level.Info, new Token(EVENT_HEADER), "Wiring Lync Events...");

                _LyncClient.ConversationManager.ConversationAdded += this.OnConversationAdded;
                _LyncClient.ConversationManager.ConversationRemoved += this.OnConversationRemoved;
                // The user's own contact is watched so that activity changes can close an agent's
                // window.
                _LyncClient.Self.Contact.ContactInformationChanged += this.OnContactInformationChanged;
                _LyncClient.StateChanged += this.OnLyncStateChanged;
                _LyncClient.ClientDisconnected += this.OnLyncDisconnected;
            }
            catch (NullReferenceException)
            {
                Logger.Log(Level.Error, new Token(this.EVENT_HEADER), "Lync Client SDK connection is not available while wiring Lync Events.");
            }
            catch (System.Exception ex)
            {
                Logger.Log(Level.Error, new Token(this.EVENT_HEADER), "Unable to Wire Lync Events. Error: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// UnWire Lync Events
        /// </summary>
        private void UnWireLync()
        {
            try
            {
                // Removing handlers that were never added does nothing. A NullReferenceException
                // occurs only when the client or its members are not available yet.
                _LyncClient.ConversationManager.ConversationAdded -= this.OnConversationAdded;
                _LyncClient.ConversationManager.ConversationRemoved -= this.OnConversationRemoved;
                _LyncClient.Self.Contact.ContactInformationChanged -= this.OnContactInformationChanged;
                _LyncClient.StateChanged -= this.OnLyncStateChanged;
                _LyncClient.ClientDisconnected -= this.OnLyncDisconnected;
            }
            catch (NullReferenceException)
            {
                Logger.Log(Level.Error, new Token(this.EVENT_HEADER), "Lync Client SDK connection is not available while unwiring Lync Events.");
            }
            catch (System.Exception ex)
            {
                Logger.Log(Level.Error, new Token(this.EVENT_HEADER), "Unable to Unwire Lync Events. Error: {0}", ex.ToString());
            }
        }
        #endregion
    }
}
