/*
 * Backs a sidebar popover where an agent asks for help, either by picking another voice agent or
 * by typing a number. The constructor builds VoiceAgents from the enterprise's voice agents,
 * leaving out the employee's own. AvailableAgents is a view over that list, and the filter that
 * PrepareTransferAgents sets on it both pages and searches it; ShowMore and search changes rerun
 * that filter. Enterprise Agents and AgentStates change events keep the list and each agent's
 * state current until Dismiss or OnDispose detaches them. Apply resolves a destination, closes the
 * popover, sends the help request for the first voice ACD conversation and reports progress
 * through ChangeIconState.
 */
namespace AgentControlExtension.ViewModels {
    using Ignite.Extensibility.UI;
    using jaltaRen.Application.Data.RealTime.Statistics;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Logging;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using Ignite.Extensibility.Extensions;
    using Ignite.Extensibility.Utilities;
    using jaltaRen.Framework.Common.HttpClient;
    using Ignite.Extensibility.Enterprise;
    using AgentControlExtension.Models;
    using AgentControlExtension.Properties;
    using System.Net;
    using jaltaRen.Lookup;
    using System.Text.RegularExpressions;

    public class RequestHelpViewModel : ViewModelBase, IEnterpriseStatusObserver, ISidebarPopoverContent, IContentLabelModel, IDisposable
    {
        /// <summary>
        /// Raised by Apply: first with a pending result before the request is awaited, then with
        /// the server's result. For an invalid destination it is raised with an error message
        /// instead.
        /// </summary>
        public event EventHandler<ResponseResult> ChangeIconState;

        /// <summary>
        /// Raised to ask the host to close this popover. Dismiss raises it even when cleanup
        /// throws, and Apply raises it before sending the request.
        /// </summary>
        public event Action<ISidebarPopoverContent> DismissPopoverContent;
        public ObservableCollection<TransferAgent> VoiceAgents
        {
            get
            {
                return mVoiceAgents;
            }

            set
            {
                SetPropertyValue(value, ref mVoiceAgents, "VoiceAgents");
            }
        }

        public object Items { get; private set; }

        public object SelectedItem { get; set; }

        public IFeature Feature { get { return Extension.Instance.Feature; } }

        public IEmployeeAssistant EmployeeAssistant { get; private set; }

        public string Title { get; set; }

        public System.Windows.Media.Geometry Glyph { get; set; }

        public IContentAction ApplyAction { get; private set; }

        public IContentAction ClearAction { get; private set; }

        public IContentAction CancelAction { get; private set; }

        public string PopoverInformation { get; set; }

        /// <summary>
        /// Fixed answers that mark this content as the help-request popover and as unchanging.
        /// </summary>
        public bool ContentHasChanged
        {
            get
            {
                return false;
            }
        }

        public bool IsHelpRequestPopOver
        {
            get
            {
                return true;
            }
        }

        public bool IsAccountsCodePopOver
        {
            get
            {
                return false;
            }
        }

        public void SelectItem(object itemData)
        {

        }

        private ObservableCollection<TransferAgent> mVoiceAgents;
        private List<IContentAction> mActions;
        private readonly Ignite.Extensibility.Enterprise.IRealtimeServer mRealtimeServer;
        public string DialableNumber
        {
            get { return mDialableNumber; }
            set { SetPropertyValue(value, ref mDialableNumber, "DialableNumber"); }
        }

        public string StatusMessage
        {
            get { return mStatusMessage; }
            set { SetPropertyValue(value, ref mStatusMessage, "StatusMessage"); }
        }

        #region IContentLabelModel Implementation

        /// <summary>
        /// Gets all of the actions handled by this instance
        /// </summary>
        public List<IContentAction> Actions
        {
            get
            {
                // Built lazily on first read and holds only ClearAction, which the constructor
                // creates hidden; Apply and Cancel are exposed through their own properties.
                return mActions ?? (mActions = new List<IContentAction> { ClearAction });
            }
        }

        #endregion

        public Guid AgentId { get; set; }
        public bool AllowMultipleSelection { get { return false; } }

