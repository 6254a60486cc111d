/*
 * Drives the floating window for one voice conversation. The constructor must run first: it
 * creates the window, hooks its events, and builds the toolbar buttons from action keys on the
 * shared MultimediaViewModel, if the host exposes one. UpdateCallConversationDetails turns the
 * conversation's supplemental details into the title and the call-variable rows. DialPadClicked
 * collects key presses and sends them as one DTMF string after a one-second pause. ShowWindow,
 * HideWindow and BringToFront queue their work through Extension.ExecuteOnUIThread and remember
 * the window position between sessions. DisposeWindow releases the window and clears the media
 * view model under the digit lock, so a pending digit timer cannot send after disposal.
 */
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.HttpClient;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Timezone;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Lookup;
using MultimediaExtension.Views;
using Elderix.Routing.Workflow.Common.Telephony;
using Csla;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using static Ignite.Extensibility.UI.UniversalResources;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using System.Threading.Tasks;
using Ignite.Extensibility.Utilities;

namespace MultimediaExtension.ViewModels
{
    /// <summary>
    /// Each instance owns the CallConversationWindow it creates and the InviteViewModel built
    /// around it, and serves exactly one MediaViewModel until DisposeWindow clears it.
    /// </summary>
    public class CallConversationViewModel : VoiceWindowModel
    {
        #region Constructors

