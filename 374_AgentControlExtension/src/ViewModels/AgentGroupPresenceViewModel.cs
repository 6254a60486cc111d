/*
 * Lets a user choose which agents belong to which agent groups, and sends those choices to the
 * real-time server as join and leave requests. Child group view models register themselves here.
 * Their property changes enable Apply, flip the Select All / Clear All buttons and re-sync each
 * agent's shown presence. Shown presence is read from the employee assistant's agent states
 * through Rx subscriptions, which are rebuilt whenever that state collection is replaced. On a
 * server disconnect every group membership is recorded and left, then rejoined on reconnect.
 * Loading a new employee drops tracking, resets and applies selections, then tracks the new
 * assistant.
 */
using AgentControlExtension.Models;
using AgentControlExtension.Properties;
using AgentControlExtension.Views;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.EventArguments;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.Models;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Utilities;
using Ignite.Extensibility.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Common;

namespace AgentControlExtension.ViewModels
{
    using Resources = AgentControlExtension.Properties.Resources;
    internal class AgentGroupPresenceViewModel : ViewModelBase, IContentLabelModel, ISidebarPopoverContent, IDisposable, IPowerPanelViewModel, IEnterpriseStatusObserver
    {
        #region Private

        /// <summary>
        /// Written only through the SelectedItem setter, where an `as` cast turns any value that is
        /// not an AgentGroupControlViewModel into null.
        /// </summary>
        private AgentGroupControlViewModel mSelectedItem;
        /// <summary>
        /// Subscription to additions in the agent-state collection; created in
        /// OnEmployeeAssistantPropertyChanged and disposed by UnsubscribeObservables.
        /// </summary>
        private IDisposable mAgentStateCollectionObservable;
        /// <summary>
        /// Subscription to PresentInGroups changes on individual agent states; created and disposed
        /// alongside the collection subscription.
        /// </summary>
        private IDisposable mAgentStateChildObservable;

        private readonly IExtensionHost mHost;
        private readonly IRealtimeServer mRealtimeServer;
        /// <summary>
        /// Pairs of (agent id, group id) left on disconnect so they can be rejoined. It is null
        /// except between a Disconnected event and the next Connected event.
        /// </summary>
        private List<KeyValuePair<Guid, Guid>> mGroupPresenceSets;

        #endregion

        #region Events

        public event Action<ISidebarPopoverContent> DismissPopoverContent;

        #endregion

        #region Constructor