        public object SelectedAgentTransferItem
        {
            get
            {
                return mSelectedAgentTransferItem;
            }

            set
            {
                // Choosing an agent empties the typed number, so Apply sees only one destination;
                // OnDialableTextBoxKeyUp does the reverse when the user types.
                if (value != null)
                    DialableNumber = string.Empty;

                SetPropertyValue(value, ref mSelectedAgentTransferItem, "SelectedAgentTransferItem");
            }
        }

        public string TransferSearchTerm
        {
            get { return mTransferSearchTerm; }
            set
            {
                // Every assignment, including the null set by Dismiss and OnDispose, resets paging
                // and selection through UpdateSearchFilter.
                ResetWarnings();
                SetPropertyValue(value, ref mTransferSearchTerm, "TransferSearchTerm");
                UpdateSearchFilter();
            }
        }

        public IQueryable<Agent> EmployeeVoiceAgents
        {
            get
            {
                // Re-evaluated on each read from the current EmployeeAssistant, so it reflects an
                // employee loaded later through OnApplicationLoadedEmployee.
                return EmployeeAssistant.Agents.ToSafeList().Where(a => a.MediaServerType.IsVoiceServer()).AsQueryable();
            }
        }

        public RequestHelpViewModel(Ignite.Extensibility.Extensions.IExtensionHost extensionHost, Ignite.Extensibility.Enterprise.IEmployeeAssistant employeeAssistant)
            : base(false)
        {
            EmployeeAssistant = employeeAssistant;

            mRealtimeServer = Extension.Instance.ExtensionHost.ServerFactory.Encapsulate<Ignite.Extensibility.Enterprise.IRealtimeServer>(null);           

            ApplyAction = new AgentCommandItem(ActionName.Apply, ExecutePopoverAction) { Title = Properties.Resources.Call };
            // Hidden and only listed in Actions; ExecutePopoverAction takes no step for its key.
            ClearAction = new AgentCommandItem(ActionName.Clear, ExecutePopoverAction) { Visible = false };
            CancelAction = new AgentCommandItem(ActionName.Cancel, ExecutePopoverAction) { Title = Properties.Resources.Close };

            ApplyAction.Enabled = true;

            // Keeps only named voice-server agents that do not belong to the signed-in employee,
            // sorted by first name. That source order is the order in which the paging filter
            // counts items.
            VoiceAgents = new ObservableCollection<TransferAgent>(Extension.Instance.EnterpriseAssistant.Agents.ToSafeList()
                                .Where(a => a != null && a.MediaServerType.IsVoiceServer() && !IsSameAgent(a) && !a.Name.IsNullOrEmpty()).OrderBy(x => x.FirstName ).Select(x => new TransferAgent(x)));

            // These subscriptions stay live until Dismiss or OnDispose removes them.
            Extension.Instance.EnterpriseAssistant.Agents.CollectionChanged += OnAgentsCollectionChanged;
            Extension.Instance.EnterpriseAssistant.AgentStates.CollectionChanged += AgentStatesOnCollectionChanged;

            // The view wraps the same collection instance, so inserts and removals in VoiceAgents
            // show up in it.
            AvailableAgents = new CollectionViewSource
            {
                Source = this.VoiceAgents,
            }.View;

            mPageIndex = 1;
            mCurrentDisplayedRecords = 0;
            // Page size comes from settings; PrepareTransferAgents multiplies it by the page index
            // to get how many rows to show.
            mRecordsPerPage = Convert.ToInt32(Settings.Default.AgentTransferListRecordsPerPage);

            // Preliminary value; PrepareTransferAgents recomputes IsMore once the filter has run.
            if (mCurrentDisplayedRecords < VoiceAgents.Count)
                IsMore = true;

            //Setup Voice Agent
            PrepareTransferAgents();

            // The text box fields are static, so a box registered by an earlier instance gets this
            // instance's handlers here.
            if (mCallTextBox != null)
            {
                mCallTextBox.KeyUp += OnDialableTextBoxKeyUp;
            }

            if (mAgentSearchTextBox != null)
            {
                mAgentSearchTextBox.KeyUp += OnSearchTextBoxKeyUp;
            }
        }

        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }

