/*
 * A WPF workflow designer element that draws one activity and keeps its look in step with its
 * editing context. When the Context property changes, its callbacks move from the old context to
 * the new one for the theme, validation errors, selection, model service, designer view and
 * disposing. Selection and expansion changes flip flags in ThemeContext, whose change callback
 * re-runs ApplyTheme to swap icons, brushes and minimum sizes in the element's resource
 * dictionary. OnModelItemChanged decides from the activity's definition attribute whether the body
 * can collapse. A WorkflowDisposing item triggers teardown of every subscription, binding and
 * theme resource.
 */
namespace Elderix.Routing.Workflow.Presentation.BaseActivityDesigner {
    using global::Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
    using global::Elderix.Routing.Workflow.Presentation.Designer.Base.Theme;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Activities.Presentation;
    using System.Activities.Presentation.Model;
    using System.Activities.Presentation.Services;
    using System.Activities.Presentation.Validation;
    using System.Activities.Presentation.View;
    using System.Activities.Presentation.Xaml;

    public partial class MiActivityDesigner : WorkflowViewElement, IThemedObject, System.ComponentModel.INotifyPropertyChanged
    {

        /// <summary>
        /// Flags enum property, default None, combined with |= and &amp;= ~ elsewhere; a dependency
        /// property only runs its change callback when the value really changes, so setting a flag
        /// already present does not re-theme.
        /// </summary>
        public static System.Windows.DependencyProperty ThemeContextProperty = System.Windows.DependencyProperty.Register("ThemeContext", typeof(ThemeContext), typeof(MiActivityDesigner), new System.Windows.PropertyMetadata(ThemeContext.None, OnThemeContextPropertyChanged));
        /// <summary>
        /// Controls whether the annotation panel shows; its callback toggles the panel and
        /// re-applies the theme so the toggle icon matches.
        /// </summary>
        public static System.Windows.DependencyProperty ShowAnnotationsProperty = System.Windows.DependencyProperty.Register("ShowAnnotations", typeof(bool), typeof(MiActivityDesigner), new System.Windows.PropertyMetadata(false, OnShowAnnotationsPropertyChanged));

        /// <summary>
        /// Callback delegates are created once in the constructor and held here, so the same
        /// instances passed to Subscribe are passed to Unsubscribe.
        /// </summary>
        SubscribeContextCallback<WorkflowTheme> sscTheme;
        SubscribeContextCallback<Selection> sscSelection;
        SubscribeContextCallback<WorkflowValidationErrors> sscValidationErrors;
        SubscribeServiceCallback<ModelService> sscModelService;
        SubscribeServiceCallback<DesignerView> sscDesignerView;
        SubscribeContextCallback<WorkflowDisposing> sccWorkflowDisposing;

        public MiActivityDesigner()
        {
            // Named parts such as Body, Header, Annotations and ActivityValidationIcon come from
            // the XAML loaded here, so it must run before any handler touches them.
            this.InitializeComponent();

            this.sscSelection = Subscribe_Selection;
            this.sscTheme = Subscribe_Theme;
            this.sscValidationErrors = Subscribe_Validation;
            this.sscModelService = Subscribe_ModelService;
            this.sscDesignerView = Subscribe_DesignerView;
            this.sccWorkflowDisposing = Subscribe_WorkflowDisposing;

            // Subscriptions may not replay the current state, so the Loaded handler pulls the
            // selection and validation errors once the element is in the tree.
            this.Loaded += this.MiActivityDesigner_Loaded;

            // Listens to ExpandState changes from outside this class; the property descriptor
            // keeps a reference to this element until the matching RemoveValueChanged in
            // Subscribe_WorkflowDisposing.
            System.ComponentModel.DependencyPropertyDescriptor.FromProperty(
                System.Activities.Presentation.WorkflowViewElement.ExpandStateProperty,
                typeof(System.Activities.Presentation.WorkflowViewElement))
            .AddValueChanged(this, OnExpandStatePropertyChanged);
        }