        /// <summary>
        /// Presence tracking is not started here; only OnApplicationLoadedEmployee calls
        /// RegisterForPresenceChanges.
        /// </summary>
        public AgentGroupPresenceViewModel(IExtensionHost host, IEmployeeAssistant assistant, IRealtimeServer realtimeServer)
            : base(false)
        {
            mHost = host;
            mRealtimeServer = realtimeServer;
            // Registering with the host makes this instance receive the IEnterpriseStatusObserver
            // callbacks further down.
            mHost.AddObserver(this);

            // Sets the initial EmployeeAssistant
            EmployeeAssistant = assistant;
            // Groups must exist before ApplyAction is built, because its Enabled value reads
            // ContentHasChanged, which queries Groups. With the list still empty, Apply starts
            // disabled.
            Groups = new List<AgentGroupControlViewModel>();

            // Apply action
            ApplyAction = new AgentCommandItem(ActionName.Apply, Apply)
            {
                Title = Resources.Apply,
                Enabled = ContentHasChanged
            };

            // Cancel action
            CancelAction = new AgentCommandItem(ActionName.Cancel, Cancel)
            {
                Title = Resources.Cancel,
                Enabled = true
            };

            // Reset action
            JoinDefaultsAction = new AgentCommandItem(ActionName.JoinDefaults, JoinDefaults)
            {
                Title = Resources.Defaults
            };

            // SelectAll action
            SelectAllAction = new AgentCommandItem(ActionName.SelectAll, SelectAllClearAll)
            {
                Title = Resources.SelectAll
            };

            // CleasrAll action
            ClearAllAction = new AgentCommandItem(ActionName.ClearAll, SelectAllClearAll)
            {
                Title = Resources.ClearAll
            };

            // Apply/Cancel
            Actions = new List<IContentAction> { JoinDefaultsAction, ApplyAction, CancelAction, SelectAllAction, ClearAllAction };

            // Subscribe to server login event  
            MiCollabClientController.OnServerConnectionUpdated += (MiCollabClientControllerOnServerConnectionUpdated);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Leaves agent groups when the server connection drops and rejoins the same groups once it
        /// comes back. Other connection statuses are ignored.
        /// </summary>
        private void MiCollabClientControllerOnServerConnectionUpdated(CommunicatorConnectionChangeEventArgs args)
        {
            switch (args.ConnectionStatus)
            {
                case ConnectionStatus.Connected:
                {
                    //
                    // RefreshState: 
                    // - Agent presence proxy needs to be refreshed. 
                    // - Achived by re-joining agent groups.
                    //

                    if (mGroupPresenceSets != null)
                    {
                        // Each stored pair is rejoined with its own call carrying one group id.
                        // For example, agent A recorded in G1 and G2 produces JoinAgentGroups(A,
                        // [G1]) and then JoinAgentGroups(A, [G2]).
                        foreach (var set in mGroupPresenceSets)
                        {
                            mRealtimeServer.JoinAgentGroups(set.Key, set.Value.ToEnumerable());
                        }

                        // Refresh View- need to reflect updated presence
                        Groups.ForEach(model => model.ApplyChange());
                    }

                    // Cleared even when nothing was stored, so a Connected event without a
                    // preceding Disconnected event neither rejoins nor refreshes anything.
                    mGroupPresenceSets = null;
                }
                    break;
                // The list is replaced, not appended to, so only memberships found at the latest
                // disconnect are rejoined.
                case ConnectionStatus.Disconnected:
                {
                    // Need to identify agent groups on which agent belongs to
                    // then we leave those groups
                    // - left groups for re-joining on re-connction
                    mGroupPresenceSets = new List<KeyValuePair<Guid, Guid>>();

                    // Every agent state is checked against every agent group. Only groups listed
                    // in the state's PresentInGroups are recorded and left.
                    foreach (var state in EmployeeAssistant.AgentStates.ToSafeList())
                    {
                        foreach (AgentGroup group in EmployeeAssistant.AgentGroups.ToSafeList())
                        {
                            // If agent state belongs to this group, then restore
                            if (state.PresentInGroups.Contains(group.ID))
                            {
                                // Store agent group ids that it is present in
                                mGroupPresenceSets.Add(new KeyValuePair<Guid, Guid>(state.AgentId, group.ID));
                                // Leaving happens one group per call, mirroring the
                                // one-pair-per-call rejoin on reconnect.
                                mRealtimeServer.LeaveAgentGroups(state.AgentId, group.ID.ToEnumerable());
                            }
                        }
                    }
                }
                    break;
            }
        }


        /// <summary>
        /// Shows Clear All only when every agent in every group is selected, and Select All
        /// otherwise. The AND starts at true, so with no groups or no agents Clear All is shown.
        /// Example: agents selected, selected, unselected gives false, so Select All is shown and
        /// Clear All hidden.
        /// </summary>
        private void ToogleSelectAllClearAll()
        {
            var visible = true;
            Groups.ForEach(groupModel =>
            {
                groupModel.Agents.ForEach(agentModel => visible &= agentModel.UserSelected);
            });

            SelectAllAction.Visible = !visible;
            ClearAllAction.Visible = visible;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns null rather than an empty list.
        /// </summary>
        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }

        public void SelectItem(object itemData)
        {
        }

        /// <summary>
        /// The registered view is what Apply and Cancel dismiss; until this is called, HostView
        /// stays null and they skip the dismissal.
        /// </summary>
        public void RegisterView(IPowerPanelView view)
        {
            HostView = view;
        }

        /// <summary>
        /// Toggle visibility is recomputed after the reset because resetting can change each
        /// agent's UserSelected.
        /// </summary>
        public void Reset()
        {
            Groups.ForEach(item => item.Reset());
            ToogleSelectAllClearAll();
        }

        /// <summary>
        /// The handler attached here must be removed by UnregisterAgentGroupControlViewModel, or
        /// the child keeps this instance referenced through its event.
        /// </summary>
        public void RegisterAgentGroupControlViewModel(AgentGroupControlViewModel agentGroupControlViewModel)
        {
            agentGroupControlViewModel.PropertyChanged += OnAgentGroupControlViewModelPropertyChanged;
            Groups.Add(agentGroupControlViewModel);
        }

        public void UnregisterAgentGroupControlViewModel(AgentGroupControlViewModel viewmodel)
        {
            viewmodel.PropertyChanged -= OnAgentGroupControlViewModelPropertyChanged;
            Groups.Remove(viewmodel);
        }

        /// <summary>
        /// Reacts to changes raised by a registered child group view model.
        /// </summary>
        private void OnAgentGroupControlViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case "IsChanged":
                    // Raises change notification for ContentHasChanged, which is computed from
                    // every group on each read, so it reflects the change just reported.
                    OnPropertyChanged(nameof(ContentHasChanged));
                    ApplyAction.Enabled = ContentHasChanged;
                    CancelAction.Enabled = true;
                    ToogleSelectAllClearAll();
                    break;
                // A changed agent list means presence has to be re-read from the agent states for
                // that group.
                case "Agents":
                    AlignPresenceFor(sender as AgentGroupControlViewModel);
                    break;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Both Select All and Clear All run this method. The operation is chosen by which button
        /// is visible, not by the action passed in. If Select All is visible, every agent becomes
        /// selected and Clear All is shown. Otherwise every agent is cleared and Select All is
        /// shown.
        /// </summary>
        private void SelectAllClearAll(IContentAction contentAction)
        {
            // Define operation
            var isSelectAllCall = SelectAllAction.Visible;

            // Toggle 'UserSelected'
            Groups.ForEach(groupModel => { groupModel.Agents.ForEach(agentModel => agentModel.UserSelected = isSelectAllCall); });

            //-------------------------------------
            // Toggle visibility on action items
            ClearAllAction.Visible = isSelectAllCall;
            SelectAllAction.Visible = !isSelectAllCall;
        }

        /// <summary>
        /// Sets each agent's selection from the group's stored membership. Members are loaded per
        /// group first. An agent with no matching member is logged and left unchanged. An
        /// Indeterminate presence also leaves it unchanged. Otherwise the agent is selected only
        /// when presence is Active.
        /// </summary>
        private void JoinDefaults(IContentAction contentAction)
        {
            Groups.ForEach(groupModel =>
            {
                var group = groupModel.AgentGroup;
                group.LoadMembers();
                var members = group.Members;

                groupModel.Agents.ForEach(agentModel =>
                {
                    var agent = agentModel.Agent;

                    var member = members.FirstOrDefault<AgentGroupMember>(groupMember => groupMember.AgentRefID == agent.ID);

                    if (member == null)
                    {
                        Logger.Log(this, Level.Warning, "Unable to find matching agent member {0}:{1} in agent group {2}:{3}",
                            agent.Reporting, agent.ID,
                            group.Reporting, group.ID);
                        return;
                    }
                    // Only a determinate presence changes the selection
                    if (member.Presence != EnumAgentPresence.Indeterminate)
                    {
                        agentModel.UserSelected = member.Presence == EnumAgentPresence.Active;
                    }

                });
            });
        }

        /// <summary>
        /// Sends one join call and one leave call at most per agent, built from changed agents
        /// only. Unchanged agents are never sent. The action argument is not read, so it may be
        /// null, as in OnApplicationLoadedEmployee. Example: agent A newly selected in G1 and newly
        /// cleared in G2 gives JoinAgentGroups(A, [G1]) and LeaveAgentGroups(A, [G2]).
        /// </summary>
        private void Apply(IContentAction contentAction)
        {
            #region Convert to JoinLeaveGroupSet

            // From (Entities)
            var joinLeaveSets = Groups.SelectMany(
                group => group.Agents.Where(agent => agent.IsChanged)
                    .Select(agent => new { IsJoin = agent.UserSelected, GroupId = group.AgentGroup.ID, AgentId = agent.Agent.ID }));
            #endregion

            // Produce a grouping, join and leave on same agent group
            foreach (var joinLeaveSetsAgentIdGroup in joinLeaveSets.GroupBy(joinLeaveSet => joinLeaveSet.AgentId))
            {
                //
                // Join groups
                //
                var joinGroupIds = joinLeaveSetsAgentIdGroup.Where(joinLeaveSet => joinLeaveSet.IsJoin).Select(joinLeaveSet => joinLeaveSet.GroupId);

                // Need to check if there are agent to join
                if (joinGroupIds.Any())
                {
                    // Join
                    mRealtimeServer.JoinAgentGroups(joinLeaveSetsAgentIdGroup.Key, joinGroupIds);
                }

                //
                // Leave groups
                //
                var leaveGroupIds = joinLeaveSetsAgentIdGroup.Where(joinLeaveSet => !joinLeaveSet.IsJoin).Select(joinLeaveSet => joinLeaveSet.GroupId);

                // Need to check if there are agent to leave
                if (leaveGroupIds.Any())
                {
                    // Leave
                    mRealtimeServer.LeaveAgentGroups(joinLeaveSetsAgentIdGroup.Key, leaveGroupIds);
                }
            }
            // Apply action
            Groups.ForEach(model => model.ApplyChange());

            // HostView is null until RegisterView runs, in which case the changes are applied
            // without dismissing the panel.
            if (HostView != null)
            {
                HostView.FireDismissPowerPanel();
            }
        }

        /// <summary>
        /// Discards pending selections through Reset and dismisses the panel; nothing is sent to
        /// the server.
        /// </summary>
        private void Cancel(IContentAction contentAction)
        {
            Reset();

            if (HostView != null)
            {
                HostView.FireDismissPowerPanel();
            }
        }

        private void RaiseDismissPopoverContent(ISidebarPopoverContent sidebarPopoverContent)
        {
            // Copying the delegate to a local keeps the null check and the invocation on the same
            // handler list, even if a subscriber is removed in between.
            var handler = DismissPopoverContent;
            if (handler != null)
            {
                handler(sidebarPopoverContent);
            }
        }

        #endregion

        /// <summary>
        /// When AgentStates is replaced, the old subscriptions are disposed and new ones are
        /// attached to the new collection. RegisterForPresenceChanges also calls this directly with
        /// a null sender.
        /// </summary>
        private void OnEmployeeAssistantPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(EmployeeAssistant.AgentStates))
            {
                // unsubscribe from observables
                UnsubscribeObservables();
                // With no agent states, both subscriptions stay disposed and presence is not
                // tracked until AgentStates changes again.
                if (EmployeeAssistant.AgentStates != null)
                {
                    // subscribe to collection change event
                    mAgentStateCollectionObservable =
                        EmployeeAssistant.AgentStates.AsCollectionObservable()
                            .Where(eventArgs => eventArgs.Action != System.Collections.Specialized.NotifyCollectionChangedAction.Move && eventArgs.NewItems != null)
                            .SelectMany(eventArgs => eventArgs.NewItems)
                            .Subscribe(AlignPresenceFor);

                    // subscribe to agent's in-group-presence change
                    mAgentStateChildObservable =
                        EmployeeAssistant.AgentStates.AsChildPropertyObservable()
                            .Where(eventArgs => eventArgs.PropertyName == nameof(AgentState.PresentInGroups))
                            .Select(eventArgs => eventArgs.ChildElement)
                            .Subscribe(AlignPresenceFor);
                }
            }
        }