        public void PrepareTransferAgents()
        {
            var recordsToShow = 0;
            var itemsCount = 0;

            if (Extension.Instance == null)
            {
                Logger.Log(Level.Error, $"There was an error initializing Preparing voice agents for request for help.");
                return;
            }

            if (Extension.Instance.EnterpriseAssistant == null)
            {
                Logger.Log(Level.Error, $"There was an error loading the EnterpriseAssistant prior to initializing agents.");
                return;
            }

            if (Extension.Instance.EnterpriseAssistant.Agents.IsNullOrEmpty())
            {
                Logger.Log(Level.Error, $"There was an error obtaining the enterprise agents, non registered or error during loading.");
                return;
            }

            try
            {
                if (VoiceAgents != null)
                {
                    itemsCount = 0;
                    // Pages accumulate rather than replace: with 10 per page, page 1 shows up to
                    // 10 rows and page 3 up to 30.
                    recordsToShow = mPageIndex * mRecordsPerPage;

                    AvailableAgents.SortDescriptions.Add(new SortDescription("Agent.FirstName", ListSortDirection.Ascending));

                    // Every agent stops monitoring first; the filter restarts monitoring only for
                    // the rows it accepts, so hidden rows do not track state.
                    foreach (var voice in VoiceAgents)
                    {
                        voice.StopMonitoringAgentState();
                    }

                    mCurrentDisplayedRecords = 0;

                    // Assigning Filter makes the view evaluate this predicate over the source. The
                    // counters it updates are read right after, in the IsMore line.
                    AvailableAgents.Filter = (item) =>
                    {
                        // Once the page quota is reached, every later item is rejected without
                        // being counted in itemsCount.
                        if (mCurrentDisplayedRecords == recordsToShow)
                            return false;

                        // Counts items examined, including those the search rejects, so the
                        // remaining-items test covers unsearched entries.
                        itemsCount++;

                        var voiceAgent = item as TransferAgent;

                        if (!string.IsNullOrWhiteSpace(TransferSearchTerm) && !voiceAgent.Agent.Name.Contains(TransferSearchTerm.Trim(), StringComparison.InvariantCultureIgnoreCase))
                            return false;

                        mCurrentDisplayedRecords++;
                        voiceAgent.MonitorAgentState();
                        return true;
                    };

                    // With 25 agents, no search and 10 per page, page 1 stops after 10 examined
                    // items, so 10 < 25 gives true. Page 3 examines all 25, so IsMore becomes
                    // false and no further page is offered.
                    IsMore = itemsCount < VoiceAgents.Count;
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error attempting to prepare transfer agent filter for request for help: {0}", e.Message);
            }
        }

        public void RegisterSearchTextBox(object control)
        {
            // A non-TextBox control leaves the shared field null and attaches no handler.
            mAgentSearchTextBox = control as TextBox;
            if (mAgentSearchTextBox == null)
                return;

            mAgentSearchTextBox.KeyUp += OnSearchTextBoxKeyUp;
        }

        public void RegisterDialableTextBox(object control)
        {
            mCallTextBox = control as TextBox;
            if (mCallTextBox == null)
                return;

            mCallTextBox.KeyUp += OnDialableTextBoxKeyUp;
        }

        public void Remove()
        {

        }
        /// <summary>
        /// Cleanup errors are swallowed, and the finally block makes sure the host is always told
        /// to close the popover. The Agents and AgentStates handlers are both detached here.
        /// </summary>
        public void Dismiss()
        {
            try
            {
                Extension.Instance.EnterpriseAssistant.Agents.CollectionChanged -= OnAgentsCollectionChanged;
                Extension.Instance.EnterpriseAssistant.AgentStates.CollectionChanged -= AgentStatesOnCollectionChanged;

                if (VoiceAgents != null)
                {
                    foreach (var voice in VoiceAgents)
                    {
                        voice.StopMonitoringAgentState();
                    }

                    VoiceAgents.Clear();
                }

                // VoiceAgents is cleared before the search term is reset, so the refilter that
                // TransferSearchTerm triggers finds no list to page.
                VoiceAgents = null;

                SelectedAgentTransferItem = null;
                TransferSearchTerm = null;

                if (mCallTextBox != null)
                {
                    mCallTextBox.KeyUp -= OnDialableTextBoxKeyUp;
                }

                if (mAgentSearchTextBox != null)
                {
                    mAgentSearchTextBox.KeyUp -= OnSearchTextBoxKeyUp;
                }
            }
            catch
            {
            }
            finally
            {
                DismissPopoverContent?.Invoke(this);
            }
        }

        public void ShowMore(object control)
        {
            // Advances one page and refilters, which enlarges the visible range instead of moving
            // it.
            mPageIndex++;
            PrepareTransferAgents();
        }

        #region Enterprise Events

        #region IEnterpriseStatusObserver Members

        void IEnterpriseStatusObserver.OnApplicationSignedIn(object sender, Ignite.Extensibility.Services.IAuthenticationDetails credentials)
        {
            
        }

        void IEnterpriseStatusObserver.OnApplicationPreSignOut()
        {
        }

        void IEnterpriseStatusObserver.OnApplicationSignedOut(object sender, Ignite.Extensibility.Services.IAuthenticationDetails credentials)
        {
        }

        void IEnterpriseStatusObserver.OnApplicationLoadedEmployee(object sender, Ignite.Extensibility.Enterprise.IEmployeeAssistant assistant)
        {
            // Replaces the assistant that EmployeeVoiceAgents, IsSameAgent and Apply read; the
            // agent list already built is not rebuilt here.
            this.EmployeeAssistant = assistant;
        }

        void IEnterpriseStatusObserver.OnApplicationUnloadedEmployee(object sender, Ignite.Extensibility.Enterprise.IEmployeeAssistant assistant)
        {
            
        }

        void IEnterpriseStatusObserver.OnApplicationLoadedEnterprise(object sender, Ignite.Extensibility.Enterprise.IEnterpriseAssistant enterpriseAssistant)
        {
           
        }

        #endregion  

        #endregion


        protected override void OnDispose()
        {
            // Repeats the Dismiss cleanup without raising DismissPopoverContent and without
            // catching errors, and also clears SelectedItem.
            base.OnDispose();
            Extension.Instance.EnterpriseAssistant.Agents.CollectionChanged -= OnAgentsCollectionChanged;
            Extension.Instance.EnterpriseAssistant.AgentStates.CollectionChanged -= AgentStatesOnCollectionChanged;
            SelectedItem = null;

            if (VoiceAgents != null)
            {
                foreach (var voice in VoiceAgents)
                {
                    voice.StopMonitoringAgentState();
                }

                VoiceAgents.Clear();

            }
            VoiceAgents = null;

            SelectedAgentTransferItem = null;
            TransferSearchTerm = null;

            if (mCallTextBox != null)
            {
                mCallTextBox.KeyUp -= OnDialableTextBoxKeyUp;
            }

            if (mAgentSearchTextBox != null)
            {
                mAgentSearchTextBox.KeyUp -= OnSearchTextBoxKeyUp;
            }
        }

        private void AssignAgentState(AgentState agentState)
        {
            if (VoiceAgents != null)
            {
                // Agents are matched by ID; a state for an agent not in the list is ignored.
                var transferAgent = VoiceAgents.FirstOrDefault(x => x.Agent.ID == agentState.AgentId);

                transferAgent?.AssignAgentState(agentState);
            }
        }

        private void AgentStatesOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only added states are applied, and only voice-server ones; removals and other
            // actions leave agent states unchanged.
            if(e.Action == NotifyCollectionChangedAction.Add)
            {
                e.NewItems.OfType<AgentState>()
                    .Where(a => a != null && a.AgentMediaServerType.IsVoiceServer())
                    .ForEach(this.AssignAgentState);
            }
        }