        public CallConversationViewModel(MediaViewModel mediaViewModel)
        {
            // The invite view model receives this instance so it can call back into InviteContact
            // and CancelInvite.
            mInviteViewModel = new InviteViewModel(this);
            // This must be assigned before UpdateCallConversationDetails below, which reads the
            // MediaViewModel property, a wrapper around this field.
            mMediaViewModel = mediaViewModel;
            mFirstShow = true;
            mFirstBringToFront = true;
            // The collection must exist before UpdateCallConversationDetails runs, because that
            // method clears it and then fills it.
            CallVariablesCollection = new ObservableCollection<CallVariables>();
            UpdateCallConversationDetails();

            // DataContext is this instance, so every binding in the window resolves against these
            // properties and buttons.
            mVoiceWindow = new CallConversationWindow();
            mVoiceWindow.DataContext = this;

            //Events
            mVoiceWindow.Closing += new CancelEventHandler(mVoiceWindow_Closing);
            // DisposeWindow removes these three subscriptions with freshly built delegates of the
            // same target and method, which delegate equality treats as the same handler.
            mVoiceWindow.StateChanged += new EventHandler(mVoiceWindow_StateChanged);
            mVoiceWindow.Deactivated += new EventHandler(mCallConversationWindow_Deactivated);

            //Multimedia View Model
            IFeature voicesVoiceFeature = MediaViewModel.Extension.ExtensionHost.GetMultimediaFeature();
            // If the feature or its MultimediaViewModel is absent, mMultimediaViewModel, every
            // button property and ActionButtons stay null, which is why
            // UpdateCallConversationButtonStates tests mMultimediaViewModel before touching
            // anything.
            if (voicesVoiceFeature != null)
            {
                // Takes the first dashboard view model of type MultimediaViewModel; the as-cast
                // yields null when there is none.
                MultimediaViewModel mmVm = voicesVoiceFeature.DashboardViewModels.FirstOrDefault(vm => vm is MultimediaViewModel) as MultimediaViewModel;
                if (mmVm != null)
                {
                    mMultimediaViewModel = mmVm;
                    // The second argument is icon path geometry. The last argument is a flag that
                    // is true here and at most of the other buttons.
                    DialPadButton = new CallConversationButtonViewModel(mMultimediaViewModel.MediaActionStateController.DialPadActionKey, "M21.13,20.386001L29.391,20.386001 29.391,28.646 21.13,28.646z M10.617001,20.386001L18.878,20.386001 18.878,28.646 10.617001,28.646z M0.10499954,20.386001L8.3660002,20.386001 8.3660002,28.646 0.10499954,28.646z M1.2175255,11.21253L1.2175255,17.433791 7.4374743,17.433791 7.4374743,11.21253z M21.163,10.194L29.422,10.194 29.422,18.453 21.163,18.453z M10.650001,10.194L18.91,10.194 18.91,18.453 10.650001,18.453z M0,9.9950005L8.6549997,9.9950005 8.6549997,18.652001 0,18.652001z M21.13,0L29.391,0 29.391,8.2600008 21.13,8.2600008z M10.617001,0L18.878,0 18.878,8.2600008 10.617001,8.2600008z M0.10499954,0L8.3660002,0 8.3660002,8.2600008 0.10499954,8.2600008z", true);

                    // Visibility is set straight after construction, so the dial pad starts
                    // visible only for conversations on a MediaServerMediaController server.
                    DialPadButton.IsVisible = (mMediaViewModel.Model.MediaServerType == NodeTypes.MediaServerMediaController);

                    InviteButton = new CallConversationButtonViewModel(mMultimediaViewModel.MediaActionStateController.InviteActionKey, "M13.300841,3.01C15.380951,3.0100001 17.066282,5.0947516 17.066282,7.6678176 17.066282,9.8137918 15.985727,11.367228 14.49029,12.143266 14.311898,12.235769 14.00721,12.494883 14.00721,12.785296 14.00721,13.075511 14.308697,13.321723 14.49029,13.386725 17.591758,14.50018 20.272545,15.988453 21.333,19.002999L5.2700001,19.002999C6.3415848,15.958652 9.0119414,14.612186 12.112091,13.379025 12.281383,13.311322 12.535973,13.054709 12.535973,12.785296 12.535973,12.515684 12.275584,12.265672 12.112091,12.182367 10.586155,11.385428 9.5360894,9.8580441 9.5360894,7.6678176 9.5360894,5.0947516 11.221529,3.0100001 13.300841,3.01z M8.0311258,0C9.3956189,2.3841858E-07 10.578517,0.9049015 11.24,2.2486463 9.4796667,3.1797004 8.2452297,5.2525876 8.2452297,7.6679225 8.2452297,9.7290998 9.0480382,11.486829 10.48682,12.653522 8.6261697,13.453116 6.8500971,14.44661 5.5434918,15.992001L0,15.992001C1.0715914,12.94772 3.74218,11.600228 6.8423473,10.368435 7.0115328,10.300736 7.2661059,10.044238 7.2661058,9.7747192 7.2661059,9.5051308 7.0056729,9.2551327 6.8423473,9.1704731 5.316268,8.3749781 4.266186,6.8476775 4.2661861,4.6575611 4.266186,2.0846172 5.9517111,2.3841858E-07 8.0311258,0z", true);

                    // The flag is computed once, at construction. It is true only when the folder
                    // already holds more than one SIP conversation. Later changes arrive through
                    // ShowInviteAndDialPadButton.
                    MergeButton = new CallConversationButtonViewModel(mMultimediaViewModel.MediaActionStateController.MergeActionKey, "M131.094870809931,161.88159493238C126.293509725947,161.88159493238 122.381552938838,164.62800911695 122.381552938838,167.99846199781 122.381552938838,171.400515830817 126.293509725947,174.146945274177 131.094870809931,174.146945274177L259.744040731806,174.146945274177C264.544852499384,174.146945274177 268.456809286494,171.400515830817 268.456809286494,167.99846199781 268.456809286494,164.62800911695 264.544852499384,161.88159493238 259.744040731806,161.88159493238z M131.094870809931,125.30461434156C126.293509725947,125.30461434156 122.381552938838,128.05102852613 122.381552938838,131.4527161482 122.381552938838,134.85440377027 126.293509725947,137.600817954841 131.094870809931,137.600817954841L259.744040731806,137.600817954841C264.544852499384,137.600817954841 268.456809286494,134.85440377027 268.456809286494,131.4527161482 268.456809286494,128.05102852613 264.544852499384,125.30461434156 259.744040731806,125.30461434156z M22.7608864349313,88.6339218977118C17.9150269073434,88.6339218977118 14.0030682128854,91.3803360822822 14.003070120234,94.7820237043525 14.0030682128854,98.1524689558173 17.9150269073434,100.898890769782 22.7608864349313,100.898890769782L131.094870809931,100.898890769782 151.365546469111,100.898890769782 259.744040731806,100.898890769782C264.544852499384,100.898890769782 268.456809286494,98.1524689558173 268.456809286494,94.7820237043525 268.456809286494,91.3803360822822 264.544852499384,88.6339218977118 259.744040731806,88.6339218977118L151.365546469111,88.6339218977118 131.094870809931,88.6339218977118z M22.7608864349313,51.931990897956C17.9150269073434,51.931990897956 14.0030682128854,54.6784050825263 14.003070120234,58.0800888898993 14.0030682128854,61.4817765119697 17.9150269073434,64.22819069654 22.7608864349313,64.22819069654L151.365546469111,64.22819069654C156.210852865595,64.22819069654 160.122824911494,61.4817765119697 160.122824911494,58.0800888898993 160.122824911494,54.6784050825263 156.210852865595,51.931990897956 151.365546469111,51.931990897956z M22.7608864349313,15.3862555387641C17.9150269073434,15.3862536314155 14.0030682128854,18.1326687696601 14.003070120234,21.5343563917304 14.0030682128854,24.9048016431952 17.9150269073434,27.6512177351142 22.7608864349313,27.6512196424628L151.365546469111,27.6512196424628C156.210852865595,27.6512177351142 160.122824911494,24.9048016431952 160.122824911494,21.5343563917304 160.122824911494,18.1326687696601 156.210852865595,15.3862536314155 151.365546469111,15.3862555387641z M7.157547716517,0L169.502509359736,0C173.503470663447,-1.27523890114389E-06,176.704016928095,2.27820209294805,176.704016928095,5.05585888654241L176.704016928095,67.4428208234931 278.147971395869,67.4428208234931C282.104453329463,67.4428208234931,285.304984335322,69.6897843244697,285.304984335322,72.4674408796454L285.304984335322,186.443148887458C285.304984335322,189.25203255445,282.104453329463,191.498996055427,278.147971395869,191.498996055427L115.802474264521,191.498996055427C111.846015219111,191.498996055427,108.600966696162,189.25203255445,108.600966696162,186.443148887458L108.600966696162,124.056178367438 7.157547716517,124.056178367438C3.20108890952542,124.056178367438,0,121.809214866462,0,119.031558311286L0,5.05585888654241C0,2.27820209294805,3.20108890952542,-1.27523890114389E-06,7.157547716517,0z", MediaViewModel.FolderContentViewModel.SipConversations.Count() > 1);

                    HoldContactButton = new CallConversationButtonViewModel(mMultimediaViewModel.MediaActionStateController.HoldContactActionKey, "M38.668834,36.615738L38.413822,36.982094C35.291652,41.71722 35.812908,48.165199 39.974968,52.328129 44.137378,56.488868 50.584438,57.010032 55.319351,53.888809L55.687591,53.632545z M48.602794,31.503002C46.259212,31.503002,43.915767,32.17168,41.887081,33.509033L41.521537,33.763427 58.537567,50.782223 58.792633,50.415718C61.913654,45.681274 61.393482,39.232292 57.23212,35.069275 54.8526,32.691761 51.727573,31.503002 48.602794,31.503002z M48.602306,28.301C52.542572,28.300825 56.482925,29.804064 59.49007,32.811241 65.503559,38.824394 65.503063,48.573082 59.49007,54.586235 53.47578,60.60059 43.728656,60.60059 37.715068,54.586235 31.702978,48.573082 31.702978,38.824394 37.715068,32.811241 40.721862,29.804764 44.66204,28.301174 48.602306,28.301z M41.371997,0L41.371997,24.455753C38.66175,25.472755 36.168205,27.045658 34.058868,29.153763 30.173896,33.037971 28.034559,38.203281 28.034559,43.698097 28.034559,44.994896 28.162861,46.269699 28.395864,47.517002L21.404138,42.550892 18.962,40.815963 18.962,40.862999 0,40.862999 0,16.013 18.827118,16.013 21.404138,14.18243z", true);
                    // Only transfer, hold, remove-hold and hang-up go into ActionButtons.
                    // ShowActionButton searches only this collection, so dial pad, invite, merge
                    // and hold-contact must be toggled through their own properties.
                    ActionButtons = new ObservableCollection<CallConversationButtonViewModel>();
                    // The label comes from ActionItems looked up by the same key the button
                    // carries, so key and label stay paired. The click handler is the OnTransfer
                    // method of this instance.
                    TransferButton = new CallConversationButtonViewModel(mMultimediaViewModel.MediaActionStateController.TransferKey, mMultimediaViewModel.MediaActionStateController.ActionItems[mMultimediaViewModel.MediaActionStateController.TransferKey], true, (Action)OnTransfer);
                    ActionButtons.Add(TransferButton);
                    // The lambdas read the MediaViewModel property when clicked, not when built,
                    // so they always act on whatever the field holds at that moment.
                    HoldButton = new CallConversationButtonViewModel(mMultimediaViewModel.MediaActionStateController.HoldActionKey, mMultimediaViewModel.MediaActionStateController.ActionItems[mMultimediaViewModel.MediaActionStateController.HoldActionKey], true, () => { mMultimediaViewModel.HoldMedia(MediaViewModel); });
                    ActionButtons.Add(HoldButton);
                    RemoveHoldButton = new CallConversationButtonViewModel(mMultimediaViewModel.MediaActionStateController.RemoveHoldActionKey, mMultimediaViewModel.MediaActionStateController.ActionItems[mMultimediaViewModel.MediaActionStateController.RemoveHoldActionKey], true, () => { mMultimediaViewModel.RemoveHoldMedia(MediaViewModel); });
                    ActionButtons.Add(RemoveHoldButton);
                    HangUpButton = new CallConversationButtonViewModel(mMultimediaViewModel.MediaActionStateController.EndConversationActionKey, mMultimediaViewModel.MediaActionStateController.ActionItems[mMultimediaViewModel.MediaActionStateController.EndConversationActionKey], true, () => { mMultimediaViewModel.EndConversation(MediaViewModel); });
                    ActionButtons.Add(HangUpButton);
                }
            }


            // Participants is rebuilt only here, so the list reflects CallParticipants as it was
            // at construction.
            Participants = new ObservableCollection<string>();

            // The value is split on ';' with no trimming or filtering. "a;b" gives two entries,
            // and an empty string gives one empty entry, which still counts in ParticipantsLabel.
            foreach(string contact in mMediaViewModel.CallParticipants.Split(';'))
            {
                Participants.Add(contact);
            };
        }
        #endregion