        /// <summary>
        /// Both subscriptions are disposed when present; the fields keep their references
        /// afterwards.
        /// </summary>
        private void UnsubscribeObservables()
        {
            if (mAgentStateCollectionObservable != null)
                mAgentStateCollectionObservable.Dispose();

            if (mAgentStateChildObservable != null)
                mAgentStateChildObservable.Dispose();
        }

        /// <summary>
        /// Re-syncs one agent's presence in every registered group that lists that agent. Grouping
        /// by agent id and taking the group whose key matches yields every (group, agent) match for
        /// this agent. The result is null when no group contains the agent, and then nothing is
        /// updated.
        /// </summary>
        private void AlignPresenceFor(AgentState agentState)
        {
            var joinLeaveSetAgentIdGroup =
                Groups.SelectMany(
                    group =>
                        group.Agents.Where(agent => agent.Agent.ID == agentState.AgentId)
                            .Select(agent => new { IsJoin = agent.UserSelected, Group = group, Agent = agent }))
                    .GroupBy(joinLeaveSet => joinLeaveSet.Agent.Agent.ID)
                    .FirstOrDefault(set => set.Key == agentState.AgentId);

            if (joinLeaveSetAgentIdGroup != null)
                joinLeaveSetAgentIdGroup.ForEach(set => AlignPresenceFor(set.Group, agentState));
        }