        private void RefreshList()
        {
            PrepareTransferAgents();
        }

        private void OnAgentsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are handled; other collection actions leave VoiceAgents as is.
            // Both use the same admission rules as the constructor.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    e.NewItems.OfType<Agent>()
                        .Where(a => a != null && a.MediaServerType.IsVoiceServer() && !IsSameAgent(a) && !a.Name.IsNullOrEmpty())
                        .ForEach(item =>
                        {
                            // New agents are inserted in first-name order, so the source keeps
                            // the order that the paging filter counts in.
                            var index = VoiceAgents.TakeWhile(x => string.Compare(x.Agent.FirstName, item.FirstName) <= 0).Count();
                            VoiceAgents.Insert(index, new TransferAgent(item));
                        });

                    break;

                case NotifyCollectionChangedAction.Remove:
                    e.OldItems.OfType<Agent>()
                          .Where(a => a != null && a.MediaServerType.IsVoiceServer() && !IsSameAgent(a) && !a.Name.IsNullOrEmpty())
                          .ForEach(RemoveAgent);
                    break;
            }
        }

        private void RemoveAgent(Agent agent)
        {
            // Agents are matched on Reporting. The return after the first removal stops the
            // enumeration, which would otherwise fail after the collection changes; any further
            // matches stay in the list.
            foreach (var item in VoiceAgents.Where(voiceAgent => voiceAgent.Agent.Reporting == agent.Reporting))
            {
                item.StopMonitoringAgentState();
                VoiceAgents.Remove(item);
                return;
            }
        }

        private bool IsSameAgent(Agent voiceAgent)
        {
            // The employee's own voice agents are identified by their Reporting value, which keeps
            // the signed-in employee out of the list of help targets.
            return EmployeeVoiceAgents.Any(x => x.Reporting == voiceAgent.Reporting);
        }

        private void OnSearchTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            // Only the Return key commits the typed text as the search term.
            if (e.Key == Key.Return && sender != null)
            {
                if (sender is TextBox control)
                {
                    e.Handled = true;
                    TransferSearchTerm = control.Text;
                    UpdateSearchFilter();
                }
            }
        }

        private void OnDialableTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            // Any key released in the dial box drops the agent selection, so a typed number takes
            // over as the destination.
            if (sender is TextBox textbox)
            {
                e.Handled = true;
                if(SelectedAgentTransferItem != null)
                    SelectedAgentTransferItem = null;
            }
        }

        private void UpdateSearchFilter()
        {
            // A new search always starts again at the first page.
            mPageIndex = 1;
            mCurrentDisplayedRecords = 0;
            PrepareTransferAgents();
            // This assigns the property, so the selection is cleared with a
            // property-change notification.
            SelectedAgentTransferItem = null;
        }

        private void ResetWarnings()
        {
        }

        public bool IsMore
        {
            get { return mIsMore; }
            // Only PrepareTransferAgents and the constructor set this.
            private set { SetPropertyValue(value, ref mIsMore, "IsMore"); }
        }

        public ICollectionView AvailableAgents
        {
            get { return mAvailableAgents; }
            set { SetPropertyValue(value, ref mAvailableAgents, "AvailableAgents"); }
        }

        public void RequestForHelpToItem(object item)
        {
            // Items other than TransferAgent are ignored. Assigning the selection clears
            // DialableNumber before Apply reads it.
            if (item is TransferAgent transferAgentItem)
            {
                SelectedAgentTransferItem = item;
                Apply();
            }
        }

