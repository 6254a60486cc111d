/*
 * Attaches to a running Lync client through the SDK, keeps the signed-in user and their contacts
 * in an ordered list keyed by URI, and raises events as contacts are added, changed or removed or
 * as the user's own state changes. The constructor calls InitLync. InitLync either wires the SDK
 * event handlers and loads contacts on a pool thread with a bounded wait, or arms a retry timer
 * whose tick calls InitLync again. SDK events then pass through the handlers into the shared list
 * (a dictionary plus a key list kept in the same order) and out through this class's events, most
 * of them raised with BeginInvoke on pool threads. Public methods start IM, voice and video
 * conversations and publish the user's presence through the user's own list entry. Keys are URIs
 * with the "sip:" prefix removed.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Conversation;
using Microsoft.Lync.Model.Conversation.AudioVideo;
using jaltaRen.Framework.Common.Logging;
using Microsoft.Lync.Model.Extensibility;
using Microsoft.Lync.Model.Group;
using Group = Microsoft.Lync.Model.Group.Group;

namespace jaltaRen.Interop.OfficeCommunicator
{
    using Contact = Microsoft.Lync.Model.Contact;

    /// <summary>
    /// LyncClientCcc
    /// </summary>
    public class LyncClientCcc : ICommunicatorClient
    {
        #region Constants & Macros
        /// <summary>
        /// Used as the log source tag by most calls here and by the nested contact class, which can
        /// read this private constant.
        /// </summary>
        private const string LOG_HEADER = "LyncClientCcc";
        #endregion

        #region Import

        /// <summary>
        /// Bring window to the top
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "BringWindowToTop")]
        private static extern bool BringWindowToTop(IntPtr hWnd);

        #endregion

        #region Members

        /// <summary>
        /// The attached client. StartLyncTimer sets it to null when automation was attached, and
        /// InitLync calls GetClient again only while it is null, so a retry after a disconnect
        /// attaches to a fresh instance.
        /// </summary>
        private LyncClient mLyncClient;
        /// <summary>
        /// Fetched again on every InitLync pass, even when the client object is reused. The
        /// SendIMRequest overloads use it, and StartLyncTimer checks whether it is non-null before
        /// dropping both SDK references.
        /// </summary>
        private Automation mLyncAutomation;
        /// <summary>
        /// Holds the conversation created by the most recent SendVoiceCall or SendVideoCall; each
        /// call overwrites it.
        /// </summary>
        private Conversation mConversation;
        /// <summary>
        /// Audio/video modality of mConversation, replaced at the same time.
        /// </summary>
        private AVModality mLyncAVModality;
        /// <summary>
        /// Shared list of the user and their contacts. InitLync replaces it with a new empty list
        /// on every pass that gets past its early returns, so a reference read earlier from
        /// ContactInfoList keeps pointing at the old instance.
        /// </summary>
        private CommunicatorContacInfoList mContactInfoList;
        /// <summary>
        /// InitLync resets it to Unknown. GetMyContactsAsync and GetAvailability set it from the
        /// user's entry, UpdateOfflineState forces it to Offline, and the MyStatus setter writes it
        /// directly.
        /// </summary>
        private CommunicatorStatus mMyStatus;
        /// <summary>
        /// Filled from the user's own entry by GetMyContactsAsync; stays null until a load reaches
        /// that point.
        /// </summary>
        private string mMyDisplayName;
        /// <summary>
        /// Formatted URI of the signed-in user, read from the user's entry. The MyStatus setter
        /// uses it as the key of the entry to publish through. Group_ContactAdded compares against
        /// it to choose StateChanged over ContactChanged. When it is null or empty,
        /// GetMyContactsAsync loads no contacts.
        /// </summary>
        private string _mySignIn;

        /// <summary>
        /// Waiting time to load friends list. 
        /// don't want user to wait long... 8secs 
        /// </summary>
        private const int MAX_WAIT_TIME = 8000;

        /// <summary>
        /// To check that logged ok... 
        /// </summary>
        private bool mIsConnected;

        /// <summary>
        /// Contact load that timed out and may still be running on a pool thread.
        /// </summary>
        private IAsyncResult mPendingContactsLoad;

        /// <summary>
        /// Timer which starts attempts to reconnect to the Lync Client
        /// retry interval for connecting to the Lync Client
        /// </summary>
        private readonly System.Threading.Timer mRetryTimer;

        /// <summary>
        /// retry interval for connecting to the Lync Client
        /// </summary>
        private readonly TimeSpan mRetryInterval = new TimeSpan(0, 0, 10);
        /// <summary>
        /// FormatUri removes this prefix; for example "sip:abc" becomes "abc". The stripped strings
        /// are the keys of the contact list.
        /// </summary>
        private const string PREFIX_SIP = "sip:";

        #endregion

        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        public LyncClientCcc()
        {
            // This constructor creates the timer with infinite due time and period, so it stays
            // idle until StartLyncTimer arms it. The timer must exist before InitLync runs,
            // because InitLync may arm or stop it.
            mRetryTimer = new Timer(OnRetryTimerElapsed);
            // Runs synchronously. While contacts load this can block the constructor for up to
            // MAX_WAIT_TIME. The failures InitLync catches leave the retry timer armed instead of
            // reaching the caller.
            InitLync();
        }

        #endregion

        #region Public Events
        /// <summary>
        /// The three contact events carry the index and key the entry had when the event was
        /// raised. Added and removed are raised with BeginInvoke on a pool thread; changed is
        /// raised synchronously.
        /// </summary>
        public event EventHandler<ContactInfoEventArgs> ContactAdded;
        public event EventHandler<ContactInfoEventArgs> ContactChanged;
        public event EventHandler<ContactInfoEventArgs> ContactRemoved;
        /// <summary>
        /// Raised through OnStateChanged on pool threads: whenever any tracked contact is updated,
        /// when the user's own entry is replaced by Group_ContactAdded, and on sign-out. It carries
        /// no data, so handlers read MyStatus themselves.
        /// </summary>
        public event EventHandler StateChanged;
        public event EventHandler Disconnected;
        #endregion

        #region Events

        /// <summary>
        /// Client State Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LyncClient_StateChanged(object sender, ClientStateChangedEventArgs e)
        {
            Logger.Log(Level.Debug, LOG_HEADER, String.Format("Lync Client has changed from {0} to {1}, StatusCode: {2}.", e.OldState, e.NewState, e.StatusCode));

            // Only SignedIn and SigningOut are acted on; every other transition is logged above
            // and otherwise ignored.
            switch (e.NewState)
            {
                // Reaching SignedIn runs InitLync again, which rebuilds the list and wires the
                // handlers again, leaving one of each.
                case ClientState.SignedIn: 
                    InitLync(); 
                    break;
                case ClientState.SigningOut: 
                    // Marking the status Offline and notifying subscribers must come before arming
                    // the timer. StartLyncTimer can set mLyncClient to null, and
                    // UpdateOfflineState does nothing once it is null.
                    UpdateOfflineState(); 
                    StartLyncTimer(); 
                    break;                
            }
        }


        /// <summary>
        /// Triggered on client shuting down
        /// </summary>
        private void LyncClient_ClientDisconnected(object sender, EventArgs e)
        {
            Logger.Log(Level.Warn, "LyncClientCcc::LyncClient_ClientDisconnected",
                "Client has shut down, starting reconnect timer.");
            // Cleared so IsConnected reports false. Only GetMyContactsAsync sets it again, on a
            // later attach.
            mIsConnected = false;
            // Arming the timer also drops the SDK references, so the next InitLync attaches with a
            // new GetClient call.
            StartLyncTimer();
        }

        /// <summary>
        /// Event fired when a contact information changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Contact_ContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            // Self-contact updates take the same path as any other contact: mMyStatus is refreshed
            // from the user's entry, StateChanged is raised, and ContactChanged follows if the
            // contact is in the list.
            UpdateContactState(sender as Contact);
        }

        /// <summary>
        /// Event fired when a contact information changed while the client is running
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            // Attached to each loaded contact by GetMyContactsAsync and handled the same way as
            // the user's own contact above.
            UpdateContactState(sender as Contact);
        }

        /// <summary>
        /// Event fired when a Contact has been removed from a Group
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Group_ContactRemoved(object sender, GroupMemberChangedEventArgs e)
        {
            // The entry is dropped only when the contact has no custom group list or belongs to at
            // most one custom group. A contact that leaves one of several groups stays listed.
            if (e.Contact.CustomGroups == null || e.Contact.CustomGroups.Count <= 1)
            {
                Contact contact = e.Contact;
                string formattedUri = FormatContactUri(contact); ;
                // The key must leave the dictionary and the key list together, so that position i
                // in the key list still names the entry shown at index i. Removing it shifts every
                // later entry down by one.
                if (contact != null && mContactInfoList._contactList.ContainsKey(formattedUri))
                {
                    int indexOfContact = mContactInfoList._contactListIndex.IndexOf(formattedUri);

                    // Count is the key list's length, so this accepts positions 0 to Count - 1.
                    // IndexOf returns -1 when the key is in the dictionary but missing from the
                    // key list, and that case is logged below.
                    if (indexOfContact >= 0 && indexOfContact <= mContactInfoList.Count - 1)
                    {
                        mContactInfoList._contactList.Remove(formattedUri);
                        mContactInfoList._contactListIndex.RemoveAt(indexOfContact);
                        // The index reported is the position the entry had before removal. Entries
                        // after it have already moved down, so the entry that was at index 5 is
                        // now at 4.
                        OnContactRemoved(new ContactInfoEventArgs { Index = indexOfContact, Key = formattedUri });
                    }
                    else
                        Logger.Log(Level.Error, "LyncClientCcc::m_messengerObj_OnContactListRemove", string.Format("indexOfContact = {0} - Out of range", indexOfContact));
                }
            }
        }

        /// <summary>
        /// Event fired when a Contact has been added to a Group
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Group_ContactAdded(object sender, GroupMemberChangedEventArgs e)
        {
            Contact contact = e.Contact;
            string formattedUri = FormatContactUri(contact);
            if (contact != null)
            {
                // A new key is appended to the dictionary and the key list together, so its
                // position is the last one.
                if (!mContactInfoList._contactList.ContainsKey(formattedUri))
                {
                    mContactInfoList._contactList.Add(
                        formattedUri,
                        new CommunicatorContactInfo(contact)
                        );
                    mContactInfoList._contactListIndex.Add(formattedUri);
                    // Count - 1 is the new entry's position because its key was just appended;
                    // with 5 entries before the add, it is reported at index 4.
                    OnContactAdded(new ContactInfoEventArgs
                    {
                        Index = mContactInfoList.Count - 1,
                        Key = formattedUri
                    });
                }
                else
                {
                    // The contact is already known, so its stored Contact is replaced with the
                    // event's instance and subscribers are told, without adding a second entry.
                    int indexOfContact = mContactInfoList._contactListIndex.IndexOf(formattedUri);

                    if (indexOfContact >= 0 && indexOfContact <= mContactInfoList.Count - 1)
                    {
                        mContactInfoList._contactList[formattedUri].ContactInfo = contact;

                        //Check if this contact info
                        if (formattedUri == _mySignIn)
                        {
                            // The user's own entry is reported through StateChanged rather than
                            // ContactChanged.
                            OnStateChanged();
                        }
                        else
                        {
                            OnContactChanged(new ContactInfoEventArgs { Index = indexOfContact, Key = formattedUri });
                        }
                    }
                    else
                        Logger.Log(Level.Error, "LyncClientCcc::m_messengerObj_OnContactListAdd", string.Format("indexOfContact = {0} - Out of range", indexOfContact));
                }
            }
        }
        #endregion


        #region Callbacks

        /// <summary>
        /// Start Conversation Call back
        /// </summary>
        /// <param name="result"></param>
        private void StartConversationCallback(IAsyncResult result)
        {
            // Ends every conversation request started by the SendIMRequest overloads and logs any
            // error it reports.
            try
            {
                mLyncAutomation.EndStartConversation(result);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "LyncClientCcc::StartConversationCallback", ex.ToString());
            }
        }


        #endregion

        #region Protected Methods

        /// <summary>
        /// OnStateChanged
        /// </summary>
        protected void OnStateChanged()
        {
            try
            {
                if (StateChanged != null)
                {
                    // Raised with BeginInvoke for each subscriber, so handlers run on thread-pool
                    // threads and this method returns before they finish.
                    foreach (EventHandler handler in StateChanged.GetInvocationList())
                    {
                        // Each handler is started on its own, so a handler that throws is reported
                        // to EndOnStateChanged and logged there without stopping the others.
                        handler.BeginInvoke(this, EventArgs.Empty, EndOnStateChanged, handler);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures while starting handlers are only logged; nothing is rethrown to the SDK
                // event thread or to whichever method reported the change.
                Logger.Log(Level.Error, "LyncClientCcc::OnStateChanged", ex.ToString());
            }
        }


        /// <summary>
        /// OnStateChanged Callback 
        /// </summary>
        /// <param name="result"></param>
        private void EndOnStateChanged(IAsyncResult result)
        {
            try
            {
                // EndInvoke is called on the handler that was started, passed as the state object.
                ((EventHandler)result.AsyncState).EndInvoke(result);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "LyncClientCcc::EndOnStateChanged", e.Message, e.StackTrace);
            }
        }


        /// <summary>
        /// OnContactRemoved
        /// </summary>
        /// <param name="e"></param>
        protected void OnContactRemoved(ContactInfoEventArgs e)
        {
            if (ContactRemoved != null)
            {
                // Returns at once; the handler runs on a pool thread, and endOnContactRemoved ends
                // the call and logs any exception it raised.
                ContactRemoved.BeginInvoke(this, e, endOnContactRemoved, null);
            }
        }

        /// <summary>
        /// OnContactRemoved Callback
        /// </summary>
        /// <param name="result"></param>
        private void endOnContactRemoved(IAsyncResult result)
        {
            try
            {
                ContactRemoved.EndInvoke(result);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "LyncClientCcc::endOnContactRemoved", ex.Message, ex.StackTrace);
            }
        }


        /// <summary>
        /// Raise OnDisconnected Event
        /// </summary>
        protected void OnDisconnected()
        {
            if (Disconnected != null)
            {
                Disconnected.BeginInvoke(this, System.EventArgs.Empty, EndOnDisconnected, null);
            }
        }

        /// <summary>
        /// On Disconnected call back
        /// </summary>
        /// <param name="result"></param>
        private void EndOnDisconnected(IAsyncResult result)
        {
            try
            {
                Disconnected.EndInvoke(result);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "LyncClientCcc::EndOnDisconnected", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Event raiser for contact added event
        /// </summary>
        /// <param name="e"></param>
        protected void OnContactAdded(ContactInfoEventArgs e)
        {
            if (ContactAdded != null)
            {
                // Returns at once; the handler runs on a pool thread, and EndOnContactAdded
                // collects the result and logs any exception from it.
                ContactAdded.BeginInvoke(this, e, EndOnContactAdded, null);
            }
        }

        /// <summary>
        /// Asynchronous Callback
        /// </summary>
        /// <param name="result"></param>
        private void EndOnContactAdded(IAsyncResult result)
        {
            try
            {
                ContactAdded.EndInvoke(result);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "LyncClientCcc::EndOnContactAdded", e.Message, e.StackTrace);
            }
        }


        /// <summary>
        /// Event raiser for contact changed event
        /// </summary>
        /// <param name="e"></param>
        protected void OnContactChanged(ContactInfoEventArgs e)
        {
            if (ContactChanged != null)
            {
                // Unlike the other raisers, this one runs handlers synchronously on the caller's
                // thread, in subscription order. An exception from one handler skips the rest and
                // reaches the caller; in GetMyContactsAsync that stops the loading of the
                // remaining contacts.
                foreach (EventHandler<ContactInfoEventArgs> del in ContactChanged.GetInvocationList())
                {
                    del(this, e);
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initialise and Wiring.
        /// </summary>
        private void InitLync()
        {
            // Returns with the timer armed before anything is reset, so the previous list and
            // status stay visible until a later pass gets further.
            if(!LyncHelper.IsLyncRunning())
            {
                Logger.Log(Level.Debug, LOG_HEADER, "Lync Client is not running.");
                StartLyncTimer();
                return;                
            }
 

            // A contact load that timed out earlier may still be running; retry later rather than
            // replace the list it is using.
            if (mPendingContactsLoad != null && !mPendingContactsLoad.IsCompleted)
            {
                StartLyncTimer();
                return;
            }

            // A fresh list on each pass discards entries from the previous pass;
            // GetMyContactsAsync then rebuilds it, adding the user's own entry first.
            mContactInfoList = new CommunicatorContacInfoList();
            mMyStatus = CommunicatorStatus.Unknown;

            try
            {
                // The client object is reused across passes unless StartLyncTimer dropped it.
                if (mLyncClient == null)
                {
                    Logger.Log(Level.Debug, LOG_HEADER, "Attaching too Lync Client");
                    mLyncClient = LyncClient.GetClient();
                }

                Logger.Log(Level.Debug, LOG_HEADER, "Attaching too Automation SDKs");
                mLyncAutomation = LyncClient.GetAutomation();

                if (mLyncClient != null)
                {
                    Logger.Log(Level.Debug, LOG_HEADER, "Current State of Lync Client: " + mLyncClient.State.ToString());
                    // An Invalid state disarms the timer, so this pass schedules no further retry;
                    // another InitLync happens only if something else triggers it.
                    if (mLyncClient.State == ClientState.Invalid)
                    {
                        Logger.Log(Level.Warn, LOG_HEADER, "CCC must be restarted for Lync client to connect, API state is Invalid");
                        StopLyncTimer();
                    }
                    else if (mLyncClient.Self.Contact != null)
                    {
                        Logger.Log(Level.Debug, LOG_HEADER, "Starting Lync Integration for user: " + mLyncClient.Self.Contact.Uri);
                        // WireUpLync also loads contacts and throws on timeout. That exception
                        // lands in the general catch below, which arms the timer.
                        WireUpLync();
                        // The user's contact is fetched again by its formatted URI and passed
                        // through UpdateContactState. This sets mMyStatus from the new list and
                        // raises StateChanged, plus ContactChanged when the entry is listed.
                        UpdateContactState(mLyncClient.ContactManager.GetContactByUri(FormatContactUri(mLyncClient.Self.Contact)));
                    }
                    else
                    {
                        // The client exists but reports no self contact, so attaching is tried
                        // again on the next timer tick.
                        StartLyncTimer();
                    }
                }

            }
            catch (ClientNotFoundException cnfe)
            {
                Logger.Log(Level.Warn, "Could not connect too Lync Client.", cnfe.Message);
                StartLyncTimer();
            }
            catch (Exception e)
            {
                // Any other failure, including the contact-load timeout from WireUpLync, is logged
                // and retried. Because StartLyncTimer clears the SDK references, the next pass
                // attaches from scratch.
                Logger.Log(Level.Warn, LOG_HEADER, e.Message);
                StartLyncTimer();
            }
        }


        /// <summary>
        /// Wire Event Handlers
        /// </summary>
        private void WireUpLync()
        {
            // Handlers are removed before they are added, so rerunning InitLync on the same client
            // leaves one of each.
            mLyncClient.StateChanged -= LyncClient_StateChanged;
            mLyncClient.StateChanged += LyncClient_StateChanged;
            mLyncClient.Self.Contact.ContactInformationChanged -= Contact_ContactInformationChanged;
            mLyncClient.Self.Contact.ContactInformationChanged += Contact_ContactInformationChanged;
            mLyncClient.ClientDisconnected -= LyncClient_ClientDisconnected;
            mLyncClient.ClientDisconnected += LyncClient_ClientDisconnected;

            // Only the groups present at this moment are subscribed. Their ContactAdded and
            // ContactRemoved events keep the list in step after the initial load.
            foreach (Group group in mLyncClient.ContactManager.Groups)
            {
                group.ContactAdded -= Group_ContactAdded;
                group.ContactAdded += Group_ContactAdded;
                group.ContactRemoved -= Group_ContactRemoved;
                group.ContactRemoved += Group_ContactRemoved;
            }

            getMyContactsDelegate asyncGetContacts = GetMyContactsAsync;
            // The delegate's BeginInvoke runs the load on a pool thread, so this thread can give
            // up after MAX_WAIT_TIME (8000 ms) instead of blocking indefinitely on the SDK.
            IAsyncResult ar = asyncGetContacts.BeginInvoke(null, null);

            // If the load has already finished, EndInvoke is called at once without waiting.
            if (ar.IsCompleted == false)
            {
                // WaitOne returns false only when the wait times out. The load is not cancelled;
                // it keeps running and keeps writing into the current mContactInfoList.
                if (ar.AsyncWaitHandle.WaitOne(MAX_WAIT_TIME, false) == false)
                {
                    Logger.Log(Level.Warn, "Lync::LyncClientCcc", "GetMyContactsAsync timed out, this is caused if Lync is closed.");
                    // Stored so that the next InitLync sees the load is unfinished and retries
                    // later instead of creating a new list underneath it.
                    mPendingContactsLoad = ar;
                    // Thrown so that InitLync's general catch logs the failure and arms the retry
                    // timer.
                    throw new ApplicationException("Lync::LyncClientCcc Timed out");
                }
                else
                {
                    // Ends the finished call. GetMyContactsAsync catches the exceptions from its
                    // loading work, so EndInvoke has nothing from that work to rethrow.
                    asyncGetContacts.EndInvoke(ar);
                }
            }
            else
            {
                asyncGetContacts.EndInvoke(ar);
            }
        }

        /// <summary>
        /// Async delegate to get contacts list
        /// </summary>
        private delegate void getMyContactsDelegate();

        /// <summary>
        /// Get my contacts
        /// </summary>
        private void GetMyContactsAsync()
        {
            // If the client reference has been dropped, returns without marking the connection as
            // up.
            if (mLyncClient == null)
                return;

            // Set before any loading, so IsConnected is true even if the loading below throws or
            // the caller times out.
            mIsConnected = true;

            try
            {
                // The user's key comes from the client's URI, with the same sip-prefix stripping
                // as every contact key.
                string formatedSelf = FormatUri(mLyncClient.Uri);

                //if the contacts does not exist in my list (usually the list is 
                // empty)...
                if (!mContactInfoList._contactList.ContainsKey(formatedSelf))
                {
                    // When the list is new, the user's own entry goes in first and so takes
                    // position 0.
                    mContactInfoList._contactList.Add(
                        formatedSelf,
                        new CommunicatorContactInfo(mLyncClient.Self.Contact)
                       );

                    mContactInfoList._contactListIndex.Add(formatedSelf);
                }

                // Update the client
                IContactInfo contactInfo = mContactInfoList[formatedSelf];

                // These three values are read from the user's entry and are what MySignInName,
                // MyStatus and MyDisplayName return.
                _mySignIn = contactInfo.SignInName;
                mMyStatus = contactInfo.GetCommunicatorStatus();
                mMyDisplayName = contactInfo.DisplayName;

                // Only get my contacts if the user has been found.
                if (!string.IsNullOrEmpty(_mySignIn))
                {
                    // Contacts are walked group by group. A contact in several groups is added
                    // once, at the position reached through its first group.
                    foreach (Group group in mLyncClient.ContactManager.Groups)
                    {
                        // Loop thru all my contacts
                        foreach (Contact oContact in group)
                        {
                            string formattedUri = FormatContactUri(oContact);
                            // Subscribes before the duplicate check, removing the handler first, so a
                            // contact in several groups or loaded again by InitLync keeps one handler.
                            oContact.ContactInformationChanged -= ContactInformationChanged;
                            oContact.ContactInformationChanged += ContactInformationChanged;

                            // Skip if the contact is already exist
                            if (mContactInfoList._contactList.ContainsKey(formattedUri))
                                continue;

                            // Add if it is a new contact...
                            mContactInfoList._contactList.Add(
                                formattedUri,
                                new CommunicatorContactInfo(oContact)
                                );

                            mContactInfoList._contactListIndex.Add(formattedUri);

                            // The ContainsKey check above rules out an earlier copy of the key, so
                            // IndexOf returns the position just appended. With the user at 0, the
                            // third new contact gets index 3.
                            int indexOfContact = mContactInfoList._contactListIndex.IndexOf(formattedUri);


                            if (indexOfContact >= 0 && indexOfContact <= mContactInfoList.Count - 1)
                            {
                                // Newly loaded contacts are announced as ContactChanged, not
                                // ContactAdded, and synchronously on this pool thread.
                                OnContactChanged(new ContactInfoEventArgs { Index = indexOfContact, Key = formattedUri });
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure stops the loop, and the list keeps whatever was added so far. The
                // caller's EndInvoke still completes normally.
                Logger.Log(Level.Warn, "LyncClientCcc::GetMyContactsAsync() - ", ex.ToString());
            }
        }

        /// <summary>
        /// Set the client state to offline
        /// </summary>
        private void UpdateOfflineState()
        {
            try
            {
                // Forces Offline without reading the SDK, and only while a client reference is
                // held.
                if (mLyncClient != null)
                {
                    mMyStatus = CommunicatorStatus.Offline;
                    OnStateChanged();
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warn, "LyncClientCcc:UpdateOfflineState", e.ToString());
            }
        }

        /// <summary>
        /// Update the contacts state
        /// </summary>
        /// <param name="contact">Contact</param>
        /// 
        private void UpdateContactState(Contact contact)
        {
            try
            {
                if (mLyncClient == null)
                    return;

                string contactUri = FormatContactUri(contact);
                // The user's own key, passed down so that GetAvailability reads the status from
                // the user's entry whichever contact changed.
                string clientContactUri = FormatUri(mLyncClient.Uri);

                // Steps for a contact: refresh mMyStatus, raise StateChanged for any contact, then
                // raise ContactChanged for this contact if it is in the list.
                if (mLyncClient != null && contact != null)
                {
                    //Update Client information
                    GetClientInformation(contact, contactUri, clientContactUri);

                    /* New events */
                    OnStateChanged();

                    // A contact that is not in the list produces only the StateChanged above, with
                    // no ContactChanged.
                    UpdateRealtime(contactUri);

                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warn, "LyncClientCcc:UpdateContactState", e.ToString());
            }
        }

        /// <summary>
        /// Reports a listed contact at its current position. A key missing from the dictionary is
        /// skipped silently; a key present in the dictionary but not in the key list gets -1 from
        /// IndexOf and is logged as out of range.
        /// </summary>
        private void UpdateRealtime(string contactUri)
        {
            try
            {
                if (mContactInfoList._contactList.ContainsKey(contactUri))
                {
                    int indexOfContact = mContactInfoList._contactListIndex.IndexOf(contactUri);

                    if (indexOfContact >= 0 && indexOfContact <= mContactInfoList.Count - 1)
                    {
                        OnContactChanged(new ContactInfoEventArgs { Index = indexOfContact, Key = contactUri });
                    }
                    else
                        Logger.Log(Level.Error, "LyncClientCcc::ContactInformationChanged", string.Format("indexOfContact = {0} - Out of range", indexOfContact));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "LyncClientCcc::UpdateRealtime", ex.Message);
            }
        }

        private void GetClientInformation(Contact contact, String contactUri, String clientContactUri)
        {
            // On NotSignedInException the contact is still reported as changed and the retry timer
            // is armed, which also drops the SDK references.
            try
            {
                GetAvailability(contact, clientContactUri);
            }
            catch (NotSignedInException ex)
            {
                Logger.Log(Level.Error, "LyncClientCcc::ContactInformationChanged", string.Format("Not signed into Communicator, Error: {0}.", ex));
                int indexOfContact = mContactInfoList._contactListIndex.IndexOf(contactUri);
                OnContactChanged(new ContactInfoEventArgs { Index = indexOfContact, Key = contactUri });
                StartLyncTimer();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "LyncClientCcc::ContactInformationChanged", string.Format("General Error: {0}.", ex));
            }
        }

        /// <summary>
        /// Get contacts availability ...
        /// </summary>
        /// <param name="contact">Contact</param>
        /// <param name="clientContactUri">clientContactUri</param>
        private void GetAvailability(Contact contact, string clientContactUri)
        {
            try
            {
                // The given contact's availability only gates the update. The stored status comes
                // from the user's own entry, so mMyStatus follows the user whichever contact
                // changed.
                object availability = contact.GetContactInformation(ContactInformationType.Availability);

                if (availability != null)
                {
                    // The dictionary indexer throws KeyNotFoundException when the user's key is
                    // not in the list yet. The catch below logs it and leaves mMyStatus unchanged.
                    IContactInfo contactInfo = mContactInfoList[clientContactUri];
                    mMyStatus = contactInfo.GetCommunicatorStatus();
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Warn, LOG_HEADER, "GetAvailability(): " + e.Message);
            }
        }

        /// <summary>
        /// Starts the retry timer for connecting to the Lycn Client
        /// </summary>
        private void StartLyncTimer()
        {
            //Don't keep using same objects if we disconnect.
            if (mLyncAutomation != null)
            {
                mLyncAutomation = null;
                mLyncClient = null;
            }
            // Due time and period are both the retry interval (10 s), but OnRetryTimerElapsed
            // disarms the timer first. Each arming therefore gives one InitLync attempt unless
            // that attempt arms it again, and calling this again restarts the countdown.
            mRetryTimer.Change(mRetryInterval, mRetryInterval);
        }

        //  Call back for LyncShutdown
        private void OnClientShutdown(IAsyncResult result)
        {
            mLyncClient.EndShutdown(result);
        }

        /// <summary>
        /// Stops the retry timer used by the CAW.
        /// </summary>
        private void StopLyncTimer()
        {
            var time = TimeSpan.FromMilliseconds(-1);  // inifite
            // A -1 ms due time and period disarm the timer without disposing it, so StartLyncTimer
            // can arm it again.
            mRetryTimer.Change(time, time);
        }

        /// <summary>
        /// Retry timer hit.  Retry connection to the Lync Client.
        /// </summary>
        /// <param name="aState">state object is not used</param>
        private void OnRetryTimerElapsed(Object aState)
        {
            // Disarmed before retrying so that a slow InitLync, which can wait up to
            // MAX_WAIT_TIME, is not overlapped by the next tick. InitLync arms the timer again if
            // the attempt fails.
            StopLyncTimer();
            InitLync();
        }

        /// <summary>
        /// Formats communicator availability to Office communicator
        /// </summary>
        /// <param name="availability"></param>
        /// <returns></returns>
        private ContactAvailability GetLyncAvailability(CommunicatorAvailability availability)
        {
            ContactAvailability av = new ContactAvailability();

            // BeRightBack and Away both map to Away. Any value not listed leaves av at
            // default(ContactAvailability), the value it was created with.
            switch (availability)
            {
                case CommunicatorAvailability.Unknown: av = ContactAvailability.Invalid; break;
                case CommunicatorAvailability.Online: av = ContactAvailability.Free; break;
                case CommunicatorAvailability.OnlineIdle: av = ContactAvailability.FreeIdle; break;
                case CommunicatorAvailability.Busy: av = ContactAvailability.Busy; break;
                case CommunicatorAvailability.BusyIdle: av = ContactAvailability.BusyIdle; break;
                case CommunicatorAvailability.DoNotDisturb: av = ContactAvailability.DoNotDisturb; break;
                case CommunicatorAvailability.Away: av = ContactAvailability.Away; break;
                case CommunicatorAvailability.BeRightBack: av = ContactAvailability.Away; break;
                case CommunicatorAvailability.Offline: av = ContactAvailability.Offline; break;
            }

            return av;
        }

        #endregion

        #region Interface Implementation

        /// <summary>
        /// Gets the Sign-In name my user
        /// </summary>
        public bool IsConnected
        {
            get
            {
                // True from the start of the first contact load until the client disconnects. Load
                // failures and timeouts do not clear it.
                return mIsConnected;
            }
        }


        /// <summary>
        /// Gets the Sign-In name my user
        /// </summary>
        public string MySignInName
        {
            get
            {
                return _mySignIn;
            }
        }

        /// <summary>
        /// Gets the Display name of the user
        /// </summary>
        public string MyDisplayName
        {
            get
            {
                return mMyDisplayName;
            }
        }

        /// <summary>
        /// Get contact info list
        /// </summary>
        public IContactInfoList ContactInfoList
        {
            get
            {
                // Null until an InitLync pass gets past its early returns. After a reconnect a new
                // instance is installed, so read this again rather than caching it.
                return mContactInfoList;
            }
        }



        /// <summary>
        /// Get and set client's status
        /// </summary>
        public CommunicatorStatus MyStatus
        {
            get
            {
                return mMyStatus;
            }
            set
            {
                // Stored even when publishing is skipped, so the getter returns the requested
                // value until a refresh overwrites it.
                mMyStatus = value;

                // Only the stored self entry can publish. If the list or _mySignIn is not set yet,
                // or _mySignIn is not a key in the list, the value is kept locally and nothing is
                // published.
                if (mContactInfoList != null && _mySignIn != null && mContactInfoList._contactList.ContainsKey(_mySignIn))
                {
                    // Publishes through the user's entry. That entry converts the status and skips
                    // the SDK call when the same availability was the last one published.
                    mContactInfoList._contactList[_mySignIn].SetCommunicatorStatus(value);
                }
                else
                {
                    Logger.Log(Level.Error, "LyncClientCcc::MyStatus - User {0} not found in contact list", _mySignIn);
                }
            }
        }

        /// <summary>
        /// Send an instant message request to a specific user
        /// </summary>
        /// <param name="strSipEndpoint">Sip Endpont</param>
        public void SendIMRequest(string strSipEndpoint)
        {
            try
            {
                // The single endpoint is passed exactly as given, while the array overload strips
                // "sip:" from each endpoint.
                List<string> listOfContacts = new List<string>() { strSipEndpoint };
                Dictionary<AutomationModalitySettings, object> autoModalityArgs = new Dictionary<AutomationModalitySettings, object>();
                autoModalityArgs.Add(AutomationModalitySettings.SendIM, true);
                // Returns once the request is started; StartConversationCallback handles
                // completion. If mLyncAutomation is null, as before attaching or after
                // StartLyncTimer dropped it, the call throws and the catch below logs it.
                mLyncAutomation.BeginStartConversation(
                    AutomationModalities.InstantMessage,
                    listOfContacts,
                    autoModalityArgs,
                    StartConversationCallback,
                    null);
            }
            catch (LyncClientException ex)
            {
                Logger.Log(Level.Error, string.Format("Could not start IMRequest with {0}, Error: {1}.", strSipEndpoint, ex));
            }

            catch (Exception ex)
            {
                Logger.Log(Level.Error, string.Format("Could not start IMRequest with {0}, Error: {1}.", strSipEndpoint, ex));
            }


        }

        /// <summary>
        /// Start an instant messaging call to a group of users
        /// </summary>
        /// <param name="strSipEndPoints">Sip endpoints</param>
        public void SendIMRequest(string[] strSipEndPoints)
        {
            // Declared outside the try so both catches can log how many participants were
            // collected before the failure.
            List<string> listOfContacts = new List<string>();

            try
            {
                Dictionary<AutomationModalitySettings, object> autoModalityArgs = new Dictionary<AutomationModalitySettings, object>();

                // FormatUri strips "sip:" from each endpoint. A null array or element throws and
                // is logged below.
                listOfContacts.AddRange(strSipEndPoints.Select(FormatUri));

                autoModalityArgs.Add(AutomationModalitySettings.SendIM, true);

                mLyncAutomation.BeginStartConversation(
                    AutomationModalities.InstantMessage,
                    listOfContacts,
                    autoModalityArgs,
                    StartConversationCallback,
                    null
                );
            }
            catch (LyncClientException ex)
            {
                Logger.Log(Level.Error, "LyncClientCcc::LyncException", string.Format("Could not start IMRequest with {0} Participants, Error: {1}.", listOfContacts.Count, ex));
            }

            catch (Exception ex)
            {
                Logger.Log(Level.Error, "LyncClientCcc::Exception", string.Format("Could not start IMRequest with {0} Participants, Error: {1}.", listOfContacts.Count, ex));
            }

        }


        /// <summary>
        /// Send a voice request to a specific user
        /// </summary>
        /// <param name="strSipEndpoint">SipEndpoint</param>
        public void SendVoiceCall(string strSipEndpoint)
        {
            try
            {
                // Each call creates a new conversation and overwrites mConversation and
                // mLyncAVModality.
                mConversation = mLyncClient.ConversationManager.AddConversation();
                // The contact is looked up with the endpoint exactly as passed, with no prefix
                // stripping.
                mConversation.AddParticipant(mLyncClient.ContactManager.GetContactByUri(strSipEndpoint));
                mLyncAVModality = (AVModality)mConversation.Modalities[ModalityTypes.AudioVideo];
                VideoChannel videoChannel = mLyncAVModality.VideoChannel;
                AsyncCallback lyncConnectCallback = new AsyncCallback(mLyncAVModality.EndConnect);
                // BeginConnect returns at once with the modality's own EndConnect as the callback,
                // so connect errors surface on the SDK's callback thread, not in the catches here.
                mLyncAVModality.BeginConnect(lyncConnectCallback, null);
            }
            catch (LyncClientException ex)
            {
                Logger.Log(Level.Debug, string.Format("Could not start VoiceCall with {0}, Error: {1}.", strSipEndpoint, ex));
            }

            catch (Exception ex)
            {
                Logger.Log(Level.Debug, string.Format("Could not start VoiceCall with {0}, Error: {1}.", strSipEndpoint, ex));
            }

        }

        /// <summary>
        /// Starts a Voice call with a group of people
        /// </summary>
        /// <param name="strSipEndpoints">Sip endpoints</param>
        public void SendVoiceCall(string[] strSipEndpoints)
        {
            try
            {
                mConversation = mLyncClient.ConversationManager.AddConversation();

                // Every participant is added before connecting, so an exception on any endpoint
                // skips the connect. The conversation has already been created and stored in
                // mConversation by then.
                foreach (string strSipEndpoint in strSipEndpoints)
                {
                    mConversation.AddParticipant(mLyncClient.ContactManager.GetContactByUri(strSipEndpoint));
                }

                mLyncAVModality = (AVModality)mConversation.Modalities[ModalityTypes.AudioVideo];
                VideoChannel videoChannel = mLyncAVModality.VideoChannel;
                AsyncCallback lyncConnectCallback = new AsyncCallback(mLyncAVModality.EndConnect);
                mLyncAVModality.BeginConnect(lyncConnectCallback, null);
            }
            catch (LyncClientException ex)
            {
                // The count is taken from the requested endpoints, since mConversation may be null
                // or may belong to an earlier call if AddConversation threw.
                Logger.Log(Level.Debug, string.Format("Could not start VoiceCall with {0} Participants, Error: {1}.", strSipEndpoints.Length, ex));
            }

            catch (Exception ex)
            {
                Logger.Log(Level.Debug, string.Format("Could not start VoiceCall with {0} Participants, Error: {1}.", strSipEndpoints.Length, ex));
            }
        }

        /// <summary>
        /// Starts a video call
        /// </summary>
        /// <param name="strSipEndpoint">Sip endpoint</param>
        public void SendVideoCall(string strSipEndpoint)
        {
            try
            {
                mConversation = mLyncClient.ConversationManager.AddConversation();
                mConversation.AddParticipant(mLyncClient.ContactManager.GetContactByUri(strSipEndpoint));
                mLyncAVModality = (AVModality)mConversation.Modalities[ModalityTypes.AudioVideo];
                VideoChannel videoChannel = mLyncAVModality.VideoChannel;
                AsyncCallback lyncChannelCallback = new AsyncCallback(videoChannel.EndStart);
                // Video is started through the channel's BeginStart rather than the modality's
                // BeginConnect, with the channel's EndStart as the callback.
                videoChannel.BeginStart(lyncChannelCallback, null);
            }
            catch (LyncClientException ex)
            {
                Logger.Log(Level.Debug, string.Format("Could not start VideoCall with {0}, Error: {1}.", strSipEndpoint, ex));
            }

            catch (Exception ex)
            {
                Logger.Log(Level.Debug, string.Format("Could not start VideoCall with {0}, Error: {1}.", strSipEndpoint, ex));
            }

        }

        /// <summary>
        /// Start video call to a group of users
        /// </summary>
        /// <param name="strSipEndpoints">Sip Endpoints</param>
        public void SendVideoCall(string[] strSipEndpoints)
        {
            try
            {
                mConversation = mLyncClient.ConversationManager.AddConversation();

                foreach (string strSipEndpoint in strSipEndpoints)
                {
                    mConversation.AddParticipant(mLyncClient.ContactManager.GetContactByUri(strSipEndpoint));
                }

                mLyncAVModality = (AVModality)mConversation.Modalities[ModalityTypes.AudioVideo];

                VideoChannel videoChannel = mLyncAVModality.VideoChannel;

                AsyncCallback lyncChannelCallback = new AsyncCallback(videoChannel.EndStart);

                videoChannel.BeginStart(lyncChannelCallback, null);
            }
            catch (LyncClientException ex)
            {
                Logger.Log(Level.Debug, string.Format("Could not start VideoCall with {0} Participants, Error: {1}.", strSipEndpoints.Length, ex));
            }

            catch (Exception ex)
            {
                Logger.Log(Level.Debug, string.Format("Could not start VideoCall with {0} Participants, Error: {1}.", strSipEndpoints.Length, ex));
            }
        }

        /// <summary>
        /// Display main conversation window
        /// </summary>
        public void DisplayWindow()
        {
            // Passes String.Empty as the endpoint to the single-endpoint overload, then brings the
            // Lync window forward. The conversation request completes asynchronously, so the
            // window may be raised before the request finishes.
            SendIMRequest(Convert.ToString(String.Empty));
            SetLyncTopMost();
        }

        /// <summary>
        /// Set Lync to Top Most
        /// </summary>
        private static void SetLyncTopMost()
        {
            try
            {
                Process lyncProcess = LyncHelper.GetLyncProcess();

                if (lyncProcess != null)
                {
                    Logger.Log(Level.Debug, "Restoring process: ", lyncProcess.ProcessName);
                    // Calls the user32 BringWindowToTop imported above; its return value is
                    // ignored.
                    BringWindowToTop(lyncProcess.MainWindowHandle);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warn, "SetLyncTopMost()", ex.Message);
            }

        }


        public void Dispose()
        {
            // Disposes only the retry timer.
            mRetryTimer.Dispose();
        }



        #endregion
        #region Support Functions

        /// <summary>
        /// Precondition: contact is not null, since its Uri is read directly.
        /// </summary>
        private static string FormatContactUri(Contact contact)
        {

            return FormatUri(contact.Uri);
        }

        private static string FormatUri(string uri)
        {
            // Replace removes every occurrence of the prefix, not just a leading one. For example,
            // "sip:x" gives "x", and a string without the prefix is returned unchanged. A null uri
            // throws.
            return uri.Replace(PREFIX_SIP, String.Empty);
        }

        #endregion

        #region Inner class 
        /// <summary>
        /// Holds entries in a dictionary for lookup by key and a parallel key list for insertion
        /// order. The outer class writes both fields directly and must add or remove each key in
        /// both so that positions and keys stay matched.
        /// </summary>
        private class CommunicatorContacInfoList : IContactInfoList
        {
            public Dictionary<string, CommunicatorContactInfo> _contactList;
            public List<string> _contactListIndex;

            public CommunicatorContacInfoList()
            {
                _contactList = new Dictionary<string, CommunicatorContactInfo>();
                _contactListIndex = new List<string>();
            }

            public IContactInfo this[int index]
            {
                get
                {
                    // Positional lookup goes through the key list and then the dictionary. For
                    // example, this[0] gives the user's own entry after GetMyContactsAsync has
                    // added it first. An index outside the list throws
                    // ArgumentOutOfRangeException.
                    return _contactList[_contactListIndex[index]];
                }
            }

            public IContactInfo this[string key]
            {
                get
                {
                    // Throws KeyNotFoundException for a key that is not present.
                    return _contactList[key];
                }
            }

            public int Count
            {
                get
                {
                    return _contactListIndex.Count;
                }
            }

            public bool Contains(string key)
            {
                return _contactList.ContainsKey(key);
            }

            public IEnumerator<IContactInfo> GetEnumerator()
            {
                // Enumerates in key-list order. Changing the list during enumeration makes the
                // underlying List enumerator throw InvalidOperationException on the next MoveNext.
                return new ContactInfoEnumerator(_contactListIndex.GetEnumerator(), _contactList);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Dispose()
            {
                // Afterward both fields are null, so any further use of this list throws.
                if (_contactList != null)
                {
                    _contactList.Clear();
                    _contactList = null;
                }

                if (_contactListIndex != null)
                {
                    _contactListIndex.Clear();
                    _contactListIndex = null;
                }
            }

            #region Inner Class

            // The inner class should implement the IEnumerator functions for this collection

            private class ContactInfoEnumerator : IEnumerator<IContactInfo>
            {
                private IEnumerator<string> _enumerator;
                private Dictionary<string, CommunicatorContactInfo> _data;

                public ContactInfoEnumerator(IEnumerator<string> enumerator, Dictionary<string, CommunicatorContactInfo> data)
                {
                    _enumerator = enumerator;
                    _data = data;
                }

                public IContactInfo Current
                {
                    get
                    {
                        // Maps the current key to its entry, so each step costs one dictionary
                        // lookup.
                        return _data[_enumerator.Current];
                    }
                }

                public void Dispose()
                {
                    if (_enumerator != null)
                    {
                        _enumerator.Dispose();
                        _enumerator = null;
                    }

                    _data = null;
                }

                object System.Collections.IEnumerator.Current
                {
                    get { return Current; }
                }

                public bool MoveNext()
                {
                    return _enumerator.MoveNext();
                }

                public void Reset()
                {
                    _enumerator.Reset();
                }
            }
            #endregion Inner Class
        }

        // Internal class to communicator contact
        // This class just implement IContact interfaces
        private class CommunicatorContactInfo : IContactInfo
        {
            /// <summary>
            /// Wraps one SDK Contact. Each getter reads from the SDK on every call; apart from
            /// LastPresencePublished, nothing is cached.
            /// </summary>
            private Contact _contactInfo;

            /// <summary>
            /// Field to store last published value to avoid extra publish calls
            /// </summary>
            public String LastPresencePublished
            {
                get;
                set;
            }

            public CommunicatorContactInfo(Contact contactInfo)
            {
                _contactInfo = contactInfo;
                // No availability has been recorded yet, so the first SetCommunicatorStatus call
                // on this entry publishes if the client is signed in.
                LastPresencePublished = string.Empty;
            }

            public Contact ContactInfo
            {
                get
                {
                    return _contactInfo;
                }
                set
                {
                    _contactInfo = null;
                    _contactInfo = value;
                }
            }

            public string SignInName
            {
                get
                {
                    string signInName = string.Empty;
                    if (_contactInfo != null)
                        signInName = FormatContactUri(_contactInfo);
                    return signInName;
                }
            }

            public string DisplayName
            {
                get
                {
                    string displayName = string.Empty;
                    try
                    {
                        // The SDK is queried twice, once for the null check and once for the
                        // value. Any exception is logged and the empty default is returned.
                        if (_contactInfo != null && _contactInfo.GetContactInformation(ContactInformationType.DisplayName) != null)
                            displayName = _contactInfo.GetContactInformation(ContactInformationType.DisplayName).ToString();
                    }
                    catch (Exception e)
                    {
                        Logger.Log(Level.Warn, LOG_HEADER, String.Format("Could not get ContactInfo:DisplayName, Error:{0}", e.Message));
                    }

                    return displayName;
                }
            }

            public string PresenceNote
            {
                get
                {
                    string note = string.Empty;
                    try
                    {
                        // Same pattern as DisplayName: a missing note or an SDK exception gives an
                        // empty string.
                        if (_contactInfo != null && _contactInfo.GetContactInformation(ContactInformationType.PersonalNote) != null)
                            note = _contactInfo.GetContactInformation(ContactInformationType.PersonalNote).ToString();
                    }
                    catch (Exception e)
                    {
                        Logger.Log(Level.Warn, LOG_HEADER, String.Format("Could not get ContactInfo:PresenceNote, Error:{0}", e.Message));
                    }

                    return note;
                }

            }

            public string StatusText
            {
                get
                {
                    string stateText = string.Empty;
                    try
                    {
                        // The text is the ActivityId value, not the availability, returned as a
                        // string.
                        if (_contactInfo != null && _contactInfo.GetContactInformation(ContactInformationType.ActivityId) != null)
                            stateText = _contactInfo.GetContactInformation(ContactInformationType.ActivityId).ToString();
                    }
                    catch (Exception e)
                    {
                        Logger.Log(Level.Warn, LOG_HEADER, String.Format("Could not get ContactInfo:StatusText: {0}", e.Message));
                    }

                    return stateText;
                }
            }

            public CommunicatorStatus GetCommunicatorStatus()
            {
                CommunicatorStatus status = CommunicatorStatus.Unknown;

                if (_contactInfo != null)
                {
                    try
                    {
                        // The availability is turned into a string and matched by GetStatus; for
                        // example, "6500" gives Busy. A null availability throws on ToString and
                        // is logged, and Unknown is returned.
                        status = GetStatus(_contactInfo.GetContactInformation(ContactInformationType.Availability).ToString());
                    }
                    catch(Exception e)
                    {
                        Logger.Log(Level.Warn, LOG_HEADER, String.Format("Could not get ContactInfo:Status, Error:{0}", e.Message));
                    }
                }
           
                return status;
            }


            public void SetCommunicatorStatus(CommunicatorStatus status)
            {
                try
                {
                    // The status is converted before the comparison, so statuses that convert the
                    // same count as one value. Online and then Idle both become Free, and the
                    // second call is skipped.
                    ContactAvailability availability = ConvertStatus(status);

                    if (LastPresencePublished != availability.ToString())
                    {


                        // Gets the client from the SDK directly, because this entry holds no
                        // reference to the outer instance.
                        LyncClient lyncClient = LyncClient.GetClient();
                        // When not signed in, nothing is published and LastPresencePublished is
                        // left as it was, so the same status is attempted again on the next call.
                        if (lyncClient.State == ClientState.SignedIn)
                        {
                            Dictionary<PublishableContactInformationType, object> state = new Dictionary<PublishableContactInformationType, object>()
                            {
                                {PublishableContactInformationType.Availability, availability}
                            };

                            // Fire-and-forget. EndPublishContactInformation runs in the lambda
                            // callback, outside this try, which only covers starting the request.
                            lyncClient.Self.BeginPublishContactInformation(state, result => lyncClient.Self.EndPublishContactInformation(result), null);
                     
                            Logger.Log(Level.Debug, LOG_HEADER, String.Format("Setting Presence: {0}:{1}", lyncClient.Uri, availability));

                            // Recorded as soon as the request starts, before the publish
                            // completes.
                            LastPresencePublished = availability.ToString();
                        }


                        
                    }
                    else
                        Logger.Log(Level.Debug, LOG_HEADER, String.Format("Skip Presence: {0}", availability));
                   
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Warn, LOG_HEADER, String.Format("SetCommunicatorStatus:  {0}", e.Message));
                }
            }

            private static ContactAvailability ConvertStatus(CommunicatorStatus status)
            {
                // Away is the starting value, so any status not matched below, such as Unknown, is
                // published as Away.
                ContactAvailability statusCode = ContactAvailability.Away;

                switch (status)
                {
                    case CommunicatorStatus.Online:
                    case CommunicatorStatus.Idle:
                        statusCode = ContactAvailability.Free;
                        break;
                    case CommunicatorStatus.Invisible:
                    case CommunicatorStatus.Offline:
                        statusCode = ContactAvailability.Offline;
                        break;
                    case CommunicatorStatus.Busy:
                        statusCode = ContactAvailability.Busy;
                        break;
                    case CommunicatorStatus.BeRightBack:
                        statusCode = ContactAvailability.Away;
                        break;
                    case CommunicatorStatus.DoNotDisturb:
                        statusCode = ContactAvailability.DoNotDisturb;
                        break;
                    case CommunicatorStatus.Away:
                        statusCode = ContactAvailability.Away;
                        break;
                    default:
                        break;
                }

                return statusCode;
            }

            public CommunicatorAvailability Availability
            {
                get
                {
                    CommunicatorAvailability availability = CommunicatorAvailability.Unknown;

                    if (_contactInfo != null)
                    {
                        try
                        {
                            // Uses the same string matching as GetStatus but produces a
                            // CommunicatorAvailability. For example, "3500" gives Online here but
                            // Idle from GetStatus.
                            availability = GetCommunicatorAvailability(_contactInfo.GetContactInformation(ContactInformationType.Availability).ToString());
                        }

                        catch (Exception e)
                        {
                            availability = CommunicatorAvailability.Unknown;
                            Logger.Log(Level.Warn, LOG_HEADER, String.Format("Could not get ContactInfo:Availability, Error:{0}", e.Message));
                        }
                    }

                    return availability;
                }
            }

            public string GetPhoneNumber(PhoneType type)
            {
                string phoneNumber = Convert.ToString(String.Empty);

                return phoneNumber;
            }

            private static CommunicatorStatus GetStatus(string StatusCode)
            {
                CommunicatorStatus status = CommunicatorStatus.Unknown;

                // Matches exact strings only; any string not listed stays Unknown.
                switch (StatusCode)
                {
                    case "3000":
                    case "3500":
                        status = CommunicatorStatus.Idle;
                        break;
                    case "9000":
                    case "9500":
                        status = CommunicatorStatus.DoNotDisturb;
                        break;
                    case "18000":
                    case "18500":
                        status = CommunicatorStatus.Offline;
                        break;
                    case "6000":
                    case "6500":
                        status = CommunicatorStatus.Busy;
                        break;
                    case "12000":
                    case "12500":
                        status = CommunicatorStatus.BeRightBack;
                        break;
                    case "15000":
                    case "15500":
                        status = CommunicatorStatus.Away;
                        break;
                }
                return status;
            }

            private CommunicatorAvailability GetCommunicatorAvailability(string Availability)
            {
                CommunicatorAvailability status = CommunicatorAvailability.Unknown;

                switch (Availability)
                {
                    case "3000":
                    case "3500":
                        status = CommunicatorAvailability.Online;
                        break;
                    case "9000":
                    case "9500":
                        status = CommunicatorAvailability.DoNotDisturb;
                        break;
                    case "18000":
                    case "18500":
                        status = CommunicatorAvailability.Offline;
                        break;
                    case "6000":
                    case "6500":
                        status = CommunicatorAvailability.Busy;
                        break;
                    case "12000":
                    case "12500":
                        status = CommunicatorAvailability.BeRightBack;
                        break;
                    case "15000":
                    case "15500":
                        status = CommunicatorAvailability.Away;
                        break;
                }
                return status;
            }



            public void Dispose()
            {
                // Drops only the Contact reference. Afterward every getter returns its empty or
                // Unknown default.
                _contactInfo = null;
            }
        }


        #endregion




    }
}
