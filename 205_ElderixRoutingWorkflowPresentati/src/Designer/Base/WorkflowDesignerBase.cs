/*
 * A subclass of the Workflow Foundation designer that sets up its editing context for routing
 * workflows. The constructor publishes the application's services and subscribes to the view,
 * configuration and surface services, so each subscription callback runs once that service is
 * available. Preview command handlers on the DesignerView intercept cut, copy, paste, delete and
 * select-all, and a right-click handler opens a dynamic context menu. Loading goes through the
 * internal Load(WorkflowDataSource), which builds an ActivityBuilder from XAML, registers the data
 * source in the context, then loads and validates it. Static helpers convert between XAML text and
 * ActivityBuilder and validate XAML. Dispose undoes the handlers and subscriptions and disposes
 * the services the constructor published.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.View;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.Validation;
using System.Activities.Validation;
using System.Activities.XamlIntegration;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Versioning;
using System.Text;
using System.Windows;
using System.Windows.Input;

using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Surface;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Xml.Utilities.Workflow;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base
{
    /// <summary>
    /// Designer host that keeps its state in the inherited Context: the data source is stored as a
    /// context item, and the providers are looked up as services by the same keys they were
    /// published under.
    /// </summary>
    [Serializable]
    public class WorkflowDesignerBase : System.Activities.Presentation.WorkflowDesigner, IDisposable
    {
        /// <summary>
        /// Builds a new list from the WorkflowDesignerDefinition item's assemblies on every read,
        /// so callers can change the result without touching the definition. If GetValue yields
        /// null, it falls back to an empty list.
        /// </summary>
        public List<Assembly> LoadedAssemblies => 
            (Context.Items.GetValue<WorkflowDesignerDefinition>()?.Assemblies.ToList()) ?? new List<Assembly>();

        /// <summary>
        /// Holds the data source that Load stores with Context.Items.SetValue. The view
        /// subscription, the paste checks and Dispose all read it back through this property.
        /// </summary>
        public WorkflowDataSource LoadedDataSource => Context.Items.GetValue<WorkflowDataSource>();

        private const string versionInfo = "1.0";

        /// <summary>
        /// The subscription callbacks are kept in fields so that Dispose can pass the same
        /// delegates to Unsubscribe.
        /// </summary>
        private SubscribeServiceCallback<DesignerView> ssc_DesignerViewSubscription;
        private SubscribeServiceCallback<DesignerConfigurationService> ssc_DesignerConfigurationService;
        private SubscribeServiceCallback<WorkflowDesignSurfaceService> ssc_WorkflowDesignSurfaceService;

        /// <summary>
        /// Services are published before the subscriptions are made. Subscribe runs a callback at
        /// once when its service is already published, and otherwise when the service is published
        /// later.
        /// </summary>
        public WorkflowDesignerBase()
        {
            Context.Services.Publish(new DynamicContextMenuProvider(Context));
            Context.Services.Publish(new ActivityConfigurationProvider());
            // Published under the IValidationErrorService key so the designer's validation reports
            // reach this provider. Dispose fetches it by this interface and casts it back to
            // WorkflowValidationProvider.
            Context.Services.Publish<IValidationErrorService>(new WorkflowValidationProvider(Context));
            Context.Services.Publish(new WorkflowShellProvider(Context));
            Context.Services.Publish(new WorkflowScopeProvider(Context));
            Context.Services.Publish(new WorkflowUniqueIDManager(Context));
            // Each entity reference service is keyed by its generic interface. Dispose looks each
            // one up by that same interface and casts it to IDisposable.
            Context.Services.Publish<IEntityReferenceService<CallVariable>>(new CallVariableReferenceService());
            Context.Services.Publish<IEntityReferenceService<QueueBase>>(new QueueReferenceService());
            Context.Services.Publish<IEntityReferenceService<QueueGroup>>(new QueueGroupReferenceService());
            Context.Services.Publish<IEntityReferenceService<Subroutine>>(new SubroutineReferenceService());

            // Method groups are converted to delegates here and stored, so that Subscribe and
            // Unsubscribe both get the stored instances.
            ssc_DesignerConfigurationService = DesignerConfigurationService_SubscribeTo;
            ssc_DesignerViewSubscription = DesignerView_SubscribeTo;
            ssc_WorkflowDesignSurfaceService = WorkflowDesignSurfaceService_SubscribeTo;

            Context.Services.Subscribe(ssc_DesignerViewSubscription);
            Context.Services.Subscribe(ssc_DesignerConfigurationService);
            Context.Services.Subscribe(ssc_WorkflowDesignSurfaceService);
        }

        /// <summary>
        /// Turns on rubber-band selection and annotations and targets .NET Framework 4.5. It
        /// disables auto-surround, so dropping a second activity into a single-child slot does not
        /// wrap the two in a Sequence.
        /// </summary>
        private void DesignerConfigurationService_SubscribeTo(DesignerConfigurationService target)
        {
            if (target != null)
            {
                target.RubberBandSelectionEnabled = true;
                target.AnnotationEnabled = true;
                target.AutoSurroundWithSequenceEnabled = false;
                target.TargetFrameworkName = new FrameworkName(".NETFramework", new Version(4, 5));
            }
        }

        /// <summary>
        /// Runs when the DesignerView becomes available. It reads IsReadOnly from LoadedDataSource,
        /// so the data source item has to be resolvable by then.
        /// </summary>
        private void DesignerView_SubscribeTo(DesignerView view)
        {
            if (view != null)
            {
                view.IsReadOnly = LoadedDataSource.IsReadOnly;

                // Both handlers are stored in fields so that Dispose removes the same instances
                // that are added below.
                mDesignerViewCommandOverrides = new ExecutedRoutedEventHandler(DesignerViewCommandOverrides);
                mDesignerViewCanExecuteOverrides = new CanExecuteRoutedEventHandler(DesignerViewCanExecuteOverrides);
                
                // Preview handlers see a command on the view before the designer's own bindings
                // do. When one of them marks the command handled, the designer's built-in handling
                // for it does not run.
                CommandManager.AddPreviewCanExecuteHandler(view, mDesignerViewCanExecuteOverrides);
                CommandManager.AddPreviewExecutedHandler(view, mDesignerViewCommandOverrides);

                view.PreviewMouseRightButtonDown += view_PreviewMouseRightButtonDown;
            }
        }

        /// <summary>
        /// On right-click, finds the model item under the mouse, asks DynamicContextMenuProvider
        /// for a menu built for that item and opens it. It then updates the selection. An item that
        /// is already selected, or is right-clicked with either Ctrl key held, is added with
        /// Select, which keeps the other selected items. Any other item replaces the selection with
        /// SelectOnly.
        /// </summary>
        private void view_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Context != null)
            {
                ModelItem contextMenuTarget = view_GetContextMenuTarget(Mouse.DirectlyOver as DependencyObject, Context);
                if (contextMenuTarget != null)
                {
                    DesignerView designerView = Context.Services.GetService<DesignerView>();
                    DynamicContextMenuProvider provider = Context.Services.GetService<DynamicContextMenuProvider>();
                    designerView.ContextMenu = provider.GetContextMenu(contextMenuTarget);
                    designerView.ContextMenu.IsOpen = true;
                    if (Context.Items.GetValue<Selection>().SelectedObjects.Contains(contextMenuTarget))
                    {
                        Selection.Select(Context, contextMenuTarget);
                    }
                    else if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        Selection.Select(Context, contextMenuTarget);
                    }
                    else
                    {
                        Selection.SelectOnly(Context, contextMenuTarget);
                    }
                    // Marks the event handled so the default right-click processing does not run
                    // after this menu has been opened.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Walks up from the element under the mouse until it reaches something that maps to a
        /// model item. For example, a TextBlock inside an activity's template leads through its
        /// Parent chain to the MiActivityDesigner, whose ModelItem is returned.
        /// </summary>
        private ModelItem view_GetContextMenuTarget(DependencyObject topmost, EditingContext context)
        {
            // A custom activity designer maps straight to the model item it displays.
            if (topmost is global::Elderix.Routing.Workflow.Presentation.BaseActivityDesigner.MiActivityDesigner activityDesigner)
            {
                return activityDesigner.ModelItem;
            }
            else if (topmost is DesignerView designerView)
            {
                if (designerView.RootDesigner is global::Elderix.Routing.Workflow.Presentation.BaseActivityDesigner.MiActivityDesigner rootDesigner)
                {
                    return rootDesigner.ModelItem;
                }
                // Falls back to the Implementation property of the model root, which is the
                // ActivityBuilder's body.
                return context.Services.GetService<ModelService>().Root.Properties["Implementation"].Value;
            }
            else if (topmost is FrameworkElement element)
            {
                // Follows the logical Parent first and falls back to TemplatedParent. This lets
                // elements created by a control template still reach their designer.
                if (element.Parent != null)
                {
                    return view_GetContextMenuTarget(element.Parent, context);
                }
                else if (element.TemplatedParent != null)
                {
                    return view_GetContextMenuTarget(element.TemplatedParent, context);
                }
                else
                {
                    return context.Services.GetService<ModelService>().Root.Properties["Implementation"].Value;
                }
            }
            else
            {
                // Reached by elements that are not FrameworkElements and also by a null argument,
                // because a null never matches an "is" pattern. In both cases the root's
                // Implementation is used.
                return context.Services.GetService<ModelService>().Root.Properties["Implementation"].Value;
            }
        }

        /// <summary>
        /// Once the surface service exists, it is asked to show this designer.
        /// </summary>
        private void WorkflowDesignSurfaceService_SubscribeTo(WorkflowDesignSurfaceService target)
        {
            if (target != null)
            {
                target.ShowDesigner(this);
            }
        }

        /// <summary>
        /// Decides whether cut, copy, delete and paste are enabled. Setting ContinueRouting to
        /// false and Handled to true makes the decision final for the command. In the branch test,
        /// a Branch whose parent is an ActivityAction blocks the command unless that parent's own
        /// parent (the owning activity) is also selected. For example, selecting a single branch of
        /// a switch disables Delete, but selecting the switch together with that branch allows it.
        /// </summary>
        private void DesignerViewCanExecuteOverrides(object sender, CanExecuteRoutedEventArgs args)
        {
            if (args.Command == ApplicationCommands.Delete || args.Command == DesignerView.CutCommand)
            {
                DesignerView view = sender as DesignerView;
                Selection selection = view.Context.Items.GetValue<Selection>();
                // if (1) there's a selected item that is a branch in a switch activity
                bool selecteditemisbranch = selection.SelectedObjects.Where(i => typeof(Branch).IsAssignableFrom(i.ItemType) && typeof(ActivityAction).IsAssignableFrom(i.Parent.ItemType)).Any(b => !selection.SelectedObjects.Contains(b.Parent.Parent));
                // if (2) the selected item is the root of the workflowdesigner
                bool selecteditemisroot = selection.SelectedObjects.Any(i => i.View != null && i.View == view.RootDesigner);
                // if (3) any of the selected objects are canvas objects
                bool selectionincludescanvas = selection.SelectedObjects.Any(i => typeof(ICanvas).IsAssignableFrom(i.ItemType));
                // don't allow cut, copy or delete under these circumstances
                args.CanExecute = (!selecteditemisbranch && !selecteditemisroot && !selectionincludescanvas);
                // Delete and Cut are refused when the root designer or any canvas item is
                // selected, as well as for the branch case above.
                args.ContinueRouting = false;
                args.Handled = true;
            }
            else if (args.Command == DesignerView.CopyCommand)
            {
                DesignerView view = sender as DesignerView;
                Selection selection = view.Context.Items.GetValue<Selection>();
                // if (3) any of the selected objects are canvas objects
                bool selectionincludescanvas = selection.SelectedObjects.Any(i => typeof(ICanvas).IsAssignableFrom(i.ItemType));
                // if (1) there's a selected item that is a branch in a switch activity
                bool selecteditemisbranch = selection.SelectedObjects.Where(i => typeof(Branch).IsAssignableFrom(i.ItemType) && typeof(ActivityAction).IsAssignableFrom(i.Parent.ItemType)).Any(i => !selection.SelectedObjects.Contains(i.Parent.Parent));

                // don't allow cut, copy or delete under these circumstances
                args.CanExecute = (!selectionincludescanvas && !selecteditemisbranch);
                // Copy applies only the canvas and branch checks, so copying while the root is
                // selected is not blocked here.
                args.ContinueRouting = false;
                args.Handled = true;
            }
            else if (args.Command == DesignerView.PasteCommand)
            {
                // When the primary selection is a Sequence, paste is enabled and handled here.
                // Otherwise this block leaves the args as they are and the designer decides.
                Selection selection = (sender as DesignerView).Context.Items.GetValue<Selection>();
                if (selection.PrimarySelection != null && typeof(SequenceActivity).IsAssignableFrom(selection.PrimarySelection.ItemType))
                {
                    // if there's a primary selection and it's a sequence, allow the paste
                    args.CanExecute = true;
                    args.ContinueRouting = false;
                    args.Handled = true;
                }

                //restrict paste operation if query activity is copied and pasted to a voice workflow
                if(LoadedDataSource is WorkflowEntityDataSource we)
                {
                    // The license check below runs even when the Sequence block above has already
                    // enabled paste, and it can switch paste back off.
                    List<Activity> activities = GetActivitiesFromClipboard();
                    activities.Reverse();
                    // check if anything from clipboard is a query activity
                    switch (we.Source.Type)
                    {
                        default:
                            break;
                        case WorkflowType.Voice:
                        case WorkflowType.Rad:
                        case WorkflowType.VoiceVerify:
                        case WorkflowType.Outbound:
                            {
                                IEnumerable<QueryActivity> queryActivitiespasted = activities.OfType<QueryActivity>();
                                IEnumerable<ExecuteActivity> executeActivitiespasted = activities.OfType<ExecuteActivity>();
                                // The restriction applies only when the license includes Messaging
                                // and Routing but not IVR. In that case a Query or an Execute
                                // activity on the clipboard disables paste and logs an error for
                                // each kind found.
                                LicenseInformation licenseInfo = LicenseTracker.Get().GetLicenseInformation();
                                if(licenseInfo.HasLicenseForMessagingAndRouting && !licenseInfo.HasLicenseForIVR)
                                {
                                    if(queryActivitiespasted.Any())
                                    {
                                        args.CanExecute = false;
                                        args.ContinueRouting = false;
                                        args.Handled = true;
                                        Logger.Log(Level.Error, "Paste operation not allowed because your current license of Messaging and Routing doesn't permit using the Query Activity on a voice workflow!");
                                    }
                                    if (executeActivitiespasted.Any())
                                    {
                                        args.CanExecute = false;
                                        args.ContinueRouting = false;
                                        args.Handled = true;
                                        Logger.Log(Level.Error, "Paste operation not allowed because your current license of Messaging and Routing doesn't permit using the Execute Activity on a voice workflow!");
                                    }
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Carries out the intercepted commands. A command it does not mark handled goes on to the
        /// designer's own binding.
        /// </summary>
        private void DesignerViewCommandOverrides(object sender, ExecutedRoutedEventArgs args)
        {
            if (args.Command == DesignerView.PasteCommand)
            {
                System.Windows.IDataObject activity = System.Windows.Clipboard.GetDataObject();

                // ProcessClipboard runs before any activities are read from the clipboard in this
                // method. Without a WorkflowUniqueIDManager the paste is refused with an
                // exception.
                WorkflowUniqueIDManager p = Context.Services.GetService<WorkflowUniqueIDManager>();

                if (p != null)
                {
                    p.ProcessClipboard();
                }
                else
                {
                    System.Windows.Clipboard.SetDataObject(null, true);
                    throw new InvalidOperationException("Attempted to Paste content without WorkflowUniqueIDManager");
                }

                Selection selection = Context.Items.GetValue<Selection>();
                // A Sequence primary selection gets the custom paste below. For any other
                // selection Handled stays false and the designer's default paste runs, after
                // ProcessClipboard has already been called.
                if (typeof(SequenceActivity).IsAssignableFrom(selection.PrimarySelection.ItemType))
                {
                    // The editing scope groups all appended activities into one "Paste" change.
                    // Complete commits it, and leaving the using block without Complete does not
                    // commit the additions.
                    using (ModelEditingScope scope = selection.PrimarySelection.BeginEdit("Paste"))
                    {
                        ModelItemCollection modelCollection = selection.PrimarySelection.Properties["Activities"].Collection;
                        List<Activity> activities = GetActivitiesFromClipboard();

                        // the most recent item is at the "end" of the collection, so don't skip ahead
                        activities.Reverse();

                        foreach (Activity ac in activities)
                            modelCollection.Add(ac);

                        scope.Complete();
                    }

                    args.Handled = true;
                }
            }
            else if (args.Command == ApplicationCommands.Delete)
            {
                // Deletes the selected items that have a WorkflowViewElement view, excluding the
                // root designer. Handled is set even when nothing qualifies, so the designer's
                // built-in delete never runs for this command.
                Selection selection = Context.Items.GetValue<Selection>();
                if (selection != null)
                {
                    bool propertiesChanged = false;

                    DesignerView designerView = Context.Services.GetService<DesignerView>();
                    IEnumerable<ModelItem> selectedItems = selection.SelectedObjects.Where(p => p.View != null && p.View is WorkflowViewElement && !p.View.Equals(designerView.RootDesigner));
                    if (selectedItems.Count() > 0)
                    {
                        // One editing scope, opened from the first qualifying item, wraps every
                        // container's deletions so they form a single change.
                        using (EditingScope selectedItemsScope = (EditingScope)selectedItems.FirstOrDefault().BeginEdit("DeleteOperationEditingScopeDescription"))
                        {
                            // The selected items might be in different compositeviews. We need to call the DeleteItem method per compositeview
                            Dictionary<ICompositeView, List<ModelItem>> itemsToBeDeletedPerCompositeView = new Dictionary<ICompositeView, List<ModelItem>>();
                            // Items are grouped by the composite view that holds them, because
                            // OnItemsDelete is called on each container with only its own items.
                            // An item for which no composite view is found is left out and not
                            // deleted.
                            foreach (ModelItem selectedItem in selectedItems)
                            {
                                // Get the composite view for the selected item
                                ICompositeView compositeView = (ICompositeView)((object)DragDropHelper.GetCompositeView((WorkflowViewElement)((object)selectedItem.View)));
                                
                                // If the modelItem is not the view, probably the parent view will allow the delete action
                                if (compositeView != null)
                                {
                                    List<ModelItem> itemsToBeDeleted;
                                    if (!itemsToBeDeletedPerCompositeView.TryGetValue(compositeView, out itemsToBeDeleted))
                                    {
                                        itemsToBeDeleted = new List<ModelItem>();
                                        itemsToBeDeletedPerCompositeView.Add(compositeView, itemsToBeDeleted);
                                    }

                                    itemsToBeDeleted.Add(selectedItem);
                                }
                            }

                            foreach (ICompositeView compositeView in itemsToBeDeletedPerCompositeView.Keys)
                            {
                                compositeView.OnItemsDelete(itemsToBeDeletedPerCompositeView[compositeView]);
                                propertiesChanged = true;
                            }

                            // After something has been deleted, the selection is reset to the root
                            // so it no longer points at removed items.
                            if (propertiesChanged)
                            {
                                DesignerView view = Context.Services.GetService<DesignerView>();
                                if (view != null)
                                {
                                    WorkflowViewElement rootView = view.RootDesigner as WorkflowViewElement;
                                    if (rootView != null)
                                    {
                                        Selection.SelectOnly(Context, rootView.ModelItem);
                                    }
                                }
                            }
                            selectedItemsScope.Complete();
                        }
                    }
                }

                args.Handled = true;
            }
            else if (args.Command == DesignerView.CutCommand)
            {
                // Cut goes through the platform's CutCopyPasteHelper on this context, and the
                // designer's own cut binding is skipped.
                CutCopyPasteHelper.DoCut(Context);
                args.Handled = true;
            }
            else if (args.Command == DesignerView.SelectAllCommand)
            {
                // Select-all searches every Activity item under the model root. It keeps those
                // implementing IUniquelyIdentifiable and not ICanvas, so the canvas is never part
                // of the resulting selection.
                var designer = sender as DesignerView;

                var modelService = designer.Context.Services.GetService<ModelService>();

                if (modelService != null)
                {
                    var selectableItems = modelService.Find(modelService.Root, typeof(Activity))
                        .Where( mi => typeof(IUniquelyIdentifiable).IsAssignableFrom(mi.ItemType) 
                                && !typeof(ICanvas).IsAssignableFrom(mi.ItemType));

                    designer.Context.Items.SetValue(new Selection(selectableItems));
                }


                args.Handled = true;
            }
        }

        /// <summary>
        /// Returns the activities stored on the clipboard in WorkflowClipboardFormat. The list is
        /// empty when the clipboard holds no DataObject or no data in that format. Otherwise the
        /// text is loaded as XAML into ClipboardData, and only the entries of its Data that are
        /// Activity instances are kept.
        /// </summary>
        private static List<Activity> GetActivitiesFromClipboard()
        {
            List<System.Activities.Activity> activities = new List<System.Activities.Activity>();
            System.Windows.IDataObject clip = System.Windows.Clipboard.GetDataObject();
            if (clip is DataObject)
            {
                DataObject activity = clip as DataObject;
                if (activity.GetDataPresent(WorkflowClipboardFormat))
                {
                    using (System.IO.StringReader reader = new System.IO.StringReader((string)activity.GetData(WorkflowClipboardFormat)))
                    {
                        try
                        {
                            ClipboardData data = System.Xaml.XamlServices.Load(reader) as ClipboardData;
                            activities = data.Data.OfType<System.Activities.Activity>().ToList();
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                }
            }
            return activities;
        }

        /// <summary>
        /// Loads a data source into the designer in a fixed order. It reports progress, refuses if
        /// the current data source is registered, unregisters the incoming one, and builds the
        /// ActivityBuilder. It then resets the root designer and selection, registers the data
        /// source with the context, stores it as a context item, loads the builder and validates.
        /// </summary>
        internal void Load(WorkflowDataSource dataSource)
        {
            using (WorkflowLoadOperation operation = new WorkflowLoadOperation(this, dataSource, "Loading Workflow"))
            {
                try
                {
                    operation.ReportProgress();
                    if (LoadedDataSource.IsRegistered)
                    {
                        throw new InvalidOperationException("WorkflowDataSource already loaded into this Designer");
                    }
                    dataSource.UnRegister();
                    // With no SourceXaml, a builder from GenerateNewBuilder is written to XAML and
                    // read back, so new and stored workflows both go through GetBuilder.
                    System.Activities.ActivityBuilder builtActivity = GetBuilder(string.IsNullOrEmpty(dataSource.SourceXaml) ? GetBuilderXaml(dataSource.GenerateNewBuilder()) : dataSource.SourceXaml);
                    DesignerView view = Context.Services.GetService<DesignerView>();
                    ModelService modelservice = Context.Services.GetService<ModelService>();
                    if (view != null && modelservice != null)
                    {
                        view.MakeRootDesigner(modelservice.Root);
                        Context.Items.SetValue(new Selection(modelservice.Root));
                    }
                    // The data source is registered and stored before base.Load, so the data
                    // source item is already set when the load runs.
                    dataSource.Register(Context);
                    Context.Items.SetValue(dataSource);
                    base.Load(builtActivity);
                    Context.Services.GetService<ValidationService>().ValidateWorkflow();
                }
                catch (Exception exception)
                {
                    // The error is passed to the load operation for reporting and then rethrown
                    // with its original stack by the bare throw.
                    operation.ReportError(exception);
                    throw;
                }
            }
        }
        /// <summary>
        /// These public overloads refuse to load and always throw, so loading has to go through the
        /// internal Load(WorkflowDataSource).
        /// </summary>
        public void Load()
        {
            throw new InvalidOperationException("Use the WorkflowDataProvider service available through the EditingContext for this operation.");
        }
        public void Load(object instance)
        {
            throw new InvalidOperationException("Use the WorkflowDataProvider service available through the EditingContext for this operation.");
        }
        public void Load(string filename)
        {
            throw new InvalidOperationException("Use the WorkflowDataProvider service available through the EditingContext for this operation.");
        }
        /// <summary>
        /// Writes the current model's XAML to the given file through ExportCurrentXaml.
        /// </summary>
        public void Save(string filename)
        {
            ExportCurrentXaml(Context, filename);
        }
        /// <summary>
        /// A null or empty string yields an empty result set. Otherwise the XAML is loaded as a
        /// runnable activity and validated, and a load failure propagates to the caller.
        /// </summary>
        public static ValidationResults GetWorkflowValidationResultsFromXaml(string xamlData)
        {
            ValidationResults ret = new ValidationResults(new List<ValidationError>());
            if (!string.IsNullOrEmpty(xamlData))
            {
                using (System.IO.StringReader activity = new System.IO.StringReader(xamlData))
                {
                    Activity actualActivity = ActivityXamlServices.Load(activity);
                    ret = ActivityValidationServices.Validate(actualActivity);
                }
            }
            return ret;
        }
        /// <summary>
        /// Validates a workflow file only when the ICanvas implementation has EnableValidationRule
        /// set. In that case each error is also logged. Otherwise, and for a null or empty name,
        /// the result set is empty.
        /// </summary>
        public static ValidationResults GetValidationResultsFromFile(string fileName)
        {
            ValidationResults ret = new ValidationResults(new List<ValidationError>());
            if (!string.IsNullOrEmpty(fileName))
            {
                var workflow = ActivityXamlServices.Load(fileName) as DynamicActivity;
                // The DynamicActivity is converted to an ActivityBuilder so its Implementation can
                // be read as the ICanvas that carries the validation flag and display name.
                ICanvas canvasworkflow = Helper.ConvertDynamicActivitytoActivityBuilder(workflow).Implementation as ICanvas;
                if(canvasworkflow.EnableValidationRule)
                {
                    Logger.Log(Level.Verbose, "Validating Workflow {0}", canvasworkflow.DisplayName);
                    ret = ActivityValidationServices.Validate(workflow);
                    foreach (var result in ret.Errors)
                    {
                        Logger.Log(Level.Error, "Workflow {0} is not valid due to following error :{1}", canvasworkflow.DisplayName, result.Message);
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Returns null when no ModelService is published. Otherwise it serializes the model root's
        /// current value as an ActivityBuilder.
        /// </summary>
        public static string GetCurrentXaml(EditingContext context)
        {
            ModelService modelService = context.Services.GetService<ModelService>();
            if (modelService != null)
            {
                return GetBuilderXaml(modelService.Root.GetCurrentValue() as System.Activities.ActivityBuilder);
            }
            return null;
        }
        /// <summary>
        /// Reads the model root's current value and saves it as an ActivityBuilder to the given
        /// path through SaveBuilder.
        /// </summary>
        public static void ExportCurrentXaml(EditingContext context, string filepath)
        {
            SaveBuilder(filepath, context.Services.GetService<ModelService>().Root.GetCurrentValue() as System.Activities.ActivityBuilder);
        }

        /// <summary>
        /// CreateBuilderReader turns x:Class-style activity XAML into ActivityBuilder nodes, so the
        /// result is an editable builder rather than a DynamicActivity. The "as" cast returns null
        /// when the root object is not an ActivityBuilder.
        /// </summary>
        public static System.Activities.ActivityBuilder GetBuilder(string sourceXaml)
        {
            using (System.IO.StringReader stringReader = new System.IO.StringReader(sourceXaml))
            {
                using (System.Xaml.XamlXmlReader xamlReader = new System.Xaml.XamlXmlReader(stringReader))
                {
                    using (System.Xaml.XamlReader builderReader = ActivityXamlServices.CreateBuilderReader(xamlReader))
                    {
                        return System.Xaml.XamlServices.Load(builderReader) as System.Activities.ActivityBuilder;
                    }
                }
            }
        }
        /// <summary>
        /// Writes an ActivityBuilder as indented XAML with no XML declaration. CreateBuilderWriter
        /// turns the builder back into x:Class-style XAML, and WorkflowXamlWriter wraps the
        /// XmlWriter. Each writer is disposed before ToString, so its output is flushed into the
        /// StringBuilder first.
        /// </summary>
        public static string GetBuilderXaml(System.Activities.ActivityBuilder toConvertToXaml)
        {
            StringBuilder xamlBuilder = new StringBuilder();
            try
            {
                using (System.Xml.XmlWriter workflowWriter = System.Xml.XmlWriter.Create(xamlBuilder, new System.Xml.XmlWriterSettings() { Indent = true, OmitXmlDeclaration = true }))
                {
                    using (System.Xaml.XamlWriter writer = new WorkflowXamlWriter(workflowWriter, new System.Xaml.XamlSchemaContext()))
                    {
                        using (System.Xaml.XamlWriter builderWriter = ActivityXamlServices.CreateBuilderWriter(writer))
                        {
                            System.Xaml.XamlServices.Save(builderWriter, toConvertToXaml);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // On failure, logs the message, the stack trace and any inner exception, then
                // rethrows the original exception.
                Logger.Log(Level.Error,"XAML's Broke: {0}", ex.Message);
                Logger.Log(Level.Error, "{0}", ex.StackTrace);
                if (ex.InnerException != null)
                {
                    Logger.Log(Level.Error, "Inner Exception:");
                    Logger.Log(Level.Error, ex.InnerException);
                    Logger.Log(Level.Error, "{0}", ex.InnerException.StackTrace);
                }
                throw;
            }
            return xamlBuilder.ToString();
        }
        /// <summary>
        /// Serializes through GetBuilderXaml and writes the text to the path after ToSafeFileName,
        /// so the saved file's name can differ from the given path. WriteAllText replaces an
        /// existing file.
        /// </summary>
        public static void SaveBuilder(string filepath, System.Activities.ActivityBuilder toSave)
        {
            string data = GetBuilderXaml(toSave);
            System.IO.File.WriteAllText(filepath.ToSafeFileName(), data);
        }

        /// <summary>
        /// Setting the WorkflowDisposing item first notifies its subscribers while handlers and
        /// services still exist. The view's handlers are then removed, the data source is disposed,
        /// the subscriptions are dropped, and every provider published in the constructor is
        /// disposed. The provider lookups do not check for null, so each of those services is
        /// expected to still be published.
        /// </summary>
        public void Dispose()
        {
            Context.Items.SetValue(new WorkflowDisposing());
            DesignerView view = Context.Services.GetService<DesignerView>();
            if (view != null)
            {
                CommandManager.RemovePreviewExecutedHandler(
                    view, mDesignerViewCommandOverrides);
                CommandManager.RemovePreviewCanExecuteHandler(
                    view, mDesignerViewCanExecuteOverrides);
                view.PreviewMouseRightButtonDown -= view_PreviewMouseRightButtonDown;
            }
            LoadedDataSource.Dispose();
            Context.Services.Unsubscribe(ssc_DesignerViewSubscription);
            Context.Services.Unsubscribe(ssc_DesignerConfigurationService);
            Context.Services.Unsubscribe(ssc_WorkflowDesignSurfaceService);
            // The surface service is not published by this class, so it is null-checked before
            // being disposed.
            WorkflowDesignSurfaceService designSurfaceService = Context.Services.GetService<WorkflowDesignSurfaceService>();
            if (designSurfaceService != null)
            {
                designSurfaceService.Dispose();
            }
            Context.Services.GetService<DynamicContextMenuProvider>().Dispose();
            (Context.Services.GetService<IValidationErrorService>() as WorkflowValidationProvider).Dispose();
            Context.Services.GetService<WorkflowShellProvider>().Dispose();
            Context.Services.GetService<WorkflowScopeProvider>().Dispose();
            Context.Services.GetService<WorkflowUniqueIDManager>().Dispose();
            ((IDisposable)Context.Services.GetService<IEntityReferenceService<CallVariable>>()).Dispose(); 
            ((IDisposable)Context.Services.GetService<IEntityReferenceService<QueueBase>>()).Dispose();
            ((IDisposable)Context.Services.GetService<IEntityReferenceService<QueueGroup>>()).Dispose();
            ((IDisposable)Context.Services.GetService<IEntityReferenceService<Subroutine>>()).Dispose();

        }

        /// <summary>
        /// Set in DesignerView_SubscribeTo and passed to the Remove methods in Dispose.
        /// </summary>
        private System.Windows.Input.ExecutedRoutedEventHandler mDesignerViewCommandOverrides;
        private System.Windows.Input.CanExecuteRoutedEventHandler mDesignerViewCanExecuteOverrides;

        /// <summary>
        /// Clipboard format name read by GetActivitiesFromClipboard. Because it is a public static
        /// field, changing it changes which clipboard data every designer reads.
        /// </summary>
        public static String WorkflowClipboardFormat = "WorkflowXamlFormat";
    }
}