#pragma warning disable RCS1046 // Asynchronous method name should end with 'Async'.
        private void ExecutePopoverAction(IContentAction action)
        {
            // Only Apply and Cancel keys act here.
            if (action.Key == ActionName.Apply)
            {
                Apply();
            }
            else if(action.Key == ActionName.Cancel)
            {
                Dismiss();
            }
        }

        /// <summary>
        /// Declared async void, so its body catches and logs every exception rather than letting it
        /// escape to the caller's context.
        /// </summary>
        private async void Apply()
        {
            try
            {
                // Accepts one or more of digits, '#', '+' and '*' only: "+15551234" and "*72#"
                // match, while "555-1234", an empty string and null, which becomes an empty
                // string, do not.
                Regex regx = new Regex("^(?:[#+*\\d]+)$");

                if (SelectedAgentTransferItem != null || regx.IsMatch(DialableNumber ?? string.Empty))
                {
                    // A selected agent overrides the typed number: a Lync agent is reached through
                    // the employee's LineURI, and any other agent through its Dialable value.
                    string destination = DialableNumber;

                    if (SelectedAgentTransferItem != null)
                    {
                        var item = (TransferAgent)SelectedAgentTransferItem;
                        var voiceAgent = item.Agent;

                        if (voiceAgent.MediaServerType == NodeTypes.Lync)
                        {
                            destination = SelectedAgentTransferItem != null ? voiceAgent.GetEmployee().LineURI : DialableNumber;
                        }
                        else
                        {
                            destination = SelectedAgentTransferItem != null ? voiceAgent.Dialable : DialableNumber;
                        }
                            
                    }

                    // The help request attaches to the first voice ACD conversation in the
                    // employee's inbox; if there is none, the request is only logged and not sent.
                    mAcdConversation = this.EmployeeAssistant.AcdConversations.Query(conversations => conversations.FirstOrDefault(x => x.MediaServerType.IsVoiceServer()));

                    // The popover closes before the request is sent, and it closes whether or not
                    // a conversation is found.
                    DismissPopoverContent?.Invoke(this);

                    if (mAcdConversation != null)
                    {
                        // Signals a pending request so the icon can change while the server call
                        // is in flight.
                        if (ChangeIconState != null)
                        {
                            Logger.Log(this, Level.Verbose, string.Format("Agent requested help for [{0}]", destination));
                            ChangeIconState(this, new ResponseResult(true, false, null));
                        }

                        var commandResult = EmployeeAssistant.RealtimeServer.RequestHelp(destination, mAcdConversation.ConversationId);
                        // The awaited task is complete here, so reading Result next does not
                        // block.
                        await commandResult;

                        Logger.Log(this, Level.Verbose, string.Format("Received httpResponse [{0}] for request help from SDK", Enum.GetName(typeof(HttpStatusCode), commandResult.Result.HttpStatusCode)));

                        if (ChangeIconState != null)
                        {
                            // A Created response on either listed TDM type returns without a
                            // second icon update; the icon is then left to the conversation's
                            // RequestHelpInfo variable, as the log line states.
                            if(commandResult.Result.HttpStatusCode == HttpStatusCode.Created)
                            {
                                if(mAcdConversation.MediaServerType == NodeTypes.PanasonicTdm || mAcdConversation.MediaServerType == NodeTypes.ElderixTDM)
                                {
                                    Logger.Log(this, Level.Verbose, "Ignoring SDK response as we will only rely on 'RequestHelpInfo' call variable set by Enterprise");
                                    return;
                                }
                            }
                                
                            ChangeIconState(this, new ResponseResult(false, false, commandResult.Result));
                        }
                    }
                    else
                        Logger.Log(this, Level.Verbose, "Request help ignored, no voice converstation in agent inbox");

                }
                else
                {
                    // Neither an agent nor a valid number was given: the popover closes and the
                    // error result is reported.
                    DismissPopoverContent?.Invoke(this);
                    ChangeIconState(this, new ResponseResult("invalid destination"));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }
#pragma warning restore RCS1046 // Asynchronous method name should end with 'Async'.
        #region Fields

        private string mDialableNumber;
        private object mSelectedAgentTransferItem;
        private string mTransferSearchTerm;
        private int mPageIndex;
        private int mRecordsPerPage;
        private bool mIsMore;
        private string mStatusMessage;
        private ICollectionView mAvailableAgents;
        private int mCurrentDisplayedRecords;
        private AcdConversation mAcdConversation;
        /// <summary>
        /// Static, so all instances share the registered text boxes; registering a new box replaces
        /// the one the others see.
        /// </summary>
        private static TextBox mCallTextBox;
        private static TextBox mAgentSearchTextBox;

        #endregion
    }
}
