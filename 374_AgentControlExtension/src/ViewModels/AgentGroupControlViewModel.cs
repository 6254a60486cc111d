/*
 * Backs a sidebar popover for one agent group. It gathers the agent view models registered with it
 * and folds their state into group-level UserSelected, IsChanged and ContentHasChanged. It also
 * supplies the popover's commands: join all, join defaults, clear, apply and cancel. It listens to
 * each registered agent's PropertyChanged, so any change to an agent's selection recomputes the
 * group flag as "any agent selected". Apply calls ApplyChange on every agent and Cancel calls
 * Reset on every agent, and both then raise DismissPopoverContent. Items is a separate view over
 * the assistant's agents, filtered by membership in the group and built once in the constructor.
 */
using AgentControlExtension.Models;
using AgentControlExtension.Properties;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
namespace AgentControlExtension.ViewModels
{
    internal class AgentGroupControlViewModel : ViewModelBase, ISidebarPopoverContent
    {
        #region Fields
        private System.Collections.Generic.List<Ignite.Extensibility.UI.IContentAction> mActions;
        private jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroup mAgentGroup;
        private string mGlyphData;
        private bool mIsCheckable;
        private bool mIsEnabled;
        private bool mIsVisible;
        private bool mUserSelected;
        /// <summary>
        /// Built once from the assistant's agents and the group, and exposed only through Items; it
        /// is separate from the Agents collection, which holds only explicitly registered view
        /// models.
        /// </summary>
        private readonly System.ComponentModel.ICollectionView mAgents;

        #endregion

        #region Constructors

        public AgentGroupControlViewModel(AgentGroup group, Ignite.Extensibility.Enterprise.IEmployeeAssistant assistant)
            : base(false)
        {
            // Must be assigned before the filter is built below, because the filter reads
            // EmployeeAssistant.Agents.
            EmployeeAssistant = assistant;

            Agents = new ObservableCollection<AgentControlViewModel>();
            // Adding or removing an agent raises a change for Agents, so bindings to the
            // collection refresh.
            Agents.CollectionChanged += (sender, args) =>
            {
                OnPropertyChanged("Agents");
            };

            // creates a filtered collection of the agents that are members of the group
            AgentGroup = group;
            IsCheckable = true;
            // Runs after AgentGroup is set, because the membership filter is built against that
            // group.
            mAgents = CrossFilteredCollectionViewFactory.MembershipCrossFilter(EmployeeAssistant.Agents, AgentGroup);
        }
        #endregion

