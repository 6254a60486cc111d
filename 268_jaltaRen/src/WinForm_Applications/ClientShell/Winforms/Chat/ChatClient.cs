/*
 * Keeps one chat client per process that tracks which users are online, opens and routes chat
 * sessions, and broadcasts the owner's status. Contacts are stored by lower-cased login name, each
 * holding a stack with one ChatUser per connected endpoint; the top entry counts as the current
 * one. Remote status, login and logout events feed UpdateContactList, which edits those stacks
 * under syncObject and raises ContactListChanged or UserStatusChanged. Incoming messages from
 * MessagingService go through CccObjectModel.Invoke to an existing or new session. Configuration
 * data, the user list and a name-to-employee map are reloaded under their own locks, and a timer
 * turns the owner Idle after five minutes without input.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Lookup;
using System.Runtime.InteropServices;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat;
using Message = jaltaRen.Configuration.EnterpriseServices.Communications.Types.Message;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat
{
	public class ChatClient : IDisposable
	{
		#region Private Static
													
		/// <summary>
		/// Guards the swap of mCccData and mUserList in loadCccData and
		/// InitializeConfigurationData, and the CccData getter; LoadContactList takes it after
		/// syncObject.
		/// </summary>
		private static readonly object m_dataAccessorSync = new object();  
		/// <summary>
		/// Guards every rebuild and read of m_hEmployeeIDLookup.
		/// </summary>
		private static readonly object m_employeeIDLookupSync = new object();   		
		#endregion
	
		#region Private
				
		/// <summary>
		/// Created on first use by the MessagingService property.
		/// </summary>
		private MessagingService m_messagingService;
		/// <summary>
		/// Open sessions keyed by SessionID; AddChatSession adds them with handlers attached and
		/// RemoveChatSession detaches the handlers and removes them.
		/// </summary>
		private readonly Dictionary<Guid, ChatSession> m_chatSessions;
        /// <summary>
        /// Key is the lower-cased login name, and the stack holds one entry per endpoint logged in
        /// under that name, newest on top. Readers skip empty stacks, and logout handling removes a
        /// name whose stack becomes empty.
        /// </summary>
        private SortedDictionary<string, Stack<ChatUser>> m_allContacts;
		/// <summary>
		/// Contact records keyed by employee key, loaded at construction and on every configuration
		/// reload.
		/// </summary>
		private IDictionary<Guid, ChatContact> mUserList = null;
		/// <summary>
		/// Lower-cased user name to employee key, rebuilt from mUserList by
		/// populateEmployeeIDLookup.
		/// </summary>
		private Dictionary<string, Guid> m_hEmployeeIDLookup = null;
		private ApplicationData mCccData = null;
		// user idle time
		private ChatUserStatus m_ownerStatusBeforeGoingIdle;
		/// <summary>
		/// Set only when the timer itself switched the owner to Idle, so activity restores the
		/// earlier status once and leaves a status chosen by hand untouched.
		/// </summary>
		private bool m_isIdle = false;
		/// <summary>
		/// Ticks every 30 seconds on a timer thread; the five-minute idle threshold is checked in
		/// checkIdleTimer_Elapsed.
		/// </summary>
		private readonly System.Timers.Timer checkIdleTimer = new System.Timers.Timer(30000); // 30 seconds
		
		/// <summary>
		/// Win32 call that fills LASTINPUTINFO with the tick count of the last keyboard or mouse
		/// input; GetIdleTime uses it.
		/// </summary>
		[DllImport("User32.dll")]
		private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);
		#endregion	
		
		#region Events
		
		/// <summary>
		/// Raised from AddChatSession with the session and whether it was opened locally, unless
		/// the caller suppresses it.
		/// </summary>
		public event EventHandler<ChatSessionRequestedEventArgs> SessionRequested;
		public event EventHandler<ChatUserStatusChangedEventArgs> UserStatusChanged;
		public event EventHandler<ChatContactListChangedEventArgs> ContactListChanged;
		public event EventHandler<AddChatUsersRequestEventArgs> AddChatUsersRequested;
		/// <summary>
		/// Raised in MessageReceived for a session that an incoming message from the same sender is
		/// about to replace, before it is removed.
		/// </summary>
		public event EventHandler<ChatSessionModifiedEventArgs> SessionModified;

		protected virtual void OnSessionModified(ChatSessionModifiedEventArgs e)
		{
			// Copying the delegate first means a handler removed between the null check and the
			// call cannot cause a null invocation; the other On methods follow the same pattern.
			EventHandler<ChatSessionModifiedEventArgs> handler = SessionModified;
			if (handler != null) handler(this, e);
		}

		protected virtual void OnSessionRequested(ChatSessionRequestedEventArgs e)
		{
			EventHandler<ChatSessionRequestedEventArgs> handler = SessionRequested;
			if (handler != null) handler(this, e);
		}

		protected virtual void OnUserStatusChanged(ChatUserStatusChangedEventArgs e)
		{
			EventHandler<ChatUserStatusChangedEventArgs> handler = UserStatusChanged;
			if (handler != null) handler(this, e);
		}

		protected virtual void OnContactListChanged(ChatContactListChangedEventArgs e)
		{
			EventHandler<ChatContactListChangedEventArgs> handler = ContactListChanged;
			if (handler != null) handler(this, e);
		}

		protected virtual void OnAddChatUsersRequested( AddChatUsersRequestEventArgs e )
		{
			EventHandler<AddChatUsersRequestEventArgs> handler = AddChatUsersRequested;
			if( handler != null ) handler( this, e );
		}
				
		#endregion

		#region Private
		
		/// <summary>
		/// Attached to every session in AddChatSession, so a closing session leaves m_chatSessions.
		/// </summary>
		private void SessionClosed(object sender, ChatSessionClosedEventArgs e)
		{
			RemoveChatSession(e.SessionID);			
		}

		/// <summary>
		/// A status for the owner's own service name (compared ignoring case) only raises
		/// UserStatusChanged. For anyone else the employee map is rebuilt, names are filled in from
		/// the user list, and the stored contact is updated.
		/// </summary>
		private void m_userStatusChangedRemoteEvent_EventReceived(object sender, ReceivedEventArgs e)
		{
			var lChatUser = e.Message.GetObject() as ChatUser;

			if (lChatUser != null)
			{
				if (lChatUser.Identifier.ServiceName.ToLower() == Owner.Identifier.ServiceName.ToLower())
				{
					OnUserStatusChanged(new ChatUserStatusChangedEventArgs(lChatUser));
				}
				else
				{
					populateEmployeeIDLookup();
					PopulateEmployeeDataForAContact(lChatUser);
					UpdateContactList(lChatUser, ChatContactListUpdateReason.UserStatusChanged);
				}
			}
		}

		private void m_userLoggedInRemoteEvent_EventReceived(object sender, ReceivedEventArgs e)
		{
			// The login event carries an EndPoint, and the new user starts as Available.
			var lEndpoint = e.Message.GetObject() as EndPoint;

			if (lEndpoint != null)
			{
				var lChatUser = new ChatUser(lEndpoint, ChatUserStatus.Available);
				TryAssignContactData(lChatUser, lChatUser.Name);
				
				UpdateContactList(lChatUser, ChatContactListUpdateReason.UserLoggedIn);
			}
		}

		/// <summary>
		/// Copies first name, last name and email from mUserList entries whose user name equals
		/// aUserName ignoring case. The fields stay as they were when nothing matches.
		/// </summary>
		private void TryAssignContactData(ChatUser aChatUser, string aUserName)
		{
			foreach (var chatUser in mUserList)
			{
				// Both names are lower-cased before comparing, and the last matching entry wins.
				if ( chatUser.Value.mUsername.ToLower().Equals( aUserName.ToLower() ) )
				{
					aChatUser.FirstName = chatUser.Value.mFirstname;
					aChatUser.LastName = chatUser.Value.mLastname;
					aChatUser.EmailAddress = chatUser.Value.mEmail;
				}
			}
		}

		private void m_userLoggedOutRemoteEvent_EventReceived(object sender, ReceivedEventArgs e)
		{
			// The logout message text is the service identifier. The Available status here is
			// replaced with Offline in UpdateContactList when the last endpoint for the name
			// leaves.
			var lChatUser = new ChatUser(new EndPoint(new ServiceIdentifier(e.Message.Text)), ChatUserStatus.Available);

			UpdateContactList(lChatUser, ChatContactListUpdateReason.UserLoggedOut);
		}

		/// <summary>
		/// Does nothing unless the owner is allowed to see this name. Because ChatUser is a
		/// reference type, the entries in lContactList are the stored contact objects themselves,
		/// so setting their Status changes the contact list.
		/// </summary>
		private void UpdateContactList(ChatUser aChatUser, ChatContactListUpdateReason chatContactListUpdateReason)
		{
			if (GetMyChatPriviledgesForUser(aChatUser.Name)) // Check if user has permission to view this userName
			{
				// Same lock as Instance and LoadContactList, so contact edits do not interleave.
				lock (syncObject)
				{
					ChatUser lChatUser = aChatUser;  
					// Matches the whole identifier ignoring case, not just the name, to pick one
					// endpoint out of several logged in under the same name.
					Predicate<ChatUser> equalsPredicate = delegate(ChatUser aChatUserInContactList)
					                                      	{
					                                      		return aChatUserInContactList.Identifier.ToString().ToLower() ==
					                                      		       lChatUser.Identifier.ToString().ToLower();
					                                      	};

					int chatUserIndex = -1;
					var lContactList = new List<ChatUser>();
					if (m_allContacts.ContainsKey(aChatUser.Name.ToLower()))
					{
						// Stack.ToArray lists the top entry first; reversing puts entries in push
						// order, so index 0 is the oldest endpoint.
						lContactList = new List<ChatUser>(m_allContacts[aChatUser.Name.ToLower()].ToArray());
						lContactList.Reverse();
						chatUserIndex = lContactList.FindIndex(equalsPredicate);
					}

					switch (chatContactListUpdateReason)
					{
						// Logins under the owner's own name are ignored. AddContact returns false
						// for an identifier it already holds, so ContactListChanged fires only for
						// a new endpoint, while the status event fires either way.
						case ChatContactListUpdateReason.UserLoggedIn:
							if (aChatUser.Name.ToLower() != Owner.Name.ToLower())
							{
								if (AddContact(aChatUser))
								{
									var lContactChanged = new List<ChatUser> {aChatUser};
									OnContactListChanged(new ChatContactListChangedEventArgs(lContactChanged));
								}

								OnUserStatusChanged(new ChatUserStatusChangedEventArgs(aChatUser));								
							}
							break;
						case ChatContactListUpdateReason.UserLoggedOut:
							ChatUser lAnotherChatUser = null;

							if (aChatUser.Name.ToLower() != Owner.Name.ToLower())
							{                                
								Stack<ChatUser> chatUserStack;
								if (m_allContacts.TryGetValue(aChatUser.Name.ToLower(), out chatUserStack))
								{
									// With several endpoints, the stack is rebuilt without the
									// leaving one. Walking the array from its end pushes the
									// oldest first, which keeps the order. Example: top-to-bottom
									// [C,B,A] with B leaving gives pushes A then C, so the stack
									// becomes [C,A].
									if (chatUserStack.Count > 1)
									{
										var tmpChatUsers = chatUserStack.ToArray();
										chatUserStack.Clear();
										ChatUser chatUserMatched = null;
										for (int i = tmpChatUsers.Length - 1; i >= 0; i--)
										{  
											if (tmpChatUsers[i].Identifier.ToString().ToLower() ==
												aChatUser.Identifier.ToString().ToLower())
											{
												chatUserMatched = tmpChatUsers[i];
											}
											else
											{
												chatUserStack.Push(tmpChatUsers[i]);
											}
										}
										// aChatUser now refers to the stored entry, or is null
										// when no identifier matched.
										aChatUser = chatUserMatched;

										if (!chatUserStack.Any())
										{
											if (m_allContacts.ContainsKey(lChatUser.Name.ToLower()))
											{
												m_allContacts.Remove(lChatUser.Name.ToLower());
											}
										}
										else
										{
											// The remaining top endpoint becomes the current one,
											// and open sessions are pointed at it.
											lAnotherChatUser = chatUserStack.Peek();
											ReplaceChatUserInOpenSessions(lAnotherChatUser);
										}
									}
									else
									{
										/* This means that there is only one chat client is connected to the user
										 * hence logging out means the user is logging out completely */
										aChatUser = chatUserStack.Pop();
										if (aChatUser.Name.Length == 0)
										{
											/* Since we only have one user logging out we dont have to update it in the 
											 * open sessions and the grid. We just return back to the calling method */											
											return;
										}
										// The last endpoint is leaving, so sessions are pointed at
										// the popped entry, and both it and the incoming copy are
										// marked Offline.
										ReplaceChatUserInOpenSessions(aChatUser);
										aChatUser.Status = lChatUser.Status = ChatUserStatus.Offline;
										if (!chatUserStack.Any())
										{
											m_allContacts.Remove(aChatUser.Name.ToLower());
										}
									}
								}

								// chatUserIndex was found before the stack changed, so it points
								// into the snapshot taken above, whose entries are still the same
								// objects.
								if (chatUserIndex != -1)
								{
									if (lAnotherChatUser != null)
									{   // We have another chat client connected for this username
										// we dont want to update the outlook grid as being offline 
										lContactList[chatUserIndex].Status = lAnotherChatUser.Status;
										// Asks the remaining endpoint for its real status; the
										// callback marks it Offline if the request cannot be
										// delivered.
										RequestChatUserStatus(lAnotherChatUser);
									}
									else
									{   // This is the only chat client connected for this username
										// hence this user's outlook grid entry has to be updated to put this user offline
										lContactList[chatUserIndex].Status = lChatUser.Status;
										OnUserStatusChanged(new ChatUserStatusChangedEventArgs( aChatUser ));
									}
									
								}
							}
							break;
						case ChatContactListUpdateReason.UserStatusChanged:
							// Only a stored entry with the same identifier is updated; status for
							// an unknown endpoint is ignored.
							if (chatUserIndex != -1)
							{
								lContactList[chatUserIndex].Status = aChatUser.Status;
								OnUserStatusChanged(new ChatUserStatusChangedEventArgs(aChatUser));
							}
							break;
					}
				}
			}
		}


		/// <summary>
		/// Sends an empty ChatMessage flagged IsStatusRequestMessage to one user through a
		/// throwaway session. The receiver's MessageReceived answers with BroadcastMyUserStatus.
		/// </summary>
		private void RequestChatUserStatus( ChatUser aChatUser )
		{
			var listOfUsersToSendTo = new List<ChatUser> { aChatUser };
			var lChatMessage = new ChatMessage(Guid.NewGuid(), "", listOfUsersToSendTo,
																				 WinForm_Applications.ClientShell.Configuration.App.GetIdentity().EndPoint)
			                   	{
			                   		IsStatusRequestMessage = true
			                   	};

			var lChatSession = new ChatSession( lChatMessage );
			var d = new SendMessageDelegate(lChatSession.SendMessage);
			// Runs SendMessage on a pool thread and carries the user as AsyncState for the
			// callback.
			d.BeginInvoke( lChatMessage, RequestChatUserStatusAsyncCallback, aChatUser );
		}

		private void RequestChatUserStatusAsyncCallback( IAsyncResult result )
		{
			// The remoting AsyncResult gives back the delegate needed for EndInvoke, and EndInvoke
			// rethrows any exception raised by SendMessage.
			var asyncDelegate = (SendMessageDelegate)((System.Runtime.Remoting.Messaging.AsyncResult)result).AsyncDelegate;
			var aChatUser = (ChatUser) result.AsyncState;
			bool returnValue = asyncDelegate.EndInvoke( result );

			// A false result means the request was not delivered, so the contact is shown Offline.
			if ( !returnValue )
			{
				aChatUser.Status = ChatUserStatus.Offline;
				OnUserStatusChanged( new ChatUserStatusChangedEventArgs( aChatUser ) );
			}

		}

		private void aChatSession_AddChatUsersRequested( object sender, AddChatUsersRequestEventArgs e )
		{
			OnAddChatUsersRequested( e );			
		}
		
		/// <summary>
		/// Reacts only when the text names a defined ConfigurationElement that is one of the five
		/// listed. Enum.IsDefined is case-sensitive, so the text must match the member name exactly
		/// even though Parse ignores case. The reload runs on the thread pool, and errors are
		/// logged.
		/// </summary>
		private void m_configService_ConfigurationDataChanged(object sender, ReceivedEventArgs e)
		{
			try
			{
				if (e != null && e.Message != null && !string.IsNullOrEmpty(e.Message.Text) && Enum.IsDefined(typeof (ConfigurationElement), e.Message.Text))
				{
					if ((ConfigurationElement) Enum.Parse(typeof (ConfigurationElement), e.Message.Text, true) ==
						ConfigurationElement.UserTable ||
						(ConfigurationElement) Enum.Parse(typeof (ConfigurationElement), e.Message.Text, true) ==
						ConfigurationElement.EmployeeTable ||
						(ConfigurationElement) Enum.Parse(typeof (ConfigurationElement), e.Message.Text, true) ==
						ConfigurationElement.SkillTable ||
						(ConfigurationElement)Enum.Parse(typeof(ConfigurationElement), e.Message.Text, true) ==
						ConfigurationElement.MonitorSkillEventCounter ||
						(ConfigurationElement)Enum.Parse(typeof(ConfigurationElement), e.Message.Text, true) ==
						ConfigurationElement.AgentSkillActivityCounter)
					{
						var args = new AsyncDownloadProgress(1);
						WaitCallback wc = loadCccData;
						global::System.Threading.ThreadPool.QueueUserWorkItem(wc, args);
					}
				}
			}
			catch (Exception exception)
			{
				Logger.Log( Level.ERROR, "ChatClient::ConfigurationDataChanged {0} {1}", exception.Message, exception.StackTrace );
			}
		}

		/// <summary>
		/// Runs on a pool thread and swaps the data and user list, then rebuilds the employee map,
		/// all under m_dataAccessorSync. Exceptions are logged and not rethrown.
		/// </summary>
		private void loadCccData(object progressInfo)
		{
			try
			{
				var lJobProgressInfo = (AsyncDownloadProgress) progressInfo;

				lock (m_dataAccessorSync)
				{

					mCccData = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();
					mUserList = WinForm_Applications.ClientShell.Configuration.App.ChatStateUpdater.GetUsers();
					//Populate Employee ID Lookup Hashtable: [UserName (Key) | Employee ID (Value)]
					populateEmployeeIDLookup();
					lJobProgressInfo.CompletedStep();
				}
			}
			catch (Exception e)
			{
				Logger.Log(Level.ERROR, "ChatClient::loadCccData - {0} {1}", e.Message, e.StackTrace);
			}
		}

		/// <summary>
		/// Lets MessageReceived run LoadContactList asynchronously.
		/// </summary>
		private delegate void LoadAllContactsDelegate();

		#endregion
		
        #region Constructors

		/// <summary>
		/// Only Instance calls this. When the user is not logged in, Owner, the data and the event
		/// hooks stay unset, and the idle timer starts either way.
		/// </summary>
		private ChatClient()
		{
			m_chatSessions = new Dictionary<Guid, ChatSession>();
            m_allContacts = new SortedDictionary<string, Stack<ChatUser>>();
			if (Authentication.Instance.IsLoggedIn)
			{
				Owner = new ChatUser(WinForm_Applications.ClientShell.Configuration.App.GetIdentity().EndPoint, ChatUserStatus.Available);
				m_ownerStatusBeforeGoingIdle = Owner.Status;

				mCccData = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();
				mUserList = WinForm_Applications.ClientShell.Configuration.App.ChatStateUpdater.GetUsers();
				PopulateEmployeeDataForAContact(Owner);
				HookEvents();
			}

			checkIdleTimer.Elapsed += new System.Timers.ElapsedEventHandler(checkIdleTimer_Elapsed);
			checkIdleTimer.Start();
		}

		#endregion
		
		#region Public Properties & Methods

		/// <summary>
		/// Double-checked locking on syncObject. Because instance is volatile, the check outside
		/// the lock cannot see a half-built object, and only the first call constructs the client.
		/// </summary>
		public static ChatClient Instance
		{
			get
			{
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

		/// <summary>
		/// Reading under the lock returns the reference that is current once any reload in progress
		/// has finished its swap.
		/// </summary>
		public ApplicationData CccData
		{
			get
            {
				ApplicationData appData;
				lock (m_dataAccessorSync)
					appData = mCccData;
				return appData;
			}
		}

		/// <summary>
		/// Created on first access without locking.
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
		/// The getter returns the top entry of every non-empty stack as a new list, in key order.
		/// The setter groups the input by lower-cased name, so the last item for a name ends on
		/// top, and keeps the old map if any item throws.
		/// </summary>
		public List<ChatUser> AllContacts
		{
			get
			{
				var lListOfContacts = m_allContacts.Values.Where( lStackOfChatUsers => lStackOfChatUsers.Any()).Select( lStackOfChatUsers => lStackOfChatUsers.Peek() );
				return lListOfContacts.ToList(  );
			}
			set
			{
				var lAllContacts = new SortedDictionary<string, Stack<ChatUser>>();

				var allContactClear = false;
				try
				{
					foreach (var lChatUser in value)
					{
						var lAttributeName = lChatUser.Name.ToLower();

						if (lAllContacts.ContainsKey(lAttributeName))
						{
							lAllContacts[lChatUser.Name.ToLower()].Push(lChatUser);
						}
						else
						{
							var lTemp = new Stack<ChatUser>();
							lTemp.Push(lChatUser);
							lAllContacts.Add(lAttributeName, lTemp);
						}
					}
				}
					catch (Exception)
					{
						allContactClear = true;
				}
				finally
				{
					if (!allContactClear)
					{
						m_allContacts.Clear();
						m_allContacts = lAllContacts;
					}
				}
			}
		}

		public ChatUser Owner { get; private set; }

		public bool IsLoggedIn
		{
			get { return Authentication.Instance.IsLoggedIn; }
		}

		/// <summary>
		/// Counts names, not endpoints, whose current top entry is not Offline.
		/// </summary>
		public int NumberOfContactsOnline
		{
			get { return m_allContacts.Values.Where( aStackOfChatUsers => aStackOfChatUsers.Any()).Count( aStackOfChatUsers => aStackOfChatUsers.Peek().Status != ChatUserStatus.Offline ); }
		}

		/// <summary>
		/// Sets the "scope" parameter to "Chat" on the principal from GetPrincipal and returns its
		/// access check.
		/// </summary>
		public bool ChatEnabled
		{
			get
			{
				var principal = WinForm_Applications.ClientShell.Configuration.App.GetPrincipal();
				principal.AuthorizationParameters["scope"] = "Chat";
				return principal.CheckAccess();
			}
		}

		public ChatUser GetChatUserFromAgent(Guid PKAgent)
		{
			return IsAgentOnline(PKAgent); 
		}

	    public ChatUser GetChatUserFromEmployee(Guid PkEmployee)
		{
			return IsEmployeeOnline(PkEmployee);
		}

		/// <summary>
		/// Looks up the agent row, then checks its employee; returns null when the agent key is not
		/// found.
		/// </summary>
		private ChatUser IsAgentOnline( Guid PKAgent )
        {
            ApplicationData appData = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();
            ApplicationData.tblConfig_AgentRow agent = appData.tblConfig_Agent.FindByPkey(PKAgent);
            if(agent != null)
            {
                return IsEmployeeOnline(agent.FKEmployee);
            }

            return null;
		}

        /// <summary>
        /// Returns null when no contact has this employee key or its user name is empty; otherwise
        /// the result of the online check by name.
        /// </summary>
        private ChatUser IsEmployeeOnline(Guid PKEmployee)
        {
			ChatContact lUser;
			mUserList.TryGetValue(PKEmployee, out lUser);

			if (lUser == null)
				return null;
			
			if (lUser.mUsername == string.Empty)
                return null;
            else
				return IsUserOnline(lUser.mUsername);
        }

		/// <summary>
		/// Returns the top entry for the name, or null when the name is absent or that entry is
		/// Offline.
		/// </summary>
		private ChatUser IsUserOnline(string loginUserName)
		{
			ChatUser chatUser = null;

			Stack<ChatUser> chatUserStack;
    		if (m_allContacts.TryGetValue(loginUserName.ToLower(), out chatUserStack) && chatUserStack.Any())
			{
				var lastChatUser = chatUserStack.Peek();
				chatUser = lastChatUser.Status == ChatUserStatus.Offline ? null : lastChatUser;
			}

			return chatUser;
		}
		
		/// <summary>
		/// Clears and refills the same dictionary inside the lock, so GetEmployeeIDForUser, which
		/// takes the same lock, never sees a half-built map.
		/// </summary>
		private void populateEmployeeIDLookup()
		{
			lock (m_employeeIDLookupSync)
			{
				if (m_hEmployeeIDLookup != null)
				{
					m_hEmployeeIDLookup.Clear();
				}
				else
				{
					m_hEmployeeIDLookup = new Dictionary<string, Guid>();
				}
				foreach (var chatUser in mUserList)
				{
					ChatContact tblUser = chatUser.Value;
					// When two records share a user name, the first one keeps the employee ID.
					// Keys are stored lower-cased.
					if ((tblUser != null) && (!(m_hEmployeeIDLookup.ContainsKey(tblUser.mUsername.ToLower()))))
					{
						m_hEmployeeIDLookup.Add(tblUser.mUsername.ToLower(), tblUser.mPKey);
					}
				}
			}
		}

		/// <summary>
		/// For a single user, an open one-to-one session that already contains that user is
		/// activated again. Otherwise a new session with a fresh Guid is added as locally
		/// requested.
		/// </summary>
		public void CreateSession(List<ChatUser> users)
		{
			var lSessions = m_chatSessions.Values;
			ChatSession lSession = null;

			if (users.Count == 1)
			{
				lSession = lSessions.FirstOrDefault(session => session.Participants.Contains(users[0]) && session.ParticipantsExcludingMyself.Count == 1 );
			}

			if( lSession == null)
			{
				var session = new ChatSession(Guid.NewGuid(), users);
				AddChatSession(session, true);
			}
			else
			{
				lSession.Activate(  );
			}
		}

		/// <summary>
		/// An unknown session ID is ignored.
		/// </summary>
		public void AddUsersToSession( Guid sessionID, List<ChatUser> listUsersToAdd )
		{
			if (m_chatSessions.ContainsKey(sessionID))
			{
				m_chatSessions[sessionID].AddParticipants(listUsersToAdd);
			}
		}

		/// <summary>
		/// Used for incoming messages: the session is built from the message and reported as not
		/// requested locally.
		/// </summary>
		public void CreateSession(ChatMessage aChatMessage)
		{
			var aChatSession = new ChatSession(aChatMessage);
			AddChatSession(aChatSession, false);			
		}

		/// <summary>
		/// Stops the timer first. Exceptions from detaching events are swallowed, so Close does not
		/// throw.
		/// </summary>
		public void Close()
		{
			checkIdleTimer.Stop();
			try
			{
				UnHookEvents();
			}
			catch{}
		}

		/// <summary>
		/// Asks the messaging service for non-system services that match the client filter. It
		/// holds syncObject and then m_dataAccessorSync, and rebuilds the contacts only after a
		/// good response. ContactListChanged is raised with a snapshot after both locks are
		/// released, and errors are logged.
		/// </summary>
		public void LoadContactList()
		{
			try
			{
				lock (syncObject)
				lock (m_dataAccessorSync)
				{
					var request = new GetRegisteredServicesRequest
					              	{
					              		Filter = new ServiceFilter
					              		         	{
					              		         		FilterSystemServices = true,
					              		         		FilterExpression = "%ContactCenterClient%"
					              		         	}
					              	};
					GetRegisteredServicesResponse response = MessagingService.GetRegisteredServices(request);
					if (response == null)
						throw new ArgumentException("response is null");
					if (response.HasErrors)
						throw new Exception(response.Error.ToString());

					// Cleared only once the call has succeeded, so a failed call keeps the list.
					m_allContacts.Clear();
					foreach (EndPoint endPoint in response.Services)
					{
						// Skips the owner's own endpoint, by identifier and by name, and any name
						// the owner may not see.
						if (Owner.Identifier.ToString().ToLower() != endPoint.Identifier.ToString().ToLower() &&
							Owner.Name.ToLower() != endPoint.Identifier.ServiceName.ToLower() // Check if Owner has permission to view
							&& GetMyChatPriviledgesForUser(endPoint.Identifier.ServiceName))      //this userName
						{
							var lChatContact = new ChatUser(endPoint, ChatUserStatus.Available);
							// AddContact ignores an identifier it already holds, so duplicate
							// services do not stack twice.
							AddContact(lChatContact);
							PopulateEmployeeDataForAContact(lChatContact);
						}
					}
				}
				OnContactListChanged(new ChatContactListChangedEventArgs(AllContacts));
			}
			catch (Exception exception)
			{
				Logger.Log( Level.ERROR, "ChatClient::LoadContactList {0} {1}", exception.Message, exception.StackTrace );
			}
		}

		/// <summary>
		/// Updates Owner and the local UI first, then publishes the status through the remote
		/// event.
		/// </summary>
		public void ChangeOwnerUserStatus(ChatUserStatus status)
		{
			var messsage = new Message();
			Owner.Status = status;
			OnUserStatusChanged(new ChatUserStatusChangedEventArgs(Owner));
			messsage.SetObject(Owner);
			FireChangeUserStatus(messsage);
		}
		
		/// <summary>
		/// Publishes the current status unchanged; MessageReceived calls it in reply to
		/// status-request messages.
		/// </summary>
		public void BroadcastMyUserStatus(  )
		{
			var messsage = new Message();
			messsage.SetObject(Owner);
			FireChangeUserStatus( messsage );
		}

		/// <summary>
		/// Returns the top entry whatever its status, unlike IsUserOnline, which hides Offline
		/// entries.
		/// </summary>
		public ChatUser FindUserInContactsByLoginName(string loginName)
		{
			Stack<ChatUser> chatUser;
			ChatUser lastChatUser = null;

			if (m_allContacts.TryGetValue(loginName.ToLower(), out chatUser) && chatUser.Any())
			{
				lastChatUser = chatUser.Peek();
			}

			return lastChatUser;
		}

		public void LogOut()
		{
			Authentication.Instance.Logout();
		}

		/// <summary>
		/// In each session, the first participant whose service name matches ignoring case takes
		/// the given identifier and listening URI.
		/// </summary>
		public void ReplaceChatUserInOpenSessions(ChatUser aChatUser)
		{
			foreach (var chatSession in m_chatSessions.Values)
			{
				foreach (var lChatUser in chatSession.ParticipantsExcludingMyself)
				{
					if (lChatUser.Identifier.ServiceName.ToLower() == aChatUser.Identifier.ServiceName.ToLower())
					{
						lChatUser.Identifier = aChatUser.Identifier;
						lChatUser.ListeningUri = aChatUser.ListeningUri;
						break;
					}
				}
			}
		}

        // Method: GetEmployeeIDForUser
        // Purpose: This method gets the employee id hashtable item using the user name for the function argument.
        public Guid GetEmployeeIDForUser(ChatUser user)
        {
            Guid employeeId = Guid.Empty;
			// Returns Guid.Empty when the map has not been built or the name is missing; the name
			// is lower-cased to match the stored keys.
			string lUserName = user.Name.ToLower();
			lock (m_employeeIDLookupSync)
			{
                if (m_hEmployeeIDLookup != null && m_hEmployeeIDLookup.ContainsKey(lUserName))
                {
                    employeeId = m_hEmployeeIDLookup[lUserName];
                }
			}
            return employeeId;
        }

		/// <summary>
		/// Compares only the part after the last backslash, upper-cased, so an ID "abc\xyz" and a
		/// user name "xyz" both give "XYZ". A value with no backslash is used whole, and the first
		/// contact that matches wins.
		/// </summary>
		private ChatContact getUserByChatUser(ChatUser aChatUser)
		{
			string chatUserId = aChatUser.ID.Split('\\').LastOrDefault().ToUpper();
			var lUser = mUserList.Select(keyvalue => keyvalue.Value).FirstOrDefault(aChatContact =>
																					{
																						string userId =
																							aChatContact.mUsername.Split(
																								'\\').LastOrDefault().ToUpper();
																						return string.Equals(userId, chatUserId);
																					}
				);
			return lUser;
		}

		/// <summary>
		/// A null user or one with no matching contact is left unchanged.
		/// </summary>
		public void PopulateEmployeeDataForAContact(ChatUser aChatUser)
		{
			if (aChatUser == null)
				return;
			var lUser = getUserByChatUser(aChatUser);
			if (lUser != null)
			{
				assignValueToChatUserAttributes(aChatUser, lUser);
			}
		}

		private static void assignValueToChatUserAttributes(ChatUser aChatUser, ChatContact aChatContact)
		{
			aChatUser.FirstName = aChatContact.mFirstname;
			aChatUser.LastName = aChatContact.mLastname;
			aChatUser.EmailAddress = aChatContact.mEmail;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Pushes the user onto the stack for its name unless an entry with the same identifier,
		/// ignoring case, is already there. Returns true only when something was added.
		/// </summary>
		private bool AddContact(ChatUser aChatUser)
		{
			var lReturnValue = false;
			Stack<ChatUser> allContacts;
			if (m_allContacts.TryGetValue(aChatUser.Name.ToLower(), out allContacts))
			{
				bool lContainsIdentifier = allContacts.ToArray().Any(anExistingChatUser => anExistingChatUser.Identifier.ToString().ToLower() == aChatUser.Identifier.ToString().ToLower());

				if (!lContainsIdentifier)
				{
					allContacts.Push(aChatUser);
					lReturnValue = true;
				}
			}
			else
			{
				allContacts = new Stack<ChatUser>();
				allContacts.Push(aChatUser);
				m_allContacts.Add(aChatUser.Name.ToLower(), allContacts);
				lReturnValue = true;
			}

			return lReturnValue;
		}

		/// <summary>
		/// Sets the "operation" parameter to a chat operation string ending in the user name and
		/// returns the access check.
		/// </summary>
		private static bool GetMyChatPriviledgesForUser(string userName)
		{
			var lPrincipal = WinForm_Applications.ClientShell.Configuration.App.GetPrincipal();
			lPrincipal.AuthorizationParameters["operation"] = "uuid://CHAT/" + userName;
			return lPrincipal.CheckAccess();
		}


		/// <summary>
		/// The handler is passed to CccObjectModel.Invoke. Only messages whose runtime type is
		/// exactly ChatMessage are handled, and the message ID is the session Guid. A status
		/// request is answered with the owner's status. A message for a known session goes to that
		/// session. An unknown ID from the same sender as an open session with the same participant
		/// count replaces that session; anything else opens a new one.
		/// </summary>
		private void MessageReceived(object sender, ReceivedEventArgs e)
		{
			CccObjectModel.Invoke(
				(MethodInvoker)(() =>
				{
					if (e.Message.GetType() == typeof(ChatMessage))
					{
						var lChatMessage = (ChatMessage)e.Message;

						if (lChatMessage.IsStatusRequestMessage)
						{
							BroadcastMyUserStatus();
						}
						else
						{
							if (!m_chatSessions.ContainsKey(new Guid(lChatMessage.ID)))
							{                                
								bool newSessionStartForTheUser = false;
								foreach (var chatSession in m_chatSessions.Values)
								{
									if ((chatSession.OriginatingChatMessage.From.Identifier != null && lChatMessage.From.Identifier != null) &&
										chatSession.OriginatingChatMessage.From.Identifier.ServiceName.ToLower() ==
										lChatMessage.From.Identifier.ServiceName.ToLower() &&
										chatSession.ParticipantsExcludingMyself.Count == lChatMessage.Participants.Count)
									{
										newSessionStartForTheUser = true;

										OnSessionModified(new ChatSessionModifiedEventArgs(chatSession));
										RemoveChatSession( chatSession.SessionID );
										
										var lNewChatSession = new ChatSession(lChatMessage);
										// No SessionRequested is raised for the replacement;
										// ReplaceSessionWith passes the new session to the old
										// object instead.
										AddChatSession(lNewChatSession, true, false);
										chatSession.ReplaceSessionWith(lNewChatSession);

										break;
									}
								}

								if( newSessionStartForTheUser )
								{
									// The replacement was just added under this message's ID, so
									// the lookup succeeds.
									m_chatSessions[new Guid(lChatMessage.ID)].ReceiveMessage(lChatMessage);
								}
								else
								{
									CreateSession(lChatMessage);
								}
							}
							else
							{
								m_chatSessions[new Guid(lChatMessage.ID)].ReceiveMessage(lChatMessage);
							}
						}

						// Runs for status requests too: an unknown sender name triggers a reload
						// of the contact list in the background.
						if( !m_allContacts.ContainsKey( lChatMessage.From.Identifier.ServiceName.ToLower() ) )
						{
							var loadAllContactsDelegate = new LoadAllContactsDelegate(LoadContactList);
							loadAllContactsDelegate.BeginInvoke( null, null );	
						}
					}
				})
            );
		}

		/// <summary>
		/// Publishes asynchronously, and the callback only closes the wait handle. Nothing is sent
		/// when the event was never created, and exceptions are swallowed.
		/// </summary>
		private void FireChangeUserStatus(Message aMessage)
		{
			try
			{
				var lAsyncCallback = new AsyncCallback(result => result.AsyncWaitHandle.Close());

				if (m_userStatusChangedRemoteEvent != null)
				{
					m_userStatusChangedRemoteEvent.FireAsync(aMessage, lAsyncCallback, null);
				}
			}
			catch (Exception) { }
		}

		#region RemoteEvent private properties, methods

		/// <summary>
		/// Set in HookEvents only when chat is enabled and the client is registered for remote
		/// messages.
		/// </summary>
		private RemoteEvent m_userStatusChangedRemoteEvent = null;
		private RemoteEvent m_userLoggedInRemoteEvent = null;
		private RemoteEvent m_userLoggedOutRemoteEvent = null;

		#endregion

		private void AddChatSession(ChatSession aChatSession, bool wasSessionRequestedLocally)
		{
			AddChatSession(aChatSession, wasSessionRequestedLocally, true);
		}

		/// <summary>
		/// Handlers are attached before the add. Dictionary.Add throws on a duplicate SessionID,
		/// and in that case no SessionRequested is raised.
		/// </summary>
		private void AddChatSession(ChatSession aChatSession, bool wasSessionRequestedLocally, bool fireSessionRequestedEvent)
		{
			aChatSession.Closed += SessionClosed;
			aChatSession.AddChatUsersRequested += aChatSession_AddChatUsersRequested;
			m_chatSessions.Add(aChatSession.SessionID, aChatSession);

			if (fireSessionRequestedEvent)
			{
				var e = new ChatSessionRequestedEventArgs(aChatSession, wasSessionRequestedLocally);
				OnSessionRequested(e);
			}
		}

		/// <summary>
		/// The indexer throws KeyNotFoundException for an ID not in the dictionary.
		/// </summary>
		private void RemoveChatSession( Guid aSessionID )
		{
			m_chatSessions[aSessionID].Closed -= SessionClosed;
			m_chatSessions[aSessionID].AddChatUsersRequested -= aChatSession_AddChatUsersRequested;
			m_chatSessions.Remove( aSessionID);
		}

		/// <summary>
		/// Signature of ChatSession.SendMessage, used to call it asynchronously.
		/// </summary>
		private delegate bool SendMessageDelegate(ChatMessage aChatMessage);

		#endregion
		
		/// <summary>
		/// Shared by Instance, UpdateContactList and LoadContactList.
		/// </summary>
		private static readonly object syncObject = new object();
		private static volatile ChatClient instance;		

		#region Helper Classes

		/// <summary>
		/// Passed as the work-item state to loadCccData, which calls CompletedStep once after the
		/// reload.
		/// </summary>
		private class AsyncDownloadProgress
		{
			private int m_iDownloadStepsLeft;

			public AsyncDownloadProgress(int iDownloadSteps)
			{
				m_iDownloadStepsLeft = iDownloadSteps;
			}

			public void CompletedStep()
			{
				m_iDownloadStepsLeft--;
			}
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Closes the client, then disposes the idle timer.
		/// </summary>
		void IDisposable.Dispose()
		{
			Close();
			checkIdleTimer.Dispose();
		}
		
		#endregion

		#region IChatService implementations

		/// <summary>
		/// This method initializes the configuration data and calls the helper methods to populate the configuration data.
		///  We will also register to the ConfigurationDataChanged event here.
		/// </summary>
		public void InitializeConfigurationData()
		{
			try
			{
				lock (m_dataAccessorSync)
				{
					mCccData = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();
					mUserList = WinForm_Applications.ClientShell.Configuration.App.ChatStateUpdater.GetUsers();
					populateEmployeeIDLookup();
				}

				// If anything above throws, the catch removes this handler before rethrowing, so a
				// failed initialization does not leave it attached.
				WinForm_Applications.ClientShell.Configuration.App.Configuration.ConfigurationDataChanged += m_configService_ConfigurationDataChanged;
			}
			catch
			{
				WinForm_Applications.ClientShell.Configuration.App.Configuration.ConfigurationDataChanged -= m_configService_ConfigurationDataChanged;

				throw;
			}
		}
		
		#endregion

		#region Private Methods

		/// <summary>
		/// Hooks messaging only when the identity has chat enabled. The three remote events are
		/// created and subscribed only when the client is registered for remote messages, and each
		/// is subscribed before its handler is attached.
		/// </summary>
		private void HookEvents()
		{
			if (WinForm_Applications.ClientShell.Configuration.App.GetIdentity().IsChatEnabled)
			{
				MessagingService.MessageReceived += MessageReceived;

				if (Authentication.Instance.IsRegisteredForRemoteMessages)
				{
					m_userStatusChangedRemoteEvent = new RemoteEvent("http://www.jaltaren.com/events/userstatuschanged.evt");
					m_userStatusChangedRemoteEvent.Subscribe();
					m_userStatusChangedRemoteEvent.EventReceived += m_userStatusChangedRemoteEvent_EventReceived;

					m_userLoggedInRemoteEvent = new RemoteEvent("http://www.jaltaren.com/events/userloggedin.evt");
					m_userLoggedInRemoteEvent.Subscribe();
					m_userLoggedInRemoteEvent.EventReceived += m_userLoggedInRemoteEvent_EventReceived;

					m_userLoggedOutRemoteEvent = new RemoteEvent("http://www.jaltaren.com/events/userloggedout.evt");
					m_userLoggedOutRemoteEvent.Subscribe();
					m_userLoggedOutRemoteEvent.EventReceived += m_userLoggedOutRemoteEvent_EventReceived;
				}
			}
		}

		/// <summary>
		/// Checks the same two conditions again at the time of the call, and unsubscribes each
		/// remote event only if it is still subscribed.
		/// </summary>
		private void UnHookEvents()
		{
			if (WinForm_Applications.ClientShell.Configuration.App.GetIdentity().IsChatEnabled)
			{
				MessagingService.MessageReceived -= MessageReceived;

				if (Authentication.Instance.IsRegisteredForRemoteMessages)
				{
					if (m_userStatusChangedRemoteEvent.IsSubscribed)
					{
						m_userStatusChangedRemoteEvent.UnSubscribe();
					}
					m_userStatusChangedRemoteEvent.EventReceived -= m_userStatusChangedRemoteEvent_EventReceived;

					if (m_userLoggedInRemoteEvent.IsSubscribed)
					{
						m_userLoggedInRemoteEvent.UnSubscribe();
					}
					m_userLoggedInRemoteEvent.EventReceived -= m_userLoggedInRemoteEvent_EventReceived;

					if (m_userLoggedOutRemoteEvent.IsSubscribed)
					{
						m_userLoggedOutRemoteEvent.UnSubscribe();
					}
					m_userLoggedOutRemoteEvent.EventReceived -= m_userLoggedOutRemoteEvent_EventReceived;
				}
			}
		}
		#endregion

		// user idle time

		//Struct declarations.
		[StructLayout(LayoutKind.Sequential)]
		struct LASTINPUTINFO
		{
			/// <summary>
			/// Must hold the structure size before the call; GetIdleTime sets it with
			/// Marshal.SizeOf.
			/// </summary>
			public UInt32 cbSize;
            /// <summary>
            /// Tick count, in milliseconds, of the last input event.
            /// </summary>
            public UInt32 dwTime;
		}

		/// <summary>
		/// Milliseconds since the last input. Unsigned subtraction stays correct when the tick
		/// count wraps: a tick count of 1000 after the wrap and a dwTime of 4294966296 give 2000.
		/// </summary>
		private static uint GetIdleTime()
		{
			LASTINPUTINFO lastInPut = new LASTINPUTINFO();
			lastInPut.cbSize = (uint)Marshal.SizeOf(lastInPut);

			//Get the last input time using unmanaged code.
			GetLastInputInfo(ref lastInPut);

			return ((uint)Environment.TickCount - lastInPut.dwTime);
		}

		/// <summary>
		/// More than 300000 ms (five minutes) without input switches an Available owner to Idle
		/// once and remembers the old status. The first tick after input resumes restores it, so
		/// the switch back can take up to 30 seconds. A status other than Available is never
		/// changed to Idle.
		/// </summary>
		private void checkIdleTimer_Elapsed(Object sender, System.Timers.ElapsedEventArgs e)
		{
			if (GetIdleTime() > 300000)
			{
				if (!m_isIdle && Owner.Status == ChatUserStatus.Available)
				{
					m_ownerStatusBeforeGoingIdle = Owner.Status;
					this.ChangeOwnerUserStatus(ChatUserStatus.Idle);
					m_isIdle = true;
				}
			}
			else if (m_isIdle)
			{
				this.ChangeOwnerUserStatus(m_ownerStatusBeforeGoingIdle);
				m_isIdle = false;
			}
		}
	}
}
