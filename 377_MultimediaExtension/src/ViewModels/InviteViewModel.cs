/*
 * Drives an invite window for a call: the user enters digits or picks an agent, and the invite
 * request goes through the call conversation view model. The request runs on the thread pool, with
 * NoInvitePending false while it is out so the window can block a second invite. On an Accepted
 * status the window is hidden on the UI thread; otherwise ErrorText gets a formatted message plus
 * the reason. The window is built in the constructor, and DisposeWindow detaches its Closing and
 * StateChanged handlers before closing it.
 */
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI;
using MultimediaExtension.Models;
using MultimediaExtension.Views;
using jaltaRen.Framework.Common.HttpClient;
using System;
using System.Linq;
using System.Net;
using System.Windows;

namespace MultimediaExtension.ViewModels
{
    internal class InviteViewModel : VoiceWindowModel
    {
        #region Constructor

        private CallConversationViewModel mCallConversationViewModel;
        internal InviteViewModel(CallConversationViewModel callConversationViewModel)
        {
            mCallConversationViewModel = callConversationViewModel;
            // The window binds to this instance, so NoInvitePending and ErrorText changes reach
            // it.
            mVoiceWindow = new InviteWindow() {DataContext = this};
            mVoiceWindow.Closing += mVoiceWindow_Closing;
            mVoiceWindow.StateChanged += mVoiceWindow_StateChanged;
        }

        #endregion

        #region Bind to UI properties
        //
        // Summary:
        //     While send to VS API, invite is not allowed.
        public bool NoInvitePending
        {
            get
            {
                return mNoInvitePending;
            }
            set
            {
                SetPropertyValue(value, ref mNoInvitePending, new[] { nameof(NoInvitePending) });
            }
        }

        private bool mNoInvitePending = true;
        #endregion

        #region Actions
        public void InviteContact(string digitsToDial)
        {
            Extension.ExecuteOnThreadPool = () =>
            {
                base.ErrorText = string.Empty;
                NoInvitePending = false;
                // Blocks this thread-pool thread until the response returns; the flag is reset
                // before the status check, so both success and failure re-enable inviting.
                HttpResponse httpResponse = mCallConversationViewModel.InviteContact(digitsToDial);
                NoInvitePending = true;
                // Only 202 Accepted counts as success; any other status, 200 included, goes to the
                // error branch.
                if (httpResponse.HttpStatusCode == HttpStatusCode.Accepted)
                {
                    // Succeeded
                    Extension.ExecuteOnUIThread = this.HideWindow;
                }
                else
                {
                    // Showing accurate error message to the user
                    base.ErrorText = string.Format(
                    MultimediaExtension.Properties.Resources.ErrorInvite, digitsToDial);
                    base.ErrorText += base.GetErrorReason(httpResponse.StatusText);
                }
            };  
        }

        public void InviteContact(AgentWithACDState agent)
        {
            // The agent's LineURI is passed as the digits string, so agents share the same request
            // path and error text.
            this.InviteContact(agent.LineURI);
        }

        public void CancelInvite()
        {
            Extension.ExecuteOnThreadPool = () =>
            {
                this.mCallConversationViewModel.CancelInvite();
            };
        }

        public void ShowDialPad()
        {
            var window = mVoiceWindow as InviteWindow;
            window.DialPadPopup.IsOpen = true;
            window.DialPadPopup.StaysOpen = false;
        }

        public void DisposeWindow()
        {
            // Handlers come off first so the Closing handler does not run for this final Close.
            mVoiceWindow.Closing -= mVoiceWindow_Closing;
            mVoiceWindow.StateChanged -= mVoiceWindow_StateChanged;
            mVoiceWindow.Close();
        }

        public override void ShowWindow()
        {
            base.ErrorText = String.Empty; // Clean up potential errors from earlier click on external address book
            // Places the window 10 units right of and below the call window's position.
            mVoiceWindow.Left = this.mCallConversationViewModel.GetWindowLeft() + 10;
            mVoiceWindow.Top = this.mCallConversationViewModel.GetWindowTop() + 10;
            mVoiceWindow.Show();
            mVoiceWindow.Activate();
            this.UpdateFilter();
            var window = mVoiceWindow as InviteWindow;
            if (window != null)
            {
                // Focus goes to the digit input so the user can type at once.
                window.PART_DigitInput.Focus();                
            }
        }
        #endregion
    }
}