        /// <summary>
        /// Re-syncs presence for every agent of one group. The agent ids are copied into a list
        /// first so the Query callback only reads that list. This does nothing when there is no
        /// assistant or no agent states.
        /// </summary>
        private void AlignPresenceFor(AgentGroupControlViewModel viewModel)
        {
            if (EmployeeAssistant != null && EmployeeAssistant.AgentStates != null)
            {
                var agentIds = viewModel.Agents.Select(model => model.Agent.ID).ToList();

                EmployeeAssistant.AgentStates.Query(
                    states =>
                    {
                        return states.Where(state => agentIds.Contains(state.AgentId)).ToList();
                    }
                        ).ForEach(state => AlignPresenceFor(viewModel, state));
            }
        }

        /// <summary>
        /// Precondition: the group must contain an agent with this state's id, since First throws
        /// otherwise. Both callers only pass states matched to the group's agents. IsPresent
        /// becomes true only when the state's PresentInGroups lists this group's id.
        /// </summary>
        private static void AlignPresenceFor(AgentGroupControlViewModel viewModel, AgentState agentState)
        {
            // Reset the UI back to initial state
            viewModel.Agents.First(model => model.Agent.ID == agentState.AgentId).IsPresent = agentState.PresentInGroups.Contains(viewModel.AgentGroup.ID);
        }