        /// <summary>
        /// Static handler shared by all instances; the source is the designer whose ExpandState
        /// changed. The root designer is skipped, so its width and body never follow the expand
        /// state.
        /// </summary>
        static void OnExpandStatePropertyChanged(object source, EventArgs e)
        {
            var designer = source as MiActivityDesigner;

            if (!designer.IsRootDesigner)
            {
                designer.OnShowExpandedChanged(designer.ExpandState);
            }

        }
        /// <summary>
        /// Brings the initial selection flag, annotation visibility and validation icon up to date
        /// when the element is loaded.
        /// </summary>
        private void MiActivityDesigner_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            Subscribe_Selection(Context.Items.GetValue<Selection>());
            
            if(this.ShowAnnotations)
            {
                this.Annotations.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.Annotations.Visibility = System.Windows.Visibility.Collapsed;
            }

            this.Subscribe_Validation(this.Context.Items.GetValue<WorkflowValidationErrors>());
        }

        void Context_Disposing(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Adds the Selection flag when this element's model item is among the selected objects and
        /// clears it otherwise. For example, ThemeContext Expanded becomes Expanded|Selection on
        /// selection, which re-themes with selected brushes.
        /// </summary>
        void Subscribe_Selection(Selection selection)
        {
            if (selection.SelectedObjects.Contains(this.ModelItem))
            {
                ThemeContext |= ThemeContext.Selection;
            }
            else
            {
                ThemeContext &= ~ThemeContext.Selection;
            }
        }

        private void Subscribe_Theme(WorkflowTheme theme)
        {
            ApplyTheme(theme, ThemeContext);
        }

        /// <summary>
        /// Picks the validation icon from errors keyed by this activity's ID: any non-warning entry
        /// shows the error icon, otherwise any warning shows the warning icon, otherwise the pass
        /// icon. For example, two warnings plus one error gives the error icon. A null error
        /// collection, or no entry for the ID, also gives the pass icon.
        /// </summary>
        private void Subscribe_Validation(WorkflowValidationErrors validation)
        {

            if (validation != null)
            {
                IEnumerable<ValidationErrorInfo> errors = null;

                // ID is Guid.Empty when the model item has no ID property, so all such activities
                // share the same lookup key.
                errors = validation[ID];

                if (errors != null)
                {
                    if (errors.Where(err => err.IsWarning == false).Count() > 0)
                    {
                        // The icon is read from Resources at this moment, so it reflects the theme
                        // applied before this call; ApplyTheme stores null for the pass icon, so
                        // passing shows no image.
                        this.ActivityValidationIcon.Source = this.Resources["Icon_Validation_Error"] as System.Windows.Media.ImageSource;
                    }
                    else if (errors.Where(err => err.IsWarning == true).Count() > 0)
                    {
                        this.ActivityValidationIcon.Source = (System.Windows.Media.ImageSource)this.Resources["Icon_Validation_Warning"] as System.Windows.Media.ImageSource;
                    }
                    else
                    {
                        this.ActivityValidationIcon.Source = this.Resources["Icon_Validation_Pass"] as System.Windows.Media.ImageSource;
                    }
                }
                else
                {
                    this.ActivityValidationIcon.Source = this.Resources["Icon_Validation_Pass"] as System.Windows.Media.ImageSource;
                }
            }
            else
            {
                this.ActivityValidationIcon.Source = this.Resources["Icon_Validation_Pass"] as System.Windows.Media.ImageSource;
            }
        }

        /// <summary>
        /// The ModelChanged handler added here is removed both on disposing and when the context is
        /// replaced, so it is not left attached.
        /// </summary>
        void Subscribe_ModelService(ModelService service)
        {
            service.ModelChanged += this.MiActivityDesigner_ModelChanged;
        }

        /// <summary>
        /// Mirrors the designer view's read-only state onto the name and annotation editors.
        /// </summary>
        void Subscribe_DesignerView(DesignerView view)
        {
            this.ActivityAnnotations.IsReadOnly = view.IsReadOnly;
            this.ActivityName.IsReadOnly = view.IsReadOnly;
        }

        /// <summary>
        /// Teardown when the workflow is disposed: drops every context and service subscription,
        /// detaches ModelChanged, clears theme resources, unbinds and empties the body content, and
        /// stops listening to ExpandState.
        /// </summary>
        void Subscribe_WorkflowDisposing(WorkflowDisposing disposing)
        {
            // Clean-up.
            this.Context.Items.Unsubscribe<WorkflowDisposing>(this.Subscribe_WorkflowDisposing);
            this.Context.Items.Unsubscribe<WorkflowTheme>(this.sscTheme);
            this.Context.Items.Unsubscribe<WorkflowValidationErrors>(this.sscValidationErrors);
            this.Context.Items.Unsubscribe<Selection>(this.sscSelection);
            // GetService must still return the model service here; the handler is removed before
            // the service subscription so no further ModelChanged events reach this element.
            this.Context.Services.GetService<ModelService>().ModelChanged -= this.MiActivityDesigner_ModelChanged;
            this.Context.Services.Unsubscribe<ModelService>(this.sscModelService);
            this.Context.Services.Unsubscribe<DesignerView>(this.sscDesignerView);
            // A null theme sets both minimum sizes to zero and nulls every icon and brush
            // resource.
            ApplyTheme(null, ThemeContext);
            System.Windows.Data.BindingOperations.ClearBinding(this.BodyContent, System.Windows.Controls.ContentControl.ContentProperty);

            System.ComponentModel.DependencyPropertyDescriptor.FromProperty(
                System.Activities.Presentation.WorkflowViewElement.ExpandStateProperty, 
                typeof(System.Activities.Presentation.WorkflowViewElement))
            .RemoveValueChanged(this, OnExpandStatePropertyChanged);

            this.BodyContent.Content = null;
        }

        /// <summary>
        /// Expanded: width goes back to automatic (NaN), the body shows only for collapsible
        /// activities, and the Expanded flag is set. Collapsed: width is fixed to the theme's
        /// activity width when a theme exists, the body is hidden and the flag cleared.
        /// </summary>
        protected override void OnShowExpandedChanged(bool newValue)
        {
            base.OnShowExpandedChanged(newValue);
            // Body visibility is set before the flag changes because the flag change re-runs
            // ApplyTheme, which picks the expand or collapse icon from the current Body
            // visibility.
            if (newValue)
            {
                this.SetValue(System.Windows.Controls.Control.WidthProperty, double.NaN);

                if (Collapsible)
                {
                    this.Body.Visibility = System.Windows.Visibility.Visible;
                }

                ThemeContext |= ThemeContext.Expanded;
            }
            else
            {
                var theme = Context.Items.GetValue<WorkflowTheme>();

                if (theme != null)
                {
                    this.SetValue(System.Windows.Controls.Control.WidthProperty, theme[ThemeSizing.Double_Activity_Width]);
                }

                this.Body.Visibility = System.Windows.Visibility.Collapsed;
                ThemeContext &= ~ThemeContext.Expanded;
            }
        }

        /// <summary>
        /// Decides the collapse behaviour from the designer definition registered for the new
        /// item's type, then re-themes and refreshes DisplayName bindings for the new item.
        /// </summary>
        protected override void OnModelItemChanged(object newItem)
        {
            base.OnModelItemChanged(newItem);
            var definitions = (newItem as ModelItem).GetEditingContext().Items.GetValue<global::Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems.WorkflowDesignerDefinition>();

            if (definitions != null)
            {
                #region Behaviour

                // Reads the DefinitionAttribute from the runtime type of the definition object
                // registered for this item type; SingleOrDefault throws if that type carries more
                // than one.
                var designerAttribute = definitions.ActivityDefinitions[(newItem as ModelItem).ItemType].GetType()
                                                                       .GetCustomAttributes(typeof(global::Elderix.Routing.Workflow.Presentation.Attributes.DefinitionAttribute), false)
                                                                      .OfType<global::Elderix.Routing.Workflow.Presentation.Attributes.DefinitionAttribute>()
                                                                      .SingleOrDefault();

                if (designerAttribute != null)
                {
                    // Any designer other than the plain ActivityDesigner means the activity has
                    // body content, so it gets an expand/collapse toggle and its body follows
                    // ShowExpanded.
                    if (designerAttribute.Designer != typeof(System.Activities.Presentation.ActivityDesigner))
                    {
                        Collapsible = true;
                        this.ExpandCollapse.Visibility = System.Windows.Visibility.Visible;

                        if (ShowExpanded)
                        {
                            this.Body.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            this.Body.Visibility = System.Windows.Visibility.Collapsed;
                        }
                    }
                    else
                    {
                        Collapsible = false;
                        this.ExpandCollapse.Visibility = System.Windows.Visibility.Collapsed;
                        this.Body.Visibility = System.Windows.Visibility.Collapsed;
                    }

                    // Canvas designers show only their body: the header is hidden and the body
                    // border removed.
                    if (designerAttribute != null &&
                       (designerAttribute.Designer == typeof(WorkflowCanvasDesigner) ||
                        designerAttribute.Designer == typeof(global::Elderix.Routing.Workflow.Presentation.ActivityDesigners.AgentWorkflowCanvasDesigner)))
                    {
                        this.Header.Visibility = System.Windows.Visibility.Collapsed;
                        this.Body.BorderThickness = new System.Windows.Thickness(0);
                    }
                }
                else
                {
                    // Without a definition attribute, or without a definitions item (below), the
                    // activity is treated as a fixed header with no body or toggle.
                    Collapsible = false;
                    this.ExpandCollapse.Visibility = System.Windows.Visibility.Collapsed;
                    this.Body.Visibility = System.Windows.Visibility.Collapsed;
                }

                #endregion
            }
            else
            {
                Collapsible = false;
                this.ExpandCollapse.Visibility = System.Windows.Visibility.Collapsed;
                this.Body.Visibility = System.Windows.Visibility.Collapsed;
            }

            #region Appearance

            // When no theme item exists, resources keep whatever was applied before.
            var theme = (newItem as ModelItem).GetEditingContext().Items.GetValue<WorkflowTheme>(); ;

            if (theme != null)
            {
                ApplyTheme(theme, ThemeContext);
            }

            #endregion

            // Bindings to the CLR DisplayName property only refresh through this event, since it
            // reads through the model item.
            NotifyPropertyChanged("DisplayName");
        }

        /// <summary>
        /// Moves every context item and service subscription from the old editing context to the
        /// new one whenever Context changes, including to or from null.
        /// </summary>
        protected override void OnPropertyChanged(System.Windows.DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == System.Activities.Presentation.WorkflowViewElement.ContextProperty)
            {
                if (e.OldValue is EditingContext)
                {
                    var oldContext = (e.OldValue as EditingContext);
                    oldContext.Items.Unsubscribe<WorkflowTheme>(this.sscTheme);
                    oldContext.Items.Unsubscribe<WorkflowValidationErrors>(this.sscValidationErrors);
                    oldContext.Items.Unsubscribe<Selection>(this.sscSelection);
                    // Requires the old context to still expose a ModelService, since GetService's
                    // result is dereferenced directly.
                    oldContext.Services.GetService<ModelService>().ModelChanged -= this.MiActivityDesigner_ModelChanged;
                    oldContext.Services.Unsubscribe<ModelService>(this.sscModelService);
                    oldContext.Services.Unsubscribe<DesignerView>(this.sscDesignerView);
                    oldContext.Items.Unsubscribe<WorkflowDisposing>(this.sccWorkflowDisposing);
                }

                if (e.NewValue is EditingContext)
                {
                    var newContext = (e.NewValue as EditingContext);
                    newContext.Items.Subscribe<WorkflowTheme>(this.sscTheme);
                    newContext.Items.Subscribe<WorkflowValidationErrors>(this.sscValidationErrors);
                    newContext.Items.Subscribe<Selection>(this.sscSelection);
                    // ModelChanged is hooked later, inside Subscribe_ModelService, once the
                    // service callback runs.
                    newContext.Services.Subscribe<ModelService>(this.sscModelService);
                    newContext.Services.Subscribe<DesignerView>(this.sscDesignerView);
                    newContext.Items.Subscribe<WorkflowDisposing>(this.sccWorkflowDisposing);
                }

            }
        }

