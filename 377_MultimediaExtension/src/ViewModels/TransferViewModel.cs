/*
 * Drives the transfer panel of a media conversation, where the user picks an agent or a queue, or
 * types an external destination, and the chosen target is passed to the enterprise assistant's
 * TransferConversation. The selection and mode properties keep internal and external mode mutually
 * exclusive, and picking an agent or a queue clears the other. Search text and paging feed filters
 * placed on the TransferAgents and TransferQueues collection views, and the agent filter starts
 * state monitoring for each agent it admits. DoTransfer runs the transfer off the UI thread, then
 * either tears the panel down through OnCancelTransfer or raises one of three warning flags. The
 * host MediaViewModel supplies the conversation model, browser control and extension to every
 * step.
 */
using Ignite.Extensibility;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.UI;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Utilities;
using MultimediaExtension.Models;
using MultimediaExtension.Properties;
using jalreVia;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.PropertyServices;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Lookup;
using jaltaRen.Storage.Common.Models;
using Syncfusion.Data.Extensions;
using Syncfusion.Linq.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Reactive.Subjects;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace MultimediaExtension.ViewModels
{
    /// <summary>
    /// The transfer view model.
    /// </summary>
    public class TransferViewModel: ViewModelBase
    {
        /// <summary>
        /// View over AgentWithACDState items. It is assigned from outside this class, and both
        /// PrepareTransferAgents and RemoveTransferAgents return without touching the view while it
        /// is null.
        /// </summary>
        private ICollectionView mTransferAgents;
        private ICollectionView mTransferQueues;
        /// <summary>
        /// Raw search text as typed. The filters trim it before comparing, and a null or whitespace
        /// value turns off the agent search check.
        /// </summary>
        private string mTransferSearchTerm = null;
        private object mSelectedAgentTransferItem;
        private object mSelectedQueueTransferItem;
        private bool mIsInternalTransferEnabled;
        private bool mIsExternalTransferEnabled;
        /// <summary>
        /// Backing field for ExternalTransferDestination. Switching internal mode on sets it to an
        /// empty string.
        /// </summary>
        private string mExtenralTransferDestination;
        private bool mAllowExternalTransfer = false;

        private bool mShowTransferDestinationSyntax = false;
        private bool mShowTransferDestinationFail = false;
        private bool mShowTransferDestinationTimeout = false;
        /// <summary>
        /// True while a transfer call is in flight. DoTransfer returns at once while it is set, so
        /// a second click during a transfer starts nothing.
        /// </summary>
        private bool mDoingTransfer = false;
        private bool mShowPresence = false;
        /// <summary>
        /// One-based page number. Page N admits up to N times mRecordsPerPage agents, so page 3 at
        /// 20 per page admits 60.
        /// </summary>
        private int mPageIndex = 1;
        /// <summary>
        /// Page size read in SetPagingParameters. Until that runs it is zero, so the page limit is
        /// zero and the agent filter admits no rows.
        /// </summary>
        private int mRecordsPerPage;
        /// <summary>
        /// Total agent count passed to SetPagingParameters; IsMore is computed against it.
        /// </summary>
        private int mTotalNumberOfRecords;
        /// <summary>
        /// Count of agents admitted by the current agent filter. It is reset to zero before each
        /// filter rebuild and compared with the page limit inside the filter.
        /// </summary>
        private int mCurrentDisplayedRecords;
        private bool mIsMore;
        private string mHtmlString;
        private bool mShowTransfer;
        private bool mShowVoiceMailTransfer;
        /// <summary>
        /// Set only while OnCancelTransfer runs, so the search reset it triggers does not build a
        /// new queue view.
        /// </summary>
        private bool mIsCancelTransfer;

        /// <summary>
        /// The host view model.
        /// </summary>
        public MediaViewModel HostViewModel { get; private set; }

        /// <summary>
        /// Gets the list of agents that the conversation can be transfered to.
        /// </summary>
        public ICollectionView TransferAgents
        {
            get { return this.mTransferAgents; }
            set { this.SetPropertyValue(value, ref this.mTransferAgents, nameof(TransferAgents)); }
        }

        /// <summary>
        /// Gets the list of queues that the conversation can be transfered to.
        /// </summary>
        public ICollectionView TransferQueues
        {
            get { return this.mTransferQueues; }
            set { this.SetPropertyValue(value, ref this.mTransferQueues, nameof(TransferQueues)); }
        }

        /// <summary>
        /// Gets the state of the selected agent that the conversation is transferring to.
        /// </summary>
        public AgentState SelectedAgentStateTransferItem { get; private set; }

        /// <summary>
        /// Gets or sets the search string for transfer agents/ queues.
        /// </summary>
        public string TransferSearchTerm
        {
            get
            {
                return this.mTransferSearchTerm;
            }
            set 
            {
                // Any edit to the search text clears the previous transfer warnings first.
                this.ResetWarnings();

                // Typing a term switches back to internal mode, which clears any external
                // destination. Clearing the term leaves the mode as it is.
                if (!String.IsNullOrEmpty(value))
                {
                    this.IsInternalTransferEnabled = true;
                }

                this.SetPropertyValue(value, ref this.mTransferSearchTerm, nameof(TransferSearchTerm));
                // Rebuilds both filters from page one and clears the selection, so a selection
                // made under the old term never survives a new one.
                this.UpdateSearchFilter();
            }
        }

        /// <summary>
        /// Gets or sets the selected transfer item.
        /// </summary>
        public object SelectedAgentTransferItem
        {
            get
            {
                return this.mSelectedAgentTransferItem;
            }
            set
            {
                // A list row arrives as an AgentWithACDState. It is unwrapped so the stored
                // selection is the plain Agent, while its state object is kept in
                // SelectedAgentStateTransferItem to drive the Transfer button.
                if (value != null)
                {
                    if (value is AgentWithACDState)
                    {
                        this.ShowHideTransfer((AgentWithACDState)value);
                        value = ((AgentWithACDState)value).Agent;

                        // Voicemail transfer is offered only for voice conversations whose own
                        // media server is not the voicemail server. A chat conversation, or a call
                        // already on voicemail, gets false. For voice the source is cast to
                        // Conversation.
                        this.ShowVoiceMailTransfer = this.HostViewModel.Model.MediaType == SystemMediaType.Voice ? ((Conversation)this.HostViewModel.Model.Source).MediaServerType != NodeTypes.MEDIA_SERVER_VOICEMAIL  : false;
                    }
                    else
                    {
                        // An Agent passed in directly, as SelectedTransferItem does, gets no state
                        // tracking and no voicemail option.
                        this.ShowVoiceMailTransfer = false;
                    }
                    // Clearing the queue does not loop back here, because the queue setter touches
                    // the agent selection only for non-null values.
                    this.SelectedQueueTransferItem = null;
                    this.IsInternalTransferEnabled = true;
                }
                else this.ShowVoiceMailTransfer = false;

                // Also notifies SelectedTransferItem, since that property is computed from this
                // one.
                this.SetPropertyValue(value, ref this.mSelectedAgentTransferItem, nameof(SelectedAgentTransferItem), nameof(SelectedTransferItem));
            }
        }

        /// <summary>
        /// Queue chosen for transfer. Choosing one shows the Transfer button, clears the agent
        /// selection and switches to internal mode.
        /// </summary>
        public object SelectedQueueTransferItem
        {
            get
            {
                return this.mSelectedQueueTransferItem;
            }
            set
            {
                if (value != null)
                {
                    // Queues carry no agent state, so the Transfer button is always shown for
                    // them.
                    this.ShowTransfer = true;
                    this.SelectedAgentTransferItem = null;
                    this.IsInternalTransferEnabled = true;
                }

                // Also notifies SelectedTransferItem, which reads this field when no agent is
                // selected.
                this.SetPropertyValue(value, ref this.mSelectedQueueTransferItem, nameof(SelectedQueueTransferItem), nameof(SelectedTransferItem));
            }
        }
        /// <summary>
        /// Combined view of the two selections, with the agent taking precedence. Setting null
        /// clears both. An Agent goes to the agent selection and a QueueBase goes to the queue
        /// selection. Any other type is ignored and leaves the selection unchanged.
        /// </summary>
        public object SelectedTransferItem 
        { 
            get
            {
                return this.SelectedAgentTransferItem ?? this.SelectedQueueTransferItem;
            }
            set
            {

                if (value == null)
                {
                    this.SelectedAgentTransferItem = null;
                    this.SelectedQueueTransferItem = null;
                }
                else if (value is Agent)
                {
                    this.SelectedAgentTransferItem = value;
                }

                else if (value is QueueBase)
                {
                    this.SelectedQueueTransferItem = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether internal transfer is enabled.
        /// </summary>
        public bool IsInternalTransferEnabled
        {
            get
            {
                return this.mIsInternalTransferEnabled;
            }
            set
            {
                // Turning internal mode on clears the external destination and the external flag.
                // Turning it off changes nothing else.
                if (value)
                {
                    // Uses an empty string rather than null; either way
                    // ExternalTransferDestination's setter does not switch external mode back on
                    // for it.
                    this.ExternalTransferDestination = "";
                    this.IsExternalTransferEnabled = false;
                }

                this.SetPropertyValue(value, ref this.mIsInternalTransferEnabled, nameof(IsInternalTransferEnabled));
            }
        }

        /// <summary>
        /// Gets or sets whether external transfer is enabled.
        /// </summary>
        public bool IsExternalTransferEnabled
        {
            get
            {
                return this.mIsExternalTransferEnabled;
            }
            set
            {
                // External mode clears both selections and shows the Transfer button, because no
                // agent state applies to a typed destination.
                if (value)
                {
                    this.ShowTransfer = true;
                    this.IsInternalTransferEnabled = false;
                    this.SelectedAgentTransferItem = null;
                    this.SelectedQueueTransferItem = null;
                }

                this.SetPropertyValue(value, ref this.mIsExternalTransferEnabled, nameof(IsExternalTransferEnabled));
            }
        }

        /// <summary>
        /// Gets or sets the external transfer destination.
        /// </summary>
        public string ExternalTransferDestination
        {
            get
            {
                return this.mExtenralTransferDestination;
            }
            set
            {
                // Typing a destination turns external mode on, which turns internal mode off and
                // drops any selection. Clearing the text leaves the mode unchanged.
                if (!String.IsNullOrEmpty(value))
                {
                    if (!this.IsExternalTransferEnabled)
                    {
                        this.IsExternalTransferEnabled = true;
                    }
                }

                this.SetPropertyValue(value, ref this.mExtenralTransferDestination, nameof(ExternalTransferDestination));
            }
        }

        /// <summary>
        /// Warning raised when the transfer returns InvalidTransferDestination. DoTransfer sets it
        /// and ResetWarnings clears it.
        /// </summary>
        public bool ShowTransferDestinationSyntax
        {
            get 
            {
                return this.mShowTransferDestinationSyntax;
            }
            private set
            {
                this.SetPropertyValue(value, ref this.mShowTransferDestinationSyntax, nameof(ShowTransferDestinationSyntax));
            }
        }

        /// <summary>
        /// Warning raised when the transfer returns Fail.
        /// </summary>
        public bool ShowTransferDestinationFail
        {
            get
            {
                return this.mShowTransferDestinationFail;
            }
            private set
            {
                this.SetPropertyValue(value, ref this.mShowTransferDestinationFail, nameof(ShowTransferDestinationFail));
            }

        }

        /// <summary>
        /// Warning raised when the transfer returns Timeout.
        /// </summary>
        public bool ShowTransferDestinationTimeout
        {
            get
            {
                return this.mShowTransferDestinationTimeout;
            }
            private set
            {
                this.SetPropertyValue(value, ref this.mShowTransferDestinationTimeout, nameof(ShowTransferDestinationTimeout));
            }
        }

        /// <summary>
        /// Set once in the constructor: false for WebVoice and Video conversations, true for every
        /// other media type.
        /// </summary>
        public bool AllowExternalTransfer
        {
            get
            {
                return this.mAllowExternalTransfer;
            }
            private set
            {
                this.SetPropertyValue(value, ref this.mAllowExternalTransfer, nameof(AllowExternalTransfer));
            }
        }
        
        public bool ShowPresence
        {
            get
            {
                return this.mShowPresence;
            }
            private set
            {
                this.SetPropertyValue(value, ref this.mShowPresence, nameof(ShowPresence));
            }
        }

        /// <summary>
        /// Folder that DoTransfer tells to drop the conversation after a successful transfer of a
        /// conversation in the Transferred category. It has to be set before such a transfer.
        /// </summary>
        public FolderContentViewModel CurrentFolder { get; set; }
        /// <summary>
        /// Gets a value indicating whether more agents can be displayed
        /// </summary>
        public bool IsMore
        {
            get
            {
                return mIsMore;
            }
            private set
            {
                this.SetPropertyValue(value, ref this.mIsMore, nameof(IsMore));
            }
        }

        /// <summary>
        /// Gets or sets the HTML string that creates iceCall/ iceIM button.
        /// </summary>
        public string HtmlString
        {
            get
            {
                return mHtmlString;
            }
            set
            {
                this.SetPropertyValue(value, ref this.mHtmlString, nameof(HtmlString));
            }
        }

        /// <summary>
        /// Whether the Transfer button is shown. For a selected agent it follows that agent's
        /// current state. Queue selection and external mode set it to true.
        /// </summary>
        public bool ShowTransfer
        {
            get
            {
                return mShowTransfer;
            }
            private set
            {
                this.SetPropertyValue(value, ref this.mShowTransfer, nameof(ShowTransfer));
            }
        }

        /// <summary>
        /// Whether the voicemail transfer option is shown. Only the agent selection setter changes
        /// it.
        /// </summary>
        public bool ShowVoiceMailTransfer
        {
            get
            {
                return mShowVoiceMailTransfer;
            }
            private set
            {
                this.SetPropertyValue(value, ref this.mShowVoiceMailTransfer, nameof(ShowVoiceMailTransfer));
            }
        }

        /// <summary>
        /// Creates an instance of the TransferViewModel class.
        /// </summary>
        /// <param name="hostVM">The containing MediaViewModel instance.</param>
        public TransferViewModel(MediaViewModel hostVM) : base(false)
        {
            this.HostViewModel = hostVM;
            
            // Starts in internal mode, which also leaves the external destination as an empty
            // string.
            this.IsInternalTransferEnabled = true;  
            // External destinations are not offered for web voice and video conversations.
            this.AllowExternalTransfer = hostVM.Model.MediaType != SystemMediaType.WebVoice &&
                hostVM.Model.MediaType != SystemMediaType.Video;
        }
        /// <summary>
        /// Show/ Hide Transfer button according to agent state.
        /// </summary>
        /// <param name="agent">The Agent instance.</param>
        /// <param name="agentState">The AgentState instance.</param>
        private void ShowHideTransferButton(Agent agent, AgentState agentState)
        {
            // An agent whose state is invalid, calling or offline never gets the Transfer button.
            if (agentState.CurrentState == CurrentState.INVALID || agentState.CurrentState == CurrentState.CALLING || agentState.CurrentState == CurrentState.OFFLINE)
            {
                this.ShowTransfer = false;
            }
            else if (((agent != null) && agent.MediaServerType.IsVoiceServer() && agentState.CurrentState == CurrentState.ACW) || agentState.CurrentState == CurrentState.ANAV)
            {
                // After-call work hides the button only for agents on a voice server, while ANAV
                // hides it for any agent. For example, a chat agent in ACW keeps the button shown.
                this.ShowTransfer = false;
            }
            else
            {
                this.ShowTransfer = true;
            }
        }

        /// <summary>
        /// Show/ Hide Transfer button according to agent state.
        /// </summary>
        /// <param name="agentWithAcdState">The AgentWithAcdState instance.</param>
        private void ShowHideTransfer(AgentWithACDState agentWithAcdState)
        {
            // Sets the button from the state at selection time, then keeps watching that state for
            // changes.
            this.ShowHideTransferButton(agentWithAcdState.Agent, agentWithAcdState.AgentState);

            // Moves the PropertyChanged handler from the previous agent's state to the new one, so
            // only the current selection can toggle the button.
            if (this.SelectedAgentStateTransferItem != null)
            {
                this.SelectedAgentStateTransferItem.PropertyChanged -= OnAgentStatePropertyChanged;
            }

            this.SelectedAgentStateTransferItem = agentWithAcdState.AgentState;
            this.SelectedAgentStateTransferItem.PropertyChanged += OnAgentStatePropertyChanged;
        }

        /// <summary>
        /// Show/ Hide Transfer button if agent state changes of selected transfer agent.
        /// </summary>
        /// <param name="sender">The sender agent state instance.</param>
        /// <param name="e">The event args.</param>
        private void OnAgentStatePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to other properties of the watched state do not affect the button.
            if (e.PropertyName == nameof(AgentState.CurrentState) && this.SelectedAgentTransferItem != null)
            {
                // Assumes the stored agent selection is still the one whose state is watched. Once
                // the selection is cleared, state changes are ignored.
                this.ShowHideTransferButton((Agent)this.SelectedAgentTransferItem, (AgentState)sender);
            }
        }

        
        /// <summary>
        /// Configures paging related parameters.
        /// </summary>
        /// <param name="recordsCount">Number of records in agent list.</param>
        public void SetPagingParameters(int recordsCount)
        {
            // Each call restarts at page one with nothing displayed.
            this.mPageIndex = 1;

            var recordsPerPage = Settings.Default.AgentTransferListRecordsPerPage;

            // Convert.ToInt32 throws if the setting value cannot be converted to an integer.
            this.mRecordsPerPage = Convert.ToInt32(recordsPerPage);

            this.mTotalNumberOfRecords = recordsCount;

            this.mCurrentDisplayedRecords = 0;

            // Any positive count turns IsMore on. A zero count leaves IsMore at whatever value it
            // already had.
            if (this.mCurrentDisplayedRecords < this.mTotalNumberOfRecords)
            {
                this.IsMore = true;
            }
        }

        /// <summary>
        /// Returns a list of property names that are auto-updated when the contained data is modified.
        /// </summary>
        /// <returns>A list of property names that are auto-updated when the contained data is modified.</returns>
        public override List<string> GetAutoUpdatePropertyNames()
        {
            // Returns null, so this view model lists no auto-updated property names.
            return null;
        }

        /// <summary>
        /// Registers a text box to allow pressing enter to drive the agent search.
        /// </summary>
        /// <param name="control">The control to perform the registration on.</param>
        public void RegisterSearchTextBox(object control)
        {
            // Anything other than a TextBox is ignored.
            TextBox textBox = control as TextBox;
            if (textBox == null)
            {
                return;
            }

            textBox.KeyUp += this.OnSearchTextBoxKeyUp; 
            // The handler is detached when the box unloads, so a discarded box no longer calls
            // into this view model.
            textBox.Unloaded += (o, e) => ((TextBox)o).KeyUp -= this.OnSearchTextBoxKeyUp;
        }
        public void ShowMore(object control)
        {
            // A higher page index raises the limit inside the agent filter, and
            // PrepareTransferAgents rebuilds the filter with it. For example, going from page 1 to
            // page 2 at 25 per page raises the limit from 25 to 50.
            this.mPageIndex++;
            this.PrepareTransferAgents();
        }

        public void TransferToItem(object item)
        {
            // Transfers straight from a list row without changing the selection. Agent rows are
            // checked against the same state rules as ShowHideTransferButton and are skipped with
            // no message when blocked. Queue and other items go straight to DoTransfer.
            if(item is AgentWithACDState)
            {
                AgentWithACDState agentWithAcdState = (AgentWithACDState)item;
                
                if (agentWithAcdState.AgentState.CurrentState == CurrentState.INVALID || agentWithAcdState.AgentState.CurrentState == CurrentState.CALLING  ||agentWithAcdState.AgentState.CurrentState == CurrentState.OFFLINE)
                {
                    return;
                }

                else if (((agentWithAcdState != null) && agentWithAcdState.Agent.MediaServerType.IsVoiceServer() && agentWithAcdState.AgentState.CurrentState == CurrentState.ACW) || agentWithAcdState.AgentState.CurrentState == CurrentState.ANAV)
                {
                    return;
                }

                // Passes the unwrapped Agent, the same form that SelectedAgentTransferItem stores.
                this.DoTransfer(((AgentWithACDState)item).Agent, false);
            }
            else
            {
                this.DoTransfer(item, false);
            }
        }

        /// <summary>
        /// Called when a key is pressed on the search box for transfer agents/ queues.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnSearchTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            // Only Return starts a search. Other keys leave the typed text unapplied until Return
            // is pressed.
            if (e.Key != Key.Return || sender == null)
            {
                return;
            }

            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                // Marks the key as handled so other handlers do not process this Return.
                e.Handled = true;
                // The setter already clears warnings and rebuilds both filters before the explicit
                // rebuild below.
                TransferSearchTerm = textBox.Text;
                this.UpdateSearchFilter();
            }
        }

        private void UpdateSearchFilter()
        {
            // Resetting the counters before the rebuilds makes every search start again at page
            // one.
            this.mCurrentDisplayedRecords = 0;
            this.mPageIndex = 1;
            this.PrepareTransferAgents();
            this.PrepareTransferQueues();
            // Clears both the agent and the queue selection.
            this.SelectedTransferItem = null;
        }

        public void OnTransfer()
        {
            object transferTo = null;

            // Internal mode sends the selected agent, or the queue when no agent is selected.
            // External mode sends the typed text. With neither mode on, or with an empty
            // destination, transferTo stays null and DoTransfer only clears the warnings.
            if (this.IsInternalTransferEnabled)
            {
                transferTo = this.SelectedAgentTransferItem ?? this.SelectedQueueTransferItem;
            }
            else if(this.IsExternalTransferEnabled)
            {
                transferTo = !String.IsNullOrEmpty(this.ExternalTransferDestination) ? this.ExternalTransferDestination : null;
            }

            this.DoTransfer(transferTo, false);
        }

        public void OnTransferVoiceMail()
        {
            object transferTo = null;

            // Voicemail transfer needs an agent. A queue selection or external mode leaves the
            // target null.
            if (this.IsInternalTransferEnabled && this.SelectedAgentTransferItem != null)
            {
                transferTo = this.SelectedAgentTransferItem;
            }

            this.DoTransfer(transferTo, true);
        }

        public void OnCancelTransfer()
        {
            // While this flag is set, the UpdateSearchFilter run triggered by clearing
            // TransferSearchTerm below skips rebuilding the queue view.
            this.mIsCancelTransfer = true;

            // Assigns a delegate that calls RemoveTransferAgents to Extension.ExecuteOnUIThread,
            // before the agent view is dropped on the next line.
            Extension.ExecuteOnUIThread = () => this.RemoveTransferAgents();
            this.TransferAgents = null;
            this.ShowTransferDestinationSyntax = false;
            // External mode is switched on before internal mode is switched off. The external
            // setter clears both selections, and setting internal to false clears nothing. The end
            // state is internal off, external on and no destination.
            this.IsExternalTransferEnabled = true;
            this.IsInternalTransferEnabled = false;
            this.ExternalTransferDestination = null;
            this.SelectedAgentTransferItem = null;
            this.SelectedQueueTransferItem = null;
            // Clearing the term runs UpdateSearchFilter. With TransferAgents null and the cancel
            // flag set, both rebuilds do nothing and only the selection is cleared.
            this.TransferSearchTerm = null;
            if (this.HostViewModel != null)
            {
                // Closes the host's transfer window after the panel state has been reset.
                this.HostViewModel.ShowTransferWindow = false;
                this.HostViewModel.HideCallConversationTransferWindow();
            }

            // Cleared at the end so later searches rebuild the queue view again.
            this.mIsCancelTransfer = false;
        }
        public void RemoveTransferAgents()
        {
            // Same guards as PrepareTransferAgents, but failures are logged at info level.
            if (Extension.Instance == null)
            {
                Extension.LogInfo("There was an error initializing the Multimedia extension.");
                return;
            }
            else if (Extension.Instance.EnterpriseAssistant == null)
            {
                Extension.LogInfo("There was an error loading the EnterpriseAssistant prior to initializing transfer agents.");
                return;
            }
            else if (CollectionUtil.IsNullOrEmpty(Extension.Instance.EnterpriseAssistant.Agents))
            {
                Extension.LogInfo("There was an error obtaining the enterprise agents, non registered or error during loading.");
                return;
            }
            else if (this.HostViewModel == null)
            {
                Extension.LogInfo("There was an error initializing the transfer view model, no host view model given.");
                return;
            }

            try
            {
                if (this.TransferAgents == null)
                {
                    return;
                }

                // The employee's first agent whose media server maps to the conversation's media
                // type. Its Reporting value identifies the employee's own entry in the list.
                Agent employeeAgent = Extension.Instance.EmployeeAssistant.Agents
                    .Query(x => x.FirstOrDefault(agent => agent.MediaServerType.ToSystemMediaType() == this.HostViewModel.Model.MediaType));

                // Installs a filter with no search and no page limit. It admits every named agent
                // of the host's media type except the employee's own entry, and stops state
                // monitoring for each agent it admits.
                this.TransferAgents.Filter = item =>
                {
                    AgentWithACDState agentWithState = item as AgentWithACDState;
                    var agent = agentWithState.Agent;
                    if (agent == null)
                    {
                        Extension.LogError("Encountered an agent in the enterprise that is not derived from the Agent business object.");
                        return false;
                    }
                    if (this.HostViewModel.Model.MediaType != agent.MediaServerType.ToSystemMediaType())
                    {
                        return false;
                    }

                    // Drops the entry whose Reporting value matches the employee's own agent.
                    if (employeeAgent.Reporting == agent.Reporting)
                    {
                        return false;
                    }

                    if (String.IsNullOrEmpty(agent.Name))
                    {
                        Extension.LogError("Encountered an agent in the enterprise that has no name.");
                        return false;
                    }

                    agentWithState.StopMonitoringStates();

                    return true;
                };

            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error attempting to remove transfer agent filter: {0}", ex.Message);
            }
        }
        /// <summary>
        /// Performs all necessary steps for sourcing and sub-setting the list of agents that the conversation can be transfered to.
        /// </summary>
        public void PrepareTransferAgents()
        {
            // Each missing prerequisite is logged as an error, and the method returns without
            // changing the view.
            if (Extension.Instance == null)
            {
                Extension.LogError("There was an error initializing the Multimedia extension.");
                return;
            }
            else if (Extension.Instance.EnterpriseAssistant == null)
            {
                Extension.LogError("There was an error loading the EnterpriseAssistant prior to initializing transfer agents.");
                return;
            }
            else if (CollectionUtil.IsNullOrEmpty(Extension.Instance.EnterpriseAssistant.Agents))
            {
                Extension.LogError("There was an error obtaining the enterprise agents, non registered or error during loading.");
                return;
            }
            else if (this.HostViewModel == null)
            {
                Extension.LogError("There was an error initializing the transfer view model, no host view model given.");
                return;
            }

            try
            {

            if (this.TransferAgents == null)
            {
                return;
            }

            // Same lookup as in RemoveTransferAgents. The employee's own entry is later hidden by
            // comparing Reporting values.
            Agent employeeAgent = Extension.Instance.EmployeeAssistant.Agents.Query(x => x.FirstOrDefault(agent => agent.MediaServerType.ToSystemMediaType() == this.HostViewModel.Model.MediaType));
            int itemsCount = 0;
            // Page limit. For example, mPageIndex 2 and mRecordsPerPage 25 give 50.
            int recordsToShow = mPageIndex * mRecordsPerPage;

            this.TransferAgents.SortDescriptions.Add(new SortDescription("FirstName", ListSortDirection.Ascending));
            // Stops monitoring every agent in the view before the new filter chooses which ones to
            // monitor again.
            foreach (AgentWithACDState agentWithState in this.TransferAgents.OfType<AgentWithACDState>())
            {
                agentWithState.StopMonitoringStates();
            }
            this.mCurrentDisplayedRecords = 0;
            // The filter counts admitted agents in mCurrentDisplayedRecords and rejects every item
            // once the page limit is reached. With a limit of 50, the 51st match and all later
            // ones are hidden. itemsCount counts each item examined before that point.
            this.TransferAgents.Filter = item =>
            {
                if (this.mCurrentDisplayedRecords == recordsToShow)
                {
                    return false;
                }
                itemsCount++;
                AgentWithACDState agentWithState = item as AgentWithACDState;
                var agent = agentWithState.Agent;
                if (agent == null)
                {
                    Extension.LogError("Encountered an agent in the enterprise that is not derived from the Agent business object.");
                    return false;
                }

                if (this.HostViewModel.Model.MediaType != agent.MediaServerType.ToSystemMediaType())
                {
                    return false;
                }

                if (employeeAgent.Reporting == agent.Reporting)
                {
                    return false;
                }

                if (String.IsNullOrEmpty(agent.Name))
                {
                    Extension.LogError("Encountered an agent in the enterprise that has no name.");
                    return false;
                }

                // A trimmed term matches a case-insensitive substring of the name, or an exact,
                // case-sensitive Reporting value or employee LineURI. For example, " smi " matches
                // an agent named "Smith".
                if (!String.IsNullOrWhiteSpace(this.TransferSearchTerm))
                {
                    if (!agent.Name.Contains(this.TransferSearchTerm.Trim(), StringComparison.InvariantCultureIgnoreCase) && !(agent.Reporting == this.TransferSearchTerm.Trim()) && !(agentWithState.Employee.LineURI == this.TransferSearchTerm.Trim()))
                    {
                        return false;
                    }
                }

                this.mCurrentDisplayedRecords++;
                // Admitted agents start state monitoring, so their state updates keep running
                // while they are listed.
                agentWithState.MonitorStates();

                return true;
            };

            // IsMore stays on while fewer items were examined than the total passed to
            // SetPagingParameters.
            this.IsMore = itemsCount < this.mTotalNumberOfRecords;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error attempting to prepare transfer agent filter: {0}", ex.Message);
            }
        }

        private void AgentState_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            
        }

        /// <summary>
        /// Performs all necessary steps for sourcing and sub-setting the list of queues that the conversation can be transfered to.
        /// </summary>
        public void PrepareTransferQueues()
        {
            // Same guards as for agents, except that the emptiness check applies to Queues.
            if (Extension.Instance == null)
            {
                Extension.LogError("There was an error initializing the Multimedia extension.");
                return;
            }
            else if (Extension.Instance.EnterpriseAssistant == null)
            {
                Extension.LogError("There was an error loading the EnterpriseAssistant prior to initializing transfer agents.");
                return;
            }
            else if (CollectionUtil.IsNullOrEmpty(Extension.Instance.EnterpriseAssistant.Queues))
            {
                Extension.LogError("There was an error obtaining the enterprise agents, non registered or error during loading.");
                return;
            }
            else if (this.HostViewModel == null)
            {
                Extension.LogError("There was an error initializing the transfer view model, no host view model given.");
                return;
            }
            try
            {
                // Skipped while OnCancelTransfer is running.
                if (!this.mIsCancelTransfer)
                {
                    // Each call builds a fresh view over the enterprise queues, replacing the
                    // previous view and its filter, sorted by Name.
                    this.TransferQueues = new CollectionViewSource { Source = Extension.Instance.EnterpriseAssistant.Queues }.View;
                    this.TransferQueues.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
                    this.TransferQueues.Filter = item =>
                    {
                        QueueBase queue = item as QueueBase;
                        if (queue == null)
                        {
                            Extension.LogError("Encountred a queue in the enterprise that is not derived from the QueueBase business object");
                            return false;
                        }

                        // Hides the queue the conversation currently sits in, but only when the
                        // source is a queued conversation or a search result wrapper.
                        if ((HostViewModel.Model.Source is QueuedConversation || HostViewModel.Model.Source is SearchResultsConversationWrapper) && queue.Name == this.HostViewModel.Model.QueueName)
                        {
                            return false;
                        }

                        if (queue.MediaServerType.ToSystemMediaType() != this.HostViewModel.Model.MediaType)
                        {
                            return false;
                        }

                        // An empty term admits every queue of the conversation's media type.
                        if (String.IsNullOrEmpty(this.TransferSearchTerm))
                        {
                            return true;
                        }

                        // Compares lowercased text, so the match ignores case. A queue whose name
                        // CollectionUtil reports as empty is hidden once a term is set.
                        return !CollectionUtil.IsNullOrEmpty(queue.Name) && queue.Name.ToLower().Contains(this.TransferSearchTerm.ToLower().Trim());
                    };

                    // Rebuilding clears any queue selection, since the old queue may no longer be
                    // listed.
                    this.SelectedQueueTransferItem = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error attempting to prepare transfer queue filter: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Does the conversation transfer.
        /// </summary>
        /// <param name="transferTo">The agent, queue or external destination to transfer to.</param>
        /// <param name="isVoiceMailTransfer">Whether the transfer goes to the agent's voicemail.</param>
        private async void DoTransfer(object transferTo, bool isVoiceMailTransfer)
        {
            if (this.mDoingTransfer)
            {
                return;
            }

            // Warnings are cleared even when the method then returns because the target or the
            // employee is missing.
            this.ResetWarnings();

            // The current employee is passed to TransferConversation. Without an employee nothing
            // is sent.
            Employee employee = this.HostViewModel.Extension.EmployeeAssistant.Employee;
            if (transferTo == null || employee == null)
            {
                return;
            }

            this.mDoingTransfer = true;
            try
            {
            // For web voice and video, the browser room is left first by clicking its leaveRoom
            // element.
            if (this.HostViewModel.Model.MediaType == SystemMediaType.WebVoice || this.HostViewModel.Model.MediaType == SystemMediaType.Video)
            {
                if (this.HostViewModel.WebBrowserControl != null)
                {
                    await this.HostViewModel.WebBrowserControl.PerformClick("leaveRoom");
                }
            }
            // A connected chat or email conversation has its browser content saved on a worker
            // thread before the transfer.
            if (this.HostViewModel.Model.MediaType == SystemMediaType.ChatAndEmail && this.HostViewModel.WebBrowserControl != null)
            {
                if(HostViewModel.Model.MediaState == MediaMetaState.Connected)
                {
                    await Task.Run(() => this.HostViewModel.WebBrowserControl.SaveSynchronous());
                }
            }
            // The transfer runs on the thread pool. ConfigureAwait(true) resumes on the captured
            // context, so the property changes below run there.
            CommandResult commandResult = await Task.Run(() => this.HostViewModel.Extension.EnterpriseAssistant.TransferConversation(this.HostViewModel.Model.Source, employee, transferTo, isVoiceMailTransfer)).ConfigureAwait(true);
            // Cleared as soon as the result arrives, before the UI is updated, so a failed
            // transfer can be retried right away.
            this.mDoingTransfer = false;
            
            switch (commandResult)
            {
                case CommandResult.Success:

                    // On success the browser navigation is reset, and for chat or email
                    // pFAcdRecord models autosave is turned off.
                    if (this.HostViewModel.WebBrowserControl != null)
                    {
                        await Task.Run(() => this.HostViewModel.WebBrowserControl.ResetNavigation());
                        if (HostViewModel.Model.MediaType == SystemMediaType.ChatAndEmail && HostViewModel.Model is pFAcdRecord)
                        {
                            await Task.Run(() => this.HostViewModel.WebBrowserControl.EnableDisableAutosave(false));
                        }
                    }

                    this.HostViewModel.DisableCallConversationWindowButtonsForTwoSeconds();
                    // IsTransferringItem is true only while OnCancelTransfer tears the panel down.
                    this.HostViewModel.IsTransferringItem = true;
                    this.OnCancelTransfer();
                    this.HostViewModel.IsTransferringItem = false;

                    // A conversation in the Transferred category is removed from CurrentFolder.
                    if(this.HostViewModel.Model.Category == FolderNames.Transferred.ToString())
                    {
                        this.CurrentFolder.OnMediaRemoved(this.HostViewModel.Model);
                    }
                    break;
                // Fail, InvalidTransferDestination and Timeout each raise exactly one warning. Any
                // other result shows no warning.
                case CommandResult.Fail:
                    Logger.Log(this, Level.Error, "Transfer to {0} failed", transferTo);
                    this.ShowTransferDestinationFail = true;
                    break;
                case CommandResult.InvalidTransferDestination:
                    Logger.Log(this, Level.Error, "Transfer to {0} failed: InvalidTransferDestination", transferTo);
                    this.ShowTransferDestinationSyntax = true;
                    break;
                case CommandResult.Timeout:
                    Logger.Log(this, Level.Error, "Transfer to {0} failed: Timeout", transferTo);
                    this.ShowTransferDestinationTimeout = true;
                    break;
            }
            }
            catch (Exception ex)
            {
                // An exception clears the busy flag and is logged, and no warning flag is raised.
                this.mDoingTransfer = false;
                Logger.Log(this, Level.Error, "Transfer to {0} failed: {1}", transferTo, ex.Message);
            }

        }

        /// <summary>
        /// Reset transfer dialog warnings.
        /// </summary>
        private void ResetWarnings()
        {
            // Clears all three warning flags. Called when the search term changes and at the start
            // of each DoTransfer.
            this.ShowTransferDestinationSyntax = false;
            this.ShowTransferDestinationFail = false;
            this.ShowTransferDestinationTimeout = false;
        }

        public void StartIMorCall(string htmlString)
        {
            // Passing through an empty string means HtmlString is assigned twice, so it changes
            // even when htmlString equals the current value.
            this.HtmlString = "";
            this.HtmlString = htmlString;
        }

        protected override void OnDispose()
        {
            // Tears the panel down first, while HostViewModel is still set, because
            // OnCancelTransfer closes the host's transfer window.
            this.OnCancelTransfer();
            if (this.SelectedAgentStateTransferItem != null)
            {
                // Detaches from the last watched agent state, so that state no longer calls into
                // this view model.
                this.SelectedAgentStateTransferItem.PropertyChanged -= OnAgentStatePropertyChanged;
            }
            // Drops the host reference after all teardown that uses it.
            this.HostViewModel = null;

            base.OnDispose();
        }
    }
}
