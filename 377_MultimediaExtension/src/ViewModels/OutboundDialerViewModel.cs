/*
 * Runs an outbound dialer window. The constructor resets the shared dialed-number list on
 * Extension.Instance and builds the window with this object as its data context. DialContact hands
 * StartDialing to Extension.ExecuteOnThreadPool. StartDialing marks the number and any matching
 * agent row as establishing, asks the multimedia view model to place the call, then either hides
 * the window or fills ErrorText from the response, and it always resets the marks at the end.
 * ShowWindow clears the last error, refreshes the filter and focuses the digit box.
 */
using MultimediaExtension.Models;
using MultimediaExtension.Views;
using jaltaRen.Framework.Common.HttpClient;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using Syncfusion.Windows.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.UI.WebControls;
using System.Windows;
using System.Windows.Controls;
using ConversationResponseModel = Elderix.DralelioConfig.Models.ConversationResponseModel;

namespace MultimediaExtension.ViewModels
{
	public class OutboundDialerViewModel : VoiceWindowModel
	{
        /// <summary>
        /// The view model that places the call for StartDialing; the constructor sets it once.
        /// </summary>
        MultimediaViewModel mMultimediaViewModel;
        public OutboundDialerViewModel(MultimediaViewModel multimediaViewModel) 
        {
            mMultimediaViewModel = multimediaViewModel;
            // Replaces the list on the shared Extension instance, so numbers recorded by an
            // earlier dialer are dropped when a new one is built.
            Extension.Instance.OutboundDialedNumbers = new List<string>() { };
            InitiateVoiceWindow();
        }

        public void InitiateVoiceWindow()
        {
            // Failures while building the window are logged rather than rethrown, so the view
            // model is still constructed.
            try
            {
                mVoiceWindow = new OutboundDialerWindow() { DataContext = this };
                mVoiceWindow.Closing += mVoiceWindow_Closing;
                mVoiceWindow.StateChanged += mVoiceWindow_StateChanged;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error intitiating voice window during outbounddialer view model intialization [{0}]", ex);
            }
        }

        public async Task StartDialing(string digitsToDial)
        {
            try
            {
                ErrorText = string.Empty;
                // The number stays in the dialed list only while the call request is running; the
                // finally block below takes it back out once the request ends.
                Extension.Instance.OutboundDialedNumbers.Add(digitsToDial);
                IsCallEstablishing = true;

                // Set control flag IN PROGRESS
                if (AgentsFound != null)
                {
                    // Only the first agent whose LineURI equals the dialed digits is flagged; the
                    // finally block repeats the same lookup to clear that flag.
                    AgentWithACDState agentstate = AgentsFound.FirstOrDefault(x => x.LineURI == digitsToDial);
                    if (agentstate != null)
                        agentstate.IsCallEstablishing = true;
                }
                //Call OutboundCall Function
                var response = mMultimediaViewModel.AgentOutboundCall(digitsToDial);


                // Accepts any 2xx status: 200 or 204 pass, while 302 (not below 300) or 404 goes
                // to the error branch.
                if (response.HttpStatusCode >= System.Net.HttpStatusCode.OK && response.HttpStatusCode < System.Net.HttpStatusCode.MultipleChoices)
                {
                    try
                    {
                        // Hiding is assigned to Extension.ExecuteOnUIThread rather than called
                        // directly, because this method can run on a pool thread when started
                        // through DialContact.
                        Extension.ExecuteOnUIThread = HideWindow;
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Error, "An error occurred while hiding outbound dialer window: {0}", ex);
                    }
                }
                else
                {
                    try
                    {
                        // The failure body is read as JSON in the ConversationResponseModel shape;
                        // its Reason and the dialed number are passed to GetErrorReason.
                        var httpContent = await response.Content.ReadAsStringAsync();
                        var conversationResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<ConversationResponseModel>(httpContent);

                        ErrorText = string.Format(Properties.Resources.NewCallFailed, digitsToDial);
                        // The reason text is appended to the formatted failure message; if the
                        // body will not deserialize, the exception is logged and ErrorText keeps
                        // the plain failure message.
                        ErrorText += GetErrorReason(conversationResponse.Reason, digitsToDial);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Error, "Could not parse JSON response from the Originate conversation API: {0}", ex);
                        ErrorText = string.Format(Properties.Resources.NewCallFailed, digitsToDial);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from the call request itself is only logged; ErrorText then stays
                // empty, as set at the start.
                Logger.Log(this, Level.Error, "An error occurred while start dialing contact: {0}", ex);
            }
            finally
            {
                // The number is taken out of the dialed list and the establishing flags are
                // cleared on success, on failure and on exception alike.
                Extension.Instance.OutboundDialedNumbers.Remove(digitsToDial);
                IsCallEstablishing = false;

                // Set control flag FINISHED
                if (AgentsFound != null)
                {
                    AgentWithACDState agentstate = AgentsFound.FirstOrDefault(x => x.LineURI == digitsToDial);
                    if (agentstate != null)
                        agentstate.IsCallEstablishing = false;
                }
            }
        }

        public void DialContact(string digitsToDial)
        {
            // The dialing work is assigned to Extension.ExecuteOnThreadPool, so DialContact
            // returns without waiting for the call request.
            Extension.ExecuteOnThreadPool = () =>
            {
                try
                {
                    StartDialing(digitsToDial);
                    Logger.Log(this, Level.Error, "An error occurred while start dialing contact: {0}", "Asdf");
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error, "An error occurred while dialing contact: {0}", ex);
                }
            };
        }

        public void ShowDialPad()
        {
            OutboundDialerWindow window = mVoiceWindow as OutboundDialerWindow;
            window.DialPadPopup.IsOpen = true;
            // With StaysOpen false, a click outside the popup closes the dial pad.
            window.DialPadPopup.StaysOpen = false;
        }
        public override void ShowWindow()
		{
            // The previous call's error is cleared each time, before the base class shows the
            // window and the filter is refreshed.
            ErrorText = string.Empty;
            base.ShowWindow();
            UpdateFilter();
            OutboundDialerWindow window = mVoiceWindow as OutboundDialerWindow;
            // The cast gives null if mVoiceWindow is not an OutboundDialerWindow; in that case
            // focusing the digit input is skipped.
            if (window != null)
            {
                window.PART_DigitInput.Focus();
            }
        }
    }
}