        /// <summary>
        /// Only a DisplayName change on this element's own model item is forwarded as
        /// PropertyChanged; changes to other items or properties are ignored.
        /// </summary>
        private void MiActivityDesigner_ModelChanged(object sender, ModelChangedEventArgs e)
        {
            // Purpose: Ensure sub-activity properties are more dynamic in respect
            // to their watched values, and are updated when those values are changed.

            if (e.ModelChangeInfo.Subject == this.ModelItem)
            {
                if (e.ModelChangeInfo.PropertyName == "DisplayName")
                {
                    NotifyPropertyChanged("DisplayName");
                }
            }
        }

        public bool ShowAnnotations
        {
            get { return (bool)this.GetValue(ShowAnnotationsProperty); }
            set { this.SetValue(ShowAnnotationsProperty, value); }
        }

        /// <summary>
        /// Returns the model item's ID property value, or Guid.Empty when there is no model item or
        /// no ID property; the computed value must unbox to a Guid.
        /// </summary>
        public Guid ID
        {
            get
            {
                if (this.ModelItem != null && this.ModelItem.Properties.Find("ID") != null)
                {
                    return (Guid)this.ModelItem.Properties.Find("ID").ComputedValue;
                }

                return Guid.Empty;
            }
        }

        /// <summary>
        /// Reads and writes the model item's DisplayName; with no model item the getter returns an
        /// empty string and the setter does nothing.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (this.ModelItem != null)
                {
                    return (string)this.ModelItem.Properties["DisplayName"].ComputedValue;
                }

