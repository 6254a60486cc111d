using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Runtime.Remoting;
using System.Security.Principal;
using System.Threading;
using System.Timers;

using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Data;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications.Chat
{
  /// <summary>
  /// This is the actual implementation class which performs the work of a ChatClient.  It has been
  /// implemented as a singleton class, meaning there should be exactly one instance of this class 
  /// for each process which uses it.  
  /// </summary>
  public class ChatClient :System.IDisposable
    {

        #region Routines To Get Configuration Data
        /// <summary>
        /// Allows access to the local copy of all the configuration data we need for this agent
        /// to work correctly.  We only access this data via thread-safe 
        /// synchronized read and write methods so there is never any chance of fetching partial
        /// data (while the data is being rewritten for example).
        /// It is important to note that this property may return null if there has been a comm failure
        /// when we have tried loading it. 
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSAgent AgentData
        {
            get
            {
                DSAgent returnData = null;
                lock (m_dataAccessorSync)
                {
                    returnData = m_agentData;
                }

                return returnData;
            }
        }

        /// <summary>
        /// Allows access to the local copy of all the configuration data we need for this agent
        /// to work correctly.  We only access this data via thread-safe 
        /// synchronized read and write methods so there is never any chance of fetching partial
        /// data (while the data is being rewritten for example).
        /// </summary>
        public jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSEmployee EmployeeData
        {
            get
            {
                DSEmployee returnData = null;
                lock (m_dataAccessorSync)
                {
                    returnData = m_employeeData;
                }

                return returnData;
            }
        }

        /// <summary>
        /// Called on a thread pool thread to download the required agent data.
        /// </summary>
        private void loadAgentData(object progressInfo)
        {
            try
            {
                AsyncDownloadProgress downloadProgress = (AsyncDownloadProgress)progressInfo;
                GetAgentDataRequest request = BuildGetAgentDataRequest();
                // The service call is made while the shared lock is held, so the three reload
                // threads, and every reader of AgentData or EmployeeData, wait on each other for
                // the whole download.
                lock (m_dataAccessorSync)
                {
                    GetAgentDataResponse response = m_configService.GetAgentData(request);
                    // On an error response the old m_agentData is kept, CompletedStep is not
                    // called, and the failure is only logged.
                    response.CheckErrorsAndThrow();
                    m_agentData = response.Data;
                    downloadProgress.CompletedStep();
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "{0} - {1} - {2}", "ChatClient::loadAgentData", ex.Message, ex.StackTrace);
            }

        }

        /// <summary>
        /// Called on a thread pool thread to download the required employee data.
        /// </summary>
        private void loadEmployeeData(object progressInfo)
        {
            try
            {
                AsyncDownloadProgress downloadProgress = (AsyncDownloadProgress)progressInfo;
                GetEmployeeDataRequest request = BuildGetEmployeeDataRequest();
                lock (m_dataAccessorSync)
                {
                    GetEmployeeDataResponse response = m_configService.GetEmployeeData(request);
                    response.CheckErrorsAndThrow();
                    m_employeeData = response.Data;
                    downloadProgress.CompletedStep();
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "{0} - {1} - {2}", "ChatClient::loadEmployeeData", ex.Message, ex.StackTrace);
            }

        }

        /// <summary>
        /// Called on a thread pool thread to download the required extension data.
        /// </summary>
        private void loadExtensionData(object progressInfo)
        {
            try
            {
                AsyncDownloadProgress downloadProgress = (AsyncDownloadProgress)progressInfo;
                GetExtensionDataRequest request = BuildGetExtensionDataRequest();
                lock (m_dataAccessorSync)
                {
                    GetExtensionDataResponse response = m_configService.GetExtensionData(request);
                    response.CheckErrorsAndThrow();
                    m_extensionData = response.Data;
                    // The lookup table is rebuilt from m_employeeData, so it reflects whichever
                    // employee data is loaded at that moment; the employee reload runs in parallel
                    // and may finish afterwards.
                    populateEmployeeIDLookup();
                    downloadProgress.CompletedStep();
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "{0} - {1} - {2}", "ChatClient::loadExtensionData", ex.Message, ex.StackTrace);
            }

        }

        #endregion

        #region Instance Variables

        /// <summary>
        /// Polls for user inactivity every 30 000 ms; it is started in the constructor whether or
        /// not anyone is logged in.
        /// </summary>
        private System.Timers.Timer checkIdleTimer = new System.Timers.Timer(30*1000);
        #endregion

        [System.Runtime.InteropServices.DllImport("User32.dll")]
        static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        [System.Runtime.InteropServices.DllImport("Kernel32.dll")]
        static extern uint GetLastError();

        /// <summary>
        /// Creates the chat client; if a user is already logged in, the owner is set up and the events are hooked.
        /// Normally the single instance is obtained through the Instance property.
        /// </summary>
        public ChatClient()
        {
          m_chatSessions = new Dictionary<Guid, ChatSession>();
          m_allContacts = new SortedDictionary<string, Stack<ChatUser>>();
          // Stays false here because this instance joined a login it did not perform; Close only
          // logs out when LogIn set this to true.
          m_responsibleForAuthentication = false;

          if (jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.IsLoggedIn)
          {
            m_owner = new ChatUser(jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.CurrentIdentity.EndPoint, ChatUserStatus.Online);
            // The idle logic reads this value, so it must hold the owner's starting status before
            // the timer runs.
            m_ownerStatusBeforeGoingIdle = m_owner.Status;

            HookEvents();
          }

          checkIdleTimer.Elapsed += new ElapsedEventHandler(checkIdleTimer_Elapsed);
          // m_owner is still null when nobody was logged in at construction, so it must be set by
          // LogIn before the timer can safely touch the owner's status.
          checkIdleTimer.Start();
        }

        /// <summary>
        /// Data Accessor object used for syncronous reads and writes... We use this object explicitely so that we can
        /// combine and aggregate the transactional behaviour of several accessors at once.
        /// </summary>
        private static object m_dataAccessorSync = new object();

        /// <summary>
        /// An object to use when synchronizing the creation of new instance of the ChatClient class.
        /// </summary>
        private static object syncObject = new object();

        /// <summary>
        /// Counts down the parallel downloads queued after a configuration change. CompletedStep is
        /// only called inside the m_dataAccessorSync lock, which serialises the decrement.
        /// </summary>
        private class AsyncDownloadProgress
        {
            private int m_iDownloadStepsLeft = 0;

            /// <summary>
            /// Constructor for a need to do.
            /// </summary>
            /// <param name="iDownloadSteps">Number of downloads you are waiting to complete.</param>
            public AsyncDownloadProgress(int iDownloadSteps)
            {
                m_iDownloadStepsLeft = iDownloadSteps;
            }

            /// <summary>
            /// Called when another download completes.
            /// </summary>
            /// <returns>True if this is the last downloading thread.</returns>
            public bool CompletedStep()
            {
                m_iDownloadStepsLeft--;
                // Returns true once the count reaches zero or goes below it, so a surplus call
                // still reports completion.
                return (m_iDownloadStepsLeft <= 0);
            }
        }

        /// <summary>
        /// The single instance of the ChatClient class.
        /// </summary>
        private static volatile ChatClient instance;

        private delegate void LoadAllContactsDelegate();
        private delegate bool SendMessageDelegate(ChatMessage aChatMessage);
        private AsyncCallback sendMessageAsyncCallback;

        private MessagingService m_messagingService;
        /// <summary>
        /// A list of ChatSessions managed by this ChatClient instance (objects must be removed when each session closes).
        /// </summary>
        private Dictionary<Guid, ChatSession> m_chatSessions;
        /// <summary>
        ///  A list of all possible ChatUsers who we may contact; contains keys as well which is their caseless name, using the
        ///  SortedDictionary to sort by those names for us easily.
        /// </summary>
        private SortedDictionary<string, Stack<ChatUser>> m_allContacts;
        private string m_serverAddress;
        private ChatUser m_owner;
        private jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus m_loginStatus;
        private bool m_responsibleForAuthentication;
        private RemoteEvent m_userStatusChangedRemoteEvent;
        private RemoteEvent m_userLoggedInRemoteEvent;
        private RemoteEvent m_userLoggedOutRemoteEvent;

        private jaltaRen.Configuration.EnterpriseServices.Client.Configuration.EnterpriseConfigService m_configService;
        private jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSAgent m_agentData;  /// Data downloaded from the AgentConfigService on a Data Changed event
        private jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSEmployee m_employeeData; /// Data downloaded from the EmployeeConfigService on a Data Changed event
        private Dictionary<string, Guid> m_hEmployeeIDLookup; /// Lookup table to map userName to EmployeeGuid
        private jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSExtension m_extensionData; /// Data downloaded from the Extension on a Data Changed event
        private ChatUserStatus m_ownerStatusBeforeGoingIdle;
        private bool m_isIdle;

        #region Public Access Methods And Properties

      #region iCollaborator New Version Routines

      #region Data Acecssors

      /// <summary>
      /// The messaging service used to send and receive chat messages; created on first use.
      /// </summary>
      public MessagingService MessagingService
      {
          get
          {
              if (m_messagingService == null)
              {
                  m_messagingService = ServiceFactory.Communications.CreateMessagingService();
              }
              return m_messagingService;
          }
      }

      /// <summary>
      /// A list of all possible ChatUsers who we may contact; internally, this method uses an underlying SortedDictionary to 
      /// stack these instances by caseless name, so that we more easily sort the list of clients for only the most recent
      /// login of a user by caseless name.
      /// </summary>
      public List<ChatUser> AllContacts
      {
          get
          {
              List<ChatUser> allContacts = new List<ChatUser>();
              foreach (System.Collections.Generic.Stack<ChatUser> aChatUserStack in m_allContacts.Values)
                {
                  if (aChatUserStack.Count > 0)
                  {
                      // Only the top of each stack is returned, so each name appears once, as its
                      // most recently added login.
                      allContacts.Add(aChatUserStack.Peek());
                  }
              }
              return allContacts;
          }
          set
          {
              // The new dictionary is built on its own and swapped in only if every user was
              // added, so a failure part way leaves the old contact list whole.
              SortedDictionary<string, Stack<ChatUser>> allContacts = new SortedDictionary<string, Stack<ChatUser>>();
              Boolean errorOccured = false;
              try
              {
                  foreach (ChatUser aChatUser in value)
                  {
                      string nameLower = aChatUser.Name.ToLower();
                      if (allContacts.ContainsKey(nameLower))
                      {
                          // Users sharing a name, compared without case, share one stack; the last
                          // one pushed becomes the entry reported by AllContacts.
                          allContacts[aChatUser.Name.ToLower()].Push(aChatUser);
                      }
                      else
                      {
                          Stack<ChatUser> newChatUserStack = new Stack<ChatUser>();
                          newChatUserStack.Push(aChatUser);
                          allContacts.Add(nameLower, newChatUserStack);
                      }
                  }
              }
              catch (Exception)
              {
                  errorOccured = true;
              }

              if (!errorOccured)
              {
                  //
                  // remove the old contact list and then put new one in its place....
                  //
                  m_allContacts.Clear();
                  m_allContacts = allContacts;
              }
          }
      }

      public string ServerAddress
      {
          get
          {
              return m_serverAddress;
          }
          set
          {
              m_serverAddress = value;
          }
      }

        public ChatUser Owner
        {
            get
            {
                return m_owner;
            }
        }

      public bool IsLoggedIn
      {
          get
          {
              return jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.IsLoggedIn;
          }
      }

      public string LoginStatus
      {
          get
          {
              return Enum.GetName(typeof(jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus), m_loginStatus);
          }
      }

      public int NumberOfContactsOnline
      {
          get
          {
              int returnValue = 0;
                foreach (Stack<ChatUser> aChatUserStack in m_allContacts.Values)
                { 
                  // Counts a name once, and only when its most recent login is not Offline.
                  if (aChatUserStack.Count > 0 && aChatUserStack.Peek().Status != ChatUserStatus.Offline)
                  {
                      returnValue++;
                  }
              }
              return returnValue;
          }
      }

      public bool ChatEnabled
      {
          get
          {
              // check to see if owner has Chat priviledges...
              jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.CurrentPrincipal.AuthorizationParameters["scope"] = "Chat";
              return jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.CurrentPrincipal.CheckAccess();
          }
      }

      #endregion

      #region Events

      /// <summary>
      /// Raised when a new ChatSession is first initiated by someone at the remote end.
      /// </summary>
      public event EventHandler<ChatSessionRequestedEventArgs> SessionRequested;

      /// <summary>
      /// Raised when the status of another ChatUser changes.
      /// </summary>
      public event EventHandler<ChatUserStatusChangedEventArgs> UserStatusChanged;

      /// <summary>
      /// Raised when the list of ChatClients which we have visibility on changes.
      /// </summary>
      public event EventHandler<ChatContactListChangedEventArgs> ContactListChanged;
      
      /// <summary>
      /// Raised when a ChatSession need to add chat users.
      /// </summary>
      public event EventHandler<AddChatUsersRequestEventArgs> AddChatUsersRequested;

      /// <summary>
      /// Raised when a ChatSession is modified...
      /// </summary>
      public event EventHandler<ChatSessionModifiedEventArgs> SessionModified;

      /// <summary>
      /// Used to raise the SessionModified event.
      /// </summary>
      /// <param name="e"></param>
      protected virtual void OnSessionModified(ChatSessionModifiedEventArgs e)
      {
          EventHandler<ChatSessionModifiedEventArgs> handler = SessionModified;
          if (handler != null)
          {
              handler(this, e);
          }
      }

      /// <summary>
      /// Used to raise the SessionRequested event.
      /// </summary>
      /// <param name="e"></param>
      protected virtual void OnSessionRequested(ChatSessionRequestedEventArgs e)
      {
          EventHandler<ChatSessionRequestedEventArgs> handler = SessionRequested;
          if (handler != null)
          {
              handler(this, e);
          }
      }


      /// <summary>
      /// Used to notify the host application that the status of a user has changed.
      /// </summary>
      /// <param name="e">An event state object.</param>
      protected virtual void OnUserStatusChanged(ChatUserStatusChangedEventArgs e)
      {
          EventHandler<ChatUserStatusChangedEventArgs> handler = UserStatusChanged;
          if (handler != null)
          {
              handler(this, e);
          }
      }

      /// <summary>
      /// Used to raise the ContactListChanged event
      /// </summary>
      /// <param name="e"></param>
      protected virtual void OnContactListChanged(ChatContactListChangedEventArgs e)
      {
          EventHandler<ChatContactListChangedEventArgs> handler = ContactListChanged;
          if (handler != null)
          {
              handler(this, e);
          }
      }

      /// <summary>
      /// Called when the participants of a chat session are needed!
      /// </summary>
      /// <param name="e"></param>
      protected virtual void OnAddChatUsersRequested(AddChatUsersRequestEventArgs e)
      {
          EventHandler<AddChatUsersRequestEventArgs> handler = AddChatUsersRequested;
          if (handler != null)
          {
              handler(this, e);
          }
      }

      /// <summary>
      /// Allows removing session from the list of those managed by (internal) event handler and therefore from memory as well.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void SessionClosed(object sender, ChatSessionClosedEventArgs e)
      {
          RemoveChatSession(e.SessionID);
      }

      /// <summary>
      /// Called when a remote user wants to send to this chat client their new status.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void m_userStatusChangedRemoteEvent_EventReceived(object sender, ReceivedEventArgs e)
      {
            ChatUser aChatUser = e.Message.GetObject() as ChatUser;

            if (aChatUser != null)
            {
                // A status message carrying the owner's own service name only refreshes the local
                // view and never touches the contact list.
                if (aChatUser.Identifier.ServiceName.ToString().ToLower() == m_owner.Identifier.ServiceName.ToString().ToLower())
                {
                    OnUserStatusChanged(new ChatUserStatusChangedEventArgs(aChatUser));
                }
                else
                {
                    // Names, e-mail and extensions are added before the contact list and its
                    // listeners see the user.
                    PopulateEmployeeDataForAContact(aChatUser);
                    UpdateContactList(aChatUser, ChatContactListUpdateReason.UserStatusChanged);
                }
            }

      }

      /// <summary>
      /// Called when a remote user has logged in.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void m_userLoggedInRemoteEvent_EventReceived(object sender, ReceivedEventArgs e)
      {
          EndPoint endPoint = e.Message.GetObject() as EndPoint;
          if (endPoint != null)
          {
              ChatUser aChatUser = new ChatUser(endPoint, ChatUserStatus.Online);
              UpdateContactList(aChatUser, ChatContactListUpdateReason.UserLoggedIn);
          }
      }
  
      /// <summary>
      /// Called when a remote user has logged out.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void m_userLoggedOutRemoteEvent_EventReceived(object sender, ReceivedEventArgs e)
      {
          // The logout message carries only the service identifier as text, so a user is built
          // from it; the Online status given here is not used as the real status.
          ChatUser aChatUser = new ChatUser(new EndPoint(new ServiceIdentifier(e.Message.Text)), ChatUserStatus.Online);
          UpdateContactList(aChatUser, ChatContactListUpdateReason.UserLoggedOut);
      }

        private void UpdateContactList(ChatUser aChatUser, ChatContactListUpdateReason chatContactListUpdateReason)
        {
            // Users the owner has no chat permission for are ignored for every kind of update.
            if(GetMyChatPriviledgesForUser(aChatUser.Name))
            {
                // Updates from remote events run under syncObject, the lock that also guards
                // creation of the singleton, so contact list updates do not overlap one another.
                lock (syncObject)
                {
                    Predicate<ChatUser> listContains = delegate(ChatUser aChatUserInContactList) { return aChatUserInContactList.Identifier.ToString().ToLower() == aChatUser.Identifier.ToString().ToLower(); };
                    int iIndexOfChatUserBeingUpdated = -1;
                    List<ChatUser> allContacts = new List<ChatUser>();
                    if (m_allContacts.ContainsKey(aChatUser.Name.ToLower()))
                    {
                        // The stack is copied and reversed so the list runs from oldest to newest
                        // login; the users in it are the same objects as in the stack, so setting
                        // a Status below changes the stored contact.
                        allContacts = new List<ChatUser>(m_allContacts[aChatUser.Name.ToLower()].ToArray());
                        allContacts.Reverse();
                        iIndexOfChatUserBeingUpdated = allContacts.FindIndex(listContains);
                    }

                    switch (chatContactListUpdateReason)
                    {
                        case ChatContactListUpdateReason.UserLoggedIn:

                            // The owner's own logins, on any machine, are never added as contacts.
                            if (aChatUser.Name.ToLower() != m_owner.Name.ToLower() && AddContact(aChatUser))
                            {
                                List<ChatUser> listTemp = new List<ChatUser>(); listTemp.Add(aChatUser);
                                OnContactListChanged(new ChatContactListChangedEventArgs(listTemp));
                            }

                            break;

                        case ChatContactListUpdateReason.UserLoggedOut:

                            {
                                    if (aChatUser.Name.ToLower() != m_owner.Name.ToLower())
                                    {
                                        Stack<ChatUser> nameClients;
                                        ChatUser userReplacedWith = null;
                                        // A name with several logins has only the matching login
                                        // removed; the rest keep their order, and the newest
                                        // remaining one is used in open sessions.
                                        if (m_allContacts.TryGetValue(aChatUser.Name.ToLower(), out nameClients))
                                        {
                                           if (nameClients.Count > 1)
                                           {
                                               ChatUser[] clientArray = nameClients.ToArray();
                                               nameClients.Clear();
                                               ChatUser clientDeleted = null;
                                               // Walking the array from its end pushes the oldest
                                               // first, which rebuilds the stack in its original
                                               // order without the removed login.
                                               for (int i = clientArray.Length - 1; i >= 0; i--)
                                               {
                                                   if(clientArray[i].Identifier.ToString().ToLower() == aChatUser.Identifier.ToString().ToLower())
                                                   {
                                                       clientDeleted = clientArray[i];
                                                   }
                                                   else
                                                   {
                                                       nameClients.Push(clientArray[i]);
                                                   }
                                               }

                                               // clientDeleted stays null when no login with this
                                               // identifier was stored, which would break the name
                                               // lookup just below.
                                               aChatUser = clientDeleted;

                                               if (nameClients.Count == 0)
                                               {
                                                   if (m_allContacts.ContainsKey(aChatUser.Name.ToLower()))
                                                   {
                                                       m_allContacts.Remove(aChatUser.Name.ToLower());
                                                   }
                                               }
                                               else
                                               {
                                                   userReplacedWith = nameClients.Peek();
                                                   ReplaceChatUserInOpenSessions(userReplacedWith);
                                               }
                                           }
                                           else
                                           {
                                               // With a single login the stack is popped whatever
                                               // identifier it holds, and that user is then marked
                                               // Offline.
                                               aChatUser = nameClients.Pop();
                                               // The departing user is put back into open sessions
                                               // before being marked Offline, so those sessions
                                               // keep working addresses.
                                               ReplaceChatUserInOpenSessions(aChatUser);
                                               aChatUser.Status = ChatUserStatus.Offline;
                                               if (nameClients.Count == 0)
                                               {
                                                   m_allContacts.Remove(aChatUser.Name.ToLower());
                                               }
                                           }
                                        }

                                        if (iIndexOfChatUserBeingUpdated != -1)
                                        {
                                            if (userReplacedWith != null)
                                            {
                                                allContacts[iIndexOfChatUserBeingUpdated].Status = userReplacedWith.Status;
                                                // Another login of the same name remains, so its
                                                // real status is asked for rather than assumed.
                                                RequestChatUserStatus(userReplacedWith);
                                            }
                                            else
                                            {
                                                allContacts[iIndexOfChatUserBeingUpdated].Status = aChatUser.Status;
                                                OnUserStatusChanged(new ChatUserStatusChangedEventArgs(aChatUser));
                                            }
                                        }
                                    }
                            }
                            break;

                        case ChatContactListUpdateReason.UserStatusChanged:
                            // A status change for a login not in the list is dropped; it is not
                            // added as a new contact.
                            if (iIndexOfChatUserBeingUpdated != -1)
                            {
                                allContacts[iIndexOfChatUserBeingUpdated].Status = aChatUser.Status;
                                OnUserStatusChanged(new ChatUserStatusChangedEventArgs(aChatUser));
                            }

                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Called when we need a user's status but cannot get one from the list of contacts. A status request message
        /// is sent to the user; if it cannot be delivered the user is marked offline.
        /// </summary>
        /// <param name="aChatUser">User who we request status from.</param>
        private void RequestChatUserStatus(ChatUser aChatUser)
        {
            List<ChatUser> requestStatusFrom = new List<ChatUser>();
            requestStatusFrom.Add(aChatUser);
            // The message has an empty text and a new id, and only the IsStatusRequestMessage flag
            // makes receivers treat it as a status request.
            ChatMessage requestStatus = new ChatMessage(Guid.NewGuid(), "", requestStatusFrom, Authentication.Instance.CurrentIdentity.EndPoint);
            requestStatus.IsStatusRequestMessage = true;
            

            //
            // Must create a chatSession instance to use SendMessage
            //
            ChatSession aChatSession = new ChatSession(requestStatus);

            ChatClient.SendMessageDelegate sendMessageDelegate = new ChatClient.SendMessageDelegate(aChatSession.SendMessage);
            // The send runs on a thread pool thread, and its result arrives in
            // RequestChatUserStatusAsyncCallback with the target user as state.
            sendMessageDelegate.BeginInvoke(requestStatus, new AsyncCallback(RequestChatUserStatusAsyncCallback), aChatUser);
        }

        private void RequestChatUserStatusAsyncCallback(IAsyncResult result)
        {
            ChatClient.SendMessageDelegate @delegate = (ChatClient.SendMessageDelegate)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate;
            ChatUser statusNotReceivedFrom = (ChatUser)result.AsyncState;
            // EndInvoke has to be called to finish the asynchronous delegate call; an exception
            // thrown by SendMessage surfaces here.
            bool wasSuccess = @delegate.EndInvoke(result);

            if (!wasSuccess)
            {
                // A failed delivery is taken to mean the user is no longer reachable.
                statusNotReceivedFrom.Status = ChatUserStatus.Offline;
                OnUserStatusChanged(new ChatUserStatusChangedEventArgs(statusNotReceivedFrom));
            }
        }

        /// <summary>
        /// Called when a session that one of its participants wants to add another ChatUser to the session...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aChatSession_AddChatUsersRequested(object sender, AddChatUsersRequestEventArgs e)
        {
            OnAddChatUsersRequested(e);
        }


        /// <summary>
        /// Called when there is a configuration change, we should reload the configuration.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_configService_ConfigurationDataChanged(object sender, ReceivedEventArgs e)
        {
            try
            {
                // Only names defined in ConfigurationElement are parsed; any other text is ignored
                // without an error.
                if (Enum.IsDefined(typeof(jaltaRen.Lookup.ConfigurationElement), e.Message.Text))
                {
                    jaltaRen.Lookup.ConfigurationElement changeData =
                        (jaltaRen.Lookup.ConfigurationElement)Enum.Parse(typeof(jaltaRen.Lookup.ConfigurationElement), e.Message.Text, true);

                    // determine if changes are in the list of those which we need to reload data about...

                    switch (changeData)
                    {
                        case jaltaRen.Lookup.ConfigurationElement.Agent:
                        case jaltaRen.Lookup.ConfigurationElement.Employee:
                        case jaltaRen.Lookup.ConfigurationElement.Site:
                        case jaltaRen.Lookup.ConfigurationElement.EmployeeGroup:
                        case jaltaRen.Lookup.ConfigurationElement.AgentGroup:
                            {
                                // Three steps, one for each of the agent, employee and extension
                                // downloads queued below; the count must match the number of work
                                // items queued.
                                AsyncDownloadProgress progress = new AsyncDownloadProgress(3);
                                WaitCallback downloadAgentDelegate = new WaitCallback(loadAgentData);
                                System.Threading.ThreadPool.QueueUserWorkItem(downloadAgentDelegate, progress);

                                WaitCallback downloadEmployeeDelegate = new WaitCallback(loadEmployeeData);
                                System.Threading.ThreadPool.QueueUserWorkItem(downloadEmployeeDelegate, progress);

                                WaitCallback downloadExtensionDelegate = new WaitCallback(loadExtensionData);
                                System.Threading.ThreadPool.QueueUserWorkItem(downloadExtensionDelegate, progress);


                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
               jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "{0} - {1} - {2}", "ChatClient::ConfigurationDataChanged", ex.Message, ex.StackTrace);
            }
        }



      #endregion 

      /// <summary>
      /// Adds the given users to an existing ChatSession managed by this ChatClient.
      /// </summary>
      /// <param name="sessionID"></param>
      /// <param name="listUsersToAdd"></param>
      public void AddUsersToSession(Guid sessionID, List<ChatUser> listUsersToAdd)
      {
          if (m_chatSessions.ContainsKey(sessionID))
          {
              m_chatSessions[sessionID].AddParticipants(listUsersToAdd);
          }
      }

      /// <summary>
      /// Used for creating a new ChatSession and initiating requests at the remote client.
      /// </summary>
      /// <param name="users"></param>
      public void CreateSession(List<ChatUser> users)
      {
        Dictionary<Guid, ChatSession>.ValueCollection chatSessions = m_chatSessions.Values;
        ChatSession existingSession = null;
        // Only a request for exactly one user reuses an open one-to-one session with that user;
        // any larger group always gets a new session.
        if (users.Count == 1)
        {
            foreach (ChatSession aChatSession in chatSessions)
            {
                if (aChatSession.Participants.Contains(users[0]) && aChatSession.ParticipantsExcludingMyself.Count == 1)
                {
                    existingSession = aChatSession;
                    break;
                }
            }
        }

        if (existingSession == null)
        {
            ChatSession newChatSession = new ChatSession(Guid.NewGuid(), users);
            AddChatSession(newChatSession, true);
        }
        else
        {
            existingSession.Activate();
        }
      }

      public void CreateSession(ChatMessage aChatMessage)
      {
        ChatSession newChatSession = new ChatSession(aChatMessage);
        AddChatSession(newChatSession, false);
      }

      public void Close()
      {
          checkIdleTimer.Stop();
          try
          {
              UnHookEvents();
              // Only a login made through LogIn is ended here; an existing login found at
              // construction is left alone.
              if (m_responsibleForAuthentication)
              {
                  this.LogOut();
              }
          }
          catch { }
      }


      public void LoadContactList()
      {
          try
          {
              // The contact list is cleared and rebuilt while the lock is held, so readers that
              // take the same lock see no half-built list. syncObject is the lock that remote
              // updates of the same list take.
              lock (syncObject)
              lock (m_dataAccessorSync)
              {
                  //
                  // just lookup registered services and setup a list of handles...
                  //
                  jaltaRen.Configuration.EnterpriseServices.Communications.Messages.GetRegisteredServicesRequest aRegisteredServicesRequest = new jaltaRen.Configuration.EnterpriseServices.Communications.Messages.GetRegisteredServicesRequest();
                  jaltaRen.Configuration.EnterpriseServices.Communications.Types.ServiceFilter aServiceFilter = new jaltaRen.Configuration.EnterpriseServices.Communications.Types.ServiceFilter();
                  aServiceFilter.FilterSystemServices = true;
                  // Only services matching this pattern, and no system services, are listed as
                  // possible contacts.
                  aServiceFilter.FilterExpression = "%SolnoVan%";
                  aRegisteredServicesRequest.Filter = aServiceFilter;

                  jaltaRen.Configuration.EnterpriseServices.Communications.Messages.GetRegisteredServicesResponse aRegisteredServicesResponse = this.MessagingService.GetRegisteredServices(aRegisteredServicesRequest);

                  if (aRegisteredServicesResponse == null)
                  {
                      throw new ArgumentNullException("response is null");
                  }

                  if (aRegisteredServicesResponse.HasErrors)
                  {
                      throw new Exception(aRegisteredServicesResponse.Error.ToString());
                  }

                  // Cleared only once the call has succeeded, so a failed call keeps the list.
                  m_allContacts.Clear();
                  for (int index = 0; index < aRegisteredServicesResponse.Services.Length; index++)
                  {
                      // Skips the owner's own endpoint, any other login under the owner's name,
                      // and users the owner may not chat with.
                      if (m_owner.Identifier.ToString().ToLower() != aRegisteredServicesResponse.Services[index].Identifier.ToString().ToLower() 
                          && m_owner.Name.ToLower() != aRegisteredServicesResponse.Services[index].Identifier.ServiceName.ToLower()
                          && GetMyChatPriviledgesForUser(aRegisteredServicesResponse.Services[index].Identifier.ServiceName))
                      {
                          ChatUser aChatUser = new ChatUser(aRegisteredServicesResponse.Services[index], ChatUserStatus.Online);
                          
                          AddContact(aChatUser);
                          PopulateEmployeeDataForAContact(aChatUser);
                      }
                  }
              }
              // Any failure also skips the ContactListChanged event, possibly leaving the list
              // partly filled.
              OnContactListChanged(new ChatContactListChangedEventArgs(AllContacts));
          }
          catch (Exception ex)
          {
              jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "{0} - {1} - {2}", "ChatClient::LoadContactList", ex.Message, ex.StackTrace);
          }

      }

      /// <summary>
      /// Once logged in, this methods may be called to change the status which other users have of this
      /// ChatClient instance.  Note that no status will be fired off until a login has been issued.
      /// </summary>
      public void ChangeOwnerUserStatus(ChatUserStatus status)
      {
          jaltaRen.Configuration.EnterpriseServices.Communications.Types.Message aMessage = new jaltaRen.Configuration.EnterpriseServices.Communications.Types.Message();

          // The local UserStatusChanged event is raised before the status is sent to others.
          m_owner.Status = status;
          OnUserStatusChanged(new ChatUserStatusChangedEventArgs(m_owner));

          aMessage.SetObject(m_owner);
          FireChangeUserStatus(aMessage);
      }

      /// <summary>
      /// Sends the owner's current status to all other users again, so that they refresh their data on us.
      /// </summary>
      public void BroadcastMyUserStatus()
      {
          jaltaRen.Configuration.EnterpriseServices.Communications.Types.Message aMessage = new jaltaRen.Configuration.EnterpriseServices.Communications.Types.Message();

          aMessage.SetObject(m_owner);
          FireChangeUserStatus(aMessage);
      }

      /// <summary>
      /// Returns null when the name is unknown; for a known name it returns the most recent login,
      /// Offline or not.
      /// </summary>
      public ChatUser FindUserInContactsByLoginName(string loginName)
      {
          /// Users local caseless name as hash key to ensure we are as fast as possible...
          Stack<ChatUser> nameClients;
          ChatUser zeClient = null;
          if (m_allContacts.TryGetValue(loginName.ToLower(), out nameClients)) // Id rather a hash lookup than calling FindIndex...
          {
              zeClient = nameClients.Peek();
          }

          return zeClient;
      }

      /// <summary>
      /// Performs a login on the specified server using the specified username and password.
      /// </summary>
      /// <param name="userName"></param>
      /// <param name="password"></param>
      /// <param name="serverAddress"></param>
      public void LogIn(string userName, string password, string serverAddress)
      {
          try
          {
              // When already logged in, this call only logs out and does not log in again; a
              // second call is needed.
              if (IsLoggedIn)
              {
                jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.Logout();
              }
              else
              {
                  m_serverAddress = serverAddress;

                  // The status is kept even on failure, so LoginStatus reports why a login did not
                  // succeed.
                  m_loginStatus = jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.LoginUser(m_serverAddress, userName, password, true);
                  if (m_loginStatus == jaltaRen.Configuration.EnterpriseServices.Management.Types.LoginStatus.Success)
                  {
                      //
                      // instances must be created with an endpoint that includes the correct machine name so that
                      // IsEqual type of operations work properly on both ends...
                      //
                      m_owner = new ChatUser(jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.CurrentIdentity.EndPoint, ChatUserStatus.Online);
                      m_responsibleForAuthentication = true;
                      HookEvents();
                      checkIdleTimer.Start();
                  }
              }
          }
          catch (Exception)
          {
          }
      }

            /// <summary>
      /// Stops being visible to other clients...  and forced a remote event to show colleagues we are leaving
      /// </summary>
      public void LogOut()
      {
        jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.Logout();
      }


      /// <summary>
      /// A ridiculous function observed to be necessary because some contacts may log off while we have a session open with them,
      /// however we hold to the identifier for the ChatUser when the session was initiated...Hoewever this should also take
      /// care of corner cases of chat identifiers changing, as username in production almost never changes...
      /// </summary>
      /// <param name="aChatUser"></param>
      public void ReplaceChatUserInOpenSessions(ChatUser aChatUser)
      {
          foreach (ChatSession aChatSession in m_chatSessions.Values)
          {
              foreach (ChatUser aChatUserParticipant in aChatSession.ParticipantsExcludingMyself)
              {
                  if (aChatUserParticipant.Identifier.ServiceName.ToString().ToLower() == aChatUser.Identifier.ServiceName.ToString().ToLower())
                  {
                      aChatUserParticipant.Identifier = aChatUser.Identifier;
                      aChatUserParticipant.ListeningUri = aChatUser.ListeningUri;
                      break;
                  }
              }
          }
      }


      /// <summary>
      /// Accessors for getting at ESOS IDs from IDs in Colleage
      /// </summary>
      public Guid GetEmployeeIDForUser(ChatUser user)
      {
          Guid empID = Guid.Empty;
          string userName = user.Name.ToLower();

          // Gives Guid.Empty when the name is unknown; the lookup is only created once
          // configuration data has been loaded.
          if (m_hEmployeeIDLookup.ContainsKey(userName))
          {
              empID = m_hEmployeeIDLookup[userName];
          }

          return empID;
      }
 

      #endregion

        /// <summary>
        /// Use this method to populate an instance of the ChatUser class with external ESOS Employee data, where
        /// the ChatUser class was not able to get that info from the Name Resolution Service.
        /// </summary>
        /// <param name="aChatUser"></param>
        public void PopulateEmployeeDataForAContact(ChatUser aChatUser)
        {
            // Single quotes are doubled so that a name containing one still forms a valid
            // DataTable filter expression.
            DataRow[] rgEmployee = m_employeeData.tblConfig_Attributes_User_Employee.Select(String.Format("LoginUserName = '{0}'", aChatUser.Name.Replace("'", "''")));
            if(rgEmployee.Length > 0)
            {
                // Only the first matching employee row is used when a login name is mapped more
                // than once.
                DSEmployee.tblConfig_Attributes_User_EmployeeRow rEmp = rgEmployee[0] as DSEmployee.tblConfig_Attributes_User_EmployeeRow;
                if (rEmp != null && rEmp.FKEmployee != System.Guid.Empty)
                {
                    DSEmployee.tblConfig_EmployeeRow rgEmployeeRecord = m_employeeData.tblConfig_Employee.FindByPkey(rEmp.FKEmployee);
                    aChatUser.FirstName = rgEmployeeRecord.FirstName;
                    aChatUser.LastName = rgEmployeeRecord.LastName;
                    aChatUser.EmailAddress = rgEmployeeRecord.EmailAddress;

                    DataRow[] rgEmployeeExtensions = m_employeeData.tblConfig_EmployeeExtensionMembers.Select(String.Format("FKEmployee = '{0}'", rEmp.FKEmployee));
                    if (rgEmployeeExtensions != null && rgEmployeeExtensions.Length > 0)
                    {
                        for(int i=0;i<rgEmployeeExtensions.Length;i++)
                        {
                            DSExtension.tblConfig_ExtensionRow rExtensionTypeID = m_extensionData.tblConfig_Extension.FindByPkey(((DSEmployee.tblConfig_EmployeeExtensionMembersRow)rgEmployeeExtensions[i]).FKExtension);
                            if(rExtensionTypeID != null)
                            {
                                DSExtension.tblLookup_ExtensionTypesRow rExtensionType = m_extensionData.tblLookup_ExtensionTypes.FindByPKey(rExtensionTypeID.FKExtensionType);
                                // Only extensions whose type is named voice, compared without
                                // case, are added.
                                if (rExtensionType != null && rExtensionType.Name.ToLower() == "voice") // Only allows voice dialing from employee directory....
                                {
                                        aChatUser.AddExtension(rExtensionTypeID.Dialable);
                                }
                            }
                        }
                    }
                }
            }
        }

      #region Private Methods

        /// <summary>
        /// Adds the user under its lowercase name unless a login with the same identifier, compared
        /// without case, is already stored; returns true only when something was added.
        /// </summary>
        private bool AddContact(ChatUser aChatUser)
        {
            bool returnValue = false;
            Stack<ChatUser> users;
            if(m_allContacts.TryGetValue(aChatUser.Name.ToLower(),out users))
            {
                bool canAdd = true;
                foreach (ChatUser user in users.ToArray())
                {
                    if(user.Identifier.ToString().ToLower() == aChatUser.Identifier.ToString().ToLower())
                    {
                        canAdd = false;
                        break;
                    }
                }

                if (canAdd)
                {
                    users.Push(aChatUser);
                    returnValue = true;
                }
            }
            else
            {
                users = new Stack<ChatUser>();
                users.Push(aChatUser);
                m_allContacts.Add(aChatUser.Name.ToLower(), users);
                returnValue = true;
            }

            return returnValue;
        }


        /// <summary>
        /// The check is made against the shared principal by setting its "operation" parameter each
        /// time, so calls on different threads can change each other's parameter before CheckAccess
        /// runs.
        /// </summary>
        private bool GetMyChatPriviledgesForUser(string userName)
        {
            //
            // Verify user priviledges...
            //
            jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.CurrentPrincipal.AuthorizationParameters["operation"] = "uuid://CHAT/" + userName;
            return jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.CurrentPrincipal.CheckAccess();
        }


        /// <summary>
        /// This method is called when the messaging service receives a message.  If the message is a ChatMessage instance, 
        /// we notify the host application in the correct synchronized mannerr, either raising the SessionRequested event, or 
        /// passing the message along to the correct ChatSession object.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Event state holding the message received.  It is handled only if it is a ChatMessage instance.</param>
        private void MessageReceived(Object sender, ReceivedEventArgs e)
        {
            // The exact type is compared, so messages of types derived from ChatMessage are not
            // handled.
            if (e.Message.GetType() == typeof(ChatMessage))
            {
                ChatMessage message = (ChatMessage)e.Message;

                // A status request is answered by sending the owner's status to everyone, not only
                // to the user who asked.
                if (message.IsStatusRequestMessage)
                {
                    BroadcastMyUserStatus();
                }
                else if (!m_chatSessions.ContainsKey(new Guid(message.ID)))
                {
                    bool wasJavaSession = false;
                    /// The following algorithm performs a JAVA Session Clean up.
                    foreach (ChatSession aChatSession in m_chatSessions.Values)
                    {
                        if (aChatSession.OriginatingChatMessage.From.Identifier != null && message.From.Identifier != null)
                        {
                            if (aChatSession.OriginatingChatMessage.From.Identifier.ServiceName.ToLower() == message.From.Identifier.ServiceName.ToLower()
                                && aChatSession.ParticipantsExcludingMyself.Count == message.Participants.Count)
                            {
                                wasJavaSession = true;
                                
                                OnSessionModified(new ChatSessionModifiedEventArgs(aChatSession));
                                RemoveChatSession(aChatSession.SessionID);

                                //
                                // Accept this as being an upgrade to the session... need to call some sort of event which tells all views
                                //
                                ChatSession newChatSession = new ChatSession(message);
                                // The SessionRequested event is suppressed because SessionModified
                                // already told listeners about the replacement.
                                AddChatSession(newChatSession, true, false);
                                aChatSession.ReplaceSessionWith(newChatSession);
                                break;
                            }
                        }
                    }

                    if (wasJavaSession)
                    {
                        m_chatSessions[new Guid(message.ID)].ReceiveMessage(message);
                    }
                    else
                    {
                        CreateSession(message);
                    }
                }
                else
                {
                    m_chatSessions[new Guid(message.ID)].ReceiveMessage(message);
                }

                //
                // If sender is not in local cache... then re-get the contacts....
                //
                if (!m_allContacts.ContainsKey(message.From.Identifier.ServiceName.ToLower()))
                {
                    LoadAllContactsDelegate anAddHandlerDelegate = new LoadAllContactsDelegate(LoadContactList);
                    anAddHandlerDelegate.BeginInvoke(null, null);
                }
            }
        }

        /// <summary>
        /// Used to send our own user's status to all participants in the chat client.
        /// </summary>
        /// <param name="aMessage"></param>
        private void FireChangeUserStatus(jaltaRen.Configuration.EnterpriseServices.Communications.Types.Message aMessage)
        {
            try
            {
                AsyncCallback callback = new AsyncCallback(
                    delegate(IAsyncResult result)
                    {
                        // The callback only releases the wait handle; no EndInvoke-style call is
                        // made on the result.
                        result.AsyncWaitHandle.Close();
                    });
                m_userStatusChangedRemoteEvent.FireAsync(aMessage, callback, null);
            }
            catch (Exception)
            {
                // do not throw this, alot of things dont have to have HeartBeats..
            }
        }


        /// <summary>
        /// Used to add a ChatSession object to the collection of those managed by this
        /// ChatClient instance.
        /// </summary>
        /// <param name="aChatSession"></param>
        private void AddChatSession(ChatSession aChatSession, bool wasSessionRequestedLocally)
        {
            AddChatSession(aChatSession, wasSessionRequestedLocally, true);
        }

        /// <summary>
        /// Used to add a ChatSession object to the collection of those managed by this
        /// ChatClient instance.
        /// </summary>
        /// <param name="aChatSession"></param>
        /// <param name="fireSessionRequestedEvent">
        ///    Set fireSessionRequestedEvent to false when creating a session for the Java based twaver Chat. WHY ?
        ///    why dont we want to see a SessionRequested event when we are trying to upgrade a java chat because we 
        ///    have now leanred the remote hosts name and can lookup the remote client name instead of only having machineIp
        /// </param>
        private void AddChatSession(ChatSession aChatSession, bool wasSessionRequestedLocally, bool fireSessionRequestedEvent)
        {
            aChatSession.Closed += SessionClosed;
            aChatSession.AddChatUsersRequested += aChatSession_AddChatUsersRequested;
            // Dictionary.Add throws if a session with the same id is already held.
            m_chatSessions.Add(aChatSession.SessionID, aChatSession);
            if (fireSessionRequestedEvent)
            {
                ChatSessionRequestedEventArgs eventArgs = new ChatSessionRequestedEventArgs(aChatSession, wasSessionRequestedLocally);
                OnSessionRequested(eventArgs);
            }
        }

        /// <summary>
        /// Used to remove a ChatSession object from the collection of those managed
        /// by this ChatClient.
        /// </summary>
        /// <param name="aSessionID"></param>
        private void RemoveChatSession(Guid aSessionID)
        {
            // Throws KeyNotFoundException if the id is not held, for example when a session closes
            // twice.
            m_chatSessions[aSessionID].Closed -= SessionClosed;
            m_chatSessions[aSessionID].AddChatUsersRequested -= aChatSession_AddChatUsersRequested;
            m_chatSessions.Remove(aSessionID);
        }
        #endregion

        #region EnterpriseServices Configuration Service Methods and Event Handlers

        private Guid[] getSecurityRoles()
        {
            jaltaRen.Configuration.EnterpriseServices.Management.Types.UserIdentity user =
                jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.CurrentIdentity
                    as jaltaRen.Configuration.EnterpriseServices.Management.Types.UserIdentity;
            if (user != null)
                return user.SecurityRoleIDs;

            // Configuration requests need the role ids of a UserIdentity, so they cannot be built
            // before a login.
            throw new ApplicationException("Not authenticated [ChatClient::getSecurityRoles]");
        }

        #endregion

        #region Soap Response Handler Methods

        private jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSAgent GetAgentData(GetAgentDataResponse response)
        {
            checkResponse(response);
            return response.Data;
        }

        private jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSEmployee GetEmployeeData(GetEmployeeDataResponse response)
        {
            checkResponse(response);
            return response.Data;
        }

        private jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSExtension GetExtensionData(GetExtensionDataResponse response)
        {
            checkResponse(response);
            return response.Data;
        }

        private void checkResponse(jaltaRen.Configuration.EnterpriseServices.Messages.Response response)
        {
            if (response.HasErrors)
            {
                throw jaltaRen.Configuration.EnterpriseServices.Types.ESException.FromESException(response.Error);
            }
        }

        #region ESOS ID <= -> Colleage User Mappings

        /// <summary>
        /// Helper method that returns a chat user for ESOS AgentID
        /// </summary>
        /// <param name="PKAgent">Agents unique identifier</param>
        /// <returns></returns>
        public ChatUser GetChatUserFromAgent(System.Guid PKAgent)
        {
            return IsAgentOnline(PKAgent);
        }


        /// <summary>
        /// Helper method that returns a chat user for ESOS EmployeeID
        /// </summary>
        /// <param name="PkEmployee">Employee unique identifier</param>
        /// <returns></returns>
        public ChatUser GetChatUserFromEmployee(System.Guid PkEmployee)
        {
            return IsEmployeeOnline(PkEmployee);
        }

        /// <summary>
        /// This method is used to determine if an Agent associated with the <paramref name="PKAgent"/> is currently
        /// logged into the Chat system.
        /// </summary>
        /// <param name="PKAgent">The agent to search for</param>
        /// <returns></returns>
        private ChatUser IsAgentOnline(System.Guid PKAgent)
        {
            // AgentData is null until InitializeConfigurationData has succeeded.
            DSAgent.tblConfig_AgentRow rAgent = this.AgentData.tblConfig_Agent.FindByPkey(PKAgent);
            if (rAgent != null && !Convert.IsDBNull(rAgent["FKEmployee"]))
                return IsEmployeeOnline(rAgent.FKEmployee);

            return null;
        }

        /// <summary>
        /// This method is used to determine if an Employee associated with the <paramref name="PKEmployee"/> is currently
        /// logged into the Chat system.
        /// </summary>
        /// <param name="PKEmployee">The employee to search for</param>
        /// <returns></returns>
        private ChatUser IsEmployeeOnline(System.Guid PKEmployee)
        {
            DSEmployee.tblConfig_EmployeeRow rEmpRecord = this.EmployeeData.tblConfig_Employee.FindByPkey(PKEmployee);
            if (rEmpRecord == null)
                return null;

            DSEmployee.tblConfig_Attributes_User_EmployeeRow[] rgUserData = rEmpRecord.GettblConfig_Attributes_User_EmployeeRows();
            // Only the first login row of the employee is checked; a missing or empty login name
            // counts as not online.
            if (rgUserData.Length > 0 && !Convert.IsDBNull(rgUserData[0]["LoginUserName"]) && rgUserData[0].LoginUserName != string.Empty)
                return IsUserOnline(rgUserData[0].LoginUserName);

            return null;
        }

        /// <summary>
        /// This method will search our Contact list for the <paramref name="loginUserName"/> and 
        /// return the user if the user has a status of not offline.
        /// In another words, logged on.
        /// </summary>
        /// <param name="loginUserName">The Chat Login name to search for.</param>
        /// <returns>the user if found, null otherwise</returns>
        private ChatUser IsUserOnline(string loginUserName)
        {
            ChatUser returnVal = null;

            /// Users local caseless name as hash key to ensure we are as fast as possible...
            Stack<ChatUser> nameClients;
            if (m_allContacts.TryGetValue(loginUserName.ToLower(), out nameClients)) // Id rather a hash lookup than calling FindIndex...
            {
                // Looks at the most recent login only; when it is Offline the user counts as
                // offline even if an older login is still stored.
                ChatUser zeClient = nameClients.Peek();
                if (zeClient.Status != ChatUserStatus.Offline)
                {
                    returnVal = zeClient;
                }
                else
                {
                    returnVal = null;
                }
            }

            return returnVal;
        }

        #endregion

        #region Request Builders

        /// <summary>
        /// Builds the request sent to the remote GetAgentData service indicating
        /// just which data we require.
        /// </summary>
        /// <returns></returns>
        private GetAgentDataRequest BuildGetAgentDataRequest()
        {
            Guid[] rgRoleIDs = this.getSecurityRoles();

            // No filters on the Agent Data Service Call
            GetAgentDataRequest request = new GetAgentDataRequest(rgRoleIDs);

            System.Collections.Generic.List<string> rgExcludedTables = new System.Collections.Generic.List<string>();
            rgExcludedTables.Add("tblEnterpriseConfig_Node");
            rgExcludedTables.Add("tblConfig_AgentGroup");
            rgExcludedTables.Add("tblConfig_Employee");
            rgExcludedTables.Add("tblEnterpriseConfig_Enterprise");
            rgExcludedTables.Add("tblEnterpriseConfig_Site");


            rgExcludedTables.Add("tblConfig_AgentGroupMembers");
            rgExcludedTables.Add("tblConfig_AgentGroupMembers_SkillLevel");

            rgExcludedTables.Add("tblMultimediaState");

            rgExcludedTables.Add("tblVoiceData");
            rgExcludedTables.Add("tblState");
            rgExcludedTables.Add("tblEmailData");
            rgExcludedTables.Add("tblChatData");
            rgExcludedTables.Add("tblFaxData");
            rgExcludedTables.Add("tblAgentShift");
            request.ExcludedTables = rgExcludedTables;

            // Return the request
            return request;
        }


        /// <summary>
        /// Builds the request sent to the remote GetEmployeeData service indicating
        /// just which data we require.
        /// </summary>
        /// <returns></returns>
        private GetEmployeeDataRequest BuildGetEmployeeDataRequest()
        {
            Guid[] rgRoleIDs = this.getSecurityRoles();

            // No filters on the Employee Data Service Call
            GetEmployeeDataRequest request = new GetEmployeeDataRequest(rgRoleIDs);


            System.Collections.Generic.List<string> rgExcludedTables = new System.Collections.Generic.List<string>();
            rgExcludedTables.Add("tblConfig_Attributes_6150_Employee");rgExcludedTables.Add("tblConfig_Attributes_User_Preferences");
            rgExcludedTables.Add("tblConfig_EmployeeGroupMembers");
            rgExcludedTables.Add("tblEnterpriseConfig_Node");
            rgExcludedTables.Add("tblState");
            request.ExcludedTables = rgExcludedTables;

            // Return the request
            return request;
        }

        /// <summary>
        /// Builds the request sent to the remote GetExtensionData service.
        /// </summary>
        /// <returns></returns>
        private GetExtensionDataRequest BuildGetExtensionDataRequest()
        {
            Guid[] rgRoleIDs = this.getSecurityRoles();

            // No filters on the Extension Data Service Call
            GetExtensionDataRequest request = new GetExtensionDataRequest(rgRoleIDs);
            // Return the request
            return request;
        }

        /// <summary>
        /// populate the local employeeID lookup hashtable
        /// </summary>
        private void populateEmployeeIDLookup()
        {
            if (m_hEmployeeIDLookup != null)
            {
                m_hEmployeeIDLookup.Clear();
            }
            else
            {
                m_hEmployeeIDLookup = new Dictionary<string, Guid>();
            }

            foreach (DSEmployee.tblConfig_Attributes_User_EmployeeRow row in m_employeeData.tblConfig_Attributes_User_Employee)
            {
                string lowerUserName = row.LoginUserName.ToLower();
                // Duplicate login names keep the first employee id found, so the table holds one
                // id per name.
                if (!m_hEmployeeIDLookup.ContainsKey(lowerUserName))  // After people re-sync to fix hier issues, can contain multiple of same logins; only the first is kept
                {
                    m_hEmployeeIDLookup.Add(lowerUserName, row.FKEmployee);
                }
            }
        }
        #endregion

        #endregion

        #region EnterpriseServices Configuration Client Side Service Methods

        /// <summary>
        /// Call this method after logging in to the client to initialize and request  configuration data to be sent to the client.
        /// </summary>
        public void InitializeConfigurationData()
        {
            // Runs once; after a failure the service is reset to null so a later call can try
            // again.
            if (m_configService == null)
            {
                try
                {
                    m_configService = ServiceFactory.Configuration.CreateEnterpriseConfigService();

                    #region InitComplete Information

                    // Verify that there are not initialization errors and populate our local data instance
                    GetAgentDataRequest agentRequest = BuildGetAgentDataRequest();
                    GetEmployeeDataRequest employeeRequest = BuildGetEmployeeDataRequest();
                    GetExtensionDataRequest extensionRequest = BuildGetExtensionDataRequest();

                    lock (m_dataAccessorSync)
                    {
                        // The three sets are loaded in one lock so readers never see a mix of old
                        // and new data from this first load.
                        m_agentData = GetAgentData(m_configService.GetAgentData(agentRequest));
                        m_employeeData = GetEmployeeData(m_configService.GetEmployeeData(employeeRequest));
                        m_extensionData = GetExtensionData(m_configService.GetExtensionData(extensionRequest));

                        /// Populate Employee ID lookup hashtable
                        populateEmployeeIDLookup();
                    }

                    // Hook into the configuration events
                    m_configService.ConfigurationDataChanged += m_configService_ConfigurationDataChanged;
                    
                    #endregion
                }
                catch
                {
                    if (m_configService != null)
                    {
                        m_configService.ConfigurationDataChanged -= m_configService_ConfigurationDataChanged;
                        m_configService = null;
                    }
                    // The original exception is rethrown after cleanup, so the caller sees why
                    // initialisation failed.
                    throw;
                }
            }
        }
        #endregion

        void IDisposable.Dispose()
        {
            this.Close();
            checkIdleTimer.Dispose();
        }

      #endregion

      #region Singleton Pattern Methods And Propeties

      /// <summary>
      /// Returns the singleton instance of the ChatClient.
      /// NOTE: The returned object must not be disposed manually, since it is managed via the singleton pattern.  To get rid of the single
      /// ChatClient instance currently being used, either place an explicit call to the Close() method, or allow garbage collection to handle
      /// that cleanup for you.
      /// </summary>
      /// <returns>A single instance of the ChatClient class.</returns>
      public static ChatClient Instance
      {
        get
        {
          // Double-checked locking; the field is volatile so a thread that sees it set also sees
          // the finished instance.
          if (instance == null)
          {
            lock (syncObject)
            {
              if (instance == null)
              {
                instance = new ChatClient();
              }
            }
          }

          return instance;
        }
      }

#endregion

      /// <summary>
      /// Each subscription creates new RemoteEvent objects, so calling this twice leaves the
      /// earlier ones subscribed and handled.
      /// </summary>
      private void HookEvents()
      {
          this.MessagingService.MessageReceived += new MessageReceivedDelegate(MessageReceived);

          m_userStatusChangedRemoteEvent = new RemoteEvent("http://www.jaltaren.com/events/userstatuschanged.evt");
          m_userStatusChangedRemoteEvent.Subscribe();
          m_userStatusChangedRemoteEvent.EventReceived += new RemoteEventReceivedDelegate(m_userStatusChangedRemoteEvent_EventReceived);
          
          m_userLoggedInRemoteEvent = new RemoteEvent("http://www.jaltaren.com/events/userloggedin.evt");
          m_userLoggedInRemoteEvent.Subscribe();
          m_userLoggedInRemoteEvent.EventReceived += new RemoteEventReceivedDelegate(m_userLoggedInRemoteEvent_EventReceived);
          
          m_userLoggedOutRemoteEvent = new RemoteEvent("http://www.jaltaren.com/events/userloggedout.evt");
          m_userLoggedOutRemoteEvent.Subscribe();
          m_userLoggedOutRemoteEvent.EventReceived += new RemoteEventReceivedDelegate(m_userLoggedOutRemoteEvent_EventReceived);
      }

      private void UnHookEvents()
      {
          this.MessagingService.MessageReceived -= new MessageReceivedDelegate(MessageReceived);
          // Assumes HookEvents has run; the remote event fields are null until then.
          if (m_userStatusChangedRemoteEvent.IsSubscribed)
          {
              m_userStatusChangedRemoteEvent.UnSubscribe();
          }
          m_userStatusChangedRemoteEvent.EventReceived -= new RemoteEventReceivedDelegate(m_userStatusChangedRemoteEvent_EventReceived);
          if(m_userLoggedInRemoteEvent.IsSubscribed)
          {
              m_userLoggedInRemoteEvent.UnSubscribe();
          }
          m_userLoggedInRemoteEvent.EventReceived -= new RemoteEventReceivedDelegate(m_userLoggedInRemoteEvent_EventReceived);
          if (m_userLoggedOutRemoteEvent.IsSubscribed)
          {
              m_userLoggedOutRemoteEvent.UnSubscribe();
          }
          m_userLoggedOutRemoteEvent.EventReceived -= new RemoteEventReceivedDelegate(m_userLoggedOutRemoteEvent_EventReceived);
      }

      private uint GetIdleTime()  
      {  
          LASTINPUTINFO plii = new LASTINPUTINFO();  
          // GetLastInputInfo requires cbSize to hold the structure size before the call.
          plii.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(plii);  
          // The return value is ignored, so if the call fails dwTime stays 0 and the result is
          // simply the full tick count since boot.
          GetLastInputInfo(ref plii);  
          // Both values are milliseconds since boot taken as unsigned 32-bit, so the subtraction
          // wraps correctly when TickCount rolls over; for example dwTime 4294967000 and TickCount
          // 200 give 496 ms idle.
          return (uint)System.Environment.TickCount - plii.dwTime;  
      }  
  
      /// <summary>
      /// This runs on a thread pool thread of System.Timers.Timer, so the status change and its
      /// UserStatusChanged event are raised off the UI thread.
      /// </summary>
      private void checkIdleTimer_Elapsed(object sender, ElapsedEventArgs e)
      {
          uint idleTime = GetIdleTime();  

          // The timer fires every 30 seconds, so going away can happen up to 30 seconds after the
          // five minute mark, and coming back is noticed within 30 seconds of new input.
          if (idleTime > 300000) // = idle over 5 mins.
          {
              // Idle...
              if(!m_isIdle && m_owner.Status == ChatUserStatus.Online)
              {
                  // The owner's status is captured before it is switched to Away, so the same
                  // status can be restored when input resumes.
                  m_ownerStatusBeforeGoingIdle = m_owner.Status;
                  this.ChangeOwnerUserStatus(ChatUserStatus.Away);
                  m_isIdle = true;
              }
          }
          else
          {
              if (m_isIdle)
              {
                  // The status restored here is the one captured on going idle, not Online.
                  this.ChangeOwnerUserStatus(m_ownerStatusBeforeGoingIdle);
                  m_isIdle = false;
              }
          }
      }


    }
}
