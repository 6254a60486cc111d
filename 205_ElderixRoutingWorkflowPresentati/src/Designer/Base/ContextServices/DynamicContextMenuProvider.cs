/*
 * Builds WPF context menus for the workflow designer from IDynamicObject descriptions. The
 * constructor subscribes to the DesignerView service. When a view arrives, it caches default items
 * bound to that view (annotation commands, go-to-parent, clipboard, delete, image export) and sets
 * the view's menu for the primary selection. A model item's menu joins, in order, the
 * activity-specific items from the WorkflowDesignerDefinition context item, the cached defaults,
 * then items from registered IDynamicContextMenuSource instances. A model property's menu uses
 * only the definition's property items. Dispose unsubscribes and clears both lists.
 */
using System;
using System.Linq;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.View;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Properties;
using Elderix.Routing.Workflow.Presentation.BaseActivityDesigner;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.Theme;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices
{
    using DynamicContextMenu = global::Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu.DynamicContextMenu;

    public class DynamicContextMenuProvider : IDisposable
    {
        #region Members

        /// <summary>
        /// Kept so that Dispose unsubscribes the same delegate instance it subscribed with.
        /// </summary>
        private SubscribeServiceCallback<DesignerView>               sscDesignerView;

        private List<IDynamicContextMenuSource>                      mRegisteredSources;
        /// <summary>
        /// Stays empty until the DesignerView callback runs, so a menu built before then has no
        /// default items.
        /// </summary>
        private List<IDynamicObject>                                 DefaultItemsCached;

        #endregion Members

        #region Properties

        public EditingContext                                        Context { get; private set; }

        #endregion Properties

        #region Constructor

        public DynamicContextMenuProvider(EditingContext context)
        {
            this.Context        = context;

            this.mRegisteredSources = new List<IDynamicContextMenuSource>();
            this.DefaultItemsCached = new List<IDynamicObject>();

            this.sscDesignerView                = new SubscribeServiceCallback<DesignerView>(Subscribe_DesignerView);
            // The defaults need a view as their command target, so they are built in
            // Subscribe_DesignerView rather than here.
            this.Context.Services.Subscribe<DesignerView>(this.sscDesignerView);
        }

        #endregion Constructor

        #region Methods

        #region Private

        /// <summary>
        /// Each command item targets the given view, so the cache has to be rebuilt for every new
        /// view. The annotation items act only on MiActivityDesigner views.
        /// </summary>
        private List<IDynamicObject> GetDefaultItems(DesignerView view)
        {
            return new List<IDynamicObject>()
            {
                new DynamicMenuItem()
                                    { Header = Resources.cmAnnotations, Icon = ThemeDrawing.DrawingImage_Annotations_Show, ThemeIconContext = ThemeContext.None,
                      Children = new List<IDynamicObject>()
                      {
                        new ModelViewMenuItem<MiActivityDesigner>(v => { v.ShowAnnotations = !v.ShowAnnotations; })
                                    { Header = Resources.cmAnnotations_ShowHide, Icon = ThemeDrawing.DrawingImage_Annotations_Show, ThemeIconContext = ThemeContext.Expanded },
                        new ModelItemMenuItem(mi =>
                                    {
                                        (mi.View as MiActivityDesigner).ActivityAnnotations.Text = string.Empty;
                                        // Clears both the shown text and the model's
                                        // AnnotationText property. It then marks the data source
                                        // dirty, so a later UnRegister syncs the changed XAML.
                                        mi.Properties["AnnotationText"].SetValue(string.Empty);
                                        WorkflowDataSource dataSource = mi.GetEditingContext().Items.GetValue<WorkflowDataSource>();
                                        if (!dataSource.IsDirty)
                                            dataSource.IsDirty = true;
                                    })
                                    { Header = Resources.cmAnnotations_Delete, Icon = ThemeDrawing.DrawingImage_Annotations_Clear, ThemeIconContext = ThemeContext.None, IsAttachedProperty = true },
                        new DynamicSeparator(),
                        new ModelViewMenuItem<MiActivityDesigner>(v => Designer.Base.ContextServices.DynamicContextMenuProvider.ShowAnnotationsGlobal(v.ModelItem.GetEditingContext(), true))
                                    { Header = Resources.cmAnnotations_ShowAll, Icon = ThemeDrawing.DrawingImage_Annotations_ShowAll, ThemeIconContext = ThemeContext.None },
                        new ModelViewMenuItem<MiActivityDesigner>(v => Designer.Base.ContextServices.DynamicContextMenuProvider.ShowAnnotationsGlobal(v.ModelItem.GetEditingContext(), false))
                                    { Header = Resources.cmAnnotations_HideAll, Icon = ThemeDrawing.DrawingImage_Annotations_HideAll, ThemeIconContext = ThemeContext.Expanded }
                      }
                    },
                new DynamicSeparator(),
                new DynamicMenuItem()
                                    { Header = Resources.cmGoToParent, Command = DesignerView.GoToParentCommand, CommandTarget = view },
                new DynamicSeparator(),

                new DynamicMenuItem()
                                    { Header = Resources.cmCopy, Icon = ThemeDrawing.DrawingImage_Copy, Command = DesignerView.CopyCommand, CommandTarget = view },
                new DynamicMenuItem()
                                    { Header = Resources.cmPaste, Icon = ThemeDrawing.DrawingImage_Paste, Command = DesignerView.PasteCommand, CommandTarget = view },
                new DynamicMenuItem()
                                    { Header = Resources.cmCut, Icon = ThemeDrawing.DrawingImage_Cut, Command = DesignerView.CutCommand, CommandTarget = view },
                new DynamicMenuItem()
                                    { Header = Resources.cmDelete, Icon = ThemeDrawing.DrawingImage_Delete, Command = ApplicationCommands.Delete, CommandTarget = view },
                new DynamicSeparator(),

                new DynamicMenuItem()
                                    { Header = Resources.cmSaveAsImage, Command = DesignerView.SaveAsImageCommand, CommandTarget = view },
                new DynamicMenuItem()
                                    { Header = Resources.cmCopyAsImage, Command = DesignerView.CopyAsImageCommand, CommandTarget = view }
            };
        }

        /// <summary>
        /// Menu order is selection-specific items, then defaults, then registered items;
        /// GetRegistedItems puts a separator before the registered items when there are any.
        /// </summary>
        private List<IDynamicObject> GenerateDynamicMenuSource(ModelItem target)
        {
            List<IDynamicObject> menuItems                              = new List<IDynamicObject>();

            menuItems.AddRange(GetSelectionSpecificItems(target));
            menuItems.AddRange(this.DefaultItemsCached);
            menuItems.AddRange(GetRegistedItems(target.GetEditingContext()));
           
            return menuItems;
        }

        private List<IDynamicObject> GenerateDynamicMenuSource(ModelProperty target)
        {
            // Property menus come only from the parent activity type's definition; with no
            // definition or an unlisted type the menu is empty and no defaults are added.
            WorkflowDesignerDefinition definition                       = target.Parent.GetEditingContext().Items.GetValue<WorkflowDesignerDefinition>();

            if (definition != null && definition.ActivityDefinitions.ContainsKey(target.Parent.ItemType))
                return definition.ActivityDefinitions[target.Parent.ItemType].GetPropertyContextMenu(target);
            else
                return new List<IDynamicObject>();
        }

        #endregion Private

        #region Public

        public ContextMenu GetContextMenu(ModelItem item)
        {
            // Items without a view get no menu.
            if (item != null && item.View != null)
            {
                if (typeof(Activity).IsAssignableFrom(item.ItemType))
                {
                    DynamicContextMenu dynamicContextMenu                = new DynamicContextMenu { Target = item };
                    dynamicContextMenu.Load(GenerateDynamicMenuSource(item));

                    return dynamicContextMenu;
                }

                // An ActivityBuilder root makes its Implementation value the menu target, but the
                // item lists are still chosen by the builder's own type. Any other non-activity
                // type gets null.
                if (typeof(ActivityBuilder).IsAssignableFrom(item.ItemType))
                {
                    DynamicContextMenu dynamicContextMenu                = new DynamicContextMenu { Target = item.Properties["Implementation"].Value };
                    dynamicContextMenu.Load(GenerateDynamicMenuSource(item));

                    return dynamicContextMenu;
                }
                else
                    return null;
            }

            return null;
        }

        public ContextMenu GetContextMenu(ModelProperty property)
        {
            // Only properties whose parent is an activity get a menu; a null property or any other
            // parent type yields null.
            if (property != null && typeof(Activity).IsAssignableFrom(property.Parent.ItemType))
            {
                DynamicContextMenu dynamicContextMenu                = new DynamicContextMenu { Target = property.Parent };
                dynamicContextMenu.Load(GenerateDynamicMenuSource(property));

                return dynamicContextMenu;
            }

            return null;
        }

        public void Register(IDynamicContextMenuSource workflowMenuSource)
        {
            // Duplicate registrations are ignored, so each source adds its items once per menu.
            if (!this.mRegisteredSources.Contains(workflowMenuSource))
                this.mRegisteredSources.Add(workflowMenuSource);
        }

        public void UnRegister(IDynamicContextMenuSource workflowMenuSource)
        {
            // Unregistering a source that was never registered does nothing.
            if (this.mRegisteredSources.Contains(workflowMenuSource))
                this.mRegisteredSources.Remove(workflowMenuSource);
        }

        public void Subscribe_DesignerView(DesignerView view)
        {
            // Rebuilds the defaults for the new view before any menu is made from them.
            this.DefaultItemsCached                                     = GetDefaultItems(view);

            Selection selection                                         = this.Context.Items.GetValue<Selection>();
            // GetContextMenu returns null when the primary selection has no view or is not an
            // activity or builder, which leaves the view without a menu.
            view.ContextMenu                                            = GetContextMenu(selection.PrimarySelection);
        }

        #endregion Public

        #region Protected

        protected List<IDynamicObject> GetRegistedItems(EditingContext context)
        {
            if (context != null)
            {
                List<IDynamicObject>        menuContext     = new List<IDynamicObject>();

                // Sources are asked in registration order, and each receives the same context.
                this.mRegisteredSources.ForEach(rSource => menuContext.AddRange(rSource.GetWorkflowContextMenu(context)));

                // The separator is inserted at index 0, ahead of the registered items, only when
                // at least one exists. An empty result therefore adds nothing after the defaults.
                if (menuContext.Count > 0)
                    menuContext.Insert(0, new DynamicSeparator());

                return menuContext;
            }
            else
                return new List<IDynamicObject>();
        }

        protected static List<IDynamicObject> GetSelectionSpecificItems(ModelItem source)
        {
            WorkflowDesignerDefinition definition                       = source.GetEditingContext().Items.GetValue<WorkflowDesignerDefinition>();

            // The lookup uses the exact ItemType, so a type derived from a listed activity gets no
            // specific items.
            if (definition != null && definition.ActivityDefinitions.ContainsKey(source.ItemType))
                return definition.ActivityDefinitions[source.ItemType].GetActivityContextMenu(source);
            else
                return new List<IDynamicObject>();
        }

        #endregion Protected

        #region Static

        private static void ShowAnnotationsGlobal(EditingContext context, bool show)
        {
            ModelService ms                                             = context.Services.GetService<ModelService>();
            // Without a ModelService nothing changes.
            if (ms != null)
            {
                // Every Activity model item found from the root whose view is an
                // MiActivityDesigner gets the same ShowAnnotations value; items with other views
                // or no view are skipped.
                foreach (MiActivityDesigner activityView in ms.Find(ms.Root, typeof(Activity)).Where(mi => mi.View is MiActivityDesigner).Select(mi => mi.View as MiActivityDesigner))
                    activityView.ShowAnnotations = show;
            }
        }

        #endregion Static

        #endregion Methods

        #region IDisposable

        public void Dispose()
        {
            // Unsubscribes with the stored delegate before the context reference is dropped.
            this.Context.Services.Unsubscribe<DesignerView>(this.sscDesignerView);

            this.Context                 = null;
            this.mRegisteredSources.Clear();
            // After Dispose both lists are null, so a later Register or activity menu request
            // throws.
            this.mRegisteredSources      = null;
            this.DefaultItemsCached.Clear();
            this.DefaultItemsCached      = null;
        }

        #endregion IDisposable
    }
}