        /// <summary>
        /// Runs the handler once right away so subscriptions exist for the current AgentStates, not
        /// only after it changes. Each call adds one more handler, so the previous registration must
        /// be removed before registering again.
        /// </summary>
        private void RegisterForPresenceChanges()
        {
            EmployeeAssistant.PropertyChanged += OnEmployeeAssistantPropertyChanged;
            OnEmployeeAssistantPropertyChanged(null, new System.ComponentModel.PropertyChangedEventArgs(nameof(EmployeeAssistant.AgentStates)));
        }

        /// <summary>
        /// Undoes RegisterForPresenceChanges: the handler is removed and both subscriptions are
        /// disposed.
        /// </summary>
        private void UnregisterForPresenceChanges()
        {
            EmployeeAssistant.PropertyChanged -= OnEmployeeAssistantPropertyChanged;
            UnsubscribeObservables();
        }

        #region IEnterpriseStatusObserver

        void IEnterpriseStatusObserver.OnApplicationSignedIn(object sender, IAuthenticationDetails credentials)
        {
        }

        void IEnterpriseStatusObserver.OnApplicationPreSignOut()
        {
        }

        void IEnterpriseStatusObserver.OnApplicationSignedOut(object sender, IAuthenticationDetails credentials)
        {
        }

        /// <summary>
        /// Order matters here. Tracking on the old assistant is dropped, the assistant is swapped, selections are reset, and then Apply
        /// sends only the changes still left after Reset. Items is raised next so the view rebinds
        /// to the new groups, and presence tracking starts last, against the new assistant.
        /// </summary>
        void IEnterpriseStatusObserver.OnApplicationLoadedEmployee(object sender, IEmployeeAssistant assistant)
        {
            // Dropping tracking first keeps the old assistant's events from updating the view
            // models after the swap.
            if (EmployeeAssistant != null)
                UnregisterForPresenceChanges();

            // Sets the new EmployeeAssistant
            EmployeeAssistant = assistant;

            // Reset the group selections
            Reset();

            // APPLY: This will apply settings
            Apply(null);

            // This will reset UI component, resetting the UI to point to new objects
            OnPropertyChanged(nameof(Items));

            // Register for changes to agent's in-group-presence
            RegisterForPresenceChanges();
        }