        #region Public Properties
        public MediaViewModel MediaViewModel
        {
            get
            {
                return mMediaViewModel;
            }
        }

        /// <summary>
        /// The title is recomputed on every read. UpdateCallConversationDetails raises its change
        /// notification so bindings read it again.
        /// </summary>
        public string ConversationTitle
        {
            get
            {
                string returnValue = string.Empty;
                Conversation conversation = (Conversation)MediaViewModel.Model.Source;
                IDictionary<string, MatchedPair<string>> supplementalDetails = conversation.SupplementalDetails;
                // Supplemental details win over model fields throughout this getter; each stored
                // value is the Second half of its MatchedPair.
                string FromAddress = string.Empty;

                if (supplementalDetails.ContainsKey("FromAddress"))
                {
                    FromAddress = supplementalDetails["FromAddress"].Second;

                }
                else
                {
                    FromAddress = MediaViewModel.Model.FromAddress;
                }

                // Finds the agent whose ID matches the employee's active voice agent. Its dialable
                // is LineURI for MediaServerMediaController agents and Dialable otherwise, and it
                // is compared with the caller address below.
                var agent = MediaViewModel.EmployeeAssistant.Agents.Query(q => q.FirstOrDefault(a => a.ID == MediaViewModel.EmployeeAssistant.GetActiveVoiceAgent()));
                string ActiveAgentDialable = "";
                if (agent != null)
                {
                    ActiveAgentDialable = agent.MediaServerType == NodeTypes.MediaServerMediaController ? agent.GetEmployee().LineURI : agent.Dialable;
                }

                //if this conversation involves outbound call, then show ToName/ToDialable(dnis)
                //also check if the conversation is external call/queue callback, but details are not updated yet
                if ((agent != null && FromAddress == ActiveAgentDialable) || FromAddress == String.Empty)
                {
                    // Destination branch: for example, ToName "Sales" and ToAddress "2000" give
                    // "Sales - 2000".
                    if (supplementalDetails.ContainsKey("ToName"))
                    {
                        returnValue += supplementalDetails["ToName"].Second;
                    }
                    else
                    {
                        returnValue += MediaViewModel.Model.ToName;
                    }

                    // The separator is added only after a non-blank name, so a missing name leaves
                    // just the address rather than a leading " - ".
                    if (!String.IsNullOrWhiteSpace(returnValue))
                    {
                        returnValue += " - ";
                    }

                    if (supplementalDetails.ContainsKey("ToAddress"))
                    {
                        returnValue += supplementalDetails["ToAddress"].Second;
                    }
                    else
                    {
                        returnValue += MediaViewModel.Model.ToAddress;
                    }
                }
                else
                {
                    // Caller branch: FromName "Ann" with address "5551234" gives "Ann - 5551234",
                    // and a blank name gives "5551234".
                    if (supplementalDetails.ContainsKey("FromName"))
                    {
                        returnValue += supplementalDetails["FromName"].Second;
                    }
                    else
                    {
                        returnValue += MediaViewModel.Model.FromName;
                    }

                    if (!String.IsNullOrWhiteSpace(returnValue))
                    {
                        returnValue += " - ";
                    }

                    returnValue += FromAddress;
                }

                return returnValue;
            }
        }

        public CallConversationButtonViewModel DialPadButton { get; private set; }

        public CallConversationButtonViewModel InviteButton { get; private set; }

        public CallConversationButtonViewModel MergeButton { get; private set; }

        public CallConversationButtonViewModel HoldContactButton { get; private set; }

        public CallConversationButtonViewModel HoldButton { get; private set; }

        public CallConversationButtonViewModel RemoveHoldButton { get; private set; }

        public CallConversationButtonViewModel HangUpButton { get; private set; }

        public CallConversationButtonViewModel TransferButton { get; private set; }

        public ObservableCollection<CallConversationButtonViewModel> ActionButtons { get; set; }

        /// <summary>
        /// One display row: a label and a value, each paired with the brush it is drawn in.
        /// </summary>
        public class CallVariables : ViewModelBase
        {
            public KeyValuePair<String, SolidColorBrush> mVariableName;
            public KeyValuePair<String, SolidColorBrush> mVariableValue;

