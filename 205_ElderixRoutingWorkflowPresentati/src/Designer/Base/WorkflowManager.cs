/*
 * Hosts a Windows Workflow Foundation designer inside WinForms ElementHost controls, with a design
 * surface, property grid, toolbox and document outline that all share one designer's
 * EditingContext. The constructor builds the four panels and registers designer metadata.
 * InitializeManager then places three panels in their hosts and stores factories for definition,
 * theme and licence items. After that, each Load swaps in a fresh designer and seeds its context
 * from those factories. Model and validation changes from the designer are relayed as .NET events
 * whose arguments carry the active entity's ID, so listeners can test AppliesTo before acting.
 * Clear writes pending edits back to XAML and tears the designer down.
 */
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.DocumentOutline;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using Elderix.Routing.Workflow.Presentation.Designer.Surface;
using Elderix.Routing.Workflow.Presentation.Designer.Toolbox;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Hosting;
using System.Activities.Presentation.Metadata;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.View;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms.Integration;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base
{
    public class WorkflowManager
    {
        #region Attribute Handling

        /// <summary>
        /// Computed once per process, when the type initialises, and handed to every designer
        /// created by Load through an AssemblyContextControlItem.
        /// </summary>
        private static List<AssemblyName> ReferencedAssemblies =
            GetReferencedAssemblies(typeof(RoutingActivity).Assembly);
        /// <summary>
        /// Puts the root assembly's name first, followed by the assemblies it references directly;
        /// references of those assemblies are not followed.
        /// </summary>
        private static List<AssemblyName> GetReferencedAssemblies(Assembly root) =>
            new List<AssemblyName>(new[] { root.GetName() })
                .Concat(root.GetReferencedAssemblies())
                    .Distinct()
                    .ToList();


        #endregion

        #region Events

        /// <summary>
        /// Raised by Clear before teardown, including when nothing is loaded, in which case the
        /// arguments carry Guid.Empty.
        /// </summary>
        public event EventHandler<WorkflowClosingEventArgs> Closing;
        public event EventHandler<WorkflowLoadingEventArgs> Loading;
        /// <summary>
        /// Raised on both success and failure of Load; the arguments' Exception is null on success.
        /// </summary>
        public event EventHandler<WorkflowLoadedEventArgs> Loaded;
        public event EventHandler<WorkflowValidationChangedArgs> ValidationChanged;
        public event EventHandler<WorkflowModelChangedArgs> ModelChanged;

        #endregion

        #region Member Variables

        /// <summary>
        /// Kept in fields so that Load subscribes and Clear unsubscribes the same callback objects.
        /// </summary>
        private SubscribeContextCallback<WorkflowDataSource> sccWorkflowDataSource;
        private SubscribeContextCallback<WorkflowValidationErrors> sccWorkflowValidationErrors;

        private AttributeTable mRegisteredAttributes;
        public AttributeTable RegisteredAttributes
        {
            get
            {
                return mRegisteredAttributes;
            }
        }

        /// <summary>
        /// Created once in the constructor and reused across loads; each Load only repoints their
        /// Context at the new designer.
        /// </summary>
        private WorkflowDesignSurface Surface;
        private ActivityPropertyGrid PropertyGrid;
        private WorkflowDesignerToolbox Toolbox;
        private WorkflowDocumentOutline Outline;

        /// <summary>
        /// Invoked on every Load so each designer gets newly built context items. All but
        /// fGetInternalTBIRequirement stay null until InitializeManager runs.
        /// </summary>
        private Func<WorkflowDesignerDefinition> fGetDefinition;
        private Func<WorkflowTheme> fGetTheme;
        private Func<WorkflowDesignerRequirement<LicenseInformation>> fGetLicRequirement;
        private Func<WorkflowDesignerRequirement<EnterpriseVWMLicense>> fGetVwmRequirement;
        private Func<WorkflowDesignerRequirement<InternalToolboxItemVisibility>> fGetInternalTBIRequirement;

        public ElementHost DesignSurfaceHost { get; private set; }
        public ElementHost PropertyGridHost { get; private set; }
        public ElementHost OutlineHost { get; private set; }
        public ElementHost ToolboxHost { get; private set; }

        /// <summary>
        /// Non-null from the start of a Load until the matching Clear, even when the Load threw.
        /// </summary>
        public IWorkflowEntity ActiveDataSource { get; private set; }
        private WorkflowDesignerBase ActiveDesigner;

        #endregion

        #region Construction/Intialization

        public WorkflowManager()
        {
            LoadMetadata();

            Surface = new WorkflowDesignSurface();
            PropertyGrid = new Designer.PropertyGrid.ActivityPropertyGrid();
            Toolbox = new WorkflowDesignerToolbox();
            Outline = new WorkflowDocumentOutline() { ShouldPublishSelection = true };
            // Stays false when the setting is missing or unparseable, because TryParse outputs
            // false on failure.
            bool showInternalActivities = false;
            try
            {
                bool.TryParse(Properties.Settings.Default.EnableACGActivities, out showInternalActivities);
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Error loading Setting [EnableACGActivities]");
                Logger.Log(e);
            }
            finally
            {
                // Set in finally so the delegate exists even when reading the setting threw. The
                // captured local fixes visibility for this instance's lifetime.
                fGetInternalTBIRequirement = () =>
                    showInternalActivities ?
                        new WorkflowDesignerRequirement<InternalToolboxItemVisibility>(InternalToolboxItemVisibility.Visible) :
                        new WorkflowDesignerRequirement<InternalToolboxItemVisibility>(InternalToolboxItemVisibility.Hidden);
            }

            sccWorkflowDataSource = Subscribe_WorkflowDataSource;
            sccWorkflowValidationErrors = Subscribe_WorkflowValidationErrors;
        }
        /// <summary>
        /// Called by the context item manager for the WorkflowDataSource item of the context it is
        /// subscribed to; it hooks that source's model changes so they reach
        /// ModelService_ModelChanged.
        /// </summary>
        private void Subscribe_WorkflowDataSource(WorkflowDataSource adapter)
        {
            adapter.ModelChanged += ModelService_ModelChanged;
        }
        /// <summary>
        /// Re-raises designer model changes as ModelChanged, tagged with the entity active at the
        /// time of the change.
        /// </summary>
        private void ModelService_ModelChanged(object sender, ModelChangedEventArgs e)
        {
            if (ModelChanged != null)
                ModelChanged(this, new WorkflowModelChangedArgs(ActiveDataSource, e));
        }
        private void Subscribe_WorkflowValidationErrors(WorkflowValidationErrors errors)
        {
            if (ValidationChanged != null)
                ValidationChanged(this, new WorkflowValidationChangedArgs(ActiveDataSource, errors));
        }

        /// <summary>
        /// Writes the designer's current model back into the source XAML only when the data source
        /// reports unsaved changes, unless ForceSync requests it regardless; it does nothing while
        /// no designer is loaded.
        /// </summary>
        public void SyncXAML(bool ForceSync = false)
        {
            if (ActiveDesigner != null)
            {
                WorkflowDataSource wfDataSource = ActiveDesigner.Context.Items.GetValue<WorkflowDataSource>();
                if (ForceSync || wfDataSource.IsDirty)
                    wfDataSource.SyncSourceXamlFromContext();
            }
        }

        public void Load(IWorkflowEntity entity, WorkflowType workflowType, PlatformType platformType, IMediaServer mediaServer, bool isReadOnly, ElementHost surfaceHost)
        {
            // Clear runs first, so the previous workflow raises Closing and has its edits synced
            // before this entity replaces it.
            Clear();

            if (Loading != null)
                Loading(this, new WorkflowLoadingEventArgs(entity));

            try
            {
                // Set before anything that can throw, so a failed load still leaves state that the
                // next Clear will tear down.
                ActiveDataSource = entity;

                ActiveDesigner = new WorkflowDesignerBase();

                AssemblyContextControlItem control = new AssemblyContextControlItem
                {
                    LocalAssemblyName = Assembly.GetExecutingAssembly().GetName(),
                    ReferencedAssemblyNames = ReferencedAssemblies
                };

                // All context items are seeded before subscribing and before ActiveDesigner.Load,
                // so the designer and panels find them while loading.
                ActiveDesigner.Context.Items.SetValue(control);
                // These factories come from InitializeManager; if it was not called, invoking them
                // throws and control goes to the catch block below.
                ActiveDesigner.Context.Items.SetValue(fGetDefinition());
                ActiveDesigner.Context.Items.SetValue(fGetTheme());
                ActiveDesigner.Context.Items.SetValue(fGetLicRequirement());
                ActiveDesigner.Context.Items.SetValue(fGetVwmRequirement());
                ActiveDesigner.Context.Items.SetValue(fGetInternalTBIRequirement());
                ActiveDesigner.Context.Items.SetValue(new WorkflowDesignerRequirement<WorkflowType>(workflowType));
                ActiveDesigner.Context.Items.SetValue(new WorkflowDesignerRequirement<PlatformType>(platformType));
                ActiveDesigner.Context.Items.SetValue(new WorkflowDesignerRequirement<IMediaServer>(mediaServer));

                // From here on, setting these items in the context, such as during
                // ActiveDesigner.Load, reaches the relay handlers.
                ActiveDesigner.Context.Items.Subscribe(sccWorkflowDataSource);
                ActiveDesigner.Context.Items.Subscribe(sccWorkflowValidationErrors);

                DesignSurfaceHost = surfaceHost;
                PropertyGrid.Context = ActiveDesigner.Context;
                Toolbox.Context = ActiveDesigner.Context;
                Outline.Context = ActiveDesigner.Context;
                Surface.Context = ActiveDesigner.Context;

                // Wraps the entity together with the read-only flag as the designer's data source.
                ActiveDesigner.Load(new WorkflowEntityDataSource(entity, isReadOnly));

                DesignSurfaceHost = surfaceHost;
                // The surface is attached to the host only after the load succeeded.
                DesignSurfaceHost.Child = Surface;
                if (Loaded != null)
                    Loaded(this, new WorkflowLoadedEventArgs(entity, null, ActiveDesigner.Context.Items.GetValue<AssemblyContextControlItem>()));
            }
            catch (Exception e)
            {
                // Failures are logged and reported through Loaded rather than rethrown to the
                // caller.
                Logger.Log(Level.Error, "Error Loading Workflow");
                Logger.Log(e);
                if (Loaded != null)
                    Loaded(this, new WorkflowLoadedEventArgs(entity, e, ActiveDesigner.Context.Items.GetValue<AssemblyContextControlItem>()));
            }
        }
        /// <summary>
        /// Raises Closing, then detaches the surface from its host, syncs pending XAML, removes the
        /// relays and disposes the designer. It is safe to call when nothing is loaded.
        /// </summary>
        public void Clear()
        {
            if (Closing != null)
                Closing(this, new WorkflowClosingEventArgs(ActiveDataSource));

            if (DesignSurfaceHost != null)
            {
                try
                {
                    if (DesignSurfaceHost != null)
                    {
                        FrameworkElement childFrameworkElement = DesignSurfaceHost.Child as FrameworkElement;
                        if (childFrameworkElement != null)
                        {
                            SizeChangedEventHandler sizeChangedCallback;
                            // Builds a delegate to the host's instance method of that name, so the
                            // host's size handler can be removed from the outgoing child before it
                            // is detached. If no such method is found, CreateDelegate throws and
                            // the catch below handles it.
                            sizeChangedCallback = (SizeChangedEventHandler)Delegate.
                            CreateDelegate(typeof(SizeChangedEventHandler),
                            DesignSurfaceHost,
                            "childFrameworkElement_SizeChanged");

                            childFrameworkElement.SizeChanged -= sizeChangedCallback;
                        }

                        DesignSurfaceHost.Child = null;
                    }
                }
                catch (Exception)
                {
                    // The exception is swallowed only when the child has already been detached;
                    // otherwise it propagates and DesignSurfaceHost is left set.
                    if (DesignSurfaceHost.Child != null)
                        throw;
                }
                DesignSurfaceHost = null;
            }
            if (ActiveDataSource != null)
            {
                // Syncs before disposal so that unsaved edits reach the source XAML and are not
                // lost with the designer.
                SyncXAML(false);
                if (ActiveDesigner != null)
                {
                    WorkflowDataSource mds = ActiveDesigner.Context.Items.GetValue<WorkflowDataSource>();
                    // Unhooks the relay from the data source so a disposed designer cannot raise
                    // ModelChanged on this manager.
                    if (mds != null)
                        mds.ModelChanged -= ModelService_ModelChanged;

                    ActiveDesigner.Context.Items.Unsubscribe(sccWorkflowDataSource);
                    ActiveDesigner.Context.Items.Unsubscribe(sccWorkflowValidationErrors);
                    ActiveDesigner.Dispose();
                    ActiveDesigner = null;
                }

                ActiveDataSource = null;
            }
        }

        /// <summary>
        /// Must run before Load. The licence objects are captured by the lambdas, so each Load
        /// wraps the same instances in new requirement items. Each host receives its panel as
        /// child, along with the command that shows it.
        /// </summary>
        public void InitializeManager(
            Func<WorkflowDesignerDefinition> definition,
            Func<WorkflowTheme> theme,
            LicenseInformation info,
            EnterpriseVWMLicense vwmLicense,
            ElementHost propertyGrid,
            EditingContextCommand showPropertyGrid,
            ElementHost outline,
            EditingContextCommand showOutline,
            ElementHost toolbox,
            EditingContextCommand showToolbox)
        {
            fGetDefinition = definition;
            fGetTheme = theme;
            fGetLicRequirement = () => new WorkflowDesignerRequirement<LicenseInformation>(info);
            fGetVwmRequirement = () => new WorkflowDesignerRequirement<EnterpriseVWMLicense>(vwmLicense);

            PropertyGridHost = propertyGrid;
            PropertyGridHost.Child = PropertyGrid;
            PropertyGrid.ShowCommand = showPropertyGrid;

            OutlineHost = outline;
            OutlineHost.Child = Outline;
            Outline.ShowCommand = showOutline;

            ToolboxHost = toolbox;
            ToolboxHost.Child = Toolbox;
            Toolbox.ShowCommand = showToolbox;
        }
        /// <summary>
        /// Guards on this instance's field: a second call on the same manager throws instead of
        /// adding the table to MetadataStore again.
        /// </summary>
        private void LoadMetadata()
        {
            if (RegisteredAttributes == null)
            {
                mRegisteredAttributes = GenerateCustomAttributeTable();
                MetadataStore.AddAttributeTable(RegisteredAttributes);
            }
            else
            {
                throw new InvalidOperationException("Metadata can only be loaded once");
            }
        }
        /// <summary>
        /// Gives every public Activity-derived type in RoutingActivity's assembly
        /// MiActivityDesigner as its designer, so those activities render with that designer on the
        /// surface.
        /// </summary>
        private static AttributeTable GenerateCustomAttributeTable()
        {
            AttributeTableBuilder customAttributeTableBuilder = new AttributeTableBuilder();

            foreach (Type activity in typeof(RoutingActivity).Assembly.GetExportedTypes().Where(t => typeof(Activity).IsAssignableFrom(t)))
                customAttributeTableBuilder.AddCustomAttributes(activity, new DesignerAttribute(typeof(MiActivityDesigner)));

            try
            {
                // ValidateTable throws when the built table is inconsistent; the catch rethrows
                // with the stack trace intact.
                customAttributeTableBuilder.ValidateTable();
                return customAttributeTableBuilder.CreateTable();
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Display/Edit

        /// <summary>
        /// A null entity is never active.
        /// </summary>
        public bool IsActive(IEntity entity)
        {
            if (entity == null)
                return false;

            return IsActive(entity.ID);
        }
        /// <summary>
        /// Compares IDs only, so a different object instance with the same ID counts as active.
        /// </summary>
        public bool IsActive(Guid id)
        {
            if (ActiveDataSource == null)
                return false;

            return ((IEntity)ActiveDataSource).ID == id;
        }

        /// <summary>
        /// Returns the IDs of model items implementing IUniquelyIdentifiable whose DisplayName or
        /// SystemName contains searchText, ignoring case. For example, "rout" matches a DisplayName
        /// of "Main Router". An empty searchText matches every such item because IndexOf returns 0,
        /// and a null searchText makes IndexOf throw. With no designer or ModelService loaded, the
        /// result is empty.
        /// </summary>
        public IEnumerable<Guid> Search(string searchText)
        {
            List<Guid> Found = new List<Guid>();
            if (ActiveDesigner != null)
            {
                ModelService ms = ActiveDesigner.Context.Services.GetService<ModelService>();

                if (ms != null)
                {
                    IEnumerable<ModelItem> items = ms.Find(ms.Root, typeof(IUniquelyIdentifiable));
                    Found.AddRange(items.Where(mi => 
                        mi.Properties["DisplayName"].ComputedValue.ToString().IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0 ||
                        mi.Properties["SystemName"].ComputedValue.ToString().IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0)
                    .Select(mi => (Guid)mi.Properties["ID"].ComputedValue));
                }
                return Found;
            }
            return Found;
        }

        /// <summary>
        /// Replaces the designer's selection with every IUniquelyIdentifiable model item whose ID
        /// is in ids, then scrolls the primary selection's view into sight when it is a
        /// FrameworkElement. IDs that match nothing are ignored.
        /// </summary>
        public void Select(IEnumerable<Guid> ids)
        {
            if (ActiveDesigner != null)
            {
                ModelService ms = ActiveDesigner.Context.Services.GetService<ModelService>();
                if (ms != null)
                {
                    IEnumerable<ModelItem> items = ms.Find(ms.Root, typeof(IUniquelyIdentifiable))
                        .Where(mi => ids.Contains((Guid)mi.Properties["ID"].ComputedValue));

                    Selection selection = new Selection(items);
                    ActiveDesigner.Context.Items.SetValue(new Selection(items));
                    if (selection.PrimarySelection != null)
                        (selection.PrimarySelection.View as FrameworkElement)?.BringIntoView();
                }
            }
        }
        public void Select(params Guid[] ids)
        {
            Select(ids.ToList());
        }

        /// <summary>
        /// Returns the designer's current XAML, or null while nothing is loaded.
        /// </summary>
        public string ExportWorkflow()
        {
            if (ActiveDataSource != null)
                return WorkflowDesignerBase.GetCurrentXaml(ActiveDesigner.Context);

            return null;
        }

        /// <summary>
        /// Uses only the given XAML and works whether or not a workflow is loaded.
        /// </summary>
        public System.Activities.Validation.ValidationResults Validate(string xaml)
        {
            return WorkflowDesignerBase.GetWorkflowValidationResultsFromXaml(xaml);
        }

        #endregion
    }

    #region Event Classes

    /// <summary>
    /// Stores only the entity's ID; a null entity becomes Guid.Empty, so AppliesTo(Guid.Empty) is
    /// true for events raised with no entity, such as Closing on an empty manager.
    /// </summary>
    public abstract class WorkflowEventArgs : EventArgs
    {
        private Guid DataSourceID;
        public WorkflowEventArgs(IEntity dataSource)
        {
            DataSourceID = dataSource != null ? dataSource.ID : Guid.Empty;
        }

        /// <summary>
        /// Matches by ID, so any object carrying the same ID counts; a null source never matches.
        /// </summary>
        public bool AppliesTo(IEntity source)
        {
            if (source == null)
                return false;

            return source.ID == DataSourceID;
        }
        public bool AppliesTo(Guid entityID)
        {
            return entityID == DataSourceID;
        }
    }
    public class WorkflowLoadingEventArgs : WorkflowEventArgs
    {
        public IEntity Loading { get; private set; }
        public WorkflowLoadingEventArgs(IEntity loading) : base(loading)
        {
            this.Loading = loading;
        }
    }
    public class WorkflowLoadedEventArgs : WorkflowEventArgs
    {
        public IEntity Loaded { get; private set; }
        public Exception Exception { get; private set; }
        public List<string> LoadedAssemblies { get; private set; }
        /// <summary>
        /// LoadedAssemblies is copied into a new list at construction, so later changes to the
        /// context item do not alter it.
        /// </summary>
        public WorkflowLoadedEventArgs(IEntity loaded, Exception ex, AssemblyContextControlItem assemblies) : base (loaded)
        {
            this.Loaded = loaded;
            this.Exception = ex;
            this.LoadedAssemblies = assemblies.AllAssemblyNamesInContext.ToList();
        }
    }
    public class WorkflowClosingEventArgs : WorkflowEventArgs
    {
        public IEntity Closing { get; private set; }
        public WorkflowClosingEventArgs(IEntity closing) : base(closing)
        {
            this.Closing = closing;
        }
    }
    public class WorkflowValidationChangedArgs : WorkflowEventArgs
    {
        public bool HasErrors { get; private set; }
        public bool HasWarnings { get; private set; }
        public Dictionary<Guid, IEnumerable<System.Activities.Presentation.Validation.ValidationErrorInfo>> Errors { get; private set; }
        /// <summary>
        /// HasErrors and HasWarnings can both be true: with one ID carrying a warning and another
        /// carrying an error, both flags are set. Errors is a new dictionary with one entry per ID,
        /// holding the same error sequences as the source.
        /// </summary>
        public WorkflowValidationChangedArgs(IEntity loaded, WorkflowValidationErrors errors) : base(loaded)
        {
            HasErrors = errors.IDs.Any(id => errors[id].Any(er => !er.IsWarning));
            HasWarnings = errors.IDs.Any(id => errors[id].Any(er => er.IsWarning));

            Errors = new Dictionary<Guid, IEnumerable<System.Activities.Presentation.Validation.ValidationErrorInfo>>();
            foreach (Guid id in errors.IDs)
                Errors.Add(id, errors[id]);
        }
    }
    public class WorkflowModelChangedArgs : WorkflowEventArgs
    {
        public ModelChangeType ChangeType { get; private set; }
        public string PropertyName { get; private set; }
        public Type SubjectType { get; private set; }
        public Guid SubjectID { get; private set; }
        public Type ValueType { get; private set; }

        public object Key { get; private set; }
        public object NewValue { get; private set; }
        public object OldValue { get; private set; }
        /// <summary>
        /// Takes a snapshot of the change, unwrapping model items to their current values. Key,
        /// NewValue, OldValue and ValueType are null when the change has no such part.
        /// </summary>
        public WorkflowModelChangedArgs(IEntity loaded, ModelChangedEventArgs args) : base(loaded)
        {
            ChangeType = args.ModelChangeInfo.ModelChangeType;
            PropertyName = args.ModelChangeInfo.PropertyName;
            SubjectType = args.ModelChangeInfo.Subject.ItemType;
            // Only subjects implementing IUniquelyIdentifiable have their ID property read; any
            // other subject gets Guid.Empty.
            SubjectID = typeof(IUniquelyIdentifiable).IsAssignableFrom(args.ModelChangeInfo.Subject.ItemType) ? (Guid)args.ModelChangeInfo.Subject.Properties["ID"].ComputedValue : Guid.Empty;
            ValueType = args.ModelChangeInfo.Value != null ? args.ModelChangeInfo.Value.ItemType : null;

            Key = args.ModelChangeInfo.Key != null ? args.ModelChangeInfo.Key.GetCurrentValue(): null;
            NewValue = args.ModelChangeInfo.Value != null ? args.ModelChangeInfo.Value.GetCurrentValue() : null;
            OldValue = args.ModelChangeInfo.OldValue != null ? args.ModelChangeInfo.OldValue.GetCurrentValue() : null;
        }
    }

    #endregion
}
