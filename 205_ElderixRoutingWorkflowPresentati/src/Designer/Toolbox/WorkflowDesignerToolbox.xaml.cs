/*
 * A toolbox control that lists workflow activities as WDTItem entries. They are grouped by
 * Category and sorted by ActivityName through the collection's default view. Setting Context
 * subscribes stored callbacks to the editing context's items and services. Changes to the
 * definition, data source, license or platform item rebuild the list through LoadToolbox. The
 * DesignerView's read-only flag toggles IsEnabled, and the context menu provider registers this
 * control as a menu source. When a WorkflowDisposing item arrives, the control unsubscribes and
 * nulls Context, which lets ContextChanged drop every other subscription.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;


using jaltaRen.Framework.Common.Logging;

using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;

using Elderix.Routing.Workflow.Presentation.Designer.Base;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;

using System.Activities.Presentation;
using System.Activities.Presentation.View;

namespace Elderix.Routing.Workflow.Presentation.Designer.Toolbox
{
    /// <summary>
    /// Interaction logic for WorkflowDesignerToolbox.xaml
    /// </summary>
    public partial class WorkflowDesignerToolbox : UserControl, IContextControl, IDynamicContextMenuSource
    {
        #region Constructors

        /// <summary>
        /// All callbacks are built once here and kept in fields. ContextChanged then passes the
        /// very same instances to Subscribe and to Unsubscribe.
        /// </summary>
        public WorkflowDesignerToolbox()
        {
            InitializeComponent();

            this.Activities = new ObservableCollection<WDTItem>();

            // Grouping and sorting are set on the shared default view of Activities. That is why
            // CategoryTree shows categories in name order, whatever order LoadToolbox adds items
            // in.
            ICollectionView icv = CollectionViewSource.GetDefaultView(this.Activities);
            // "Category" and "ActivityName" are property names on WDTItem, resolved by the binding
            // system when the view runs.
            icv.GroupDescriptions.Add(new PropertyGroupDescription("Category"));
            icv.SortDescriptions.Add(new SortDescription("ActivityName", ListSortDirection.Ascending));
           
            
            this.CategoryTree.ItemsSource = icv;

            // These four item callbacks ignore their argument and rebuild the whole list from the
            // current Context.
            ssc_Definition = delegate(WorkflowDesignerDefinition wdd)
            {
                LoadToolbox();
            };

            ssc_WorkflowDataSource = delegate(WorkflowDataSource wds)
            {
                LoadToolbox();
            };

            ssc_License = delegate(WorkflowDesignerRequirement<EnterpriseVWMLicense> wdr)
            {
                LoadToolbox();
            };

            ssc_Platform = delegate(WorkflowDesignerRequirement<PlatformType> wdr)
            {
                LoadToolbox();
            };

            // When the menu provider becomes available, this control is registered as a source, so
            // GetWorkflowContextMenu can contribute items.
            ssc_ContextMenuService = delegate(DynamicContextMenuProvider dcmp)
            {
                dcmp.Register(this);
            };

            // The toolbox is disabled whenever the designer view is read-only, and re-enabled when
            // it becomes editable.
            this.sscDesignerView = delegate(DesignerView dv)
            {
                IsEnabled = !dv.IsReadOnly;
            };

            // A method group is stored so Subscribe_WorkflowDisposing can unsubscribe the same
            // delegate it was subscribed with.
            this.sccWorkflowDisposing = Subscribe_WorkflowDisposing;

        }

        #endregion
        #region Fields
        /// <summary>
        /// Each field holds the single delegate instance that is both subscribed and unsubscribed
        /// for one item or service type.
        /// </summary>
        private SubscribeServiceCallback<DesignerView> sscDesignerView;
        private SubscribeContextCallback<WorkflowDesignerDefinition> ssc_Definition;
        private SubscribeServiceCallback<DynamicContextMenuProvider> ssc_ContextMenuService;
        private SubscribeContextCallback<WorkflowDataSource> ssc_WorkflowDataSource;
        private SubscribeContextCallback<WorkflowDesignerRequirement<EnterpriseVWMLicense>> ssc_License;
        private SubscribeContextCallback<WorkflowDesignerRequirement<PlatformType>> ssc_Platform;
        private SubscribeContextCallback<WorkflowDisposing> sccWorkflowDisposing;
        #endregion

        #region Dependency Properties
        /// <summary>
        /// Every change runs ContextChanged, which moves all subscriptions from the old context to
        /// the new one.
        /// </summary>
        public static DependencyProperty ContextProperty = DependencyProperty.Register(
            "Context",
            typeof(EditingContext),
            typeof(WorkflowDesignerToolbox),
            new PropertyMetadata(new PropertyChangedCallback(ContextChanged)));

        /// <summary>
        /// There is no default value or callback; the constructor assigns the collection that the
        /// view and LoadToolbox depend on.
        /// </summary>
        public static DependencyProperty ActivitiesProperty = DependencyProperty.Register(
            "Activities",
            typeof(ObservableCollection<WDTItem>),
            typeof(WorkflowDesignerToolbox));


        /// <summary>
        /// The default is IconsAndNames. WPF does not run the change callback for a default, so
        /// this code applies a Glyph_ template only when the value is set to something different.
        /// </summary>
        public static DependencyProperty ToolboxViewStyleProperty = DependencyProperty.Register(
            "ToolboxViewStyle",
            typeof(ToolboxItemViewStyle),
            typeof(WorkflowDesignerToolbox),
            new PropertyMetadata(ToolboxItemViewStyle.IconsAndNames, new PropertyChangedCallback(ToolboxViewStyleChanged)));

        /// <summary>
        /// This command is attached to the Show Toolbox context menu item.
        /// </summary>
        public static DependencyProperty ShowCommandProperty = DependencyProperty.Register(
            "ShowCommand",
            typeof(EditingContextCommand),
            typeof(WorkflowDesignerToolbox));
        #endregion
        #region Properties
        public EditingContext Context
        {
            get { return (EditingContext)GetValue(ContextProperty); }
            set { SetValue(ContextProperty, value); }
        }

        public EditingContextCommand ShowCommand
        {
            get { return this.GetValue(ShowCommandProperty) as EditingContextCommand; }
            set { this.SetValue(ShowCommandProperty, value); }
        }

        public ObservableCollection<WDTItem> Activities
        {
            get { return this.GetValue(ActivitiesProperty) as ObservableCollection<WDTItem>; }
            set { this.SetValue(ActivitiesProperty, value); }
        }

        public ToolboxItemViewStyle ToolboxViewStyle
        {
            get { return (ToolboxItemViewStyle)this.GetValue(ToolboxViewStyleProperty); }
            set { this.SetValue(ToolboxViewStyleProperty, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Rebuilds the item list. Each old item is disposed before the collection is cleared. If
        /// Context is null or holds no WorkflowDesignerDefinition, the list stays empty.
        /// </summary>
        private void LoadToolbox()
        {
            #region this.Activities.Clear()

            foreach (WDTItem wdti in this.Activities)
            {
                wdti.Dispose();
            }
            this.Activities.Clear();
            #endregion
            
            if (this.Context != null)
            {
                WorkflowDesignerDefinition wdd = this.Context.Items.GetValue<WorkflowDesignerDefinition>();

                if (wdd != null)
                {
                    #region Data
                    // These four requirement items, and their DataSource values, are used with no
                    // null checks, so they must be present once a definition exists. Changing
                    // WorkflowType, LicenseInformation or InternalToolboxItemVisibility alone does
                    // not trigger a rebuild, because only the definition, data source,
                    // EnterpriseVWMLicense and PlatformType items are subscribed.
                    PlatformType pt = Context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
                    WorkflowType wt = Context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;
                    LicenseInformation al = Context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
                    InternalToolboxItemVisibility itiv = Context.Items.GetValue<WorkflowDesignerRequirement<InternalToolboxItemVisibility>>().DataSource;

                    // These debug lines log the platform, workflow type and license counts in
                    // effect for this rebuild.
                    Logger.Log(Level.Debug, "Loading Workflow Toolbox...");
                    Logger.Log(Level.Debug, "\tPlatform = {0}", pt.ToString());
                    Logger.Log(Level.Debug, "\tWorkflow Type = {0}", wt.ToString());
                    Logger.Log(Level.Debug, "\tInternal Activities = {0}", itiv.ToString());
                    Logger.Log(Level.Debug, "\tIsWorkgroupEdition = {0}", al.IsWorkgroupEdition);
                    Logger.Log(Level.Debug, "\tTotalVoiceMediaServerLicenses = {0}", al.TotalVoiceMediaServerLicenses);
                    Logger.Log(Level.Debug, "\tTotalSIPMediaServerLicenses = {0}", al.TotalSIPMediaServerLicenses);
                    Logger.Log(Level.Debug, "\tTotalVoiceEmployeeLicenses = {0}", al.TotalVoiceEmployeeLicenses);
                    Logger.Log(Level.Debug, "\tTotalMccEmployeeLicenses = {0}", al.TotalMccEmployeeLicenses);
                    Logger.Log(Level.Debug, "\tTotalIVRStandardPorts = {0}", al.TotalIVRStandardPorts);
                    Logger.Log(Level.Debug, "\tTotalIVRPremiumPorts = {0}", al.TotalIVRPremiumPorts);
                    #endregion

                    // Each definition decides for itself, given the context, whether it appears.
                    // The order of Values does not matter, because the view sorts by ActivityName.
                    foreach (IActivityDefinition iad in wdd.ActivityDefinitions.Values)
                    {
                        if (iad.ShowInToolbox(this.Context))
                        {
                            this.Activities.Add(new WDTItem(iad));
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Public so XAML can attach it to an item element. The element's Tag must hold the
        /// DataObject to drag, and the drag allows every effect.
        /// </summary>
        public void DragEventHandler(object sender, MouseEventArgs e)
        {
            FrameworkElement fe = sender as FrameworkElement;
            DragDrop.DoDragDrop(fe, fe.Tag as DataObject, DragDropEffects.All);
        }

        /// <summary>
        /// The unsubscribe must run while this.Context still points at the old context. Setting
        /// Context to null then fires ContextChanged, which clears the items and unsubscribes the
        /// rest.
        /// </summary>
        private void Subscribe_WorkflowDisposing(WorkflowDisposing disposing)
        {
            this.Context.Items.Unsubscribe<WorkflowDisposing>(this.sccWorkflowDisposing);
            this.Context = null;
        }
        #endregion

        #region Events
        /// <summary>
        /// Runs on every Context change. It disposes and clears the current items, detaches every
        /// callback from the old context, then attaches them all to the new one. A null old or new
        /// value skips that side.
        /// </summary>
        private static void ContextChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            WorkflowDesignerToolbox wdt = sender as WorkflowDesignerToolbox;

            #region wdt.Activities.Clear()

            foreach (WDTItem wdti in wdt.Activities)
            {
                wdti.Dispose();
            }
            wdt.Activities.Clear();
            #endregion

            // The old context also unsubscribes WorkflowDisposing here, so this is harmless after
            // Subscribe_WorkflowDisposing has already removed it.
            if (e.OldValue is EditingContext)
            {
                (e.OldValue as EditingContext).Items.Unsubscribe<WorkflowDesignerDefinition>((sender as WorkflowDesignerToolbox).ssc_Definition);
                (e.OldValue as EditingContext).Services.Unsubscribe<DynamicContextMenuProvider>((sender as WorkflowDesignerToolbox).ssc_ContextMenuService);
                (e.OldValue as EditingContext).Items.Unsubscribe<WorkflowDataSource>((sender as WorkflowDesignerToolbox).ssc_WorkflowDataSource);
                (e.OldValue as EditingContext).Items.Unsubscribe<WorkflowDesignerRequirement<EnterpriseVWMLicense>>((sender as WorkflowDesignerToolbox).ssc_License);
                (e.OldValue as EditingContext).Items.Unsubscribe<WorkflowDesignerRequirement<PlatformType>>((sender as WorkflowDesignerToolbox).ssc_Platform);
                (e.OldValue as EditingContext).Services.Unsubscribe<DesignerView>((sender as WorkflowDesignerToolbox).sscDesignerView);
                (e.OldValue as EditingContext).Items.Unsubscribe<WorkflowDisposing>(wdt.sccWorkflowDisposing);
            }

            if (e.NewValue is EditingContext)
            {
                (e.NewValue as EditingContext).Items.Subscribe<WorkflowDesignerDefinition>((sender as WorkflowDesignerToolbox).ssc_Definition);
                (e.NewValue as EditingContext).Items.Subscribe<WorkflowDataSource>((sender as WorkflowDesignerToolbox).ssc_WorkflowDataSource);
                (e.NewValue as EditingContext).Items.Subscribe<WorkflowDesignerRequirement<EnterpriseVWMLicense>>((sender as WorkflowDesignerToolbox).ssc_License);
                (e.NewValue as EditingContext).Items.Subscribe<WorkflowDesignerRequirement<PlatformType>>((sender as WorkflowDesignerToolbox).ssc_Platform);
                (e.NewValue as EditingContext).Services.Subscribe<DynamicContextMenuProvider>((sender as WorkflowDesignerToolbox).ssc_ContextMenuService);
                (e.NewValue as EditingContext).Services.Subscribe<DesignerView>((sender as WorkflowDesignerToolbox).sscDesignerView);
                (e.NewValue as EditingContext).Items.Subscribe<WorkflowDisposing>(wdt.sccWorkflowDisposing);
            }       
        }

        /// <summary>
        /// Picks a data template from Resources by key. For example, IconsAndNames gives
        /// "Glyph_IconsAndNames". If no resource has that key, the lookup yields null and
        /// ItemTemplate is set to null.
        /// </summary>
        private static void ToolboxViewStyleChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            //Use the appropriate toolbox item data template

            String dataTemplate = "Glyph_" + e.NewValue.ToString().Replace(" ", String.Empty);
            (sender as WorkflowDesignerToolbox).CategoryTree.ItemTemplate = (sender as WorkflowDesignerToolbox).Resources[dataTemplate] as DataTemplate;
        }
        #endregion

        #region IDynamicContextMenuSource Methods

        /// <summary>
        /// Adds one Show Toolbox item to the workflow's right-click menu, bound to ShowCommand.
        /// </summary>
        public List<IDynamicObject> GetWorkflowContextMenu(EditingContext context)
        {
            return new List<IDynamicObject>()
            {
                new DynamicMenuItem() { Header = Properties.Resources.RightClickMenu_ShowToolbox, Icon = ThemeBitmap.BitmapImage_Toolbox,Command=this.ShowCommand}
            };
        }

        /// <summary>
        /// The toolbox adds no entries to activity or property menus; it returns an empty list, not
        /// null.
        /// </summary>
        public List<IDynamicObject> GetActivityContextMenu(System.Activities.Presentation.Model.ModelItem target)
        {
            return new List<IDynamicObject>();
        }

        public List<IDynamicObject> GetPropertyContextMenu(System.Activities.Presentation.Model.ModelProperty target)
        {
            return new List<IDynamicObject>();
        }

        #endregion
    }
}