        /// <summary>
        /// Only prompts the view to re-read Items. The assistant, selections and presence tracking
        /// are left as they are.
        /// </summary>
        void IEnterpriseStatusObserver.OnApplicationUnloadedEmployee(object sender, IEmployeeAssistant assistant)
        {
            OnPropertyChanged(nameof(Items));
        }


        void IEnterpriseStatusObserver.OnApplicationLoadedEnterprise(object sender, IEnterpriseAssistant enterpriseAssistant)
        {
        }

        #endregion

        #region ISidebarPopoverContent

        /// <summary>
        /// Filled and emptied only by the Register/Unregister methods. Every selection, reset and
        /// apply operation walks this list.
        /// </summary>
        public List<AgentGroupControlViewModel> Groups { get; private set; }

        #endregion

        #region ISidebarPopoverContent

        /// <summary>
        /// Set in the constructor and replaced on each employee load. Presence tracking,
        /// AgentGroups and IsVisible all read it.
        /// </summary>
        public IEmployeeAssistant EmployeeAssistant { get; private set; }

        public IFeature Feature
        {
            get { return Extension.Instance.Feature; }
        }

        public IContentAction JoinDefaultsAction { get; private set; }

        public bool AllowMultipleSelection
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The panel is visible only while an employee assistant is set.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return EmployeeAssistant != null;
            }
        }

        #endregion

        #region IPowerPanelViewModel

        public PowerPanelType ViewKey
        {
            get
            {
                return PowerPanelType.AgentGroupPresenceView;
            }
        }

        public string PanelTitle
        {
            get
            {
                return "Agent Presence Control";
            }

        }

        /// <summary>
        /// The view binds to the assistant's agent groups, not to Groups. It is null while no
        /// assistant is set.
        /// </summary>
        public object Items
        {
            get
            {
                return AgentGroups;
            }
        }

        public IObservableCollection<AgentGroup> AgentGroups
        {
            get
            {
                return EmployeeAssistant == null
                           ? null
                           : EmployeeAssistant.AgentGroups;
            }
        }

        public object SelectedItem
        {
            get
            {
                return mSelectedItem;
            }
            set
            {
                SetPropertyValue(value as AgentGroupControlViewModel, ref mSelectedItem, "SelectedItem");
            }
        }

        #endregion

        #region IDCMPopoverContent

        public List<IContentAction> Actions { get; private set; }

        public IContentAction ApplyAction { get; private set; }

        public IContentAction ClearAction { get; private set; }

        public IContentAction CancelAction { get; private set; }

        public IContentAction SelectAllAction { get; private set; }

        public IContentAction ClearAllAction { get; private set; }

        public string PopoverInformation
        {
            get
            {
                return string.Empty;
            }
        }

        #endregion

        #region IContentLabelModel

        public string Title { get; set; }

        public System.Windows.Media.Geometry Glyph { get; set; }

        /// <summary>
        /// Recomputed on every read by asking each group whether it has pending changes. It is
        /// false when Groups is empty.
        /// </summary>
        public bool ContentHasChanged
        {
            get
            {
                return Groups.Any(item => item.IsChanged);
            }
        }

        #endregion

        #region IPowerPanelViewModel

        /// <summary>
        /// Set only through RegisterView. Apply and Cancel check it for null before dismissing.
        /// </summary>
        public IPowerPanelView HostView { get; private set; }

        #endregion
    }
}
