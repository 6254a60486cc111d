/*
 * Hosts a docked Lync conversation window inside a WPF window and surrounds it with whisper,
 * barge-in and transfer buttons and a contact search panel. A caller constructs the wrapper,
 * assigns LyncConversationWindow, which subscribes to the conversation's audio/video, size and
 * attention events, and then calls InitConversationWindow to size, dock and show it. Button clicks
 * are relayed to subscribers through the custom events, and the transfer search box fills a URI
 * list bound to the window. Lync callbacks that touch WPF state go through the window's
 * dispatcher. Closing the window ends the conversation and reports its Id through
 * WindowClosedEvent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

using Microsoft.Lync.Controls;
using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Conversation;
using Microsoft.Lync.Model.Extensibility;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.CustomControls.WPF
{
    /// <summary>
    /// Interaction logic for WindowWrapper.xaml
    /// </summary>
    public partial class WindowWrapper : Window , INotifyPropertyChanged {
        #region Private Instance Variables
        /// <summary>
        /// Backing delegate for WindowClosedEvent; invoked from OnClosed with the conversation Id
        /// string.
        /// </summary>
        private WindowClosedDelegate windowCloseDelegateObj = null;
        /// <summary>
        /// Backing delegate for TransferToClicked; invoked with the conversation subject and the
        /// chosen contact URI.
        /// </summary>
        private TransferToButtonDelegate transferDelegateObj = null;
        
        /// <summary>
        /// These three back ShowTransferClicked, WhisperClicked and BargeInClicked and are raised
        /// with this window as sender.
        /// </summary>
        private RoutedEventHandler showTransferClickedDelegateObj = null;
        private RoutedEventHandler whisperClickedDelegateObj = null;
        private RoutedEventHandler bargeInClickedDelegateObj = null;
        
        /// <summary>
        /// Created in the constructor for this window; started by FlashWhenInactive and stopped on
        /// activation.
        /// </summary>
        private readonly WindowFlash _WindowFlash;
        /// <summary>
        /// Bound as the search results list's ItemsSource in OnLoaded, so clearing or adding here
        /// updates the UI directly.
        /// </summary>
        private ObservableCollection<String> _TransferSearchResultsList;
        private Boolean _IsSupervisor;
        /// <summary>
        /// Counts Disconnect availability changes on the audio/video modality; set to 0 only in the
        /// constructor, so it keeps counting for the life of the wrapper.
        /// </summary>
        private int _DisconnectCount;
        private Boolean _IsConnectedToUSBDevice;
        private Boolean _IsCloseConversationWindow;

        private double _LyncWidth;
        private double _LyncHeight;
        private ConversationWindow _lyncConversationWindow;

        private Boolean _isSearchPanelVisible;
        private Boolean _isTransferVisible;
        private Boolean _isWhisperVisible;
        private Boolean _isBargeVisible;

        private readonly String EVENT_HEADER = "ConversationWindowWrapper";
        /// <summary>
        /// The user's own URI, filtered out of transfer search results so the user cannot be
        /// offered as a transfer target.
        /// </summary>
        private String _SelfUri = "";
        /// <summary>
        /// Kept so OnClosed can detach the exact lambda registered in OnLoaded; a value-changed
        /// registration on a dependency property is not released on its own.
        /// </summary>
        private EventHandler _SearchStateChangedHandler;
        #endregion

        #region Public Custom Event Accessors
        /// <summary>
        /// Custom Event Accessors that will pass the conversation's SID back to parent windows
        /// for cleanup.
        /// </summary>
        public event WindowClosedDelegate WindowClosedEvent
        {
            // Lock-free subscribe: read the current delegate, combine the new handler into a copy,
            // and swap it in only if the field still holds what was read. If another thread
            // changed it meanwhile, CompareExchange returns that newer value, which differs from
            // comparand, so the loop retries with it and neither subscription is lost.
            add
            {
                WindowClosedDelegate comparand;
                WindowClosedDelegate value2 = windowCloseDelegateObj;
                do
                {
                    comparand = value2;
                    WindowClosedDelegate value3 = (WindowClosedDelegate)Delegate.Combine(comparand, value);
                    value2 = Interlocked.CompareExchange<WindowClosedDelegate>(ref windowCloseDelegateObj, value3, comparand);
                }
                while (value2 != comparand);
            }
            // Same compare-and-swap retry as add, but Delegate.Remove builds the copy; removing a
            // handler that was never added leaves the delegate unchanged and the swap still
            // succeeds.
            remove
            {
                WindowClosedDelegate comparand;
                WindowClosedDelegate value2 = windowCloseDelegateObj;
                do
                {
                    comparand = value2;
                    WindowClosedDelegate value3 = (WindowClosedDelegate)Delegate.Remove(comparand, value);
                    value2 = Interlocked.CompareExchange<WindowClosedDelegate>(ref windowCloseDelegateObj, value3, comparand);
                }
                while (value2 != comparand);
            }
        }

        /// <summary>
        /// Uses the same compare-and-swap add/remove pattern as WindowClosedEvent, applied to
        /// transferDelegateObj.
        /// </summary>
        public event TransferToButtonDelegate TransferToClicked
        {
            add
            {
                TransferToButtonDelegate comparand;
                TransferToButtonDelegate value2 = transferDelegateObj;
                do
                {
                    comparand = value2;
                    TransferToButtonDelegate value3 = (TransferToButtonDelegate)Delegate.Combine(comparand, value);
                    value2 = Interlocked.CompareExchange<TransferToButtonDelegate>(ref transferDelegateObj, value3, comparand);
                }
                while (value2 != comparand);
            }
            remove
            {
                TransferToButtonDelegate comparand;
                TransferToButtonDelegate value2 = transferDelegateObj;
                do
                {
                    comparand = value2;
                    TransferToButtonDelegate value3 = (TransferToButtonDelegate)Delegate.Remove(comparand, value);
                    value2 = Interlocked.CompareExchange<TransferToButtonDelegate>(ref transferDelegateObj, value3, comparand);
                }
                while (value2 != comparand);
            }
        }

        /// <summary>
        /// Raised after OnTransferClick has already toggled IsSearchPanelVisible, so handlers see
        /// the new visibility.
        /// </summary>
        public event RoutedEventHandler ShowTransferClicked
        {
            add
            {
                RoutedEventHandler comparand;
                RoutedEventHandler value2 = showTransferClickedDelegateObj;
                do
                {
                    comparand = value2;
                    RoutedEventHandler value3 = (RoutedEventHandler)Delegate.Combine(comparand, value);
                    value2 = Interlocked.CompareExchange<RoutedEventHandler>(ref showTransferClickedDelegateObj, value3, comparand);
                }
                while (value2 != comparand);
            }
            remove
            {
                RoutedEventHandler comparand;
                RoutedEventHandler value2 = showTransferClickedDelegateObj;
                do
                {
                    comparand = value2;
                    RoutedEventHandler value3 = (RoutedEventHandler)Delegate.Remove(comparand, value);
                    value2 = Interlocked.CompareExchange<RoutedEventHandler>(ref showTransferClickedDelegateObj, value3, comparand);
                }
                while (value2 != comparand);
            }
        }

        /// <summary>
        /// Raised by OnWhisperClick after the whisper button has been disabled.
        /// </summary>
        public event RoutedEventHandler WhisperClicked
        {
            add
            {
                RoutedEventHandler comparand;
                RoutedEventHandler value2 = whisperClickedDelegateObj;
                do
                {
                    comparand = value2;
                    RoutedEventHandler value3 = (RoutedEventHandler)Delegate.Combine(comparand, value);
                    value2 = Interlocked.CompareExchange<RoutedEventHandler>(ref whisperClickedDelegateObj, value3, comparand);
                }
                while (value2 != comparand);
            }
            remove
            {
                RoutedEventHandler comparand;
                RoutedEventHandler value2 = whisperClickedDelegateObj;
                do
                {
                    comparand = value2;
                    RoutedEventHandler value3 = (RoutedEventHandler)Delegate.Remove(comparand, value);
                    value2 = Interlocked.CompareExchange<RoutedEventHandler>(ref whisperClickedDelegateObj, value3, comparand);
                }
                while (value2 != comparand);
            }
        }

        /// <summary>
        /// Raised by OnBargeInClick after both the whisper and barge-in buttons have been disabled.
        /// </summary>
        public event RoutedEventHandler BargeInClicked
        {
            add
            {
                RoutedEventHandler comparand;
                RoutedEventHandler value2 = bargeInClickedDelegateObj;
                do
                {
                    comparand = value2;
                    RoutedEventHandler value3 = (RoutedEventHandler)Delegate.Combine(comparand, value);
                    value2 = Interlocked.CompareExchange<RoutedEventHandler>(ref bargeInClickedDelegateObj, value3, comparand);
                }
                while (value2 != comparand);
            }
            remove
            {
                RoutedEventHandler comparand;
                RoutedEventHandler value2 = bargeInClickedDelegateObj;
                do
                {
                    comparand = value2;
                    RoutedEventHandler value3 = (RoutedEventHandler)Delegate.Remove(comparand, value);
                    value2 = Interlocked.CompareExchange<RoutedEventHandler>(ref bargeInClickedDelegateObj, value3, comparand);
                }
                while (value2 != comparand);
            }
        }
        #endregion
        
        #region Public Properties
        /// <summary>
        /// Lync's conversation window .
        /// </summary>
        public ConversationWindow LyncConversationWindow
        {
            get
            {
                return _lyncConversationWindow;
            }
            // Each assignment subscribes the handlers again, so assigning the same window twice
            // makes every handler run twice per event. Assigning null makes WireConversationEvents
            // fail inside its try block and only log the error.
            set
            {
                _lyncConversationWindow = value;
                WireConversationEvents();
            }
        }

        /// <summary>
        /// Bound from XAML; raising PropertyChanged lets the host area follow the size Lync asks
        /// for in OnConversationWindowNeedsSizeChange.
        /// </summary>
        public double ConversationWindowWidth
        {
            get
            {
                return _LyncWidth;
            }
            set
            {
                _LyncWidth = value;
                OnPropertyChanged("ConversationWindowWidth");
            }
        }

        public double ConversationWindowHeight
        {
            get
            {
                return _LyncHeight;
            }
            set
            {
                _LyncHeight = value;
                OnPropertyChanged("ConversationWindowHeight");
            }
        }

        /// <summary>
        /// Toggled by the transfer button; bindings on the search panel follow it through
        /// PropertyChanged.
        /// </summary>
        public Boolean IsSearchPanelVisible
        {
            get
            {
                return _isSearchPanelVisible;
            }
            set
            {
                _isSearchPanelVisible = value;
                OnPropertyChanged("IsSearchPanelVisible");
            }
        }

        /// <summary>
        /// The three visibility flags are only changed by callers; nothing in this class sets them.
        /// </summary>
        public Boolean IsTransferVisible
        {
            get
            {
                return _isTransferVisible;
            }
            set
            {
                _isTransferVisible = value;
                OnPropertyChanged("IsTransferVisible");
            }
        }

        public Boolean IsWhisperVisible
        {
            get
            {
                return _isWhisperVisible;
            }
            set
            {
                _isWhisperVisible = value;
                OnPropertyChanged("IsWhisperVisible");
            }
        }

        public Boolean IsBargeVisible
        {
            get
            {
                return _isBargeVisible;
            }
            set
            {
                _isBargeVisible = value;
                OnPropertyChanged("IsBargeVisible");
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for window wrapper.
        /// </summary>
        public WindowWrapper(Boolean isSupervisor , String selfUri)
        {
            // DataContext is set before InitializeComponent so the XAML bindings resolve against
            // this instance from the start.
            this.DataContext = this;
            InitializeComponent();

            _IsSupervisor = isSupervisor;
            _SelfUri = selfUri;

            // Control parts such as butWhisper are wired in OnLoaded rather than here; the
            // window-level events are hooked immediately.
            Loaded += OnLoaded;
            Closed += OnClosed;
            Activated += OnActivated;

            _TransferSearchResultsList = new ObservableCollection<String>();
            _WindowFlash = new WindowFlash(this,false);
            _DisconnectCount = 0;

            // Missing or empty setting means false; "true" in any letter case means true. A value
            // that is not a boolean string makes Convert.ToBoolean throw FormatException, which
            // this constructor does not catch.
            if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["ConnectedToUSBDevice"]) && Convert.ToBoolean(ConfigurationManager.AppSettings["ConnectedToUSBDevice"]))
            {
                _IsConnectedToUSBDevice = true;
            }else
            {
                _IsConnectedToUSBDevice = false;
            }

            // Opposite default from the USB setting: missing or empty means true, so only an
            // explicit "false" stops the window closing itself on disconnect.
            if (String.IsNullOrEmpty(ConfigurationManager.AppSettings["CloseConversationWindow"]) || Convert.ToBoolean(ConfigurationManager.AppSettings["CloseConversationWindow"]))
            {
                _IsCloseConversationWindow = true;
            }else
            {
                _IsCloseConversationWindow = false;
            }
        }
        #endregion

        #region "Private Events"
        /// <summary>
        /// Initializes the window's size and Title.
        /// </summary>
        /// <param name="title">window title</param>
        /// <param name="size">window's intial size</param>
        public void InitConversationWindow(String title, Size size)
        {
            // Setting these through the properties raises PropertyChanged so the bound host area
            // resizes before docking.
            ConversationWindowWidth = size.Width;
            ConversationWindowHeight = size.Height;
            Title = title;
            // Runs DockAndActivate synchronously on the window's dispatcher.
            // LyncConversationWindow must be assigned first for docking to happen; otherwise the
            // window is only shown.
            Dispatcher.Invoke(new ResizeConversationDelegate(DockAndActivate));
        }

        /// <summary>
        /// Event handler for window load event. Assigns commands and click events to their
        /// respective elements.
        /// </summary>
        private void OnLoaded(object sender,RoutedEventArgs e)
        {
            try
            {
                // Wired here because the named parts are only ready once the window has loaded.
                // OnTransferClick only toggles the search panel; the actual transfer goes through
                // OnTransferToClick.
                this.butWhisper.Click += OnWhisperClick;
                this.butBargeIn.Click += OnBargeInClick;
                this.butTransfer.Click += OnTransferClick;
                PART_SearchResultsListBox.ItemsSource = _TransferSearchResultsList;

                DependencyPropertyDescriptor descriptor = DependencyPropertyDescriptor.FromProperty(ContactSearchInputBox.SearchStateProperty,typeof(ContactSearchInputBox));
                if (descriptor != null)
                {
                    // The handler runs on every search state change: it empties the list, refills
                    // it only when the state is Completed, then shows the state in the status
                    // label. Example: results with URIs A, A and the user's own URI produce a list
                    // holding just A.
                    descriptor.AddValueChanged(PART_ContactSearchInputBox, _SearchStateChangedHandler = (o, args) => {
                        _TransferSearchResultsList.Clear();
                        if (PART_ContactSearchInputBox.SearchState == SearchState.Completed)
                        {
                            foreach(SearchResult result in PART_ContactSearchInputBox.Results)
                            {
                                // Skips results with no contact or URI, URIs already listed, and
                                // the user's own URI.
                                if (result.Contact != null && result.Contact.Uri != null  && !_TransferSearchResultsList.Contains(result.Contact.Uri) && result.Contact.Uri != _SelfUri)
                                {                                    
                                    _TransferSearchResultsList.Add(result.Contact.Uri);
                                }
                            }
                        }
                        PART_SearchStatusLabel.Content = PART_ContactSearchInputBox.SearchState;
                    });
                }
            }catch(Exception ex)
            {
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Error while loading the Window Wrapper , Error: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Event handler for the window close event.  Fires the windowCloseDelegateObj event
        /// to signal parent windows that the conversation has been closed and needs cleanup.
        /// </summary>
        private void OnClosed(object sender, EventArgs e)
        {
            try
            {
                // Detaching first stops the search handler from running against a closed window
                // and drops the descriptor's reference to it.
                if (_SearchStateChangedHandler != null)
                {
                    DependencyPropertyDescriptor.FromProperty(ContactSearchInputBox.SearchStateProperty, typeof(ContactSearchInputBox)).RemoveValueChanged(PART_ContactSearchInputBox, _SearchStateChangedHandler);
                    _SearchStateChangedHandler = null;
                }

                String ConversationSID = String.Empty;
                if (LyncConversationWindow != null && LyncConversationWindow.Conversation != null)
                {
                    // The Id is read before End() so it can still be reported after the
                    // conversation is ended.
                    ConversationSID =  LyncConversationWindow.Conversation.Properties[ConversationProperty.Id] != null ? LyncConversationWindow.Conversation.Properties[ConversationProperty.Id].ToString() : String.Empty; 

                    LyncConversationWindow.Conversation.End();

                    // Subscribers are notified only when an Id was found, so a conversation with
                    // no Id is ended without any close notification.
                    if (!String.IsNullOrEmpty(ConversationSID) && windowCloseDelegateObj != null)
                    {
                        windowCloseDelegateObj(ConversationSID);
                    }

                    Logger.Log(Level.Info, new Token(EVENT_HEADER), "Conversation Window is Closed!");
                }
            }
            catch (NotInitializedException ex)
            {
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Error while closing the Conversation Window, Error: {0}", ex.ToString());
            }
            catch (ArgumentException ex)
            {
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Error, Argument Exception while closing the Conversation Window, Error: {0}", ex.ToString());
            }
            catch (NullReferenceException)
            {
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Error while closing the Conversation Window, Error: {0}", ex.ToString());
            }
        }

        private void OnActivated(object sender,EventArgs e)
        {
            try
            {
                // Activation means the user has noticed the window, so any flashing started by
                // FlashWhenInactive is stopped.
                _WindowFlash.StopFlashing();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Error while Window Activated, Error: {0}", ex.ToString());
            }
        }

        private void OnTransferToClick(object sender,RoutedEventArgs e)
        {
            // Read outside the try, so a missing CommandParameter throws from this handler instead
            // of being logged.
            String selectedTransferUri = ((Button)e.Source).CommandParameter.ToString();

            try
            {
                String destsid = String.Empty;

                // The conversation subject is used as the destination id; an absent or empty
                // subject leaves it as an empty string.
                if (LyncConversationWindow.Conversation.Properties[ConversationProperty.Subject] != null && !String.IsNullOrEmpty(LyncConversationWindow.Conversation.Properties[ConversationProperty.Subject].ToString()))
                {
                    destsid = LyncConversationWindow.Conversation.Properties[ConversationProperty.Subject].ToString();
                }

                if (transferDelegateObj != null)
                {
                    // Subscribers receive the subject first and the selected contact URI second.
                    transferDelegateObj(destsid, selectedTransferUri);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Error while performing Transfer, Error: {0}", ex.ToString());
            }
        }

        private void OnBargeInClick(object sender, RoutedEventArgs e)
        {
            // Both buttons are disabled, so after barge-in neither action can be clicked again in
            // this window.
            butWhisper.IsEnabled = false;
            butBargeIn.IsEnabled = false;

            if (bargeInClickedDelegateObj != null)
            {
                bargeInClickedDelegateObj(this, e);
            }
        }

        private void OnWhisperClick(object sender, RoutedEventArgs e)
        {            
            // Only whisper is disabled, so barge-in stays available after whispering.
            butWhisper.IsEnabled = false;

            if (whisperClickedDelegateObj != null)
            {
                whisperClickedDelegateObj(this, e);
            }
        }

        private void OnTransferClick(object sender, RoutedEventArgs e)
        {
           // Each click flips the search panel, so a second click hides it again.
           IsSearchPanelVisible = !IsSearchPanelVisible;
            
           if (showTransferClickedDelegateObj != null)
           {
               showTransferClickedDelegateObj(this, e);
           }
        }

        /// <summary>
        /// Called when the Lync Conversation window needs attention. 
        /// We flash the window to let the user know that we need his attention.
        /// </summary>        
        private void OnConversationWindowNeedsAttention(object sender, ConversationWindowNeedsAttentionEventArgs e)
        {
            try
            {
                // Lync events may arrive off the UI thread, so the IsActive check and flashing run
                // on the window's dispatcher.
                Dispatcher.Invoke(new FocusConversationPanelDelegate(FlashWhenInactive));
            }catch(Exception ex)
            {
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Error while Window Needs Attention event, Error: {0}", ex.ToString());
            }
        }

        private void OnConversationWindowNeedsSizeChange(object sender, ConversationWindowNeedsSizeChangeEventArgs e)
        {
            // Lync's minimum size is pushed into the bound properties, which resize the area the
            // conversation is docked into.
            ConversationWindowWidth = e.MinimumWindowWidth;
            ConversationWindowHeight = e.MinimumWindowHeight;
        }

        /// <summary>
        /// Called when Audio Video Modality changes.
        /// </summary>
        private void OnConversationWindowActionAvailabilityChanged(object sender, ModalityActionAvailabilityChangedEventArgs e)
        {
            try
            {
                Logger.Log(Level.Debug, new Token(EVENT_HEADER), "ActionAvailabilityChanged: " + e.Action.ToString() + " = " + e.IsAvailable);

                // Only Disconnect changes count, whether IsAvailable is true or false. The window
                // closes on exactly the second such change; a third or later change no longer
                // equals 2 and does nothing.
                if (e.Action == ModalityAction.Disconnect)
                {
                    // When the config marks a USB phone device as connected, disconnect changes
                    // are logged and never counted.
                    if (!_IsConnectedToUSBDevice)
                    {
                        _DisconnectCount++;

                        if (_DisconnectCount == 2 && _IsCloseConversationWindow)
                        {
                            Logger.Log(Level.Debug, new Token(EVENT_HEADER), "Closing Conversation Window Dueue to ActionAvailabilityChanged called Disconnect event.");
                            // Close is marshalled to the window's dispatcher because WPF windows
                            // must be closed on their own thread; closing then runs OnClosed,
                            // which ends the conversation.
                            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(Close));
                        }
                    }else
                    {
                        Logger.Log(Level.Debug, new Token(EVENT_HEADER), "ActionAvailabilityChanged: Ignored disconnect event since config says you are connected to a Phone.");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Error while closing Conversation Window, Error: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Wires up events for the Lync ConversationWindow.
        /// </summary>
        private void WireConversationEvents()
        {
            try
            {
                // The audio/video handler is attached only if that modality exists when the window
                // is assigned.
                if (LyncConversationWindow.Conversation.Modalities[ModalityTypes.AudioVideo] != null)
                {
                    LyncConversationWindow.Conversation.Modalities[ModalityTypes.AudioVideo].ActionAvailabilityChanged += OnConversationWindowActionAvailabilityChanged;
                }

                LyncConversationWindow.NeedsSizeChange += OnConversationWindowNeedsSizeChange;
                LyncConversationWindow.NeedsAttention += OnConversationWindowNeedsAttention;

                // For non-supervisors the three buttons carry the conversation subject as their
                // CommandParameter; for supervisors the parameters are left unchanged.
                if (!_IsSupervisor)
                {
                    String destsid = String.Empty;

                    if (LyncConversationWindow.Conversation.Properties[ConversationProperty.Subject] != null && !String.IsNullOrEmpty(LyncConversationWindow.Conversation.Properties[ConversationProperty.Subject].ToString()))
                    {
                        destsid = LyncConversationWindow.Conversation.Properties[ConversationProperty.Subject].ToString();
                    }

                    this.butWhisper.CommandParameter = destsid;
                    this.butTransfer.CommandParameter = destsid;
                    this.butBargeIn.CommandParameter = destsid;
                }
            }catch(Exception ex)
            {
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Unable to wire the Events at Window Wrapper , Error: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Indicates the window needs attention 
        /// </summary>
        private void FlashWhenInactive()
        {
            try
            {
                // A focused or active window stops flashing; otherwise flashing starts, so
                // attention requests only flash when the user is looking elsewhere.
                if (IsFocused || IsActive)
                {
                    _WindowFlash.StopFlashing();
                }
                else
                {
                    _WindowFlash.StartFlashing();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(EVENT_HEADER), "Error while Flash Window When Inactive, Error: {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Docks the Lync conversation window and shows the WPF window if it's not already visible
        /// </summary>
        private void DockAndActivate()
        {
            // Docks only a live, not-yet-docked conversation, so repeated calls do not dock the
            // same window twice.
            if (LyncConversationWindow != null && LyncConversationWindow.Conversation != null && !LyncConversationWindow.IsDocked && (LyncConversationWindow.Conversation.State != ConversationState.Terminated))
            {
                try
                {
                    if (LyncConversationWindow.Conversation.State != ConversationState.Terminated)
                    {
                        // Lync's Dock re-parents the conversation window into the native handle of
                        // PART_ConversationPanel.
                        LyncConversationWindow.Dock(PART_ConversationPanel.Handle);                        
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, new Token(EVENT_HEADER), "Failed to dock Lync conversation window. Error: {0}", ex.ToString());
                }
            }

            // The show-and-raise steps run only the first time; a window already visible is left
            // where it is.
            if (!IsVisible)
            {
                try
                {
                    Show();
                    // Show does not restore a minimized window, so the state is reset to Normal
                    // before activating.
                    if (WindowState == System.Windows.WindowState.Minimized)
                    {
                        WindowState = System.Windows.WindowState.Normal;
                    }

                    Activate();

                    // Switching Topmost on and straight off raises the window above others without
                    // leaving it pinned on top.
                    Topmost = true;
                    Topmost = false;
                    Focus();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, new Token(EVENT_HEADER), "Error while Activate/Show Window, Error: {0}", ex.ToString());
                }
            }
        }
        #endregion

        #region "INotifyPropertyChanged Interface Implementation"
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Callers pass the property name as a literal string, which must match the property for
        /// bindings to refresh.
        /// </summary>
        private void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));                
            }
        }
        #endregion
    }
}
