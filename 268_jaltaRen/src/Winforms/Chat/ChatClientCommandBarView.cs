/*
 * Hosts the chat status control in a command bar and wires it either to the Lync client control or
 * to the built-in chat held in ChatState. Initialize picks the mode: InitializeLyncChat when a
 * Lync process is running and the UseCccChatOnly setting is off, otherwise InitializeElderixChat.
 * If that leaves no client control but a Lync client is installed, a 5-second timer polls for the
 * process and calls InitializeLyncChat once it appears. Lync presence text is mapped to
 * ChatUserStatus icons by SetLyncPresence, while built-in status flows from ChatState into the
 * control. Device double-clicks and context menus resolve a ChatUser through a permission check
 * and open a session. CloseView stops the timer and detaches handlers, and Dispose releases the
 * timer and client.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;

using Microsoft.ApplicationBlocks.UIProcess;

using jaltaRen.Extensions.PluginFramework;
using jaltaRen.Lookup;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat;
using jaltaRen.UC.ClientCtrl;
using jaltaRen.ApplicationBlockExtensions.UIProcess;

namespace jaltaRen.WinForms.Chat
{
    public class ChatClientCommandBarView : WindowsFormControlView
    {

        #region Private Members & Properties

        /// <summary>
        /// Set true only in LyncClientConnectedEventHandler and copied into ChatState. The
        /// control's double-click uses it to choose between starting a Lync instant message and
        /// showing the built-in chat form.
        /// </summary>
        bool IsUsingLCSChat = false;

        /// <summary>
        /// Taken from the application configuration in InitializeLyncChat and null in built-in
        /// mode; SetLyncPresence sets it back to null on "Invalid". The timer decision in
        /// Initialize and the null checks in double-click, UnRegisterEvents and Dispose all read
        /// it.
        /// </summary>
        UCClientCtrl clientctrl = null;
        /// <summary>
        /// Created only by Initialize. A System.Timers.Timer raises Elapsed on a thread-pool
        /// thread, not on the UI thread.
        /// </summary>
        System.Timers.Timer CheckForLyncProsessTimer;
        
        private ChatClientUserControl chatClientUserControl;

        /// <summary>
        /// Casts the base Controller with "as", so it is null when the controller is another type,
        /// and ChatState and every call through it would then throw.
        /// </summary>
        private ChatController ChatController
        {
            get
            {
                return Controller as ChatController;
            }
        }

        private ChatState ChatState
        {
            get
            {
                return this.ChatController.ChatState;
            }
        }


        #endregion
        #region Constructors
        public ChatClientCommandBarView()
            : base()
        {
            InitializeComponent();
            mCanRunHidden = true;
            
        }
        #endregion // constructors

        #region Private Methods

        /// <summary>
        /// Builds the child control with status changes enabled, extended state hidden and "Online"
        /// as its first description; ApplyResources then fills layout values from this type's
        /// resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChatClientCommandBarView));
            this.chatClientUserControl = new jaltaRen.WinForms.Chat.ChatClientUserControl();
            this.SuspendLayout();
            // 
            // chatClientUserControl
            // 
            resources.ApplyResources(this.chatClientUserControl, "chatClientUserControl");
            this.chatClientUserControl.BackColor = System.Drawing.Color.Transparent;
            this.chatClientUserControl.EnableStatusChanges = true;
            this.chatClientUserControl.ExtendedStateVisible = false;
            this.chatClientUserControl.Name = "chatClientUserControl";
            this.chatClientUserControl.StatusDescription = "Online";
            // 
            // ChatClientCommandBarView
            // 
            this.BackColor = System.Drawing.Color.Transparent;

            this.Controls.Add(this.chatClientUserControl);
            this.Name = "ChatClientCommandBarView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        
        /// <summary>
        /// Example: with a Lync process running and UseCccChatOnly false, InitializeLyncChat sets
        /// clientctrl, so the second check fails and no timer starts. With Lync installed but not
        /// running, the built-in chat starts and the timer is armed.
        /// </summary>
        public override void Initialize(TaskArgumentsHolder args, ViewSettings settings)
        {
            base.Initialize(args, settings);

            if(UCClientCtrl.GetLyncProcess() != null && !WinForm_Applications.ClientShell.Properties.Settings.Default.UseCccChatOnly)
            {
                InitializeLyncChat();
            }
            else
            {
                InitializeElderixChat();
            }

            if(clientctrl == null && UCClientCtrl.IsLyncClientInstalled() && !WinForm_Applications.ClientShell.Properties.Settings.Default.UseCccChatOnly)
            {
                // Fires every 5000 ms until a Lync process is found.
                CheckForLyncProsessTimer = new System.Timers.Timer(5000);
                CheckForLyncProsessTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnCheckForLyncProcessTimer);
                CheckForLyncProsessTimer.Start();
            }

         
        }

        /// <summary>
        /// Delegate used to re-run InitializeLyncChat through Invoke with no arguments.
        /// </summary>
        public delegate void delegateSetupLync();
        private void InitializeLyncChat()
        {
            // When reached from the timer's pool thread, it re-runs itself synchronously on this
            // control's thread and returns, so all wiring below happens on the UI thread.
            if (InvokeRequired)
            {
                Invoke((delegateSetupLync)InitializeLyncChat,new object[]{});
                return;
            }

            // Detaches the built-in status handler, so ChatState status changes no longer
            // overwrite the icon that Lync presence sets.
            this.ChatState.UserStatusChanged -= new EventHandler<ChatUserStatusChangedEventArgs>(CccChatUserStatusChangedHandler);
           
            clientctrl = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.UCclientcontrol;

            // The built-in chat may already have added these handlers, so they are removed first
            // and each handler is added only once.
            this.chatClientUserControl.UserStatusChanged -= new EventHandler<ChatUserStatusChangedEventArgs>(CccUserStatusChangedHandler);
            this.chatClientUserControl.UserStatusChanged += new EventHandler<ChatUserStatusChangedEventArgs>(CccUserStatusChangedHandler);
            // The extended state is shown only in Lync mode; InitializeElderixChat hides it.
            this.chatClientUserControl.ExtendedStateVisible = true;
            this.chatClientUserControl.MouseDoubleClick -= new MouseEventHandler(OnDoubleClickDeviceEvent);
            this.chatClientUserControl.MouseDoubleClick += new MouseEventHandler(OnDoubleClickDeviceEvent);
            ContextFunctionalityProvider.GetInstance().RegisterForDeviceDoubleClickEvent(new
                DoubleClickEventHandler(OnDoubleClickDeviceEvent));

            // Both subscriptions are made before clientctrl.Initialize is called, so any event
            // raised while it runs reaches these handlers.
            clientctrl.ClientConnected += LyncClientConnectedEventHandler;

            clientctrl.PresenceChangedEventHandler += LyncPresenceChangedHandler; 

            clientctrl.Initialize();

            // Shows the owner's status from ChatState until the first Lync presence event replaces
            // it.
            this.chatClientUserControl.StatusDescription = this.ChatState.GetLocalizedChatUserStatus(ChatState.ChatClientOwner.Status);
        }

        void LyncClientDisconnectedEventHandler(object sender, EventArgs e)
        {
          
        }


        /// <summary>
        /// SetLyncPresence("Online") sets the Available icon, enables the control and fills the
        /// localized description before ChatState is initialized. Each subscription added here is
        /// removed again in UnRegisterEvents.
        /// </summary>
        private void InitializeElderixChat()
        {
            SetLyncPresence("Online");
            this.chatClientUserControl.ExtendedStateVisible = false;

            this.ChatState.InitializeState();
            this.ChatState.SessionRequested += new EventHandler<ChatSessionRequestedEventArgs>(CccChatSessionRequested);
            this.ChatState.ContactListChanged += new EventHandler<ChatContactListChangedEventArgs>(CccContactListChangedHandler);
            this.ChatState.UserStatusChanged += new EventHandler<ChatUserStatusChangedEventArgs>(CccChatUserStatusChangedHandler);
            this.ChatState.AddChatUsersRequested += new EventHandler<AddChatUsersRequestEventArgs>(CccAddChatUsersRequested);

            this.chatClientUserControl.UserStatusChanged += new EventHandler<ChatUserStatusChangedEventArgs>(CccUserStatusChangedHandler);
            this.chatClientUserControl.SendMessageRequested += new EventHandler<ChatSendMessageRequestedEventArgs>(CccSendMessageRequested);
            this.chatClientUserControl.MouseDoubleClick += new MouseEventHandler(OnDoubleClickDeviceEvent);

            // Lets device context menus offer a send-message entry; see
            // sendMessageFromContextMenu.
            ContextFunctionalityProvider.GetInstance().RegisterForShowDeviceContextMenuEvent(new ShowDeviceContextMenuEventHandler(sendMessageFromContextMenu));

            ContextFunctionalityProvider.GetInstance().RegisterForDeviceDoubleClickEvent(new
                DoubleClickEventHandler(OnDoubleClickDeviceEvent));   
        }

        void OnCheckForLyncProcessTimer(object sender, System.Timers.ElapsedEventArgs e)
        {
           // Runs on a pool thread. The timer is stopped before switching so that later ticks do
           // not run InitializeLyncChat again.
           if(UCClientCtrl.GetLyncProcess() != null)
           {
               CheckForLyncProsessTimer.Stop();
               InitializeLyncChat();
           }
        }

        void LyncClientConnectedEventHandler(object sender, EventArgs args)
        {
            // Lync mode is recorded both here and in ChatState before InitializeForLync runs, then
            // the IM state provider is asked to refresh.
            IsUsingLCSChat = true;

            this.ChatState.IsUsingLCSChat = IsUsingLCSChat;
            this.ChatState.InitializeForLync();

            
            jaltaRen.Application.Data.RealTime.Statistics.IMStateProvider.Instance.RaiseRefresh();
        }

        public delegate void delegateLyncPresenceChangedHandler(object sender, PresenceEventArgs e);
        void LyncPresenceChangedHandler(object sender, PresenceEventArgs e)
        {
            // Presence events can arrive on any thread. This marshals to the main form's thread,
            // not this control's, before touching the control.
            if (WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm.InvokeRequired)
            {
                WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm.Invoke(new delegateLyncPresenceChangedHandler(LyncPresenceChangedHandler), new object[] { sender, e });
                return;
            }

              SetLyncPresence(e.presence);
        }

        /// <summary>
        /// The control is re-enabled first, and only "Offline" disables it. Example: "In a call"
        /// gives Busy, "Initializing..." gives Away, and any string not listed falls to the
        /// default, Away.
        /// </summary>
        private void SetLyncPresence(string presence)
        {
            chatClientUserControl.Enabled = true;
            switch (presence)
            {
                case "Online":
                case "Available":
                    chatClientUserControl.StatusIconIndex = ChatUserStatus.Available;
                    break;
                case "Busy":
                case "In a call":
                    chatClientUserControl.StatusIconIndex = ChatUserStatus.Busy;
                    break;
                case "Do not disturb":
                    chatClientUserControl.StatusIconIndex = ChatUserStatus.DoNotDisturb;
                    break;
                case "Initializing...":
                case "Away":
                case "Be right back":
                case "Off work":
                case "Inactive":
                    chatClientUserControl.StatusIconIndex = ChatUserStatus.Away;
                    break;
                case "Offline":
                    chatClientUserControl.StatusIconIndex = ChatUserStatus.Offline;
                    chatClientUserControl.Enabled = false;
                    break;
                // "Invalid" unsubscribes from the shared Lync client, then drops the
                // reference. Double-click then does nothing in Lync mode, and UnRegisterEvents
                // and Dispose skip this client.
                case "Invalid":
                    chatClientUserControl.StatusIconIndex = ChatUserStatus.Offline;
                    if (clientctrl != null)
                    {
                        clientctrl.ClientConnected -= LyncClientConnectedEventHandler;
                        clientctrl.PresenceChangedEventHandler -= LyncPresenceChangedHandler;
                    }
                    clientctrl = null;
                    
                    break;
                case "Unknown":
                    chatClientUserControl.StatusIconIndex = ChatUserStatus.Unknown;
                    break;
                default:
                    chatClientUserControl.StatusIconIndex = ChatUserStatus.Away;
                    break;
            }

            // The description is localized from the control's ChatUserStatus property, not from
            // the raw presence string.
            chatClientUserControl.StatusDescription = this.ChatState.GetLocalizedChatUserStatus(this.chatClientUserControl.ChatUserStatus);
        }

        #region CCCChat Event Handlers
        /// <summary>
        /// Copies the owner's status, its localized description and whether status changes are
        /// allowed from ChatState into the control, marshalling to the UI thread first. Any
        /// exception, including one from Invoke, is caught and ignored.
        /// </summary>
        private void CccChatUserStatusChangedHandler(object sender, ChatUserStatusChangedEventArgs e)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new ChatClientCommandBarView.UserStatusChangedDelegate(CccChatUserStatusChangedHandler), new object[] { sender, e });
                }
                else
                {
                    this.chatClientUserControl.StatusIconIndex = this.ChatState.ChatClientOwner.Status;
                    this.chatClientUserControl.StatusDescription = this.ChatState.GetLocalizedChatUserStatus(this.ChatState.ChatClientOwner.Status);
                    this.chatClientUserControl.EnableStatusChanges = this.ChatState.ChatEnabled();
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Attached in both modes. A status picked in the control goes to ChatState, not to the
        /// Lync client.
        /// </summary>
        private void CccUserStatusChangedHandler(object sender, ChatUserStatusChangedEventArgs e)
        {
            this.ChatState.ChangeMyUserStatus(e.User.Status);
        }

        private void CccContactListChangedHandler(object sender, ChatContactListChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ContactListChangedDelegate(CccContactListChangedHandler), new object[] { sender, e });
            }
        }

        /// <summary>
        /// Opens the session form on the UI thread, passing through whether the session was
        /// requested locally.
        /// </summary>
        private void CccChatSessionRequested(object sender, ChatSessionRequestedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SessionRequestedDelegate(CccChatSessionRequested), new object[] { sender, e });
            }
            else
            {
                this.ChatController.SpawnChatSessionForm(e.ChatSession, e.SessionRequestedLocally);
                
            }
        }

        /// <summary>
        /// Opens the contacts form on the UI thread with the full request arguments.
        /// </summary>
        private void CccAddChatUsersRequested(object sender, AddChatUsersRequestEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AddChatUsersRequestedDelegate(CccAddChatUsersRequested), new object[] { sender, e });   
            }
            else
            {
                this.ChatController.SpawnChatContactsForm(e);
            }
        }

        private void CccSendMessageRequested(object sender, ChatSendMessageRequestedEventArgs e)
        {
            this.ChatController.ShowChatClientForm();
        }

        /// <summary>
        /// Delegate types matching the handlers' signatures, used by Invoke to call the same
        /// handler again on the UI thread.
        /// </summary>
        private delegate void ContactListChangedDelegate(object sender, ChatContactListChangedEventArgs e);
        private delegate void SessionRequestedDelegate(object sender, ChatSessionRequestedEventArgs e);
        private delegate void UserStatusChangedDelegate(object sender, ChatUserStatusChangedEventArgs e);
        private delegate void AddChatUsersRequestedDelegate(object sender, AddChatUsersRequestEventArgs e);
        #endregion

        /// <summary>
        /// Returns true only when tryGetChatUser resolved a user, meaning the permission check
        /// passed and the device type matched; a session is then created for that user.
        /// </summary>
        private bool OnDoubleClickDeviceEvent(object sender, DeviceTypes deviceType, Guid deviceID, string extension, MouseButtons buttons)
        {
            bool handled = false;
            ChatUser user = tryGetChatUser(deviceType, deviceID);
            if (user != null)
            {
                ChatState.CreateSession(user);
                handled = true;
            }
            

            return handled;
        }


        private void OnDoubleClickDeviceEvent(object sender, MouseEventArgs e)
        {
            try
            {
                // In Lync mode, an instant message with an empty target is started only while the
                // client is still held, so after "Invalid" a double-click does nothing. In
                // built-in mode the chat form is shown. Exceptions are caught and ignored.
                if (this.IsUsingLCSChat)
                {
                    if (clientctrl != null)
                    {
                        UCClientCtrl.StartInstantMessage(string.Empty);

                    }
                }
                else
                {
                    ChatController.ShowChatClientForm();
                }
            }
            catch(Exception)
            {
                
            }
        }



        /// <summary>
        /// Returns null when there is no principal, access is denied or the device type is not
        /// handled. Agents resolve by agent id and employees by employee id. Supervisor devices
        /// resolve by employee id only while ChatState._lyncClient is set.
        /// </summary>
        private ChatUser tryGetChatUser(DeviceTypes deviceType, Guid deviceId)
        {
            ChatUser user = null;


            // check for permissions
            bool hasPerms = false;
            ExtendedPrincipal principal = WinForm_Applications.ClientShell.Configuration.App.GetPrincipal();
            if(principal != null)
            {
                ArrayList scopeList = new ArrayList() { "Chat" };
                ArrayList operationList = new ArrayList();
                // Writes into the principal's AuthorizationParameters, replacing any earlier scope
                // and operation before CheckAccess reads them. The scope is "Chat" and the
                // operation list is empty.
                principal.AuthorizationParameters["scope"] = scopeList;
                principal.AuthorizationParameters["operation"] = operationList;
                hasPerms = principal.CheckAccess();

            }

            if(hasPerms)
            {
                switch (deviceType)
                {
                    case DeviceTypes.Agent:
                        user = this.ChatState.GetChatUserFromAgent(deviceId);

                        break;
                    case DeviceTypes.Employee:
                        user = this.ChatState.GetChatUserFromEmployee(deviceId);
                        break;
                    case DeviceTypes.SupervisorDevice:
                        if (this.ChatState._lyncClient != null)
                        {
                            user = this.ChatState.GetChatUserFromEmployee(deviceId);
                        }
                        break;
                    default:
                        break;
                }
            }

            return user;
        }

        /// <summary>
        /// Removes the subscriptions made by both init paths. Delegates compare equal by target and
        /// method, so a new instance removes the original. Lync client handlers are removed only
        /// while clientctrl is still held.
        /// </summary>
        private void UnRegisterEvents()
        {
            this.ChatState.SessionRequested -= new EventHandler<ChatSessionRequestedEventArgs>(CccChatSessionRequested);
            this.ChatState.AddChatUsersRequested -= new EventHandler<AddChatUsersRequestEventArgs>(CccAddChatUsersRequested);
            this.ChatState.ContactListChanged -= new EventHandler<ChatContactListChangedEventArgs>(CccContactListChangedHandler);
            this.ChatState.UserStatusChanged -= new EventHandler<ChatUserStatusChangedEventArgs>(CccChatUserStatusChangedHandler);

            this.chatClientUserControl.UserStatusChanged -= new EventHandler<ChatUserStatusChangedEventArgs>(CccUserStatusChangedHandler);
            this.chatClientUserControl.MouseDoubleClick -= new MouseEventHandler(OnDoubleClickDeviceEvent);
            this.chatClientUserControl.SendMessageRequested -= new EventHandler<ChatSendMessageRequestedEventArgs>(CccSendMessageRequested);

            // The context-menu registration made in InitializeElderixChat is removed here as well.
            ContextFunctionalityProvider.GetInstance().UnregisterForShowDeviceContextMenuEvent(new ShowDeviceContextMenuEventHandler(sendMessageFromContextMenu));
            ContextFunctionalityProvider.GetInstance().UnregisterForDeviceDoubleClickEvent(new
                DoubleClickEventHandler(OnDoubleClickDeviceEvent));

            if (clientctrl != null)
            {
                clientctrl.ClientConnected -= LyncClientConnectedEventHandler;

                clientctrl.PresenceChangedEventHandler -= LyncPresenceChangedHandler;
            }
      
        }

        /// <summary>
        /// Returns null when no chat user resolves, so no menu is contributed. Otherwise it returns
        /// a one-item menu, ordered under eChatCommands, whose click opens a session with the
        /// captured user.
        /// </summary>
        public ShowContextMenuEventReturnData? sendMessageFromContextMenu(object sender,
            DeviceTypes deviceType,
            Guid deviceId,
            String extension,
            sbyte deviceState)
        {

            ShowContextMenuEventReturnData? returnData = null;
            ChatUser chatUserToSendMessageTo = tryGetChatUser(deviceType, deviceId);
            if (chatUserToSendMessageTo != null)
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add(Properties.Resources.SendMessage, null, (obj,e)=>{
                    ChatState.CreateSession(chatUserToSendMessageTo);
                });

                returnData = new ShowContextMenuEventReturnData(menu, MenuTypeOrder.eChatCommands);
            }
            return returnData;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// This releases the polling timer and the Lync client, then calls base.Dispose so the base
        /// class and child controls are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // CloseView only stops the timer; it is disposed here.
            if(CheckForLyncProsessTimer != null)
            {
                CheckForLyncProsessTimer.Stop();
                CheckForLyncProsessTimer.Dispose();
            }
            if(clientctrl != null)
            {
                clientctrl.Dispose();
            }
            base.Dispose(disposing);
        }
        
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Background is painted only when the parent has both nonzero height and width; a
            // parent collapsed to zero height skips it. The single "&" evaluates both comparisons.
            if (this.Parent.Height != 0 & this.Parent.Width != 0) {
              base.OnPaintBackground(e);
            }               
                      
        }
        #endregion


        #region ICloseView Members

        public void CloseView()
        {
            // The timer is stopped before handlers are removed, so a late tick cannot re-wire Lync
            // chat after UnRegisterEvents. It is not disposed here; Dispose does that.
            if (CheckForLyncProsessTimer != null)
            {
                CheckForLyncProsessTimer.Stop();
            }
            UnRegisterEvents();
        }
        #endregion
    }
}
