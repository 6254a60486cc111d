/*
 * A contact-list window for a chat client that runs on one of two backends, chosen by
 * ChatState.IsUsingLCSChat: the Lync client exposed through m_chatState, or the ChatClient
 * singleton. Initialize subscribes to the chosen backend's contact-list and status events, and
 * Load starts the first contact fetch. Handlers marshal onto the UI thread with Invoke and then,
 * under a static lock, rebuild or patch the Labels in expandoAllContacts, each Label carrying its
 * ChatUser in Tag. Clicks select a contact and fill lblDetails, while double-clicks and menu items
 * open sessions through ChatState.CreateSession. A user close only hides the form, and FormClosed
 * unhooks the handlers that Initialize attached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat;
using XPExplorerBar;

namespace jaltaRen.WinForms.Chat
{
    using jaltaRen.WinForms.Chat.Properties;

   /// <summary>
   /// The main contact-list form, shown over a ChatState that supplies the backend choice, contact
   /// counts and session creation.
   /// </summary>
   public class FormChatClient : Form
    {
       /// <summary>
       /// These delegate types let each handler re-enter itself through Control.Invoke when it is
       /// called off the UI thread, so all control updates happen on the thread that owns the form.
       /// </summary>
       private delegate void ContactListChangedDelegate(object sender, ChatContactListChangedEventArgs e);
       private delegate void PopulateContactListDelegate(List<ChatUser> chatUsers);
       private delegate void AddNewContactDelegate(Label aLabel);
       private delegate void UserStatusChangedDelegate(object sender, ChatUserStatusChangedEventArgs e);
       /// <summary>
       /// This lock is static, so every instance of this form shares it. It serializes status
       /// updates and contact-list population. Monitor locks are re-entrant on the same thread, so
       /// a UI-thread handler that runs during a DoEvents inside the lock is not blocked by it.
       /// </summary>
       private static readonly object syncObject = new object();

       //detail pane param
       private Color m_highlightColour;
       /// <summary>
       /// Holds the position in expandoAllContacts.Items of the highlighted label.
       /// PopulateContactList treats -1 as no selection and also checks the upper bound, while the
       /// status handlers compare it against IndexOf to decide whether to refresh lblDetails.
       /// </summary>
       private int m_indexOfCurrentlySelectedContactItem;

       //context menu
       private Label m_currentlyClickedContactItem;

       //const
       private const int constContactLabelRightMarginValue = 25;
       
       /// <summary>
       /// True when the details pane (Panel2) is hidden. It picks both the splitter distance and
       /// which arrow image is painted on the splitter.
       /// </summary>
       private Boolean m_detailPanelCollapsed;

       /// <summary>
       /// Created in Initialize and cleared in FormClosed.
       /// </summary>
       private Dictionary<string, int> m_contactGroupsOnlineCount;
       
       /// <summary>
       /// Started by a single left click on a contact and stopped by a double-click or by its own
       /// first tick.
       /// </summary>
       private System.Windows.Forms.Timer m_clickTimer;

       /// <summary>
       /// Decides which backend every branch in this form talks to, and creates chat sessions for
       /// the selected users.
       /// </summary>
       private readonly ChatState m_chatState;
       public ChatState ChatState { get { return m_chatState; } }

       #region Constructor

       /// <summary>
       /// InitializeComponent must run before Initialize, because Initialize themes the designer
       /// controls and hooks events on them.
       /// </summary>
       public FormChatClient(ChatState state)
       {
           m_chatState = state;
           InitializeComponent();
           Initialize();
       }
       #endregion
       #region Events
            #region ContextMenu
       /// <summary>
       /// Removes the group the menu was opened on. Nothing happens when the menu was opened on the
       /// hosting TaskPane itself, since that is not a group.
       /// </summary>
       private void removeGroupToolStripMenuItem_Click(object sender, EventArgs e)
       {
           var menuItem = (ToolStripMenuItem)sender;
           var sourceControl = ((ContextMenuStrip)menuItem.Owner).SourceControl;
           if (sourceControl.GetType() != typeof(TaskPane))
           {
               var expand = sourceControl as Expando;
               taskPaneContactGroups.Expandos.Remove(expand);
           }

       }

       /// <summary>
       /// Adds a group only when the menu was opened on the TaskPane background. The number comes
       /// from the current count plus one, so with one existing group the new one is named with "
       /// 2". It moves to the top, gets the same group menu so it can later be removed, and starts
       /// collapsed.
       /// </summary>
       private void addGroupToolStripMenuItem_Click(object sender, EventArgs e)
       {
           var menuItem = (ToolStripMenuItem)sender;
           var sourceControl = ((ContextMenuStrip)menuItem.Owner).SourceControl;
           // Adding the item when event is triggered from Hosting Task pane
           if (sourceControl.GetType() == typeof(TaskPane))
           {
               var expand = new Expando
                   {
                       Text = Resources.NewContactGroup + " " + (taskPaneContactGroups.Expandos.Count + 1),
                       Animate = true,
                   };

               taskPaneContactGroups.Expandos.Add(expand);
               taskPaneContactGroups.Expandos.MoveToTop(expand);
               expand.ContextMenuStrip = contextMenuContactGroup;
               expand.Collapse();
           }
       }
            #endregion
            #region MouseEvents

       /// <summary>
       /// A right click on the All Contacts header opens the group menu at the click point,
       /// relative to the header control.
       /// </summary>
       private void expandoAllContacts_MouseClick(object sender, MouseEventArgs e)
       {
           //Right Button shows context menu
           if (e.Button == MouseButtons.Right)
           {
               contextMenuContactGroup.Show((Control)sender, e.Location);
           }
       }

       /// <summary>
       /// Both status menu items route through ChangeMyStatus, which updates the panel and the
       /// backend together.
       /// </summary>
       private void contextMenuItemMyStatusOnline_Click(object sender, EventArgs e)
       {
            ChangeMyStatus(ChatUserStatus.Online);
       }
       private void contextMenuItemMyStatusAway_Click(object sender, EventArgs e)
       {
           ChangeMyStatus(ChatUserStatus.Away);
       }

       /// <summary>
       /// Clicking the splitter toggles the details pane. Collapsing moves the splitter to the full
       /// height so Panel2 gets no room. Expanding leaves 108 pixels; for example, a height of 400
       /// gives a distance of 292.
       /// </summary>
       private void splitContainer_MouseClick(object sender, MouseEventArgs e)
       {
           splitContainerContacts.BackColor = taskPaneContactGroups.GradientEndColor;
           if (m_detailPanelCollapsed)
           {
               splitContainerContacts.SplitterDistance = splitContainerContacts.Height - 108;
               m_detailPanelCollapsed = false;
           }
           else
           {
               splitContainerContacts.SplitterDistance = splitContainerContacts.Height;
               m_detailPanelCollapsed = true;
           }
       }
       /// <summary>
       /// Highlights the splitter while the pointer is over it. MouseLeave and a click restore the
       /// gradient end colour.
       /// </summary>
       private void splitContainerContacts_MouseEnter(object sender, EventArgs e)
       {
           splitContainerContacts.BackColor = m_highlightColour;
       }
       private void splitContainerContacts_MouseLeave(object sender, EventArgs e)
       {
           splitContainerContacts.BackColor = taskPaneContactGroups.GradientEndColor;
       }
       /// <summary>
       /// Draws the grip arrow centred horizontally at the top of the splitter rectangle. For
       /// example, a splitter at X 0 and width 200 with a 16-pixel arrow draws at x 92. The up
       /// arrow shows while the pane is collapsed.
       /// </summary>
       private void splitContainerContacts_Paint(object sender, PaintEventArgs e)
       {
           Image imageArrow = m_detailPanelCollapsed ? Resources.splitteruparrow : Resources.splitterdownarrow;
           Point splitterPoint = new Point(splitContainerContacts.SplitterRectangle.X + splitContainerContacts.SplitterRectangle.Width / 2 - imageArrow.Width / 2, splitContainerContacts.SplitterRectangle.Top);
           Rectangle gripRectangle = new Rectangle(splitterPoint, new Size(imageArrow.Width, imageArrow.Height));
           e.Graphics.DrawImage(imageArrow, gripRectangle);
       }
       /// <summary>
       /// Re-applies the collapsed or 108-pixel rule after every resize so the details pane keeps
       /// its size. Minimized windows are skipped because their small Height could make Height
       /// minus 108 an invalid SplitterDistance.
       /// </summary>
       private void splitContainerContacts_Resize(object sender, EventArgs e)
       {
           if (WindowState != FormWindowState.Minimized)
           {
               if (m_detailPanelCollapsed) splitContainerContacts.SplitterDistance = splitContainerContacts.Height;
               else splitContainerContacts.SplitterDistance = splitContainerContacts.Height - 108;
           }
       }
       #endregion

       /// <summary>
       /// Runs only for non-user closes, because FormClosing cancels user closes. Unhooking stops
       /// backend events from reaching a closed form.
       /// </summary>
       private void FormChatClient_FormClosed(object sender, FormClosedEventArgs e)
       {
           m_contactGroupsOnlineCount.Clear();
           UnHookEvents();
       }


       private void FormChatClient_Activated(object sender, EventArgs e)
       {
       }
            #region Win Chat Client
            #region Private
            
            #region ChatClient Events
       /// <summary>
       /// Maps a status to an index in imageListStatus, whose keys are 0 offline, 1 online, 2 away,
       /// 3 unknown, 4 busy and 5 do-not-disturb. Any status not listed, such as Unknown or the
       /// Local server states, falls to 3.
       /// </summary>
       public static int GetImageIndex(ChatUserStatus status)
       {
           switch (status)
           {
               case ChatUserStatus.Online:
               case ChatUserStatus.Idle:
                   return 1;
               case ChatUserStatus.Away:
               case ChatUserStatus.BeRightBack:
               case ChatUserStatus.OutToLunch:
               case ChatUserStatus.OutOfOffice:
                   return 2;
               case ChatUserStatus.Busy:
               case ChatUserStatus.OnThePhone:
               case ChatUserStatus.InAMeeting:
               case ChatUserStatus.InAConference:
                   return 4;
               case ChatUserStatus.DoNotDisturb:
                   return 5;
               case ChatUserStatus.Offline:
               case ChatUserStatus.Invisible:
                   return 0;

               default:
                   return 3;
           }
       }

       /// <summary>
       /// Callback for Chat Client User Status Changed Event
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void ChatClient_UserStatusChanged(object sender, ChatUserStatusChangedEventArgs e)
       {
            // Invoke is synchronous, so the thread that raised the event waits until the UI thread
            // has finished this update.
            if (InvokeRequired)
           {
                this.Invoke(new UserStatusChangedDelegate(ChatClient_UserStatusChanged), new object[] { sender, e });
               return;
           }
           lock (syncObject)
           {
               // In Lync mode every status event is treated as the user's own status. Otherwise it
               // is the user's own only when the EndPoint identifier matches the application
               // identity's identifier, compared case-insensitively.
               if (m_chatState.IsUsingLCSChat || ((EndPoint)e.User).Identifier.ToString().ToLower() == ((Identity)WinForm_Applications.ClientShell.Configuration.App.GetIdentity()).EndPoint.Identifier.ToString().ToLower())
               {
                   chatClientStatusPanel.StatusDescription = getLocalizedStatusDescription(e.User.Status);
                   chatClientStatusPanel.StatusIconIndex = e.User.Status;
               }
               else
               {
                   // For another user, the first label whose ChatUser ID matches, ignoring case,
                   // gets new text, icon and Tag. The details pane is refreshed only when that
                   // label is the selected one. If no label matches, only the header count
                   // changes.
                   foreach (Label item in expandoAllContacts.Items)
                   {
                       var chatUser = (ChatUser)item.Tag;
                       if (chatUser.ID.ToLower() == e.User.ID.ToLower())
                       {
                           item.Text = FormatContactDisplayName(e.User.FirstName + " " + e.User.LastName, e.User.Status);
                           item.ImageIndex = GetImageIndex(e.User.Status);
                           item.Tag = e.User;
                           if (expandoAllContacts.Items.IndexOf(item) == m_indexOfCurrentlySelectedContactItem)
                               lblDetails.Text = e.User.UserDetails();
                           break;
                       }
                   }
               }
               // The header reads as "All Contacts (online/total)", for example (3/10). The online
               // figure comes from ChatState, and the total is the number of labels.
               expandoAllContacts.Text = string.Format("{0} ({1}/{2})", Resources.AllContacts, m_chatState.NumberOfContactsOnline, expandoAllContacts.Items.Count);
           }
       }

       /// <summary>
       /// Callback for Chat Client Contact List Changed Event
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void ChatClient_ContactListChanged(object sender, ChatContactListChangedEventArgs e)
       {
           // After marshalling, the population is started with delegate BeginInvoke on a pool
           // thread. PopulateContactList then Invokes straight back onto the UI thread, and the
           // callback only closes the async wait handle.
           if (InvokeRequired)
           {
                this.Invoke(new ContactListChangedDelegate(ChatClient_ContactListChanged), new object[] { sender, e });
               return;
           }
           AsyncCallback populateContactListCallBack = (ar) =>
           {
                ar.AsyncWaitHandle.Close();
           };
            PopulateContactListDelegate populateContactListDelegate = new PopulateContactListDelegate(PopulateContactList);
           populateContactListDelegate.BeginInvoke(e.ChatUsers, populateContactListCallBack, null);
       }
       #endregion

            #region FormUI Events

       /// <summary>
       /// Keeps every contact label 25 pixels narrower than the group, which is the same margin
       /// used when labels are created.
       /// </summary>
       private void expandoAllContacts_Resize(object sender, EventArgs e)
       {
           foreach (Label item in expandoAllContacts.Items)
           {
               item.Width = expandoAllContacts.Width - constContactLabelRightMarginValue;
           }
       }

       /// <summary>
       /// Collects the ChatUser from every label, skipping null tags and users whose status is
       /// Offline, and opens one session with all of them.
       /// </summary>
       private void sendBroadcastMessageToolStripMenuItem_Click(object sender, EventArgs e)
       {
           var userCollection = expandoAllContacts.Items.Cast<Label>().Select(aContactLabel => aContactLabel.Tag as ChatUser).Where(aChatUser => aChatUser != null && aChatUser.Status != ChatUserStatus.Offline).ToList();
            m_chatState.CreateSession(userCollection);
       }

       private void menuItemConnectClose_Click(object sender, EventArgs e)
       {
           Close();
       }
       
       /// <summary>
       /// Updates the status panel first and then pushes the status to the backend. For Lync, the
       /// enum value is cast directly to CommunicatorStatus, so the two enums are used as if their
       /// numeric values line up.
       /// </summary>
       private void ChangeMyStatus(ChatUserStatus status)
       {
           chatClientStatusPanel.StatusIconIndex = status;
           chatClientStatusPanel.StatusDescription = getLocalizedStatusDescription(status);
           if (m_chatState.IsUsingLCSChat) m_chatState._lyncClient.MyStatus = (jaltaRen.Interop.OfficeCommunicator.CommunicatorStatus)status;
            else ChatClient.Instance.ChangeOwnerUserStatus(status);
       }
            #endregion

            #region Utility Methods

       /// <summary>
       /// Left-pads the name so the text clears the status icon that the label draws at its left
       /// edge. The loop grows the padding one space at a time until its measured width reaches the
       /// icon width plus 10. A 16-pixel icon needs 26 pixels, which is 7 spaces if each space
       /// measures 4 pixels. If that width is never reached, iconWidth minus 1 spaces remain. Five
       /// spaces then separate the name from the localized status.
       /// </summary>
       private string FormatContactDisplayName(string aName, ChatUserStatus status)
       {
           var iconWidth = imageListStatus.ImageSize.Width + 10; //10 is a margin
           var extraspace = string.Empty;
           for (int i = 1; i < iconWidth; i++)
           {
               extraspace = new string(' ', i);
               if (TextRenderer.MeasureText(extraspace, Font).Width >= iconWidth)
                   break;
           }
           string aSeparator = new string(' ', 5);
           return extraspace + aName + aSeparator + ChatState.GetLocalizedChatUserStatus(status);
       }

       /// <summary>
       /// Populates Groups and Contacts in PopupChatClient
       /// </summary>
       /// <param name="chatUsers"></param>
       private void PopulateContactList(List<ChatUser> chatUsers)
       {
           // When this runs on the pool thread started by ChatClient_ContactListChanged, Invoke
           // blocks that thread until the UI thread finishes the whole fill.
           if (InvokeRequired)
           {
               Invoke(new PopulateContactListDelegate(PopulateContactList), new object[] { chatUsers });
               return;
           }
           try
           {
               // The close box and wait cursor are restored in finally even when the fill throws.
               // Any exception is swallowed, so a partial list can remain.
               lock (syncObject)
               {
                   UseWaitCursor = true;
                   ControlBox = false;
                   // Removes the highlight from the previously selected label before new labels
                   // arrive. The stored index itself is left unchanged.
                   if (m_indexOfCurrentlySelectedContactItem != -1 && m_indexOfCurrentlySelectedContactItem < expandoAllContacts.Items.Count)
                   {
                       var aitem = expandoAllContacts.Items[m_indexOfCurrentlySelectedContactItem] as Label;
                       if (aitem != null) aitem.BackColor = Color.Transparent;
                   }
                   // DoEvents keeps the window painting during a long fill. It also lets other
                   // handlers, such as clicks and status events, run in the middle of this loop on
                   // the same thread.
                   System.Windows.Forms.Application.DoEvents();
                   foreach (var chatUser in chatUsers)
                   {
                       // AutoSize is off, so the fixed width plus AutoEllipsis truncates long
                       // names instead of widening the group.
                       var label = new Label()
                       {
                           ImageAlign = ContentAlignment.MiddleLeft,
                           TextAlign = ContentAlignment.MiddleLeft,
                           AutoSize = false,
                           AutoEllipsis = true,
                           Width = expandoAllContacts.Width - constContactLabelRightMarginValue,
                           ImageList = imageListStatus,
                           Text = FormatContactDisplayName(chatUser.FirstName + " " + chatUser.LastName, chatUser.Status)
                       };
                       // On the ChatClient backend, employee data is filled into the ChatUser here
                       // so that the tooltip and details built below include it.
                       if (!m_chatState.IsUsingLCSChat)
                       {
                            ChatClient.Instance.PopulateEmployeeDataForAContact(chatUser);
                       }
                       label.Tag = chatUser;
                       // These handlers are attached to every new label. If AddNewContact finds an
                       // existing row for the same ID, it keeps the old label and this one is
                       // never added.
                       label.MouseClick += ContactItemMouseClicked;
                       label.MouseDoubleClick += ContactItemMouseDoubleClicked;
                       label.MouseHover += ContactItemMouseHover;
                       label.ImageIndex = GetImageIndex(chatUser.Status);
                       toolTips.SetToolTip(label, chatUser.UserDetails());
                       AddNewContact(label);
                       System.Windows.Forms.Application.DoEvents();
                   }
                   // Once all users are merged, the header count is refreshed and the details pane
                   // shows its default message because no contact detail is current.
                   expandoAllContacts.Text = string.Format("{0} ({1}/{2})", Resources.AllContacts, m_chatState.NumberOfContactsOnline, expandoAllContacts.Items.Count);
                   lblDetails.Text = Resources.DefaultContactDetailsMessage;
                   System.Windows.Forms.Application.DoEvents();
               }
           }
           catch (Exception) { }
           finally
           {
               ControlBox = true;
               UseWaitCursor = false;
           }
       }

       /// <summary>
       /// Merges one label into the list by ChatUser ID, ignoring case. A match updates the
       /// existing row in place. Otherwise the label is inserted at the user's position in
       /// ChatClient.Instance.AllContacts, or appended.
       /// </summary>
       private void AddNewContact(Label aNewContact)
       {

           if (InvokeRequired)
           {
               Invoke(new AddNewContactDelegate(AddNewContact), new object[] { aNewContact });
               return;
           }
           bool isInsertedBefore = false;
           var item = (ChatUser)aNewContact.Tag; 
           var tempList = new List<Label>();
           // The loop iterates over a snapshot so the items can be cleared and rebuilt afterwards.
           // tempList collects the rows seen so far, so when no match is found it holds every
           // existing row in order.
           foreach (Label row in expandoAllContacts.Items.Cast<Label>().ToList())
           {
               tempList.Add(row);
               var label = (ChatUser)row.Tag; 
               if (label.ID.ToLower() == item.ID.ToLower())
               {
                   row.Text = FormatContactDisplayName(item.FirstName + " " + item.LastName, item.Status);
                   row.ImageIndex = GetImageIndex(item.Status);
                   row.Tag = aNewContact.Tag;
                   if (expandoAllContacts.Items.IndexOf(row) == m_indexOfCurrentlySelectedContactItem)
                   { lblDetails.Text = item.UserDetails(); }
                   isInsertedBefore = true;
                   break;
               }
               System.Windows.Forms.Application.DoEvents();
           }

           // Example: the rows are A and C, and B sits at index 1 in AllContacts, so tempList
           // becomes A, B, C. The group is emptied and refilled in that order with every
           // background reset to transparent. An index of -1, or one at or past the row count,
           // appends instead.
           if (!isInsertedBefore)
           {
               var newItemIndex = ChatClient.Instance.AllContacts.IndexOf(aNewContact.Tag as ChatUser);
               if (newItemIndex != -1 && newItemIndex < expandoAllContacts.Items.Count)
               {
                   tempList.Insert(newItemIndex, aNewContact);
                   expandoAllContacts.BeginUpdate();
                   expandoAllContacts.Items.Clear();
                   expandoAllContacts.EndUpdate();
                   System.Windows.Forms.Application.DoEvents();
                   foreach (var lbl in tempList)
                   {
                       lbl.BackColor = Color.Transparent;
                       expandoAllContacts.Items.Add(lbl);
                       System.Windows.Forms.Application.DoEvents();
                   }
               }
               else expandoAllContacts.Items.Add(aNewContact);
           }
       }

       #region Expando events

       private static void ContactItemMouseHover(object sender, EventArgs e)
       {
       }

       /// <summary>
       /// Stops the pending single-click timer, hides the tooltip and opens a session with just
       /// this contact. Failures are shown to the user in a message box rather than propagated.
       /// </summary>
       private void ContactItemMouseDoubleClicked(object sender, MouseEventArgs e)
       {
           try
           {
               UseWaitCursor = true;
               m_clickTimer.Stop();
               var aLabel = (Label)sender;
               toolTips.Hide(aLabel);
               var userCollection = new List<ChatUser> { (ChatUser)aLabel.Tag };
                m_chatState.CreateSession(userCollection);
           }
           catch (Exception ex) { MessageBox.Show(this, ex.Message); }
           finally
           {
               UseWaitCursor = false;
           }
       }

       /// <summary>
       /// Selecting a label that is not already highlighted clears the previously indexed label,
       /// highlights this one, shows its details and records its position. A right click then opens
       /// the contact menu at the click point, while a left click starts the click timer.
       /// </summary>
       private void ContactItemMouseClicked(object sender, MouseEventArgs e)
       {
           m_currentlyClickedContactItem = sender as Label;

           if ((m_currentlyClickedContactItem != null) && (m_currentlyClickedContactItem.BackColor != m_highlightColour))
           {

               var drItem = expandoAllContacts.Items[m_indexOfCurrentlySelectedContactItem] as Label;
               if (drItem != null) drItem.BackColor = Color.Transparent;
               m_currentlyClickedContactItem.BackColor = m_highlightColour;
               lblDetails.Text = ((ChatUser)m_currentlyClickedContactItem.Tag).UserDetails();
               m_indexOfCurrentlySelectedContactItem = expandoAllContacts.Items.IndexOf(m_currentlyClickedContactItem);
           }

           if (e.Button == MouseButtons.Right)
               contextMenuStripContactItem.Show(m_currentlyClickedContactItem, e.Location);
           else
               m_clickTimer.Start();
       }

       /// <summary>
       /// The timer has no other effect in this form; the tick only stops it.
       /// </summary>
       private void clickTimer_Tick(object sender, EventArgs e)
       {
           m_clickTimer.Stop();

       }
       #endregion

            #region Initialization

       /// <summary>
       /// With visual styles on, a custom theme loaded from greenorange.dll in the startup folder
       /// supplies the gradient colours copied to the other panels. Otherwise the classic theme is
       /// used with fixed light and dark blues. The status panel is then filled from whichever
       /// backend is active, and events are hooked last.
       /// </summary>
       private void Initialize()
       {
           Icon = Resources.chatIcon;
           m_contactGroupsOnlineCount = new Dictionary<string, int>();
           // An alpha of 155 out of 255 keeps the highlight partly see-through over the group
           // background.
           m_highlightColour = Color.FromArgb(155, Color.GreenYellow);

           if (System.Windows.Forms.Application.RenderWithVisualStyles)
           {
               taskPaneContactGroups.UseCustomTheme(System.Windows.Forms.Application.StartupPath + "\\greenorange.dll");
               statusStrip.BackColor = taskPaneContactGroups.GradientEndColor;
               panelMyStatus.GradientStartColor = taskPaneContactGroups.GradientStartColor;
               panelMyStatus.GradientEndColor = taskPaneContactGroups.GradientEndColor;
               panelFooter.GradientStartColor = taskPaneContactGroups.GradientEndColor;
               panelFooter.GradientEndColor = taskPaneContactGroups.GradientStartColor;
               menuStripChatClient.BackColor = taskPaneContactGroups.GradientStartColor;
               splitContainerContacts.BackColor = taskPaneContactGroups.GradientEndColor;
           }
           else
           {
               taskPaneContactGroups.UseClassicTheme();
               var lightColor = Color.FromArgb(221, 235, 247);
               var darkColor = Color.FromArgb(197, 221, 241);
               taskPaneContactGroups.BackColor = lightColor;
               taskPaneContactGroups.ExpandoDropIndicatorColor = Color.FromArgb(255, 0, 0);
               taskPaneContactGroups.CustomSettings.GradientStartColor = lightColor;
               taskPaneContactGroups.CustomSettings.GradientEndColor = darkColor;
               statusStrip.BackColor = darkColor;
               panelMyStatus.GradientStartColor = lightColor;
               panelMyStatus.GradientEndColor = darkColor;
               panelFooter.GradientStartColor = lightColor;
               panelFooter.GradientEndColor = darkColor;
               menuStripChatClient.BackColor = lightColor;
               splitContainerContacts.BackColor = darkColor;
           }
           m_detailPanelCollapsed = false;

           if (m_chatState.IsUsingLCSChat)
           {
               chatClientStatusPanel.StatusUserName = m_chatState._lyncClient.MyDisplayName;
               chatClientStatusPanel.StatusIconIndex = (ChatUserStatus)m_chatState._lyncClient.MyStatus;
               chatClientStatusPanel.StatusDescription = getLocalizedStatusDescription((ChatUserStatus)m_chatState._lyncClient.MyStatus);
           }
           else
           {
                chatClientStatusPanel.StatusUserName = ChatClient.Instance.Owner.FirstName + @" " + ChatClient.Instance.Owner.LastName;
                chatClientStatusPanel.StatusIconIndex = ChatClient.Instance.Owner.Status;
                chatClientStatusPanel.StatusDescription = getLocalizedStatusDescription(ChatClient.Instance.Owner.Status);
           }

           // The extended state area of the status panel is shown only on the Lync backend.
           chatClientStatusPanel.ExtendedStateVisible = m_chatState.IsUsingLCSChat;
           // For example, a 500 ms system double-click time gives a 1000 ms interval.
           m_clickTimer = new System.Windows.Forms.Timer()
           {
               Interval = SystemInformation.DoubleClickTime * 2
           };
           HookEvents();

       }

       /// <summary>
       /// Neither branch loads the list inside Load (one is queued with BeginInvoke, the other runs
       /// on a pool thread), so the window can show first.
       /// </summary>
       private void InitializeContactList()
       {
            if (m_chatState.IsUsingLCSChat)
            {
                // In Lync mode the current ChatState.AllContacts is wrapped as if it were a
                // list-changed event, so the first fill uses the same path as live updates.
                this.BeginInvoke(new EventHandler<ChatContactListChangedEventArgs>(ChatClient_ContactListChanged), new object[] { this, new ChatContactListChangedEventArgs(m_chatState.AllContacts) });
            }
            else
            {
                // Loaded on a pool thread: LoadContactList takes the lock under which ChatClient
                // raises events that this form's handlers Invoke onto the UI thread.
                m_chatState.LoadAllContactsAsync();
            }

       }

       #endregion

            #region UnHookEvents
       /// <summary>
       /// Subscribes to whichever source IsUsingLCSChat selects at the time of the call.
       /// UnHookEvents checks the same flag, so the flag must not change in between or the handlers
       /// stay on the other source.
       /// </summary>
       private void HookEvents()
       {
            if (m_chatState.IsUsingLCSChat)
            {
                m_chatState.ContactListChanged += ChatClient_ContactListChanged;
                m_chatState.UserStatusChanged += ChatClient_UserStatusChanged;
            }
            else 
            {
                ChatClient.Instance.ContactListChanged += ChatClient_ContactListChanged;
                ChatClient.Instance.UserStatusChanged += ChatClient_UserStatusChanged;
            }
           m_clickTimer.Tick += clickTimer_Tick;

       }

       /// <summary>
       /// Mirrors HookEvents exactly, removing each handler it added, including the timer tick.
       /// </summary>
       private void UnHookEvents()
       {
            if (m_chatState.IsUsingLCSChat)
            {
                m_chatState.ContactListChanged -= ChatClient_ContactListChanged;
                m_chatState.UserStatusChanged -= ChatClient_UserStatusChanged;
            }
            else 
            {
                ChatClient.Instance.ContactListChanged -= ChatClient_ContactListChanged;
                ChatClient.Instance.UserStatusChanged -= ChatClient_UserStatusChanged;
            }
           m_clickTimer.Tick -= clickTimer_Tick;
       }
       #endregion
            #endregion
      #endregion
            #endregion
       #region EventHandlers
       /// <summary>
       /// The contact list is requested only once the form loads, so the window exists before any
       /// Invoke is aimed at it.
       /// </summary>
       private void FormChatClient_Load(object sender, EventArgs e)
       {
           InitializeContactList();
       }

       /// <summary>
       /// Changes picked in the status panel itself go through ChangeMyStatus, which also sets the
       /// panel again and pushes the change to the backend.
       /// </summary>
       private void chatClientStatusPanel_UserStatusChanged(object sender, ChatUserStatusChangedEventArgs e)
       {
           ChangeMyStatus(e.User.Status);
       }
       /// <summary>
       /// Uses the label last clicked, which ContactItemMouseClicked records before the contact
       /// menu is shown.
       /// </summary>
       private void menuItemSendMessage_Click(object sender, EventArgs e)
       {
           toolTips.Hide(m_currentlyClickedContactItem);
           var userCollection = new List<ChatUser> { (ChatUser)m_currentlyClickedContactItem.Tag };
           m_chatState.CreateSession(userCollection);
       }
       #endregion
       #endregion
       #region cruft

       /// <summary>
       /// A user close is cancelled and the form is only hidden, so it can be shown again with its
       /// list intact. Other close reasons go on to FormClosed.
       /// </summary>
       private void FormChatClient_FormClosing(object sender, FormClosingEventArgs e)
       {
           if (e.CloseReason == CloseReason.UserClosing)
           {
               e.Cancel = true;
               Hide();
           }
       }

       /// <summary>
       /// Rebuilds the contact menu every time it opens: Send Message first, then any items an
       /// external provider placed on a scratch menu. The provider is asked only when the clicked
       /// user has extensions.
       /// </summary>
       private void contextMenuStripContactItem_Opening(object sender, System.ComponentModel.CancelEventArgs e)
       {
            
           var extendedMenu = new ContextMenuStrip();

           ContextMenuStrip currentMenu = (ContextMenuStrip)sender;
           
           if (m_currentlyClickedContactItem != null)
           {
               toolTips.Hide(m_currentlyClickedContactItem);
               var chatuser = (ChatUser)m_currentlyClickedContactItem.Tag;
               if (chatuser.Extensions.Count > 0)
               {
                   var args = new ChatContactListContextMenuEventArgs(chatuser.Extensions);
                   ContextFunctionalityProvider.GetInstance().FireShowChatContactListContextMenuEvent(this, extendedMenu, args);
               }
           }

           currentMenu.Items.Clear();
           currentMenu.Items.Add(menuItemSendMessage);
           // Adding a ToolStripItem to another strip removes it from its old owner, so taking item
           // 0 repeatedly empties extendedMenu and ends the loop.
           if (extendedMenu.Items.Count > 0)
               while (extendedMenu.Items.Count > 0)
                   currentMenu.Items.Add(extendedMenu.Items[0]);
           e.Cancel = false;
       }

       //======== Design 
       #region Windows Form Designer generated code

       protected override void Dispose(bool disposing)
       {
           // Disposes the container that owns the menus, image list and tooltip created with
           // this.components.
           if (disposing && (components != null))
           {
               components.Dispose();
           }
           base.Dispose(disposing);
       }
        
       /// <summary>
       /// Required method for Designer support - do not modify
       /// the contents of this method with the code editor.
       /// </summary>
       private void InitializeComponent()
       {
           components = new System.ComponentModel.Container();
           System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChatClient));
            this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.panelMain = new System.Windows.Forms.Panel();
            this.splitContainerContacts = new System.Windows.Forms.SplitContainer();
            this.taskPaneContactGroups = new XPExplorerBar.TaskPane();
            this.expandoAllContacts = new XPExplorerBar.Expando();
            this.panelFooter = new jaltaRen.WinForms.Chat.GradientPanel();
            this.lblDetails = new System.Windows.Forms.Label();
            this.panelMyStatus = new jaltaRen.WinForms.Chat.GradientPanel();
            this.chatClientStatusPanel = new jaltaRen.WinForms.Chat.ChatClientStatusPanel();
            this.menuStripChatClient = new System.Windows.Forms.MenuStrip();
            this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemConnectMyStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripMyStatus = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuItemMyStatusOnline = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemMyStatusAway = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemConnectClose = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuContactGroup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sendBroadcastMessageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStripContactItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemSendMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer.ContentPanel.SuspendLayout();
            this.toolStripContainer.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.splitContainerContacts.Panel1.SuspendLayout();
            this.splitContainerContacts.Panel2.SuspendLayout();
            this.splitContainerContacts.SuspendLayout();
            this.taskPaneContactGroups.SuspendLayout();
            this.panelFooter.SuspendLayout();
            this.panelMyStatus.SuspendLayout();
            this.menuStripChatClient.SuspendLayout();
            this.contextMenuStripMyStatus.SuspendLayout();
            this.contextMenuContactGroup.SuspendLayout();
            this.contextMenuStripContactItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer
            // 
            // 
            // toolStripContainer.BottomToolStripPanel
            // 
            this.toolStripContainer.BottomToolStripPanel.Controls.Add(this.statusStrip);
            // 
            // toolStripContainer.ContentPanel
            // 
            this.toolStripContainer.ContentPanel.Controls.Add(this.panelMain);
            resources.ApplyResources(this.toolStripContainer.ContentPanel, "toolStripContainer.ContentPanel");
            resources.ApplyResources(this.toolStripContainer, "toolStripContainer");
            this.toolStripContainer.LeftToolStripPanelVisible = false;
            this.toolStripContainer.Name = "toolStripContainer";
            this.toolStripContainer.RightToolStripPanelVisible = false;
            // 
            // toolStripContainer.TopToolStripPanel
            // 
            this.toolStripContainer.TopToolStripPanel.Controls.Add(this.menuStripChatClient);
            // 
            // statusStrip
            // 
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusStrip.MaximumSize = new System.Drawing.Size(0, 20);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.splitContainerContacts);
            this.panelMain.Controls.Add(this.panelMyStatus);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // splitContainerContacts
            // 
            resources.ApplyResources(this.splitContainerContacts, "splitContainerContacts");
            this.splitContainerContacts.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerContacts.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainerContacts.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitContainerContacts.Name = "splitContainerContacts";
            // 
            // splitContainerContacts.Panel1
            // 
            this.splitContainerContacts.Panel1.Controls.Add(this.taskPaneContactGroups);
            // 
            // splitContainerContacts.Panel2
            // 
            this.splitContainerContacts.Panel2.Controls.Add(this.panelFooter);
            this.splitContainerContacts.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainerContacts_Paint);
            this.splitContainerContacts.MouseLeave += new System.EventHandler(this.splitContainerContacts_MouseLeave);
            this.splitContainerContacts.Resize += new System.EventHandler(this.splitContainerContacts_Resize);
            this.splitContainerContacts.MouseClick += new System.Windows.Forms.MouseEventHandler(this.splitContainer_MouseClick);
            this.splitContainerContacts.MouseEnter += new System.EventHandler(this.splitContainerContacts_MouseEnter);
            // 
            // taskPaneContactGroups
            // 
            this.taskPaneContactGroups.AllowExpandoDragging = true;
            resources.ApplyResources(this.taskPaneContactGroups, "taskPaneContactGroups");
            this.taskPaneContactGroups.Expandos.AddRange(new XPExplorerBar.Expando[] {
            this.expandoAllContacts});
            this.taskPaneContactGroups.Name = "taskPaneContactGroups";
            // 
            // expandoAllContacts
            // 
            resources.ApplyResources(this.expandoAllContacts, "expandoAllContacts");
            this.expandoAllContacts.Animate = true;
            this.expandoAllContacts.AutoLayout = true;
            this.expandoAllContacts.CustomSettings.NormalBackColor = System.Drawing.Color.White;
            this.expandoAllContacts.ExpandedHeight = 44;
            this.expandoAllContacts.Name = "expandoAllContacts";
            this.expandoAllContacts.MouseClick += new System.Windows.Forms.MouseEventHandler(this.expandoAllContacts_MouseClick);
            this.expandoAllContacts.Resize += new System.EventHandler(this.expandoAllContacts_Resize);
            // 
            // panelFooter
            // 
            this.panelFooter.Controls.Add(this.lblDetails);
            resources.ApplyResources(this.panelFooter, "panelFooter");
            this.panelFooter.Flip = false;
            this.panelFooter.FloatingImage = null;
            this.panelFooter.GradientAngle = 90;
            this.panelFooter.GradientEndColor = System.Drawing.Color.Gray;
            this.panelFooter.GradientStartColor = System.Drawing.Color.White;
            this.panelFooter.HorizontalFillPercent = 100F;
            this.panelFooter.imageXOffset = 0;
            this.panelFooter.imageYOffset = 0;
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.VerticalFillPercent = 100F;
            // 
            // lblDetails
            // 
            this.lblDetails.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblDetails, "lblDetails");
            this.lblDetails.Name = "lblDetails";
            // 
            // panelMyStatus
            // 
            this.panelMyStatus.Controls.Add(this.chatClientStatusPanel);
            resources.ApplyResources(this.panelMyStatus, "panelMyStatus");
            this.panelMyStatus.Flip = false;
            this.panelMyStatus.FloatingImage = null;
            this.panelMyStatus.GradientAngle = 90;
            this.panelMyStatus.GradientEndColor = System.Drawing.Color.Gray;
            this.panelMyStatus.GradientStartColor = System.Drawing.Color.White;
            this.panelMyStatus.HorizontalFillPercent = 100F;
            this.panelMyStatus.imageXOffset = 0;
            this.panelMyStatus.imageYOffset = 0;
            this.panelMyStatus.Name = "panelMyStatus";
            this.panelMyStatus.VerticalFillPercent = 100F;
            // 
            // chatClientStatusPanel
            // 
            resources.ApplyResources(this.chatClientStatusPanel, "chatClientStatusPanel");
            this.chatClientStatusPanel.BackColor = System.Drawing.Color.Transparent;
            this.chatClientStatusPanel.ExtendedStateVisible = false;
            this.chatClientStatusPanel.Name = "chatClientStatusPanel";
            this.chatClientStatusPanel.StatusDescription = "Online";
            this.chatClientStatusPanel.StatusUserName = "My Name";
            this.chatClientStatusPanel.UserStatusChanged += new System.EventHandler<jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat.ChatUserStatusChangedEventArgs>(this.chatClientStatusPanel_UserStatusChanged);
            // 
            // menuStripChatClient
            // 
            resources.ApplyResources(this.menuStripChatClient, "menuStripChatClient");
            this.menuStripChatClient.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile});
            this.menuStripChatClient.Name = "menuStripChatClient";
            // 
            // menuItemFile
            // 
            this.menuItemFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemConnectMyStatus,
            this.menuItemSeparator2,
            this.menuItemConnectClose});
            this.menuItemFile.Name = "menuItemFile";
            resources.ApplyResources(this.menuItemFile, "menuItemFile");
            // 
            // menuItemConnectMyStatus
            // 
            this.menuItemConnectMyStatus.DropDown = this.contextMenuStripMyStatus;
            this.menuItemConnectMyStatus.Name = "menuItemConnectMyStatus";
            resources.ApplyResources(this.menuItemConnectMyStatus, "menuItemConnectMyStatus");
            // 
            // contextMenuStripMyStatus
            // 
            this.contextMenuStripMyStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItemMyStatusOnline,
            this.contextMenuItemMyStatusAway});
            this.contextMenuStripMyStatus.Name = "contextMenuStripMyStatus";
            this.contextMenuStripMyStatus.OwnerItem = this.menuItemConnectMyStatus;
            resources.ApplyResources(this.contextMenuStripMyStatus, "contextMenuStripMyStatus");
            // 
            // contextMenuItemMyStatusOnline
            // 
            resources.ApplyResources(this.contextMenuItemMyStatusOnline, "contextMenuItemMyStatusOnline");
            this.contextMenuItemMyStatusOnline.Name = "contextMenuItemMyStatusOnline";
            this.contextMenuItemMyStatusOnline.Click += new System.EventHandler(this.contextMenuItemMyStatusOnline_Click);
            // 
            // contextMenuItemMyStatusAway
            // 
            resources.ApplyResources(this.contextMenuItemMyStatusAway, "contextMenuItemMyStatusAway");
            this.contextMenuItemMyStatusAway.Name = "contextMenuItemMyStatusAway";
            this.contextMenuItemMyStatusAway.Click += new System.EventHandler(this.contextMenuItemMyStatusAway_Click);
            // 
            // menuItemSeparator2
            // 
            this.menuItemSeparator2.Name = "menuItemSeparator2";
            resources.ApplyResources(this.menuItemSeparator2, "menuItemSeparator2");
            // 
            // menuItemConnectClose
            // 
            this.menuItemConnectClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuItemConnectClose.Name = "menuItemConnectClose";
            resources.ApplyResources(this.menuItemConnectClose, "menuItemConnectClose");
            this.menuItemConnectClose.Click += new System.EventHandler(this.menuItemConnectClose_Click);
            // 
            // contextMenuContactGroup
            // 
            this.contextMenuContactGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendBroadcastMessageToolStripMenuItem,
            this.addGroupToolStripMenuItem,
            this.removeGroupToolStripMenuItem});
            this.contextMenuContactGroup.Name = "contextMenuContactMangement";
            resources.ApplyResources(this.contextMenuContactGroup, "contextMenuContactGroup");
            // 
            // sendBroadcastMessageToolStripMenuItem
            // 
            this.sendBroadcastMessageToolStripMenuItem.Name = "sendBroadcastMessageToolStripMenuItem";
            resources.ApplyResources(this.sendBroadcastMessageToolStripMenuItem, "sendBroadcastMessageToolStripMenuItem");
            this.sendBroadcastMessageToolStripMenuItem.Click += new System.EventHandler(this.sendBroadcastMessageToolStripMenuItem_Click);
            // 
            // addGroupToolStripMenuItem
            // 
            this.addGroupToolStripMenuItem.Name = "addGroupToolStripMenuItem";
            resources.ApplyResources(this.addGroupToolStripMenuItem, "addGroupToolStripMenuItem");
            this.addGroupToolStripMenuItem.Click += new System.EventHandler(this.addGroupToolStripMenuItem_Click);
            // 
            // removeGroupToolStripMenuItem
            // 
            this.removeGroupToolStripMenuItem.Name = "removeGroupToolStripMenuItem";
            resources.ApplyResources(this.removeGroupToolStripMenuItem, "removeGroupToolStripMenuItem");
            this.removeGroupToolStripMenuItem.Click += new System.EventHandler(this.removeGroupToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // imageListStatus
            // 
            this.imageListStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStatus.ImageStream")));
            this.imageListStatus.TransparentColor = System.Drawing.Color.Magenta;
            this.imageListStatus.Images.SetKeyName(0, "offlinestatus.png");
            this.imageListStatus.Images.SetKeyName(1, "onlinestatus.png");
            this.imageListStatus.Images.SetKeyName(2, "awaystatus.png");
            this.imageListStatus.Images.SetKeyName(3, "unknownstatus.png");
            this.imageListStatus.Images.SetKeyName(4, "busystatus.png");
            this.imageListStatus.Images.SetKeyName(5, "dndstatus.png");
            // 
            // contextMenuStripContactItem
            // 
            this.contextMenuStripContactItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemSendMessage});
            this.contextMenuStripContactItem.Name = "contextMenuStripContactItem";
            resources.ApplyResources(this.contextMenuStripContactItem, "contextMenuStripContactItem");
            this.contextMenuStripContactItem.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripContactItem_Opening);
            // 
            // menuItemSendMessage
            // 
            this.menuItemSendMessage.Name = "menuItemSendMessage";
            resources.ApplyResources(this.menuItemSendMessage, "menuItemSendMessage");
            this.menuItemSendMessage.Click += new System.EventHandler(this.menuItemSendMessage_Click);
            // 
            // FormChatClient
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer);
            this.MainMenuStrip = this.menuStripChatClient;
            this.Name = "FormChatClient";
            this.ShowIcon = true;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.FormChatClient_Load);
            this.Activated += new System.EventHandler(this.FormChatClient_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormChatClient_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormChatClient_FormClosing);
            this.toolStripContainer.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer.ContentPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer.TopToolStripPanel.PerformLayout();
            this.toolStripContainer.ResumeLayout(false);
            this.toolStripContainer.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.splitContainerContacts.Panel1.ResumeLayout(false);
            this.splitContainerContacts.Panel2.ResumeLayout(false);
            this.splitContainerContacts.ResumeLayout(false);
            this.taskPaneContactGroups.ResumeLayout(false);
            this.panelFooter.ResumeLayout(false);
            this.panelMyStatus.ResumeLayout(false);
            this.panelMyStatus.PerformLayout();
            this.menuStripChatClient.ResumeLayout(false);
            this.menuStripChatClient.PerformLayout();
            this.contextMenuStripMyStatus.ResumeLayout(false);
            this.contextMenuContactGroup.ResumeLayout(false);
            this.contextMenuStripContactItem.ResumeLayout(false);
            this.ResumeLayout(false);

       }

       private System.ComponentModel.IContainer components;
       private System.Windows.Forms.ContextMenuStrip contextMenuContactGroup;
       private System.Windows.Forms.ToolStripMenuItem addGroupToolStripMenuItem;
       private System.Windows.Forms.ToolStripMenuItem removeGroupToolStripMenuItem;
       private System.Windows.Forms.SplitContainer splitContainerContacts;
       private XPExplorerBar.TaskPane taskPaneContactGroups;
       private XPExplorerBar.Expando expandoAllContacts;
       private System.Windows.Forms.MenuStrip menuStripChatClient;
       private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
       private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
       private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
       private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
       private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
       private System.Windows.Forms.ToolStripMenuItem menuItemFile;
       private System.Windows.Forms.StatusStrip statusStrip;
       private jaltaRen.WinForms.Chat.GradientPanel panelFooter;
       private System.Windows.Forms.ContextMenuStrip contextMenuStripMyStatus;
       private System.Windows.Forms.ToolStripMenuItem contextMenuItemMyStatusOnline;
       private System.Windows.Forms.Label lblDetails;
       private System.Windows.Forms.Panel panelMain;
       private System.Windows.Forms.ToolTip toolTips;
       private System.Windows.Forms.ToolStripMenuItem menuItemConnectMyStatus;
       private System.Windows.Forms.ToolStripSeparator menuItemSeparator2;
       private System.Windows.Forms.ToolStripMenuItem menuItemConnectClose;
       private System.Windows.Forms.ToolStripContainer toolStripContainer;
       private jaltaRen.WinForms.Chat.GradientPanel panelMyStatus;
       private System.Windows.Forms.ToolStripMenuItem sendBroadcastMessageToolStripMenuItem;
       private System.Windows.Forms.ToolStripMenuItem contextMenuItemMyStatusAway;
       /// <summary>
       /// Its image order must stay in line with the indexes that GetImageIndex returns.
       /// </summary>
       private System.Windows.Forms.ImageList imageListStatus;
       private jaltaRen.WinForms.Chat.ChatClientStatusPanel chatClientStatusPanel;
       private System.Windows.Forms.ContextMenuStrip contextMenuStripContactItem;
       private System.Windows.Forms.ToolStripMenuItem menuItemSendMessage;
       #endregion
       #endregion

       /// <summary>
       /// Turns a status into its localized resource text for the status panel. Any value not
       /// listed here returns an empty string.
       /// </summary>
       private static string getLocalizedStatusDescription(ChatUserStatus status)
       {
           switch (status)
           {
               case ChatUserStatus.Away:
                   return Resources.eChatUserStatus_Away;
               case ChatUserStatus.BeRightBack:
                   return Resources.eChatUserStatus_BRB;
               case ChatUserStatus.Busy:
                   return Resources.eChatUserStatus_Busy;
               case ChatUserStatus.DoNotDisturb:
                   return Resources.eChatUserStatus_DND;
               case ChatUserStatus.Idle:
                   return Resources.eChatUserStatus_Idle;
               case ChatUserStatus.InAConference:
                   return Resources.eChatUserStatus_Conference;
               case ChatUserStatus.InAMeeting:
                   return Resources.eChatUserStatus_Meeting;
               case ChatUserStatus.Invisible:
                   return Resources.eChatUserStatus_Invisible;
               case ChatUserStatus.LocalConnectingToServer:
                   return Resources.eChatUserStatus_ConnectingServer;
               case ChatUserStatus.LocalDisconnectingFromServer:
                   return Resources.eChatUserStatus_DisconnectServer;
               case ChatUserStatus.LocalFindingServer:
                   return Resources.eChatUserStatus_FindingServer;
               case ChatUserStatus.LocalSynchronizingWithServer:
                   return Resources.eChatUserStatus_SyncWithServer;
               case ChatUserStatus.Offline:
                   return Resources.eChatUserStatus_Offline;
               case ChatUserStatus.OnThePhone:
                   return Resources.eChatUserStatus_OnThePhone;
               case ChatUserStatus.Online:
                   return Resources.eChatUserStatus_Online;
               case ChatUserStatus.OutOfOffice:
                   return Resources.eChatUserStatus_OutOfOffice;
               case ChatUserStatus.OutToLunch:
                   return Resources.eChatUserStatus_OutToLunch;
               case ChatUserStatus.Unknown:
                   return Resources.eChatUserStatus_Unknown;
               default:
                   return String.Empty;

           }
       }
   }
}
