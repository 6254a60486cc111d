#region

using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Services;
using System.Activities.Presentation.View;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using jaltaRen.Framework.Common;
using Elderix.Routing.Workflow.Presentation.Designer.Base;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.Base.Theme;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Properties;
using Mindscape.WpfPropertyGrid;
using TreeListView = Mindscape.WpfPropertyGrid.TreeListView;

#endregion

namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid
{
    /// <summary>
    ///     Interaction logic for ActivityPropertyGrid.xaml
    /// </summary>
    public partial class ActivityPropertyGrid : IContextControl, IDynamicContextMenuSource
    {
        /// <summary>
        ///     The command one
        /// </summary>
        public static readonly RoutedCommand CommandOne = new RoutedCommand();

        /// <summary>
        ///     The category grouping
        /// </summary>
        private static PropertyGroupDescription CategoryGrouping = new PropertyGroupDescription("Node", new PropertyGridCategoryConverter(CultureInfo.CurrentUICulture), StringComparison.CurrentCultureIgnoreCase);

        /// <summary>
        ///     The hyperlink command
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields", Justification = "Fixme later"), SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "Fixme later")] public static RoutedCommand HyperlinkCommand = new RoutedCommand();

        /// <summary>
        ///     The context property
        /// </summary>
        public static DependencyProperty ContextProperty = DependencyProperty.Register("Context", typeof (EditingContext), typeof (ActivityPropertyGrid), new PropertyMetadata(OnContextChanged));

        /// <summary>
        ///     The data source property
        /// </summary>
        public static DependencyProperty DataSourceProperty = DependencyProperty.Register("DataSource", typeof (Object), typeof (ActivityPropertyGrid), new PropertyMetadata(OnDataSourceChanged));

        /// <summary>
        ///     The theme context property
        /// </summary>
        public static DependencyProperty ThemeContextProperty = DependencyProperty.Register("ThemeContext", typeof (ThemeContext), typeof (ActivityPropertyGrid), new PropertyMetadata(ThemeContext.None, OnThemeContextPropertyChanged));

        /// <summary>
        ///     The show command property
        /// </summary>
        public static DependencyProperty ShowCommandProperty = DependencyProperty.Register("ShowCommand", typeof (EditingContextCommand), typeof (ActivityPropertyGrid));

        /// <summary>
        ///     The SSC definition
        /// </summary>
        private readonly SubscribeContextCallback<WorkflowDesignerDefinition> ssc_Definition;

        /// <summary>
        ///     The SSC selection
        /// </summary>
        private readonly SubscribeContextCallback<Selection> ssc_Selection;

        /// <summary>
        ///     The SSC theme
        /// </summary>
        private readonly SubscribeContextCallback<WorkflowTheme> ssc_Theme;

        /// <summary>
        ///     The SSC context menu service
        /// </summary>
        private readonly SubscribeServiceCallback<DynamicContextMenuProvider> ssc_ContextMenuService;

        /// <summary>
        /// The SSC Designer View
        /// </summary>
        private readonly SubscribeServiceCallback<DesignerView> sscDesignerView;

        /// <summary>
        ///     The workflow disposing
        /// </summary>
        private readonly SubscribeContextCallback<WorkflowDisposing> sccWorkflowDisposing;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ActivityPropertyGrid" /> class.
        /// </summary>
        public ActivityPropertyGrid()
        {
            InitializeComponent();

            #region Context Attached Properties

            ssc_Selection = delegate(Selection sel)
                            {
                                ModelItem target;
                                if (sel.PrimarySelection != null && typeof (ActivityBuilder).IsAssignableFrom(sel.PrimarySelection.ItemType))
                                {
                                    // When the selection is the root ActivityBuilder, the grid
                                    // shows its Implementation rather than the builder, so the
                                    // settings of the flow itself are edited.
                                    target = sel.PrimarySelection.Properties["Implementation"].Value;
                                }
                                else
                                {
                                    target = sel.PrimarySelection;
                                }

                                if (target != null)
                                {
                                    // Each selection change wraps the target in a new adapter. The
                                    // previous adapter is disposed in OnDataSourceChanged when
                                    // this value replaces it.
                                    SetValue(DataSourceProperty, new ModelItemAdapter(target.ItemType, target.GetEditingContext()) { ModelItem = target });
                                }
                                else
                                {
                                    // A null selection clears the data source, which disposes the
                                    // old adapter and rebuilds the grid empty.
                                    SetValue(DataSourceProperty, null);
                                }
                            };

            // The theme is applied with the ThemeContext value current at the time of the
            // callback.
            ssc_Theme = delegate(WorkflowTheme theme) { ApplyTheme(theme, ThemeContext); };

            ssc_Definition = delegate(WorkflowDesignerDefinition def) { OnDefinitionChanged(def); };

            // Registering with the menu provider makes GetWorkflowContextMenu contribute the "show
            // properties" item to the designer's right-click menu.
            ssc_ContextMenuService = delegate(DynamicContextMenuProvider dcmp) { dcmp.Register(this); };

            sscDesignerView = delegate(DesignerView dv)
            {
                // Read-only mode disables the whole control, so no property can be edited, while
                // the settings are still shown.
                IsEnabled = !dv.IsReadOnly;
            };


            // The disposing subscription removes itself and then clears Context, which releases
            // all other subscriptions.
            sccWorkflowDisposing = Subscribe_WorkflowDisposing;

            #endregion
        }

        /// <summary>
        ///     Subscribe_s the workflow disposing.
        /// </summary>
        /// <param name="disposing">The disposing.</param>
        private void Subscribe_WorkflowDisposing(WorkflowDisposing disposing)
        {
            // This must run before Context is cleared, because Context is read here. Setting
            // Context to null then goes through OnContextChanged, which drops the remaining
            // subscriptions held on the old context.
            Context.Items.Unsubscribe(sccWorkflowDisposing);
            Context = null;
        }

        /// <summary>
        ///     Called when [definition changed].
        /// </summary>
        /// <param name="def">The definition.</param>
        protected void OnDefinitionChanged(WorkflowDesignerDefinition def)
        {
            this.RefreshPropertyGrid();
        }


        /// <summary>
        ///     Refreshes the property grid.
        /// </summary>
        private void RefreshPropertyGrid()
        {
            // BeginInit and EndInit bracket the whole rebuild, so the grid sees a single change
            // instead of one per editor or group added.
            PropertyGrid.BeginInit();
            PropertyGrid.Editors.Clear();
            PropertyGrid.BindingView.DefaultView.GroupDescriptions.Clear();
            var cats = new List<SortableCategory>();


            if (Context != null)
            {
                var def = Context.Items.GetValue<WorkflowDesignerDefinition>();

                if (def != null)
                {
                    var source = DataSource as ModelItemAdapter;
                    if (source != null)
                    {
                        var srcType = source.ModelItem.ItemType;
                        // Editors come only from the designer definition for the selected type.
                        // When there is no context, definition or adapter, the grid keeps no
                        // custom editors.
                        foreach (var prop in def.GetPropertyGridInfo(srcType, Context))
                        {
                            var e = def.GetPropertyGridDefinition(Context, prop);

                            // A definition can return no entry for a property. Even when an entry
                            // exists, its visibility rule can keep its editor out.
                            if (e != null && e.VisibilityRule(Context))
                            {
                                this.PropertyGrid.Editors.Add(e.GetEditor(this));
                            }
                        }
                        foreach (var property in TypeDescriptor.GetProperties(srcType).OfType<System.ComponentModel.PropertyDescriptor>())
                        {
                            // Categories are deduplicated by their raw name. The first property
                            // met in a category decides that category's order, and later
                            // properties with a different CategoryOrder are ignored.
                            if (!cats.Exists(cat => cat.Name == property.Category))
                            {
                                // SingleOrDefault throws if a property carries more than one
                                // GlobalizedPropertyAttribute.
                                var propCat = property.Attributes.OfType<GlobalizedPropertyAttribute>().SingleOrDefault();
                                if (propCat != null)
                                {
                                    cats.Add(new SortableCategory(propCat.CategoryOrder, property.Category));
                                }
                                else
                                {
                                    // A category with no order attribute gets 32767
                                    // (Int16.MaxValue), so it sorts after every ordered category
                                    // whose order is lower. OrderBy is stable, so categories with
                                    // equal order keep the order in which they were first found.
                                    cats.Add(new SortableCategory(Int16.MaxValue, property.Category));
                                }
                            }
                        }
                    }
                }
            }
            PropertyGrid.BindingView.DefaultView.Culture = CultureInfo.CurrentUICulture;
            PropertyGrid.BindingView.DefaultView.GroupDescriptions.Add(new PropertyGroupDescription("Node", new PropertyGridCategoryConverter(CultureInfo.CurrentUICulture)));
            // Group names are localized with the same method the converter uses, so each fixed
            // name matches the string that rows are grouped under. For example, "Call Flow"
            // becomes the resource key "Category_CallFlow".
            cats.OrderBy(sc => sc.Order).ToList().ForEach(sc => PropertyGrid.BindingView.DefaultView.GroupDescriptions[0].GroupNames.Add(PropertyGridCategoryConverter.LocalizeCategory(sc.Name, CultureInfo.CurrentUICulture)));

            DisplayPropertiesLayout();

            // After a rebuild no row is selected, so a selection from the previous type does not
            // carry over.
            PropertyGrid.SelectedGridItem = null;

            PropertyGrid.EndInit();
        }


        /// <summary>
        ///     Called when [data source changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        private static void OnDataSourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var apg = sender as ActivityPropertyGrid;
            // Only adapters created by this control are disposed here. Other values passed as
            // DataSource are left alone.
            if (args.OldValue is ModelItemAdapter)
            {
                ((ModelItemAdapter)args.OldValue).Dispose();
            }
            // The grid is rebuilt before SelectedObject is set, so the editors and groups for the
            // new type are ready when the rows are produced.
            apg.RefreshPropertyGrid();
            apg.PropertyGrid.SelectedObject = apg.DataSource;
        }

        private void DisplayPropertiesLayout()
        {
            var watch = new Stopwatch();
            watch.Start();

            // The template part is found only once the template has been applied. Before that
            // FindName returns null and the column width is left unchanged.
            var tlv = PropertyGrid.Template.FindName("PART_Grid", PropertyGrid) as TreeListView;
            if (tlv != null)
            {
                // Only the first column, the property names, is set to 140 device-independent
                // units.
                tlv.Columns[0].Width = 140;
            }

            PropertyGrid.BindingView.DefaultView.SortDescriptions.Clear();
            if (PropertyGrid.BindingView.DefaultView.GroupDescriptions.Count == 0)
            {
                PropertyGrid.BindingView.DefaultView.GroupDescriptions.Clear();

                // CategoryGrouping is one static instance shared by every ActivityPropertyGrid.
                PropertyGrid.BindingView.DefaultView.GroupDescriptions.Add(CategoryGrouping);
            }

            (PropertyGrid.BindingView.DefaultView as ListCollectionView).CustomSort = new RowComparer();

            watch.Start();
        }

        /// <summary>
        ///     to travesre the element recuirsively Find Visual Children
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="depObj">Parent Object</param>
        /// <returns>all child elements of type T</returns>
        public IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                // The walk is depth first. Each child is returned before its own descendants.
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); ++i)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    // The type test is enough on its own, since "is" is false for null.
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    // Every level of depth adds another nested iterator, so deep trees cost a
                    // chain of enumerators per item returned.
                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }

        //to find the grid view elemnt(parent dependency object)  under the property grid.
        private FrameworkElement GetParentByName(FrameworkElement element, string name)
        {
            // The search starts at the parent, so the element itself is never returned even if its
            // name matches. It stops at the first ancestor with the given name, or returns null at
            // the root or at a parent that is not a FrameworkElement.
            FrameworkElement parent = VisualTreeHelper.GetParent(element) as FrameworkElement;

            if (parent != null)
            {
                if (parent.Name == name)
                {
                    return parent;
                }

                return this.GetParentByName(parent, name);
            }

            return null;
        }

        /// <summary>
        ///     Gets the menu items.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        public List<IDynamicObject> GetWorkflowContextMenu(EditingContext context)
        {
            // The item runs ShowCommand as it is at the moment the menu is built. If ShowCommand
            // is unset, the item has no command.
            return new List<IDynamicObject> { new DynamicMenuItem {Header = Properties.Resources.RightClickMenu_ShowProperties, Icon = ThemeBitmap.BitmapImage_PropertyGrid, Command = ShowCommand} };
        }


        /// <summary>
        ///     Gets the menu items.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns></returns>
        public List<IDynamicObject> GetActivityContextMenu(ModelItem target)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Gets the menu items.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns></returns>
        public List<IDynamicObject> GetPropertyContextMenu(ModelProperty target)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        ///     Called when [context changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        private static void OnContextChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var apg = sender as ActivityPropertyGrid;
            if (e.OldValue is EditingContext)
            {
                ((EditingContext)e.OldValue).Items.Unsubscribe(((ActivityPropertyGrid)sender).ssc_Selection);
                ((EditingContext)e.OldValue).Items.Unsubscribe(((ActivityPropertyGrid)sender).ssc_Theme);
                ((EditingContext)e.OldValue).Items.Unsubscribe(((ActivityPropertyGrid)sender).ssc_Definition);
                ((EditingContext)e.OldValue).Services.Unsubscribe(((ActivityPropertyGrid)sender).ssc_ContextMenuService);
                ((EditingContext)e.OldValue).Services.Unsubscribe(((ActivityPropertyGrid)sender).sscDesignerView);
                ((EditingContext)e.OldValue).Items.Unsubscribe(((ActivityPropertyGrid)sender).sccWorkflowDisposing);
            }
            // The data source is cleared between leaving the old context and joining the new one.
            // This disposes any adapter built from the old context, so no row stays bound to a
            // model from another context.
            apg.DataSource = null;

            if (e.NewValue is EditingContext)
            {
                ((EditingContext)e.NewValue).Items.Subscribe(((ActivityPropertyGrid)sender).ssc_Selection);
                ((EditingContext)e.NewValue).Items.Subscribe(((ActivityPropertyGrid)sender).ssc_Theme);
                ((EditingContext)e.NewValue).Items.Subscribe(((ActivityPropertyGrid)sender).ssc_Definition);
                ((EditingContext)e.NewValue).Services.Subscribe(((ActivityPropertyGrid)sender).ssc_ContextMenuService);
                ((EditingContext)e.NewValue).Services.Subscribe(((ActivityPropertyGrid)sender).sscDesignerView);
                ((EditingContext)e.NewValue).Items.Subscribe(((ActivityPropertyGrid)sender).sccWorkflowDisposing);
            }
        }

        /// <summary>
        ///     Called when [theme context property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        private static void OnThemeContextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            if (((ActivityPropertyGrid)sender).Context != null)
            {
                ((ActivityPropertyGrid)sender).ApplyTheme(((ActivityPropertyGrid)sender).Context.Items.GetValue<WorkflowTheme>(), ((ActivityPropertyGrid)sender).ThemeContext);
            }
        }

        /// <summary>
        ///     Gets or sets the data source.
        /// </summary>
        /// <value>The data source.</value>
        public object DataSource
        {
            get { return GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        /// <summary>
        ///     Gets or sets the context.
        /// </summary>
        /// <value>The context.</value>
        public EditingContext Context
        {
            get { return (EditingContext)GetValue(ContextProperty); }
            set { SetValue(ContextProperty, value); }
        }

        /// <summary>
        ///     Gets or sets the show command.
        /// </summary>
        /// <value>The show command.</value>
        public EditingContextCommand ShowCommand
        {
            get { return (EditingContextCommand)GetValue(ShowCommandProperty); }
            set { SetValue(ShowCommandProperty, value); }
        }

        /// <summary>
        ///     Gets or sets the theme context.
        /// </summary>
        /// <value>The theme context.</value>
        public ThemeContext ThemeContext
        {
            get { return (ThemeContext)GetValue(ThemeContextProperty); }
            set { SetValue(ThemeContextProperty, value); }
        }

        /// <summary>
        ///     Applies the theme.
        /// </summary>
        /// <param name="theme">The theme.</param>
        /// <param name="context">The context.</param>
        public void ApplyTheme(WorkflowTheme theme, ThemeContext context)
        {
            if (theme != null)
            {
                // The same border brush is used for both foreground and border. With a null theme,
                // the current resources are kept.
                this.Resources["Foreground"] = theme[ThemeBrush.Brush_Activity_Border];
                this.Resources["Background"] = theme[ThemeBrush.Brush_Activity_Header];
                this.Resources["Border"] = theme[ThemeBrush.Brush_Activity_Border];

                this.Resources["PropertyGridBackground"] = theme[ThemeBrush.Brush_Activity_Body];
                this.Resources["PropertyGridNoGroupingBackground"] = theme[ThemeBrush.Brush_Activity_Body];
                this.Resources["GroupBackground"] = theme[ThemeBrush.Brush_Activity_Header];
                this.Resources["GroupForeground"] = theme[ThemeBrush.Brush_Activity_Border];
            }
        }
    }

    public class SortableCategory
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="SortableCategory" /> class.
        /// </summary>
        /// <param name="order">The order.</param>
        /// <param name="name">The name.</param>
        public SortableCategory(int order, string name)
        {
            this.Order = order;
            this.Name = name;
        }

        /// <summary>
        ///     Gets or sets the order.
        /// </summary>
        /// <value>The order.</value>
        public int Order { get; set; }

        /// <summary>
        ///     Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }
    }

    /// <summary>
    ///     Property Value Converter for PropertyGrid Category Properties
    ///     Implements  <see cref="IValueConverter" />
    /// </summary>
    public class PropertyGridCategoryConverter : IValueConverter
    {
        /// <summary>
        /// Gets the target culture.
        /// </summary>
        public CultureInfo TargetCulture { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyGridCategoryConverter"/> class.
        /// </summary>
        public PropertyGridCategoryConverter(CultureInfo targetCulture)
        {
            this.TargetCulture = targetCulture;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var pgNode = value as Node;
            if (pgNode != null)
            {
                return LocalizeCategory(pgNode.Property.Category, this.TargetCulture);
            }
            // Rows that are not Nodes get no group name.
            return null;
        }

        /// <summary>
        /// Localizes the category.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="culture">The culture.</param>
        /// <returns></returns>
        public static string LocalizeCategory(string category, CultureInfo culture)
        {
            // Spaces are removed only to build the resource key. The lookup uses CurrentUICulture,
            // not the culture argument.
            var result = Resources.ResourceManager.GetString(String.Format("Category_{0}", category.Replace(" ", string.Empty)), CultureInfo.CurrentUICulture);
            if (result == null)
            {
                // A missing resource yields a visible placeholder instead of null. For example,
                // "Call Flow" under en-US becomes "[Category_Call Flow][en-US]".
                result = String.Format("[Category_{0}][{1}]", category, CultureInfo.CurrentUICulture.Name);
            }

            return result;
        }


        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Comparer to sort the properties correctly in Property grid
    /// </summary>
    /// <seealso cref="System.Collections.IComparer" />
    public class RowComparer : System.Collections.IComparer
    {
        /// <summary>
        /// Compares the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns></returns>
        public int Compare(object x, object y)
        {
            var PGNodeX = x as PropertyGridRow;
            var PGNodeY = y as PropertyGridRow;
            var result = 0;
            //category1 contains current category, same for category 2
            var Category1 = PGNodeX.Node.Property.Category;
            var Category2 = PGNodeY.Node.Property.Category;          

            // Categories are compared by their raw, unlocalized names with a culture-sensitive
            // comparison. Rows in the same category go on to the name rules.
            result = string.Compare(Category1, Category2);

            if (result == 0)
            {
                result = CompareByName(PGNodeX.Node, PGNodeY.Node);
            }
            else
            {
                //this if condition is to make sure the Activity category comes first and the Auditing category last
                if (Category1 == "Activity" || Category2 == "Auditing")
                {
                    // The "Activity" category is placed before every other category, and every
                    // category is placed before "Auditing".
                    result = -1;
                }
                else if (Category2 == "Activity" || Category1 == "Auditing")
                {
                    result = 1;
                }
            }

            return result;
        }

        /// <summary>
        /// Compares the name of the by.
        /// </summary>
        /// <param name="node1">The node1.</param>
        /// <param name="node2">The node2.</param>
        /// <returns></returns>
        private int CompareByName(Node node1, Node node2)
        {
            var result = 0;
            // Within a category, DisplayName comes first, then SystemName, then the rest by their
            // shown names.
            if (node1.Property.Name == "DisplayName")
            {
                result = -1;
            }
            else if (node2.Property.Name == "DisplayName")
            {
                result = 1;
            }
            else if (node1.Property.Name == "SystemName")
            {
                result = -1;
            }
            else if (node2.Property.Name == "SystemName")
            {
                result = 1;
            }
            else
            {
                // The rest are ordered by the name the user sees, not by the code name, so the
                // list reads alphabetically in the displayed language.
                result = string.Compare(GetUIDisplayName(node1), GetUIDisplayName(node2));
            }

            return result;

        }

        /// <summary>
        /// Gets the name of the ui display.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns></returns>
        private static string GetUIDisplayName(Mindscape.WpfPropertyGrid.Node node)
        {
            // The code name is the fallback when the node is not from a ModelItemAdapter, or when
            // its value has no custom descriptor or no globalized descriptor for this property.
            var result = node.Property.Name;
            if (node.Source is ModelItemAdapter)
            {
                var source = (node.Source) as ModelItemAdapter;
                if (source.ModelItem != null)
                {
                    var customProps = source.ModelItem.GetCurrentValue() as System.ComponentModel.ICustomTypeDescriptor;
                    if (customProps != null)
                    {
                        // The lookup is by PropertyInfo.Name in the descriptors of the current
                        // value. Only a GlobalizedPropertyDescriptor supplies the display name.
                        var sortProp = customProps.GetProperties()[node.PropertyInfo.Name] as jaltaRen.Framework.Common.GlobalizedPropertyDescriptor;
                        if (sortProp != null) result = sortProp.DisplayName;
                    }

                }
            }

            return result;
        }

    }

    /// <summary>
    ///     Interaction logic for ModelItemPropertyGrid.xaml
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "FIXME")]
    public partial class ModelItemPropertyGrid
    {
        /// <summary>
        ///     The m_ item
        /// </summary>
        private ModelItem m_Item;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ModelItemPropertyGrid" /> class.
        /// </summary>
        public ModelItemPropertyGrid()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     Gets or sets the item.
        /// </summary>
        /// <value>The item.</value>
        public ModelItem Item
        {
            get { return this.m_Item; }
            set
            {
                if (m_Item != null)
                {
                    // The handler is detached from the old item's ModelService before the item is
                    // replaced, so changes in an older context no longer reach this control.
                    m_Item.GetEditingContext().Services.GetService<ModelService>().ModelChanged -= RespondModelChanged;
                }
                this.m_Item = value;
                if (m_Item != null)
                {
                    // The item must belong to an editing context that has a ModelService, or this
                    // line throws.
                    m_Item.GetEditingContext().Services.GetService<ModelService>().ModelChanged += RespondModelChanged;
                }
            }
        }

        /// <summary>
        ///     Responds the model changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Activities.Presentation.Services.ModelChangedEventArgs" /> instance containing the event data.</param>
        protected void RespondModelChanged(object sender, System.Activities.Presentation.Services.ModelChangedEventArgs e)
        {
            // When a change reports this item as its value, the item is released. The setter also
            // detaches the handler.
            if (e.ModelChangeInfo != null && object.Equals(e.ModelChangeInfo.Value, Item))
            {
                Item = null;
            }
        }
    }


    /// <summary>
    ///     Interaction logic for ModelPropertyEditor.xaml
    /// </summary>
    public partial class ModelPropertyEditor
    {
        /// <summary>
        ///     The m_ property
        /// </summary>
        private ModelProperty m_Property;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ModelPropertyEditor" /> class.
        /// </summary>
        public ModelPropertyEditor()
        {
            this.InitializeComponent();
        }

        /// <summary>
        ///     Gets or sets the property.
        /// </summary>
        /// <value>The property.</value>
        public ModelProperty Property
        {
            get { return this.m_Property; }
            set { this.m_Property = value; }
        }

        /// <summary>
        ///     Gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        public Type PropertyType
        {
            // This property throws if it is read before Property is set.
            get { return this.m_Property.PropertyType; }
        }

        /// <summary>
        ///     Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public object Value
        {
            get { return this.Property.ComputedValue; }
            // The value is written through the ModelProperty, so the change goes through the
            // model.
            set { this.Property.SetValue(value); }
        }
    }
}