        /// <summary>
        /// Matches the agent's property names against this class's own names through nameof, so it
        /// only reacts if the agent view model raises the same names.
        /// </summary>
        private void OnAgentItemPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(UserSelected))
            {
                OnPropertyChanged(nameof(UserSelected));
                // The group flag is recomputed from all agents after forwarding, so it stays true
                // while at least one agent is selected.
                AlignUserSelected();
            }
            else if (args.PropertyName == nameof(IsChanged))
            {
                OnPropertyChanged(nameof(IsChanged));
                OnPropertyChanged(nameof(ContentHasChanged));
            }
        }

        #region call-backs for the IContentAction commands
        public void Apply(IContentAction obj)
        {
            ApplyChange();
            DismissPopoverContent?.Invoke(this);
        }

        public void Cancel(IContentAction obj)
        {
            // Resets before dismissing, so pending agent selections are discarded.
            Reset();
            DismissPopoverContent?.Invoke(this);
        }
        #endregion call-backs for the IContentAction commands

        public Ignite.Extensibility.Extensions.IFeature Feature => Extension.Instance.Feature;

        public Ignite.Extensibility.Enterprise.IEmployeeAssistant EmployeeAssistant { get; private set; }

        public System.Collections.ObjectModel.ObservableCollection<AgentControlViewModel> Agents { get; private set; }

        /// <summary>
        /// Gets or sets the AgentGroup.
        /// </summary>
        public jaltaRen.Configuration.BusinessObjects.MediaEntities.AgentGroup AgentGroup
        {
            get => mAgentGroup;
            set => SetPropertyValue(value, ref mAgentGroup);
        }

        public System.Windows.Media.Geometry Glyph { get; set; }

        public string Title
        {
            get => AgentGroup.Name;
            // The assigned value is ignored; Title always follows the group's name.
            set {; }
        }

        public object Items => mAgents;

        public object SelectedItem { get; set; }

        public Ignite.Extensibility.UI.IContentAction ApplyAction { get; private set; }

        public Ignite.Extensibility.UI.IContentAction ClearAction { get; private set; }
        public Ignite.Extensibility.UI.IContentAction CancelAction { get; private set; }

        public string PopoverInformation => "Select one or more items to become a member of an receive content from.";

        public System.Collections.Generic.List<Ignite.Extensibility.UI.IContentAction> Actions
        {
            get
            {
                // Built lazily on first read. ApplyAction and CancelAction are created and stored
                // here but are not put in the returned list, so they stay null until Actions has
                // been read once.
                if (mActions == null)
                {
                    ApplyAction = new AgentCommandItem(ActionName.Apply, Apply)
                    {
                        Title = AgentControlExtension.Properties.Resources.Apply
                    };

                    CancelAction = new AgentCommandItem(ActionName.Cancel, Cancel)
                    {
                        Title = AgentControlExtension.Properties.Resources.Cancel
                    };

                    // The list holds three commands, in this order: join all, join defaults,
                    // clear.
                    mActions = new List<IContentAction>()
                {
                    new AgentCommandItem(ActionName.JoinAll, JoinAll)
                    {
                        Title = AgentControlExtension.Properties.Resources.JoinAll
                    },
                    new AgentCommandItem(ActionName.JoinDefaults, JoinDefaults)
                    {
                        Title = AgentControlExtension.Properties.Resources.JoinDefaults
                    },
                    new AgentCommandItem(ActionName.Clear, Clear)
                    {
                        Title = AgentControlExtension.Properties.Resources.Clear
                    },
                };
                }
                return mActions;
            }
        }

        public bool ContentHasChanged => IsChanged;

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name => Title;

        public string GlyphData
        {
            get => mGlyphData;
            private set
            {
                SetPropertyValue(value, ref mGlyphData);
                // The glyph is rebuilt from path markup each time; null clears it, and markup that
                // Geometry.Parse cannot read makes it throw.
                Glyph = mGlyphData is null ? null : Geometry.Parse(mGlyphData);
            }
        }

        public bool IsCheckable { get => mIsCheckable; set => SetPropertyValue(value, ref mIsCheckable); }

        public bool IsEnabled { get => mIsEnabled; set => SetPropertyValue(value, ref mIsEnabled); }

        public bool IsVisible { get => mIsVisible; set => SetPropertyValue(value, ref mIsVisible); }

        public bool UserSelected
        {
            get => mUserSelected;
            // Changing the selection also passes IsChanged and ContentHasChanged to the
            // notification, since both depend on selection state.
            set => SetPropertyValue(value, ref mUserSelected, new System.String[] { nameof(UserSelected), nameof(IsChanged), nameof(ContentHasChanged) });
        }

        /// <summary>
        /// Computed on every read from the registered agents; it is false when there are none.
        /// </summary>
        public bool IsChanged => Agents.Any(item => item.IsChanged);

        #region Methods

        public override System.Collections.Generic.List<System.String> GetAutoUpdatePropertyNames()
        {
            // Returns null for the list type.
            return default;
        }

        public void SelectItem(System.Object itemData)
        {

        }

        public void ApplyChange()
        {
            Agents.ForEach(item => item.ApplyChange());
        }

        public void Reset()
        {
            Agents.ForEach(item => item.Reset());

            // Realigned after the reset so the group flag matches the agents' restored selections;
            // with no agents it becomes false.
            UserSelected = Agents.Any(items => items.UserSelected);
        }
        public void ToggleAllMedia()
        {
            if (Agents != null)
            {
                // Works as a toggle: with three agents and one selected, all three are cleared;
                // with none selected, all three are selected.
                if (Agents.Any(item => item.UserSelected))
                {
                    LeaveAllMedia();
                }
                else
                {
                    JoinAllMedia();
                }
            }
        }
        public void JoinAllMedia()
        {
            Agents.ForEach(item => item.UserSelected = true);
            // Each agent change already realigns the flag through the handler, but this assignment
            // also sets it when there are no agents, in which case it becomes true with no agent
            // selected.
            UserSelected = true;
        }
        public void LeaveAllMedia()
        {
            Agents.ForEach(item => item.UserSelected = false);
            UserSelected = false;
        }
        public void RegisterAgentControlViewModel(AgentControlViewModel source)
        {
            // The type already matches the parameter, so this check only filters out null.
            if (source is AgentControlViewModel viewmodel)
            {
                // The handler is attached before the agent is added, and the flag is realigned at
                // once so a preselected agent marks the group.
                viewmodel.PropertyChanged += OnAgentItemPropertyChanged;
                Agents.Add(viewmodel);
                AlignUserSelected();
            }
        }

        #endregion

        #region call-backs for IContentAction JoinAll, JoinDefaults and Clear
        private void JoinAll(IContentAction contentAction)
        {
            JoinAllMedia();
        }

        private void JoinDefaults(IContentAction contentAction)
        {
            // Joining defaults resets every agent to its own reset state and realigns the group
            // flag.
            Reset();
        }

        private void Clear(IContentAction contentAction)
        {
            LeaveAllMedia();
        }
        #endregion

        #region helpers
        private void AlignUserSelected()
        {
            // Shared by registration, unregistration and agent change events, so the group flag is
            // always derived from the current agents.
            UserSelected = this.Agents.Any(model => model.UserSelected);
        }

        /// <summary>
        /// Raised by Apply and Cancel with this instance as the argument, after the agents have
        /// been updated.
        /// </summary>
        public event System.Action<ISidebarPopoverContent> DismissPopoverContent;

        public void UnregisterAgentControlViewModel(AgentControlViewModel viewmodel)
        {
            // Detached before removal so that a removed agent no longer drives this group. The
            // flag is realigned afterwards, so UserSelected follows the remaining agents.
            viewmodel.PropertyChanged -= OnAgentItemPropertyChanged;
            Agents.Remove(viewmodel);
            AlignUserSelected();
        }
        #endregion
    }
}
