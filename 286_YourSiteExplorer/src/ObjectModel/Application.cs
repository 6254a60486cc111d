/*
 * Creates new configuration entities and declares the application-wide events. Each creator builds
 * a blank entity, adds it to the data source of the category found by its identifier, and then
 * opens it in a BusinessObjectContainer for editing. The carrier plan creator first checks that
 * call types and rates exist, and it gives the new plan three empty digit-pattern trees.
 * HookEvents ties AppRefreshed to clearing the container registrations and refreshing license
 * information. The public static events are raised through private On… methods that pass the
 * sender and arguments to EventsHelper.
 */
namespace YourSiteExplorer.ObjectModel
{
    using jaltaRen.Common;
    using jaltaRen.Configuration;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.Configuration.BusinessObjects.CallAccounting;
    using jaltaRen.Configuration.BusinessObjects.CallAccounting.Rates;
    using jaltaRen.Configuration.BusinessObjects.CCS;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
    using jaltaRen.Configuration.BusinessObjects.MediaEntities;
    using jaltaRen.CustomControls.Types;
    using jaltaRen.Framework.Common;
    using ObjectModel.Types;
    using Plugins;
    using System;
    using System.Windows.Forms;
    using System.Text;
    using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
    using jaltaRen.Configuration.EnterpriseServices.Client.Communications;

    public partial class App
    {
        #region Add New Entities

        /// <summary>
        /// The new number is preset to the ContactName classification before anything else sees it.
        /// Apart from the carrier plan's empty name, this is the only creator here that sets a
        /// field on the new entity.
        /// </summary>
        private static void AddNewPhoneNumber()
        {
            var _num = Entity<PhoneNumber>.New();
            _num.SubmitType = PhoneNumberClassification.ContactName;

            // The entity joins the category's data source before its editor window is created, so
            // the category holds the entity while the container is open.
            Categories.FindByID(PhoneNumberCategoryIdentifier).DataSource.Add(_num);

            var container = new BusinessObjectContainer(_num);
            container.Show();
        }

