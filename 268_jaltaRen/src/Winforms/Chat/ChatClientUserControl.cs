/*
 * Shows the local user's chat status as an icon, a text label and a drop-down arrow, and turns the
 * user's menu picks into UserStatusChanged and SendMessageRequested events. A left click on the
 * status area starts a timer, and the status menu opens when the timer fires. A double click on
 * the icon, label or arrow stops that timer, so only the double click is passed on. A right click
 * opens the main menu, which holds a send-message item and the status submenu. The control also
 * registers with the system tray provider and builds a separate tray menu whose items reuse the
 * same click handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat;

namespace jaltaRen.WinForms.Chat
{
    using jaltaRen.WinForms.Chat.Properties;
    public partial class ChatClientUserControl : UserControl, IDisposable
    {
        /// <summary>
        /// Delays the single-click action so that a following double click can cancel it. It is
        /// started by ShowStatusContextMenu and stopped by its own tick, by a double click, or when
        /// the control is disposed.
        /// </summary>
        private readonly Timer mClickTimer;

        public ChatClientUserControl()
        {
            InitializeComponent();
            try
            {
                // Shows the status menu once during construction. Any exception it throws is
                // swallowed, so the constructor still creates the timer, hooks events and applies
                // resources.
                contextMenuStripMyStatus.Show(this, new Point(20, 20));
            }
            catch (Exception)
            {
                //Nothing
            }
            // The interval is twice the system double-click time. For example, 500 ms gives 1000
            // ms, so a second click of a double click arrives well before the menu would open.
            mClickTimer = new Timer
                {
                    Interval = SystemInformation.DoubleClickTime*2
                };
            mClickTimer.Tick += clickTimer_Tick;
            // Stopping and disposing the timer when the control is disposed means no tick can open
            // the menu afterwards.
            Disposed += (s, args) =>
                {
                    mClickTimer.Stop();
                    mClickTimer.Dispose();
                };
            // Registration with the tray provider happens once per control instance.
            HookEvents();
            // Runs after InitializeComponent, so values found in the resource file replace the
            // designer's defaults.
            InitializeResources();
        }

        /// <summary>
        /// Gates ShowStatusContextMenu. While it is false, clicks open no menu and start no timer.
        /// It is exposed as EnableStatusChanges.
        /// </summary>
        private bool mShowStatusMenu;
        /// <summary>
        /// Backs ExtendedStateVisible. It is also read when the tray menu is built, where it
        /// decides whether the Busy, Do Not Disturb and hidden extra items are added.
        /// </summary>
        private bool mShowExtendedStates;

        /// <summary>
        /// Raised with a ChatUser built from the current identity's endpoint and the picked status,
        /// whether the pick came from the control's menu or from the tray menu.
        /// </summary>
        public event EventHandler<ChatUserStatusChangedEventArgs> UserStatusChanged;

        public event EventHandler<ChatSendMessageRequestedEventArgs> SendMessageRequested;
        #region Public Properties 
        [Browsable(false)]
        public string StatusDescription
        {
            get
            {
                return lblMyStatusDescription.Text;

            }
            set
            {
                lblMyStatusDescription.Text =
                    value;
            }
        }
        [Browsable(false)]
        public ChatUserStatus StatusIconIndex
        {
            set
            {
                // This property is write-only. The status is mapped to an image index by
                // FormChatClient.GetImageIndex and also stored in ChatUserStatus, which is the
                // only place that property is set.
                lblMyStatusIcon.ImageIndex = FormChatClient.GetImageIndex(value);
                ChatUserStatus = value;
            }

        }

        /// <summary>
        /// Gets the chat user status.
        /// </summary>
        /// <value>The chat user status.</value>
        [Browsable(false)]
        public ChatUserStatus ChatUserStatus { get; private set; }
        [Browsable(false)]
        public bool EnableStatusChanges
        {
            get
            {
                return mShowStatusMenu;
            }
            set
            {
                mShowStatusMenu = value;
            }
        }
        [Browsable(false)]
        public bool ExtendedStateVisible
        {
            get
            {
                return mShowExtendedStates;
            }
            set
            {
                // Only Busy and Do Not Disturb are toggled here. The Be right back item keeps the
                // hidden state set by the designer.
                mShowExtendedStates = value;
                contextMenuItemMyStatusBusy.Visible = value;
                contextMenuItemMyStatusDND.Visible = value;

            }
        }
        #endregion

        #region Public Methods 
        #endregion 


        #region Private Methods 
        /// <summary>
        /// Explicit interface version; it stops this timer and then runs the normal control
        /// disposal, which also stops the timer through the Disposed event.
        /// </summary>
        void IDisposable.Dispose()
        {
            mClickTimer.Stop();
            mClickTimer.Dispose();
            Dispose();
        }

        private void HookEvents()
        {
            // Passes CreateSystemTrayChatMenuItem as a callback, so the tray provider can call it
            // to get the chat section of its context menu.
            ContextFunctionalityProvider.GetInstance().RegisterForShowSystemTrayContextMenuEvent(CreateSystemTrayChatMenuItem);
        }

        #region System tray events 

        private void clickTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first, so the menu opens once per click rather than on every
            // interval.
            mClickTimer.Stop();
            contextMenuStripMyStatus.Show(this,new Point(20,20));
        }
        /// <summary>
        /// Builds a new menu on every call instead of reusing the control's own menus. When chat is
        /// disabled, the strip is empty but is still wrapped and tagged eChatCommands, so the
        /// result is never null here.
        /// </summary>
        private ShowContextMenuEventReturnData? CreateSystemTrayChatMenuItem(object sender, SystemTrayEventArgs e)
        {
            var contextMenuStripContacts = new ContextMenuStrip
            {
                ForeColor = Color.Black
            };
            ShowContextMenuEventReturnData? returnData;
            var chatClientInstance = ChatClient.Instance;
            if (chatClientInstance.ChatEnabled)
            {
                var menuItemMyStatus = new ToolStripMenuItem();
                // Item texts come from this control's resource file, using the same keys as the
                // designer's items, so tray labels match the control's menu labels.
                var resources = new ComponentResourceManager(typeof(ChatClientUserControl));
                var contextMenuStripMyStatus = new ContextMenuStrip
                {
                    Name = "contextMenuStripMyStatus",
                    OwnerItem = menuItemMyStatus,
                    Text = resources.GetString("menuItemMyStatus.Text")
                };
                var statusOnlineMenuItem = new ToolStripMenuItem
                {
                    Name = "mnuItemOnline",
                    Text = resources.GetString("contextMenuItemMyStatusOnline.Text"),
                    Image = Resources.onlinestatus
                };
                // The tray items share the control's click handlers, so picking a status here
                // raises UserStatusChanged from this control.
                statusOnlineMenuItem.Click += contextMenuItemMyStatusOnline_Click;
                var statusAwayMenuItem = new ToolStripMenuItem
                {
                    Name = "mnuItemAway",
                    Text = resources.GetString("contextMenuItemMyStatusAway.Text"),
                    Image = Resources.awaystatus
                };
                statusAwayMenuItem.Click += contextMenuItemMyStatusAway_Click;

                contextMenuStripMyStatus.Items.AddRange(new ToolStripItem[] {
                                                                                statusOnlineMenuItem,
                                                                                statusAwayMenuItem
                                                                            });
                // Read when the menu is built, so a later change to ExtendedStateVisible affects
                // only tray menus built afterwards.
                if (ExtendedStateVisible)
                {
                    var statusBusyMenuItem = new ToolStripMenuItem
                    {
                        Name = "mnuItemBusy",
                        Text = resources.GetString("contextMenuItemMyStatusBusy.Text"),
                        Image = Resources.busystatus
                    };
                    statusBusyMenuItem.Click += contextMenuItemMyStatusBusy_Click;
                    var statusDoNotDisturbMenuItem = new ToolStripMenuItem
                    {
                        Name = "mnuItemDND",
                        Text = resources.GetString("contextMenuItemMyStatusDND.Text"),
                        Image = Resources.dndstatus
                    };
                    statusDoNotDisturbMenuItem.Click += contextMenuItemMyStatusDND_Click;
                    var statusBRBMenuItem = new ToolStripMenuItem
                    {
                        Name = "mnuItemBRB",
                        Text = resources.GetString("contextMenuItemMyStatusBRB.Text"),
                        Image = Resources.awaystatus,
                        Visible = false
                    };
                    statusBRBMenuItem.Click += contextMenuItemMyStatusBRB_Click;
                    var statusOfflineMenuItem = new ToolStripMenuItem
                    {
                        Name = "mnuItemOffline",
                        Text = resources.GetString("contextMenuItemMyStatusOffline.Text"),
                        Image = Resources.offlinestatus,
                        Visible = false
                    };
                    // Be right back and Offline are added hidden. With extended states on, the
                    // tray therefore offers four statuses: Online, Away, Busy and Do Not Disturb.
                    contextMenuStripMyStatus.Items.AddRange(new ToolStripItem[]
                                                        {
                                                            statusBusyMenuItem,
                                                            statusDoNotDisturbMenuItem,
                                                            statusBRBMenuItem,
                                                            statusOfflineMenuItem
                                                        });
                }
                menuItemMyStatus.DropDown = contextMenuStripMyStatus;
                menuItemMyStatus.Name = "menuItemMyStatus";
                menuItemMyStatus.Text = resources.GetString("menuItemMyStatus.Text");

                var menuItemSendMessage = new ToolStripMenuItem
                {
                    Name = "menuItemSendMessage",
                    Text = resources.GetString("menuItemSendMessage.Text")
                };
                menuItemSendMessage.Click += menuItemSendMessage_Click;
                // The tray puts My status before Send message, which is the reverse of the
                // control's right-click menu.
                contextMenuStripContacts.Items.AddRange(new ToolStripItem[]
                                                    {
                                                            menuItemMyStatus,
                                                            menuItemSendMessage,                                                            
                                                    });
                contextMenuStripContacts.ImageScalingSize = new Size(20, 20);
                contextMenuStripContacts.Name = "contextMenuStripMyStatus";
            }
            returnData =
                    new ShowContextMenuEventReturnData(contextMenuStripContacts,
                                                       MenuTypeOrder.eChatCommands);
            return returnData;
        }

        private void ShowStatusContextMenu(object sender,
                                           MouseEventArgs e)
        {
            if (mShowStatusMenu)
            {
                // A right click opens the main menu at the click point, relative to whichever
                // control raised the event. Any other button starts the delay timer instead.
                if (e.Button == MouseButtons.Right)
                {
                    contextMenuStripMain.Show((Control)sender,
                                                  e.Location);
                }
                else
                {
                    mClickTimer.Start();
                }
            }
        }

        private void UserDoubledClicked(object sender,
                                        MouseEventArgs e)
        {
            // Cancelling the pending single click means a double click raises only the control's
            // MouseDoubleClick. Only the icon, label and arrow are wired to this handler; the
            // panel and the control itself are not.
            mClickTimer.Stop();
            OnMouseDoubleClick(e);
        }


        #endregion 

        private void OnUserStatusChanged(ChatUserStatusChangedEventArgs e)
        {
            // Copying the delegate to a local means an unsubscribe between the null check and the
            // call cannot lead to a null invocation.
            var handler = UserStatusChanged;
            if (handler != null)
            {
                handler(this,e);
            }
        }
        #region Statuses 
        private void StatusChanged(ChatUserStatus status)
        {
            // The user is always the local identity from App.GetIdentity, cast to Identity. The
            // icon and description are not updated here; they change only through
            // StatusDescription and StatusIconIndex.
            var user = new ChatUser(((Identity)WinForm_Applications.ClientShell.Configuration.App.GetIdentity()).EndPoint, status);
            var e = new ChatUserStatusChangedEventArgs(user);
            OnUserStatusChanged(e);
        }


        private void contextMenuItemMyStatusOnline_Click(object sender,
                                                         EventArgs e)
        {
            StatusChanged(ChatUserStatus.Online);
        }

        private void contextMenuItemMyStatusAway_Click(object sender,
                                                       EventArgs e)
        {
            StatusChanged(ChatUserStatus.Away);
        }

        private void contextMenuItemMyStatusBusy_Click(object sender,
                                                       EventArgs e)
        {
            StatusChanged(ChatUserStatus.Busy);
        }

        private void contextMenuItemMyStatusDND_Click(object sender,
                                                      EventArgs e)
        {
            StatusChanged(ChatUserStatus.DoNotDisturb);
        }

        private void contextMenuItemMyStatusBRB_Click(object sender,
                                                      EventArgs e)
        {
            StatusChanged(ChatUserStatus.BeRightBack);
        }
        #endregion

        private void menuItemSendMessage_Click(object sender, EventArgs e)
        {
            // Reached from both the right-click menu and the tray menu, with arguments built by a
            // parameterless constructor.
            OnSendMessageRequested(new ChatSendMessageRequestedEventArgs());
        }

        //This is to be called by the ChatClientUserControl when user requests
        //to send message
        private void OnSendMessageRequested(ChatSendMessageRequestedEventArgs e)
        {
            // Uses the same local-copy pattern as OnUserStatusChanged.
            var handler = SendMessageRequested;
            if(handler != null)
            {
                handler(this,e);
            }
        }


        #region Resources 
        void InitializeResources()
        {
            // Applies resource values where present, overriding what InitializeComponent set.
            // Images are assigned separately from the strongly typed Resources class.
            var resources = new ComponentResourceManager(typeof(ChatClientUserControl));
            //
            // tableLayoutPanelStatus
            // 
            resources.ApplyResources(tableLayoutPanelStatus, "tableLayoutPanelStatus");
            //
            // lblMyStatusIcon
            // 

            resources.ApplyResources(lblMyStatusIcon, "lblMyStatusIcon");
            // 
            // picDownArrow
            // 
            resources.ApplyResources(picDownArrow, "picDownArrow");
            picDownArrow.Image = Resources.splitterdownarrow;
            // 
            // lblMyStatusDescription
            // 
            resources.ApplyResources(lblMyStatusDescription, "lblMyStatusDescription");
            // 
            // contextMenuStripMyStatus
            // 

            resources.ApplyResources(contextMenuStripMyStatus, "contextMenuStripMyStatus");

            contextMenuItemMyStatusOnline.Image = Resources.onlinestatus;
            resources.ApplyResources(contextMenuItemMyStatusOnline, "contextMenuItemMyStatusOnline");
            // 
            // contextMenuItemMyStatusAway
            // 
            contextMenuItemMyStatusAway.Image = Resources.awaystatus;
            resources.ApplyResources(contextMenuItemMyStatusAway, "contextMenuItemMyStatusAway");
            // 
            // menuItemMyStatus
            // 
            resources.ApplyResources(menuItemMyStatus, "menuItemMyStatus");
            // 
            // menuItemSendMessage
            // 
            resources.ApplyResources(menuItemSendMessage, "menuItemSendMessage");
            // 
            // contextMenuItemMyStatusBusy
            // 
            contextMenuItemMyStatusBusy.Image = Resources.busystatus;
            resources.ApplyResources(contextMenuItemMyStatusBusy, "contextMenuItemMyStatusBusy");
            // 
            // contextMenuItemMyStatusDND
            // 
            contextMenuItemMyStatusDND.Image = Resources.dndstatus;
            resources.ApplyResources(contextMenuItemMyStatusDND, "contextMenuItemMyStatusDND");
            // 
            // contextMenuItemMyStatusBRB
            // 
            contextMenuItemMyStatusBRB.Image = Resources.awaystatus;
            // Be right back reuses the away image, both here and in the tray menu.
            resources.ApplyResources(contextMenuItemMyStatusBRB, "contextMenuItemMyStatusBRB");
            // 
            // ChatClientUserControl
            // 
            resources.ApplyResources(this, "$this");
        }
        #endregion
        #endregion
    }
}
