/*
 * Shows one chat conversation in a window: it builds the title from the other participants, themes
 * the two task panes, lists participants as labels in one expando and appends received and sent
 * messages to the read-only transcript box. Session events are attached in HookEvents and may
 * arrive off the UI thread, so handlers re-enter themselves through Invoke before touching
 * controls. Sending calls ChatSession.SendMessage asynchronously through a delegate's BeginInvoke,
 * and the callback writes a red error block into the transcript when the send reports failure. For
 * an incoming session the form ends minimized, flashes its title bar on a timer and shows a
 * toaster popup until restored. The expando handlers resize the form and its minimum size, and the
 * resize handlers defer layout work while the user drags the border.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Remoting.Messaging;
using System.Runtime.InteropServices;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat;
using XPExplorerBar;
using Syncfusion.Windows.Forms.Tools;

using Message = jaltaRen.Configuration.EnterpriseServices.Communications.Types.Message;
using EndPoint = jaltaRen.Configuration.EnterpriseServices.Communications.Types.EndPoint;
#endregion

namespace jaltaRen.WinForms.Chat
{
    using jaltaRen.WinForms.Chat.Properties;

  public partial class FormChatSession : Form
  {
    #region Declarations
    /// <summary>
    /// Callback handed to BeginInvoke in btnSend_Click; it is reassigned to sendMessageCallback on
    /// every send.
    /// </summary>
    AsyncCallback sendMessageAsyncCallback;

    /// <summary>
    /// Has the shape of ChatSession.SendMessage so the send can run through BeginInvoke;
    /// sendMessageCallback reads the bool through EndInvoke and treats false as a failed send.
    /// </summary>
    private delegate bool SendMessageDelegate(string message);

    /// <summary>
    /// These delegate types let each handler re-invoke itself on the UI thread through
    /// Control.Invoke when it is called from another thread.
    /// </summary>
    private delegate void AddParticipantsDelegate(List<ChatUser> listOfParticipants);
    private delegate void formatChatMessageDelegate(string sender, string aMessage);
    private delegate void participantsStatusChangedDelegate(object sender, ChatUserStatusChangedEventArgs e);
    private delegate void sendMessageCallbackDelegate(IAsyncResult ar);
    private delegate void ChatMessageReceivedDelegate(object sender, ChatMessageReceivedEventArgs e);

    /// <summary>
    /// Pixels taken off the expando width for each participant label; an expando 200 wide gives
    /// labels 175 wide, before any scrollbar adjustment.
    /// </summary>
    const int constContactLabelRightMarginValue = 25;
    
    /// <summary>
    /// Current session; SessionReplaced swaps it, so handlers must be detached from the old
    /// instance before this field changes.
    /// </summary>
    ChatSession m_chatSession;
    /// <summary>
    /// Started in Shown only when the form is minimized, stopped by Resize or Enter once it is not
    /// minimized, and stopped and disposed on closing.
    /// </summary>
    private readonly Timer m_flashTimer;

    // used to prevent excessive event handling when resize modal loop is active
    private bool m_isInResizeModalLoop;

    #endregion

    /// <summary>
    /// Win32 call; with bInvert true each call switches the title bar between its flashed and
    /// normal look, so repeated timer ticks make it blink.
    /// </summary>
    [DllImport("user32.dll")] 
    public static extern bool FlashWindow(IntPtr hWnd, bool bInvert);

    #region Constructor

    /// <summary>
    /// When sessionRequestedLocally is false the form is prepared for an incoming session: the
    /// originating message, if any, is written to the transcript, the form ends minimized and the
    /// toaster is shown.
    /// </summary>
    public FormChatSession(ChatSession aChatSession, bool sessionRequestedLocally)
    {
      // Must run first, because every control used below is created there.
      InitializeComponent();
      toolStripButtonAddParticipants.Enabled = ChatClient.Instance.ChatEnabled;
      m_chatSession = aChatSession;
      
      if (sessionRequestedLocally)
      {
        if (aChatSession.ParticipantsExcludingMyself.Count > 0)
        {
          for (int j = 0; j < aChatSession.ParticipantsExcludingMyself.Count; j++)
          {
            Text = aChatSession.ParticipantsExcludingMyself[j].Name;
            if (j != aChatSession.ParticipantsExcludingMyself.Count - 1)
            {
              Text = Text + ", ";
            }
          }
          Text = Text + " - " + Resources.Conversation;
        }
        else
        {
          Text = Resources.Conversation;
        }
      }
      else
      {
        // For an incoming session the title uses the sender's service name from the originating
        // message when there is one.
        if (aChatSession.OriginatingChatMessage != null)
        {
          Text = aChatSession.OriginatingChatMessage.From.Identifier.ServiceName + " - " + Resources.Conversation;
        }
        else
        {
          Text = Resources.Conversation;
        }
      }

      // Created before HookEvents, which subscribes to its Tick event.
      m_flashTimer = new Timer();

      Icon = Resources.chatIcon;


      // With visual styles both panes load the theme DLL from the startup folder, the other bars
      // copy the pane colors, and the messaging pane takes the participants pane's gradient in
      // reverse order.
      if (System.Windows.Forms.Application.RenderWithVisualStyles)
      {
        taskPaneParticipants.UseCustomTheme(System.Windows.Forms.Application.StartupPath + "\\greenorange.dll");
        taskPaneInstantMessaging.UseCustomTheme(System.Windows.Forms.Application.StartupPath + "\\greenorange.dll");
        taskPaneInstantMessaging.CustomSettings.GradientStartColor = taskPaneParticipants.GradientEndColor;
        taskPaneInstantMessaging.CustomSettings.GradientEndColor = taskPaneParticipants.GradientStartColor;
        
        splitContainerChatSessionAll.BackColor = taskPaneInstantMessaging.BackColor;
        toolStripChatSession.BackColor = taskPaneInstantMessaging.GradientStartColor;
        menuStripMainMenu.BackColor = taskPaneInstantMessaging.GradientStartColor;
        statusStripChatSession.BackColor = taskPaneInstantMessaging.GradientEndColor;
        // Alpha 100 makes the send button a semi-transparent tint of the gradient end color.
        btnSendMessage.BackColor = Color.FromArgb(100, taskPaneInstantMessaging.GradientEndColor);
      }
      else
      {
        // Classic rendering uses two fixed light blues instead, again with the two panes'
        // gradients running in opposite directions.
        Color backColor = Color.FromArgb(255, 221, 235, 247);
        Color backColor2 = Color.FromArgb(255, 197, 221, 241);
        taskPaneParticipants.UseClassicTheme();
        taskPaneInstantMessaging.UseClassicTheme();
        taskPaneInstantMessaging.BackColor = backColor;
        taskPaneParticipants.BackColor = backColor;
        panelParticipants.BackColor = backColor;
        taskPaneInstantMessaging.CustomSettings.GradientStartColor = backColor;
        taskPaneInstantMessaging.CustomSettings.GradientEndColor = backColor2;
        taskPaneParticipants.CustomSettings.GradientStartColor = backColor2;
        taskPaneParticipants.CustomSettings.GradientEndColor = backColor;
        splitContainerChatSessionAll.BackColor = backColor;
        splitContainerInstantMessage.BackColor = backColor;
        toolStripChatSession.BackColor = backColor;
        menuStripMainMenu.BackColor = backColor;
        statusStripChatSession.BackColor = backColor2;
        btnSendMessage.BackColor = Color.FromArgb(100, backColor2);
      }

      // Adds the local owner to the session's own Participants list so the owner also gets a
      // label, drawn bold in AddParticipants.
      m_chatSession.Participants.Add(ChatClient.Instance.Owner);
      // AddParticipants also rewrites Text from ParticipantsExcludingMyself, so the title it
      // builds replaces the one set above.
      AddParticipants(m_chatSession.Participants);
      
      expandoParticipants.Text = string.Format("{0} ({1})", Resources.Participants, expandoParticipants.Items.Count);
      HookEvents();

      if (sessionRequestedLocally)
      {
        WindowState = FormWindowState.Normal;
      }
      else
      {
        WindowState = FormWindowState.Normal;
        // The originating message goes through the same handler as live messages, so it is
        // formatted the same way in the transcript.
        if (aChatSession.OriginatingChatMessage != null)
          m_chatSession_ChatMessageReceived(this, new ChatMessageReceivedEventArgs(aChatSession.OriginatingChatMessage));
        // Ending minimized makes FormChatSession_Shown start the flash timer.
        WindowState = FormWindowState.Minimized;
        if (aChatSession.OriginatingChatMessage != null)
          this.ShowToaster();
      }
    }
    
    #endregion

    #region Helper Methods

    /// <summary>
    /// Must be paired with UnHookEvents before being called again on the same session, otherwise
    /// each handler would be attached twice and run twice per event.
    /// </summary>
    private void HookEvents()
    {
      m_chatSession.ChatMessageReceived += m_chatSession_ChatMessageReceived;
      m_chatSession.Activated += m_chatSession_Activated;
      m_chatSession.ParticipantsAdded += m_chatSession_ParticipantsAdded;
      m_chatSession.ParticipantStatusChanged += m_chatSession_ParticipantStatusChanged;
      m_chatSession.SessionReplaced += m_chatSession_SessionReplaced;
      m_flashTimer.Tick += m_flashTimer_Tick;  
    }

    /// <summary>
    /// Detaches from the old session and attaches to the new one, so only the current session
    /// drives this form; the timer Tick handler is removed and re-added too, so it stays single.
    /// </summary>
    private void m_chatSession_SessionReplaced(object sender, ChatSessionModifiedEventArgs e)
    {
      UnHookEvents();
      m_chatSession = e.ChatSession;
      HookEvents();
    }

    private void UnHookEvents()
    {
      m_chatSession.ChatMessageReceived -= m_chatSession_ChatMessageReceived;
      m_chatSession.Activated -= m_chatSession_Activated;
      m_chatSession.ParticipantsAdded -= m_chatSession_ParticipantsAdded;
      m_chatSession.ParticipantStatusChanged -= m_chatSession_ParticipantStatusChanged;
      m_chatSession.SessionReplaced -= m_chatSession_SessionReplaced;
      if(m_flashTimer != null)
        m_flashTimer.Tick -= m_flashTimer_Tick;  
    }

    // Blink form's title bar
    private void FlashFormTitleBar()
    {
      try
      {
        // Errors from flashing are swallowed so that a failure here never interrupts message
        // handling or the timer.
        if (!Disposing && Handle != default(IntPtr))
        {
          FlashWindow(Handle, true);
        }
      }
      catch (Exception)
      {
        // do nothing
      }
    }

    /// <summary>
    /// Appends a header such as "ann [3:07 PM]:" in semi-transparent gray with indent 5, then the
    /// message on its own line with indent 20, and finally restores the color and sets the indent
    /// back to 0 so later appends start unindented.
    /// </summary>
    private void FormatChatMessage(string sender, string aMessage)
    {
      if (this.InvokeRequired)
      {
        // Invoke blocks the calling thread until the UI thread has finished appending.
        this.Invoke(new formatChatMessageDelegate(FormatChatMessage), new object[] { sender, aMessage });
        return;
      }

      // Selection color and indent apply to text appended after they are set, which is why each is
      // changed just before its AppendText call.
      Color origColor = txtConversation.SelectionColor;
      txtConversation.SelectionIndent = 5;
      txtConversation.SelectionColor = Color.FromArgb(100, Color.Gray);
      txtConversation.AppendText(sender);

      txtConversation.AppendText(" [" + DateTime.Now.ToString("h:mm tt") + "]:");
      txtConversation.SelectionColor = origColor;

      txtConversation.AppendText(Environment.NewLine);
      txtConversation.SelectionIndent = 20;
      txtConversation.AppendText(aMessage);
      txtConversation.AppendText(Environment.NewLine);
      txtConversation.SelectionIndent = 0;
    }

    /// <summary>
    /// Adds one label per user in the list without removing existing ones, so a user passed twice
    /// gets two labels; afterwards it recounts the caption and rebuilds the window title.
    /// </summary>
    private void AddParticipants(List<ChatUser> listOfParticipants)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new AddParticipantsDelegate(this.AddParticipants), new object[] { listOfParticipants });
        return;
      }

      // Determine if scrollbar exists

      bool scrollBarExists = listOfParticipants.Count > 2;

      foreach (ChatUser aParticipant in listOfParticipants)
      {
        Label contactLabel = new Label
                    {
                        ImageAlign = ContentAlignment.MiddleLeft,
                        TextAlign = ContentAlignment.MiddleLeft,
                        AutoSize = false,
                        AutoEllipsis = true,
                        Width = expandoParticipants.Width - constContactLabelRightMarginValue,
                        ImageList = imageListStatus
                    };

        // Reference comparison with the owner object; only that exact instance gets the bold font.
        if (aParticipant == ChatClient.Instance.Owner)
        {
          contactLabel.Font = new Font(contactLabel.Font, FontStyle.Bold);
        }

        // If the user is found in the contact list by login name, the contact entry supplies the
        // icon, text and Tag; otherwise the participant object does.
        ChatUser aContact = ChatClient.Instance.FindUserInContactsByLoginName(aParticipant.Name);

        if (aContact != null)
        {
          contactLabel.ImageIndex = FormChatClient.GetImageIndex(aContact.Status);
          contactLabel.Text = FormatContactDisplayName(aContact.Name);
          contactLabel.Tag = aContact;
        }
        else
        {
          contactLabel.ImageIndex = FormChatClient.GetImageIndex(aParticipant.Status);
          contactLabel.Text = FormatContactDisplayName(aParticipant.Name);
          contactLabel.Tag = aParticipant;
        }

        // The Tag set above is what the hover tooltip and status updates read later.
        contactLabel.MouseHover += ContactItemMouseHover;

        // Narrows the label by the task pane's AutoScrollMargin width to leave room for the
        // scrollbar.
        if(scrollBarExists)
          contactLabel.Width -= taskPaneParticipants.AutoScrollMargin.Width;

        expandoParticipants.Items.Add(contactLabel);
      }

      expandoParticipants.Text = string.Format("{0} ({1})", Resources.Participants, expandoParticipants.Items.Count);

      string displayText = string.Empty;

      // Joins the other participants' names with commas, e.g. Ann and Bob give "Ann, Bob - "
      // followed by the Conversation resource; with nobody else the title is just the resource.
      if (m_chatSession.ParticipantsExcludingMyself.Count > 0)
      {
        for (int j = 0; j < m_chatSession.ParticipantsExcludingMyself.Count; j++)
        {
          displayText = displayText + m_chatSession.ParticipantsExcludingMyself[j].Name;
          if (j + 1 != m_chatSession.ParticipantsExcludingMyself.Count)
          {
            displayText = displayText + ", ";
          }
        }
        displayText = displayText + " - " + Resources.Conversation;
      }
      else
      {
        displayText = Resources.Conversation;
      }

      Text = displayText;

    }

    /// <summary>
    /// Prefixes spaces so the name starts past the status icon: it looks for the fewest spaces
    /// whose measured width in the form font reaches the icon width plus 5, e.g. 21 pixels for
    /// 16-pixel icons; if none reaches it, the last try of requiredWidth minus one spaces is used.
    /// </summary>
    private string FormatContactDisplayName(string aName)
    {
      int requiredWidth = imageListStatus.ImageSize.Width + 5;
      string physicalSize = string.Empty;
      for (int i = 1; i < requiredWidth; i++)
      {
        physicalSize = new string(' ', i);

        if (TextRenderer.MeasureText(physicalSize, Font).Width >= requiredWidth)
          break;
      }

      return physicalSize + aName;
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Finds the first label whose tagged user has the same service name ignoring case, then
    /// replaces its Tag, icon and text and stops; a status change for a user with no label changes
    /// nothing.
    /// </summary>
    private void m_chatSession_ParticipantStatusChanged(object sender, ChatUserStatusChangedEventArgs e)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new participantsStatusChangedDelegate(m_chatSession_ParticipantStatusChanged), new[] { sender, e });
        return;
      }

      if (!this.Disposing)
      {
        // The cast holds because AddParticipants adds only Label items to this expando.
        foreach (Label contactLabel in expandoParticipants.Items)
        {
          ChatUser aContact = (ChatUser)contactLabel.Tag;

          if (aContact.Identifier.ServiceName.ToLower() == e.User.Identifier.ServiceName.ToLower())
          {
            contactLabel.Tag = e.User;
            contactLabel.ImageIndex = FormChatClient.GetImageIndex(e.User.Status);
            contactLabel.Text = FormatContactDisplayName(e.User.Name);
            return;
          }
        }
      }
    }

    /// <summary>
    /// The tooltip text is whatever ChatUser.ToString returns for the tagged user.
    /// </summary>
    private void ContactItemMouseHover(object sender, EventArgs e)
    {
      ChatUser aContact = (ChatUser)((Label)sender).Tag;
      toolTips.Show(aContact.ToString(), (Label)sender);
    }

    private void ChatSession_Activated(object sender, EventArgs e)
    {
      txtMessageToSend.Focus();
    }

    // update Send button state if message to send is empty
    private void txtMessageToSend_TextChanged(object sender, EventArgs e)
    {
      // Empty input disables sending; the Enter key path in KeyPress checks the length as well.
      btnSendMessage.Enabled = (txtMessageToSend.Text.Length > 0);

      // In classic rendering an enabled button gets the tinted Standard look and a disabled one
      // falls back to the System flat style.
      if (!System.Windows.Forms.Application.RenderWithVisualStyles)
      {
        Color backColor = Color.FromArgb(255, 197, 221, 241);
        if (btnSendMessage.Enabled)
        {
          btnSendMessage.BackColor = Color.FromArgb(100, backColor);
          btnSendMessage.FlatStyle = FlatStyle.Standard;
        }
        else
          btnSendMessage.FlatStyle = FlatStyle.System;
      }
    }

    /// <summary>
    /// Collapsing shrinks a Normal form by the expando's display height and pins MinimumSize there;
    /// in Maximized with participants open it only recomputes the messaging layout, and Minimized
    /// is left alone. Expanding in Normal restores the 350 by 575 minimum and recomputes the
    /// layout.
    /// </summary>
    private void expandoInstantMessage_StateChanged(object sender, ExpandoEventArgs e)
    {
      if(e.Collapsed)
      {
        if(expandoParticipants.Collapsed)
        {
          int newHeight = Height - expandoInstantMessage.DisplayRectangle.Height;

          if (WindowState == FormWindowState.Normal)
          {
            MinimumSize = new Size(MinimumSize.Width, newHeight);
            Height = newHeight;
          }
        }
        else
        {
          int newHeight = Height - e.Expando.DisplayRectangle.Height;

          switch (WindowState)
          {
            case FormWindowState.Minimized:
              break;
            case FormWindowState.Maximized:
              {
                // ExpandedHeight is the panel height minus 50 but never below 300: a panel of 420
                // gives 370 and one of 300 gives 300; the splitter then leaves 76 pixels at the
                // bottom for the send area.
                expandoInstantMessage.ExpandedHeight = panelInstantMessaging.Height - 50 < 300 ? 300 : panelInstantMessaging.Height - 50;
                splitContainerInstantMessage.SplitterDistance = splitContainerInstantMessage.Height - 76;
                break;
              }
            case FormWindowState.Normal:
              {
                MinimumSize = new Size(MinimumSize.Width, newHeight);
                Height = newHeight;
                break;
              }
          }
        }
      }
      else
      {
        if (WindowState == FormWindowState.Normal)
        {
          MinimumSize = new Size(350, 575);
          expandoInstantMessage.ExpandedHeight = panelInstantMessaging.Height - 50 < 300 ? 300 : panelInstantMessaging.Height - 50;
          splitContainerInstantMessage.SplitterDistance = splitContainerInstantMessage.Height - 76;
        }
      }
    }

    private void expandoParticipants_StateChanged(object sender, ExpandoEventArgs e)
    {
      if (e.Collapsed)
      {
        if (expandoInstantMessage.Collapsed)
        {
          taskPaneParticipants.AutoScroll = false;
          // Collapsed height is the title image height plus the expando's and the panel's top and
          // bottom padding; AutoScroll is turned off first so no scrollbar shows in that strip.
          panelParticipants.Height = e.Expando.TitleBackImage.Height + e.Expando.Padding.Top +
                                     e.Expando.Padding.Bottom + panelParticipants.Padding.Bottom +
                                     panelParticipants.Padding.Top;
          int actualHeight = Height - e.Expando.DisplayRectangle.Height;

          if (WindowState == FormWindowState.Normal)
          {
            MinimumSize = new Size(MinimumSize.Width, actualHeight);
            Height = actualHeight;
          }

          return;
        }
        else
        {
          taskPaneParticipants.AutoScroll = false;
          panelParticipants.Height = e.Expando.TitleBackImage.Height + e.Expando.Padding.Top +
                                     e.Expando.Padding.Bottom + panelParticipants.Padding.Bottom +
                                     panelParticipants.Padding.Top;
          int actualHeight = Height - e.Expando.DisplayRectangle.Height;

          if (WindowState == FormWindowState.Normal)
          {
            MinimumSize = new Size(MinimumSize.Width, actualHeight);
            Height = actualHeight;
          }

          return;
        }
      }

      
      // Expanding participants while messaging is collapsed grows the panel to its maximum height
      // and sizes a Normal form to the bottom of the messaging expando's display rectangle.
      if (expandoInstantMessage.Collapsed)
      {
        panelParticipants.Height = panelParticipants.MaximumSize.Height;
        taskPaneParticipants.AutoScroll = true;

        if (WindowState == FormWindowState.Normal)
        {
          MinimumSize = new Size(MinimumSize.Width, expandoInstantMessage.DisplayRectangle.Bottom);
          Height = expandoInstantMessage.DisplayRectangle.Bottom;
        }
        return;
      }

      // With both expanded, a Normal form gets the 350 by 575 minimum and a height of
      // ExpandedHeight plus 285; other states only recompute the messaging layout.
      panelParticipants.Height = panelParticipants.MaximumSize.Height;
      taskPaneParticipants.AutoScroll = true;

      if (WindowState == FormWindowState.Normal)
      {
        MinimumSize = new Size(350, 575);
        Height = expandoInstantMessage.ExpandedHeight + 285;
      }
      else
      {
        expandoInstantMessage.ExpandedHeight = panelInstantMessaging.Height - 50 < 300 ? 300 : panelInstantMessaging.Height - 50;
        splitContainerInstantMessage.SplitterDistance = splitContainerInstantMessage.Height - 76;
      }
    }

    #endregion

    #region Events Managin Other Participants

    private void toolStripButtonAddParticipants_Click(object sender, EventArgs e)
    {
      // Passes this form to the session's AddParticipantRequest.
      m_chatSession.AddParticipantRequest(this);
    }

    private void m_chatSession_ParticipantsAdded(object sender, ChatUsersAddedEventArgs e)
    {
      // Receives only newly added users, so existing labels are kept; AddParticipants marshals to
      // the UI thread itself.
      AddParticipants(e.ChatUsers);
    }

    #endregion

    #region Events Handling Chat Messages

    private void m_chatSession_ChatMessageReceived(object sender, ChatMessageReceivedEventArgs e)
    {
      if (this.InvokeRequired)
      {
        this.Invoke( new ChatMessageReceivedDelegate(m_chatSession_ChatMessageReceived), new[] { sender, e });
        return;
      }

      if (!this.Disposing)
      {
        // Flashes when the window is minimized or focus is in another window, so the message is
        // noticed; the text is appended in either case.
        if (WindowState == FormWindowState.Minimized || (!ContainsFocus))
        {
          this.FlashFormTitleBar();
        }

        this.FormatChatMessage(e.ChatMessage.From.Identifier.ServiceName, e.ChatMessage.Text);
      }
    }

    private void m_chatSession_Activated(object sender, EventArgs e)
    {
      WindowState = FormWindowState.Normal;
      Activate();
    }

    /// <summary>
    /// Echoes the text locally under the user's own service name, then sends only if some other
    /// participant is not Offline; otherwise the error block appears at once. The input is cleared
    /// right away whatever the outcome.
    /// </summary>
    private void btnSend_Click(object sender, EventArgs e)
    {
      string selfUsername = WinForm_Applications.ClientShell.Configuration.App.GetIdentity().EndPoint.Identifier.ServiceName;
      FormatChatMessage(selfUsername, txtMessageToSend.Text);

      // Any returns false for an empty participant list, so a session with nobody else shows the
      // error.
      bool isDestinationOnline = ((IEnumerable<ChatUser>)m_chatSession.ParticipantsExcludingMyself).Any(aParticipant => aParticipant.Status != ChatUserStatus.Offline);

      if (isDestinationOnline)
      {
        var sendCaller = new SendMessageDelegate(m_chatSession.SendMessage);
        sendMessageAsyncCallback = sendMessageCallback;
        // The text goes both as the argument and as the async state, so the callback can show
        // exactly which message failed.
        sendCaller.BeginInvoke(txtMessageToSend.Text, sendMessageAsyncCallback, txtMessageToSend.Text);
      }
      else
      {
        showFormattedSendMessageError(txtMessageToSend.Text);
      }

      txtMessageToSend.Text = string.Empty;
      txtMessageToSend.Focus();
    }

    /// <summary>
    /// Runs after the pool thread finishes; it moves to the UI thread, then casts to the remoting
    /// AsyncResult to recover the original delegate for EndInvoke, which also rethrows any
    /// exception raised by SendMessage.
    /// </summary>
    private void sendMessageCallback(IAsyncResult asyncResult)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new sendMessageCallbackDelegate(this.sendMessageCallback), new[] { asyncResult });
        return;
      }

      AsyncResult aAsyncResult = (AsyncResult)asyncResult;
      string msg = Convert.ToString(aAsyncResult.AsyncState);

      var sendCaller = (SendMessageDelegate)aAsyncResult.AsyncDelegate;
      var success = sendCaller.EndInvoke(asyncResult);
      if (!success)
      {
        showFormattedSendMessageError(msg);
      }
    }

    /// <summary>
    /// Writes a block of a gray separator, the red error resource, the failed text in dark red and
    /// another separator, then restores the color; it does nothing once the transcript box is
    /// disposed.
    /// </summary>
    private void showFormattedSendMessageError(string message)
    {
      if (txtConversation != null && !txtConversation.IsDisposed)
      {
        Color origColor = txtConversation.SelectionColor;
        txtConversation.SelectionColor = Color.FromArgb(100, Color.Gray);
        txtConversation.AppendText("___");
        txtConversation.AppendText(Environment.NewLine);
        txtConversation.SelectionColor = Color.Red;
        txtConversation.AppendText(Resources.SendMessageError);
        txtConversation.AppendText(Environment.NewLine);
        txtConversation.SelectionColor = Color.DarkRed;
        txtConversation.AppendText(message);
        txtConversation.AppendText(Environment.NewLine);
        txtConversation.SelectionColor = Color.FromArgb(100, Color.Gray);
        txtConversation.AppendText("___");
        txtConversation.AppendText(Environment.NewLine);
        txtConversation.SelectionColor = origColor;
      }
    }

    #endregion

    #region Form Events

    private void FormChatSession_Shown(object sender, EventArgs e)
    {
      if (WindowState == FormWindowState.Minimized)
      {
        // Flashes every 500 milliseconds until Resize or Enter stops the timer.
        m_flashTimer.Interval = 500;
        m_flashTimer.Start();
      }
    }

    private void FormChatSession_Resize(object sender, EventArgs e)
    {
      // Any resize that leaves the form not minimized counts as the user noticing the window, so
      // the flashing stops.
      if (m_flashTimer != null && WindowState != FormWindowState.Minimized)
      {
        m_flashTimer.Stop();
      }

      // During a drag this work is skipped and done once in ResizeEnd instead of on every size
      // step.
      if (!m_isInResizeModalLoop)
      {
        if (WindowState != FormWindowState.Minimized)
        {
          expandoInstantMessage.ExpandedHeight = panelInstantMessaging.Height - 50 < 300 ? 300 : panelInstantMessaging.Height - 50;
          splitContainerInstantMessage.SplitterDistance = splitContainerInstantMessage.Height - 76;
        }
      }
    }

    private void FormChatSession_ResizeBegin(object sender, EventArgs e)
    {
      m_isInResizeModalLoop = true;
    }

    private void FormChatSession_ResizeEnd(object sender, EventArgs e)
    {
      if (!expandoInstantMessage.Collapsed)
      {
        expandoInstantMessage.ExpandedHeight = panelInstantMessaging.Height - 50 < 300 ? 300 : panelInstantMessaging.Height - 50;
        splitContainerInstantMessage.SplitterDistance = splitContainerInstantMessage.Height - 76;
      }
      m_isInResizeModalLoop = false;
    }

    private void FormChatSession_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Handlers are detached first so no session or timer event reaches the closing form, then
      // the timer is disposed and the session closed.
      UnHookEvents();
      m_flashTimer.Stop();
      m_flashTimer.Dispose();
      m_chatSession.Close();
    }

    private void FormChatSession_Enter(object sender, EventArgs e)
    {
      if (m_flashTimer != null && WindowState != FormWindowState.Minimized)
      {
        m_flashTimer.Stop();
      }
    }

    private void txtConversation_TextChanged(object sender, EventArgs e)
    {
      // Keeps the newest appended text in view.
      txtConversation.ScrollToCaret();
    }

    private void txtMessageToSend_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Enter sends only when there is text, the same rule the send button's Enabled state
      // follows.
      if (e.KeyChar == '\r' && txtMessageToSend.Text.Length > 0)
      {
        btnSend_Click(sender, EventArgs.Empty);
      }
    }

    private void m_flashTimer_Tick(object sender, EventArgs e)
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new MethodInvoker(this.FlashFormTitleBar));
        return;
      }

      FlashFormTitleBar();
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      // Hides only the toaster popup; the chat window stays minimized.
      this.toasterPanel.HideSplash(SplashCloseType.TimerExpired);
    }

    private void lblMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // Clicking the message text restores and activates the chat window, then hides the popup.
      WindowState = FormWindowState.Normal;
      Activate();
      this.toasterPanel.HideSplash(SplashCloseType.TimerExpired);
    }

    private void menuItemFileClose_Click(object sender, EventArgs e)
    {
      Close();
    }

    #endregion

    #region Toaster Code
    /// <summary>
    /// Needs OriginatingChatMessage to be non-null, since its text is read unconditionally; the
    /// constructor calls this only in that case. The popup shows the first other participant,
    /// preferring the contact-list entry, or else a user built from the message sender and marked
    /// Online.
    /// </summary>
    public void ShowToaster()
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new MethodInvoker(this.ShowToaster));
        return;
      }

      ChatUser aUser;

      if (m_chatSession.ParticipantsExcludingMyself.Count > 0)
      {
        aUser = ChatClient.Instance.FindUserInContactsByLoginName(m_chatSession.ParticipantsExcludingMyself[0].Name)
                ?? m_chatSession.ParticipantsExcludingMyself[0];
      }
      else
      {
        aUser = new ChatUser(m_chatSession.OriginatingChatMessage.From, ChatUserStatus.Online);
      }

      lblContactName.Text = aUser.Name;
      lblMessage.Text = m_chatSession.OriginatingChatMessage.Text;
      lblStatusIcon.ImageIndex = FormChatClient.GetImageIndex(aUser.Status);
      // Keeps the popup from closing on its own while the mouse is over it.
      this.toasterPanel.SuspendAutoCloseWhenMouseOver = true;
      toasterPanel.ShowSplash();
    }
    #endregion
  }
}
