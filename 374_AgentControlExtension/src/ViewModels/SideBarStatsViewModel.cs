/*
 * Drives a sidebar stats panel for the loaded employee. As an enterprise status observer it keeps
 * the enterprise and employee assistants and builds a list of the media for which the employee has
 * an agent, checked in the order voice, email, fax, SMS, web. It makes the first medium active.
 * Choosing a medium finds that agent's AgentState and builds one SideBarStatViewModel per stat key
 * saved in the "sidebarstats" profile entry. Each stat model binds a TextBlock to the AgentState
 * property of that name and switches its title between short and long text. EmployeeAssistant must
 * be set by the employee-loaded callback before any lookup, and EnterpriseAssistant by
 * OnApplicationLoadedEnterprise before stats are loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using AgentControlExtension.Resources;
using AgentControlExtension.Views;
using Ignite.Extensibility.Converters;
using Ignite.Extensibility.Enterprise;
using Ignite.Extensibility.Services;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Utilities;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Lookup;
using static Ignite.Extensibility.UI.UniversalResources;
using Agent = jaltaRen.Configuration.BusinessObjects.MediaEntities.Agent;

namespace AgentControlExtension.ViewModels
{
    public class SideBarStatsViewModel : ViewModelBase, IEnterpriseStatusObserver
    {
        public IEnterpriseAssistant EnterpriseAssistant { get; private set; }

        public IEmployeeAssistant EmployeeAssistant { get; private set; }

        /// <summary>
        /// Starts empty rather than null, so the view has a list before any stats load.
        /// </summary>
        private List<SideBarStatViewModel> mStatList = new List<SideBarStatViewModel>();

        public SideBarStatsView HostView { get; private set; }

        public List<SideBarStatViewModel> StatList
        {
            get => mStatList;
            private set => SetPropertyValue(value, ref mStatList, nameof(StatList));
        }

        /// <summary>
        /// Stays null until an employee with at least one agent medium is loaded.
        /// </summary>
        private List<MediaTypeGlyph> mMediaTypeGlyphList;

        private bool mHasAgents, mShowMediaTypesList;

        private SystemMediaType mActiveAgentType;

        private Geometry mGlyph;

        private ICommand mShowMediaTypesListAction;

        /// <summary>
        /// 25 for the base plus 23 per media row, recomputed in InitializeAgentList.
        /// </summary>
        private double mMediaTypeListHeight;

        public bool HasAgents
        {
            get => mHasAgents;
            private set => SetPropertyValue(value, ref mHasAgents, nameof(HasAgents));
        }

        public bool ShowMediaTypesList
        {
            get => mShowMediaTypesList;
            private set => SetPropertyValue(value, ref mShowMediaTypesList, nameof(ShowMediaTypesList));
        }

        public SystemMediaType ActiveAgentType
        {
            get => mActiveAgentType;
            private set => SetPropertyValue(value, ref mActiveAgentType, nameof(ActiveAgentType));
        }

        public Geometry Glyph
        {
            get => mGlyph;
            private set => SetPropertyValue(value, ref mGlyph, nameof(Glyph));
        }

        public List<MediaTypeGlyph> MediaTypeGlyphList
        {
            get => mMediaTypeGlyphList;
            private set => SetPropertyValue(value, ref mMediaTypeGlyphList, nameof(MediaTypeGlyphList));
        }

        public ICommand ShowMediaTypesListAction =>
            mShowMediaTypesListAction ?? (mShowMediaTypesListAction = new DelegateCommand(ShowMedia));

        public double MediaTypeListHeight
        {
            get => mMediaTypeListHeight;
            private set => SetPropertyValue(value, ref mMediaTypeListHeight, nameof(MediaTypeListHeight));
        }

        public SideBarStatsViewModel()
            : base(false)
        {
            // Registers in the constructor so that it receives the enterprise and employee load
            // callbacks.
            Extension.Instance.ExtensionHost.AddObserver(this);
            ShowMediaTypesList = false;
            MediaTypeListHeight = 25d;
            HasAgents = false;
            // -1 matches no case in AgentFromSystemMediaType, so InitializeAgentMonitor() does
            // nothing until a medium is set.
            ActiveAgentType = (SystemMediaType)(-1);
        }

        public void RegisterView(UserControl view)
        {
            // The as-cast leaves HostView null if the view is another control type.
            HostView = view as SideBarStatsView;
        }

        public void InitializeAgentMonitor()
        {
            // Re-resolves the agent for the current medium; the lookup also sets Glyph.
            Agent agent = AgentFromSystemMediaType(ActiveAgentType);
            if (agent != null)
            {
                // Takes the first state whose AgentId equals the agent's ID, or null if there is
                // none.
                InitializeAgentMonitor(EnterpriseAssistant.AgentStates.Query<AgentState>(q => q.FirstOrDefault(monitor => monitor.AgentId == agent.ID)));
            }
        }

        private void InitializeAgentMonitor(AgentState monitor)
        {
            // Without a state, StatList keeps its previous contents.
            if (monitor == null)
            {
                return;
            }

            // The profile value is a comma-separated list of stat keys, each also a property name
            // on AgentState.
            Extension.Instance.ExtensionHost.LoadProfileData("sidebarstats",
                out string optionToken);
            List<SideBarStatViewModel> list = new List<SideBarStatViewModel>();
            if (!string.IsNullOrWhiteSpace(optionToken))
            {
                List<string> selections = optionToken.Split(',').ToList();
                // List.Remove deletes only the first "empty" entry. For example, "a,empty,b" gives
                // stats a and b.
                selections.Remove("empty");
                foreach (string selected in selections)
                {
                    list.Add(new SideBarStatViewModel(monitor, selected));
                }
            }

            // Replaces the whole list so the view is notified. A blank or missing token gives an
            // empty list.
            StatList = list;
        }

        #region IEnterpriseStatusObserver
        void IEnterpriseStatusObserver.OnApplicationSignedIn(object sender, IAuthenticationDetails credentials) { }
        void IEnterpriseStatusObserver.OnApplicationPreSignOut() { }
        void IEnterpriseStatusObserver.OnApplicationSignedOut(object sender, IAuthenticationDetails credentials) { }

        void IEnterpriseStatusObserver.OnApplicationLoadedEmployee(object sender, IEmployeeAssistant assistant)
        {
            EmployeeAssistant = assistant;
            // Any change to the employee's agents rebuilds the media list. The handler is
            // subscribed here and detached when the employee is unloaded.
            EmployeeAssistant.Agents.CollectionChanged -= Agents_CollectionChanged;
            EmployeeAssistant.Agents.CollectionChanged += Agents_CollectionChanged;
            // Builds the media list at once for the agents already present.
            InitializeAgentList();
        }

        private void Agents_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            InitializeAgentList();
        }

        void IEnterpriseStatusObserver.OnApplicationUnloadedEmployee(object sender, IEmployeeAssistant assistant)
        {
            // Only detaches the handler. EmployeeAssistant keeps the unloaded assistant.
            if (EmployeeAssistant != null)
            {
                EmployeeAssistant.Agents.CollectionChanged -= Agents_CollectionChanged;
            }
        }
        #endregion

        /// <summary>
        /// Implicit interface member. The stored assistant is queried for agent states when stats
        /// load.
        /// </summary>
        public void OnApplicationLoadedEnterprise(object sender, IEnterpriseAssistant enterpriseAssistant)
        {
            EnterpriseAssistant = enterpriseAssistant;
        }

        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }

        private void InitializeAgentList()
        {
            List<MediaTypeGlyph> list = new List<MediaTypeGlyph>();
            IList<Agent> agents = EmployeeAssistant.Agents.ToSafeList();
            // Voice matches any server type for which IsVoiceServer is true, not one mapped type.
            if (agents.FirstOrDefault(a => a.MediaServerType.IsVoiceServer()) != null)
            {
                list.Add(new MediaTypeGlyph(Geometry.Parse(UniversalResources.MediaGlyphData(SystemMediaType.Voice)), SystemMediaType.Voice));
            }

            if (agents.FirstOrDefault(a => a.MediaServerType.ToSystemMediaType() == SystemMediaType.Email) != null)
            {
                list.Add(new MediaTypeGlyph(Geometry.Parse(UniversalResources.MediaGlyphData(SystemMediaType.Email)), SystemMediaType.Email));
            }

            if (agents.FirstOrDefault(a => a.MediaServerType.ToSystemMediaType() == SystemMediaType.Fax) != null)
            {
                list.Add(new MediaTypeGlyph(Geometry.Parse(UniversalResources.MediaGlyphData(SystemMediaType.Fax)), SystemMediaType.Fax));
            }

            if (agents.FirstOrDefault(a => a.MediaServerType.ToSystemMediaType() == SystemMediaType.SMS) != null)
            {
                list.Add(new MediaTypeGlyph(Geometry.Parse(UniversalResources.MediaGlyphData(SystemMediaType.SMS)), SystemMediaType.SMS));
            }

            if (agents.FirstOrDefault(a => a.MediaServerType.ToSystemMediaType() == SystemMediaType.Web) != null)
            {
                list.Add(new MediaTypeGlyph(Geometry.Parse(UniversalResources.MediaGlyphData(SystemMediaType.Web)), SystemMediaType.Web));
            }

            // Example: agents for voice, email and web give 25 + 3 × 23 = 94.
            MediaTypeListHeight = 25d;
            if (list.Count > 0)
            {
                MediaTypeGlyphList = list;
                MediaTypeListHeight += list.Count * 23;
                HasAgents = true;
                // Passing false sets the glyph and active medium but leaves StatList alone until
                // InitializeAgentMonitor() or ChangeMedia runs.
                SetActiveAgentType(list[0].MediaType, false);
                return;
            }

            // MediaTypeGlyphList, ActiveAgentType and Glyph keep their earlier values here.
            HasAgents = false;
        }

        private void SetActiveAgentType(SystemMediaType mediaType, bool initializeMonitor = true)
        {
            Agent agent = AgentFromSystemMediaType(mediaType);
            // If no agent serves the medium, nothing changes and the previous medium stays active.
            if (agent != null)
            {
                Glyph = Geometry.Parse(UniversalResources.MediaGlyphData(mediaType));
                ActiveAgentType = mediaType;
                if (initializeMonitor)
                {
                    InitializeAgentMonitor(EnterpriseAssistant.AgentStates.Query<AgentState>(q => q.FirstOrDefault(monitor => monitor.AgentId == agent.ID)));
                }
            }
        }

        private void ShowMedia()
        {
            ShowMediaTypesList = !ShowMediaTypesList;
        }

        public void ChangeMedia(SystemMediaType mediaType)
        {
            // The list closes even when no agent matched and the active medium stayed the same.
            SetActiveAgentType(mediaType);
            ShowMediaTypesList = false;
        }

        /// <summary>
        /// Returns the first agent whose server type matches the medium, or null. It also sets
        /// Glyph as a side effect when an agent is found.
        /// </summary>
        private Agent AgentFromSystemMediaType(SystemMediaType mediaType)
        {
            IList<Agent> agents = EmployeeAssistant.Agents.ToSafeList();
            Agent agent = null;

            // Any other value, including -1, leaves agent null.
            switch (mediaType)
            {
                case SystemMediaType.Voice:
                    agent = agents.FirstOrDefault(a => a.MediaServerType.IsVoiceServer());
                    break;
                case SystemMediaType.Email:
                    agent = agents.FirstOrDefault(a => a.MediaServerType.ToSystemMediaType() == SystemMediaType.Email);
                    break;
                case SystemMediaType.Fax:
                    agent = agents.FirstOrDefault(a => a.MediaServerType.ToSystemMediaType() == SystemMediaType.Fax);
                    break;
                case SystemMediaType.SMS:
                    agent = agents.FirstOrDefault(a => a.MediaServerType.ToSystemMediaType() == SystemMediaType.SMS);
                    break;
                case SystemMediaType.Web:
                    agent = agents.FirstOrDefault(a => a.MediaServerType.ToSystemMediaType() == SystemMediaType.Web);
                    break;
            }

            if (agent != null)
            {
                Glyph = Geometry.Parse(UniversalResources.MediaGlyphData(mediaType));
            }

            return agent;
        }
    }

    /// <summary>
    /// One selectable stat, named by a key that is both a title lookup key and an AgentState
    /// property name.
    /// </summary>
    public class SideBarStatViewModel : ViewModelBase
    {
        private bool mIsChecked;

        private string mTitle, mLongTitle;
        /// <summary>
        /// Plain fields, so changing them raises no notification and does not rebind.
        /// </summary>
        public AgentState PropertySource;
        public string ObservingPropertyName;

        public bool IsChecked
        {
            get => mIsChecked;
            set
            {
                // SetTitle runs on every assignment, even when the value is unchanged.
                SetTitle(value);
                SetPropertyValue(value, ref mIsChecked, nameof(IsChecked));
            }
        }

        public string Title
        {
            get => mTitle;
            set => SetPropertyValue(value, ref mTitle, nameof(Title));
        }

        public string LongTitle
        {
            get => mLongTitle;
            set => SetPropertyValue(value, ref mLongTitle, nameof(LongTitle));
        }

        public SideBarStatViewModel(AgentState sourceData, string propertyName)
            : base(false)
        {
            PropertySource = sourceData;
            ObservingPropertyName = propertyName;
            // Sets Title to the short form, while LongTitle always holds the long form.
            IsChecked = false;
            LongTitle = AgentShiftStats.Stats.FirstOrDefault(s => s.Key == ObservingPropertyName).Value;
        }

        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }

        /// <summary>
        /// Only a TextBlock with a non-empty key is bound; other inputs are ignored.
        /// </summary>
        public void UpdateStatBinding(object element)
        {
            if (element == null)
            {
                return;
            }

            if (!(element is TextBlock))
            {
                return;
            }

            if (string.IsNullOrEmpty(ObservingPropertyName))
            {
                return;
            }

            // One-way display of the named property on the state object. The converter is null
            // unless that property is a DateTime or bool.
            Binding labelBinding = new Binding(ObservingPropertyName)
            {
                Source = PropertySource,
                Mode = BindingMode.OneWay,
                Converter = GetConverterForPropertyType(PropertySource, ObservingPropertyName)
            };
            (element as TextBlock).SetBinding(TextBlock.TextProperty, labelBinding);
        }

        public static IValueConverter GetConverterForPropertyType(object source, string propertyName)
        {
            // Matches the exact name among the source type's public properties.
            System.Reflection.PropertyInfo info =
                source.GetType().GetProperties().FirstOrDefault(p => p.Name == propertyName);
            if (info != null)
            {
                if (info.PropertyType == typeof(DateTime))
                {
                    return new SmartDateConverter();
                }

                if (info.PropertyType == typeof(bool))
                {
                    return new BoolToTextConverter();
                }
            }

            // Returned when the property is missing or of any other type, so the binding uses its
            // default conversion.
            return null;
        }

        public void SetTitle(bool showFull)
        {
            // True picks the long title table, false the short one.
            string title = "";
            if (showFull)
            {
                title = AgentShiftStats.Stats.FirstOrDefault(s => s.Key == ObservingPropertyName).Value;
            }
            else
            {
                title = AgentShiftStats.StatsShort.FirstOrDefault(s => s.Key == ObservingPropertyName).Value;
            }

            Title = title;
        }
    }
}