            public KeyValuePair<String, SolidColorBrush> VariableName
            {
                get
                {
                    return mVariableName;
                }
                set
                {
                    // The setter goes through SetPropertyValue with the property's own name, the
                    // same pattern ShowTransferWindow uses.
                    SetPropertyValue(value, ref mVariableName, "VariableName");
                }
            }

            public KeyValuePair<String, SolidColorBrush> VariableValue
            {
                get
                {
                    return mVariableValue;
                }
                set
                {
                    SetPropertyValue(value, ref mVariableValue, "VariableValue");
                }
            }

            /// <summary>
            /// Both pairs are assigned through their setters rather than straight into the fields.
            /// </summary>
            public CallVariables(String variableName, SolidColorBrush variableNameColor, String variableValue, SolidColorBrush variableValueColor)
                : base(false)
            {

                VariableName = new KeyValuePair<string, SolidColorBrush>(variableName, variableNameColor);
                VariableValue = new KeyValuePair<string, SolidColorBrush>(variableValue, variableValueColor);

            }

            public override List<String> GetAutoUpdatePropertyNames()
            {
                return null;
            }
        }

        /// <summary>
        /// Holds all of the CallVariable instances that belong to this conversation.
        /// These CallVariables are displayed when the conversation window is expanded.
        /// </summary>
        public ObservableCollection<CallVariables> CallVariablesCollection { get; private set; }

        /// <summary>
        /// List of Participants for Merge
        /// </summary>
        public ObservableCollection<string> Participants { get; set; }

