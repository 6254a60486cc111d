/*
 * Controller for the chat task, built on the UIProcess ControllerBase, that opens and arranges the
 * chat windows held in its ChatState. Showing the client defers to a connected external client
 * when there is one. Otherwise it shows ChatClientForm owned by the main form and brings it
 * forward. Session forms and the modal contacts picker are created on each call. Suspending flags
 * the state during the base suspend, and completion closes each chat command bar view of the task
 * before the base completes.
 */
using System.Windows.Forms;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat;
using Microsoft.ApplicationBlocks.UIProcess;

namespace jaltaRen.WinForms.Chat
{
    public class ChatController : ControllerBase
    {
        /// <param name="navigator"></param>
        public ChatController(Navigator navigator)
            : base(navigator)
        {
        }

        public ChatState ChatState 
        {

            // Cast with as, so this is null when State holds another type.
            get { return State as ChatState; }
        }
        #region UI related functions

        public void ShowChatClientForm()
        {
            // A connected external client takes over. The local form is used only when that client
            // is null or not connected.
            if (ChatState._lyncClient != null && ChatState._lyncClient.IsConnected)
            {
                ChatState._lyncClient.DisplayWindow();
            }
            else
            {
                if (!ChatState.ChatClientForm.Visible)
                {
                    var mainForm = WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm;

                    // Setting TopMost for the Show call and clearing it right afterwards brings
                    // the form to the front without leaving it pinned above other windows.
                    ChatState.ChatClientForm.TopMost = true;
                    ChatState.ChatClientForm.Show(mainForm);


                    ChatState.ChatClientForm.TopMost = false;
                    if (mainForm.TopMost)
                    {
                        mainForm.TopMost = true;
                    }
                }
                // Runs even when the form was already visible, so a minimized form is restored and
                // focused.
                ChatState.ChatClientForm.WindowState = FormWindowState.Normal;
                ChatState.ChatClientForm.Activate();
            }

        }

        public void HideChatClientForm()
        {
            ChatState.ChatClientForm.Hide();
        }

        /// <param name="aChatSession"></param>
        /// <param name="sessionRequestedLocally"></param>
        public void SpawnChatSessionForm(ChatSession aChatSession, bool sessionRequestedLocally)
        {
                var mainForm = WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm;
                var newForm = new FormChatSession(aChatSession, sessionRequestedLocally);

            newForm.TopMost = true;

            if (mainForm.TopMost)
            {
               mainForm.TopMost = true;
            }
            
            
                // Shown without an owner, brought to the front by setting TopMost around Show.
                newForm.Show();

                newForm.TopMost = false;

                ChatState.ChatClientForm.TopMost = false;

                if (mainForm.TopMost)
                {
                    mainForm.TopMost = true;
                    // Applies only when the main form is topmost. A remotely started session is
                    // activated and then minimized, and the toaster is shown for either kind of
                    // session.
                    if (sessionRequestedLocally == false)
                    {
                        newForm.Activate();
                        newForm.WindowState = FormWindowState.Minimized;
                    }
                    newForm.ShowToaster();
                }
        }

        protected override void SuspendTask()
        {
            // IsSuspending is true only while base.SuspendTask runs, so anything that reads the
            // state during that call sees the flag set.
            ChatState.IsSuspending = true;

            base.SuspendTask();

            ChatState.IsSuspending = false;
            
        }

        #region Chat Contacts Form UI related function calls


        /// <param name="e"></param>
        public void SpawnChatContactsForm(AddChatUsersRequestEventArgs e)
        {
                var chatContactsForm = new FormChatContacts(ChatState, ChatClient.Instance.AllContacts, e.ChatSession);
                // The picker is modal and owned by e.Owner. Only OK passes the picked users to
                // ChatState.AddUsersToSession by session ID; any other result discards them.
                var dialogResult = chatContactsForm.ShowDialog(e.Owner);
                switch (dialogResult)
                {
                    case DialogResult.OK:
                        ChatState.AddUsersToSession(e.ChatSession.SessionID, chatContactsForm.SelectedChatUsers);
                        break;
                    case DialogResult.Cancel:
                        break;
                    default:
                        break;
                }
                // ShowDialog does not dispose the form on close, so it is disposed here after
                // SelectedChatUsers has been read.
                chatContactsForm.Dispose();
        }

        #endregion
        #endregion

        #region ControllerBase - Event Handling and Subscription

        /// <param name="taskArguments"></param>
        public override void EnterTask(TaskArgumentsHolder taskArguments)
        {
            base.EnterTask(taskArguments);
        }

        #endregion

        #region IController - Event Handling and Subscription
        public override void CompleteTask()
        {
            // Only ChatClientCommandBarView controls are closed. A null or empty collection goes
            // straight to the base completion.
            var controls = WindowsFormViewManager.GetCurrentControls(State.TaskId);
            if (controls != null && controls.Count > 0)
            {
                foreach (var control in controls.Values)
                {
                    if (control is ChatClientCommandBarView)
                    {
                        (control as ChatClientCommandBarView).CloseView();
                    }
                }
            }

            base.CompleteTask();
        }


        #endregion
    }
}