                return String.Empty;
            }

            set
            {
                if (this.ModelItem != null)
                {
                    // The edit goes through a ModelEditingScope so it is recorded as one change;
                    // disposing without Complete would revert it.
                    using (ModelEditingScope change = this.ModelItem.BeginEdit("DisplayName"))
                    {
                        this.ModelItem.Properties["DisplayName"].SetValue(value);
                        change.Complete();
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as DisplayName, but a change also marks the workflow data source dirty
        /// inside the same scope.
        /// </summary>
        public string AnnotationText
        {
            get
            {
                if (this.ModelItem != null)
                {
                    return (string)this.ModelItem.Properties["AnnotationText"].ComputedValue;
                }

                return String.Empty;
            }

            set
            {
                if (this.ModelItem != null)
                {
                    using (ModelEditingScope change = this.ModelItem.BeginEdit("AnnotationText"))
                    {
                        this.ModelItem.Properties["AnnotationText"].SetValue(value);

                        // Assumes a WorkflowDataSource item is present in the context; IsDirty is
                        // only ever set to true here.
                        var dataSource = this.ModelItem.GetEditingContext().Items.GetValue<WorkflowDataSource>();

                        if (!dataSource.IsDirty)
                        {
                            dataSource.IsDirty = true;
                        }

                        change.Complete();
                    }
                }
            }
        }

        public ThemeContext ThemeContext
        {
            get { return (ThemeContext)this.GetValue(ThemeContextProperty); }
            set { this.SetValue(ThemeContextProperty, value); }
        }

        /// <summary>
        /// Writes sizes, icons and brushes into this element's Resources. The expand/collapse icon
        /// depends on both Body visibility and the Selection flag: a visible selected body gets
        /// Collapse_Selected, a hidden unselected one gets Expand. A null theme resets sizes to
        /// zero and nulls every resource.
        /// </summary>
        public void ApplyTheme(WorkflowTheme theme, ThemeContext context)
        {
            if (theme != null)
            {
                #region UI Sizing

                this.MinHeight = theme[ThemeSizing.Double_Activity_Height];
                this.MinWidth = theme[ThemeSizing.Double_Activity_Width];

                #endregion
                #region UI Iconography

                if (this.ModelItem != null)
                {
                    // The activity icon is looked up in the theme by the model item's type and is
                    // left unchanged when there is no model item.
                    this.Resources["Icon_Activity"] = theme[this.ModelItem.ItemType];
                }

                this.Resources["Icon_Validation_Error"] = theme[ThemeDrawing.DrawingImage_Validation_Error];
                this.Resources["Icon_Validation_Warning"] = theme[ThemeDrawing.DrawingImage_Validation_Warning];
                this.Resources["Icon_Validation_Pass"] = null;

                if (this.ShowAnnotations)
                {
                    this.Resources["Icon_ToggleAnnotation"] = theme[ThemeDrawing.DrawingImage_Annotations_Show];
                }
                else
                {
                    this.Resources["Icon_ToggleAnnotation"] = theme[ThemeDrawing.DrawingImage_Annotations_Hide];
                }

                if (this.Body.Visibility == System.Windows.Visibility.Visible)
                {
                    if (context.HasFlag(ThemeContext.Selection))
                    {
                        this.Resources["Icon_ExpandCollapse"] = theme[ThemeDrawing.DrawingImage_Activity_Collapse_Selected];
                    }
                    else
                    {
                        this.Resources["Icon_ExpandCollapse"] = theme[ThemeDrawing.DrawingImage_Activity_Collapse];
                    }
                }
                else
                {
                    if (context.HasFlag(ThemeContext.Selection))
                    {
                        this.Resources["Icon_ExpandCollapse"] = theme[ThemeDrawing.DrawingImage_Activity_Expand_Selected];
                    }
                    else
                    {
                        this.Resources["Icon_ExpandCollapse"] = theme[ThemeDrawing.DrawingImage_Activity_Expand];
                    }
                }

                #endregion
                #region UI Branding

                if (context.HasFlag(ThemeContext.Selection))
                {
                    this.Resources["Brush_Border"] = theme[ThemeBrush.Brush_Activity_Border_Selected];
                    this.Resources["Brush_Header"] = theme[ThemeBrush.Brush_Activity_Header_Selected];
                    this.Resources["Brush_Body"] = theme[ThemeBrush.Brush_Activity_Body_Selected];
                }
                else
                {
                    this.Resources["Brush_Border"] = theme[ThemeBrush.Brush_Activity_Border];
                    this.Resources["Brush_Header"] = theme[ThemeBrush.Brush_Activity_Header];
                    this.Resources["Brush_Body"] = theme[ThemeBrush.Brush_Activity_Body];
                }

                this.Resources["Brush_Annotations"] = theme[ThemeBrush.Brush_Annotations_Body];
                this.Resources["Brush_AnnotationsBorder"] = theme[ThemeBrush.Brush_Annotations_Border];
                this.Resources["Brush_AnnotationsText"] = theme[ThemeBrush.Brush_Annotations_Text];

                #endregion
            }
            else
            {
                #region UI Sizing

                this.MinHeight = 0;
                this.MinWidth = 0;

                #endregion
                #region UI Iconography

                this.Resources["Icon_Activity"] = null;
                this.Resources["Icon_Validation_Error"] = null;
                this.Resources["Icon_Validation_Warning"] = null;
                this.Resources["Icon_Validation_Pass"] = null;
                this.Resources["Icon_ToggleAnnotation"] = null;
                this.Resources["Icon_ExpandCollapse"] = null;

                #endregion
                #region UI Branding

                this.Resources["Brush_Border"] = null;
                this.Resources["Brush_Header"] = null;
                this.Resources["Brush_Body"] = null;
                this.Resources["Brush_Annotations"] = null;
                this.Resources["Brush_AnnotationsBorder"] = null;
                this.Resources["Brush_AnnotationsText"] = null;

                #endregion
            }
        }

        /// <summary>
        /// Re-themes with the new flag value from the event rather than rereading the property.
        /// </summary>
        private static void OnThemeContextPropertyChanged(System.Windows.DependencyObject source, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is ThemeContext)
            {
                (source as MiActivityDesigner).ApplyTheme((source as MiActivityDesigner).Context.Items.GetValue<WorkflowTheme>(), (ThemeContext)e.NewValue);
            }
        }

        /// <summary>
        /// Shows or hides the annotation panel, then re-themes so the toggle icon switches between
        /// show and hide; the re-theme is skipped while Context is null.
        /// </summary>
        private static void OnShowAnnotationsPropertyChanged(System.Windows.DependencyObject source, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is bool)
            {
                if ((bool)e.NewValue == true)
                {
                    (source as MiActivityDesigner).Annotations.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    (source as MiActivityDesigner).Annotations.Visibility = System.Windows.Visibility.Collapsed;
                }

                var designer = source as MiActivityDesigner;
                if (designer.Context != null)
                {
                    designer.ApplyTheme(designer.Context.Items.GetValue<WorkflowTheme>(), designer.ThemeContext);
                }
            }
        }
        
        /// <summary>
        /// Raised for DisplayName, so bindings re-read the model-backed property.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached.
        /// </summary>
        protected void NotifyPropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(PropertyName));
            }
        }
    }
}