        /// <summary>
        /// Every creator from here down follows the same three steps: make the entity, add it to
        /// its category's data source, and show it in a new BusinessObjectContainer. What changes
        /// between them is the entity type and the category identifier.
        /// </summary>
        private static void AddNewCallType()
        {
            // This goes through the generic Entity<T>.New factory, as most creators here do.
            // SubscriberPlan, VoiceQueue, CarrierPlan and GatewayMediaServer call their own static
            // New instead.
            var item = Entity<CallType>.New();

            Categories.FindByID(CallTypeCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewBillingOptions()
        {
            var item = Entity<BillingPeriodOption>.New();

            Categories.FindByID(BillingPeriodOptionsCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewCallRate()
        {
            var item = Entity<Rate>.New();

            Categories.FindByID(RateCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewTimeSlot()
        {
            var item = Entity<TimeSlot>.New();

            Categories.FindByID(TimeSlotCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewChargeBand()
        {
            var item = Entity<ChargeBand>.New();

            Categories.FindByID(ChargeBandCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewSubscriber()
        {
            var item = Entity<Subscriber>.New();

            Categories.FindByID(SubscriberCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        /// <summary>
        /// SubscriberPlan is built with its type's own static New rather than
        /// Entity&lt;SubscriberPlan&gt;.New, so any setup in that factory applies here.
        /// </summary>
        private static void AddNewSubscriberPlan()
        {
            var item = SubscriberPlan.New();

            Categories.FindByID(SubscriberPlanCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewSubscriberGroup()
        {
            var item = Entity<SubscriberGroup>.New();

            Categories.FindByID(SubscriberGroupCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewEmployeeGroup()
        {
            var item = Entity<EmployeeGroup>.New();

            Categories.FindByID(EmployeeGroupCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewEmployee()
        {
            var item = Entity<Employee>.New();

            Categories.FindByID(EmployeeCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewEmployeeDivision()
        {
            var item = Entity<EmployeeDivision>.New();

            Categories.FindByID(EmployeeDivisionCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewExtensionDivision()
        {
            var item = Entity<ExtensionDivision>.New();

            Categories.FindByID(ExtensionDivisionCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewQueueGroup()
        {
            var item = Entity<QueueGroup>.New();

            Categories.FindByID(QueueGroupCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewVoiceQueue()
        {
            // VoiceQueue is built by its own static New, unlike the generic factory the
            // neighbouring creators use.
            var item = VoiceQueue.New();

            // Voice queues are stored under QueueCategoryIdentifier, the same identifier stem as
            // the queue category, not a separately named voice-queue category.
            Categories.FindByID(QueueCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewTeam()
        {
            var item = Entity<Team>.New();

            Categories.FindByID(TeamCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewMakeBusyReason()
        {
            var item = Entity<MakeBusyReason>.New();

            Categories.FindByID(MakeBusyReasonCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewDNDReasonCode()
        {
            var item = Entity<DNDReasonCode>.New();

            Categories.FindByID(DNDReasonCodeCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewAutomaticNumberIdentifier()
        {
            var item = Entity<AutomaticNumberIdentifier>.New();

            Categories.FindByID(AutomaticNumberIdentifierCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewTraffic()
        {
            var item = Entity<Traffic>.New();

            Categories.FindByID(TrafficCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewHuntGroup()
        {
            var item = Entity<HuntGroup>.New();

            Categories.FindByID(HuntGroupCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewRules()
        {
            var item = Entity<Rules>.New();

            Categories.FindByID(RulesCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewMusicOnHoldPlaylist()
        {
            // The method is named for music-on-hold playlists, but it creates a Playlist entity
            // and files it under PlaylistCategoryIdentifier.
            var item = Entity<Playlist>.New();

            Categories.FindByID(PlaylistCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        /// <summary>
        /// A carrier plan refers to call types and rates, so this creator stops before building
        /// anything if either list is empty. It shows a single message that lists every missing
        /// section.
        /// </summary>
        private static void AddNewCarrierPlan()
        {
            // Problems are collected line by line so that both shortfalls can be reported in one
            // dialog instead of stopping at the first.
            var errorSB = new StringBuilder();

            // The complete call type collection is loaded only so that its Count can be tested.
            var callTypes = CallTypeCollection.GetAll();
            if (callTypes.Count == 0)
            {
                errorSB.AppendLine("There are no call types progammed up");
            }

            var rates = RateCollection.GetAll();
            if (rates.Count == 0)
            {
                errorSB.AppendLine("There are no call rates progammed up");
            }

            // The builder stays empty only when both checks pass. For example, with no call types
            // and three rates it holds exactly one line, which leads to the message and the early
            // return.
            if (errorSB.ToString() != string.Empty)
            {
                // The heading is inserted at index 0 so that it comes before the problem lines
                // already appended. The dialog is informational, and returning afterwards means no
                // plan is created and no category or container is touched.
                errorSB.Insert(0, "Please program up the follow section before adding carrier plan\n");
                MessageBox.Show(errorSB.ToString(), "Problem(s)", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // From this point both the call type and rate checks have passed, so the new plan can
            // be built.
            var item = CarrierPlan.New();
            // The name starts as an explicit empty string.
            item.Name = string.Empty;

            // Each of the outbound, inbound and internal pattern roots gets a fresh DigitPattern.
            // The root is set first and then read back through its getter so that its Children can
            // be replaced with an empty DigitPatternCollection.
            item.SetOutboundPatternRoot(Entity<DigitPattern>.New());
            item.GetOutboundPatternRoot().Children = new DigitPatternCollection();
            item.SetInboundPatternRoot(Entity<DigitPattern>.New());
            item.GetInboundPatternRoot().Children = new DigitPatternCollection();
            item.SetInternalPatternRoot(Entity<DigitPattern>.New());
            item.GetInternalPatternRoot().Children = new DigitPatternCollection();

            // The plan is added to its category only after all three pattern roots exist, so the
            // category and the container receive a fully initialised tree.
            Categories.FindByID(CarrierPlanCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewWarningReason()
        {
            var item = Entity<WarningReason>.New();

            Categories.FindByID(WarningReasonCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewScoringStopTerm()
        {
            var item = Entity<ScoringStopTerm>.New();

            Categories.FindByID(ScoringStopTermCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        private static void AddNewGatewayMediaServer()
        {
            // GatewayMediaServer also uses its own static New, in the same way as SubscriberPlan
            // and VoiceQueue.
            var item = GatewayMediaServer.New();

            Categories.FindByID(GatewayMediaServerCategoryIdentifier).DataSource.Add(item);

            var container = new BusinessObjectContainer(item);
            container.Show();
        }

        /// <summary>
        /// Subscribes one handler to AppRefreshed. Each call to this method adds another copy of
        /// the handler to the event.
        /// </summary>
        private static void HookEvents()
        {
            App.AppRefreshed +=
                (sender, args) =>
                {
                    // The container registrations held by Application.m_businessObjectContainers
                    // are cleared first, and only then is license information refreshed. Both
                    // steps get the refresh's sender and arguments.
                    Application.m_businessObjectContainers.ClearRegistrations();
                    RefreshLicenseInformation(sender, args);
                };
        }

        #endregion

        #region Events

        /// <summary>
        /// These three PBX synchronization events use PbxSynchronizationEventArgs. Each is raised
        /// by its own On… method further down.
        /// </summary>
        public static event EventHandler<PbxSynchronizationEventArgs> PbxSynchronizationStarting;
        public static event EventHandler<PbxSynchronizationEventArgs> PbxSynchronizationStarted;
        public static event EventHandler<PbxSynchronizationEventArgs> PbxSynchronizationStopped;

        /// <summary>
        /// Each On… method here is a thin, private wrapper that passes its sender and arguments
        /// unchanged to EventsHelper.Fire for the event it names. Subscribers attach to the public
        /// events, and only code inside App can raise them.
        /// </summary>
        private static void OnRefreshCallflowSelectedObject(object sender, EventArgs e)
        {
            EventsHelper.Fire(RefreshCallflowSelectedObject, sender, e);
        }

        /// <summary>
        /// This raises LicenseInfoRefreshedEvent, the event declared for listeners interested in
        /// license information changes.
        /// </summary>
        private static void OnRefreshLicenseInformation(object sender, EventArgs e)
        {
            EventsHelper.Fire(LicenseInfoRefreshedEvent, sender, e);
        }

        /// <summary>
        /// This passes MessageBoxArgs to DisplayMessageBoxEvent, so subscribers receive the message
        /// data as it was supplied.
        /// </summary>
        private static void OnDisplayMessageBox(object sender, MessageBoxArgs e)
        {
            EventsHelper.Fire(DisplayMessageBoxEvent, sender, e);
        }

        private static void OnLoadingProfile(object sender, EventArgs e)
        {
            EventsHelper.Fire(LoadingProfile, sender, e);
        }

        /// <summary>
        /// The three PBX raisers share the same argument type, so one PbxSynchronizationEventArgs
        /// shape covers the starting, started and stopped notifications.
        /// </summary>
        private static void OnPbxSynchronizationStarting(object sender,
            PbxSynchronizationEventArgs e)
        {
            EventsHelper.Fire(PbxSynchronizationStarting, sender, e);
        }

        private static void OnPbxSynchronizationStarted(object sender,
            PbxSynchronizationEventArgs e)
        {
            EventsHelper.Fire(PbxSynchronizationStarted, sender, e);
        }

        private static void OnPbxSynchronizationStopped(object sender,
            PbxSynchronizationEventArgs e)
        {
            EventsHelper.Fire(PbxSynchronizationStopped, sender, e);
        }

        /// <summary>
        /// SelectionChanged carries only EventArgs, while the callflow events below carry typed
        /// argument classes with their own data.
        /// </summary>
        public static event EventHandler<EventArgs> SelectionChanged;

        public static event EventHandler<CallflowLoadedEventArgs> CallflowLoaded;
        /// <summary>
        /// CallflowSelectionChanged and CallflowSelectedChanged share
        /// CallflowSelectionChangedEventArgs but are separate events. Each has its own raiser, so a
        /// subscriber to one is not notified when the other fires.
        /// </summary>
        public static event EventHandler<CallflowSelectionChangedEventArgs> CallflowSelectionChanged;
        public static event EventHandler<CallflowSelectionChangedEventArgs> CallflowSelectedChanged;

        public static event EventHandler<ApplicationStartEventArgs> ApplicationStart;
        public static event EventHandler<AddCategoryEventArgs> AddedNewCategory;
        public static event EventHandler<ShowStatusEventArgs> ShowStatus;
        public static event EventHandler<EventArgs> LoadingProfile;

        public static event EventHandler<ShowLoadingProgressEventArgs> LoadingProgressShow;
        public static event EventHandler<HideLoadingProgressEventArgs> LoadingProgressHide;

        /// <summary>
        /// The save-related events each have a separate argument type and a separate raiser: before
        /// save, validation, save, after save, completed and profile save.
        /// </summary>
        public static event EventHandler<BeforeSaveEventArgs> BeforeSave;
        public static event EventHandler<BeforeSaveValidationEventArgs> BeforeSaveValidating;

        public static event EventHandler<SaveEventArgs> Save;
        public static event EventHandler<AfterSaveEventArgs> AfterSave;
        public static event EventHandler<SaveCompletedEventArgs> SaveCompleted;
        public static event EventHandler<EventArgs> SaveProfile;
         
        /// <summary>
        /// LicenseInfoRefreshedEvent and DisplayMessageBoxEvent are the fields passed to
        /// EventsHelper by OnRefreshLicenseInformation and OnDisplayMessageBox.
        /// </summary>
        public static event EventHandler<EventArgs> LicenseInfoRefreshedEvent;
        public static event EventHandler<MessageBoxArgs> DisplayMessageBoxEvent;
        public static event EventHandler<EntityDataChangedEventArgs> EntityDataChanged;
        public static event EventHandler<EventArgs> AddDigitPattern;
        public static event EventHandler<ErrorMessageEventArgs> ErrorMessageShowing;
        public static event EventHandler<ContextSensitiveInfoEventArgs> ContextSensitiveInfoChanged;

        public static event EventHandler<EventArgs> RefreshTabs;

        public static event EventHandler<PluginDescriptorEventArgs> PluginInstalled;

        public static event EventHandler<EventArgs> RefreshCallflowSelectedObject;

        /// <summary>
        /// AppRefreshed is a plain EventHandler. HookEvents attaches the handler that clears
        /// container registrations and refreshes license information.
        /// </summary>
        public static event EventHandler AppRefreshed;

        /// <summary>
        /// ShowYSEStartPageChanged is a plain EventHandler, raised through
        /// OnShowYSEStartPageChanged with the caller's EventArgs.
        /// </summary>
        public static event EventHandler ShowYSEStartPageChanged;

        public static event EventHandler<FileSyncStatusEventArgs> RemoteFileSyncUpdated;

        public static event EventHandler SaveButtonEnabledChangedEvent;

        /// <summary>
        /// Unlike the other raisers, this one takes only a sender and supplies EventArgs.Empty.
        /// That empty argument is what the AppRefreshed handler from HookEvents passes on to
        /// RefreshLicenseInformation.
        /// </summary>
        private static void OnAppRefreshed(object sender)
        {
            EventsHelper.Fire(AppRefreshed, sender, EventArgs.Empty);
        }

        private static void OnShowYSEStartPageChanged(object sender, EventArgs e)
        {
            EventsHelper.Fire(ShowYSEStartPageChanged, sender, e);
        }

        private static void OnApplicationStart(object sender, ApplicationStartEventArgs e)
        {
            EventsHelper.Fire(ApplicationStart, sender, e);
        }

        private static void OnAddedNewCategory(object sender, AddCategoryEventArgs e)
        {
            EventsHelper.Fire(AddedNewCategory, sender, e);
        }

        private static void OnShowStatus(object sender, ShowStatusEventArgs e)
        {
            EventsHelper.Fire(ShowStatus, sender, e);
        }

        private static void OnShowLoadingProgress(object sender, ShowLoadingProgressEventArgs e)
        {
            EventsHelper.Fire(LoadingProgressShow, sender, e);
        }

        private static void OnHideLoadingProgress(object sender, HideLoadingProgressEventArgs e)
        {
            EventsHelper.Fire(LoadingProgressHide, sender, e);
        }

        /// <summary>
        /// OnBeforeSave and OnBeforeSaveValidation raise different events, BeforeSave and
        /// BeforeSaveValidating, each with its own argument type.
        /// </summary>
        private static void OnBeforeSave(object sender, BeforeSaveEventArgs e)
        {
            EventsHelper.Fire(BeforeSave, sender, e);
        }

        private static void OnBeforeSaveValidation(object sender, BeforeSaveValidationEventArgs e)
        {
            EventsHelper.Fire(BeforeSaveValidating, sender, e);
        }

        private static void OnSave(object sender, SaveEventArgs e)
        {
            EventsHelper.Fire(Save, sender, e);
        }

        private static void OnAfterSave(object sender, AfterSaveEventArgs e)
        {
            EventsHelper.Fire(AfterSave, sender, e);
        }

        private static void OnSaveProfile(object sender, EventArgs e)
        {
            EventsHelper.Fire(SaveProfile, sender, e);
        }

        /// <summary>
        /// SaveCompleted has its own argument type, separate from AfterSave, and its own raiser.
        /// </summary>
        private static void OnSaveCompleted(object sender, SaveCompletedEventArgs e)
        {
            EventsHelper.Fire(SaveCompleted, sender, e);
        }

        private static void OnCallflowLoaded(object sender, CallflowLoadedEventArgs e)
        {
            EventsHelper.Fire(CallflowLoaded, sender, e);
        }

        /// <summary>
        /// This raiser fires CallflowSelectedChanged, and the next method fires
        /// CallflowSelectionChanged. The names are close, so check which event a caller needs.
        /// </summary>
        private static void OnCallflowSelectedChanged(object sender, CallflowSelectionChangedEventArgs e)
        {
            EventsHelper.Fire(CallflowSelectedChanged, sender, e);
        }

        private static void OnCallflowSelectionChanged(object sender, CallflowSelectionChangedEventArgs e)
        {
            EventsHelper.Fire(CallflowSelectionChanged, sender, e);
        }

        /// <summary>
        /// The method is named OnAddingDigitPattern, but the event it raises is AddDigitPattern.
        /// </summary>
        private static void OnAddingDigitPattern(object sender, EventArgs e)
        {
            EventsHelper.Fire(AddDigitPattern, sender, e);
        }

        /// <summary>
        /// OnShowErrorMessage raises the event named ErrorMessageShowing, passing
        /// ErrorMessageEventArgs unchanged.
        /// </summary>
        private static void OnShowErrorMessage(object sender, ErrorMessageEventArgs e)
        {
            EventsHelper.Fire(ErrorMessageShowing, sender, e);
        }

        /// <summary>
        /// This is the only raiser here that goes through EventsHelper.FireAsync; every other On…
        /// method uses EventsHelper.Fire.
        /// </summary>
        private static void OnContextSensitiveInfoChanged(object sender, ContextSensitiveInfoEventArgs e)
        {
            EventsHelper.FireAsync(ContextSensitiveInfoChanged, sender, e);
        }

        private static void OnRefreshTabs(object sender, EventArgs args)
        {
            EventsHelper.Fire(RefreshTabs, sender, args);
        }

        /// <summary>
        /// The plugin descriptor arguments go to PluginInstalled subscribers through the same Fire
        /// path as the other events.
        /// </summary>
        private static void OnPluginInstalled(object sender, PluginDescriptorEventArgs e)
        {
            EventsHelper.Fire(PluginInstalled, sender, e);
        }
        #endregion
    }

}
