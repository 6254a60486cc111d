/*
 * Hosts one property of a workflow model item inside the activity property grid, showing its value
 * through a supplied template and writing edits back to the model. Once both ModelItem and
 * Property are set, Configure binds Value to the adapter member of the same name and sets up the
 * configuration menu and default-configuration button from the editing context. Edits to Value
 * flow through OnValuePropertyChanged into the adapter, wrapped by the optional BeforeValueSet and
 * AfterValueSet hooks. Changes made to the adapter elsewhere come back through its PropertyChanged
 * event, and the shared mIsBinding flag keeps each direction from echoing into the other.
 */
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.Theme;
using Elderix.Routing.Workflow.Presentation.Properties;
using jaltaRen.Configuration.BusinessObjects;
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid
{
    public partial class ObjectEditor : UserControl, IThemedObject
    {
        /// <summary>
        /// Editing context of the grid; the theme callback reads the workflow theme from its items.
        /// </summary>
        public static readonly DependencyProperty ContextProperty = DependencyProperty.Register("Context", typeof(EditingContext), typeof(ObjectEditor), new PropertyMetadata(OnContextPropertyChanged));
        /// <summary>
        /// Adapter around the edited model item; setting it moves the PropertyChanged subscription
        /// to the new adapter and reruns Configure.
        /// </summary>
        public static readonly DependencyProperty ModelItemProperty = DependencyProperty.Register("ModelItem", typeof(ModelItemAdapter), typeof(ObjectEditor), new PropertyMetadata(OnModelItemPropertyChanged));
        /// <summary>
        /// Reflected property whose name selects the adapter member to edit; changing it reruns
        /// Configure.
        /// </summary>
        public static readonly DependencyProperty PropertyProperty = DependencyProperty.Register("Property", typeof(PropertyInfo), typeof(ObjectEditor), new PropertyMetadata(OnPropertyPropertyChanged));
        /// <summary>
        /// Value shown by the template; each change is written to the adapter unless mIsBinding is
        /// set.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(ObjectEditor), new PropertyMetadata(OnValuePropertyChanged));
        /// <summary>
        /// Template for the value area, applied through the one-way binding set up in the
        /// constructor.
        /// </summary>
        public static readonly DependencyProperty ValueTemplateProperty = DependencyProperty.Register("ValueTemplate", typeof(DataTemplate), typeof(ObjectEditor));
        /// <summary>
        /// Hook called with the model item and the new value just before the write to the adapter.
        /// </summary>
        public static readonly DependencyProperty BeforeValueSetProperty = DependencyProperty.Register("BeforeValueSet", typeof(Action<ModelItem, object>), typeof(ObjectEditor));
        /// <summary>
        /// Hook called with the model item after the write.
        /// </summary>
        public static readonly DependencyProperty AfterValueSetProperty = DependencyProperty.Register("AfterValueSet", typeof(Action<ModelItem>), typeof(ObjectEditor));

        /// <summary>
        /// True while Value is being set from the model side, during binding setup or an adapter
        /// change, so OnValuePropertyChanged does not write it straight back; it is cleared right
        /// after each such step.
        /// </summary>
        private bool mIsBinding = false;

        public EditingContext Context
        {
            get
            {
                return GetValue(ContextProperty) as EditingContext;
            }
            set
            {
                SetValue(ContextProperty, value);
            }
        }

        public ModelItemAdapter ModelItem
        {
            get
            {
                return (ModelItemAdapter)GetValue(ModelItemProperty);
            }
            set
            {
                SetValue(ModelItemProperty, value);
            }
        }

        public PropertyInfo Property
        {
            get
            {
                return (PropertyInfo)GetValue(PropertyProperty);
            }
            set
            {
                SetValue(PropertyProperty, value);
            }
        }

        public object Value
        {
            get
            {
                return this.GetValue(ValueProperty);
            }
            set
            {
                this.SetValue(ValueProperty, value);
            }
        }

        public DataTemplate ValueTemplate
        {
            get
            {
                return (DataTemplate)GetValue(ValueTemplateProperty);
            }
            set
            {
                SetValue(ValueTemplateProperty, value);
            }
        }

        public Action<ModelItem, object> BeforeValueSet
        {
            get
            {
                return (Action<ModelItem, object>)GetValue(BeforeValueSetProperty);
            }
            set
            {
                SetValue(BeforeValueSetProperty, value);
            }
        }

        public Action<ModelItem> AfterValueSet
        {
            get
            {
                return (Action<ModelItem>)GetValue(AfterValueSetProperty);
            }
            set
            {
                SetValue(AfterValueSetProperty, value);
            }
        }

        public ObjectEditor()
        {
            InitializeComponent();

            // The cell's content is the editor itself, so the value template binds against this
            // control's Value and other properties, and its template follows ValueTemplate
            // one-way.
            this.PropertyEditorCell.SetValue(ContentPresenter.ContentProperty, this);
            this.PropertyEditorCell.SetBinding(ContentPresenter.ContentTemplateProperty, new Binding() { Source = this, Path = (new PropertyPath(ObjectEditor.ValueTemplateProperty)), Mode = BindingMode.OneWay });
            this.DefaultConfig.Click += new RoutedEventHandler(DefaultConfig_Click);
            this.ConfigMenu.Click += new RoutedEventHandler(ConfigMenu_Click);
        }

        private void ConfigMenu_Click(object sender, RoutedEventArgs e)
        {
            // The menu is opened from code on a click; Configure has already placed it below the
            // button.
            this.ConfigMenu.ContextMenu.IsOpen = true;
        }

        private void DefaultConfig_Click(object sender, RoutedEventArgs e)
        {
            // Reads the designer definition from the model item's own editing context; without a
            // definition or a configuration for this property the click does nothing.
            EditingContext context = this.ModelItem.ModelItem.GetEditingContext();
            WorkflowDesignerDefinition definition = context.Items.GetValue<WorkflowDesignerDefinition>();

            if (definition != null)
            {
                PropertyConfiguration configuration = definition.GetPropertyConfigurationDefinition(context, this.Property);

                if (configuration != null)
                {
                    // The configuration runs inside a model editing scope keyed by
                    // DefaultConfigKey, and Complete commits the changes made inside it as one
                    // edit.
                    using (ModelEditingScope scope = this.ModelItem.ModelItem.BeginEdit(PropertyConfiguration.DefaultConfigKey))
                    {
                        configuration.Configuration(this.ModelItem.ModelItem.Properties[this.Property.Name]);
                        scope.Complete();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the binding and button state from the current ModelItem and Property; it runs
        /// whenever either changes, so setting them in any order ends configured once both are
        /// present.
        /// </summary>
        private void Configure()
        {
            if (this.ModelItem != null && this.Property != null)
            {
                // The flag suppresses any write-back that installing the binding triggers through
                // OnValuePropertyChanged.
                this.mIsBinding = true;
                // The binding path is Property.Name, resolved against the adapter.
                this.SetBinding(ObjectEditor.ValueProperty, new Binding() { Source = this.ModelItem, Path = new PropertyPath(this.Property.Name), Mode = BindingMode.Default });
                this.mIsBinding = false;

                EditingContext context = this.ModelItem.ModelItem.GetEditingContext();
                WorkflowDesignerDefinition definition = context.Items.GetValue<WorkflowDesignerDefinition>();
                DynamicContextMenuProvider contextMenuProvider = context.Services.GetService<DynamicContextMenuProvider>();
                ActivityConfigurationProvider configurationProvider = context.Services.GetService<ActivityConfigurationProvider>();

                // Requires the context menu provider, the configuration provider service and a
                // designer definition; if any is missing both buttons are hidden.
                if ((contextMenuProvider != null && configurationProvider != null) && (definition != null))
                {
                    this.ConfigMenu.ContextMenu = contextMenuProvider.GetContextMenu(this.ModelItem.ModelItem.Properties[this.Property.Name]);
                    PropertyConfiguration configuration = definition.GetPropertyConfigurationDefinition(context, this.Property);

                    // The menu button shows only when the provider returned a menu with at least
                    // one item; Hidden keeps the button's layout space.
                    if ((this.ConfigMenu.ContextMenu != null) && (this.ConfigMenu.ContextMenu.HasItems))
                    {
                        this.ConfigMenu.ContextMenu.PlacementTarget = this.ConfigMenu;
                        this.ConfigMenu.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;

                        this.ConfigMenu.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.ConfigMenu.Visibility = Visibility.Hidden;
                    }

                    // Matches DefaultConfig_Click: the button is visible only when a configuration
                    // exists for this property.
                    if (configuration != null)
                    {
                        this.DefaultConfig.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.DefaultConfig.Visibility = Visibility.Hidden;
                    }

                }
                else
                {
                    this.ConfigMenu.Visibility = Visibility.Hidden;
                    this.DefaultConfig.Visibility = Visibility.Hidden;
                }

            }
            else
            {
                // Without both a model item and a property, the menu is dropped and both buttons
                // are hidden.
                this.ConfigMenu.ContextMenu = null;
                this.ConfigMenu.Visibility = Visibility.Hidden;
                this.DefaultConfig.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Writes a new Value to the adapter and runs the hooks around the write; nothing happens
        /// while mIsBinding is set or when there is no underlying model item.
        /// </summary>
        private static void OnValuePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            ObjectEditor editor = sender as ObjectEditor;

            if (!editor.mIsBinding)
            {
                if (editor.ModelItem != null && editor.ModelItem.ModelItem != null)
                {
                    if(editor.BeforeValueSet != null)
                        editor.BeforeValueSet(editor.ModelItem.ModelItem, args.NewValue);
                  
                    // For an auditable adapter the write also sets LastModifiedOn to local time
                    // and LastModifiedBy to ClientContext.AuditingName; when the edited property
                    // is one of those two, no write is made here, though both hooks still run.
                    if(editor.ModelItem.IsAuditable)
                    {
                        if (editor.Property.Name != "LastModifiedOn" && editor.Property.Name != "LastModifiedBy")
                        {
                            editor.ModelItem[editor.Property.Name] = args.NewValue;
                            editor.ModelItem["LastModifiedOn"] = DateTime.Now;
                            editor.ModelItem["LastModifiedBy"] = ClientContext.AuditingName;
                         }
                    }
                    else
                    {
                        //All other cases
                        editor.ModelItem[editor.Property.Name] = args.NewValue;
                    }

                    if(editor.AfterValueSet != null)
                        editor.AfterValueSet(editor.ModelItem.ModelItem);
                }
            }
        }

        /// <summary>
        /// Moves the PropertyChanged subscription from the old adapter to the new one so only the
        /// current adapter updates this editor, then reconfigures; null or non-adapter values skip
        /// the matching step.
        /// </summary>
        private static void OnModelItemPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            ObjectEditor editor = sender as ObjectEditor;

            if (args.OldValue is ModelItemAdapter)
            {
                (args.OldValue as ModelItemAdapter).PropertyChanged -= new PropertyChangedEventHandler(editor.ObjectEditor_PropertyChanged);
            }

            if (args.NewValue is ModelItemAdapter)
            {
                (args.NewValue as ModelItemAdapter).PropertyChanged += new PropertyChangedEventHandler(editor.ObjectEditor_PropertyChanged);
            }

            editor.Configure();
        }

        /// <summary>
        /// Pulls a model-side change of the edited property into Value, only when the adapter's
        /// value differs from Value; mIsBinding keeps that assignment from being written back.
        /// </summary>
        private void ObjectEditor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == this.Property.Name && !this.mIsBinding)
            {
                if (this.ModelItem[e.PropertyName] != this.Value)
                {
                    this.mIsBinding = true;
                    this.Value = this.ModelItem[e.PropertyName];
                    this.mIsBinding = false;
                }
            }
        }

        /// <summary>
        /// Same reconfiguration as for ModelItem, since Configure needs both.
        /// </summary>
        private static void OnPropertyPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as ObjectEditor).Configure();
        }

        #region Implementation of IThemedObject

        /// <summary>
        /// Defaults to ThemeContext.None; a change applies the workflow theme from Context's items
        /// with the new theme context.
        /// </summary>
        public static readonly DependencyProperty ThemeContextProperty = DependencyProperty.Register(
            "ThemeContext", typeof(ThemeContext), typeof(ObjectEditor), new PropertyMetadata(ThemeContext.None, OnThemeContextPropertyChanged));
        private static void OnThemeContextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var sequence = sender as ObjectEditor;
            if (sequence != null)
            {
                sequence.ApplyTheme(sequence.Context.Items.GetValue<WorkflowTheme>(), sequence.ThemeContext);
            }
        }
        public ThemeContext ThemeContext
        {
            get
            {
                return (ThemeContext)GetValue(ThemeContextProperty);
            }
            set
            {
                SetValue(ThemeContextProperty, value);
            }
        }

        public void ApplyTheme(WorkflowTheme theme, ThemeContext context)
        {
        }

        #endregion Implementation of IThemedObject

        #region Uninteresting code
        private static void OnContextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
        }
        #endregion
    }
}
