/*
 * Holds the chat state for the client shell and sends each chat operation to one of two back ends.
 * If InitializeForLync gets a communicator client from CommunicatorClientProvider, it is used;
 * otherwise the ChatClient singleton is used, and most methods choose by whether _lyncClient is
 * null. With the communicator client, the class copies its ContactInfoList into mLcsContactList
 * under mContactListLock and keeps a running count of online contacts. It turns contact and status
 * events into ContactListChanged, UserStatusChanged and IMStateChanged notifications through
 * IMStateProviderWrapper. With ChatClient, it forwards ChatClient's events and reports IM state
 * through CCCChatStateProviderWrapper. The nested SIPEndPointLookup maps sign-in names to employee
 * keys from configuration data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interop.OfficeCommunicator;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat;
using DockingState = jaltaRen.ApplicationBlockExtensions.UIProcess.DockingState;

namespace jaltaRen.WinForms.Chat
{
    /// <summary>
    /// Serializable through DockingState. The deserialization constructor below passes
    /// SerializationInfo only to the base, so this class restores none of its own chat fields from
    /// it.
    /// </summary>
    [System.Serializable()]
    public class ChatState : DockingState, IDisposable
    {
        /// <summary>
        /// Set by HookEvents in communicator mode so that a later HookEvents call, such as the one
        /// in SetupChatState, does not subscribe the same handlers again. UnHookEvents does not
        /// reset it.
        /// </summary>
        private bool mChatIsInitialized;
        /// <summary>
        /// Created lazily by the ChatClientForm getter and replaced when it has been disposed.
        /// Cleanup closes it.
        /// </summary>
        private FormChatClient m_chatClientForm;
        /// <summary>
        /// Created only in communicator mode. The lookups through it are reached only when
        /// _lyncClient is set.
        /// </summary>
        private SIPEndPointLookup m_endPointLookup;
        /// <summary>
        /// Non-null means communicator mode for AllContacts and GetChatUserFrom*. Position i in
        /// this list stands for entry i of the client's ContactInfoList, and the Contact* event
        /// handlers rely on that.
        /// </summary>
        private List<ChatUser> mLcsContactList;

        // != ChatClient.NumberOfContactsOnline when LCS chat is being used.
        // -Since we need to know ALL counts, we need to track this in LCS mode.
        private int m_lcsNumOfContactOnline;

        // The Microsoft Communicator Component object.
        public ICommunicatorClient _lyncClient { get; private set; }
        
        // Nullable to defer query of value.
        private bool? m_isUsingLCSChat;
        /// <summary>
        /// Read once from the identity by IsChatEnabled and cached for the life of this instance.
        /// </summary>
        private bool? mIsChatEnabled;

        // synchronization objects
        private readonly object mContactListLock = new object();

        /// <summary>
        /// When true, Cleanup leaves the chat back end open and only unhooks events and closes the
        /// form.
        /// </summary>
        private bool m_isSuspending;

        /// <summary>
        /// The constructors only forward to DockingState. No chat back end is chosen until
        /// InitializeForLync or InitializeState runs.
        /// </summary>
        public ChatState() : base()
        {
        }

        public ChatState(Microsoft.ApplicationBlocks.UIProcess.IStatePersistence statePersistenceProvider) : base (statePersistenceProvider) { }

        public ChatState(Guid taskId) : base(taskId)
        {
        }

        public ChatState(Guid taskId, string navGraph) : base(taskId, navGraph)
        {
        }

        public ChatState(Guid taskId, string navGraph, string currentView) : base(taskId, navGraph, currentView)
        {
        }

        public ChatState(Guid taskId, string navigationGraph, string currentView, string navigateValue, Microsoft.ApplicationBlocks.UIProcess.IStatePersistence statePersistence) : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
        {

        }
        /// <summary>
        /// Demands serialization formatter permission. Chat back-end fields stay unset, so
        /// InitializeForLync or InitializeState must run again after deserialization.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true), SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public ChatState(SerializationInfo si, StreamingContext context) : base(si, context)
        {

        }

        // Raised when a session request needs to be shown to the user.
        public event EventHandler<ChatSessionRequestedEventArgs> SessionRequested;

        // Raised when a user's status has changed.
        public event EventHandler<ChatUserStatusChangedEventArgs> UserStatusChanged;

        // Raised when the user's contact list content has changed.
        public event EventHandler<ChatContactListChangedEventArgs> ContactListChanged;

        // Raised when the user is attempting to add users to a chat session
        public event EventHandler<AddChatUsersRequestEventArgs> AddChatUsersRequested;

        // Public properties
        public ChatUser ChatClientOwner
        {
            get
            {
                // Always taken from ChatClient, even when the communicator client is in use.
                return ChatClient.Instance.Owner;
            }
        }

        public List<ChatUser> AllContacts
        {
            get
            {
                // Returns a copy taken under the lock, so callers can enumerate it while contact
                // event handlers insert, replace or remove entries. The copy is shallow: the
                // ChatUser objects themselves are shared.
                if (mLcsContactList != null)
                {
                    List<ChatUser> tmpList;
                    lock (mContactListLock)
                    {
                        tmpList = new List<ChatUser>(mLcsContactList);
                    }
                    return tmpList;
                }
                // ChatClient mode: the list comes from ChatClient as is.
                return jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat.ChatClient.Instance.AllContacts;
            }
        }

        public int NumberOfContactsOnline
        {
            get
            {
                // The count kept by populateLCSContactList, UpdateContact, AddContact and
                // m_lyncClient_ContactRemoved is used only while a communicator client is set.
                if (_lyncClient == null)
                {
                    return jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat.ChatClient.Instance.NumberOfContactsOnline;

                }
                return m_lcsNumOfContactOnline;
            }
        }

        public FormChatClient ChatClientForm
        {
            get
            {
                // The form is rebuilt when it was never created or has been disposed, for example
                // after the user closed it.
                if (m_chatClientForm == null || m_chatClientForm.IsDisposed)
                {
                    m_chatClientForm = new FormChatClient(this);
                }

                // A form whose ChatState is null is disposed and replaced with one built from this
                // state.
                if (m_chatClientForm.ChatState == null)
                {
                    m_chatClientForm.Dispose();
                    m_chatClientForm = new FormChatClient(this);
                }
                return m_chatClientForm;
            }
        }

        public bool IsUsingLCSChat
        {
            get
            {
                // Reads the identity on first access only. The setter can override the value
                // before or after that read.
                if (!m_isUsingLCSChat.HasValue)
                {
                    m_isUsingLCSChat = WinForm_Applications.ClientShell.Configuration.App.GetIdentity().IsUsingLCS;
                }
                return m_isUsingLCSChat.Value;
            }
            set
            {
                m_isUsingLCSChat = value;
            }
        }

        public bool IsChatEnabled
        {
            get
            {
                // Read once. Later changes to the identity are not seen by this property.
                if (!mIsChatEnabled.HasValue)
                {
                    mIsChatEnabled = WinForm_Applications.ClientShell.Configuration.App.GetIdentity().IsChatEnabled;
                }
                return mIsChatEnabled.Value;
            }
        }

        /// <summary>
        /// Set before Cleanup to keep the back end open across a suspend.
        /// </summary>
        public bool IsSuspending
        {
            get
            {
                return m_isSuspending;
            }
            set
            {
                m_isSuspending = value;
            }
        }

        public bool DoesChatClientFormExistAndVisible()
        {
            // Tests the form without creating one, unlike the ChatClientForm getter.
            return m_chatClientForm != null && !m_chatClientForm.IsDisposed && m_chatClientForm.Visible;
        }

        public void Close()
        {
            // The IM state provider is cleared first, so readers stop reaching this instance's
            // wrapper. After that, either the communicator client is disposed or ChatClient is
            // closed, never both.
            IMStateProvider.Instance.ClearProvider();
            if (_lyncClient != null)
            {
                _lyncClient.Dispose();
                _lyncClient = null;
            }
            else
            {
                ChatClient.Instance.Close();
            }
        }

        public void InitializeForLync()
        {
            // If GetInstance returns null, nothing else runs and every later call takes the
            // ChatClient branch.
            _lyncClient = CommunicatorClientProvider.GetInstance();
            if (_lyncClient != null)
            {
                // The lookup loads configuration data in its constructor, so it is ready before
                // contacts are populated.
                m_endPointLookup = new SIPEndPointLookup();

                _lyncClient = CommunicatorClientProvider.GetInstance();
                // Starts empty; populateLCSContactList fills it index by index.
                mLcsContactList = new List<ChatUser>();
                populateLCSContactList();

                // The provider is set before the events are hooked, so handlers that cast
                // IMStateProvider.Instance.Provider to IMStateProviderWrapper find this instance's
                // wrapper.
                IMStateProvider.Instance.SetProvider(new IMStateProviderWrapper(this));
                HookEvents();                
            }
        }

        /// <summary>
        /// Lazily builds the communicator contact state when GetChatUserFromEmployee finds a client
        /// but no contact list. It does nothing while the client's ContactInfoList is null, so a
        /// later call tries again.
        /// </summary>
        private void SetupChatState()
        {
            if (_lyncClient.ContactInfoList != null)
            {
                m_endPointLookup = new SIPEndPointLookup();
                // The capacity is preset from the client's count.
                mLcsContactList = new List<ChatUser>(_lyncClient.ContactInfoList.Count);
                populateLCSContactList();

                IMStateProvider.Instance.SetProvider(new IMStateProviderWrapper(this));
                HookEvents();
            }
        }

        private void populateLCSContactList()
        {
            lock (mContactListLock)
            {
                // The online count is rebuilt from zero. Both callers pass a fresh empty list, so
                // Insert at i appends and keeps local index i equal to the client's index i.
                m_lcsNumOfContactOnline = 0;
                Logger.Log(Level.Info, "Populating contact list");
                for (int i = 0; i < _lyncClient.ContactInfoList.Count; i++)
                {
                    Logger.Log(Level.Verbose, "ChatState::populateLCSContactList - {0}  {1}",
                               i, _lyncClient.ContactInfoList[i].SignInName);
                    mLcsContactList.Insert(i, createChatUserFromContactInfo(_lyncClient.ContactInfoList[i]));

                    // Only statuses that isLCSContactOnline accepts add to the count.
                    if (isLCSContactOnline(mLcsContactList[i].Status))
                    {
                        m_lcsNumOfContactOnline++;
                    }
                }
            }
        }

        /// <summary>
        /// Converts a communicator contact into a ChatUser. The communicator status is cast by
        /// numeric value into ChatUserStatus, so the two enums must share values. The display name
        /// goes into FirstName.
        /// </summary>
        private static ChatUser createChatUserFromContactInfo(IContactInfo contactInfo)
        {
            ChatUser currUser = new ChatUser(contactInfo.SignInName, (ChatUserStatus)contactInfo.GetCommunicatorStatus())
            {
                FirstName = contactInfo.DisplayName
            };
            // Phone numbers are added in the order work, mobile, home. Extension lookups in this
            // class compare only the first entry of Extensions.
            populateExtensionForContact(currUser, contactInfo, PhoneType.Work);
            populateExtensionForContact(currUser, contactInfo, PhoneType.Mobile);
            populateExtensionForContact(currUser, contactInfo, PhoneType.Home);
            return currUser;
        }

        /// <summary>
        /// Initialization for ChatClient mode; _lyncClient is null here, so HookEvents subscribes
        /// to ChatClient. Events are hooked before the contact load starts, so ContactListChanged
        /// raised by that load reaches this instance.
        /// </summary>
        public void InitializeState()
        {
            HookEvents();

            ChatClient.Instance.InitializeConfigurationData();

            // IM state queries in this mode go to ChatClient through this wrapper.
            IMStateProvider.Instance.SetProvider(new CCCChatStateProviderWrapper());

            LoadAllContactsAsync();
        }

        /// <summary>
        /// Holds the completion callback for the load started by LoadAllContactsAsync.
        /// </summary>
        private AsyncCallback loadAllContactsAsyncCallback;
        public void LoadAllContactsAsync()
        {
            // BeginInvoke runs ChatClient.LoadContactList on a thread-pool thread and returns at
            // once. Results arrive through ChatClient's events, not through this call.
            loadAllContactsAsyncCallback = new AsyncCallback(LoadAllContactsAsyncCallback);
            LoadAllContactsDelegate loadAllContactsDelegate = new LoadAllContactsDelegate(ChatClient.Instance.LoadContactList);
            loadAllContactsDelegate.BeginInvoke(loadAllContactsAsyncCallback, null);
        }

        delegate void LoadAllContactsDelegate();
        /// <summary>
        /// Only releases the wait handle of the finished call; it reads no result.
        /// </summary>
        private static void LoadAllContactsAsyncCallback(IAsyncResult asyncResult)
        {
            asyncResult.AsyncWaitHandle.Close();
        }

        /// <summary>
        /// This routine is used to add users to the session.
        /// </summary>
        /// <param name="sessionID">The chat session to add the users to.</param>
        /// <param name="listUsersToAdd">List of users to add to the chat session.</param>
        public void AddUsersToSession(Guid sessionID, List<ChatUser> listUsersToAdd)
        {
            // Always handled by ChatClient, also when the communicator client is in use.
            ChatClient.Instance.AddUsersToSession(sessionID, listUsersToAdd);
        }

        public void CreateSession(ChatUser participant)
        {
            // Wraps one participant into a list for the overload below.
            List<ChatUser> participants = new List<ChatUser>() { participant };
            CreateSession(participants);
        }

        public void CreateSession(List<ChatUser> participants)
        {
            if (_lyncClient != null)
            {
                // Communicator mode sends an IM request to the participants' IDs, which are their
                // sign-in names. ChatClient mode creates the session itself.
                var aStringArray = participants.ConvertAll(user => user.ID).ToArray();

                _lyncClient.SendIMRequest(aStringArray);
            }
            else
            {
                ChatClient.Instance.CreateSession(participants);

            }
        }

        public void ChangeMyUserStatus(ChatUserStatus status)
        {
            if (_lyncClient != null)
            {
                // The status is cast by numeric value. The assignment is skipped when the client
                // already has that status.
                CommunicatorStatus newStatus = (CommunicatorStatus)status;
                if (_lyncClient.MyStatus != newStatus)
                {
                    _lyncClient.MyStatus = newStatus;
                }
            }
            else
            {
                ChatClient.Instance.ChangeOwnerUserStatus(status);
            }
        }

        public ChatUser GetChatUserFromAgent(Guid deviceId)
        {
            if (_lyncClient != null && mLcsContactList != null)
            {
                // Maps the agent to an employee's email address and matches it against contact IDs
                // case-insensitively. Returns null when no contact matches.
                return AllContacts.Find(user => user.ID.ToLower() == m_endPointLookup.getSipEndPointForAgent(deviceId).ToLower());
            }
            ChatUser chatUser = ChatClient.Instance.GetChatUserFromAgent(deviceId);
            return chatUser;
        }

        public ChatUser GetChatUserFromEmployee(Guid deviceId)
        {
            // Builds the contact list on first use if a client exists but SetupChatState has not
            // yet succeeded.
            if (mLcsContactList == null && _lyncClient != null)
            {
                SetupChatState();
            }
            if (_lyncClient != null && mLcsContactList != null)
            {
                // Same case-insensitive match as GetChatUserFromAgent, but through the employee
                // table.
                return AllContacts.Find(user => user.ID.ToLower() == m_endPointLookup.getSipEndPointForEmployee(deviceId).ToLower());
            }
            return jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat.ChatClient.Instance.GetChatUserFromEmployee(deviceId);
        }

        public ChatUser GetChatUserFromExtension(string extension)
        {
            // Matches only the first extension of each contact, by exact string comparison.
            // Returns null when none matches.
            return AllContacts.Find(user => user.Extensions.Any() && user.Extensions.First() == extension);
        }

        public bool ChatEnabled()
        {
            // Reads ChatClient's flag on every call, whereas IsChatEnabled caches the identity
            // value.
            return jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat.ChatClient.Instance.ChatEnabled;
        }

        public override void Cleanup()
        {
            // Unhooking must come before Close. Close sets _lyncClient to null, and UnHookEvents
            // would then take the ChatClient branch and leave the communicator handlers attached.
            UnHookEvents();

            if (m_chatClientForm != null && !m_chatClientForm.IsDisposed)
            {
                m_chatClientForm.Close();
            }

            // A suspending state keeps its back end; only the form and the event subscriptions are
            // released.
            if (!m_isSuspending)
            {
                Close();
            }

            base.Cleanup();
        }

        public string GetLocalizedChatUserStatus(ChatUserStatus status)
        {
            string localizedStatus;

            // Maps each status to its resource string. Any value not listed gives an empty string.
            switch (status)
            {
                case ChatUserStatus.Away:
                    localizedStatus = Properties.Resources.eChatUserStatus_Away;
                    break;
                case ChatUserStatus.BeRightBack:
                    localizedStatus = Properties.Resources.eChatUserStatus_BRB;
                    break;
                case ChatUserStatus.Busy:
                    localizedStatus = Properties.Resources.eChatUserStatus_Busy;
                    break;
                case ChatUserStatus.DoNotDisturb:
                    localizedStatus = Properties.Resources.eChatUserStatus_DND;
                    break;
                case ChatUserStatus.Idle:
                    localizedStatus = Properties.Resources.eChatUserStatus_Idle;
                    break;
                case ChatUserStatus.InAConference:
                    localizedStatus = Properties.Resources.eChatUserStatus_Conference;
                    break;
                case ChatUserStatus.InAMeeting:
                    localizedStatus = Properties.Resources.eChatUserStatus_Meeting;
                    break;
                case ChatUserStatus.Invisible:
                    localizedStatus = Properties.Resources.eChatUserStatus_Invisible;
                    break;
                case ChatUserStatus.LocalConnectingToServer:
                    localizedStatus = Properties.Resources.eChatUserStatus_ConnectingServer;
                    break;
                case ChatUserStatus.LocalDisconnectingFromServer:
                    localizedStatus = Properties.Resources.eChatUserStatus_DisconnectServer;
                    break;
                case ChatUserStatus.LocalFindingServer:
                    localizedStatus = Properties.Resources.eChatUserStatus_FindingServer;
                    break;
                case ChatUserStatus.LocalSynchronizingWithServer:
                    localizedStatus = Properties.Resources.eChatUserStatus_SyncWithServer;
                    break;
                case ChatUserStatus.Offline:
                    localizedStatus = Properties.Resources.eChatUserStatus_Offline;
                    break;
                case ChatUserStatus.OnThePhone:
                    localizedStatus = Properties.Resources.eChatUserStatus_OnThePhone;
                    break;
                case ChatUserStatus.Online:
                    localizedStatus = Properties.Resources.eChatUserStatus_Online;
                    break;
                case ChatUserStatus.OutOfOffice:
                    localizedStatus = Properties.Resources.eChatUserStatus_OutOfOffice;
                    break;
                case ChatUserStatus.OutToLunch:
                    localizedStatus = Properties.Resources.eChatUserStatus_OutToLunch;
                    break;
                case ChatUserStatus.Unknown:
                    localizedStatus = Properties.Resources.eChatUserStatus_Unknown;
                    break;
                default:
                    localizedStatus = string.Empty;
                    break;
            }

            return localizedStatus;
        }

        protected virtual void OnSessionRequested(ChatSessionRequestedEventArgs e)
        {
            // The delegate is copied to a local so that an unsubscribe between the null check and
            // the call cannot leave a null handler.
            EventHandler<ChatSessionRequestedEventArgs> handler = SessionRequested;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnUserStatusChanged(ChatUserStatusChangedEventArgs e)
        {
            EventHandler<ChatUserStatusChangedEventArgs> handler = UserStatusChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnContactListChanged(ChatContactListChangedEventArgs e)
        {
            EventHandler<ChatContactListChangedEventArgs> handler = ContactListChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnAddChatUsersRequested(AddChatUsersRequestEventArgs e)
        {
            EventHandler<AddChatUsersRequestEventArgs> handler = AddChatUsersRequested;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private Guid getEmployeeIDForSIPEndPoint(string signInName)
        {
            return m_endPointLookup.getEmployeeIDForSIPEndPoint(signInName);
        }

        #region Event Handlers
        /// <summary>
        /// ChatClient events are raised again from this instance so subscribers need only one
        /// source.
        /// </summary>
        private void m_chatClient_SessionRequested(object sender, ChatSessionRequestedEventArgs e)
        {
            OnSessionRequested(e);
        }

        private void m_chatClient_UserStatusChanged(object sender, ChatUserStatusChangedEventArgs e)
        {
            // Subscribers are told first. The same change then goes to the IM state provider,
            // keyed by the user's employee ID.
            OnUserStatusChanged(e);
            Guid EmployeeID = ChatClient.Instance.GetEmployeeIDForUser(e.User);
            OnIMStateChanged(EmployeeID, (int)e.User.Status);
        }

        private void m_chatClient_ContactListChanged(object sender, ChatContactListChangedEventArgs e)
        {
            // Each changed user's state is pushed to the IM state provider before the list-level
            // event is raised.
            foreach (ChatUser user in e.ChatUsers)
            {
                Guid EmployeeID = ChatClient.Instance.GetEmployeeIDForUser(user);
                OnIMStateChanged(EmployeeID, (int)user.Status);
            }
            OnContactListChanged(e);
        }

        /// <summary>
        /// Acts only while the current provider is CCCChatStateProviderWrapper, so it does nothing
        /// after Close clears the provider. Exceptions are logged and not rethrown, so a failing IM
        /// state subscriber does not break ChatClient's event delivery.
        /// </summary>
        private static void OnIMStateChanged(Guid employeeID , int userstatus) 
        {
            try
            {
                if (IMStateProvider.Instance.Provider is CCCChatStateProviderWrapper)
                {
                    (IMStateProvider.Instance.Provider as CCCChatStateProviderWrapper).OnIMStateChanged(new IMStateProvider.IMStateChangedEventArgs(string.Empty, employeeID, userstatus));
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "ChatState::OnIMStateChanged {0}", e.ToString());
            }
        }

        private void m_chatClient_AddChatUsersRequested(object sender, AddChatUsersRequestEventArgs e)
        {
            OnAddChatUsersRequested(e);
        }

        // Called when Lync's state has changed.
        private void m_lyncClient_StateChanged(object sender, EventArgs e)
        {
            // Reports the owner's own status from the communicator as a UserStatusChanged event.
            ChatUser user = new ChatUser(_lyncClient.MySignInName, (ChatUserStatus)_lyncClient.MyStatus)
            {
                FirstName = _lyncClient.MyDisplayName
            };

            ChatUserStatusChangedEventArgs eventArgs = new ChatUserStatusChangedEventArgs(user);
            OnUserStatusChanged(eventArgs);

            CommunicatorStatus cs = _lyncClient.MyStatus;
            // Phone IM state follows the own status: Busy, BeRightBack and Away give Busy; Online
            // and Idle give Online; DoNotDisturb gives DND. Other statuses, except Offline, send
            // nothing.
            switch (cs)
            {
                case CommunicatorStatus.Busy:
                case CommunicatorStatus.BeRightBack:
                case CommunicatorStatus.Away:
                    PhoneIMStateSyncProvider.GetInstance().FireIMStateChanged(IMState.Busy);
                    break;
                case CommunicatorStatus.Online:
                case CommunicatorStatus.Idle:
                    PhoneIMStateSyncProvider.GetInstance().FireIMStateChanged(IMState.Online);
                    break;
                case CommunicatorStatus.DoNotDisturb:
                    PhoneIMStateSyncProvider.GetInstance().FireIMStateChanged(IMState.DND);
                    break;

                    
                case CommunicatorStatus.Offline:
                    // Going offline empties the local contact list and reports the owner's
                    // employee as Offline to IM state subscribers.
                    mLcsContactList.Clear();
                    (IMStateProvider.Instance.Provider as IMStateProviderWrapper).OnIMStateChanged(new IMStateProvider.IMStateChangedEventArgs(string.Empty, getEmployeeIDForSIPEndPoint(_lyncClient.MySignInName), (int)ChatUserStatus.Offline));
                    break;
            }
        }

        void m_lyncClient_Disconnected(object sender, EventArgs e)
        {
            // A disconnect is reported as a user with an empty ID and Unknown status. Then the
            // contact list is emptied and the owner is reported as Unknown.
            ChatUserStatusChangedEventArgs eventArgs = new ChatUserStatusChangedEventArgs(new ChatUser(string.Empty, ChatUserStatus.Unknown));
            OnUserStatusChanged(eventArgs);

            mLcsContactList.Clear();
            (IMStateProvider.Instance.Provider as IMStateProviderWrapper).OnIMStateChanged(new IMStateProvider.IMStateChangedEventArgs(string.Empty, getEmployeeIDForSIPEndPoint(_lyncClient.MySignInName), (int) ChatUserStatus.Unknown));
        }

        void m_lyncClient_ContactRemoved(object sender, ContactInfoEventArgs e)
        {
            // e.Index is the position in the client's list, and the local list is kept at the same
            // positions.
            Logger.Log(Level.Info, "ChatState::m_lyncClient_ContactRemoved - e.Index = {0}  Contacts in CCC = {1} Lync Contacts = {2}", 
                e.Index, mLcsContactList.Count, _lyncClient.ContactInfoList.Count);

            string lastExtensionOfContact = string.Empty;
            lock (mContactListLock)
            {
                // An index past the end of the local list is logged and ignored, with no event
                // raised.
                if (e.Index >= mLcsContactList.Count)
                {
                    Logger.Log(Level.Error, "ChatState::m_lyncClient_ContactRemoved - e.Index = {0}  Contacts in CCC = {1} Lync Contacts = {2}",
                        e.Index, mLcsContactList.Count, _lyncClient.ContactInfoList.Count);
                    return;
                }

                // The first extension is saved before removal so the IM state notification below
                // can still name it.
                if (mLcsContactList[e.Index].Extensions.Count > 0)
                {
                    lastExtensionOfContact = mLcsContactList[e.Index].Extensions[0];
                }

                // The online count drops only if the removed contact was counted as online.
                if (isLCSContactOnline(mLcsContactList[e.Index].Status))
                {
                    m_lcsNumOfContactOnline--;
                }
                mLcsContactList.RemoveAt(e.Index);
            }

            // Raised after the lock is released, with a fresh copy of the contacts.
            ChatContactListChangedEventArgs eventArgs = new ChatContactListChangedEventArgs(AllContacts);
            OnContactListChanged(eventArgs);

            // Only contacts with an extension are reported. The state -1 is the same value the
            // providers' getters return when no contact is found.
            if (lastExtensionOfContact != String.Empty)
            {
                (IMStateProvider.Instance.Provider as IMStateProviderWrapper).OnIMStateChanged(new IMStateProvider.IMStateChangedEventArgs(lastExtensionOfContact, getEmployeeIDForSIPEndPoint(e.Key), -1));

            }
        }

        void m_lyncClient_ContactChanged(object sender, ContactInfoEventArgs e)
        {
            Logger.Log(Level.Info, "ChatState::m_lyncClient_ContactChanged - e.Index = {0}  Contacts in CCC = {1} Lync Contacts = {2}", e.Index, mLcsContactList.Count, _lyncClient.ContactInfoList.Count);

            lock (mContactListLock)
            {
                // An index beyond the client's count is logged and ignored.
                if (e.Index > _lyncClient.ContactInfoList.Count)
                {
                    Logger.Log(Level.Error,
                               "ChatState::m_lyncClient_ContactChanged - e.Index = {0}  Contacts in CCC = {1} Lync Contacts = {2} - Out of range",
                               e.Index, mLcsContactList.Count, _lyncClient.ContactInfoList.Count);
                    return;
                }

                // Example: with 5 local contacts, index 3 replaces local entry 3 through
                // UpdateContact, and index 5 is appended through AddContact. Both run inside the
                // lock.
                if (e.Index < mLcsContactList.Count)
                {
                    // the contact is in our local store, we should update it.
                    UpdateContact(e);
                }
                else if (e.Index >= mLcsContactList.Count)
                {
                    // there was a contact added previously, we're
                    // getting an update on it before we were able to add it.
                    AddContact(e);
                }
                else
                {
                    Logger.Log(Level.Error,
                               "ChatState::m_lyncClient_ContactChanged - e.Index = {0}  Contacts in CCC = {1} Lync Contacts = {2} - Out of range",
                               e.Index, mLcsContactList.Count, _lyncClient.ContactInfoList.Count);
                }
            }
        }

        void m_lyncClient_ContactAdded(object sender, ContactInfoEventArgs e)
        {
            // Adds a contact only when e.Index is greater than the local count and no greater than
            // the client's count. Every other index is logged and dropped.
            Logger.Log(Level.Info, "ChatState::m_lyncClient_ContactAdded - e.Index = {0}  Contacts in CCC = {1} Lync Contacts = {2} - Out of range",
                e.Index, mLcsContactList.Count, _lyncClient.ContactInfoList.Count);

            lock (mContactListLock)
            {
                if (e.Index <= mLcsContactList.Count || e.Index > _lyncClient.ContactInfoList.Count)
                {
                    Logger.Log(Level.Error,
                               "ChatState::m_lyncClient_ContactAdded - e.Index = {0}  Contacts in CCC = {1} Lync Contacts = {2} - Out of range",
                               e.Index, mLcsContactList.Count, _lyncClient.ContactInfoList.Count);
                    return;
                }

                AddContact(e);
            }
        }

        /// <summary>
        /// Makes the own communicator status follow the phone. Idle restores Online from Busy,
        /// OnThePhone or DoNotDisturb. MakeBusy sets Busy from Online, Idle, OnThePhone or
        /// DoNotDisturb. DND sets DoNotDisturb from Online, Idle, Busy or OnThePhone. OnACall
        /// always sets Busy. Statuses not listed, such as Away, are left unchanged.
        /// </summary>
        private void ChatState_PhoneStateChanged(object sender, PhoneStateChangedEventArgs e)
        {
            if (_lyncClient != null)
            {
                switch (e.NewState)
                {
                    case PhoneState.Idle:
                        switch (_lyncClient.MyStatus)
                        {
                            case CommunicatorStatus.Busy:
                            case CommunicatorStatus.OnThePhone:
                            case CommunicatorStatus.DoNotDisturb:
                                _lyncClient.MyStatus = CommunicatorStatus.Online;
                                break;
                        }
                        break;
                    case PhoneState.MakeBusy:
                        switch (_lyncClient.MyStatus)
                        {
                            case CommunicatorStatus.Online:
                            case CommunicatorStatus.Idle:
                            case CommunicatorStatus.OnThePhone:
                            case CommunicatorStatus.DoNotDisturb:
                                _lyncClient.MyStatus = CommunicatorStatus.Busy;
                                break;
                        }
                        break;
                    case PhoneState.DND:
                        switch (_lyncClient.MyStatus)
                        {
                            case CommunicatorStatus.Online:
                            case CommunicatorStatus.Idle:
                            case CommunicatorStatus.Busy:
                            case CommunicatorStatus.OnThePhone:
                                _lyncClient.MyStatus = CommunicatorStatus.DoNotDisturb;
                                break;
                        }
                        break;
                    case PhoneState.OnACall:
                        _lyncClient.MyStatus = CommunicatorStatus.Busy;
                        break;
                }
            }
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Only these offline or connection-phase statuses count as not online. Every other value
        /// counts as online, including Away, Busy and Invisible: for example, a contact going from
        /// Offline to Away adds one to the count.
        /// </summary>
        private static bool isLCSContactOnline(ChatUserStatus status)
        {
            switch (status)
            {
                case ChatUserStatus.Offline:
                case ChatUserStatus.LocalConnectingToServer:
                case ChatUserStatus.LocalFindingServer:
                case ChatUserStatus.Unknown:
                case ChatUserStatus.LocalDisconnectingFromServer:
                case ChatUserStatus.LocalSynchronizingWithServer:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Maps lowercase employee email addresses, used as SIP sign-in names, to employee primary
        /// keys. It also keeps the configuration dataset for reverse lookups from employee or agent
        /// keys. m_dataAccessorSync guards the table and the dataset. Configuration changes trigger
        /// a background reload, and at most one download runs at a time.
        /// </summary>
        class SIPEndPointLookup : IDisposable
        {
            /// <summary>
            /// Tracks one background download. It is done once data has been stored, and it becomes
            /// invalid when another configuration change arrives before it finishes.
            /// </summary>
            class AsyncDownloadProgress
            {
                ApplicationData mCccData;
                readonly object m_objSync;

                bool m_bIsInvalid;

                public AsyncDownloadProgress()
                {
                    m_objSync = new object();
                    mCccData = null;
                    m_bIsInvalid = false;
                }

                public ApplicationData CccData
                {
                    get 
                    {
                        return mCccData;
                    }
                    set
                    {
                        lock (m_objSync)
                        {
                            mCccData = value;
                        }
                    }
                }


                public bool IsDone
                {
                    get
                    {
                        bool bIsDone;
                        lock (m_objSync)
                        {
                            bIsDone = (mCccData != null);
                        }
                        return bIsDone;
                    }
                }

                public bool IsInvalid
                {
                    get
                    {
                        lock (m_objSync)
                        {
                            return m_bIsInvalid;
                        }
                    }
                    set
                    {
                        lock (m_objSync)
                        {
                            m_bIsInvalid = value;
                        }
                    }
                }
            }

            /// <summary>
            /// The lookup table, the dataset and m_currentProgress are read and swapped under
            /// m_dataAccessorSync.
            /// </summary>
            Dictionary<string, Guid> m_hLookupTable;
            ApplicationData mDSCCC;
            readonly object m_dataAccessorSync;
            AsyncDownloadProgress m_currentProgress;

            public SIPEndPointLookup()
            {
                m_dataAccessorSync = new object();
                m_hLookupTable = null;
                // The subscription is made before the first load, so a change arriving during that
                // load starts a background reload.
                jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.ConfigurationDataChanged += new EventHandler<ReceivedEventArgs>(m_configService_ConfigurationDataChanged);

                try
                {
                    // A failure here is logged, and the table and dataset stay null until a
                    // configuration change reloads them.
                    populateLookupTable(DockingState.ConfigProvider.GetApplicationData());
                }
                catch (Exception e)
                {
                    Logger.Log(Level.Critical,
                        "SIPEndPointLookup::ctor, fetching data {0} {1}",
                        e.Message, e.StackTrace);
                }
            }

            public Guid getEmployeeIDForSIPEndPoint(string signInName)
            {
                Guid guidTmp = Guid.Empty;
                lock (m_dataAccessorSync)
                {
                    // Keys are stored in lowercase, so the lookup ignores case. Unknown names
                    // return Guid.Empty.
                    if (m_hLookupTable != null && m_hLookupTable.ContainsKey(signInName.ToLower()))
                    {
                        guidTmp = m_hLookupTable[signInName.ToLower()];
                    }
                }
                return guidTmp;
            }

            public string getSipEndPointForEmployee(Guid ID)
            {
                string sipEndPoint = string.Empty;
                lock (m_dataAccessorSync)
                {
                    // Finds the employee row by primary key and returns its email address. Returns
                    // an empty string when no row matches.
                    jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_EmployeeRow row = mDSCCC.tblConfig_Employee.FindByPkey(ID);
                    if (row != null)
                    {
                        sipEndPoint = row.EmailAddress;
                    }
                }
                return sipEndPoint;
            }

            public string getSipEndPointForAgent(Guid ID)
            {
                string sipEndPoint = string.Empty;
                lock (m_dataAccessorSync)
                {
                    jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_AgentRow row = mDSCCC.tblConfig_Agent.FindByPkey(ID);
                    // The agent must have an employee key. Its SIP end point is that employee's
                    // email address, reached through the row relation.
                    if (row != null && !row.IsFKEmployeeNull())
                    {
                        sipEndPoint = row.tblConfig_EmployeeRow.EmailAddress;
                    }
                }
                return sipEndPoint;
            }

            public void Dispose()
            {
                // Detaches from configuration changes and drops the table.
                DockingState.ConfigProvider.ConfigurationDataChanged -= new EventHandler<ReceivedEventArgs>(m_configService_ConfigurationDataChanged);
                m_hLookupTable = null;
            }


            void populateLookupTable(ApplicationData aCccData)
            {
                populateLookupTableForElderixAndSip(aCccData);
            }

            void populateLookupTableForElderixAndSip(ApplicationData aCccData)
            {
                // Null data is ignored, so the previous table and dataset stay in use.
                if (aCccData != null)
                {
                    Dictionary<string, Guid> tempLookupTable = new Dictionary<string, Guid>();

                    // Only rows that DataSetUtil.IsAccessible accepts are mapped.
                    IEnumerable<ApplicationData.tblConfig_EmployeeRow> employeeRowsWithSipEndpoint
                        = aCccData.tblConfig_Employee.Where(DataSetUtil.IsAccessible);

                    foreach (ApplicationData.tblConfig_EmployeeRow cfg_Employee in employeeRowsWithSipEndpoint)
                    {
                        // Rows with an empty address are skipped. Two employees whose addresses
                        // differ only in case share one key, and the later row's Pkey wins.
                        if (cfg_Employee.EmailAddress != String.Empty)
                        {
                            tempLookupTable[cfg_Employee.EmailAddress.ToLower()] = cfg_Employee.Pkey;
                        }
                    }

                    // The table is built outside the lock, then the table and dataset are swapped
                    // in together, so readers never mix data from two loads.
                    lock (m_dataAccessorSync)
                    {
                        m_hLookupTable = tempLookupTable;
                        mDSCCC = aCccData;
                    }
                }
            }

            void m_configService_ConfigurationDataChanged(object sender, EventArgs e)
            {
                // If a download is running, it is marked stale so it restarts when it finishes.
                // Several changes during one download therefore cause just one more download.
                lock (m_dataAccessorSync)
                {
                    if (m_currentProgress != null)
                    {
                        m_currentProgress.IsInvalid = true;
                        return;
                    }
                    else
                    {
                        startDownloadConfigData();
                    }
                }
            }

            /// <summary>
            /// Both callers hold m_dataAccessorSync here. The fetch runs on a thread-pool thread so
            /// the configuration event returns quickly.
            /// </summary>
            private void startDownloadConfigData()
            {
                AsyncDownloadProgress progress = new AsyncDownloadProgress();
                m_currentProgress = progress;

                WaitCallback waitCallback = new WaitCallback(GetCccData);
                global::System.Threading.ThreadPool.QueueUserWorkItem(waitCallback, progress);
            }

            void GetCccData(object progressObject)
            {
                AsyncDownloadProgress progress = (AsyncDownloadProgress)progressObject;
                // Runs on the thread-pool thread. The result is stored in this download's progress
                // object, not in the lookup directly.
                progress.CccData = DockingState.ConfigProvider.GetApplicationData();

                checkDoneDownload(progress);
            }

            void checkDoneDownload(AsyncDownloadProgress progress)
            {
                lock (m_dataAccessorSync)
                {
                    if (progress.IsDone)
                    {
                        // A stale result is discarded and a new download starts. Otherwise the
                        // data is applied and the download slot is freed for the next change.
                        if (progress.IsInvalid)
                        {
                            startDownloadConfigData();
                        }
                        else
                        {
                            populateLookupTable(progress.CccData);
                            m_currentProgress = null;
                        }
                    }
                }
            }
        }
        #endregion

        #region Event Handlers
        #region IM State Provider
        /// <summary>
        /// IM state provider for ChatClient mode. Extension lookups are not supported here and
        /// always return -1.
        /// </summary>
        private class CCCChatStateProviderWrapper : IIMStateProvider
        {
            public int GetIMStateForExtension(string extension)
            {
                return -1;
            }

            public int GetIMStateForEmployeeID(Guid aEmployeeId)
            {
                // Starts at -1 for an empty ID and 1 otherwise. A found user's status then
                // replaces it; for example, a non-empty ID with no matching user returns 1.
                int ret = -1;
                if (aEmployeeId != Guid.Empty)
                {
                    ret = 1;
                }

                // The signed-in employee is answered from ChatClient's owner; any other employee
                // comes from ChatClient's contacts.
                ChatUser chatUser =
                    WinForm_Applications.ClientShell.Configuration.App.GetIdentity().EmployeeID == aEmployeeId
                        ? ChatClient.Instance.Owner
                        : ChatClient.Instance.GetChatUserFromEmployee(aEmployeeId);

                if (chatUser != null)
                {
                    ret = (int)chatUser.Status;
                }

                return ret;
            }

            public event EventHandler<IMStateProvider.IMStateChangedEventArgs> IMStateChanged;

            public void OnIMStateChanged(jaltaRen.Application.Data.RealTime.Statistics.IMStateProvider.IMStateChangedEventArgs e)
            {
                // Raising the event is handed to CccObjectModel.Invoke instead of calling
                // subscribers directly on the caller's thread.
                if (IMStateChanged != null)
                {
                    jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.Invoke(new MethodInvoker(
                                                        () =>
                                                        {
                                                            IMStateChanged(this, e);
                                                        }));
                }
            }
        }

        /// <summary>
        /// IM state provider for communicator mode. It answers from the owning ChatState's contact
        /// list and raises IMStateChanged for the contact handlers.
        /// </summary>
        private class IMStateProviderWrapper : IIMStateProvider
        {
            private readonly ChatState m_state;

            public IMStateProviderWrapper(ChatState state)
            {
                m_state = state;
            }

            #region IIMStateProvider Members

            public int GetIMStateForExtension(string extension)
            {
                int ret = -1;
                // Matches the first extension only. Returns -1 when no contact has it.
                ChatUser chatUser = m_state.mLcsContactList.Find(user => user.Extensions.Any() &&
                                                                         user.Extensions.First() == extension);

                if (chatUser != null)
                {
                    ret = (int)chatUser.Status;
                }

                return ret;
            }

            public int GetIMStateForEmployeeID(Guid employeeID)
            {
                // A contact matches when its sign-in name maps to this employee key in the
                // endpoint lookup. Returns -1 and logs when none does.
                ChatUser chatUser = m_state.mLcsContactList.Find(user => IsChatUserAssociatedToEmployee(user, employeeID));
                int ret = -1;

                if (chatUser != null)
                {
                    ret = (int)chatUser.Status;
                }
                else
                {
                    Logger.Log(Level.Verbose, "GetIMStateForEmployeeID No user found for {0}", employeeID);
                }

                return ret;
            }

            public event EventHandler<IMStateProvider.IMStateChangedEventArgs> IMStateChanged;

            #endregion

            public void OnIMStateChanged(IMStateProvider.IMStateChangedEventArgs e)
            {
                if (IMStateChanged != null)
                {
                    jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.Invoke(new MethodInvoker(
                                                        () =>
                                                        {
                                                            // Checked again inside the invoked delegate because
                                                            // subscribers may detach between queuing and
                                                            // running.
                                                            if (IMStateChanged != null)
                                                            {
                                                                IMStateChanged(this, e);
                                                            }
                                                        }));
                }
            }

            bool IsChatUserAssociatedToEmployee(ChatUser user, Guid employeeID)
            {
                // Guid.Empty is excluded, so a contact whose sign-in name is unknown never matches
                // a query for the empty key.
                System.Guid guid = m_state.m_endPointLookup.getEmployeeIDForSIPEndPoint(user.ID);
                return guid != System.Guid.Empty && guid == employeeID;
            }
        }

        /// <summary>
        /// Chooses the event sources by the current back end. In communicator mode it also follows
        /// phone state changes, and the flag keeps these subscriptions from being added twice.
        /// </summary>
        private void HookEvents()
        {
            if (_lyncClient != null)
            {
                if (!mChatIsInitialized)
                {
                    _lyncClient.ContactAdded += m_lyncClient_ContactAdded;
                    _lyncClient.ContactChanged += m_lyncClient_ContactChanged;
                    _lyncClient.ContactRemoved += m_lyncClient_ContactRemoved;
                    _lyncClient.Disconnected += m_lyncClient_Disconnected;
                    _lyncClient.StateChanged += m_lyncClient_StateChanged;
                    PhoneIMStateSyncProvider.GetInstance().PhoneStateChanged += ChatState_PhoneStateChanged;
                }

                mChatIsInitialized = true;
            }
            else
            {
                ChatClient.Instance.AddChatUsersRequested += m_chatClient_AddChatUsersRequested;
                ChatClient.Instance.ContactListChanged += m_chatClient_ContactListChanged;
                ChatClient.Instance.SessionRequested += m_chatClient_SessionRequested;
                ChatClient.Instance.UserStatusChanged += m_chatClient_UserStatusChanged;
            }
        }

        private void UnHookEvents()
        {
            // Picks the branch from the current _lyncClient, so it must run while the client is
            // still set; see Cleanup.
            if (_lyncClient != null)
            {
                _lyncClient.ContactAdded -= m_lyncClient_ContactAdded;
                _lyncClient.ContactChanged -= m_lyncClient_ContactChanged;
                _lyncClient.ContactRemoved -= m_lyncClient_ContactRemoved;
                _lyncClient.Disconnected -= m_lyncClient_Disconnected;
                _lyncClient.StateChanged -= m_lyncClient_StateChanged;
                PhoneIMStateSyncProvider.GetInstance().PhoneStateChanged -= ChatState_PhoneStateChanged;
            }
            else
            {
                ChatClient.Instance.AddChatUsersRequested -= m_chatClient_AddChatUsersRequested;
                ChatClient.Instance.ContactListChanged -= m_chatClient_ContactListChanged;
                ChatClient.Instance.SessionRequested -= m_chatClient_SessionRequested;
                ChatClient.Instance.UserStatusChanged -= m_chatClient_UserStatusChanged;
            }
        }

        private static void populateExtensionForContact(ChatUser user, IContactInfo contactInfo, PhoneType phoneType)
        {
            string phoneNumber = contactInfo.GetPhoneNumber(phoneType);
            // Only non-empty numbers become extensions.
            if (phoneNumber != string.Empty)
            {
                user.AddExtension(phoneNumber);
            }
        }

        /// <summary>
        /// Runs inside mContactListLock from m_lyncClient_ContactChanged. It rebuilds the contact
        /// from the client's entry and changes the online count only when the contact crosses
        /// between online and not online. For example, Offline to Busy adds one and Away to Offline
        /// subtracts one.
        /// </summary>
        private void UpdateContact(ContactInfoEventArgs e)
        {
            ChatUser user = createChatUserFromContactInfo(_lyncClient.ContactInfoList[e.Index]);

            if (isLCSContactOnline(mLcsContactList[e.Index].Status) != isLCSContactOnline(user.Status))
            {
                m_lcsNumOfContactOnline += (isLCSContactOnline(user.Status) ? 1 : -1);
            }
            mLcsContactList[e.Index] = user;

            // AllContacts takes mContactListLock again; that works because the calling thread
            // already holds it and lock can be taken again by the same thread.
            ChatContactListChangedEventArgs eventArgs = new ChatContactListChangedEventArgs(AllContacts);
            OnContactListChanged(eventArgs);

            // The work number and the client's current status are reported, even when the number
            // is empty.
            string primaryExtension = _lyncClient.ContactInfoList[e.Index].GetPhoneNumber(PhoneType.Work);
            (IMStateProvider.Instance.Provider as IMStateProviderWrapper).OnIMStateChanged(new IMStateProvider.IMStateChangedEventArgs(primaryExtension, getEmployeeIDForSIPEndPoint(e.Key), (int)_lyncClient.ContactInfoList[e.Index].GetCommunicatorStatus()));
        }

        /// <summary>
        /// Runs inside mContactListLock. It appends the new contact, counts it if online and raises
        /// ContactListChanged.
        /// </summary>
        private void AddContact(ContactInfoEventArgs e)
        {
            ChatUser user = createChatUserFromContactInfo(_lyncClient.ContactInfoList[e.Index]);

            mLcsContactList.Add(user);
            if (isLCSContactOnline(user.Status))
            {
                m_lcsNumOfContactOnline++;
            }
            ChatContactListChangedEventArgs eventArgs = new ChatContactListChangedEventArgs(AllContacts);
            OnContactListChanged(eventArgs);

            string primaryExtension = _lyncClient.ContactInfoList[e.Index].GetPhoneNumber(PhoneType.Work);

            // Unlike UpdateContact, this sends an IM state notification only when the contact has
            // a work number.
            if (primaryExtension != string.Empty)
            {
                (IMStateProvider.Instance.Provider as IMStateProviderWrapper).OnIMStateChanged(
                    new IMStateProvider.IMStateChangedEventArgs(primaryExtension,
                                                                getEmployeeIDForSIPEndPoint(e.Key),
                                                                (int)_lyncClient.ContactInfoList[e.Index].GetCommunicatorStatus()));
            }
        }
        #endregion
        #endregion

        #region Dispose Pattern
        /// <summary>
        /// Only detaches events; the form and the back end stay open, unlike Cleanup.
        /// </summary>
        public void Dispose()
        {
            UnHookEvents();
        }
        #endregion
    }
}
