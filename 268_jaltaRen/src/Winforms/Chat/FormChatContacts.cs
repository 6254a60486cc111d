/*
 * Shows a dialog that lists chat contacts and lets the user pick some by clicking them. The picks
 * are returned through SelectedChatUsers, together with DialogResult OK. When the form loads, and
 * on every contact-list change, the list is built on a thread-pool thread that hands the work to
 * the UI thread; status changes update the matching labels the same way. The events come from the
 * ChatState or from ChatClient.Instance, chosen by IsUsingLCSChat, and are hooked in the
 * constructor and unhooked when the form starts closing. Contacts already in the passed session
 * are left out.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat;


namespace jaltaRen.WinForms.Chat
{
    using jaltaRen.WinForms.Chat.Properties;

   public partial class FormChatContacts : Form
   {
      /// <summary>
      /// Contacts whose labels are currently highlighted. It is cleared every time the list is
      /// rebuilt, so earlier picks are dropped.
      /// </summary>
      private List<ChatUser> m_selectedContacts;
      private List<ChatUser> m_allContacts;
      /// <summary>
      /// Whatever chatSession.Participants returned; any contact whose name matches one of these,
      /// ignoring case, gets no label.
      /// </summary>
      private readonly List<ChatUser> m_excludedContacts;
      /// <summary>
      /// Semi-transparent (alpha 155). The label's BackColor being equal to this value is itself
      /// the record that the label is selected.
      /// </summary>
      private readonly Color m_highlightColour;
      /// <summary>
      /// Pixels left free on the right of each label: a 200-pixel-wide expando gives 175-pixel
      /// labels.
      /// </summary>
      private const int constContactLabelRightMarginValue = 25;
      private readonly ChatState m_chatState;

      #region public members

      /// <summary>
      /// The setter swaps the list object; later clicks and rebuilds then add to and clear that new
      /// list.
      /// </summary>
      public List<ChatUser> SelectedChatUsers
      {
         get { return m_selectedContacts; }
         set { m_selectedContacts = value; }
      }

      public ChatState ChatState
      {
         get
         {
            return m_chatState;
         }
      }

      #endregion

      #region constructor / destructor

      /// <summary>
      /// m_chatState is set before InitializeComponent, and events are hooked only after every
      /// field is filled, so no handler sees a half-built form.
      /// </summary>
      public FormChatContacts(ChatState state, List<ChatUser> allContacts, ChatSession chatSession)
      {
         m_chatState = state;
         InitializeComponent();

         m_highlightColour =Color.FromArgb(155, Color.GreenYellow);
         // With visual styles the panels copy their colours from the custom theme loaded into the
         // task pane; without them, one fixed pair of colours is applied to every panel, including
         // the task pane.
         if (System.Windows.Forms.Application.RenderWithVisualStyles)
         {
            taskPaneContacts.UseCustomTheme(System.Windows.Forms.Application.StartupPath + "\\greenorange.dll");
            panelButtons.BackColor = taskPaneContacts.BackColor;
            panelHeader.GradientStartColor = taskPaneContacts.GradientStartColor;
            panelHeader.GradientEndColor = taskPaneContacts.GradientEndColor;
            gradientPanelAllContent.GradientStartColor = taskPaneContacts.GradientStartColor;
            gradientPanelAllContent.GradientEndColor = taskPaneContacts.GradientEndColor;
         }
         else
         {
            Color gradientStartColour = Color.FromArgb(255, 221, 235, 247);
            Color gradientEndColour = Color.FromArgb(255, 197, 221, 241);
            panelButtons.BackColor = gradientStartColour;
            panelHeader.GradientStartColor = gradientStartColour;
            panelHeader.GradientEndColor = gradientEndColour;
            gradientPanelAllContent.GradientStartColor = gradientStartColour;
            gradientPanelAllContent.GradientEndColor = gradientEndColour;
            taskPaneContacts.CustomSettings.GradientStartColor = gradientStartColour;
            taskPaneContacts.CustomSettings.GradientEndColor = gradientEndColour;
         }

         // Transparent so the gradient of gradientPanelAllContent shows through the layout table.
         tableLayoutPanel.BackColor = Color.Transparent;

         this.Icon = Resources.chatIcon;

         m_selectedContacts = new List<ChatUser>();
         // The participant list is read once here, so participants who join later are not
         // excluded.
         m_excludedContacts = chatSession.Participants;
         m_allContacts = allContacts;

         lblInstructions.Text = Resources.ContactsFormInstructions;

         HookEvents();
      }

      #endregion

      #region private methods

      /// <summary>
      /// Adds a label for each contact not already in the session and sets the header to
      /// "(online/total)". It runs first on a thread-pool thread and re-enters itself on the UI
      /// thread through Invoke. Existing items and the selection are cleared first, so each
      /// contact-list change replaces the labels already shown.
      /// </summary>
      private void PopulateContactList(List<ChatUser> chatUsers)
      {
         // Off the UI thread, Invoke blocks the worker until the same method has run on the UI
         // thread with the same list.
         if (this.InvokeRequired)
         {
            PopulateContactListDelegate method = new PopulateContactListDelegate(PopulateContactList);
            this.Invoke(method, new object[] { chatUsers });
         }
         else
         {
            expandoAllContacts.Items.Clear();
            m_selectedContacts.Clear();
            btnOk.Enabled = false;
            int onlineCount = 0;
            foreach (var aChatUser in chatUsers)
            {
               // Exclusion compares names after ToLower, so "Ann" and "ann" count as the same
               // user.
               bool userExcluded = m_excludedContacts.Any(excludedChatUser => aChatUser.Name.ToLower() == excludedChatUser.Name.ToLower());

               if (!userExcluded)
               {
                  Label contactLabel = new Label
                     {
                        ImageAlign = ContentAlignment.MiddleLeft,
                        TextAlign = ContentAlignment.MiddleLeft,
                        AutoSize = false,
                        AutoEllipsis = true,
                        Width = expandoAllContacts.Width - constContactLabelRightMarginValue,
                        ImageList = imageListStatus
                     };
                  // Only contacts that are shown are counted, so an excluded online user adds
                  // nothing to the header.
                  if (aChatUser.Status == ChatUserStatus.Online)
                  {
                     onlineCount++;
                  }
                  contactLabel.Text = FormatContactDisplayName(aChatUser.Name, aChatUser.Status);
                  contactLabel.Tag = aChatUser;
                  contactLabel.ImageIndex = FormChatClient.GetImageIndex(aChatUser.Status);
                  contactLabel.Click += ContactItemMouseClicked;
                  contactLabel.MouseHover += ContactItemMouseHover;
                  expandoAllContacts.Items.Add(contactLabel);
                  // Lets the form repaint after each label is added while a long list is being
                  // built.
                  System.Windows.Forms.Application.DoEvents();
               }
            }

            // For example, 3 online among 7 shown labels gives "All contacts (3/7)", using the
            // localized AllContacts text.
            expandoAllContacts.Text = string.Format("{0} ({1}/{2})", Resources.AllContacts, onlineCount, expandoAllContacts.Items.Count);
         }
      }

      /// <summary>
      /// Pads the name with spaces on the left so the text starts just past the status icon, then
      /// appends five spaces and the localized status.
      /// </summary>
      private string FormatContactDisplayName(string aName, ChatUserStatus status)
      {
         // make sure the text begins in an equivalent position to the parent form text
         var imageListSize = imageListStatus.ImageSize;
         int charIndent = imageListSize.Width;

         // With 16-pixel icons the target is 21 pixels.
         charIndent = charIndent + 5;
         string leftIndent = string.Empty;
         // Grows the space string one space at a time until it measures at least charIndent pixels
         // in the form font. If it never gets that wide, the last try, charIndent minus 1 spaces,
         // is kept.
         for (int repeat = 1; repeat < charIndent; repeat++)
         {
            leftIndent = new string(' ', repeat);
            if (TextRenderer.MeasureText(leftIndent, Font).Width >= charIndent) break;
         }

         string rightIndent = new string(' ', 5);
         return leftIndent + aName + rightIndent + ChatState.GetLocalizedChatUserStatus(status);
      }

      /// <summary>
      /// Finds the first label whose user has the same Identifier.ServiceName, ignoring case, and
      /// gives it the new text, icon and user object. If no label matches, only the header is
      /// refreshed.
      /// </summary>
      private void UpdateContactStatus(ChatUser aChatUserWithNewStatus)
      {
         if (this.InvokeRequired)
         {
            UpdateContactStatusDelegate method = new UpdateContactStatusDelegate(UpdateContactStatus);
            this.Invoke(method, new object[] { aChatUserWithNewStatus });
         }
         else
         {
            foreach (Label aLabel in expandoAllContacts.Items)
            {
               ChatUser chatUser = (ChatUser)aLabel.Tag;
               if (chatUser.Identifier.ServiceName.ToLower() == aChatUserWithNewStatus.Identifier.ServiceName.ToLower())
               {
                  aLabel.Text = FormatContactDisplayName(aChatUserWithNewStatus.Name, aChatUserWithNewStatus.Status);
                  aLabel.ImageIndex = FormChatClient.GetImageIndex(aChatUserWithNewStatus.Status);
                  aLabel.Tag = aChatUserWithNewStatus;
                  break;
               }
            }

            // Unlike PopulateContactList, the online figure here comes from m_chatState, while the
            // total is still the number of labels shown.
            expandoAllContacts.Text = string.Format("{0} ({1}/{2})",
                                                    Resources.AllContacts,
                                                    m_chatState.NumberOfContactsOnline,
                                                    expandoAllContacts.Items.Count);
         }
      }

      /// <summary>
      /// Runs UpdateContactStatus on a thread-pool thread, so the event source does not wait for
      /// the UI update. The callback only closes the wait handle.
      /// </summary>
      private void UserStatusChanged(object sender, ChatUserStatusChangedEventArgs e)
      {
         UpdateContactStatusDelegate method = new UpdateContactStatusDelegate(UpdateContactStatus);
         method.BeginInvoke(e.User, (ar) => { ar.AsyncWaitHandle.Close(); }, null);
      }

      private void ContactItemMouseHover(object sender, EventArgs e)
      {
         if (((Label)sender).Tag != null)
         {
            ChatUser tagUser = (ChatUser)((Label)sender).Tag;
            toolTips.Show(tagUser.ToString(), (Label)sender);
         }
      }

      /// <summary>
      /// Toggles selection. A click on a label in any other colour highlights it and adds its user;
      /// a click on a highlighted label clears it and removes its user.
      /// </summary>
      private void ContactItemMouseClicked(object sender, EventArgs e)
      {
         Label aLabel = (Label)sender;
         toolTips.Hide(aLabel);
         if (aLabel.BackColor != m_highlightColour)
         {
            aLabel.BackColor = m_highlightColour;
            if (aLabel.Tag != null)
            {
               m_selectedContacts.Add((ChatUser)aLabel.Tag);
            }
         }
         else
         {
            aLabel.BackColor = Color.Transparent;
            if (aLabel.Tag != null)
            {
               m_selectedContacts.Remove((ChatUser)aLabel.Tag);
            }
         }

         // OK is available only while at least one contact is picked.
         btnOk.Enabled = (m_selectedContacts.Count  > 0);
      }
      #endregion

      #region event handlers

      /// <summary>
      /// The list is built asynchronously after load, so the form can appear before the labels are
      /// added.
      /// </summary>
      private void FormChatContacts_Load(object sender, EventArgs e)
      {
         PopulateContactListDelegate method = new PopulateContactListDelegate(PopulateContactList);
         method.BeginInvoke(m_allContacts, (ar) => { ar.AsyncWaitHandle.Close(); }, null);
      }

      /// <summary>
      /// The designer's btnOk_ClickNonMouse forwards keyboard clicks here with a made-up
      /// left-button click, so either way the form gets the same result.
      /// </summary>
      private void btnOk_MouseClick(object sender, MouseEventArgs e)
      {
         this.DialogResult = DialogResult.OK;
      }

      /// <summary>
      /// When the owner form closes, this form's result becomes Cancel, even if OK had been set.
      /// </summary>
      private void FormChatContacts_FormClosed(object sender, FormClosedEventArgs e)
      {
         if (e.CloseReason == CloseReason.FormOwnerClosing)
         {
            this.DialogResult = DialogResult.Cancel;
         }
      }

      /// <summary>
      /// Close then raises FormClosing, which unhooks the events.
      /// </summary>
      private void btnCancel_MouseClick(object sender, MouseEventArgs e)
      {
         this.DialogResult = DialogResult.Cancel;
         Close();
      }

      /// <summary>
      /// Keeps each label the same fixed margin narrower than the expando whenever the expando is
      /// resized.
      /// </summary>
      private void expandoAllContacts_Resize(object sender, EventArgs e)
      {
         foreach (Label aLabel in expandoAllContacts.Items)
         {
            aLabel.Width = expandoAllContacts.Width - constContactLabelRightMarginValue;
         }
      }

      private void ContactListChanged(object sender, ChatContactListChangedEventArgs e)
      {
         // A login raises this with only the new user, so the list is rebuilt from all contacts.
         m_allContacts = m_chatState.AllContacts;
         PopulateContactListDelegate method = new PopulateContactListDelegate(PopulateContactList);
         method.BeginInvoke(m_allContacts, (ar) => { ar.AsyncWaitHandle.Close(); }, null);
      }
      private void FormChatContacts_FormClosing(object sender, FormClosingEventArgs e)
      {
         UnHookEvents();
      }
      #endregion

      #region CallControl.

      /// <summary>
      /// UnHookEvents reads the same IsUsingLCSChat flag, so it detaches from the same source as
      /// long as the flag has not changed in between.
      /// </summary>
      private void HookEvents()
      {
         if (m_chatState.IsUsingLCSChat)
         {
            m_chatState.ContactListChanged += ContactListChanged;
            m_chatState.UserStatusChanged += UserStatusChanged;
         }
         else
         {
            ChatClient.Instance.ContactListChanged += ContactListChanged;
            ChatClient.Instance.UserStatusChanged += UserStatusChanged;
         }
      }

      /// <summary>
      /// Detaching stops status and list events from reaching this form after it closes.
      /// </summary>
      private void UnHookEvents()
      {
         if (m_chatState.IsUsingLCSChat)
         {
            m_chatState.ContactListChanged -= ContactListChanged;
            m_chatState.UserStatusChanged -= UserStatusChanged;
         }
         else
         {
            ChatClient.Instance.ContactListChanged -= ContactListChanged;
            ChatClient.Instance.UserStatusChanged -= UserStatusChanged;
         }
      }
      #endregion

      #region Delegate types

      /// <summary>
      /// Signatures used both to marshal onto the UI thread with Invoke and to start work on the
      /// thread pool with BeginInvoke.
      /// </summary>
      private delegate void PopulateContactListDelegate(List<ChatUser> chatUsers);
      private delegate void UpdateContactStatusDelegate(ChatUser aChatUser);

      #endregion
   }
}