        /// <summary>
        /// The text is built on each read, for example "Participants [2]" when the list holds two
        /// entries, with the label taken from localized resources.
        /// </summary>
        public string ParticipantsLabel
        {
            get
            {
                return String.Format("{0} [{1}]", Properties.Resources.Participants, Participants.Count);
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// The flag is raised before the transfer request, so the window's transfer view can react;
        /// nothing in this class sets it back to false.
        /// </summary>
        public void OnTransfer()
        {
            ShowTransferWindow = true;
            mMultimediaViewModel.OnTransferItem(MediaViewModel,true);

        }

        /// <summary>
        /// Matches on the localized action's ActionName and changes only the first match; it does
        /// nothing when no action button carries that action.
        /// </summary>
        public void ShowActionButton(ActionName actionName, bool show)
        {
            CallConversationButtonViewModel result = ActionButtons.FirstOrDefault(b => b.LocalizedActionName.ActionName == actionName);
            if (result != null)
            {
                result.IsVisible = show;
            }
        }

        /// <summary>
        /// Invite and dial pad always share one visibility value, while merge is controlled
        /// separately.
        /// </summary>
        public void ShowInviteAndDialPadButton(bool show, bool showMerge)
        {
            InviteButton.IsVisible = show;
            DialPadButton.IsVisible = show;
            MergeButton.IsVisible = showMerge;
        }

        /// <summary>
        /// Rebuilds the whole detail list on the UI thread, in this order: title notification,
        /// clear, caller and destination rows, queue rows, then the filtered call variables drawn
        /// in gray.
        /// </summary>
        public void UpdateCallConversationDetails()
        {
            Extension.ExecuteOnUIThread = new Action(() =>
            {
                bool isConsultationCall = false;

                //Update Conversation Title
                OnPropertyChanged("ConversationTitle");

                //Conversation's supplemental details
                Conversation conversation = (Conversation)MediaViewModel.Model.Source;
                IDictionary<string,jaltaRen.Framework.Common.Collections.MatchedPair<string>> supplementalDetails = conversation.SupplementalDetails;

                //Update call variables
                CallVariablesCollection.Clear();

                // Detail names are matched case-insensitively on MatchedPair.First. A miss yields
                // the default pair, which the checks below compare against.
                var supervisorIdKvp = supplementalDetails.FirstOrDefault(det => det.Value.First.ToLower().Equals("supervisorid"));
                var outboundCallTypeKvp = supplementalDetails.FirstOrDefault(det => det.Value.First.ToLower().Equals("outboundcalltype"));
                if (!outboundCallTypeKvp.Equals(default(KeyValuePair<string,jaltaRen.Framework.Common.Collections.MatchedPair<string>>)))
                {
                    if (!supervisorIdKvp.Equals(default(KeyValuePair<string, jaltaRen.Framework.Common.Collections.MatchedPair<string>>)))
                    {
                        // The call counts as a consultation only when OutboundCallType and
                        // SupervisorID are both present and SupervisorID equals the signed-in
                        // employee's ID.
                        if (supervisorIdKvp.Value.Second.Equals(Extension.Instance.EmployeeAssistant.Employee.ID.ToString()))
                        {
                            isConsultationCall = true;
                            var helpeeNameVariable = supplementalDetails.FirstOrDefault(det => det.Value.First.ToLower().Equals("requesthelpfromname"));

                            // For a consultation the rows describe the helper's side: the
                            // signed-in employee as caller, the requesting agent's name, and the
                            // model's caller address shown as the destination number.
                            AddCallVariable(Properties.Resources.FromName, Brushes.Black, Extension.Instance.EmployeeAssistant.Employee.Name, Brushes.Black);
                            // When no requesthelpfromname detail exists, the default pair's Value
                            // is null, so the row is skipped.
                            if (helpeeNameVariable.Value != null)
                            {
                                AddCallVariable(Properties.Resources.ToName, Brushes.Black, helpeeNameVariable.Value.Second, Brushes.Black);
                            }

                            if (!MediaViewModel.Model.FromAddress.IsNullOrEmpty())
                            {
                                AddCallVariable(Properties.Resources.ToAddress, Brushes.Black, MediaViewModel.Model.FromAddress, Brushes.Black);
                            }
                        }
                    }
                }

                if (!isConsultationCall)
                {
                    // Taken together, the two tests skip the From Name row exactly when a
                    // CallerName detail holds the same text the row would show. For example,
                    // CallerName "Ann", no FromName, and model FromName "Ann" give no row.
                    if (!supplementalDetails.ContainsKey("CallerName") || supplementalDetails.ContainsKey("FromName") || supplementalDetails["CallerName"].Second != MediaViewModel.Model.FromName)
                    {
                        if (!supplementalDetails.ContainsKey("CallerName") || !supplementalDetails.ContainsKey("FromName") || supplementalDetails["CallerName"].Second != supplementalDetails["FromName"].Second)
                        {
                            AddCallVariable(Properties.Resources.FromName, Brushes.Black, supplementalDetails.ContainsKey("FromName") ? supplementalDetails["FromName"].Second : MediaViewModel.Model.FromName, Brushes.Black);
                        }

                    }

                    // Same rule for the caller number: the row is skipped when ANI equals the
                    // value that would be shown, which is the FromAddress detail if present and
                    // the model's FromAddress otherwise.
                    if (!supplementalDetails.ContainsKey("ANI") || supplementalDetails.ContainsKey("FromAddress") || supplementalDetails["ANI"].Second != MediaViewModel.Model.FromAddress)
                    {
                        if (!supplementalDetails.ContainsKey("ANI") || !supplementalDetails.ContainsKey("FromAddress") || supplementalDetails["ANI"].Second != supplementalDetails["FromAddress"].Second)
                        {
                            AddCallVariable(Properties.Resources.FromPhoneNumber, Brushes.Black, supplementalDetails.ContainsKey("FromAddress") ? supplementalDetails["FromAddress"].Second : MediaViewModel.Model.FromAddress, Brushes.Black);
                        }
                    }

                    // The To Name row has no duplicate check; only AddCallVariable's blank-value
                    // test can drop it.
                    AddCallVariable(Properties.Resources.ToName, Brushes.Black, supplementalDetails.ContainsKey("ToName") ? supplementalDetails["ToName"].Second : MediaViewModel.Model.ToName, Brushes.Black);

                    // Same rule for the dialed number: the row is skipped when DNIS equals the
                    // ToAddress detail, or the model's ToAddress when that detail is absent.
                    if (!supplementalDetails.ContainsKey("DNIS") || supplementalDetails.ContainsKey("ToAddress") || supplementalDetails["DNIS"].Second != MediaViewModel.Model.ToAddress)
                    {
                        if (!supplementalDetails.ContainsKey("DNIS") || !supplementalDetails.ContainsKey("ToAddress") || supplementalDetails["DNIS"].Second != supplementalDetails["ToAddress"].Second)
                        {
                            AddCallVariable(Properties.Resources.ToPhoneNumber, Brushes.Black, supplementalDetails.ContainsKey("ToAddress") ? supplementalDetails["ToAddress"].Second : MediaViewModel.Model.ToAddress, Brushes.Black);
                        }
                    }
                }

                // Queue rows are added for consultations too; blank values are dropped by
                // AddCallVariable.
                AddCallVariable(Properties.Resources.QueueName, Brushes.Black, MediaViewModel.Model.QueueName, Brushes.Black);
                AddCallVariable(Properties.Resources.QueueDialable, Brushes.Black, MediaViewModel.Model.QueueDialable, Brushes.Black);
                AddCallVariable(Properties.Resources.QueueReporting, Brushes.Black, MediaViewModel.Model.QueueReporting, Brushes.Black);

                // This list of screen-pop variables, sorted by display name, is used only to find
                // date and time formats for the two callback fields below.
                List<CallVariable> schema = CallVariableCollection.GetAll().Where(n => n.SendToScreenPop).OrderBy(m => m.DisplayName).ToList();
                foreach(KeyValuePair<string, MatchedPair<string>> cvItem in SupplementalDetailsFilter.GetCallVariables(supplementalDetails, MediaViewModel.Model.MediaServerType))
                {
                    // The callback fields are matched by name, ignoring case, and converted only
                    // when the list has an entry named "<<CallbackTimeReceived>>" or
                    // "<<CallbackPreferredDateTime>>". Otherwise the raw text is shown.
                    if (String.Equals(cvItem.Value.First, "CallbackTimeReceived", StringComparison.InvariantCultureIgnoreCase))
                    {
                        CallVariable var = schema.FirstOrDefault(v => v.Name == "<<CallbackTimeReceived>>");
                        if (var != null)
                        {
                            // The converted text is written back into the pair's Second before the
                            // row is built from it.
                            cvItem.Value.Second = ConvertToLocalTime(var, cvItem.Value.Second);
                        }
                    }
                    else if(String.Equals(cvItem.Value.First, "CallbackPreferredDateTime", StringComparison.InvariantCultureIgnoreCase))
                    {
                        CallVariable var = schema.FirstOrDefault(v => v.Name == "<<CallbackPreferredDateTime>>");
                        if (var != null)
                        {
                            cvItem.Value.Second = ConvertToLocalTime(var, cvItem.Value.Second);
                        }
                    }

                    // In a consultation, the callername label is replaced by the localized
                    // Customer text, because the caller is the customer and not the agent asking
                    // for help.
                    if (isConsultationCall && cvItem.Value.First.ToLower().Equals("callername"))
                    {
                        cvItem.Value.First = Properties.Resources.Customer;
                    }

                    // These rows bypass AddCallVariable, so blank values still produce a row here.
                    CallVariablesCollection.Add(new CallVariables(cvItem.Value.First, Brushes.DimGray, cvItem.Value.Second, Brushes.DimGray));
                }
            });
        }

        /// <summary>
        /// A value that DateTime.TryParse cannot read is returned unchanged. A parsed value is
        /// treated as UTC, moved to local time, and formatted with the variable's date and time
        /// format types.
        /// </summary>
        private static string ConvertToLocalTime(CallVariable item, string value)
        {
            // Convert the date/time to local time
            DateTime dateTime;
            if (DateTime.TryParse(value, out dateTime))
            {
                value = TelephonyHelper.ExtractDateTimeValue(LocalDateTime.ConvertToTimeFromUTC(dateTime), item.DateFormatType, item.TimeFormatType);
            }
            return value;
        }

        /// <summary>
        /// Values that are null, empty or whitespace are dropped, so a label never appears without
        /// a value.
        /// </summary>
        private void AddCallVariable(String variableName, SolidColorBrush variableNameColor, String variableValue, SolidColorBrush variableValueColor)
        {
            if (!String.IsNullOrWhiteSpace(variableValue))
            {
                CallVariablesCollection.Add(new CallVariables(variableName, variableNameColor, variableValue, variableValueColor));
            }
        }

        #region Dial Pad

        /// <summary>
        /// Each digit is appended and restarts a one-second timer, so pressing 1, 2 and 3 less than
        /// a second apart sends one DTMF string "123" a second after the 3. mDigitsStored starts
        /// null, and null + "1" is "1" in C#.
        /// </summary>
        public override void DialPadClicked(DialPadViewModel model)
        {
            lock (mDigitsLock)
            {
                mDigitsStored += model.Digit;

                // Disposing the previous subscription cancels its pending send, so only the newest
                // timer can flush the buffer.
                if (mTimer != null)
                {
                    mTimer.Dispose();
                    mTimer = null;
                }

                //start a timer to delay the send of the digits
                IDisposable timer = null;
                // The callback's lock waits until this method releases mDigitsLock, and by then
                // mTimer has been set to timer at the end of the block. The identity check
                // therefore sees the right value even if the timer fires early.
                timer = Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(t =>
                {
                    string digits;
                    AcdConversation source;
                    lock (mDigitsLock)
                    {
                        // A superseded timer, or one firing after DisposeWindow nulled
                        // mMediaViewModel, leaves without sending or clearing anything.
                        if (mTimer != timer || mMediaViewModel == null)
                        {
                            return;
                        }
                        digits = mDigitsStored;
                        source = (AcdConversation)mMediaViewModel.Model.Source;
                        //clear the digits
                        mDigitsStored = String.Empty;

                        mTimer.Dispose();
                        mTimer = null;
                    }
                    //send the dialed digits
                    mMultimediaViewModel.Dtmf(source, digits);
                });
                mTimer = timer;
            }
        }
        #endregion

        public void HoldContact(String contact)
        {
        }

        /// <summary>
        /// The popup opens with StaysOpen false, so WPF closes it when the user clicks outside it.
        /// </summary>
        public void ShowDialPad()
        {
            CallConversationWindow window = mVoiceWindow as CallConversationWindow;
            window.DialPadPopup.IsOpen = true;
            window.DialPadPopup.StaysOpen = false;
        }

        /// <summary>
        /// Hands off to the invite view model created in the constructor.
        /// </summary>
        public void ShowInviteWindow()
        {
            mInviteViewModel.ShowWindow();
        }

        /// <summary>
        /// A merge needs exactly two SIP conversations in the folder that have not ended. The held
        /// one's conversation ID becomes the invitee, and the talking one receives the invite.
        /// </summary>
        public void MergeConversations()
        {
            Logger.Log(this, Level.Info, "[Merge] request for conversation {0}", this.mMediaViewModel.Model.ConversationId);

            IEnumerable<MediaViewModel> conversations =
                mMediaViewModel.FolderContentViewModel.SipConversations.Where(
                    x => x.Model.ConversationState != MediaMetaState.Ended);

            // The query is lazy, so Count and the FirstOrDefault calls below each enumerate
            // SipConversations afresh.
            if (conversations == null || conversations.Count() != 2)
            {
                Logger.Log(this, Level.Error, "Can't merge for conversation {0}, there aren't exactly two SIP conversations!",
                    this.mMediaViewModel.Model.ConversationId);
                return;
            }

            try
            {
                List<string> inviteeList = new List<string>();
                //get both the destinations
                MediaViewModel heldCallParty = conversations.FirstOrDefault(s => s.Model.MediaState == MediaMetaState.Held);

                //Confrenceclient will use this inviter id param to get destination by uuid
                inviteeList.Add(heldCallParty.Model.ConversationId);
                // The talking conversation is the one the held party is invited into.
                MediaViewModel activeCall = conversations.FirstOrDefault(s => s.Model.MediaState == MediaMetaState.Talking);

                // IsMergeGoingOn stays true until Invite returns on the background task, which
                // then clears it.
                this.mMediaViewModel.IsMergeGoingOn = true;

                // Invite runs on a thread-pool task, so the caller is not blocked while it
                // completes. Its HttpResponse is not examined.
                Task.Factory.StartNew(() =>
                    {
                        mMultimediaViewModel.Invite(activeCall, inviteeList);
                        this.mMediaViewModel.IsMergeGoingOn = false;
                    });
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error merging conversation {0}: {1}", this.mMediaViewModel.Model.ConversationId, e);
            }

        }

        /// <summary>
        /// Sends a single-contact invite for this conversation and returns the response
        /// synchronously.
        /// </summary>
        public HttpResponse InviteContact(String contact)
        {
            return mMultimediaViewModel.Invite(mMediaViewModel, new List<string>() { contact });
        }

        /// <summary>
        /// Cancels the pending invite for this conversation and returns the response.
        /// </summary>
        public HttpResponse CancelInvite()
        {
            return mMultimediaViewModel.CancelInvite(mMediaViewModel);
        }

        /// <summary>
        /// Returns true only when OutboundCallType names a defined SilentMonitorLevel equal to
        /// Observe and SupervisorID equals the signed-in employee's ID. Any exception, including a
        /// missing SupervisorID whose default pair has a null Value, gives false.
        /// </summary>
        private bool IsItSilentMonitoringConversation()
        {
            bool silentMonitoring = false;
            try
            {
                Conversation conversation = (Conversation)mMediaViewModel.Model.Source;
                IDictionary<string, MatchedPair<string>> conversationDetails = conversation.SupplementalDetails;

                var dict = conversationDetails.FirstOrDefault(det => det.Value.First.ToLower().Equals("OutboundCallType".ToLower()));
                var supervisoridKeyValuePair = conversationDetails.FirstOrDefault(det => det.Value.First.ToLower().Equals("SupervisorID".ToLower()));

                if (!dict.Equals(default(KeyValuePair<string, MatchedPair<string>>)))
                {
                    String supervisorId = supervisoridKeyValuePair.Value.Second;

                    if (supervisorId.Equals(Extension.Instance.EmployeeAssistant.Employee.ID.ToString()))
                    {
                        SilentMonitorLevel silentMonitorLevelStatus;
                        // Enum.IsDefined with a string checks member names only, so a numeric
                        // string such as "1", which TryParse alone would accept, is rejected.
                        if (Enum.IsDefined(typeof(SilentMonitorLevel), dict.Value.Second) && Enum.TryParse(dict.Value.Second, out silentMonitorLevelStatus))
                        {
                            if (silentMonitorLevelStatus == SilentMonitorLevel.Observe)
                            {
                                silentMonitoring = true;
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return silentMonitoring;
        }

        /// <summary>
        /// Lets the action state controller set the button states first, then can only hide
        /// Transfer; this method never makes it visible.
        /// </summary>
        public void UpdateCallConversationButtonStates()
        {
            if (mMultimediaViewModel != null)
            {
                mMultimediaViewModel.MediaActionStateController.UpdateCallConversationViewModelStates(mMediaViewModel);

                if (mMediaViewModel != null)
                {
                    //no transfer for held voice calls, for MMC conferences, for native MMC calls or silently monitored MMC calls
                    //OMNI-71773 Transfer Button disable for silent monitoring.
                    if ((mMediaViewModel.Model.MediaType == SystemMediaType.Voice && mMediaViewModel.Model.MediaState == MediaMetaState.Held) ||
                        (mMediaViewModel.Model.MediaServerType == NodeTypes.MediaServerMediaController && mMediaViewModel.IsConference) ||
                        (mMediaViewModel.Model.MediaServerType == NodeTypes.MediaServerMediaController && (mMediaViewModel.Model.Native || IsItSilentMonitoringConversation())))
                    {
                        // Transfer is hidden for held voice calls and for
                        // MediaServerMediaController calls that are conferences, native, or
                        // silently observed by this supervisor.
                        TransferButton.IsVisible = false;
                    }
                }
            }
        }

        /// <summary>
        /// On each show, button states and the invite button's monitoring rule are refreshed first.
        /// The saved position is applied only on the first show of this instance, before the window
        /// is shown and activated.
        /// </summary>
        public override void ShowWindow()
        {
            Extension.ExecuteOnUIThread = new Action(() =>
            {
                UpdateCallConversationButtonStates();
                IsInSilentMonitoringForRequestHelp();

                //when opening first time, adjust position of voice window. Dotn move afterwords
                if (mFirstShow)
                {

                    //getting last position of voice window from database
                    double posX = 0;
                    // Both coordinates stay 0 if reading the profile throws, and onError forces
                    // the fallback position.
                    double posY = 0;
                    bool onError = false;
                    try
                    {
                        posX = SettingsPanelKeys.GetProfileConversationWindowX(Extension.Instance.ExtensionHost);
                        posY = SettingsPanelKeys.GetProfileConversationWindowY(Extension.Instance.ExtensionHost);
                    }
                    catch (Exception)
                    {
                        //could being some other exception than unset profile key
                        //example, system is out of storage
                        onError = true;
                    }
                    //obtaining all the monitor's total width
                    double screenMaxWidth = System.Windows.SystemParameters.VirtualScreenWidth;
                    //obtaining all the monitor's total height
                    double screenMaxHeight = System.Windows.SystemParameters.VirtualScreenHeight;

                    //if any of x or y coordinates are zero or not committed into the database recently, it might be equal to zero
                    //if every monitor is active, going to maximum width and maximum height causes view to overflow
                    if (onError || posY + 25 > screenMaxHeight || posX + 25 > screenMaxWidth || posX < -(mVoiceWindow.Width) || posY < -(mVoiceWindow.Height))
                    {
                        //preventing from being at backside of background windows
                        //using main window's coordinates to not being cutted while using first screen only

                        double tempPosX = Application.Current.MainWindow.Left - 25 >= 0 ? Application.Current.MainWindow.Left - 25 : 0;

                        // The fallback places the window 25 pixels up and left of the main window,
                        // clamped so neither coordinate goes below 0.
                        mVoiceWindow.Left = tempPosX;
                        double tempPosY = Application.Current.MainWindow.Top - 25 >= 0 ? Application.Current.MainWindow.Top - 25 : 0;
                        mVoiceWindow.Top = tempPosY;
                    }
                    else
                    {
                        mVoiceWindow.Left = posX;
                        mVoiceWindow.Top = posY;
                    }

                    // After ten seconds, BringToFront(true) stops activating the window, even if
                    // it was never called.
                    Observable.Timer(System.TimeSpan.FromMilliseconds(10000)).Subscribe(x =>
                    {
                        mFirstBringToFront = false;
                    });

                    // Cleared after positioning, so later shows keep wherever the user moved the
                    // window.
                    mFirstShow = false;
                }



                mVoiceWindow.Show();
                mVoiceWindow.Activate();
            });
        }

        public override void HideWindow()
        {
            // The position is saved on the calling thread, before the hide is queued, so the
            // values are the window's current Left and Top.
            Extension.Instance.ExtensionHost.StoreProfileData("conversationwindowx", mVoiceWindow.Left.ToString());
            Extension.Instance.ExtensionHost.StoreProfileData("conversationwindowy", mVoiceWindow.Top.ToString());

            Extension.ExecuteOnUIThread = new Action(() =>
            {
                // The invite window is hidden together with the conversation window.
                mInviteViewModel.HideWindow();
                mVoiceWindow.Hide();
            });
        }

        /// <summary>
        /// The order matters: event handlers and bindings are released before the window closes,
        /// and the media view model is cleared last, under the digit lock, so any pending DTMF
        /// callback sees null and skips its send.
        /// </summary>
        public void DisposeWindow()
        {
            //Dispose Invite
            mInviteViewModel.DisposeWindow();

            //Unsubscribe Events
            mVoiceWindow.Closing -= new CancelEventHandler(mVoiceWindow_Closing);
            mVoiceWindow.StateChanged -= new EventHandler(mVoiceWindow_StateChanged);
            mVoiceWindow.Deactivated -= new EventHandler(mCallConversationWindow_Deactivated);

            //Remove Bindings
            BindingOperations.ClearAllBindings(((CallConversationWindow)mVoiceWindow).TransferView);
            ((CallConversationWindow)mVoiceWindow).TransferView.MicrosoftTransferBrowser.Dispose();
            ((CallConversationWindow)mVoiceWindow).TransferView.MicrosoftTransferBrowser = null;
            ((CallConversationWindow)mVoiceWindow).TransferView = null;
            // Clearing the MediaGrid bindings detaches it from this view model before the window
            // closes.
            BindingOperations.ClearAllBindings(((CallConversationWindow)mVoiceWindow).MediaGrid);

            //Close Window
            mVoiceWindow.Close();

            //Let the media view model go
            lock (mDigitsLock)
            {
                // Cancelling the timer here drops any digits still buffered and not yet sent.
                if (mTimer != null)
                {
                    mTimer.Dispose();
                    mTimer = null;
                }
                mMediaViewModel = null;
            }
        }

        /// <summary>
        /// Without checkFirstShow the window is always activated. With it, activation happens only
        /// while mFirstBringToFront is still set, and that flag is cleared by the first such
        /// activation or by the ten-second timer in ShowWindow.
        /// </summary>
        public void BringToFront(Boolean checkFirstShow = false)
        {
            Extension.ExecuteOnUIThread = new Action(() =>
            {
                //Bring to front on first show or when not checking if its the first show
                if (!checkFirstShow || mFirstBringToFront)
                {
                    mVoiceWindow.Activate();

                    if (mFirstBringToFront)
                    {
                        mFirstBringToFront = false;
                    }
                }
            });
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Publishes this instance as the just-deactivated conversation window on the multimedia
        /// view model for 500 ms, then resets that property to null, whatever it holds by then.
        /// </summary>
        private void mCallConversationWindow_Deactivated(object sender, EventArgs e)
        {
            MultimediaViewModel mutilmediaVM = Extension.Instance.Feature.DashboardViewModels.FirstOrDefault(vm => vm is MultimediaViewModel) as MultimediaViewModel;
            if (mutilmediaVM != null)
            {
                mutilmediaVM.CallConversationWindowJustDeactivated = this;
                Observable.Timer(System.TimeSpan.FromMilliseconds(500)).Subscribe(x =>
                {
                    mutilmediaVM.CallConversationWindowJustDeactivated = null;
                });
            }
        }

        /// <summary>
        /// Looks at the employee's first ACD conversation on a voice server, not necessarily this
        /// window's conversation. It hides Invite when that conversation is a monitored
        /// MediaServerMediaController call at any level other than None.
        /// </summary>
        private void IsInSilentMonitoringForRequestHelp()
        {
            // Find the active (first) conversation on a voice media server.
            // There should be only one.
            AcdConversation conversation = mMediaViewModel.EmployeeAssistant.AcdConversations.Query(q => q.FirstOrDefault(x => x.MediaServerType.IsVoiceServer()));

            // Only MediaServerMediaController conversations are checked; any other server type
            // leaves the invite button alone.
            if (conversation != null && conversation.MediaServerType == NodeTypes.MediaServerMediaController)
            {
                // Find out bound call type in Supplemental details
                var outBoundCallTypekvp = SupplementalDetailsFilter.GetCallVariables(conversation.SupplementalDetails, conversation.MediaServerType).FirstOrDefault(det => det.Value.First.ToLower().Equals("OutboundCallType".ToLower()));

                // Find out SupervisorID call type in Supplemental details
                var supervisorIDKvp = conversation.SupplementalDetails.FirstOrDefault(det => det.Value.First.ToLower().Equals("SupervisorID".ToLower()));

                // Check if out bound call kvp and supervisor ID key value pair and doest have default values
                // Get the Silent monitor level from the out bound call type value and get the Supervisor ID from the supervisor ID value from kvp.
                if (!outBoundCallTypekvp.Equals(default(KeyValuePair<string, MatchedPair<string>>)))
                {
                    if (!supervisorIDKvp.Equals(default(KeyValuePair<string, MatchedPair<string>>)))
                    {
                        // Get the Silent Monitor level and get the Supervisor ID
                        String supervisorID = supervisorIDKvp.Value.Second;

                        // Check if logged in employee ID match with SupervisorID and if the conversation is silently monitored
                        // at any level; then remove the invite button.
                        if (supervisorID.Equals(Extension.Instance.EmployeeAssistant.Employee.ID.ToString()))
                        {
                            SilentMonitorLevel silentMonitorLevelStatus;
                            // Same name check as in IsItSilentMonitoringConversation, but any
                            // level other than None hides Invite, whereas that method reacts only
                            // to Observe.
                            if (Enum.IsDefined(typeof(SilentMonitorLevel), outBoundCallTypekvp.Value.Second) && Enum.TryParse(outBoundCallTypekvp.Value.Second, out silentMonitorLevelStatus))
                            {
                                if (silentMonitorLevelStatus != SilentMonitorLevel.None)
                                {
                                    InviteButton.IsVisible = false;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Created in the constructor; hidden with this window and disposed in DisposeWindow.
        /// </summary>
        InviteViewModel mInviteViewModel;

        /// <summary>
        /// Set to null by DisposeWindow under mDigitsLock; the DTMF callback treats null as a
        /// signal not to send.
        /// </summary>
        MediaViewModel mMediaViewModel;

        /// <summary>
        /// The single pending DTMF timer, or null when no digits are waiting; it is read and
        /// replaced only under mDigitsLock.
        /// </summary>
        IDisposable mTimer = null;

        /// <summary>
        /// Guards mTimer, mDigitsStored and the release of mMediaViewModel across the UI thread and
        /// the timer callback.
        /// </summary>
        private readonly object mDigitsLock = new object();

        /// <summary>
        /// Digits pressed since the last send; it starts null and is reset to empty after each
        /// flush.
        /// </summary>
        string mDigitsStored;

        /// <summary>
        /// The shared multimedia view model found in the constructor; it stays null when the host
        /// lacks the feature.
        /// </summary>
        MultimediaViewModel mMultimediaViewModel;

        bool mShowTransferWindow;
        /// <summary>
        /// Bound by the window to show the transfer view; OnTransfer sets it to true.
        /// </summary>
        public bool ShowTransferWindow
        {
            get
            {
                return mShowTransferWindow;
            }
            set
            {
                SetPropertyValue(value, ref mShowTransferWindow, "ShowTransferWindow");
            }
        }

        /// <summary>
        /// True until ShowWindow has run its one-time placement of the window.
        /// </summary>
        bool mFirstShow;

        /// <summary>
        /// Allows BringToFront(true) to activate the window once, within ten seconds of the first
        /// show.
        /// </summary>
        bool mFirstBringToFront;

        #endregion
    }
}
